/*
 * Presents the output level meter of a CVoipTransmit channel to bindings. Selecting a new channel
 * moves the meter's PropertyChanged subscription from the old channel to the new one. When meters
 * are available and the model is active, it also sends one CMeterCmd that disables the old meter
 * and another that enables the new meter. Level changes on the meter raise LevelOutMeterLevel so
 * that bound controls refresh.
 */
using WeldeNor;
using System;
using System.ComponentModel;

namespace CommonUI.Models
{
    /// <summary>
    /// Models a read-only view of a channel using a generic interface.
    /// </summary>
    public class VoipTransmitModel : ChannelModel
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public VoipTransmitModel()
        {
        }
        /// <summary>
        /// Unhooks the level handler from the selected channel, if one is selected, before the base
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CVoipTransmit tx = (CVoipTransmit)this.SelectedChannel;

            if (tx != null)
            {
                tx.LevelOutMeter.PropertyChanged -= this.LevelOutMeter_PropertyChanged;
            }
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
            CVoipTransmit txOld = (CVoipTransmit)oldChannel;
           
            if (((txOld != null) && !txOld.Equals(newChannel)))
            {
                txOld.LevelOutMeter.PropertyChanged -= this.LevelOutMeter_PropertyChanged;
                // Metering commands go out only while meters are available and the model is
                // active; otherwise only the event subscription moves.
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(false, txOld);
                }
            }
            CVoipTransmit txNew = (CVoipTransmit)newChannel;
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

        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null) throw new ArgumentNullException("channel");
            
            CMeter[] meter = new CMeter[]
            {
                new CMeter(((CVoipTransmit)channel).LevelOutMeter)
            };

            // Enable is a byte flag, 1 for true and 0 for false, and the array always holds
            // exactly the one meter.
            CMeterCmd cmd = new CMeterCmd
            {
                Enable = enable ? (byte)1 : (byte)0,
                Meter = meter
            };

            this.CommandConsumer.SendCommand(cmd);
        }

        public decimal LevelOutMeterLevel
        {
            get { return ((CVoipTransmit)SelectedChannel).LevelOutMeter.Level; }
        }
    }
}
