// Stand-in for the portal web service and its generated SOAP proxy: the part of the in-memory store
// that holds the health records, documents, education, insurance and profiles, filled at first use
// from seed-records.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using PatientPortalMobileApp.Droid.AllergiesReference;
using PatientPortalMobileApp.Droid.DiagnosesReference;
using PatientPortalMobileApp.Droid.DocumentsReference;
using PatientPortalMobileApp.Droid.EducationReference;
using PatientPortalMobileApp.Droid.FlowSheetReference;
using PatientPortalMobileApp.Droid.HealthMaintReference;
using PatientPortalMobileApp.Droid.HistoryReference;
using PatientPortalMobileApp.Droid.ImmunizationsReference;
using PatientPortalMobileApp.Droid.InsuranceReference;
using PatientPortalMobileApp.Droid.LabReference;
using PatientPortalMobileApp.Droid.MedicationReference;
using PatientPortalMobileApp.Droid.ProReference;
using Summary = PatientPortalMobileApp.Droid.ClinicalSmmaryReference;

namespace PortalService
{
    public static partial class PortalStore
    {
        static RecordsSeed records;

        static partial void ResetRecords()
        {
            records = null;
        }

        /// <summary>
        /// Only inside lock (Sync).
        /// </summary>
        internal static RecordsSeed Records
        {
            get { return records ?? (records = LoadSeed<RecordsSeed>("seed-records.xml")); }
        }

        /// <summary>
        /// The records of the patient the token's session is on; a patient with none yet gets an
        /// empty set. Only inside lock (Sync).
        /// </summary>
        internal static PatientRecords RecordsOf(string token)
        {
            int id = PatientId(token);
            PatientRecords found = Records.patients.FirstOrDefault(p => p.id == id);
            if (found == null)
            {
                found = new PatientRecords { id = id };
                Records.patients.Add(found);
            }
            return found;
        }

        /// <summary>
        /// What the service hands out or takes in crosses the wire as XML, so the app and the store
        /// never share an object; a list with no items crosses as none, as the proxy reads it.
        /// </summary>
        internal static T Wire<T>(T item)
        {
            if (item == null || (item as Array)?.Length == 0)
                return default(T);
            var serializer = new XmlSerializer(typeof(T));
            var stream = new MemoryStream();
            serializer.Serialize(stream, item);
            stream.Position = 0;
            return (T)serializer.Deserialize(stream);
        }

        internal static int NextId<T>(IEnumerable<T> items, Func<T, int> id)
        {
            return items.Select(id).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>
        /// Empty search text matches everything; otherwise it matches anywhere, ignoring case.
        /// </summary>
        internal static bool Matches(string search, string text)
        {
            return string.IsNullOrEmpty(search) || (text ?? "").IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        internal static string NameOf(PatientRecords patient)
        {
            return patient.profile == null ? "" : patient.profile.fname + " " + patient.profile.lname;
        }

        /// <summary>
        /// A plain PDF (Helvetica, A4, 48 lines a page): the title, then one line of text per line.
        /// </summary>
        internal static byte[] Pdf(string title, IEnumerable<string> lines)
        {
            var all = new List<string> { title, "" };
            all.AddRange(lines);
            int pages = (all.Count + 47) / 48;
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
            var kids = new StringBuilder();
            for (int p = 0; p < pages; p++)
            {
                var text = new StringBuilder("BT /F1 11 Tf 14 TL 50 800 Td\n");
                foreach (string line in all.Skip(p * 48).Take(48))
                {
                    var escaped = new StringBuilder();
                    foreach (char c in line ?? "")
                        escaped.Append(c == '(' || c == ')' || c == '\\' ? "\\" + c : c > 255 ? "?" : c.ToString());
                    text.Append("(").Append(escaped).Append(") Tj T*\n");
                }
                text.Append("ET");
                kids.Append(objects.Count + 1).Append(" 0 R ");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objects.Count + 2) + " 0 R >>");
                objects.Add("<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream");
            }
            objects[1] = "<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>";
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.GetEncoding("ISO-8859-1").GetBytes(pdf.ToString());
        }
    }

    /// <summary>
    /// Root of seed-records.xml: the patients' records and the clinic's catalogues.
    /// </summary>
    [XmlRoot("records")]
    public class RecordsSeed
    {
        [XmlElement("patient")]
        public List<PatientRecords> patients = new List<PatientRecords>();
        [XmlArrayItem("drug")]
        public List<drugProductNameModel> drugs = new List<drugProductNameModel>();
        // A dosage belongs to the drug whose productName is its drugGroupName.
        [XmlArrayItem("dosage")]
        public List<emrMedication> dosages = new List<emrMedication>();
        [XmlArrayItem("allergen")]
        public List<emrAllergy> allergens = new List<emrAllergy>();
        [XmlArrayItem("company")]
        public List<insuranceCompany> insuranceCompanies = new List<insuranceCompany>();
        [XmlArrayItem("pharmacy")]
        public List<patientPharmacy> pharmacies = new List<patientPharmacy>();
        [XmlArrayItem("doctor")]
        public List<referring> doctors = new List<referring>();
        [XmlArrayItem("document")]
        public List<StoredDocument> publicDocuments = new List<StoredDocument>();
    }

    /// <summary>
    /// One patient: the profile and every list of the records.
    /// </summary>
    public class PatientRecords
    {
        [XmlAttribute]
        public int id;
        public bool profileEditable;
        public bool insuranceEditable;
        public patient profile;
        [XmlArrayItem("medication")]
        public List<emrMedication> medications = new List<emrMedication>();
        [XmlArrayItem("allergy")]
        public List<emrAllergy> allergies = new List<emrAllergy>();
        [XmlArrayItem("injection")]
        public List<emrInjection> immunizations = new List<emrInjection>();
        [XmlArrayItem("order")]
        public List<emrPatientOrderPanels> orders = new List<emrPatientOrderPanels>();
        [XmlArrayItem("problem")]
        public List<emrProblem> problems = new List<emrProblem>();
        [XmlArrayItem("category")]
        public List<patientHistoryCategory> history = new List<patientHistoryCategory>();
        [XmlArrayItem("encounter")]
        public List<Summary.emrEncounters> encounters = new List<Summary.emrEncounters>();
        [XmlArrayItem("item")]
        public List<healthMaint> healthMaint = new List<healthMaint>();
        [XmlArrayItem("flowsheet")]
        public List<Flowsheet> flowsheets = new List<Flowsheet>();
        // Documents shared with this patient; public ones are in RecordsSeed.publicDocuments.
        [XmlArrayItem("document")]
        public List<StoredDocument> documents = new List<StoredDocument>();
        [XmlArrayItem("form")]
        public List<patientDocsSigned> consentForms = new List<patientDocsSigned>();
        [XmlArrayItem("item")]
        public List<patientEducation> education = new List<patientEducation>();
        [XmlArrayItem("insurance")]
        public List<insuranceData> insurance = new List<insuranceData>();
    }

    /// <summary>
    /// A document as the portal keeps it: the row the app lists and, for a picture, its bytes.
    /// </summary>
    public class StoredDocument : documents
    {
        public byte[] picture;
    }

    /// <summary>
    /// A data-tracking category: its fields and the dated entries recorded so far.
    /// </summary>
    public class Flowsheet
    {
        public workFlowPatientCat category;
        [XmlArrayItem("field")]
        public List<workFlow> fields = new List<workFlow>();
        [XmlArrayItem("entry")]
        public List<flowsheetPatientItemHelper> entries = new List<flowsheetPatientItemHelper>();
    }
}
