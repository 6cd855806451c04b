/*
 * Wraps the medication endpoint for listing, searching, adding, refilling, deactivating and
 * deleting medications. Every method runs the same guard. When CrossConnectivity reports no
 * network it calls CloseAppDialog and returns null, and any exception from the endpoint is passed
 * to ShowDialog and also turns into null. The drugProductNameModel values returned by
 * searchMedicationCats are the category type that retrieveMedicationsByCat and addMedication take.
 * The emrMedication values from the list calls are what the deactivate, refill and delete calls
 * take. Each call blocks until the endpoint returns.
 */
using PatientPortalMobileApp.Droid.MedicationReference;
using Plugin.Connectivity;
using System;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class MedicationUtil : BaseUtill
    {
        /// <summary>
        /// One endpoint instance is created per wrapper and shared by every method.
        /// </summary>
        MedicationEndpoint medicationRef;
        public MedicationUtil()
        {
            medicationRef = new MedicationEndpoint();
        }

        /// <summary>
        /// Parameters are reordered for the endpoint: the token moves from last here to first
        /// there, followed by firstItem, limit, status and searchKey.
        /// </summary>
        public emrMedication[] retrievePatientMedications(int firstItem, int limit, string status, string searchKey, string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return medicationRef.retrievePatientMedications(token, firstItem, limit, status, searchKey);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        /// <summary>
        /// A null or empty searchKey is passed to the endpoint unchanged.
        /// </summary>
        public drugProductNameModel[] searchMedicationCats(string token, string searchKey )
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return medicationRef.searchMedicationCats(token, searchKey);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        public emrMedication[] retrieveMedicationsByCat(string token,drugProductNameModel medicationCat)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return medicationRef.retrieveMedicationsByCat(token , medicationCat);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        /// <summary>
        /// Returns whatever emrMedication the endpoint gives back, or null when offline or on
        /// failure, so null must not be read as success.
        /// </summary>
        public emrMedication addMedication(string token, drugProductNameModel medicationCat, emrMedication medication)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return medicationRef.addMedication(token, medicationCat, medication);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        public string deactivateMedication(string token, emrMedication medication)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return medicationRef.deactivateMedication(token, medication);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }

        public string refillMedication(string token, emrMedication medication)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return medicationRef.refillMedication(token, medication);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }


        public string deleteMedication(string token, emrMedication medication)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return medicationRef.deleteMedication(token, medication);
            }
            catch (Exception exc)
            {
                ShowDialog(exc);
                return null;
            }
        }
    }
}
