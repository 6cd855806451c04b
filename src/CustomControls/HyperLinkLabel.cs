/*
 * A Label subclass that adds nothing; its constructor is empty.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.CustomControls
{
    public class HyperLinkLabel : Label
    {
        public HyperLinkLabel()
        {
        }
    }
}
