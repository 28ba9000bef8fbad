/*
 * Shows the input meter level of the selected auxiliary receive channel. SelectedChannelChanged
 * moves the meter subscription from the old channel to the new one. When meters are available and
 * the model is active, it also sends meter-off and meter-on commands through EnableMeters. A Level
 * change on the subscribed meter is re-raised as LevelInMeterLevel.
 */
using System.ComponentModel;
using WeldeNor;
using System;

namespace CommonUI.Models
{
    /// <summary>
    /// ViewModel for the AuxReceiveHeader
    /// </summary>
    public class AuxReceiveModel : ChannelModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AuxReceiveModel()
        {
        }

        /// <summary>
        /// Dispose of resources upon exit
        /// </summary>
        /// <param name="disposing">True if called by Dispose()</param>
        protected override void Dispose(bool disposing)
        {
            // The cast throws if the selected channel is not a CAuxReceive.
            if (SelectedChannel != null)
                ((CAuxReceive)SelectedChannel).LevelInMeter.PropertyChanged -= LevelInMeter_PropertyChanged;
            // Runs after the meter handler is detached. SelectedChannel, if set, is a
            // CAuxReceive here.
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
            // Reselecting an equal channel skips the detach and meter-off step.
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                ((CAuxReceive)oldChannel).LevelInMeter.PropertyChanged -= LevelInMeter_PropertyChanged;
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(false, oldChannel);
                }
            }
            if (newChannel != null)
            {
                ((CAuxReceive)newChannel).LevelInMeter.PropertyChanged += LevelInMeter_PropertyChanged;
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(true, newChannel);
                }
            }
            // Runs last, after both channels' subscriptions and meters are handled.
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
                throw new ArgumentNullException(nameof(channel));

            // One meter per command, sent with Enable 1 to start metering or 0 to stop it; a
            // channel that is not a CAuxReceive throws InvalidCastException.
            var meters = new CMeter[]
            {
                new CMeter(((CAuxReceive) channel ).LevelInMeter)
            };
            var command = new CMeterCmd
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = meters
            };
            CommandConsumer.SendCommand(command);
        }

        /// <summary>
        /// LevelInMeter
        /// </summary>
        public decimal LevelInMeterLevel
        {
            // Throws NullReferenceException when no channel is selected.
            get { return ((CAuxReceive)SelectedChannel).LevelInMeter.Level; }
        }
    }
}
