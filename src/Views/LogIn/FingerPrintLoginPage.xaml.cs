/*
 * Shows the XAML resource "myContent" wrapped in an IndicatorPageView, with the given login view
 * model as its binding context.
 */
#pragma warning disable 1591

namespace  PatientPortalMobileApp.Views.LogIn
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute (global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class FingerPrintLoginPage : global::Xamarin.Forms.ContentView
    {
        public FingerPrintLoginPage (global::PatientPortalMobileApp.ViewModel.Login.LoginViewModel viewModelObj)
        {
            // This has to run first, because it loads the "myContent" resource that the next line
            // reads.
            InitializeComponent ();
             
            this.Content = new PatientPortalMobileApp.CustomControls.IndicatorPageView(((global::Xamarin.Forms.View)this.Resources["myContent"]), true) {BindingContext = viewModelObj};
        }
    }
}

#pragma warning restore 1591
