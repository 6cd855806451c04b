/*
 * Code-behind for a page that fills in a medication record before it is saved. It takes an
 * emrMedication, a drugProductNameModel and a token, shows the medication name, and collects a
 * prescriber, a sig and a start date. The sig can be typed or chosen from a MedSig picker page.
 * SaveMed checks the two text fields, asks for confirmation, writes the values onto the medication
 * and runs SaveMedAsync in the background. SaveMedAsync calls the view model's addMedication and
 * then navigates and alerts on the main thread. IsBusy is the shared flag that blocks a second
 * save until one of these paths clears it.
 */
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.ComponentModel;
using PatientPortalMobileApp.Utilities.Interfaces;
using PatientPortalMobileApp.Utilities;
using PatientPortalMobileApp.Droid.MedicationReference;
using PatientPortalMobileApp.ViewModel.Records.RecMedicationViewModel;
using PatientPortalMobileApp.CustomControls;


namespace PatientPortalMobileApp.Views.Records.RecMedicationView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class AddNewMedicationView : ContentPage, INotifyPropertyChanged
    {
        #region Variables

        bool isBusy = false;
        /// <summary>
        /// SaveMed writes the user's values onto this object, and the same object is then passed to
        /// addMedication.
        /// </summary>
        emrMedication selectedMedication = null;
        /// <summary>
        /// Set once when the page is constructed; every later save sends this same token.
        /// </summary>
        string token;
        drugProductNameModel drugProductNameModel = null;
        string medName;

        /// <summary>
        /// Starts as the time the page is built. Writing these public fields directly skips the
        /// PropertyChanged notification that the matching properties raise.
        /// </summary>
        public DateTime dateStarted = DateTime.Now;
        public string prescribedBy = null;
        public string medSig = null;
        UpdateMedicationsModel viewModel;
        #endregion

        public AddNewMedicationView(emrMedication selectedMedication, drugProductNameModel drugProductNameModel, string token)
        {
            InitializeComponent();
            this.selectedMedication = selectedMedication;
            this.drugProductNameModel = drugProductNameModel;
            this.token = token;
            // selectedMedication must not be null here, because its medName is read at once. The
            // value goes through the property so the bound label is notified.
            MedName = selectedMedication.medName;
            // The view model gets the page itself along with the same model, medication and token
            // that the page keeps for its own save call.
            viewModel = new UpdateMedicationsModel(this, drugProductNameModel, selectedMedication, token);
            // The XAML binds to this page's own properties (MedName, DateStarted, PrescribedBy,
            // MedSig, IsBusy), not to viewModel.
            BindingContext = this;
        }

        #region Properties

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        /// <summary>
        /// These expose the named XAML controls, so focus can be moved to them and other code can
        /// reach them.
        /// </summary>
        public CustomEntry PrescribedByEntry => prescribedByXN;
        public Editor MedSigEntry => medSigXN;
        public DatePicker DatePicker => dateXN;

        public string MedName
        {
            get
            {
                return medName;
            }
            set
            {
                medName = value;
                OnPropertyChanged("MedName");
            }
        }

        public DateTime DateStarted
        {
            get
            {
                return dateStarted;
            }
            set
            {
                dateStarted = value;
                OnPropertyChanged("DateStarted");
            }
        }


        public string  PrescribedBy
        {
            get
            {
                return prescribedBy;
            }
            set
            {
                prescribedBy = value;
                OnPropertyChanged("PrescribedBy");
            }
        }


        public string MedSig
        {
            get
            {
                return medSig;
            }
            set
            {
                medSig = value;
                OnPropertyChanged("MedSig");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks that the prescriber and the sig are filled in, asks for confirmation
        /// and saves the medication with the chosen start date in the background.
        /// </summary>
        private async void SaveMed(object sender, EventArgs ee)
        {
            // A tap while a save is still running adds nothing.
            if (IsBusy)
                return;
            IsBusy = true;
            // The prescriber is read through the bound PrescribedBy property, but the sig is read
            // straight from medSigXN.Text. Input of only spaces, such as "  ", fails the check
            // just as empty input does.
            if (string.IsNullOrWhiteSpace(PrescribedBy))
            {
                PrescribedByEntry.Focus();
                // After a failed check, the reset is queued on the main thread so the user can
                // correct the field and tap save again.
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsBusy = false;
                });
            }
            else if (string.IsNullOrWhiteSpace(medSigXN.Text))
            {
                MedSigEntry.Focus();
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsBusy = false;
                });
            }
            else
            {
                bool answer = await DisplayAlertUtil.DisplayAlert("Confirm", "Do you really want to save this medication", "Yes", "No");
                if (answer)
                {
                    // The date is written together with its Specified flag. medSigXN.Text is used
                    // for the sig, so a value set by ChooseSig is included.
                    selectedMedication.dateStarted = DateStarted;
                    selectedMedication.dateStartedSpecified = true;
                    selectedMedication.extProviderName = PrescribedBy;
                    selectedMedication.medSig = medSigXN.Text;
                    // The save call blocks, so it runs off the UI thread; SaveMedAsync clears
                    // IsBusy once it is done.
                    BackGroundThreadHandler.DoInBackGround(SaveMedAsync);
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        IsBusy = false;
                    });
                }
            }
        }
        public void SaveMedAsync()
        {
            // This runs on a background thread. A null result is treated as a failed save.
            emrMedication result = viewModel.addMedication(selectedMedication, token, drugProductNameModel);
            Device.BeginInvokeOnMainThread(() =>
            {
                if (result != null)
                {
                    // Both branches call NavigationPopAsync three times, so navigation is the same
                    // after success and after failure. Only the alert text differs.
                    NavigationUtil.NavigationPopAsync(true);
                    NavigationUtil.NavigationPopAsync(true);
                    NavigationUtil.NavigationPopAsync(true);
                    DependencyService.Get<IMessage>().ShortAlert("Medication added successfully");
                }
                else
                {
                    NavigationUtil.NavigationPopAsync(true);
                    NavigationUtil.NavigationPopAsync(true);
                    NavigationUtil.NavigationPopAsync(true);
                    DependencyService.Get<IMessage>().ShortAlert("Error adding medication");
                }
            });
            // IsBusy is cleared in a separate main-thread post. It is queued after the navigation
            // post, so it runs after the pops have been started.
            Device.BeginInvokeOnMainThread(() =>
            {
                IsBusy = false;
            });
            return;
        }

        public async void ChooseSig(object sender, EventArgs e)
        {
            // A short shrink-and-restore pulse gives tap feedback. Both steps are awaited, so the
            // picker opens only after the animation ends.
            await sigStack.ScaleTo(0.98, 50, Easing.BounceOut);
            await sigStack.ScaleTo(1.00, 50, Easing.BounceIn);
            var sigPage = new MedSig();

            // Subscribe to the page's "ItemSelected" event.
            sigPage.ItemSelected += (s ,ev) =>
            {
                if (s != null)
                {

                    var sig = ((MedSig)s).SelectedMedSig;
                    if (sig != null)
                    {
                        // This sets the editor text directly rather than through the MedSig
                        // property.
                        medSigXN.Text = sig;
                    }
                }
            };

            // Push the item picker page onto the navigation stack.
            NavigationUtil.NavigationPushAsync(sigPage);
        }
        #endregion

        /// <summary>
        /// These handlers move focus into the two entries. Their parameter types decide which
        /// control events they can be attached to.
        /// </summary>
        void FocusPrescribedByEntry(Object s, PropertyChangedEventArgs e)
        {
            PrescribedByEntry.Focus();
        }
        void FocusMedSigEntry(Object s, EventArgs e)
        {
            MedSigEntry.Focus();
        }
    }
}
