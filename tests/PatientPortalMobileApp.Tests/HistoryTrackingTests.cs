using System;
using System.Collections.Generic;
using System.Linq;
using FormsHost;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.FlowSheetReference;
using PatientPortalMobileApp.Views.Records.DataTracking;
using PortalService;
using Xamarin.Forms;
using Xunit;

namespace PatientPortalMobileApp.Tests
{
    // Jobs C25, C26, C28, C29: the medical-history questionnaire and data tracking, reached from
    // the home page's Records tile.
    public class HistoryTrackingTests
    {
        static void Open(string tile, string user = "jdoe", string password = "Passw0rd!")
        {
            Driver.LogIn(user, password);
            Driver.OpenTile("Records");
            Driver.OpenSlideTile(tile);
            Ready();
        }

        // Waits until the page's background work has unlocked it.
        static void Ready(Page page = null)
        {
            var viewModel = (Common.BaseINotifyViewModel)(page ?? Phone.CurrentPage).BindingContext;
            Assert.True(Phone.WaitUntil(() => viewModel.IsEnableToReact));
            Phone.WaitIdle();
        }

        // Taps the bar's SAVE (History) or the toolbar's Save (Data Tracking) and waits for the save.
        static void Save(string text)
        {
            var page = Phone.CurrentPage;
            if (text == "SAVE")
                Driver.Tap((View)Driver.Button(text).Parent);
            else
                Driver.TapToolbar(text);
            Ready(page);
        }

        static void AddVitals()
        {
            Driver.Tap("Add Vitals");
            Ready();
        }

        // The menu icon of the toolbar opens or shuts the bottom drawer.
        static void Menu()
        {
            ((IMenuItemController)Phone.CurrentPage.ToolbarItems[0]).Activate();
            Phone.WaitIdle();
        }

        static List<Button> AnswerButtons() =>
            Driver.Descendants(Phone.CurrentPage).OfType<Button>().Where(b => b.Text == "No" || b.Text == "N/A" || b.Text == "Yes").ToList();

        // The answers shown as chosen, question by question.
        static string[] Chosen() =>
            AnswerButtons().Where(b => b.BackgroundColor == (Color)Application.Current.Resources["DarkBlue"]).Select(b => b.Text).ToArray();

        // Picks a data-tracking category in the drawer's list.
        static void Pick(string category)
        {
            var list = Driver.Find<ListView>(l => true);
            Func<workFlowPatientCat> item = () => list.ItemsSource?.Cast<workFlowPatientCat>().FirstOrDefault(c => c.name == category);
            Assert.True(Phone.WaitUntil(() => item() != null));
            list.SelectedItem = item();
            Phone.WaitIdle();
            Ready();
        }

        static List<string> Texts(Page page = null) =>
            Driver.Descendants(page ?? Phone.CurrentPage).OfType<Label>().Where(l => !(l is FontAwesomeHomeLabel) && !string.IsNullOrEmpty(l.Text)).Select(l => l.Text).ToList();

        // Job C25: the first category's questions show with the patient's answers; a category
        // picked in the drawer replaces them and the drawer shuts.
        [Fact]
        public void HistoryShowsEachCategorysQuestionsAndAnswers()
        {
            Open("Medical History");
            Assert.Equal(new[] { "Family History", "Heart disease in parents or siblings?", "Diabetes in parents or siblings?", "Cancer in parents or siblings?" }, Texts());
            Assert.Equal(new[] { "Yes", "Yes", "No" }, Chosen());
            Menu();
            Driver.Tap("Social History");
            Assert.Equal(new[] { "Social History", "Do you smoke?", "Do you drink alcohol?", "Do you exercise regularly?" }, Texts());
            Assert.Equal(new[] { "No", "Yes" }, Chosen());
            Assert.False(Driver.Find<Telerik.XamarinForms.Primitives.RadSideDrawer>(d => true).IsOpen);
        }

        // Job C26: a changed answer is saved and shows again when the page is opened anew.
        [Fact]
        public void SavedHistoryAnswersShowAgainWhenReopened()
        {
            Open("Medical History");
            Driver.Tap(AnswerButtons()[7]);
            Assert.Equal(new[] { "Yes", "Yes", "N/A" }, Chosen());
            Save("SAVE");
            Assert.Equal("Answers saved successfully", Phone.Toasts.Last());
            Driver.Back();
            Driver.OpenSlideTile("Medical History");
            Assert.Equal(new[] { "Yes", "Yes", "N/A" }, Chosen());
        }

        // C26's failure: the service's "Error" (a patient without a questionnaire has no category
        // to save) toasts failure.
        [Fact]
        public void HistorySaveToastsFailureOnErrorReply()
        {
            Open("Medical History", "bwhite", "Gr33n!Tea");
            Assert.Empty(AnswerButtons());
            Save("SAVE");
            Assert.Equal("Something went wrong.\nPlease try again later", Phone.Toasts.Last());
        }

        // Job C28: the drawer lists the categories; a picked one shows its dated entries, oldest
        // first, and the drawer shuts.
        [Fact]
        public void DataTrackingShowsThePickedCategorysEntries()
        {
            Open("Data Tracking");
            Menu();
            Assert.Equal(new[] { "Vitals", "Blood Sugar" }, Driver.Find<ListView>(l => true).ItemsSource.Cast<workFlowPatientCat>().Select(c => c.name));
            Pick("Vitals");
            Assert.Equal(new[] { "Vitals", "11/05/2024", "Blood Pressure", "138/86", "Pulse", "76", "Weight (lb)", "201",
                "01/20/2025", "Blood Pressure", "130/82", "Pulse", "72" }, Texts());
        }

        // Job C29: a value typed and a choice picked for a date are saved as a new entry of the
        // category, shown at once and again when the page is opened anew.
        [Fact]
        public void RecordedValueShowsInTheCategory()
        {
            Open("Data Tracking");
            Menu();
            Pick("Blood Sugar");
            AddVitals();
            Driver.Find<DatePicker>(d => true).Date = new DateTime(2025, 3, 2);
            Driver.Find<Entry>(e => true).Text = "131";
            var timing = Driver.Find<Picker>(p => true);
            Assert.Equal(new[] { "Fasting", "Before meal", "After meal", "Bedtime" }, timing.Items);
            timing.SelectedItem = "After meal";
            Save("Save");
            Assert.Equal("Data Submitted", Phone.Toasts.Last());
            Assert.IsType<DataTrackingMainPage>(Phone.CurrentPage);
            var shown = Texts();
            Assert.Equal(new[] { "03/02/2025", "Glucose (mg/dL)", "131", "Timing", "After meal" }, shown.Skip(shown.Count - 5));
            Driver.Back();
            Driver.OpenSlideTile("Data Tracking");
            Menu();
            Pick("Blood Sugar");
            Assert.Equal(shown, Texts());
        }

        // C29's checks and replies: no category picked yet → "Category is required"; a restricted
        // field without choices gets an empty picker; a save the service fails (the session is
        // gone) shows the server error, toasts the failure and adds no entry.
        [Fact]
        public void AddValueNeedsCategoryAndReportsAFailedSave()
        {
            Open("Data Tracking", "asmith", "Welc0me!23");
            AddVitals();
            Assert.Equal("Category is required", Phone.Toasts.Last());
            Menu();
            Pick("Pain");
            var main = Phone.CurrentPage;
            var before = Texts();
            AddVitals();
            var pickers = Driver.Descendants(Phone.CurrentPage).OfType<Picker>().ToList();
            Assert.Equal(new[] { 4, 0 }, pickers.Select(p => p.Items.Count));
            PortalStore.Reset();
            Save("Save");
            Assert.Equal("Server Error", Phone.Dialogs.Last().Title);
            Assert.Equal("Error: failed to submit data", Phone.Toasts.Last());
            Assert.Equal(before, Texts(main));
        }
    }
}
