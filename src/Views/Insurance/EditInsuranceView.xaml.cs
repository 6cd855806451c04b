/*
 * Page for editing one selected insurance record: the constructor builds its view model from the
 * token, the page and the record, and binds it. On appearing it stores that view model and
 * navigation in static App fields. On disappearing it broadcasts "loadInsuranceData" with the view
 * model as sender.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.Droid.InsuranceReference;
using PatientPortalMobileApp.ViewModel.Insurance;

namespace PatientPortalMobileApp.Views.Insurance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditInsuranceView : ContentPage
    {
        EditInsuranceViewModel viewModelObj;

        public EditInsuranceView(string token, insuranceData selectedInsuranceData)
        {
            InitializeComponent();
            viewModelObj = new EditInsuranceViewModel(token, this, selectedInsuranceData);
            BindingContext = viewModelObj;
        }

        protected override void OnAppearing()
        {
            GC.Collect();
            base.OnAppearing();
            // These static App fields are overwritten by whichever page appeared last.
            App.viewModelObj = viewModelObj;
            App.MainNavigation = Navigation;

        }

        protected override void OnDisappearing()
        {
            // Sent on every disappearance, including when another page is pushed on top of this
            // one, not only when it is closed.
            MessagingCenter.Send(viewModelObj, "loadInsuranceData");
            base.OnDisappearing();
        }

        void TapGestureRecognizer_ActiveDate(System.Object sender, System.EventArgs e)
        {
            // The tap handlers only move focus to the named date controls.
            activeDate.Focus();
        }
        void TapGestureRecognizer_ExpirationDate(System.Object sender, System.EventArgs e)
        {
            expirationDate.Focus();
        }
    }
}
