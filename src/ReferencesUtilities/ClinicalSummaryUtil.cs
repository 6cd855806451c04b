/*
 * Wraps the clinical-summary endpoint. loadSummaryList pages through encounters, and each of the
 * other three methods takes one encounter and fetches content as raw bytes: the summary itself, a
 * PDF export or an XML export. Every method checks connectivity first and turns offline or failure
 * into a dialog plus a null return. A null byte array can therefore mean offline, error or a null
 * server answer.
 */
using System;
using PatientPortalMobileApp.Droid.ClinicalSmmaryReference;
using Plugin.Connectivity;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class ClinicalSummaryUtil : BaseUtill
    {
        private ClinicalSmmaryEndpoint cliRef;
        public ClinicalSummaryUtil()
        {
            cliRef = new ClinicalSmmaryEndpoint();
        }
        /// <summary>
        /// first and max are forwarded unchanged as the window into the encounter list.
        /// </summary>
        public emrEncounters[] loadSummaryList(string token, int first, int max)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return cliRef.loadSummaryList(token, first, max);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }


        /// <summary>
        /// The encounter passed in should come from loadSummaryList; the bytes are returned as
        /// received.
        /// </summary>
        public byte[] loadClinicSummary(string token, emrEncounters emren)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return cliRef.loadClinicSummary(token, emren);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        /// <summary>
        /// Fetches the PDF export for the encounter and passes the bytes back without any
        /// conversion here.
        /// </summary>
        public byte[] downloadAsPDF(string token, emrEncounters emren)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return cliRef.downloadCCDAAsPDF(token, emren);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        /// <summary>
        /// XML counterpart of downloadAsPDF, with the same null-on-offline and null-on-error
        /// behaviour.
        /// </summary>
        public byte[] downloadAsXML(string token, emrEncounters emren)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return cliRef.downloadCCDAAsXML(token, emren);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

    }
}
