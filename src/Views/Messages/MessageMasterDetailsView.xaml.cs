/*
 * Builds a message inbox page: a main list of messages and a drawer list of message folders, each
 * a CustomListViewScreen made from a XAML template plus handlers and paging callbacks from the
 * view model. The constructor creates the view model first, because both builder methods read its
 * token and handlers. The view model also gets InitMainContent as a factory, so it can build new
 * message lists later. OnAppearing then publishes this page's view model and navigation through
 * App's static fields.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.MessagesReference;
using PatientPortalMobileApp.ViewModel.Messages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageMasterDetailsView : ContentPage
    {
        CustomListViewScreen<messages> tempview;
        MessageMasterDetailsViewModel viewModelObj;
        public MessageMasterDetailsView(string token)
        {
            InitializeComponent();

            viewModelObj = new MessageMasterDetailsViewModel(token, drawer, InitMainContent);
            tempview = InitMainContent();

            //It setting the backing property and availling XML binding
            viewModelObj.MainContainer = tempview;

            //To react on public events
            viewModelObj.MainContainerView = tempview;

            // The view model is given the list's own item source, so both refer to the same source
            // object.
            viewModelObj.ListItemsSource = tempview.ListItemSource;
            viewModelObj.PageTitle = "INBOX";
            BindingContext = viewModelObj;

            // The drawer is filled last, once the view model and binding context exist.
            drawer.DrawerContent = InitDrawerContent();

        }

        CustomListViewScreen<messagesFolders> InitDrawerContent()
        {
            // The folder list gets no FAB command, no FAB and an empty label.
            return new CustomListViewScreen<messagesFolders>(
                    viewModelObj.token,
                    StaticClasses.XmlFileNames.FoldersXmlFileName,
                    (DataTemplate)Resources["foldersTemplate"],
                    viewModelObj.FolderSelectHandler,//Item selected,to perform item selected event
                    viewModelObj.LoadDataMessageFolder,//Paging listview items loading callback
                    null,
                    false,//for FAB button show or not
                    true,
                    false,
                    ""
                );
        }

        CustomListViewScreen<messages> InitMainContent()
        {
            // The message list wires the FAB to the compose-message command and labels it
            // "Compose".
            return new CustomListViewScreen<messages>(
                    viewModelObj.token,
                    StaticClasses.XmlFileNames.XmlFileName,
                    (DataTemplate)Resources["messagesTemplate"],
                    viewModelObj.MessageSelectHandler,//Item selected,to perform item selected event
                    viewModelObj.LoadDataMessageList,//Paging listview items loading callback
                    viewModelObj.FabCreateNewMessageCommand,
                    true,//for FAB button show or not
                     false,
                    true,
                    "Compose"
                );
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            GC.Collect();
            // These static fields are overwritten each time the page appears, so App-wide code
            // sees this page's view model and navigation.
            App.viewModelObj = this.viewModelObj;
            App.MainNavigation = this.Navigation;
            this.viewModelObj.MainContainerView.OnAppearEvent();
            // Reacting is switched on only after the list's appear event has run.
            App.viewModelObj.IsEnableToReact = true;
        }
    }
}
