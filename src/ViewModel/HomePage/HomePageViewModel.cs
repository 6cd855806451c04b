/*
 * Builds the home-page carousel of tiles and handles taps on them, and also updates the counter
 * badges on the message and appointment tiles. The constructor creates the shared tap command and
 * the tile registry before building the slider pages. This order matters because each tile both
 * captures that command and adds itself to the registry. A tapped tile sends its text to
 * ClickedIconsEvent, which opens the page that matches that text and passes the token along.
 * LoadIconsNotificationsCounter asks the messages and appointments services for counts. Their
 * callbacks find the matching tiles through GetIcon and set the badges through
 * LoadIconNotification.
 */
using System;
using System.Collections.Generic;

using System.Collections.ObjectModel;
using System.Linq;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.AppointmentsReference;
using PatientPortalMobileApp.Droid.MessagesReference;
using PatientPortalMobileApp.Model;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Common;
using PatientPortalMobileApp.Views.Account.AccountMainPage;
using PatientPortalMobileApp.Views.Calendar;
using PatientPortalMobileApp.Views.Documents.DocumentHomePage;
using PatientPortalMobileApp.Views.Home;
using PatientPortalMobileApp.Views.Insurance;
using PatientPortalMobileApp.Views.LogIn;
using PatientPortalMobileApp.Views.Messages;
using PatientPortalMobileApp.Views.Profile;
using PatientPortalMobileApp.Views.Records.RecMainPage;
using PatientPortalMobileApp.Views.Start;
using PatientPortalMobileApp.Views.Ticker;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.HomePage
{
    public class HomePageViewModel : BaseINotifyViewModel
    {
        /// <summary>
        /// Every tile model created by PrepareHomePageModel is added here in creation order, and
        /// GetIcon searches this list. If two tiles share a name, the earlier one wins.
        /// </summary>
        private List<SliderHomePageModel> pageModelList;
        /// <summary>
        /// One command instance is shared by all tiles. Each tile's name is passed as the command
        /// parameter, and that is how ClickedIconsEvent tells the tiles apart.
        /// </summary>
        private TapCommandAction<object> clickedIcon;
        private List<SlideViewItem> startSlides;
        private ObservableCollection<HomePageSliderItem> sliderItemsSource;

        /// <summary>
        /// The setter raises a change notification only when the whole collection is replaced.
        /// Adding to or removing from the current collection relies on ObservableCollection's own
        /// notifications.
        /// </summary>
        public ObservableCollection<HomePageSliderItem> SliderItemsSource
        {
            get { return sliderItemsSource; }
            set
            {
                sliderItemsSource = value;
                OnPropertyChanged(nameof(SliderItemsSource));
            }
        }


        public HomePageViewModel(string token)
        {
            // These assignments must come before LoadHomePageSliderItems. PrepareHomePageModel
            // adds every tile to pageModelList and stores clickedIcon on each one, so a null list
            // or command at that point would break every tile.
            this.token = token;
            pageModelList = new List<SliderHomePageModel>();
            clickedIcon = new TapCommandAction<object>(ClickedIconsEvent);
            SliderItemsSource = LoadHomePageSliderItems();
            startSlides = new List<SlideViewItem> {new SlideViewItem(){Logo = FontAwesome.FAUserPlus, Footer = "Sign Up"} , new SlideViewItem(){Logo = FontAwesome.faDocument , Footer = "Enter your info"}, new SlideViewItem(){Logo = FontAwesome.FAHeartBeat , Footer = "Manage your health"}};
        }

        private void ClickedIconsEvent(object s)
        {
            // The cast throws InvalidCastException if the parameter is not a string, and that
            // exception is not caught here. A null parameter returns without doing anything.
            var tileText = (string)s;
            if (tileText == null) return;

            // Each case compares the tile text to a name constant, ignoring case. Text that
            // matches no case does nothing. Every page that is pushed receives the token.
            switch (tileText)
            {
                case var value when value.EqualsIgnoreCase(HomePageTilesNames.RecordsTileText):
                    NavigationUtil.NavigationPushAsync(new RecordsMainPage(token) { Title = "Records" });
                    break;
                case var value when value.EqualsIgnoreCase(HomePageTilesNames.AppointmentsTileText):
                    // The calendar page also gets this view model as well as the token.
                    NavigationUtil.NavigationPushAsync(new CalendarView(token, this) { Title = "Appointments" });
                    break;
                case var value when value.EqualsIgnoreCase(HomePageTilesNames.DocumentsTileText):
                    NavigationUtil.NavigationPushAsync(new DocumentMainPage(token) { Title = "Documents" });
                    break;
                case var value when value.EqualsIgnoreCase(HomePageTilesNames.MessageTileText):
                    NavigationUtil.NavigationPushAsync(new MessageMasterDetailsView(token));
                    break;
                case var value when value.EqualsIgnoreCase(HomePageTilesNames.InsuranceTileText):
                    NavigationUtil.NavigationPushAsync(new InsuranceMainPage(token) { Title = "Insurance" });
                    break;
                case var value when value.EqualsIgnoreCase(HomePageTilesNames.SettingsTileText):
                    NavigationUtil.NavigationPushAsync(new AccountMainPage(token) { Title = "Settings" });
                    break;
                case var value when value.EqualsIgnoreCase(HomePageTilesNames.ProfileTileText):
                    NavigationUtil.NavigationPushAsync(new ProfilePage(token) { Title = "Profile" });
                    break;
                case var value when value.EqualsIgnoreCase(HomePageTilesNames.TickerTileText):
                    NavigationUtil.NavigationPushAsync(new TickerMainPageView(token) { Title = "Ticker" });
                    break;
                // Logout does not push a page. It replaces the application's MainPage with a new
                // login root on the UI thread, which drops the current navigation stack, and then
                // unlocks user interaction.
                case var value when value.EqualsIgnoreCase(HomePageTilesNames.LogoutTileText):
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        NavigationUtil.GetCurrentApp().MainPage =
                            new NavigationPageGradientHeader(new LoginMainPage(true,true));
                        UnLockUserInterAction();
                    });

                    break;
                // The finance tile does not open a feature page. It pushes an alert page made from
                // the tile name and an image file.
                case var value when value.EqualsIgnoreCase(HomePageTilesNames.FinanceTileText):
                    NavigationUtil.NavigationPushAsync(
                        new CustomAlertPage(HomePageTilesNames.FinanceTileText, "commingSoon.png"));
                    break;
            }
        }

        /// <summary>
        /// to update counter in icon
        /// </summary>
        public void LoadIconNotification(int notificationNumber,HomePageIcon icon )
        {
            // A count above zero shows the badge with the number as text, so 5 shows "5". A count
            // of zero or less hides the badge and clears its text. In both cases the icon is
            // reloaded so the change appears. Any exception is logged and not rethrown.
            try
            {
                if (notificationNumber > 0)
                {
                    icon.Item.IconNotificationIsVisible = true;
                    icon.Item.IconNotificationText = Convert.ToString(notificationNumber);
                    icon.ReLoadIcon();
                    return;
                }

                icon.Item.IconNotificationIsVisible = false;
                icon.Item.IconNotificationText = null;
                icon.ReLoadIcon();
            }
            catch (Exception e)
            {
                LoggerUtility.LogErrorMessage(e);
            }
        }

        public void LoadIconsNotificationsCounter()
        {


            // Both requests take a callback. The two callbacks are independent and may finish in
            // either order, because each one changes only its own tile. A badge is updated only
            // when the call reported no error and the tile exists in pageModelList, so this should
            // run after construction.
            ReferenceUtilities.LoadMessagesUtilObject().CountNewMessages(token, (s, e) =>
            {
                var icon = GetIcon(HomePageTilesNames.MessageTileText);
                if(icon!=null && e.Error==null) LoadIconNotification(e.Result,icon);
            });


            ReferenceUtilities.LoadAppointmentsUtilObject().CountFutureAppointments(token, (s, e) => {
                {

                var icon = GetIcon(HomePageTilesNames.AppointmentsTileText);
                if (icon != null && e.Error == null) LoadIconNotification(e.Result,icon);
                }
            });

        }

        private HomePageIcon GetIcon(string tileText)
        {
            // Looks up the tile whose command parameter matches tileText, ignoring case, and
            // returns that tile's ItemIcon. Returns null when no tile matches.
            return pageModelList.Where(pageIcon => pageIcon.CommandParameterIcon.EqualsIgnoreCase(tileText))
                    .Select(pageIcon => pageIcon.ItemIcon).FirstOrDefault();
        }

       
        /// <summary>
        /// The tile's label and its command parameter both use iconName. That keeps tap handling in
        /// ClickedIconsEvent and badge lookup in GetIcon in line with the text shown. The two
        /// visibility flags are always opposite; with the default false, FontAwesomeVisibleFlag is
        /// true. Every call also adds the tile to pageModelList, so calling this method outside the
        /// constructor adds more entries to the registry.
        /// </summary>
        public SliderHomePageModel PrepareHomePageModel(TapCommandAction<object> clickedIcon, string iconName, string fontAwesome,bool FortAwesomeVisFlag = false)
        {
            var tile = new SliderHomePageModel
            {

                ClickedIcon = clickedIcon,
                CommandParameterIcon = iconName,
                FontAwesomeText = fontAwesome,
                IconNotificationText = null,
                IconNotificationIsVisible = false,
                LabelText = iconName,
                FontAwesomeVisibleFlag = !FortAwesomeVisFlag,
                FortAwesomeVisibleFlag = FortAwesomeVisFlag
            };
            pageModelList.Add(tile);


            return tile;
        }

        /// <summary>
        /// Initilizing the Slider
        /// </summary>
        /// <returns>
        /// A list of HomePageSliderItem to show in the ListView
        /// and in order to navigate between the pages in The homepage
        /// </returns>
        private ObservableCollection<HomePageSliderItem> LoadHomePageSliderItems()
        {
            // Builds three slider pages holding 4, 4 and 2 tiles. The tile order within each page
            // is the order in which the tiles are added.
            var pageItemsList = new ObservableCollection<SliderItems>();

            var pageItems1 = new SliderItems();


            pageItems1.sliderModel.Add(PrepareHomePageModel(clickedIcon,HomePageTilesNames.TickerTileText,FontAwesome.FABullhorn));
            pageItems1.sliderModel.Add(PrepareHomePageModel(clickedIcon,HomePageTilesNames.AppointmentsTileText,FontAwesome.FACalendar)); //appoic
            pageItems1.sliderModel.Add(PrepareHomePageModel(clickedIcon,HomePageTilesNames.MessageTileText,FontAwesome.FAEnvelope)); // message
            pageItems1.sliderModel.Add(PrepareHomePageModel(clickedIcon,HomePageTilesNames.ProfileTileText,FontAwesome.FAUser)); //user
            
            // IsBusy is assigned to each page once, while the pages are built. This method does
            // not update it later.
            pageItems1.IsBusy = IsBusy;
            pageItemsList.Add(pageItems1);

            var pageItems2 = new SliderItems();
            pageItems2.sliderModel.Add(PrepareHomePageModel(clickedIcon,HomePageTilesNames.InsuranceTileText,FontAwesome.FABriefcase)); // briefcase
            pageItems2.sliderModel.Add(PrepareHomePageModel(clickedIcon,HomePageTilesNames.RecordsTileText,FontAwesome.FAHeartbeat));
            pageItems2.sliderModel.Add(PrepareHomePageModel(clickedIcon,HomePageTilesNames.FinanceTileText,FontAwesome.FADollarSign)); // dollar
            pageItems2.sliderModel.Add(PrepareHomePageModel(clickedIcon,HomePageTilesNames.DocumentsTileText,FontAwesome.faDocument));
            pageItems2.IsBusy = IsBusy;
            pageItemsList.Add(pageItems2);

            var pageItems3 = new SliderItems();
            pageItems3.sliderModel.Add(PrepareHomePageModel(clickedIcon,HomePageTilesNames.SettingsTileText,FontAwesome.FAWrench)); // wrench
            pageItems3.sliderModel.Add(PrepareHomePageModel(clickedIcon,HomePageTilesNames.LogoutTileText,FontAwesome.FASignout)); // logout

            pageItems3.IsBusy = IsBusy;
            pageItemsList.Add(pageItems3);

            var pageItemsListFinal = new ObservableCollection<HomePageSliderItem>();

            // Wraps each page in a HomePageSliderItem whose second argument is 0 until count
            // reaches 3, and then 1. With three pages the values are 0, 0, 1. A fourth page would
            // also get 1, because i is never set back to 0. The third argument is always false.
            var i = 0;
            var count = 0;
            foreach (var item in pageItemsList)
            {
                count++;

                if (count == 3)
                {
                    i = 1;
                }

                pageItemsListFinal.Add(new HomePageSliderItem(item,i,false));
            }

            return pageItemsListFinal;
        }
    }
}
