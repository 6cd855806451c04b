/*
 * Builds an allergy list page. The constructor creates the allergies view model from this page and
 * the token, then replaces the page content with a generic list screen wired to the view model's
 * selection and search handlers.
 */
namespace PatientPortalMobileApp.Views.Records.Allergies {
    
    
    /// <summary>
    ///     <para>
    ///       Represents the root of a markup that defines a class.
    ///     </para>
    ///   </summary>
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class AddNewAllergyScreen : global::Xamarin.Forms.ContentPage {
        
        public AddNewAllergyScreen(string token) {
            this.InitializeComponent();
            var vm = new PatientPortalMobileApp.ViewModel.Records.AllergiesViewModel.AllergiesMainScreenViewModel(this, token);
            // This runs after InitializeComponent because the ListTemplate resource it reads is
            // loaded from the markup there. The assigned list screen replaces any content the
            // markup set.
            Content = new PatientPortalMobileApp.CustomControls.CustomListViewScreen<PatientPortalMobileApp.Droid.AllergiesReference.emrAllergy>(vm.token, PatientPortalMobileApp.StaticClasses.XmlFileNames.XmlFileName, (Xamarin.Forms.DataTemplate)this.Resources["ListTemplate"], vm.HandleSelectionEvent, vm.searchAllergies, null, true, false, true, "");
        }
    }
}
