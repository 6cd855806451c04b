// Stand-in for the portal web service and its generated SOAP proxy: the patient's diagnoses.
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.DiagnosesReference
{
    public class DiagnosesEndpoint
    {
        /// <summary>
        /// status "All" lists every status.
        /// </summary>
        public emrProblem[] retieveProblemsByStatus(string token, string status, int first, int max)
        {
            lock (PortalStore.Sync)
            {
                var found = PortalStore.RecordsOf(token).problems.Where(p => status == "All" || p.status == status).OrderByDescending(p => p.dateStarted);
                return PortalStore.Wire(PortalStore.Page(found, first, max));
            }
        }

        /// <summary>
        /// "All", then each status the patient's diagnoses have.
        /// </summary>
        public string[] retrieveStatusList(string token)
        {
            lock (PortalStore.Sync)
            {
                return new[] { "All" }.Concat(PortalStore.RecordsOf(token).problems.Select(p => p.status).Distinct()).ToArray();
            }
        }
    }
}
