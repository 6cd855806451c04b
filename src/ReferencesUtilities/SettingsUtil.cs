/*
 * Wraps the settings endpoint: a password change, plus calls over authorizations objects that list
 * clinics and access grants and then accept, reject, revoke or change to one of them. Every method
 * checks connectivity first, shows a BaseUtill dialog when offline or on failure, and returns null
 * in both cases. A null result therefore never tells the caller which of the two happened. The
 * authorizations passed to the action methods are sent whole, with no checks here.
 */
using System;
using PatientPortalMobileApp.Droid.SettingsReference;
using Plugin.Connectivity;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class SettingsUtil : BaseUtill
    {

        private SettingsEndpoint setRef;
        public SettingsUtil()
        {
            setRef = new SettingsEndpoint();
        }


        /// <summary>
        /// Parameter order is token, newPass, oldPass, and all three are forwarded unchanged to
        /// changePassword; nothing here compares or validates the two passwords.
        /// </summary>
        public string ChangePassword(string token, string newPass, string oldPass)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return setRef.changePassword(token, newPass, oldPass);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        public authorizations[] ListPatientClinics(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return setRef.listPatientClinics(token);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }

        /// <summary>
        /// Returns the same authorizations type that the accept, reject, revoke and change methods
        /// below take.
        /// </summary>
        public authorizations[] ListPendingAuthorizations(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return setRef.listPendingAuthorizations(token);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        /// <summary>
        /// Differs from ListUsersWithAccessToPatient only in the endpoint method it calls; both
        /// return authorizations arrays.
        /// </summary>
        public authorizations[] ListUsersPatientHasAccessTo(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return setRef.listUsersPatientHasAccessTo(token);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        public authorizations[] ListUsersWithAccessToPatient(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return setRef.listUsersWithAccessToPatient(token);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the server's string reply unchanged; a null auth is passed to the endpoint
        /// unchecked.
        /// </summary>
        public string AcceptPermission(string token, authorizations auth)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return setRef.acceptPermission(token, auth);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        /// <summary>
        /// Follows the same null rules as AcceptPermission.
        /// </summary>
        public string RejectPermission(string token, authorizations auth)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return setRef.rejectPermission(token, auth);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        /// <summary>
        /// Shares its shape with AcceptPermission and RejectPermission: one authorizations object
        /// in, the endpoint's string reply out.
        /// </summary>
        public string RevokePermission(string token, authorizations auth)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return setRef.revokePermission(token, auth);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        /// <summary>
        /// Sends the chosen authorizations entry to changePatient and returns the string reply
        /// as-is; nothing in this class records which patient is now current.
        /// </summary>
        public string ChangePatient(string token, authorizations auth)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return setRef.changePatient(token, auth);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }
    }
}
