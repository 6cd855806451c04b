namespace PatientPortalMobileApp.Views.Profile {
    using Xamarin.Forms;
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\Profile\\PatientInformation.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class PatientInformation : global::Xamarin.Forms.ContentPage {
        
        private string token;
        
        private global::Xamarin.Forms.ContentPage PatientInfo;
        
        private global::Xamarin.Forms.ContentView ptaientInfo;
        
        public PatientInformation(string token, global::PatientPortalMobileApp.ViewModel.Profile.ProfilePageViewModel profilePageViewModel, global::Xamarin.Forms.ControlTemplate controlTemplate) {
            InitializeComponent();
            this.token = token;
            this.profilePageViewModel = profilePageViewModel;
            BindingContext = profilePageViewModel;
            ptaientInfo.ControlTemplate = controlTemplate;
            ptaientInfo.BindingContext = profilePageViewModel.SelectedPatient;
        }
        
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(PatientInformation));
            PatientInfo = this.FindByName<global::Xamarin.Forms.ContentPage>("PatientInfo");
            ptaientInfo = this.FindByName<global::Xamarin.Forms.ContentView>("ptaientInfo");
        }
    }
}
