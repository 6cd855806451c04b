/*
 * Shows a document through a DocumentViewerViewModel set as binding context. The view model
 * receives the type, the token, a loader delegate and this control. The two constructors differ
 * only in the loader: one maps a string to bytes, the other maps a patientPortalTicker to another.
 */
using PatientPortalMobileApp.ViewModel.CustomControlsViewModel;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentViewerControl : ContentView
    {
        public DocumentViewerControl(String type, String token, Func<string,byte[]> loadData)
        {
            InitializeComponent();
            BindingContext = new DocumentViewerViewModel(type, token, loadData, this);
        }
        public DocumentViewerControl(String type, String token, Func<Droid.PortalTickerReference.patientPortalTicker,Droid.PortalTickerReference.patientPortalTicker> loadData)
        {
            InitializeComponent();
            BindingContext = new DocumentViewerViewModel(type, token, loadData, this);
        }
    }
}
