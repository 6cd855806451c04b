/*
 * Gives a view a two-colour linear gradient background, read from the attached GradientEffect
 * properties on the element. It builds the gradient once on attach and again whenever the start
 * colour, end colour or direction property changes. On detach an empty GradientDrawable replaces
 * it. The native Control gets the background when present, otherwise the Container.
 */
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using Android.Graphics;
using Android.Graphics.Drawables;
using System.ComponentModel;
using Xamarin.Forms;

[assembly: ExportEffect(typeof(PatientPortalMobileApp.Droid.Effects.GradientEffectDroid), nameof(Effects.GradientEffect))]
namespace PatientPortalMobileApp.Droid.Effects
{
    public class GradientEffectDroid : PlatformEffect
    {
        protected override void OnAttached()
        {
            CreateGradient();
        }

        protected override void OnDetached()
        {
            (Control ?? Container)?.SetBackground(new GradientDrawable());
        }

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);

            // Only these three properties affect the gradient, so other changes skip rebuilding
            // it.
            if (args.PropertyName == global::Effects.GradientEffect.GradientStartColorProperty.PropertyName ||
                 args.PropertyName == global::Effects.GradientEffect.GradientEndColorProperty.PropertyName ||
                 args.PropertyName == global::Effects.GradientEffect.TopToBottomProperty.PropertyName)
            {
                CreateGradient();
            }
        }

        void CreateGradient()
        {
            // True runs the gradient top to bottom. False uses RightLeft, which puts the start
            // colour on the right edge.
            var orientation = global::Effects.GradientEffect.GetTopToBottom(Element) ? 
                GradientDrawable.Orientation.TopBottom : GradientDrawable.Orientation.RightLeft;

            // Forms colours become Android ARGB integers, start colour first, then end colour.
            var colors = new int[]
            {
                global::Effects.GradientEffect.GetGradientStartColor(Element).ToAndroid().ToArgb(),
                global::Effects.GradientEffect.GetGradientEndColor(Element).ToAndroid().ToArgb()
            };

            var gradient = new GradientDrawable(orientation, colors);
            gradient.SetGradientType(GradientType.LinearGradient);
            AView view = Control ?? Container;
            view?.SetBackground(gradient);
        }
    }
}
