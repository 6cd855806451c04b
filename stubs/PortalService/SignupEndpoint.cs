// Stand-in for the portal web service and its generated SOAP proxy: sign-up by SMS code, and
// username / password recovery.
using System;
using System.Linq;
using System.Threading.Tasks;
using PortalService;

namespace PatientPortalMobileApp.Droid.SignupReference
{
    public class SignupEndpoint
    {
        /// <summary>
        /// The phones of the patient with this email who has no account yet (registered: who has
        /// one); null for any other email.
        /// </summary>
        public patientPhoneList[] validatePatientEmail(string email, bool registered)
        {
            lock (PortalStore.Sync)
            {
                var patient = PortalStore.PatientByEmail(email);
                if (patient == null || patient.phones.Count == 0 || HasAccount(patient) != registered)
                {
                    return null;
                }
                return patient.phones.Select(p => new patientPhoneList { phoneNumberHashed = "(***) ***-" + p.Substring(p.Length - 4), phoneNumberEncrypted = PortalStore.Encrypt(p) }).ToArray();
            }
        }

        /// <summary>
        /// Texts a new activation code to the chosen phone; "done" once sent.
        /// </summary>
        public string createRegistrationCode(string email, string phoneNumber)
        {
            string phone, code;
            lock (PortalStore.Sync)
            {
                var patient = PortalStore.PatientByEmail(email);
                phone = Phone(patient, phoneNumber);
                if (phone == null || HasAccount(patient))
                {
                    return "Invalid email or phone number";
                }
                code = PortalStore.NewCode("register", patient.id, phone);
            }
            Text(phone, "Your Portal code is " + code);
            return "done";
        }

        public bool checkUsernameAvailability(string username)
        {
            lock (PortalStore.Sync)
            {
                return !string.IsNullOrWhiteSpace(username) && PortalStore.FindAccount(username.Trim()) == null;
            }
        }

        /// <summary>
        /// Creates the patient's account when the code, name and birth date match; the security
        /// questions are not kept.
        /// </summary>
        public string registerUserByPinCode(string username, string email, string phoneNumber, string password, string pincode, string ipAddress, string firstName, string lastName, DateTime dob, bool dobSpecified, string question1, string question2, string question3, string answer1, string answer2, string answer3)
        {
            lock (PortalStore.Sync)
            {
                var patient = PortalStore.PatientByEmail(email);
                var code = PortalStore.FindCode(pincode, "register");
                if (code == null || patient == null || code.PatientId != patient.id || code.Phone != Phone(patient, phoneNumber))
                {
                    return "Invalid activation code";
                }
                if (HasAccount(patient))
                {
                    return "An account already exists for this patient";
                }
                if (!checkUsernameAvailability(username))
                {
                    return "This username is already used";
                }
                if (!Same(firstName, patient.firstName) || !Same(lastName, patient.lastName) || dob.Date != patient.dob.Date)
                {
                    return "Your name or birth date does not match our records";
                }
                PortalStore.Portal.Accounts.Add(new PortalAccount { userName = username.Trim(), password = password, patientId = patient.id });
                PortalStore.DropCode(pincode);
                return "Successful Registration";
            }
        }

        /// <summary>
        /// action "username" texts the username; "password" texts a reset code.
        /// </summary>
        public string recoverUsernameOrPassword(string email, string phoneNumber, string action, string ipAddress)
        {
            string phone, text, reply;
            lock (PortalStore.Sync)
            {
                var patient = PortalStore.PatientByEmail(email);
                phone = Phone(patient, phoneNumber);
                var account = phone == null ? null : PortalStore.Portal.Accounts.FirstOrDefault(a => a.patientId == patient.id);
                if (account == null)
                {
                    return "Invalid email or phone number";
                }
                if (action == "username")
                {
                    text = "Your Portal username is " + account.userName;
                    reply = "An SMS has been sent containing your username";
                }
                else if (action == "password")
                {
                    text = "Your Portal code is " + PortalStore.NewCode("reset", patient.id, phone);
                    reply = "An SMS has been sent containing the password reset code";
                }
                else
                {
                    return "Invalid request";
                }
            }
            Text(phone, text);
            return reply;
        }

        public string resetPasswordByPincode(string resetCode, string password)
        {
            lock (PortalStore.Sync)
            {
                var code = PortalStore.FindCode(resetCode, "reset");
                if (code == null)
                {
                    return "Invalid reset code";
                }
                PortalStore.Portal.Accounts.First(a => a.patientId == code.PatientId).password = password;
                PortalStore.DropCode(resetCode);
                return "Your password has been reset";
            }
        }

        public bool validateActivationCode(string activationCode)
        {
            lock (PortalStore.Sync)
            {
                return PortalStore.FindCode(activationCode, "register") != null;
            }
        }

        /// <summary>
        /// The portal's SMS provider sends the text a moment after the reply, as it does for the
        /// real service: the app starts listening for it once the reply is in.
        /// </summary>
        static void Text(string phone, string text)
        {
            Task.Delay(300).ContinueWith(t => PortalStore.Text(phone, text));
        }

        static bool HasAccount(PortalPatient patient)
        {
            return PortalStore.Portal.Accounts.Any(a => a.patientId == patient.id);
        }

        static bool Same(string a, string b)
        {
            return string.Equals(a?.Trim(), b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The patient's phone number that phoneNumberEncrypted stands for, or null.
        /// </summary>
        static string Phone(PortalPatient patient, string encrypted)
        {
            try
            {
                string phone = PortalStore.Decrypt(Convert.FromBase64String(encrypted));
                return patient != null && patient.phones.Contains(phone) ? phone : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
