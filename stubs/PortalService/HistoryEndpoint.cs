// Stand-in for the portal web service and its generated SOAP proxy: the patient's medical-history
// questionnaire.
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.HistoryReference
{
    public class HistoryEndpoint
    {
        /// <summary>
        /// The categories with their questions and the patient's answers ("No", "N/A", "Yes" or none).
        /// </summary>
        public patientHistoryCategory[] retieveHistoryList(string token)
        {
            lock (PortalStore.Sync)
            {
                return PortalStore.Wire(PortalStore.RecordsOf(token).history.ToArray());
            }
        }

        /// <summary>
        /// Keeps the answers of the category's questions. A reply holding "Error" is a failure.
        /// </summary>
        public string saveHistoryCategory(string token, patientHistoryCategory pHistoryCategory)
        {
            lock (PortalStore.Sync)
            {
                var category = pHistoryCategory == null ? null : PortalStore.RecordsOf(token).history.FirstOrDefault(c => c.id == pHistoryCategory.id);
                if (category == null)
                {
                    return "Error: no such history category";
                }
                foreach (var answered in pHistoryCategory.patientHistoryList ?? new patientHistory[0])
                {
                    var question = category.patientHistoryList?.FirstOrDefault(q => q.id == answered.id);
                    if (question == null)
                    {
                        return "Error: no such question in " + category.name;
                    }
                    question.answer = answered.answer;
                }
                return category.name + " saved";
            }
        }
    }
}
