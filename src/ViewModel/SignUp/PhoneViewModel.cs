/*
 * Handles the step of sign-up where the user picks one of their phones to receive an activation
 * code. GetPinCode asks the sign-up service to create a code for the selected phone's encrypted
 * number. When the reply is "done" on Android, it starts the SMS listener, waits, reads the code
 * from RegisterSecondPageModel.ActivationCode, and opens RegisterPage with that code. On other
 * platforms it opens RegisterPage with an empty code. Any other reply triggers a repeated request,
 * and after too many failures the app returns to the login screen.
 */
using System;

using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Model;
using PatientPortalMobileApp.StaticClasses;

using PatientPortalMobileApp.Utilities.Interfaces;

using PatientPortalMobileApp.Utilities.UtilityClasses;
using Common;
using PatientPortalMobileApp.Views.LogIn;
using PatientPortalMobileApp.Views.SignUp;

using Xamarin.Forms;
using patientPhoneList = PatientPortalMobileApp.Droid.SignupReference.patientPhoneList;

namespace PatientPortalMobileApp.ViewModel.SignUp
{
    public class PhoneViewModel :BaseINotifyViewModel
    {
        private patientPhoneList[] phoneList;
        private patientPhoneList selectedPhone;
        private string email;
        private string pinCode;
        /// <summary>
        /// Counts failed code requests. It is reset only after the limit is passed, not on success,
        /// so earlier failures still count toward later taps.
        /// </summary>
        private int smsTrials;

        public ClickCommandAction ForwardToRegisterPage { get; set; }
        public ClickCommandAction BackToSignUp { get; set; }
      
        public patientPhoneList[] PhoneList
        {
            get => phoneList; set
            {
                phoneList = value;
                RaisePropertyChanged(nameof(PhoneList));
            }
        }

        public patientPhoneList SelectedPhone
        {
            get => selectedPhone; set
            {
                selectedPhone = value;
                RaisePropertyChanged(nameof(SelectedPhone));
            }
        }

        public PhoneViewModel(patientPhoneList[] phoneList, string email)
        {
            // An exception while setting up the properties or commands is shown as an error dialog
            // instead of being thrown from the constructor.
            try
            {
                PhoneList = phoneList;
                this.email = email;

                ForwardToRegisterPage = new ClickCommandAction(GetPinCode, true);
                BackToSignUp = new ClickCommandAction(BackToSignUpPage, true);
            }
            catch (Exception e)
            {
                DisplayAlertUtil.ShowErrorDialog(e);
            }
        }


        /// <summary>
        /// this method returns the user to the Sign up page
        /// </summary>
        /// <param name="obj"></param>
        private void BackToSignUpPage(object obj)
        {
            try
            {
                // Pops from the global navigation stack to get back to the sign-up page.
                NavigationUtil.NavigationPopAsync(popGlobalNavigation: true);
            }
            catch (Exception e)
            {
                DisplayAlertUtil.ShowErrorDialog(e);
            }
        }
        /// <summary>
        /// send SMS to user to receive the Activation code
        /// </summary>
        /// <param name="obj"></param>
        private void GetPinCode(object obj)
        {
            try
            {
                // With no phone selected, no request is sent. The code below instead unlocks the
                // UI, asks the view to focus the phone list, and shows a toast.
                if (SelectedPhone != null)
                {
                    string result = SendSms(SelectedPhone?.phoneNumberEncrypted);

                    // The SMS listener is started only on Android and only after the service
                    // reports that the code was sent.
                    if (Device.RuntimePlatform == Device.Android && result.EqualsIgnoreCase("done"))
                    {
                        SMSListenerCheck();
                    }
                    if (result.EqualsIgnoreCase("done"))
                    {
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            WaitForSmsCode();
                        }
                        else
                        {
                            NavigationUtil.NavigationPushAsync(new RegisterPage(email, SelectedPhone?.phoneNumberEncrypted, ""));
                        }
                    
                    }
                    else
                    {
                        // GetPinCode calls itself again after each failure. Starting from 0, the
                        // counter goes 1, 2, 3, and the fourth failure makes it 4, which is above
                        // 3. So one tap sends at most four requests before the app resets to the
                        // login page.
                        smsTrials++;
                        if (smsTrials > 3)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            { 
                                DisplayAlertUtil.ShowShortToastAlert("Internal Serever Error", "Please try again later", "ok");
                                NavigationUtil.GetCurrentApp().MainPage =
                                    new NavigationPageGradientHeader(new LoginMainPage(true));
                            });

                            smsTrials = 0; 
                        }
                        else
                            GetPinCode(null);
                    }
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        UnLockUserInterAction();
                        MessagingCenter.Send(this, "PhoneListFocus"); DisplayAlertUtil.ShowShortToastAlert("Required Field", "Specify a cell phone to receive activation code", "ok");



                    });
                }
            }
            catch (Exception e)
            {
                DisplayAlertUtil.ShowErrorDialog(e);
            }
        }

        /// <summary>
        /// Sends the stored email together with the given number to the sign-up service and returns
        /// its reply unchanged. The caller treats "done", ignoring case, as success.
        /// </summary>
        public   string  SendSms(string phoneNumber)
        {
           return ReferenceUtilities.LoadSignupUtilObject().createRegistrationCode(email, phoneNumber);
          
        }

        private void SMSListenerCheck()
        {
            try
            {
                DependencyService.Get<SMSInterface>().StartSmsListener();
            }
            catch (Exception e)
            {
                DisplayAlertUtil.ShowErrorDialog(e);
            }

        }

        /// <summary>
        /// Thread.Sleep blocks the calling thread for 15 000 ms. The code then reads whatever value
        /// ActivationCode holds at that moment, on the UI thread. It passes that value to
        /// RegisterPage and stops the SMS listener after the navigation call.
        /// </summary>
        private void WaitForSmsCode()
        {
            try
            {
                //This delay till the codes comes back to us from Sinch
          
                System.Threading.Thread.Sleep(15000);
             
           
                Device.BeginInvokeOnMainThread(() =>
                {
                    pinCode =  RegisterSecondPageModel.ActivationCode;
                    NavigationUtil.NavigationPushAsync(new RegisterPage(email, SelectedPhone?.phoneNumberEncrypted, pinCode));
                    DependencyService.Get<SMSInterface>().EndSmsListener();

                });
            }
            catch (Exception e)
            {
                DisplayAlertUtil.ShowErrorDialog(e);
            }
        }
    }
}
