using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace CommonUI.AttachedProperties
{
    /// <summary>
    /// Hands events of an element to view model commands, for the commands that take the raw
    /// event arguments (CanvasVM, HoverDimmingVM, ResourceBarVM):
    /// <code>
    /// &lt;ap:EventToCommand.Commands&gt;
    ///     &lt;ap:EventCommand Event="MouseMove" Command="{Binding MouseMoveEvent}" /&gt;
    /// &lt;/ap:EventToCommand.Commands&gt;
    /// </code>
    /// </summary>
    public static class EventToCommand
    {
        public static readonly DependencyProperty CommandsProperty = DependencyProperty.RegisterAttached("Commands", typeof(EventCommandCollection), typeof(EventToCommand), new PropertyMetadata(null, OnCommandsChanged));

        /// <summary>
        /// Creates the collection on first use, so markup can list the items directly.
        /// </summary>
        public static EventCommandCollection GetCommands(DependencyObject obj)
        {
            var commands = (EventCommandCollection)obj.GetValue(CommandsProperty);
            if (commands == null)
            {
                commands = new EventCommandCollection();
                obj.SetValue(CommandsProperty, commands);
            }

            return commands;
        }

        public static void SetCommands(DependencyObject obj, EventCommandCollection value)
        {
            obj.SetValue(CommandsProperty, value);
        }

        private static void OnCommandsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is EventCommandCollection oldCommands)
            {
                foreach (EventCommand command in oldCommands)
                {
                    command.Detach();
                }
            }

            if (e.NewValue is EventCommandCollection newCommands)
            {
                foreach (EventCommand command in newCommands)
                {
                    command.Attach(d);
                }

                // Items written in markup are added after the collection is set.
                ((INotifyCollectionChanged)newCommands).CollectionChanged += (sender, args) =>
                {
                    if (args.OldItems != null)
                    {
                        foreach (EventCommand command in args.OldItems)
                        {
                            command.Detach();
                        }
                    }

                    if (args.NewItems != null)
                    {
                        foreach (EventCommand command in args.NewItems)
                        {
                            command.Attach(d);
                        }
                    }
                };
            }
        }
    }

    public class EventCommandCollection : FreezableCollection<EventCommand>
    {
        protected override Freezable CreateInstanceCore()
        {
            return new EventCommandCollection();
        }
    }

    /// <summary>
    /// One event of the host element and the command it runs. The command gets CommandParameter
    /// when that is set, otherwise the event arguments. A Freezable, so its bindings see the
    /// host's DataContext.
    /// </summary>
    public class EventCommand : Freezable
    {
        public static readonly DependencyProperty EventProperty = DependencyProperty.Register(nameof(Event), typeof(string), typeof(EventCommand));

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(EventCommand));

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(EventCommand));

        private object source;
        private EventInfo eventInfo;
        private Delegate handler;

        public string Event
        {
            get { return (string)GetValue(EventProperty); }
            set { SetValue(EventProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// Subscribes to the CLR event named by Event; an unknown name throws, so a misspelt event
        /// shows when the view loads.
        /// </summary>
        internal void Attach(object host)
        {
            Detach();
            eventInfo = host.GetType().GetEvent(Event);
            if (eventInfo == null)
            {
                throw new ArgumentException($"{host.GetType().Name} has no event {Event}.");
            }

            handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, typeof(EventCommand).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic));
            eventInfo.AddEventHandler(host, handler);
            source = host;
        }

        internal void Detach()
        {
            if (source != null)
            {
                eventInfo.RemoveEventHandler(source, handler);
                source = null;
            }
        }

        private void OnEvent(object sender, EventArgs e)
        {
            var parameter = ReadLocalValue(CommandParameterProperty) == DependencyProperty.UnsetValue ? e : CommandParameter;
            var command = Command;
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new EventCommand();
        }
    }
}
