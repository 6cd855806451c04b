/*
 * Resolves the current activity's theme accent colour anew on each read; nothing is cached.
 */
using Android.Util;
using Plugin.CurrentActivity;

namespace PatientPortalMobileApp.Droid.Helpers
{
    /// <summary>
    /// Colours of the running activity's theme.
    /// </summary>
    public static class ColorHelper
    {
        public static Android.Graphics.Color PlatformAccentColor
        {
            get
            {
                var value = new TypedValue();
                // Passing true follows resource references, so Data holds the final colour value
                // rather than a reference.
                CrossCurrentActivity.Current.Activity.Theme.ResolveAttribute(Android.Resource.Attribute.ColorAccent, value, true);
                return new Android.Graphics.Color(value.Data);
            }
        }
    }
}
