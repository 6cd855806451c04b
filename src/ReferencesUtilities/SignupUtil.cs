/*
 * Wraps the signup endpoint for the registration and account-recovery steps. These are validating
 * an email, creating a registration code, checking a username, registering, recovering a username
 * or password, resetting a password by code and validating an activation code. Each method returns
 * early when CrossConnectivity reports no network, after calling CloseAppDialog, and routes any
 * exception to ShowDialog. The string and array methods then give null and the two bool checks
 * give false. So a failed or offline call looks the same as a negative answer.
 */
using PatientPortalMobileApp.Droid.SignupReference;
using Plugin.Connectivity;
using System;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class SignupUtil : BaseUtill
    {

        SignupEndpoint signupRef;
        public SignupUtil()
        {
            signupRef = new SignupEndpoint();
        }


        /// <summary>
        /// Returns a patientPhoneList array for the email; the registered flag is forwarded as
        /// given.
        /// </summary>
        public patientPhoneList[] validatePatientEmail(String email, bool registered)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return signupRef.validatePatientEmail(email, registered);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        public string createRegistrationCode(String email, string phoneNumber)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return signupRef.createRegistrationCode(email, phoneNumber);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }
        /// <summary>
        /// A false result cannot tell a taken username from a lost connection or a failed call.
        /// </summary>
        public bool checkUsernameAvailability(string username)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return false;
                }
                return signupRef.checkUsernameAvailability(username);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return false;
            }
        }

        

            /// <summary>
            /// Forwards to registerUserByPinCode, inserting a fixed true argument right after dob;
            /// the fifteen parameters here keep their order around it.
            /// </summary>
            public string registerUser(string username, String email, String phoneNumber, String password, String pincode, String ipAddress, String firstName, String lastName, DateTime dob, String question1, String question2, String question3, String answer1, String answer2, String answer3)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return signupRef.registerUserByPinCode(username, email, phoneNumber,password,pincode,ipAddress,firstName,lastName,dob,true,question1,question2,question3,answer1,answer2,answer3);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        /// <summary>
        /// The action string is forwarded unchanged; this method does not check its value.
        /// </summary>
        public string RecoverUsernameOrPassword(String email, string phoneNumber, string action, string ipAddress)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return signupRef.recoverUsernameOrPassword(email, phoneNumber, action, ipAddress);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        /// <summary>
        /// Calls resetPasswordByPincode with restcode first and the new password second.
        /// </summary>
        public string ForgetPassword(string restcode, string password)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return signupRef.resetPasswordByPincode(restcode, password);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }


        /// <summary>
        /// Returns false when offline or after an exception, the same as for a rejected code.
        /// </summary>
        public bool validateActivationCode(string activationCode)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return false;
                }
                return signupRef.validateActivationCode(activationCode);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return false;
            }
        }

    }
}
