namespace PatientPortalMobileApp.Views.Account.AccPerm
{
    using Microsoft.AppCenter.Analytics;
    using PatientPortalMobileApp.AppSettings;
    using PatientPortalMobileApp.Interface;
    using PatientPortalMobileApp.Models;
    using PatientPortalMobileApp.Services.TelemetryService;
    using PatientPortalMobileApp.Views.Account;
    using PatientPortalMobileApp.Views.Validation;
    using Telerik.XamarinForms.DataControls.ListView;
    using Xamarin.Forms;
    using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PMPage : ContentPage
    {
    }
}
