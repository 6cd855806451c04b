/*
 * Colours an Android control with the platform accent colour when attached, then flips its
 * background between white and that colour on each IsFocused change. The stored accent colour is
 * the value the handler compares against, so which way it flips depends on the current background,
 * not on the focus value itself.
 */
using System;
using PatientPortalMobileApp.Droid.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AColor = Android.Graphics.Color;
using System.ComponentModel;
using PatientPortalMobileApp.Utilities.UtilityClasses;

[assembly: ExportEffect(typeof(PatientPortalMobileApp.Droid.Effects.FocusEffectDroid), nameof(PatientPortalMobileApp.Effects.FocusEffect))]
namespace PatientPortalMobileApp.Droid.Effects
{
    public class FocusEffectDroid : PlatformEffect
	{
		AColor backgroundColor;

        protected override void OnAttached()
        {
            try
            {
                // Stored so later focus changes can tell whether the background is still the
                // accent colour.
                backgroundColor = ColorHelper.PlatformAccentColor;
                Control.SetBackgroundColor(backgroundColor);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Cannot set property on attached control. Error: {0}", ex.Message);
            }
        }

        protected override void OnDetached()
        {

        }

		protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
		{
			base.OnElementPropertyChanged(args);

			try
            {
                if (args.PropertyName == "IsFocused")
                {
                    // This cast only works while the background is a ColorDrawable. Any other
                    // drawable throws here, and the error is logged in the catch below.
                    if (((Android.Graphics.Drawables.ColorDrawable)Control.Background).Color == backgroundColor)
                    {
                        // Switching to white also makes an EditText select all its text on focus.
                        Control.SetBackgroundColor(Android.Graphics.Color.White);
                        (Control as Android.Widget.EditText).SetSelectAllOnFocus(true);
                    }
                    else
                    {
                        Control.SetBackgroundColor(backgroundColor);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerUtility.LogErrorMessage(ex);
            }
		}
	}
}
