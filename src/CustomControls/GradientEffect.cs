using Xamarin.Forms;

namespace Effects
{
    /// <summary>
    /// Paints a two-colour gradient behind the element (the platform draws it). Without the
    /// attached colours it runs from the app's LightBlue to its DarkBlue, as the home tiles show.
    /// </summary>
    public class GradientEffect : RoutingEffect
    {
        public GradientEffect() : base("PatientPortal.GradientEffect") { }

        public static readonly BindableProperty GradientStartColorProperty = BindableProperty.CreateAttached("GradientStartColor", typeof(Color), typeof(GradientEffect), (Color)Application.Current.Resources["LightBlue"]);
        public static readonly BindableProperty GradientEndColorProperty = BindableProperty.CreateAttached("GradientEndColor", typeof(Color), typeof(GradientEffect), (Color)Application.Current.Resources["DarkBlue"]);
        public static readonly BindableProperty TopToBottomProperty = BindableProperty.CreateAttached("TopToBottom", typeof(bool), typeof(GradientEffect), false);

        public static Color GetGradientStartColor(BindableObject view) => (Color)view.GetValue(GradientStartColorProperty);
        public static Color GetGradientEndColor(BindableObject view) => (Color)view.GetValue(GradientEndColorProperty);
        public static bool GetTopToBottom(BindableObject view) => (bool)view.GetValue(TopToBottomProperty);
    }
}

namespace PatientPortalMobileApp.Effects
{
    /// <summary>
    /// Clips the element to a circle (the platform draws it).
    /// </summary>
    public class CircleEffect : RoutingEffect
    {
        public CircleEffect() : base("PatientPortal.CircleEffect") { }
    }

    /// <summary>
    /// Shows the accent colour behind an input while it has focus (the platform draws it).
    /// </summary>
    public class FocusEffect : RoutingEffect
    {
        public FocusEffect() : base("PatientPortal.FocusEffect") { }
    }
}
