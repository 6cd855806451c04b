/*
 * Loads the signed-in patient's profile in the background, binds it to the profile view, and
 * drives the edit, pharmacy and physician pages pushed from it. Each change follows one pattern: a
 * command or confirmation stores its target in a field such as selectedPharmacy, sets IsBusy, and
 * hands a worker method to BackGroundThreadHandler. That worker calls the profile service through
 * reference with token and pushes its results back to the UI through
 * Device.BeginInvokeOnMainThread. The patient, its pharmacy list and the editable flag are shared
 * state, read by the pushed pages through this view model, so most actions require SelectedPatient
 * to be loaded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using PatientPortalMobileApp.Droid.AllergiesReference;
using PatientPortalMobileApp.Droid.ProReference;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.Views.Profile;
using Xamarin.Forms;
using System.Threading;

namespace PatientPortalMobileApp.ViewModel.Profile
{
    public partial class ProfilePageViewModel : BaseINotifyViewModel
    {
        string noPharmText;
        bool isEditable;
        patient selectedPatient;
        patientPharmacy selectedPharmacy;
        string age;
        View contentView;
        /// <summary>
        /// Edit-page templates used by position: index 0 for patient information (which must be a
        /// ProfInfoTemplate), 1 for address and 2 for contact information.
        /// </summary>
        ControlTemplate[] tempsArray;
        ReferencesUtilities.ProfileUtill reference;
        // Shown on the edit pages, whose fields are then disabled and Save hidden.
        string labelText = "Your profile can not be edited";
        public Command DeletePharmacy { get; }
        public Command PatientInformationPage { get; }
        public Command AddressInformationPage { get; }
        public Command ContactInformationPage { get; }
        public Command AddPharmacy { get; }
        public Command AddNewPharmacy { get; }

        public string NoPharmText { get => noPharmText; set { noPharmText = value; RaisePropertyChanged("NoPharmText"); } }

        public bool IsEditable { get => isEditable;
            set
            {
                isEditable = value;
                OnPropertyChanged("IsEditable");
            }
        }

        public patient SelectedPatient
        {
            get => selectedPatient;
            set
            {
                selectedPatient = value;
                RaisePropertyChanged("SelectedPatient");

            }
        }

        internal patientPharmacy[] LoadPharmaciesData()
        {
            return selectedPatient.patientPharmacyList;
        }

        internal async void HandlePharmacySelected(patientPharmacy obj)
        {
            // Called from the pharmacy picker; the pharmacy is only stored and sent after the user
            // answers Yes.
            var confirmationResult = await DisplayAlertUtil.DisplayAlert("Confirm", "Do you really want to Add this pharmacy", "Yes", "No");

            if (confirmationResult)
            {
                selectedPharmacy = obj;

                IsBusy = true;
                BackGroundThreadHandler.DoInBackGround(AddPharmacyAsync);
            }
        }

        public string Age
        {
            get => age;
            set
            {
                age = value;
                RaisePropertyChanged("Age");
            }
        }


        /// <summary>
        /// The constructor must assign reference before calling Init, because the background load
        /// started there goes through reference straight away.
        /// </summary>
        public ProfilePageViewModel(string token,ControlTemplate[] temps,View content)
        {
            contentView = content;
            this.token = token;
            tempsArray = temps;
            DeletePharmacy = new Command(DeletePharmacyMethod);
            PatientInformationPage = new Command(NavigateToPatientInfo);
            AddressInformationPage = new Command(NavigateToAddressInformationPage);
            ContactInformationPage = new Command(NavigateToContactInformationPage);
            AddPharmacy = new Command(NavigateToAddPharmacy);
            AddNewPharmacy = new Command(NavigateToAddNewPharmacy);
            reference = ReferenceUtilities.ProfileUtilObject();
            Init();
        }

        void Init()
        {
            IsBusy = true;
        	BackGroundThreadHandler.DoInBackGround(LoadPatientDataAsync);
        }

        /// <summary>
        /// Bound to the DeletePharmacy command; the command parameter is the pharmacy row, and a
        /// parameter that is not a patientPharmacy leaves selectedPharmacy null.
        /// </summary>
        async void DeletePharmacyMethod(object obj)
        {
            var confirmationResult = await DisplayAlertUtil.DisplayAlert("Confirm", "Do you really want to delete this pharmacy", "Yes", "No");

            if (confirmationResult)
            {
                selectedPharmacy = obj as patientPharmacy;

                IsBusy = true;
                BackGroundThreadHandler.DoInBackGround(DeletePharmacyAsync);
            }
        }

        /// <summary>
        /// Runs on a background thread; the pharmacy added to the list is the one the service
        /// returns, not the one the user picked.
        /// </summary>
        void AddPharmacyAsync()
        {
            patientPharmacy pharmacy = reference.AddPharmacy(token, selectedPharmacy);

            // Copies the current array into a new list, treating a missing array as empty, and
            // assigns the list on the main thread so bound views see a new value.
            List<patientPharmacy> list = new List<patientPharmacy>(selectedPatient.patientPharmacyList ?? new patientPharmacy[0]);

            if (pharmacy != null)
            {
                list.Add(pharmacy);
                Device.BeginInvokeOnMainThread(() => { selectedPatient.PatientPharmacyList = list; DisplayPharmacyListCountLabel(); });
                // On success the picker page is popped so the user lands back on the profile.
                NavigationUtil.NavigationPopAsync(true);
                DisplayAlertUtil.ShowShortToastAlert("Pharmacy added");
            }
            else
            {
                DisplayAlertUtil.ShowShortToastAlert("Something Went Wrong");

            }

            Device.BeginInvokeOnMainThread(() => IsBusy = false);

        }

        /// <summary>
        /// Runs on a background thread; any non-null reply from the service counts as success.
        /// </summary>
        void DeletePharmacyAsync()
        {
            string result = reference.DeletePharmacy(token, selectedPharmacy);

            // Blocks this worker thread for three seconds before any result is shown.
            Thread.Sleep(3000);

            if (result != null)
            {
                DisplayAlertUtil.ShowShortToastAlert("Pharmacy deleted successfully");
                Device.BeginInvokeOnMainThread(() =>
               {
                   List<patientPharmacy> list = new List<patientPharmacy>(selectedPatient.patientPharmacyList);
                   // Remove drops the first item equal to selectedPharmacy and leaves the list
                   // unchanged when none matches.
                   list.Remove(selectedPharmacy);
                   selectedPatient.PatientPharmacyList = list;

                   DisplayPharmacyListCountLabel(); 

               });
            }else{
                DisplayAlertUtil.ShowShortToastAlert("Error deleting pharmacy");
            }

			Device.BeginInvokeOnMainThread(() => IsBusy = false);

        }

        /// <summary>
        /// An empty list shows the message; a null list or any pharmacies at all clear it, so a
        /// patient whose list was never set shows nothing.
        /// </summary>
        void DisplayPharmacyListCountLabel()
        {
            List<patientPharmacy> pharmacies = selectedPatient.PatientPharmacyList;
            if (pharmacies != null && pharmacies.Count == 0)
            {
                NoPharmText = "No more pharmacies left";
            }
            else
            {
                NoPharmText = null;
            }
        }

        /// <summary>
        /// If the service returns null, only IsBusy is set back to false.
        /// </summary>
        void LoadPatientDataAsync()
        {
            // The patient is assigned from the background thread; only the follow-up UI work is
            // marshalled to the main thread.
            SelectedPatient = LoadData(token);
            if (SelectedPatient != null)
            {
                // The editable flag is fetched here, before the main-thread block, so the service
                // call stays off the UI thread.
                bool editable = reference.IsEditable(token);
                Device.BeginInvokeOnMainThread(() =>
               {
                   // When editing is not allowed, labelText is put on the patient so the pages
                   // can show it.
                   IsEditable = editable;
                   if (!IsEditable)
                   {
                       SelectedPatient.IsEditableLabel = labelText;
                   }
                   else
                   {
                       SelectedPatient.IsEditableLabel = null;
                   }
                   // Age in whole years: one less while this year's birthday is still ahead. The
                   // TryParse calls parse the year back to the same value.
                   var currentYear = DateTime.Now.Year;
                   int.TryParse(DateTime.Now.Year.ToString(), out currentYear);
                   var birthYear = SelectedPatient.dob.Year;
                   int.TryParse(SelectedPatient.dob.Year.ToString(), out birthYear);
                   // Example: a patient born in June whose birth year is 24 years before the
                   // current year, with today in March, gives calc 24; the birthday this year is
                   // still ahead, so calc drops to 23 and Age reads "23 Y".
                   var calc = currentYear - birthYear;
                   if (DateTime.Now < SelectedPatient.dob.AddYears(calc)) calc--;
                   Age = calc.ToString() + " Y";

                   // The edit pages bind to the patient itself, so their Save and physician
                   // commands are attached to it rather than to this view model.
                   SelectedPatient.SaveCommand = new Command(SavePatientInfo);

                   SelectedPatient.Physician = new Command(NavigateToPhysPage);
                   // Binding the content view to the patient makes its fields read the patient
                   // object directly.
                   contentView.BindingContext = SelectedPatient;

                   IsBusy = false;

               });

            }
            else
            {
                Device.BeginInvokeOnMainThread(() => IsBusy = false);
            }
        }

        /// <summary>
        /// The command parameter names the section being saved; PatientInfo requires first and last
        /// name, ContactInfo requires cell and home phone, and AddressInfo has no required fields.
        /// </summary>
        public void SavePatientInfo(object obj)
        {
            Device.BeginInvokeOnMainThread(() => IsBusy = true);

            if (obj is string)
            {
                var section = obj as string;
               
                if (section.EqualsIgnoreCase("PatientInfo"))
                {
                    if (String.IsNullOrWhiteSpace(SelectedPatient.fname))
                    {
                        // Each failed check shows a toast, clears IsBusy and returns, so nothing
                        // is sent to the service.
                        DisplayAlertUtil.ShowShortToastAlert("First name field is required");
                        Device.BeginInvokeOnMainThread(() => IsBusy = false);
                        return;
                    }
                    if (String.IsNullOrWhiteSpace(SelectedPatient.lname))
                    {
                        DisplayAlertUtil.ShowShortToastAlert("Last name field is required");
                        Device.BeginInvokeOnMainThread(() => IsBusy = false);
                        return;
                    }

                }
                else if (section.EqualsIgnoreCase("ContactInfo"))
                {

                    if (String.IsNullOrWhiteSpace(SelectedPatient.cellPhone))
                    {
                        DisplayAlertUtil.ShowShortToastAlert("Cell Phone field is required");
                        Device.BeginInvokeOnMainThread(() => IsBusy = false);
                        return;
                    }
                    if (String.IsNullOrWhiteSpace(SelectedPatient.homePhone))
                    {
                        DisplayAlertUtil.ShowShortToastAlert("Home Phone field is required");
                        Device.BeginInvokeOnMainThread(() => IsBusy = false);
                        return;
                    }
                }
                else if (section.EqualsIgnoreCase("AddressInfo"))
                {

                }

                IsBusy = true;
				BackGroundThreadHandler.DoInBackGround(SaveAsync);
            }
        }

        /// <summary>
        /// Success is only the exact, case-sensitive reply "Done"; any other reply, including null,
        /// shows the failure toast.
        /// </summary>
        void SaveAsync()
        {
            var reply = reference.SavePatient(token, SelectedPatient);

            if ("Done".Equals(reply))
            {
                DisplayAlertUtil.ShowShortToastAlert("Saved");
            }
            else
            {
                DisplayAlertUtil.ShowShortToastAlert("Something Went Wrong");
            }
            Device.BeginInvokeOnMainThread(() => IsBusy = false);
        }

        patient LoadData(string token)
        {
            return reference.retrievePatient(token);

        }

        /// <summary>
        /// Clears IsBusy before navigating; without a loaded patient nothing is pushed.
        /// </summary>
        void NavigateToPatientInfo()
        {
            Device.BeginInvokeOnMainThread(() => IsBusy = false);
            if (SelectedPatient != null)
            {
                // The SSN focus handlers on the patient are wired into the template before the
                // page is built from it.
                ProfInfoTemplate temp = tempsArray[0] as ProfInfoTemplate;
                temp.SSNEntryFocusedAction = SelectedPatient.SSNEntryFocusedEvent;
                temp.SSNEntryUnFocusedAction = SelectedPatient.SSNEntryUnFocusedEvent;
                NavigationUtil.NavigationPushAsync(new PatientInformation(token, this, tempsArray[0]));
            }
        }

        void NavigateToAddressInformationPage()
        {
            Device.BeginInvokeOnMainThread(() => IsBusy = false);
            if (SelectedPatient != null)
            {
                NavigationUtil.NavigationPushAsync(new AddressInformation(token, this, tempsArray[1]));
            }
        }

        void NavigateToContactInformationPage()
        {
            Device.BeginInvokeOnMainThread(() => IsBusy = false);
            if (SelectedPatient != null)
            {
                NavigationUtil.NavigationPushAsync(new ContactInformation(token, this, tempsArray[2]));
            }
        }

        public void NavigateToPhysPage(object sender)
        {
            NavigationUtil.NavigationPushAsync(new PhysPage(token, this));
        }

        /// <summary>
        /// Sets the no-pharmacy message before the picker opens so it reflects the current list.
        /// </summary>
        void NavigateToAddPharmacy()
        {
            if (SelectedPatient != null)
            {
                DisplayPharmacyListCountLabel();

                NavigationUtil.NavigationPushAsync(new FavoritePharmacy(token, this));
            }
        }

        void NavigateToAddNewPharmacy()
        {
            if (SelectedPatient != null)
            {
                NavigationUtil.NavigationPushAsync(new AddNewPharmacy(token, this));
            }
        }

        /// <summary>
        /// Passes the paging values through in the order the service call takes them.
        /// </summary>
        internal referring[] LoadReferringPhysicianList(int first, int last, string search, string token)
        {
            return reference.CompleteReferringDoctor(token, search, first, last);
        }

        /// <summary>
        /// The search is by zip code only; first and last pick the page out of its result.
        /// </summary>
        internal patientPharmacy[] LoadPharmacyByZipCode(int first, int last, string search, string token)
        {
            // Skip uses first as an offset and Take uses last as a count: first 20 and last 10
            // return items 20 to 29. A null search result stays null.
            return reference.SearchPharmacyListByZipCode(token, search)?.Skip(first).Take(last).ToArray();
        }

        /// <summary>
        /// The chosen physician is set on the default case, when there is one, and on the patient
        /// before the picker page is popped.
        /// </summary>
        internal void HandleReferringPhysicianSelectionEvent(referring obj)
        {
            if (SelectedPatient.defaultCase != null)
            {
                SelectedPatient.defaultCase.primaryCareId = obj;
            }
            SelectedPatient.PrimaryCareId = obj;
            NavigationUtil.NavigationPopAsync(true);
        }
    }
}
