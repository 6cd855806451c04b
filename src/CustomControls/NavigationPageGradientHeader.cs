/*
 * Navigation page that carries two bindable colors, RightColor and LeftColor, each defaulting to a
 * color resource of the running app and binding two-way by default.
 */
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Xamarin.Forms;

namespace PatientPortalMobileApp.CustomControls
{
    class NavigationPageGradientHeader : NavigationPage
    {
        public NavigationPageGradientHeader(Page root) : base(root) {}

        /// <summary>
        /// The default is read from the app's resources when these static fields initialize, so the
        /// DarkBlue and LightBlue keys must already be loaded by the time this type is first used.
        /// </summary>
        public static readonly BindableProperty RightOrTopColorProperty = BindableProperty.Create(propertyName: "RightColor", returnType: typeof(Color), typeof(NavigationPageGradientHeader), defaultValue: (Color)NavigationUtil.GetCurrentApp().Resources["DarkBlue"], defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty LeftOrBottomColorProperty = BindableProperty.Create(propertyName: "LeftColor", returnType: typeof(Color), typeof(NavigationPageGradientHeader), defaultValue: (Color)NavigationUtil.GetCurrentApp().Resources["LightBlue"], defaultBindingMode: BindingMode.TwoWay);
        public Color RightColor
        {
            set { SetValue(RightOrTopColorProperty, value); }
            get { return (Color)GetValue(RightOrTopColorProperty); }
        }

        public Color LeftColor
        {
            set { SetValue(LeftOrBottomColorProperty, value); }
            get { return (Color)GetValue(LeftOrBottomColorProperty); }
        }
    }
}
