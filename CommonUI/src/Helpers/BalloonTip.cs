/*
 * Holds one notification's header, message, timeout and dismissable flag, plus the callbacks
 * attached to it. CloseCommand marks the tip dismissed and raises the IsDissmissed change.
 * BalloonTipCollection listens for that change to remove the tip.
 */
using CommonUI.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using ViewModelSupport;

namespace CommonUI.Helpers
{
    /// <summary>
    /// Composition object that can support for displaying the balloon tip message.
    /// </summary>
    public class BalloonTip : ViewModelBase, IBalloonTip
    {
        /// <summary>
        /// Starts empty in the constructor, grows only through AddCallback, and is exposed as an
        /// IEnumerable through Callbacks.
        /// </summary>
        private IList<ICallback> callbacks;
        private ICommand closeCommand;

        public BalloonTip(string header, string message, int timeout, bool isDissmissable = true)
        {
            Header = header;
            Message = message;
            Timeout = timeout;
            Dissmissable = isDissmissable;
            callbacks = new List<ICallback>();
        }

        public string Header { get; }

        public string Message { get; }

        public IEnumerable<ICallback> Callbacks => callbacks;

        public int Timeout { get; }

        public bool IsDissmissed { get; private set; }

        public bool Dissmissable { get; }

        public ICommand CloseCommand
        {
            get
            {
                // Created on the first get and cached, so every binding shares one command
                // instance.
                if (closeCommand == null)
                    closeCommand = new RelayCommand(param => ExecuteCloseCommand());
                return closeCommand;
            }
        }

        private void ExecuteCloseCommand()
        {
            IsDissmissed = true;
            // The name string must match the "IsDissmissed" check in BalloonTipCollection, or the
            // tip is never removed.
            RaisePropertyChanged("IsDissmissed");
        }

        #region Interface

        public void AddCallback(string description, Action<IBalloonTip, object> actionToExecute, object payLoad)
        {
            // Each Callback is built with a reference to this tip, along with its action and
            // payload.
            callbacks.Add(new Callback(description, actionToExecute, payLoad, this));
        }

        #endregion
    }
}
