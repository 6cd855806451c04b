/*
 * View model for the login screen. It binds the user name and password fields and wires commands
 * for password login, sign-up, forgotten password and fingerprint sign-in. Password login encrypts
 * both fields with an RSA public key from the login utility object and sends them with the device
 * agent and local IP. On success it saves the encrypted bytes and a display name in application
 * properties, then replaces the main page with the home screen. Fingerprint sign-in replays the
 * encrypted bytes stored under "username" and "password", which password login writes.
 */
using Common;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Views.Home;
using PatientPortalMobileApp.Views.LogIn;
using PatientPortalMobileApp.Views.SignUp;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using System;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Login
{
    public partial class LoginViewModel : Common.BaseINotifyViewModel
    {
        #region constructor

        /// <summary>
        /// Unlocks the UI first. When isFingerPrint is true it creates the fingerprint command and,
        /// unless logoutflag is set, starts a fingerprint prompt at once. When isFingerPrint is
        /// false, FingerprintButtonCommand stays null.
        /// </summary>
        public LoginViewModel(bool isFingerPrint,bool logoutflag = false)
        {
            UnLockUserInterAction();
            try
            {
                // Must be assigned before Authenticate is called, because SetResultAsync calls
                // loginRef.Login.
                loginRef = ReferenceUtilities.LoadLoginUtillObject();
                if (isFingerPrint)
                {
                    FingerprintButtonCommand = new ClickCommandAction(FingerPrintAction);
                    if(!logoutflag)
                    {
                        // Authenticate is async void, so the constructor returns before the prompt
                        // finishes. Exceptions from it are caught and shown inside Authenticate,
                        // not by the catch below.
                        Authenticate();

                    }
                    
                }

                LoginCommand = new ClickCommandAction(Login);
                SignupCommand = new ClickCommandAction(SignUp);
                ForgetPasswordCommand = new TapCommandAction(ForgetPassword);
               
            }
            catch (Exception e)
            {
                DisplayAlertUtil.ShowErrorDialog(e);
            }

        }

        /// <summary>
        /// Password-only login: no fingerprint command and no automatic prompt.
        /// </summary>
        public LoginViewModel() : this(false, false)
        {
            
        }

        #endregion

        #region fields

        private string userName;
        private string password;
        private LoginViewModel myLoginViewModel;
        /// <summary>
        /// Supplies the public key through generateKey and performs the server login through Login.
        /// </summary>
        private ReferencesUtilities.LoginUtill loginRef;

        #endregion

        #region commands

        public ClickCommandAction FingerprintButtonCommand { get; set; }
        public ClickCommandAction LoginCommand { get; set; }
        public ClickCommandAction SignupCommand { get; set; }
        public TapCommandAction ForgetPasswordCommand { get; set; }

        #endregion

        #region properteis

        #region username property

        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
                // The string passed must match the property name exactly, or bound views will not
                // refresh.
                RaisePropertyChanged("UserName");
            }

        }
        #endregion

        #region password property

        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
                RaisePropertyChanged("Password");

            }
        }
        #endregion

        #region LoginViewmodel property

        /// <summary>
        /// Returns the view model.
        /// </summary>
        public LoginViewModel MyLoginViewModel
        {
            get { return myLoginViewModel; }
            set
            {
                myLoginViewModel = value;
                RaisePropertyChanged("MyLoginViewModel");
            }
        }



        #endregion

        #endregion

        #region Private actions on commands
        /// <summary>
        /// Checks fields in order, so an empty user name wins over an empty password. For an empty
        /// field it unlocks the UI and sends "UpdateFocus" with that field's name so the view can
        /// focus it. For example, user "ann" with password "" sends "Password".
        /// </summary>
        private void Login(object obj)
        {
            try
            {
                if (string.IsNullOrEmpty(UserName))
                {

                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                   {
                       UnLockUserInterAction();
                       MessagingCenter.Send(this, "UpdateFocus", "UserName");
                   });
                }
                else if (string.IsNullOrEmpty(Password))
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                   {
                       UnLockUserInterAction();
                       MessagingCenter.Send(this, "UpdateFocus", "Password");
                   });
                }
                else
                {

                    // Runs synchronously on the thread that executed the command, including the
                    // network call.
                    LoginWithPassword();
                }
            }
            catch (Exception e)
            {
                DisplayAlertUtil.ShowErrorDialog(e);
            }
        }

      



        private void SignUp(object obj)
        {
            NavigationUtil.NavigationPushAsync(new SignUpPage());
        }

        private void LoginWithPassword()
        {

            try
            {
                // The returned sbyte array is passed to DecodeX509PublicKey to build the RSA
                // provider. A null key shows an error and unlocks the UI before returning.
                sbyte[] key = loginRef.generateKey();
                if (key == null)
                {
                    DisplayAlertUtil.ShowErrorDialog(new Exception("Public key is null"));
                    UnLockUserInterAction();
                    return;
                }

                System.Security.Cryptography.RSACryptoServiceProvider RSAalg = RSAEncryption.DecodeX509PublicKey(key);
                // User name and password are encrypted separately with PKCS#1 v1.5 padding. The
                // UTF-8 plaintext must fit in the key size in bytes minus 11: with a 2048-bit key,
                // that is 245 bytes. Padding is random, so the ciphertext differs on each call.
                byte[] userBytes = RSAalg.Encrypt(Encoding.UTF8.GetBytes(userName), System.Security.Cryptography.RSAEncryptionPadding.Pkcs1);
                byte[] passBytes = RSAalg.Encrypt(Encoding.UTF8.GetBytes(password), System.Security.Cryptography.RSAEncryptionPadding.Pkcs1);

                string agent = DeviceInfoHelper.GetDeviceAgent();
                string localIP = DeviceInfoHelper.GetLocalIPAddress();
                // A null result returns at once, skipping the unlock further down.
                string result = loginRef.Login(userBytes, passBytes, localIP, agent);
                if (result == null)
                {
                    return;
                }
                // The literal "Un Authorized" means rejection. Any other reply is split on commas,
                // with the token at index 0 and the user name at index 1.
                if (!result.Equals("Un Authorized"))
                {
                    string[] resArr = result.Split(',');
                    if (resArr != null)
                    {
                        Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                       {
                           string tokenString = resArr[0];
                           string username = resArr[1];
                           // Capitalizes the first character and lowercases the rest: "jOHN"
                           // becomes "John". An empty name is stored as null.
                           username = !string.IsNullOrEmpty(username) ? username.Substring(0, 1).ToUpper() + username.Substring(1).ToLower() : null;
                           //store username and password
                           NavigationUtil.GetCurrentApp().Properties["plainUsername"] = username;
                           // The encrypted bytes are stored, not the plain text. Fingerprint
                           // sign-in later sends these same bytes back to Login.
                           // SavePropertiesAsync is not awaited.
                           NavigationUtil.GetCurrentApp().Properties["username"] = userBytes;
                           NavigationUtil.GetCurrentApp().Properties["password"] = passBytes;
                           NavigationUtil.GetCurrentApp().SavePropertiesAsync();
                           NavigationUtil.GetCurrentApp().MainPage = new NavigationPageGradientHeader(new HomePageScreen(tokenString));
                           UnLockUserInterAction();
                       });
                    }

                }
                else
                {
                    DisplayAlertUtil.ShowShortToastAlert("Un Authorized", "Wrong username or password", "ok");
                }
                // Runs right after the main-thread work is queued, usually before that work
                // executes, which then unlocks again.
                UnLockUserInterAction();
            }
            catch (Exception e)
            {
                DisplayAlertUtil.ShowErrorDialog(e);
            }
        }

        private void ForgetPassword(object sender)
        {

            NavigationUtil.NavigationPushAsync(new ForgetPasswordPage());
        }


        private void FingerPrintAction(object obj)
        {
            Authenticate();
        }

        /// <summary>
        /// Canceled unlocks the UI and stops. Fallback, not-available and unknown-error results
        /// replace the main page with a new LoginMainPage(false, false). Every other status locks
        /// the UI and is passed on to SetResultAsync.
        /// </summary>
        private async void Authenticate()
        {
            try
            {
                var result = await CrossFingerprint.Current.AuthenticateAsync("Fingerprint Sign-in");
                if (result.Status.Equals(FingerprintAuthenticationResultStatus.Canceled))
                {
                    UnLockUserInterAction();
                    return;
                }
                else if (result.Status.Equals(FingerprintAuthenticationResultStatus.FallbackRequested) || result.Status.Equals(FingerprintAuthenticationResultStatus.NotAvailable) || result.Status.Equals(FingerprintAuthenticationResultStatus.UnknownError))
                {
                    NavigationUtil.GetCurrentApp().MainPage = new NavigationPageGradientHeader(new LoginMainPage(false, false));
                    return;
                }
                LockUserInterAction();
                await SetResultAsync(result);
            }
            catch (Exception e)
            {
                DisplayAlertUtil.ShowErrorDialog(e);
            }
        }


        /// <summary>
        /// Requires both stored keys. If either is missing, the main page becomes a new
        /// LoginMainPage(false, false). The success path never unlocks the UI itself; the lock
        /// stays until the page is replaced.
        /// </summary>
        private async Task SetResultAsync(FingerprintAuthenticationResult result)
        {
            try
            {
                if (result.Authenticated)
                {
                    if (Application.Current.Properties.ContainsKey("username") && Application.Current.Properties.ContainsKey("password"))
                    {
                        byte[] username = (byte[])Application.Current.Properties["username"];
                        byte[] password = (byte[])Application.Current.Properties["password"];
                        string agent = DeviceInfoHelper.GetDeviceAgent();
                        string localIP = DeviceInfoHelper.GetLocalIPAddress();
                        // Task.Run moves the blocking Login call off the UI thread, unlike the
                        // password path.
                        string loginResult = await Task.Run(() => loginRef.Login(username, password, localIP, agent));

                        // A null reply returns while the UI is still locked from Authenticate.
                        if (loginResult == null)
                        {
                            return;
                        }

                        if (!loginResult.Equals("Un Authorized"))
                        {
                            string[] resArr = loginResult.Split(',');
                            if (resArr != null)
                            {
                                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                               {
                                   string tokenString = resArr[0];
                                   // Unlike password login, the name is stored exactly as
                                   // returned, without changing its letter case.
                                   string plainUsername = resArr[1];

                                   NavigationPageGradientHeader page = new NavigationPageGradientHeader(new HomePageScreen(tokenString));
                                   

                                    NavigationUtil.GetCurrentApp().Properties["plainUsername"] = plainUsername;
                                    NavigationUtil.GetCurrentApp().SavePropertiesAsync();
                                   NavigationUtil.GetCurrentApp().MainPage = page;
                               });

                                    return;
                            }

                        }
                        else
                        {
                            // Stored credentials were rejected, so the user is sent back to a
                            // fresh login page to enter them again.
                            DisplayAlertUtil.ShowShortToastAlert("Un Authorized", "Invalid authentication\nplease assign username and password", "ok");
                            NavigationUtil.GetCurrentApp().MainPage = new NavigationPageGradientHeader(new LoginMainPage(false, false));
                        }

                    }
                    else { NavigationUtil.GetCurrentApp().MainPage = new NavigationPageGradientHeader(new LoginMainPage(false,false)); }

                }

                else if (!result.Status.Equals(FingerprintAuthenticationResultStatus.Canceled))
                {
                    // Covers any result that is neither authenticated nor canceled. It unlocks the
                    // UI so the user can press the fingerprint button again.
                    DisplayAlertUtil.ShowShortToastAlert("Wrong Authentication", "Press again", "OK");
                    UnLockUserInterAction();

                }
            }
            catch (Exception e)
            {
                DisplayAlertUtil.ShowErrorDialog(e);
            }
        }



        #endregion
    }
}
