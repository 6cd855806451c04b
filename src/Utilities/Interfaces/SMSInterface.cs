namespace PatientPortalMobileApp.Utilities.Interfaces
{
    /// <summary>
    /// Listens for the portal's SMS code while a phone number is being verified.
    /// </summary>
    public interface SMSInterface
    {
        void StartSmsListener();
        void EndSmsListener();
    }
}
