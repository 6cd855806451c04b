/*
 * Wraps the lab endpoint. Each call first checks connectivity, calling CloseAppDialog and
 * returning null when offline. Otherwise it forwards to the endpoint; on any exception it passes
 * that exception to ShowDialog and returns null.
 */
using PatientPortalMobileApp.Droid.LabReference;
using Plugin.Connectivity;
using System;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class LabsUtill : BaseUtill
    {
        /// <summary>
        /// Created once per instance and reused by both calls.
        /// </summary>
        LabImgProcEndpoint labRef;
        public LabsUtill()
        {
            labRef = new LabImgProcEndpoint();
        }

        public emrPatientOrderPanels[] loadOrdersByid(string token, string search, int first,int max, string type, string Status)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                // The endpoint's argument order differs: type and Status come before search and
                // the paging pair first, max.
                return labRef.loadOrdersByPid(token, type, Status, search, first, max);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        public byte[] PreviewOutgoingAttachment(string token, emrPatientOrderPanels op)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return labRef.previewOutGoingAttachment(token, op);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
     
        }
    }
}
