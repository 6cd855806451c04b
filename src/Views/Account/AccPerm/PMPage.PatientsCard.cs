using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.StaticClasses;
using Xamarin.Forms;

namespace PatientPortalMobileApp.Views.Account.AccPerm
{
    public partial class PMPage : ContentPage
    {
        // Builds the cell shown for each account entry in the permission list.
        private object LoadPatientsCell()
        {
            // The buttons bind their commands against this named element, so they reach the
            // commands on its BindingContext rather than on the row's item.
            object commandSource = this.FindByName<object>("PermissionMainPageScreen");

            FontAwesomeHomeLabel CreateIcon(string glyph, int row)
            {
                var icon = new FontAwesomeHomeLabel();
                Grid.SetRow(icon, row);
                Grid.SetColumn(icon, 0);
                icon.FontSize = 20;
                icon.Text = glyph;
                // A dynamic resource, unlike a fixed value, follows a later change of this key in
                // the app's resources.
                icon.SetDynamicResource(Label.TextColorProperty, "FontAwesome");
                return icon;
            }

            Label CreateCaption(string text, int row)
            {
                var caption = new Label();
                Grid.SetRow(caption, row);
                Grid.SetColumn(caption, 1);
                caption.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                caption.Text = text;
                caption.SetDynamicResource(Label.TextColorProperty, "DarkGray");
                return caption;
            }

            Label CreateValue(string path, int row)
            {
                var value = new Label();
                Grid.SetRow(value, row);
                Grid.SetColumn(value, 1);
                value.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                value.SetBinding(Label.TextProperty, new Binding(path));
                value.SetDynamicResource(Label.TextColorProperty, "DarkBlack");
                return value;
            }

            void SetUpButton(Button button, string backgroundKey, string borderKey, string commandPath, string text)
            {
                button.SetDynamicResource(VisualElement.BackgroundColorProperty, backgroundKey);
                button.SetDynamicResource(Button.BorderColorProperty, borderKey);
                // The parameter path "." passes the row's own item, so one page-level command
                // knows which entry was tapped.
                button.SetBinding(Button.CommandProperty, new Binding(commandPath, source: commandSource));
                button.SetBinding(Button.CommandParameterProperty, new Binding("."));
                button.SetDynamicResource(Button.FontFamilyProperty, "NormalFont");
                button.HorizontalOptions = LayoutOptions.FillAndExpand;
                button.SetDynamicResource(VisualElement.StyleProperty, "RoundedButton");
                button.Text = text;
                button.SetDynamicResource(Button.TextColorProperty, "WhiteColor");
            }

            StackLayout CreateButtonRow(Button releaseButton, Button selectPatientButton)
            {
                var buttons = new StackLayout();
                // Row 6 and a span of 2 put the buttons in the last grid row across both columns;
                // adding a field row means moving this.
                Grid.SetRow(buttons, 6);
                Grid.SetColumn(buttons, 0);
                Grid.SetColumnSpan(buttons, 2);
                buttons.HorizontalOptions = LayoutOptions.FillAndExpand;
                buttons.Orientation = StackOrientation.Horizontal;
                buttons.Children.Add(releaseButton);
                buttons.Children.Add(selectPatientButton);
                return buttons;
            }

            var frame = new Frame
            {
                Margin = new Thickness(15.0),
                HasShadow = true
            };
            frame.SetDynamicResource(VisualElement.BackgroundColorProperty, "WhiteColor");

            // Seven auto-height rows: 0, 2 and 4 hold an icon and a caption, 1, 3 and 5 the bound
            // value below it, 6 the buttons. Column 0 is a 35-unit icon strip and column 1 takes
            // the rest.
            var grid = new Grid();
            for (int row = 0; row < 7; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            grid.Children.Add(CreateIcon(FontAwesome.FAUser, 0));
            grid.Children.Add(CreateCaption("Username", 0));
            grid.Children.Add(CreateValue("accessToUserName", 1));
            grid.Children.Add(CreateIcon(FontAwesome.FAIdCard, 2));
            grid.Children.Add(CreateCaption("Name", 2));
            grid.Children.Add(CreateValue("fullName", 3));
            grid.Children.Add(CreateIcon(FontAwesome.FABriefcaseMedical, 4));
            grid.Children.Add(CreateCaption("Clinic", 4));
            grid.Children.Add(CreateValue("practiceName", 5));

            // The platforms swap colors: on iOS Release is dark blue and Select Patient pink, on
            // Android the reverse. Only iOS uses RoundedButton.
            var iosReleaseButton = new RoundedButton();
            SetUpButton(iosReleaseButton, "DarkBlue", "DarkBlue", "BindingContext.ReleaseCommand", "Release");
            var iosSelectPatientButton = new RoundedButton();
            SetUpButton(iosSelectPatientButton, "Pink", "DarkBlue", "BindingContext.ChangePatientCommand", "Select Patient");

            var androidReleaseButton = new Button();
            SetUpButton(androidReleaseButton, "Pink", "Pink", "BindingContext.ReleaseCommand", "Release");
            var androidSelectPatientButton = new Button();
            SetUpButton(androidSelectPatientButton, "DarkBlue", "DarkBlue", "BindingContext.ChangePatientCommand", "Select Patient");

            var platformButtons = new OnPlatform<View>
            {
                iOS = CreateButtonRow(iosReleaseButton, iosSelectPatientButton),
                Android = CreateButtonRow(androidReleaseButton, androidSelectPatientButton)
            };
            // The implicit conversion to View here picks the row for Device.RuntimePlatform; the
            // other row is built but never shown.
            grid.Children.Add(platformButtons);

            frame.Content = grid;

            return new ViewCell { View = frame };
        }
    }
}
