/*
 * Immunization document page: builds an ImmunizationsViewModel from the token and the parent view,
 * binds the page to it, and fills the page with a DocumentViewerControl for "/pdf" that loads
 * bytes through the view model's LoadAllBytes.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.ViewModel.Records.RecImmunizationsViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Records.RecImmunizationsView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImBrowser : ContentPage
    {
        public ImBrowser(string token, ImmunizationsView immunizationsView)
        {
            ImmunizationsViewModel viewModelObj = new ImmunizationsViewModel(immunizationsView,token: token);
            BindingContext = viewModelObj;
            Content = new DocumentViewerControl("/pdf", token,viewModelObj.LoadAllBytes);
        }
    }
}
