// Stand-in for the app's Android head: the services src/Droid gives the app on a phone (toasts,
// closing the app, the SMS inbox) and the start of App that MainActivity makes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using PatientPortalMobileApp;
using PatientPortalMobileApp.Model;
using PatientPortalMobileApp.Utilities.Interfaces;
using PortalService;
using Xamarin.Forms;

namespace FormsHost
{
    public static partial class Phone
    {
        // The phrases Droid/SMS/SmsListener.cs looks for in a text that brings an activation code.
        static readonly string[] codeKeywords = { "Your Portal code is", "P-" };
        static readonly List<string> texts = new List<string>();
        static bool smsListening;

        static partial void RegisterAppServices()
        {
            if (!AppAssemblies.Contains(typeof(App).Assembly))
                AppAssemblies.Add(typeof(App).Assembly);
            DependencyService.Register<IMessage, MessageToast>();
            DependencyService.Register<ISpecificFeature, SpecificFeature>();
            DependencyService.Register<SMSInterface, SmsListener>();
            lock (texts)
                texts.Clear();
            smsListening = false;
            PortalStore.SmsSent -= OnText;
            PortalStore.SmsSent += OnText;
        }

        /// <summary>
        /// What MainActivity.OnCreate does: Forms.Init with the stand-ins, LoadApplication(new App()):
        /// the app starts and its first page is shown.
        /// </summary>
        public static App Start() => (App)Launch(() => new App());

        /// <summary>
        /// The texts (SMS) the phone has received.
        /// </summary>
        public static IReadOnlyList<string> Texts
        {
            get { lock (texts) return texts.ToArray(); }
        }

        // A text comes in; while the app listens, the code in it goes to the app as
        // Droid/SMS/SmsListener.cs hands it over: the first run of digits.
        static void OnText(string phone, string text)
        {
            lock (texts)
                texts.Add(text);
            Console.WriteLine($"[sms to {phone}] {text}");
            if (!smsListening || !codeKeywords.Any(text.Contains))
                return;
            Toast("Please enter the activation code");
            RegisterSecondPageModel.ActivationCode = Regex.Match(text, @"\d+").Value;
        }

        class MessageToast : IMessage
        {
            public void LongAlert(string message) => Toast(message);
            public void ShortAlert(string message) => Toast(message);
        }

        class SpecificFeature : ISpecificFeature
        {
            public void CloseApp() => Close();
        }

        class SmsListener : SMSInterface
        {
            public void StartSmsListener() => smsListening = true;
            public void EndSmsListener() => smsListening = false;
        }
    }
}
