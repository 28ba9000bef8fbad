using System;
using System.Windows.Input;
using CommonUI.Interfaces;

namespace CommonUI.Helpers
{
    /// <summary>
    /// An action offered on a balloon tip: its command hands the owning tip and the payload to the
    /// action.
    /// </summary>
    public class Callback : ICallback
    {
        private readonly Action<IBalloonTip, object> action;
        private readonly object payLoad;
        private readonly IBalloonTip owner;
        private ICommand command;

        public Callback(string description, Action<IBalloonTip, object> action, object payLoad, IBalloonTip owner)
        {
            Description = description;
            this.action = action;
            this.payLoad = payLoad;
            this.owner = owner;
        }

        public string Description { get; }

        public ICommand Command => command ?? (command = new RelayCommand(param => action(owner, payLoad)));
    }
}
