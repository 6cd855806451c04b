/*
 * Wraps the patient-history endpoint. RetieveHistoryList fetches the history categories, and
 * SaveHistoryCategory sends one category back and returns the server's string reply. Both check
 * connectivity first and return null after showing a BaseUtill dialog when offline or on failure.
 */
using System;
using PatientPortalMobileApp.Droid.HistoryReference;
using Plugin.Connectivity;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class HistoryUtill : BaseUtill
    {
        private HistoryEndpoint histRef;

        public HistoryUtill()
        {
            histRef = new HistoryEndpoint();
        }

        public patientHistoryCategory[] RetieveHistoryList(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return histRef.retieveHistoryList(token);
            }
            catch(Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        /// <summary>
        /// The category object is sent whole. A null result from here can mean offline, an
        /// exception, or a null reply from the server.
        /// </summary>
        public string SaveHistoryCategory(string token, patientHistoryCategory pHistoryCategory)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return histRef.saveHistoryCategory(token, pHistoryCategory);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }
    }
}
