/*
 * Backs the three pages for adding a medication: drug search, dosage choice and the add form. Each
 * page gets its own instance through the constructor that matches it, and the chosen drug and
 * dosage are passed forward through the next page's constructor. drugSelectHandler stores the drug
 * and opens the dosage page. dosageSelectHandler stores the dosage's medication and opens the add
 * form, which saves through addMedication.
 */
using PatientPortalMobileApp.Droid.MedicationReference;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Views.Records.RecMedicationView;
using System;

namespace PatientPortalMobileApp.ViewModel.Records.RecMedicationViewModel
{
    class UpdateMedicationsModel : Common.BaseINotifyViewModel
    {
        SearchMedicationsView searchMedicationPage;
        SearchDosageView searchDosagePage;
        AddNewMedicationView addMedicationPage;
        drugProductNameModel drugProductNameModel;
        emrMedication selectedMedication;

        public UpdateMedicationsModel(SearchMedicationsView currentPage, string token) : base()
        {
            this.token = token ?? "";
            // A null page is replaced by a new one, and the other constructors apply the same
            // fallback.
            this.searchMedicationPage = currentPage  ?? new SearchMedicationsView(this.token);

        }
        public UpdateMedicationsModel(SearchDosageView currentPage, drugProductNameModel drugProductNameModel, string token)
        {
            this.token = token ?? "";
            this.drugProductNameModel = drugProductNameModel;
            this.searchDosagePage = currentPage ?? new SearchDosageView(drugProductNameModel, this.token);
        }
        public UpdateMedicationsModel(AddNewMedicationView currentPage, drugProductNameModel drugProductNameModel, emrMedication selectedMedication, string token)
        {
            this.token = token ?? "";
            this.selectedMedication = selectedMedication;
            this.drugProductNameModel = drugProductNameModel;
            this.addMedicationPage = currentPage ?? new AddNewMedicationView(this.selectedMedication, drugProductNameModel, this.token);

        }

        // Search medication by drugName
        internal drugProductNameModel[] searchMedicationsCategory(int firstItem, int limit, string searchKey, string token)
        {
            // A null or empty key returns null without calling the service, while whitespace is
            // sent as it is. Only the key and token reach the service; the paging arguments are
            // not passed on.
            if (searchKey == null || searchKey.Equals(""))
            {
                return null;
            }

            return ReferenceUtilities.LoadMedicationObject().searchMedicationCats(token, searchKey);
        }

        internal emrMedication[] retrieveMedicationsByCat(int firstItem, int limit, string searchKey, string token)
        {
            // Needs the drug chosen on the search page and returns null without it. Only the token
            // and the stored drug reach the service.
            if (drugProductNameModel == null)
            {
                return null;
            }

            return ReferenceUtilities.LoadMedicationObject().retrieveMedicationsByCat(token, drugProductNameModel);
        }

        //Add new medication
        public emrMedication addMedication(emrMedication medication, string token, drugProductNameModel drugProductNameModel)
        {
            // Returns what the service returns for the new medication. The stored fields are not
            // used here.
            return ReferenceUtilities.LoadMedicationObject().addMedication(token, drugProductNameModel, medication);
        }

        /// <summary>
        /// Stores the tapped drug and passes it to the new dosage page along with the token.
        /// </summary>
        internal void drugSelectHandler(drugProductNameModel e)
        {
            this.drugProductNameModel = e;
            NavigationUtil.NavigationPushAsync(new SearchDosageView(drugProductNameModel, token) { Title = "Select Dosage"});

        }

        internal void dosageSelectHandler(emrMedication obj)
        {
            selectedMedication = obj;
            NavigationUtil.NavigationPushAsync(new AddNewMedicationView(selectedMedication, drugProductNameModel, token) { Title = "Add New Medication" });
        }

    }
}
