/*
 * Builds in code the card that shows one user in a list: a shadowed white frame around a grid with
 * an icon column on the left, caption and value labels on the right, and a Revoke button across
 * the bottom. The value labels bind to accessToUserName, fullName and practiceName on the item
 * that becomes the cell's binding context. FindPermissionMainPage searches parentValues for an
 * element named "PermissionMainPageScreen", and the Revoke command is bound to that element's
 * BindingContext.RevokeCommand. The button passes the whole item as the command parameter.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Account.AccPerm {
    public partial class PMPage : ContentPage {
		private sealed partial class UsersTemplateLoader {
		/// <summary>
		/// Builds a fresh view tree each time it is called and returns it as a ViewCell typed as
		/// object. Every resource key read from Application.Current.Resources must exist, because
		/// the resource dictionary indexer throws on a missing key.
		/// </summary>
		internal object LoadDataTemplate()
		{
			Xamarin.Forms.RowDefinition row1 = new Xamarin.Forms.RowDefinition();
			Xamarin.Forms.RowDefinition row2 = new Xamarin.Forms.RowDefinition();
			Xamarin.Forms.RowDefinition row3 = new Xamarin.Forms.RowDefinition();
			Xamarin.Forms.RowDefinition row4 = new Xamarin.Forms.RowDefinition();
			Xamarin.Forms.RowDefinition row5 = new Xamarin.Forms.RowDefinition();
			Xamarin.Forms.RowDefinition row6 = new Xamarin.Forms.RowDefinition();
			Xamarin.Forms.RowDefinition row7 = new Xamarin.Forms.RowDefinition();
			Xamarin.Forms.ColumnDefinition col1 = new Xamarin.Forms.ColumnDefinition();
			Xamarin.Forms.ColumnDefinition col2 = new Xamarin.Forms.ColumnDefinition();
			Xamarin.Forms.OnPlatform<Xamarin.Forms.View> onPlatform = new Xamarin.Forms.OnPlatform<Xamarin.Forms.View>();
			var frame = new Frame { HasShadow = true, BackgroundColor = (Xamarin.Forms.Color)Application.Current.Resources["WhiteColor"], Margin = new Thickness(15,15,15,15)};
			// All seven rows use Auto height, so each row is only as tall as its content. Rows
			// follow a pattern: rows 0, 2 and 4 hold an icon and a caption, rows 1, 3 and 5 hold
			// the bound value under that caption, and row 6 holds the button.
			row1.Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto");
			row2.Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto");
			row3.Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto");
			row4.Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto");
			row5.Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto");
			row6.Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto");
			row7.Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto");
			var revocationGrid = new Grid();
			revocationGrid.RowDefinitions.Add(row1);
			revocationGrid.RowDefinitions.Add(row2);
			revocationGrid.RowDefinitions.Add(row3);
			revocationGrid.RowDefinitions.Add(row4);
			revocationGrid.RowDefinitions.Add(row5);
			revocationGrid.RowDefinitions.Add(row6);
			revocationGrid.RowDefinitions.Add(row7);
			// Column 0 is a fixed 35 units wide for the icons, and column 1 takes all remaining
			// width.
			col1.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("35");
			col2.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*");
			revocationGrid.ColumnDefinitions.Add(col1);
			revocationGrid.ColumnDefinitions.Add(col2);
			// Icon labels use a fixed FontSize of 20 rather than a named size, so they do not
			// scale with the platform's named sizes the way the text labels do.
			var faUsernameLabel = new CustomControls.FontAwesomeHomeLabel { FontSize = 20, Text = StaticClasses.FontAwesome.FAUser, TextColor = (Xamarin.Forms.Color)Application.Current.Resources["FontAwesome"] };
			Grid.SetRow(faUsernameLabel, 0);
			Grid.SetColumn(faUsernameLabel, 0);
			revocationGrid.Children.Add(faUsernameLabel);
			var accessToUserNameLabel = new Xamarin.Forms.Label { FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Xamarin.Forms.Label)), Text = "Username", TextColor = (Xamarin.Forms.Color)Application.Current.Resources["DarkGray"] };
			Grid.SetRow(accessToUserNameLabel, 0);
			Grid.SetColumn(accessToUserNameLabel, 1);
			revocationGrid.Children.Add(accessToUserNameLabel);
			var accessToUserName = new Xamarin.Forms.Label { FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Xamarin.Forms.Label)), TextColor = (Xamarin.Forms.Color)Application.Current.Resources["DarkBlack"] };
			Grid.SetRow(accessToUserName, 1);
			Grid.SetColumn(accessToUserName, 1);
			// The path is resolved against the row item, so the item's property must have exactly
			// this name for the value to appear.
			accessToUserName.SetBinding(Label.TextProperty, "accessToUserName");
			revocationGrid.Children.Add(accessToUserName);
			var faNameLabel = new CustomControls.FontAwesomeHomeLabel { FontSize = 20, Text = StaticClasses.FontAwesome.FAIdCard, TextColor = (Xamarin.Forms.Color)Application.Current.Resources["FontAwesome"] };
			Grid.SetRow(faNameLabel, 2);
			Grid.SetColumn(faNameLabel, 0);
			revocationGrid.Children.Add(faNameLabel);
			var fullNameLabel = new Xamarin.Forms.Label { FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Xamarin.Forms.Label)), Text = "Name", TextColor = (Xamarin.Forms.Color)Application.Current.Resources["DarkGray"] };
			Grid.SetRow(fullNameLabel, 2);
			Grid.SetColumn(fullNameLabel, 1);
			revocationGrid.Children.Add(fullNameLabel);
			var fullName = new Xamarin.Forms.Label { FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Xamarin.Forms.Label)), TextColor = (Xamarin.Forms.Color)Application.Current.Resources["DarkBlack"] };
			Grid.SetRow(fullName, 3);
			Grid.SetColumn(fullName, 1);
			fullName.SetBinding(Label.TextProperty, "fullName");
			revocationGrid.Children.Add(fullName);
			var faBusinessNameLabel = new CustomControls.FontAwesomeHomeLabel { FontSize = 20, Text = StaticClasses.FontAwesome.FABriefcaseMedical, TextColor = (Xamarin.Forms.Color)Application.Current.Resources["FontAwesome"] };
			Grid.SetRow(faBusinessNameLabel, 4);
			Grid.SetColumn(faBusinessNameLabel, 0);
			revocationGrid.Children.Add(faBusinessNameLabel);
			var practicenameLabel = new Xamarin.Forms.Label { FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Xamarin.Forms.Label)), Text = "Clinic", TextColor = (Xamarin.Forms.Color)Application.Current.Resources["DarkGray"] };
			Grid.SetRow(practicenameLabel, 4);
			Grid.SetColumn(practicenameLabel, 1);
			revocationGrid.Children.Add(practicenameLabel);
			var practiceName = new Xamarin.Forms.Label { FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Xamarin.Forms.Label)), TextColor = (Xamarin.Forms.Color)Application.Current.Resources["DarkBlack"] };
			Grid.SetRow(practiceName, 5);
			Grid.SetColumn(practiceName, 1);
			practiceName.SetBinding(Label.TextProperty, "practiceName");
			revocationGrid.Children.Add(practiceName);
			// The page lookup runs once per call, before either button is built. Both buttons then
			// share the same binding source.
			var permissionPage = FindPermissionMainPage();
			var revokeButton = new CustomControls.RoundedButton {
				Margin = new Thickness(20, 0, 20, 0),
				BackgroundColor = (Xamarin.Forms.Color)Application.Current.Resources["DarkBlue"],
				BorderColor = (Xamarin.Forms.Color)Application.Current.Resources["DarkBlue"],
				FontFamily = (string)Application.Current.Resources["NormalFont"],
				Style = (Xamarin.Forms.Style)Application.Current.Resources["RoundedButton"], 
				Text = "Revoke", 
				TextColor = (Xamarin.Forms.Color)Application.Current.Resources["WhiteColor"],
			};
			Grid.SetRow(revokeButton, 6);
			Grid.SetColumnSpan(revokeButton, 2);
			// Because the source is set explicitly, the command comes from the located element's
			// BindingContext and not from the row item.
			revokeButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.RevokeCommand", source: permissionPage));
			// The "." path passes the row item itself as the command parameter, which lets
			// RevokeCommand tell which user the tapped card shows.
			revokeButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
			// iOS gets the custom RoundedButton and Android gets a plain Button. Both have
			// identical styling, row placement and bindings.
			onPlatform.iOS = revokeButton;
			var androidrevokeButton = new Button {
				Margin = new Thickness(20, 0, 20, 0),
				BackgroundColor = (Xamarin.Forms.Color)Application.Current.Resources["DarkBlue"],
				BorderColor = (Xamarin.Forms.Color)Application.Current.Resources["DarkBlue"],
				FontFamily = (string)Application.Current.Resources["NormalFont"],
				Style = (Xamarin.Forms.Style)Application.Current.Resources["RoundedButton"],
				Text = "Revoke",
				TextColor = (Xamarin.Forms.Color)Application.Current.Resources["WhiteColor"],
			};
			Grid.SetRow(androidrevokeButton, 6);
			Grid.SetColumnSpan(androidrevokeButton, 2);
			androidrevokeButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.RevokeCommand", source: permissionPage));
			androidrevokeButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
			onPlatform.Android = androidrevokeButton;
			// OnPlatform converts implicitly to View when it is added. The conversion picks the
			// button for the running platform, and the row and span already set on that button
			// place it in the grid.
			revocationGrid.Children.Add(onPlatform);
			frame.Content = revocationGrid;
			return new ViewCell {
				View = frame
			};
		}

		/// <summary>
		/// Returns the first non-null match found while walking parentValues in order. It returns
		/// null if parentValues is null or if no element has a match.
		/// </summary>
		private object FindPermissionMainPage()
		{
			if (parentValues == null)
				return null;
			// OfType skips any entry that is not an Element, since only Elements can be searched
			// by name.
			foreach (var parent in parentValues.OfType<Element>()) {
				// FindByName searches the name scope of this element, so the match depends on
				// where that element sits among the named parts of the page.
				var found = parent.FindByName<object>("PermissionMainPageScreen");
				if (found != null)
					return found;
			}
			return null;
		}
		}
	}
}
