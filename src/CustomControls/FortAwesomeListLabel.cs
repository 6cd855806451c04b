using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    /// <summary>
    /// custom class to represent Label with different icon font ...
    /// </summary>
    public class FortAwesomeListLabel : CustomFontAwesomeLabel
    {
        /// <summary>
        /// Derives from the FontAwesome base, yet sets the Myawesomefont family.
        /// </summary>
        public FortAwesomeListLabel()
        {
            //size of the letter
            HeightRequest = 40;
            WidthRequest = 40;
            //align and size
            VerticalTextAlignment = TextAlignment.Center;
            HorizontalTextAlignment = TextAlignment.Center;
            FontAttributes = FontAttributes.Italic;
            //the icon font style ..
            FontFamily = "Myawesomefont";
        }
    }
}
