/*
 * Android entry activity that styles the status bar, initializes the media plugin and
 * Xamarin.Forms, and loads the shared App. It then points the fingerprint plugin at the current
 * activity and at the custom dialog. Finally it hooks process-wide handlers that forward unhandled
 * and unobserved task exceptions to App Center Crashes.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.AppCenter.Crashes;
using Plugin.CurrentActivity;
using Plugin.Fingerprint;
using Plugin.Media;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace PatientPortalMobileApp.Droid
{
    /// <summary>
    /// Listing the screen size, layout and orientation in ConfigurationChanges stops Android from
    /// recreating the activity on rotation or a multi-window resize. The activity is also locked
    /// to portrait.
    /// </summary>
    [Activity(Label = "PatientPortalMobileApp", Icon = "@drawable/portLogo", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.SmallestScreenSize | ConfigChanges.ScreenLayout, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override async void OnCreate(Bundle bundle)
        {
            try
            {
                // Layouts are assigned before LoadApplication, which uses them to build the tab
                // bar and toolbar.
                TabLayoutResource = Resource.Layout.Tabbar;
                ToolbarResource = Resource.Layout.Toolbar;

                // Clearing translucent status and enabling system bar backgrounds lets
                // SetStatusBarColor take effect.
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(Android.Graphics.Color.Rgb(62, 84, 192));

                base.OnCreate(bundle);

                // OnCreate is async void, so this await may hand control back to Android before
                // Forms.Init and LoadApplication run.
                await CrossMedia.Current.Initialize();

                global::Xamarin.Forms.Forms.Init(this, bundle);
                LoadApplication(new App());

                // The resolver runs each time the plugin needs an activity, so it follows whatever
                // MainApplication last stored in CrossCurrentActivity.
                CrossFingerprint.SetCurrentActivityResolver(() => CrossCurrentActivity.Current.Activity);
                CrossFingerprint.SetDialogFragmentType<CustomFingerprintDialogFragment>();

                //Create an Global Handler event to capture unhandled exception and Task Exception for logging in Visual Studio AppCenter
                AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
                TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;
            }
            catch (Exception exception)
            {
                // A failure in any step above is reported to App Center and logged, not rethrown,
                // and the remaining steps are skipped.
                Crashes.TrackError(exception);
                LoggerUtility.LogErrorMessage(exception);
            }
        }

        private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs unobservedTaskExceptionEventArgs)
        {
            Crashes.TrackError(unobservedTaskExceptionEventArgs.Exception);
        }

        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            // An ExceptionObject that is not an Exception becomes null through the as cast.
            Crashes.TrackError(unhandledExceptionEventArgs.ExceptionObject as Exception);
        }
    }
}
