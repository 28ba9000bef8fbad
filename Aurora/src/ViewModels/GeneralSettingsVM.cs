/*
 * Backs the general settings view. The constructor reloads the user settings, applies the stored
 * theme, picks and applies the UI culture and log level, and starts watching the software folder
 * for installer changes. Most properties read and write CommonUI settings directly and save at
 * once, but a language change only takes effect after the application restarts with /RESTART.
 * RefreshSoftwareUpdate compares the installed version from the registry with the highest version
 * parsed from installer file names; it runs at startup and on every watcher event, marshalled to
 * the UI thread.
 */
using C1Logger;
using CommonUI.Enumerations;
using CommonUI.Themes;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using ViewModelSupport;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using Common.Enumerations;
using Common;
using Common.Attributes;
using System.Linq;
using CommonUI.Helpers;
using System.Windows.Threading;
using Common.Helpers;
using Aurora.Helpers;
using CommonUI.Interfaces;
using ExConstants = WeldeNor.ExConstants;
using Microsoft.Win32;

namespace Aurora.ViewModels
{
    public class GeneralSettingsVM : ViewModelBase, IViewProvider
    {
        MainVM mainVM;
        public IEnumerable<LogLevelHelper> LogLevels { get; set; } = new List<LogLevelHelper>();
        private List<CultureHelper> cultureHelpers;
        private CultureHelper activeCulture;
        /// <summary>
        /// Name of the registry value under RegistryKey that holds the first-run flag as a DWORD.
        /// </summary>
        private const string FIRSTRUN = "FirstRun";
        /// <summary>
        /// Per-user registry path built from the assembly's company and product attributes, opened
        /// under HKEY_CURRENT_USER.
        /// </summary>
        private readonly string RegistryKey = $@"Software\{ApplicationAttributes.CompanyName}\{ApplicationAttributes.ProductName}";
        private Helpers.UserPreferences userPreferences;
        public string SoftwareUpdateMessage { get; private set; } = CommonUI.Properties.Resources.SoftwareVersionUpToDate;
        private FileSystemWatcher watcher;
        public GeneralSettingsVM(MainVM mainVM)
        {
            {
                this.mainVM = mainVM;
                try
                {
                    // Reload drops in-memory values and rereads the user config, which is where a
                    // corrupt file surfaces as ConfigurationErrorsException.
                    CommonUI.Properties.Settings.Default.Reload();
                    var loadedTheme = CommonUI.Properties.Settings.Default.ActiveTheme;
                    // On the first run, Upgrade copies user settings from an earlier installed
                    // version's config into the current one; the flag is then cleared in the
                    // registry so this happens once per user.
                    if (IsFirstRun)
                    {
                        CommonUI.Properties.Settings.Default.Upgrade();
                        CommonUI.Properties.Settings.Default.Save();
                        IsFirstRun = false;
                    }

                    // Goes through the ActiveTheme setter, which saves and applies the theme to
                    // the running application.
                    ActiveTheme = CommonUI.Properties.Settings.Default.ActiveTheme;
                }
                catch (ConfigurationErrorsException e)
                {
                    // The inner exception is taken as the one naming the unreadable user config
                    // file. The file is deleted so the restarted process starts from default
                    // settings, and this process is killed so the constructor goes no further.
                    var config = (ConfigurationErrorsException)e.InnerException;
                    MessageBox.Show(string.Format(CommonUI.Properties.Resources.Message_CorruptUserConfig_Format,
                        Constants.ConsoleAILite), Constants.ConsoleAILite, MessageBoxButton.OK, MessageBoxImage.Stop);

                    File.Delete(config.Filename);

                    //restart
                    Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location) + ".exe", "/RESTART");
                    Process.GetCurrentProcess().Kill();
                }

                // Overwritten on every construction with the fixed folder under My Documents,
                // whatever was stored before; a failure to create the folder is only logged at
                // Debug level and startup continues.
                CommonUI.Properties.Settings.Default.LastProjectPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), WeldeNor.ExConstants.ALL_PROJECT_PATH);
                try
                {
                    if (!Directory.Exists(CommonUI.Properties.Settings.Default.LastProjectPath))
                    {
                        Directory.CreateDirectory(CommonUI.Properties.Settings.Default.LastProjectPath);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.LogIt(ELogLevels.Debug, ex.ToString());
                }

                // The language is stored as the enum's description text. INVALID triggers a first
                // choice, which is saved so that later starts skip this step. The system culture
                // wins only on an exact CultureInfo match: fr-FR selects fr, but fr-CA matches no
                // list entry and falls back to enUS.
                var activeLanguage = (ELanguage)EnumDescription.ValueOf(typeof(ELanguage), CommonUI.Properties.Settings.Default.ActiveLanguage);
                if (activeLanguage == ELanguage.INVALID)
                {
                    //default to system language
                    if (CultureList.Any(c => c.CultureInfo.Equals(CultureInfo.CurrentCulture)))
                    {
                        var cultureHelper = CultureList.Where(c => c.CultureInfo.Equals(CultureInfo.CurrentCulture)).First();
                        CommonUI.Properties.Settings.Default.ActiveLanguage = EnumDescription.GetDescription(cultureHelper.ELanguage);
                        CommonUI.Properties.Settings.Default.Save();
                        activeLanguage = cultureHelper.ELanguage;
                    }
                    //default to US english
                    else
                    {
                        var cultureHelper = CultureList.Where(c => c.ELanguage == ELanguage.enUS).First();
                        CommonUI.Properties.Settings.Default.ActiveLanguage = EnumDescription.GetDescription(cultureHelper.ELanguage);
                        CommonUI.Properties.Settings.Default.Save();
                        activeLanguage = cultureHelper.ELanguage;
                    }
                }
                // Both thread cultures are set on the UI thread, so formatting and resource
                // lookups there use the chosen language from here on.
                activeCulture = CultureList.Where(x => x.ELanguage == activeLanguage).First();
                Application.Current.Dispatcher.Thread.CurrentCulture = activeCulture.CultureInfo;
                Application.Current.Dispatcher.Thread.CurrentUICulture = activeCulture.CultureInfo;

                LogLevels = new List<LogLevelHelper>
                {
                    new LogLevelHelper(ELogLevels.Exception),
                    new LogLevelHelper(ELogLevels.Debug),
                    new LogLevelHelper(ELogLevels.Error),
                    new LogLevelHelper(ELogLevels.Info),
                };

                // OrderBy is lazy, so LogLevels re-sorts on each enumeration, but it always yields
                // the same four helper instances from the list above.
                LogLevels = LogLevels.OrderBy(level => level.LogLevel);

                var logLevel = CommonUI.Properties.Settings.Default.ActiveLogLevel;

                // Assigning through the setter applies the stored level to the logger and saves it
                // again; First throws if the stored level is not one of the four listed.
                CurrentLogLevel = LogLevels.Where(x => x.LogLevel == logLevel).First();

            }
            // Sets the update message and flag at startup; the watcher below keeps them current as
            // files change.
            RefreshSoftwareUpdate();

            watcher = new FileSystemWatcher();
            // Watches only the top level of the software folder; creating, changing, deleting or
            // renaming an .exe there triggers a refresh.
            watcher.Path = AdminUtils.GetDefaultSoftwarePath();
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.LastAccess | NotifyFilters.DirectoryName;
            watcher.IncludeSubdirectories = false;

            // Only watch executable files.
            watcher.Filter = "*.exe";
            // Add event handlers.
            watcher.Changed += Watcher_Changed;
            watcher.Created += Watcher_Changed;
            watcher.Deleted += Watcher_Changed;
            watcher.Renamed += Watcher_Changed;

            // Begin watching.
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Detaches the four handlers and disposes the watcher so it stops raising events, then
        /// lets the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            watcher.Changed -= Watcher_Changed;
            watcher.Created -= Watcher_Changed;
            watcher.Deleted -= Watcher_Changed;
            watcher.Renamed -= Watcher_Changed;
            watcher.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// FileSystemWatcher raises events on a thread-pool thread; Invoke runs the refresh
        /// synchronously on the UI dispatcher so the change notifications come from that thread.
        /// </summary>
        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(new Action(() => { RefreshSoftwareUpdate(); }), DispatcherPriority.Normal, null);
        }

        public UserPreferences UserPreferences
        {
            get
            {
                if (userPreferences == null)
                {
                    userPreferences = new UserPreferences();
                }
                return userPreferences;
            }
        }

        public ETheme ActiveTheme
        {
            // Has no backing field and goes straight to the setting; the setter saves first, then
            // loads the theme resource from the relative URI for the new value.
            get => CommonUI.Properties.Settings.Default.ActiveTheme;
            set
            {
                CommonUI.Properties.Settings.Default.ActiveTheme = value;
                CommonUI.Properties.Settings.Default.Save();
                ThemeSelector.ApplyTheme(new Uri(ThemeSelector.ThemeEnumToURIString(ActiveTheme),
                    UriKind.Relative));
            }
        }

        /// <summary>
        /// Exposes the theme as its description text; setting a description converts it back to the
        /// enum and goes through ActiveTheme.
        /// </summary>
        public string SelectedTheme
        {
            get => EnumDescription.GetDescription(ActiveTheme);
            set => ActiveTheme = CommonMethods.GetValueFromDescription<ETheme>(value);
        }

        public List<string> ThemeList => CommonMethods.GetEnumDescriptions(typeof(ETheme));

        public CultureHelper ActiveCulture
        {
            get => activeCulture;
            // value != activeCulture compares references. activeCulture is never reassigned here:
            // a confirmed change saves the language and restarts, and a declined one returns
            // early. The notification is raised either way, so a bound selector snaps back to the
            // current culture.
            set
            {
                if (value != activeCulture)
                {
                    HandleCultureChange(value);
                }
                RaisePropertyChanged(nameof(ActiveCulture));
            }
        }
        /// <summary>
        /// Built once: one helper per ELanguage value except INVALID, in the order Enum.GetValues
        /// returns them (by numeric value). The constructor's First calls rely on enUS being in
        /// this list.
        /// </summary>
        public List<CultureHelper> CultureList
        {
            get
            {
                if (cultureHelpers == null)
                {
                    cultureHelpers = new List<CultureHelper>();
                    foreach (ELanguage language in Enum.GetValues(typeof(ELanguage)))
                    {
                        if (language == ELanguage.INVALID)
                        {
                            continue;
                        }
                        cultureHelpers.Add(new CultureHelper(language));
                    }
                }

                return cultureHelpers;
            }
        }

        public LogLevelHelper CurrentLogLevel
        {
            // Reads the logger's live level rather than a field; First throws if the logger holds
            // a level not in LogLevels.
            get => LogLevels.Where(x => x.LogLevel == Logger.Log.LogLevel).First();
            set
            {
                HandleLogLevelChange(value);
                RaisePropertyChanged(nameof(CurrentLogLevel));
            }
        }

        #region First Run
        /// <summary>
        /// Reads the FirstRun value under HKEY_CURRENT_USER and creates the key if it is missing. A
        /// missing value counts as true; a stored DWORD of 0 converts to false and any other number
        /// to true.
        /// </summary>
        public bool IsFirstRun
        {
            get
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKey);
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(RegistryKey);
                }
                var value = key.GetValue(FIRSTRUN);
                key.Close();
                if (value == null)
                {
                    value = true;
                }
                return Convert.ToBoolean(value);
            }
            // The key is reopened with write access because OpenSubKey without it returns a
            // read-only key; the flag is stored as DWORD 1 or 0.
            set
            {
                if (Registry.CurrentUser.OpenSubKey(RegistryKey) == null)
                {
                    Registry.CurrentUser.CreateSubKey(RegistryKey);
                }
                RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKey, true);
                key.SetValue(FIRSTRUN, Convert.ToUInt32(value), RegistryValueKind.DWord);
                key.Close();
            }
        }
        #endregion

        public IEnumerable<EUpdateFrequency> FirmwareUpdateFrequencyOptions => Enum.GetValues(typeof(EUpdateFrequency)).Cast<EUpdateFrequency>();
        public EUpdateFrequency FirmwareUpdateFrequency
        {
            get => CommonUI.Properties.Settings.Default.FirmwareUpdateFrequency;
            set
            {
                CommonUI.Properties.Settings.Default.FirmwareUpdateFrequency = value;
                CommonUI.Properties.Settings.Default.Save();
            }
        }

        public bool IsNewSoftwareAvailable { get; private set; }

        /// <summary>
        /// Installer path and its parsed version from the software folder, or null when none was
        /// found; replaced on every refresh.
        /// </summary>
        protected Tuple<string, Version> MostCurrentSoftware { get; private set; }

        private void RefreshSoftwareUpdate()
        {
            MostCurrentSoftware = GetMostCurrentSoftwareUpdate();
            // Reset before the checks, so a missing installer or an unreadable installed version
            // leaves it false.
            IsNewSoftwareAvailable = false;
            if (MostCurrentSoftware == null)
            {
                SoftwareUpdateMessage = CommonUI.Properties.Resources.NoUpdatesAvailable;
            }
            else
            {
                try
                {
                    // The installed version comes from the installer's registry entry. For
                    // example, installed 2.1 against file 2.3 gives CompareTo < 0 and the
                    // available message. Version treats unset parts as lower, so 2.3 counts as
                    // older than 2.3.0.
                    Version ver = new Version(CommonUI.Helpers.InstallerRegKeys.Version());
                    if (ver.CompareTo(MostCurrentSoftware.Item2) < 0)
                    {
                        SoftwareUpdateMessage = string.Format(CommonUI.Properties.Resources.SoftwareVersionAvailable, MostCurrentSoftware.Item2.ToString());
                        IsNewSoftwareAvailable = true;
                    }
                    else
                    {
                        //Software is up to date!
                        SoftwareUpdateMessage = CommonUI.Properties.Resources.SoftwareVersionUpToDate; 
                    }
                }
                catch (Exception e)
                {
                    // An unparsable installed version is only logged; the message keeps whatever
                    // text it had before this refresh.
                    Logger.Log.LogIt(ELogLevels.Exception, $"Invalid application version: {e.Message}");
                }
            }
            // Both notifications are raised whichever branch ran; MostCurrentSoftware raises none.
            RaisePropertyChanged(nameof(SoftwareUpdateMessage));
            RaisePropertyChanged(nameof(IsNewSoftwareAvailable));
        }

        /// <summary>
        /// Creates the software folder if it is absent. A file counts only if its extension matches
        /// INSTALLERSETUPEXT, ignoring case, and its name has the first "_V" or "_v" after at least
        /// one character. The text after that marker is parsed, e.g. Setup_V1.4.2 gives 1.4.2, and
        /// a name whose tail is not a valid version is logged and skipped. The highest version
        /// wins, and FirstOrDefault gives null when there are no candidates.
        /// </summary>
        private Tuple<string, Version> GetMostCurrentSoftwareUpdate()
        {
            var directory = AdminUtils.GetDefaultSoftwarePath();
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            var files = Directory.EnumerateFiles(directory);
            List <Tuple<string, Version>> versions = new List<Tuple<string, Version>>();
            foreach(var file in files)
            {
                if (Path.GetExtension(file).Equals(WeldeNor.ExConstants.INSTALLERSETUPEXT, StringComparison.InvariantCultureIgnoreCase))
                {
                    var filename = Path.GetFileNameWithoutExtension(file);
                    var versionStartIndex = filename.IndexOf("_V", StringComparison.InvariantCultureIgnoreCase);
                    if (versionStartIndex > 0)
                    {
                        var versionString = filename.Substring(versionStartIndex + 2);
                        try
                        {
                            Version currentVersion = new Version(versionString);
                            versions.Add(new Tuple<string, Version>(file, currentVersion));
                        }
                        catch (Exception e)
                        {
                            Logger.Log.LogIt(ELogLevels.Exception, $"Invalid setup file version: {e.Message}");
                        }
                    }
                }
            }

            return versions.OrderByDescending(x => x.Item2).FirstOrDefault();
        }

        /// <summary>
        /// Closes the main window first, then starts the executable beside the running assembly
        /// with /RESTART; the new process reads the saved settings, such as the language, as it
        /// starts.
        /// </summary>
        private void RestartApplication()
        {
            Application.Current.MainWindow.Close();
            Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" 
                    + Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location) + ".exe", 
                "/RESTART");
        }

        /// <summary>
        /// Three gates, each of which aborts without saving: the user must confirm, mainVM must
        /// report a successful disconnect, and closing open work must not be cancelled. Only then
        /// is the language saved as its description text and the application restarted.
        /// </summary>
        private void HandleCultureChange(CultureHelper value)
        {
            if (MessageBoxResult.Yes != C1MessageBox.Show(CommonUI.Properties.Resources.LanguageChangeMsg,
                CommonUI.Properties.Resources.LanguageChangeTitle, MessageBoxButton.YesNo, MessageBoxImage.Warning))
                return;
            if (!mainVM.DisconnectFromDevice())
                return;

            if (ESaveWorkStatus.Cancelled == mainVM.UIProvider.CloseWork())
                return;

            CommonUI.Properties.Settings.Default.ActiveLanguage = EnumDescription.GetDescription(value.ELanguage);
            CommonUI.Properties.Settings.Default.Save();
            RestartApplication();
        }

        private void HandleLogLevelChange(LogLevelHelper value)
        {
            // The logger level is set before the message is written, and the setting is saved so
            // later starts restore it through the constructor.
            Logger.Log.LogLevel = value.LogLevel;
            Logger.Log.LogIt(Logger.Log.LogLevel, $"Loglevel changed to {Logger.Log.LogLevel}");
            CommonUI.Properties.Settings.Default.ActiveLogLevel = value.LogLevel;
            CommonUI.Properties.Settings.Default.Save();
        }

        #region DeleteAllLogFilesCommand

        private ICommand _DeleteAllLogFilesCommand;
        public ICommand DeleteAllLogFilesCommand
        {
            get
            {
                if (null == _DeleteAllLogFilesCommand)
                {
                    _DeleteAllLogFilesCommand = new RelayCommand(
                        param => ExecuteDeleteAllLogFilesCommand(param),
                        param => true
                    );
                }
                return _DeleteAllLogFilesCommand;
            }
        }

        private void ExecuteDeleteAllLogFilesCommand(object e)
        {
            if (MessageBoxResult.Yes == C1MessageBox.Show(CommonUI.Properties.Resources.DeleteAllLogFiles, CommonUI.Properties.Resources.Confirm, MessageBoxButton.YesNo, MessageBoxImage.Question))
            {
                var path = AdminUtils.GetDefaultLogDirectoryPath();
                DirectoryInfo di = new DirectoryInfo(path);
                // GetFiles with a three-letter extension pattern also matches longer extensions
                // such as .txtx, so the Where keeps only names ending in exactly lowercase .txt.
                // Attributes are reset so read-only files can be deleted, and a file that fails is
                // skipped so the rest are still tried.
                foreach (var file in di.GetFiles("*.txt").Where(p => p.Extension == ".txt").ToArray())
                {
                    try
                    {
                        file.Attributes = FileAttributes.Normal;
                        File.Delete(file.FullName);
                    }
                    catch
                    {
                    }
                }
            }
        }

        #endregion

        #region UpdateSoftwareCommand

        private ICommand _UpdateSoftwareCommand;
        public ICommand UpdateSoftwareCommand
        {
            get
            {
                if (null == _UpdateSoftwareCommand)
                {
                    _UpdateSoftwareCommand = new RelayCommand(
                        param => ExecuteUpdateSoftwareCommand(param),
                        param => true
                    );
                }
                return _UpdateSoftwareCommand;
            }
        }

        private void ExecuteUpdateSoftwareCommand(object e)
        {
            // Nothing happens when no installer was found. After confirmation the rest is queued
            // with BeginInvoke, so it runs after the current dispatcher work.
            if (MostCurrentSoftware != null && C1MessageBox.Show(string.Format(CommonUI.Properties.Resources.UpdateSoftwareVersion, MostCurrentSoftware.Item2.ToString()),
                CommonUI.Properties.Resources.Confirm, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // When mainVM reports a connection, CloseWork is not called; otherwise a
                    // cancelled close stops the install.
                    if (mainVM.IsConnected || mainVM.UIProvider.CloseWork() != ESaveWorkStatus.Cancelled)
                    {
                        StartSoftwareInstallation();
                    }
                }));
            }
        }

        /// <summary>
        /// Launches the newest installer through the shell; a start failure is swallowed, and the
        /// finally block closes the main window either way.
        /// </summary>
        private void StartSoftwareInstallation()
        {
            try
            {
                var pinfo = new ProcessStartInfo
                {
                    Arguments = string.Empty,
                    FileName = MostCurrentSoftware.Item1,
                    WindowStyle = ProcessWindowStyle.Normal,
                    CreateNoWindow = true,
                    // As in MainVM: the default is false on .NET Core, and then an installer that
                    // asks for administrator rights fails to start.
                    UseShellExecute = true,
                };
                Process.Start(pinfo);
            }
            catch
            {
            }
            finally
            {
                Application.Current.MainWindow?.Close();
            }
        }

        #endregion

        #region History Event handling
        public event EventHandler HistoryRecordingToggledEvent;
        /// <summary>
        /// Acts only when the value differs: it updates the setting, raises
        /// HistoryRecordingToggledEvent, and then notifies bindings, in that order.
        /// </summary>
        public bool EnableHistory
        {
            get => CommonUI.Properties.Settings.Default.EnableHistory;
            set
            {
                if (CommonUI.Properties.Settings.Default.EnableHistory != value)
                {
                    CommonUI.Properties.Settings.Default.EnableHistory = value;
                    HistoryRecordingToggledEvent?.Invoke(this, new EventArgs());
                    RaisePropertyChanged(nameof(EnableHistory));
                }
            }
        }

        #endregion

        #region IViewProvider
        public void ExitView()
        {
        }

        public void EnterView()
        {
        }
        #endregion
    }
}
