/*
 * Follows the level meter of the selected fader channel. When the selection changes, the handler
 * on the old fader's meter is removed and one is added to the new fader's meter, and when
 * connected and active the device is told to stop metering the old fader and start metering the
 * new one. Level changes on the meter are raised again as FaderLevelMeterLevel.
 */
using System;

using ViewModelSupport;
using WeldeNor;
using BusinessModels;

using C1Logger;

namespace CommonUI.Models
{
    public class FaderModel
        : ChannelModel
    {
        #region Constructors, Disposer

        public FaderModel()            
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The selected channel, when set, must be a CFader.
            if (SelectedChannel != null)
            {
                SelectedChannelAsFader.FaderLevelMeter.PropertyChanged -= FaderLevelMeter_PropertyChanged;
            }
            
            Deactivate();
            
            base.Dispose(disposing);
        }
        
        private void FaderLevelMeter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CMeter.Level))
            {
                RaisePropertyChanged(nameof(FaderLevelMeterLevel));
            }
        }

        #endregion
        
        #region Public properties

        /// <summary>
        /// Read live from the selected fader's meter on each access, so it needs a selected
        /// channel.
        /// </summary>
        public decimal FaderLevelMeterLevel
        {
            get { return SelectedChannelAsFader.FaderLevelMeter.Level; }
        }

        #endregion

        #region Protected methods

        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // The meter handler is moved only when the channel really changes; the same channel
            // selected again keeps its one subscription.
            if (oldChannel != null && !ReferenceEquals(oldChannel, newChannel))
            {
                (oldChannel as CFader).FaderLevelMeter.PropertyChanged -= FaderLevelMeter_PropertyChanged;

                // Stopping the old meter before starting the new one means at most one fader meter
                // stays enabled by this model.
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(false, oldChannel);
                }
            }

            if (newChannel != null && !ReferenceEquals(newChannel, oldChannel))
            {
                (newChannel as CFader).FaderLevelMeter.PropertyChanged += FaderLevelMeter_PropertyChanged;

                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(true, newChannel);
                }
            }

            base.SelectedChannelChanged(oldChannel, newChannel);

        }
        
        /// <summary>
        /// Sends one meter command holding a single CMeter built from the fader's level meter, with
        /// Enable as 1 to start or 0 to stop.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
            {
                throw new ArgumentNullException(nameof(channel));
            }

            CMeterCmd command;

            CMeter[] meters = new CMeter[1];
            // Fader level meter
            meters[0] = new CMeter(((CFader)channel).FaderLevelMeter);

            command = new CMeterCmd();

            command.Enable = (byte)((enable) ? 1 : 0);
            command.Meter = meters;

            CommandConsumer.SendCommand(command);
        }

        #endregion

        #region Private properties

        /// <summary>
        /// A direct cast, so a selected channel that is not a CFader throws InvalidCastException
        /// here.
        /// </summary>
        private CFader SelectedChannelAsFader => ((CFader)SelectedChannel);

        #endregion
    }
}
