/*
 * Builds the row that shows one user in a list, and loads the App's XAML. The row is an id label,
 * a fixed blue separator and a larger blue username label, laid out side by side.
 */
using Xamarin.Forms;

namespace PatientPortalMobileApp
{
    public partial class App : Application
    {
        private void __InitComponentRuntime() {
            // Applies the XAML markup tied to the App type to this instance.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::PatientPortalMobileApp.App));
        }

        private static ViewCell CreateUserCell()
        {
            var idLabel = new Label
            {
                FontSize = 20,
                TextColor = Color.Black
            };
            // The "id" path is looked up on each row item's BindingContext.
            idLabel.SetBinding(Label.TextProperty, "id");

            var separatorLabel = new Label
            {
                FontSize = 30,
                Text = "  ||  ",
                TextColor = Color.Blue
            };

            var usernameLabel = new Label
            {
                FontSize = 40,
                TextColor = Color.Blue
            };
            usernameLabel.SetBinding(Label.TextProperty, "username");

            var layout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            layout.Children.Add(idLabel);
            layout.Children.Add(separatorLabel);
            layout.Children.Add(usernameLabel);

            // Each call makes new labels and a new cell, so rows never share views.
            return new ViewCell { View = layout };
        }
    }
}
