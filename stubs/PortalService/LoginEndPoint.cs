// Stand-in for the portal web service and its generated SOAP proxy: login with RSA-encrypted
// credentials.
using System;
using PortalService;

namespace PatientPortalMobileApp.Droid.LoginReference
{
    public class LoginEndPoint
    {
        /// <summary>
        /// The public half of the service's key, as a DER X.509 SubjectPublicKeyInfo.
        /// </summary>
        public sbyte[] generateKey()
        {
            lock (PortalStore.Sync)
            {
                return Array.ConvertAll(PortalStore.Key.ExportSubjectPublicKeyInfo(), b => unchecked((sbyte)b));
            }
        }

        /// <summary>
        /// "token,username" for a known account, else "Un Authorized".
        /// </summary>
        public string login(byte[] username, byte[] password, string ipAddress, string agent)
        {
            lock (PortalStore.Sync)
            {
                var account = PortalStore.FindAccount(PortalStore.Decrypt(username));
                if (account == null || account.password != PortalStore.Decrypt(password))
                {
                    return "Un Authorized";
                }
                return PortalStore.OpenSession(account, account.patientId) + "," + account.userName;
            }
        }
    }
}
