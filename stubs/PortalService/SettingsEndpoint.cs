// Stand-in for the portal web service and its generated SOAP proxy: password change, and who may
// see whose record.
using System;
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.SettingsReference
{
    public class SettingsEndpoint
    {
        /// <summary>
        /// "Fail" when the old password is wrong.
        /// </summary>
        public string changePassword(string token, string newPass, string oldPass)
        {
            lock (PortalStore.Sync)
            {
                var account = PortalStore.Account(token);
                if (account.password != oldPass)
                {
                    return "Fail";
                }
                account.password = newPass;
                return "Password changed";
            }
        }

        /// <summary>
        /// The account's own record at the practice.
        /// </summary>
        public authorizations[] listPatientClinics(string token)
        {
            lock (PortalStore.Sync)
            {
                var account = PortalStore.Account(token);
                return new[] { Row(new authorizations { patientId = account.patientId, status = "Accepted" }, account.userName, account.patientId) };
            }
        }

        /// <summary>
        /// Requests of other users to see the record the session is on.
        /// </summary>
        public authorizations[] listPendingAuthorizations(string token)
        {
            lock (PortalStore.Sync)
            {
                return ToRecord(token, "Pending");
            }
        }

        /// <summary>
        /// The records of others that this account may see.
        /// </summary>
        public authorizations[] listUsersPatientHasAccessTo(string token)
        {
            lock (PortalStore.Sync)
            {
                var account = PortalStore.Account(token);
                return PortalStore.Wire(PortalStore.Portal.Authorizations.Where(a => a.accessToUserName == account.userName && a.status == "Accepted")
                    .Select(a => Row(a, PortalStore.Portal.Accounts.FirstOrDefault(o => o.patientId == a.patientId)?.userName, a.patientId)).ToArray());
            }
        }

        /// <summary>
        /// The users who may see the record the session is on.
        /// </summary>
        public authorizations[] listUsersWithAccessToPatient(string token)
        {
            lock (PortalStore.Sync)
            {
                return ToRecord(token, "Accepted");
            }
        }

        public string acceptPermission(string token, authorizations auth)
        {
            lock (PortalStore.Sync)
            {
                int patientId = PortalStore.PatientId(token);
                var found = Find(auth, a => a.patientId == patientId && a.status == "Pending");
                if (found == null)
                {
                    return null;
                }
                found.status = "Accepted";
                return "Permission accepted";
            }
        }

        /// <summary>
        /// Drops a pending request to the session's record, or an access the account was given.
        /// </summary>
        public string rejectPermission(string token, authorizations auth)
        {
            lock (PortalStore.Sync)
            {
                int patientId = PortalStore.PatientId(token);
                string userName = PortalStore.Session(token).UserName;
                return Remove(Find(auth, a => (a.patientId == patientId && a.status == "Pending") || a.accessToUserName == userName), "Permission rejected");
            }
        }

        public string revokePermission(string token, authorizations auth)
        {
            lock (PortalStore.Sync)
            {
                int patientId = PortalStore.PatientId(token);
                return Remove(Find(auth, a => a.patientId == patientId), "Permission revoked");
            }
        }

        /// <summary>
        /// "newToken,username": a new session of the same account on the chosen patient.
        /// </summary>
        public string changePatient(string token, authorizations auth)
        {
            lock (PortalStore.Sync)
            {
                var account = PortalStore.Account(token);
                if (auth == null || !PortalStore.MayActFor(account, auth.patientId))
                {
                    return null;
                }
                return PortalStore.OpenSession(account, auth.patientId) + "," + account.userName;
            }
        }

        static authorizations[] ToRecord(string token, string status)
        {
            int patientId = PortalStore.PatientId(token);
            return PortalStore.Wire(PortalStore.Portal.Authorizations.Where(a => a.patientId == patientId && a.status == status)
                .Select(a => Row(a, a.accessToUserName, PortalStore.FindAccount(a.accessToUserName).patientId)).ToArray());
        }

        /// <summary>
        /// A copy of the authorization showing the given user and patient.
        /// </summary>
        static authorizations Row(authorizations auth, string userName, int patientId)
        {
            var row = PortalStore.Wire(auth);
            row.accessToUserName = userName;
            row.fullName = PortalStore.Patient(patientId).FullName;
            row.practiceName = PortalStore.Portal.practice;
            return row;
        }

        static authorizations Find(authorizations auth, Func<authorizations, bool> mine)
        {
            return auth == null ? null : PortalStore.Portal.Authorizations.FirstOrDefault(a => a.id == auth.id && mine(a));
        }

        static string Remove(authorizations found, string reply)
        {
            return found != null && PortalStore.Portal.Authorizations.Remove(found) ? reply : null;
        }
    }
}
