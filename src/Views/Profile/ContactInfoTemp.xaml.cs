/*
 * Builds a control template whose content comes from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactInfoTemp : ControlTemplate
    {
        public ContactInfoTemp()
        {
            // Loads the XAML-defined content; without this call the template stays empty.
            InitializeComponent();
        }
    }
}
