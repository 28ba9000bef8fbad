using System;

namespace CommonUI.Interfaces
{
    /// <summary>
    /// A page of the settings panel: its view is created by LoadView.
    /// </summary>
    public interface ISettings : IDisposable
    {
        object HeaderContent { get; }

        Lazy<object> ViewContent { get; }

        Lazy<IViewProvider> ViewProvider { get; }

        bool IsViewLoaded { get; }

        bool IsVisible { get; }

        void LoadView();
    }
}
