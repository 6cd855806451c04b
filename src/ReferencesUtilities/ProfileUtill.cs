/*
 * Wraps each ProfileEndpoint call in the same guard: covering the patient record, the
 * referring-doctor search, the pharmacy search, add and delete, and the editability flag. With no
 * connection it calls CloseAppDialog and returns a failure value without calling the endpoint. Any
 * exception goes to ShowDialog before the same failure value is returned. That value is null,
 * except false for IsEditable. One endpoint object is built in the constructor and reused for
 * every call on this instance.
 */
namespace PatientPortalMobileApp.ReferencesUtilities
{
	using PatientPortalMobileApp.Droid.ProReference;
	using PatientPortalMobileApp.ReferencesUtilities;
	using System;

	using Plugin.Connectivity;
	public class ProfileUtill : BaseUtill
	{

		private ProfileEndpoint ProfRef;
		public ProfileUtill() {
			ProfRef = new ProfileEndpoint ();
		}

		public patient retrievePatient(string token)
		{
			try
			{
				if (!CrossConnectivity.Current.IsConnected){
					CloseAppDialog ();
					return null;}

				return ProfRef.retrievePatient(token);
			}
			catch (Exception error)
			{
				ShowDialog(error);
				return null;
			}
		}
		public string SavePatient(string token,patient pat)
		{
			try
			{
				if (!CrossConnectivity.Current.IsConnected){
					CloseAppDialog ();
					return null;}

				return  ProfRef.SavePatient(token,pat);
			}
			catch (Exception error)
			{
				ShowDialog(error);
				return null;
			}
		}

		/// <summary>
		/// first and last are passed through untouched, so the endpoint alone decides how they
		/// bound the results.
		/// </summary>
		public referring[] CompleteReferringDoctor( string token, string search, int first, int last){
			try
			{
				if (!CrossConnectivity.Current.IsConnected){
					CloseAppDialog ();
					return null;}

				return  ProfRef.completeReferringDoctor(token,search,first,last);
			}
			catch (Exception error)
			{
				ShowDialog(error);
				return null;
			}
		}

		public patientPharmacy[] SearchPharmacyListByZipCode(string token, string zipCode){
			try
			{
				if (!CrossConnectivity.Current.IsConnected){
					CloseAppDialog ();
					return null;}

				// Only codes longer than four characters reach the endpoint: "12345" is searched,
				// while "1234", an empty string or null return null quietly, with no dialog.
				if (!string.IsNullOrEmpty(zipCode) && zipCode.Length >4) {
					return ProfRef.searchPharmacyListByZipCode(token, zipCode);
				}
				else 
				{
					return null;
				}

			}
			catch (Exception error)
			{
				ShowDialog(error);
				return null;
			}
		}

		public String DeletePharmacy(string token,patientPharmacy PatientPhar){
			try
			{
				if (!CrossConnectivity.Current.IsConnected){
					CloseAppDialog ();
					return null;}
				return ProfRef.deletePharmacy(token, PatientPhar);
			}
			catch (Exception error)
			{
				ShowDialog(error);
				return null;
			}
		}

		public patientPharmacy AddPharmacy( string token, patientPharmacy PatientPhar){
			try
			{
				if (!CrossConnectivity.Current.IsConnected){
					CloseAppDialog ();
					return null;}

				return ProfRef.savePharmacy(token, PatientPhar);

			}
			catch (Exception error)
			{
				ShowDialog(error);
				return null;
			}
		}

		/// <summary>
		/// False stands for offline, for a caught failure and for a real false answer alike, so
		/// callers cannot tell them apart.
		/// </summary>
		public Boolean IsEditable(string token) {
			try
			{
				if (!CrossConnectivity.Current.IsConnected){
					CloseAppDialog ();
					return false;}

				return ProfRef.loadEditibility (token);

			}
			catch (Exception error)
			{
				ShowDialog(error);
				return false;
			}
		}


	}
}
