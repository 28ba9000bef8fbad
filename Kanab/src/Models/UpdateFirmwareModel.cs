using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using BusinessModels;
using Common.Enumerations;
using Common.Helpers;
using Common.Web;
using WeldeNor;
using ViewModelSupport;

namespace Kanab.Models
{
    /// <summary>
    /// The Kanab firmware files on disk: the firmware entries of the local update list
    /// (updateinfo.xml, written from the web update's list) whose files have been downloaded.
    /// </summary>
    public class UpdateFirmwareModel : ViewModelBase
    {
        /// <summary>
        /// File name prefix of each Kanab part's firmware, and the part's data type.
        /// </summary>
        private static readonly Dictionary<string, Constants.EDataType> FirmwarePrefixes = new Dictionary<string, Constants.EDataType>
        {
            { ExConstants.VersaUSB_FirmwareFilename, Constants.EDataType.KUSBExpanderDeviceProps },
            { ExConstants.Bluetooth_FirmwareFilename, Constants.EDataType.KBluetoothDeviceProps },
            { ExConstants.CTBeamformer_FirmwareFilename, Constants.EDataType.CTKBeamFormingMicrophone },
        };

        public UpdateFirmwareModel()
        {
            BusinessManager.Manager.UpdateManager.ProgressChangedEvent += UpdateManager_ProgressChangedEvent;
            RefreshFirmwareFiles();
        }

        public event EventHandler FirmwareFilesChangedEvent;

        public IEnumerable<FirmwareFileInfo> FirmwareFiles { get; private set; } = new List<FirmwareFileInfo>();

        /// <summary>
        /// Reads the firmware files again from the local update list.
        /// </summary>
        public void RefreshFirmwareFiles()
        {
            UpdateData updateData = FileAccessHelper.GetUpdateData(Path.Combine(AdminUtils.GetDefaultSoftwarePath(), ExConstants.LOCAL_UPDATE_FILE_NAME));
            var files = new List<FirmwareFileInfo>();
            foreach (WebFile webFile in updateData.Files?.File ?? new List<WebFile>())
            {
                string filePath = Path.Combine(AdminUtils.GetLocalDirectoryName(webFile.FileType, webFile.ProductFamily, webFile.FileName), webFile.FileName);
                // A name is the part's prefix, the version and the extension, e.g. "bt-v1.2.3.bin".
                string prefix = FirmwarePrefixes.Keys.FirstOrDefault(p => webFile.FileName.StartsWith(p, StringComparison.OrdinalIgnoreCase));
                if (webFile.FileType == ExConstants.WEBSITETYPEFIRMWARE && prefix != null && File.Exists(filePath))
                {
                    string version = Path.GetFileNameWithoutExtension(webFile.FileName).Substring(prefix.Length);
                    files.Add(new FirmwareFileInfo((int)FirmwarePrefixes[prefix], version, webFile.FileName, filePath));
                }
            }

            FirmwareFiles = files;
            RaisePropertyChanged(nameof(FirmwareFiles));
            FirmwareFilesChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateManager_ProgressChangedEvent(object sender, EventArgs e)
        {
            // Downloads end on a worker thread; the check that follows may show a message box.
            if (BusinessManager.Manager.UpdateManager.UpdateStatus == EWebUpdateStatus.Completed)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(RefreshFirmwareFiles));
            }
        }

        protected override void Dispose(bool disposing)
        {
            BusinessManager.Manager.UpdateManager.ProgressChangedEvent -= UpdateManager_ProgressChangedEvent;
            base.Dispose(disposing);
        }
    }
}
