/*
 * Builds a ticker page whose whole content is a generic list screen wired to the view model's
 * select and load callbacks, and on each appearance points the static App fields at this page
 * before unlocking interaction and passing the appearance to the list screen.
 */
namespace PatientPortalMobileApp.Views.Ticker {
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class TickerMainPageView : global::Xamarin.Forms.ContentPage {
        private string token;
        private ViewModel.Ticker.TickerMainPageViewModel viewModel;
        private CustomControls.CustomListViewScreen<PatientPortalMobileApp.Droid.PortalTickerReference.patientPortalTicker> ContainerView;
        
        public TickerMainPageView(string token) {
            this.InitializeComponent();
            this.token = token;
            viewModel = new ViewModel.Ticker.TickerMainPageViewModel(token);
            this.BindingContext = viewModel;
            // The ListTemplate resource only exists after InitializeComponent has loaded the XAML,
            // so this line must stay after it.
            ContainerView = new CustomControls.CustomListViewScreen<PatientPortalMobileApp.Droid.PortalTickerReference.patientPortalTicker>(token, PatientPortalMobileApp.StaticClasses.XmlFileNames.XmlFileName, ((global::Xamarin.Forms.DataTemplate)(this.Resources["ListTemplate"])), viewModel.TickerSelectHandler, viewModel.LoadData, null, true, true, true, "");
            Content = ContainerView;
        }
        
        protected override void OnAppearing() {
            System.GC.Collect();
            base.OnAppearing();
            App.viewModelObj = viewModel;
            App.MainNavigation = this.Navigation;
            // Goes through App.viewModelObj, which was just set, so it acts on this page's view
            // model.
            App.viewModelObj.UnLockUserInterAction();
            ContainerView.OnAppearEvent();
        }
    }
}
