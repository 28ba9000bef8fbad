using WeldeNor;
using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace CommonUI.Models
{
    /// <summary>
    /// View model over the beamforming microphone channels. Plain status properties read
    /// SelectedChannel, while each Indeterminate property compares all Channels. Every channel is
    /// cast to CCTKBeamFormingMicrophone, so any other channel type throws InvalidCastException.
    /// </summary>
    public class CTKBeamFormingMicrophoneModel : ChannelBaseModel
    {

        /// <summary>
        /// CTKBeamFormingMicrophoneModel initializes a new instance of the <see cref="CTKBeamFormingMicrophoneModel"/> class.
        /// </summary>
        public CTKBeamFormingMicrophoneModel() : base()
        {
            // Channels added later are wired in Channels_CollectionChanged. The loop below wires
            // the channels already present when the model is built.
            Channels.CollectionChanged += new NotifyCollectionChangedEventHandler(Channels_CollectionChanged);

            foreach (CCTKBeamFormingMicrophone channel in Channels)
            {
                // Filters and NoiseCancellation raise their own PropertyChanged, so each needs its
                // own subscription. A channel-level subscription does not see them.
                channel.PropertyChanged += new PropertyChangedEventHandler(Channel_PropertyChanged);

                // Add an event handler for each filter/noise cancellation object.
                channel.NoiseCancellation.PropertyChanged += new PropertyChangedEventHandler(NoiseCancellation_PropertyChanged);

                // Every element of Filter is wired, so an edit to any filter index refreshes
                // FilterStatus and FiltersIndeterminate.
                foreach (var filter in channel.Filter)
                {
                    filter.PropertyChanged += new PropertyChangedEventHandler(Filter_PropertyChanged);
                }
            }
        }

        /// <summary>
        /// Disposes the unmanaged resources of the class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Remove CCTKBeamFormingMicrophone Selected Channel event handlers for meters.
            if (SelectedChannel != null)
            {
                ((CCTKBeamFormingMicrophone)SelectedChannel).PreGainMeter.PropertyChanged -= new PropertyChangedEventHandler(PreGainMeter_PropertyChanged);
                ((CCTKBeamFormingMicrophone)SelectedChannel).PostGainMeter.PropertyChanged -= new PropertyChangedEventHandler(PostGainMeter_PropertyChanged);
                ((CCTKBeamFormingMicrophone)SelectedChannel).PostProcessMeter.PropertyChanged -= new PropertyChangedEventHandler(PostProcessMeter_PropertyChanged);
                ((CCTKBeamFormingMicrophone)SelectedChannel).ERLMeter.PropertyChanged -= new PropertyChangedEventHandler(ERLMeter_PropertyChanged);
                ((CCTKBeamFormingMicrophone)SelectedChannel).ERLEMeter.PropertyChanged -= new PropertyChangedEventHandler(ERLEMeter_PropertyChanged);
            }

            // Make sure to turn off the meters before exiting.
            Deactivate();

            // Removing through a new delegate instance works because delegates compare equal by
            // target and method.
            Channels.CollectionChanged -= new NotifyCollectionChangedEventHandler(Channels_CollectionChanged);

            // This mirrors the constructor and Channels_CollectionChanged, so no channel,
            // NoiseCancellation or filter stays wired to this model.
            foreach (CCTKBeamFormingMicrophone channel in Channels)
            {
                channel.PropertyChanged -= new PropertyChangedEventHandler(Channel_PropertyChanged);

                // Remove the event handler for each filter/noise cancellation object.
                channel.NoiseCancellation.PropertyChanged -= new PropertyChangedEventHandler(NoiseCancellation_PropertyChanged);

                foreach (var filter in channel.Filter)
                {
                    filter.PropertyChanged -= new PropertyChangedEventHandler(Filter_PropertyChanged);
                }
            }

            // The base runs last, after this class has released its own handlers and meters.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called by the underlying channels collection when it changes. This includes
        /// adding and removing items.
        /// </summary>
        private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems is null for a Remove, and OldItems is null for an Add. A Replace fills
            // both, so the old channel is unwired and the new one wired.
            if (e.NewItems != null)
            {
                foreach (CCTKBeamFormingMicrophone channel in e.NewItems)
                {
                    channel.PropertyChanged += new PropertyChangedEventHandler(Channel_PropertyChanged);

                    // Add an event handler for each filter/noise cancellation object.
                    channel.NoiseCancellation.PropertyChanged += new PropertyChangedEventHandler(NoiseCancellation_PropertyChanged);

                    foreach (var filter in channel.Filter)
                    {
                        filter.PropertyChanged += new PropertyChangedEventHandler(Filter_PropertyChanged);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (CCTKBeamFormingMicrophone channel in e.OldItems)
                {
                    channel.PropertyChanged -= new PropertyChangedEventHandler(Channel_PropertyChanged);

                    // Remove the event handler for each filter/noise cancellation object.
                    channel.NoiseCancellation.PropertyChanged -= new PropertyChangedEventHandler(NoiseCancellation_PropertyChanged);

                    foreach (var filter in channel.Filter)
                    {
                        filter.PropertyChanged -= new PropertyChangedEventHandler(Filter_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Handles when channel properties change.
        /// This includes EchoCancel, NonLinearProcess, AutomaticLevelControl, PoeSwitch, brightness and mode.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This fires for every channel, not just the selected one. Any change can alter both
            // the selected value and whether the channels still match.
            switch (e.PropertyName)
            {
                // NonLinearProcessing has no flag of its own. It shares the echo-cancel pair
                // because EchoCancelEnableIndeterminate compares both values.
                case "EchoCancelEnable":
                case "NonLinearProcessing":
                    RaisePropertyChanged("EchoCancelEnableStatus");
                    RaisePropertyChanged("EchoCancelEnableIndeterminate");
                    break;
                case "AutomaticLevelControlEnable":
                    RaisePropertyChanged("AutomaticLevelControlEnable");
                    RaisePropertyChanged("AutomaticLevelControlIndeterminate");
                    break;
                // These four device settings share the single AreDevicePropertiesIndeterminate
                // flag.
                case "PoeSwitchPosition":
                case "MuteBrightness":
                case "UnMuteBrightness":
                case "CTBFMode":
                    RaisePropertyChanged("AreDevicePropertiesIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Handles when the NoiseCancellation property changes.
        /// </summary>
        private void NoiseCancellation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched as strings, so a renamed property on NoiseCancellation
            // would stop these refreshes.
            if (e.PropertyName == "Enable" ||
                e.PropertyName == "NoiseCancellationLevel")
            {
                RaisePropertyChanged("NoiseCancellationStatus");
                RaisePropertyChanged("NoiseCancellationIndeterminate");
            }
        }

        /// <summary>
        /// Handles when the Filter property changes.
        /// </summary>
        private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any filter property not listed here changes neither FilterStatus nor
            // FiltersIndeterminate.
            switch (e.PropertyName)
            {
                case "Enable":
                case "FilterType":
                case "FilterSubType":
                case "FilterGain":
                case "Frequency":
                case "Bandwidth":
                case "FilterSlope":
                    RaisePropertyChanged("FilterStatus");
                    RaisePropertyChanged("FiltersIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Handles when the Erle Meter Level property changes.
        /// </summary>
        private void ERLEMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Meter handlers are only attached to the selected channel, so these level refreshes
            // always describe SelectedChannel.
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("ERLEMeterLevel");
            }
        }

        /// <summary>
        /// Handles when the Erl Meter Level property changes.
        /// </summary>
        private void ERLMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("ERLMeterLevel");
            }
        }

        /// <summary>
        /// Handles when the Post Process Meter Level property changes.
        /// </summary>
        private void PostProcessMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("PostProcessMeterLevel");
            }
        }

        /// <summary>
        /// Handles when the Post Gain Meter Level property changes.
        /// </summary>
        private void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("PostGainMeterLevel");
            }
        }

        /// <summary>
        /// Handles when the Pre Gain Meter Level property changes.
        /// </summary>
        private void PreGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("PreGainMeterLevel");
            }
        }

        /// <summary>
        /// Returns the echo cancellation enable property of the selected channel.
        /// '0' = off, '1' = on.
        /// </summary>
        public byte EchoCancelEnableStatus => ((CCTKBeamFormingMicrophone)SelectedChannel).EchoCancelEnable;

        /// <summary>
        /// Returns weather the echo cancellation enable property of the channels equal each other.
        /// </summary>
        public bool EchoCancelEnableIndeterminate
        {
            get
            {
                bool isfirst = true;
                byte firstEnable = 0;
                byte firstNonLinearProcessing = 0;

                // The first channel is the reference and compares equal to itself. An empty list
                // or a single channel yields false. Example: EchoCancelEnable 1, 1, 0 gives true.
                foreach (CCTKBeamFormingMicrophone channel in Channels)
                {
                    if (isfirst)
                    {
                        firstEnable = channel.EchoCancelEnable;
                        firstNonLinearProcessing = channel.NonLinearProcessing;
                        isfirst = false;
                    }

                    // A difference in either EchoCancelEnable or NonLinearProcessing marks the
                    // pair indeterminate.
                    if (channel.EchoCancelEnable != firstEnable ||
                        channel.NonLinearProcessing != firstNonLinearProcessing)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the noise cancellation status of the selected channel.
        /// '0' = off, '1' = on.
        /// </summary>
        public byte NoiseCancellationStatus => ((CCTKBeamFormingMicrophone)SelectedChannel).NoiseCancellation.Enable;

        /// <summary>
        /// Returns weather the noise cancellation enable property of the channels equal each other.
        /// </summary>
        public bool NoiseCancellationIndeterminate
        {
            get
            {
                bool isfirst = true;
                byte firstEnable = 0;
                byte firstNoiseCancellationLevel = 0;

                // Enable and NoiseCancellationLevel are checked together. Example: all enabled but
                // levels 2 and 3 gives true.
                foreach (CCTKBeamFormingMicrophone channel in Channels)
                {
                    if (isfirst)
                    {
                        firstEnable = channel.NoiseCancellation.Enable;
                        firstNoiseCancellationLevel = channel.NoiseCancellation.NoiseCancellationLevel;
                        isfirst = false;
                    }

                    if (channel.NoiseCancellation.Enable != firstEnable ||
                        channel.NoiseCancellation.NoiseCancellationLevel != firstNoiseCancellationLevel)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the filter status of the selected channel.
        /// If any filters are on '1' else '0'.
        /// (FilterType != 0) and (Enable = 1) = on.
        /// </summary>
        public byte FilterStatus
        {
            get
            {
                foreach (var filter in ((CCTKBeamFormingMicrophone)SelectedChannel).Filter)
                {
                    // An enabled filter whose FilterType is 0 does not count as on. A channel with
                    // no filters reports 0.
                    if (filter.FilterType != 0 && filter.Enable == 1)
                    {
                        return 1;
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Returns weather the filter properties of the channels equal each other.
        /// </summary>
        public bool FiltersIndeterminate
        {
            get
            {
                // The count comes from the selected channel, but the comparison is against
                // Channels[0]. Every channel must therefore have at least as many filters as the
                // selected one, or indexing throws IndexOutOfRangeException.
                for (int index = 0; index < ((CCTKBeamFormingMicrophone)SelectedChannel).Filter.Length; index++)
                {
                    // With fewer than two channels this loop never runs, so the result is false.
                    for (int i = 1; i < Channels.Count; i++)
                    {
                        if (!((CCTKBeamFormingMicrophone)Channels[i]).Filter[index].FilterEquals(((CCTKBeamFormingMicrophone)Channels[0]).Filter[index]))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the automatic level control enable property of the selected channel.
        /// '0' = off, '1' = on.
        /// </summary>
        public byte AutomaticLevelControlEnable
        {
            get { return ((CCTKBeamFormingMicrophone)SelectedChannel).AutomaticLevelControlEnable; }
            // The setter does not raise PropertyChanged itself. The getter's new value reaches the
            // UI when the channel reports AutomaticLevelControlEnable and Channel_PropertyChanged
            // re-raises it.
            set { SetValue(CCTKBeamFormingMicrophone.AutomaticLevelControlEnablePropertyID, value, false); }
        }

        /// <summary>
        /// Returns weather the automatic level control enable property of the channels equal each other.
        /// </summary>
        public bool AutomaticLevelControlIndeterminate
        {
            get
            {
                bool isfirst = true;
                byte firstEnable = 0;
                // The first channel is the reference, so one channel or none yields false.
                foreach (CCTKBeamFormingMicrophone channel in Channels)
                {
                    if (isfirst)
                    {
                        firstEnable = channel.AutomaticLevelControlEnable;
                        isfirst = false;
                    }

                    if (channel.AutomaticLevelControlEnable != firstEnable)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the pre gain meter level value of the selected channel.
        /// </summary>
        public decimal PreGainMeterLevel => ((CCTKBeamFormingMicrophone)SelectedChannel).PreGainMeter.Level;

        /// <summary>
        /// Gets the post gain meter level value of the selected channel.
        /// </summary>
        public decimal PostGainMeterLevel => ((CCTKBeamFormingMicrophone)SelectedChannel).PostGainMeter.Level;

        /// <summary>
        /// Gets the post process meter level value of the selected channel.
        /// </summary>
        public decimal PostProcessMeterLevel => ((CCTKBeamFormingMicrophone)SelectedChannel).PostProcessMeter.Level;

        /// <summary>
        /// Gets the ERL meter level value of the selected channel.
        /// </summary>
        public decimal ERLMeterLevel => ((CCTKBeamFormingMicrophone)SelectedChannel).ERLMeter.Level;

        /// <summary>
        /// Gets the ERLE meter level value of the selected channel.
        /// </summary>
        public decimal ERLEMeterLevel => ((CCTKBeamFormingMicrophone)SelectedChannel).ERLEMeter.Level;

        /// <summary>
        /// Returns weather the device properties of the channels equal each other.
        /// </summary>
        public bool AreDevicePropertiesIndeterminate
        {
            get
            {
                bool isfirst = true;
                byte firstMuteSwitchPosition = 0;
                byte firstMuteBrightness = 0;
                byte firstUnMuteBrightness = 0;
                byte firstCTBFMode = 0;


                // Any one of the four values differing from the first channel's makes the result
                // true.
                foreach (CCTKBeamFormingMicrophone channel in Channels)
                {
                    if (isfirst)
                    {
                        firstMuteSwitchPosition = channel.PoeSwitchPosition;
                        firstMuteBrightness = channel.MuteBrightness;
                        firstUnMuteBrightness = channel.UnMuteBrightness;
                        firstCTBFMode = channel.CTBFMode;
                        isfirst = false;
                    }

                    if (channel.PoeSwitchPosition != firstMuteSwitchPosition ||
                        channel.MuteBrightness != firstMuteBrightness ||
                        channel.UnMuteBrightness != firstUnMuteBrightness ||
                        channel.CTBFMode != firstCTBFMode)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Override to be able to turn off the meters for the previously selected channel
        /// and on for the newly selected channel.
        /// </summary>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // Disable old events and meters.
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                ((CCTKBeamFormingMicrophone)oldChannel).PreGainMeter.PropertyChanged -= new PropertyChangedEventHandler(PreGainMeter_PropertyChanged);
                ((CCTKBeamFormingMicrophone)oldChannel).PostGainMeter.PropertyChanged -= new PropertyChangedEventHandler(PostGainMeter_PropertyChanged);
                ((CCTKBeamFormingMicrophone)oldChannel).PostProcessMeter.PropertyChanged -= new PropertyChangedEventHandler(PostProcessMeter_PropertyChanged);
                ((CCTKBeamFormingMicrophone)oldChannel).ERLMeter.PropertyChanged -= new PropertyChangedEventHandler(ERLMeter_PropertyChanged);
                ((CCTKBeamFormingMicrophone)oldChannel).ERLEMeter.PropertyChanged -= new PropertyChangedEventHandler(ERLEMeter_PropertyChanged);

                // Handlers always move to the new channel. Device meters are only switched when
                // meters are available and the model is active.
                if (AreMetersAvailable && IsActive)
                {
                    // The old channel's meters are turned off before the new channel's are turned
                    // on, so the meters of only one channel are left on.
                    EnableMeters(false, oldChannel);
                }
            }

            // Enable new events and meters.
            if (newChannel != null)
            {
                ((CCTKBeamFormingMicrophone)newChannel).PreGainMeter.PropertyChanged += new PropertyChangedEventHandler(PreGainMeter_PropertyChanged);
                ((CCTKBeamFormingMicrophone)newChannel).PostGainMeter.PropertyChanged += new PropertyChangedEventHandler(PostGainMeter_PropertyChanged);
                ((CCTKBeamFormingMicrophone)newChannel).PostProcessMeter.PropertyChanged += new PropertyChangedEventHandler(PostProcessMeter_PropertyChanged);
                ((CCTKBeamFormingMicrophone)newChannel).ERLMeter.PropertyChanged += new PropertyChangedEventHandler(ERLMeter_PropertyChanged);
                ((CCTKBeamFormingMicrophone)newChannel).ERLEMeter.PropertyChanged += new PropertyChangedEventHandler(ERLEMeter_PropertyChanged);

                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(true, newChannel);
                }
            }

            // The base runs after the meter handlers have moved to the new channel.
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Function is expected to enable or disable meter elements on the provided channel.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            // A null channel is rejected before any cast or command is built.
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }

            // All five meters of the channel go in one command, so they are always switched on or
            // off together.
            CMeter[] meters = new CMeter[5];
            meters[0] = new CMeter(((CCTKBeamFormingMicrophone)channel).PreGainMeter);
            meters[1] = new CMeter(((CCTKBeamFormingMicrophone)channel).PostGainMeter);
            meters[2] = new CMeter(((CCTKBeamFormingMicrophone)channel).PostProcessMeter);
            meters[3] = new CMeter(((CCTKBeamFormingMicrophone)channel).ERLMeter);
            meters[4] = new CMeter(((CCTKBeamFormingMicrophone)channel).ERLEMeter);

            // Enable is 1 to turn the listed meters on and 0 to turn them off.
            CMeterCmd meterCommand = new CMeterCmd
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = meters
            };
            // Send an enable DMSCommand_V1.METER_CMD
            CommandConsumer.SendCommand(meterCommand);
        }
    }
}
