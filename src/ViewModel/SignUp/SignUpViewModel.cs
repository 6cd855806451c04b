/*
 * Email step of sign-up: checks the bound Email first locally with a regular expression, then on
 * the server. On success it moves on to PhoneSignUpPage with whatever the server returned for that
 * address. Local failures go back to the view on the UI thread as an EmailFocus message, and a
 * toast is added when the text is present but malformed.
 */
using PatientPortalMobileApp.Droid;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Views.SignUp;
using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.SignUp
{
    public class SignUpViewModel : Common.BaseINotifyViewModel
    {
        private string email;
        private Regex regex;

        public Common.ClickCommandAction ForwardToPhoneSignUp { get; set; }

        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
                RaisePropertyChanged("Email");
            }
        }

        public SignUpViewModel()
        {
            regex = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$");
            ForwardToPhoneSignUp = new Common.ClickCommandAction(CheckEmailClickedEvent, true);
        }

        void CheckEmailClickedEvent(object obj)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Email))
                {
                    if (!regex.Match(Email).Success)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            UnLockUserInterAction();
                            MessagingCenter.Send(this, "EmailFocus");
                            DisplayAlertUtil.ShowShortToastAlert( "Invalid email address");
                        });
                    }
                    else
                    {
                        // Validating the Email ID with the Server
                        ServerValidateEmail();
                    }
                }
                else
                {
                    // Blank input moves focus back to the field without a toast.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        UnLockUserInterAction();
                        MessagingCenter.Send(this, "EmailFocus");
                    });
                }
            }
            catch (Exception ex)
            {
                DisplayAlertUtil.ShowErrorDialog(ex);
            }
        }

        private void ServerValidateEmail()
        {
            try
            {
                // A null result means the server refused the address. Any other result is handed
                // to the next page together with the email.
                var list = ReferenceUtilities.LoadSignupUtilObject().validatePatientEmail(Email, false);
                if (list != null)
                {
                    NavigationUtil.NavigationPushAsync(new PhoneSignUpPage(list, Email));
                }
                else
                {
                    DisplayAlertUtil.ShowShortToastAlert("Invalid email address");
                }
            }
            catch (Exception ex)
            {
                
                // Exceptions are handled here, so the caller's catch block never sees server
                // failures.
                DisplayAlertUtil.ShowErrorDialog(ex);
            }
            
        }
    }
}
