/*
 * Medication search page whose content is a generic list screen of drugProductNameModel rows. The
 * list is wired to an UpdateMedicationsModel, which is also the page's binding context.
 */
using PatientPortalMobileApp.Droid.MedicationReference;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModel.Records.RecMedicationViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Records.RecMedicationView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchMedicationsView : ContentPage
    {
        public SearchMedicationsView(string token)
        {
            // This call must run first because it loads the ListTemplate resource read below. The
            // Content set afterwards replaces the content from the XAML.
            InitializeComponent();
            var searchMedicationBindingContext = new UpdateMedicationsModel(this, token);
            BindingContext = searchMedicationBindingContext;
            Content = new CustomControls.CustomListViewScreen<drugProductNameModel>(token, XmlFileNames.XmlFileName,
                (DataTemplate)Resources["ListTemplate"], searchMedicationBindingContext.drugSelectHandler, searchMedicationBindingContext.searchMedicationsCategory, null,
                true, false, true, "");
        }
    }
}
