/*
 * Presents the input level meter of a CVoipReceive channel to bindings. On a selection change, the
 * level handler is moved from the old channel's meter to the new one. While meters are available
 * and the model is active, a CMeterCmd also turns off metering for the old channel and turns it on
 * for the new one. Meter Level changes reach bindings as LevelInMeterLevel notifications.
 */
using Common.Enumerations;
using WeldeNor;
using System;
using System.ComponentModel;

namespace CommonUI.Models
{
    /// <summary>
    /// Models a read-only view of a channel using a generic interface.
    /// </summary>
    public class VoipReceiveModel : ChannelModel
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public VoipReceiveModel()
        {
        }



        /// <summary>
        /// Only detaches the level handler from the selected channel before the base disposal; this
        /// override itself makes no Deactivate call and sends no meter command.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CVoipReceive rx = (CVoipReceive)this.SelectedChannel;

            if (rx != null)
            {
                rx.LevelInMeter.PropertyChanged -= this.LevelInMeter_PropertyChanged;
            }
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
            CVoipReceive rxOld = (CVoipReceive)oldChannel;

            // The old channel is released only when it exists and is not the channel being
            // selected.
            if (((rxOld != null) && !rxOld.Equals(newChannel)))
            {
                rxOld.LevelInMeter.PropertyChanged -= this.LevelInMeter_PropertyChanged;
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(false, rxOld);
                }
            }
            CVoipReceive rxNew = (CVoipReceive)newChannel;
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

            CMeter[] meter = new CMeter[]
            {
                new CMeter(((CVoipReceive)channel).LevelInMeter)
            };

            CMeterCmd cmd = new CMeterCmd
            {
                Enable = enable ? (byte)1 : (byte)0,
                Meter = meter
            };

            this.CommandConsumer.SendCommand(cmd);
        }

        /// <summary>
        /// Requires SelectedChannel to be a non-null CVoipReceive, because the value is read
        /// straight through the cast.
        /// </summary>
        public decimal LevelInMeterLevel
        {
            get { return ((CVoipReceive)SelectedChannel).LevelInMeter.Level; }
        }

    }
}
