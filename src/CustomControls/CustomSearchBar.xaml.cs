/*
 * Wraps a search bar and reports text changes only after typing goes idle. Each change of the
 * inner text notifies a TypingAssistant built with 1000. Its Idled event is raised again as
 * TextChangedEvent on the main thread. SearchText reads and writes searchBar.Text directly.
 */
using PatientPortalMobileApp.Utilities.UtilityClasses;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomSearchBar: Grid
    {
        TypingAssistant assistant;

        public static readonly BindableProperty SearchTextProperty =
            BindableProperty.Create("SearchText", typeof(string), typeof(CustomSearchBar), null, BindingMode.OneWay);

        public string SearchText
        {
            get
            {
                return searchBar.Text;
            }
            set
            {
                searchBar.Text = value;
            }
        }

        /// <summary>
        /// This is raised from Assistant_Idled and not on every keystroke. Handlers can read
        /// SearchText for the current text.
        /// </summary>
        public event EventHandler TextChangedEvent;

        public CustomSearchBar()
        {
            InitializeComponent();
            assistant = new TypingAssistant(1000);
            assistant.Idled += Assistant_Idled;
        }

        /// <summary>
        /// This is virtual, so a subclass can change or suppress the forwarding.
        /// </summary>
        public virtual void Assistant_Idled(object sender, EventArgs e)
        {
            // Forwards the idle event with this control as sender, on the UI thread.
            Device.BeginInvokeOnMainThread(() => TextChangedEvent?.Invoke(this, e));
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This only notifies the assistant. Listeners hear about the change later, through
            // Assistant_Idled.
            assistant.TextChanged();
        }
    }
}
