/*
 * Runs the last sign-up step. The constructor passes the values gathered on earlier steps to a
 * view model and shows the page's "myContent" resource inside an IndicatorPageView bound to it.
 * Pressing Completed in an answer field moves focus to the next question, and the third answer
 * submits. While the page is visible, the view model can move focus by sending "UpdateViewFocus"
 * with a field name.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.ViewModel.SignUp;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.SignUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinalRegisterPage : ContentPage
    {
        /// <summary>
        /// Created once in the constructor and shared by the Completed handlers and both lifecycle
        /// methods.
        /// </summary>
        FinalRegisterPageViewModel viewModelObj;

        public FinalRegisterPage(string pinCode, string email, string phoneNumberEntry, string firstName, string lastName, DateTime dob, string username, string password)
        {
            InitializeComponent();

            viewModelObj = new FinalRegisterPageViewModel(pinCode, email, phoneNumberEntry, firstName, lastName, dob, username, password);

            // If the resource is not a View, the cast yields null rather than throwing.
            var container = new IndicatorPageView(Resources["myContent"] as View, true)
            {
                BindingContext = viewModelObj,
            };

            Content = container;

            // Focus moves from answer1 to questions2, and from answer2 to questions3.
            answer1.Completed += (object s, EventArgs e) =>
            {
                questions2.Focus();
            };

            answer2.Completed += (object s, EventArgs e) =>
            {
                questions3.Focus();
            };

            answer3.Completed += (object s, EventArgs e) =>
            {
                viewModelObj.FinalRegisterForwardAction(null);
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance, so App.viewModelObj points to this page's view model
            // whenever the page returns.
            App.viewModelObj = viewModelObj;
            viewModelObj.UnLockUserInterAction();
            questions1.Focus();

            SubscribeMessage();
        }

        void SubscribeMessage()
        {
            // Names not listed in the switch are ignored. The subscription lasts only until
            // OnDisappearing removes it.
            MessagingCenter.Subscribe<FinalRegisterPageViewModel, string>(this, "UpdateViewFocus", (sender, args) =>
          {
              switch (args)
              {
                  case "questions1":
                      questions1.Focus();
                      break;
                  case "answer1":
                      answer1.Focus();
                      break;
                  case "questions2":
                      questions2.Focus();
                      break;
                  case "answer2":
                      answer2.Focus();
                      break;
                  case "questions3":
                      questions3.Focus();
                      break;
                  case "answer3":
                      answer3.Focus();
                      break;
              }
          });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            MessagingCenter.Unsubscribe<FinalRegisterPageViewModel, string>(this, "UpdateViewFocus");
            GC.Collect();
        }
    }
}
