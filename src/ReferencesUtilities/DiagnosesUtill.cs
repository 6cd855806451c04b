/*
 * Wraps the diagnoses endpoint with the connectivity check and error dialogs from BaseUtill,
 * returning null when offline or on failure. RetrieveStatusList returns status strings, and
 * RetrieveProblemsByStatus takes a status string plus a first and max window.
 */
using System;
using PatientPortalMobileApp.Droid.DiagnosesReference;
using Plugin.Connectivity;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class DiagnosesUtill : BaseUtill
    {

        private DiagnosesEndpoint diagRef;

        public DiagnosesUtill()
        {
            diagRef = new DiagnosesEndpoint();
        }



        /// <summary>
        /// status, first and max go to retieveProblemsByStatus unchanged, so any filtering or
        /// paging is left to the endpoint.
        /// </summary>
        public emrProblem[] RetrieveProblemsByStatus(string token, string status, int first, int max)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return diagRef.retieveProblemsByStatus(token, status, first, max);

            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }

        public string[] RetrieveStatusList(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return diagRef.retrieveStatusList(token);

            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

    }
}
