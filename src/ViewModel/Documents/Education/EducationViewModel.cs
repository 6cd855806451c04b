/*
 * Backs the education screens through the education service object. The constructor taking a page
 * is for listing, and the one taking a patientEducation is for viewing one item. LoadData pages
 * the education list by search text, and LoadAllBytes fetches the selected item's content by its
 * id and drug id.
 */
using Common;
using PatientPortalMobileApp.Droid.EducationReference;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Xamarin.Forms;
using PatientPortalMobileApp.CustomControls;

namespace PatientPortalMobileApp.ViewModel.Documents.Education
{
    public class EducationViewModel : BaseINotifyViewModel
    {
        ContentPage currentPage;
        ReferencesUtilities.EducationUtil reference;
        patientEducation selectedEducation;

        public EducationViewModel(string token, ContentPage currentPage)
        {
            this.currentPage = currentPage;
            this.token = token;
            this.reference = ReferenceUtilities.loadEducationUtilObject();
        }

        public EducationViewModel(string token, patientEducation pe)
        {
            this.token = token;
            this.selectedEducation = pe;
            this.reference = ReferenceUtilities.loadEducationUtilObject();
        }

        public byte[] LoadAllBytes(string token)
        {
            // Needs the patientEducation constructor, because selectedEducation is otherwise null
            // and reading its id throws.
            byte[] source = reference.GetPatientEducation(token, selectedEducation.id.ToString(), selectedEducation.drugId.ToString());
            if (source != null)
            {
                return source;
            }
            return null;
        }

        internal patientEducation[] LoadData(int first, int last, string search, string token)
        {
            // The service takes the search text before the paging values, unlike this method's
            // parameter order.
            return reference.loadEducationList(token, search, first, last);
        }
    }
}
