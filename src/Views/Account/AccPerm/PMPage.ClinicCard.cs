/*
 * Builds in code the list cell for one clinic access entry. It is a shadowed frame holding a grid
 * with three groups of icon, caption and bound value, plus a change-patient button. The value
 * labels bind to the cell's item by property path. The button's command instead binds through the
 * page's own binding context and passes the item as its parameter. Every color, font and style is
 * looked up through GetTemplateResource.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.StaticClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Account.AccPerm
{
    public partial class PMPage : ContentPage
    {
        private ViewCell LoadClinicCell()
        {
            var grid = new Grid();
            // Seven auto-height rows: rows 0, 2 and 4 hold an icon and caption, rows 1, 3 and 5
            // hold the bound values, and row 6 holds the button.
            for (int row = 0; row < 7; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            // A fixed 35-unit column holds the icons, and captions and values share the star
            // column that takes the remaining width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            AddIcon(grid, 0, FontAwesome.FAUser);
            AddCaption(grid, 0, "Username");
            AddValue(grid, 1, "accessToUserName");

            AddIcon(grid, 2, FontAwesome.FAIdCard);
            AddCaption(grid, 2, "Name");
            AddValue(grid, 3, "fullName");

            AddIcon(grid, 4, FontAwesome.FABriefcaseMedical);
            AddCaption(grid, 4, "Clinic");
            AddValue(grid, 5, "practiceName");

            // iOS gets a RoundedButton and other platforms a plain Button, but both receive the
            // same configuration below.
            Button changePatientButton = Device.RuntimePlatform == Device.iOS
                ? new RoundedButton()
                : new Button();
            ConfigureChangePatientButton(changePatientButton);
            grid.Children.Add(changePatientButton);

            var frame = new Frame
            {
                Margin = new Thickness(15),
                BackgroundColor = (Color)GetTemplateResource("WhiteColor"),
                HasShadow = true,
                Content = grid
            };

            return new ViewCell { View = frame };
        }

        private void AddIcon(Grid grid, int row, string icon)
        {
            var label = new FontAwesomeHomeLabel
            {
                FontSize = 20,
                Text = icon,
                TextColor = (Color)GetTemplateResource("FontAwesome")
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            grid.Children.Add(label);
        }

        private void AddCaption(Grid grid, int row, string caption)
        {
            var label = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                Text = caption,
                TextColor = (Color)GetTemplateResource("DarkGray")
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 1);
            grid.Children.Add(label);
        }

        private void AddValue(Grid grid, int row, string bindingPath)
        {
            var label = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = (Color)GetTemplateResource("DarkBlack")
            };
            // The path resolves against the cell's BindingContext, which is the list item the cell
            // displays.
            label.SetBinding(Label.TextProperty, bindingPath);
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 1);
            grid.Children.Add(label);
        }

        private void ConfigureChangePatientButton(Button button)
        {
            Grid.SetRow(button, 6);
            Grid.SetColumnSpan(button, 2);
            button.Margin = new Thickness(20, 0, 20, 0);
            button.BackgroundColor = (Color)GetTemplateResource("DarkBlue");
            button.BorderColor = (Color)GetTemplateResource("DarkBlue");
            // The cell's own context is the item, so the command is reached through the page's
            // BindingContext instead. The "." parameter hands the item itself to the command,
            // telling it which entry was chosen.
            button.SetBinding(Button.CommandProperty, new Binding("BindingContext.ChangePatientCommand", source: this));
            button.SetBinding(Button.CommandParameterProperty, new Binding("."));
            button.FontFamily = (string)GetTemplateResource("NormalFont");
            // Values set directly on the button take precedence over setters in this style.
            button.Style = (Style)GetTemplateResource("RoundedButton");
            button.Text = "Change Patient";
            button.TextColor = (Color)GetTemplateResource("WhiteColor");
        }

        private object GetTemplateResource(string key)
        {
            object value;
            // The page's resources take precedence over the application's. A key found in neither
            // makes the application dictionary's indexer throw.
            if (Resources != null && Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}
