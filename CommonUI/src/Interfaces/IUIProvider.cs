using System.Collections.Generic;
using Common.Enumerations;
using CommonUI.Enumerations;

namespace CommonUI.Interfaces
{
    /// <summary>
    /// Supplies the main window's navigation tabs, context bar items and settings pages. The base
    /// provider hands on to the provider of the loaded product.
    /// </summary>
    public interface IUIProvider : IHistoryProvider
    {
        IList<INavigatableItem> NavBarItems { get; }

        IList<IContextBarItem> ContextBarItems { get; }

        IList<ISettings> SettingItems { get; }

        IUIProvider BaseProvider { get; }

        IUIProvider ActiveSubProvider { get; }

        INavigatableItem ActiveNavigationTab { get; set; }

        void EnterProvider();

        void ExitProvider();

        void ReBuildView(ERebuildType rebuildType);

        void OnActiveTabChanged(INavigatableItem navigationItemInstance);

        bool LoadProvider(EProduct productType);

        ESaveWorkStatus CloseWork();

        void ShowBalloonTipNotification(IBalloonTip baloonTip);

        void RemoveBalloonTipNotification(params IBalloonTip[] baloonTip);
    }
}
