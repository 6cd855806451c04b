/*
 * Hosts a Picker inside a grid. The picker is assigned after construction, added to PickerStack,
 * set to the medium font size and sized from the main page width. Tapping the control plays a
 * short press animation and then focuses the hosted picker.
 */
using System;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomPicker : Grid
    {
        private Picker sourcePicker;
        
        public StackLayout MainStack
        {
            get { return mainStack; }
        }
        public Picker SourcePicker
        {
            get { return sourcePicker; }
            set
            {
                // A null assignment is ignored, and the current picker stays in place.
                if (value != null)
                {
                    PickerStack.Children.Add(value);
                    sourcePicker = value;
                    sourcePicker.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Picker));
                    // The picker does not take touches itself, so Picker_Tapped gives it focus
                    // instead.
                    sourcePicker.InputTransparent = true;
                    
                    var width = NavigationUtil.GetCurrentApp().MainPage.Width;
                    // The width is read once, at assignment: a 400-wide page gives 160. An
                    // unmeasured page reports -1, which gives -0.4.
                    sourcePicker.WidthRequest = width * 0.4;
                }
            }
        }

        private async void Picker_Tapped(object s, EventArgs e)
        {
            // The two 50 ms steps are awaited, so focus comes after the bounce finishes.
            await ((View)s).ScaleTo(.98, 50, Easing.BounceOut);
            await ((View)s).ScaleTo(1.0, 50, Easing.BounceIn);
            SourcePicker?.Focus();
        }
    }
}
