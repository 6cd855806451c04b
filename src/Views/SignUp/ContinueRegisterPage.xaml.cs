/*
 * Runs the second registration step: it builds a view model from the earlier sign-up details,
 * shows the XAML "myContent" view inside an IndicatorPageView bound to that model, and chains the
 * entries so Return moves from user name to new password to confirm password and then submits.
 * While the page is visible, the view model can move focus through "UpdateViewFocus" messages.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.ViewModel.SignUp;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.CustomControls;
using System;
using PatientPortalMobileApp.ViewModel;

namespace PatientPortalMobileApp.Views.SignUp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ContinueRegisterPage : ContentPage
	{
		ContinueRegisterViewModel viewModelObj;

		public ContinueRegisterPage(string pinCode, string email, string phoneNumberEntry, string firstName, string lastName, DateTime dob)
		{
			InitializeComponent();

			viewModelObj = new ContinueRegisterViewModel(pinCode, email, phoneNumberEntry, firstName, lastName, dob);

			var content = new IndicatorPageView(Resources["myContent"] as View, true)
			{
				BindingContext = viewModelObj
			};

			Content = content;

			userName.Completed += (s, e) => newPassword.Focus();
			newPassword.Completed += (s, e) => confirmPassword.Focus();
			confirmPassword.Completed += (s, e) => viewModelObj.FinalRegisterForwardAction(null);
		}

		void SubscribeMessage()
		{
			// Any field name not matched below leaves focus where it is.
			MessagingCenter.Subscribe<ContinueRegisterViewModel, string>(this, "UpdateViewFocus", (sender, args) => {
				switch (args)
				{
					case "userName":
						userName.Focus();
						break;
					case "newPassword":
						newPassword.Focus();
						break;
					case "confirmPassword":
						confirmPassword.Focus();
						break;
				}

			}, null);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			GC.Collect();

			// Sets this page's view model on the shared App field each time the page appears.
			App.viewModelObj = viewModelObj;
			viewModelObj.UnLockUserInterAction();
			userName.Focus();

			viewModelObj.NewPassword = "";
			viewModelObj.ConfirmPassword = "";

			SubscribeMessage();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// This pairs with SubscribeMessage in OnAppearing; without it, each revisit would add
			// another handler.
			MessagingCenter.Unsubscribe<ContinueRegisterViewModel, string>(this, "UpdateViewFocus");

			GC.Collect();
		}
	}
}
