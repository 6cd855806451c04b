using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    /// <summary>
    /// custom class to represent Label with different icon font ...
    /// </summary>
    public class CutomFontAwesomeLabel : Label
    {
        /// <summary>
        /// Base type for icon labels using the FontAwesome family.
        /// </summary>
        public CutomFontAwesomeLabel()
        {
        }
    }

    /// <summary>
    /// custom class to represent Label with different icon font ...
    /// </summary>
    public class CutomFortAwesomeLabel : Label
    {
        /// <summary>
        /// Base type for icon labels using the Myawesomefont family.
        /// </summary>
        public CutomFortAwesomeLabel()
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
