/*
 * Backs the allergy screens: it fetches a patient's allergies or search results from the allergies
 * service object, opens the add and reaction screens, and deletes an allergy after the user
 * confirms. For a delete, the command handler stores the chosen allergy in selectedAllergy, locks
 * the interface and hands off to a background worker, which unlocks it when done.
 */
using System;
using System.Collections.Generic;
using PatientPortalMobileApp.Droid.AllergiesReference;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.Utilities.Interfaces;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Common;
using PatientPortalMobileApp.Views.Records.Allergies;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Records.AllergiesViewModel
{
    public partial class AllergiesMainScreenViewModel : BaseINotifyViewModel
    {
        AllergiesMainScreen currentPage;
        AddNewAllergyScreen addAllergyScreen;
        /// <summary>
        /// Passes the allergy chosen in DeleteAllergyMethod to DeleteAllergyAsync, which reads it
        /// later on a background thread.
        /// </summary>
        emrAllergy selectedAllergy;
        /// <summary>
        /// Holds the last page returned by LoadData.
        /// </summary>
        emrAllergy[] ListedAllergy;
        public Command DeleteAllergy { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<emrAllergy> ListItemsSource { get; set; }

        public AllergiesMainScreenViewModel(AllergiesMainScreen currentPage, string token)
        {
            this.currentPage = currentPage;
            this.token = token;
           // Only this constructor creates the delete command; an instance built for the add
           // screen leaves DeleteAllergy unset here.
           DeleteAllergy = new Command(DeleteAllergyMethod);


        }

        /// <summary>
        /// Used with the add screen: it keeps the token for service calls but creates no delete
        /// command.
        /// </summary>
        public AllergiesMainScreenViewModel(AddNewAllergyScreen currentPage, string token)
        {
            this.addAllergyScreen = currentPage;
            this.token = token;
            
        }

        /// <summary>
        /// Handler behind DeleteAllergy, where obj is the row's allergy. Nothing happens if the
        /// user answers No.
        /// </summary>
        async void DeleteAllergyMethod(object obj)
        {

            if (await DisplayAlertUtil.DisplayAlert("Confirm", "Do you really want to delete this allergy", "Yes", "No"))
            {

                // An argument that is not an emrAllergy becomes null here and is passed on to the
                // service like that.
                selectedAllergy = obj as emrAllergy;
                // The interface stays locked until DeleteAllergyAsync calls UnLockUserInterAction,
                // which it does whether or not a reply came back.
                LockUserInterAction();
                BackGroundThreadHandler.DoInBackGround(DeleteAllergyAsync);
            }
        }

        /// <summary>
        /// Runs on a background thread. The service's reply is shown as given, and the row is then
        /// removed from the list on the main thread; with no reply (offline or failed) both are
        /// skipped.
        /// </summary>
        void DeleteAllergyAsync()
        {
            string feedBack =   ReferenceUtilities.LoadAllergiesUtilObject().deleteAllergy(token, selectedAllergy);
            if (feedBack != null)
            {
                DependencyService.Get<IMessage>().LongAlert(feedBack);
                Device.BeginInvokeOnMainThread(() =>
                {
                    ListItemsSource?.Remove(selectedAllergy);
                });
            }
            UnLockUserInterAction();

        }

        internal emrAllergy[] LoadData(int first, int last, string search, string token)
        {

            // The service takes the token, then the search text, then first and last as the page
            // bounds. It uses the token argument, not the field.
            ListedAllergy = ReferenceUtilities.LoadAllergiesUtilObject().LoadPatientAllergies(token, search, first, last);
            return ListedAllergy;
        }

        internal emrAllergy[] searchAllergies(int first, int max, string search, string token)
        {
            // Unlike LoadData, first and max are not passed on, so the search gets only the token
            // and the search text.
            return ReferenceUtilities.LoadAllergiesUtilObject().searchAllergies(token, search);
        }

        internal void FabClicked(object obj)
        {
            // Opens the add screen with this view model's stored token.
            NavigationUtil.NavigationPushAsync(new AddNewAllergyScreen(token));
        }

        internal void HandleSelectionEvent(emrAllergy e)
        {
            // Tapping a row opens the reactions screen for that allergy.
            NavigationUtil.NavigationPushAsync(new ReactionAllergyScreen(token, e));
        }
    }
}
