/*
 * Shows a selectable list of insurance companies through a generic list screen whose selection
 * handler and loader come from a view model built with the token. Each time the page appears, that
 * view model becomes the app-wide one and user interaction is unlocked.
 */
using System;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.InsuranceReference;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModel.Insurance;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace PatientPortalMobileApp.Views.Insurance
{
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class InsuranceCompanySelectorView : ContentPage
{
InsuranceCompanySelectorViewModel viewModelObj;
public InsuranceCompanySelectorView(string token)
{
InitializeComponent();
viewModelObj = new InsuranceCompanySelectorViewModel(token);
BindingContext = viewModelObj;
// The ListTemplate resource must be defined in this page's XAML, and InitializeComponent has to
// run first to load it.
Content = new CustomListViewScreen<insuranceCompany>(token,XmlFileNames.XmlFileName, (DataTemplate)Resources["ListTemplate"],viewModelObj.InsuranceCompanySelectHandler,viewModelObj.LoadData, null, true, false, true, "");
}
protected override void OnAppearing()
{
GC.Collect();
base.OnAppearing();
// Reassigned on every appearance, so the shared reference points back to this page's view model
// after returning from another page.
App.viewModelObj = viewModelObj;
App.viewModelObj.UnLockUserInterAction();
}
}
}
