using PatientPortalMobileApp.ViewModel.Login;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.LogIn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResetPasswordPage : ContentPage
    {
        /// <summary>
        /// Exposes the XAML-named entries so the view model, which receives this page, can reach
        /// the input controls directly.
        /// </summary>
        public PatientPortalMobileApp.CustomControls.CustomEntry MyNewPassword => newPassword;
        public PatientPortalMobileApp.CustomControls.CustomEntry MyConfirmPassword => confirmPassword;
        public PatientPortalMobileApp.CustomControls.CustomEntry MyActivationCode => activationCode;

        public ResetPasswordPage(string pinCode = "")
        {
            InitializeComponent();

            // The view model gets this page as its third argument; the first two are passed as
            // null. The code read from the SMS fills the activation code field.
            this.BindingContext = new ForgetPasswordViewModel(null, null, this) { ActivationCode = pinCode };
        }
    }
}
