/*
 * Code-behind for a page driven by one shared profile view model: the page binds to the whole
 * model, while the ContactInfo element gets the caller's control template and binds only to the
 * selected patient.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.ViewModel.Profile;

namespace PatientPortalMobileApp.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactInformation : ContentPage
    {
        string token;
        ProfilePageViewModel profilePageViewModel;

        public ContactInformation (string token, ProfilePageViewModel profilePageViewModel, ControlTemplate controlTemplate)
		{
			// Must run first, since it creates ContactInfo before the lines below use it.
			InitializeComponent ();
            
            this.token = token;
            this.profilePageViewModel = profilePageViewModel;
            BindingContext = profilePageViewModel;
            ContactInfo.ControlTemplate = controlTemplate;
            ContactInfo.BindingContext = profilePageViewModel.SelectedPatient;
        }
    }
}
