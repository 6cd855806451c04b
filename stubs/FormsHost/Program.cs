// The start program: what MainActivity.OnCreate does on a phone (Forms.Init with the stand-ins of
// this folder, LoadApplication(new App())), then what the phone shows is printed. With --run the
// phone stays on and prints the screen whenever it changes, until the app closes itself.
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using PatientPortalMobileApp.Utilities.UtilityClasses;

namespace FormsHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            try
            {
                Phone.Start();
                AppDomain.CurrentDomain.UnhandledException += (s, e) => Crashes.TrackError(e.ExceptionObject as Exception);
                TaskScheduler.UnobservedTaskException += (s, e) => Crashes.TrackError(e.Exception);
            }
            catch (Exception exception)
            {
                Crashes.TrackError(exception);
                LoggerUtility.LogErrorMessage(exception);
                Console.Error.WriteLine(exception);
                return 1;
            }
            string shown = null;
            do
            {
                Phone.WaitIdle(500);
                var screen = Phone.Describe();
                if (screen != shown)
                    Console.WriteLine(shown = screen);
            } while (args.Contains("--run") && !Phone.IsClosed);
            return 0;
        }
    }
}
