using Common;
using PatientPortalMobileApp.Droid.PortalTickerReference;
using PatientPortalMobileApp.Utilities.UtilityClasses;

namespace PatientPortalMobileApp.ViewModel.Ticker
{
    /// <summary>
    /// Pages through the portal's ticker messages and shows the body of the one tapped.
    /// </summary>
    public class TickerMainPageViewModel : BaseINotifyViewModel
    {
        ReferencesUtilities.PortalTickerUtil reference;

        public TickerMainPageViewModel(string token)
        {
            this.token = token;
            reference = ReferenceUtilities.LoadPortalTickerUtilObject();
        }

        /// <summary>
        /// The search key is not used; the ticker list has no search.
        /// </summary>
        public patientPortalTicker[] LoadData(int firstItem, int maxResult, string searchKey, string token)
        {
            return reference.RetrieveTickerMessages(token, firstItem, maxResult);
        }

        public void TickerSelectHandler(patientPortalTicker ticker)
        {
            var tickerBody = reference.loadTickerBodyMessage(token, ticker);
            // Null means offline or failed; the util has already told the user.
            if (tickerBody != null)
            {
                NavigationUtil.GetCurrentApp().MainPage.DisplayAlert(tickerBody.name, tickerBody.body, "OK");
            }
        }
    }
}
