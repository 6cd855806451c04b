using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    /// <summary>
    /// Button drawn pill-shaped by the platform renderer; it adds no members.
    /// </summary>
    public class RoundedButton : Button
    {
    }
}
