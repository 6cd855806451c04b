/*
 * Builds a page whose view model gets the token, drawer and page, then fills the drawer with a
 * searchable, refreshable list whose loading and selection that view model handles.
 */
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModel.Records.DataTracking;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Records.DataTracking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DataTrackingMainPage : ContentPage
    {
        public DataTrackingMainPage(string token)
        {
            InitializeComponent();
            // InitializeComponent must run first, so the drawer and the ListTemplate resource from
            // the XAML exist here.
            var vm = new DataTrackingViewModel(token, drawer, this);
            BindingContext = vm;
            drawer.DrawerContent = new CustomControls.CustomListViewScreen <Droid.FlowSheetReference.workFlowPatientCat>(token, XmlFileNames.XmlFileName, (DataTemplate)Resources["ListTemplate"], vm.HandleItemSelected, vm.LoadData, isSearchable: true, needToShowHUD: true, needToShowRefresh: true);
        }
    }
}
