/*
 * Builds an encounter list page for the given token. A view model becomes the binding context, and
 * its LoadData supplies a generic list control that replaces the page content. ClickToView opens a
 * browser page for the chosen encounter.
 */
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.ViewModel.Records.ClinicalSummaryViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.Droid.ClinicalSmmaryReference;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.StaticClasses;

namespace PatientPortalMobileApp.Views.Records.ClinicalSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClinicalSummaryMainScreen : ContentPage
    {
        string token;

        public Command ClickToView { get; set; }

        public ClinicalSummaryMainScreen(string token)
        {
            this.token = token;
            // This must run before the ListTemplate lookup below, which reads Resources that the
            // XAML loads.
            InitializeComponent();

            ClickToView = new Command(DownloadClinical);
            ClinicalSummaryViewModel clinicalSummaryViewModel = new ClinicalSummaryViewModel(this,token);
            BindingContext = clinicalSummaryViewModel;
            // Assigning Content replaces whatever layout the XAML set.
            Content = new CustomListViewScreen<emrEncounters>(token, XmlFileNames.XmlFileName, (DataTemplate)Resources["ListTemplate"], null, clinicalSummaryViewModel.LoadData, null, true, true, true);
        }

        public void DownloadClinical(object sender)
        {
            // If the sender is not an encounter, emr is null and is still passed on.
            emrEncounters emr = sender as emrEncounters;
            NavigationUtil.NavigationPushAsync(new ClinicalBrowser(token, emr, "loadclinical"));
        }
    }
}
