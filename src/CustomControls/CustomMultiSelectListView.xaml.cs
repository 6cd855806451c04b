/*
 * Builds a vertical list of checkbox rows from a string collection and reports which strings are
 * checked. Setting ListViewItemSource, directly or through its bindable property's change
 * callback, calls DrawContent, which makes one RowElementData per string and wraps each in a
 * ContentView styled by the "RowTemplate" resource. Checkbox change events find the matching row
 * by Id and update IsChecked, and ListViewSelectedItems reads those flags back. The dataList field
 * is the state these steps share.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomMultiSelectListView : ContentView
    {
        /// <summary>
        /// The change callback copies the new bound value into the CLR property, so a binding
        /// update also triggers DrawContent through that setter.
        /// </summary>
        public static readonly BindableProperty ListViewItemSourceProperty = BindableProperty.Create(nameof(ListViewItemSource), typeof(ObservableCollection<string>), typeof(CustomMultiSelectListView), null, BindingMode.TwoWay, null,
            (bindable, oldValue, newValue) => ((CustomMultiSelectListView)bindable).ListViewItemSource = (ObservableCollection<string>)newValue);
        public static readonly BindableProperty ListViewSelectedItemsProperty = BindableProperty.Create(nameof(ListViewSelectedItems), typeof(ObservableCollection<string>), typeof(CustomMultiSelectListView), null, BindingMode.OneWay);
        public static readonly BindableProperty SearchTextProperty = BindableProperty.Create(nameof(SearchText), typeof(string), typeof(CustomMultiSelectListView), null, BindingMode.OneWay);
        /// <summary>
        /// Holds one entry per row in source order; it is replaced each time DrawContent runs with
        /// a non-empty source.
        /// </summary>
        private List<RowElementData> dataList;

        private ObservableCollection<string> listViewItemSource;
        public ObservableCollection<string> ListViewItemSource
        {
            set
            {
                listViewItemSource = value;

                // Each assignment rebuilds every row with IsChecked false, so earlier selections
                // are lost.
                DrawContent();
            }
            get
            {
                return listViewItemSource;
            }
        }

        public string SearchText
        {
            set
            {
            }
            get
            {
                return "";
            }
        }

        public ObservableCollection<string> ListViewSelectedItems
        {
            get
            {
                // Returns null when no rows exist, but an empty collection when rows exist and
                // none are checked.
                if (dataList != null && dataList.Count > 0)
                {
                    // A new collection is built on every read, so changes to it do not reach the
                    // rows. For source ["A","B","C"] with only the second box checked, the result
                    // is ["B"].
                    ObservableCollection<string> selectedItems = new ObservableCollection<string>();
                    foreach (RowElementData rowElementData in dataList)
                    {
                        if (rowElementData.IsChecked)
                        {
                            selectedItems.Add(rowElementData.Text);
                        }
                    }

                    return selectedItems;

                }

                return null;
            }
        }

        public CustomMultiSelectListView()
        {
            InitializeComponent();
        }

        private void DrawContent()
        {
            // A null or empty source leaves the previous Content and dataList unchanged.
            if(listViewItemSource != null && listViewItemSource.Count > 0)
            {
                StackLayout contentStackLayout = new StackLayout();

                ControlTemplate rowTemplate = (ControlTemplate)Resources["RowTemplate"];

                dataList = new List<RowElementData>();
                for (int i = 0; i < listViewItemSource.Count; i++)
                {
                    string item = listViewItemSource[i];
                    // Id is the row's index in the source, which lets duplicate strings still be
                    // told apart.
                    dataList.Add(new RowElementData() { IsChecked = false, Text = item, Id = i });
                }

                foreach (var data in dataList)
                {
                    var item = new ContentView
                    {
                        ControlTemplate = rowTemplate,
                        BindingContext = data
                    };

                    contentStackLayout.Children.Add(item);
                }

                Content = contentStackLayout;
            }
        }

        private void RadCheckBox_IsCheckedChanged(object sender, Telerik.XamarinForms.Primitives.CheckBox.IsCheckedChangedEventArgs e)
        {
            if (sender is Telerik.XamarinForms.Primitives.RadCheckBox radCheckBox)
            {
                // ClassId must hold an integer string equal to some row's Id; otherwise int.Parse
                // or First throws.
                int id = int.Parse(radCheckBox.ClassId);
                dataList
                    .Where(d => d.Id == id).First().IsChecked = e.NewValue.Value;
            }
        }
    }

    public class RowElementData
    {
        public int Id { set; get; }
        public Boolean IsChecked { set; get; }
        public string Text { set; get; }
    }
}
