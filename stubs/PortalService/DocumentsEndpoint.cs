// Stand-in for the portal web service and its generated SOAP proxy: documents shared with the
// patient or public to every patient, and the consent forms to sign; and for the portal's signing
// web page.
using System;
using System.Linq;
using System.Text;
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
                var found = list.Where(d => PortalStore.Matches(searchKey, d.givenName)).Select(d => new documents { id = d.id, givenName = d.givenName, contentType = d.contentType });
                return PortalStore.Wire(PortalStore.Page(found, first, max));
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
        /// The document's content in its type (a PDF, a picture, or text); null for one the
        /// patient can't see.
        /// </summary>
        public byte[] loadInternalDocument(string token, documents selectedDocument)
        {
            lock (PortalStore.Sync)
            {
                var records = PortalStore.RecordsOf(token);
                var document = selectedDocument == null ? null : records.documents.Concat(PortalStore.Records.publicDocuments).FirstOrDefault(d => d.id == selectedDocument.id);
                if (document == null)
                {
                    return null;
                }
                string[] lines = { "Patient: " + PortalStore.NameOf(records), "Document no. " + document.id };
                if (document.contentType.StartsWith("image/"))
                {
                    return document.picture;
                }
                return document.contentType.EndsWith("/pdf") ? PortalStore.Pdf(document.givenName, lines) : Encoding.UTF8.GetBytes(document.givenName + "\n" + string.Join("\n", lines));
            }
        }

        /// <summary>
        /// The portal's signing page of the patient's open form; null for a form the patient
        /// doesn't have or has signed.
        /// </summary>
        public string generateDocToSignUrl(string token, int id)
        {
            lock (PortalStore.Sync)
            {
                var form = PortalStore.RecordsOf(token).consentForms.FirstOrDefault(f => f.id == id && f.status == "notSigned");
                return form == null ? null : ConsentSigningPage.Address + "?form=" + id + "&session=" + Uri.EscapeDataString(token);
            }
        }
    }
}

namespace PortalService
{
    /// <summary>
    /// The portal's consent-form signing web page, which the app shows in its web view.
    /// </summary>
    public static class ConsentSigningPage
    {
        public const string Address = "https://portal.example/consent-forms/sign";

        /// <summary>
        /// What the page does when the patient signs on it: the form of its address is signed;
        /// false for an address of no open form.
        /// </summary>
        public static bool Sign(string url)
        {
            var query = System.Web.HttpUtility.ParseQueryString(new Uri(url).Query);
            lock (PortalStore.Sync)
            {
                var form = PortalStore.RecordsOf(query["session"]).consentForms.FirstOrDefault(f => f.id.ToString() == query["form"] && f.status == "notSigned");
                if (form == null)
                {
                    return false;
                }
                form.status = "signed";
                return true;
            }
        }
    }
}
