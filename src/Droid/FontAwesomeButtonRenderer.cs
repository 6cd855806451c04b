/*
 * Renderer registered for every Xamarin.Forms Button on Android; after the base sets up the native
 * control, it switches to the FontAwesome typeface when the button's text is a single icon glyph.
 */
using Android.Content;
using PatientPortalMobileApp.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Button), typeof(FontAwesomeButtonRenderer))]

namespace PatientPortalMobileApp.Droid
{
    class FontAwesomeButtonRenderer : ButtonRenderer
    {
        public FontAwesomeButtonRenderer(Context context) : base(context)
        {}

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
            if (Control != null){ FontAwesomeUtil.CheckAndSetTypeFace(Control);}
        }
    }
}
