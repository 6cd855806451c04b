/*
 * Page whose whole content is one horizontally centred image under the given title; the source
 * string converts implicitly to an ImageSource.
 */
using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    public class CustomAlertPage : ContentPage
    {
        public CustomAlertPage(string title, string imageSource)
        {
            Title = title;
            Content = new Image
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = imageSource
            };
        }
    }
}
