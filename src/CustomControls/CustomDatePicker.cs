/*
 * DatePicker subclass that only adds a public, assignable DateSelectedEvent handler property.
 */
using System;
using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    public class CustomDatePicker : DatePicker
    {
        public EventHandler DateSelectedEvent { get; set; }

        public CustomDatePicker()
        {
        }
    }
}
