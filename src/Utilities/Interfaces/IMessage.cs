namespace PatientPortalMobileApp.Utilities.Interfaces
{
    /// <summary>
    /// Short on-screen notices (toasts), shown by the platform.
    /// </summary>
    public interface IMessage
    {
        void LongAlert(string message);
        void ShortAlert(string message);
    }
}
