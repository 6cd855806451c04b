using System;
using Telerik.XamarinForms.Input;
using PatientPortalMobileApp.ViewModel.Calendar;
using PatientPortalMobileApp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Calendar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateAppointment : ContentPage
    {
        DateTime date;
        string token;
        UpdateAppointmentViewModel viewModelObj;
        public UpdateAppointment(DateTime date,string token)
        {
            InitializeComponent();
            this.date = date;
            this.token = token;
            // The view model receives the token, the date and this page, and that same instance
            // becomes the binding context.
            viewModelObj = new UpdateAppointmentViewModel(token, date,this);
            BindingContext = viewModelObj;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, so returning to this page makes its view model and
            // navigation the ones held in App's static fields before UnLockUserInterAction is
            // called.
            App.viewModelObj = viewModelObj;
            App.viewModelObj.UnLockUserInterAction();
            App.MainNavigation = Navigation;
        }
    }
}
