/*
 * Builds a home screen of three tappable icons (Documents, Education, Consent Forms) stacked in
 * one column, each wired to a handler that pushes a new page through NavigationUtil. The token
 * given to the constructor is stored in a field and passed on to every destination page, so all
 * three handlers depend on the constructor having set it. Each icon is a SliderHomePageModel
 * wrapped in a HomePageIcon frame, and the frames are placed in a grid that replaces the page
 * content.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using PatientPortalMobileApp.Droid.DocumentsReference;

namespace PatientPortalMobileApp.Views.Documents.DocumentHomePage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DocumentMainPage : ContentPage
	{
        /// <summary>
        /// Set once in the constructor and read by each click handler when building the next page.
        /// </summary>
        string token;
        public DocumentMainPage (string token)
		{
            this.token = token;

			// Runs before the grid is built, and the code-built grid assigned to Content at the
			// end replaces whatever content the XAML set.
			InitializeComponent ();

            // The tap command wraps the handler method, so tapping the icon calls
            // DocumentsListClicked; the notification badge is hidden and the font icon glyph is
            // shown.
            var docListModel = new Model.SliderHomePageModel()
            {ClickedIcon = new Common.TapCommandAction<object>(DocumentsListClicked), FontAwesomeText = StaticClasses.FontAwesome.faDocument, LabelText = "Documents", IconNotificationIsVisible = false, FontAwesomeVisibleFlag = true };

            var educationModel = new Model.SliderHomePageModel()
            { ClickedIcon = new Common.TapCommandAction<object>(EducationClicked), FontAwesomeText = StaticClasses.FontAwesome.FAEducation, LabelText = "Education", IconNotificationIsVisible = false, FontAwesomeVisibleFlag = true };

            var docSigModel = new Model.SliderHomePageModel()
            { ClickedIcon = new Common.TapCommandAction<object>(DocumentSignatureClicked), FontAwesomeText = StaticClasses.FontAwesome.FADocumentSig, LabelText = "Consent Forms", IconNotificationIsVisible = false, FontAwesomeVisibleFlag = true };
           
            var docListFrame = new CustomControls.HomePageIcon(docListModel);
            var educationFrame = new CustomControls.HomePageIcon(educationModel);
            var signFrame = new CustomControls.HomePageIcon(docSigModel);

            // 60 units of padding on every side, with 30 units between rows, so the three icons
            // sit apart.
            Grid layoutGrid = new Grid()
            {
                Padding = new Thickness(60, 60, 60, 60),
                Margin = new Thickness(0,0,0,0),
                RowSpacing = 30
            };

            //Compose
            // Row order decides display order: Documents, then Education, then Consent Forms, all
            // in column 0.
            layoutGrid.Children.Add(docListFrame, 0, 0);
            layoutGrid.Children.Add(educationFrame, 0, 1);
            layoutGrid.Children.Add(signFrame, 0, 2);

            //Display
            this.Content = layoutGrid;
        }

        /// <summary>
        /// Documents list clicked.
        /// </summary>
        /// <param name="obj">Object.</param>
        public void DocumentsListClicked (object obj)
        {
            // Forwards the stored token so the list page works under the same session.
            Utilities.UtilityClasses.NavigationUtil.NavigationPushAsync(new Documents.DocumentsPages.DocumentsListMainPage(token));
        }

        /// <summary>
        /// Method to navigate based upon click event fired in EducationScreen
        /// </summary>
        /// <param name="obj">Object.</param>
        private void EducationClicked(object obj)
        {
            // Education is the only destination given a Title here.
            Utilities.UtilityClasses.NavigationUtil.NavigationPushAsync(new Documents.Education.EducationMainScreen(token){ Title = "Education"});
        }

        /// <summary>
        /// Method to navigate based upon click event fired in DocSigScreen
        /// </summary>
        /// <param name="obj">Object.</param>
        private void DocumentSignatureClicked(object obj)
        {
            // Opens the consent form signing page, again passing the stored token.
            Utilities.UtilityClasses.NavigationUtil.NavigationPushAsync(new Documents.SignDocumentsView.SignDocumentsViewPage(token));
        }
    }
}
