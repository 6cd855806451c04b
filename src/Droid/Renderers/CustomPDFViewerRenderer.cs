/*
 * Shows a PDF in a CustomPDFViewer by loading a pdf.js viewer page bundled in the app's assets.
 * The element's Uri is passed to that page as its file query parameter.
 */
using Android.Content;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.Renderers;
using System;
using System.Net;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly:ExportRenderer(typeof(CustomPDFViewer),typeof(CustomPDFViewerRenderer))]
namespace PatientPortalMobileApp.Droid.Renderers
{
    public class CustomPDFViewerRenderer : WebViewRenderer
    {
        public CustomPDFViewerRenderer(Context context):base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            if(e.NewElement!=null)
            {
                var element = Element as CustomPDFViewer;

                // Lets the asset page, itself loaded from a file URL, read the file it is given.
                Control.Settings.AllowUniversalAccessFromFileURLs = true;

                Control.LoadUrl(string.Format("file:///android_asset/pdfjs/web/viewer.html?file={0}","file:///"+WebUtility.UrlEncode(element.Uri)));
            }
        }
    }
}
