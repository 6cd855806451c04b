/*
 * Holds the two failure paths shared by the *Util classes, one for lost connectivity and one for
 * exceptions. Both post their page changes to the UI thread, so the caller returns before the user
 * sees anything.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Utilities.Interfaces;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Views.LogIn;
using System;
using Xamarin.Forms;
namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class BaseUtill
    {

        /// <summary>
        /// Swaps the root page for a "No Internet Access" alert page without exiting the app.
        /// </summary>
        protected void CloseAppDialog()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                (NavigationUtil.GetCurrentApp()).MainPage = new NavigationPageGradientHeader(new CustomAlertPage("No Internet Access", "NoInternetAccess.png"));
            });
        }
        protected void ShowDialog(Exception ex)
        {
            LoggerUtility.LogErrorMessage(ex);
            Device.BeginInvokeOnMainThread(async () =>
            {
                // DisplayAlert returns true for the accept button, "Exit", which closes the app;
                // "Try Again" returns false and sends the user to the login page.
                var stayInSession = await (NavigationUtil.GetCurrentApp()).MainPage.DisplayAlert("Server Error", "Internal server error please try again later ", "Exit", "Try Again");
                if (stayInSession)
                {
                    DependencyService.Get<ISpecificFeature>().CloseApp();
                    return;
                }
                (NavigationUtil.GetCurrentApp()).MainPage = new NavigationPageGradientHeader(new LoginMainPage(true, false));
            });
        }
    }
}
