// Stand-in for Telerik's RadSlideView: shows its ItemTemplate for the item at SelectedIndex.
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Primitives
{
    /// <summary>
    /// This stub has no swipe, buttons or indicators for moving between items, all of which
    /// Telerik's RadSlideView offers. The shown item changes only when SelectedIndex or ItemsSource
    /// is set.
    /// </summary>
    public class RadSlideView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadSlideView), null,
            propertyChanged: (b, o, n) => { b.CoerceValue(SelectedIndexProperty); ((RadSlideView)b).ShowSelected(); });

        // The index stays within the items, so sliding past the last one keeps the last one shown.
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(RadSlideView), 0, BindingMode.TwoWay,
            coerceValue: (b, v) => System.Math.Max(0, System.Math.Min((int)v, ((RadSlideView)b).Items.Length - 1)),
            propertyChanged: (b, o, n) => ((RadSlideView)b).ShowSelected());

        DataTemplate itemTemplate;

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public DataTemplate ItemTemplate { get => itemTemplate; set { itemTemplate = value; ShowSelected(); } }

        object[] Items => ItemsSource?.Cast<object>().ToArray() ?? new object[0];

        void ShowSelected()
        {
            var items = Items;
            if (ItemTemplate == null || SelectedIndex >= items.Length)
            {
                Content = null;
                return;
            }
            var item = items[SelectedIndex];
            var view = (View)ItemTemplate.CreateContent();
            view.BindingContext = item;
            Content = view;
        }
    }
}
