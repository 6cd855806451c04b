/*
 * Lists the patient's medications for one status and runs refill, deactivate and delete on a
 * chosen row. Each action stores the row in selectedMed, locks the UI and hands the service call
 * to a background method, which shows the service's reply and unlocks. Deactivate and delete also
 * remove the row from ListItemsSource on the main thread. Each background method reads selectedMed
 * as its command left it, which is the only state shared between them. The add button opens the
 * drug search page.
 */
using PatientPortalMobileApp.Views.Records.RecMedicationView;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Droid.MedicationReference;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.Utilities.Interfaces;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.CustomControls;

namespace PatientPortalMobileApp.ViewModel.Records.RecMedicationViewModel
{
    public class MedicationViewModel : Common.BaseINotifyViewModel
    {
        /// <summary>
        /// Set by UpdateVisibility, and raises no change notification.
        /// </summary>
        bool isVisible;
        internal string status;
        MedicationView currentPage;
        emrMedication selectedMed;
        public Common.ClickCommandAction FabClickedCommand { get; set; }
        public Command Refill { get; set; }
        public Command Deactivate { get; set; }
        public Command Delete { get; set; }
        /// <summary>
        /// Rows shown by the list. It is not created here, so it must be set from outside before
        /// deactivate can remove a row.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<emrMedication> ListItemsSource { get; set; }

        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                isVisible = value;
            }
        }

        public MedicationViewModel(MedicationView currentPage, String status, string token) : base()
        {
            this.token = token ?? "";
            // A null status falls back to "Active", and UpdateVisibility must run after this
            // because it reads status.
            this.status = status ?? "Active";
            UpdateVisibility();
            this.currentPage = currentPage;
            FabClickedCommand = new Common.ClickCommandAction(FabClickedMethod, false);
            Refill = new Command(RefillMedication);
            Deactivate = new Command(DeactivateMedication);
            Delete = new Command(DeleteMedication);
        }


        /// <summary>
        /// Exact, case-sensitive check: "Active" gives true, while "active" or "Inactive" give
        /// false.
        /// </summary>
        public void UpdateVisibility() {
            if (status.Equals("Active"))
            {
                IsVisible = true;
                return;
            }
            IsVisible = false;
        }

        /// <summary>
        /// Fetches one page: passes the stored status together with the caller's offset, limit,
        /// search text and token.
        /// </summary>
        public emrMedication[] loadData(int firstItem, int limit, string searchKey, string token)
        {    
            return ReferenceUtilities.LoadMedicationObject().retrievePatientMedications(firstItem, limit, status, searchKey, token);
        }

        private void RefillMedication(object obj)
        {
            // Ignores a parameter that is not an emrMedication. A medication without an encounter
            // id gets an error toast and no service call, and in that case the UI is not locked.
            selectedMed = obj as emrMedication;
            if(selectedMed != null)
            {

                if (selectedMed.emrEncounterIdXml == null) {
                    DisplayAlertUtil.ShowShortToastAlert("Error", "This medication cannot be refilled, please contact your practice.", "Ok");
                    return;
                }
                LockUserInterAction();
                BackGroundThreadHandler.DoInBackGround(RefillMedicationAsync);
            }
        }

        private void RefillMedicationAsync()
        {
            // The service's reply text is shown as a long alert whatever it says, and the list is
            // left unchanged.
            var result = ReferenceUtilities.LoadMedicationObject().refillMedication(token, selectedMed);
            DependencyService.Get<IMessage>().LongAlert(result);
            UnLockUserInterAction();
        }

        async void DeactivateMedication(object obj)
        {

            // Asks first. Answering "No" ends here without touching selectedMed.
            var response = await DisplayAlertUtil.DisplayAlert("Warning", "Do you want to deactivate this medication", "Yes", "No");

            if (response)
            {
                selectedMed = obj as emrMedication;
                if (selectedMed != null)
                {
                    LockUserInterAction();
                    BackGroundThreadHandler.DoInBackGround(DeactivateMedicationAsync);
                }
            }
        }

        private void DeactivateMedicationAsync()
        {
            // Only entries recorded by the patient (case-insensitive) with ext set can be
            // deactivated. All others (a missing requester too) get an error and stay in the list.
            if (string.Equals(selectedMed.requesterType, "patient", StringComparison.InvariantCultureIgnoreCase)  && selectedMed.ext) {
                var result = ReferenceUtilities.LoadMedicationObject().deactivateMedication(token, selectedMed);
                // No reply (offline or failed): nothing is shown and the row stays.
                if (result != null)
                {
                    DependencyService.Get<IMessage>().LongAlert(result);
                    // Removal is posted to the main thread because the collection feeds the bound
                    // list view.
                    Device.BeginInvokeOnMainThread(() => ListItemsSource.Remove(selectedMed));
                }
            }
            else
            {
                 DisplayAlertUtil.ShowShortToastAlert("Error", "This medication cannot be deactivated, please contact your practice.", "Ok");
            }
            // Runs on every path, including the error toast.
            UnLockUserInterAction();
        }

        async void DeleteMedication(object obj)
        {

            var response = await DisplayAlertUtil.DisplayAlert("Warning", "Do you want to delete this medication", "Yes", "No");

            if (response)
            {
                selectedMed = obj as emrMedication;
                // Any row the user confirms is sent to the service. No requester check applies to
                // delete.
                LockUserInterAction();
                BackGroundThreadHandler.DoInBackGround(DeleteMedicationAsync);

            }
        }

        public void DeleteMedicationAsync()
        {
            var result = ReferenceUtilities.LoadMedicationObject().deleteMedication(token, selectedMed);
            // No reply (offline or failed): nothing is shown and the row stays.
            if (result != null)
            {
                DependencyService.Get<IMessage>().LongAlert(result);
                Device.BeginInvokeOnMainThread(() => ListItemsSource?.Remove(selectedMed));
            }
            UnLockUserInterAction();
        }

        /// <summary>
        /// Opens the drug search page with the session token; the parameter is ignored.
        /// </summary>
        private void FabClickedMethod(object obj)
        {
            NavigationUtil.NavigationPushAsync(new SearchMedicationsView(this.token) {Title = "Search Drug" });
        }
    }

}
