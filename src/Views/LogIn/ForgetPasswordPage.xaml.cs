/*
 * Code-behind for the password-recovery page: it builds its view model with a reference to the
 * page and binds it, sends the email field's Completed event to that view model's navigation step,
 * and on each appearance stores the view model in App and listens for focus requests until the
 * page disappears.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModel;
using PatientPortalMobileApp.ViewModel.Login;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace PatientPortalMobileApp.Views.LogIn {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgetPasswordPage : ContentPage{
        ForgetPasswordViewModel viewModelObj;
        public ForgetPasswordPage(){
            InitializeComponent();
            viewModelObj = new ForgetPasswordViewModel(this);
            email.Completed += Email_Completed;
            BindingContext = viewModelObj;
        }
        void Email_Completed(object s, EventArgs e) {
              // Pressing return in the email field starts the same step, passing null as the
              // parameter.
              viewModelObj.NavToChooseProcess(null);
        }
        protected override void OnAppearing() {
            base.OnAppearing();
            GC.Collect();
            // App.viewModelObj is a shared static field, so it is set again each time this page
            // shows.
            App.viewModelObj = viewModelObj;
            // Interaction is unlocked on every appearance, not only the first.
            viewModelObj.UnLockUserInterAction();
            // The view model sends "EmailFocus" to put the cursor back in the email field; the
            // subscription is made on each appearance and removed in OnDisappearing.
            MessagingCenter.Subscribe<ForgetPasswordViewModel>(this, "EmailFocus", (sender) =>
            {
                email.Focus();
            });
        }
        protected override void OnDisappearing() {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<ForgetPasswordViewModel>(this, "EmailFocus");
            GC.Collect();
        }
    }
}
