/*
 * Shows a pharmacy picker by replacing the page's XAML content with a generic list screen of
 * patientPharmacy items, drawn with the page's ListTemplate resource and wired to the view model's
 * selection and zip-code lookup handlers.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.ProReference;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModel.Profile;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddNewPharmacy : ContentPage
    {
        string token;
        public AddNewPharmacy(string token, ProfilePageViewModel profilePageViewModel)
        {
            this.token = token;
            // Must run before the next line, because the ListTemplate resource is defined in this
            // page's XAML and the lookup fails until it loads.
            InitializeComponent();
            Content = new CustomListViewScreen<patientPharmacy>(token, XmlFileNames.XmlFileName, (DataTemplate)Resources["ListTemplate"], profilePageViewModel.HandlePharmacySelected, profilePageViewModel.LoadPharmacyByZipCode, null, true, false, true, "");
        }
    }
}
