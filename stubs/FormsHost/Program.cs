// The start program: what MainActivity.OnCreate does on a phone (Forms.Init with the stand-ins of
// this folder, LoadApplication(new App())), then what the phone shows is printed.
using System;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using PatientPortalMobileApp.Utilities.UtilityClasses;

namespace FormsHost
{
    static class Program
    {
        static int Main()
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
            Phone.WaitIdle(500);
            Console.WriteLine(Phone.Describe());
            return 0;
        }
    }
}
