using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.ViewModel.Login;
using Plugin.Connectivity;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using System;

using System.Collections.ObjectModel;
using System.Linq;



namespace PatientPortalMobileApp.Views.LogIn
{
    /// <summary>Represents the login main page</summary>
    [XamlCompilation( XamlCompilationOptions.Compile)]
    public partial class LoginMainPage : ContentPage
    {
        /// <summary>The content list</summary>
        private ObservableCollection<LoginSlideViewItem> contList;
        /// <summary>The user name login view</summary>
        private UserNameLoginView userNameLoginView;
        /// <summary>The view model shared by the slides</summary>
        private LoginViewModel viewModelObj;
        /// <summary>Initializes this page instance and adds the sign in page view to the content</summary>
        /// <param name="fingerPrintEnabled">If set to <c>true</c> [finger print enabled].</param>
        /// <param name="logoutflag">If set to <c>true</c> [logoutflag].</param>
        public LoginMainPage(bool fingerPrintEnabled = true, bool logoutflag = false)
        {
            // The XAML must be loaded first because AddSignInPageToView assigns
            // SliderView.ItemsSource.
            this.InitializeComponent();
            contList = new ObservableCollection<LoginSlideViewItem>();
            if (fingerPrintEnabled)
            {
                Init(logoutflag);
            }
            else
            {
                AddSignInPageToView(logoutflag);
            }
        }
        /// <summary>Initializes the content  according to fingerprint availability on BiometricAsync</summary>
        /// <param name="logoutflag">if logged out</param>
        public async void Init(bool logoutflag)
        {
            var isAvailable = await CrossFingerprint.Current.IsAvailableAsync(false);
            // Reset so AddSignInPageToView creates a default view model when no fingerprint slide
            // was built. The page may have appeared meanwhile and handed the app the view model it
            // made; the one built here takes its place below.
            var shownViewModel = viewModelObj;
            viewModelObj = null;
            if (isAvailable)
            {
                // The fingerprint slide is offered only when both saved credentials exist;
                // otherwise only the username slide is shown.
                if (Application.Current.Properties.ContainsKey("username") && Application.Current.Properties.ContainsKey("password") )
                {
                    viewModelObj = logoutflag==true ? new LoginViewModel(true, logoutflag: true) 
                        : new LoginViewModel(true, logoutflag: false);
                    var fingerprintLoginPage = new FingerPrintLoginPage(viewModelObj);
                    fingerprintLoginPage.BindingContext = viewModelObj;
                    contList.Add(new LoginSlideViewItem
                    {
                      PageContent = fingerprintLoginPage
                    });
                }
            }
            else  { 
                // Seeds the flag as true on first run so the warning below can fire once; the
                // value is persisted immediately.
                if (!NavigationUtil.GetCurrentApp().Properties.ContainsKey("FingerPrintFlag"))
                {
                   NavigationUtil.GetCurrentApp().Properties["FingerPrintFlag"] = true;
                   await NavigationUtil.GetCurrentApp().SavePropertiesAsync();
                }
                if(((bool) Xamarin.Forms.Application.Current.Properties["FingerPrintFlag"])==true){
                    // Clearing and saving the flag before the toast makes the unavailable warning
                    // appear only once across launches.
                    NavigationUtil.GetCurrentApp().Properties["FingerPrintFlag"] = false;
                    await NavigationUtil.GetCurrentApp().SavePropertiesAsync();
                    DisplayAlertUtil.ShowShortToastAlert("Alert",
                        "Your fingerprint gesture is not available\nplease enable it \nor login using your credintial", "ok");
                }
            }
           // The username slide is always added after any fingerprint slide, so the fingerprint
           // slide comes first unless the list is later reversed for logout.
           AddSignInPageToView(logoutflag);
            if (shownViewModel != null && App.viewModelObj == shownViewModel)
            {
                App.viewModelObj = viewModelObj;
            }
        }    
      
        /// <summary>Adds the sign in page view to the content view as the active slide</summary>
        private void AddSignInPageToView(bool logoutflag)
        {
            if (viewModelObj == null)
            {
               viewModelObj = new LoginViewModel();
            }
            this.BindingContext = viewModelObj;
            userNameLoginView = new UserNameLoginView(this,viewModelObj);
            userNameLoginView.BindingContext = viewModelObj;
            contList.Add(new LoginSlideViewItem 
            { PageContent= userNameLoginView});
            if (logoutflag)
            {
                // With logoutflag the list holds the username slide last, so reversing it puts
                // that slide first; the fingerprint slide, when present, moves to second.
                contList = new ObservableCollection<LoginSlideViewItem>(contList.Reverse());
            }
            this.SliderView.ItemsSource = contList; 
        }
/// <summary>invoked when the page appears</summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
             GC.Collect();
            // Init may still be awaiting fingerprint availability when the page appears, so a view
            // model is created here if none exists yet.
            if (viewModelObj == null)
            {
                viewModelObj = new LoginViewModel();
            }
            App.viewModelObj = viewModelObj;
            viewModelObj.UnLockUserInterAction();
        }
        /// <summary>Called when the page is about to disappear</summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
           
            // Drops the UpdateFocus subscription held for the username view so it does not receive
            // messages after the page leaves.
            MessagingCenter.Unsubscribe<LoginViewModel, string>(userNameLoginView,
  "UpdateFocus");
  GC.Collect();
}
    }

    /// <summary>Represents an object containing a view and a header as list item</summary>
    class LoginSlideViewItem
    {
        /// <summary>Gets or sets the page content.</summary>
        /// <value>The page content.</value>
        public View PageContent { get; set; }
    }
}
