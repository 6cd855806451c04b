using System;

namespace PatientPortalMobileApp.CommonHelper.Crashes
{
    /// <summary>
    /// Reports an exception the app has caught to the crash reports.
    /// </summary>
    public static class AppCenterCrashes
    {
        public static void LogCrashes(Exception ex)
        {
            global::Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
        }
    }
}
