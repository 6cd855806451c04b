/*
 * Forwards a view event to an ICommand. On attach, reflection finds the event named by EventName
 * on Source, or on the view when Source is null, and hooks OnEvent to it. Each firing converts the
 * args when a Converter is set and runs Command if it can execute. Detach unhooks the stored
 * delegate.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Behaviors
{
    /// <summary>
    /// Runs Command when the named event of Source (the view itself when no Source is given)
    /// fires. The command gets the event args, passed through Converter when one is set.
    /// </summary>
    public class EventToCommandBehavior : BehaviorBase<View>
    {
        /// <summary>
        /// Built once at attach and kept so that detach passes this same delegate to
        /// RemoveEventHandler.
        /// </summary>
        Delegate eventHandler;
        object eventSource;

        public static readonly BindableProperty EventNameProperty = BindableProperty.Create("EventName", typeof(string), typeof(EventToCommandBehavior), null);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(EventToCommandBehavior), null);
        public static readonly BindableProperty ConverterProperty = BindableProperty.Create("Converter", typeof(IValueConverter), typeof(EventToCommandBehavior), null);
        public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(object), typeof(EventToCommandBehavior), null);

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public IValueConverter Converter
        {
            get { return (IValueConverter)GetValue(ConverterProperty); }
            set { SetValue(ConverterProperty, value); }
        }

        public object Source
        {
            get { return GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            // Source is read only here, so its value must be in place when the view attaches; a
            // later change does not move the handler.
            eventSource = Source ?? bindable;
            // EventName must name an event of the source's runtime type, and it must be set before
            // attaching.
            EventInfo eventInfo = eventSource.GetType().GetRuntimeEvent(EventName);
            MethodInfo methodInfo = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
            // The delegate takes the event's own handler type, such as
            // EventHandler<TextChangedEventArgs>; OnEvent's object parameters accept that sender
            // and those args.
            eventHandler = methodInfo.CreateDelegate(eventInfo.EventHandlerType, this);
            eventInfo.AddEventHandler(eventSource, eventHandler);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            // Finds the event again by EventName, so EventName must not change between attach and
            // detach.
            eventSource.GetType().GetRuntimeEvent(EventName).RemoveEventHandler(eventSource, eventHandler);
            eventHandler = null;
            base.OnDetachingFrom(bindable);
        }

        void OnEvent(object sender, object eventArgs)
        {
            // The converter gets target type object and a null parameter and culture; without a
            // converter the raw event args become the command parameter.
            var parameter = Converter == null ? eventArgs : Converter.Convert(eventArgs, typeof(object), null, null);
            // A null command, or one whose CanExecute returns false, makes the event do nothing.
            if (Command != null && Command.CanExecute(parameter))
                Command.Execute(parameter);
        }
    }
}
