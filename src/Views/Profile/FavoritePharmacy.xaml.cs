/*
 * Shows the XAML resource PharmList inside an IndicatorPageView as the page's whole content,
 * binding both the page and that wrapper to one profile view model.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.ViewModel;
using PatientPortalMobileApp.ViewModel.Profile;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavoritePharmacy : ContentPage
    {
        private string token;
        public FavoritePharmacy(string token, ProfilePageViewModel viewModelObj)
        {
            this.token = token;
            InitializeComponent();
            BindingContext = viewModelObj;
            // Must come after InitializeComponent, which loads Resources; a missing PharmList key
            // makes this lookup throw.
            IndicatorPageView indicatorPageView = new IndicatorPageView((View)Resources["PharmList"] , true)
            {
                BindingContext = viewModelObj
            };
            // Replaces the body declared in XAML with the wrapper.
            this.Content = indicatorPageView;
        }
    }
}
