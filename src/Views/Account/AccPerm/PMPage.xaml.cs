/*
 * Builds an account-permissions hub page with four tappable tiles in a two-by-two grid; each tile
 * opens a list of authorizations. The constructor first runs InitializeComponent, which creates
 * the resource dictionary with four item templates and the empty MainGrid, and only then creates
 * the tiles and places them. Each tap handler takes one named template from Resources and one list
 * from the shared view model, wraps them in a list screen inside an IndicatorPageView, and pushes
 * that as a new page. The same view model object is the binding context of this page and of every
 * page it pushes.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.SettingsReference;
using PatientPortalMobileApp.Model;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.ViewModel.Account.AccountPermissions;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Account.AccPerm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PMPage : ContentPage
    {
        /// <summary>
        /// Kept so each pushed list screen gets the same token the view model was built with.
        /// </summary>
        private string token;

        private ContentPage PermissionMainPageScreen;
        private Grid MainGrid;
        /// <summary>
        /// One instance for the page's lifetime, so all four list pages bind to the same view model
        /// state rather than fresh copies.
        /// </summary>
        private PermissionMainPageViewModel viewModelObj;

        public PMPage(string token)
        {
            // Must run before anything below, because it creates MainGrid and Resources; adding
            // tiles or looking up templates before it would fail on null or missing entries.
            InitializeComponent();
            this.token = token;
            viewModelObj = new PermissionMainPageViewModel(token);
            BindingContext = viewModelObj;

            SliderHomePageModel pageModelClinic = new SliderHomePageModel
            {
                ClickedIcon = new Common.TapCommandAction<object>(ClinicClicked),
                FontAwesomeText = FontAwesome.FABook,
                LabelText = "My Accounts",
                IconNotificationIsVisible = false,
                FontAwesomeVisibleFlag = true,
            };
            SliderHomePageModel pageModelOtherUsers = new SliderHomePageModel
            {
                ClickedIcon = new Common.TapCommandAction<object>(OtherUserClicked),
                FontAwesomeText = FontAwesome.FANinja,
                LabelText = "Access To Me",
                IconNotificationIsVisible = false,
                FontAwesomeVisibleFlag = true,
            };
            SliderHomePageModel pageModelOtherPatients = new SliderHomePageModel
            {
                ClickedIcon = new Common.TapCommandAction<object>(OtherPatientClicked),
                FontAwesomeText = FontAwesome.FAEye,
                LabelText = "Access To Others",
                IconNotificationIsVisible = false,
                FontAwesomeVisibleFlag = true,
            };
            SliderHomePageModel pageModelPending = new SliderHomePageModel
            {
                ClickedIcon = new Common.TapCommandAction<object>(PendingClicked),
                FontAwesomeText = FontAwesome.FAUserPlus,
                LabelText = "Pending Requests",
                IconNotificationIsVisible = false,
                FontAwesomeVisibleFlag = true,
            };

            // The pending tile is built inline when it is added, unlike these three, which are
            // held in locals first.
            HomePageIcon homePageIconClinicPermission = new HomePageIcon(pageModelClinic);
            HomePageIcon homePageIconOtherUserPermission = new HomePageIcon(pageModelOtherUsers);
            HomePageIcon homePageIconOtherPatientPermission = new HomePageIcon(pageModelOtherPatients);

            // The grid has two columns and two rows, a tile in each cell.
            MainGrid.Children.Add(homePageIconClinicPermission, 0, 0);
            MainGrid.Children.Add(homePageIconOtherUserPermission, 1, 0);
            MainGrid.Children.Add(homePageIconOtherPatientPermission, 0, 1);
            MainGrid.Children.Add(new HomePageIcon(pageModelPending), 1, 1);
        }

        void ClinicClicked(object obj)
        {
            // The template key must match one registered in InitializeComponent, since a missing
            // key makes the ResourceDictionary indexer throw; the null argument is passed through
            // unchanged to the list screen.
            IndicatorPageView indicatorPage = new IndicatorPageView()
            {
                MainContent = new CustomListViewScreen<authorizations>(token, XmlFileNames.XmlFileName, (DataTemplate)Resources["ClinicDataTemplate"], null, viewModelObj.ListPatientClinics),
                IsWithToolBar = false,
                BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"],
                BindingContext = viewModelObj
            };

            ContentPage contentPage = new ContentPage
            {
                Content = indicatorPage,
                Title = "My Accounts",
                BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"]
            };
            // A new page and list screen are built on every tap, so nothing is reused between
            // visits.
            NavigationUtil.NavigationPushAsync(contentPage);
        }

        void OtherUserClicked(object obj)
        {
            // Same structure as ClinicClicked; only the template key, the view model list and the
            // title differ.
            IndicatorPageView indicatorPage = new IndicatorPageView()
            {
                MainContent = new CustomListViewScreen<authorizations>(token, XmlFileNames.XmlFileName, (DataTemplate)Resources["UsersDataTemplate"], null, viewModelObj.ListUsersWithAccessToPatient),
                IsWithToolBar = false,
                BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"],
                BindingContext = viewModelObj
            };

            ContentPage contentPage = new ContentPage
            {
                Content = indicatorPage,
                Title = "Access To Me",
                BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"]
            };
            NavigationUtil.NavigationPushAsync(contentPage);
        }

        void OtherPatientClicked(object obj)
        {
            IndicatorPageView indicatorPage = new IndicatorPageView()
            {
                MainContent = new CustomListViewScreen<authorizations>(token, XmlFileNames.XmlFileName, (DataTemplate)Resources["PatientsDataTemplate"], null, viewModelObj.ListUsersPatientHasAccessTo),
                IsWithToolBar = false,
                BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"],
                BindingContext = viewModelObj
            };

            ContentPage contentPage = new ContentPage
            {
                Content = indicatorPage,
                Title = "Access To Others",
                BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"]
            };
            NavigationUtil.NavigationPushAsync(contentPage);
        }

        void PendingClicked(object obj)
        {
            IndicatorPageView indicatorPage = new IndicatorPageView()
            {
                MainContent = new CustomListViewScreen<authorizations>(token, XmlFileNames.XmlFileName, (DataTemplate)Resources["PendingDataTemplate"], null, viewModelObj.ListPendingAuthorizations),
                IsWithToolBar = false,
                BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"],
                BindingContext = viewModelObj
            };

            ContentPage contentPage = new ContentPage
            {
                Content = indicatorPage,
                Title = "Pending Requests",
                BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"]
            };
            NavigationUtil.NavigationPushAsync(contentPage);
        }

        /// <summary>
        /// Builds the visual tree in code: a name scope, the four item templates, then the grid
        /// inside a scroll view inside an IndicatorPageView set as the page content.
        /// </summary>
        private void InitializeComponent()
        {
            PermissionMainPageScreen = this;
            if (StyleId == null)
                StyleId = "PermissionMainPageScreen";
            // The card templates find the page by this name.
            NameScope nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);
            ((INameScope)nameScope).RegisterName("PermissionMainPageScreen", this);

            ResourceDictionary resources = new ResourceDictionary();
            Resources = resources;

            DataTemplate clinicDataTemplate = new DataTemplate();
            ClinicTemplateLoader clinicLoader = new ClinicTemplateLoader { parentValues = new object[] { clinicDataTemplate, resources, this }, root = this };
            ((IDataTemplate)clinicDataTemplate).LoadTemplate = clinicLoader.LoadDataTemplate;
            resources.Add("ClinicDataTemplate", clinicDataTemplate);

            DataTemplate usersDataTemplate = new DataTemplate();
            UsersTemplateLoader usersLoader = new UsersTemplateLoader { parentValues = new object[] { usersDataTemplate, resources, this }, root = this };
            ((IDataTemplate)usersDataTemplate).LoadTemplate = usersLoader.LoadDataTemplate;
            resources.Add("UsersDataTemplate", usersDataTemplate);

            DataTemplate patientsDataTemplate = new DataTemplate();
            PatientsTemplateLoader patientsLoader = new PatientsTemplateLoader { parentValues = new object[] { patientsDataTemplate, resources, this }, root = this };
            ((IDataTemplate)patientsDataTemplate).LoadTemplate = patientsLoader.LoadDataTemplate;
            resources.Add("PatientsDataTemplate", patientsDataTemplate);

            DataTemplate pendingDataTemplate = new DataTemplate();
            PendingTemplateLoader pendingLoader = new PendingTemplateLoader { parentValues = new object[] { pendingDataTemplate, resources, this }, root = this };
            ((IDataTemplate)pendingDataTemplate).LoadTemplate = pendingLoader.LoadDataTemplate;
            resources.Add("PendingDataTemplate", pendingDataTemplate);

            Title = "Account Permissions";

            MainGrid = new Grid
            {
                StyleId = "MainGrid",
                Margin = new Thickness(20, 60, 20, 60),
                ColumnSpacing = 20,
                RowSpacing = 20
            };

            ScrollView scrollView = new ScrollView
            {
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = MainGrid
            };
            AbsoluteLayout.SetLayoutBounds(scrollView, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(scrollView, AbsoluteLayoutFlags.All);

            Content = new IndicatorPageView
            {
                MainContent = scrollView
            };
        }

        private sealed partial class ClinicTemplateLoader
        {
            /// <summary>
            /// Holds the template, the resource dictionary and the page, in that order.
            /// </summary>
            internal object[] parentValues;
            internal PMPage root;

            /// <summary>
            /// Delegates to the page, so each cell produced by the clinic template comes from
            /// LoadClinicCell on the same PMPage instance.
            /// </summary>
            internal object LoadDataTemplate()
            {
                return root.LoadClinicCell();
            }
        }

        private sealed partial class UsersTemplateLoader
        {
            internal object[] parentValues;
            internal PMPage root;
        }

        private sealed partial class PatientsTemplateLoader
        {
            internal object[] parentValues;
            internal PMPage root;

            /// <summary>
            /// Called for every patient row the list creates; the result comes from
            /// LoadPatientsCell on the owning page.
            /// </summary>
            internal object LoadDataTemplate()
            {
                return root.LoadPatientsCell();
            }
        }

        private sealed partial class PendingTemplateLoader
        {
            internal object[] parentValues;
            internal PMPage root;

            /// <summary>
            /// Called for every pending-request row; the result comes from LoadPendingCell on the
            /// owning page.
            /// </summary>
            internal object LoadDataTemplate()
            {
                return root.LoadPendingCell();
            }
        }
    }
}
