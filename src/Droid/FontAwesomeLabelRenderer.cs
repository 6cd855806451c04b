/*
 * Android renderer for CustomFontAwesomeLabel that hands the native TextView to FontAwesomeUtil
 * after base setup, so a single-glyph label is drawn with the FontAwesome font.
 */
using Android.Content;
using PatientPortalMobileApp.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(PatientPortalMobileApp.CustomControls.CustomFontAwesomeLabel), typeof(FontAwesomeLabelRenderer))]

namespace PatientPortalMobileApp.Droid
{
    public class FontAwesomeLabelRenderer : LabelRenderer
    {
        public FontAwesomeLabelRenderer(Context context) : base(context)
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            // Checked only when the element changes, so text set later is not re-checked here.
            FontAwesomeUtil.CheckAndSetTypeFace(Control);
        }
    }
}
