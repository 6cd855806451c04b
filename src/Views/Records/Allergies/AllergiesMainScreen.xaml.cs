/*
 * Shows allergies as a list page. The constructor builds a view model from the page and the token
 * and binds it. Each time the page appears, a new list screen of allergy items is built around the
 * view model's load and add-button callbacks, wrapped in an indicator view and set as the content,
 * and its item source is handed back to the view model.
 */
using Common;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModel.Records.AllergiesViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Records.Allergies
{
    using Droid.AllergiesReference;
    public partial class AllergiesMainScreen : ContentPage
    {
        string token;
        AllergiesMainScreenViewModel viewModelObj;

        public AllergiesMainScreen(string token)
        {
            this.token = token;
            InitializeComponent();
            viewModelObj = new AllergiesMainScreenViewModel(this, token);
            this.BindingContext = viewModelObj;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so the earlier content is replaced each time.
            Initallergy();

        }

        public void Initallergy()
        {
            var Body = new CustomListViewScreen<emrAllergy>
            (token, StaticClasses.XmlFileNames.XmlFileName, (DataTemplate)Resources["ListTemplate"], null, viewModelObj.LoadData,

            new ClickCommandAction(viewModelObj.FabClicked, false), true, false, true, "Add Allergy");

            var View = new IndicatorPageView(Body, false);
            this.Content = View;
            // The view model's item source is swapped for the newly built list's source.
            viewModelObj.ListItemsSource = Body.ListItemSource;
        }
    }
}
