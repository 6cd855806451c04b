/*
 * First registration form: binds first name, last name, birth date and activation code, and
 * carries the email and phone number given to the constructor. ForwardToContinueRegister runs
 * RegisterClickedEvent. That pushes ContinueRegisterPage with all six values, but only after
 * RegisterPageValidation passes. Each failed check reports a field key to the view through the
 * UpdateViewFocus message.
 */
using PatientPortalMobileApp.Utilities.UtilityClasses;
using System;
using PatientPortalMobileApp.Droid;
using PatientPortalMobileApp.Views.SignUp;
using Xamarin.Forms;
using PatientPortalMobileApp.Views.LogIn;
using PatientPortalMobileApp.CustomControls;

namespace PatientPortalMobileApp.ViewModel.SignUp
{
    public class RegisterPageViewModel : Common.BaseINotifyViewModel
    {
        private string firstName;
        private string lastName;
        private DateTime dob;
        private string pinCode;
        private string email;
        private string phoneNumberEntry;
        /// <summary>
        /// Only receives the out value of int.TryParse during validation. The string PinCode is
        /// what gets passed on.
        /// </summary>
        private int parsedPinCode;

        public Common.ClickCommandAction ForwardToContinueRegister { get; set; }
        public Command BackToLogin { get; set; }

        public string FirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;
                RaisePropertyChanged("FirstName");
            }
        }

        public string LastName
        {
            get
            {
                return lastName;
            }
            set
            {
                lastName = value;
                RaisePropertyChanged("LastName");
            }
        }

        public DateTime Dob
        {
            get
            {
                return dob;
            }
            set
            {
                dob = value;
                RaisePropertyChanged("Dob");
            }
        }

        public string PinCode
        {
            get
            {
                return pinCode;
            }
            set
            {
                pinCode = value;
                RaisePropertyChanged("PinCode");
            }
        }

        public RegisterPageViewModel(string pinCode, string email, string phoneNumberEntry)
        {
            // Starts at today's date, which validation rejects, so the user must pick a birth date
            // from an earlier year.
            dob = DateTime.Now;
            // Set through the property, so a PropertyChanged notification is raised for the
            // prefilled code.
            PinCode = pinCode;
            this.email = email;
            this.phoneNumberEntry = phoneNumberEntry;
            ForwardToContinueRegister = new Common.ClickCommandAction(RegisterClickedEvent, true);
            BackToLogin = new Command(BackToLoginPage);
        }

        void BackToLoginPage()
        {
            // Sets a new root page instead of popping, which drops any pages pushed during
            // sign-up.
            NavigationUtil.GetCurrentApp().MainPage = new NavigationPageGradientHeader(new LoginMainPage(true, false));
        }

        public void RegisterClickedEvent(object obj)
        {
            try
            {
                if (RegisterPageValidation())
                {
                    // Collected values travel forward only as constructor arguments; this view
                    // model keeps no state shared with the next page.
                    NavigationUtil.NavigationPushAsync(new ContinueRegisterPage(PinCode, email, phoneNumberEntry, FirstName, LastName, Dob));
                }
            }
            catch (Exception ex)
            {
                LoggerUtility.LogErrorMessage(ex);
            }
        }

        void MessageToUpdateView(string str)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                UnLockUserInterAction();
                MessagingCenter.Send(this, "UpdateViewFocus", str);
            });
        }

        bool RegisterPageValidation()
        {
            if (string.IsNullOrWhiteSpace(FirstName))
            {
                MessageToUpdateView("firstName");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(LastName))
            {
                MessageToUpdateView("lastName");
                return false;
            }
            else if (Dob.Year == DateTime.Now.Year)
            {
                MessageToUpdateView("date");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(PinCode) || !int.TryParse(PinCode, out parsedPinCode))
            {
                MessageToUpdateView("activationCode");
                return false;
            }

            else if (!ReferenceUtilities.LoadSignupUtilObject().validateActivationCode(PinCode))
            {
                DisplayAlertUtil.ShowShortToastAlert("Required Fields", "Invalid activation code", "ok");
                MessageToUpdateView("activationCode");

                return false;
            }
            return true;
        }
    }
}
