/*
 * Shows a document list for the given token: a view model is built with this page and "notSigned",
 * bound as context, and its loadData feeds a generic list screen that replaces the page content.
 */
using PatientPortalMobileApp.Droid.DocumentsReference;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModel.Documents.SignDocumentsViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Documents.SignDocumentsView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignDocumentsViewPage : ContentPage
    {
        string token;
        public SignDocumentsViewPage(string token)
        {
            InitializeComponent();

            this.token = token;
            var viewModel = new SignDocumentsViewModel(this, "notSigned", token);
            this.BindingContext = viewModel;

            // InitializeComponent must run first because the ListTemplate resource comes from the
            // XAML; this assignment then overwrites any content the XAML declared.
            Content = new CustomControls.CustomListViewScreen<patientDocsSigned>(token, XmlFileNames.XmlFileName, Resources["ListTemplate"] as DataTemplate, null, viewModel.loadData, null, true, false, true, "");
        }
    }
}
