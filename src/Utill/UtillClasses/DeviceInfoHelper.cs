using System;
using PatientPortalMobileApp.Utilities.Interfaces;
using Xamarin.Forms;

namespace PatientPortalMobileApp.Utill.UtillClasses
{
    public class DeviceInfoHelper
    {
        /// <summary>
        /// Gets the device agent.
        /// </summary>
        /// <returns>The device agent.</returns>
        public static String GetDeviceAgent()
        {
            // This is a fixed string for every Android device.
            return "Android App";
        }
        /// <summary>
        /// Gets the local IP address.
        /// </summary>
        /// <returns>The local IP address.</returns>
        public static string GetLocalIPAddress()
        {
            // Resolves the platform implementation registered with the DependencyService.
            return DependencyService.Get<IIPAddressManager>().GetIPAddress();
        }
    }
}
