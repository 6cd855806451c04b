using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    /// <summary>
    /// custom class to represent Label with different icon font ...
    /// </summary>
    public class FontAwesomeListLabel : CustomFontAwesomeLabel
    {
        /// <summary>
        /// Fixed 40 by 40 box so list icons line up whatever the glyph.
        /// </summary>
        public FontAwesomeListLabel()
        {
            //size of the letter
            HeightRequest = 40;
            WidthRequest = 40;
           //align and size
            VerticalTextAlignment = TextAlignment.Center;
            HorizontalTextAlignment = TextAlignment.Center;
            FontAttributes = FontAttributes.Italic;
            //the icon font style ..
            FontFamily = "FontAwesome";
        }
    }
}
