// Stand-in for the portal web service and its generated SOAP proxy: the patient's lab, imaging and
// procedure orders.
using System;
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.LabReference
{
    public class LabImgProcEndpoint
    {
        /// <summary>
        /// type is "Lab", "Imaging" or "Procedure"; a null status lists every status. The search text
        /// matches the panel or the lab.
        /// </summary>
        public emrPatientOrderPanels[] loadOrdersByPid(string token, string type, string status, string search, int first, int max)
        {
            lock (PortalStore.Sync)
            {
                var found = PortalStore.RecordsOf(token).orders.Where(o => string.Equals(o.type, type, StringComparison.OrdinalIgnoreCase)
                    && (status == null || o.status == status) && (PortalStore.Matches(search, o.panelName) || PortalStore.Matches(search, o.labName)))
                    .OrderByDescending(o => o.date);
                return PortalStore.Wire(PortalStore.Page(found, first, max));
            }
        }

        /// <summary>
        /// The order's result report as a PDF; null for an order the patient doesn't have.
        /// </summary>
        public byte[] previewOutGoingAttachment(string token, emrPatientOrderPanels op)
        {
            lock (PortalStore.Sync)
            {
                var records = PortalStore.RecordsOf(token);
                var order = op == null ? null : records.orders.FirstOrDefault(o => o.id == op.id);
                if (order == null)
                {
                    return null;
                }
                return PortalStore.Pdf(order.type + ": " + order.panelName, new[] {
                    "Patient: " + PortalStore.NameOf(records),
                    "Performed by: " + order.labName,
                    "Status: " + order.status,
                    "Date: " + (order.dateSpecified ? order.date.ToString("MM/dd/yyyy") : ""),
                    "Due date: " + (order.dueDateSpecified ? order.dueDate.ToString("MM/dd/yyyy") : ""),
                    "Comment: " + order.comment });
            }
        }
    }
}
