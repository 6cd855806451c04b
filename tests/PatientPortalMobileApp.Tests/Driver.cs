using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FormsHost;
using Plugin.Connectivity;
using PortalService;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PatientPortalMobileApp.Tests
{
    /// <summary>
    /// Starts the app as stubs/FormsHost does and drives its pages as a user does.
    /// </summary>
    public static class Driver
    {
        // The app keeps its list caches in the user's documents folder: each test run has its own.
        static Driver() => Environment.SetEnvironmentVariable("HOME", NewPhone());

        /// <summary>
        /// A phone with the app's data of an earlier run (or a new one), online unless told, and
        /// the portal back at its seed.
        /// </summary>
        public static App Launch(string dataDirectory = null, bool online = true)
        {
            Phone.DataDirectory = dataDirectory ?? NewPhone();
            CrossConnectivity.Current.IsConnected = online;
            PortalStore.Reset();
            var app = Phone.Start();
            Phone.WaitIdle();
            return app;
        }

        public static string NewPhone()
        {
            var directory = Path.Combine(Path.GetTempPath(), "portal-phone-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            return directory;
        }

        public static IEnumerable<Element> Descendants(Element root)
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                yield return child;
                foreach (var grandChild in Descendants(child))
                    yield return grandChild;
            }
        }

        public static T Find<T>(Func<T, bool> match, Page page = null) where T : Element
        {
            return Descendants(page ?? Phone.CurrentPage).OfType<T>().First(match);
        }

        public static Button Button(string text, Page page = null) => Find<Button>(b => b.Text == text, page);

        public static void Tap(Button button)
        {
            ((IButtonController)button).SendClicked();
            Phone.WaitIdle();
        }

        public static void Tap(string buttonText) => Tap(Button(buttonText));

        /// <summary>
        /// The view that the page's XAML names (x:Name).
        /// </summary>
        public static T Named<T>(string name, Page page = null) where T : Element => Find<T>(e => e.StyleId == name, page);

        /// <summary>
        /// A later launch (the start slides seen before), logged in through the login page; the
        /// home page is shown.
        /// </summary>
        public static void LogIn(string username = "jdoe", string password = "Passw0rd!")
        {
            var phone = NewPhone();
            Launch(phone);
            Tap("Get Started");
            Launch(phone);
            Named<Entry>("user").Text = username;
            Named<Entry>("password").Text = password;
            Tap("Login");
            Assert.True(Phone.WaitUntil(() => Phone.CurrentPage is Views.Home.HomePageScreen), Phone.Describe());
            Phone.WaitIdle();
        }

        /// <summary>
        /// The home page's tiles, on all the slides of its carousel.
        /// </summary>
        public static List<CustomControls.HomePageIcon> Tiles() =>
            Find<CarouselView>(c => true).ItemsSource.Cast<Element>().SelectMany(Descendants).OfType<CustomControls.HomePageIcon>().ToList();

        /// <summary>
        /// Taps the home tile with that title.
        /// </summary>
        public static void OpenTile(string title)
        {
            var frame = Descendants(Tiles().First(t => t.CommandParameterIcon == title)).OfType<View>().First(v => v.GestureRecognizers.Count > 0);
            ((TapGestureRecognizer)frame.GestureRecognizers[0]).SendTapped(frame);
            Phone.WaitIdle();
        }

        /// <summary>
        /// Taps a view that reacts to a tap gesture (TapGestureRecognizer, TapToCommandBehavior).
        /// </summary>
        public static void Tap(View view)
        {
            view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view);
            Phone.WaitIdle();
        }

        public static void TapToolbar(string text)
        {
            ((IMenuItemController)Phone.CurrentPage.ToolbarItems.First(t => t.Text == text)).Activate();
            Phone.WaitIdle();
        }

        /// <summary>
        /// The phone's back button.
        /// </summary>
        public static void Back()
        {
            Application.Current.MainPage.SendBackButtonPressed();
            Phone.WaitIdle();
        }

        /// <summary>
        /// Swipes the page's slide view (the records hub on Android) to the slide holding the tile
        /// with that title, and taps the tile.
        /// </summary>
        public static void OpenSlideTile(string title)
        {
            var slides = Find<Telerik.XamarinForms.Primitives.RadSlideView>(s => true);
            slides.SelectedIndex = slides.ItemsSource.Cast<Element>().ToList().FindIndex(s => Descendants(s).OfType<CustomControls.HomePageIcon>().Any(t => t.CommandParameterIcon == title));
            var tile = Descendants(slides).OfType<CustomControls.HomePageIcon>().First(t => t.CommandParameterIcon == title);
            Tap(Descendants(tile).OfType<View>().First(v => v.GestureRecognizers.Count > 0));
        }

        /// <summary>
        /// The cells of the page's list, made from its items by its template as the list shows them.
        /// </summary>
        public static List<Cell> Cells(Page page = null)
        {
            var cells = ((ITemplatedItemsView<Cell>)Find<ListView>(l => true, page)).TemplatedItems;
            return Enumerable.Range(0, cells.Count).Select(i => cells[i]).ToList();
        }
    }
}
