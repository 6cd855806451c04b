using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModel;
using PatientPortalMobileApp.ViewModel.DashBoard;
using PatientPortalMobileApp.Utils;
using PatientPortalMobileApp.ViewModel.Profile;
using PatientPortalMobileApp.CustomControls;

namespace PatientPortalMobileApp.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePage : ContentPage
    {
        private string token;
        ContentView contView;
        private ContentPage profPage;
        public ProfilePage(string token)
        {
            InitializeComponent();
            this.token = token;
            // The order of the templates here sets the order of the sections: personal details,
            // address, then contact details.
            ControlTemplate[] controlTemp = { new ProfInfoTemplate(), new AddressInfoTemp(), new ContactInfoTemp() };
            var tempPage = (ControlTemplate)Resources["ProfilePageTemplate"];
            contView = new ContentView { ControlTemplate = tempPage };
            var pageView = new IndicatorPageView(contView, true);
            Content = pageView;
            viewModelObj = new ProfilePageViewModel(token, controlTemp, contView);
            BindingContext = viewModelObj;

        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Clearing the binding context first makes the bindings re-evaluate even when
            // SelectedPatient is the same object, so the patient shown is refreshed each time the
            // page appears.
            contView.BindingContext = null;
            contView.BindingContext = viewModelObj.SelectedPatient;
        }

        /// <summary>
        /// The ProfilePageTemplate resource must be registered here, before the constructor looks
        /// it up.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            profPage = this;
            if (StyleId == null)
            {
                StyleId = "profPage";
            }
            Resources = resources;

            var templateLoader = new ds { root = this };
            var profilePageTemplate = new ControlTemplate(templateLoader.LoadDataTemplate);
            templateLoader.parentValues = new object[] { profilePageTemplate, resources, this };
            resources.Add("ProfilePageTemplate", profilePageTemplate);

            Title = "Profile";
            BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"];
        }

        private sealed partial class ds
        {
            internal object[] parentValues;
            internal ProfilePage root;
        }
    }
}
