// Stand-in for the portal web service and its generated SOAP proxy: the patient's immunizations.
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.ImmunizationsReference
{
    /// <summary>
    /// Unlike the generated proxy, which sends SOAP requests over HTTP, these methods answer in
    /// process from PortalStore.
    /// </summary>
    public class ImmunizationsEndpoint
    {
        public emrInjection[] retrieveImmunizations(int firstItem, int limit, string searchKey, string token)
        {
            lock (PortalStore.Sync)
            {
                var found = PortalStore.RecordsOf(token).immunizations.Where(i => PortalStore.Matches(searchKey, i.injectionName)).OrderByDescending(i => i.dateGiven);
                return PortalStore.Wire(PortalStore.Page(found, firstItem, limit));
            }
        }

        /// <summary>
        /// The patient's immunization record as a PDF.
        /// </summary>
        public byte[] exportPDF(string token)
        {
            lock (PortalStore.Sync)
            {
                var records = PortalStore.RecordsOf(token);
                var lines = new[] { "Patient: " + PortalStore.NameOf(records), "" }
                    .Concat(records.immunizations.OrderByDescending(i => i.dateGiven).Select(i => i.dateGiven.ToString("MM/dd/yyyy") + "   " + i.injectionName));
                return PortalStore.Pdf("Immunization Record", lines);
            }
        }
    }
}
