/*
 * Plugs the CP2 views into a host UI provider. It builds navigation tabs, context bar controls and
 * a settings page the first time each is requested. It forwards tab, history, notification,
 * rebuild and close calls to the host passed to its constructor. Every view control and child view
 * model is created once and cached, and tab entries wrap the cached getters in Lazy so a view is
 * built only when the host reads it. MainVM is created in the constructor and owns most child view
 * models, while the check list view model is held here. EnterProvider selects the flow tab and may
 * start project creation, and ExitProvider disposes tabs and view models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonUI;
using CommonUI.Enumerations;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.ViewModels;
using CommonUI.Views;
using Common.Enumerations;
using ViewModelSupport;

namespace CP2
{
    public partial class CP2Provider : ViewModelBase, IUIProvider, IHistoryProvider
    {
        /// <summary>
        /// Each list stays null until the matching property is first read, which fills it once; the
        /// lists are never rebuilt afterwards.
        /// </summary>
        private List<INavigatableItem> navBarItems;
        private List<IContextBarItem> contextBarItems;
        private List<ISettings> settingItems;

        private ChannelViewUC channelViewUC;
        private Views.AdminUC adminUC;
        private FlowViewUC flowViewUC;
        private MacroCommand.View.CmdEditor cmdEditor;
        private MatrixUC matrixViewUC;
        private CheckListUC checkListUC;
        /// <summary>
        /// This view model is owned by this class rather than by MainVM, so ExitProvider disposes
        /// it separately.
        /// </summary>
        private CheckListVM checkListVM;

        private readonly IUIProvider baseProvider;
 
        public CP2Provider(IUIProvider baseProvider)
        {
            this.baseProvider = baseProvider;

            // MainVM receives this provider, so its calls to UIProvider.CloseWork come back here
            // and go on to the host.
            MainVM = new MainVM(this);
        }

        public IList<INavigatableItem> NavBarItems
        {
            get
            {
                if (navBarItems == null)
                {
                    navBarItems = new List<INavigatableItem>();
                    // The empty list is assigned before loading because LoadNavBarItems adds to
                    // the field directly.
                    LoadNavBarItems();
                }
                return navBarItems;
            }
        }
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

        public IUIProvider BaseProvider { get { return baseProvider; } }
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

        /// <summary>
        /// The value is stored only in the host, and the setter skips the write when the value is
        /// unchanged.
        /// </summary>
        public INavigatableItem ActiveNavigationTab
        {
            get { return baseProvider.ActiveNavigationTab; }

            set
            {
                if (baseProvider.ActiveNavigationTab != value)
                {
                    baseProvider.ActiveNavigationTab = value;
                }
            }
        }

        public bool IsChannelViewActive
        {
            get 
            { 
                // This is false while no tab is active or the active tab's view is not yet loaded,
                // even when that tab is the channel view.
                return ActiveNavigationTab != null && ActiveNavigationTab.IsViewLoaded && 
                       ActiveNavigationTab.ViewType == EViewType.ChannelView;
            }
        }

        /// <summary>
        /// This is always null because this provider has no nested sub-provider.
        /// </summary>
        public IUIProvider ActiveSubProvider { get { return null; } }

        public MainVM MainVM { get; private set; }

        public ChannelViewUC ChannelViewUC
        {
            get
            {
                if (channelViewUC == null)
                {
                    channelViewUC = new ChannelViewUC();
                }
                return channelViewUC;
            }
        }

        public Views.AdminUC AdminUC
        {
            get
            {
                if (adminUC == null)
                {
                    adminUC = new Views.AdminUC();
                }

                return adminUC;
            }
        }
        /// <summary>
        /// Each getter builds its control on first read and returns the same instance afterwards.
        /// </summary>
        public FlowViewUC FlowViewUC => flowViewUC ?? (flowViewUC = new FlowViewUC());
        public MacroCommand.View.CmdEditor CmdEditor => cmdEditor ?? (cmdEditor = new MacroCommand.View.CmdEditor());
        public MatrixUC MatrixViewUC => matrixViewUC ?? (matrixViewUC = new MatrixUC());
        public CheckListUC CheckListUC => checkListUC ?? (checkListUC = new CheckListUC());
        public CheckListVM CheckListVM => checkListVM ?? (checkListVM = new CheckListVM());
        private void LoadNavBarItems()
        {
            // Invoke runs the block synchronously on the application's dispatcher thread, so the
            // list is complete when NavBarItems returns, whichever thread asked for it.
            Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    // The admin view is only offered while a device is connected.
                    if (MainVM.IsConnected)
                    {
                        // Because the list is built only once, the connection state at the first
                        // read decides whether this tab exists for the provider's lifetime.
                        navBarItems.Add(new NavigationItem(EViewType.Admin,
                                                       CommonUI.Properties.Resources.Admin,
                                                       new Lazy<object>(() => this.AdminUC),
                                                       new Lazy<IViewProvider>(() => this.MainVM.AdminVM)));
                    }


                    navBarItems.Add(new NavigationItem(EViewType.FlowView,
                                                       CommonUI.Properties.Resources.FlowView,
                                                       new Lazy<object>(() => this.FlowViewUC),
                                                       new Lazy<IViewProvider>(() => this.MainVM.FlowViewVM)));

                    navBarItems.Add(new NavigationItem(EViewType.ChannelView,
                                       CommonUI.Properties.Resources.ChannelProperties,
                                       new Lazy<object>(() => this.ChannelViewUC),
                                       new Lazy<IViewProvider>(() => this.MainVM.ChannelViewVM)));

                    navBarItems.Add(new NavigationItem(EViewType.MatrixView,
                                            CommonUI.Properties.Resources.MatrixView,
                                            new Lazy<object>(() => this.MatrixViewUC),
                                            new Lazy<IViewProvider>(() => this.MainVM.MatrixVM)));

                    navBarItems.Add(new NavigationItem(EViewType.MacroList,
                                            CommonUI.Properties.Resources.MacroView,
                                            new Lazy<object>(() => this.CmdEditor),
                                            new Lazy<IViewProvider>(() => this.MainVM.CmdEditorVM)));

                    // The check list view model comes from this provider, not from MainVM.
                    navBarItems.Add(new NavigationItem(EViewType.CheckList,
                                            CommonUI.Properties.Resources.CheckList,
                                            new Lazy<object>(() => this.CheckListUC),
                                            new Lazy<IViewProvider>(() => this.CheckListVM)));
                }),
            System.Windows.Threading.DispatcherPriority.Normal, null);
        }

        private void LoadSettingInstances()
        {
            // The settings control is created here, eagerly, with its data context already set,
            // and the Lazy only hands back that same instance.
            var v = new Views.SettingsUC { DataContext = MainVM.SettingsVM };
            settingItems.Add(new SettingsItem(CommonUI.Properties.Resources.DeviceSettings, new Lazy<object>(() => v), new Lazy<IViewProvider>(() => MainVM.SettingsVM)));
        }

        private void LoadContextBarItems()
        {
            { 
                // Both context bar controls bind to this provider. Each one is shown only while
                // its predicate, checked against the tab active at that moment, returns true.
                var ucFlowViewCB = new FlowViewContextBarUC { DataContext = this };
                contextBarItems.Add(new ContextBarItem(ucFlowViewCB, EPlacement.Center, () => ActiveNavigationTab.ViewType == EViewType.FlowView));
            }
            { 
                var ucChannelViewCB = new ChannelViewContextBarUC { DataContext = this };
                contextBarItems.Add(new ContextBarItem(ucChannelViewCB, EPlacement.Right, () => ActiveNavigationTab.ViewType == EViewType.ChannelView));
            }
        }

        public void ExitProvider()
        {
            // Reading NavBarItems here builds the tab list if it was never requested, and only
            // items that implement IDisposable are disposed.
            foreach (var item in NavBarItems)
            {
                (item as IDisposable)?.Dispose();
            }

            // MainVM disposes only the child view models it has created, and the check list view
            // model is not among them.
            MainVM.Dispose();
            checkListVM?.Dispose();
        }

        public void EnterProvider()
        {
            // Selects the flow tab, or null if none exists. A project that holds no CP2 device yet
            // is a new one: the creation dialog then runs and may close the work.
            ActiveNavigationTab = NavBarItems.Where(x => x.ViewType == EViewType.FlowView)
                                             .FirstOrDefault();


            // InitTestData shows a modal dialog, so EnterProvider does not return until that
            // dialog is closed.
            if (!BusinessModels.BusinessManager.Manager.KrnlManager.CP2DeviceProps.Any())
            {
                MainVM.InitTestData();
            }
        }
        public void ReBuildView(ERebuildType rebuildType)
        {
            // ReBuildView, CloseWork and the balloon tip calls are passed unchanged to the host.
            BaseProvider.ReBuildView(rebuildType);
        }
        public void OnActiveTabChanged(INavigatableItem navigationItemInstance)
        {
            // Raises a change notification for IsChannelViewActive so bindings re-read it against
            // the host's new active tab; the tab argument itself is not used.
            RaisePropertyChanged(nameof(IsChannelViewActive));
        }

        public ESaveWorkStatus CloseWork()
        {
            return BaseProvider.CloseWork();
        }

        public void ShowBalloonTipNotification(IBalloonTip baloonTip)
        {
            BaseProvider.ShowBalloonTipNotification(baloonTip);
        }

        public void RemoveBalloonTipNotification(params IBalloonTip[] baloonTip)
        {
            BaseProvider.RemoveBalloonTipNotification(baloonTip);
        }
        /// <summary>
        /// The history calls are handed to the host.
        /// </summary>
        public void PauseHistory()
        {
            BaseProvider.PauseHistory();
        }
        public void ResumeHistory()
        {
            BaseProvider.ResumeHistory();
        }
        public void ClearHistory()
        {
            BaseProvider.ClearHistory();
        }
    }
}
