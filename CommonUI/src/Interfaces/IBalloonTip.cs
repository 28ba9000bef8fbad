using System;
using System.Collections.Generic;

namespace CommonUI.Interfaces
{
    /// <summary>
    /// A notification shown in the balloon tip popup. Timeout is in milliseconds; zero does not
    /// open the popup.
    /// </summary>
    public interface IBalloonTip
    {
        string Header { get; }

        string Message { get; }

        IEnumerable<ICallback> Callbacks { get; }

        int Timeout { get; }

        bool IsDissmissed { get; }

        void AddCallback(string description, Action<IBalloonTip, object> actionToExecute, object payLoad);
    }
}
