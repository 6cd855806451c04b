/*
 * Wraps the health-maintenance endpoint with a synchronous list fetch and an asynchronous count
 * that reports through a caller-supplied handler. Both use the BaseUtill connectivity and error
 * dialogs.
 */
using System;
using PatientPortalMobileApp.Droid.HealthMaintReference;
using Plugin.Connectivity;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class HealthMaintUtil : BaseUtill
    {
        private HealthMaintEndpoint endpint;
        public HealthMaintUtil()
        {
            endpint = new HealthMaintEndpoint();
        }

        public healthMaint[] RetreiveHealthMaintList(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endpint.retreiveHealthMaintList(token);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }


        /// <summary>
        /// Returns immediately, and the handler runs on completion with this utility as sender. It
        /// is never called when offline or when setup throws.
        /// </summary>
        public void CountHealthMaintList(string token, EventHandler<countHealthMaintListCompletedEventArgs> countAsyncHandler)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return;
                }
                // A new endpoint per call keeps each completion handler on its own instance, so
                // earlier subscriptions do not fire again. Later RetreiveHealthMaintList calls
                // also use this instance.
                endpint = new HealthMaintEndpoint();
                endpint.countHealthMaintListCompleted += (sender, e) =>
                {
                    if (e != null)
                    {
                        countAsyncHandler(this, e);
                    }
                };
                endpint.countHealthMaintListAsync(token);

            }
            catch (Exception ex)
            {
                ShowDialog(ex);
            }
        }
    }
}
