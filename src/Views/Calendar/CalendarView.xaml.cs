/*
 * Calendar page that binds a CalendarViewModel built over its calendar control. Each time the page
 * appears, it republishes itself to App and then starts the view model's InitView in the
 * background.
 */
namespace PatientPortalMobileApp.Views.Calendar
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class CalendarView : global::Xamarin.Forms.ContentPage
    {
        
        private readonly string token;
        private PatientPortalMobileApp.ViewModel.HomePage.HomePageViewModel viewModelObj;
        private PatientPortalMobileApp.ViewModel.Calendar.CalendarViewModel calendarViewModel;
        
        public CalendarView(string token, PatientPortalMobileApp.ViewModel.HomePage.HomePageViewModel homePageViewModel)
        {
            // This call must come first, because it creates the calendar control that the view
            // model is given.
            this.InitializeComponent();

            this.token = token;
            viewModelObj = homePageViewModel;
            calendarViewModel = new PatientPortalMobileApp.ViewModel.Calendar.CalendarViewModel(this.token, this, calendar);
            this.BindingContext = calendarViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            App.viewModelObj = viewModelObj;
            // NavigationUtil pushes and pops on App.MainNavigation, so navigation started from
            // InitView lands on this page's stack.
            App.MainNavigation = this.Navigation;
            Utill.UtillClasses.BackGroundThreadHandler.DoInBackGround(calendarViewModel.InitView);
        }
    }
}
