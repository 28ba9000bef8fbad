using Common.Enumerations;
using WeldeNor;
using System;
using System.ComponentModel;

namespace CommonUI.Models
{
    /// <summary>
    /// Models a read-only view of a channel using a generic interface.
    /// </summary>
    public class UsbReceiveExpModel : ChannelModel
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public UsbReceiveExpModel()
        {
        }

        /// <summary>
        /// Detaches the level handler from the selected channel, then calls Deactivate, and only
        /// then lets the base class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CUsbReceiveExp rx = (CUsbReceiveExp)this.SelectedChannel;

            if (rx != null)
            {
                rx.LevelInMeter.PropertyChanged -= this.LevelInMeter_PropertyChanged;
            }
            this.Deactivate();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Only changes to the meter's Level are passed on, renamed to LevelInMeterLevel, the
        /// property the view binds to; other meter properties are ignored.
        /// </summary>
        private void LevelInMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("LevelInMeterLevel");
            }
        }

        /// <summary>
        /// Notifies derived classes that the <see cref="ChannelModel.SelectedChannel"/> is being
        /// changed so that derived classes can manage events etc.
        /// </summary>
        /// <remarks>
        /// This function is the replacement for the code in PropertyChanged so that the property changed events are
        /// generated in a specific order (specifically, this one comes before RaisePropertyChanged("SelectedChannel").
        /// </remarks>
        /// <param name="oldChannel">The current <see cref="ChannelModel.SelectedChannel"/></param>
        /// <param name="newChannel">The new <see cref="ChannelModel.SelectedChannel"/></param>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // The cast lets null through, but a channel of any other type throws
            // InvalidCastException.
            CUsbReceiveExp rxOld = (CUsbReceiveExp)oldChannel;

            // The old meter is released and switched off only when the selection moves to a
            // different channel.
            if (((rxOld != null) && !rxOld.Equals(newChannel)))
            {
                rxOld.LevelInMeter.PropertyChanged -= this.LevelInMeter_PropertyChanged;
                // Meter commands go to the hardware only while meters are available and the model
                // is active.
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(false, rxOld);
                }
            }
            CUsbReceiveExp rxNew = (CUsbReceiveExp)newChannel;
            if (rxNew != null)
            {
                rxNew.LevelInMeter.PropertyChanged += this.LevelInMeter_PropertyChanged;
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(true, rxNew);
                }
            }
            // The base runs last, so the new channel's meter is already hooked up and switched on
            // when the base raises its notifications.
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Enables or disables the meters grouped with this channel.
        /// </summary>
        /// <param name="enable">True to enable the meters, false to disable them.</param>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null) throw new ArgumentNullException("channel");

            // The command carries one meter, the channel's input level.
            CMeter[] meter = new CMeter[]
            {
                new CMeter(((CUsbReceiveExp)channel).LevelInMeter)
            };

            CMeterCmd cmd = new CMeterCmd
            {
                Enable = enable ? (byte)1 : (byte)0,
                Meter = meter
            };

            this.CommandConsumer.SendCommand(cmd);
        }

        /// <summary>
        /// This reads the selected channel directly, so with no channel selected it throws
        /// NullReferenceException.
        /// </summary>
        public decimal LevelInMeterLevel
        {
            get { return ((CUsbReceiveExp)SelectedChannel).LevelInMeter.Level; }
        }
        public CUSBExpanderDeviceProps DeviceProps
        {
            get
            {
                // Returns null when the parent lookup fails or the parent is not a USB expander,
                // so callers must handle null.
                if (KernelMgr.GetParent(SelectedChannel.LocationID, out object obj) != EErrorCode.Success ||
                    !(obj is CUSBExpanderDeviceProps))
                {
                    return null;
                }
                return obj as CUSBExpanderDeviceProps;
            }
        }
    }
}
