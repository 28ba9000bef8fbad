using System.Windows.Input;
using BusinessModels;
using Common;
using Common.Enumerations;
using CommonUI.Helpers;
using CommonUI.Properties;
using Kanab.Models;
using WeldeNor;
using ViewModelSupport;

namespace Kanab.ViewModels
{
    /// <summary>
    /// The firmware part of the admin tab: the firmware files on disk, and sending one to the
    /// connected Kanab.
    /// </summary>
    public class UpdateFirmwareVM : ViewModelBase
    {
        private readonly MainVM mainVM;
        private ICommand sendFirmwareCommand;
        private string status = string.Empty;

        public UpdateFirmwareVM(MainVM mainVM)
        {
            this.mainVM = mainVM;
            BusinessManager.Manager.FirmwareFinishedUpdate += BusinessManager_FirmwareFinishedUpdate;
        }

        public UpdateFirmwareModel Model => mainVM.MainModel.UpdateFirmwareModel;

        public FirmwareFileInfo SelectedFile { get; set; }

        /// <summary>
        /// How the last firmware update went.
        /// </summary>
        public string Status
        {
            get => status;
            private set
            {
                status = value;
                RaisePropertyChanged(nameof(Status));
            }
        }

        public ICommand SendFirmwareCommand => sendFirmwareCommand ?? (sendFirmwareCommand = new RelayCommand(
            param => SendFirmware(SelectedFile),
            param => SelectedFile != null && MainVM.IsConnected));

        /// <summary>
        /// Sends the firmware the user chose (in this view or from a notification).
        /// </summary>
        public void SendFirmware(FirmwareFileInfo file)
        {
            SelectedFile = file;
            RaisePropertyChanged(nameof(SelectedFile));
            StartFirmwareUpgrade(file);
        }

        /// <summary>
        /// Starts the update of the part the file is for; the device handler reports the progress
        /// and the end.
        /// </summary>
        public void StartFirmwareUpgrade(FirmwareFileInfo file)
        {
            Status = Resources.FirmwareUpdateStartEllipsis;
            BusinessManager.Manager.SendCommand(new CFirmwareUpdateCmd
            {
                Type = (uint)file.Type,
                BinaryFilename = file.FilePath,
                Upgrade = true
            });
        }

        private void BusinessManager_FirmwareFinishedUpdate(object sender, FirmwareUpdateEventArgs e)
        {
            Status = e.EErrorCode == EErrorCode.Success ? Resources.FirmwareInstallSuccess
                : e.EErrorCode == EErrorCode.FirmwareCancelled ? Resources.FirmwareInstallCancelled
                : Resources.FirmwareInstallFailed;
        }

        protected override void Dispose(bool disposing)
        {
            BusinessManager.Manager.FirmwareFinishedUpdate -= BusinessManager_FirmwareFinishedUpdate;
            base.Dispose(disposing);
        }
    }
}
