using System.Collections.Generic;
using System.Linq;
using FormsHost;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Views.Account.AccountMainPage;
using PatientPortalMobileApp.Views.Account.AccPerm;
using PatientPortalMobileApp.Views.Account.ChangePassword;
using PatientPortalMobileApp.Views.Home;
using PatientPortalMobileApp.Views.LogIn;
using Plugin.Connectivity;
using PortalService;
using Xamarin.Forms;
using Xunit;

namespace PatientPortalMobileApp.Tests
{
    public class AccountTests
    {
        const string Failed = "Something went wrong \nplease try again later";

        // Taps the tile of the current page (settings hub, permissions page) with that caption.
        static void OpenTile(string caption)
        {
            var tile = Driver.Descendants(Phone.CurrentPage).OfType<HomePageIcon>().First(t => t.Item.LabelText == caption);
            Driver.Tap(Driver.Descendants(tile).OfType<View>().First(v => v.GestureRecognizers.Count > 0));
        }

        // From the home page: Settings, Account Permissions, then that list, once its cards came.
        static ListView OpenList(string caption, int cards)
        {
            Driver.OpenTile("Settings");
            OpenTile("Account Permissions");
            OpenTile(caption);
            var list = Driver.Find<ListView>(l => true);
            Assert.True(Phone.WaitUntil(() => list.ItemsSource.Cast<object>().Count() == cards, 5000), Phone.Describe());
            return list;
        }

        static List<string> Card(ListView list, int index) =>
            Driver.Descendants(list.TemplatedItems[index]).OfType<Label>().Where(l => !(l is FontAwesomeHomeLabel)).Select(l => l.Text).ToList();

        // Taps a button of a card; returns the toast that tells how it went.
        static string Press(ListView list, int index, string button)
        {
            int toasts = Phone.Toasts.Count;
            Driver.Tap(Driver.Descendants(list.TemplatedItems[index]).OfType<Button>().First(b => b.Text == button));
            Assert.True(Phone.WaitUntil(() => Phone.Toasts.Count > toasts));
            Phone.WaitIdle();
            return Phone.Toasts.Last();
        }

        static int SessionPatient() => PortalStore.PatientId(App.viewModelObj.token);

        static void Type(string oldPassword, string newPassword, string confirm)
        {
            Driver.Named<Entry>("oldPassword").Text = oldPassword;
            Driver.Named<Entry>("newPassword").Text = newPassword;
            Driver.Named<Entry>("confirmPassword").Text = confirm;
            Driver.Tap("Update");
        }

        // Job A14: the Settings tile opens the hub, whose tiles open Change Password and Account
        // Permissions with its three lists.
        [Fact]
        public void SettingsHubOpensChangePasswordAndPermissions()
        {
            Driver.LogIn();
            Driver.OpenTile("Settings");
            Assert.IsType<AccountMainPage>(Phone.CurrentPage);
            OpenTile("Change Password");
            Assert.IsType<ChangePasswordMainScreen>(Phone.CurrentPage);
            Driver.Back();
            OpenTile("Account Permissions");
            Assert.IsType<PMPage>(Phone.CurrentPage);
            Assert.Equal(new[] { "My Accounts", "Access To Me", "Access To Others", "Pending Requests" },
                Driver.Descendants(Phone.CurrentPage).OfType<HomePageIcon>().Select(t => t.Item.LabelText));
        }

        // Job A15: the password is changed, the login page asks to log in again, and the new
        // password logs in.
        [Fact]
        public void ChangePasswordThenLogInWithTheNewOne()
        {
            Driver.LogIn();
            Driver.OpenTile("Settings");
            OpenTile("Change Password");
            Type("Passw0rd!", "N3w!Passw0rd", "N3w!Passw0rd");
            Assert.True(Phone.WaitUntil(() => Phone.CurrentPage is LoginMainPage), Phone.Describe());
            Assert.Equal("Password changed please re-login", Phone.Toasts.Last());
            Driver.Named<Entry>("user").Text = "jdoe";
            Driver.Named<Entry>("password").Text = "N3w!Passw0rd";
            Driver.Tap("Login");
            Assert.True(Phone.WaitUntil(() => Phone.CurrentPage is HomePageScreen), Phone.Describe());
        }

        // A15's checks: an empty field takes the focus (on the main thread), then a mismatch, a
        // weak password and a wrong old password each toast and leave the page; offline, the
        // change fails and no login is asked for.
        [Fact]
        public void ChangePasswordChecksFieldsAndOldPassword()
        {
            Driver.LogIn();
            Driver.OpenTile("Settings");
            OpenTile("Change Password");
            var focused = new List<bool>();
            Driver.Named<Entry>("newPassword").FocusChangeRequested += (s, e) => focused.Add(Phone.IsMainThread);
            Type("Passw0rd!", "", "");
            Assert.True(Phone.WaitUntil(() => focused.Count == 1));
            Assert.True(focused.Single());

            int before = Phone.Toasts.Count;
            Type("Passw0rd!", "N3w!Passw0rd", "N3w!Passw0rd1");
            Type("Passw0rd!", "weakpass", "weakpass");
            Type("Wr0ng!Pass", "N3w!Passw0rd", "N3w!Passw0rd");
            Assert.True(Phone.WaitUntil(() => Phone.Toasts.Count == before + 3));
            Phone.WaitIdle();
            var toasts = Phone.Toasts.Skip(before).ToList();
            Assert.Equal("Passwords do not match", toasts[0]);
            Assert.StartsWith("Password should contain at least one lower case letter", toasts[1]);
            Assert.Equal("Failed to update password.", toasts[2]);
            Assert.IsType<ChangePasswordMainScreen>(Phone.CurrentPage);

            CrossConnectivity.Current.IsConnected = false;
            Type("Passw0rd!", "N3w!Passw0rd", "N3w!Passw0rd");
            Assert.True(Phone.WaitUntil(() => Phone.Toasts.Count == before + 4));
            CrossConnectivity.Current.IsConnected = true;
            Phone.WaitIdle();
            Assert.Equal("Failed to update password.", Phone.Toasts.Last());
            Assert.IsType<CustomAlertPage>(Phone.CurrentPage);
        }

        // Jobs A16 and A18's select: jdoe selects Anna Smith's record under Access To Others, and
        // My Accounts then switches back to his own.
        [Fact]
        public void SelectAnotherPatientThenMyAccountsSwitchesBack()
        {
            Driver.LogIn();
            var others = OpenList("Access To Others", 1);
            Assert.Equal(new[] { "Username", "asmith", "Name", "Anna Smith", "Clinic", "Lakeside Family Clinic" }, Card(others, 0));
            Assert.Equal("Permission changed.", Press(others, 0, "Select Patient"));
            Assert.IsType<HomePageScreen>(Phone.CurrentPage);
            Assert.Equal(2, SessionPatient());

            var mine = OpenList("My Accounts", 1);
            Assert.Equal(new[] { "Username", "jdoe", "Name", "John Doe", "Clinic", "Lakeside Family Clinic" }, Card(mine, 0));
            Assert.Equal("Permission changed.", Press(mine, 0, "Change Patient"));
            Assert.IsType<HomePageScreen>(Phone.CurrentPage);
            Assert.Equal(1, SessionPatient());
        }

        // Job A17: Access To Me lists asmith; Revoke takes her access away.
        [Fact]
        public void AccessToMeRevokesAUser()
        {
            Driver.LogIn();
            var list = OpenList("Access To Me", 1);
            Assert.Contains("asmith", Card(list, 0));
            Assert.Equal("Permission revoked", Press(list, 0, "Revoke"));
            Driver.Back();
            OpenTile("Access To Me");
            Assert.True(Phone.WaitUntil(() => Phone.Describe().Contains("(0 items)")), Phone.Describe());
        }

        // Job A18: Release gives up jdoe's access to Anna Smith's record.
        [Fact]
        public void AccessToOthersReleasesMyAccess()
        {
            Driver.LogIn();
            var list = OpenList("Access To Others", 1);
            Assert.Equal("Permission released", Press(list, 0, "Release"));
            Driver.Back();
            OpenTile("Access To Others");
            Assert.True(Phone.WaitUntil(() => Phone.Describe().Contains("(0 items)")), Phone.Describe());
        }

        // A17/A18's failure: the card stays after its access is gone, and acting on it again
        // (revoke, release, select) gets no reply: a failure toast, the session unchanged.
        [Fact]
        public void ActingOnAGonePermissionFails()
        {
            Driver.LogIn();
            var list = OpenList("Access To Me", 1);
            Press(list, 0, "Revoke");
            Assert.Equal(Failed, Press(list, 0, "Revoke"));
            Driver.Back();
            OpenTile("Access To Others");
            list = Driver.Find<ListView>(l => true);
            Assert.True(Phone.WaitUntil(() => list.ItemsSource.Cast<object>().Count() == 1));
            Press(list, 0, "Release");
            Assert.Equal(Failed, Press(list, 0, "Release"));
            Assert.Equal(Failed, Press(list, 0, "Select Patient"));
            Assert.Equal(1, SessionPatient());
        }

        // Job A19: jdoe accepts bwhite's pending request, and bwhite's Access To Others then
        // lists John Doe.
        [Fact]
        public void PendingRequestAcceptedGivesAccess()
        {
            Driver.LogIn();
            var list = OpenList("Pending Requests", 1);
            Assert.Contains("bwhite", Card(list, 0));
            Assert.Equal("Permission accepted.", Press(list, 0, "Accept"));
            Driver.Back();
            Driver.Back();
            Driver.Back();
            Driver.OpenTile("Logout");
            Driver.Named<Entry>("user").Text = "bwhite";
            Driver.Named<Entry>("password").Text = "Gr33n!Tea";
            Driver.Tap("Login");
            Assert.True(Phone.WaitUntil(() => Phone.CurrentPage is HomePageScreen), Phone.Describe());
            Assert.Contains("John Doe", Card(OpenList("Access To Others", 1), 0));
        }

        // A19's reject: the request is gone when the list is opened again.
        [Fact]
        public void PendingRequestRejectedIsGone()
        {
            Driver.LogIn();
            var list = OpenList("Pending Requests", 1);
            Assert.Equal("Permission rejected.", Press(list, 0, "Reject"));
            Driver.Back();
            OpenTile("Pending Requests");
            Assert.True(Phone.WaitUntil(() => Phone.Describe().Contains("(0 items)")), Phone.Describe());
        }
    }
}
