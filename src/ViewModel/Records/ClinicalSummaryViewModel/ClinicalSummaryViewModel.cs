/*
 * Supports the clinical summary screens: it lists a patient's encounters page by page, and for a
 * single encounter it fetches the summary, PDF or XML as raw bytes. The list-side instance keeps
 * the last loaded page, so its PDF command can open a browser on the first encounter, or show a
 * placeholder when nothing was loaded.
 */
using PatientPortalMobileApp.Droid.ClinicalSmmaryReference;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Common;
using PatientPortalMobileApp.Views.Records.ClinicalSummary;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Records.ClinicalSummaryViewModel
{
    public partial class ClinicalSummaryViewModel : BaseINotifyViewModel
    {
        ContentPage currentPage;
        public Command DownAsPDF { get; set; }
        emrEncounters EMRencounters;
        /// <summary>
        /// Set only by the encounter constructor; all three LoadAllBytes methods call through it,
        /// so they need an instance built that way.
        /// </summary>
        ReferencesUtilities.ClinicalSummaryUtil reference;
        emrEncounters[] ListedEMREncounters;
        public ClinicalSummaryViewModel(ContentPage currentPage, string token)
        {
            this.currentPage = currentPage;
            this.token = token;
            DownAsPDF = new Command(DownloadAsPDF);

        }
        /// <summary>
        /// Binds the instance to one encounter, whose documents the LoadAllBytes methods then
        /// fetch.
        /// </summary>
        public ClinicalSummaryViewModel(string token, emrEncounters emren)
        {
            this.token = token;
            EMRencounters = emren;
            reference = ReferenceUtilities.LoadClinicalSummaryUtilObject();

        }

        /// <summary>
        /// Returns the service result unchanged: default(byte[]) is null, so a null reply still
        /// comes back as null. The PDF and XML variants work the same way.
        /// </summary>
        public byte[] LoadAllBytes(string token)
        {

            byte[] clinicsummary = reference.loadClinicSummary(token, EMRencounters);
            if (clinicsummary != null)
                return clinicsummary;            

            return default(byte[]);
        }

        public byte[] LoadAllBytesPDF(string token)
        {

            byte[] downASPDF = reference.downloadAsPDF(token, EMRencounters);
            if (downASPDF != null)
                return downASPDF;

            return default(byte[]);
        }

        public byte[] LoadAllBytesXML(string token)
        {

            byte[] ASXML = reference.downloadAsXML(token, EMRencounters);
            if (ASXML != null)
                return ASXML;

            return default(byte[]);
        }

        internal emrEncounters[] LoadData(int first, int last, string search, string token)
        {
            // Keeps the page for DownloadAsPDF. The service takes first and last after the token
            // argument.
            ListedEMREncounters = ReferenceUtilities.LoadClinicalSummaryUtilObject().loadSummaryList(token, first,last);
            return ListedEMREncounters;
        }

        /// <summary>
        /// Relies on LoadData having run. Before that, or after an empty page, the list is null or
        /// empty and the no-record label is shown.
        /// </summary>
        public void DownloadAsPDF(object sender)
        {


            if (ListedEMREncounters == null || ListedEMREncounters.Length == 0)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Assigning Content replaces the whole page layout with this label.
                    this.currentPage.Content = new Label
                    {
                        Text = "No record found",
                        FontSize = 25,
                        TextColor = Color.DarkBlue,
                        LineBreakMode = LineBreakMode.WordWrap,
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand
                    };
                });
              

            }
            else
            {
                // Only the first encounter of the loaded page is opened, and the string is passed
                // to ClinicalBrowser with it.
                NavigationUtil.NavigationPushAsync(new ClinicalBrowser(token, ListedEMREncounters[0], "downloadAsPDF"));
            }


        }
    }
}
