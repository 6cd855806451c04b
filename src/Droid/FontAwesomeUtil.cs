using Android.Graphics;
using Android.Widget;
using Xamarin.Forms;

namespace PatientPortalMobileApp.Droid
{
	public static class FontAwesomeUtil
	{
		/// <summary>
		/// Only text of exactly one character at or above 0xF000 gets FontAwesome.ttf. Empty or
		/// longer text returns early.
		/// </summary>
		public static void CheckAndSetTypeFace(TextView view)
		{
			if (view.Text.Length == 0 || string.IsNullOrEmpty(view.Text) || view.Text.Length > 1)
				return;

			var text = view.Text;

			if (text[0] < 0xf000)
				return;
			// The asset is loaded again on every qualifying call.
			view.Typeface = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.ApplicationContext.Assets, "FontAwesome.ttf");
		}
	}
}
