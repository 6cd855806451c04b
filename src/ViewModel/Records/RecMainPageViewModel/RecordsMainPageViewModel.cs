/*
 * Drives the records menu. Each tile sends its label text through ClickedIcon, and
 * clickedCommandEvent pushes the matching records screen with the session token. On construction
 * it asks the health maintenance service for a count, and the callback puts that count on the
 * Health Maintenance tile through HealthMaintIconCount.
 */
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Views.Records.Allergies;
using PatientPortalMobileApp.Views.Records.ClinicalSummary;
using PatientPortalMobileApp.Views.Records.Labs;
using PatientPortalMobileApp.Views.Records.RecHealthMaintView;
using PatientPortalMobileApp.Views.Records.RecImmunizationsView;
using PatientPortalMobileApp.Views.Records.RecMedicationView;
using PatientPortalMobileApp.Views.Records.RecMainPage;
using PatientPortalMobileApp.CustomControls;
using System;
using PatientPortalMobileApp.Views.Records.Diagnoses;
using PatientPortalMobileApp.Views.Records.MedicalHistory;
using PatientPortalMobileApp.Views.Records.DataTracking;

namespace PatientPortalMobileApp.ViewModel.Records.RecMainPageViewModel
{
    public class RecordsMainPageViewModel : Common.BaseINotifyViewModel
    {
        RecordsMainPage currentPage;
        Common.TapCommandAction<object> clickedCommand;
        /// <summary>
        /// Tile badge counts. Only the health maintenance count is filled in by this class.
        /// </summary>
        int allergiesIconCount;
        int healthMaintCount;

        /// <summary>
        /// Created once in the constructor and read-only, so every tile shares this one command.
        /// </summary>
        public Common.TapCommandAction<object> ClickedIcon
        {
            get { return clickedCommand; }
        }

        public RecordsMainPageViewModel(string token, RecordsMainPage currentPage) : base()
        {
            // A null token becomes an empty string, and a null page is replaced by a new
            // RecordsMainPage built with that token.
            this.token = token ?? "";
            this.currentPage = currentPage ?? new RecordsMainPage(this.token);
            clickedCommand = new Common.TapCommandAction<object>(clickedCommandEvent);
            LoadAllNotifications();
        }
        /// <summary>
        /// The count arrives in a completed-event callback. An error, a null argument or a count of
        /// zero or less leaves the badge at its current value.
        /// </summary>
        public void LoadAllNotifications()
        {
            ReferenceUtilities.LoadHealthMaintUtilObject().CountHealthMaintList(token, (object s, PatientPortalMobileApp.Droid.HealthMaintReference.countHealthMaintListCompletedEventArgs e) =>
            {
                if(e !=null && e.Error == null && e.Result > 0)
                {
                    // Set through the property, so the page's Health Maintenance tile shows it.
                    HealthMaintIconCount = e.Result;
                }
            });
        }
        private void clickedCommandEvent(object obj)
        {
            // The parameter must be a string or null. Null becomes "" and, like any label that
            // matches no case, falls to default and opens nothing. Labels are matched exactly,
            // case included.
            String moveToScreen = (String)obj ?? "";
            switch (moveToScreen)
            {
                case "Allergies":
                    NavigationUtil.NavigationPushAsync(new AllergiesMainScreen(token) { Title = "Allergies" });
                    break;
                case "Medications":
                    NavigationUtil.NavigationPushAsync(new MedicationView(token));
                    break;
                case "Clinical Summaries":
                    NavigationUtil.NavigationPushAsync(new ClinicalSummaryMainScreen(token) { Title = "Clinical Summary" });
                    break;
                case "Health Maintenance":
                    NavigationUtil.NavigationPushAsync(new HealthMaintView(token) { Title = "Health Maintenance" });
                    break;
                case "Immunizations":
                    NavigationUtil.NavigationPushAsync(new ImmunizationsView(token) { Title = "Immunizations" });
                    break;
                case "Labs":
                    // Labs, Imaging and Procedures share one screen, told apart by the type
                    // string, which LabsViewModel compares in lower case.
                    NavigationUtil.NavigationPushAsync(new LabsMainScreen(token, "Lab") { Title = "Labs" });
                    break;
                case "Imaging":
                   NavigationUtil.NavigationPushAsync(new LabsMainScreen(token, "Imaging") { Title = "Imaging" });
                    break;
                case "Procedures":
                    NavigationUtil.NavigationPushAsync(new LabsMainScreen(token, "Procedure") { Title = "Procedures" });
                    break;
                case "Diagnoses":
                    NavigationUtil.NavigationPushAsync(new DiagnosesMainListPage(token) { Title = "Diagnoses" });
                    break;
                case "Medical History":
                    NavigationUtil.NavigationPushAsync(new MedicalHistoryMainListScreen(token) { Title = "Medical History" });
                    break;
                // This tile has no records screen; it shows the alert page with the coming-soon
                // image.
                case "Medical Survey":
                    NavigationUtil.NavigationPushAsync(new CustomAlertPage("Medical Survey", "commingSoon.png"));
                    break;
                case "Data Tracking":
                    NavigationUtil.NavigationPushAsync(new DataTrackingMainPage(token) { Title = "Data Tracking" });
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Tile count for allergies. Nothing in this class sets it, so it stays 0 unless it is set
        /// from outside.
        /// </summary>
        public int AllergiesIconCount
        {
            get
            {
                return allergiesIconCount;
            }
            set
            {
                SetProperty(ref allergiesIconCount, value, nameof(AllergiesIconCount));
            }
        }
        /// <summary>
        /// Set by LoadAllNotifications when the service reports a positive count.
        /// </summary>
        public int HealthMaintIconCount
        {
            get
            {
                return healthMaintCount;
            }
            set
            {
                SetProperty(ref healthMaintCount, value, nameof(HealthMaintIconCount));
            }
        }
    }
}
