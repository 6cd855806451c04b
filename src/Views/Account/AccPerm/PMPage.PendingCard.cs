/*
 * Builds in code the card for one pending permission entry. The card is a framed seven-row grid
 * with an icon, a caption and a bound value for each of the username, name and clinic, plus accept
 * and reject buttons on the last row. Value labels bind to the cell's own binding context, while
 * the buttons take their commands from the page element PermissionMainPageScreen. Colors, fonts
 * and styles come from FindResource, which checks the page's resources before the application's.
 */
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.StaticClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Account.AccPerm
{
	public partial class PMPage : ContentPage
	{
		public PMPage()
		{
			InitializeComponent();
		}

		private ViewCell LoadPendingCell()
		{
			var grid = new Grid();
			// Rows 0 to 5 hold three caption and value pairs, and row 6 holds the decision
			// buttons.
			for (int row = 0; row < 7; row++)
			{
				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			}
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

			grid.Children.Add(CreateIconLabel(FontAwesome.FAUser), 0, 0);
			grid.Children.Add(CreateCaptionLabel("Username"), 1, 0);
			grid.Children.Add(CreateValueLabel("accessToUserName"), 1, 1);

			grid.Children.Add(CreateIconLabel(FontAwesome.FAIdCard), 0, 2);
			grid.Children.Add(CreateCaptionLabel("Name"), 1, 2);
			grid.Children.Add(CreateValueLabel("fullName"), 1, 3);

			grid.Children.Add(CreateIconLabel(FontAwesome.FABriefcaseMedical), 0, 4);
			grid.Children.Add(CreateCaptionLabel("Clinic"), 1, 4);
			grid.Children.Add(CreateValueLabel("practiceName"), 1, 5);

			View decisionButtons = null;
			// Only iOS and Android get buttons; on any other platform decisionButtons stays null
			// and row 6 stays empty.
			if (Device.RuntimePlatform == Device.iOS)
			{
				decisionButtons = CreateDecisionRow(new RoundedButton(), new RoundedButton());
			}
			else if (Device.RuntimePlatform == Device.Android)
			{
				decisionButtons = CreateDecisionRow(new Button(), new Button());
			}
			if (decisionButtons != null)
			{
				// The arguments span columns 0 to 2, so the buttons cover both columns, and rows 6
				// to 7, so they fill only the last row.
				grid.Children.Add(decisionButtons, 0, 2, 6, 7);
			}

			var frame = new Frame
			{
				Margin = new Thickness(15),
				BackgroundColor = FindResource<Color>("WhiteColor"),
				HasShadow = true,
				Content = grid
			};

			return new ViewCell { View = frame };
		}

		private Label CreateIconLabel(string icon)
		{
			return new FontAwesomeHomeLabel
			{
				FontSize = 20,
				Text = icon,
				TextColor = FindResource<Color>("FontAwesome")
			};
		}

		private Label CreateCaptionLabel(string text)
		{
			return new Label
			{
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				Text = text,
				TextColor = FindResource<Color>("DarkGray")
			};
		}

		private Label CreateValueLabel(string path)
		{
			var label = new Label
			{
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				TextColor = FindResource<Color>("DarkBlack")
			};
			label.SetBinding(Label.TextProperty, new Binding(path));
			return label;
		}

		private StackLayout CreateDecisionRow(Button acceptButton, Button rejectButton)
		{
			var layout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Horizontal
			};
			layout.Children.Add(SetUpDecisionButton(acceptButton, "Accept", "BindingContext.AcceptCommand"));
			layout.Children.Add(SetUpDecisionButton(rejectButton, "Reject", "BindingContext.RejectCommand"));
			return layout;
		}

		private Button SetUpDecisionButton(Button button, string text, string commandPath)
		{
			button.BackgroundColor = FindResource<Color>("DarkBlue");
			button.BorderColor = FindResource<Color>("DarkBlue");
			// The path starts at the BindingContext of PermissionMainPageScreen, not at the cell's
			// context, which the value labels use for item fields.
			button.SetBinding(Button.CommandProperty, new Binding(commandPath, source: PermissionMainPageScreen));
			// The "." path passes the cell's whole binding context as the command parameter.
			button.SetBinding(Button.CommandParameterProperty, new Binding("."));
			button.FontFamily = FindResource<string>("NormalFont");
			button.HorizontalOptions = LayoutOptions.FillAndExpand;
			button.Style = FindResource<Style>("RoundedButton");
			button.Text = text;
			button.TextColor = FindResource<Color>("WhiteColor");
			return button;
		}

		private T FindResource<T>(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out object value))
			{
				// This cast throws if the stored value is not a T.
				return (T)value;
			}
			// Falls back to the application's resources; this indexer throws if the key is missing
			// there too.
			return (T)Application.Current.Resources[key];
		}
	}
}
