/*
 * Wraps the messages endpoint for counting new messages, listing folders and messages, loading
 * replies and aliases, and sending, replying to and deleting messages. Every method checks
 * connectivity first; when offline it calls CloseAppDialog and returns null, or returns nothing
 * for CountNewMessages. Any exception is passed to ShowDialog. CountNewMessages is the only
 * asynchronous call, delivering its result through the supplied handler instead of a return value.
 * The other calls block and share the endpoint held in the field, which CountNewMessages replaces
 * with a new instance each time it runs.
 */
using PatientPortalMobileApp.Droid.MessagesReference;
using Plugin.Connectivity;
using System;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class MessagesUtil : BaseUtill
    {
        /// <summary>
        /// Shared by the blocking methods, but replaced on each CountNewMessages run, so it is not
        /// fixed for the wrapper's lifetime.
        /// </summary>
        MessagesEndPoint endPoint;
        public MessagesUtil()
        {
            endPoint = new MessagesEndPoint();
        }

        /// <summary>
        /// Offline, the handler is never called, so the caller gets no result at all. An exception
        /// raised later inside the completion callback is outside this try block and not caught
        /// here.
        /// </summary>
        public void CountNewMessages(string token, EventHandler<countNewMessagesCompletedEventArgs> countAsyncHandler)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return;
                }
                // A fresh endpoint per call keeps each completion subscription on its own
                // instance, so repeated calls do not stack handlers on one object.
                endPoint = new MessagesEndPoint();
                endPoint.countNewMessagesCompleted += (sender, e) =>
                {
                    if (e != null)
                    {
                        // Null event arguments are dropped, and the handler receives this wrapper,
                        // not the endpoint, as sender.
                        countAsyncHandler(this, e);
                    }
                };
                endPoint.countNewMessagesAsync(token);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return;
            }
        }

        public messagesFolders[] RetieveMessageFolders(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endPoint.retieveMessageFolders(token);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        // To retrieve All Messages..... 
        public messages[] RetrieveMessages(string token, string searchQuery, messagesFolders folder, int firstItem, int limit)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endPoint.retrieveMessages(token, searchQuery, folder, firstItem, limit);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        public messages[] LoadMessageReplies(string token, messages selectedMessage)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                // Returns the replies as an array; null covers both offline and failure and is not
                // the same as an empty array.
                return endPoint.loadMessageReplies(token, selectedMessage);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        public groups[] LoadAliasList(string token, string searchKey, int firstItem, int maxResult)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endPoint.loadAliasList(token, searchKey, firstItem, maxResult);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        public messages SendMessage(string token, messages newMessage)
        {

            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endPoint.sendMessage(token, newMessage);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        public messages ReplyMessage(string token, messages selectedMessage, messages replyMessage1)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endPoint.replyMessage(token, selectedMessage, replyMessage1);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        public string DeleteMessage(string token, messages selectedMessage)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endPoint.deleteMessage(token, selectedMessage);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }
    }
    }
