/*
 * Shows a selectable list of US states, building its content in code from a generic list screen
 * fed by the view model's load and select callbacks. On appearing, it publishes its view model and
 * navigation to static App fields.
 */
namespace PatientPortalMobileApp.Views.Insurance {
    
    
    /// <summary>
    /// StateSelectorView
    /// </summary>
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class StateSelectorView : global::Xamarin.Forms.ContentPage {
        public global::PatientPortalMobileApp.StaticClasses.US_State selectedState;
        global::PatientPortalMobileApp.ViewModel.Insurance.StateSelectorViewModel viewModelObj;
        public StateSelectorView(string token) {
            this.InitializeComponent();
            this.viewModelObj = new PatientPortalMobileApp.ViewModel.Insurance.StateSelectorViewModel(token);
            this.BindingContext = this.viewModelObj;
            // Content is replaced after InitializeComponent, so the XAML supplies only the
            // "ListTemplate" resource, and indexing Resources throws if that key is missing.
            this.Content = new PatientPortalMobileApp.CustomControls.CustomListViewScreen<PatientPortalMobileApp.StaticClasses.US_State>(token, PatientPortalMobileApp.StaticClasses.XmlFileNames.XmlFileName, ((global::Xamarin.Forms.DataTemplate)(this.Resources["ListTemplate"])), this.viewModelObj.SelectHandler, this.viewModelObj.LoadData, null, true, false, true, "");
        }
        protected override void OnAppearing() {
            System.GC.Collect();
            base.OnAppearing();
            // Each appearance reassigns these shared App fields, so whichever page appeared last
            // owns them.
            App.viewModelObj = this.viewModelObj;
            App.viewModelObj.UnLockUserInterAction();
            App.MainNavigation = this.Navigation;
        }
    }
}
