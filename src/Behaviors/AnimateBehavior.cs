/*
 * Shows or hides the attached view with a fade, driven by a bindable bool. On attach it keeps the
 * view and copies the view's BindingContext onto itself each time it changes, so a binding on
 * VisibleWithAnimation resolves against the page's data. Each change of that property calls
 * StartAnimation. StartAnimation fades in over 250 ms after making the view visible, or fades out
 * over 250 ms and then hides it.
 */
using Xamarin.Forms;
namespace Behaviors
{
    internal partial class AnimateBehavior : Behavior<View>
    {
        /// <summary>
        /// Set while attached and cleared on detach; StartAnimation reads it to find the view to
        /// fade.
        /// </summary>
        View associatedObject;
        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            associatedObject = bindable;
            // Removed on detach, so it never runs without a view.
            bindable.BindingContextChanged += OnBindingContextChanged;
        }
        void OnBindingContextChanged(object sender, System.EventArgs e)
        {
            // Behaviors do not inherit a BindingContext from their view, so without this copy a
            // binding on VisibleWithAnimation would have no source.
            BindingContext = associatedObject.BindingContext;
        }
        protected override void OnDetachingFrom(View bindable)
        {
            bindable.BindingContextChanged -= OnBindingContextChanged;
            associatedObject = null;
            base.OnDetachingFrom(bindable);
        }

        public bool VisibleWithAnimation
        {
            get { return (bool)GetValue(VisibleWithAnimationProperty); }
            set { SetValue(VisibleWithAnimationProperty, value); }
        }

        /// <summary>
        /// Fades the view in after showing it, or fades it out before hiding it.
        /// </summary>
        async void StartAnimation(bool visible)
        {
            var view = associatedObject;
            if (visible)
            {
                // Opacity is set to 0 before the view becomes visible, so it does not appear at
                // full opacity before the fade starts.
                view.Opacity = 0;
                view.IsVisible = true;
                await view.FadeTo(1, 250);
            }
            else
            {
                // The view is hidden only after the fade-out finishes, so the fade can be seen.
                await view.FadeTo(0, 250);
                view.IsVisible = false;
            }
        }

        public static readonly BindableProperty VisibleWithAnimationProperty =
            BindableProperty.Create("VisibleWithAnimation", typeof(bool), typeof(AnimateBehavior), default(bool), BindingMode.OneWay, null,
            (bindable, oldValue, newValue) =>
            {
                if (oldValue != newValue)
                {
                    if (bindable is AnimateBehavior behavior)
                        behavior.StartAnimation((bool)newValue);
                }
            });
    }
}
