/*
 * Wraps the patient-education endpoint. loadEducationList returns a searched, paged list, and
 * GetPatientEducation fetches one item's content as bytes by its education and drug ids. Both
 * check connectivity and return null after showing the BaseUtill dialogs when offline or on
 * failure.
 */
using System;
using PatientPortalMobileApp.Droid.EducationReference;
using Plugin.Connectivity;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class EducationUtil : BaseUtill
    {
        private EducationEndpoint eduRef;
        public EducationUtil()
        {
            eduRef = new EducationEndpoint();

        }
        public patientEducation[] loadEducationList(string token, string search, int first, int max)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return eduRef.loadEducationList(token, search, first, max);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        /// <summary>
        /// eduId and drugId are forwarded as strings without checks; this method accepts either
        /// being null or empty.
        /// </summary>
        public byte[] GetPatientEducation(string token, string eduId, string drugId)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return eduRef.getPatientEducation(token, eduId, drugId);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }
    }
}
