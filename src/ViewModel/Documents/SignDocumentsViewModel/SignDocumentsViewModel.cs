using Xamarin.Forms;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Views.Documents.SignDocumentsView;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.DocumentsReference;
using Common;

namespace PatientPortalMobileApp.ViewModel.Documents.SignDocumentsViewModel
{
    /// <summary>
    /// Lists consent forms filtered by signing status and opens each one for signing in a web view.
    /// </summary>
    class SignDocumentsViewModel : BaseINotifyViewModel
    {
        string status;
        ContentPage currentPage;
        public Command ClickToSign { get; }

        public SignDocumentsViewModel(SignDocumentsViewPage signDocumentsView, string status, string token)
        {
            // A null token becomes empty and a null status defaults to "notSigned", so the service
            // call always receives non-null values.
            this.token = token ?? "";
            this.status = status ?? "notSigned";
            currentPage = signDocumentsView;

            ClickToSign = new Command(signDocSelectHandler);
        }

        public patientDocsSigned[] loadData(int firstItem, int limit, string searchKey, string token)
        {
            // getting data according to status 
            return ReferenceUtilities.LoadDocumentsUtillObject().retrieveSignDocuments(token, this.status, firstItem, limit, searchKey);
        }

        private void signDocSelectHandler(object sender)
        {
            // The service builds the signing URL for the tapped document; with none (offline, a
            // server error, or a form no longer open) no page is opened.
            string url = ReferenceUtilities.LoadDocumentsUtillObject().getDocToSignUrl(token, sender as patientDocsSigned);
            if (url == null) return;
            CustomWebView webView = new CustomWebView(url);
            webView.Title = "Consent Forms";
            NavigationUtil.NavigationPushAsync(webView);
        }

    }

}
