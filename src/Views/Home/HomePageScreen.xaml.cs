/*
 * Builds a home page whose content is a XAML resource wrapped in an indicator view, with both
 * bound to one view model created from the token passed in. Each time the page appears, it
 * refreshes notification counters on that view model and stores the view model and the page's
 * navigation in static App fields. It then unlocks user interaction. A carousel handler highlights
 * one of three slider bars to match the carousel position. SliderItems holds a replaceable
 * observable list of slider models along with a busy flag.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using PatientPortalMobileApp.CommonHelper;
using PatientPortalMobileApp.CommonHelper.Crashes;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Model;
using PatientPortalMobileApp.ViewModel.HomePage;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace PatientPortalMobileApp.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePageScreen : ContentPage
    {
        IndicatorPageView myContentView;
        HomePageViewModel viewModelObj;
        public HomePageScreen(string token)
        {
            try
            {
                InitializeComponent();
                // The title is set only when the "plainUsername" property exists, and a null value
                // there gives an empty title.
                if (Xamarin.Forms.Application.Current.Properties.ContainsKey("plainUsername"))
                {
                    Title = Xamarin.Forms.Application.Current.Properties["plainUsername"] != null ? "Hello " + (string)Xamarin.Forms.Application.Current.Properties["plainUsername"] : "";
                }

                viewModelObj = new HomePageViewModel(token);
                // The content resource is wrapped instead of being shown directly, and the wrapper
                // gets the same view model so both bind to it.
                myContentView = new IndicatorPageView((View)Resources["myContent"], true) { BindingContext = viewModelObj };
                Content = myContentView;
                BindingContext = viewModelObj;
            }
            catch (Exception ex)
            {
                // Failures are logged instead of being rethrown, so the page is still constructed.
                AppCenterCrashes.LogCrashes(ex);
            }
        }
        protected override void OnAppearing()
        {
            GC.Collect();
            base.OnAppearing();
            viewModelObj.LoadIconsNotificationsCounter();
            // This overwrites whatever an earlier page stored, so the static field points at the
            // view model of the page that appeared most recently.
            App.viewModelObj = viewModelObj;
            App.MainNavigation = Navigation;
            App.viewModelObj.UnLockUserInterAction();
        }
        private void CarouselZoos_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Position 0 highlights the first bar and position 1 the second. Any other position,
            // including values past 2, highlights the third.
            if (CarouselZoos.Position == 0)
            {
                slider1.BackgroundColor = (Color)Application.Current.Resources["DarkBlue"];
                slider2.BackgroundColor = (Color)Application.Current.Resources["LightGray"];
                slider3.BackgroundColor = (Color)Application.Current.Resources["LightGray"];
            }
            else if (CarouselZoos.Position == 1)
            {
                slider1.BackgroundColor = (Color)Application.Current.Resources["LightGray"];
                slider2.BackgroundColor = (Color)Application.Current.Resources["DarkBlue"];
                slider3.BackgroundColor = (Color)Application.Current.Resources["LightGray"];
            }
            else
            {
                slider1.BackgroundColor = (Color)Application.Current.Resources["LightGray"];
                slider2.BackgroundColor = (Color)Application.Current.Resources["LightGray"];
                slider3.BackgroundColor = (Color)Application.Current.Resources["DarkBlue"];
            }
        }
    }
    public class SliderItems
    {
        public SliderItems()
        {
        }
        /// <summary>
        /// The field is public alongside the property, so callers can replace the list through
        /// either one. The class raises no change notifications when the list is replaced.
        /// </summary>
        public ObservableCollection<SliderHomePageModel> sliderModel = new ObservableCollection<SliderHomePageModel>();
        public ObservableCollection<SliderHomePageModel> SliderModel
        {

            get
            {
                return sliderModel;
            }
            set
            {
                sliderModel = value;

            }
        }
        public bool IsBusy
        {
            get;
            set;
        }
    }
}
