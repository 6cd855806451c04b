/*
 * Shows a document's bytes inside a DocumentViewerControl. The constructor puts a loading
 * IndicatorPageView on the page, locks input and runs LoadWorkingView on a background thread.
 * LoadWorkingView fetches the bytes through the loadData delegate using the token. It then picks
 * an image, a PDF viewer or a message from the MIME-type string and hands that view to the main
 * thread before unlocking.
 */
using System;
using System.Linq;
using System.IO;
using Xamarin.Forms;
using Common;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.PortalTickerReference;
using Environment = System.Environment;
using PatientPortalMobileApp.Utill.UtillClasses;

namespace PatientPortalMobileApp.ViewModel.CustomControlsViewModel
{
    public class DocumentViewerViewModel : BaseINotifyViewModel
    {
        DocumentViewerControl CurrentPage;
        string type;
        /// <summary>
        /// Given the token, returns the document bytes or null; a null result leads to the "No
        /// record found" message.
        /// </summary>
        Func<string, byte[]> LoadData;
        Func<patientPortalTicker, patientPortalTicker> LoadTickerData;
        IndicatorPageView indView;

        public DocumentViewerViewModel(string type, string token, Func<string, byte[]> loadData, DocumentViewerControl documentViewerControl)
        {
            this.CurrentPage = documentViewerControl;
            this.type = type;
            this.token = token;
            this.LoadData = loadData;
            // The indicator view stays as the page content while loading, and found content goes
            // into its MainContent rather than replacing the page.
            indView = new IndicatorPageView();
            CurrentPage.Content = indView;
            LockUserInterAction();
            BackGroundThreadHandler.DoInBackGround(LoadWorkingView);
        }
        /// <summary>
        /// This overload leaves LoadData unset, so LoadWorkingView finds no data and shows "No record
        /// found".
        /// </summary>
        public DocumentViewerViewModel(string type, string token, Func<patientPortalTicker, patientPortalTicker> LoadTickerData, DocumentViewerControl documentViewerControl)
        {
            this.CurrentPage = documentViewerControl;
            this.type = type;
            this.token = token;
            this.LoadTickerData = LoadTickerData;
            indView = new IndicatorPageView();
            CurrentPage.Content = indView;
            LockUserInterAction();
            BackGroundThreadHandler.DoInBackGround(LoadWorkingView);
        }

        public void LoadWorkingView()
        {
            // The null-conditional call yields null when no delegate was supplied, so that case
            // falls to the "No record found" branch instead of throwing.
            byte[] src = LoadData?.Invoke(token);
            if (type != null && src != null)
            {
                // Matching uses Contains, so "image/png" and "image/jpeg" both qualify, and a raw
                // octet-stream is also handed to an Image.
                if (type.Contains("image/") || type.Contains("application/octet-stream"))
                {
                    Image image = new Image { Source = ImageSource.FromStream(() => new MemoryStream(src)) };
                    // Controls are built on the background thread, but they are assigned to the
                    // page only on the main thread.
                    Device.BeginInvokeOnMainThread(() => { indView.MainContent = image; });
                }
                else if (type.Contains("/pdf"))
                {
                    // The PDF viewer takes a file path, so the bytes are saved under one fixed
                    // name in the documents folder, and each PDF opened overwrites the last one.
                    string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "pdfFile.pdf");
                    File.WriteAllBytes(fileName, src);
                    CustomPDFViewer pdfViewer = new CustomPDFViewer
                    {
                        Uri = fileName,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                    };
                    Device.BeginInvokeOnMainThread(() => { indView.MainContent = pdfViewer; });
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        indView.MainContent = new Label
                        {
                            Text = "Sorry We can't show the file",
                            FontSize = 25,
                            TextColor = Color.DarkBlue,
                            LineBreakMode = LineBreakMode.WordWrap,
                            HorizontalOptions = LayoutOptions.CenterAndExpand
                        };
                    });
                }
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Here the whole page content is replaced, which removes the indicator view,
                    // whereas the other branches fill its MainContent.
                    CurrentPage.Content = new Label
                    {
                        Text = "No record found",
                        FontSize = 25,
                        TextColor = Color.DarkBlue,
                        LineBreakMode = LineBreakMode.WordWrap,
                        HorizontalOptions = LayoutOptions.CenterAndExpand
                    };
                });
            }
            // Runs on the background thread as soon as the main-thread update is queued, not after
            // that update has run.
            UnLockUserInterAction();
        }
    }

}
