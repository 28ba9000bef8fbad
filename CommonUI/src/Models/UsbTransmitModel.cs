/*
 * Presents the output level meter of a CUsbTransmit channel to bindings. On a selection change,
 * the meter's PropertyChanged subscription moves from the old channel to the new one. If meters
 * are available and the model is active, a CMeterCmd also disables metering for the old channel
 * before another enables it for the new one. Meter Level changes are relayed as a
 * LevelOutMeterLevel notification.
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
    public class UsbTransmitModel : ChannelModel
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public UsbTransmitModel()
        {
        }
        /// <summary>
        /// Detaches from the selected channel's meter, then calls Deactivate, then the base
        /// disposal; with no selected channel only the detach is skipped.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CUsbTransmit tx = (CUsbTransmit)this.SelectedChannel;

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
            CUsbTransmit txOld = (CUsbTransmit)oldChannel;

            // Runs only if a previous channel exists and differs from the new one.
            if (((txOld != null) && !txOld.Equals(newChannel)))
            {
                txOld.LevelOutMeter.PropertyChanged -= this.LevelOutMeter_PropertyChanged;
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(false, txOld);
                }
            }
            CUsbTransmit txNew = (CUsbTransmit)newChannel;
            if (txNew != null)
            {
                txNew.LevelOutMeter.PropertyChanged += this.LevelOutMeter_PropertyChanged;
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(true, txNew);
                }
            }
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Wraps the given channel's output meter in a one-element CMeter array and sends it with
        /// Enable set to 1 for true or 0 for false; a null channel is rejected before any command
        /// is built.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null) throw new ArgumentNullException("channel");
            CMeter[] meter = new CMeter[]
            {
                new CMeter(((CUsbTransmit)channel).LevelOutMeter)
            };

            CMeterCmd cmd = new CMeterCmd
            {
                Enable = enable ? (byte)1 : (byte)0,
                Meter = meter
            };

            this.CommandConsumer.SendCommand(cmd);
        }

        public decimal LevelOutMeterLevel
        {
            get { return ((CUsbTransmit)SelectedChannel).LevelOutMeter.Level; }
        }
    }
}
