/*
 * Exposes GridRowDefinitionValue, a read-only static property that always returns zero.
 */
using Xamarin.Forms;
namespace PatientPortalMobileApp.StaticClasses
{
    public class StaticValues
    {
        public static int GridRowDefinitionValue
        {
            get
            {
                return 0;
            }
        }
    }
}
