using Xamarin.Forms;

namespace PatientPortalMobileApp.Model
{
    public class RegisterSecondPageModel
    {
        public RegisterSecondPageModel()
        {
            SubscribeToOtpReceiving();
        }

        /// <summary>
        /// Get and set property for activation code
        /// </summary>
        public static string ActivationCode { get; set; }

        /// <summary>
        /// Method to subscribe to OPT when reciveing one
        /// </summary>
        private void SubscribeToOtpReceiving()
        {
            // The code is stored in a static, so it outlives this instance, and every instance
            // subscribes again, so the same message is handled once per instance.
            MessagingCenter.Subscribe<RegisterSecondPageModel, string>(this, "OtpReceived", (sender, code) =>
            {
                ActivationCode = code;
            });
        }
    }
}
