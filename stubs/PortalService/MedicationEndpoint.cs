// Stand-in for the portal web service and its generated SOAP proxy: the patient's medications and
// the clinic's drug catalogue.
using System;
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.MedicationReference
{
    /// <summary>
    /// Unlike the generated proxy, which sends each call as a SOAP request over HTTP, this stub
    /// answers in process from PortalStore. Its adds, refills, deactivations and deletions change
    /// the records held there.
    /// </summary>
    public class MedicationEndpoint
    {
        /// <summary>
        /// status is "Active" or "Inactive"; the search text matches the medication's name.
        /// </summary>
        public emrMedication[] retrievePatientMedications(string token, int firstItem, int limit, string status, string searchKey)
        {
            lock (PortalStore.Sync)
            {
                var found = PortalStore.RecordsOf(token).medications.Where(m => m.status == status && PortalStore.Matches(searchKey, m.medName));
                return PortalStore.Wire(PortalStore.Page(found, firstItem, limit));
            }
        }

        public drugProductNameModel[] searchMedicationCats(string token, string searchKey)
        {
            lock (PortalStore.Sync)
            {
                PortalStore.PatientId(token);
                return PortalStore.Wire(PortalStore.Records.drugs.Where(d => PortalStore.Matches(searchKey, d.productName)).ToArray());
            }
        }

        /// <summary>
        /// The dosages of the drug.
        /// </summary>
        public emrMedication[] retrieveMedicationsByCat(string token, drugProductNameModel medicationCat)
        {
            lock (PortalStore.Sync)
            {
                PortalStore.PatientId(token);
                return PortalStore.Wire(PortalStore.Records.dosages.Where(m => m.drugGroupName == medicationCat.productName).ToArray());
            }
        }

        /// <summary>
        /// The dosage, with the start date, prescriber and sig the patient gave, becomes an active
        /// medication of the patient's own.
        /// </summary>
        public emrMedication addMedication(string token, drugProductNameModel medicationCat, emrMedication medication)
        {
            lock (PortalStore.Sync)
            {
                var records = PortalStore.RecordsOf(token);
                var added = PortalStore.Wire(medication);
                added.id = PortalStore.NextId(records.medications, m => m.id);
                added.idSpecified = true;
                added.pid = records.id;
                added.pidSpecified = true;
                added.drugGroupName = medicationCat.productName;
                added.requesterType = "patient";
                added.ext = true;
                added.extSpecified = true;
                added.status = "Active";
                added.active = true;
                added.dateAdded = DateTime.Now;
                added.dateAddedSpecified = true;
                added.emrEncounterIdXml = null;
                records.medications.Add(added);
                return PortalStore.Wire(added);
            }
        }

        public string deactivateMedication(string token, emrMedication med)
        {
            lock (PortalStore.Sync)
            {
                var found = Find(token, med);
                if (found == null || found.status != "Active")
                {
                    return "This medication cannot be deactivated, please contact your practice.";
                }
                found.status = "Inactive";
                found.active = false;
                found.dateStopped = DateTime.Now;
                found.dateStoppedSpecified = true;
                return found.medName + " has been deactivated";
            }
        }

        /// <summary>
        /// Only a medication prescribed at an encounter of the practice can be refilled.
        /// </summary>
        public string refillMedication(string token, emrMedication med)
        {
            lock (PortalStore.Sync)
            {
                var found = Find(token, med);
                if (found == null || found.emrEncounterIdXml == null || found.status != "Active")
                {
                    return "This medication cannot be refilled, please contact your practice.";
                }
                found.orderStatus = "Refill requested";
                found.submitionDate = DateTime.Now;
                found.submitionDateSpecified = true;
                return "A refill of " + found.medName + " has been requested";
            }
        }

        public string deleteMedication(string token, emrMedication med)
        {
            lock (PortalStore.Sync)
            {
                var found = Find(token, med);
                if (found == null)
                {
                    return "This medication cannot be deleted, please contact your practice.";
                }
                PortalStore.RecordsOf(token).medications.Remove(found);
                return found.medName + " has been deleted";
            }
        }

        static emrMedication Find(string token, emrMedication med)
        {
            return med == null ? null : PortalStore.RecordsOf(token).medications.FirstOrDefault(m => m.id == med.id);
        }
    }
}
