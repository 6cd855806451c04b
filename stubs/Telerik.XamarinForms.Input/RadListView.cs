// Stand-in for Telerik's RadListView (Telerik.XamarinForms.DataControls): shows its ItemTemplate for
// every item of ItemsSource, SpanCount items a row as its ListViewGridLayout says.
using System.Collections;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataControls
{
    public class RadListView : ContentView
    {
        IEnumerable itemsSource;
        DataTemplate itemTemplate;
        ListViewGridLayout layoutDefinition = new ListViewGridLayout();

        /// <summary>
        /// ItemsSource is not bindable in this stub, and later changes to the collection are not
        /// followed. Telerik's RadListView binds it and updates on collection changes.
        /// </summary>
        public IEnumerable ItemsSource { get => itemsSource; set { itemsSource = value; Build(); } }
        public DataTemplate ItemTemplate { get => itemTemplate; set { itemTemplate = value; Build(); } }
        public ListViewGridLayout LayoutDefinition { get => layoutDefinition; set { layoutDefinition = value; Build(); } }

        void Build()
        {
            var grid = new Grid { ColumnSpacing = LayoutDefinition.HorizontalItemSpacing, RowSpacing = LayoutDefinition.VerticalItemSpacing };
            int i = 0;
            foreach (var item in ItemsSource ?? new object[0])
            {
                var view = ((ListViewTemplateCell)ItemTemplate.CreateContent()).View;
                view.BindingContext = item;
                grid.Children.Add(view, i % LayoutDefinition.SpanCount, i / LayoutDefinition.SpanCount);
                i++;
            }
            Content = grid;
        }
    }
}

namespace Telerik.XamarinForms.DataControls.ListView
{
    public class ListViewGridLayout
    {
        public double HorizontalItemSpacing { get; set; }
        public double VerticalItemSpacing { get; set; }
        public int SpanCount { get; set; } = 1;
    }

    public class ListViewTemplateCell
    {
        public View View { get; set; }
    }
}
