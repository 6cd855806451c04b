using FormsHost;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Views.LogIn;
using PatientPortalMobileApp.Views.Start;
using Plugin.Connectivity;
using Xunit;

namespace PatientPortalMobileApp.Tests
{
    public class StartTests
    {
        // Job A1: the intro slides on the first launch, their get-started step leads to login,
        // later launches open the login page, and offline the "No Internet Access" page shows.
        [Fact]
        public void FirstLaunchShowsSlidesThenLoginAndOfflineShowsNoInternet()
        {
            var phone = Driver.NewPhone();
            Driver.Launch(phone);
            Assert.IsType<StartPage>(Phone.CurrentPage);
            Driver.Tap("Get Started");
            Assert.IsType<LoginMainPage>(Phone.CurrentPage);

            Driver.Launch(phone);
            Assert.IsType<LoginMainPage>(Phone.CurrentPage);

            Driver.Launch(phone, online: false);
            var alert = Assert.IsType<CustomAlertPage>(Phone.CurrentPage);
            Assert.Contains("No Internet Access", Phone.Describe(alert));
            CrossConnectivity.Current.IsConnected = true;
        }
    }
}
