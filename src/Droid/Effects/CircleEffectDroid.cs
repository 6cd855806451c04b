/*
 * Clips an Android view to a centred circle while this effect is attached. OnAttached saves the
 * container's existing outline provider, installs a circle-shaped provider and turns on outline
 * clipping. OnDetached turns clipping off and puts the saved provider back.
 */
using System;
using Android.Graphics;
using Android.Views;
using Color = Android.Graphics.Color;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using System.ComponentModel;
using PatientPortalMobileApp.Utilities.UtilityClasses;

[assembly: ResolutionGroupName("PatientPortal")]
[assembly: ExportEffect(typeof(PatientPortalMobileApp.Droid.Effects.CircleEffectDroid), nameof(PatientPortalMobileApp.Effects.CircleEffect))]
namespace PatientPortalMobileApp.Droid.Effects
{
    public class CircleEffectDroid : PlatformEffect
    {
        /// <summary>
        /// The provider the container had before attaching, kept so OnDetached can put it back.
        /// </summary>
        private ViewOutlineProvider _originalProvider;

        protected override void OnAttached()
        {
            _originalProvider = Container.OutlineProvider;
            Container.OutlineProvider = new CircleOutlineProvider();
            Container.ClipToOutline = true;
        }

        protected override void OnDetached()
        {
            Container.ClipToOutline = false;
            Container.OutlineProvider = _originalProvider;
        }

        private class CircleOutlineProvider : ViewOutlineProvider
        {
            public override void GetOutline(Android.Views.View view, Outline outline)
            {
                double width = view.Width;
                double height = view.Height;

                // Before layout the size can be zero, so no outline is set until real dimensions
                // exist.
                if (width <= 0.0 || height <= 0.0)
                {
                    return;
                }

                // The circle fits the shorter side and is centred on the longer one, e.g. 200x100
                // gives diameter 100, radius 50, left 50, top 0, rect (50,0,150,100).
                double diameter = Math.Min(width, height);
                var radius = (float)(diameter / 2.0);

                double left = width > diameter ? (width - diameter) / 2.0 : 0.0;
                double top = height > diameter ? (height - diameter) / 2.0 : 0.0;


                outline.SetRoundRect(new Android.Graphics.Rect((int)left, (int)top, (int)(left + diameter), (int)(top + diameter)), radius);
            }
        }
    }
}
