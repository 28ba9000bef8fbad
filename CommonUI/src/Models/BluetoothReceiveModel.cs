using System.ComponentModel;
using System;
using BusinessModels;
using WeldeNor;

namespace CommonUI.Models
{
    /// <summary>
    /// ViewModel for the BluetoothReceiveHeader
    /// </summary>
    public class BluetoothReceiveModel : ChannelModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BluetoothReceiveModel()
        {
        }

        /// <summary>
        /// Dispose of resources upon exit
        /// </summary>
        /// <param name="disposing">True if called by Dispose()</param>
        protected override void Dispose(bool disposing)
        {
            if (SelectedChannel != null)
                ((CBluetoothReceive)SelectedChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
            // Runs after the meter handler is detached. SelectedChannel, if set, is a
            // CBluetoothReceive here.
            Deactivate();
            base.Dispose(disposing);
        }

        private void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only level changes are forwarded, under this model's own property name.
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("PostGainMeterLevel");
            }
        }

        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                ((CBluetoothReceive)oldChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
                // Meter commands go out only while meters are available and the model is active.
                // The old channel's meter is disabled before the new one is enabled.
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(false, oldChannel);
                }
            }
            if (newChannel != null)
            {
                ((CBluetoothReceive)newChannel).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(true, newChannel);
                }
            }
            // The base class is told only after the meter handlers and commands are switched.
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
                throw new ArgumentNullException(nameof(channel));

            // A single-element array that covers just this channel's post-gain meter.
            var meters = new CMeter[]
            {
                new CMeter(((CBluetoothReceive) channel ).PostGainMeter)
            };
            var command = new CMeterCmd
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = meters
            };
            CommandConsumer.SendCommand(command);
        }


        /// <summary>
        /// PostGainMeter
        /// </summary>
        public decimal PostGainMeterLevel
        {
            // Refreshed through PostGainMeter_PropertyChanged whenever the meter's level changes.
            get { return ((CBluetoothReceive)SelectedChannel).PostGainMeter.Level; }
        }

        public CBluetoothDeviceProps DeviceProps
        {
            get
            {
                // Null both when the kernel lookup fails and when the parent is not a
                // CBluetoothDeviceProps, so callers must handle null.
                if (KernelMgr.GetParent(SelectedChannel.LocationID, out object parent) != Common.Enumerations.EErrorCode.Success)
                    return null; // If this has caused an error, it is probably because the project contains a bluetooth receiver that did not have bluetooth properties.
                else
                    return parent as CBluetoothDeviceProps;
            }
        }
    }
}
