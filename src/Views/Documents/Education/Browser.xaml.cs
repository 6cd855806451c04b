/*
 * Shows an education document by binding a view model built from the token and record, then
 * replacing the page content with a PDF viewer.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.EducationReference;
using PatientPortalMobileApp.ViewModel.Documents.Education;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Documents.Education
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Browser : ContentPage
    {
        public Browser(string token, patientEducation pe)
        {
            InitializeComponent();
            var vm = new EducationViewModel(token, pe);
            BindingContext = vm;
            // Assigning Content after InitializeComponent replaces any XAML-declared content;
            // LoadAllBytes is passed as a delegate for the viewer to invoke, not called here.
            Content = new DocumentViewerControl("/pdf", token, vm.LoadAllBytes);
        }
    }
}
