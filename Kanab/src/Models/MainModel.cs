using BusinessModels;
using ViewModelSupport;

namespace Kanab.Models
{
    /// <summary>
    /// The Kanab provider's models: firmware files, device info and the channel view.
    /// </summary>
    public class MainModel : ViewModelBase
    {
        private ChannelViewModel channelViewModel;

        public static bool IsDeviceConnected => BusinessManager.Manager.IsConnected();

        public UpdateFirmwareModel UpdateFirmwareModel { get; } = new UpdateFirmwareModel();

        public DeviceInfoModel DeviceInfoModel { get; } = new DeviceInfoModel();

        /// <summary>
        /// Created on first use, for the project open at that time.
        /// </summary>
        public ChannelViewModel ChannelViewModel => channelViewModel ?? (channelViewModel = new ChannelViewModel());

        protected override void Dispose(bool disposing)
        {
            UpdateFirmwareModel.Dispose();
            DeviceInfoModel.Dispose();
            channelViewModel?.Dispose();
            base.Dispose(disposing);
        }
    }
}
