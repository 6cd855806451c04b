/*
 * Shows a clinical summary for one encounter. The constructor builds a view model from the token
 * and encounter, binds it, and uses the button name to choose which byte loader the document
 * viewer gets.
 */
namespace PatientPortalMobileApp.Views.Records.ClinicalSummary {
    
    
    /// <summary>
    ///     <para>
    ///       Represents the root of a markup that defines a class.
    ///     </para>
    ///   </summary>
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ClinicalBrowser : global::Xamarin.Forms.ContentPage {
        
        public ClinicalBrowser(string token, PatientPortalMobileApp.Droid.ClinicalSmmaryReference.emrEncounters emren, string buttonName) {
            this.InitializeComponent();
            PatientPortalMobileApp.ViewModel.Records.ClinicalSummaryViewModel.ClinicalSummaryViewModel vm = new PatientPortalMobileApp.ViewModel.Records.ClinicalSummaryViewModel.ClinicalSummaryViewModel(token, emren);
            this.BindingContext = vm;
            // The comparisons are exact and case-sensitive. Any other button name, null included,
            // keeps the markup's content with the view model bound.
            if ((buttonName == "loadclinical"))
            {
                var pdfViewer = new PatientPortalMobileApp.CustomControls.DocumentViewerControl("/pdf", token, vm.LoadAllBytes);
                this.Content = pdfViewer;
            }
            else if ((buttonName == "downloadAsPDF"))
            {
                // This uses the same viewer and path as the branch above; only the loader differs,
                // being the view model's PDF variant.
                var pdfViewer = new PatientPortalMobileApp.CustomControls.DocumentViewerControl("/pdf", token, vm.LoadAllBytesPDF);
                this.Content = pdfViewer;
            }
        }
    }
}
