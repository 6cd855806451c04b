/*
 * Renders HtmlLabel text on Android as HTML, parsing it with Html.FromHtml and setting the result
 * on the native label as spannable text.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(HtmlLabel), typeof(HtmlLabelRenderer))]
namespace PatientPortalMobileApp.Droid.Renderers
{
    public class HtmlLabelRenderer : LabelRenderer
    {

        public HtmlLabelRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Any property change, not only Text, reparses and resets the native text.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) {
            base.OnElementPropertyChanged(sender, e);

            var htmlLabel = (HtmlLabel)Element;

            // With no element or null text, the native label keeps whatever it already shows.
            if (htmlLabel == null || htmlLabel.Text == null) return;

            Control.SetText(Html.FromHtml(htmlLabel.Text),Android.Widget.TextView.BufferType.Spannable);
        }
    }
}
