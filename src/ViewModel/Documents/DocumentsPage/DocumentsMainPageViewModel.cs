/*
 * Serves the documents screens by forwarding calls to the documents service object. One
 * constructor keeps a status filter for listing, and the other keeps a single selected document
 * for viewing. LoadData pages the shared-document list for that status. LoadAllBytes fetches the
 * selected document's content, and its signature fits the viewer's loadData delegate.
 */
using Common;
using PatientPortalMobileApp.Droid.DocumentsReference;
using PatientPortalMobileApp.Utilities.UtilityClasses;

namespace PatientPortalMobileApp.ViewModel.Documents.DocumentsPage
{
    public class DocumentsMainPageViewModel : BaseINotifyViewModel
    {
        string status;
        ReferencesUtilities.DocumentsUtill reference;
        documents selectedDocument;

        public DocumentsMainPageViewModel(string token, string status)
        {
            this.status = status;
            this.token = token;
            this.reference = ReferenceUtilities.LoadDocumentsUtillObject();
        }

        public DocumentsMainPageViewModel(string token, documents selectedDocument)
        {
            this.token = token;
            this.selectedDocument = selectedDocument;
            this.reference = ReferenceUtilities.LoadDocumentsUtillObject();
        }

        public byte[] LoadAllBytes(string token)
        {
            // Uses the document from the second constructor; after the first constructor,
            // selectedDocument is null when passed here.
            byte[] source = reference.LoadInternalDocument(token, this.selectedDocument);
            if (source != null)
            {
                return source;
            }
            return null;
        }

        public documents[] LoadData(int firstItem, int maxResult, string searchKey, string token)
        {
            // The service takes status before the paging values and searchKey last.
            return reference.ListSharedDocuments(token, status, firstItem, maxResult,searchKey);
        }
    }
}
