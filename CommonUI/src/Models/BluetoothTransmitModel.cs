/*
 * Channel model for a Bluetooth transmit channel that follows a single post-gain meter.
 * SelectedChannelChanged moves the meter subscription and enables or disables metering on the
 * device, EnableMeters sends the command, and PostGainMeterLevel is re-raised whenever the meter
 * level changes.
 */
using Common;
using WeldeNor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonUI.Models
{
    // Implements BluetoothTransmit channel model for WPF controls.
    public class BluetoothTransmitModel : ChannelModel
    {
        // Constructor
        public BluetoothTransmitModel() 
        {

        }

        /// <summary>
        /// Unhooks the meter handler of the current channel before calling Deactivate and the base
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (SelectedChannel != null)
                (SelectedChannel as CBluetoothTransmit).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
            Deactivate();

            base.Dispose(disposing);
        }

        void PostGainMeter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CMeter.Level))
            {
                RaisePropertyChanged(nameof(PostGainMeterLevel));
            }
        }

        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // The old channel is released only when it differs from the new one, and its meter is
            // disabled only if it was enabled under the same conditions.
            if (oldChannel != null && !(oldChannel.Equals(newChannel)))
            {
                (oldChannel as CBluetoothTransmit).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(false, oldChannel);
                }
            }

            if (newChannel != null)
            {
                (newChannel as CBluetoothTransmit).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;
                // Metering is switched on only when meters are available and the model is active.
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(true, newChannel);
                }
            }

            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Sends one CMeterCmd with Enable 1 or 0, listing a new CMeter built from the channel's
        /// post-gain meter; a null channel throws before anything is sent.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
                throw new ArgumentNullException(nameof(channel));

            CMeterCmd Cmd = new CMeterCmd
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = new List<CMeter> { new CMeter((channel as CBluetoothTransmit).PostGainMeter) }.ToArray()
            };
            CommandConsumer.SendCommand(Cmd);
        }

        /// <summary>
        /// Read again from the selected channel on each access; it throws if nothing is selected.
        /// </summary>
        public decimal PostGainMeterLevel { get { return (SelectedChannel as CBluetoothTransmit).PostGainMeter.Level; } }

        /// <summary>
        /// Looked up on every read; returns null when the lookup fails or the parent is not a
        /// CBluetoothDeviceProps.
        /// </summary>
        public CBluetoothDeviceProps DeviceProps
        {
            get
            {
                object parent;
                if (KernelMgr.GetParent(SelectedChannel.LocationID, out parent) != Common.Enumerations.EErrorCode.NoError ||
                    (!(parent is CBluetoothDeviceProps)))
                {
                    return null;
                }

                return parent as CBluetoothDeviceProps;
            }
        }
    }
}
