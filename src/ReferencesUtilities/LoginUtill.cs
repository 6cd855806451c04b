/*
 * Wraps the login endpoint behind one guard. Without connectivity a method calls CloseAppDialog,
 * and any exception goes to ShowDialog. Both cases return null, so a null result does not tell an
 * offline device from a failed call.
 */
using PatientPortalMobileApp.Droid.LoginReference;
using Plugin.Connectivity;
using System;

namespace PatientPortalMobileApp.ReferencesUtilities
{

    public class LoginUtill : BaseUtill
    {
        LoginEndPoint logRef;
        public LoginUtill()
        {
            logRef = new LoginEndPoint();
        }
         
        /// <summary>
        /// Credentials arrive as byte arrays and are passed to the endpoint unchanged, along with
        /// the IP address and agent strings.
        /// </summary>
        public string Login(byte[] username, byte[] password, string ipAddress, string agent)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return logRef.login(username, password,ipAddress,agent);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        public string LogOut(string ipAddress, string agent, string accountNumber)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return null;
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        /// <summary>
        /// Returns sbyte values (-128 to 127), a different element type from the byte arrays Login
        /// takes.
        /// </summary>
        public sbyte[] generateKey()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return logRef.generateKey();
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

    }
}
