/*
 * Shows a diagnoses list filtered by status. The constructor builds the view model and list screen
 * for "All", then loads status options in the background and, if any exist, adds a toolbar item on
 * the UI thread. Picking a status rebuilds the view model and list with that filter.
 */
using Microsoft.AppCenter.Crashes;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.Utill.UtillClasses;
using DiagnosesSpace = PatientPortalMobileApp.Droid.DiagnosesReference;
using PatientPortalMobileApp.ViewModel.Records.DiagnosesViewModel;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Records.Diagnoses
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagnosesMainListPage : ContentPage
    {
        DiagnosesMainListViewModel viewModelObj;
        string[] statList;
        string status;
        string token;

        public DiagnosesMainListPage(string token)
        {
            InitializeComponent();
            status = "All";
            this.token = token;
            LoadCurrentView();
            // This runs after LoadCurrentView because LoadStatusAsync reads viewModelObj.
            BackGroundThreadHandler.DoInBackGround(LoadStatusAsync);
        }

        private void LoadCurrentView()
        {
            // Each call replaces the view model and page content, so changing status builds a new
            // list instead of refreshing the old one.
            viewModelObj = new DiagnosesMainListViewModel(token,status);
            BindingContext = viewModelObj;
            Content = new CustomListViewScreen<DiagnosesSpace.emrProblem>(token, XmlFileNames.XmlFileName, (DataTemplate)Resources["ListTemplate"], null, viewModelObj.LoadData, null, true, true, true, "");
        }

        private void LoadStatusAsync()
        {
            statList =viewModelObj.LoadStatusList();
            if (statList != null && statList.Length > 0)
            {
                // ToolbarItems is changed through the main thread because this method runs on a
                // background thread.
                Device.BeginInvokeOnMainThread(() =>
                    ToolbarItems.Add(new ToolbarItem("", "dots.png", SelectStatusHandler,  ToolbarItemOrder.Secondary))
                );
            }
        }

        public async void SelectStatusHandler()
        {
            string result = await DisplayActionSheet("Status", "Cancel", null, statList);
            // Cancel or no choice keeps the current filter and list.
            if (result != null && !result.Equals("Cancel"))
            {
                status = result;
                LoadCurrentView();
            }
        }

    }
}
