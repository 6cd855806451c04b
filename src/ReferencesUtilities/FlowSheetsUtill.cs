/*
 * Wraps the flowsheet endpoint. Categories are listed first, and a chosen workFlowPatientCat then
 * selects its item list, a new entry list, and the update that saves entries for a date. Only the
 * two read methods check connectivity. The new-list and update calls go straight to the endpoint,
 * so for those two only a thrown exception leads to a dialog.
 */
using System;
using PatientPortalMobileApp.Droid.FlowSheetReference;
using Plugin.Connectivity;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class FlowSheetsUtill : BaseUtill
    {
        private EmrFlowsheetEndpoint flowSheetRef;
        public FlowSheetsUtill()
        {
            flowSheetRef = new EmrFlowsheetEndpoint();
        }

        public workFlowPatientCat[] RetreiveWorkFlowPatientCat(string token, int first, int max)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return flowSheetRef.retreiveWorkFlowPatientCat(token, first, max);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }


        public flowsheetPatientItemHelper[] RetreiveWorkFlowPatientCatItemsList(string token, workFlowPatientCat cat)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return flowSheetRef.retreiveWorkFlowPatientCatItemsList(token, cat);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }


        /// <summary>
        /// Returns the endpoint's list as-is for the given category; null also comes back when the
        /// call throws.
        /// </summary>
        public workFlowPatient[] RetreiveNewWorkFlowPatientList(string token, workFlowPatientCat cat)
        {

            try
            {
                return flowSheetRef.retreiveNewWorkFlowPatientList(token, cat);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }


        /// <summary>
        /// selectedDate is followed by true, as date arguments are in the other utilities, and the
        /// whole item array is sent in one call.
        /// </summary>
        public string UpdateWorkFlowPatientItem(string token, DateTime selectedDate, workFlowPatientCat selectedWorkFlowPatientCat, workFlowPatient[] workFlowPatientItemList)
        {
            try
            {
                return flowSheetRef.updateWorkFlowPatientItem(token, selectedDate, true, selectedWorkFlowPatientCat, workFlowPatientItemList);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }
    }

}
