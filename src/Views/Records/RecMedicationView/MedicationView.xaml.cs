/*
 * Shows the patient's medications filtered by an Active or Inactive status. The constructor sets
 * the status to "Active", hands the token and status to the view model, and adds a toolbar item
 * that opens the status picker. InitMed rebuilds the list screen whenever the page appears or the
 * status changes, and shares its item source with the view model.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.MedicationReference;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModel.Records.RecMedicationViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Records.RecMedicationView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicationView : ContentPage
    {
        private string token;
        private string status;
        private CustomListViewScreen<emrMedication> tempview;
        MedicationViewModel viewModel;
        public MedicationView(string token)
        {
            InitializeComponent();

            this.token = token;
            this.status = "Active";
            viewModel = new MedicationViewModel(this, status, token);
            BindingContext = viewModel;

            this.ToolbarItems.Add(new ToolbarItem("", "dots.png", SelectStatusHandler, ToolbarItemOrder.Primary, 0));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            InitMed();
        }

        public async void SelectStatusHandler()
        {
            // Cancel or dismissing the sheet matches neither case, so status, title and list stay
            // unchanged.
            string action = await DisplayActionSheet("Status", "Cancel", null, "Active", "Inactive");
            switch (action)
            {
                case "Active":
                    status = action;
                    Title = status + " Medications";
                    // The view model gets the new status before InitMed rebuilds the list.
                    viewModel.status = status;
                    InitMed();
                    break;
                case "Inactive":
                    status = action;
                    Title = status + " Medications";
                    viewModel.status = status;
                    InitMed();
                    break;
                default:
                    break;
            }
        }

        public void InitMed() {
            // Each call builds a fresh screen and replaces the old one, so returning to the page
            // reloads the list.
            tempview = new CustomListViewScreen<emrMedication>(token, XmlFileNames.XmlFileName, (DataTemplate)Resources["ListTemplate"], null, viewModel.loadData, viewModel.FabClickedCommand, true, false, true, "Add Medication");
            IndicatorPageView ipv = new IndicatorPageView(tempview, false);
            viewModel.UpdateVisibility();
            viewModel.ListItemsSource = tempview.ListItemSource;
            Content = ipv;
        }
    }
}
