/*
 * Extends WebView with a bindable string Uri property, stored and read only through GetValue and
 * SetValue.
 */
using System;
using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    public class CustomPDFViewer : WebView
    {
        public static readonly BindableProperty UriProperty = BindableProperty.Create(nameof(Uri), typeof(string), typeof(CustomPDFViewer), null, BindingMode.OneWay);
        public string Uri
        {
            get
            {
                return (string)GetValue(UriProperty);
            }
            set
            {
                SetValue(UriProperty, value);
            }
        }
    }
}
