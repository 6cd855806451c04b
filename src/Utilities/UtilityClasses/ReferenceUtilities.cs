/*
 * Static factory methods that each build a new instance of one helper from the ReferencesUtilities
 * namespace. Nothing is cached, so every call constructs a fresh object. For the shown helpers
 * that also means a fresh endpoint, since PortalTickerUtil and ProfileUtill create theirs in the
 * constructor. Callers that keep the returned object reuse that endpoint across calls.
 */
namespace PatientPortalMobileApp.Utilities.UtilityClasses
{
    public class ReferenceUtilities
    {
        /// <summary>
        /// Method names are not uniform: loadEducationUtilObject and loadSettingsUtilObject start
        /// in lowercase and ProfileUtilObject has no Load prefix, so callers must use each spelling
        /// exactly.
        /// </summary>
        public static ReferencesUtilities.LoginUtill LoadLoginUtillObject()
        {
            return new ReferencesUtilities.LoginUtill();
        }

        public static ReferencesUtilities.HealthMaintUtil LoadHealthMaintUtilObject()
        {
            return new ReferencesUtilities.HealthMaintUtil();
        }

        public static ReferencesUtilities.AppointmentsUtil LoadAppointmentsUtilObject()
        {
            return new ReferencesUtilities.AppointmentsUtil();
        }


        public static ReferencesUtilities.MessagesUtil LoadMessagesUtilObject()
        {
            return new ReferencesUtilities.MessagesUtil();
        }

        public static ReferencesUtilities.HistoryUtill LoadHistoryUtillObject()
        {
            return new ReferencesUtilities.HistoryUtill();
        }

        /// <summary>
        /// LoadImmunizationsObject and LoadMedicationObject leave Util out of the name but still
        /// return the helper types.
        /// </summary>
        public static ReferencesUtilities.ImmunizationsUtil LoadImmunizationsObject()
        {
            return new ReferencesUtilities.ImmunizationsUtil();
        }

        public static ReferencesUtilities.MedicationUtil LoadMedicationObject()
        {
            return new ReferencesUtilities.MedicationUtil();
        }

        public static ReferencesUtilities.AllergiesUtill LoadAllergiesUtilObject()
        {
            return new ReferencesUtilities.AllergiesUtill();
        }

        public static ReferencesUtilities.ClinicalSummaryUtil LoadClinicalSummaryUtilObject()
        {
            return new ReferencesUtilities.ClinicalSummaryUtil();
        }

        public static ReferencesUtilities.LabsUtill LoadLabsUtilObject()
        {
            return new ReferencesUtilities.LabsUtill();
        }

        public static ReferencesUtilities.DiagnosesUtill LoadDiagnosesUtillObject()
        {
            return new ReferencesUtilities.DiagnosesUtill();
        }

        public static ReferencesUtilities.DocumentsUtill LoadDocumentsUtillObject()
        {
            return new ReferencesUtilities.DocumentsUtill();
        }

        public static ReferencesUtilities.FlowSheetsUtill LoadFlowSheetsUtillObject()
        {
            return new ReferencesUtilities.FlowSheetsUtill();
        }


        /// <summary>
        /// Returns InsuranceUtil even though the method name spells Utill.
        /// </summary>
        public static ReferencesUtilities.InsuranceUtil LoadInsuranceUtillObject()
        {
            return new ReferencesUtilities.InsuranceUtil();
        }

        public static ReferencesUtilities.EducationUtil loadEducationUtilObject()
        {
            return new ReferencesUtilities.EducationUtil();
        }

        public static ReferencesUtilities.SettingsUtil loadSettingsUtilObject()
        {
            return new ReferencesUtilities.SettingsUtil();
        }

        public static ReferencesUtilities.SignupUtil LoadSignupUtilObject()
        {
            return new ReferencesUtilities.SignupUtil();
        }

        /// <summary>
        /// Gives a PortalTickerUtil whose endpoint is created during this call, so two calls yield
        /// two independent endpoints.
        /// </summary>
        public static ReferencesUtilities.PortalTickerUtil LoadPortalTickerUtilObject()
        {
            return new ReferencesUtilities.PortalTickerUtil();
        }
		
		
        /// <summary>
        /// Likewise builds a new ProfileUtill with its own ProfileEndpoint on every call.
        /// </summary>
        public static ReferencesUtilities.ProfileUtill ProfileUtilObject()
        {
            return new ReferencesUtilities.ProfileUtill();
        }
    }


}
