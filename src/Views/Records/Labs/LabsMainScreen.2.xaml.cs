using Microsoft.AppCenter.Analytics;
using PatientPortalMobileApp.CustomControls;
using PatientPortalMobileApp.Repo;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.ViewModels;
using PatientPortalMobileApp.ViewModels.DataModels;
using PatientPortalMobileApp.ViewModels.RecordsViewModels.LabsViewModel;
using PatientPortalMobileApp.ViewModels.RecordsViewModels.SocialHistoryViewModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Records.Labs
{    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabsMainScreen : ContentPage
    {
        /// <summary>
        /// Assigned in InitializeComponent to this page, so bindings and handlers referring to
        /// LabsViewPage reach the page itself.
        /// </summary>
        private LabsMainScreen LabsViewPage;
        private ContentView CustomList;
        private Frame frame;

        /// <summary>
        /// Resources is replaced before any FindResource call, so lookups fall through to the
        /// application dictionary for all keys except ListTemplate.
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
            Resources.Add("ListTemplate", new DataTemplate(LoadListTemplate));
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

        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
            {
                return value;
            }
            // Throws KeyNotFoundException when the application dictionary lacks the key.
            return Application.Current.Resources[key];
        }
    }
}
