using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid;
using PatientPortalMobileApp.Droid.MessagesReference;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModel.Messages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroupsSelectorView : ContentPage
    {
        MessageMasterDetailsViewModel viewModelObj;
        public GroupsSelectorView(MessageMasterDetailsViewModel viewModelObj)
        {
            InitializeComponent();
            this.viewModelObj = viewModelObj;
            BindingContext = viewModelObj;
            // InitializeComponent must run first so the "ListTemplate" resource exists; the page
            // content is then replaced by a list of groups that is built in code and wired to the
            // view model's load and select handlers.
            Content = new CustomListViewScreen<groups>(viewModelObj.token, XmlFileNames.GroupsXmlFileName, (DataTemplate)Resources["ListTemplate"], viewModelObj.GroupSelectHandler, viewModelObj.LoadGroupData);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            GC.Collect();
            // Runs on every appearance, so the shared App view model and navigation point back to
            // this page after returning from another one.
            App.viewModelObj = viewModelObj;
            App.MainNavigation = Navigation;
            App.viewModelObj.IsEnableToReact = true;
        }
    }
}
