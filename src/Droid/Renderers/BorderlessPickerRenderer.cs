/*
 * Swaps the native background of each Xamarin.Forms Picker on Android for a GradientDrawable with
 * a zero-width, transparent stroke. The default background drawable is dropped.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using PatientPortalMobileApp.Droid.Renderers;

[assembly: ExportRenderer(typeof(Picker), typeof(BorderlessPickerRenderer))]
namespace PatientPortalMobileApp.Droid.Renderers
{
    class BorderlessPickerRenderer : PickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            // The background is replaced only once the native widget exists.
            if (Control != null)
            {
                GradientDrawable gd = new GradientDrawable();
                gd.SetStroke(0, Android.Graphics.Color.Transparent);
                this.Control.SetBackground(gd);
            }
        }
    }
}
