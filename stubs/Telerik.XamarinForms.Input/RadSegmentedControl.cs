// Stand-in for Telerik's RadSegmentedControl: a row of buttons, one per item; a tap selects it, and
// each change of SelectedIndex raises SelectionChanged.
using System;
using System.Collections;
using Telerik.XamarinForms.Common;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public class RadSegmentedControl : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadSegmentedControl), null,
            propertyChanged: (b, o, n) => ((RadSegmentedControl)b).Build());

        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(RadSegmentedControl), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((RadSegmentedControl)b).OnSelectedIndexChanged((int)n));

        readonly Grid segments = new Grid { ColumnSpacing = 0 };

        public event EventHandler<ValueChangedEventArgs<int>> SelectionChanged;

        public RadSegmentedControl()
        {
            Content = segments;
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        void Build()
        {
            segments.Children.Clear();
            segments.ColumnDefinitions.Clear();
            int i = 0;
            foreach (var item in ItemsSource ?? new object[0])
            {
                int index = i++;
                var button = new Button { Text = item?.ToString() };
                button.Clicked += (s, e) => SelectedIndex = index;
                segments.ColumnDefinitions.Add(new ColumnDefinition());
                segments.Children.Add(button, index, 0);
            }
            Paint();
        }

        void OnSelectedIndexChanged(int newIndex)
        {
            Paint();
            SelectionChanged?.Invoke(this, new ValueChangedEventArgs<int>(newIndex));
        }

        void Paint()
        {
            for (int i = 0; i < segments.Children.Count; i++)
            {
                var button = (Button)segments.Children[i];
                // The colours are fixed in this stub. Telerik's control takes its segment and
                // selected-segment colours from its own style properties.
                button.BackgroundColor = i == SelectedIndex ? Color.FromHex("#3E54C0") : Color.White;
                button.TextColor = i == SelectedIndex ? Color.White : Color.FromHex("#3E54C0");
            }
        }
    }
}
