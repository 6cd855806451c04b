/*
 * Shows a start screen whose slider steps through three onboarding slides every two seconds, and
 * whose get-started handler replaces the app's main page with the login flow. The constructor
 * fills the slider and starts the timer. The isAutoSliding flag both gates each step and ends the
 * timer.
 */
using System;
using System.Collections.Generic;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Views.LogIn;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Start
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartPage : ContentPage
    {
        bool isAutoSliding;

        public StartPage()
        {
            InitializeComponent();
            var startPageSlideViewItems = new List<SlideViewItem> { 
                new SlideViewItem{Logo = FontAwesome.FAUserPlus, Footer ="Sign Up"},
                new SlideViewItem{Logo = FontAwesome.faDocument, Footer = "Enter your info"},
                new SlideViewItem{Logo = FontAwesome.FAHeartBeat, Footer = "Manage your health" }                
            };

            SliderView.ItemsSource = startPageSlideViewItems;
            StartAutoSliding();
        }

        public void StartAutoSliding()
        {
            isAutoSliding = true;
            Device.StartTimer(TimeSpan.FromSeconds(2), AutoSlide);
        }

        /// <summary>
        /// Returning false stops Device.StartTimer from rescheduling. The flag is checked again
        /// when the posted step runs, so a stop in between skips that step.
        /// </summary>
        private bool AutoSlide()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (isAutoSliding)
                    SliderView.SelectedIndex++;
            });
            return isAutoSliding;
        }

        public void StopAutoSliding()
        {
            // The timer ends at its next tick, not immediately.
            isAutoSliding = false;
        }

        void GetStarted(object sender, EventArgs e)
        {
            // Assigning MainPage discards the current stack instead of pushing, so back navigation
            // cannot return here.
            NavigationUtil.GetCurrentApp().MainPage = new NavigationPageGradientHeader(new LoginMainPage(false, false));
        }
    }
    public class SlideViewItem
    {
        public string Logo { get; set; }
        public string Footer { get; set; }
    }
}
