/*
 * Keeps a group of BMAC TH microphone channels in step for a settings view, with one selected
 * channel shown and every channel compared for differences. Handlers are attached to each channel
 * and to its noise canceller, gate, filters and BF zones, both at construction and as channels
 * enter or leave the collection. Each change is turned back into a RaisePropertyChanged for a
 * value property or an "Indeterminate" flag, and that flag is recomputed by walking all channels.
 * Meter handlers are attached only to the selected channel and are moved whenever the selection
 * changes. The Sync methods copy the selected channel's settings to the other channels, either
 * through SetValue or by serializing to XML and sending one command per target object.
 */
using WeldeNor;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace CommonUI.Models
{
    /// <summary>
    /// The model for the BMAC TH Microphones.
    /// </summary>
    public class BMACTHMicrophoneModel : ChannelModel
    {
        #region Constructors

        /// <summary>
        /// Instantiates an instance of BMACTHMicrophoneModel.
        /// </summary>
        public BMACTHMicrophoneModel()
        {
            // CollectionChanged is hooked before the loop, so channels added later are wired by
            // Channels_CollectionChanged and this loop only covers channels already present.
            Channels.CollectionChanged += Channels_CollectionChanged;
            // The foreach casts each item to CBMACTHMicrophone, so an item of another channel type
            // throws InvalidCastException here.
            foreach (CBMACTHMicrophone iterator in Channels)
            {
                // Channel-level changes drive the BMA configuration, automatic level control and
                // echo canceller refreshes in Channel_PropertyChanged.
                iterator.PropertyChanged += Channel_PropertyChanged;
                iterator.NoiseCancellation.PropertyChanged += NoiseCancellation_PropertyChanged;
                iterator.Gate.PropertyChanged += Gate_PropertyChanged;
                // Every filter slot is watched, so a change to any one band refreshes FilterStatus
                // and FiltersIndeterminate.
                foreach (CFilter filter in iterator.Filter)
                {
                    filter.PropertyChanged += Filter_PropertyChanged;
                }
                // Each zone gets BfZone_PropertyChanged, which refreshes the BMA configuration
                // flag for any change at all.
                foreach (CBFZone bfZone in iterator.BFZones)
                {
                    bfZone.PropertyChanged += BfZone_PropertyChanged;

                }
            }
        }

        /// <summary>
        /// Performs the object's cleanup when destroying it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detaching mirrors the constructor handler for handler; the channels' event lists
            // would otherwise still reference this model and keep calling into it after disposal.
            Channels.CollectionChanged -= Channels_CollectionChanged;
            foreach (CBMACTHMicrophone iterator in Channels)
            {
                iterator.PropertyChanged -= Channel_PropertyChanged;
                iterator.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;
                iterator.Gate.PropertyChanged -= Gate_PropertyChanged;
                foreach (CFilter filter in iterator.Filter)
                {
                    filter.PropertyChanged -= Filter_PropertyChanged;
                }
                foreach (CBFZone bfZone in iterator.BFZones)
                {
                    bfZone.PropertyChanged -= BfZone_PropertyChanged;
                }
            }
            // Base cleanup runs only after this class's handlers have been removed from the
            // channels.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles the OnCollectionChanged if one has been raised.
        /// </summary>
        /// <param name="sender">The object which raised the event.</param>
        /// <param name="e">The parameters for the event.</param>
        private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A Replace action fills both NewItems and OldItems, so both blocks can run for one
            // event; a Reset action fills neither, so nothing is attached or detached for it.
            if (e.NewItems != null)
            {
                // New channels get the same set of subscriptions as the constructor gives, so they
                // take part in every Indeterminate flag at once.
                foreach (CBMACTHMicrophone added in e.NewItems)
                {
                    added.PropertyChanged += Channel_PropertyChanged;
                    added.NoiseCancellation.PropertyChanged += NoiseCancellation_PropertyChanged;
                    added.Gate.PropertyChanged += Gate_PropertyChanged;
                    foreach (CFilter filter in added.Filter)
                    {
                        filter.PropertyChanged += Filter_PropertyChanged;
                    }
                    foreach (CBFZone bfZone in added.BFZones)
                    {
                        bfZone.PropertyChanged += BfZone_PropertyChanged;
                    }
                }
            }

            // Removed channels lose exactly the handlers attached above, so they stop raising
            // flags on this model.
            if (e.OldItems != null)
            {
                foreach (CBMACTHMicrophone removed in e.OldItems)
                {
                    removed.PropertyChanged -= Channel_PropertyChanged;
                    removed.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;
                    removed.Gate.PropertyChanged -= Gate_PropertyChanged;
                    foreach (CFilter filter in removed.Filter)
                    {
                        filter.PropertyChanged -= Filter_PropertyChanged;
                    }
                    foreach (CBFZone bfZone in removed.BFZones)
                    {
                        bfZone.PropertyChanged -= BfZone_PropertyChanged;
                    }
                }
            }
        }

        #endregion

        #region Gate Specific Handlers

        /// <summary>
        /// Handles when a property of an object contained in Channel.Gate is changed on the remote system.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void Gate_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the eight gate settings that GateIndeterminate compares cause a refresh; any
            // other gate property name is ignored.
            string propertyName = e.PropertyName;
            switch (propertyName)
            {
                case "GateHold":
                case "GateRatio":
                case "GateMode":
                case "DecayRate":
                case "OffAttenuation":
                case "AmbientLevel":
                case "AdaptiveAmbientEnable":
                case "ChairmanOverrideEnable":
                    {
                        // The gate values are read per channel through IHaveGate, so only the flag
                        // is raised here and no model-level value property.
                        RaisePropertyChanged("GateIndeterminate");
                    }
                    break;
            }
        }
        #endregion

        #region Filter Specific Handlers
        /// <summary>
        /// Handles when a property of an object contained in Channel.Filter is changed on the remote system.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void Filter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // "Enable" here is the filter's own enable; the noise canceller's "Enable" arrives
            // through a separate handler.
            string propertyName = e.PropertyName;
            switch (propertyName)
            {
                case "Bandwidth":
                case "FilterSlope":
                case "FilterGain":
                case "Frequency":
                case "FilterSubType":
                case "FilterType":
                case "Enable":
                    {
                        // FilterStatus is raised too because it depends on FilterType and Enable,
                        // both of which are in the list above.
                        RaisePropertyChanged("FilterStatus");
                        RaisePropertyChanged("FiltersIndeterminate");
                    }
                    break;
            }
        }
        #endregion

        #region BMAC Specific Handlers

        /// <summary>
        /// Handles when a property within BMA configuration zones is changed on the remote system.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void BfZone_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // There is no name filter, so any zone property change, including ones
            // AreBFZonesIndeterminate does not compare, re-evaluates the whole BMA configuration
            // flag.
            RaisePropertyChanged("AreBMAConfigPropertiesIndeterminate");
        }
        #endregion

        #region Specific Microphone Handlers

        /// <summary>
        /// Handles when a property of a Channel is changed on the remote system.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            switch (propertyName)
            {
                // These seven names match the seven fields compared in
                // AreBMAConfigPropertiesIndeterminate.
                case "CTBFMode":
                case "MuteBrightness":
                case "MuteLedBlinkMode":
                case "MuteColor":
                case "UnMuteBrightness":
                case "UnMuteLedBlinkMode":
                case "UnmuteColor":
                    {
                        RaisePropertyChanged("AreBMAConfigPropertiesIndeterminate");
                    }
                    break;
                // Both the pass-through value and its flag are raised, since the value getter
                // reads the selected channel and the flag reads all of them.
                case "AutomaticLevelControlEnable":
                    {
                        RaisePropertyChanged("AutomaticLevelControlEnable");
                        RaisePropertyChanged("AutomaticLevelControlEnableIndeterminate");
                    }
                    break;
                // All three settings feed HDEchoCancellerIndeterminate, and
                // HDEchoCancelEnableStatus is raised for each of them, not only for the enable.
                case "RefGain":
                case "NonLinearProcessing":
                case "HDEchoCancelEnable":
                    {
                        RaisePropertyChanged("HDEchoCancelEnableStatus");
                        RaisePropertyChanged("HDEchoCancellerIndeterminate");
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles when a property of a Noise Canceller on a Channel's level is changed on the remote system.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void NoiseCancellation_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            switch (propertyName)
            {
                // Level and enable are the two fields that NoiseCancellationIndeterminate
                // compares, and NoiseCancellationStatus reports the enable.
                case "NoiseCancellationLevel":
                case "Enable":
                    {
                        RaisePropertyChanged("NoiseCancellationStatus");
                        RaisePropertyChanged("NoiseCancellationIndeterminate");
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles when the ERLE Meter level has been changed on the remote system.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ERLEMeter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Meter handlers are attached only to the selected channel in SelectedChannelChanged,
            // so this fires only for that channel's ERLE meter.
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("ERLEMeterLevel");
            }
        }

        /// <summary>
        /// Handles when the ERL Meter level has been changed on the remote system.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ERLMeter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                // AecStatusLevel returns ERLMeterLevel while connected, so it must be raised as
                // well or bindings on it would not update.
                RaisePropertyChanged("ERLMeterLevel");
                RaisePropertyChanged("AecStatusLevel");
            }
        }

        /// <summary>
        /// Handles when the PostGate Meter level has been changed on the remote system.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void PostGateMeter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Fires only for the selected channel's post-gate meter, which is the one
            // SelectedChannelChanged subscribed.
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("PostGateMeterLevel");
            }
        }

        /// <summary>
        /// Handles when the PostGain Meter level has been changed on the remote system.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void PostGainMeter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Fires only for the selected channel's post-gain meter.
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("PostGainMeterLevel");
            }
        }

        /// <summary>
        /// Handles when the PreGain Meter level has been changed on the remote system.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void PreGainMeter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Fires only for the selected channel's pre-gain meter.
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("PreGainMeterLevel");
            }
        }
        #endregion

        #region Properties

        /// <summary>Gets the aec Enable Status.</summary>
        public byte HDEchoCancelEnableStatus => (SelectedChannel as CBMACTHMicrophone).HDEchoCancelEnable;

        /// <summary>
        /// Gets whether multi-selected BMAs have different HD Echo Canceler Enable, Non-Linear Processing, and Ref Gain values.
        /// </summary>
        public bool HDEchoCancellerIndeterminate
        {
            get
            {
                // The first channel seeds the reference values and is then compared with itself,
                // which always matches; an empty collection returns false.
                bool first = true;
                byte hdEchoCancelEnable = 0;
                byte nonLinearProcessing = 0;
                short refGain = 0;
                foreach (CBMACTHMicrophone iterator in Channels)
                {
                    if (first)
                    {
                        hdEchoCancelEnable = iterator.HDEchoCancelEnable;
                        nonLinearProcessing = iterator.NonLinearProcessing;
                        refGain = iterator.RefGain;
                        first = false;
                    }
                    // Example: enables 1, 1, 0 with equal NLP and RefGain return true on the third
                    // channel; any one of the three fields differing is enough.
                    if (iterator.HDEchoCancelEnable != hdEchoCancelEnable ||
                        iterator.NonLinearProcessing != nonLinearProcessing ||
                        iterator.RefGain != refGain)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the MultiERLEStatusLevel.
        /// </summary>
        public decimal AecStatusLevel
        {
            get
            {
                // While disconnected the fixed value -99 is returned, without reading the selected
                // channel's ERL meter.
                if (IsConnected)
                {
                    return ERLMeterLevel;
                }
                return -99;
            }
        }

        /// <summary>
        /// Gets the multi-select status.
        /// </summary>
        public byte NoiseCancellationStatus => (SelectedChannel as CBMACTHMicrophone).NoiseCancellation.Enable;

        /// <summary>
        /// Gets whether multi-selected CBMACTHMicrophones have different Noise Cancellers.
	    /// </summary>
        public bool NoiseCancellationIndeterminate
        {
            get
            {
                // The same seed-then-compare pattern as the echo canceller flag, over the noise
                // canceller's enable and level; an empty collection gives false.
                bool first = true;
                byte enable = 0;
                byte noiseCancellationLevel = 0;
                foreach (CBMACTHMicrophone iterator in Channels)
                {
                    if (first)
                    {
                        enable = iterator.NoiseCancellation.Enable;
                        noiseCancellationLevel = iterator.NoiseCancellation.NoiseCancellationLevel;
                        first = false;
                    }
                    if (iterator.NoiseCancellation.Enable != enable ||
                        iterator.NoiseCancellation.NoiseCancellationLevel != noiseCancellationLevel)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets whether the Filter is Enabled.
        /// </summary>
        public byte FilterStatus
        {
            get
            {
                // Returns 1 as soon as one filter has a nonzero FilterType and Enable equal to 1.
                // Example: filters (type 0, enable 1) and (type 2, enable 0) give 0, because the
                // first has type 0 and the second is disabled.
                foreach (CFilter iterator in (SelectedChannel as CBMACTHMicrophone).Filter)
                {
                    if (iterator.FilterType != 0 && iterator.Enable == 1)
                    {
                        return 1;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets whether the multi-selected BMAs have different filters.
        /// </summary>
        public bool FiltersIndeterminate
        {
            get
            {
                // The slot count comes from the selected channel, and each slot of channels 1 to
                // Count-1 is compared with channel 0 through FilterEquals; with a single channel
                // the inner loop never runs and the result is false.
                for (int iteratorFilter = 0; iteratorFilter < (SelectedChannel as CBMACTHMicrophone).Filter.Length; iteratorFilter++)
                {
                    for (int iteratorChannels = 1; iteratorChannels < Channels.Count; iteratorChannels++)
                    {
                        if (!(Channels[iteratorChannels] as CBMACTHMicrophone).Filter[iteratorFilter].FilterEquals((Channels[0] as CBMACTHMicrophone).Filter[iteratorFilter]))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the BMA Automatic Level Control Enable.
        /// </summary>
        public byte AutomaticLevelControlEnable
        {
            // The getter reflects only the selected channel; the setter calls SetValue with false,
            // whereas SyncAutomaticLevelControlEnable uses the same property ID with true.
            get => (SelectedChannel as CBMACTHMicrophone).AutomaticLevelControlEnable;
            set => SetValue(CBMACTHMicrophone.AutomaticLevelControlEnablePropertyID, value, false);
        }

        /// <summary>
        /// Gets whether multi-selected CBMACTHMicrophones have different Automatic Level Controller Enables.
        /// </summary>
        public bool AutomaticLevelControlEnableIndeterminate
        {
            get
            {
                // The seed-then-compare pattern again over one byte; with enables 0, 0, 1 the
                // third channel returns true.
                bool first = true;
                byte automaticLevelControlEnable = 0;
                foreach (CBMACTHMicrophone iterator in Channels)
                {
                    if (first)
                    {
                        automaticLevelControlEnable = iterator.AutomaticLevelControlEnable;
                        first = false;
                    }
                    if (iterator.AutomaticLevelControlEnable != automaticLevelControlEnable)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the Gate Presence status.
        /// </summary>
        public byte GatePresence => 0;

        /// <summary>
        /// Gets whether multi-selected CBMACTHMicrophones have different gate settings.
	    /// </summary>
        public bool GateIndeterminate
        {
            get
            {
                // The eight locals mirror the eight names that Gate_PropertyChanged reacts to, so
                // each compared field also triggers a refresh.
                bool first = true;
                byte gateMode = 0;
                decimal gateHold = 0;
                byte gateRatio = 0;
                decimal ambientLevel = 0;
                byte decayRate = 0;
                decimal offAttenuation = 0;
                bool adaptiveAmbientEnable = false;
                bool chairmanOverrideEnable = false;
                // Channels are read through IHaveGate rather than CBMACTHMicrophone, so only the
                // gate interface is needed here.
                foreach (IHaveGate iterator in Channels)
                {
                    if (first)
                    {
                        gateMode = iterator.Gate.GateMode;
                        gateHold = iterator.Gate.GateHold;
                        gateRatio = iterator.Gate.GateRatio;
                        ambientLevel = iterator.Gate.AmbientLevel;
                        decayRate = iterator.Gate.DecayRate;
                        offAttenuation = iterator.Gate.OffAttenuation;
                        adaptiveAmbientEnable = iterator.Gate.AdaptiveAmbientEnable;
                        chairmanOverrideEnable = iterator.Gate.ChairmanOverrideEnable;
                        first = false;
                    }
                    if (iterator.Gate.GateMode != gateMode ||
                        iterator.Gate.GateHold != gateHold ||
                        iterator.Gate.GateRatio != gateRatio ||
                        iterator.Gate.AmbientLevel != ambientLevel ||
                        iterator.Gate.DecayRate != decayRate ||
                        iterator.Gate.OffAttenuation != offAttenuation ||
                        iterator.Gate.AdaptiveAmbientEnable != adaptiveAmbientEnable ||
                        iterator.Gate.ChairmanOverrideEnable != chairmanOverrideEnable)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the PreGain Meter level.
        /// </summary>
        public decimal PreGainMeterLevel => (SelectedChannel as CBMACTHMicrophone).PreGainMeter.Level;

        /// <summary>
        /// Gets the PostGain Meter level.
        /// </summary>
        public decimal PostGainMeterLevel => (SelectedChannel as CBMACTHMicrophone).PostGainMeter.Level;

        /// <summary>
        /// Gets the PostGate Meter level.
        /// </summary>
        public decimal PostGateMeterLevel => (SelectedChannel as CBMACTHMicrophone).PostGateMeter.Level;

        /// <summary>
        /// Gets the ERL Meter level.
        /// </summary>
        public decimal ERLMeterLevel => (SelectedChannel as CBMACTHMicrophone).ERLMeter.Level;

        /// <summary>
        /// Gets the ERLE Meter level.
        /// </summary>
        public decimal ERLEMeterLevel => (SelectedChannel as CBMACTHMicrophone).ERLEMeter.Level;

        /// <summary>
        /// Gets whether multi-selected CBMACTHMicrophones have different BMA Configurations.
        /// </summary>
        public bool AreBMAConfigPropertiesIndeterminate
        {
            get
            {
                // Seven byte settings are compared first; only when they all match does the result
                // come from the zone comparison, so a difference in either part gives true.
                bool first = true;
                byte cTBFMode = 0;
                byte muteBrightness = 0;
                byte muteLedBlinkMode = 0;
                byte muteColor = 0;
                byte unMuteBrightness = 0;
                byte unMuteLedBlinkMode = 0;
                byte unmuteColor = 0;
                foreach (CBMACTHMicrophone iterator in Channels)
                {
                    if (first)
                    {
                        cTBFMode = iterator.CTBFMode;
                        muteBrightness = iterator.MuteBrightness;
                        muteLedBlinkMode = iterator.MuteLedBlinkMode;
                        muteColor = iterator.MuteColor;
                        unMuteBrightness = iterator.UnMuteBrightness;
                        unMuteLedBlinkMode = iterator.UnMuteLedBlinkMode;
                        unmuteColor = iterator.UnmuteColor;
                        first = false;
                    }
                    if (iterator.CTBFMode != cTBFMode ||
                        iterator.MuteBrightness != muteBrightness ||
                        iterator.MuteLedBlinkMode != muteLedBlinkMode ||
                        iterator.MuteColor != muteColor ||
                        iterator.UnMuteBrightness != unMuteBrightness ||
                        iterator.UnMuteLedBlinkMode != unMuteLedBlinkMode ||
                        iterator.UnmuteColor != unmuteColor)
                    {
                        return true;
                    }
                }
                // Reached only when every channel matches on all seven configuration bytes.
                return AreBFZonesIndeterminate();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets whether multi-selected CBMACTHMicrophones have different BF Zones.
        /// </summary>
        private bool AreBFZonesIndeterminate()
        {
            // Zone slot i of every channel is compared with the same slot on the
            // selected channel. A single selected channel gives false.
            for (int i = 0; i < (SelectedChannel as CBMACTHMicrophone).BFZone.Length; i++)
            {
                // j starts at 0, so every channel is checked, including the selected one, which
                // always matches itself.
                for (int j = 0; j < Channels.Count; j++)
                {
                    // Only each zone's Enable is compared; other zone properties never make this
                    // flag true.
                    if ((Channels[j] as CBMACTHMicrophone).BFZone[i].Enable != (SelectedChannel as CBMACTHMicrophone).BFZone[i].Enable)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region Overridden methods

        /// <summary>
        /// Handles changing values when the selected channel is changed.
        /// </summary>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // Handle Old Channel
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                (oldChannel as CBMACTHMicrophone).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
                (oldChannel as CBMACTHMicrophone).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
                (oldChannel as CBMACTHMicrophone).PostGateMeter.PropertyChanged -= PostGateMeter_PropertyChanged;
                (oldChannel as CBMACTHMicrophone).ERLMeter.PropertyChanged -= ERLMeter_PropertyChanged;
                (oldChannel as CBMACTHMicrophone).ERLEMeter.PropertyChanged -= ERLEMeter_PropertyChanged;
                // The unsubscribing above runs only when the old and new channels differ, so
                // selecting the same channel again keeps its handlers; its meters are switched off
                // only if meters are available and the model is active.
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(false, oldChannel);
                }
            }

            // Handle New Channel
            if (newChannel != null)
            {
                (newChannel as CBMACTHMicrophone).PreGainMeter.PropertyChanged += PreGainMeter_PropertyChanged;
                (newChannel as CBMACTHMicrophone).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;
                (newChannel as CBMACTHMicrophone).PostGateMeter.PropertyChanged += PostGateMeter_PropertyChanged;
                (newChannel as CBMACTHMicrophone).ERLMeter.PropertyChanged += ERLMeter_PropertyChanged;
                (newChannel as CBMACTHMicrophone).ERLEMeter.PropertyChanged += ERLEMeter_PropertyChanged;
                // Meters on the newly selected channel are switched on under the same availability
                // and active conditions that switched the old ones off.
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(true, newChannel);
                }
            }

            // The base method runs after the handler swap, so the new channel's meter events
            // already reach this model by then.
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Switches all five meters of one channel on or off with a single command, in a fixed
        /// order: pre-gain, post-gain, post-gate, ERL, ERLE.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            // A null channel is rejected before any cast, since the casts below would dereference
            // it.
            if (channel == null) throw new ArgumentNullException("channel");
            // Each slot wraps one of the channel's meter objects in a new CMeter, so the command
            // holds these wrappers rather than the live meters.
            CMeter[] meters = new CMeter[5];
            meters[0] = new CMeter((channel as CBMACTHMicrophone).PreGainMeter);
            meters[1] = new CMeter((channel as CBMACTHMicrophone).PostGainMeter);
            meters[2] = new CMeter((channel as CBMACTHMicrophone).PostGateMeter);
            meters[3] = new CMeter((channel as CBMACTHMicrophone).ERLMeter);
            meters[4] = new CMeter((channel as CBMACTHMicrophone).ERLEMeter);

            // The bool is sent as a byte: true becomes 1 and false becomes 0.
            CMeterCmd cmd = new CMeterCmd
            {
                Enable = enable ? (byte)1 : (byte)0,
                Meter = meters
            };
            // One command covers all five meters, so they cannot end up in different states from a
            // single call.
            CommandConsumer.SendCommand(cmd);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Syncs the automatic level control enable for all selected devices.
        /// </summary>
        public void SyncAutomaticLevelControlEnable()
        {
            // Reads the selected channel's value through the AutomaticLevelControlEnable getter
            // and passes true, unlike the property setter, which passes false.
            SetValue(CBMACTHMicrophone.AutomaticLevelControlEnablePropertyID, AutomaticLevelControlEnable, true);
        }

        /// <summary>
        /// Syncs the filter settings for all selected devices.
        /// </summary>
        public void SyncFilter()
        {
            // Each filter slot of the selected channel is serialized under a wrapper "Filter"
            // element, then applied to every other channel at the same slot index.
            for (int i = 0; i < (SelectedChannel as CBMACTHMicrophone).Filter.Length; i++)
            {
                XElement outParent = new XElement("Filter");
                (SelectedChannel as IHaveFilters).Filter[i].ToXml(ref outParent, "", 0);
                // The wrapper is dropped and its first child is kept; Enumerable.First throws
                // InvalidOperationException if ToXml wrote no child.
                outParent = outParent.Elements().First();
                foreach (IChannel iterator in Channels)
                {
                    // The selected channel is recognised by LocationID and skipped, so with one
                    // channel no command is sent.
                    if (iterator.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        continue;
                    }

                    // A new object of the target filter's runtime type is built from that target
                    // filter, so the target's subclass is kept; the selected settings are then
                    // read into it from XML.
                    CFilter tmp = (CFilter)Activator.CreateInstance((iterator as IHaveFilters).Filter[i].GetType(), new object[] { (iterator as IHaveFilters).Filter[i] });
                    tmp.FromXml(outParent, "", true, true);

                    CSetValueObjectCmd cmd = new CSetValueObjectCmd
                    {
                        ObjectData = tmp,
                        LocationID = new CLocationID(tmp.LocationID)
                    };

                    // One command is sent per filter slot per other channel; with 3 channels and 4
                    // slots that is 2 times 4, or 8 commands, each addressed by the rebuilt
                    // filter's LocationID.
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Syncs the noise canceller settings for all selected devices.
        /// </summary>
        public void SyncNoiseCanceller()
        {
            // The noise canceller is a single object per channel, so this is the filter sync
            // without the slot loop: one XML snapshot and one command per other channel.
            XElement outParent = new XElement("NoiseCanceller");
            (SelectedChannel as IHaveNoiseCancellation).NoiseCancellation.ToXml(ref outParent, "", 0);
            outParent = outParent.Elements().First();
            foreach (IChannel iterator in Channels)
            {
                if (iterator.LocationID.Equals(SelectedChannel.LocationID))
                {
                    continue;
                }

                // The target's noise canceller type is kept by building a new instance from it
                // before the selected settings are loaded from XML.
                CNoiseCancellation tmp = (CNoiseCancellation)Activator.CreateInstance((iterator as IHaveNoiseCancellation).NoiseCancellation.GetType(), new object[] { (iterator as IHaveNoiseCancellation).NoiseCancellation });
                tmp.FromXml(outParent, "", true, true);

                CSetValueObjectCmd cmd = new CSetValueObjectCmd
                {
                    ObjectData = tmp,
                    LocationID = new CLocationID(tmp.LocationID)
                };

                CommandConsumer.SendCommand(cmd);
            }
        }

        /// <summary>
        /// Syncs the Aec settings for all selected devices.
        /// </summary>
        public void SyncAEC()
        {
            // The three values that HDEchoCancellerIndeterminate compares are each pushed with
            // their own SetValue call, passing true as the sync methods do.
            SetValue(CBMACTHMicrophone.HDEchoCancelEnablePropertyID, (SelectedChannel as CBMACTHMicrophone).HDEchoCancelEnable, true);
            SetValue(CBMACTHMicrophone.NonLinearProcessingPropertyID, (SelectedChannel as CBMACTHMicrophone).NonLinearProcessing, true);
            SetValue(CBMACTHMicrophone.RefGainPropertyID, (SelectedChannel as CBMACTHMicrophone).RefGain, true);
        }

        /// <summary>
        /// Syncs the gate settings for all selected devices.
        /// </summary>
        public void SyncGate()
        {
            // The gate is synced the same way as the noise canceller: one XML snapshot of the
            // selected gate, then one command per other channel.
            XElement outParent = new XElement("Gate");
            (SelectedChannel as IHaveGate).Gate.ToXml(ref outParent, "", 0);
            outParent = outParent.Elements().First();
            foreach (IChannel iterator in Channels)
            {
                if (iterator.LocationID.Equals(SelectedChannel.LocationID))
                {
                    continue;
                }

                // The rebuilt gate keeps the target gate's runtime type and takes the selected
                // channel's settings from the XML.
                CGate tmp = (CGate)Activator.CreateInstance((iterator as IHaveGate).Gate.GetType(), new object[] { (iterator as IHaveGate).Gate });
                tmp.FromXml(outParent, "", true, true);

                CSetValueObjectCmd cmd = new CSetValueObjectCmd
                {
                    ObjectData = tmp,
                    LocationID = new CLocationID(tmp.LocationID)
                };

                CommandConsumer.SendCommand(cmd);
            }
        }

        /// <summary>
        /// Syncs the bma configuration properties for all selected devices.
        /// </summary>
        public void SyncBMAConfig()
        {
            // The seven configuration bytes compared by AreBMAConfigPropertiesIndeterminate are
            // pushed first, then the zones below.
            SetValue(CBMACTHMicrophone.CTBFModePropertyID, (SelectedChannel as CBMACTHMicrophone).CTBFMode, true);
            SetValue(CBMACTHMicrophone.MuteBrightnessPropertyID, (SelectedChannel as CBMACTHMicrophone).MuteBrightness, true);
            SetValue(CBMACTHMicrophone.MuteLedBlinkModePropertyID, (SelectedChannel as CBMACTHMicrophone).MuteLedBlinkMode, true);
            SetValue(CBMACTHMicrophone.MuteColorPropertyID, (SelectedChannel as CBMACTHMicrophone).MuteColor, true);
            SetValue(CBMACTHMicrophone.UnMuteBrightnessPropertyID, (SelectedChannel as CBMACTHMicrophone).UnMuteBrightness, true);
            SetValue(CBMACTHMicrophone.UnMuteLedBlinkModePropertyID, (SelectedChannel as CBMACTHMicrophone).UnMuteLedBlinkMode, true);
            SetValue(CBMACTHMicrophone.UnmuteColorPropertyID, (SelectedChannel as CBMACTHMicrophone).UnmuteColor, true);

            // Zones are synced slot by slot, with the slot count taken from the selected channel's
            // BFZone array.
            for (int i = 0; i < (SelectedChannel as CBMACTHMicrophone).BFZone.Length; i++)
            {
                XElement outParent = new XElement("BFZones");
                (SelectedChannel as IBMAZones).BFZone[i].ToXml(ref outParent, "", 0);
                // The wrapper "BFZones" element is dropped and its first child holds the
                // serialized zone.
                outParent = outParent.Elements().First();
                foreach (IChannel iterator in Channels)
                {
                    if (iterator.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        continue;
                    }

                    // Each target zone is rebuilt from that channel's zone at the same index, then
                    // the selected zone's settings are loaded from XML.
                    CBFZone tmp = (CBFZone)Activator.CreateInstance((iterator as IBMAZones).BFZone[i].GetType(), new object[] { (iterator as IBMAZones).BFZone[i] });
                    tmp.FromXml(outParent, "", true, true);

                    CSetValueObjectCmd cmd = new CSetValueObjectCmd
                    {
                        ObjectData = tmp,
                        LocationID = new CLocationID(tmp.LocationID)
                    };

                    // One command is sent per zone slot per other channel, addressed by the
                    // rebuilt zone's LocationID.
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }
        #endregion
    }
}
