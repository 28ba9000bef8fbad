/*
 * Shows the output meter level of the selected auxiliary transmit channel. On a selection change,
 * the LevelOutMeter subscription moves from the old channel to the new one. When meters are
 * available and the model is active, EnableMeters also sends a meter-off command for the old
 * channel and a meter-on command for the new one. Level changes surface as LevelOutMeterLevel.
 */
using System.ComponentModel;
using WeldeNor;
using System;

namespace CommonUI.Models
{
    /// <summary>
    /// ViewModel for the AuxTransmitHeader
    /// </summary>
    public class AuxTransmitModel : ChannelModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AuxTransmitModel()
        {
        }

        /// <summary>
        /// Dispose of resources upon exit
        /// </summary>
        /// <param name="disposing">True if called by Dispose()</param>
        protected override void Dispose(bool disposing)
        {
            // The cast throws if the selected channel is not a CAuxTransmit.
            if (SelectedChannel != null)
                ((CAuxTransmit)SelectedChannel).LevelOutMeter.PropertyChanged -= LevelOutMeter_PropertyChanged;
            // Runs after the meter handler is detached. SelectedChannel, if set, is a
            // CAuxTransmit here.
            Deactivate();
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
            // An equal old and new channel skips the detach and meter-off step.
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                ((CAuxTransmit)oldChannel).LevelOutMeter.PropertyChanged -= LevelOutMeter_PropertyChanged;
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(false, oldChannel);
                }
            }
            if (newChannel != null)
            {
                ((CAuxTransmit)newChannel).LevelOutMeter.PropertyChanged += LevelOutMeter_PropertyChanged;
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(true, newChannel);
                }
            }
            // Called after this class has finished switching subscriptions and meters.
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
                throw new ArgumentNullException(nameof(channel));

            // Builds a single-meter command; Enable is 1 to start or 0 to stop, and a channel that
            // is not a CAuxTransmit throws InvalidCastException.
            var meters = new CMeter[]
            {
                new CMeter(((CAuxTransmit) channel ).LevelOutMeter)
            };
            var command = new CMeterCmd
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = meters
            };
            CommandConsumer.SendCommand(command);
        }

        /// <summary>
        /// LevelOutMeter
        /// </summary>
        public decimal LevelOutMeterLevel
        {
            // Throws NullReferenceException when no channel is selected.
            get { return ((CAuxTransmit)SelectedChannel).LevelOutMeter.Level; }
        }
    }
}
