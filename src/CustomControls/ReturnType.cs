/*
 * Defines five named values, Go through Search, for custom controls to choose from.
 */
using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    public enum ReturnType
    {
        Go,
        Next,
        Done,
        Send,
        Search
    }
}
