using PatientPortalMobileApp.Model.DataObject;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace PatientPortalMobileApp
{
    public partial class App : Application
    {

        public App()
        {
            // Must run before MainPage is set so resources declared in the markup exist when the
            // page is built.
            InitializeComponent();
            MainPage = new MainPage();
        }
    }
}
