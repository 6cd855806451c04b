/*
 * Builds the patient profile screen in code. The constructor turns a template from ProfileTemplate
 * into a ContentView, wraps it in an IndicatorPageView, and passes that view, the token and three
 * other templates to a ProfilePageViewModel. TemplateBindings read patient fields from the
 * ContentView's BindingContext. The age label and the four menu commands bind to the page instead,
 * whose BindingContext is the view model. InitializeComponent must run first in the constructor,
 * because the constructor looks the template up in the resource dictionary that
 * InitializeComponent creates. Each time the page appears, the ContentView is rebound to the view
 * model's selected patient.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModel;
using PatientPortalMobileApp.ViewModel.Profile;
using PatientPortalMobileApp.CustomControls;

namespace PatientPortalMobileApp.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePage : ContentPage
    {
        private string token;
        /// <summary>
        /// The templated view shown on the page; its BindingContext is the selected patient, not
        /// the view model.
        /// </summary>
        ContentView contView;
        /// <summary>
        /// Set to this in InitializeComponent.
        /// </summary>
        private ContentPage profPage;
        ProfilePageViewModel viewModelObj;
        public ProfilePage(string token)
        {
            InitializeComponent();
            this.token = token;
            // The view model receives these three templates together with contView.
            ControlTemplate[] controlTemp = { new ProfInfoTemplate(), new AddressInfoTemp(), new ContactInfoTemp() };
            // The key must match the one InitializeComponent adds; the ResourceDictionary indexer
            // throws KeyNotFoundException for a missing key.
            var tempPage = (ControlTemplate)Resources["ProfilePageTemplate"];
            contView = new ContentView { ControlTemplate = tempPage };
            var pageView = new IndicatorPageView(contView, true);
            Content = pageView;
            // The view model gets the same ContentView instance that is displayed.
            viewModelObj = new ProfilePageViewModel(token, controlTemp, contView);
            // Bindings built with source set to this page resolve paths such as
            // "BindingContext.Age" against this view model.
            BindingContext = viewModelObj;

        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Assigning the same object again raises no change, so bindings would not re-evaluate;
            // clearing to null first forces every template binding to refresh, even when
            // SelectedPatient is the same instance as before.
            contView.BindingContext = null;
            contView.BindingContext = viewModelObj.SelectedPatient;
        }

        /// <summary>
        /// Creates the page resources by hand. It registers the "ProfilePageTemplate" control
        /// template, sets StyleId only if none is set, and applies the title and background colour.
        /// Lookups in Application.Current.Resources throw if a key is absent.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            profPage = this;
            if (StyleId == null)
            {
                StyleId = "profPage";
            }
            Resources = resources;

            var templateLoader = new TemplateLoader { root = this };
            var profilePageTemplate = new ControlTemplate(new ProfileTemplate(templateLoader.root).LoadDataTemplate);
            templateLoader.parentValues = new object[] { profilePageTemplate, resources, this };
            resources.Add("ProfilePageTemplate", profilePageTemplate);

            Title = "Profile";
            BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"];
        }

        private sealed partial class TemplateLoader
        {
            internal object[] parentValues;
            /// <summary>
            /// The page whose ProfileTemplate is created; set before the template is built.
            /// </summary>
            internal ProfilePage root;
        }

        private sealed partial class ProfileTemplate
        {
            /// <summary>
            /// Used as the binding source for the age label and the menu commands, so those paths
            /// resolve against the page's view model.
            /// </summary>
            private readonly ProfilePage profPage;

            public ProfileTemplate(ProfilePage profPage)
            {
                this.profPage = profPage;
            }

            /// <summary>
            /// Builds the profile layout from top to bottom: a header with an icon, name and birth
            /// date, a three-column grid of sex, age and city, and four tappable menu frames.
            /// Everything sits inside a ScrollView.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // OnPlatform chooses one frame per platform. On iOS the radius of 40 is half of
                // the 80-unit size; Android uses a radius of 85.
                var userIcon = new OnPlatform<View>
                {
                    Android = new Frame
                    {
                        BackgroundColor = (Color)Application.Current.Resources["WhiteColor"],
                        CornerRadius = 85.0F,
                        HeightRequest = 80,
                        HorizontalOptions = LayoutOptions.Center,
                        WidthRequest = 80,
                        Content = new FontAwesomeHomeLabel
                        {
                            FontSize = 70,
                            Text = StaticClasses.FontAwesome.FAUser,
                            TextColor = (Color)Application.Current.Resources["FontAwesome"]
                        }
                    },

                    iOS = new Frame
                    {
                        BackgroundColor = (Color)Application.Current.Resources["WhiteColor"],
                        CornerRadius = 40.0F,
                        HeightRequest = 80,
                        HorizontalOptions = LayoutOptions.Center,
                        WidthRequest = 80,
                        Content = new FontAwesomeHomeLabel
                        {
                            FontSize = 70,
                            HeightRequest = 80,
                            HorizontalOptions = LayoutOptions.Center,
                            Text = StaticClasses.FontAwesome.FAUser,
                            TextColor = (Color)Application.Current.Resources["FontAwesome"],
                            WidthRequest = 80
                        }
                    }
                };

                var nameLabel = new Label
                {
                    FontFamily = (string)Application.Current.Resources["BoldFont"],
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    TextColor = (Color)Application.Current.Resources["DarkBlack"]
                };
                // TemplateBinding resolves against the templated parent, contView, so this reads
                // FirstLastName from the selected patient.
                nameLabel.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.FirstLastName"));

                var birthDateLabel = new Label
                {
                    FontFamily = (string)Application.Current.Resources["NormalFont"],
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = (Color)Application.Current.Resources["LightGray"]
                };
                // The format renders the date of birth as two-digit month, two-digit day and
                // four-digit year, separated by slashes.
                birthDateLabel.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.dob", stringFormat: "{0:MM/dd/yyyy}"));

                var header = new StackLayout
                {
                    Margin = new Thickness(15, 10, 0, 0),
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 10,
                    Children =
                    {
                        userIcon,
                        new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            Children =
                            {
                                nameLabel,
                                new StackLayout
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    Children =
                                    {
                                        new FontAwesomeHomeLabel
                                        {
                                            // A negative top margin raises the calendar icon by 3
                                            // units next to the date text.
                                            Margin = new Thickness(0, -3, 0, 0),
                                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(FontAwesomeHomeLabel)),
                                            Text = StaticClasses.FontAwesome.FACalendar,
                                            TextColor = (Color)Application.Current.Resources["FontAwesome"]
                                        },
                                        birthDateLabel
                                    }
                                }
                            }
                        }
                    }
                };

                // Two equal star rows and three fixed 100-unit columns give a grid 300 units wide,
                // centred. Row 0 holds icons and row 1 holds values.
                var grd = new Grid
                {
                    Margin = new Thickness(0.0, 15.0, 0.0, 15.0),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    RowDefinitions =
                    {
                        new RowDefinition{Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*")},
                        new RowDefinition{Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*")}
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition{Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("100")},
                        new ColumnDefinition{Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("100")},
                        new ColumnDefinition{Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("100")}
                    }
                };

                // Column 0 is sex, column 1 age and column 2 city; each value label below uses the
                // same column as its icon.
                grd.Children.Add(CreateDetailIcon(StaticClasses.FontAwesome.FASex), 0, 0);
                grd.Children.Add(CreateDetailIcon(StaticClasses.FontAwesome.FACalendar), 1, 0);
                grd.Children.Add(CreateDetailIcon(StaticClasses.FontAwesome.FAGlobeAmericas), 2, 0);

                var sexLabel = CreateDetailLabel();
                sexLabel.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.sex"));
                grd.Children.Add(sexLabel, 0, 1);

                var ageLabel = CreateDetailLabel();
                // Unlike the other fields, Age comes from the view model through a plain Binding
                // on the page, not from the patient through a TemplateBinding.
                ageLabel.SetBinding(Label.TextProperty, new Binding("BindingContext.Age", source: profPage));
                grd.Children.Add(ageLabel, 1, 1);

                var cityLabel = CreateDetailLabel();
                cityLabel.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.city"));
                grd.Children.Add(cityLabel, 2, 1);

                var content = new StackLayout
                {
                    Children =
                    {
                        header,
                        grd,
                        CreateMenuFrame(StaticClasses.FontAwesome.FAUser, "Patient Information", "BindingContext.PatientInformationPage"),
                        CreateMenuFrame(StaticClasses.FontAwesome.FAMapMarkerAlt, "Address Information", "BindingContext.AddressInformationPage"),
                        CreateMenuFrame(StaticClasses.FontAwesome.FAAddressBook, "Contact Information", "BindingContext.ContactInformationPage"),
                        CreateMenuFrame(StaticClasses.FontAwesome.FABriefcaseMedical, "Favorite Pharmacies", "BindingContext.AddPharmacy")
                    }
                };

                // The ScrollView lets the header, grid and four menu frames scroll when they
                // exceed the screen height.
                return new ScrollView
                {
                    Content = content
                };
            }

            /// <summary>
            /// Large FontAwesome glyph used for the icon row of the detail grid.
            /// </summary>
            private static FontAwesomeHomeLabel CreateDetailIcon(string icon)
            {
                return new FontAwesomeHomeLabel
                {
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(FontAwesomeHomeLabel)),
                    Text = icon,
                    TextColor = (Color)Application.Current.Resources["FontAwesome"]
                };
            }

            /// <summary>
            /// Centred, word-wrapped 13-point bold label used for the value row of the detail grid.
            /// </summary>
            private static Label CreateDetailLabel()
            {
                return new Label
                {
                    FontFamily = (string)Application.Current.Resources["BoldFont"],
                    FontSize = 13,
                    HorizontalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    TextColor = (Color)Application.Current.Resources["DarkGray"]
                };
            }

            /// <summary>
            /// Builds one menu entry: a leading icon, a title with a divider, and a trailing pen
            /// icon, all inside a white rounded frame. Tapping it runs the command at commandPath.
            /// </summary>
            private Frame CreateMenuFrame(string icon, string title, string commandPath)
            {
                var tapGesture = new TapGestureRecognizer();
                // commandPath is resolved against the page; for example,
                // "BindingContext.AddPharmacy" binds to the view model's AddPharmacy.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, source: profPage));

                var row = new FlexLayout
                {
                    Padding = 0,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                // The gesture sits on the row, so tapping any of its icons or its title triggers
                // the bound command.
                row.GestureRecognizers.Add(tapGesture);

                var titleStack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children =
                    {
                        new BoxView
                        {
                            BackgroundColor = (Color)Application.Current.Resources["LightGray"],
                            Style = (Style)Application.Current.Resources["verticalLine"]
                        },
                        new Label
                        {
                            FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                            Text = title
                        }
                    }
                };
                // A grow of 1 makes the title take all leftover width, which pushes the pen icon
                // to the far end of the row.
                FlexLayout.SetGrow(titleStack, 1);

                row.Children.Add(new FontAwesomeHomeLabel
                {
                    Margin = new Thickness(0, 0, 5, 0),
                    FontSize = 20,
                    Text = icon,
                    TextColor = (Color)Application.Current.Resources["DarkBlue"]
                });
                row.Children.Add(titleStack);
                row.Children.Add(new FontAwesomeHomeLabel
                {
                    FontSize = 20,
                    Text = StaticClasses.FontAwesome.FAPen,
                    TextColor = (Color)Application.Current.Resources["DarkBlue"]
                });

                var frame = new Frame
                {
                    Margin = 10,
                    Padding = 16,
                    BackgroundColor = (Color)Application.Current.Resources["WhiteColor"],
                    CornerRadius = 5.0F,
                    Content = row
                };
                Grid.SetRow(frame, 0);

                return frame;
            }
        }
    }
}
