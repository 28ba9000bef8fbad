/*
 * Adapts the Kanab module to a host UI. It gives the host lists of navigation, context-bar and
 * settings entries, each built on first read and cached. It passes tab changes, history, balloon
 * tips, view rebuilds and closing on to the wrapped base provider. The MainVM created in the
 * constructor supplies the view models behind those entries and gets this provider as its UI
 * provider. EnterProvider selects the channel properties tab and checks firmware when a device is
 * connected; ExitProvider disposes the navigation entries and the MainVM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using CommonUI.Enumerations;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.Properties;
using Common.Enumerations;
using Kanab.Views;
using ViewModelSupport;

namespace Kanab
{
    public class KanabProvider : ViewModelBase, IUIProvider, IHistoryProvider
    {
        private MainVM _MainVm;
        /// <summary>
        /// These three lists stay null until their property is first read; after that the same list
        /// is built once and returned every time.
        /// </summary>
        private List<INavigatableItem> navBarItems;
        private List<IContextBarItem> contextBarItems;
        private List<ISettings> settingItems;
        /// <summary>
        /// Each view is created on first read of its property and reused after that.
        /// </summary>
        private ChannelViewUC channelUC;
        private AdminUC adminUC;
        private readonly IUIProvider baseProvider;

        public KanabProvider(IUIProvider baseProvider)
        {
            this.baseProvider = baseProvider;

            // MainVM gets this provider, so its balloon tips are shown and removed through the
            // delegating methods below.
            MainVM = new MainVM(this);
        }

        #region IUIProvider Implementation

        /// <summary>
        /// Get all the UI elements to be displayed in the Navigation Bar.
        /// </summary>
        public IList<INavigatableItem> NavBarItems
        {
            get
            {
                if (navBarItems == null)
                {
                    // The field is set before loading because LoadNavBarItems adds to it directly.
                    // The list is cached, so the connection state at this first read decides
                    // whether the admin entry is present.
                    navBarItems = new List<INavigatableItem>();
                    LoadNavBarItems();
                }
                return navBarItems;
            }
        }

        /// <summary>
        /// Get all the UI elements to be displayed in the Context Bar.
        /// </summary>
        public IList<IContextBarItem> ContextBarItems
        {
            get
            {
                if (contextBarItems == null)
                {
                    contextBarItems = new List<IContextBarItem>();
                    LoadContextBarItems();
                }
                return contextBarItems;
            }
        }

        /// <summary>
        /// Get the base provider.
        /// </summary>
        public IUIProvider BaseProvider => baseProvider;

        /// <summary>
        /// Get the settings' instances to be included in the settings
        /// window
        /// </summary>
        public IList<ISettings> SettingItems 
        {
            get
            {
                if (settingItems == null)
                {
                    settingItems = new List<ISettings>();
                     LoadSettingInstances();
                }
                return settingItems;
            }
        }

        public INavigatableItem ActiveNavigationTab
        {
            get => baseProvider.ActiveNavigationTab;
            set 
            {
                // Writes to the host only when the tab actually differs, so reassigning the
                // current tab does nothing.
                if (baseProvider.ActiveNavigationTab != value)
                {
                    baseProvider.ActiveNavigationTab = value;
                }
            }
        }

        /// <summary>
        /// True only when a tab is set, its view is loaded and it is the channel properties view;
        /// OnActiveTabChanged raises its change notice.
        /// </summary>
        public bool IsChannelViewActive => ActiveNavigationTab != null && ActiveNavigationTab.IsViewLoaded &&
                                           ActiveNavigationTab.ViewType == EViewType.ChannelPropertiesView;

        /// <summary>
        /// Get the sub provider that is seeking priority.
        /// </summary>
        public IUIProvider ActiveSubProvider {
            get
            {
                // Always null for this provider.
                return null;
            }
        }

        public MainVM MainVM 
        {
            get => _MainVm;
            private set => _MainVm = value; 
        }

        #region UserControls
        /// <summary>
        /// Created on first read, which for the navigation entry happens inside its Lazy factory.
        /// </summary>
        public ChannelViewUC ChannelUC 
        {
            get
            {
                if (channelUC == null)
                    channelUC = new ChannelViewUC();
                return channelUC;
            }
        }

        public AdminUC AdminUC
        {
            get
            {
                if (adminUC == null)
                    adminUC = new AdminUC();
                return adminUC;
            }
        }
        #endregion
        #endregion

        #region Void Methods

        private void LoadNavBarItems()
        {
            // Dispatcher.Invoke runs the block on the UI thread and waits for it, so the list is
            // filled before the NavBarItems getter returns; the controls themselves are only made
            // when an entry evaluates its Lazy view.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (MainVM.IsConnected)
                {
                    var adminEntry = new NavigationItem(EViewType.AdminView, Resources.Admin, new Lazy<object>(
                        () =>
                        {
                            return AdminUC;
                        }
                        ),
                        new Lazy<IViewProvider>(() => { return MainVM.AdminVM; } ));

                    //These stay at the top.
                    navBarItems.Add(adminEntry);
                }

                // The channel properties entry is always added, after any admin entry, and it is
                // the one EnterProvider selects.
                var Entry = new NavigationItem(EViewType.ChannelPropertiesView, Resources.ChannelProperties, new Lazy<object>(
                    () =>
                    {
                        return ChannelUC;
                    }
                    ),
                    new Lazy<IViewProvider>(() => { return MainVM.ChannelViewVM; } ));

                navBarItems.Add(Entry);
            }), DispatcherPriority.Normal, null);
        }
         
        private void LoadSettingInstances()
        {
            // Unlike the navigation views, the settings control is built right away; the Lazy only
            // wraps this existing instance.
            var uiSetting = new Views.SettingsUC {DataContext = MainVM.SettingsVM};
            settingItems.Add(new SettingsItem(Resources.DeviceSettings, new Lazy<object>(() => uiSetting), new Lazy<IViewProvider>(() => MainVM.SettingsVM)));
        }

        private void LoadContextBarItems()
        {
            // The context bar's DataContext is this provider, so its bindings see provider
            // properties such as IsChannelViewActive.
            var uiElement = new ContextBarUC { DataContext = this };
            contextBarItems.Add(new ContextBarItem(uiElement, EPlacement.Right));
        }

        public void ExitProvider()
        {
            // Reading NavBarItems here builds the list if it was never built; only entries
            // implementing IDisposable are disposed.
            foreach (var navigationItemInstance in NavBarItems)
            {
                (navigationItemInstance as IDisposable)?.Dispose();
            }
            // MainVM disposal unsubscribes from model events and removes its balloon tips from the
            // host.
            MainVM.Dispose();
        }

        public void EnterProvider()
        {
            // FirstOrDefault gives null when no channel properties entry exists, and the setter
            // only passes a changed value to the host.
            ActiveNavigationTab = NavBarItems.Where(x => x.ViewType == EViewType.ChannelPropertiesView).FirstOrDefault();

            // Runs the same firmware check that MainVM also runs on firmware file and device info
            // changes.
            if (MainVM.IsConnected)
            {
                MainVM.CheckAndFlagFirmwareUpgrade();
            }
        }

        public void ReBuildView(ERebuildType rebuildType)
        {
            BaseProvider.ReBuildView(rebuildType);
        }

        /// <summary>
        /// Notification that the active tab has changed so a binding refresh can happen.
        /// </summary>
        /// <param name="navigationItemInstance"></param>
        public void OnActiveTabChanged(INavigatableItem navigationItemInstance)
        {
            // The argument is ignored; only the IsChannelViewActive binding is refreshed.
            RaisePropertyChanged(nameof(IsChannelViewActive));
        }

        public bool LoadProvider(EProduct productType)
        {
            // Always throws NotSupportedException, whatever product is passed.
            throw new NotSupportedException();
        }

        public ESaveWorkStatus CloseWork()
        {
            return BaseProvider.CloseWork();
        }

        /// <summary>
        /// Shows a balloon tip notification on the main application window. The UI section to display this notification
        /// </summary>
        /// <param name="baloonTip"></param>
        public void ShowBalloonTipNotification(IBalloonTip baloonTip)
        {
            BaseProvider.ShowBalloonTipNotification(baloonTip);
        }

        /// <summary>
        /// Removes a balloon tip notification from the main application window. The UI section would take care of this.
        /// </summary>
        /// <param name="baloonTip"></param>
        public void RemoveBalloonTipNotification(params IBalloonTip[] baloonTip)
        {
            BaseProvider.RemoveBalloonTipNotification(baloonTip);
        }

        /// <summary>
        /// Suspends the command processing.
        /// </summary>
        public void PauseHistory()
        {
            BaseProvider.PauseHistory();
        }

        /// <summary>
        /// Resumes the command processing.
        /// </summary>
        public void ResumeHistory()
        {
            BaseProvider.ResumeHistory();
        }

        /// <summary>
        /// Clear the command processing.
        /// </summary>
        public void ClearHistory()
        {
            BaseProvider.ClearHistory();
        }

        #endregion
    }
}
