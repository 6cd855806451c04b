/*
 * Wraps the documents endpoint for two kinds of record. Shared documents are listed and then
 * loaded as bytes; documents to sign are listed and then turned into a signing URL. Each method
 * checks connectivity first, shows the BaseUtill dialogs when offline or on failure, and returns
 * null in both cases.
 */
using System;
using PatientPortalMobileApp.Droid.DocumentsReference;
using Plugin.Connectivity;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class DocumentsUtill : BaseUtill
    {
        private DocumentsEndpoint docRef;
        public DocumentsUtill()
        {
            docRef = new DocumentsEndpoint();
        }
        /// <summary>
        /// status, first, max and searchKey are forwarded unchanged, so filtering and paging are
        /// left to the endpoint.
        /// </summary>
        public documents[] ListSharedDocuments(string token, string status, int first, int max, string searchKey)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return docRef.listSharedDocuments(token, status, first, max, searchKey);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }

        /// <summary>
        /// Calls loadPatientDocsToSign, forwarding firstItem, limit and searchKey unchanged.
        /// </summary>
        public patientDocsSigned[] retrieveSignDocuments(string token, string status, int firstItem, int limit, string searchKey)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return docRef.loadPatientDocsToSign(token, status, firstItem, limit, searchKey);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }

        /// <summary>
        /// The selected documents object is sent whole, and the returned bytes are passed back as
        /// received.
        /// </summary>
        public byte[] LoadInternalDocument(string token, documents selectedDocument)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return docRef.loadInternalDocument(token, selectedDocument);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        /// <summary>
        /// Only the document's id is sent, not the whole object. A null selectedDocument throws
        /// inside the try and ends in ShowDialog and a null return.
        /// </summary>
        public string getDocToSignUrl(string token, patientDocsSigned selectedDocument)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return docRef.generateDocToSignUrl(token, selectedDocument.id);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

    }
}
