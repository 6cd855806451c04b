/*
 * Backs the insurance company picker. LoadData pages the service's company list filtered by search
 * text, and InsuranceCompanySelectHandler records the tapped company. The submit command passes
 * that company back by message.
 */
using Common;
using PatientPortalMobileApp.Droid.InsuranceReference;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Utill.UtillClasses;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Insurance
{
    public class InsuranceCompanySelectorViewModel : BaseINotifyViewModel
    {
        insuranceCompany selectedInsuranceCompany;
        public ClickCommandAction SubmitSelectedCommand { get; }

        public InsuranceCompanySelectorViewModel(string token)
        {
            this.token = token;
            this.SubmitSelectedCommand = new ClickCommandAction((obj) =>
            {
                // Submitting before any company is tapped only shows an alert and keeps the picker
                // open.
                if (this.selectedInsuranceCompany == null)
                {
                    DisplayAlertUtil.ShowShortToastAlert("Alert", "Insurance Company is required", "OK");
                }
                else
                {
                    // Sends the company under "SelectedInsuranceCompany", the key
                    // EditInsuranceViewModel subscribes to before pushing this picker, then pops
                    // back to it.
                    MessagingCenter.Instance.Send(this, "SelectedInsuranceCompany", this.selectedInsuranceCompany);
                    NavigationUtil.NavigationPopAsync();
                }
            }, false);
        }

        public insuranceCompany[] LoadData(int firstItem, int maxResult, string searchKey, string token)
        {
            // The service takes the search text before the paging values.
            return ReferenceUtilities.LoadInsuranceUtillObject().RetrieveInsuranceCompanyList(token, searchKey, firstItem, maxResult);
        }

        public void InsuranceCompanySelectHandler(insuranceCompany obj)
        {
            selectedInsuranceCompany = obj;
        }
    }
}
