/*
 * Builds a page around one order panel: the token and panel create a LabsViewModel, which becomes
 * the binding context, and its LoadAllBytes member is handed to a DocumentViewerControl that
 * becomes the page's whole content.
 */
using PatientPortalMobileApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.ViewModel.Records.LabsViewModel;
using PatientPortalMobileApp.Droid.LabReference;

namespace PatientPortalMobileApp.Views.Records.Labs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabBrowser : ContentPage
    {
        public LabBrowser(string token, emrPatientOrderPanels emrop)
        {
            InitializeComponent();
            LabsViewModel viewModel = new LabsViewModel(token, emrop);
            this.BindingContext = viewModel;

            // Setting Content after InitializeComponent discards whatever the XAML placed on the
            // page, while the binding context set above stays in place.
            this.Content = new DocumentViewerControl("/pdf", token, viewModel.LoadAllBytes);
        }

    }
}
