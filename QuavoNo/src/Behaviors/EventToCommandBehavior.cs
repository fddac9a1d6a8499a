/*
 * Links any named event of a view to an ICommand, finding the event by reflection when the
 * behavior is attached. On attach it also follows later binding context changes of the view. It
 * then builds a delegate to OnEvent of the event's own handler type, keeps that delegate, and
 * subscribes it. On detach it unsubscribes that same delegate. EventName must already be set when
 * the behavior is attached, because it is read only then.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace QuavoNo.Behaviors
{
    /// <summary>
    /// Runs Command when the attached view raises the event named by EventName.
    /// </summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        private Delegate handler;
        private EventInfo eventInfo;

        public View AssociatedObject { get; private set; }

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            AssociatedObject = bindable;
            // The behavior takes the view's binding context, so Command can bind to the view model.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnBindingContextChanged;

            // GetRuntimeEvent also finds inherited public events. A misspelt name throws here, at
            // attach time, so the behavior never ends up silently attached to nothing.
            eventInfo = bindable.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"EventToCommandBehavior: can't find an event named '{EventName}'");
            var method = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
            // OnEvent takes (object, object), so it can be bound to handler types such as
            // EventHandler<TextChangedEventArgs>, whose arguments are reference types. The
            // delegate is stored so that exactly this instance can be removed later.
            handler = method.CreateDelegate(eventInfo.EventHandlerType, this);
            eventInfo.AddEventHandler(bindable, handler);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            // The null check covers a detach when eventInfo was never set, because the throw above
            // prevents the assignment.
            eventInfo?.RemoveEventHandler(bindable, handler);
            bindable.BindingContextChanged -= OnBindingContextChanged;
            handler = null;
            AssociatedObject = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object sender, EventArgs e) => BindingContext = AssociatedObject.BindingContext;

        private void OnEvent(object sender, object eventArgs)
        {
            // An explicit CommandParameter takes precedence; otherwise the event arguments are
            // passed, for example a TextChangedEventArgs when EventName is TextChanged.
            var parameter = CommandParameter ?? eventArgs;
            if (Command != null && Command.CanExecute(parameter))
                Command.Execute(parameter);
        }
    }
}
