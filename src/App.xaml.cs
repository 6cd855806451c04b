/*
 * Chooses the first page when the app starts: an alert page when offline, otherwise a one-time
 * start page on the first launch and the login page after that, tracked by a persisted
 * "StartPageFlag" property. Whenever MainPage changes, the static MainNavigation is re-pointed at
 * the new page's navigation stack. App Center analytics and crash reporting start at the end of
 * OnStart, and sleep and resume force a garbage collection.
 */
using Plugin.Connectivity;
using System;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.CustomControls;
using Xamarin.Forms;
using PatientPortalMobileApp.Views.Start;
using PatientPortalMobileApp.Views.LogIn;
using PatientPortalMobileApp.Views;
using Common;


namespace PatientPortalMobileApp
{
    public partial class App : Application
	{
        public Xamarin.Forms.NavigationPage MyProperty { get; set; }
        /// <summary>
        /// Static, so there is one value for the whole app; OnPropertyChanged resets it each time
        /// MainPage is replaced.
        /// </summary>
        public static INavigation MainNavigation { get; set; }
        // The view model of the screen on top; commands lock and unlock it while they run.
        public static BaseINotifyViewModel viewModelObj { get; set; }
        public App ()
		{

			InitializeComponent();
        }
        private void ShowNoInternetPage()
        {
          NavigationUtil.GetCurrentApp().MainPage = new NavigationPageGradientHeader(new CustomAlertPage("No Internet Access", "NoInternetAccess.png"));       
        }
        protected override void OnStart()
        {            
            // When offline, the alert page is shown and the flag is neither read nor changed.
            if (!CrossConnectivity.Current.IsConnected)
            {
                ShowNoInternetPage();
            }
            else
            {

                // On the first run the key is missing, so it is created as true and saved before
                // the check below reads it.
                if (!NavigationUtil.GetCurrentApp().Properties.ContainsKey("StartPageFlag"))
                {
                    NavigationUtil.GetCurrentApp().Properties["StartPageFlag"] = true;
                    NavigationUtil.GetCurrentApp().SavePropertiesAsync();
                }

                // The cast assumes the stored value is a bool. On the first launch the flag is
                // true, so StartPage is shown and the flag is saved as false. Later launches read
                // false and open the login page inside a gradient-header navigation page.
                if ((bool)Application.Current.Properties["StartPageFlag"])
                {
                    MainPage = new StartPage();
                    NavigationUtil.GetCurrentApp().Properties["StartPageFlag"] = false;
                    NavigationUtil.GetCurrentApp().SavePropertiesAsync();
                }
                else
                    MainPage = new NavigationPageGradientHeader(new LoginMainPage(true, false));

            }
            // This runs on every start, including the offline path, after MainPage has already
            // been set.
            AppCenter.Start("android={Your Android App secret here};" +
              "uwp={Your UWP App secret here};" +
              "ios={Your iOS App secret here};",
              typeof(Analytics), typeof(Crashes));
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // A new main page brings its own stack, and a pop leaves the page that set
            // MainNavigation; pages that appear later set theirs.
            if (propertyName == nameof(MainPage))
            {
                // If MainPage is cleared, the null-conditional sets MainNavigation to null.
                MainNavigation = MainPage?.Navigation;
                if (MainPage is NavigationPage navigationPage)
                    navigationPage.Popped += (sender, e) => MainNavigation = navigationPage.Navigation;
            }
        }

        protected override void OnSleep()
        {
            GC.Collect();
            base.OnSleep();
        }

        protected override void OnResume()
        {
            GC.Collect();
            base.OnResume();
        }
    }
}
