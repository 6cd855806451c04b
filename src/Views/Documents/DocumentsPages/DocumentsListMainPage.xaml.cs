/*
 * Shows a list of documents filtered by a status, starting with "Shared", and lets the user switch
 * between "Shared" and "Public" from a toolbar action sheet. Each switch rebuilds the view model
 * and the whole page content for the new status. The token passed to the constructor goes to the
 * view model, the list control and the document screen, and the ViewDocumentCommand handler pushes
 * that screen for the chosen document.
 */
using PatientPortalMobileApp.ViewModel.Documents.DocumentsPage;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Documents.DocumentsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentsListMainPage : ContentPage
    {
        private string token;
        private string status;
        private DocumentsMainPageViewModel viewModelObj;

        public DocumentsListMainPage(string token)
        {
            this.token = token;
            InitializeComponent();
            this.status = "Shared";
            ViewDocumentCommand = new Command(ViewDocumentClicked);
            this.ToolbarItems.Add(new ToolbarItem("", "dots.png", SelectStatusHandler, ToolbarItemOrder.Primary, 0));
            LoadCurrentView();
        }

        private void ViewDocumentClicked(object obj)
        {
            Droid.DocumentsReference.documents documents = obj as Droid.DocumentsReference.documents;
            Utilities.UtilityClasses.NavigationUtil.NavigationPushAsync(new ViewDocumentScreen(this.token, documents));
        }

        private void LoadCurrentView()
        {
            // For example, status "Public" gives the title "Public Documents".
            this.Title = this.status + " Documents";
            // A new view model is built on every status change, so data loaded for the previous
            // status is not reused.
            viewModelObj = new DocumentsMainPageViewModel(token, this.status);
            this.BindingContext = viewModelObj;
            CustomControls.IndicatorPageView indicatorPageView = new CustomControls.IndicatorPageView(
                new CustomControls.CustomListViewScreen<Droid.DocumentsReference.documents>(
                token,
                StaticClasses.XmlFileNames.XmlFileName,
                (DataTemplate)Resources["ListTemplate"],
                null,
                viewModelObj.LoadData,
                null,
                true,
                false,
                true,
                ""), false)
            {
                BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"],
                BindingContext = viewModelObj
            };


            this.Content = indicatorPageView;
        }

        public Command ViewDocumentCommand { get; }

        public async void SelectStatusHandler()
        {
            string action = await DisplayActionSheet("Status", "Cancel", null, "Shared", "Public");
            // The sheet returns null when dismissed and "Cancel" when cancelled, so the status
            // changes only for "Shared" or "Public".
            if (action != null && !action.Equals("Cancel"))
            {
                this.status = action;
                LoadCurrentView();
            }
        }
    }
}
