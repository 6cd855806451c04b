/*
 * Android side of ISpecificFeature. CloseApp ends the app by killing its own process.
 * SaveAttachment writes image bytes as a .jpg into the public DCIM directory and reports whether
 * the write worked.
 */
using PatientPortalMobileApp.Utilities.Interfaces;
using System;
using System.IO;

[assembly: Xamarin.Forms.Dependency(typeof(PatientPortalMobileApp.Droid.Utilities.AndroidSpecificFeature))]

namespace PatientPortalMobileApp.Droid.Utilities
{
    public class AndroidSpecificFeature : ISpecificFeature
    {
        public void CloseApp()
        {
            // Killing the app's own process ends it at once, so no code runs after this call.
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }

        public bool SaveAttachment(string filename, byte[] imageData)
        {
            // Only the file write below sits inside the try, so a failure resolving this path
            // reaches the caller.
            string dcimDirectory= Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDcim).AbsolutePath;
            // Appends a 17-digit timestamp down to milliseconds and ".jpg", so repeated saves
            // under one name make separate files.
            string timestampedName = filename + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".jpg";
            string filePath = Path.Combine(dcimDirectory, timestampedName);
            try
            {

                File.WriteAllBytes(filePath, imageData);
                return true;
            }
            catch (Exception ex)
            {
                // A failed write is written to the console, and false tells the caller the save did
                // not happen.
                Console.WriteLine(ex.ToString());
                return false;
            }
        }
    }
}
