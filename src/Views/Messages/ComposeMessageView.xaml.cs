/*
 * Shows a compose-message page bound to the view model given to its constructor; each time it
 * appears it forces a garbage collection, stores that model in App.viewModelObj and calls its
 * UnLockUserInterAction.
 */
using PatientPortalMobileApp.ViewModel.Messages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComposeMessageView : ContentPage
    {
        MessageMasterDetailsViewModel viewModelObj;
        public ComposeMessageView(MessageMasterDetailsViewModel viewModelObj)
        {
            InitializeComponent();
            this.viewModelObj = viewModelObj;
            BindingContext = viewModelObj;
        }

        void MsgSubject_Completed(object sender, EventArgs e)
        {
            // Finishing the subject moves focus to the body editor, skipped if the editor is null.
            MsgBodyEditor?.Focus();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            GC.Collect();
            App.viewModelObj = viewModelObj;
            viewModelObj.UnLockUserInterAction();
        }
    }
}
