// Stand-in for Telerik's RadSideDrawer: shows MainContent, and DrawerContent over it while IsOpen,
// DrawerLength wide (or high) on the DrawerLocation side.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Primitives
{
    public enum SideDrawerLocation { Left, Right, Top, Bottom }

    public class RadSideDrawer : ContentView
    {
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(RadSideDrawer), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((RadSideDrawer)b).Arrange());

        View mainContent, drawerContent;

        public RadSideDrawer()
        {
            Content = new Grid();
        }

        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
        public View MainContent { get => mainContent; set { mainContent = value; Arrange(); } }
        public View DrawerContent { get => drawerContent; set { drawerContent = value; Arrange(); } }
        /// <summary>
        /// A change to DrawerLength or DrawerLocation takes effect only at the next Arrange, which
        /// runs when IsOpen or a content changes. Telerik's drawer applies these values as they are
        /// set.
        /// </summary>
        public double DrawerLength { get; set; } = 200;
        public SideDrawerLocation DrawerLocation { get; set; } = SideDrawerLocation.Left;

        void Arrange()
        {
            var grid = (Grid)Content;
            grid.Children.Clear();
            if (MainContent != null)
                grid.Children.Add(MainContent);
            if (IsOpen && DrawerContent != null)
            {
                bool across = DrawerLocation == SideDrawerLocation.Left || DrawerLocation == SideDrawerLocation.Right;
                var edge = DrawerLocation == SideDrawerLocation.Left || DrawerLocation == SideDrawerLocation.Top ? LayoutOptions.Start : LayoutOptions.End;
                if (across) { DrawerContent.WidthRequest = DrawerLength; DrawerContent.HorizontalOptions = edge; }
                else { DrawerContent.HeightRequest = DrawerLength; DrawerContent.VerticalOptions = edge; }
                grid.Children.Add(DrawerContent);
            }
        }
    }
}
