using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using FormsHost;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.DocumentsReference;
using PatientPortalMobileApp.Views.Documents.DocumentsPages;
using PatientPortalMobileApp.Views.Documents.SignDocumentsView;
using PatientPortalMobileApp.Views.LogIn;
using PortalService;
using Xamarin.Forms;
using Xunit;

namespace PatientPortalMobileApp.Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// Logged in, the home page's Documents tile, then the hub's tile of that title and its rows.
        /// </summary>
        static void OpenHub(string tile)
        {
            Driver.LogIn();
            Driver.OpenTile("Documents");
            TapHubTile(tile);
            WaitForRows(n => n > 0);
        }

        static void TapHubTile(string tile)
        {
            var icon = Driver.Find<HomePageIcon>(h => h.Item.LabelText == tile);
            Driver.Tap(Driver.Descendants(icon).OfType<View>().First(v => v.GestureRecognizers.Count > 0));
        }

        static void WaitForRows(Func<int, bool> count)
        {
            Assert.True(Phone.WaitUntil(() => count(Driver.Cells().Count)), Phone.Describe());
            Phone.WaitIdle();
        }

        /// <summary>
        /// The texts each row of the list shows.
        /// </summary>
        static string[][] Rows() =>
            Driver.Cells().Select(c => Driver.Descendants(c).OfType<Label>().Where(l => !(l is FontAwesomeHomeLabel)).Select(l => l.Text).ToArray()).ToArray();

        static string[] Names() => Rows().Select(r => r[0]).ToArray();

        static void TapRow(string buttonText, int row)
        {
            Driver.Tap(Driver.Descendants(Driver.Cells()[row]).OfType<Button>().First(b => b.Text == buttonText));
        }

        static void Search(string text, int expectedRows)
        {
            var searchBar = (CustomSearchBar)Driver.Find<ListView>(l => true).Header;
            Driver.Descendants(searchBar).OfType<SearchBar>().First().Text = text;
            WaitForRows(n => n == expectedRows);
        }

        // Jobs D1, D2: the hub's three tiles; the documents shared with the patient, then searched;
        // a search with no hits shows the empty label.
        [Fact]
        public void HubOpensSharedDocumentsWhichSearchFilters()
        {
            Driver.LogIn();
            Driver.OpenTile("Documents");
            Assert.Equal(new[] { "Documents", "Education", "Consent Forms" }, Driver.Descendants(Phone.CurrentPage).OfType<HomePageIcon>().Select(h => h.Item.LabelText));
            TapHubTile("Documents");
            WaitForRows(n => n > 0);
            Assert.Equal("Shared Documents", Phone.CurrentPage.Title);
            Assert.Equal(new[] { "Lab results - Lipid Panel", "Referral letter - Cardiology", "Photo - Skin rash, left arm", "Home care instructions" }, Names());
            Search("referral", 1);
            Assert.Equal(new[] { "Referral letter - Cardiology" }, Names());
            Search("xylophone", 0);
            Assert.True(Phone.WaitUntil(() => ((VisualElement)Driver.Find<Label>(l => l.Text == "No Records Found").Parent).IsVisible));
        }

        // A search typed in two goes while the phone is busy: both reloads overlap, and the list
        // holds the search's rows once.
        [Fact]
        public void OverlappingSearchesListTheirRowsOnce()
        {
            OpenHub("Documents");
            var searchBar = Driver.Descendants((CustomSearchBar)Driver.Find<ListView>(l => true).Header).OfType<SearchBar>().First();
            searchBar.Text = "refer";
            Thread.Sleep(1500);
            searchBar.Text = "referral";
            Thread.Sleep(1500);
            Phone.WaitIdle();
            Assert.Equal(new[] { "Referral letter - Cardiology" }, Names());
        }

        // Job D3: the toolbar's status sheet switches to the public documents; cancelling it keeps them.
        [Fact]
        public void StatusSheetSwitchesToPublicDocuments()
        {
            OpenHub("Documents");
            Phone.Answer("Public");
            Driver.TapToolbar("");
            Assert.Equal("Public Documents", Phone.CurrentPage.Title);
            WaitForRows(n => n == 4);
            Assert.Equal("Clinic hours and holidays", Names()[0]);
            Driver.TapToolbar("");
            Assert.Equal("Public Documents", Phone.CurrentPage.Title);
            Assert.Equal(4, Driver.Cells().Count);
        }

        // Job D4: a PDF is written for the PDF viewer, a picture is shown (its own, not another
        // document's), another type is refused.
        [Fact]
        public void ViewShowsPdfImageOrRefusesOtherTypes()
        {
            OpenHub("Documents");
            TapRow("View", 0);
            Assert.IsType<ViewDocumentScreen>(Phone.CurrentPage);
            Assert.True(Phone.WaitUntil(() => Driver.Descendants(Phone.CurrentPage).OfType<CustomPDFViewer>().Any()), Phone.Describe());
            var file = File.ReadAllBytes(Driver.Find<CustomPDFViewer>(p => true).Uri);
            Assert.StartsWith("%PDF", Encoding.Latin1.GetString(file));
            Assert.Contains("Lab results - Lipid Panel", Encoding.Latin1.GetString(file));
            Driver.Back();
            TapRow("View", 2);
            Assert.True(Phone.WaitUntil(() => Driver.Descendants(Phone.CurrentPage).OfType<Image>().Any()), Phone.Describe());
            var picture = new MemoryStream();
            ((StreamImageSource)Driver.Find<Image>(i => true).Source).Stream(default).Result.CopyTo(picture);
            Assert.Equal(0x89, picture.ToArray()[0]);
            Assert.NotEqual(picture.ToArray(), new DocumentsEndpoint().loadInternalDocument(App.viewModelObj.token, new documents { id = 104 }));
            Driver.Back();
            TapRow("View", 3);
            Assert.True(Phone.WaitUntil(() => Phone.Describe().Contains("Sorry We can't show the file")), Phone.Describe());
        }

        // Jobs D5, D6: the forms awaiting signature; Sign opens the portal's signing page, and once
        // signed there the form leaves the list on refresh (its stale row opens no page).
        [Fact]
        public void SignedConsentFormLeavesTheList()
        {
            OpenHub("Consent Forms");
            Assert.IsType<SignDocumentsViewPage>(Phone.CurrentPage);
            Assert.Equal(new[] { new[] { "Consent to Treat", "01/06/2025" }, new[] { "Telehealth Consent", "02/10/2025" } }, Rows());
            TapRow("Sign", 0);
            var web = Assert.IsType<CustomWebView>(Phone.CurrentPage);
            Assert.Equal("Consent Forms", web.Title);
            string url = ((UrlWebViewSource)Driver.Find<WebView>(w => true).Source).Url;
            Assert.StartsWith(ConsentSigningPage.Address, url);
            Assert.True(ConsentSigningPage.Sign(url));
            Driver.Back();
            TapRow("Sign", 0);
            Assert.IsType<SignDocumentsViewPage>(Phone.CurrentPage);
            ((IListViewController)Driver.Find<ListView>(l => true)).SendRefreshing();
            WaitForRows(n => n == 1);
            Assert.Equal("Telehealth Consent", Names()[0]);
        }

        // Job D7: the patient's education items, newest first, then searched.
        [Fact]
        public void EducationListsItemsWhichSearchFilters()
        {
            OpenHub("Education");
            Assert.Equal("Education", Phone.CurrentPage.Title);
            Assert.Equal(new[] { "Living with high blood pressure", "11/05/2024" }, Rows()[0]);
            Assert.Equal(new[] { "Metformin: what you should know", "Healthy eating with diabetes" }, Names().Skip(1));
            Search("metformin", 1);
            Assert.Equal(new[] { "Metformin: what you should know" }, Names());
        }

        // Job D8: an item without a web page opens as a PDF; one with a web page opens that page.
        [Fact]
        public void EducationItemOpensItsPdfOrItsWebPage()
        {
            OpenHub("Education");
            TapRow("View", 1);
            Assert.True(Phone.WaitUntil(() => Driver.Descendants(Phone.CurrentPage).OfType<CustomPDFViewer>().Any()), Phone.Describe());
            Assert.Contains("Metformin: what you should know", File.ReadAllText(Driver.Find<CustomPDFViewer>(p => true).Uri, Encoding.Latin1));
            Driver.Back();
            TapRow("View", 2);
            Phone.WaitIdle();
            Assert.IsType<CustomWebView>(Phone.CurrentPage);
            Assert.Equal("https://education.portal.example/diabetes/healthy-eating", ((UrlWebViewSource)Driver.Find<WebView>(w => true).Source).Url);
        }

        // A session the portal no longer knows: the viewer shows "No record found" under the
        // "Server Error" alert, whose "Try Again" leads to the login page.
        [Fact]
        public void LostSessionShowsNoRecordAndServerError()
        {
            OpenHub("Documents");
            var list = Phone.CurrentPage;
            PortalStore.Reset();
            TapRow("View", 0);
            Assert.Contains("No record found", Phone.Describe(list.Navigation.NavigationStack.Last()));
            Assert.Equal("Server Error", Phone.Dialogs.Last().Title);
            Assert.IsType<LoginMainPage>(Phone.CurrentPage);
        }
    }
}
