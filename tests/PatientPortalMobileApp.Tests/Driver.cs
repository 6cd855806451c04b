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
    }
}
