#pragma warning disable 1591

namespace PatientPortalMobileApp.Views.Records.RecHealthMaintView {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthMaintView : global::Xamarin.Forms.ContentPage {
        
        public HealthMaintView(string token) {
            this.InitializeComponent();
            PatientPortalMobileApp.ViewModel.Records.RecHealthMaintViewModel.HealthMaintViewModel viewModel = new PatientPortalMobileApp.ViewModel.Records.RecHealthMaintViewModel.HealthMaintViewModel(token, this);
            this.BindingContext = viewModel;
            this.CustomList.Content = new PatientPortalMobileApp.CustomControls.CustomListViewScreen<PatientPortalMobileApp.Droid.HealthMaintReference.healthMaint>(viewModel.token, PatientPortalMobileApp.StaticClasses.XmlFileNames.XmlFileName, ((global::Xamarin.Forms.DataTemplate)(this.Resources["ListTemplate"])), null, viewModel.LoadData, null, true, true, true, "");
        }
    }
}
#pragma warning restore 1591
