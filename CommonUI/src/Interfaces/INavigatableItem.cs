using System;
using CommonUI.Enumerations;

namespace CommonUI.Interfaces
{
    /// <summary>
    /// A tab of the navigation bar: its view is created by LoadView.
    /// </summary>
    public interface INavigatableItem
    {
        EViewType ViewType { get; }

        object HeaderContent { get; }

        Lazy<object> ViewContent { get; }

        Lazy<IViewProvider> ViewProvider { get; }

        bool IsViewLoaded { get; }

        bool IsVisible { get; }

        void LoadView();
    }
}
