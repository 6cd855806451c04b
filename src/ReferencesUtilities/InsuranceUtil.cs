/*
 * Wraps the insurance endpoint for an editability flag, a company search, and reading and writing
 * a patient's insurance data. The read and write paths both set activeDateSpecified,
 * expDateSpecified and subscriberDOBSpecified to true for each of the three dates that is not
 * DateTime.MinValue. A MinValue date therefore counts as unset and its flag is left as it was.
 * Connectivity and error handling come from BaseUtill, with null or false returned when offline or
 * on failure.
 */
using System;
using PatientPortalMobileApp.Droid.InsuranceReference;
using Plugin.Connectivity;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class InsuranceUtil : BaseUtill
    {
        private InsuranceEndpoint endpint;
        public InsuranceUtil()
        {
            endpint = new InsuranceEndpoint();

        }
        /// <summary>
        /// A false result is returned alike for offline, an exception, or a server answer of false.
        /// </summary>
        public bool IsEditability(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return false;
                }
                return endpint.getEditability(token);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return false;
            }

        }

        public insuranceCompany[] RetrieveInsuranceCompanyList(string token, string searchQuery, int firstItem, int limit)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                // A one-character query returns null with no call, while null, empty and longer
                // queries reach the server. For example, "a" is dropped, but "" and "ab" are sent.
                if (!String.IsNullOrEmpty(searchQuery) && searchQuery.Length < 2)
                {
                    return null;
                }
                return endpint.retrieveInsuranceCompanyList(token, searchQuery, firstItem, limit);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }

        public insuranceData RetrievePatientInsuranceData(string token, string insurType)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                var data = endpint.retrievePatientInsuranceData(token, insurType);
                // A null result is returned before the date checks, which would otherwise throw on
                // data.
                if (data == null) return null;

                // Flags are only ever set here, never cleared, so a MinValue date leaves its flag
                // at whatever value the endpoint returned.
                if (!data.activeDate.Equals(DateTime.MinValue))
                {
                    data.activeDateSpecified = true;
                }
                if (!data.expDate.Equals(DateTime.MinValue))
                {
                    data.expDateSpecified = true;
                }
                if (!data.subscriberDOB.Equals(DateTime.MinValue))
                {
                    data.subscriberDOBSpecified = true;
                }

                return data;
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        public string updatePatientInsuranceData(string token, string insurType, insuranceData patientInsuranceData)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                // Applies the same date-flag rule as the read path to the caller's object in place
                // before sending. A null patientInsuranceData throws here and ends in ShowDialog.
                if (!patientInsuranceData.activeDate.Equals(DateTime.MinValue))
                {
                    patientInsuranceData.activeDateSpecified = true;
                }
                if (!patientInsuranceData.expDate.Equals(DateTime.MinValue))
                {
                    patientInsuranceData.expDateSpecified = true;
                }
                if (!patientInsuranceData.subscriberDOB.Equals(DateTime.MinValue))
                {
                    patientInsuranceData.subscriberDOBSpecified = true;
                }
                return endpint.updatePatientInsuranceData(token, insurType, patientInsuranceData);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }
    }

}
