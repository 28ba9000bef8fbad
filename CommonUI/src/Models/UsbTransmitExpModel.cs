/*
 * Binds the output level meter of a CUsbTransmitExp channel and looks up the channel's parent
 * expander device. Changing the selected channel moves the meter's PropertyChanged subscription
 * from the old channel to the new one. Only while AreMetersAvailable and IsActive both hold does
 * it also send a CMeterCmd disabling the old meter and then one enabling the new one. Level
 * changes on the meter surface as LevelOutMeterLevel notifications.
 */
using WeldeNor;
using System;
using System.ComponentModel;
using Common.Enumerations;

namespace CommonUI.Models
{
    /// <summary>
    /// Models a read-only view of a channel using a generic interface.
    /// </summary>
    public class UsbTransmitExpModel : ChannelModel
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public UsbTransmitExpModel()
        {
        }
        /// <summary>
        /// Unhooks the level handler from the selected channel and calls Deactivate before the base
        /// disposal, so the channel's meter stops raising notifications into this model.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CUsbTransmitExp tx = (CUsbTransmitExp)this.SelectedChannel;

            if (tx != null)
            {
                tx.LevelOutMeter.PropertyChanged -= this.LevelOutMeter_PropertyChanged;
            }
            this.Deactivate();

            base.Dispose(disposing);
        }

        private void LevelOutMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("LevelOutMeterLevel");
            }
        }

        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            CUsbTransmitExp txOld = (CUsbTransmitExp)oldChannel;

            // Skipped when there was no previous channel or the same channel is selected again.
            if (((txOld != null) && !txOld.Equals(newChannel)))
            {
                txOld.LevelOutMeter.PropertyChanged -= this.LevelOutMeter_PropertyChanged;
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(false, txOld);
                }
            }
            CUsbTransmitExp txNew = (CUsbTransmitExp)newChannel;
            if (txNew != null)
            {
                txNew.LevelOutMeter.PropertyChanged += this.LevelOutMeter_PropertyChanged;
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(true, txNew);
                }
            }
            // Runs last, so the meter handoff is complete before the base class handles the
            // change.
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Enables or disables the meters grouped with this channel.
        /// </summary>
        /// <param name="enable">True to enable the meters, false to disable them.</param>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null) throw new ArgumentNullException("channel");
            CMeter[] meter = new CMeter[]
            {
                new CMeter(((CUsbTransmitExp)channel).LevelOutMeter)
            };

            CMeterCmd cmd = new CMeterCmd
            {
                Enable = enable ? (byte)1 : (byte)0,
                Meter = meter
            };

            this.CommandConsumer.SendCommand(cmd);
        }

        /// <summary>
        /// Requires SelectedChannel to be a non-null CUsbTransmitExp; the direct cast throws
        /// InvalidCastException for any other channel type.
        /// </summary>
        public decimal LevelOutMeterLevel
        {
            get { return ((CUsbTransmitExp)SelectedChannel).LevelOutMeter.Level; }
        }

        public CUSBExpanderDeviceProps DeviceProps
        {
            get
            {
                // Returns null when the parent lookup reports anything but Success, or when the
                // parent is some other kind of device.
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
