// Stand-in for the portal web service and its generated SOAP proxy: the clinical summaries of the
// patient's encounters, as PDF and as CCDA XML.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.ClinicalSmmaryReference
{
    /// <summary>
    /// Where the generated proxy sends each call as a SOAP request over HTTP and can throw on a
    /// network or server fault, this stub answers in process from PortalStore while holding
    /// PortalStore.Sync.
    /// </summary>
    public class ClinicalSmmaryEndpoint
    {
        static readonly XNamespace hl7 = "urn:hl7-org:v3";

        public emrEncounters[] loadSummaryList(string token, int first, int max)
        {
            lock (PortalStore.Sync)
            {
                return PortalStore.Wire(PortalStore.Page(PortalStore.RecordsOf(token).encounters.OrderByDescending(e => e.date), first, max));
            }
        }

        /// <summary>
        /// The encounter's summary as a PDF; null for an encounter the patient doesn't have.
        /// </summary>
        public byte[] loadClinicSummary(string token, emrEncounters emren)
        {
            return Summary(token, emren, (records, encounter) => PortalStore.Pdf("Clinical Summary", Lines(records, encounter)));
        }

        /// <summary>
        /// The CCDA document read out as a PDF.
        /// </summary>
        public byte[] downloadCCDAAsPDF(string token, emrEncounters emren)
        {
            return Summary(token, emren, (records, encounter) =>
            {
                XElement document = Ccda(records, encounter);
                var lines = document.Descendants(hl7 + "patient").Select(p => "Patient: " + string.Join(" ", p.Element(hl7 + "name").Elements().Select(n => n.Value))).ToList();
                foreach (var section in document.Descendants(hl7 + "section"))
                {
                    lines.Add("");
                    lines.Add(section.Element(hl7 + "title").Value);
                    lines.AddRange(section.Descendants(hl7 + "item").Select(i => "   " + i.Value));
                }
                return PortalStore.Pdf(document.Element(hl7 + "title").Value, lines);
            });
        }

        public byte[] downloadCCDAAsXML(string token, emrEncounters emren)
        {
            return Summary(token, emren, (records, encounter) => Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + Ccda(records, encounter)));
        }

        static byte[] Summary(string token, emrEncounters emren, Func<PatientRecords, emrEncounters, byte[]> make)
        {
            lock (PortalStore.Sync)
            {
                var records = PortalStore.RecordsOf(token);
                var encounter = emren == null ? null : records.encounters.FirstOrDefault(e => e.id == emren.id);
                return encounter == null ? null : make(records, encounter);
            }
        }

        static List<string> Lines(PatientRecords records, emrEncounters encounter)
        {
            var lines = new List<string> { "Patient: " + PortalStore.NameOf(records), "Visit: " + encounter.date.ToString("MM/dd/yyyy") };
            foreach (var section in Sections(records, encounter))
            {
                lines.Add("");
                lines.Add(section.Item1);
                lines.AddRange(section.Item3.Select(i => "   " + i));
            }
            return lines;
        }

        /// <summary>
        /// Title, LOINC code and entries of each section.
        /// </summary>
        static Tuple<string, string, string[]>[] Sections(PatientRecords records, emrEncounters encounter)
        {
            return new[]
            {
                Tuple.Create("Reason for Visit", "29299-5", new[] { encounter.chiefComplaint }),
                Tuple.Create("Problems", "11450-4", records.problems.Select(p => p.problemName + " (" + p.status + ", since " + p.dateStarted.ToString("MM/dd/yyyy") + ")").ToArray()),
                Tuple.Create("Medications", "10160-0", records.medications.Where(m => m.status == "Active").Select(m => m.medName + ": " + m.medSig).ToArray()),
                Tuple.Create("Allergies", "48765-2", records.allergies.Select(a => a.reactantName).ToArray()),
                Tuple.Create("Immunizations", "11369-6", records.immunizations.Select(i => i.injectionName + " (" + i.dateGiven.ToString("MM/dd/yyyy") + ")").ToArray()),
            };
        }

        /// <summary>
        /// A CCDA (HL7 CDA R2) document of the encounter: the patient, then one section a list.
        /// </summary>
        static XElement Ccda(PatientRecords records, emrEncounters encounter)
        {
            var profile = records.profile ?? new PatientPortalMobileApp.Droid.ProReference.patient();
            return new XElement(hl7 + "ClinicalDocument",
                new XElement(hl7 + "typeId", new XAttribute("root", "2.16.840.1.113883.1.3"), new XAttribute("extension", "POCD_HD000040")),
                new XElement(hl7 + "templateId", new XAttribute("root", "2.16.840.1.113883.10.20.22.1.1")),
                new XElement(hl7 + "id", new XAttribute("root", "2.16.840.1.113883.19.5"), new XAttribute("extension", records.id + "-" + encounter.id)),
                new XElement(hl7 + "code", new XAttribute("code", "34133-9"), new XAttribute("codeSystem", "2.16.840.1.113883.6.1"), new XAttribute("displayName", "Summarization of Episode Note")),
                new XElement(hl7 + "title", "Clinical Summary of " + encounter.date.ToString("MM/dd/yyyy")),
                new XElement(hl7 + "effectiveTime", new XAttribute("value", encounter.date.ToString("yyyyMMdd"))),
                new XElement(hl7 + "recordTarget", new XElement(hl7 + "patientRole",
                    new XElement(hl7 + "id", new XAttribute("extension", records.id)),
                    new XElement(hl7 + "patient",
                        new XElement(hl7 + "name", new XElement(hl7 + "given", profile.fname), new XElement(hl7 + "family", profile.lname)),
                        new XElement(hl7 + "administrativeGenderCode", new XAttribute("code", string.IsNullOrEmpty(profile.sex) ? "UN" : profile.sex.Substring(0, 1))),
                        new XElement(hl7 + "birthTime", new XAttribute("value", profile.dob.ToString("yyyyMMdd")))))),
                new XElement(hl7 + "component", new XElement(hl7 + "structuredBody",
                    Sections(records, encounter).Select(s => new XElement(hl7 + "component", new XElement(hl7 + "section",
                        new XElement(hl7 + "code", new XAttribute("code", s.Item2), new XAttribute("codeSystem", "2.16.840.1.113883.6.1")),
                        new XElement(hl7 + "title", s.Item1),
                        new XElement(hl7 + "text", new XElement(hl7 + "list", s.Item3.Select(v => new XElement(hl7 + "item", v))))))))));
        }
    }
}
