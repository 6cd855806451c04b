// Stand-in for the portal web service and its generated SOAP proxy: the patient's messages with
// the practice. The seed's first three folders are the inbox, sent and trash.
using System;
using System.Collections.Generic;
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.MessagesReference
{
    public class MessagesEndPoint
    {
        public event countNewMessagesCompletedEventHandler countNewMessagesCompleted;

        /// <summary>
        /// Counts the unread messages in the inbox; the count arrives through
        /// countNewMessagesCompleted, on the caller's context as a generated proxy posts it.
        /// </summary>
        public void countNewMessagesAsync(string token)
        {
            PortalStore.CountAsync(() => Mine(token).Count(m => m.folderId == Folder(0) && !m.read), (results, error) => countNewMessagesCompleted?.Invoke(this, new countNewMessagesCompletedEventArgs(results, error, false, null)));
        }

        /// <summary>
        /// The folders, each with its number of unread messages.
        /// </summary>
        public messagesFolders[] retieveMessageFolders(string token)
        {
            lock (PortalStore.Sync)
            {
                var mine = Mine(token).ToList();
                return PortalStore.Portal.Folders.Select(f =>
                {
                    var folder = PortalStore.Wire(f);
                    folder.NewMessages = mine.Count(m => m.folderId == f.id && !m.read);
                    return folder;
                }).ToArray();
            }
        }

        /// <summary>
        /// The folder's messages (the inbox when none is given), newest first, filtered by the
        /// search text in subject, body or sender.
        /// </summary>
        public messages[] retrieveMessages(string token, string searchQuery, messagesFolders folder, int firstItem, int limit)
        {
            lock (PortalStore.Sync)
            {
                int folderId = folder == null ? Folder(0) : folder.id;
                var found = Mine(token).Where(m => m.folderId == folderId && new[] { m.subject, m.body, m.fromUserString }.Any(t => PortalStore.Matches(searchQuery, t)));
                return PortalStore.Wire(PortalStore.Page(found.OrderByDescending(m => m.date), firstItem, limit).Select(Out).ToArray());
            }
        }

        /// <summary>
        /// The whole thread of the message, newest first, now read.
        /// </summary>
        public messages[] loadMessageReplies(string token, messages messages)
        {
            lock (PortalStore.Sync)
            {
                var message = Find(token, messages);
                if (message == null)
                {
                    return null;
                }
                int thread = Thread(message);
                var list = Mine(token).Where(m => m.id == thread || m.parentId == thread).OrderByDescending(m => m.date).ToList();
                list.ForEach(m => m.read = true);
                return list.Select(Out).ToArray();
            }
        }

        public groups[] loadAliasList(string token, string searchKey, int firstItem, int maxResult)
        {
            lock (PortalStore.Sync)
            {
                PortalStore.PatientId(token);
                var found = PortalStore.Portal.Groups.Where(g => PortalStore.Matches(searchKey, g.aliasName));
                return PortalStore.Wire(PortalStore.Page(found, firstItem, maxResult));
            }
        }

        /// <summary>
        /// Sends a new message to a group; it is kept in the sent folder.
        /// </summary>
        public messages sendMessage(string token, messages messages)
        {
            lock (PortalStore.Sync)
            {
                var group = PortalStore.Portal.Groups.FirstOrDefault(g => messages?.groupId != null && g.id == messages.groupId.id);
                if (group == null || string.IsNullOrEmpty(messages.body))
                {
                    return null;
                }
                return Out(Add(token, 0, messages.subject, messages.body, group, group.aliasName));
            }
        }

        /// <summary>
        /// Answers a message of the thread; the answer is kept in the sent folder.
        /// </summary>
        public messages replyMessage(string token, messages selectedMessage, messages replyMessage1)
        {
            lock (PortalStore.Sync)
            {
                var message = Find(token, selectedMessage);
                if (message == null || string.IsNullOrEmpty(replyMessage1?.body))
                {
                    return null;
                }
                int thread = Thread(message);
                var first = PortalStore.Portal.Messages.FirstOrDefault(m => m.id == thread) ?? message;
                string to = message.folderId == Folder(1) ? message.toUserString : message.fromUserString;
                return Out(Add(token, thread, "RE: " + first.subject, replyMessage1.body, message.groupId, to));
            }
        }

        /// <summary>
        /// Moves the message to the trash, or removes it when it is there already.
        /// </summary>
        public string deleteMessage(string token, messages messages)
        {
            lock (PortalStore.Sync)
            {
                var message = Find(token, messages);
                if (message == null)
                {
                    return "Error: message not found";
                }
                if (message.folderId == Folder(2))
                {
                    PortalStore.Portal.Messages.Remove(message);
                }
                message.folderId = Folder(2);
                return "Message deleted";
            }
        }

        static int Folder(int index)
        {
            return PortalStore.Portal.Folders[index].id;
        }

        static IEnumerable<messages> Mine(string token)
        {
            int patientId = PortalStore.PatientId(token);
            return PortalStore.Portal.Messages.Where(m => m.patientId == patientId);
        }

        static messages Find(string token, messages message)
        {
            return message == null ? null : Mine(token).FirstOrDefault(m => m.id == message.id);
        }

        static int Thread(messages message)
        {
            return message.parentId == 0 ? message.id : message.parentId;
        }

        static messages Add(string token, int thread, string subject, string body, groups group, string to)
        {
            int patientId = PortalStore.PatientId(token);
            var message = new messages
            {
                id = PortalStore.NextId(PortalStore.Portal.Messages, m => m.id),
                patientId = patientId,
                folderId = Folder(1),
                parentId = thread,
                read = true,
                subject = subject,
                body = body,
                groupId = group,
                date = DateTime.UtcNow,
                fromUserString = PortalStore.Patient(patientId).FullName,
                toUserString = to
            };
            PortalStore.Portal.Messages.Add(message);
            return message;
        }

        /// <summary>
        /// A copy as the app gets it over the wire: its time in the phone's time zone.
        /// </summary>
        static messages Out(messages message)
        {
            var copy = PortalStore.Wire(message);
            copy.date = message.date.ToLocalTime();
            return copy;
        }
    }
}
