/*
 * Wraps the allergy web-service endpoint so that each call checks network connectivity first and
 * turns failures into UI dialogs instead of exceptions. Every method takes the same path. When
 * offline it calls CloseAppDialog and returns null; when the call throws it calls ShowDialog and
 * returns null; otherwise it passes back the endpoint's own result. Callers therefore see null for
 * offline, error and null server answers alike. One endpoint instance is created per utility
 * object and reused for all calls.
 */
using PatientPortalMobileApp.Droid.AllergiesReference;
using System;
using Plugin.Connectivity;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class AllergiesUtill : BaseUtill
    {

        private AllergiesEndpoint allergRef;
        public AllergiesUtill()
        {
            allergRef = new AllergiesEndpoint();
        }

        /// <summary>
        /// first and max are passed to loadPatientAllergies unchanged, so any paging is left to the
        /// endpoint.
        /// </summary>
        public emrAllergy[] LoadPatientAllergies(string token, string search, int first, int max)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return allergRef.loadPatientAllergies(token, search, first, max);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        public emrAllergy addAllergy(string token, emrAllergy emrAllergy)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return allergRef.addAllergy(token, emrAllergy);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        public string deleteAllergy(string token, emrAllergy emrAllergy)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return allergRef.deleteAllergy(token, emrAllergy);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        public emrAllergy[] searchAllergies(string token, string search)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                // Only queries of four or more characters reach the server. "pen" returns null
                // with no call, while "peni" is searched; null or empty also returns null without
                // a call.
                if (!string.IsNullOrEmpty(search) && search.Length > 3)
                {
                    return allergRef.searchAllergies(token, search);
                }
                return null;
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }
    }
}
