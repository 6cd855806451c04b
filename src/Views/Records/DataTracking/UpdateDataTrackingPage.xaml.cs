using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.ViewModel.Records.DataTracking;
using PatientPortalMobileApp.Droid.FlowSheetReference;
namespace PatientPortalMobileApp.Views.Records.DataTracking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateDataTrackingPage : ContentPage
    {
        public UpdateDataTrackingPage(string token, workFlowPatientCat selectedCat, EventHandler SavedEventCompleted)
        {
            InitializeComponent();

            // The view model receives this page's Resources, which hold the FreeTextElement and
            // RestrictedTextElement templates, and the page itself; InitializeComponent must run
            // first so those resources exist.
            DataTrackingViewModel dataTrackingViewModel = new DataTrackingViewModel(this.Resources, selectedCat,
                token, SavedEventCompleted, this);

            BindingContext = dataTrackingViewModel;
        }
    }
}
