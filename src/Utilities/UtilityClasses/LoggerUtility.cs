/*
 * Adds a fixed prefix to an exception's stack trace and forwards it to LogMessageToDebugger, which
 * the document's other helpers log through.
 */
using System;
using PatientPortalMobileApp.Utilities.Interfaces;
using Xamarin.Forms;

namespace PatientPortalMobileApp.Utilities.UtilityClasses
{
    public class LoggerUtility
    {
        public static void LogErrorMessage(Exception ex)
        {
            LogMessageToDebugger("Error Log ====>>> " + ex.StackTrace);
        }

        public static void LogMessageToDebugger(String msg)
        {
            
        }
    }
}
