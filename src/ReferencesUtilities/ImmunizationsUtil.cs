/*
 * Wraps the immunizations endpoint for a paged, searchable list and a PDF export. Each method is
 * guarded by the BaseUtill connectivity check and error dialogs and returns null when offline or
 * on failure.
 */
using System;
using PatientPortalMobileApp.Droid.ImmunizationsReference;
using Plugin.Connectivity;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class ImmunizationsUtil : BaseUtill
    {
        private ImmunizationsEndpoint immunizationsRef;
        public ImmunizationsUtil()
        {
            immunizationsRef = new ImmunizationsEndpoint();
        }

        /// <summary>
        /// Unlike most methods in these utilities, this one takes token last; the arguments are
        /// forwarded in the same order to retrieveImmunizations.
        /// </summary>
        public emrInjection[] retrievePatientImmunizations(int firstItem,int limit, string searchKey, string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return immunizationsRef.retrieveImmunizations(firstItem,limit, searchKey, token);
            }
            catch(Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }

        /// <summary>
        /// Exports using the token alone, with no search or paging arguments, and passes the bytes
        /// back as received.
        /// </summary>
        public byte[] exportToPdf(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return immunizationsRef.exportPDF(token);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }
    }
}
