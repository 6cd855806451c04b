/*
 * Builds an insurance view model from the token and binds it; each appearance publishes the model
 * and navigation through static App fields and passes its Init to a background helper, and
 * disappearing releases its message subscriptions.
 */
using System;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.ViewModel.Insurance;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Insurance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InsuranceMainPage : ContentPage
    {
        InsuranceMainPageViewModel viewModelObj;

        public InsuranceMainPage(string token)
        {
            InitializeComponent();
            // Created once per page, so each later appearance reruns Init on this same model.
            viewModelObj = new InsuranceMainPageViewModel(token);
            BindingContext = viewModelObj;
        }

        protected override void OnAppearing()
        {
            GC.Collect();
            base.OnAppearing();
            // Overwritten on each appearance, so these App fields refer to whichever page appeared
            // last.
            App.viewModelObj = viewModelObj;
            App.MainNavigation = Navigation;
            BackGroundThreadHandler.DoInBackGround(viewModelObj.Init);
        }

        protected override void OnDisappearing()
        {
            GC.Collect();
            viewModelObj.ReleaseMessageSubscribe();
            base.OnDisappearing();
        }
    }
}
