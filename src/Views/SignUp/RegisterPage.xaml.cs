using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.ViewModel.SignUp;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.StaticClasses;

namespace PatientPortalMobileApp.Views.SignUp
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterPage : ContentPage
    {
        RegisterPageViewModel viewModelObj;

        /// <summary>
        /// Content page constructor
        /// </summary>
        /// <param name="email">The email. required</param>
        /// <param name="phoneNumberEntry">The phone number entry. required</param>
        /// <param name="pinCode">The pin code.</param>
        public RegisterPage(string email, string phoneNumberEntry, string pinCode = "")
        {
            // InitializeComponent must run first, because it creates the "myContent" resource and
            // the named fields used below.
            InitializeComponent();

            //Creating refrence object of the view model
            viewModelObj = new RegisterPageViewModel(pinCode, email, phoneNumberEntry);

            //creating animated indicator
            var container = new IndicatorPageView(Resources["myContent"] as View, true)
            {
                BindingContext = viewModelObj
            };
            // The page shows the resource layout only through this wrapper, which takes the view
            // model as its binding context.
            Content = container;

            // The return key moves focus through first name, last name, then date; the date picker
            // has no Completed hook here.
            firstName.Completed+=(s,e)=>{ lastName.Focus(); };
            lastName.Completed+=(s,e)=>{ date.Focus(); };
            // Done on the code field submits the form directly, with a null parameter.
            activationCode.Completed+=(s,e)=>{ viewModelObj.RegisterClickedEvent(null); };
        }

        /// <summary>
        /// This functiona get fire when Screen or page load
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            GC.Collect();

            //views model assign to instence
            App.viewModelObj = viewModelObj;

            //unlock the user interaction
            viewModelObj.UnLockUserInterAction();

            //Subscribe the messages
            SubscribeMessage();
        }

        /// <summary>
        /// This function subscriber the message with both view model and view
        /// </summary>
        void SubscribeMessage()
        {
            // This runs on every appearance and is paired with the Unsubscribe in OnDisappearing,
            // so only one focus handler is active at a time.
            MessagingCenter.Subscribe<RegisterPageViewModel, string>(this, "UpdateViewFocus", (sender, args) =>
            {
                // The message must exactly match one of these field names; any other value leaves
                // focus unchanged.
                switch (args)
                {
                    case "firstName":
                        firstName.Focus();
                        break;
                    case "lastName":
                        lastName.Focus();
                        break;
                    case "date":
                        date.Focus();
                        break;
                    case "activationCode":
                        activationCode.Focus();
                        break;
                }
            });
        }

        /// <summary>
        /// On Disapear is get called when page lose the focus. it cleans the memory of the garbage data objects
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            //Unsubscribe the messages
            MessagingCenter.Unsubscribe<RegisterPageViewModel, string>(this, "UpdateViewFocus");
            GC.Collect();
        }
    }
}
