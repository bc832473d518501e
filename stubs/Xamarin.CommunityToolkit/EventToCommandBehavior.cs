// Stand-in for Xamarin.CommunityToolkit: runs a command when an event of the attached view is raised.
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Behaviors")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Effects")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]

namespace Xamarin.CommunityToolkit.Behaviors
{
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), null,
                propertyChanged: (b, o, n) => ((EventToCommandBehavior)b).Subscribe());

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior), null);

        private static readonly MethodInfo HandlerMethod =
            typeof(EventToCommandBehavior).GetMethod(nameof(OnTriggerHandled), BindingFlags.Instance | BindingFlags.NonPublic);

        private VisualElement _view;
        private EventInfo _event;
        private Delegate _handler;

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

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            _view = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            Subscribe();
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            Unsubscribe();
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            _view = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnViewBindingContextChanged(object sender, EventArgs e) => BindingContext = _view?.BindingContext;

        private void Subscribe()
        {
            Unsubscribe();
            if (_view == null || string.IsNullOrWhiteSpace(EventName))
            {
                return;
            }
            _event = _view.GetType().GetRuntimeEvent(EventName)
                     ?? throw new ArgumentException($"{nameof(EventToCommandBehavior)}: Couldn't resolve the event.", nameof(EventName));
            _handler = HandlerMethod.CreateDelegate(_event.EventHandlerType, this);
            _event.AddEventHandler(_view, _handler);
        }

        private void Unsubscribe()
        {
            if (_event != null && _handler != null && _view != null)
            {
                _event.RemoveEventHandler(_view, _handler);
            }
            _event = null;
            _handler = null;
        }

        private void OnTriggerHandled(object sender = null, object eventArgs = null)
        {
            // This stub always passes the event arguments to the command. The toolkit's behavior
            // has CommandParameter and EventArgsConverter properties, which this stub lacks. It
            // passes CommandParameter when set, else the converted event arguments, and only then
            // the raw event arguments.
            var command = Command;
            if (command?.CanExecute(eventArgs) ?? false)
            {
                command.Execute(eventArgs);
            }
        }
    }
}
