/*
 * Lists a patient's diagnoses, filtered by the status given at construction and paged through the
 * diagnoses service object, and fetches the list of available statuses.
 */
using PatientPortalMobileApp.Droid.DiagnosesReference;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Common;

namespace PatientPortalMobileApp.ViewModel.Records.DiagnosesViewModel
{
    public partial class DiagnosesMainListViewModel : BaseINotifyViewModel
    {
        string status;
        ReferencesUtilities.DiagnosesUtill reference;

        public DiagnosesMainListViewModel(string token,string status)
        {
            this.status = status;
            this.token = token;
            reference = ReferenceUtilities.LoadDiagnosesUtillObject();
        }

        /// <summary>
        /// searchKey is ignored. The token argument is sent here, while LoadStatusList uses the
        /// stored token.
        /// </summary>
        public emrProblem[] LoadData(int firstItem, int maxResult, string searchKey, string token)
        {
            return reference.RetrieveProblemsByStatus(token, status, firstItem, maxResult);
        }

        public string[] LoadStatusList()
        {
            return reference.RetrieveStatusList(token);

        }
    }
}
