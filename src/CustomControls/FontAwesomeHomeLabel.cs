using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    /// <summary>
    /// custom class to represent Label with different icon font ...
    /// </summary>
    public class FontAwesomeHomeLabel : CustomFontAwesomeLabel
    {
        /// <summary>
        /// Home icon font size is 2.5 times the platform Medium label size; at 16 it would be 40.
        /// </summary>
        public FontAwesomeHomeLabel()
        {
            // black color font
            TextColor = Color.Black;
            // size according to the other normal label size...
            FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) * 2.5;
            //font align and size...
            VerticalTextAlignment = TextAlignment.Center;
            HorizontalTextAlignment = TextAlignment.Center;
            FontAttributes = FontAttributes.Italic;
            Margin = 0;
            // the font it self
            FontFamily = "FontAwesome";
        }
    }
}
