/*
 * Runs the last step of sign-up. It carries the PIN code, email, phone, names and date of birth
 * from earlier steps and collects a user name and a password entered twice. ForwardToLogin first
 * validates the fields, then checks that the user name is free, then registers the user. On
 * success it replaces the main page with the login screen and clears the password fields. Failed
 * checks either move focus to a field through a "UpdateViewFocus" message carrying that field's
 * key, or show a toast. BackToRegister pushes a new registration page filled with the email, phone
 * and PIN.
 */
using System;
using System.Security.Cryptography;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.Utilities.Interfaces;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Common;
using PatientPortalMobileApp.Views.LogIn;
using PatientPortalMobileApp.Views.SignUp;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.SignUp
{
    public class ContinueRegisterViewModel : BaseINotifyViewModel
    {
        private string userName;
        private string newPassword;
        private string confirmPassword;
        private string pinCode;
        private string email;
        private string phoneNumberEntry;
        private string firstName;
        private string lastName;
        private DateTime dob;

        public ClickCommandAction ForwardToLogin { get; set; }
        public Command BackToRegister { get; set; }

        /// <summary>
        /// Unlike the two password properties, this setter raises no PropertyChanged. Setting
        /// UserName from code therefore does not refresh the view.
        /// </summary>
        public string UserName
        {
            get => userName; 
            set =>   userName = value;
        }
        /// <summary>
        /// The setter raises PropertyChanged, so clearing the value clears the entry.
        /// </summary>
        public string NewPassword
        {
            get
            {
                return newPassword;
            }
            set { newPassword = value; OnPropertyChanged(nameof(NewPassword)); }
        }
        public string ConfirmPassword
        {
            get
            {
                return confirmPassword;
            }
            set { confirmPassword = value; OnPropertyChanged(nameof(ConfirmPassword)); }
        }

        public ContinueRegisterViewModel(string pinCode, string email, string phoneNumberEntry,string firstName,string lastName, DateTime dob)
        {
            this.pinCode = pinCode;
            this.email = email;
            this.phoneNumberEntry = phoneNumberEntry;
            this.firstName = firstName;
            this.lastName = lastName;
            this.dob = dob;
            ForwardToLogin = new ClickCommandAction(FinalRegisterForwardAction, true);
            BackToRegister = new Command(BackToRegisterPage);
        }

        private void BackToRegisterPage()
        {
            // This pushes a fresh RegisterPage onto the stack instead of popping back to the
            // earlier one.
            NavigationUtil.NavigationPushAsync(new RegisterPage(email, phoneNumberEntry,pinCode));
        }
        public  void FinalRegisterForwardAction(object obj)
        {
            // Any exception from validation, the service calls or navigation is logged and then
            // swallowed, so the user gets no dialog for it.
            try
            {
                if (ContinueRegisterPageValidation())
                {

                    
                    // The service returns false when the name is already taken. In that case focus
                    // moves to the user-name field and registration is not attempted.
                    if (!ReferenceUtilities.LoadSignupUtilObject().checkUsernameAvailability(UserName))
                    {
                        MessageToUpdateView("userName");
                        DisplayAlertUtil.ShowShortToastAlert("Required Fields", "This username is already used", "ok");
                        return;
                    }

                    var ipAddress = DependencyService.Get<IIPAddressManager>().GetIPAddress();
                    // The device IP address comes from the platform's IIPAddressManager service.
                    // The six trailing arguments are passed as empty strings.
                    var result = ReferenceUtilities.LoadSignupUtilObject().registerUser(UserName, email, phoneNumberEntry, NewPassword, pinCode,  ipAddress,  firstName,  lastName,  dob, "", "", "", "", "", "");
                    // Success is recognized only by this exact reply text, ignoring case. Any
                    // other reply is shown to the user as a toast.
                    if (result.EqualsIgnoreCase("Successful Registration"))
                    {
                        Device.BeginInvokeOnMainThread(() => NavigationUtil.GetCurrentApp().MainPage = new NavigationPageGradientHeader(new LoginMainPage(true)));
                        DisplayAlertUtil.ShowShortToastAlert(result);

                        // Clearing the passwords after success raises PropertyChanged, which also
                        // empties the bound password entries.
                        NewPassword = string.Empty;
                        ConfirmPassword = string.Empty;

                        return;
                    }

                    DisplayAlertUtil.ShowShortToastAlert(result);

                }
            }
            catch (Exception e)
            {
                LoggerUtility.LogErrorMessage(e);
            }
        }

        /// <summary>
        /// Unlocks user interaction and sends the field key on the UI thread, so the view can move
        /// focus to that field.
        /// </summary>
        private void MessageToUpdateView(string str)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                UnLockUserInterAction();
                MessagingCenter.Send(this, "UpdateViewFocus", str);
            });
        }

        private bool ContinueRegisterPageValidation()
        {
            // The fields are checked in a fixed order and the first failure stops the check. Empty
            // or whitespace fields (user name, then new password, then confirmation) only move
            // focus and show no toast. After that, the password rules shown in HelperUtils'
            // message are checked, and finally the two passwords must match.
            var mssg = string.Empty;


            if (string.IsNullOrWhiteSpace(UserName))
            {
                MessageToUpdateView("userName");
                return false;
            }

            if (string.IsNullOrWhiteSpace(NewPassword))
            {
                MessageToUpdateView("newPassword");
                return false;
            }

            if (string.IsNullOrWhiteSpace(ConfirmPassword))
            {
                MessageToUpdateView("confirmPassword");
                return false;
            }


            if (!HelperUtils.ValidatePassword(NewPassword, out mssg))
            {
                DisplayAlertUtil.ShowShortToastAlert("Required Fields", mssg, "ok");
                return false;
            }


            // This comparison is case-sensitive, so "Abc1!" and "abc1!" count as not matching.
            if (!NewPassword.Equals(ConfirmPassword))
            {
                DisplayAlertUtil.ShowShortToastAlert("Required Fields", "Passwords do not match", "ok");
                return false;

            }

            return true;
        }
    }
}
