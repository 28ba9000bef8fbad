/*
 * Serves as the root view model for the main window and hosts at most one product sub-provider,
 * created in LoadProvider from the product type. The navigation, context-bar and settings lists
 * are rebuilt on every read: root items such as the home and settings tabs come first or last,
 * with the sub-provider's items spliced in. Changes of the active tab and of the sub-provider are
 * run through the application dispatcher, and history recording is paused while the sub-provider
 * is replaced. Logger broadcasts are mirrored into StatusMessage. Dispose tears down the main view
 * model, the balloon tips, the log subscription and the sub-provider, in that order.
 */
namespace Aurora
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Aurora.Helpers;
    using Aurora.ViewModels;
    using Aurora.Views;
    using BusinessModels;
    using C1Logger;
    using Common;
    using Common.Enumerations;
    using Common.Helpers;
    using CommonUI.Enumerations;
    using CommonUI.Helpers;
    using CommonUI.Interfaces;
    using CommonUI.Properties;
    using CP2;
    using WeldeNor;
    using Kanab;
    using ViewModelSupport;

    /// <summary>
    /// Root UI provider that hosts the active product provider.
    /// </summary>
    /// <seealso cref="ViewModelBase" />
    /// <seealso cref="IUIProvider" />
    public class BaseUIProvider : ViewModelBase, IUIProvider, IHistoryProvider, IViewProvider
    {
        /// <summary>
        /// Null while no product is loaded; only LoadProvider assigns it. The home tab's visibility
        /// predicate and the merged lists all depend on it.
        /// </summary>
        private IUIProvider activeProvider;
        /// <summary>
        /// These views are created on first access through their properties and then reused for the
        /// lifetime of this provider.
        /// </summary>
        private KanabHomeUC kanabHomeUC;
        private HomeUC homeUC;
        private MainVM mainVM;
        private string statusMessage;
        private bool isSideBarOpen;
        private GeneralSettingsUC generalSettingsUC;
        private SettingsPanelUC settingsPanelUC;
        /// <summary>
        /// Written only inside the dispatched delegate of SwitchActiveTab, so a read made before
        /// that delegate runs still gives the previous tab.
        /// </summary>
        private INavigatableItem activeNavigationTab;
        /// <summary>
        /// Both tabs are cached after first creation, so every NavBarItems read hands back the same
        /// instances, and the reference comparison in the ActiveNavigationTab setter can recognise
        /// them.
        /// </summary>
        private NavigationItem homeTab;
        private NavigationItem settingsTab;
        private ICommand showSideBarCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseUIProvider"/> class.
        /// </summary>
        public BaseUIProvider()
        {
            // The log folder is set before MainVM is constructed, so anything it logs during
            // construction already goes to the default log directory.
            Logger.Log.FolderPath = AdminUtils.GetDefaultLogDirectoryPath();
            this.mainVM = new MainVM(this);
            this.isSideBarOpen = false;
            // Removed again in Dispose; without that, the logger would keep this instance
            // reachable.
            Logger.Log.LogBroadcastEvent += this.Log_LogBroadcastEvent;
        }

        /// <summary>
        /// Built once on first read and reused. Its can-execute delegate always returns true.
        /// </summary>
        public ICommand ShowSideBarCommand
        {
            get
            {
                if (this.showSideBarCommand == null)
                {
                    this.showSideBarCommand = new RelayCommand(param =>
                    {
                        this.ExecuteShowSideBar();
                    },
                    param =>
                    {
                        return this.CanShowSideBar();
                    });
                }

                return this.showSideBarCommand;
            }
        }

        /// <summary>
        /// Gets the balloon tip collection.
        /// </summary>
        /// <value>The balloon tip collection.</value>
        public BalloonTipCollection BalloonTipCollection { get; } = new BalloonTipCollection();

        private bool CanShowSideBar()
        {
            return true;
        }

        private void ExecuteShowSideBar()
        {
            // Raises the change notification; the bar is closed again by OnActiveTabChanged
            // whenever the tab switches.
            this.IsSideBarOpen = true;
        }

        /// <summary>
        /// Gets the nav bar items.
        /// </summary>
        /// <value>The nav bar items i.e Tab.</value>
        public IList<INavigatableItem> NavBarItems => this.GetNavigationItems();

        /// <summary>
        /// Gets the context bar items.
        /// </summary>
        /// <value>The context bar items.</value>
        public IList<IContextBarItem> ContextBarItems => this.GetContextBarItems();

        /// <summary>
        /// Gets the sub provider.
        /// </summary>
        /// <value>The sub provider.</value>
        public IUIProvider ActiveSubProvider { get { return this.activeProvider; } }

        /// <summary>
        /// Gets the main view model.
        /// </summary>
        /// <value>The main view model.</value>
        public MainVM MainVM
        {
            get { return this.mainVM; }
            set { this.mainVM = value; }
        }

        /// <summary>
        /// The root provider names itself as its own base provider.
        /// </summary>
        IUIProvider IUIProvider.BaseProvider => this;

        /// <summary>
        /// Gets or sets the status message.
        /// </summary>
        /// <value>The status message.</value>
        public string StatusMessage
        {
            get
            {
                return this.statusMessage;
            }
            set
            {
                // Notifies on every assignment, even when the text is unchanged.
                this.statusMessage = value;
                this.RaisePropertyChanged(nameof(this.StatusMessage));
            }
        }

        /// <summary>
        /// Gets the currently active product type.
        /// </summary>
        /// <value>The type of the active product.</value>
        public EProduct ActiveProduct => BusinessLogicManager.BLManager.ActiveProduct;

        /// <summary>
        /// Gets a value indicating whether this instance is side bar open.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is side bar open; otherwise, <c>false</c>.
        /// </value>
        public bool IsSideBarOpen
        {
            get
            {
                return this.isSideBarOpen;
            }

            set
            {
                this.isSideBarOpen = value;
                this.RaisePropertyChanged(nameof(this.IsSideBarOpen));
            }
        }

        /// <summary>
        /// Gets or sets the active navigation item.
        /// </summary>
        /// <value>The active navigation item.</value>
        public INavigatableItem ActiveNavigationTab
        {
            get
            {
                return this.activeNavigationTab;
            }

            set
            {
                // Assigning the current tab again is a no-op. A switch is recorded in history only
                // when going from one tab to another. The first assignment from null, and clearing
                // the tab to null, are not recorded.
                if (this.activeNavigationTab != value)
                {
                    if (this.activeNavigationTab != null && value != null)
                    {
                        this.RecordChange(nameof(this.ActiveNavigationTab), value);
                    }

                    this.SwitchActiveTab(value);
                }
            }
        }

        /// <summary>
        /// Read through the settings view model on every access. ShowExitDialog saves it before
        /// this provider is disposed.
        /// </summary>
        public UserPreferences UserPreferences => this.MainVM.SettingsVM.GeneralSettingsVM.UserPreferences;

        /// <summary>
        /// Gets the UI setting items.
        /// </summary>
        /// <value>The setting Items.</value>
        public IList<ISettings> SettingItems => this.GetSettingInstances();

        public HomeUC HomeUC
        {
            get
            {
                if (this.homeUC == null)
                {
                    this.homeUC = new HomeUC();
                }

                return this.homeUC;
            }
        }

        public KanabHomeUC KanabHomeUC
        {
            get
            {
                if (this.kanabHomeUC == null)
                {
                    this.kanabHomeUC = new KanabHomeUC();
                }

                return this.kanabHomeUC;
            }
        }

        /// <summary>
        /// Gets the general settings UC.
        /// </summary>
        /// <value>The general settings UC.</value>
        public GeneralSettingsUC GeneralSettingsUC
        {
            get
            {
                if (this.generalSettingsUC == null)
                {
                    this.generalSettingsUC = new GeneralSettingsUC();
                }

                return this.generalSettingsUC;
            }
        }

        /// <summary>
        /// Gets the settings panel uc.
        /// </summary>
        /// <value>The settings panel uc.</value>
        public SettingsPanelUC SettingsPanelUC
        {
            get
            {
                if (this.settingsPanelUC == null)
                {
                    this.settingsPanelUC = new SettingsPanelUC();
                }

                return this.settingsPanelUC;
            }
        }

        private void SwitchActiveTab(INavigatableItem value)
        {
            // The switch runs on the application dispatcher at ContextIdle priority, whatever
            // thread assigns ActiveNavigationTab.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // The field is set before the sub-provider is told and the context bar is rebuilt,
                // so both see the new tab; its view is created before it is shown.
                value?.LoadView();
                this.activeNavigationTab = value;
                this.OnActiveTabChanged(this.activeNavigationTab);
                // Only the context bar is refreshed, since the sub-provider may offer different
                // context items per tab. The navigation and settings lists are not re-raised here.
                this.ReBuildView(ERebuildType.ContextBar);
                this.RaisePropertyChanged(nameof(this.ActiveNavigationTab));
            }, DispatcherPriority.ContextIdle);
        }

        #region Private Methods

        /// <summary>
        /// Returns a new list on each read: the general settings entry always comes first, followed
        /// by the sub-provider's entries when one is loaded. The Lazy wrappers defer creating
        /// GeneralSettingsUC until the entry's view is needed.
        /// </summary>
        private IList<ISettings> GetSettingInstances()
        {
            List<ISettings> collection = new List<ISettings>()
            {
                new SettingsItem(Resources.General, new Lazy<object>(() => { return this.GeneralSettingsUC; }), new Lazy<IViewProvider>(() => { return this.mainVM.SettingsVM.GeneralSettingsVM; })),
            };

            if (this.activeProvider != null)
            {
                collection.AddRange(this.activeProvider.SettingItems);
            }

            return collection;
        }

        private IList<INavigatableItem> GetNavigationItems()
        {
            if (this.homeTab == null)
            {
                // The home tab shows KanabHomeUC backed by KanabHomeVM. Its predicate holds only
                // while no sub-provider is loaded.
                this.homeTab = new NavigationItem(EViewType.InitialLoad, Resources.Home, new Lazy<object>(() => { return this.KanabHomeUC; }), new Lazy<IViewProvider>(() => { return this.mainVM.KanabHomeVM; }), () =>
                {
                    return this.ActiveSubProvider == null;
                });
            }

            List<INavigatableItem> collection = new List<INavigatableItem>()
            {
                this.homeTab,
            };

            // Sub-provider tabs sit between home and settings. With a product loaded and the home
            // tab hidden, the list is the sub-provider's visible tabs followed by settings.
            if (this.activeProvider != null)
            {
                collection.AddRange(this.activeProvider.NavBarItems);
            }

            if (this.settingsTab == null)
            {
                // The settings tab uses this root provider as its view provider and has no
                // visibility predicate passed here.
                this.settingsTab = new NavigationItem(EViewType.Settings, Resources.Settings, new Lazy<object>(() => { return this.SettingsPanelUC; }), new Lazy<IViewProvider>(() => { return this; }));
            }

            collection.Add(this.settingsTab);
            // Visibility is checked at read time, so the same cached home tab can appear or
            // disappear as the sub-provider changes.
            return collection.Where(x => x.IsVisible).ToList();
        }

        private IList<IContextBarItem> GetContextBarItems()
        {
            List<IContextBarItem> contextBarItems = new List<IContextBarItem>();

            // With no sub-provider, the context bar is an empty list.
            if (this.activeProvider != null)
            {
                contextBarItems.AddRange(this.activeProvider.ContextBarItems);
            }

            return contextBarItems;
        }

        private void Log_LogBroadcastEvent(string message)
        {
            // A null message stays null; any other message is stored trimmed.
            this.StatusMessage = message?.Trim();
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// The sub-provider is exited first. The disposal loop then reads NavBarItems, which
        /// rebuilds the list, so it reaches only the tabs that are visible at that moment,
        /// including the sub-provider's.
        /// </summary>
        public void ExitProvider()
        {
            this.activeProvider?.ExitProvider();

            foreach (var item in this.NavBarItems)
            {
                if (item is IDisposable disposable)
                    disposable.Dispose();
            }
        }

        public void EnterProvider()
        {
        }

        /// <summary>
        /// Each case only raises change notifications; bindings then re-read the getters, which
        /// build fresh lists. Everything covers all four lists. Values not listed do nothing.
        /// </summary>
        public void ReBuildView(ERebuildType rebuildType)
        {
            switch (rebuildType)
            {
                case ERebuildType.Everything:
                    this.RaisePropertyChanged(nameof(this.ActiveSubProvider));
                    this.RaisePropertyChanged(nameof(this.ContextBarItems));
                    this.RaisePropertyChanged(nameof(this.NavBarItems));
                    this.RaisePropertyChanged(nameof(this.SettingItems));
                    break;
                case ERebuildType.NavigationBar:
                    this.RaisePropertyChanged(nameof(this.NavBarItems));
                    break;
                case ERebuildType.ContextBar:
                    this.RaisePropertyChanged(nameof(this.ContextBarItems));
                    break;
                case ERebuildType.DisplayedContent:
                    this.RaisePropertyChanged(nameof(this.ActiveNavigationTab));
                    break;
                case ERebuildType.UserSettings:
                    this.RaisePropertyChanged(nameof(this.SettingItems));
                    break;
            }
        }

        /// <summary>
        /// Called from SwitchActiveTab after the field is written, so the sub-provider sees the new
        /// tab. The sidebar is then closed.
        /// </summary>
        public void OnActiveTabChanged(INavigatableItem navigationItemInstance)
        {
            this.ActiveSubProvider?.OnActiveTabChanged(navigationItemInstance);
            this.IsSideBarOpen = false;
        }

        /// <summary>
        /// Loads the UI provider for the given product type.
        /// </summary>
        /// <param name="productType">The product type.</param>
        /// <returns><c>true</c> once the provider has been loaded.</returns>
        /// <exception cref="System.NotSupportedException">Unknown product type supplied.</exception>
        public bool LoadProvider(EProduct productType)
        {
            // Each product case pauses history, exits the old sub-provider, installs the new one
            // and re-raises the four lists, all inside one dispatched delegate. History is resumed
            // only when MainVM reports no connection; otherwise it stays paused.
            switch (productType)
            {
                case EProduct.Unknown:
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // Pausing first keeps the tab change below, made through the
                        // ActiveNavigationTab setter, out of the history.
                        this.MainVM.HistoryManagerVM.IsPaused = true;
                        this.activeProvider?.ExitProvider();
                        this.activeProvider = null;
                        this.RaisePropertyChanged(nameof(this.ActiveSubProvider));
                        this.RaisePropertyChanged(nameof(this.ContextBarItems));
                        this.RaisePropertyChanged(nameof(this.NavBarItems));
                        this.RaisePropertyChanged(nameof(this.SettingItems));
                        if (this.activeProvider == null)
                        {
                            // With no sub-provider, the visible tabs are home and settings, so the
                            // InitialLoad tab, which is home, becomes active.
                            this.ActiveNavigationTab = this.NavBarItems.Where(x => x.ViewType == EViewType.InitialLoad).FirstOrDefault();
                        }

                        if (!this.MainVM.IsConnected)
                        {
                            this.MainVM.HistoryManagerVM.IsPaused = false;
                        }
                    }, DispatcherPriority.ContextIdle);
                    break;
                case EProduct.Kanab:
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        this.MainVM.HistoryManagerVM.IsPaused = true;
                        this.activeProvider?.ExitProvider();
                        this.activeProvider = null;
                        // The new provider receives this root so it can call back into it, for
                        // example through ReBuildView.
                        this.activeProvider = new KanabProvider(this);
                        this.RaisePropertyChanged(nameof(this.ActiveSubProvider));
                        this.RaisePropertyChanged(nameof(this.ContextBarItems));
                        this.RaisePropertyChanged(nameof(this.NavBarItems));
                        this.RaisePropertyChanged(nameof(this.SettingItems));
                        // Entered only after the lists have been re-raised for the new provider.
                        this.activeProvider?.EnterProvider();
                        if (!this.MainVM.IsConnected)
                        {
                            this.MainVM.HistoryManagerVM.IsPaused = false;
                        }
                    }, DispatcherPriority.ContextIdle);
                    break;
                case EProduct.CP2:
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        this.MainVM.HistoryManagerVM.IsPaused = true;
                        this.activeProvider?.ExitProvider();
                        this.activeProvider = null;
                        this.activeProvider = new CP2Provider(this);
                        this.RaisePropertyChanged(nameof(this.ActiveSubProvider));
                        this.RaisePropertyChanged(nameof(this.ContextBarItems));
                        this.RaisePropertyChanged(nameof(this.NavBarItems));
                        this.RaisePropertyChanged(nameof(this.SettingItems));
                        this.activeProvider?.EnterProvider();
                        if (!this.MainVM.IsConnected)
                        {
                            this.MainVM.HistoryManagerVM.IsPaused = false;
                        }
                    }, DispatcherPriority.ContextIdle);
                    break;
                // All changes nothing and still returns true.
                case EProduct.All:
                    break;
                default:
                    // Any other enum value throws. Every case that does not throw returns true.
                    throw new NotSupportedException("Unknown product type supplied");
            }

            return true;
        }

        /// <summary>
        /// Closes the work.
        /// </summary>
        /// <returns>Status if closure was successful.</returns>
        public ESaveWorkStatus CloseWork()
        {
            // Reports Successful when CloseProject returns true and Cancelled otherwise.
            if (this.MainVM.CloseProject(true, true))
            {
                return ESaveWorkStatus.Successful;
            }

            return ESaveWorkStatus.Cancelled;
        }

        /// <summary>
        /// Shows the balloon tip notification.
        /// </summary>
        /// <param name="baloonTip">The balloon tip to show.</param>
        public void ShowBalloonTipNotification(IBalloonTip baloonTip)
        {
            this.BalloonTipCollection.Add(baloonTip);
        }

        /// <summary>
        /// Clears the balloon tip notifications.
        /// </summary>
        public void RemoveBalloonTipNotification(params IBalloonTip[] baloonTip)
        {
            // Called with no arguments, nothing is removed. Each tip is removed individually.
            foreach (var item in baloonTip)
            {
                this.BalloonTipCollection.Remove(item);
            }
        }

        #endregion Public Methods

        #region IViewProvider Implementation

        public void ExitView()
        {
        }

        public void EnterView()
        {
        }

        /// <summary>
        /// The history manager is given this provider as the owner of the change. The
        /// ActiveNavigationTab setter ignores the returned value.
        /// </summary>
        public bool RecordChange(string propertyName, object value)
        {
            return this.mainVM.HistoryManagerVM.RecordViewSwitch(this, propertyName, value);
        }

        /// <summary>
        /// These three calls act directly on the main view model's history manager. LoadProvider
        /// also sets IsPaused itself.
        /// </summary>
        public void PauseHistory()
        {
            this.MainVM.HistoryManagerVM.IsPaused = true;
        }

        public void ResumeHistory()
        {
            this.MainVM.HistoryManagerVM.IsPaused = false;
        }

        public void ClearHistory()
        {
            this.MainVM.HistoryManagerVM.ClearHistory();
        }

        #endregion

        #region IDispose Implementation

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is not consulted, so all steps run on every call. ExitProvider
            // runs last, after MainVM is disposed, and rebuilds the navigation list to dispose its
            // items.
            this.MainVM.Dispose();
            this.BalloonTipCollection.Dispose();
            Logger.Log.LogBroadcastEvent -= this.Log_LogBroadcastEvent;
            this.ExitProvider();
            base.Dispose(disposing);
        }

        #endregion IDispose Implementation

    }
}
