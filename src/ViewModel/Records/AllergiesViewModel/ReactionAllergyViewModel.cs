/*
 * Handles the allergy reaction screen: once the user confirms, it copies the screen's reaction
 * checkboxes and other-symptoms text onto the chosen allergy and sends it to the allergy service
 * on a background thread. After the reply it pops two pages on the main thread and shows a toast
 * naming the added reactant or reporting an error. LoadData serves paged allergy search results
 * for the same service.
 */
using System;
using Common;
using PatientPortalMobileApp.Droid.AllergiesReference;
using PatientPortalMobileApp.Utilities.Interfaces;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.Views.Records.Allergies;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Records.AllergiesViewModel
{
    public partial class ReactionAllergyViewModel:BaseINotifyViewModel
    {
        ReactionAllergyScreen reactionAllergyScreen;
        INavigation Navigation;
        emrAllergy Selected;
        /// <summary>
        /// Backing fields for the bindable reaction flags; the save path reads the screen's
        /// checkboxes, not these.
        /// </summary>
        bool rash, shock, nausea, asthma, anemia, hives;
        public Command ButtonClicked { get; set; }

        /// <summary>
        /// Every getter here except Shock also raises its change notification when read.
        /// </summary>
        public bool Rash { get { OnPropertyChanged("Rash"); return rash; } set { rash = value; OnPropertyChanged("Rash"); } }
        public bool Shock { get { return shock; } set { shock = value; OnPropertyChanged("Shock"); } }
        public bool Nausea { get { OnPropertyChanged("Nausea"); return nausea; } set { nausea = value; OnPropertyChanged("Nausea"); } }
        public bool Asthma { get { OnPropertyChanged("Asthma"); return asthma; } set { asthma = value; OnPropertyChanged("Asthma"); } }
        public bool Anemia { get { OnPropertyChanged("Anemia"); return anemia; } set { anemia = value; OnPropertyChanged("Anemia"); } }
        public bool Hives { get { OnPropertyChanged("Hives"); return hives; } set { hives = value; OnPropertyChanged("Hives"); } }

        public ReactionAllergyViewModel(INavigation navigation,emrAllergy selected,string token, ReactionAllergyScreen reactionAllergyScreen)
        {
            this.reactionAllergyScreen = reactionAllergyScreen;
            Navigation = navigation;
            Selected = selected;
            this.token = token;
            ButtonClicked = new Command(AddAllergyMethod);
        }


        /// <summary>
        /// The search text and paging values are passed on to the allergy service unchanged.
        /// </summary>
        internal emrAllergy[] LoadData(int first, int last, string search, string token)
        {
            return ReferenceUtilities.LoadAllergiesUtilObject().LoadPatientAllergies(token, search, first, last);
        }

        async void AddAllergyMethod(object obj)
        {
            var confirmationResult = await DisplayAlertUtil.DisplayAlert("Confirm", "Do you really want to add this allergy", "Yes", "No");

            if (confirmationResult)
            {
                // Interaction is locked before the background work starts.
                LockUserInterAction();
                BackGroundThreadHandler.DoInBackGround(AddAllergyAsync);
            }
        }

        public void AddAllergyAsync() {
            // IsChecked is read through Value, so each checkbox must hold true or false when this
            // runs.
            Selected.rash = reactionAllergyScreen.MyRash.IsChecked.Value;
            Selected.asthma = reactionAllergyScreen.MyAsthma.IsChecked.Value;
            Selected.nausea = reactionAllergyScreen.MyNausea.IsChecked.Value;
            Selected.hives = reactionAllergyScreen.MyHives.IsChecked.Value;
            Selected.anemia = reactionAllergyScreen.MyAnemia.IsChecked.Value;
            Selected.shock = reactionAllergyScreen.MyShock.IsChecked.Value;
            // Missing text is sent as an empty string rather than null.
            Selected.otherSymptom = reactionAllergyScreen.MyOtherSymptoms.Text??"";

            emrAllergy result = ReferenceUtilities.LoadAllergiesUtilObject().addAllergy(token,Selected);

            Device.BeginInvokeOnMainThread(() =>
                {
                    if (result != null)
                    {
                        // Both outcomes pop two pages, leaving the reaction screen and the page
                        // below it; only the toast differs.
                        NavigationUtil.NavigationPopAsync(true);
                        NavigationUtil.NavigationPopAsync(true);
                        DependencyService.Get<IMessage>().ShortAlert(result.reactantName + " has been added");
                    }
                    else
                    {
                        NavigationUtil.NavigationPopAsync(true);
                        NavigationUtil.NavigationPopAsync(true);
                        DependencyService.Get<IMessage>().ShortAlert("Internal server error");
                    }
                });


            // Called straight after queuing the main-thread block, so interaction may be unlocked
            // before the pops and toast run.
            UnLockUserInterAction();
        }
    }
}
