// Stand-in for the portal web service and its generated SOAP proxy: the practice's ticker
// (announcements).
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.PortalTickerReference
{
    public class PortalTickerEndpoint
    {
        /// <summary>
        /// Newest first, without their bodies.
        /// </summary>
        public patientPortalTicker[] loadTickerMessages(string token, int firstItem, int maxResult)
        {
            lock (PortalStore.Sync)
            {
                // A bad token throws UnauthorizedAccessException here, whereas a generated SOAP
                // proxy raises a service fault as its own fault exception type.
                PortalStore.PatientId(token);
                return PortalStore.Wire(PortalStore.Page(PortalStore.Portal.Tickers.OrderByDescending(t => t.date), firstItem, maxResult)
                    .Select(t => { var item = PortalStore.Wire(t); item.body = null; return item; }).ToArray());
            }
        }

        public patientPortalTicker loadTickerBodyMessage(string token, patientPortalTicker patientPortalTicker)
        {
            lock (PortalStore.Sync)
            {
                PortalStore.PatientId(token);
                return PortalStore.Wire(PortalStore.Portal.Tickers.FirstOrDefault(t => patientPortalTicker != null && t.id == patientPortalTicker.id));
            }
        }
    }
}
