/*
 * Swaps the native background of each Xamarin.Forms DatePicker on Android for a GradientDrawable
 * whose stroke has zero width and is transparent. The default background drawable is dropped.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using PatientPortalMobileApp.Droid.Renderers;

[assembly: ExportRenderer(typeof(DatePicker), typeof(BorderlessDatePickerRenderer))]
namespace PatientPortalMobileApp.Droid.Renderers
{
    class BorderlessDatePickerRenderer : DatePickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);

            // The native widget can be missing when this runs, so the background is only replaced
            // once it exists.
            if (Control != null)
            {
                GradientDrawable gd = new GradientDrawable();
                gd.SetStroke(0, Android.Graphics.Color.Transparent);
                this.Control.SetBackground(gd);
            }
        }
    }
}
