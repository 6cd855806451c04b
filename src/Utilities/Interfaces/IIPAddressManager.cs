namespace PatientPortalMobileApp.Utilities.Interfaces
{
    /// <summary>
    /// The device's IPv4 address, sent to the portal with registration and password requests.
    /// </summary>
    public interface IIPAddressManager
    {
        string GetIPAddress();
    }
}
