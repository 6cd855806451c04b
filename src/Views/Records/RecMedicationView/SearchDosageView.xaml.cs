/*
 * Builds a page listing emrMedication items for one drug product. The constructor makes an
 * UpdateMedicationsModel, binds to it, and passes its dosage handler and retrieval method to a
 * generic list screen.
 */
using PatientPortalMobileApp.Droid.MedicationReference;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModel.Records.RecMedicationViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Records.RecMedicationView
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class SearchDosageView : ContentPage
    {
        drugProductNameModel drugProductNameModel;
        string token;

        public SearchDosageView(drugProductNameModel drugProductNameModel, string token)
        {
            InitializeComponent();
            this.drugProductNameModel = drugProductNameModel;
            this.token = token;
            // One model instance serves as both the binding context and the source of the list
            // callbacks, so they share its state.
            var selectDosageBindingContext = new UpdateMedicationsModel(this, this.drugProductNameModel, token);
            BindingContext = selectDosageBindingContext;
            // This runs after InitializeComponent, so it replaces any XAML content. The page's
            // resources must define "ListTemplate".
            Content = new CustomControls.CustomListViewScreen<emrMedication>(token, XmlFileNames.XmlFileName,
                (DataTemplate)Resources["ListTemplate"], selectDosageBindingContext.dosageSelectHandler, selectDosageBindingContext.retrieveMedicationsByCat, null,
                true, true, true, "");
        }
    }
}
