/*
 * Builds a page whose view model gets this page's DrawStackLayout callback, the token and the
 * drawer control, so the view model can put a ScrollView into DrawerScrollView. Each time the page
 * appears, it stores its view model in the static App.viewModelObj.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.ViewModel.Records.MedicalHistoryViewModel;
using Telerik.XamarinForms.Primitives;

namespace PatientPortalMobileApp.Views.Records.MedicalHistory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MedicalHistoryMainListScreen : ContentPage
	{
        MedicalHistoryMainListScreenViewModel viewModelObj;

        public MedicalHistoryMainListScreen (string token)
		{
			InitializeComponent ();
            // The view model is created after InitializeComponent because drawer is filled in by
            // the XAML and would still be null before that call.
            viewModelObj = new MedicalHistoryMainListScreenViewModel(DrawStackLayout, token, drawer);
            BindingContext = viewModelObj;
        }

        /// <summary>
        /// Called when [appearing].
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This is reassigned on every appearance, so the shared reference points back at this
            // page's view model even if something changed it while the page was hidden.
            App.viewModelObj = viewModelObj;
        }

        /// <summary>
        /// Shows the given content in the drawer.
        /// </summary>
        /// <param name="scrollView">The scroll view.</param>
        private void DrawStackLayout(ScrollView scrollView)
        {
            // This replaces the drawer's previous content rather than adding to it, so only the
            // latest ScrollView is shown.
            DrawerScrollView.Content = scrollView;
        }
    }
}
