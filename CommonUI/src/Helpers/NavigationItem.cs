namespace CommonUI.Helpers
{
    using System;
    using CommonUI.Enumerations;
    using CommonUI.Interfaces;

    /// <summary>
    /// A navigation bar tab: a settings-style item whose view is created only by LoadView, marked
    /// with the view it shows.
    /// </summary>
    public class NavigationItem : SettingsItem, INavigatableItem
    {
        public NavigationItem(EViewType viewType, Object headerContent, Lazy<Object> viewContent, Lazy<IViewProvider> viewProvider, params Func<bool>[] validations)
            : base(headerContent, viewContent, viewProvider, validations)
        {
            ViewType = viewType;
        }

        public EViewType ViewType { get; }
    }
}
