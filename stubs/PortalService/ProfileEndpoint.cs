// Stand-in for the portal web service and its generated SOAP proxy: the patient's profile, primary
// care physician and favourite pharmacies.
using System;
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.ProReference
{
    public class ProfileEndpoint
    {
        public patient retrievePatient(string token)
        {
            lock (PortalStore.Sync)
            {
                return PortalStore.Wire(PortalStore.RecordsOf(token).profile);
            }
        }

        /// <summary>
        /// "Done" when saved, "Fail" when the profile can't be edited. The pharmacies are kept as
        /// they are: they change through savePharmacy and deletePharmacy.
        /// </summary>
        public string SavePatient(string token, patient pat)
        {
            lock (PortalStore.Sync)
            {
                var records = PortalStore.RecordsOf(token);
                if (!records.profileEditable || pat == null)
                {
                    return "Fail";
                }
                var saved = PortalStore.Wire(pat);
                saved.id = records.id;
                saved.patientPharmacyList = records.profile?.patientPharmacyList;
                records.profile = saved;
                return "Done";
            }
        }

        /// <summary>
        /// Physicians whose first or last name holds the search text.
        /// </summary>
        public referring[] completeReferringDoctor(string token, string search, int first, int last)
        {
            lock (PortalStore.Sync)
            {
                PortalStore.PatientId(token);
                var found = PortalStore.Records.doctors.Where(d => PortalStore.Matches(search, d.fname) || PortalStore.Matches(search, d.lname));
                return PortalStore.Wire(PortalStore.Page(found, first, last));
            }
        }

        /// <summary>
        /// Pharmacies whose zip code starts with the one given.
        /// </summary>
        public patientPharmacy[] searchPharmacyListByZipCode(string token, string zipCode)
        {
            lock (PortalStore.Sync)
            {
                PortalStore.PatientId(token);
                return PortalStore.Wire(PortalStore.Records.pharmacies.Where(p => p.zipCode != null && p.zipCode.StartsWith(zipCode.Trim())).ToArray());
            }
        }

        /// <summary>
        /// null when the pharmacy is not one of the patient's.
        /// </summary>
        public string deletePharmacy(string token, patientPharmacy PatientPhar)
        {
            lock (PortalStore.Sync)
            {
                var profile = PortalStore.RecordsOf(token).profile;
                var list = profile.PatientPharmacyList;
                if (PatientPhar == null || list == null || list.RemoveAll(p => p.id == PatientPhar.id) == 0)
                {
                    return null;
                }
                profile.PatientPharmacyList = list;
                return "Done";
            }
        }

        /// <summary>
        /// Adds a pharmacy of the clinic's list to the patient's favourites; null for one not on the
        /// list or already a favourite.
        /// </summary>
        public patientPharmacy savePharmacy(string token, patientPharmacy PatientPhar)
        {
            lock (PortalStore.Sync)
            {
                var profile = PortalStore.RecordsOf(token).profile;
                var pharmacy = PatientPhar == null ? null : PortalStore.Records.pharmacies.FirstOrDefault(p => p.id == PatientPhar.id);
                var list = profile.PatientPharmacyList ?? new System.Collections.Generic.List<patientPharmacy>();
                if (pharmacy == null || list.Any(p => p.id == pharmacy.id))
                {
                    return null;
                }
                list.Add(PortalStore.Wire(pharmacy));
                profile.PatientPharmacyList = list;
                return PortalStore.Wire(pharmacy);
            }
        }

        public bool loadEditibility(string token)
        {
            lock (PortalStore.Sync)
            {
                return PortalStore.RecordsOf(token).profileEditable;
            }
        }
    }
}
