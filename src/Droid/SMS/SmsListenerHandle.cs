using PatientPortalMobileApp.Utilities.Interfaces;
using Android.Content;
using Plugin.CurrentActivity;
using System;
using PatientPortalMobileApp.Utilities.UtilityClasses;

namespace PatientPortalMobileApp.Droid.SMS
{
    /// <summary>
    /// Starts and stops runtime SMS listening on the current activity.
    /// </summary>
    public class SMSListenerHandle : SMSInterface
    {
        public void EndSmsListener()
        {
            try
            {
                // Unregistering uses a new SmsListener instance, and any exception from this is
                // logged and not rethrown.
                CrossCurrentActivity.Current.Activity.UnregisterReceiver(new SmsListener());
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
                // Each call registers another new receiver instance on whatever activity is
                // current at that moment.
                CrossCurrentActivity.Current.Activity.RegisterReceiver(new SmsListener(), new IntentFilter("android.provider.Telephony.SMS_RECEIVED"));
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
