// Stand-in for the portal web service and its generated SOAP proxy: the patient's allergies and
// the clinic's allergen catalogue.
using System;
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.AllergiesReference
{
    public class AllergiesEndpoint
    {
        public emrAllergy[] loadPatientAllergies(string token, string search, int first, int max)
        {
            lock (PortalStore.Sync)
            {
                var found = PortalStore.RecordsOf(token).allergies.Where(a => PortalStore.Matches(search, a.reactantName));
                return PortalStore.Wire(PortalStore.Page(found, first, max));
            }
        }

        /// <summary>
        /// The allergen, with the reactions the patient ticked, becomes an active allergy of the
        /// patient.
        /// </summary>
        public emrAllergy addAllergy(string token, emrAllergy emrAllergy)
        {
            lock (PortalStore.Sync)
            {
                var records = PortalStore.RecordsOf(token);
                var added = PortalStore.Wire(emrAllergy);
                added.id = PortalStore.NextId(records.allergies, a => a.id);
                added.idSpecified = true;
                added.started = DateTime.Now;
                added.startedSpecified = true;
                added.updatedBy = records.id;
                added.updateDate = DateTime.Now;
                added.updateDateSpecified = true;
                added.status = "Active";
                added.active = true;
                records.allergies.Add(added);
                return PortalStore.Wire(added);
            }
        }

        public string deleteAllergy(string token, emrAllergy emrAllergy)
        {
            lock (PortalStore.Sync)
            {
                var records = PortalStore.RecordsOf(token);
                var found = emrAllergy == null ? null : records.allergies.FirstOrDefault(a => a.id == emrAllergy.id);
                if (found == null)
                {
                    return "This allergy cannot be deleted, please contact your practice.";
                }
                records.allergies.Remove(found);
                return found.reactantName + " has been deleted";
            }
        }

        /// <summary>
        /// Allergens of the catalogue whose name holds the search text.
        /// </summary>
        public emrAllergy[] searchAllergies(string token, string search)
        {
            lock (PortalStore.Sync)
            {
                PortalStore.PatientId(token);
                return PortalStore.Wire(PortalStore.Records.allergens.Where(a => PortalStore.Matches(search, a.reactantName)).ToArray());
            }
        }
    }
}
