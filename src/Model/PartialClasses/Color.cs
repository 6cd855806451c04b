/*
 * Holds one bindable Xamarin.Forms colour for a selected list item and raises a property-change
 * notification under the property's name each time it is set.
 */
using Common;
using Xamarin.Forms;

namespace PatientPortalMobileApp.Model.PartialClasses
{
    public class Color : BaseINotifyViewModel
    {
        Xamarin.Forms.Color listItemSelectedColor;

        public Xamarin.Forms.Color ListItemSelectedColor
        {
            set
            {
                listItemSelectedColor = value;
                RaisePropertyChanged("ListItemSelectedColor");
            }
            get
            {
                return listItemSelectedColor;
            }
        }
    }
}
