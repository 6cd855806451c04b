// Stand-in for the portal web service and its generated SOAP proxy: the health maintenance the
// patient is due for, and its count, which comes back through an event as in the proxy.
using System;
using System.ComponentModel;
using System.Threading.Tasks;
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
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            Task.Run(() =>
            {
                int count = 0;
                Exception error = null;
                try
                {
                    lock (PortalStore.Sync)
                    {
                        count = PortalStore.RecordsOf(token).healthMaint.Count;
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                operation.PostOperationCompleted(state => countHealthMaintListCompleted?.Invoke(this, new countHealthMaintListCompletedEventArgs(new object[] { count }, error, false, null)), null);
            });
        }
    }
}
