using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListScreenView : ContentView
    {
       
        /// <summary>
        /// Public delegate fields, so assigning one replaces any handler set earlier.
        /// </summary>
        public EventHandler<Xamarin.Forms.ItemVisibilityEventArgs> HandleItemAppearing;
        public EventHandler<Xamarin.Forms.SelectedItemChangedEventArgs> HandleSelectionEvent;
        public EventHandler<EventArgs> TextChanged;

        /// <summary>
        /// Exposes the XAML list so the hosting page can reach it directly.
        /// </summary>
        public ListView ListViewElement => mainList;
        public CustomSearchBar SearchBar 
        { 
            get { return search; }
            set
            {
                // The new bar takes the old one's place in the list and its event.
                search.TextChangedEvent -= TextChangedEvent;
                search = value;
                mainList.Header = search;
                search.TextChangedEvent += TextChangedEvent;
            }
        }

        public ListScreenView()
        {
            InitializeComponent();
            // Once the pick is handed on, the selection is cleared so the same row can be picked again.
            mainList.ItemSelected += (sender, e) => mainList.SelectedItem = null;
        }
        
        //Event Triger for Item Appearing
        private void MainList_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // Each event is forwarded only when the hosting page has attached a handler; with none
            // attached, nothing happens.
            if (HandleItemAppearing != null)
            {
                HandleItemAppearing(sender, e);
            }
        }
        //Event Trigger for Select item
        private void MainList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (HandleSelectionEvent != null)
            {
                // ListView raises ItemSelected with a null item when the selection is cleared, so
                // that case is dropped rather than passed on to the hosting page.
                if (e.SelectedItem == null) return;
                HandleSelectionEvent(sender, e);
            }
        }
        //Event Trigger for Search Text Changed
        private void TextChangedEvent(object sender, EventArgs e)
        {
            if (TextChanged != null)
            {
                TextChanged(sender, e);
            }
        }
    }
}
