/*
 * Shows a message's replies on a page whose binding context is the passed view model. The
 * constructor loads replies on a background thread and hands DrawReplies to the view model so it
 * can redraw later. DrawReplies wraps each body in a font tag and renders it through the
 * "messagesReplyTemplate" resource. It stacks the results in a scroll view and stores that as the
 * view model's MainOpenMessageContainer.
 */
using PatientPortalMobileApp.ViewModel.Messages;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.Droid.MessagesReference;
using PatientPortalMobileApp.CustomControls;

namespace PatientPortalMobileApp.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OpenMessageView : ContentPage
    {
        CustomListViewScreen<Droid.MessagesReference.messages> tempview;
        MessageMasterDetailsViewModel viewModelObj;
        public OpenMessageView(MessageMasterDetailsViewModel messageMasterDetailsViewModel)
        {
            InitializeComponent();

            viewModelObj = messageMasterDetailsViewModel;
            this.BindingContext = viewModelObj;

            // Loading runs off the UI thread: LoadReplies locks interaction, and DrawReplies
            // unlocks it on the main thread.
            BackGroundThreadHandler.DoInBackGround(LoadReplies);

            // The view model can call this later to rebuild the reply list.
            viewModelObj.DrawReplies = DrawReplies;
        }

        public void LoadReplies()
        {
            App.viewModelObj.LockUserInterAction();
            var replyList = viewModelObj.LoadReplyMessageList(viewModelObj.token);
            DrawReplies(replyList);
        }

        private void DrawReplies(ObservableCollection<messages> list)
        {
            // A null list draws nothing and only unlocks the UI.
            if (list != null)
            {
                // Called from the background loader, so all view work is marshalled to the main
                // thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    var messagesReplyTemplate = (ControlTemplate)Resources["messagesReplyTemplate"];
                    var stackLayoutReplies = new StackLayout();

                    foreach (messages item in list)
                    {
                        // The body is changed in place, so an item drawn twice gets nested font
                        // tags.
                        item.body = "<font size='10'>" + item.body + "</font>";

                        View view = new ContentView() { ControlTemplate = messagesReplyTemplate, BindingContext = item };
                        stackLayoutReplies.Children.Add(view);
                    }
                 
                    ScrollView scrollView = new Xamarin.Forms.ScrollView() { Content = stackLayoutReplies };
                   // Replaces any previously drawn reply container in a single assignment.
                   viewModelObj.MainOpenMessageContainer = new Xamarin.Forms.ContentView{ Content = scrollView };
                    App.viewModelObj.UnLockUserInterAction();
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() => App.viewModelObj.UnLockUserInterAction());
            }

        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            GC.Collect();
            // Later lock and unlock calls go through App.viewModelObj, so it is pointed at this
            // page's view model.
            App.viewModelObj = viewModelObj;
            App.MainNavigation = Navigation;
            App.viewModelObj.UnLockUserInterAction();
        }
    }
}
