/*
 * Shows the sign-up step where a user picks one of their phone records, then forwards to
 * registration through the view model's command. The page builds its view model once, and
 * re-registers it and its navigation with App each time it appears.
 */
using System;
using Xamarin.Forms;

namespace PatientPortalMobileApp.Views.SignUp {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class PhoneSignUpPage : global::Xamarin.Forms.ContentPage {
        
        private global::PatientPortalMobileApp.ViewModel.SignUp.PhoneViewModel viewModelObj;
        
        public PhoneSignUpPage(global::PatientPortalMobileApp.Droid.SignupReference.patientPhoneList[] phoneList, string email) {
            this.InitializeComponent();
            this.viewModelObj = new global::PatientPortalMobileApp.ViewModel.SignUp.PhoneViewModel(phoneList, email);
            // The XAML resource "myContent" is wrapped in an IndicatorPageView, and the view model
            // is bound to the wrapper rather than to the page.
            this.Content = new global::PatientPortalMobileApp.CustomControls.IndicatorPageView((View)Resources["myContent"], true) {BindingContext = viewModelObj};
            PhoneListView.ItemSelected += (s, e) => {
                // Selecting a list item runs ForwardToRegisterPage only when the command reports
                // it can execute.
                if (viewModelObj.ForwardToRegisterPage.CanExecute(null)) {
                    viewModelObj.ForwardToRegisterPage.Execute(null);
                }
            };
        }
        
        public string Email {
            get;
            set;
        }
        
        protected override void OnAppearing() {
            base.OnAppearing();
            System.GC.Collect();
            // These App fields are reassigned on every appearance, so they point at this page
            // after it is navigated back to.
            App.viewModelObj = viewModelObj;
            App.MainNavigation = this.Navigation;
            viewModelObj.UnLockUserInterAction();
            // This subscription pairs with the Unsubscribe in OnDisappearing, so focus requests
            // reach the list only while the page is shown.
            MessagingCenter.Subscribe<global::PatientPortalMobileApp.ViewModel.SignUp.PhoneViewModel>(this, "PhoneListFocus", sender => {
                PhoneListView.Focus();
            });
        }
        
        protected override void OnDisappearing() {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<global::PatientPortalMobileApp.ViewModel.SignUp.PhoneViewModel>(this, "PhoneListFocus");
            GC.Collect();
        }
    }
}
