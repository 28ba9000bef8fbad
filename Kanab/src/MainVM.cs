/*
 * Holds the Kanab view models and the model they share, and watches for firmware that a connected
 * device should receive. The constructor subscribes to the firmware file list and the device info
 * model. Each change, and the provider's EnterProvider, runs CheckAndFlagFirmwareUpgrade, which
 * pairs hardware entries with firmware files and sorts the pairs into optional and compulsory ones
 * using the local update data. Optional upgrades become balloon tips with a Yes callback that
 * sends the firmware, while compulsory ones are announced in one modal box and then started.
 * Dispose unsubscribes, disposes the child objects and removes the tips.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Common.Collections;
using Common.Helpers;
using Common.Web;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.Properties;
using Kanab.Models;
using Kanab.ViewModels;
using WeldeNor;
using ViewModelSupport;

namespace Kanab
{
    public class MainVM : ViewModelBase, IViewProvider
    {
        #region Fields
        private MainModel mainModel;
        private AdminVM adminVM;
        private SettingsVM settingsVM;
        private ChannelViewVM channelViewVM;
        /// <summary>
        /// Every optional-upgrade tip shown, kept so Dispose can remove them from the host; the Yes
        /// callback removes its tip from the host but not from this list.
        /// </summary>
        private readonly List<IBalloonTip> notificationList = new List<IBalloonTip>();
        /// <summary>
        /// Serializes CheckAndFlagFirmwareUpgrade, which is triggered by model events and by the
        /// provider's EnterProvider.
        /// </summary>
        private volatile object updateLock = new object();
        /// <summary>
        /// These maps persist across checks and remember pairs already reported, while each check
        /// builds new maps of its own.
        /// </summary>
        private ConcurrentHybridDictionary<FirmwareFileInfo, HardwareInfo> optionalUpgradesProcessed = new ConcurrentHybridDictionary<FirmwareFileInfo, HardwareInfo>();
        private ConcurrentHybridDictionary<FirmwareFileInfo, HardwareInfo> compulsaryUpgradesProcessed = new ConcurrentHybridDictionary<FirmwareFileInfo, HardwareInfo>();
        #endregion

        #region Constructor
        public MainVM(IUIProvider uIProvider)
        {
            UIProvider = uIProvider;
            // Reading MainModel here creates the model, so it exists from construction on, and
            // Dispose reaches the same instance when unsubscribing.
            MainModel.UpdateFirmwareModel.FirmwareFilesChangedEvent += Model_FirmwareFileChanged;

            // Subscribe to the DeviceInfoModel property changes
            MainModel.DeviceInfoModel.PropertyChangedEvent += DeviceInfoModel_PropertyChangedEvent;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each child view model is created on first read, gets this MainVM and is reused after
        /// that.
        /// </summary>
        public AdminVM AdminVM
        {
            get 
            {
                if (adminVM == null)
                    adminVM = new AdminVM(this);
                return adminVM;
            }
        }

        public SettingsVM SettingsVM
        {
            get 
            {
                if (settingsVM == null)
                    settingsVM = new SettingsVM();
                return settingsVM;
            }
        }

        public ChannelViewVM ChannelViewVM
        {
            get 
            {
                if (channelViewVM == null)
                    channelViewVM = new ChannelViewVM(this);
                return channelViewVM;
            }
        }

        /// <summary>
        /// Static, so MainModel here binds to the IsDeviceConnected member of the MainModel type
        /// rather than to an instance.
        /// </summary>
        public static bool IsConnected => MainModel.IsDeviceConnected;

        public IUIProvider UIProvider { get; }

        public MainModel MainModel
        {
            get
            {
                if (mainModel == null)
                    mainModel = new MainModel();
                return mainModel;
            }
        }
        #endregion

        #region Methods
        protected override void Dispose(bool disposing)
        {
            MainModel.UpdateFirmwareModel.FirmwareFilesChangedEvent -= Model_FirmwareFileChanged;
            MainModel.DeviceInfoModel.PropertyChangedEvent -= DeviceInfoModel_PropertyChangedEvent;

            // Disposal order
            channelViewVM?.Dispose();
            adminVM?.Dispose();
            mainModel?.Dispose();

            // Removes all optional-upgrade tips in one call, after the models are disposed,
            // including tips already removed through the Yes callback.
            UIProvider.RemoveBalloonTipNotification(notificationList.ToArray());
            base.Dispose(disposing);
        }

        public void ExitView()
        {
        }

        public void EnterView()
        {
        }

        /// <summary>
        /// React to files change event by checking if firmware needs to be updated on the device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Model_FirmwareFileChanged(object sender, EventArgs e)
        {
            CheckAndFlagFirmwareUpgrade();
        }

        /// <summary>
        /// React to device info model change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceInfoModel_PropertyChangedEvent(object sender, PropertyChangedEventArgs e)
        {
            // Any device info property change, whatever its name, triggers a full check.
            CheckAndFlagFirmwareUpgrade();
        }

        /// <summary>
        /// Determine if the firmware needs to be updated inside the unit and flag it.
        /// </summary>
        internal void CheckAndFlagFirmwareUpgrade()
        {
            // Both event handlers and EnterProvider can call in; the lock keeps one check,
            // including its modal box for compulsory upgrades, from overlapping another.
            lock (updateLock)
            {
                var optionalUpgrades = new ConcurrentHybridDictionary<FirmwareFileInfo, HardwareInfo>();
                var compulsaryUpgrades = new ConcurrentHybridDictionary<FirmwareFileInfo, HardwareInfo>();
                // Get the update data
                UpdateData updateData = FileAccessHelper.GetUpdateData(Path.Combine(AdminUtils.GetDefaultSoftwarePath(), ExConstants.LOCAL_UPDATE_FILE_NAME));

                foreach (var hardware in MainModel.DeviceInfoModel.HardwareInfo)
                {
                    // Among files whose Type equals the device type as an int, this picks the one
                    // that sorts first under FirmwareVersionComparer in ascending order; it is
                    // null when none match.
                    var file = MainModel.UpdateFirmwareModel.FirmwareFiles.Where(f => f.Type == (int)hardware.DeviceType).OrderBy(x => x.Version, new Comparers.FirmwareVersionComparer()).Where(x => x.Type == (int)hardware.DeviceType).FirstOrDefault();
                    // Hardware with a null or empty firmware string is never checked.
                    if (file != null && !string.IsNullOrEmpty(hardware.Firmware) && HardwareRequiresUpdate(hardware, file))
                    {
                        // A file not listed by name in the update data is ignored, so it counts as
                        // neither optional nor compulsory.
                        WebFile webFile = updateData.Files.File.Where(x => x.FileName == file.FileName).FirstOrDefault();
                        if (webFile != null)
                        {
                            if (webFile.RequiredUpdateCheck)
                            {
                                compulsaryUpgrades.Add(file, hardware);
                            }
                            else
                            {
                                optionalUpgrades.Add(file, hardware);
                            }
                        }
                    }
                }

                // Optional tips are shown before the compulsory modal box, and both handlers skip
                // pairs reported in earlier checks.
                HandleOptionalUpgrades(optionalUpgrades);
                HandleCompulsaryUpgrades(compulsaryUpgrades);
            }
        }

        private void HandleCompulsaryUpgrades(ConcurrentHybridDictionary<FirmwareFileInfo, HardwareInfo> compulsaryUpgrades)
        {
            // One line per new compulsory pair is collected into a single message, formatted from
            // the hardware name, its current firmware and the file version.
            var notificationMessageBuilder = new System.Text.StringBuilder();
            // Holds only the pairs that are new in this check, so StartFirmwareUpgrade runs only
            // for them.
            var newUpgradedProcessed = new ConcurrentHybridDictionary<FirmwareFileInfo, HardwareInfo>();
            foreach (var kvp in compulsaryUpgrades)
            {
                // Don't notify for the same upgrades.
                if (compulsaryUpgradesProcessed.Add(kvp.Key, kvp.Value))
                {
                    newUpgradedProcessed.Add(kvp.Key, kvp.Value);
                    FirmwareFileInfo file = kvp.Key;
                    HardwareInfo hardware = kvp.Value;
                    string message = string.Format(Resources.FirmwareUpgradeNeeded, hardware.Name, hardware.Firmware, file.Version);
                    notificationMessageBuilder.AppendLine(message);
                }
            }
            // Nothing is shown or started when every pair was already processed.
            if (newUpgradedProcessed.Any())
            {
                notificationMessageBuilder.Append(Environment.NewLine);
                notificationMessageBuilder.Append(Resources.FirmwareUpgradeRequired);
                // The modal box blocks, inside the lock, until it is acknowledged; after that
                // every newly found compulsory upgrade starts without further confirmation, each
                // when the one before has ended (the device handler runs them in turn).
                C1MessageBox.Show(notificationMessageBuilder.ToString(), Resources.FirmwareUpdate, System.Windows.MessageBoxButton.OK);
                foreach (var kvp in newUpgradedProcessed)
                {
                    AdminVM.FirmwareVM.StartFirmwareUpgrade(kvp.Key);
                }
            }
        }

        private void HandleOptionalUpgrades(ConcurrentHybridDictionary<FirmwareFileInfo, HardwareInfo> optionalUpgrades)
        {
            foreach (var kvp in optionalUpgrades)
            {
                // Don't notify for the same upgrades.
                if (optionalUpgradesProcessed.Add(kvp.Key, kvp.Value))
                {
                    FirmwareFileInfo file = kvp.Key;
                    HardwareInfo hardware = kvp.Value;
                    string message = string.Format(Resources.FirmwareUpgradePossible, hardware.Name, hardware.Firmware, file.Version);
                    // GetUpdateTimeout also stamps the last notification time, so each tip in one
                    // check sees the time saved by the one before it.
                    BalloonTip notification = new BalloonTip(Resources.FirmwareUpdate, message, GetUpdateTimeout(), true);
                    // Trim('_') strips leading and trailing underscores, such as a WPF access-key
                    // marker, from the button text; the file is the payload handed back to the
                    // callback.
                    notification.AddCallback(Resources.Yes.Trim('_'), HandleFirmwareUpgradeCallback, file);
                    UIProvider.ShowBalloonTipNotification(notification);
                    notificationList.Add(notification);
                }
            }
        }

        /// <summary>
        /// Returns 30000 or 0, based on the FirmwareUpdateFrequency setting and the stored last
        /// notification time. Daily always gives 30000, Weekly gives it when the last time is more
        /// than 24 hours ago, and Monthly when it is more than 7 days ago. AlwaysAsk gives it when
        /// the last time is earlier than now plus the days in the current month, for example now
        /// plus 31 in a 31-day month. Any other value gives 0.
        /// </summary>
        private static int GetUpdateTimeout()
        {
            int retVal = 0;
            CommonUI.Enumerations.EUpdateFrequency updateSetting = Settings.Default.FirmwareUpdateFrequency;
            switch (updateSetting)
            {   //For testing purpose update freq is kept at 30 seconds
                case CommonUI.Enumerations.EUpdateFrequency.Daily:
                    retVal = 30 * 1000;
                    break;
                case CommonUI.Enumerations.EUpdateFrequency.Weekly:
                    if (DateTime.Now.AddHours(-24) > Settings.Default.LastFirmwareUpdateNotificationTime)
                    {
                        retVal = 30 * 1000;
                    }
                    break;
                case CommonUI.Enumerations.EUpdateFrequency.Monthly:
                    if (DateTime.Now.AddDays(-7) > Settings.Default.LastFirmwareUpdateNotificationTime)
                    {
                        retVal = 30 * 1000;
                    }
                    break;
                case CommonUI.Enumerations.EUpdateFrequency.AlwaysAsk:
                    if (DateTime.Now.AddDays(DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)) > Settings.Default.LastFirmwareUpdateNotificationTime)
                    {
                        retVal = 30 * 1000;
                    }
                    break;
            }
            // The time is stored and saved on every call, even when 0 is returned, so with Weekly
            // a second tip in the same check gets 0.
            Settings.Default.LastFirmwareUpdateNotificationTime = DateTime.Now;
            Settings.Default.Save();
            return retVal;
        }

        /// <summary>
        /// Returns true only for a negative CompareVersion result, with the device firmware first
        /// and the file version second.
        /// </summary>
        private static bool HardwareRequiresUpdate(HardwareInfo hardware, FirmwareFileInfo file)
        {
            return AdminUtils.CompareVersion(hardware.Firmware, file.Version) < 0;
        }

        private void HandleFirmwareUpgradeCallback(IBalloonTip balloonTip, object payLoad)
        {
            // The payload is the file given to AddCallback. The tip is removed from the host
            // before the firmware is sent, and this path uses SendFirmware while compulsory
            // upgrades use StartFirmwareUpgrade.
            FirmwareFileInfo file = payLoad as FirmwareFileInfo;
            UIProvider.RemoveBalloonTipNotification(balloonTip);
            AdminVM.FirmwareVM.SendFirmware(file);
        }
        #endregion
    }
}
