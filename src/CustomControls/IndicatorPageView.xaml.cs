using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IndicatorPageView : ContentView
    {
        /// <summary>
        /// Whether the view sits under a toolbar; it draws none of its own either way.
        /// </summary>
        public bool IsWithToolBar { get; set; }

        public View MainContent
        {
            get
            {
                return  MainContentView.Content;
            }
            set
            {
                MainContentView.Content = value;
            }
        }

        /// <summary>
        /// Setting this replaces the whole ScrollView, including any MainContent content.
        /// </summary>
        public View ParentMainContentView
        {
            get
            {
                return ParentMainContent.Content;
            }
            set
            {
                ParentMainContent.Content = value;
            }
        }

        /// <summary>
        /// Scrollable content goes inside the ScrollView; otherwise it replaces the ScrollView in
        /// ParentMainContent, so MainContent then no longer reaches the shown view.
        /// </summary>
        public IndicatorPageView(View content, bool IsScrollable = true)
        {
            InitializeComponent();
            if (IsScrollable)
            {
                MainContentView.Content = content;
            }
            else
            {
                ParentMainContent.Content = content;
            }
        }

        public IndicatorPageView()
        {
            InitializeComponent();
        }
    }
}
