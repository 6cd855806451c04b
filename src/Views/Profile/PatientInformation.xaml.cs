/*
 * Profile page for the selected patient. The page binds to the shared ProfilePageViewModel, while
 * the patientInfo view gets the caller's control template and the view model's SelectedPatient.
 */
namespace PatientPortalMobileApp.Views.Profile {
    using Xamarin.Forms;
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class PatientInformation : global::Xamarin.Forms.ContentPage {
        
        private string token;
        
        private global::PatientPortalMobileApp.ViewModel.Profile.ProfilePageViewModel profilePageViewModel;
        
        public PatientInformation(string token, global::PatientPortalMobileApp.ViewModel.Profile.ProfilePageViewModel profilePageViewModel, global::Xamarin.Forms.ControlTemplate controlTemplate) {
            InitializeComponent();
            this.token = token;
            this.profilePageViewModel = profilePageViewModel;
            BindingContext = profilePageViewModel;
            patientInfo.ControlTemplate = controlTemplate;
            // SelectedPatient is read once here, at construction. A later change to it does not
            // rebind this view.
            patientInfo.BindingContext = profilePageViewModel.SelectedPatient;
        }
    }
}
