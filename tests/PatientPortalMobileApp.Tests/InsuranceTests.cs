/*
 * Checks the insurance page and its edit form by driving the views through Driver and reading what
 * the page shows. Each test starts with OpenInsurance, whose login relaunches the phone and resets
 * the portal to its seed, so a test may save changes without touching the others. Edit opens a
 * card's form, Row and Field find its parts, and Search and Pick drive the company and state
 * selector pages. Save taps submit and waits for a toast, and Reopen goes home and back in to show
 * what the portal now holds.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using FormsHost;
using PatientPortalMobileApp.Views.Insurance;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xunit;

namespace PatientPortalMobileApp.Tests
{
    // Jobs D9-D13: the insurance page, reached from the home page's Insurance tile, its edit form
    // and the form's company, state and date pickers.
    public class InsuranceTests
    {
        // What the page shows, without the icons' glyph lines.
        static string Screen() => Regex.Replace(Phone.Describe(), "\n  [\uE000-\uF8FF]", "");

        // The insurance page once it shows that text and its edit buttons can be tapped.
        static string Shows(string text)
        {
            // The wait needs the right page, the text, and every button enabled. On timeout the
            // assert message is the page's description.
            Assert.True(Phone.WaitUntil(() => Phone.CurrentPage is InsuranceMainPage && Phone.Describe().Contains(text)
                && Driver.Descendants(Phone.CurrentPage).OfType<Button>().All(b => b.IsEnabled)), Phone.Describe());
            // Returns the glyph-free screen text, read only after the wait has passed.
            return Screen();
        }

        /// <summary>
        /// Returns only once the primary card's "Policy #" row is shown, so the data has loaded.
        /// </summary>
        static void OpenInsurance(string user = "jdoe", string password = "Passw0rd!")
        {
            Driver.LogIn(user, password);
            Driver.OpenTile("Insurance");
            Shows("Policy #");
        }

        // Back home and in again: the page shows what the portal now holds.
        static string Reopen()
        {
            // Back is sent only once the main page is on top, so a form still open after a save
            // does not take it.
            Assert.True(Phone.WaitUntil(() => Phone.CurrentPage is InsuranceMainPage), Phone.Describe());
            Driver.Back();
            Driver.OpenTile("Insurance");
            return Shows("Policy #");
        }

        // The edit button of the card (0 primary, 1 secondary); the form once it has loaded.
        static void Edit(int card)
        {
            // Buttons are counted in tree order, so card 0 and card 1 are the first two buttons on
            // the page. The form counts as loaded once its activity indicator stops.
            Driver.Tap(Driver.Descendants(Phone.CurrentPage).OfType<Button>().ElementAt(card));
            Assert.True(Phone.WaitUntil(() => Phone.CurrentPage is EditInsuranceView && !Driver.Find<ActivityIndicator>(a => true).IsRunning), Phone.Describe());
        }

        // The form's row that shows that text.
        static View Row(string shown) => Driver.Descendants(Phone.CurrentPage).OfType<View>()
            .Last(v => v.GestureRecognizers.Count > 0 && Driver.Descendants(v).OfType<Label>().Any(l => l.Text == shown));

        /// <summary>
        /// Finds an entry by the text it holds now. Keep the entry in a variable before changing
        /// its text, as relationship does below.
        /// </summary>
        static Entry Field(string text) => Driver.Find<Entry>(e => e.Text == text);

        static void Search(string text)
        {
            // The search bar sits under the list's Header, which is cast to Element, so the header
            // must be a view.
            Driver.Descendants((Element)Driver.Find<ListView>(l => true).Header).OfType<SearchBar>().First().Text = text;
            Phone.WaitIdle();
        }

        static void Pick(string text)
        {
            // Waits until every cell shows the text, which means the search has filtered the list.
            // Then it selects the first cell's item and submits.
            Assert.True(Phone.WaitUntil(() => Driver.Cells().Count > 0 && Driver.Cells().All(c => Driver.Descendants(c).OfType<Label>().Any(l => l.Text == text))), Phone.Describe());
            Driver.Find<ListView>(l => true).SelectedItem = Driver.Cells()[0].BindingContext;
            Driver.TapToolbar("submit");
        }

        static void Save(string toast)
        {
            Driver.TapToolbar("submit");
            // Matches the toast anywhere in the list, not only the newest one, so each check in a
            // test needs its own toast text.
            Assert.True(Phone.WaitUntil(() => Phone.Toasts.Contains(toast)), string.Join("; ", Phone.Toasts));
        }

        [Fact] // D9
        public void InsurancePageShowsPrimaryAndSecondary()
        {
            OpenInsurance();
            var screen = Screen();
            // Screen text puts each label, then its value, on its own line indented by two spaces.
            Assert.Contains("Primary Insurance\n  Plan Name\n  PPO Gold\n  Insurance Name\n  Blue Cross Blue Shield of Illinois\n  Group #\n  GRP10045\n  Subscriber Relationship\n  Self\n  Policy #\n  XOF123456789", screen);
            Assert.Contains("Secondary Insurance\n  Plan Name\n  Choice POS II\n  Insurance Name\n  Aetna\n  Group #\n  AET77810\n  Subscriber Relationship\n  Spouse\n  Policy #\n  W220915573", screen);
        }

        [Fact] // D10
        public void EditedInsuranceIsSavedAndShown()
        {
            OpenInsurance();
            Edit(1);
            Assert.Equal("Secondary Insurance", Phone.CurrentPage.Title);
            // The fields are found by their seed values.
            Field("Choice POS II").Text = "Open Access";
            Field("AET77810").Text = "AET99";
            Save("Secondary insurance updated");
            Assert.Contains("Secondary Insurance\n  Plan Name\n  Open Access\n  Insurance Name\n  Aetna\n  Group #\n  AET99", Reopen());
        }

        [Fact] // D11
        public void InsuranceCompanyIsPickedFromTheList()
        {
            OpenInsurance();
            Edit(1);
            // Row takes the last matching view in tree order, so it picks the innermost tappable
            // view around the label.
            Driver.Tap(Row("Aetna"));
            Assert.IsType<InsuranceCompanySelectorView>(Phone.CurrentPage);
            Search("cig");
            Pick("Cigna");
            Assert.IsType<EditInsuranceView>(Phone.CurrentPage);
            Assert.Contains("Insurance Name\n  Cigna", Screen());
            Save("Secondary insurance updated");
            Assert.Contains("Insurance Name\n  Cigna", Reopen());
        }

        [Fact] // D12
        public void SubscriberStateIsPickedFromTheList()
        {
            OpenInsurance();
            Edit(1);
            Driver.Tap(Row("Illinois"));
            Assert.IsType<StateSelectorView>(Phone.CurrentPage);
            Search("tex");
            Pick("Texas");
            Assert.Contains("State\n  Texas", Screen());
            Save("Secondary insurance updated");
            Reopen();
            Edit(1);
            Assert.Contains("State\n  Texas", Screen());
        }

        [Fact] // D13: a tap on a date row opens its hidden picker, as the phone's date dialog
        public void ActiveAndExpirationDatesAreSet()
        {
            OpenInsurance();
            Edit(0);
            // Each tuple is the row's shown date, the picker's x:Name, and the date to set.
            foreach (var (row, name, date) in new[] { ("01/01/2024", "activeDate", new DateTime(2024, 3, 1)), ("12/31/2025", "expirationDate", new DateTime(2026, 2, 28)) })
            {
                var picker = Driver.Named<DatePicker>(name);
                // When the row's tap asks to focus the hidden picker, this handler sets the date
                // and grants the focus.
                picker.FocusChangeRequested += (s, e) => { picker.Date = date; e.Result = true; };
                Driver.Tap(Row(row));
            }
            // The form shows dates as MM/dd/yyyy.
            Assert.Contains("Active Date\n  03/01/2024\n  Expiration Date\n  02/28/2026", Screen());
            Save("Primary insurance updated");
            Reopen();
            Edit(0);
            Assert.Contains("Active Date\n  03/01/2024\n  Expiration Date\n  02/28/2026", Screen());
        }

        [Fact] // G9: a patient with no insurance on file sees empty cards, and their edit buttons do nothing
        public void NoInsuranceOnFileShowsEmptyCards()
        {
            OpenInsurance("bwhite", "Gr33n!Tea");
            // "ary Insurance" matches both the Primary and the Secondary heading.
            Assert.DoesNotContain("ary Insurance", Screen());
            // The last button is the secondary card's edit button. Tapping it must leave the page
            // as it is and raise no dialog.
            Driver.Tap(Driver.Descendants(Phone.CurrentPage).OfType<Button>().Last());
            Assert.IsType<InsuranceMainPage>(Phone.CurrentPage);
            Assert.Empty(Phone.Dialogs);
        }

        [Fact] // Not editable: no submit and a disabled form; an unset date stays unset (G4, G5)
        public void ReadOnlyInsuranceCannotBeSaved()
        {
            OpenInsurance("asmith", "Welc0me!23");
            Edit(1);
            Assert.Empty(Phone.CurrentPage.ToolbarItems);
            Assert.False(((VisualElement)Field("Open Access Plus").Parent).IsEnabled);
            // An unset date shows DateTime.MinValue, formatted, followed by "Not set".
            Assert.Contains("Expiration Date\n  01/01/0001\n  Not set", Screen());
            Assert.Equal(DateTime.MinValue, Driver.Named<DatePicker>("expirationDate").Date);
        }

        [Fact] // A subscriber other than self must fill the form; self is saved as it is
        public void SubscriberChecksApplyUnlessSelf()
        {
            OpenInsurance();
            Edit(1);
            var relationship = Field("Spouse");
            // Each check is hit in turn, and the field is restored before the next so that only
            // one check fails at a time.
            relationship.Text = "";
            Save("Relationship field is required");
            relationship.Text = "Spouse";
            var birth = Driver.Find<DatePicker>(d => d.Date == new DateTime(1982, 2, 23));
            birth.Date = DateTime.MinValue;
            Save("Date of birth field is required");
            birth.Date = new DateTime(1982, 2, 23);
            // The seeded secondary active date is 07/01/2023, so June 1 is earlier and July 1 is
            // equal.
            Driver.Named<DatePicker>("expirationDate").Date = new DateTime(2023, 6, 1);
            Save("Expiration date is earlier than dctive date");
            Driver.Named<DatePicker>("expirationDate").Date = new DateTime(2023, 7, 1);
            Save("Expiration date is equal active date");
            Driver.Named<DatePicker>("expirationDate").Date = new DateTime(2026, 6, 30);
            // A four-digit zip is rejected for the spouse subscriber.
            Field("60610").Text = "6061";
            Save("Wrong zipCode format");
            Assert.IsType<EditInsuranceView>(Phone.CurrentPage);

            Driver.Back();
            Shows("Aetna");
            Edit(0);
            // For the primary card, whose subscriber is Self, a blank zip still saves.
            Field("60610").Text = "";
            Save("Primary insurance updated");
            Shows("PPO Gold");

            // Offline, a save gives way to the "No Internet Access" page.
            Edit(0);
            // Goes offline only after the form has loaded, so the submit itself finds no
            // connection.
            CrossConnectivity.Current.IsConnected = false;
            Driver.TapToolbar("submit");
            Assert.True(Phone.WaitUntil(() => Phone.Describe().Contains("No Internet Access")), Phone.Describe());
            // Reconnects so the rest of the test runs online. Launch sets the connection again for
            // the next test.
            CrossConnectivity.Current.IsConnected = true;
        }

        [Fact] // The pickers want a choice; a one-letter company search asks nothing; states page without repeats
        public void PickersNeedAChoice()
        {
            OpenInsurance();
            Edit(1);
            Driver.Tap(Row("Aetna"));
            // A one-letter search lists nothing.
            Search("c");
            Assert.True(Phone.WaitUntil(() => Phone.Describe().Contains("No Records Found")), Phone.Describe());
            // Submitting with no company selected is refused.
            Driver.TapToolbar("submit");
            Assert.Equal("Insurance Company is required", Phone.Toasts.Last());
            Driver.Back();

            Driver.Tap(Row("Illinois"));
            // The state list first shows 40 cells.
            Assert.True(Phone.WaitUntil(() => Driver.Cells().Count == 40), Phone.Describe());
            var list = (IListViewController)Driver.Find<ListView>(l => true);
            // The last cell appearing asks for the next page: 40 plus 11 gives 51.
            list.SendCellAppearing(Driver.Cells().Last());
            Phone.WaitIdle();
            // A second appearing after all states are in adds nothing, so the count stays at 51
            // with no repeats.
            list.SendCellAppearing(Driver.Cells().Last());
            Phone.WaitIdle();
            Assert.Equal(51, Driver.Cells().Select(c => ((StaticClasses.US_State)c.BindingContext).Name).Distinct().Count());
            Assert.Equal(51, Driver.Cells().Count);
            // Submitting with no state selected is refused.
            Driver.TapToolbar("submit");
            Assert.Equal("State is required", Phone.Toasts.Last());
        }
    }
}
