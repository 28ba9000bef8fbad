/*
 * Presents the input level meter of a CUsbReceive channel to bindings. When the selected channel
 * changes, the meter's PropertyChanged subscription moves from the old channel to the new one.
 * While meters are available and the model is active, a CMeterCmd also switches firmware metering
 * off for the old channel and on for the new one. Level changes on the meter are relayed as a
 * LevelInMeterLevel change notification.
 */
using Common.Enumerations;
using WeldeNor;
using System;
using System.ComponentModel;

namespace CommonUI.Models
{
    public class UsbReceiveModel : ChannelModel
    {
        public UsbReceiveModel()
        {
        }
        /// <summary>
        /// Detaches from the selected channel's meter and calls Deactivate before the base
        /// disposal; a null SelectedChannel skips only the detach step.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            var rx = (CUsbReceive)SelectedChannel;

            if (rx != null)
            {
                rx.LevelInMeter.PropertyChanged -= this.LevelInMeter_PropertyChanged;
            }
            Deactivate();

            base.Dispose(disposing);
        }

        private void LevelInMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("LevelInMeterLevel");
            }
        }

        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            var rxOld = (CUsbReceive)oldChannel;

            // The old channel is released only when it exists and differs from the new one, so
            // reselecting the same channel leaves its metering on.
            if (((rxOld != null) && !rxOld.Equals(newChannel)))
            {
                rxOld.LevelInMeter.PropertyChanged -= this.LevelInMeter_PropertyChanged;
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(false, rxOld);
                }
            }
            var rxNew = (CUsbReceive)newChannel;
            if (rxNew != null)
            {
                rxNew.LevelInMeter.PropertyChanged += this.LevelInMeter_PropertyChanged;
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(true, rxNew);
                }
            }
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null) throw new ArgumentNullException("channel");

            // A one-element meter list; enable true sends Enable = 1 and false sends Enable = 0.
            CMeter[] meter = new CMeter[]
            {
                new CMeter(((CUsbReceive)channel).LevelInMeter)
            };

            CMeterCmd cmd = new CMeterCmd
            {
                Enable = enable ? (byte)1 : (byte)0,
                Meter = meter
            };

            this.CommandConsumer.SendCommand(cmd);
        }

        public decimal LevelInMeterLevel
        {
            get { return ((CUsbReceive)SelectedChannel).LevelInMeter.Level; }
        }
    }
}
