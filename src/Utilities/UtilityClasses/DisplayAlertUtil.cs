/*
 * Shows user-facing messages: modal alerts on the current app's main page, and short or long
 * toasts through the IMessage dependency service. CheckForErrorAndDisplayAlert and ShowErrorDialog
 * queue their alerts onto the main thread, so both return before the alert appears.
 * ShowErrorDialog also logs the exception and closes the app once its alert is dismissed.
 */
using System;
using System.Threading.Tasks;
using PatientPortalMobileApp.Utilities.Interfaces;
using Xamarin.Forms;

namespace PatientPortalMobileApp.Utilities.UtilityClasses
{
    public class DisplayAlertUtil
    {
        /// <summary>
        /// Checks the for error and display alert.
        /// </summary>
        /// <returns><c>true</c>, if for error and display alert was checked, <c>false</c> otherwise.</returns>
        /// <param name="errMsg">Error message.</param>
        public static bool CheckForErrorAndDisplayAlert(string errMsg)
        {
            var currPage = NavigationUtil.GetCurrentApp().MainPage;
            // Returns true only for a non-null message without the "Error:" prefix. A null message
            // shows a generic alert and returns false. An "Error:" message shows its text without
            // the prefix and returns false, e.g. "Error:Invalid code" shows "Invalid code".
            if (errMsg != null)
            {
                if (errMsg.StartsWith("Error:"))
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Replace removes every occurrence of "Error:", not only the leading one.
                        var noError = errMsg.Replace("Error:", "");
                        currPage.DisplayAlert("Alert", noError ?? "", "OK");
                    });
                    return false;
                }
                return true;
            }
            Device.BeginInvokeOnMainThread(() =>
            {
                currPage.DisplayAlert("Something went wrong!", "", "OK");
            });
            return false;
        }

        public static void ShowLongToastAlert(String title, String msg, String buttonText)
        {
            DependencyService.Get<IMessage>().LongAlert(msg);
        }

        public static void ShowShortToastAlert(String title, String msg, String buttonText)
        {
            DependencyService.Get<IMessage>().ShortAlert(msg);
        }

        public async static Task<bool> DisplayAlert(String title, String msg, String yesButton, String noButton)
        {
            // Resolves to true when yesButton is tapped and to false for noButton.
            return await NavigationUtil.GetCurrentApp().MainPage.DisplayAlert(title, msg, yesButton, noButton);
        }

        public static void ShowErrorDialog(Exception ex)
        {
            LoggerUtility.LogErrorMessage(ex);
            Device.BeginInvokeOnMainThread(async () =>
            {
                await NavigationUtil.GetCurrentApp().MainPage.DisplayAlert("Alert", "Something went wrong, please try again later", "Exit");
                // Runs only after the user dismisses the alert, because it follows the awaited
                // DisplayAlert.
                DependencyService.Get<ISpecificFeature>().CloseApp();
            });
        }

        internal static void ShowLongToastAlert(String msg)
        {
            DependencyService.Get<IMessage>().LongAlert(msg);
        }

        internal static void ShowShortToastAlert(String msg)
        {
            DependencyService.Get<IMessage>().ShortAlert(msg);
        }
    }
}
