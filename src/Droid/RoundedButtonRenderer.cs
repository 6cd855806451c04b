/*
 * Android renderer for RoundedButton that replaces the native background with a state list. While
 * pressed, the button shows a rounded TiffanyBlueDark shape; otherwise it shows a rounded shape in
 * its own background color, or TiffanyBlue if none is set. The background is rebuilt on element
 * change, on every property change and on every size change.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(RoundedButton), typeof(RoundedButtonRenderer))]

namespace PatientPortalMobileApp.Droid
{
    public class RoundedButtonRenderer : ButtonRenderer
    {
        GradientDrawable _normal;
        GradientDrawable _pressed;

        public RoundedButtonRenderer(Context context) : base(context)
        {}

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Redraws on any property change, not only color or size ones.
            if (Element != null) { DrawRoundedBackground((RoundedButton)Element);}
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
            
            // Unhooks the old element so a reused renderer stops redrawing for it.
            if (e.OldElement != null)
            {
                e.OldElement.SizeChanged -= OnSizeChanged;
            }
            if (Control != null && e.NewElement != null)
            {
                FontAwesomeUtil.CheckAndSetTypeFace(Control);   
                var roundedButton = ((RoundedButton)e.NewElement);
                DrawRoundedBackground(roundedButton);

                roundedButton.SizeChanged += OnSizeChanged;
            }
        }

        void OnSizeChanged(object s, EventArgs args)
        {
            DrawRoundedBackground(s as RoundedButton);
        }

        protected void DrawRoundedBackground(RoundedButton button)
        {
            // The corner radius is twice the smaller size request; for example, WidthRequest 100
            // and HeightRequest 40 give 2 × 40 = 80.
            var radius = (float)(2 * Math.Min(button.WidthRequest, button.HeightRequest));

            _normal = new GradientDrawable();
            if (button.BackgroundColor.R == -1 && button.BackgroundColor.G == -1 && button.BackgroundColor.B == -1) // No background color set
                _normal.SetColor((int)((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["TiffanyBlue"]).ToAndroid());
            else
                _normal.SetColor((int)button.BackgroundColor.ToAndroid());

            _normal.SetCornerRadius(radius);

            _pressed = new GradientDrawable();
            var attributes = Context.ObtainStyledAttributes(new[] { 16843664 });
            var backgroundColor = attributes.GetColor(0, Color.White);
            attributes.Recycle();
            _pressed.SetColor((int)((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["TiffanyBlueDark"]).ToAndroid());
            _pressed.SetCornerRadius(radius);

            var states = new StateListDrawable();
            // The pressed state is added first because a state list uses the first entry that
            // matches, and the empty state set matches every state.
            states.AddState(new[] { Android.Resource.Attribute.StatePressed }, _pressed);
            states.AddState(new int[] { }, _normal);

            Control.SetBackgroundDrawable(states);
        }
    }
}
