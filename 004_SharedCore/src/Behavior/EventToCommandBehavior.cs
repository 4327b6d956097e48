/*
 * Bridges any named view event to a bindable ICommand. Attaching looks the event up by reflection,
 * hooks a handler and mirrors the view's binding context. Detaching unhooks both, so attach and
 * detach must pair up on the same view.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Shared.Core.Behavior
{
    /// <summary>Runs Command when the view raises the event named EventName.</summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        private EventInfo _event;
        private Delegate _handler;
        private View _view;

        public string EventName { get; set; }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        protected override void OnAttachedTo(View view)
        {
            base.OnAttachedTo(view);
            _view = view;
            // Behaviors don't receive the view's binding context by themselves. Copying it here,
            // and again on each change, lets Command bindings resolve against the view's model.
            BindingContext = view.BindingContext;
            view.BindingContextChanged += OnViewBindingContextChanged;
            _event = view.GetType().GetRuntimeEvent(EventName) ?? throw new ArgumentException($"{view.GetType().Name} has no event {EventName}");
            // Builds a delegate of the event's own handler type over the private OnEvent. This
            // binds only when the event's arguments derive from EventArgs.
            _handler = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent)).CreateDelegate(_event.EventHandlerType, this);
            _event.AddEventHandler(view, _handler);
        }

        protected override void OnDetachingFrom(View view)
        {
            _event.RemoveEventHandler(view, _handler);
            view.BindingContextChanged -= OnViewBindingContextChanged;
            base.OnDetachingFrom(view);
        }

        private void OnViewBindingContextChanged(object sender, EventArgs e) => BindingContext = _view.BindingContext;

        private void OnEvent(object sender, EventArgs e)
        {
            if (Command?.CanExecute(e) == true) Command.Execute(e);
        }
    }
}
