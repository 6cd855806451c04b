/*
 * Drives the change-password screen. Three bindable text fields hold the old password, the new one
 * and its confirmation, and pressing return in each entry moves focus to the next, with the last
 * one starting the change. ChangePass locks interaction and runs SaveAsync on a background thread.
 * SaveAsync checks the fields in order, calls the settings reference and, on success, sends the
 * user back to the login page. Interaction is unlocked at the end of every path through SaveAsync.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Common;
using PatientPortalMobileApp.Views.Account.ChangePassword;
using PatientPortalMobileApp.Views.LogIn;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Account.ChangePassword
{
    public class SettingsViewModel : BaseINotifyViewModel
    {
        ChangePasswordMainScreen changePasswordMain;
        string oldPass;
        string enterPass;
        string confirmPass;

        public string OldPass { get => oldPass; set { oldPass = value; OnPropertyChanged(nameof(OldPass)); } }
        public string EnterPass { get => enterPass; set { enterPass = value; OnPropertyChanged(nameof(EnterPass)); } }
        public string ConfirmPass { get => confirmPass; set { confirmPass = value; OnPropertyChanged(nameof(ConfirmPass)); } }
        public Command ClickToView { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="token"></param>
        /// <param name="changePasswordMain"></param>
        public SettingsViewModel(string token, ChangePasswordMainScreen changePasswordMain)
        {
            this.token = token;
            this.changePasswordMain = changePasswordMain;

            ClickToView = new Command(ChangePass);

            // These handlers reach into the view's entries from the constructor, so the screen's
            // entries must already exist when it is passed in.
            changePasswordMain.OldPasswordEntry.Completed += (s, e) => changePasswordMain.NewPasswordEntry.Focus();
            changePasswordMain.NewPasswordEntry.Completed += (s, e) => changePasswordMain.ConfirmPasswordEntry.Focus();
            changePasswordMain.ConfirmPasswordEntry.Completed += (s, e) => ChangePass();
        }


        public void ChangePass()
        {

            LockUserInterAction();
            BackGroundThreadHandler.DoInBackGround(SaveAsync);
        }

        public void SaveAsync()
        {
            string result = string.Empty;
            // Checks stop at the first failure in this order: a blank field gets focus, then a
            // mismatch is reported, then the password rules, whose message comes back through
            // result. Focus changes are queued to the main thread because this method runs in the
            // background.
            if (string.IsNullOrWhiteSpace(OldPass))
            {
                Device.BeginInvokeOnMainThread(() => changePasswordMain.OldPasswordEntry.Focus());
            }
            else if (string.IsNullOrWhiteSpace(EnterPass))
            {
                Device.BeginInvokeOnMainThread(() => changePasswordMain.NewPasswordEntry.Focus());
            }
            else if (string.IsNullOrWhiteSpace(ConfirmPass))
            {
                Device.BeginInvokeOnMainThread(() => changePasswordMain.ConfirmPasswordEntry.Focus());
            }
            else if (EnterPass != ConfirmPass)
            {
                DisplayAlertUtil.ShowShortToastAlert("Alert", "Passwords do not match", "OK");
            }
            else if (!HelperUtils.ValidatePassword(EnterPass, out result))
            {
                DisplayAlertUtil.ShowShortToastAlert("Required Fields", result, "ok");
            }
            else
            {
                // Arguments go in the order token, new password, old password.
                string reply = ReferenceUtilities.loadSettingsUtilObject().ChangePassword(token, EnterPass, OldPass);
                // No reply (offline or an error, which the helper has shown) or the exact reply
                // "Fail" counts as failure; any other reply is shown to the user with a request to
                // log in again.
                if (reply == null || reply == "Fail")
                {
                    DisplayAlertUtil.ShowShortToastAlert("Alert", "Failed to update password.", "OK");
                }
                else
                {
                    // The login page replaces the whole main page, so the previous navigation
                    // stack is dropped.
                    Device.BeginInvokeOnMainThread(() => NavigationUtil.GetCurrentApp().MainPage = new NavigationPageGradientHeader(new LoginMainPage(false, false)));
                    DisplayAlertUtil.ShowShortToastAlert("Alert", reply + " please re-login", "OK");
                }
            }
            UnLockUserInterAction();
        }
    }
}
