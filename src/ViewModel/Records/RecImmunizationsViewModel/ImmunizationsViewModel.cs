/*
 * Supplies the immunizations screen with paged records and a PDF export through one immunizations
 * service helper, and opens ImBrowser for the current token and page when extractPDF runs.
 */
using PatientPortalMobileApp.Droid.ImmunizationsReference;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Views.Records.RecImmunizationsView;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Records.RecImmunizationsViewModel
{
    public partial class ImmunizationsViewModel : Common.BaseINotifyViewModel
    {
        ImmunizationsView currentPage;
        ReferencesUtilities.ImmunizationsUtil reference;
        public Command extractPDF { get; set; }

        public ImmunizationsViewModel(ImmunizationsView currentPage, string token)
        {
            // A null token is stored as an empty string, and extractToPDF passes it on later.
            this.token = token == null ? "" : token;

            this.currentPage = currentPage;

            reference = ReferenceUtilities.LoadImmunizationsObject();

            extractPDF = new Command(extractToPDF);

        }//end of method ImmunizationsViewModel

        public emrInjection[] loadData(int firstItem, int maxResult, string searchKey, string token)
        {
            // Passes the page bounds, search key and token straight to the service helper.
            return reference.retrievePatientImmunizations(firstItem, maxResult, searchKey, token);
        }//end of method loadData

        public byte[] LoadAllBytes(string token)
        {
            // Returns the service's PDF bytes as they are, or null when the service returns null.
            byte[] pdfBytes = reference.exportToPdf(token);
            if (pdfBytes != null)
            {
                return pdfBytes;
            }
            return null;
        }

        /// <summary>
        /// view all immunizations page
        /// </summary>
        /// <param name="sender"></param>
        public void extractToPDF(object sender)
        {
            //pushing to html webview
            NavigationUtil.NavigationPushAsync(new ImBrowser(token, currentPage));
        }


    }
}
