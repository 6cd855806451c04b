/*
 * Shows a page listing patient education records, where choosing a record opens it in one of two
 * viewers. The constructor keeps the token, creates a view model tied to this page, and replaces
 * the page content with a generic list screen filled by the view model's LoadData and the page's
 * "ListTemplate" resource. DownloadEducation is exposed as the ClickToView command.
 */
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.ViewModel.Documents.Education;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.CustomControls;
using Acr.Logging;
using PatientPortalMobileApp.Droid.EducationReference;
using PatientPortalMobileApp.StaticClasses;

namespace PatientPortalMobileApp.Views.Documents.Education
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EducationMainScreen : ContentPage
    {

       string token;
        public EducationMainScreen(string token)
        {
            this.token = token;
            InitializeComponent();
            this.ClickToView = new Command(DownloadEducation);
            EducationViewModel educationViewModel = new EducationViewModel(token,this);
            this.BindingContext = educationViewModel;
            // InitializeComponent must run first, because it loads the "ListTemplate" resource
            // looked up here; setting Content then replaces whatever content the XAML declared.
            Content = new CustomListViewScreen<patientEducation>(token,XmlFileNames.XmlFileName,(DataTemplate)Resources["ListTemplate"],null,educationViewModel.LoadData,null,true,false,true,"");
        }
        public Command ClickToView { get; set; }
        public void DownloadEducation(object sender)
        {
            patientEducation patientEducation = sender as patientEducation;
            // A record with a missing or empty URL opens the Browser page, which receives the
            // token and the record itself.
            if(patientEducation.infoButtonURL==null || patientEducation.infoButtonURL=="")
            {
                NavigationUtil.NavigationPushAsync(new Browser(token, patientEducation));
                return;
            }
            if(patientEducation.infoButtonURL!=null||patientEducation.infoButtonURL!="")
            {
                Log.Info("WebView","URL");
                // A record with a URL opens that URL directly in a web view.
                NavigationUtil.NavigationPushAsync(new CustomWebView(patientEducation.infoButtonURL));
            }
        }
    }
}
