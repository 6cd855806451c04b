using System;
using System.Linq;
using System.Text.RegularExpressions;
using FormsHost;
using PatientPortalMobileApp.Droid.SignupReference;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.ViewModel.SignUp;
using PatientPortalMobileApp.Views.Home;
using PatientPortalMobileApp.Views.LogIn;
using PatientPortalMobileApp.Views.SignUp;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xunit;

namespace PatientPortalMobileApp.Tests
{
    public class SignUpTests
    {
        const string Strong = "Sunny!Day7";

        // A later launch of a new phone: its login page.
        static void LoginPage()
        {
            var phone = Driver.NewPhone();
            Driver.Launch(phone);
            Driver.Tap("Get Started");
            Driver.Launch(phone);
        }

        static void Shows<T>() where T : Page => Assert.True(Phone.WaitUntil(() => Phone.CurrentPage is T), Phone.Describe());

        static void Toasted(string text) => Assert.True(Phone.WaitUntil(() => Phone.Toasts.Contains(text)), string.Join("\n", Phone.Toasts));

        // Taps ">" and waits until its work (run in the background) is done.
        static void Forward()
        {
            var button = Driver.Button(">");
            Driver.Tap(button);
            Assert.True(Phone.WaitUntil(() => button.Command.CanExecute(null)));
            Phone.WaitIdle();
        }

        static void Type(string name, string text) => Driver.Named<Entry>(name).Text = text;

        static void Pick(string list) => Driver.Named<ListView>(list).SelectedItem = Driver.Named<ListView>(list).ItemsSource.Cast<object>().First();

        static string TextedCode() => Regex.Match(Phone.Texts.Last(), @"\d+").Value;

        // "Forgot Password?" on the login page, then the email.
        static void ForgotPassword(string email)
        {
            LoginPage();
            Driver.Tap(Driver.Find<Label>(l => l.Text == "Forgot Password?"));
            Shows<ForgetPasswordPage>();
            Type("email", email);
            Forward();
        }

        // "Signup" on the login page, then the email.
        static void SignUp(string email)
        {
            LoginPage();
            Driver.Tap("Signup");
            Shows<SignUpPage>();
            Type("EmailEntry", email);
            Forward();
        }

        static void LogIn(string username, string password)
        {
            Type("user", username);
            Type("password", password);
            Driver.Tap("Login");
            Shows<HomePageScreen>();
        }

        // Job A4: the username is texted to the chosen phone; the app is back on the login page.
        [Fact]
        public void RecoverUsernameTextsItToThePhone()
        {
            ForgotPassword("john.doe@example.com");
            Shows<ChooseForgetPasswordProcess>();
            Pick("phoneList");
            Driver.Named<Switch>("retrieveUsername").IsToggled = true;
            Driver.Tap(">");
            Shows<LoginMainPage>();
            Toasted("An SMS has been sent containing your username");
            Assert.True(Phone.WaitUntil(() => Phone.Texts.Contains("Your Portal username is jdoe")));
        }

        // Job A5: the texted reset code fills the reset page; the new password then logs in.
        [Fact]
        public void ResetPasswordByTextedCodeThenLogIn()
        {
            ForgotPassword("john.doe@example.com");
            Shows<ChooseForgetPasswordProcess>();
            Pick("phoneList");
            Driver.Named<Switch>("resetPassword").IsToggled = true;
            Driver.Tap(">");
            Shows<ResetPasswordPage>();
            Assert.Equal(TextedCode(), Driver.Named<Entry>("activationCode").Text);
            Type("newPassword", Strong);
            Type("confirmPassword", Strong);
            Driver.Tap(">");
            Shows<LoginMainPage>();
            Toasted("Your password has been reset");
            LogIn("jdoe", Strong);
        }

        // Jobs A6-A9: email, phone (the texted code fills the next page after the app's 15 s
        // wait), name and birth date, username and password: the new account logs in.
        [Fact]
        public void SignUpMakesAnAccountThatLogsIn()
        {
            SignUp("maria.lee@example.com");
            Shows<PhoneSignUpPage>();
            Assert.Contains("(2 items)", Phone.Describe());
            Pick("PhoneListView");
            Assert.True(Phone.WaitUntil(() => Phone.CurrentPage is RegisterPage, 25000), Phone.Describe());
            Assert.Equal(TextedCode(), Driver.Named<Entry>("activationCode").Text);
            Type("firstName", "Maria");
            Type("lastName", "Lee");
            Driver.Named<DatePicker>("date").Date = new DateTime(1992, 1, 15);
            Forward();
            Shows<ContinueRegisterPage>();
            Type("userName", "mlee");
            Type("newPassword", Strong);
            Type("confirmPassword", Strong);
            Forward();
            Shows<LoginMainPage>();
            Toasted("Successful Registration");
            LogIn("mlee", Strong);
        }

        // A4/A5's checks: a blank email does nothing, a malformed or unknown one toasts (one with a
        // long top-level domain is asked of the portal); without a phone nothing is sent; a send
        // that fails (offline) is retried, then the login page shows.
        [Fact]
        public void ForgotPasswordRejectsBadEmailMissingPhoneAndFailedSend()
        {
            ForgotPassword(" ");
            var toasts = Phone.Toasts.Count;
            Assert.IsType<ForgetPasswordPage>(Phone.CurrentPage);
            Assert.Equal(toasts, Phone.Toasts.Count);
            Type("email", "john.doe@example");
            Forward();
            Toasted("Invalid email address");
            Type("email", "maria.lee@example.com");
            Forward();
            Toasted("Invalid email address, please contact your practice.");
            Type("email", "maria.lee@clinic.health");
            Forward();
            Assert.Equal(2, Phone.Toasts.Count(t => t == "Invalid email address, please contact your practice."));
            Type("email", "john.doe@example.com");
            Forward();
            Shows<ChooseForgetPasswordProcess>();
            Driver.Named<Switch>("retrieveUsername").IsToggled = true;
            Driver.Tap(">");
            Toasted("Please select cell Phone numeber to send your username");
            Driver.Named<Switch>("resetPassword").IsToggled = true;
            Driver.Tap(">");
            Toasted("Please select cell Phone numeber to send your activation code");
            Assert.Empty(Phone.Texts);
            Pick("phoneList");
            CrossConnectivity.Current.IsConnected = false;
            Driver.Tap(">");
            Shows<LoginMainPage>();
            CrossConnectivity.Current.IsConnected = true;
            Toasted("Please try again later");
            Assert.False(Phone.IsClosed);
        }

        // A5's checks on the reset page: the passwords must match and be strong; a wrong code is
        // refused by the portal and the old password still logs in.
        [Fact]
        public void ResetPasswordChecksPasswordsAndCode()
        {
            ForgotPassword("john.doe@example.com");
            Shows<ChooseForgetPasswordProcess>();
            Pick("phoneList");
            Driver.Named<Switch>("resetPassword").IsToggled = true;
            Driver.Tap(">");
            Shows<ResetPasswordPage>();
            Type("newPassword", Strong);
            Type("confirmPassword", "Sunny!Day8");
            Driver.Tap(">");
            Toasted("Passwords do not match");
            Type("newPassword", "sunnyday");
            Type("confirmPassword", "sunnyday");
            Driver.Tap(">");
            Assert.IsType<ResetPasswordPage>(Phone.CurrentPage);
            Assert.Contains(Phone.Toasts, t => t.StartsWith("Password should contain"));
            Type("newPassword", Strong);
            Type("confirmPassword", Strong);
            Type("activationCode", "000000");
            Driver.Tap(">");
            Shows<LoginMainPage>();
            Toasted("Invalid reset code");
            LogIn("jdoe", "Passw0rd!");
        }

        // A6/A7's checks: a malformed email, or one that already has an account, toasts; without a
        // phone no code is sent; a send that fails (offline) is retried, then the login page shows.
        [Fact]
        public void SignUpRejectsBadEmailMissingPhoneAndFailedSend()
        {
            SignUp("maria.lee@example");
            Toasted("Invalid email address");
            Type("EmailEntry", "john.doe@example.com");
            Forward();
            Assert.Equal(2, Phone.Toasts.Count(t => t == "Invalid email address"));
            Type("EmailEntry", "maria.lee@example.com");
            Forward();
            Shows<PhoneSignUpPage>();
            Forward();
            Toasted("Specify a cell phone to receive activation code");
            Assert.Empty(Phone.Texts);
            CrossConnectivity.Current.IsConnected = false;
            Pick("PhoneListView");
            Shows<LoginMainPage>();
            CrossConnectivity.Current.IsConnected = true;
            Toasted("Please try again later");
        }

        // A8/A9's checks, on the register page as the app opens it where texts are not read (the
        // code sent, the field empty): name, birth date this year, a code that is not a number or
        // that the portal refuses; then a weak or mismatched password, a username in use, and a
        // name the portal's records do not hold: no account is made.
        [Fact]
        public void RegisterStepsCheckFieldsCodeUsernameAndRecords()
        {
            SignUp("maria.lee@example.com");
            Shows<PhoneSignUpPage>();
            var phone = (patientPhoneList)Driver.Named<ListView>("PhoneListView").ItemsSource.Cast<object>().First();
            Assert.Equal("done", ((PhoneViewModel)((ContentPage)Phone.CurrentPage).Content.BindingContext).SendSms(phone.phoneNumberEncrypted));
            NavigationUtil.NavigationPushAsync(new RegisterPage("maria.lee@example.com", phone.phoneNumberEncrypted, ""));
            Shows<RegisterPage>();
            Assert.True(Phone.WaitUntil(() => Phone.Texts.Any()));
            var toasts = Phone.Toasts.Count;
            Type("firstName", "Mary");
            Type("lastName", "Lee");
            Forward();
            Driver.Named<DatePicker>("date").Date = new DateTime(1992, 1, 15);
            Type("activationCode", "12a");
            Forward();
            Assert.Equal(toasts, Phone.Toasts.Count);
            Type("activationCode", "111111");
            Forward();
            Toasted("Invalid activation code");
            Assert.IsType<RegisterPage>(Phone.CurrentPage);
            Type("activationCode", TextedCode());
            Forward();
            Shows<ContinueRegisterPage>();
            Type("userName", "jdoe");
            Type("newPassword", "sunnyday");
            Type("confirmPassword", "sunnyday");
            Forward();
            Assert.Contains(Phone.Toasts, t => t.StartsWith("Password should contain"));
            Type("newPassword", Strong);
            Forward();
            Toasted("Passwords do not match");
            Type("confirmPassword", Strong);
            Forward();
            Toasted("This username is already used");
            Type("userName", "mlee");
            Forward();
            Toasted("Your name or birth date does not match our records");
            Assert.IsType<ContinueRegisterPage>(Phone.CurrentPage);
            Assert.True(new SignupEndpoint().checkUsernameAvailability("mlee"));
        }
    }
}
