/*
 * Drives the insurance edit screen for one insuranceData record. The constructor starts Init in
 * the background, which resolves the subscriber state name, asks the service whether editing is
 * allowed and, if it is, adds a submit toolbar item. Tapping State or insuranceId subscribes to a
 * selector view model's message and pushes that selector; the reply is written into the record and
 * the subscription is removed. Submitting validates the fields unless the subscriber is the
 * patient, then sends the update off the UI thread and pops the page when the reply has no error.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.Views.Insurance;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Droid.InsuranceReference;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace PatientPortalMobileApp.ViewModel.Insurance
{
    public class EditInsuranceViewModel : BaseINotifyViewModel
    {
        /// <summary>
        /// The two label flags are true when the matching date is unset; isEditability holds the
        /// service's answer from Init.
        /// </summary>
        bool isVisibleLabelActiveDate, isVisibleLabelExpirationDate, isEditability;
        insuranceData selectedInsuranceData;
        ReferencesUtilities.InsuranceUtil reference;
        EditInsuranceView editView;
        /// <summary>
        /// zipCodeRegex accepts five digits with an optional dash and four more digits, so "12345"
        /// and "12345-6789" pass while "1234" and "123456" fail.
        /// </summary>
        Regex zipCodeRegex, policyRegex;
        public TapCommandAction<string> TapSelectCommand { get; }

        public bool IsVisibleLabelActiveDate
        {
            get { return isVisibleLabelActiveDate; }
            set { isVisibleLabelActiveDate = value; OnPropertyChanged("IsVisibleLabelActiveDate"); }
        }
        public bool IsVisibleLabelExpirationDate
        {
            get { return isVisibleLabelExpirationDate; }
            set { isVisibleLabelExpirationDate = value; OnPropertyChanged("IsVisibleLabelExpirationDate"); }
        }
        public bool IsEditability
        {
            get { return isEditability; }
            // Raising IsEditableAndEnableToReact as well keeps bindings on the combined flag
            // current when editability changes.
            set { isEditability = value; RaisePropertyChanged("IsEditability"); RaisePropertyChanged("IsEditableAndEnableToReact"); }
        }
        public bool IsEditableAndEnableToReact
        {
            // Computed on each read, not stored: true only when editing is allowed and the view
            // model is accepting input.
            get { return isEditability && IsEnableToReact; }
        }
        public insuranceData SelectedInsuranceData
        {
            get { return selectedInsuranceData; }
            set { selectedInsuranceData = value; RaisePropertyChanged("SelectedInsuranceData"); }
        }

        public EditInsuranceViewModel(string token, EditInsuranceView editView, insuranceData selectedInsuranceData)
        {
            this.reference = ReferenceUtilities.LoadInsuranceUtillObject();
            IsBusy = true;
            this.token = token;
            this.editView = editView;
            this.SelectedInsuranceData = selectedInsuranceData;
            TapSelectCommand = new TapCommandAction<string>(TapSelectAction);
            zipCodeRegex = new Regex(@"^\d{5}(\-\d{4})?$");
            policyRegex = new Regex(@"^-*[0-9,\.]+$");
            // Init runs concurrently with the rest of this constructor, so SelectedInsuranceData
            // must already be set at this point.
            BackGroundThreadHandler.DoInBackGround(Init);
            // DateTime.MinValue marks a date the service left unset.
            if (SelectedInsuranceData.activeDate.Equals(DateTime.MinValue))
            {
                // Both branches come to the same thing: each label flag is true exactly when its
                // own date equals DateTime.MinValue, so an unset active date with a set expiration
                // date shows only the active-date label.
                IsVisibleLabelActiveDate = true;
                if (SelectedInsuranceData.expDate.Equals(DateTime.MinValue))
                {
                    IsVisibleLabelExpirationDate = true;
                }
                else
                {
                    IsVisibleLabelExpirationDate = false;
                }
            }
            else
            {
                IsVisibleLabelActiveDate = false;
                IsVisibleLabelExpirationDate = SelectedInsuranceData.expDate.Equals(DateTime.MinValue);
            }
        }

        private void TapSelectAction(object obj)
        {
            // The keys are command parameters from the view, and any other value does nothing. The
            // subscription is queued before the selector is pushed, so it is in place before the
            // user can submit there.
            switch (obj.ToString())
            {
                case "State":
                    Device.BeginInvokeOnMainThread(SubscribeToStatesSelectorVM);
                    NavigationUtil.NavigationPushAsync(new StateSelectorView(token));
                    break;
                case "insuranceId":
                    Device.BeginInvokeOnMainThread(SubscribeToInsSelectorVM);
                    NavigationUtil.NavigationPushAsync(new InsuranceCompanySelectorView(token));
                    break;
                default:
                    break;
            }
        }

        public void Init()
        {
            SelectedInsuranceData.SubscriberStateName = StateArray.GetNameOfAbbreviations(SelectedInsuranceData.subscriberState);
            // A blocking service call, which does not hold the UI because Init runs on a
            // background thread.
            IsEditability = reference.IsEditability(token);
            if (IsEditability)
            {
                // Toolbar items belong to the page, so the item is added on the main thread;
                // without edit rights no submit button appears.
                Device.BeginInvokeOnMainThread(() => { editView.ToolbarItems.Add(new ToolbarItem("submit", null, SaveSelectedAction, ToolbarItemOrder.Primary)); });
            }
            SelectedInsuranceData.SubscriberStateName = StateArray.GetNameOfAbbreviations(SelectedInsuranceData.subscriberState);
            // Releases the screen after Init's work, whether or not editing is allowed.
            UnLockUserInterAction();
        }

        async void SaveSelectedAction()
        {
            // Locks input for the save; each return path below unlocks it again.
            LockUserInterAction();
            if (this.SelectedInsuranceData == null)
            {
                DisplayAlertUtil.ShowShortToastAlert("Alert", "Insurance is required", "OK");
                UnLockUserInterAction();
                return;
            }
            else if (!"self".Equals(this.SelectedInsuranceData.subscriberRelationship?.ToLower()))
            {
                // Validation runs only when the relationship is not "self", compared
                // case-insensitively: "Self" skips it, while a null relationship gives null, fails
                // the comparison and is validated.
                if (!ValidateEditInsurance())
                {
                    UnLockUserInterAction();
                    return;
                }
            }
            // The update runs on a pool thread and is awaited, so the UI thread stays free while
            // the service responds.
            string response = await Task.Run(() => reference.updatePatientInsuranceData(token, selectedInsuranceData.type, selectedInsuranceData));
            UnLockUserInterAction();
            // A null response ends silently with no toast; otherwise the response text is shown,
            // and the page is popped first only when that text has no "error".
            if (response == null) return;
            if (!response.Contains("error"))
            {
                NavigationUtil.NavigationPopAsync();
            }
            DisplayAlertUtil.ShowShortToastAlert(response);
        }

        private void SubscribeToInsSelectorVM()
        {
            // The payload is the chosen company. After copying it, the handler unsubscribes on the
            // main thread, so later messages on this key no longer reach this view model until the
            // next tap subscribes again.
            MessagingCenter.Subscribe<InsuranceCompanySelectorViewModel, insuranceCompany>(this, "SelectedInsuranceCompany", (sender, company) =>
            {
                SelectedInsuranceData.InsuranceId = company;
                UnLockUserInterAction();
                Device.BeginInvokeOnMainThread(() => { UnSubscribeToInsSelectorVM(); });
            });
        }

        private void SubscribeToStatesSelectorVM()
        {
            MessagingCenter.Subscribe<StateSelectorViewModel>(this, "SelectedState", (sender) =>
            {
                // This message carries no payload, so the chosen state is read from the sender's
                // internal selectedState field, and both its abbreviation and its name are copied.
                var state = sender.selectedState;
                SelectedInsuranceData.SubscriberStateAbbreviation = state.Abbreviations;
                SelectedInsuranceData.SubscriberStateName = state.Name;
                UnLockUserInterAction();

                Device.BeginInvokeOnMainThread(() => { UnSubscribeToStateSelectorVM(); });
            });
        }

        private void UnSubscribeToStateSelectorVM()
        {
            MessagingCenter.Unsubscribe<StateSelectorViewModel>(this, "SelectedState");
        }

        private void UnSubscribeToInsSelectorVM()
        {
            MessagingCenter.Unsubscribe<InsuranceCompanySelectorViewModel, insuranceCompany>(this, "SelectedInsuranceCompany");
        }

        private bool ValidateEditInsurance()
        {
            try
            {
                string ErrMsg;
                // Checks run in order and the first failure sets the only message shown, so a
                // record missing both policy number and city reports just the policy number.
                if (string.IsNullOrWhiteSpace(SelectedInsuranceData.policyNumber))
                {
                    ErrMsg = "Policy number field is required";
                }
                else if (string.IsNullOrWhiteSpace(SelectedInsuranceData.subscriberRelationship))
                {
                    ErrMsg = "Relationship field is required";
                }
                else if (string.IsNullOrWhiteSpace(SelectedInsuranceData.subscriberLname))
                {
                    ErrMsg = "Last name field is required";
                }
                else if (string.IsNullOrWhiteSpace(SelectedInsuranceData.subscriberFname))
                {
                    ErrMsg = "First name field is required";
                }
                else if (string.IsNullOrWhiteSpace(SelectedInsuranceData.subscriberZipCode))
                {
                    ErrMsg = "ZipCode field is required";
                }
                else if (string.IsNullOrWhiteSpace(SelectedInsuranceData.subscriberStreet1))
                {
                    ErrMsg = "Street1 field is required";
                }
                else if (string.IsNullOrWhiteSpace(SelectedInsuranceData.subscriberCity))
                {
                    ErrMsg = "City field is required";
                }
                else if (SelectedInsuranceData.subscriberDOB.Equals(DateTime.MinValue))
                {
                    // DateTime.MinValue counts as an unset date of birth.
                    ErrMsg = "Date of birth field is required";
                }
                else if (DateTime.Compare(SelectedInsuranceData.expDate, SelectedInsuranceData.activeDate) < 0)
                {
                    // Together with the next check, this requires the expiration date to be
                    // strictly later than the active date, so equal dates also fail.
                    ErrMsg = "Expiration date is earlier than dctive date";
                }
                else if (DateTime.Compare(SelectedInsuranceData.expDate, SelectedInsuranceData.activeDate) == 0)
                {
                    ErrMsg = "Expiration date is equal active date";
                }
                else if (!zipCodeRegex.Match(SelectedInsuranceData.subscriberZipCode).Success)
                {
                    // The format is checked only after the zip code is known to be non-blank.
                    ErrMsg = "Wrong zipCode format";
                }
                else
                {
                    return true;
                }
                DisplayAlertUtil.ShowShortToastAlert(ErrMsg);
                return false;
            }
            catch (Exception er)
            {
                // Any exception is logged and counted as failed validation, with no toast shown.
                LoggerUtility.LogErrorMessage(er);
                return false;
            }
        }
    }
}
