using System.Collections.Generic;
using System.Linq;
using FormsHost;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.PortalTickerReference;
using PatientPortalMobileApp.Droid.SettingsReference;
using PatientPortalMobileApp.Views.Home;
using PatientPortalMobileApp.Views.LogIn;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using PortalService;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xunit;

namespace PatientPortalMobileApp.Tests
{
    public class LoginHomeTests
    {
        // A later launch of the phone: its login page (the start slides were seen before).
        static string LoginPage()
        {
            var phone = Driver.NewPhone();
            Driver.Launch(phone);
            Driver.Tap("Get Started");
            Driver.Launch(phone);
            return phone;
        }

        // The phone's data kept, the portal not reset (a relaunch, not a new day).
        static void Relaunch(string phone)
        {
            Phone.DataDirectory = phone;
            Phone.Start();
            Phone.WaitIdle();
        }

        static void Sensor(FingerprintAuthenticationResultStatus status) => CrossFingerprint.SetSensor(reason => status);

        static string Badge(string tile)
        {
            var item = Driver.Tiles().First(t => t.CommandParameterIcon == tile).Item;
            return item.IconNotificationIsVisible ? item.IconNotificationText : null;
        }

        // Job A2: the typed username and password log in; the home page greets the user and the
        // phone keeps the credentials, encrypted, for the fingerprint.
        [Fact]
        public void LogInWithPasswordOpensHomeAndSavesCredentials()
        {
            Driver.LogIn();
            Assert.Equal("Hello Jdoe", Phone.CurrentPage.Title);
            var saved = Application.Current.Properties;
            Assert.Equal("Jdoe", saved["plainUsername"]);
            Assert.Equal(256, Assert.IsType<byte[]>(saved["username"]).Length);
            Assert.Equal(256, Assert.IsType<byte[]>(saved["password"]).Length);
        }

        // A2's checks: an empty field takes the focus, a wrong password toasts and logs nobody in.
        [Fact]
        public void LoginFocusesEmptyFieldAndRejectsWrongPassword()
        {
            LoginPage();
            var user = Driver.Named<Entry>("user");
            var password = Driver.Named<Entry>("password");
            var focused = new List<Entry>();
            user.FocusChangeRequested += (s, e) => focused.Add(user);
            password.FocusChangeRequested += (s, e) => focused.Add(password);
            Driver.Tap("Login");
            user.Text = "jdoe";
            Driver.Tap("Login");
            password.Text = "Passw0rd";
            Driver.Tap("Login");
            Assert.Equal(new[] { user, password }, focused);
            Assert.Equal("Wrong username or password", Phone.Toasts.Last());
            Assert.IsType<LoginMainPage>(Phone.CurrentPage);
            Assert.False(Application.Current.Properties.ContainsKey("username"));
        }

        // Job A3: with a sensor and saved credentials the fingerprint slide comes first; its
        // prompt (here after a first one was cancelled) logs in with the saved credentials.
        [Fact]
        public void FingerprintSlideComesFirstAndLogsIn()
        {
            Driver.LogIn();
            Sensor(FingerprintAuthenticationResultStatus.Canceled);
            Relaunch(Phone.DataDirectory);
            Driver.Find<FingerPrintLoginPage>(v => true);
            Sensor(FingerprintAuthenticationResultStatus.Succeeded);
            Driver.Tap("Authenticate");
            CrossFingerprint.SetSensor(null);
            Assert.True(Phone.WaitUntil(() => Phone.CurrentPage is HomePageScreen), Phone.Describe());
            Assert.Equal("Hello Jdoe", Phone.CurrentPage.Title);
        }

        // A3's branches: no sensor gives a notice once; a failed touch toasts; a fallback, or saved
        // credentials that the portal no longer takes, give the login page without the fingerprint.
        [Fact]
        public void FingerprintNoticeFailureFallbackAndStaleCredentials()
        {
            Driver.LogIn();
            Assert.StartsWith("Your fingerprint gesture is not available", Phone.Toasts.Single());
            var phone = Phone.DataDirectory;
            Relaunch(phone);
            Assert.Empty(Phone.Toasts);
            try
            {
                Sensor(FingerprintAuthenticationResultStatus.Failed);
                Relaunch(phone);
                Assert.Equal(new[] { "Press again" }, Phone.Toasts);
                Driver.Find<FingerPrintLoginPage>(v => true);

                Sensor(FingerprintAuthenticationResultStatus.FallbackRequested);
                Relaunch(phone);
                Assert.Single(Driver.Find<RadSlideView>(v => true).ItemsSource.Cast<object>());
                Driver.Find<UserNameLoginView>(v => true);

                // The password was changed elsewhere.
                Driver.LogIn();
                new SettingsEndpoint().changePassword(App.viewModelObj.token, "N3w!Passw0rd", "Passw0rd!");
                Sensor(FingerprintAuthenticationResultStatus.Succeeded);
                Relaunch(Phone.DataDirectory);
                Assert.StartsWith("Invalid authentication", Phone.Toasts.Single());
                Driver.Find<UserNameLoginView>(v => true);
            }
            finally
            {
                CrossFingerprint.SetSensor(null);
            }
        }

        // Job A11: the home page's ten tiles, each opening its page; Finance is coming soon.
        [Fact]
        public void HomeTilesOpenTheirPages()
        {
            Driver.LogIn();
            var pages = new Dictionary<string, string>
            {
                ["Ticker"] = "TickerMainPageView", ["Appointments"] = "CalendarView", ["Message"] = "MessageMasterDetailsView",
                ["Profile"] = "ProfilePage", ["Insurance"] = "InsuranceMainPage", ["Records"] = "RecordsMainPage",
                ["Finance"] = "CustomAlertPage", ["Documents"] = "DocumentMainPage", ["Settings"] = "AccountMainPage",
            };
            Assert.Equal(pages.Keys.Concat(new[] { "Logout" }), Driver.Tiles().Select(t => t.CommandParameterIcon));
            foreach (var tile in pages)
            {
                Driver.OpenTile(tile.Key);
                Assert.Equal(tile.Value, Phone.CurrentPage.GetType().Name);
                Phone.CurrentPage.Navigation.PopAsync();
                Phone.WaitIdle();
            }
        }

        // Job B9: the Message and Appointments tiles show the new messages and future
        // appointments; none hides the badge; a count that fails leaves the badge as it was.
        [Fact]
        public void HomeBadgesShowTheCounts()
        {
            Driver.LogIn("bwhite", "Gr33n!Tea");
            Assert.Null(Badge("Message"));
            Assert.Null(Badge("Appointments"));

            Driver.LogIn();
            Assert.Equal("2", Badge("Message"));
            Assert.Equal("3", Badge("Appointments"));
            Driver.OpenTile("Finance");
            PortalStore.Reset();
            Phone.CurrentPage.Navigation.PopAsync();
            Phone.WaitIdle();
            Assert.IsType<HomePageScreen>(Phone.CurrentPage);
            Assert.Equal("2", Badge("Message"));
        }

        // Job A12: logging out shows the login page with the username slide first, and the
        // fingerprint is not asked for on its own.
        [Fact]
        public void LogoutShowsUsernameSlideFirst()
        {
            Driver.LogIn();
            Sensor(FingerprintAuthenticationResultStatus.Succeeded);
            Driver.OpenTile("Logout");
            CrossFingerprint.SetSensor(null);
            Assert.IsType<LoginMainPage>(Phone.CurrentPage);
            var slides = Driver.Find<RadSlideView>(v => true);
            Assert.Equal(2, slides.ItemsSource.Cast<object>().Count());
            Driver.Find<UserNameLoginView>(v => true);
        }

        // Job A13: the ticker lists the portal's items newest first; a tapped item shows its body,
        // and tapped again after the alert, shows it again.
        [Fact]
        public void TickerListsItemsAndShowsBody()
        {
            Driver.LogIn();
            Driver.OpenTile("Ticker");
            var list = Driver.Find<ListView>(l => true);
            var items = list.ItemsSource.Cast<patientPortalTicker>().ToList();
            Assert.Equal(new[] { "Flu shots available", "Holiday closure", "New portal features" }, items.Select(t => t.name));
            Assert.Equal("The clinic is closed on <b>public holidays</b>.", items[1].shortDescMob);
            list.SelectedItem = items[1];
            Phone.WaitIdle();
            list.SelectedItem = items[1];
            Phone.WaitIdle();
            Assert.Equal(2, Phone.Dialogs.Count);
            Assert.All(Phone.Dialogs, dialog => Assert.Equal("Holiday closure", dialog.Title));
            Assert.StartsWith("The clinic is closed on public holidays.", Phone.Dialogs[0].Message);
        }
    }
}
