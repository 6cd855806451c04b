/*
 * Lays out one slider page of home-screen icons by wrapping entries of the item's sliderModel in
 * HomePageIcon views and placing each in a fixed grid cell. When flag is 1, two icons fill row 0
 * side by side; otherwise four fill a two-by-two grid. The finished grid is exposed through
 * SliderGrid.
 */
using PatientPortalMobileApp.Model;
using PatientPortalMobileApp.Views.Home;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePageSliderItem : Grid
    {
        public SliderItems SliderItem { get; private set; }
        public Grid SliderGrid { get; private set; }
        public HomePageSliderItem(SliderItems slideItem, int flag, bool recFlag = false)
        {
            InitializeComponent();
            SliderItem = slideItem;
            var sliderModel = slideItem.sliderModel;

            // flag is tested before recFlag, so recFlag only matters when flag is not 1; this
            // branch reads indexes 0 and 1, so it needs at least two entries.
            if (flag == 1)
            {
                var firstView = new HomePageIcon(sliderModel[0]);
                var secondView = new HomePageIcon(sliderModel[1]);
                this.Children.Add(firstView, 0, 0);
                this.Children.Add(secondView, 1, 0);
            }
            else if (recFlag)
            {
                var firstView = new HomePageIcon(sliderModel[0]);
                var secondView = new HomePageIcon(sliderModel[1]);
                var thirdView = new HomePageIcon(sliderModel[2]);
                var fourthView = new HomePageIcon(sliderModel[3]);
                // Children.Add takes column then row, so items 0 and 1 fill column 0 top to bottom
                // and items 2 and 3 fill column 1; four entries are needed.
                this.Children.Add(firstView, 0, 0);
                this.Children.Add(secondView, 0, 1);
                this.Children.Add(thirdView, 1, 0);
                this.Children.Add(fourthView, 1, 1);
            }
            else
            {
                var firstView = new HomePageIcon(sliderModel[0]);
                var secondView = new HomePageIcon(sliderModel[1]);
                var thirdView = new HomePageIcon(sliderModel[2]);
                var fourthView = new HomePageIcon(sliderModel[3]);
                this.Children.Add(firstView, 0, 0);
                this.Children.Add(secondView, 0, 1);
                this.Children.Add(thirdView, 1, 0);
                this.Children.Add(fourthView, 1, 1);
            }

            SliderGrid = this;
        }
    }
}
