/*
 * Drives the profile screens end to end through the Driver and Phone helpers. Each test logs in,
 * opens the Profile tile and reads the page back as trimmed text lines from Phone.Describe. The
 * helpers wait for background work before reading: Reopen waits for the summary line, Save waits
 * for a new toast, and Search and Pick wait for idle and for the row count. Tests that check saved
 * values return home and open the profile again, so they read what the portal reloads rather than
 * what the edit page still holds.
 */
using System;
using System.Linq;
using FormsHost;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Views.Home;
using Xamarin.Forms;
using Xunit;

namespace PatientPortalMobileApp.Tests
{
    // Jobs D14-D21: the profile, reached from the home page's Profile tile, its three edit pages,
    // the primary care physician picker and the favourite pharmacies.
    public class ProfileTests
    {
        static string[] OpenProfile(string user = "jdoe", string password = "Passw0rd!")
        {
            Driver.LogIn(user, password);
            return Reopen();
        }

        // Back to the home page and into the profile again, once it has loaded the patient.
        static string[] Reopen()
        {
            // Backs out through however many pages are open, so Reopen works from the profile or
            // from an edit page deeper in; on the home page the loop does nothing.
            while (!(Phone.CurrentPage is HomePageScreen))
                Driver.Back();
            Driver.OpenTile("Profile");
            // " Y |" belongs to the summary line, as in "Male | 44 Y | Chicago", which appears
            // only once the patient has loaded.
            Assert.True(Phone.WaitUntil(() => Phone.Describe().Contains(" Y |")), Phone.Describe());
            return Shown();
        }

        // The page's texts, one a line, without the icons.
        static string[] Shown() => Phone.Describe().Split('\n').Skip(1).Select(l => l.Trim()).Where(l => l.Any(char.IsLetterOrDigit)).ToArray();

        // Taps the row (profile menu, physician) that shows that title.
        static void Menu(string title)
        {
            // Only views with a gesture recognizer that hold a label with exactly this text count,
            // and the last of them in descendant order is tapped; the exact match keeps "Contact
            // Information" apart from "Emergency Contact".
            Driver.Tap(Driver.Descendants(Phone.CurrentPage).OfType<View>().Last(v => v.GestureRecognizers.Count > 0 && Driver.Descendants(v).OfType<Label>().Any(l => l.Text == title)));
        }

        static Entry Field(string placeholder) => Driver.Find<Entry>(e => e.Placeholder == placeholder);

        static void Save(string toast)
        {
            // The count is taken before the tap, so a toast repeating an earlier one still counts
            // as new; the newest toast must then equal the expected text.
            int toasts = Phone.Toasts.Count;
            Driver.Tap("Save");
            Assert.True(Phone.WaitUntil(() => Phone.Toasts.Count > toasts), Phone.Describe());
            Assert.Equal(toast, Phone.Toasts.Last());
        }

        // The texts of the list's rows, one string a row.
        static string[] Rows() => Driver.Cells().Select(c => string.Join(" ", Driver.Descendants(c).OfType<Label>().Select(l => l.Text).Where(t => t != null && t.Any(char.IsLetterOrDigit)))).ToArray();

        static void Search(string text, int rows)
        {
            // Setting the SearchBar text runs the list's search just as typing would.
            Driver.Descendants(Driver.Find<ListScreenView>(v => true).SearchBar).OfType<SearchBar>().First().Text = text;
            // The first wait lets the search start before rows are counted; the wait after lets
            // the list settle before rows or cells are read.
            Phone.WaitIdle();
            Assert.True(Phone.WaitUntil(() => Driver.Cells().Count == rows), Phone.Describe());
            Phone.WaitIdle();
        }

        static void Pick(int row, params string[] answers)
        {
            // Answers are set before selecting, since the selection may raise a confirmation; with
            // none, as in Pick(0) further down, nothing is added and the page stays.
            Phone.Answer(answers);
            // Selecting the cell's BindingContext stands for tapping that row.
            Driver.Find<ListView>(l => true).SelectedItem = Driver.Cells()[row].BindingContext;
            Phone.WaitIdle();
        }

        static void Added()
        {
            // Both the toast and the return to the favourites page are awaited, because callers
            // read that page's rows next.
            Assert.True(Phone.WaitUntil(() => Phone.Toasts.Contains("Pharmacy added") && Phone.CurrentPage.Title == "Favourite Pharmacies"), Phone.Describe());
            Phone.WaitIdle();
        }

        [Fact] // D14
        public void ProfileShowsPatientSummary()
        {
            var today = DateTime.Today;
            // Whole years since 1980, one less while today is before the month 4, day 12 birthday:
            // in a year 2030 that gives 49 before it and 50 from it on.
            int age = today.Year - 1980 - (today < new DateTime(today.Year, 4, 12) ? 1 : 0);
            // Shown drops the page title, so the patient's name comes first.
            Assert.Equal(new[] { "John Doe", "04/12/1980", $"Male | {age} Y | Chicago", "Patient Information", "Address Information", "Contact Information", "Favorite Pharmacies" }, OpenProfile());
        }

        [Fact] // D15: the age counts whole years, one less before this year's birthday
        public void EditedPatientInformationShowsWhenProfileReopens()
        {
            OpenProfile();
            Menu("Patient Information");
            Field("First Name").Text = "Jonathan";
            // A birth date 30 years back plus one day means the 30th birthday is tomorrow, so the
            // summary must read 29 Y.
            var dob = DateTime.Today.AddYears(-30).AddDays(1);
            Driver.Find<DatePicker>(d => true).Date = dob;
            Save("Saved");
            // The first three lines are the name, the date in MM/dd/yyyy and the summary.
            Assert.Equal(new[] { "Jonathan Doe", dob.ToString("MM/dd/yyyy"), "Male | 29 Y | Chicago" }, Reopen().Take(3));
        }

        [Fact] // D16
        public void EditedAddressShowsWhenProfileReopens()
        {
            OpenProfile();
            Menu("Address Information");
            Field("Street 1").Text = "1603 Orrington Ave";
            Field("Zip Code").Text = "60201";
            Field("City").Text = "Evanston";
            Save("Saved");
            // The city ends the summary line, the third shown.
            Assert.EndsWith(" Y | Evanston", Reopen()[2]);
            Menu("Address Information");
            // The edited fields come back together with the untouched apartment and country
            // fields; entries show as their text in angle brackets.
            Assert.Equal(new[] { "Address Information", "<1603 Orrington Ave>", "<Apt 5B>", "<60201>", "<Evanston>", "<USA>", "[Save]" }, Shown());
        }

        [Fact] // D17
        public void EditedContactsShowWhenProfileReopens()
        {
            OpenProfile();
            Menu("Contact Information");
            Field("Cell Phone").Text = "3125550777";
            Field("Emergency Contact").Text = "Jane Roe";
            Field("Phone").Text = "3125550888";
            Save("Saved");
            Reopen();
            Menu("Contact Information");
            // The three edited values are stored next to the unchanged phones and email;
            // "Emergency Contact" is a heading, not a field.
            Assert.Equal(new[] { "Contact Information", "<3125550150>", "<3125550102>", "<3125550777>", "<john.doe@example.com>", "Emergency Contact", "<Jane Roe>", "<3125550888>", "[Save]" }, Shown());
        }

        // The names are required on the patient page, both phones on the contact page; nothing is
        // saved then.
        [Fact]
        public void SaveNeedsNamesAndPhones()
        {
            OpenProfile();
            Menu("Patient Information");
            // A single space fails like empty text, so blank names are refused.
            Field("First Name").Text = " ";
            Save("First name field is required");
            Field("First Name").Text = "John";
            Field("Last Name").Text = "";
            Save("Last name field is required");
            Driver.Back();
            Menu("Contact Information");
            Field("Cell Phone").Text = "";
            Save("Cell Phone field is required");
            Field("Cell Phone").Text = "3125550101";
            // A null Text gets the same message as an empty one.
            Field("Home Phone").Text = null;
            Save("Home Phone field is required");
            // None of the four attempts saved anything.
            Assert.DoesNotContain("Saved", Phone.Toasts);
        }

        // A profile the clinic doesn't let the patient edit: the pages say so, their fields are
        // disabled and they have no Save.
        [Fact]
        public void LockedProfileCannotBeEdited()
        {
            OpenProfile("asmith", "Welc0me!23");
            foreach (var page in new[] { "Patient Information", "Address Information", "Contact Information" })
            {
                Menu(page);
                // The page title, then the lock notice.
                Assert.Equal(new[] { page, "Your profile can not be edited" }, Shown().Take(2));
                Assert.DoesNotContain("[Save]", Shown());
                // The check is made on the fourth ancestor of each entry, not on the entry itself.
                Assert.All(Driver.Descendants(Phone.CurrentPage).OfType<Entry>(), e => Assert.False(((VisualElement)e.Parent.Parent.Parent.Parent).IsEnabled));
                Driver.Back();
            }
        }

        [Fact] // D18
        public void FavouritePharmaciesShowNamePhoneAndFax()
        {
            OpenProfile();
            Menu("Favorite Pharmacies");
            Assert.Equal(new[] { "CVS Pharmacy 3125551001 3125551002" }, Rows());
            // Single fails if a row has other than one button.
            Assert.Equal("Delete", Driver.Descendants(Driver.Cells()[0]).OfType<Button>().Single().Text);
        }

        [Fact] // D19, for a patient with no favourites yet
        public void PharmacyFoundByZipIsAddedToFavourites()
        {
            OpenProfile("bwhite", "Gr33n!Tea");
            Menu("Favorite Pharmacies");
            // This patient starts with an empty list.
            Assert.Empty(Driver.Cells());
            Driver.TapToolbar("ADD");
            Search("60618", 2);
            Assert.Equal(new[] { "Walgreens", "CVS Pharmacy" }, Rows());
            // Row 1, confirmed with "Yes", is the second search result.
            Pick(1, "Yes");
            Added();
            // A favourite row reads name, phone, then fax.
            Assert.Equal(new[] { "CVS Pharmacy 7735551031 7735551032" }, Rows());
            // Reopening checks that the addition persisted and was not just shown.
            Reopen();
            Menu("Favorite Pharmacies");
            Assert.Equal(new[] { "CVS Pharmacy 7735551031 7735551032" }, Rows());
        }

        // A zip code of four digits is not searched; a pharmacy is added only once confirmed, and
        // one that is already a favourite is refused.
        [Fact]
        public void AddingNeedsFullZipConfirmAndNewPharmacy()
        {
            OpenProfile();
            Menu("Favorite Pharmacies");
            Driver.TapToolbar("ADD");
            // Four digits bring no rows at all.
            Search("6061", 0);
            Search("60618", 2);
            Pick(0);
            Assert.Equal("Do you really want to Add this pharmacy", Phone.Dialogs.Last().Message);
            Assert.Equal("Select Pharmacy", Phone.CurrentPage.Title);
            // The only result for this zip is already a favourite, so confirming it ends in the
            // generic error toast.
            Search("60601", 1);
            Pick(0, "Yes");
            Assert.True(Phone.WaitUntil(() => Phone.Toasts.Contains("Something Went Wrong")), string.Join("; ", Phone.Toasts));
            Driver.Back();
            // The favourites are unchanged after leaving the picker.
            Assert.Equal(new[] { "CVS Pharmacy 3125551001 3125551002" }, Rows());
        }

        // D20: once the last favourite is deleted the page says so, until one is added again.
        [Fact]
        public void DeletedPharmacyLeavesFavourites()
        {
            OpenProfile();
            Menu("Favorite Pharmacies");
            // The answer must be set before the tap raises the confirmation.
            Phone.Answer("Yes");
            Driver.Tap(Driver.Descendants(Driver.Cells()[0]).OfType<Button>().Single());
            Assert.True(Phone.WaitUntil(() => Phone.Toasts.Contains("Pharmacy deleted successfully")), Phone.Describe());
            Phone.WaitIdle();
            // With no favourites, the notice is the only text line.
            Assert.Equal(new[] { "No more pharmacies left" }, Shown());
            Driver.TapToolbar("ADD");
            Search("60610", 1);
            Pick(0, "Yes");
            Added();
            Assert.Equal(new[] { "Mariano's Pharmacy 3125551021 3125551022" }, Rows());
            Assert.DoesNotContain("No more pharmacies left", Shown());
        }

        [Fact] // D21
        public void ChosenPhysicianIsSavedWithPatientInformation()
        {
            OpenProfile();
            Menu("Patient Information");
            Menu("Primary Care Physician");
            // All four physicians show before any search.
            Assert.Equal(new[] { "Raj Patel, MD", "Linh Nguyen, DO", "Sarah Cohen, MD", "Michael Brown, NP" }, Rows());
            Search("cohen", 1);
            Pick(0);
            // Skip(5) passes the lines above the physician row; the chosen physician's first and
            // last names fill it in.
            Assert.Equal(new[] { "Primary Care Physician", "Sarah", "Cohen", "[Save]" }, Shown().Skip(5));
            Save("Saved");
            Reopen();
            Menu("Patient Information");
            // After reopening, the stored physician still shows.
            Assert.Equal(new[] { "Primary Care Physician", "Sarah", "Cohen" }, Shown().Skip(5).Take(3));
        }
    }
}
