using System.Threading.Tasks;
using Xamarin.Forms;

namespace PatientPortalMobileApp.Utilities.UtilityClasses
{
    /// <summary>
    /// Navigation for view models and service helpers. Pages push and pop on App.MainNavigation,
    /// the stack of the page that appeared last; the work is marshalled to the UI thread because
    /// callers may run off it.
    /// </summary>
    public class NavigationUtil
    {
        public static App GetCurrentApp()
        {
            return (App)Application.Current;
        }

        public static Task NavigationPushAsync(Page page)
        {
            return Device.IsInvokeRequired ? Device.InvokeOnMainThreadAsync(() => App.MainNavigation.PushAsync(page)) : App.MainNavigation.PushAsync(page);
        }

        /// <summary>
        /// With popGlobalNavigation the page is popped from the main page's own stack instead.
        /// </summary>
        public static Task NavigationPopAsync(bool animated = true, bool popGlobalNavigation = false)
        {
            return Device.InvokeOnMainThreadAsync(() => (popGlobalNavigation ? GetCurrentApp().MainPage.Navigation : App.MainNavigation).PopAsync(animated));
        }
    }
}
