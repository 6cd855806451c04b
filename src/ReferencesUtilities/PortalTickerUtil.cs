/*
 * Forwards ticker requests to a PortalTickerEndpoint created once per instance and turns every
 * failure into a null result. When the device reports no connection it calls CloseAppDialog first,
 * and when the endpoint throws it passes the exception to ShowDialog; both are inherited from
 * BaseUtill.
 */
using System;

using Plugin.Connectivity;

using PatientPortalMobileApp.Droid.PortalTickerReference;

namespace PatientPortalMobileApp.ReferencesUtilities
{
	public class PortalTickerUtil : BaseUtill
	{
        private PortalTickerEndpoint endPoint;
		public PortalTickerUtil()
		{
            endPoint = new PortalTickerEndpoint();
		}

        /// <summary>
        /// firstItem and maxResult go to the endpoint unchanged, with no range check here.
        /// </summary>
        public patientPortalTicker[] RetrieveTickerMessages(String token, int firstItem, int maxResult)


		{
			try
			{
				if (!CrossConnectivity.Current.IsConnected){CloseAppDialog ();return null;}
                return endPoint.loadTickerMessages(token, firstItem, maxResult);
			}
			catch (Exception error)
			{
				ShowDialog(error);
				return null;
			}
		}

        public patientPortalTicker loadTickerBodyMessage(string token, patientPortalTicker patientPortalTicker)
		{
			try
			{
				if (!CrossConnectivity.Current.IsConnected){ CloseAppDialog (); return null;}

                return endPoint.loadTickerBodyMessage(token, patientPortalTicker); ;
			}
			catch (Exception error)
			{
				ShowDialog(error);
				return null;
			}
		}
	}
}
