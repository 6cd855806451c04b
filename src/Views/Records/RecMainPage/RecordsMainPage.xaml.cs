/*
 * Builds the records home screen: twelve record tiles in three groups of four, each group wrapped
 * in a HomePageSliderItem grid and shown in a swipeable view chosen by platform. Every tile shares
 * the view model's ClickedIcon command and passes its own label as the command parameter. The
 * Health Maintenance tile's badge is filled in later, when the view model raises PropertyChanged
 * for its count. Each time the page appears, it republishes its view model and navigation through
 * App statics. Three indicator views are recolored to follow the non-Android carousel's position.
 */
using System;
using Common;
using PatientPortalMobileApp.ViewModel.Records.RecMainPageViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.Views.Home;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Model;
using PatientPortalMobileApp.StaticClasses;
using System.Collections.ObjectModel;
using PatientPortalMobileApp.Views.Records.RecImmunizationsView;
using PatientPortalMobileApp.Utilities.UtilityClasses;

namespace PatientPortalMobileApp.Views.Records.RecMainPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecordsMainPage : ContentPage
    {
        /// <summary>
        /// Kept in a field so OnAppearing can republish this same instance through
        /// App.viewModelObj.
        /// </summary>
        RecordsMainPageViewModel viewModel;

        public RecordsMainPage(string token)
        {
            // A failure while building is shown through ShowErrorDialog instead of propagating, so
            // the page is still constructed but may show no tiles.
            try
            {
                InitializeComponent();

                // Created before any tile because every tile reads ClickedIcon and IsBusy from it.
                viewModel = new RecordsMainPageViewModel(token, this);

                //Create list for both sliders
                ObservableCollection<SliderItems> HomePageSliderItems = new ObservableCollection<SliderItems>();

                //Create a groupd of records 4 and add to main list
                SliderItems sliderItem = new SliderItems
                {
                    sliderModel =
                    {
                        prepareHomePageModel(viewModel.ClickedIcon,
                            "Allergies",
                            FontAwesome.FARecAllergies, "", false),
                        prepareHomePageModel(viewModel.ClickedIcon,
                            "Medications",
                            FontAwesome.FARecMedications, "", false),
                        prepareHomePageModel(viewModel.ClickedIcon,
                            "Clinical Summaries",
                            FontAwesome.FAMedicalAlt, "", false),
                        prepareHomePageModel(viewModel.ClickedIcon,
                            "Health Maintenance",
                            FontAwesome.FABriefcaseMedical, "", false),
                    },
                    IsBusy = viewModel.IsBusy
                };
                // Groups are added in display order; the Health Maintenance lookup below depends
                // on this first group holding that tile at index 3.
                HomePageSliderItems.Add(sliderItem);

                //Create another groupd of records 4
                sliderItem = new SliderItems
                {
                    sliderModel =
                    {
                        prepareHomePageModel(viewModel.ClickedIcon,
                            "Immunizations",
                            FontAwesome.FASyringe, "", false),
                        prepareHomePageModel(viewModel.ClickedIcon,
                            "Labs",
                            FontAwesome.FALabs, "", false),
                        prepareHomePageModel(viewModel.ClickedIcon,
                            "Imaging",
                            FontAwesome.FAXRay, "", false),
                        prepareHomePageModel(viewModel.ClickedIcon,
                            "Procedures",
                            FortAwesomeStrings.FRScalpel, "", false, true),
                    },
                    IsBusy = viewModel.IsBusy
                };
                // The Procedures tile passes true as the last argument, so it shows a FortAwesome
                // glyph instead of a FontAwesome one.
                HomePageSliderItems.Add(sliderItem);

                //Create another groupd of records 4
                sliderItem = new SliderItems
                {
                    sliderModel =
                    {
                        prepareHomePageModel(viewModel.ClickedIcon,
                            "Diagnoses",
                            FontAwesome.FADiagnoses, "", false),
                        prepareHomePageModel(viewModel.ClickedIcon,
                            "Medical History",
                            FontAwesome.FAMedicalHistory, "", false),
                        prepareHomePageModel(viewModel.ClickedIcon,
                            "Medical Survey",
                            FontAwesome.FABriefcase, "", false),
                        prepareHomePageModel(viewModel.ClickedIcon,
                            "Data Tracking",
                            FontAwesome.FAVitals, "", false),
                    },
                    IsBusy = viewModel.IsBusy
                };
                HomePageSliderItems.Add(sliderItem);


                //Create a new observalbe collection, this is the whole widket sliders
                ObservableCollection<Grid> dotCarouselItemSource = new ObservableCollection<Grid>();

                int Counterindex = 0;
                bool  addSeparator = false;
                int   itemcounter = 0;

                foreach (var item in HomePageSliderItems)
                {
                    // Only the second group gets a separator: itemcounter runs 1, 2, 3, so
                    // addSeparator is true on the middle pass alone.
                    itemcounter += 1;
                    if (itemcounter == 2)
                        addSeparator = true;
                    
                    //Prepre the main radslider items
                    var dotCarouselItem = new HomePageSliderItem(item, Counterindex, addSeparator);
                    // Reset after each use so that the third group, with itemcounter 3, gets no
                    // separator.
                    addSeparator = false;

                    dotCarouselItemSource.Add(dotCarouselItem);
                }

                // The health-maintenance count arrives after the tiles are built; it is shown as
                // the badge of the Health Maintenance tile.
                SliderHomePageModel healthMaintTile = HomePageSliderItems[0].sliderModel[3];
                // Subscribed after the tiles exist, so the handler can always reach
                // healthMaintTile; it checks the property name because PropertyChanged is raised
                // for every view model property.
                viewModel.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == nameof(RecordsMainPageViewModel.HealthMaintIconCount))
                    {
                        healthMaintTile.IconNotificationText = viewModel.HealthMaintIconCount.ToString();
                        healthMaintTile.IconNotificationIsVisible = true;
                        // Called last, after the badge text and its visibility have both been set
                        // on the tile.
                        healthMaintTile.ItemIcon.ReLoadIcon();
                    }
                };

                #region CarouselView for iOS -- RadSlideView For Android 
                // Android shows the grids in SliderView and every other platform uses
                // CarouselZoos; the same collection feeds whichever view is used.
                if (Device.RuntimePlatform == Device.Android)
                {
                    SliderView.ItemsSource = dotCarouselItemSource;
                }
                else //if iOS set the iOS Carsoul view
                {
                    CarouselZoos.ItemsSource = dotCarouselItemSource;
                }
                #endregion
            }
            catch (Exception ex)
            {
                DisplayAlertUtil.ShowErrorDialog(ex);
            }
        }


        protected override void OnAppearing()
        {
            GC.Collect();

            base.OnAppearing();

            // Each appearance points the App-wide view model and navigation back at this page, so
            // returning here from another page restores them.
            App.viewModelObj = viewModel;
            App.MainNavigation = Navigation;

            App.viewModelObj.IsEnableToReact = true;
        }

        /// <summary>
        /// iconName serves as both the label and the tap command's parameter, so the view model can
        /// tell tiles apart only by their label text. FortAwesomeVisFlag picks which of the two
        /// icon fonts is visible; the two visibility flags are always opposite.
        /// </summary>
        public SliderHomePageModel prepareHomePageModel(TapCommandAction<object> clickedIcon, string iconName, string fontAwesome, string iconNotificationText, bool iconNotificationIsVisible, bool FortAwesomeVisFlag = false)
        {
            return new SliderHomePageModel
            {
                ClickedIcon = clickedIcon,
                CommandParameterIcon = iconName,
                FontAwesomeText = fontAwesome,
                IconNotificationText = iconNotificationText,
                IconNotificationIsVisible = iconNotificationIsVisible,
                LabelText = iconName,
                FontAwesomeVisibleFlag = !FortAwesomeVisFlag,
                FortAwesomeVisibleFlag = FortAwesomeVisFlag,
            };
        }

        /// <summary>
        /// Recolors all three indicators on every call, whatever property changed: position 0
        /// highlights slider1, 1 highlights slider2, and any other value, including 2, highlights
        /// slider3.
        /// </summary>
        private void CarouselZoos_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (CarouselZoos.Position == 0)
            {
                // The DarkBlue and LightGray resources must hold Color values, or these casts
                // throw.
                slider1.BackgroundColor = ((Color)Application.Current.Resources["DarkBlue"]);
                slider2.BackgroundColor = ((Color)Application.Current.Resources["LightGray"]);
                slider3.BackgroundColor = ((Color)Application.Current.Resources["LightGray"]);
            }
            else if (CarouselZoos.Position == 1)
            {
                slider1.BackgroundColor = ((Color)Application.Current.Resources["LightGray"]);
                slider2.BackgroundColor = ((Color)Application.Current.Resources["DarkBlue"]);
                slider3.BackgroundColor = ((Color)Application.Current.Resources["LightGray"]);
            }
            else
            {
                slider1.BackgroundColor = ((Color)Application.Current.Resources["LightGray"]);
                slider2.BackgroundColor = ((Color)Application.Current.Resources["LightGray"]);
                slider3.BackgroundColor = ((Color)Application.Current.Resources["DarkBlue"]);
            }
        }
    }
}
