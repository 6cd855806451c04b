/*
 * Drives the messages screens: a side-drawer folder menu, the paged message list of the chosen
 * folder, an open-message page with its replies, a compose or reply page and a group picker, all
 * sharing this one view model, which is passed to each page it pushes. Picking a folder builds a
 * new list screen through the initMessages factory, and LoadDataMessageList then fetches pages for
 * SelectedFolder; picking a message sets SelectedMessage and opens it, and LoadReplyMessageList
 * fills repliesList. Compose and reply share the MsgSubject, MsgBody and SelectedGroup draft, and
 * IsCompose decides whether SendMessageAction sends a new message or a reply to SelectedMessage.
 * Sends and deletes run the service call on a worker thread through Task.Run, while the Load
 * methods call the service directly on the caller's thread.
 */
#region USING_DIRECTIVES
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.MessagesReference;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Views.Messages;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
#endregion
namespace PatientPortalMobileApp.ViewModel.Messages
{
    /// <summary>
    /// MessageView MasterDetails ViewModel
    /// </summary>
	public partial class MessageMasterDetailsViewModel : Common.BaseINotifyViewModel
    {
        /// <summary>
        /// Side drawer holding the folder menu; both the menu command and a folder pick flip its
        /// IsOpen.
        /// </summary>
        private RadSideDrawer drawer;
        /// <summary>
        /// Factory called on every folder pick to build a fresh list screen for the new
        /// SelectedFolder.
        /// </summary>
        private Func<CustomListViewScreen<messages>> initMessages;
        /// <summary>
        /// Messages service helper created once in the constructor and reused by every call here
        /// except LoadGroupData, which loads its own.
        /// </summary>
        private ReferencesUtilities.MessagesUtil wsdlObject;
        /// <summary>
        /// Replies of the open message, written by LoadReplyMessageList; a successful reply is
        /// inserted at its front and redrawn through DrawReplies.
        /// </summary>
        private ObservableCollection<messages> repliesList;
        /// <summary>
        /// Group tapped on the groups page but not yet confirmed; SubmitSelectedGroupAction copies
        /// it into SelectedGroup.
        /// </summary>
        private groups tempSelectedGroup;
        /// <summary>
        /// Used by ListItemsSource only while MainContainerView is null.
        /// </summary>
        private ObservableCollection<messages> listItemsSource;

        /// <summary>
        /// The rows of the message list: the list's own collection while one is shown, as a
        /// refresh or a search gives the list a new collection.
        /// </summary>
        public ObservableCollection<messages> ListItemsSource
        {
            get { return MainContainerView?.ListItemSource ?? listItemsSource; }
            set { listItemsSource = value; }
        }

        /// <summary>
        /// Set by the open message page; draws the reply cards of a list.
        /// </summary>
        public Action<ObservableCollection<messages>> DrawReplies { get; set; }

        public ICommand MasterDetailsMenuCommand { get; }
        public ICommand DeleteMessageCommand { get; }
        public Common.ClickCommandAction FabCreateNewMessageCommand { get; }
        public ICommand SendMessageCommand { get; }
        public Common.TapCommandAction GroupClickedCommand { get; }
        public ICommand ReplyOpenMessageCommand { get; }
        public ICommand DeleteOpenMessageCommand { get; }
        public ICommand SubmitSelectedGroupCommand { get; }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="token"></param>
        /// <param name="drawer"></param>
        /// <param name="initMessages"></param>
        public MessageMasterDetailsViewModel(String token, RadSideDrawer drawer, Func<CustomListViewScreen<messages>> initMessages)
        {
            this.token = token;
            this.drawer = drawer;
            this.initMessages = initMessages;

            this.wsdlObject = ReferenceUtilities.LoadMessagesUtilObject();


            this.MasterDetailsMenuCommand = new Command(() =>
            {
                this.drawer.IsOpen = !this.drawer.IsOpen;
            });

            this.DeleteMessageCommand = new Common.ClickCommandAction<messages>(DeleteMessageAction);
            this.FabCreateNewMessageCommand = new Common.ClickCommandAction(FabCreateNewMessageAction);
            this.SendMessageCommand = new Command(SendMessageAction);
            this.GroupClickedCommand = new Common.TapCommandAction(GroupClickedAction);
            this.ReplyOpenMessageCommand = new Command(ReplyMessageAction);
            this.DeleteOpenMessageCommand = new Command(DeleteOpenMessageAction);
            this.SubmitSelectedGroupCommand = new Command(SubmitSelectedGroupAction);
        }






        #region GENERAL VARIABLES

        private string pageTitle;
        /// <summary>
        /// page title
        /// </summary>
        public String PageTitle
        {
            get { return this.pageTitle; }
            set { pageTitle = value; RaisePropertyChanged(nameof(PageTitle)); }
        }

        /// <summary>
        /// A new source is built from the current MsgBody on every read, so the open page shows the
        /// body as HTML.
        /// </summary>
        public HtmlWebViewSource WebViewSource { get { return new HtmlWebViewSource() { Html = MsgBody }; } }

        #region MASTER DETAILS

        private CustomListViewScreen<messages> mainContainerView;

        public CustomListViewScreen<messages> MainContainerView
        {
            get { return this.mainContainerView; }
            set { this.mainContainerView = value; RaisePropertyChanged(nameof(MainContainerView)); }
        }


        private messagesFolders selectedFolder;

        public messagesFolders SelectedFolder
        {
            get { return this.selectedFolder; }
            set { this.selectedFolder = value; RaisePropertyChanged(nameof(SelectedFolder)); }
        }

        private messages selectedMessage;

        public messages SelectedMessage
        {
            get { return this.selectedMessage; }
            set { this.selectedMessage = value; RaisePropertyChanged(nameof(SelectedMessage)); }
        }

        #endregion



        #endregion

        #region MASTER & DETAILS PAGE

        //master

        //data
        private ContentView mainContainer;

        public ContentView MainContainer
        {
            get { return this.mainContainer; }
            set { this.mainContainer = value; RaisePropertyChanged(nameof(MainContainer)); }
        }

        /// <summary>
        /// Starts a new message: IsCompose set to true makes SendMessageAction require a group and
        /// a subject and call SendMessage instead of ReplyMessage, and the draft fields are cleared
        /// first.
        /// </summary>
        void FabCreateNewMessageAction(object obj)
        {
            IsCompose = true;
            MsgSubject = null;
            MsgBody = null;
            SelectedGroup = null;

            //push compose message view
            NavigationUtil.NavigationPushAsync(new ComposeMessageView(this) { Title = "New Message" });
        }

        /// <summary>
        /// delete message action
        /// </summary>
        /// <param name="selectedMessage"></param>
        async void DeleteMessageAction(messages selectedMessage)
        {
            if (selectedMessage != null)
            {
                bool isDeleteMessage = await DisplayAlertUtil.DisplayAlert("", "Delete current message?  ", "Yes", "No");

                if (isDeleteMessage)
                {
                    // The service call runs on a worker thread; a null result (offline or an
                    // error) counts as a failure.
                    String deleteResult = await Task.Run(() => wsdlObject.DeleteMessage(token, selectedMessage));

                    // A result such as "Error: ..." counts as a failure just like null, and the
                    // row stays in the list.
                    if (deleteResult == null || deleteResult.Contains("Error"))
                    {
                        //failed delete message
                        DisplayAlertUtil.ShowShortToastAlert("Alert", "Delete failed", "Ok");
                    }
                    else
                    {
                        //success delete message
                        DisplayAlertUtil.ShowShortToastAlert("Alert", "Message deleted", "Ok");
                        // Removes the row from the list screen's own collection, so it disappears
                        // from the visible list.
                        ListItemsSource.Remove(selectedMessage);
                    }
                }
            }
        }

        /// <summary>
        /// folder select handler
        /// </summary>
        /// <param name="obj"></param>
        public void FolderSelectHandler(messagesFolders obj)
        {
            // MainContainer is what the page displays, and MainContainerView is the typed list
            // that ListItemsSource reads from; both get the same new screen.
            if (obj != null)
            {
                //set the selected folder
                SelectedFolder = obj;

                //get the content view
                CustomListViewScreen<messages> temp = initMessages();


                //set the main container
                MainContainer = temp;
                MainContainerView = temp;
                ListItemsSource = temp.ListItemSource;
                //set page title
                PageTitle = SelectedFolder.name;

                //close the drawer
                drawer.IsOpen = !drawer.IsOpen;
            }
        }

        /// <summary>
        /// message select handler
        /// </summary>
        /// <param name="obj"></param>
        public void MessageSelectHandler(messages obj)
        {
            // SelectedMessage must be set before the push, because the open page,
            // LoadReplyMessageList and the reply and delete actions all read it.
            if (obj != null)
            {
                //set the selected message
                SelectedMessage = obj;

                //open the message
                NavigationUtil.NavigationPushAsync(new OpenMessageView(this));
            }
        }

        /// <summary>
        /// load message folders
        /// </summary>
        public messagesFolders[] LoadDataMessageFolder(int firstItem, int maxResult, String searchKey, string token)
        {

            // The whole folder list comes back in one call using only the token.
            messagesFolders[] messagesFoldersList = wsdlObject.RetieveMessageFolders(token);


            if (messagesFoldersList != null)
            {
                //update ui
                if (messagesFoldersList != null)
                {
                    // The first three entries are styled by position: the first gets a red name
                    // and the inbox icon, the second the envelope icon and the third the trash
                    // icon.
                    messagesFoldersList[0].nameColor = Color.Red;
                    messagesFoldersList[0].FontAwsomeIcon = FontAwesome.FAInbox;
                    messagesFoldersList[1].FontAwsomeIcon = FontAwesome.FAEnvelope;
                    messagesFoldersList[2].FontAwsomeIcon = FontAwesome.faTrash;
                }


            }
            return messagesFoldersList;
        }

        public messages[] LoadDataMessageList(int firstItem, int maxResult, String searchKey, string token)
        {

            // The folder comes from SelectedFolder, so this works only after FolderSelectHandler
            // has set it; firstItem and maxResult give the page, and searchKey filters it.
            return wsdlObject.RetrieveMessages(token, searchKey, SelectedFolder, firstItem, maxResult);

        }


        #endregion


        #region COMPOSE MESSAGE

        private groups selectedGroup;

        public groups SelectedGroup
        {
            get { return this.selectedGroup; }
            set { this.selectedGroup = value; RaisePropertyChanged(nameof(SelectedGroup)); }
        }

        private String msgSubject;

        public String MsgSubject
        {
            get { return this.msgSubject; }
            set { this.msgSubject = value; RaisePropertyChanged(nameof(MsgSubject)); }
        }

        private String msgBody;

        public String MsgBody
        {
            get { return this.msgBody; }
            set { this.msgBody = value; RaisePropertyChanged(nameof(MsgBody)); }
        }


        private Boolean isCompose;

        public Boolean IsCompose
        {
            get { return this.isCompose; }
            set { this.isCompose = value; RaisePropertyChanged(nameof(IsCompose)); }
        }

        /// <summary>
        /// group selector action
        /// </summary>
        /// <param name="obj"></param>
        void GroupClickedAction(object obj)
        {
            //push the groups view
            NavigationUtil.NavigationPushAsync(new GroupsSelectorView(this));
        }

        /// <summary>
        /// Every exit after LockUserInterAction calls UnLockUserInterAction, either directly on a
        /// failed check or posted to the main thread after the service call.
        /// </summary>
        async void SendMessageAction(object obj)
        {
            if (IsUnableToReact()) return;

            LockUserInterAction();

            //validation
            //message body
            if (String.IsNullOrEmpty(MsgBody))
            {
                DisplayAlertUtil.ShowShortToastAlert("message not send", "Message body is required", "ok");
                UnLockUserInterAction();
                return;
            }

            //group
            if (IsCompose && SelectedGroup == null)
            {
                DisplayAlertUtil.ShowShortToastAlert("message not send", "Group is required", "ok");
                UnLockUserInterAction();
                return;
            }

            //subject
            if (IsCompose && String.IsNullOrEmpty(MsgSubject))
            {
                DisplayAlertUtil.ShowShortToastAlert("message not send", "Subject is required", "ok");
                UnLockUserInterAction();
                return;
            }

            //set message
            messages tempMessage = new messages() { subject = MsgSubject, body = MsgBody, groupId = SelectedGroup };


            //check for /n
            if (tempMessage.body != null)
                tempMessage.body = tempMessage.body.Replace("\n", "<br/>");

            messages newMsg;

            if (isCompose)
                newMsg = await Task.Run(() => wsdlObject.SendMessage(token, tempMessage));
            else
                newMsg = await Task.Run(() => wsdlObject.ReplyMessage(token, selectedMessage, tempMessage));


            if (newMsg == null)
            {
                // Toast and unlock are posted to the UI thread because the code after an await is
                // not assumed to resume there; the compose page stays open with the draft.
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlertUtil.ShowShortToastAlert("Message didn't Send", "Sending failed", "ok");
                    UnLockUserInterAction();
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlertUtil.ShowShortToastAlert("Message Send", "Message sent", "ok");
                    UnLockUserInterAction();
                });
                //success
                NavigationUtil.NavigationPopAsync();

                if (IsCompose)
                {
                    // A new message is added to the top of the visible list only when the open
                    // folder's id is 2; other folders are left unchanged.
                    if (SelectedFolder != null && SelectedFolder.id == 2)
                        ListItemsSource.Insert(0, newMsg);
                }
                else
                {
                    //replay update UI
                    repliesList.Insert(0, newMsg);
                    //update UI
                    DrawReplies.Invoke(repliesList);
                }
            }
        }

        /// <summary>
        /// select alias group method
        /// </summary>
        /// <param name="obj"></param>
        internal void GroupSelectHandler(Droid.MessagesReference.groups obj)
        {
            // Only records the choice; SelectedGroup changes only when SubmitSelectedGroupAction
            // confirms it.
            tempSelectedGroup = obj;
        }

        #endregion


        #region OPEN MESSAGE PAGE

        #region VARIABLES

        private ContentView mainOpenMessageContainer;

        public ContentView MainOpenMessageContainer
        {
            get { return this.mainOpenMessageContainer; }
            set { this.mainOpenMessageContainer = value; RaisePropertyChanged(nameof(MainOpenMessageContainer)); }
        }

        #endregion

        /// <summary>
        /// Keeps the result in repliesList as well as returning it, so a later reply can be added
        /// to the same collection.
        /// </summary>
        public ObservableCollection<messages> LoadReplyMessageList(string token)
        {
            messages[] tempReplies = wsdlObject.LoadMessageReplies(this.token, SelectedMessage);

            // A null result from the service (offline or an error) gives a null list.
            repliesList = tempReplies == null ? null : new ObservableCollection<messages>(tempReplies);


            //return
            return repliesList;
        }

        /// <summary>
        /// Sets IsCompose to false so SendMessageAction replies to SelectedMessage; the lock is
        /// released right after the push is started.
        /// </summary>
        void ReplyMessageAction(object obj)
        {
            if (IsUnableToReact()) return;

            LockUserInterAction();

            IsCompose = false;
            MsgSubject = null;
            MsgBody = null;
            SelectedGroup = null;


            //push compose message view
            NavigationUtil.NavigationPushAsync(new ComposeMessageView(this) { Title = "Reply" });

            UnLockUserInterAction();
        }

        /// <summary>
        /// delete open message action
        /// </summary>
        async void DeleteOpenMessageAction(object obj)
        {
            if (IsUnableToReact()) return;

            LockUserInterAction();

            if (SelectedMessage != null)
            {
                bool isDeleteMessage = await DisplayAlertUtil.DisplayAlert("Alert", "Delete Current Message ?  ", "Yes", "No");

                if (isDeleteMessage)
                {
                    String deleteResult = await Task.Run(() => wsdlObject.DeleteMessage(token, SelectedMessage));

                    // Same rule as in DeleteMessageAction: null or any result containing "Error"
                    // is a failure and the page stays open.
                    if (deleteResult == null || deleteResult.Contains("Error"))
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            //failed delete message
                            DisplayAlertUtil.ShowShortToastAlert("Alert", "Failed to delete message.", "Ok");
                            UnLockUserInterAction();
                        });

                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            //success delete message
                            DisplayAlertUtil.ShowShortToastAlert("Alert", "Message deleted", "Ok");

                            // The removal and the toast are posted to the main thread because the
                            // list is bound to the UI; the open page is then popped.
                            ListItemsSource.Remove(SelectedMessage);
                            UnLockUserInterAction();
                        });

                        //pop the open message view
                        NavigationUtil.NavigationPopAsync();
                    }
                }
                else
                    UnLockUserInterAction();
            }
        }

        #endregion

        #region GROUPS SELECTOR

        /// <summary>
        /// submit selected group action
        /// </summary>
        /// <param name="obj"></param>
        void SubmitSelectedGroupAction(object obj)
        {
            // Nothing is confirmed until a group has been tapped through GroupSelectHandler; with
            // none, the picker stays open.
            LockUserInterAction();

            if (tempSelectedGroup == null)
            {
                //alert no selection
                DisplayAlertUtil.ShowShortToastAlert("Alert", "Group is required", "OK");
                UnLockUserInterAction();
                return;
            }

            //set the selected group
            SelectedGroup = tempSelectedGroup;

            //pop page
            NavigationUtil.NavigationPopAsync();
            UnLockUserInterAction();
        }

        public groups[] LoadGroupData(int firstItem, int maxResult, string searchKey, string token)
        {
            // Uses a freshly loaded service helper on each call instead of wsdlObject, passing
            // searchKey and the page bounds.
            return ReferenceUtilities.LoadMessagesUtilObject().LoadAliasList(token, searchKey, firstItem, maxResult);
        }

        #endregion

    }
}
