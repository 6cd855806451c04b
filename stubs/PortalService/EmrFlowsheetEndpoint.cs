// Stand-in for the portal web service and its generated SOAP proxy: the patient's data tracking
// (flowsheet) categories, their fields and the values recorded.
using System;
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.FlowSheetReference
{
    public class EmrFlowsheetEndpoint
    {
        public workFlowPatientCat[] retreiveWorkFlowPatientCat(string token, int first, int max)
        {
            lock (PortalStore.Sync)
            {
                return PortalStore.Wire(PortalStore.Page(PortalStore.RecordsOf(token).flowsheets.Select(f => f.category), first, max));
            }
        }

        /// <summary>
        /// The category's entries, oldest first; null for a category the patient doesn't have.
        /// </summary>
        public flowsheetPatientItemHelper[] retreiveWorkFlowPatientCatItemsList(string token, workFlowPatientCat cat)
        {
            lock (PortalStore.Sync)
            {
                var flowsheet = Find(token, cat);
                return flowsheet == null ? null : PortalStore.Wire(flowsheet.entries.OrderBy(e => e.date).ToArray());
            }
        }

        /// <summary>
        /// One empty value for each field of the category.
        /// </summary>
        public workFlowPatient[] retreiveNewWorkFlowPatientList(string token, workFlowPatientCat cat)
        {
            lock (PortalStore.Sync)
            {
                var flowsheet = Find(token, cat);
                return flowsheet == null ? null : PortalStore.Wire(flowsheet.fields.Select(f => new workFlowPatient { mobileWorkflowId = f, value = "" }).ToArray());
            }
        }

        /// <summary>
        /// Records the values as one entry of the date; null when the category is unknown.
        /// </summary>
        public string updateWorkFlowPatientItem(string token, DateTime date, bool dateSpecified, workFlowPatientCat cat, workFlowPatient[] list)
        {
            lock (PortalStore.Sync)
            {
                var flowsheet = Find(token, cat);
                if (flowsheet == null || list == null)
                {
                    return null;
                }
                int id = flowsheet.entries.SelectMany(e => e.flowPatientItemList ?? new flowPatientItem[0]).Select(i => i.workFlowPat.id).DefaultIfEmpty(0).Max();
                var values = PortalStore.Wire(list) ?? list;
                foreach (var value in values)
                {
                    value.id = ++id;
                }
                flowsheet.entries.Add(new flowsheetPatientItemHelper
                {
                    date = dateSpecified ? date : DateTime.Now,
                    flowPatientItemList = values.Select(v => new flowPatientItem { name = v.mobileWorkflowId?.name, workFlowPat = v }).ToArray()
                });
                return "Done";
            }
        }

        static Flowsheet Find(string token, workFlowPatientCat cat)
        {
            return cat == null ? null : PortalStore.RecordsOf(token).flowsheets.FirstOrDefault(f => f.category.id == cat.id);
        }
    }
}
