/*
 * Drives the app's Records section through its UI in xUnit facts. Each test logs in, opens the
 * Records tile and one slide tile, then checks the list cards or the PDF handed to the viewer. The
 * helpers share the static Driver and Phone: Rows waits for an exact card count before reading
 * label texts, and ShownPdf waits for a CustomPDFViewer before reading its file. Filter tests call
 * Phone.Answer before tapping the unnamed toolbar item, so the answer is set before the tap that
 * raises the status choice.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using FormsHost;
using PatientPortalMobileApp.CustomControls;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xunit;

namespace PatientPortalMobileApp.Tests
{
    // Jobs C12-C24: immunizations, labs, clinical summaries, health maintenance and diagnoses,
    // reached from the home page's Records tile.
    public class RecordsTests
    {
        /// <summary>
        /// The default credentials are the patient most facts check, John Doe; other patients pass
        /// their own pair.
        /// </summary>
        static void OpenRecords(string tile, string user = "jdoe", string password = "Passw0rd!")
        {
            Driver.LogIn(user, password);
            Driver.OpenTile("Records");
            Driver.OpenSlideTile(tile);
        }

        // The texts of each card of the list, once it holds that many.
        static List<string> Rows(int count)
        {
            // Waiting for the exact count lets a list that loads or filters in the background
            // settle first; on timeout the screen description becomes the failure message.
            Assert.True(Phone.WaitUntil(() => Driver.Cells().Count == count), Phone.Describe());
            // Each card becomes its non-blank label texts joined by " | ". For example, labels
            // "Tdap", "" and "05/20/2021" give "Tdap | 05/20/2021", which is why the tests match
            // with EndsWith and Contains.
            return Driver.Cells().Select(c => string.Join(" | ", Driver.Descendants(c).OfType<Label>().Select(l => l.Text).Where(t => !string.IsNullOrWhiteSpace(t)))).ToList();
        }

        /// <summary>
        /// The row index is zero-based, so CardButton(1) is the second card's first button.
        /// </summary>
        static Button CardButton(int row) => Driver.Descendants(Driver.Cells()[row]).OfType<Button>().First();

        // The PDF the viewer page was given, once its bytes are written.
        static string ShownPdf()
        {
            Assert.True(Phone.WaitUntil(() => Driver.Descendants(Phone.CurrentPage).OfType<CustomPDFViewer>().Any()), Phone.Describe());
            // Latin-1 maps every byte to one char, so binary PDF streams read without decoding
            // errors while the ASCII header and text stay searchable. The predicate that accepts
            // anything takes the first viewer found.
            var pdf = File.ReadAllText(Driver.Find<CustomPDFViewer>(v => true).Uri, Encoding.Latin1);
            Assert.StartsWith("%PDF", pdf);
            return pdf;
        }

        [Fact] // C12
        public void ImmunizationsListTheShotsAndSearch()
        {
            OpenRecords("Immunizations");
            var rows = Rows(3);
            Assert.EndsWith("Influenza, seasonal | 10/15/2024", rows[0]);
            Assert.EndsWith("Tdap | 05/20/2021", rows[2]);
            // The search bar lives in the ListView header, which is cast to Element to walk its
            // descendants. The lower-case "tdap" still leaves the one Tdap row.
            Driver.Descendants((Element)Driver.Find<ListView>(l => true).Header).OfType<SearchBar>().First().Text = "tdap";
            Assert.EndsWith("Tdap | 05/20/2021", Rows(1)[0]);
        }

        [Fact] // C13
        public void ImmunizationRecordOpensAsPdf()
        {
            OpenRecords("Immunizations");
            Driver.TapToolbar("Extract PDF");
            var pdf = ShownPdf();
            Assert.Contains("Patient: John Doe", pdf);
            Assert.Contains("05/20/2021   Tdap", pdf);
        }

        [Fact] // C14
        public void LabsListTheCompletedResults()
        {
            OpenRecords("Labs");
            var rows = Rows(2);
            Assert.Contains("Lipid Panel | LabName | Quest Diagnostics | Comment | Total cholesterol 212 mg/dL", rows[0]);
            Assert.Contains("Hemoglobin A1c", rows[1]);
            Assert.All(rows, r => Assert.Contains("Status | Completed | Date | 11/05/2024 | Due date | 11/08/2024", r));
        }

        [Fact] // C15, and a result without comment can't open it
        public void LabsFilterByStatus()
        {
            OpenRecords("Labs");
            // The two completed results must be loaded before the filter is applied.
            Rows(2);
            Phone.Answer("Pending");
            Driver.TapToolbar("");
            Assert.Contains("Complete Blood Count", Rows(1)[0]);
            // The Complete Blood Count card has no comment, so its tappable view is disabled.
            Assert.False(Driver.Descendants(Driver.Cells()[0]).OfType<View>().First(v => v.GestureRecognizers.Count > 0).IsEnabled);
            Phone.Answer("All");
            Driver.TapToolbar("");
            // "All" brings back both completed results plus the pending one.
            Rows(3);
        }

        [Fact] // C15 for imaging: "Pending REV" lists the results pending review
        public void ImagingFilterByPendingReview()
        {
            OpenRecords("Imaging", "asmith", "Welc0me!23");
            Assert.Contains("Ankle X-Ray, 3 views", Rows(1)[0]);
            Phone.Answer("Pending REV");
            Driver.TapToolbar("");
            var row = Rows(1)[0];
            Assert.Contains("Screening Mammogram", row);
            Assert.Contains("Status | Pending Review |", row);
        }

        [Fact] // C16, and no status choice while the comment is open
        public void LabCommentOpensInPopUp()
        {
            OpenRecords("Labs");
            Rows(2);
            // The first view with a gesture recognizer in the Hemoglobin A1c card opens its
            // comment in the "frame" pop-up.
            Driver.Tap(Driver.Descendants(Driver.Cells()[1]).OfType<View>().First(v => v.GestureRecognizers.Count > 0));
            Assert.True(Driver.Named<Frame>("frame").IsVisible);
            Assert.Contains("A1c 6.8 %, well controlled.", Phone.Describe());
            // With the pop-up open, answering "All" must not change the list, which stays at two
            // cards.
            Phone.Answer("All");
            Driver.TapToolbar("");
            Rows(2);
            // The pop-up's tappable StackLayout closes it.
            Driver.Tap(Driver.Find<StackLayout>(v => v.GestureRecognizers.Count > 0));
            Assert.False(Driver.Named<Frame>("frame").IsVisible);
        }

        [Fact] // C17
        public void LabResultOpensAsPdf()
        {
            OpenRecords("Labs");
            Rows(2);
            Driver.Tap(CardButton(1));
            var pdf = ShownPdf();
            Assert.Contains("Lab: Hemoglobin A1c", pdf);
            Assert.Contains("Patient: John Doe", pdf);
        }

        [Fact] // C18
        public void ClinicalSummariesListTheVisits()
        {
            OpenRecords("Clinical Summaries");
            var rows = Rows(3);
            Assert.EndsWith("11/05/2024 | Follow-up for blood pressure and diabetes", rows[0]);
            Assert.EndsWith("01/10/2024 | Cough and fever for 5 days", rows[2]);
        }

        [Fact] // C19
        public void ClinicalSummaryOpensAsPdf()
        {
            OpenRecords("Clinical Summaries");
            Rows(3);
            Driver.Tap(CardButton(1));
            var pdf = ShownPdf();
            Assert.Contains("Patient: John Doe", pdf);
            Assert.Contains("Visit: 06/18/2024", pdf);
        }

        [Fact] // C20: the first listed visit
        public void ClinicalSummaryDownloadsAsPdf()
        {
            OpenRecords("Clinical Summaries");
            Rows(3);
            Driver.TapToolbar("Download As PDF");
            var pdf = ShownPdf();
            Assert.Contains("Clinical Summary of 11/05/2024", pdf);
            Assert.Contains("Lisinopril 10 mg tablet", pdf);
        }

        [Fact] // C22
        public void HealthMaintenanceListsWhatIsDue()
        {
            OpenRecords("Health Maintenance");
            var rows = Rows(3);
            Assert.Contains("You are due for the following.", Phone.Describe());
            Assert.EndsWith("Diabetic eye exam", rows[0]);
            Assert.EndsWith("Pneumococcal vaccine", rows[2]);
        }

        [Fact] // C23
        public void DiagnosesListAll()
        {
            OpenRecords("Diagnoses");
            var rows = Rows(3);
            Assert.EndsWith("Acute bronchitis | Type | Acute | Status | Resolved | Date | 01/10/2024 | Started Date | 01/10/2024", rows[0]);
            Assert.Contains("Essential hypertension", rows[2]);
        }

        [Fact] // C24: the patient's statuses; Cancel keeps the filter
        public void DiagnosesFilterByStatus()
        {
            OpenRecords("Diagnoses");
            Rows(3);
            // The filter item appears only after the list has loaded, so the test waits for that
            // one toolbar item before using it.
            Assert.True(Phone.WaitUntil(() => Phone.CurrentPage.ToolbarItems.Count == 1));
            Phone.Answer("Resolved");
            Driver.TapToolbar("");
            // The choice offers "All", then the statuses this patient's diagnoses hold, then
            // "Cancel".
            Assert.Equal(new[] { "All", "Active", "Resolved", "Cancel" }, Phone.Dialogs.Last().Buttons);
            Assert.Contains("Acute bronchitis", Rows(1)[0]);
            // A second tap with no answer set still leaves one card, so the Resolved filter holds.
            Driver.TapToolbar("");
            Rows(1);
        }

        // No visit to download: a notice; offline: the No Internet page.
        [Fact]
        public void RecordsWithoutDataOrService()
        {
            // This patient has no clinical summaries, so downloading finds no record.
            OpenRecords("Clinical Summaries", "bwhite", "Gr33n!Tea");
            Driver.TapToolbar("Download As PDF");
            Assert.Contains("No record found", Phone.Describe());
            // Going back returns to the Records slides, where the next tile is opened.
            Driver.Back();
            // The connectivity flag is shared static state, which is why the test sets it back to
            // true at the end.
            CrossConnectivity.Current.IsConnected = false;
            Driver.OpenSlideTile("Immunizations");
            Assert.True(Phone.WaitUntil(() => Phone.Describe().Contains("No Internet Access")), Phone.Describe());
            CrossConnectivity.Current.IsConnected = true;
        }
    }
}
