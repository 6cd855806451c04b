using System.Linq;
using FormsHost;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.MessagesReference;
using PatientPortalMobileApp.Views.Messages;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xunit;

namespace PatientPortalMobileApp.Tests
{
    public class MessageTests
    {
        // John Doe's seed: the inbox holds three messages, newest first; "RE: Question about my
        // bill" answers his sent "Question about my bill"; the trash holds "Appointment reminder".
        static void Open()
        {
            Driver.LogIn();
            Driver.OpenTile("Message");
            Assert.IsType<MessageMasterDetailsView>(Phone.CurrentPage);
        }

        static string Token => ((Common.BaseINotifyViewModel)Phone.CurrentPage.BindingContext).token;

        static ListView List => Driver.Descendants(Phone.CurrentPage).OfType<ListScreenView>().First().ListViewElement;

        static string[] Subjects() => List.ItemsSource.Cast<messages>().Select(m => m.subject).ToArray();

        // The list shows these rows once its background load is done.
        static void Rows(params string[] subjects) =>
            Assert.True(Phone.WaitUntil(() => Subjects().SequenceEqual(subjects)), string.Join(" | ", Subjects()));

        static void Toast(string text, int times = 1) =>
            Assert.True(Phone.WaitUntil(() => Phone.Toasts.Count(t => t == text) == times), string.Join(" | ", Phone.Toasts));

        static void Shows(string text) => Assert.True(Phone.WaitUntil(() => Phone.Describe().Contains(text)), Phone.Describe());

        static void Select(ListView list, object item)
        {
            list.SelectedItem = item;
            Phone.WaitIdle();
        }

        static void Open(string subject) => Select(List, List.ItemsSource.Cast<messages>().First(m => m.subject == subject));

        // The menu button, then a folder of the drawer.
        static ListView Folders()
        {
            ((IMenuItemController)Phone.CurrentPage.ToolbarItems[0]).Activate();
            var list = ((ListScreenView)Driver.Find<RadSideDrawer>(d => d.IsOpen).DrawerContent).ListViewElement;
            Assert.True(Phone.WaitUntil(() => list.ItemsSource.Cast<object>().Count() == 3));
            return list;
        }

        static void Folder(string name)
        {
            var list = Folders();
            Select(list, list.ItemsSource.Cast<messagesFolders>().First(f => f.name == name));
        }

        // A row's "Delete" context action, answered with `answer`.
        static void DeleteRow(string subject, string answer = "Yes")
        {
            var cell = List.TemplatedItems.Cast<Cell>().First(c => ((messages)c.BindingContext).subject == subject);
            Phone.Answer(answer);
            ((IMenuItemController)cell.ContextActions.First(a => a.Text == "Delete")).Activate();
            Phone.WaitIdle();
        }

        static void Write(string body, string subject = null)
        {
            if (subject != null)
                Driver.Find<Entry>(e => e.Placeholder == "Subject").Text = subject;
            Driver.Named<Editor>("MsgBodyEditor").Text = body;
        }

        // Compose → the group row → the group list.
        static ListView Groups()
        {
            Driver.Tap("Compose");
            Driver.Tap(Driver.Descendants(Phone.CurrentPage).OfType<View>().First(v => v.Behaviors.Any(b => b is Behaviors.TapToCommandBehavior)));
            Assert.IsType<GroupsSelectorView>(Phone.CurrentPage);
            Assert.True(Phone.WaitUntil(() => List.ItemsSource.Cast<object>().Count() == 4));
            return List;
        }

        static void PickGroup(string alias)
        {
            Select(List, List.ItemsSource.Cast<groups>().First(g => g.aliasName == alias));
            Driver.TapToolbar("submit");
        }

        // Job B11: the Message tile opens the inbox, newest first, with the Compose button.
        [Fact]
        public void MessageTileOpensInbox()
        {
            Open();
            Rows("Your lab results are ready", "RE: Question about my bill", "Welcome to the portal");
            Assert.Equal("INBOX", Phone.CurrentPage.Title);
            Assert.Contains("[Compose]", Phone.Describe());
        }

        // Job B12, with G11 and G12: 130 sent messages page in by 40 from the cache (those past
        // the first 120 through the cache's appends) after the group list was opened; pull to
        // refresh brings a new one; the search filters.
        [Fact]
        public void SentListPagesRefreshesAndSearches()
        {
            Open();
            var endPoint = new MessagesEndPoint();
            endPoint.sendMessage(Token, new messages { subject = "Grüße aus München", body = "Hallo", groupId = new groups { id = 1 } });
            for (int i = 0; i < 129; i++)
                endPoint.sendMessage(Token, new messages { subject = "Note " + i, body = "Text", groupId = new groups { id = 1 } });
            Folder("Sent");
            Assert.True(Phone.WaitUntil(() => Subjects().Length == 40));
            Groups();
            Driver.Back();
            Driver.Back();
            Assert.True(Phone.WaitUntil(() =>
            {
                ((IListViewController)List).SendCellAppearing(new ViewCell { BindingContext = List.ItemsSource.Cast<messages>().Last() });
                return Subjects().Length == 131;
            }), Subjects().Length + " rows");
            Assert.Equal(new[] { "Grüße aus München", "Question about my bill" }, Subjects().Skip(129));

            endPoint.sendMessage(Token, new messages { subject = "Latest", body = "Text", groupId = new groups { id = 2 } });
            List.RefreshCommand.Execute(null);
            Assert.True(Phone.WaitUntil(() => Subjects().Length == 40 && Subjects()[0] == "Latest"));

            Driver.Descendants(Driver.Find<ListScreenView>(v => true).SearchBar).OfType<SearchBar>().First().Text = "münchen";
            Rows("Grüße aus München");
        }

        // Job B13: the menu opens the folders with the inbox's unread count; a folder's messages
        // then show under its name and the drawer closes.
        [Fact]
        public void MenuSwitchesFolder()
        {
            Open();
            var list = Folders();
            var folders = list.ItemsSource.Cast<messagesFolders>().ToList();
            Assert.Equal(new[] { "Inbox", "Sent", "Trash" }, folders.Select(f => f.name));
            Assert.Equal(new[] { 2, 0, 0 }, folders.Select(f => f.NewMessages));
            Select(list, folders[2]);
            Rows("Appointment reminder");
            Assert.Equal("Trash", Phone.CurrentPage.Title);
            Assert.False(Driver.Find<RadSideDrawer>(d => true).IsOpen);
        }

        // Job B14: a row opens the message with the whole thread, newest first, each card with
        // its header rows.
        [Fact]
        public void RowOpensMessageWithItsThread()
        {
            Open();
            Rows("Your lab results are ready", "RE: Question about my bill", "Welcome to the portal");
            Open("Your lab results are ready");
            Assert.IsType<OpenMessageView>(Phone.CurrentPage);
            Shows("From\n  Nurse Line\n  To\n  John Doe\n  Cc\n  Dr. Patel's Office\n  Group\n  Nurse Line\n  Subject\n  Your lab results are ready");
            Shows("Everything is in the normal range.");

            Driver.Back();
            Open("RE: Question about my bill");
            Shows("Why was I charged twice");
            var text = Phone.Describe();
            Assert.True(text.IndexOf("The second charge was a mistake") < text.IndexOf("Why was I charged twice"), text);
        }

        // Jobs B15 and B16: Compose in the open Sent folder, a group picked from the list, subject
        // and body: "Message sent", and the message heads the Sent list.
        [Fact]
        public void ComposeToGroupShowsInSent()
        {
            Open();
            Folder("Sent");
            Rows("Question about my bill");
            Assert.Equal(new[] { "Front Desk", "Billing", "Nurse Line", "Dr. Patel's Office" }, Groups().ItemsSource.Cast<groups>().Select(g => g.aliasName));
            PickGroup("Nurse Line");
            Assert.Contains("Nurse Line", Phone.Describe(Assert.IsType<ComposeMessageView>(Phone.CurrentPage)));
            Write("Please call me.\nThanks", "Refill");
            Driver.TapToolbar("send");
            Toast("Message sent");
            Rows("Refill", "Question about my bill");
            Assert.IsType<MessageMasterDetailsView>(Phone.CurrentPage);
            Assert.Equal("Please call me.<br/>Thanks", List.ItemsSource.Cast<messages>().First().body);
        }

        // Job B17: Reply on the open message; the answer heads the thread's cards.
        [Fact]
        public void ReplyShowsUnderMessage()
        {
            Open();
            Rows("Your lab results are ready", "RE: Question about my bill", "Welcome to the portal");
            Open("RE: Question about my bill");
            Shows("Why was I charged twice");
            Driver.TapToolbar("Reply");
            Assert.Equal("Reply", Phone.CurrentPage.Title);
            Write("Thank you");
            Driver.TapToolbar("send");
            Toast("Message sent");
            Shows("Thank you");
            var text = Phone.Describe(Assert.IsType<OpenMessageView>(Phone.CurrentPage));
            Assert.True(text.IndexOf("Thank you") < text.IndexOf("The second charge was a mistake"), text);
        }

        // Job B18 (G3): Delete on a row of the first inbox list; "No" keeps it, "Yes" moves it
        // to the trash.
        [Fact]
        public void DeleteRowMovesItToTrash()
        {
            Open();
            Rows("Your lab results are ready", "RE: Question about my bill", "Welcome to the portal");
            DeleteRow("Welcome to the portal", "No");
            DeleteRow("Welcome to the portal");
            Toast("Message deleted");
            Rows("Your lab results are ready", "RE: Question about my bill");
            Folder("Trash");
            Rows("Welcome to the portal", "Appointment reminder");
        }

        // Job B19 (G10): Delete on the open message, after a refresh gave the list new rows:
        // the page closes and the row leaves the list shown.
        [Fact]
        public void DeleteOpenMessageClosesIt()
        {
            Open();
            Rows("Your lab results are ready", "RE: Question about my bill", "Welcome to the portal");
            List.RefreshCommand.Execute(null);
            Rows("Your lab results are ready", "RE: Question about my bill", "Welcome to the portal");
            Open("Your lab results are ready");
            Phone.Answer("Yes");
            Driver.TapToolbar("Delete");
            Toast("Message deleted");
            Rows("RE: Question about my bill", "Welcome to the portal");
            Assert.IsType<MessageMasterDetailsView>(Phone.CurrentPage);
        }

        // The compose checks, in the order the code makes them, and the group list's own.
        [Fact]
        public void ComposeRequiresBodyGroupAndSubject()
        {
            Open();
            Groups();
            Driver.TapToolbar("submit");
            Toast("Group is required");
            Assert.IsType<GroupsSelectorView>(Phone.CurrentPage);
            Driver.Back();
            Driver.TapToolbar("send");
            Toast("Message body is required");
            Write("Hello");
            Driver.TapToolbar("send");
            Toast("Group is required", 2);
            Driver.Tap(Driver.Descendants(Phone.CurrentPage).OfType<View>().First(v => v.Behaviors.Any(b => b is Behaviors.TapToCommandBehavior)));
            Assert.True(Phone.WaitUntil(() => List.ItemsSource.Cast<object>().Count() == 4));
            PickGroup("Billing");
            Driver.TapToolbar("send");
            Toast("Subject is required");
            Assert.IsType<ComposeMessageView>(Phone.CurrentPage);
        }

        // G8 and the "Error" replies: a message the portal no longer has (removed from the trash
        // elsewhere) cannot be answered (the draft stays) nor deleted, open or from the list, nor
        // reopened with its thread.
        [Fact]
        public void MessageGoneFromPortalFailsReplyAndDelete()
        {
            Open();
            Folder("Trash");
            Rows("Appointment reminder");
            Open("Appointment reminder");
            new MessagesEndPoint().deleteMessage(Token, ((ViewModel.Messages.MessageMasterDetailsViewModel)Phone.CurrentPage.BindingContext).SelectedMessage);
            Driver.TapToolbar("Reply");
            Write("Still there?");
            Driver.TapToolbar("send");
            Toast("Sending failed");
            Assert.Equal("Still there?", Driver.Named<Editor>("MsgBodyEditor").Text);
            Driver.Back();
            Phone.Answer("Yes");
            Driver.TapToolbar("Delete");
            Toast("Failed to delete message.");
            Assert.IsType<OpenMessageView>(Phone.CurrentPage);
            Driver.Back();
            DeleteRow("Appointment reminder");
            Toast("Delete failed");
            Assert.Equal(new[] { "Appointment reminder" }, Subjects());
            // Opened again, it has no thread to show, yet its page still answers.
            Open("Appointment reminder");
            Phone.Answer("Yes");
            Driver.TapToolbar("Delete");
            Toast("Failed to delete message.", 2);
        }
    }
}
