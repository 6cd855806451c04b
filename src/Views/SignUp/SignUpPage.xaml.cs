/*
 * Shows the sign-up screen: the XAML resource "myContent" is wrapped in an IndicatorPageView bound
 * to a new SignUpViewModel. On each appearance the page publishes that view model and its
 * navigation through App, and listens for the view model's "EmailFocus" message until it
 * disappears.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.ViewModel.SignUp;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.SignUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpPage : ContentPage
	{
		SignUpViewModel viewModelObj;

		public SignUpPage ()
		{
			InitializeComponent ();
            viewModelObj = new SignUpViewModel();
            // The resource must be a View; otherwise this cast throws and the page cannot be
            // built.
            var indicator = new IndicatorPageView((View)Resources["myContent"], true);
            indicator.BindingContext = viewModelObj;
            Content = indicator;

            // Finishing the email entry runs ForwardToPhoneSignUp, but only when its CanExecute
            // returns true for a null parameter.
            EmailEntry.Completed += (s, e) =>
            {
                if (viewModelObj.ForwardToPhoneSignUp.CanExecute(null))
                {
                    viewModelObj.ForwardToPhoneSignUp.Execute(null);
                }
            };
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
            GC.Collect();
            App.viewModelObj = this.viewModelObj;
            App.MainNavigation = Navigation;
            viewModelObj.UnLockUserInterAction();
            MessagingCenter.Subscribe<SignUpViewModel>(this, "EmailFocus", (sender) =>
            {
                EmailEntry.Focus();
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Paired with the subscribe in OnAppearing, so a page shown again receives "EmailFocus"
            // again.
            MessagingCenter.Unsubscribe<SignUpViewModel>(this, "EmailFocus");
            GC.Collect();
        }

    }
}
