/*
 * Loads the change-password page from its XAML, then makes a SettingsViewModel, given the token
 * and this page, its binding context.
 */
namespace PatientPortalMobileApp.Views.Account.ChangePassword
{
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ChangePasswordMainScreen : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// These read-only accessors expose the XAML-named password entries, so the view model
        /// holding this page can reach all three fields.
        /// </summary>
        public PatientPortalMobileApp.CustomControls.CustomEntry NewPasswordEntry { get { return this.newPassword; } }
        public PatientPortalMobileApp.CustomControls.CustomEntry ConfirmPasswordEntry { get { return this.confirmPassword; } }
        public PatientPortalMobileApp.CustomControls.CustomEntry OldPasswordEntry { get { return this.oldPassword; } }

        public ChangePasswordMainScreen(string token)
        {
            this.InitializeComponent();

            // This runs after InitializeComponent, so the entries exist before the view model gets
            // the page.
            this.BindingContext = new PatientPortalMobileApp.ViewModel.Account.ChangePassword.SettingsViewModel(token, this);
        }
    }
}
