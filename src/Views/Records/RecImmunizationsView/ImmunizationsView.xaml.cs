/*
 * Shows a list of emrInjection records: the page builds its view model from itself and the token,
 * binds it, then swaps its XAML content for a CustomListViewScreen fed by the view model's loader.
 */
using System;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.ImmunizationsReference;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModel.Records.RecImmunizationsViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Records.RecImmunizationsView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImmunizationsView : ContentPage
    {
        public ImmunizationsView(string token)
        {
            // Must run first, since it fills Resources with the "ListTemplate" read below.
            InitializeComponent();
            ImmunizationsViewModel viewModel = new ImmunizationsViewModel(this, token);
            BindingContext = viewModel;
            // Overwrites any content the XAML set; a missing "ListTemplate" key throws here.
            Content = new CustomListViewScreen<emrInjection>(
                viewModel.token,
                XmlFileNames.XmlFileName,
                (DataTemplate)Resources["ListTemplate"],
                null,
                viewModel.loadData,
                null,
                true,
                false,
                true,
                "");
        }
    }
}
