// Stand-in for the portal web service and its generated SOAP proxy: the patient's primary and
// secondary insurance and the clinic's list of insurance companies.
using System;
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.InsuranceReference
{
    public class InsuranceEndpoint
    {
        public bool getEditability(string token)
        {
            lock (PortalStore.Sync)
            {
                return PortalStore.RecordsOf(token).insuranceEditable;
            }
        }

        public insuranceCompany[] retrieveInsuranceCompanyList(string token, string searchQuery, int firstItem, int limit)
        {
            lock (PortalStore.Sync)
            {
                PortalStore.PatientId(token);
                return PortalStore.Wire(PortalStore.Page(PortalStore.Records.insuranceCompanies.Where(c => PortalStore.Matches(searchQuery, c.name)), firstItem, limit));
            }
        }

        /// <summary>
        /// insurType is "primary" or "secondary", in any case; null when the patient has none.
        /// </summary>
        public insuranceData retrievePatientInsuranceData(string token, string insurType)
        {
            lock (PortalStore.Sync)
            {
                return PortalStore.Wire(Find(PortalStore.RecordsOf(token), insurType));
            }
        }

        /// <summary>
        /// Replaces the patient's insurance of that type. A reply holding "error" is a failure.
        /// </summary>
        public string updatePatientInsuranceData(string token, string insurType, insuranceData data)
        {
            lock (PortalStore.Sync)
            {
                var records = PortalStore.RecordsOf(token);
                if (!records.insuranceEditable)
                {
                    return "error: your insurance can not be edited";
                }
                var old = Find(records, insurType);
                if (old == null || data == null)
                {
                    return "error: no " + insurType + " insurance on file";
                }
                var saved = PortalStore.Wire(data);
                saved.id = old.id;
                saved.type = old.type;
                records.insurance[records.insurance.IndexOf(old)] = saved;
                return old.type + " insurance updated";
            }
        }

        static insuranceData Find(PatientRecords records, string insurType)
        {
            return records.insurance.FirstOrDefault(i => string.Equals(i.type, insurType, StringComparison.OrdinalIgnoreCase));
        }
    }
}
