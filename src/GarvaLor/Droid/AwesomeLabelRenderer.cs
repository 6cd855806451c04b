/*
 * Replaces the Android renderer for every Label. It calls HideIfEmpty on each new element and
 * switches the native text view to the bundled FontAwesome.ttf typeface when its text looks like a
 * single icon glyph.
 */
using Android.Content;
using Android.Graphics;
using GarvaLor.Droid;
using PatientPortalMobileApp;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Label), typeof(AwesomeLabelRenderer))]
namespace GarvaLor.Droid
{
    public class AwesomeLabelRenderer : Xamarin.Forms.Platform.Android.LabelRenderer
    {
        public AwesomeLabelRenderer(Context context): base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            Xamarin.Forms.Label label = e?.NewElement;
            if (label != null)
                label.HideIfEmpty();
            AwesomeUtil.CheckAndSetTypeFace(this.Control);
        }
    }

    static class AwesomeUtil
    {
        public static void CheckAndSetTypeFace(Android.Widget.TextView view)
        {
            if (view.Text == null)
                return;
            if (view.Text.Length == 0)
                return;
            var str = view.Text;
            // Only single-character text at or above U+F000 counts as a glyph. A lone U+F0F3
            // switches the font, while "A" or any two-character text keeps the default typeface.
            if(str.Length>1 || str[0] < '\uF000')
                return;
            view.Typeface = Typeface.CreateFromAsset(Forms.Context.ApplicationContext.Assets, "FontAwesome.ttf");
        }
    }
}
