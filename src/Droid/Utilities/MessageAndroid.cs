/*
 * Shows centred Android toasts for IMessage in long or short duration. Both methods post their
 * work to the main thread, so callers on any thread can use them. They return before the toast
 * appears.
 */
using Android.App;
using PatientPortalMobileApp.Utilities.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(PatientPortalMobileApp.Droid.Utilities.MessageAndroid))]

namespace PatientPortalMobileApp.Droid.Utilities
{
    public class MessageAndroid : IMessage
    {
        public void LongAlert(string message)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // The application context is used, so no current activity is needed.
                Android.Widget.Toast toast = Android.Widget.Toast.MakeText(Android.App.Application.Context, message, Android.Widget.ToastLength.Long);
                // Centre gravity with zero offsets puts the toast in the middle of the screen.
                toast.SetGravity(Android.Views.GravityFlags.Center, 0, 0);
                toast.Show();
            });
        }

        public void ShortAlert(string message)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Android.Widget.Toast toast = Android.Widget.Toast.MakeText(Android.App.Application.Context, message, Android.Widget.ToastLength.Short);
                toast.SetGravity(Android.Views.GravityFlags.Center, 0, 0);
                toast.Show();
            });
        }
    }
}
