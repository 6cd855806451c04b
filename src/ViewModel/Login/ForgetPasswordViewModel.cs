/*
 * Drives the forgotten-password flow across three pages: email entry, a choice between recovering
 * the username or resetting the password, and the reset form. The email is checked against a local
 * pattern and then on the server, whose returned phone list opens the choice page. The selected
 * phone's encrypted number is then sent to the server with either a username or a password
 * recovery request. For a password reset on Android an SMS listener is started and, after a short
 * background wait, the captured code prefills the reset page; elsewhere the reset page opens
 * empty. Submitting the reset validates the fields, sends code and new password, and returns to
 * login.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Common;
using PatientPortalMobileApp.Views.LogIn;
using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using PatientPortalMobileApp.Utilities.Interfaces;
using System.Threading;
using PatientPortalMobileApp.Model;
using PatientPortalMobileApp.Utill.UtillClasses;

namespace PatientPortalMobileApp.ViewModel.Login
{
    /// <summary>
    /// Each page builds its own instance and passes only itself, so only that page's field is set;
    /// commands that touch another page's field work only on the instance built by that page.
    /// </summary>
    public class ForgetPasswordViewModel : BaseINotifyViewModel
    {
        /// <summary>
        /// The pages this instance serves; any of them may be null, depending on which page built
        /// the instance.
        /// </summary>
        ForgetPasswordPage forgetPasswordPage;
        ChooseForgetPasswordProcess chooseForgetPasswordProcess;
        ResetPasswordPage resetPasswordPage;

        private string email;
        private string phoneNumberEntry;
        private string pinCode;
        private string newpassword;
        private string confirmPassword;
        private string activationCode;
        /// <summary>
        /// Count of failed password-reset SMS requests; as a field it carries across calls until it
        /// passes 3 and is set back to 0.
        /// </summary>
        private int smsTrials;

        public ClickCommandAction ForwardToChooseProcess { get; set; }
        public Command BackToForgetPassword { get; set; }
        public Command ForwardToProcessClick { get; set; }
        public Command BackToChooseForgetPasswordProcess { get; set; }
        public Command ForwardToLogin { get; set; }

        public string Email
        {
            get { return email; }
            set
            {
                email = value;
                RaisePropertyChanged("Email");
            }
        }
        public string PhoneNumberEntry
        {
            get
            {
                return phoneNumberEntry;
            }
            set
            {
                phoneNumberEntry = value;
                RaisePropertyChanged("PhoneNumberEntry");
            }
        }
        public string PinCode { get => pinCode; set { pinCode = value; OnPropertyChanged("PinCode"); } }
        public string Newpassword { get => newpassword; set { newpassword = value; OnPropertyChanged("Newpassword"); } }
        public string ConfirmPassword { get => confirmPassword; set { confirmPassword = value; OnPropertyChanged("ConfirmPassword"); } }
        public string ActivationCode { get => activationCode; set { activationCode = value; OnPropertyChanged("ActivationCode"); } }

        public ForgetPasswordViewModel(ForgetPasswordPage forgetPasswordPage = null, ChooseForgetPasswordProcess chooseForgetPasswordProcess = null, ResetPasswordPage resetPasswordPage = null)
        {
            this.forgetPasswordPage = forgetPasswordPage;
            this.chooseForgetPasswordProcess = chooseForgetPasswordProcess;
            this.resetPasswordPage = resetPasswordPage;

            ForwardToChooseProcess = new ClickCommandAction(NavToChooseProcess, true);
            BackToForgetPassword = new Command(NavToBack);
            ForwardToProcessClick = new Command(NavToProcessClick);
            BackToChooseForgetPasswordProcess = new Command(NavToBack);
            ForwardToLogin = new Command(ResetPasswordData);

            // Chains the keyboard's Completed events on the reset form: new password moves focus
            // to confirm, confirm moves to the activation code, and completing the code submits,
            // same as the ForwardToLogin command.
            if (this.resetPasswordPage != null)
            {
                resetPasswordPage.MyNewPassword.Completed += (s, e) => {
                    resetPasswordPage.MyConfirmPassword.Focus();
                };

                resetPasswordPage.MyConfirmPassword.Completed += (s, e) => {
                    resetPasswordPage.MyActivationCode.Focus();
                };

                resetPasswordPage.MyActivationCode.Completed += (s, e) => {
                    ResetPasswordData();
                };
            }
        }

        private void NavToLogin()
        {
            // Replaces the whole main page rather than popping, so every page of this flow is
            // dropped from the navigation stack.
            NavigationUtil.GetCurrentApp().MainPage = new NavigationPageGradientHeader(new LoginMainPage(false, false));
        }

        private void NavToProcessClick()
        {
            // Needs the instance built by the choice page; the toggle picks username recovery,
            // anything else means password reset.
            if (chooseForgetPasswordProcess.MyRetrieveUsername.IsToggled)
            {
                UsernameSelection();
            }
            else
            {
                ResetPasswordSelection();
            }
        }

        private void NavToBack()
        {
            // Shared by both back commands, so each simply pops the current page.
            NavigationUtil.NavigationPopAsync(animated: true);
        }

        public void NavToChooseProcess(object obj)
        {
            CheckEmailClickedEvent();
        }

        void CheckEmailClickedEvent()
        {
            if (!string.IsNullOrWhiteSpace(Email))
            {
                if (!Regex.Match(Email, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$").Success)
                {
                    UpdateEmailViewFocus();
                    DisplayAlertUtil.ShowShortToastAlert("Invalid email address");
                    return;
                }

                ServerValidateEmail();
            }
            else
            {
                UpdateEmailViewFocus();
            }
        }

        private void UpdateEmailViewFocus()
        {
            // Runs on the main thread because it unlocks the interface and sends the "EmailFocus"
            // message for any subscriber to act on.
            Device.BeginInvokeOnMainThread(() =>
            {
                UnLockUserInterAction();
                MessagingCenter.Send(this, "EmailFocus");
            });
        }

        private void ServerValidateEmail()
        {
            try
            {

                // A non-null result is the patient's phone list, handed to the choice page with
                // the email; null means the server did not accept the email.
                var list = ReferenceUtilities.LoadSignupUtilObject().validatePatientEmail(Email, true);
                if (list != null)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        NavigationUtil.NavigationPushAsync(new ChooseForgetPasswordProcess(list, Email));
                    });
                }
                else
                {
                    DisplayAlertUtil.ShowShortToastAlert("Invalid email address, please contact your practice.");
                }

            }
            catch (Exception ex)
            {
                DisplayAlertUtil.ShowErrorDialog(ex);
            }

            // Runs after both the success and the failure paths, so the interface is unlocked
            // however the server check ends.
            UnLockUserInterAction();
        }

        private void UsernameSelection()
        {
            Email = chooseForgetPasswordProcess.Email;
            if (chooseForgetPasswordProcess.PhoneList.SelectedItem != null)
            {
                // The page shows phoneNumberEncrypted values; that value, not a plain number, is
                // what goes to the server.
                PhoneNumberEntry = ((PatientPortalMobileApp.Droid.SignupReference.patientPhoneList)chooseForgetPasswordProcess.PhoneList.SelectedItem).phoneNumberEncrypted;
                // Asks the server to send the username for this email and phone, passing the
                // device IP, then returns to login and shows whatever message the server replies.
                string message = ReferenceUtilities.LoadSignupUtilObject().RecoverUsernameOrPassword(Email, PhoneNumberEntry, "username", DependencyService.Get<IIPAddressManager>().GetIPAddress());
                NavToLogin();
                DependencyService.Get<IMessage>().ShortAlert(message);
            }
            else
            {
                DisplayAlertUtil.ShowShortToastAlert("Please select cell Phone numeber to send your username");
            }
        }

        private void ResetPasswordSelection()
        {
            try
            {
                Email = chooseForgetPasswordProcess.Email;
                if (chooseForgetPasswordProcess.PhoneList.SelectedItem == null)
                {
                    DisplayAlertUtil.ShowShortToastAlert("Please select cell Phone numeber to send your activation code");
                }
                else
                {
                    PhoneNumberEntry = ((PatientPortalMobileApp.Droid.SignupReference.patientPhoneList)chooseForgetPasswordProcess.PhoneList.SelectedItem).phoneNumberEncrypted;

                    // The reply text decides the path: only the exact success sentence counts as a
                    // sent SMS.
                    string smsReply = SendSms(phoneNumber:PhoneNumberEntry);
                    // The SMS listener starts only on Android and only when the reply equals the
                    // success sentence with the same case.
                    if (Device.RuntimePlatform == Device.Android && "An SMS has been sent containing the password reset code".Equals(smsReply))
                    {
                        SMSListenerCheck();
                    }

                    // Success here compares without case; Android waits for the code in the
                    // background, other platforms open the reset page with an empty code for
                    // manual entry.
                    if (smsReply.EqualsIgnoreCase("An SMS has been sent containing the password reset code"))
                    {
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            LockUserInterAction();
                            // Locks the interface until WaitForSmsCode finishes, so the page cannot
                            // be tapped again while the code is awaited.
                            BackGroundThreadHandler.DoInBackGround(WaitForSmsCode);
                        }
                        else
                        {
                            NavigationUtil.NavigationPushAsync(new ResetPasswordPage(""));
                        }
                    }
                    else
                    {  
                        // Any other reply retries by calling this method again: replies failing
                        // three times give smsTrials 1, 2 and 3 and retry, the fourth makes 4,
                        // which shows the error, returns to login and resets the count.
                        smsTrials += 1;
                        if (smsTrials > 3)
                        {
                            Device.BeginInvokeOnMainThread(() => {
                                DisplayAlertUtil.ShowShortToastAlert("Internal Serever Error", "Please try again later", "ok");
                                NavigationUtil.GetCurrentApp().MainPage = new NavigationPageGradientHeader(new LoginMainPage(false, false));
                            });
                            smsTrials = 0;
                        }
                        else
                        {
                            ResetPasswordSelection();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayAlertUtil.ShowErrorDialog(ex);
            }
        }

        public string SendSms(string phoneNumber)
        {
            // Requests a "password" recovery for the current Email and PhoneNumberEntry with the
            // device IP; the reply text is returned unchanged to the caller.
            return ReferenceUtilities.LoadSignupUtilObject().RecoverUsernameOrPassword(Email, PhoneNumberEntry, "password", DependencyService.Get<IIPAddressManager>().GetIPAddress());
        }

        private void SMSListenerCheck()
        {
            try
            {
                var mySmsPlugin = DependencyService.Get<SMSInterface>();
                // Started before the wait in WaitForSmsCode so an incoming code can be captured;
                // WaitForSmsCode later stops it.
                mySmsPlugin.StartSmsListener();
            }
            catch (Exception ex)
            {
                DisplayAlertUtil.ShowErrorDialog(ex);
            }
        }

        private void WaitForSmsCode() {
            try
            {
                // Runs on a background thread, so this one-second pause does not block the
                // interface while the listener may receive the code.
                Thread.Sleep(1000);
                Device.BeginInvokeOnMainThread(() => {

                    // Reads the code from RegisterSecondPageModel.ActivationCode and opens the
                    // reset page with it, then stops the listener, all on the main thread.
                    PinCode = RegisterSecondPageModel.ActivationCode;
                    NavigationUtil.NavigationPushAsync(new ResetPasswordPage(PinCode));
                    var mySmsPlugin = DependencyService.Get<SMSInterface>();
                    mySmsPlugin.EndSmsListener();
                });
            }
            catch (Exception ex)
            {
                DisplayAlertUtil.ShowErrorDialog(ex);
            }
            // Unlocks the interface locked before this background work started, once the
            // main-thread step has been queued.
            UnLockUserInterAction();
        }

        private void ResetPasswordData()
        {
            if (ResetPasswordValidation())
            {
                // Sends the activation code, prefilled with the code captured by WaitForSmsCode,
                // together with the new password. It returns to login and shows the server reply
                // whatever its outcome.
                string response = ReferenceUtilities.LoadSignupUtilObject().ForgetPassword(ActivationCode, Newpassword);

                NavToLogin();
                DependencyService.Get<IMessage>().ShortAlert(response);
            }
        }

        private bool ResetPasswordValidation()
        {
            string reason = string.Empty;

            // The three blank checks stop and refocus the empty field only when a reset page is
            // attached; without one, blank fields fall through to the later checks.
            if (string.IsNullOrWhiteSpace(Newpassword) && resetPasswordPage != null)
            {
                resetPasswordPage.MyNewPassword.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(ConfirmPassword) && resetPasswordPage != null)
            {
                resetPasswordPage.MyConfirmPassword.Focus();
                return false;
            }
            if (string.IsNullOrWhiteSpace(ActivationCode) && resetPasswordPage != null)
            {
                resetPasswordPage.MyActivationCode.Focus();
                return false;
            }
            // Compares with case and exact characters, so "Abc1" and "abc1" count as different.
            if (!string.Equals(ConfirmPassword, Newpassword))
            {
                DisplayAlertUtil.ShowShortToastAlert("Passwords do not match");
                return false;
            }
            // HelperUtils decides the password rules and fills reason, which is then shown both as
            // a titled alert and as a short toast.
            if (!HelperUtils.ValidatePassword(Newpassword, out reason))
            {
                DisplayAlertUtil.ShowShortToastAlert("Required Fields", reason, "ok");
                DisplayAlertUtil.ShowShortToastAlert(reason);
                return false;
            }
            return true;
        }
    }
}
