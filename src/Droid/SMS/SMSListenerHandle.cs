/*
 * Implements SMSInterface on Android by registering one shared SmsListener on the current activity
 * for incoming-SMS broadcasts, and unregistering it again. Because the listener is static, every
 * handle starts and stops the same receiver.
 */
using PatientPortalMobileApp.Utilities.Interfaces;
using Android.Content;
using Plugin.CurrentActivity;
using System;
using PatientPortalMobileApp.Utilities.UtilityClasses;

[assembly: Xamarin.Forms.Dependency(typeof(PatientPortalMobileApp.Droid.SMS.SMSListenerHandle))]

namespace PatientPortalMobileApp.Droid.SMS
{
    public class SMSListenerHandle : SMSInterface
    {
        /// <summary>
        /// Static, so start and end calls act on the same receiver object.
        /// </summary>
        static SmsListener listener = new SmsListener();

        /// <summary>
        /// Unregistering a receiver that Android has not registered throws. That error is caught
        /// and logged here.
        /// </summary>
        public void EndSmsListener()
        {
            try
            {
                // Any exception from this is logged and not rethrown.
                CrossCurrentActivity.Current.Activity.UnregisterReceiver(listener);
            }
            catch (Exception ex)
            {
                LoggerUtility.LogErrorMessage(ex);
            }
        }

        public void StartSmsListener()
        {
            try
            {
                // The receiver is registered on whatever activity is current at that moment.
                CrossCurrentActivity.Current.Activity.RegisterReceiver(listener, new IntentFilter("android.provider.Telephony.SMS_RECEIVED"));
            }
            catch (Exception)
            {
                // Unlike EndSmsListener, a failed registration goes back to the caller.
                throw;
            }
        }

    }
}
