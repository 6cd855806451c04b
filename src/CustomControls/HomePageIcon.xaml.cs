/*
 * Shows one home-page slider item as an icon: the item becomes the binding context of an inner
 * ContentView drawn by the "IconTemplate" control template, and its tap command and parameter are
 * copied onto this view. The view registers itself on the item as ItemIcon, so holders of the item
 * can call ReLoadIcon to redraw it after the item's data changes.
 */
using PatientPortalMobileApp.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePageIcon : ContentView
    {
        public SliderHomePageModel Item { get; private set; }

        private ContentView mainContent;
        public Common.TapCommandAction ClickedIcon { get; set; }
        public string CommandParameterIcon { get; set; }
        /// <summary>
        /// Both colors are read from the application resources when the view is created, so those
        /// keys must exist by then.
        /// </summary>
        public Color GradientStartColor = (Color)Application.Current.Resources["LightBlue"];
        public Color GradientEndColor = (Color)Application.Current.Resources["DarkBlue"];

        public HomePageIcon(SliderHomePageModel item)
        {
            InitializeComponent();
            this.Item = item;
            ClickedIcon = item.ClickedIcon;
            CommandParameterIcon = item.CommandParameterIcon;

            mainContent = new ContentView()
            {
                ControlTemplate = (ControlTemplate)Resources["IconTemplate"],
                BindingContext = Item
            };

            this.Content = mainContent;
            item.ItemIcon = this;
        }

        internal void ReLoadIcon()
        {
            // Clearing the context first forces every template binding to re-read Item, because
            // assigning the same object again would not count as a change.
            mainContent.BindingContext = null;
            mainContent.BindingContext = Item;
        }
    }
}
