// Stand-in for Telerik's RadBusyIndicator: Xamarin.Forms' ActivityIndicator, running while IsBusy.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Primitives
{
    public class RadBusyIndicator : ActivityIndicator
    {
        public bool IsBusy { get => IsRunning; set => IsRunning = value; }
    }
}
