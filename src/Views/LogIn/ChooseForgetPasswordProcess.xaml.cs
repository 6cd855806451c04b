using PatientPortalMobileApp.Droid.SignupReference;
using PatientPortalMobileApp.ViewModel.Login;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.LogIn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChooseForgetPasswordProcess : ContentPage
    {
        public PatientPortalMobileApp.Droid.SignupReference.patientPhoneList[] Phones { get; set; }
        public ListView PhoneList { get { return phoneList; } }
        public string Email { get; set; }
        public Switch MyResetPassword { get { return resetPassword; } }
        public  Switch MyRetrieveUsername { get { return retrieveUsername; } }

        /// <summary>
        /// A null list leaves the phone ListView empty.
        /// </summary>
        public ChooseForgetPasswordProcess(PatientPortalMobileApp.Droid.SignupReference.patientPhoneList[] list = null , string email="")
        {
            InitializeComponent();
            this.Phones = list;
            this.Email = email;
            phoneList.ItemsSource = this.Phones;
            // The view model receives this page, so it can read Phones, Email and both switches; the
            // page must be fully built before this line.
            BindingContext = new ForgetPasswordViewModel(null,this);
        }

    }
}
