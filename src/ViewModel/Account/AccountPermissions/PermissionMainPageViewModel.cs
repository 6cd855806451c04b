/*
 * Handles the account-permission actions (revoke, release, accept, reject and change patient) and
 * the authorization lists. All of them go through one settings reference object that is loaded in
 * the constructor and used with the stored token. Each command handler runs on the UI thread: it
 * locks user interaction, stores the command parameter in selectedAuth and hands a matching worker
 * method to the background thread handler. The worker calls the reference, shows a short toast for
 * the outcome and unlocks interaction at its end. A null reply from the reference always counts as
 * failure.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.SettingsReference;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Common;
using PatientPortalMobileApp.Views.Account;
using PatientPortalMobileApp.Views.Home;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Account.AccountPermissions
{
    public class PermissionMainPageViewModel : BaseINotifyViewModel
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="token"></param>
        public PermissionMainPageViewModel(string token)
        {
            // The token is kept for every later call, and the reference and all five commands are
            // created here, so the lists and commands can be used as soon as the constructor
            // returns.
            this.token = token;
            reference = ReferenceUtilities.loadSettingsUtilObject();
            ChangePatientCommand = new Command(ChangePatientCommandClicked);
            RevokeCommand = new Command(RevokeCommandClicked);
            ReleaseCommand = new Command(ReleaseCommandClicked);
            AcceptCommand = new Command(AcceptCommandClicked);
            RejectCommand = new Command(RejectCommandClicked);
        }

        private ReferencesUtilities.SettingsUtil reference;
        /// <summary>
        /// Hand-off between a click handler and its background worker; it is overwritten on every
        /// click, so a worker reads whatever authorization was stored last when it runs.
        /// </summary>
        private authorizations selectedAuth;

        public Command ChangePatientCommand { get; set; }
        public Command RevokeCommand { get; set; }
        public Command ReleaseCommand { get; set; }
        public Command AcceptCommand { get; set; }
        public Command RejectCommand { get; set; }



        /// <summary>
        /// Forwards only the stored token to the reference and returns its array as is.
        /// </summary>
        public authorizations[] ListPendingAuthorizations(int firstItem, int maxResult, string searchKey, string listToken)
        {
            return reference.ListPendingAuthorizations(token);
        }


        public authorizations[] ListUsersPatientHasAccessTo(int firstItem, int maxResult, string searchKey, string listToken)
        {
            return reference.ListUsersPatientHasAccessTo(token);
        }



        public authorizations[] ListUsersWithAccessToPatient(int firstItem, int maxResult, string searchKey, string listToken)
        {
            return reference.ListUsersWithAccessToPatient(token);
        }



        private void RevokeCommandClicked(object obj)
        {
            LockUserInterAction();
            // "as" yields null when the command parameter is not an authorizations object, and the
            // worker then sends that null. The field must be set before the background call so the
            // worker sees this click's item.
            selectedAuth = obj as authorizations;
            BackGroundThreadHandler.DoInBackGround(RevokeAsync);
        }


        private void RevokeAsync()
        {
            // Any non-null reply counts as success; the content of the reply is not inspected.
            if (reference.RevokePermission(token, selectedAuth) != null)
            {
                DisplayAlertUtil.ShowShortToastAlert("Done", "Permission revoked", "OK");
            }
            else
            {
                DisplayAlertUtil.ShowShortToastAlert("Failed", "Something went wrong \nplease try again later", "OK");
            }
            // Reached on both branches, so interaction is released after success and failure
            // alike.
            UnLockUserInterAction();
        }


        internal authorizations[] ListPatientClinics(int firstItem, int maxResult, string searchKey, string listToken)
        {
            return reference.ListPatientClinics(token);
        }


        private void ReleaseCommandClicked(object obj)
        {
            LockUserInterAction();
            selectedAuth = obj as authorizations;
            BackGroundThreadHandler.DoInBackGround(ReleaseAsync);
        }

        private void ReleaseAsync()
        {
            // Sends RejectPermission for the selected authorization; a non-null reply shows the
            // "released" toast.
            if (reference.RejectPermission(token, selectedAuth) != null)
            {
                DisplayAlertUtil.ShowShortToastAlert("Done", "Permission released", "OK");
            }
            else
            {
                DisplayAlertUtil.ShowShortToastAlert("Failed", "Something went wrong \nplease try again later", "OK");
            }
            UnLockUserInterAction();
        }




        private void AcceptCommandClicked(object obj)
        {
            LockUserInterAction();
            selectedAuth = obj as authorizations;
            BackGroundThreadHandler.DoInBackGround(AcceptCommandClickedAsync);
        }

        private void AcceptCommandClickedAsync()
        {
            if (reference.AcceptPermission(token, selectedAuth) != null)
            {
                DisplayAlertUtil.ShowShortToastAlert("Done", "Permission accepted.", "OK");
            }
            else
            {
                DisplayAlertUtil.ShowShortToastAlert("Failed", "Something went wrong \nplease try again later", "OK");
            }
            UnLockUserInterAction();
        }



        private void RejectCommandClicked(object obj)
        {
            LockUserInterAction();
            selectedAuth = obj as authorizations;
            BackGroundThreadHandler.DoInBackGround(RejectCommandClickedAsync);
        }

        private void RejectCommandClickedAsync()
        {
            if (reference.RejectPermission(token, selectedAuth) != null)
            {
                DisplayAlertUtil.ShowShortToastAlert("Done", "Permission rejected.", "OK");
            }
            else
            {
                DisplayAlertUtil.ShowShortToastAlert("Failed", "Something went wrong \nplease try again later", "OK");
            }
            UnLockUserInterAction();
        }


        private void ChangePatientCommandClicked(object obj)
        {
            LockUserInterAction();
            selectedAuth = obj as authorizations;
            BackGroundThreadHandler.DoInBackGround(ChangePatientAsync);
        }

        private void ChangePatientAsync()
        {
            // The reply is expected as two comma-separated parts, with the new token first and the
            // username second. For example, "T1,user1" gives plainToken "T1" and plainUsername
            // "user1".
            string response = reference.ChangePatient(token, selectedAuth);
            if (response != null)
            {
                DisplayAlertUtil.ShowShortToastAlert("Done", "Permission changed.", "OK");
                string[] resArr = response.Split(',');
                if (resArr != null)
                {
                    // The property store and the main page are UI-side state, so the split values
                    // are applied inside a main-thread callback. That callback is only queued
                    // here, and the unlock below can run before it.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        string plainToken = resArr[0];
                        string plainUsername = resArr[1];
                        // The username is stored under the "plainUsername" key and persisted with
                        // SavePropertiesAsync, which is not awaited.
                        Application.Current.Properties["plainUsername"] = plainUsername;
                        Application.Current.SavePropertiesAsync();
                        // Replacing MainPage drops the current navigation stack and starts a fresh
                        // home screen bound to the new token, not the one this view model holds.
                        NavigationUtil.GetCurrentApp().MainPage = new NavigationPageGradientHeader(new HomePageScreen(plainToken));
                    });
                }
            }
            else
            {
                DisplayAlertUtil.ShowShortToastAlert("Failed", "Something went wrong \nplease try again later", "OK");
            }
            UnLockUserInterAction();
        }
    }
}
