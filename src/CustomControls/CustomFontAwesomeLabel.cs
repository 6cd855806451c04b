using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    /// <summary>
    /// custom class to represent Label with different icon font ...
    /// </summary>
    public class CustomFontAwesomeLabel : Label
    {
        /// <summary>
        /// Base type for icon labels using the FontAwesome family.
        /// </summary>
        public CustomFontAwesomeLabel()
        {
        }
    }

    /// <summary>
    /// custom class to represent Label with different icon font ...
    /// </summary>
    public class CustomFortAwesomeLabel : Label
    {
        /// <summary>
        /// Base type for icon labels using the Myawesomefont family.
        /// </summary>
        public CustomFortAwesomeLabel()
        {
        }
    }

    /// <summary>
    /// Custom Label to view in web view.
    /// </summary>
    public class HtmlLabel : Label
    {
        public HtmlLabel()
        {
        }
    }
}
