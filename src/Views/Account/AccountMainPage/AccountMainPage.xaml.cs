/*
 * Builds an account menu screen in code, with two tappable icons stacked in a one-column grid.
 * Each icon is built from a slider model that carries a Font Awesome glyph, a label and a tap
 * action. Tapping an icon pushes either the permissions page or the change-password screen. The
 * token given to the constructor is passed to whichever page opens.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Account.AccountMainPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountMainPage : ContentPage
    {
        private string token;
        
        public AccountMainPage(string token)
        {
            // Kept in a field because both tap handlers read it later, after the constructor
            // returns.
            this.token = token;
            InitializeComponent();

            var permissionOption = new Model.SliderHomePageModel
            {
                ClickedIcon = new Common.TapCommandAction<object>(PermissionClicked),
                FontAwesomeText = FontAwesome.FACogs,
                LabelText = "Account Permissions",
                IconNotificationIsVisible = false,
                FontAwesomeVisibleFlag = true,
            };

            var securityOption = new Model.SliderHomePageModel
            {
                ClickedIcon = new Common.TapCommandAction<object>(ChangePasswordClicked),
                FontAwesomeText = FontAwesome.FALock,
                LabelText = "Change Password",
                IconNotificationIsVisible = false,
                FontAwesomeVisibleFlag = true
            };

            var permissionIcon = new HomePageIcon(permissionOption);
            var changePasswordIcon = new HomePageIcon(securityOption);

            var grid = new Grid
            {
                Margin = new Thickness(60, 100, 60, 100),
                RowSpacing = 30
            };

            // Column 0 for both icons, rows 0 and 1, so they sit one above the other with 30 units
            // between rows.
            grid.Children.Add(permissionIcon, 0, 0);
            grid.Children.Add(changePasswordIcon, 0, 1);

            // Set after InitializeComponent, so this grid replaces any content the XAML defined.
            Content = grid;
        }

        private void ChangePasswordClicked(object obj)
        {
            NavigationUtil.NavigationPushAsync(new Views.Account.ChangePassword.ChangePasswordMainScreen(token));
        }

        private void PermissionClicked(object obj)
        {
            NavigationUtil.NavigationPushAsync(new Views.Account.AccPerm.PMPage(token));
        }
    }
}
