/*
 * Shows one selected document: a view model built from the token and document becomes the binding
 * context. The page content is then a DocumentViewerControl given the document's content type, the
 * token and the view model's LoadAllBytes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.DocumentsReference;
using PatientPortalMobileApp.ViewModel.Documents.DocumentsPage;

namespace PatientPortalMobileApp.Views.Documents.DocumentsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ViewDocumentScreen : ContentPage
	{
		public ViewDocumentScreen (string token, documents selDoc)
		{
			InitializeComponent ();
			var documentMainPageViewmodel = new DocumentsMainPageViewModel(token, selDoc);

			this.BindingContext = documentMainPageViewmodel;

			// selDoc must not be null, since its contentType is read directly.
			this.Content = new DocumentViewerControl(selDoc.contentType, token, documentMainPageViewmodel.LoadAllBytes);
		}
	}
}
