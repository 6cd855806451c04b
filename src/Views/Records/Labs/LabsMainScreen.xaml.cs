/*
 * Shows a patient's lab order panels as a scrollable list of cards, with a status filter in the
 * toolbar and an overlay that displays one comment. The constructor builds the whole view tree in
 * code, sets the filter to "Completed" and creates a LabsViewModel from the token, type and
 * status. Each time the page appears it hands that view model and its navigation to static fields
 * on App and rebuilds the list, which asks the view model's LoadData for rows. Choosing a status
 * in the action sheet writes it into the view model and rebuilds the list again. Most visibility,
 * enablement and command bindings read view model properties through the page's BindingContext.
 */
using System.CodeDom.Compiler;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Droid.LabReference;
using PatientPortalMobileApp.ViewModel.Records.LabsViewModel;
using PatientPortalMobileApp.StaticClasses;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Records.Labs
{
    [XamlFilePath("D:\\PatientPortalApp\\PatientPortalMobileApp\\PatientPortalMobileApp\\Views\\Records\\Labs\\LabsMainScreen.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabsMainScreen : ContentPage
    {
        /// <summary>
        /// Kept so every rebuild of the list and the view model uses the same token.
        /// </summary>
        string token;
        /// <summary>
        /// Filter text sent to the view model; it starts as "Completed" and becomes null when "All"
        /// is chosen.
        /// </summary>
        string status;
        string type;
        /// <summary>
        /// The one view model for the page; it is the BindingContext and the source of list data
        /// and commands.
        /// </summary>
        LabsViewModel viewModel;
        /// <summary>
        /// InitializeComponent has to run before ReloadPage, because ReloadPage needs CustomList
        /// and the "ListTemplate" resource that it creates; ReloadPage first runs from OnAppearing.
        /// </summary>
        public LabsMainScreen(string token, string type)
        {
            this.token = token;
            this.type = type;
            this.InitializeComponent();
            status = "Completed";
            // Creates the view model with the default "Completed" filter, so the first list shows
            // completed panels.
            LoadCurrentView();
            // Toolbar item with no text, only the "dots.png" icon; tapping it opens the status
            // action sheet.
            this.ToolbarItems.Add(new ToolbarItem("", "dots.png", SelectStatusHandler, ToolbarItemOrder.Primary, 0));

        }

        /// <summary>
        /// Builds the view model from the current token, type and status and makes it the
        /// BindingContext; every "BindingContext.X" binding in this page then resolves against it.
        /// </summary>
        private void LoadCurrentView()
        {
            viewModel = new LabsViewModel(this, token, type, status);
            BindingContext = viewModel;

        }

        /// <summary>
        /// Runs on every appearance, so returning to the page refreshes the list and points App's
        /// shared fields back at this page.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Static App fields hold whichever page appeared last, so any other code that reads
            // them acts on this page's view model and navigation.
            App.viewModelObj = viewModel;
            App.MainNavigation = this.Navigation;
            ReloadPage();
        }


        /// <summary>
        /// Replaces the list with a new CustomListViewScreen each time, so nothing from the
        /// previous list is reused; the row template comes from CreateLabCell and rows come from
        /// viewModel.LoadData.
        /// </summary>
        public void ReloadPage()
        {
            CustomList.Content = new CustomListViewScreen<emrPatientOrderPanels>(token, XmlFileNames.XmlFileName, (DataTemplate)Resources["ListTemplate"], null, viewModel.LoadData);

        }
        /// <summary>
        /// Toolbar callback; it starts the action sheet flow and returns without waiting for the
        /// user's choice.
        /// </summary>
        public async void SelectStatusHandler()
        {
            OnStatusClickedAsync();

        }

        private LabsMainScreen LabsViewPage;
        private ContentView CustomList;
        private Frame frame;

        /// <summary>
        /// Builds the page in code: an AbsoluteLayout whose first child, CustomList, fills the page
        /// (bounds 0,0,1,1), with a comment overlay stacked on top of it. The overlay's bounds are
        /// proportional, so on a 400×800 page it is 360×480 and centred. The page dictionary is
        /// replaced with one that holds only "ListTemplate", which means other keys come from the
        /// application. The overlay's visibility, its input transparency, the list's enablement,
        /// the comment text and the header's close tap all bind to view model properties.
        /// </summary>
        private void InitializeComponent()
        {
            var customList = new ContentView();
            var popUpFrame = new Frame();
            var absoluteLayout = new AbsoluteLayout();

            if (StyleId == null)
            {
                StyleId = "LabsViewPage";
            }
            if (customList.StyleId == null)
            {
                customList.StyleId = "CustomList";
            }
            if (popUpFrame.StyleId == null)
            {
                popUpFrame.StyleId = "frame";
            }
            LabsViewPage = this;
            CustomList = customList;
            frame = popUpFrame;

            Resources = new ResourceDictionary();
            Resources.Add("ListTemplate", new DataTemplate(CreateLabCell));
            BackgroundColor = (Color)FindResource("BackgroundColor");

            AbsoluteLayout.SetLayoutBounds(customList, new Rectangle(0d, 0d, 1d, 1d));
            AbsoluteLayout.SetLayoutFlags(customList, AbsoluteLayoutFlags.All);
            customList.BackgroundColor = Color.Transparent;
            customList.SetBinding(VisualElement.IsEnabledProperty, new Binding("BindingContext.MainViewVisible", source: this));
            absoluteLayout.Children.Add(customList);

            var popUpContainer = new ContentView();
            AbsoluteLayout.SetLayoutBounds(popUpContainer, new Rectangle(0.5, 0.5, 0.9, 0.6));
            AbsoluteLayout.SetLayoutFlags(popUpContainer, AbsoluteLayoutFlags.All);
            popUpContainer.SetBinding(VisualElement.InputTransparentProperty, new Binding("BindingContext.InputTransparentPopUp", source: this));

            popUpFrame.Padding = new Thickness(10d, 0d);
            popUpFrame.BackgroundColor = (Color)FindResource("WhiteColor");
            popUpFrame.CornerRadius = 15f;
            popUpFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.PopUPVisible", source: this));

            var scrollView = new ScrollView();
            var flexLayout = new FlexLayout
            {
                Direction = FlexDirection.Column
            };

            var headerLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            var closeTap = new TapGestureRecognizer();
            closeTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ClosePopUp", source: this));
            headerLayout.GestureRecognizers.Add(closeTap);

            var headerLabel = new Label();
            headerLabel.Style = (Style)FindResource("HeaderLabel");
            headerLabel.Text = "Comment";
            headerLabel.TextColor = (Color)FindResource("DarkGray");
            headerLayout.Children.Add(headerLabel);

            var closeIcon = new FontAwesomeHomeLabel();
            closeIcon.Margin = new Thickness(0d, 0d, 15d, 0d);
            closeIcon.FontSize = Device.GetNamedSize(NamedSize.Large, closeIcon);
            closeIcon.HorizontalOptions = LayoutOptions.EndAndExpand;
            closeIcon.Text = FontAwesome.FAAngleDown;
            closeIcon.TextColor = (Color)FindResource("DarkGray");
            headerLayout.Children.Add(closeIcon);
            flexLayout.Children.Add(headerLayout);

            var commentLayout = new StackLayout();
            var separator = new BoxView();
            separator.BackgroundColor = (Color)FindResource("DarkGray");
            separator.Style = (Style)FindResource("HorizontalLine");
            commentLayout.Children.Add(separator);

            var commentLabel = new Label();
            FlexLayout.SetGrow(commentLabel, 1f);
            commentLabel.HorizontalOptions = LayoutOptions.Start;
            commentLabel.SetBinding(Label.TextProperty, new Binding("BindingContext.PopUpComment", source: this));
            commentLabel.TextColor = (Color)FindResource("DarkGray");
            commentLayout.Children.Add(commentLabel);
            flexLayout.Children.Add(commentLayout);

            scrollView.Content = flexLayout;
            popUpFrame.Content = scrollView;
            popUpContainer.Content = popUpFrame;
            absoluteLayout.Children.Add(popUpContainer);
            Content = absoluteLayout;
        }

        /// <summary>
        /// Looks in the page's own dictionary first and then in the application dictionary.
        /// Colours, styles and the converter come from the application dictionary, because the page
        /// dictionary holds only "ListTemplate".
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
            {
                return value;
            }
            // Indexer lookup, so a key that neither dictionary has makes this call fail rather
            // than return null.
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Lets the user pick a status filter, stores it in the field and in the view model, and
        /// rebuilds the list.
        /// </summary>
        async void OnStatusClickedAsync()
        {
            string action = await this.DisplayActionSheet("Status", "Cancel", null, "All", "Pending", "Pending REV", "Completed", "Patient FUP");
            // A null result and "Cancel" leave the filter unchanged, and so does any choice made
            // while the comment overlay frame is visible.
            if (action != null && !action.Equals("Cancel") && !frame.IsVisible)
            {
                // The labels in the action sheet map to different filter strings; for example
                // "Pending REV" becomes "Pending Review" and "Patient FUP" becomes "Patient
                // Followup".
                switch (action)
                {
                    case "Pending":
                        status = "Pending";
                        break;
                    case "Pending REV":
                        status = "Pending Review";
                        break;
                    case "Completed":
                        status = "Completed";
                        break;
                    case "Patient FUP":
                        status = "Patient Followup";
                        break;
                    // "All" clears the filter to null; the next LoadData call receives no status.
                    case "All":
                        status = null;
                        break;
                    default:
                        break;
                }

                // The view model reads this filter on the next load, and the view model is not
                // recreated, so other state it holds stays as it was.
                viewModel.status = status;
                 ReloadPage();
            }
        }

        /// <summary>
        /// Builds one lab card for each list item. Bindings without a source read the item, such as
        /// panelName, labName, comment, status and the dates. Bindings that take the page as source
        /// and a "BindingContext." path read the page's view model instead, because a cell's own
        /// context is the item.
        /// </summary>
        private ViewCell CreateLabCell()
        {
            // Header: status icon and panel name
            var fontAwesomeLabel = new FontAwesomeHomeLabel
            {
                FontSize = 25,
                HorizontalOptions = LayoutOptions.Start,
                TextColor = Color.Green,
                VerticalOptions = LayoutOptions.Center
            };
            // Two icon labels share the same FontAwesome text; separate visibility flags on the
            // view model decide which of them shows.
            fontAwesomeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.IsVisibleFontAwesome", source: this));
            fontAwesomeLabel.SetBinding(Label.TextProperty, new Binding("BindingContext.FontAwesome", source: this));

            var fortAwesomeLabel = new FortAwesomeHomeLabel
            {
                FontSize = 25,
                HorizontalOptions = LayoutOptions.Start,
                TextColor = Color.Green,
                VerticalOptions = LayoutOptions.Center
            };
            fortAwesomeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.IsVisibleFortAwesome", source: this));
            fortAwesomeLabel.SetBinding(Label.TextProperty, new Binding("BindingContext.FontAwesome", source: this));

            var panelNameLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
            // The panel name binds to the row item, not to the view model.
            panelNameLabel.SetBinding(Label.TextProperty, new Binding("panelName"));

            var header = new StackLayout { Orientation = StackOrientation.Horizontal };
            header.Children.Add(fontAwesomeLabel);
            header.Children.Add(fortAwesomeLabel);
            header.Children.Add(panelNameLabel);

            // Lab name
            var labNameValue = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = (Color)FindResource("InputTxtColor")
            };
            labNameValue.SetBinding(Label.TextProperty, new Binding("labName"));

            var labNameSection = new StackLayout
            {
                Margin = new Thickness(0, 5, 0, 5),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            labNameSection.Children.Add(new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "LabName"
            });
            labNameSection.Children.Add(labNameValue);

            // Comment and status
            var commentSection = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            // Relative basis: the comment column takes 60% of the row width and the status column
            // takes the other 40%.
            FlexLayout.SetBasis(commentSection, new FlexBasis(0.6f, true));
            // The comment area is enabled or disabled from the comment text through the
            // HasTextConverter resource. When it is disabled, the tap gesture below does not fire, so
            // an item that the converter rejects cannot open its comment.
            commentSection.SetBinding(VisualElement.IsEnabledProperty, new Binding("comment", converter: (IValueConverter)FindResource("HasTextConverter")));

            var commentTap = new TapGestureRecognizer();
            commentTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.CommentClicked", source: this));
            // "." passes the whole row item to CommentClicked, so the view model knows which
            // panel's comment to show in the overlay.
            commentTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            commentSection.GestureRecognizers.Add(commentTap);

            var commentValue = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                LineBreakMode = LineBreakMode.TailTruncation,
                TextColor = (Color)FindResource("DarkBlack")
            };
            commentValue.SetBinding(Label.TextProperty, new Binding("comment"));

            commentSection.Children.Add(new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "Comment"
            });
            commentSection.Children.Add(commentValue);

            var statusValue = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = (Color)FindResource("DarkBlack")
            };
            statusValue.SetBinding(Label.TextProperty, new Binding("status"));

            var statusInner = new StackLayout { HorizontalOptions = LayoutOptions.End };
            statusInner.Children.Add(new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "Status"
            });
            statusInner.Children.Add(statusValue);

            var statusSection = new StackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };
            FlexLayout.SetBasis(statusSection, new FlexBasis(0.4f, true));
            statusSection.Children.Add(new BoxView
            {
                BackgroundColor = (Color)FindResource("DarkGray"),
                Style = (Style)FindResource("verticalLine")
            });
            statusSection.Children.Add(statusInner);

            var commentRow = new FlexLayout
            {
                Margin = new Thickness(0, 5, 0, 5),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            commentRow.Children.Add(commentSection);
            commentRow.Children.Add(statusSection);

            // Date and due date
            var dateValue = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                LineBreakMode = LineBreakMode.TailTruncation,
                TextColor = (Color)FindResource("InputTxtColor")
            };
            // Shows the date as month/day/year, with two-digit month and day and a four-digit
            // year.
            dateValue.SetBinding(Label.TextProperty, new Binding("date", stringFormat: "{0:MM/dd/yyyy}"));

            var dateValueHolder = new StackLayout();
            // Only the value is hidden when dateSpecified is false; the "Date" caption stays
            // visible.
            dateValueHolder.SetBinding(VisualElement.IsVisibleProperty, new Binding("dateSpecified"));
            dateValueHolder.Children.Add(dateValue);

            var dateSection = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            // Grow lets the date column take the width the 40% due-date column leaves over.
            FlexLayout.SetGrow(dateSection, 1f);
            dateSection.Children.Add(new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "Date"
            });
            dateSection.Children.Add(dateValueHolder);

            var dueDateValue = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = (Color)FindResource("InputTxtColor")
            };
            dueDateValue.SetBinding(Label.TextProperty, new Binding("dueDate", stringFormat: "{0:MM/dd/yyyy}"));

            var dueDateValueHolder = new StackLayout();
            dueDateValueHolder.SetBinding(VisualElement.IsVisibleProperty, new Binding("dueDateSpecified"));
            dueDateValueHolder.Children.Add(dueDateValue);

            var dueDateInner = new StackLayout { HorizontalOptions = LayoutOptions.End };
            dueDateInner.Children.Add(new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "Due date"
            });
            dueDateInner.Children.Add(dueDateValueHolder);

            var dueDateSection = new StackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };
            FlexLayout.SetBasis(dueDateSection, new FlexBasis(0.4f, true));
            dueDateSection.Children.Add(new BoxView
            {
                BackgroundColor = (Color)FindResource("DarkGray"),
                Style = (Style)FindResource("verticalLine")
            });
            dueDateSection.Children.Add(dueDateInner);

            var dateRow = new FlexLayout
            {
                Margin = new Thickness(0, 5, 0, 5),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            dateRow.Children.Add(dateSection);
            dateRow.Children.Add(dueDateSection);

            // PDF button
            var pdfButton = new RoundedButton
            {
                Margin = new Thickness(85, 15, 85, 0),
                BackgroundColor = (Color)FindResource("DarkBlue"),
                BorderColor = (Color)FindResource("DarkBlue"),
                FontFamily = (string)FindResource("NormalFont"),
                Style = (Style)FindResource("RoundedButton"),
                Text = "View PDF",
                TextColor = (Color)FindResource("WhiteColor")
            };
            // The PDF command lives on the view model, and the tapped item is passed as its
            // parameter.
            pdfButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.PDF", source: this));
            pdfButton.SetBinding(Button.CommandParameterProperty, new Binding("."));

            var content = new StackLayout { VerticalOptions = LayoutOptions.StartAndExpand };
            content.Children.Add(header);
            content.Children.Add(new BoxView { Style = (Style)FindResource("HorizontalLine") });
            content.Children.Add(labNameSection);
            content.Children.Add(new BoxView { BackgroundColor = Color.LightGray, Style = (Style)FindResource("HorizontalLine") });
            content.Children.Add(commentRow);
            content.Children.Add(new BoxView { BackgroundColor = Color.LightGray, Style = (Style)FindResource("HorizontalLine") });
            content.Children.Add(dateRow);
            content.Children.Add(pdfButton);

            var frame = new Frame
            {
                Padding = new Thickness(10),
                BackgroundColor = (Color)FindResource("WhiteColor"),
                CornerRadius = 10f,
                HasShadow = true,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Content = content
            };

            var root = new StackLayout
            {
                Margin = new Thickness(10),
                Padding = new Thickness(2),
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            // Every card binds to the same view model Opacity, so changing it fades all cards
            // together.
            root.SetBinding(VisualElement.OpacityProperty, new Binding("BindingContext.Opacity", source: this));
            root.Children.Add(frame);

            // Each call returns a new cell, since DataTemplate runs this method once for every row
            // that needs one.
            return new ViewCell { View = root };
        }
    }
}
