/*
 * Holds the patient's primary and secondary insurance records for the insurance main page. The
 * constructor marks the page busy and non-interactive and subscribes to the "loadInsuranceData"
 * message. Init fills both records from the service and re-enables the page. The edit command
 * pushes EditInsuranceView with the chosen record.
 */
using System;
using Common;
using PatientPortalMobileApp.Droid.InsuranceReference;
using PatientPortalMobileApp.Views.Insurance;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Utill.UtillClasses;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Insurance
{
    public class InsuranceMainPageViewModel : BaseINotifyViewModel
    {
        insuranceData primaryInsuranceData, secondaryInsuranceData;
        public ClickCommandAction<insuranceData> EditSelectedCommand { get; }

        public insuranceData SecondaryInsuranceData
        {
            get { return secondaryInsuranceData; }
            set { secondaryInsuranceData = value; RaisePropertyChanged("SecondaryInsuranceData"); }
        }
        public insuranceData PrimaryInsuranceData
        {
            get { return primaryInsuranceData; }
            set { primaryInsuranceData = value; RaisePropertyChanged("PrimaryInsuranceData"); }
        }

        public InsuranceMainPageViewModel(string token)
        {
            IsBusy = true;
            IsEnableToReact = false;
            this.token = token;
            // The command parameter is the record to edit.
            EditSelectedCommand = new ClickCommandAction<insuranceData>(EditSelectedAction, false);
            InitMessageSubscribe();
        }

        private void EditSelectedAction(insuranceData obj)
        {
            // A null parameter opens nothing.
            if (obj != null)
            {
                NavigationUtil.NavigationPushAsync(new EditInsuranceView(token, obj));
            }
        }

        public void Init()
        {
            // Two blocking service calls in sequence, one per coverage type, and the page stays
            // busy until both return.
            PrimaryInsuranceData = ReferenceUtilities.LoadInsuranceUtillObject().RetrievePatientInsuranceData(token, "primary");
            SecondaryInsuranceData = ReferenceUtilities.LoadInsuranceUtillObject().RetrievePatientInsuranceData(token, "secondary");
            // Reverses the busy, non-interactive state set in the constructor, and it does so only
            // after both properties are set.
            IsBusy = false;
            IsEnableToReact = true;
        }

        /// <summary>
        /// Re-enables the page when the edit view model sends "loadInsuranceData".
        /// ReleaseMessageSubscribe must be called to release this subscription.
        /// </summary>
        public void InitMessageSubscribe()
        {
            // The subscription is keyed on this instance, so each page view model holds its own
            // subscription.
            MessagingCenter.Instance.Subscribe<EditInsuranceViewModel>(this, "loadInsuranceData", (sender) =>
            {
                IsBusy = false;
                IsEnableToReact = true;
            });
        }
        internal void ReleaseMessageSubscribe()
        {
            MessagingCenter.Instance.Unsubscribe<EditInsuranceViewModel>(this, "loadInsuranceData");
        }
    }
}
