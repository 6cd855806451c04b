// Stand-in for the portal web service and its generated SOAP proxy: the health maintenance the
// patient is due for, and its count, which comes back through an event as in the proxy.
using PortalService;

namespace PatientPortalMobileApp.Droid.HealthMaintReference
{
    public class HealthMaintEndpoint
    {
        public event countHealthMaintListCompletedEventHandler countHealthMaintListCompleted;

        public healthMaint[] retreiveHealthMaintList(string token)
        {
            lock (PortalStore.Sync)
            {
                return PortalStore.Wire(PortalStore.RecordsOf(token).healthMaint.ToArray());
            }
        }

        /// <summary>
        /// Counts on a worker thread; the event is raised in the caller's synchronization context,
        /// with the failure in Error.
        /// </summary>
        public void countHealthMaintListAsync(string token)
        {
            PortalStore.CountAsync(() => PortalStore.RecordsOf(token).healthMaint.Count, (results, error) => countHealthMaintListCompleted?.Invoke(this, new countHealthMaintListCompletedEventArgs(results, error, false, null)));
        }
    }
}
