namespace PatientPortalMobileApp.Utilities.Interfaces
{
    /// <summary>
    /// Platform features the shared code cannot reach itself.
    /// </summary>
    public interface ISpecificFeature
    {
        void CloseApp();
    }
}
