/*
 * Shows a web page for the given address, keeping the web view hidden behind a running activity
 * indicator until its first Navigated event, then swapping the two.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomWebView : ContentPage
    {
        public CustomWebView(string url)
        {
            InitializeComponent();
            webbrowser.Source = url;
            webbrowser.IsVisible = false;
            loadingIndicator.IsEnabled = true;
            loadingIndicator.IsVisible = true;
            loadingIndicator.IsRunning = true;
            webbrowser.Navigated += Webbrowser_Navigated;
        }
        /// <summary>
        /// Runs on every navigation, whether it succeeded or failed, since e is not checked.
        /// </summary>
        private void Webbrowser_Navigated(object sender, WebNavigatedEventArgs e)
        {
            webbrowser.IsVisible = true;
            loadingIndicator.IsVisible = false;
            loadingIndicator.IsRunning = false;
        }
    }
}
