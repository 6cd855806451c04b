/*
 * Code-behind for a ControlTemplate whose layout is defined in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Runtime.CompilerServices;

namespace PatientPortalMobileApp.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressInfoTemp : ControlTemplate
    {
        public AddressInfoTemp()
        {
            // Builds the template's contents from its XAML markup.
            this.InitializeComponent ();
        }
    }
}
