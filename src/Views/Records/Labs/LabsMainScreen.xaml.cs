using System.CodeDom.Compiler;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.LabReference;
using PatientPortalMobileApp.ViewModel.Records.LabsViewModel;
using PatientPortalMobileApp.StaticClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Records.Labs
{
    [XamlFilePath("D:\\PatientPortalApp\\PatientPortalMobileApp\\PatientPortalMobileApp\\Views\\Records\\Labs\\LabsMainScreen.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabsMainScreen : ContentPage
    {
        string token;
        string status;
        string NewType;
        public LabsMainScreen(string token, string type)
        {
            this.token = token;
            NewType = type;
            this.InitializeComponent();
            status = "Completed";
            // This must run after status is set, because the view model receives status when it is
            // created.
            LoadCurrentView();

        }

        private void LoadCurrentView()
        {
            viewModel = new LabsModelView(this, token, NewType, status);
            BindingContext = viewModel;

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The app-wide statics are repointed each time this page appears, so shared code acts
            // on whichever screen is visible.
            App.viewModelObj = viewModel;
            App.MainNavigation = this.Navigation;
            ReloadPage();
        }


        public void ReloadPage()
        {
            // A new list is built on every appearance, so data reloads each time the screen is
            // shown. The cast fails if the ListTemplate resource is missing.
            CustomList.Content = new CustomListViewScreen<emrPatientOrderPanels>(token, XmlFileNames.XmlFileName, (DataTemplate)Resources["ListTemplate"], null, viewModel.LoadData);

        }
        public async void SelectStatusHandler()
        {

        }
    }
}
