/*
 * Finds a local IPv4 address for callers that resolve IIPAddressManager through Xamarin.Forms
 * DependencyService, with which the assembly attribute below registers this class.
 */
using PatientPortalMobileApp.Utilities.Interfaces;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Xamarin.Forms;

[assembly: Dependency(typeof(PatientPortalMobileApp.ReferencesUtilities.IPAddressManager))]
namespace PatientPortalMobileApp.ReferencesUtilities
{
	public class IPAddressManager : IIPAddressManager
	{
		public string GetIPAddress()
		{
			string IP4Address = string.Empty;
			// Scans Wi-Fi and Ethernet interfaces only and keeps overwriting the result, so the
			// last IPv4 unicast address found wins; if there is none, string.Empty is returned.
			foreach (NetworkInterface i in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (i.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || i.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
				{
					foreach (UnicastIPAddressInformation ip in i.GetIPProperties().UnicastAddresses)
					{
						if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
							IP4Address = ip.Address.ToString();
					}
				}
			}
			return IP4Address;
		}
	}
}
