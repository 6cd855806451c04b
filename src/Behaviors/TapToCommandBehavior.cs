/*
 * Lets any View run a bound command on tap, using one TapGestureRecognizer per behavior instance.
 * Setting Command wraps it with a short fade of the attached view and puts the result on the
 * recognizer. CommandParameter is copied straight onto the recognizer. Both stay set across detach
 * and reattach.
 */
using Common;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Behaviors
{
    public class TapToCommandBehavior : BehaviorBase<View>
    {
        /// <summary>
        /// Created once with the behavior, so the same recognizer instance is added on attach and
        /// removed on detach.
        /// </summary>
        readonly TapGestureRecognizer _tapGestureRecognizer = new TapGestureRecognizer();

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(TapToCommandBehavior), default(object), BindingMode.OneWay, null, CommandParameterPropertyChanged);
        /// <summary>
        /// The default is a no-op action. Property-changed callbacks do not fire for a default
        /// value, so the recognizer has no command until Command is assigned.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(TapCommandAction), typeof(TapToCommandBehavior), new TapCommandAction<string>((e) => { }), BindingMode.OneWay, null, CommandPropertyChanged);

        static void CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (oldValue != newValue && newValue is ICommand)
            {
                TapCommandAction action = (bindable as TapToCommandBehavior).Command;
                // The animation runs at tap time against AssociatedObject. Opacity drops to 0.7
                // over 250 ms and returns to 1 over another 250 ms, so one tap gives a half-second
                // pulse.
                ICommand command = new BaseCommand(action, async () =>
                {
                    await (bindable as TapToCommandBehavior).AssociatedObject.FadeTo(0.7, 250);
                    await (bindable as TapToCommandBehavior).AssociatedObject.FadeTo(1, 250);
                }, false);
                (bindable as TapToCommandBehavior)._tapGestureRecognizer.Command = command;
            }
        }

        static void CommandParameterPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Only the latest parameter is kept on the recognizer, and assigning null clears it
            // there.
            if (oldValue != newValue)
            {
                (bindable as TapToCommandBehavior)._tapGestureRecognizer.CommandParameter = newValue;
            }
        }

        public TapCommandAction Command
        {
            get { return (TapCommandAction)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.GestureRecognizers.Add(_tapGestureRecognizer);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            bindable.GestureRecognizers.Remove(_tapGestureRecognizer);
            base.OnDetachingFrom(bindable);
        }
    }
}
