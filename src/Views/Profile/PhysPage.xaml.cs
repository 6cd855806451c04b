/*
 * Builds a page whose entire content is a CustomListViewScreen of referring items, configured with
 * the caller's token, an XML file name, the XAML-defined ListTemplate, and the profile view
 * model's loader and selection handler.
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
    public partial class PhysPage : ContentPage
    {
        string token;
        public PhysPage(string token, ProfilePageViewModel profilePageViewModel)
        {
            this.token = token;
            // Must run before the lookup below, because it loads the XAML resources that hold
            // ListTemplate.
            InitializeComponent();
            // Replaces any XAML-declared content; the cast fails if the ListTemplate resource is
            // not a DataTemplate.
            Content = new CustomListViewScreen<referring>(token, XmlFileNames.XmlFileName,
                  (DataTemplate)Resources["ListTemplate"],
                  profilePageViewModel.HandleReferringPhysicianSelectionEvent,
                  profilePageViewModel.LoadReferringPhysicianList,
                  null,
                  true,
                  false,
                  true,
                  "");
        }
    }
}
