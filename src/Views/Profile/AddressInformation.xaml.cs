/*
 * Shows the selected patient's address on a page that shares the profile view model and takes its
 * control template from the caller.
 */
using PatientPortalMobileApp.ViewModel.Profile;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressInformation : ContentPage
    {
        private string token;
        private ProfilePageViewModel profilePageViewModel;
        public AddressInformation(string token, ProfilePageViewModel profilePageViewModel, ControlTemplate controlTemplate )
        {
            // Must run first, since it creates AddressInfo from the XAML.
            InitializeComponent();
            this.token = token;
            this.profilePageViewModel = profilePageViewModel;
            BindingContext = profilePageViewModel;
            AddressInfo.ControlTemplate = controlTemplate;
            // Overrides the inherited page context, so AddressInfo bindings resolve against the
            // selected patient's properties.
            AddressInfo.BindingContext = profilePageViewModel.SelectedPatient;
        }
    }
}
