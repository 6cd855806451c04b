/*
 * Android renderer for CustomFortAwesomeLabel; after base setup it passes the native TextView to
 * FortAwesomeUtil, which may switch it to the icons.ttf font.
 */
using Android.Content;
using PatientPortalMobileApp.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(PatientPortalMobileApp.CustomControls.CustomFortAwesomeLabel), typeof(FortAwesomeLabelRenderer))]

namespace PatientPortalMobileApp.Droid
{
    public class FortAwesomeLabelRenderer : LabelRenderer
    {
        public FortAwesomeLabelRenderer(Context context) : base(context)
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            // Checked only when the element changes, not when its text changes later.
            FortAwesomeUtil.CheckAndSetTypeFace(Control);
        }
    }
}
