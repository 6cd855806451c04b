/*
 * Final sign-up step: holds the activation code, contact details, name, birth date and credentials
 * handed in by the constructor, and lets the page bind three security question and answer pairs.
 * When ForwardToLogin runs, FinalRegisterPageValidation checks the six bound values in order. If
 * one is blank, MessageToUpdateView tells the view which field to focus. Only when all six are
 * filled does FinalRegisterForwardAction send everything, plus the device IP address from the
 * IIPAddressManager dependency service, to registerUser. The returned text decides the outcome:
 * the success message swaps the app's root to the login page, and any other text is only shown as
 * a toast.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid;
using PatientPortalMobileApp.Utilities.Interfaces;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Views.LogIn;
using System;
using System.Timers;
using System.Xml.Serialization;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.SignUp
{
    public class FinalRegisterPageViewModel : Common.BaseINotifyViewModel
    {
        /// <summary>
        /// The question and answer fields change only through the bound properties below. Each
        /// setter raises PropertyChanged with its own property name as a literal string, so
        /// renaming a property means changing that string too.
        /// </summary>
        private string selectedPickerQuestion1;
        private string selectedPickerQuestion2;
        private string selectedPickerQuestion3;
        private string securityAnswer1;
        private string securityAnswer2;
        private string securityAnswer3;
        /// <summary>
        /// These values come from earlier steps. They are set once in the constructor and read
        /// again only when the user is registered.
        /// </summary>
        private string pinCode;
        private string email;
        private string phoneNumberEntry;
        private string firstName;
        private string lastName;
        private DateTime dob;
        private string username;
        private string password;

        /// <summary>
        /// Bound to the page's submit action, which runs FinalRegisterForwardAction.
        /// </summary>
        public Common.ClickCommandAction ForwardToLogin { get; set; }
        public Command BackToContinueRegisterPage { get; set; }

        public string SelectedPickerQuestion1
        {
            get
            {
                return selectedPickerQuestion1;
            }
            set
            {
                selectedPickerQuestion1 = value;
                RaisePropertyChanged("SelectedPickerQuestion1");
            }
        }

        public string SecurityAnswer1
        {
            get
            {
                return securityAnswer1;
            }
            set
            {
                securityAnswer1 = value;
                RaisePropertyChanged("SecurityAnswer1");
            }
        }

        public string SelectedPickerQuestion2
        {
            get
            {
                return selectedPickerQuestion2;
            }
            set
            {
                selectedPickerQuestion2 = value;
                RaisePropertyChanged("SelectedPickerQuestion2");
            }
        }

        public string SecurityAnswer2
        {
            get
            {
                return securityAnswer2;
            }
            set
            {
                securityAnswer2 = value;
                RaisePropertyChanged("SecurityAnswer2");
            }
        }

        public string SelectedPickerQuestion3
        {
            get
            {
                return selectedPickerQuestion3;
            }
            set
            {
                selectedPickerQuestion3 = value;
                RaisePropertyChanged("SelectedPickerQuestion3");
            }
        }

        public string SecurityAnswer3
        {
            get
            {
                return securityAnswer3;
            }
            set
            {
                securityAnswer3 = value;
                RaisePropertyChanged("SecurityAnswer3");
            }
        }

        /// <summary>
        /// The parameters are stored as given, with no checks here. They reach registerUser
        /// unchanged.
        /// </summary>
        public FinalRegisterPageViewModel(string pinCode, string email, string phoneNumberEntry, string firstName, string lastName, DateTime dob, string username, string password)
        {
            this.pinCode = pinCode;
            this.email = email;
            this.phoneNumberEntry = phoneNumberEntry;
            this.firstName = firstName;
            this.lastName = lastName;
            this.dob = dob;
            this.username = username;
            this.password = password;
            ForwardToLogin = new Common.ClickCommandAction(FinalRegisterForwardAction, true);
            BackToContinueRegisterPage = new Command(BackToContuineRegisterPage);
        }

        /// <summary>
        /// Pops the current page off the navigation stack instead of replacing the root, so the
        /// earlier pages on the stack are kept.
        /// </summary>
        void BackToContuineRegisterPage()
        {
            NavigationUtil.NavigationPopAsync(true);
        }

        public void FinalRegisterForwardAction(object obj)
        {
            try
            {
                if (FinalRegisterPageValidation())
                {
                    // Arguments go in the order registerUser takes them: username, email, phone,
                    // password and activation code, then the IP address, name and birth date, then
                    // the three questions and finally the three answers. The IP address is looked
                    // up at submit time, not when the page opens.
                    string result = ReferenceUtilities.LoadSignupUtilObject().registerUser(username, email, phoneNumberEntry, password, pinCode, DependencyService.Get<IIPAddressManager>().GetIPAddress(), firstName, lastName, dob, SelectedPickerQuestion1, SelectedPickerQuestion2, SelectedPickerQuestion3, SecurityAnswer1, SecurityAnswer2, SecurityAnswer3);

                    // Any text other than this success message, compared through EqualsIgnoreCase,
                    // is treated as a failure. It is shown to the user exactly as the service
                    // returned it.
                    if (result.EqualsIgnoreCase("Successful Registration"))
                    {
                        // Replacing MainPage discards the whole sign-up navigation stack, so the
                        // user cannot navigate back into registration.
                        NavigationUtil.GetCurrentApp().MainPage = new NavigationPageGradientHeader(new LoginMainPage(true, false));
                        DisplayAlertUtil.ShowShortToastAlert(result);
                    }
                    else
                    {
                        DisplayAlertUtil.ShowShortToastAlert(result);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the service call or from navigation are only logged, and the
                // user sees no message for them.
                LoggerUtility.LogErrorMessage(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread: it unlocks input, then sends the field key as an UpdateViewFocus
        /// message with this view model as sender.
        /// </summary>
        void MessageToUpdateView(string str)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                UnLockUserInterAction();
                MessagingCenter.Send(this, "UpdateViewFocus", str);
            });
        }

        /// <summary>
        /// Checks run in question-then-answer order and stop at the first null or whitespace-only
        /// value, so only one field is flagged per tap. For example, with question 1 chosen and
        /// answer 1 set to spaces, the view receives "answer1".
        /// </summary>
        bool FinalRegisterPageValidation()
        {
            if (string.IsNullOrWhiteSpace(SelectedPickerQuestion1))
            {
                MessageToUpdateView("questions1");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(SecurityAnswer1))
            {
                MessageToUpdateView("answer1");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(SelectedPickerQuestion2))
            {
                MessageToUpdateView("questions2");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(SecurityAnswer2))
            {
                MessageToUpdateView("answer2");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(SelectedPickerQuestion3))
            {
                MessageToUpdateView("questions3");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(SecurityAnswer3))
            {
                MessageToUpdateView("answer3");
                return false;
            }

            return true;
        }
    }
}
