/*
 * Plain data holder for one home-page item: icon text, tap command and its parameter, notification
 * text and visibility, label text and icon font flags.
 */
using Common;


using PatientPortalMobileApp.CustomControls;

namespace PatientPortalMobileApp.Model
{
    public class SliderHomePageModel
    {
        public TapCommandAction<object> ClickedIcon { get; set; }
        public string FontAwesomeText { get; set; }
        public string CommandParameterIcon { get; set; }
        public string IconNotificationText { get; set; }
        public bool IconNotificationIsVisible { get; set; }
        public string LabelText { get; set; }
        public bool FontAwesomeVisibleFlag { get; internal set; }
        public bool FortAwesomeVisibleFlag { get; internal set; }
        /// <summary>
        /// This is a public field, not a property, so Xamarin.Forms bindings cannot target it.
        /// </summary>
        public HomePageIcon ItemIcon;
    }
}
