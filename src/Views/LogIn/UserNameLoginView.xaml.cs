/*
 * Runs the login form's keyboard flow: finishing the user field moves focus to the password,
 * finishing the password runs the login command, and an "UpdateFocus" message from a
 * LoginViewModel refocuses either field.
 */
namespace PatientPortalMobileApp.Views.LogIn {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class UserNameLoginView : global::Xamarin.Forms.ContentView {
        
        public UserNameLoginView(global::PatientPortalMobileApp.Views.LogIn.LoginMainPage loginMainPage, global::PatientPortalMobileApp.ViewModel.Login.LoginViewModel viewModelObj) {
            this.InitializeComponent();
            this.user.Completed += (s, e) =>
                {
                    password.Focus();
                };
            this.password.Completed += (s, e) =>
                {
                    // Null-conditional calls make Enter a no-op when no view model or command is
                    // supplied.
                    viewModelObj?.LoginCommand?.Execute(null);
                };
            // A null source accepts the message from any LoginViewModel sender.
            Xamarin.Forms.MessagingCenter.Subscribe<PatientPortalMobileApp.ViewModel.Login.LoginViewModel, string>(this, "UpdateFocus", new System.Action<PatientPortalMobileApp.ViewModel.Login.LoginViewModel, string>((sender, arg) =>
                {
                    // Any argument not matching "UserName" falls through to focusing the password.
                    if (arg.EqualsIgnoreCase("UserName"))
                        user.Focus();
                    else
                        password.Focus();
                }), null);
        }
    }
}
