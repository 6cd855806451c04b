// Stand-in for the portal web service and its generated SOAP proxy: documents shared with the
// patient or public to every patient, and the consent forms to sign.
using System;
using System.Linq;
using System.Net;
using PortalService;

namespace PatientPortalMobileApp.Droid.DocumentsReference
{
    public class DocumentsEndpoint
    {
        /// <summary>
        /// status "Shared" lists the documents shared with the patient, "Public" those of every
        /// patient.
        /// </summary>
        public documents[] listSharedDocuments(string token, string status, int first, int max, string searchKey)
        {
            lock (PortalStore.Sync)
            {
                var records = PortalStore.RecordsOf(token);
                var list = "Public".Equals(status, StringComparison.OrdinalIgnoreCase) ? PortalStore.Records.publicDocuments : records.documents;
                return PortalStore.Wire(PortalStore.Page(list.Where(d => PortalStore.Matches(searchKey, d.givenName)), first, max));
            }
        }

        public patientDocsSigned[] loadPatientDocsToSign(string token, string status, int firstItem, int limit, string searchKey)
        {
            lock (PortalStore.Sync)
            {
                var found = PortalStore.RecordsOf(token).consentForms.Where(f => f.status == status && PortalStore.Matches(searchKey, f.docNameXml));
                return PortalStore.Wire(PortalStore.Page(found, firstItem, limit));
            }
        }

        /// <summary>
        /// The document as a PDF; null for one the patient can't see.
        /// </summary>
        public byte[] loadInternalDocument(string token, documents selectedDocument)
        {
            lock (PortalStore.Sync)
            {
                var records = PortalStore.RecordsOf(token);
                var document = selectedDocument == null ? null : records.documents.Concat(PortalStore.Records.publicDocuments).FirstOrDefault(d => d.id == selectedDocument.id);
                return document == null ? null : PortalStore.Pdf(document.givenName, new[] { "Patient: " + PortalStore.NameOf(records), "Document no. " + document.id });
            }
        }

        /// <summary>
        /// The signing page of the patient's form, as a page held in the URL itself; null for a
        /// form the patient doesn't have.
        /// </summary>
        public string generateDocToSignUrl(string token, int id)
        {
            lock (PortalStore.Sync)
            {
                var records = PortalStore.RecordsOf(token);
                var form = records.consentForms.FirstOrDefault(f => f.id == id);
                if (form == null)
                {
                    return null;
                }
                string page = "<html><body><h2>" + WebUtility.HtmlEncode(form.docNameXml) + "</h2><p>Patient: " + WebUtility.HtmlEncode(PortalStore.NameOf(records))
                    + "</p><p>Added " + form.dateAdded.ToString("MM/dd/yyyy") + "</p><p>Signature: ____________________</p></body></html>";
                return "data:text/html;charset=utf-8," + Uri.EscapeDataString(page);
            }
        }
    }
}
