/*
 * Supplies the health-maintenance list screen with its data by fetching the whole list for a token
 * from the health-maintenance service helper.
 */
using PatientPortalMobileApp.Droid.HealthMaintReference;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Views.Records.RecHealthMaintView;

namespace PatientPortalMobileApp.ViewModel.Records.RecHealthMaintViewModel
{
    public class HealthMaintViewModel : Common.BaseINotifyViewModel
    {
        HealthMaintView currentPage;

        public HealthMaintViewModel(string token, HealthMaintView currentPage)
        {
            // A null token is stored as an empty string, and a null page is replaced by a new
            // HealthMaintView built with that token.
            this.token = token == null ? "" : token;
            this.currentPage = currentPage == null ? new HealthMaintView(this.token) : currentPage;



        }//end of method HealthMaintViewModel

        public healthMaint[] LoadData(int firstItem, int maxResult, string searchKey, string token)
        {
            // The paging and search arguments are not passed on; the service gets only the token.
            return ReferenceUtilities.LoadHealthMaintUtilObject().RetreiveHealthMaintList(token);
        }//end of method LoadData
    }
}
