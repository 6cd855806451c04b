// Stand-in for Telerik's RadCheckBox: a tap toggles IsChecked, and every change of IsChecked raises
// IsCheckedChanged. It shows a box symbol in CheckedSymbolColor on CheckedColor while checked.
using System;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Primitives
{
    public class RadCheckBox : ContentView
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool?), typeof(RadCheckBox), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((RadCheckBox)b).OnIsCheckedChanged((bool?)n));

        readonly Label box = new Label { Text = "☐" };
        Color checkedColor, checkedSymbolColor;

        public event EventHandler<CheckBox.IsCheckedChangedEventArgs> IsCheckedChanged;

        public RadCheckBox()
        {
            Content = box;
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => IsChecked = IsChecked != true) });
        }

        public bool? IsChecked { get => (bool?)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public Color CheckedColor { get => checkedColor; set { checkedColor = value; Paint(); } }
        public Color CheckedSymbolColor { get => checkedSymbolColor; set { checkedSymbolColor = value; Paint(); } }

        void OnIsCheckedChanged(bool? newValue)
        {
            Paint();
            IsCheckedChanged?.Invoke(this, new CheckBox.IsCheckedChangedEventArgs(newValue));
        }

        void Paint()
        {
            // A null IsChecked is drawn as unchecked here. Telerik's RadCheckBox shows an
            // indeterminate mark for it.
            box.Text = IsChecked == true ? "☑" : "☐";
            box.BackgroundColor = IsChecked == true ? CheckedColor : Color.Default;
            box.TextColor = IsChecked == true ? CheckedSymbolColor : Color.Default;
        }
    }
}

namespace Telerik.XamarinForms.Primitives.CheckBox
{
    public class IsCheckedChangedEventArgs : EventArgs
    {
        public IsCheckedChangedEventArgs(bool? newValue)
        {
            NewValue = newValue;
        }

        public bool? NewValue { get; }
    }
}
