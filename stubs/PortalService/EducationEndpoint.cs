// Stand-in for the portal web service and its generated SOAP proxy: the education material given
// to the patient.
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.EducationReference
{
    public class EducationEndpoint
    {
        public patientEducation[] loadEducationList(string token, string search, int first, int max)
        {
            lock (PortalStore.Sync)
            {
                var found = PortalStore.RecordsOf(token).education.Where(e => PortalStore.Matches(search, e.name)).OrderByDescending(e => e.date);
                return PortalStore.Wire(PortalStore.Page(found, first, max));
            }
        }

        /// <summary>
        /// The item as a PDF; null for one the patient doesn't have.
        /// </summary>
        public byte[] getPatientEducation(string token, string eduId, string drugId)
        {
            lock (PortalStore.Sync)
            {
                var records = PortalStore.RecordsOf(token);
                var item = records.education.FirstOrDefault(e => e.id.ToString() == eduId && e.drugId.ToString() == drugId);
                return item == null ? null : PortalStore.Pdf(item.name, new[] { "Patient: " + PortalStore.NameOf(records), "Given on " + item.date.ToString("MM/dd/yyyy") });
            }
        }
    }
}
