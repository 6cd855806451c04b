/*
 * Drives the records hub, the allergy list and the medication list through the Driver and Phone
 * helpers, then checks what the screen shows, which toasts and dialogs appeared, and what the
 * portal stored. Each test logs in and opens the Records tile, and optionally one of the hub's
 * slide tiles. It waits for the list to reach an exact row count before acting on cards. Replies
 * to confirmation dialogs are given with Phone.Answer before the tap that raises them. Stored data
 * is read straight from the allergy and medication endpoints with the app's own session token, so
 * the app's screen and the portal's state can be compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FormsHost;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.AllergiesReference;
using PatientPortalMobileApp.Droid.MedicationReference;
using PatientPortalMobileApp.Views.Records.Allergies;
using PatientPortalMobileApp.Views.Records.RecMainPage;
using PatientPortalMobileApp.Views.Records.RecMedicationView;
using Plugin.Connectivity;
using PortalService;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xunit;

namespace PatientPortalMobileApp.Tests
{
    // Jobs C1-C11 and C27: the records hub, allergies and medications, reached from the home
    // page's Records tile.
    public class AllergyMedicationTests
    {
        /// <summary>
        /// With a null tile the test stays on the hub page itself; the login must come first
        /// because the Records tile is on the home page.
        /// </summary>
        static void OpenRecords(string tile)
        {
            Driver.LogIn();
            Driver.OpenTile("Records");
            if (tile != null)
                Driver.OpenSlideTile(tile);
        }

        // The cards of the page's list, once it holds that many (it loads in the background).
        static List<Cell> Rows(int count)
        {
            // The count must match exactly: a list that settles at more or fewer rows times out
            // and fails, with the screen's description as the message.
            Assert.True(Phone.WaitUntil(() => Driver.Cells().Count == count), Phone.Describe());
            return Driver.Cells();
        }

        /// <summary>
        /// Only labels whose type is exactly Label count, so subclasses are skipped; blank texts
        /// are dropped and the rest are joined with " | ", e.g. "Penicillin | Hives | Rash | …".
        /// </summary>
        static string Texts(Element card) => string.Join(" | ", Driver.Descendants(card).OfType<Label>().Where(l => l.GetType() == typeof(Label)).Select(l => l.Text).Where(t => !string.IsNullOrWhiteSpace(t)));

        /// <summary>
        /// First throws when the card has no button with that text, so a missing button fails the
        /// test at once.
        /// </summary>
        static Button CardButton(Element card, string text) => Driver.Descendants(card).OfType<Button>().First(b => b.Text == text);

        // Types into the list's search bar and waits out the bar's one-second pause.
        static void Search(string text)
        {
            // The predicate accepts any list view, and the search bar is looked for inside that
            // list's header.
            Driver.Descendants((Element)Driver.Find<ListView>(l => true).Header).OfType<SearchBar>().First().Text = text;
            // Sleeping 1200 ms leaves a margin beyond the bar's pause before waiting for the page
            // to go idle.
            Thread.Sleep(1200);
            Phone.WaitIdle();
        }

        // Taps a row of the list of that many.
        static void Pick(int row, int count)
        {
            // Selecting the card's binding context is how a tap is made; Rows waits for the full
            // count first, so the index refers to a loaded row.
            Driver.Find<ListView>(l => true).SelectedItem = Rows(count)[row].BindingContext;
            Phone.WaitIdle();
        }

        /// <summary>
        /// On failure, every toast seen so far is listed, one per line.
        /// </summary>
        static void WaitForToast(string text) => Assert.True(Phone.WaitUntil(() => Phone.Toasts.Contains(text)), string.Join("\n", Phone.Toasts));

        /// <summary>
        /// Read from the app's shared view model, so it only holds a session after Driver.LogIn has
        /// run.
        /// </summary>
        static string Token => App.viewModelObj.token;

        /// <summary>
        /// Asks the portal for up to 50 medications from offset 0, filtered by a status such as
        /// "Active" or "Inactive".
        /// </summary>
        static emrMedication[] StoredMedications(string status) => new MedicationEndpoint().retrievePatientMedications(Token, 0, 50, status, "");

        [Fact] // C1, C2
        public void RecordsHubShowsThreeSlidesOfTilesAndTheHealthMaintenanceCount()
        {
            OpenRecords(null);
            Assert.IsType<RecordsMainPage>(Phone.CurrentPage);
            // Each slide becomes one string of its tile labels joined by commas, so both the order
            // of the slides and the order of the tiles within them are checked.
            var slides = Driver.Find<RadSlideView>(s => true).ItemsSource.Cast<HomePageSliderItem>()
                .Select(s => string.Join(",", s.SliderItem.sliderModel.Select(t => t.LabelText))).ToList();
            Assert.Equal(new[] { "Allergies,Medications,Clinical Summaries,Health Maintenance", "Immunizations,Labs,Imaging,Procedures", "Diagnoses,Medical History,Medical Survey,Data Tracking" }, slides);
            // jdoe is due for 3 health-maintenance items.
            var tile = Driver.Find<HomePageIcon>(t => t.CommandParameterIcon == "Health Maintenance");
            // The badge count loads after the page appears, so the test polls for a visible button
            // reading "3".
            Assert.True(Phone.WaitUntil(() => Driver.Descendants(tile).OfType<Button>().Any(b => b.IsVisible && b.Text == "3")), Phone.Describe());
        }

        [Fact] // C27
        public void MedicalSurveyTileOpensTheComingSoonPage()
        {
            OpenRecords("Medical Survey");
            var page = Assert.IsType<CustomAlertPage>(Phone.CurrentPage);
            Assert.Equal("Medical Survey", page.Title);
            // The casts require the page's content to be an Image backed by a file source; any
            // other content throws and fails the test.
            Assert.Equal("commingSoon.png", ((FileImageSource)((Image)page.Content).Source).File);
        }

        [Fact] // C3
        public void AllergiesListTheirReactionsAndSearch()
        {
            OpenRecords("Allergies");
            var rows = Rows(2);
            Assert.Equal("Penicillin | Hives | Rash | This allergy cannot be deleted, please contact your practice.", Texts(rows[0]));
            Assert.Equal("Peanuts | Asthma | Shock | Throat swelling | This allergy cannot be deleted, please contact your practice.", Texts(rows[1]));
            // Only an allergy updated within the hour can be deleted.
            Assert.False(CardButton(rows[0], "DELETE").IsVisible);
            // The search "pea" narrows the two allergies down to Peanuts alone.
            Search("pea");
            Assert.StartsWith("Peanuts", Texts(Rows(1)[0]));
        }

        [Fact] // C5, C4
        public void AddAnAllergyWithItsReactionsThenDeleteIt()
        {
            OpenRecords("Allergies");
            Rows(2);
            Driver.Tap("Add Allergy");
            Search("Shel");
            Pick(0, 1);
            // Reactions are chosen by tapping frames found by their ClassId, not by their visible
            // text.
            Driver.Tap(Driver.Find<Frame>(f => f.ClassId == "Hives"));
            Driver.Tap(Driver.Find<Frame>(f => f.ClassId == "skinrash"));
            Driver.Named<Entry>("otherSymptoms").Text = "Swollen lips";
            // This reply is queued for the confirmation that Save raises.
            Phone.Answer("Yes");
            Driver.Tap("Save");
            WaitForToast("Shellfish has been added");
            // The new allergy is expected as the third card, after the two seeded ones.
            var added = Rows(3)[2];
            Assert.Equal("Shellfish | Hives | Rash | Swollen lips", Texts(added));

            Phone.Answer("Yes");
            Driver.Tap(CardButton(added, "DELETE"));
            WaitForToast("Shellfish has been deleted");
            Rows(2);
            // Reading from the portal confirms the deletion reached the server, and that the
            // remaining allergies keep their order.
            Assert.Equal(new[] { "Penicillin", "Peanuts" }, new AllergiesEndpoint().loadPatientAllergies(Token, "", 0, 50).Select(a => a.reactantName));
        }

        [Fact] // the allergen search and the save's confirmation
        public void AllergenSearchNeedsFourLettersAndSavingNeedsAYes()
        {
            OpenRecords("Allergies");
            Rows(2);
            Driver.Tap("Add Allergy");
            Search("She");
            // Three letters must give no results; the check runs without waiting, right after the
            // search settles.
            Assert.Empty(Driver.Cells());
            Search("Shel");
            Pick(0, 1);
            // No reply has been queued here, so the confirmation is not accepted.
            Driver.Tap("Save");
            Assert.Equal("Do you really want to add this allergy", Phone.Dialogs.Last().Message);
            Assert.IsType<ReactionAllergyScreen>(Phone.CurrentPage);
            // The portal still holds two allergies, which shows that nothing was saved without a
            // yes.
            Assert.Equal(2, new AllergiesEndpoint().loadPatientAllergies(Token, "", 0, 50).Length);
        }

        [Fact] // C6
        public void MedicationsListActiveThenInactive()
        {
            OpenRecords("Medications");
            var rows = Rows(4);
            Assert.Equal("Lisinopril 10 mg tablet | Take 1 tablet by mouth once daily | Dr. Raj Patel | This medication cannot be deleted, please contact your practice.", Texts(rows[0]));
            // Visibility is checked on the button's parent, because that container is what gets
            // shown or hidden.
            Assert.True(((View)CardButton(rows[0], "Refill").Parent).IsVisible);
            Phone.Answer("Inactive");
            // The toolbar item has empty text; tapping it raises the status choice, and the queued
            // "Inactive" answers it.
            Driver.TapToolbar("");
            Assert.Equal("Inactive Medications", Phone.CurrentPage.Title);
            var inactive = Rows(1)[0];
            Assert.StartsWith("Amoxicillin 500 mg capsule | Take 1 capsule", Texts(inactive));
            Assert.False(((View)CardButton(inactive, "Refill").Parent).IsVisible);
        }

        [Fact] // C7
        public void RefillIsRequestedForAPrescribedMedication()
        {
            OpenRecords("Medications");
            Driver.Tap(CardButton(Rows(4)[0], "Refill"));
            WaitForToast("A refill of Lisinopril 10 mg tablet has been requested");
            // The first active medication, Lisinopril, now carries the refill status at the
            // portal.
            Assert.Equal("Refill requested", StoredMedications("Active")[0].orderStatus);
        }

        [Fact] // C8
        public void DeactivatingAMedicationOfTheOwnMovesItToInactive()
        {
            OpenRecords("Medications");
            Phone.Answer("Yes");
            Driver.Tap(CardButton(Rows(4)[2], "Deactivate"));
            WaitForToast("Ibuprofen 200 mg tablet has been deactivated");
            // The list drops from four rows to three, and none of them starts with Ibuprofen.
            Assert.DoesNotContain(Rows(3), r => Texts(r).StartsWith("Ibuprofen"));
            Assert.Contains(StoredMedications("Inactive"), m => m.medName == "Ibuprofen 200 mg tablet");
        }

        [Fact] // refill and deactivation the app refuses without asking the portal
        public void RefillNeedsAnEncounterAndDeactivationAMedicationOfTheOwn()
        {
            OpenRecords("Medications");
            var rows = Rows(4);
            // Row 2 has no encounter to refill from, so this tap yields only the refill refusal
            // toast, and no dialog.
            Driver.Tap(CardButton(rows[2], "Refill"));
            // These three replies answer the three deactivate dialogs in order: yes for row 0, yes
            // for row 3, and no for row 2.
            Phone.Answer("Yes", "Yes", "No");
            Driver.Tap(CardButton(rows[0], "Deactivate"));
            // Atorvastatin came from another record: no requester.
            Driver.Tap(CardButton(rows[3], "Deactivate"));
            Driver.Tap(CardButton(rows[2], "Deactivate"));
            // The test waits until all three dialogs and the three refusal toasts (one refill, two
            // deactivations) have appeared.
            Assert.True(Phone.WaitUntil(() => Phone.Dialogs.Count(d => d.Message == "Do you want to deactivate this medication") == 3 && Phone.Toasts.Count(t => t.StartsWith("This medication cannot")) == 3), Phone.Describe());
            Assert.Equal(new[] { "This medication cannot be refilled, please contact your practice.", "This medication cannot be deactivated, please contact your practice.", "This medication cannot be deactivated, please contact your practice." }, Phone.Toasts.Skip(Phone.Toasts.Count - 3));
            // Nothing changed: four rows on screen, four active at the portal, and no order status
            // on row 2.
            Assert.Equal(4, Rows(4).Count);
            Assert.Equal(4, StoredMedications("Active").Length);
            Assert.Null(StoredMedications("Active")[2].orderStatus);
        }

        [Fact] // G1: no reply, offline here
        public void DeactivatingOfflineShowsNoInternetAndKeepsTheRow()
        {
            OpenRecords("Medications");
            var rows = Rows(4);
            var list = Driver.Find<ListView>(l => true);
            // Connectivity is switched off before the confirmed tap, so the deactivation finds no
            // connection.
            CrossConnectivity.Current.IsConnected = false;
            Phone.Answer("Yes");
            Driver.Tap(CardButton(rows[2], "Deactivate"));
            Assert.True(Phone.WaitUntil(() => Phone.Describe().Contains("No Internet Access")), Phone.Describe());
            CrossConnectivity.Current.IsConnected = true;
            // The list's source, not just the visible cells, still holds all four medications.
            Assert.Equal(4, list.ItemsSource.Cast<object>().Count());
            Assert.DoesNotContain(null, Phone.Toasts);
        }

        [Fact] // C10, C11, C9
        public void AddAMedicationWithASigComposedInThePickerThenDeleteIt()
        {
            OpenRecords("Medications");
            Rows(4);
            Driver.Tap("Add Medication");
            Search("ator");
            Pick(0, 1);
            Assert.Equal("Select Dosage", Phone.CurrentPage.Title);
            // The dosage page lists two dosages; the second one is 40 mg.
            Pick(1, 2);
            Driver.Named<DatePicker>("dateXN").Date = new DateTime(2025, 2, 3);
            Driver.Named<Entry>("prescribedByXN").Text = "Dr. Sarah Cohen";
            // Tapping the sig stack opens the MedSig picker page, which the next line waits for.
            Driver.Tap(Driver.Named<StackLayout>("sigStack"));
            Assert.True(Phone.WaitUntil(() => Phone.CurrentPage is MedSig));
            Driver.Tap("2");
            Driver.Tap("8H");
            Driver.Named<Picker>("TimingPicker").SelectedItem = "after meals";
            Driver.Named<Picker>("DuartionPicker").SelectedItem = "for 1 Week";
            Driver.Tap("Done");
            // The choices 2, 8H, "after meals" and "for 1 Week" compose "Take 2 tablets every 8
            // hours after meals for 1 Week".
            Assert.Equal("Take 2 tablets every 8 hours after meals for 1 Week", Driver.Named<Editor>("medSigXN").Text);
            Phone.Answer("Yes");
            Driver.Tap("Save");
            WaitForToast("Medication added successfully");
            Assert.IsType<MedicationView>(Phone.CurrentPage);
            var added = Rows(5)[4];
            Assert.Equal("Atorvastatin 40 mg tablet | Take 2 tablets every 8 hours after meals for 1 Week | Dr. Sarah Cohen", Texts(added));
            // The chosen start date must be stored as the medication's dateStarted at the portal.
            Assert.Equal(new DateTime(2025, 2, 3), StoredMedications("Active").Single(m => m.medName == "Atorvastatin 40 mg tablet").dateStarted);

            Phone.Answer("Yes");
            Driver.Tap(CardButton(added, "Delete"));
            WaitForToast("Atorvastatin 40 mg tablet has been deleted");
            Rows(4);
            Assert.DoesNotContain(StoredMedications("Active"), m => m.medName == "Atorvastatin 40 mg tablet");
        }

        [Fact] // C10: Save tapped again while the portal is still saving adds nothing more
        public void SaveTappedTwiceAddsTheMedicationOnce()
        {
            OpenRecords("Medications");
            Rows(4);
            Driver.Tap("Add Medication");
            Search("ator");
            Pick(0, 1);
            Pick(1, 2);
            Driver.Named<Entry>("prescribedByXN").Text = "Dr. Sarah Cohen";
            Driver.Named<Editor>("medSigXN").Text = "Take 1 tablet by mouth once daily";
            Phone.Answer("Yes", "Yes");
            var save = Driver.Button("Save");
            // The portal is busy with the first save until the lock is let go.
            lock (PortalStore.Sync)
            {
                ((IButtonController)save).SendClicked();
                // Pumping between clicks lets the first click's work start before the second
                // arrives.
                Phone.Pump();
                ((IButtonController)save).SendClicked();
                Phone.Pump();
            }
            WaitForToast("Medication added successfully");
            Phone.WaitIdle();
            // Five active medications means the four seeded ones plus exactly one new one.
            Assert.Equal(5, StoredMedications("Active").Length);
        }

        [Fact] // the add form's checks: a prescriber, then a sig
        public void NewMedicationNeedsAPrescriberAndASig()
        {
            OpenRecords("Medications");
            Rows(4);
            Driver.Tap("Add Medication");
            Search("ibu");
            Pick(0, 1);
            Pick(0, 2);
            var focused = new List<string>();
            foreach (var input in new VisualElement[] { Driver.Named<Entry>("prescribedByXN"), Driver.Named<Editor>("medSigXN") })
                input.FocusChangeRequested += (s, e) => focused.Add(((VisualElement)s).StyleId);
            // The first Save, with no prescriber entered, should move focus to the prescriber
            // entry.
            Driver.Tap("Save");
            Driver.Named<Entry>("prescribedByXN").Text = "Dr. Raj Patel";
            // The second Save has a prescriber but no sig, so focus should move to the sig editor
            // next.
            Driver.Tap("Save");
            Assert.Equal(new[] { "prescribedByXN", "medSigXN" }, focused);
            // The save confirmation must never appear while a check fails.
            Assert.DoesNotContain(Phone.Dialogs, d => d.Message == "Do you really want to save this medication");
            Assert.IsType<AddNewMedicationView>(Phone.CurrentPage);
        }
    }
}
