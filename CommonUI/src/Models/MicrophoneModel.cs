/*
 * Presents one or more microphone channels (CMicrophone) as a single editable view model. Getters
 * read the selected channel, and setters write through the inherited SetValue and SetObjectValue.
 * Indeterminate properties report when the channels in Channels disagree on a setting. Handlers
 * that the collection-change handler attaches to each microphone and its processing blocks turn
 * block changes into this model's own property notifications. The meter handlers and device
 * metering follow only the selected channel, in SelectedChannelChanged. The Sync methods copy the
 * selected channel's settings to every other channel in the set.
 */
using CommonUI.Helpers;
using CommonUI.Properties;
using CommonUI.ViewModels;
using WeldeNor;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace CommonUI.Models
{
    /// <summary>
    /// Most getters cast SelectedChannel to CMicrophone, so they expect a selected channel of that
    /// type; any other value makes the cast yield null and the member access throw.
    /// </summary>
    public class MicrophoneModel : ChannelModel
    {
        #region Construction / Initialization

        /// <summary>
        /// Event wiring starts here: every microphone later added to Channels gets its handlers
        /// through Channels_CollectionChanged.
        /// </summary>
        public MicrophoneModel()
        {
            // Only channels added after this subscription are seen, because the handler reacts to
            // NewItems rather than scanning the existing collection.
            Channels.CollectionChanged += Channels_CollectionChanged;
        }

        #endregion

        #region IDispose Methods

        /// <summary>
        /// Reverses the wiring done in Channels_CollectionChanged for every microphone still in the
        /// collection, then lets the base class finish disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The collection subscription is dropped first, so no new handlers can be attached
            // while the channels are being unhooked.
            Channels.CollectionChanged -= Channels_CollectionChanged;

            // Each CMicrophone gets its own handler plus one each on AGC, NoiseCancellation, Gate,
            // MicDelay, each filter and SignalGenerator, matching what was subscribed.
            foreach (CMicrophone microphone in Channels)
            {
                microphone.PropertyChanged -= Channel_PropertyChanged;
                microphone.AGC.PropertyChanged -= AGC_PropertyChanged;
                microphone.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;
                microphone.Gate.PropertyChanged -= Gate_PropertyChanged;
                microphone.MicDelay.PropertyChanged -= MicDelay_PropertyChanged;
                // The filters are walked one by one because each CFilter in the array raises its
                // own PropertyChanged.
                foreach (CFilter filter in microphone.Filter)
                {
                    filter.PropertyChanged -= Filter_PropertyChanged;
                }
                microphone.SignalGenerator.PropertyChanged -= SignalGenerator_PropertyChanged;
            }
            // The base call comes last, after this class has removed its own handlers.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps the handler subscriptions in step with the collection: items in NewItems are
        /// subscribed and items in OldItems are unsubscribed.
        /// </summary>
        private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems is null for notifications that only remove items, so it is tested before
            // the loop.
            if (e.NewItems != null)
            {
                // Each entry is cast to CMicrophone, so the collection is expected to hold only
                // microphones.
                foreach (CMicrophone microphone in e.NewItems)
                {
                    microphone.PropertyChanged += Channel_PropertyChanged;
                    microphone.AGC.PropertyChanged += AGC_PropertyChanged;
                    microphone.NoiseCancellation.PropertyChanged += NoiseCancellation_PropertyChanged;
                    microphone.Gate.PropertyChanged += Gate_PropertyChanged;
                    microphone.MicDelay.PropertyChanged += MicDelay_PropertyChanged;
                    foreach (CFilter filter in microphone.Filter)
                    {
                        filter.PropertyChanged += Filter_PropertyChanged;
                    }
                    microphone.SignalGenerator.PropertyChanged += SignalGenerator_PropertyChanged;
                }
            }
            // A Replace notification fills both lists, so the replaced microphone is unhooked and
            // the new one is hooked in the same call.
            if (e.OldItems != null)
            {
                foreach (CMicrophone microphone in e.OldItems)
                {
                    microphone.PropertyChanged -= Channel_PropertyChanged;
                    microphone.AGC.PropertyChanged -= AGC_PropertyChanged;
                    microphone.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;
                    microphone.Gate.PropertyChanged -= Gate_PropertyChanged;
                    microphone.MicDelay.PropertyChanged -= MicDelay_PropertyChanged;
                    foreach (CFilter filter in microphone.Filter)
                    {
                        filter.PropertyChanged -= Filter_PropertyChanged;
                    }
                    microphone.SignalGenerator.PropertyChanged -= SignalGenerator_PropertyChanged;
                }
            }
        }
        /// <summary>
        /// A change to either delay setting can alter both the selected channel's delay status and
        /// whether channels disagree, so both names are raised.
        /// </summary>
        private void MicDelay_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // "Enable" is shared by several block types, but only the MicDelay objects are
                // wired to this handler, so the name is unambiguous here.
                case "Enable":
                case "DelayTime":
                    RaisePropertyChanged("MicDelayStatus");
                    RaisePropertyChanged("MicDelayIndeterminate");
                    break;
            }
        }
        /// <summary>
        /// The gate has no single status value in this model, so any of the eight compared settings
        /// raises only GateIndeterminate.
        /// </summary>
        private void Gate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // These cases are exactly the fields that GateIndeterminate compares, so any gate
                // change that could alter that result refreshes it.
                case "GateMode":
                case "GateHold":
                case "GateRatio":
                case "AmbientLevel":
                case "DecayRate":
                case "OffAttenuation":
                case "AdaptiveAmbientEnable":
                case "ChairmanOverrideEnable":
                    RaisePropertyChanged("GateIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Any one filter changing refreshes FilterStatus and FiltersIndeterminate, which both loop
        /// over every filter, so the handler does not need to know which filter raised the event.
        /// </summary>
        private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                case "FilterType":
                case "FilterSubType":
                case "Frequency":
                case "FilterGain":
                case "Bandwidth":
                case "FilterSlope":
                    RaisePropertyChanged("FilterStatus");
                    RaisePropertyChanged("FiltersIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// The listed names are the AGC fields read by AgcStatus and AgcIndeterminate.
        /// </summary>
        private void AGC_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                case "Attack":
                case "Gain":
                case "Target":
                case "Threshold":
                    RaisePropertyChanged("AgcStatus");
                    RaisePropertyChanged("AgcIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Translates microphone-level property changes into this model's names. Several
        /// echo-canceller fields all map to one status and one indeterminate flag.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "PhantomPowerEnable":
                    RaisePropertyChanged("PhantomPowerEnable");
                    RaisePropertyChanged("PhantomPowerEnableIndeterminate");
                    break;
                // The same property name is re-raised so that bindings on this model's CoarseGain
                // refresh alongside the mixed-value flag.
                case "CoarseGain":
                    RaisePropertyChanged("CoarseGain");
                    RaisePropertyChanged("CoarseGainIndeterminate");
                    break;
                // These five cases match the fields compared in EchoCancellerIndeterminate, so any
                // of them can change that result.
                case "PushToTalkEnable":
                case "PushToTalkThreshold":
                case "NonLinearProcessing":
                case "RefGain":
                case "EchoCancelEnable":
                    RaisePropertyChanged("EchoCancelEnableStatus");
                    RaisePropertyChanged("EchoCancellerIndeterminate");
                    break;
                case "LineInput":
                    RaisePropertyChanged("LineInput");
                    RaisePropertyChanged("LineInputIndeterminate");
                    break;
                // AgcIndeterminate compares AgcAlcMode together with the AGC block fields, so a
                // mode change must refresh it as well as the mode's own flag.
                case nameof(CMicrophone.AgcAlcMode):
                    RaisePropertyChanged(nameof(CMicrophone.AgcAlcMode));
                    RaisePropertyChanged(nameof(AgcAlcModeIndeterminate));
                    RaisePropertyChanged(nameof(AgcIndeterminate));
                    break;
            }
        }

        /// <summary>
        /// Enable and level are the two values NoiseCancellationIndeterminate compares, so both
        /// trigger a refresh.
        /// </summary>
        private void NoiseCancellation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                case "NoiseCancellationLevel":
                    RaisePropertyChanged("NoiseCancellationStatus");
                    RaisePropertyChanged("NoiseCancellationIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// SigGenEnabledIndeterminate compares only Enable, but changes to frequency, type or
        /// amplitude still re-raise both names.
        /// </summary>
        private void SignalGenerator_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                case "Frequency":
                case "SignalGeneratorType":
                case "Amplitude":
                    RaisePropertyChanged("SigGenEnabled");
                    RaisePropertyChanged("SigGenEnabledIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// The meter handlers below are attached only to the selected channel's meters in
        /// SelectedChannelChanged. They forward each "Level" change as this model's matching level
        /// property.
        /// </summary>
        private void ERLEMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged(nameof(ERLEMeterLevel));
            }
        }

        /// <summary>
        /// AecStatusLevel is derived from ERLMeterLevel, so an ERL level change raises both names.
        /// </summary>
        private void ERLMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged(nameof(ERLMeterLevel));
                RaisePropertyChanged(nameof(AecStatusLevel));
            }
        }

        /// <summary>
        /// Ignores other property names, so bindings refresh only when the post-gate reading
        /// changes.
        /// </summary>
        private void PostGateMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged(nameof(PostGateMeterLevel));
            }
        }

        private void PostProcessMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged(nameof(PostProcessMeterLevel));
            }
        }

        private void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged(nameof(PostGainMeterLevel));
            }
        }

        /// <summary>
        /// Same forwarding pattern for the pre-gain meter of the selected channel.
        /// </summary>
        private void PreGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged(nameof(PreGainMeterLevel));
            }
        }

        #endregion

        /// <summary>
        /// Built lazily on the first read of AudioSourceList and kept after that; nothing in this
        /// class clears it.
        /// </summary>
        private List<ChannelSource> _AudioSourceList;
        public List<ChannelSource> AudioSourceList
        {
            get
            {
                // A null field means the list has never been built, so the first getter call
                // builds it and later calls reuse the same instance.
                if (_AudioSourceList == null)
                {
                    RebuildChannelSourceList();
                }
                return _AudioSourceList;
            }
        }

        /// <summary>
        /// Replaces the cached list: template channels get an empty list, and every other channel
        /// type gets one entry.
        /// </summary>
        private void RebuildChannelSourceList()
        {
            _AudioSourceList = new List<ChannelSource>();

            // Returns after the list is created, so templates still get a non-null, empty list.
            if (ChannelType == EChannelType.Template)
                return;

            // The single entry pairs a default-constructed CLocationID with the Connector resource
            // text.
            _AudioSourceList.Add(new ChannelSource(new CLocationID(), Resources.Connector));
        }

        /// <summary>
        /// Looks the ID up in AudioSourceList, which builds the list first if needed, and returns
        /// the first match or the default value when none matches.
        /// </summary>
        private ChannelSource ChannelSourceByID(uint channelSourceID)
        {
            return AudioSourceList.Where(s => s.SourceID.Equals(channelSourceID)).FirstOrDefault();
        }

        /// <summary>
        /// Read straight from the selected microphone, with no comparison across channels.
        /// </summary>
        public CLocationID AudioSourceLocationID => (SelectedChannel as CMicrophone).AudioSourceLocationID;

        /// <summary>
        /// Turning line input on may ask for confirmation. Once accepted, it writes the flag and
        /// resets related settings through LineInputChangeProperties.
        /// </summary>
        public bool LineInput
        {
            get { return (SelectedChannel as CMicrophone).LineInput; }
            set
            {
                bool proceed = true;
                bool newValue = value;
                bool isInGatingGroup = false;

                // For Adhoc and Group models, any channel in the set counts. The loop stops at the
                // first channel found in a gating group.
                if (ChannelType == EChannelType.Adhoc || ChannelType == EChannelType.Group)
                {
                    foreach (IChannel channel in Channels)
                    {
                        isInGatingGroup = AlreadyAssignedToGatingGroup(channel);
                        if (isInGatingGroup)
                            break;
                    }
                }
                else
                {
                    // For other channel types only the selected channel is checked.
                    isInGatingGroup = AlreadyAssignedToGatingGroup(SelectedChannel);
                }

                // The warning is shown only when switching line input on for a channel in a gating
                // group. Switching it off never prompts.
                if (newValue && isInGatingGroup)
                {
                    proceed =
                        C1MessageBox.Show(Resources.SetLineInputWarningMessage, Resources.Warning,
                            MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                }

                // If the user answers No, nothing is written and no dependent settings change.
                if (proceed)
                {
                    // Written through SetValue with the final argument false, the same way the
                    // other simple setters write.
                    SetValue(CMicrophone.LineInputPropertyID, value, false);

                    // Runs after the flag is written, and pushes either off values or defaults for
                    // the dependent settings.
                    LineInputChangeProperties(value);
                }
                // Raised even when the change was declined, so a bound control reads the value
                // again and shows the setting as it still stands.
                RaisePropertyChanged(nameof(LineInput));
                RaisePropertyChanged(nameof(LineInputIndeterminate));
            }
        }

        /// <summary>
        /// The first channel's value is the reference and every channel is compared with it. For
        /// example, LineInput values true, true, false return true at the third channel.
        /// </summary>
        public bool LineInputIndeterminate
        {
            get
            {
                bool isFirst = true;
                bool val = false;
                foreach (CMicrophone channel in Channels)
                {
                    if (isFirst)
                    {
                        val = channel.LineInput;
                        isFirst = false;
                    }
                    if (channel.LineInput != val)
                        return true;
                }
                // Reached when every channel matched, and also when Channels is empty or holds a
                // single microphone.
                return false;
            }
        }

        public bool PhantomPowerEnable
        {
            get { return (SelectedChannel as CMicrophone).PhantomPowerEnable; }
            set { SetValue(CMicrophone.PhantomPowerEnablePropertyID, value, false); }
        }

        /// <summary>
        /// Same first-value comparison as LineInputIndeterminate, applied to PhantomPowerEnable.
        /// </summary>
        public bool PhantomPowerEnableIndeterminate
        {
            get
            {
                bool isFirst = true;
                bool val = false;
                foreach (CMicrophone channel in Channels)
                {
                    if (isFirst)
                    {
                        val = channel.PhantomPowerEnable;
                        isFirst = false;
                    }
                    if (channel.PhantomPowerEnable != val)
                        return true;
                }
                return false;
            }
        }

        public byte CoarseGain
        {
            get { return (SelectedChannel as CMicrophone).CoarseGain; }
            set { SetValue(CMicrophone.CoarseGainPropertyID, value, false); }
        }

        /// <summary>
        /// Compares every channel's CoarseGain with the first one's. For example, 12, 12, 12
        /// returns false and 12, 15 returns true.
        /// </summary>
        public bool CoarseGainIndeterminate
        {
            get
            {
                bool fresh = true;
                // The byte gain is stored as float, and every byte value is exact in a float, so
                // the comparison stays exact.
                float val = 0.0f;
                foreach (CMicrophone channel in Channels)
                {
                    if (fresh)
                    {
                        val = channel.CoarseGain;
                        fresh = false;
                    }
                    if (channel.CoarseGain != val)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Read-only status taken from the selected microphone. Changes arrive through
        /// Channel_PropertyChanged as EchoCancelEnableStatus.
        /// </summary>
        public byte EchoCancelEnableStatus
        {
            get { return (SelectedChannel as CMicrophone).EchoCancelEnable; }
        }
        /// <summary>
        /// The echo-canceller state counts as mixed if any one of five fields differs from the
        /// first channel, not only the enable flag.
        /// </summary>
        public bool EchoCancellerIndeterminate
        {
            get
            {
                bool fresh = true;
                byte echoCancelSetting = 0;
                Boolean pushToTalk = false;
                Decimal ptThreshold = 0.0m;
                byte nonlinearProcessing = 0;
                Int16 refGain = 0;
                foreach (CMicrophone channel in Channels)
                {
                    if (fresh)
                    {
                        echoCancelSetting = channel.EchoCancelEnable;
                        pushToTalk = channel.PushToTalkEnable;
                        ptThreshold = channel.PushToTalkThreshold;
                        nonlinearProcessing = channel.NonLinearProcessing;
                        refGain = channel.RefGain;
                        fresh = false;
                    }
                    // Any single difference ends the loop with true. The values are taken from the
                    // first channel on the first pass, so that channel never differs from itself.
                    if (channel.EchoCancelEnable != echoCancelSetting ||
                        channel.PushToTalkEnable != pushToTalk ||
                        channel.PushToTalkThreshold != ptThreshold ||
                        channel.NonLinearProcessing != nonlinearProcessing ||
                        channel.RefGain != refGain)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Reports ERLMeterLevel while connected and the fixed value -99 otherwise.
        /// </summary>
        public decimal AecStatusLevel
        {
            get { return IsConnected ? ERLMeterLevel : -99; }
        }

        /// <summary>
        /// Read-only view of the selected microphone's noise-cancellation enable byte.
        /// </summary>
        public byte NoiseCancellationStatus
        {
            get { return (SelectedChannel as CMicrophone).NoiseCancellation.Enable; }
        }

        /// <summary>
        /// Channels differ if either the enable byte or the level differs from the first channel's.
        /// </summary>
        public bool NoiseCancellationIndeterminate
        {
            get
            {
                bool fresh = true;
                byte noiseCancellationSetting = 0;
                byte noiseCancellationLevel = 0;
                foreach (CMicrophone channel in Channels)
                {
                    if (fresh)
                    {
                        noiseCancellationSetting = channel.NoiseCancellation.Enable;
                        noiseCancellationLevel = channel.NoiseCancellation.NoiseCancellationLevel;
                        fresh = false;
                    }
                    if (channel.NoiseCancellation.Enable != noiseCancellationSetting ||
                        channel.NoiseCancellation.NoiseCancellationLevel != noiseCancellationLevel)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Reports 1 if at least one filter on the selected microphone has a non-zero FilterType
        /// and Enable equal to 1; otherwise it reports 0, including when there are no filters.
        /// </summary>
        public byte FilterStatus
        {
            get
            {
                foreach (CFilter filter in (SelectedChannel as CMicrophone).Filter)
                {
                    // A filter whose type is 0 does not count as active even when it is enabled.
                    if ((filter.FilterType != 0) && (filter.Enable == 1))
                        return 1;
                }
                return 0;
            }
        }
        /// <summary>
        /// Compares each filter slot j of every channel after the first with the same slot on
        /// Channels[0], using FilterEquals.
        /// </summary>
        public bool FiltersIndeterminate
        {
            get
            {
                // The number of filter slots is taken from the selected microphone, and that count
                // is applied to every channel.
                for (int j = 0; j < (SelectedChannel as CMicrophone).Filter.Length; j++)
                {
                    // Starts at 1 because Channels[0] is the reference. With fewer than two
                    // channels the inner loop never runs and the result is false.
                    for (int i = 1; i < Channels.Count; i++)
                    {
                        if (!(Channels[i] as CMicrophone).Filter[j].FilterEquals((Channels[0] as CMicrophone).Filter[j]))
                            return true;
                    }
                }
                return false;
            }
        }

        public byte AgcStatus
        {
            get { return (SelectedChannel as CMicrophone).AGC.Enable; }
        }

        /// <summary>
        /// Mixes the microphone's AgcAlcMode with the AGC block's gain, target, attack and
        /// threshold, so a mode difference alone also marks AGC as mixed.
        /// </summary>
        public bool AgcIndeterminate
        {
            get
            {
                bool isFirst = true;
                byte amMode = 0;
                decimal gain = 0;
                decimal target = 0;
                UInt16 attack = 0;
                decimal threshold = 0;
                foreach (CMicrophone channel in Channels)
                {
                    if (isFirst)
                    {
                        amMode = channel.AgcAlcMode;
                        gain = channel.AGC.Gain;
                        target = channel.AGC.Target;
                        attack = channel.AGC.Attack;
                        threshold = channel.AGC.Threshold;
                        isFirst = false;
                    }
                    // Any one of the five fields differing from the first channel's makes the
                    // result true.
                    if (channel.AgcAlcMode != amMode ||
                        channel.AGC.Gain != gain ||
                        channel.AGC.Target != target ||
                        channel.AGC.Attack != attack ||
                        channel.AGC.Threshold != threshold)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Written on the microphone itself through SetValue, not on the AGC block.
        /// </summary>
        public byte AgcAlcMode
        {
            get { return (SelectedChannel as CMicrophone).AgcAlcMode; }
            set { SetValue(CMicrophone.AgcAlcModePropertyID, value, false); }
        }

        /// <summary>
        /// Checks only the mode byte, while AgcIndeterminate also covers the AGC block fields.
        /// </summary>
        public bool AgcAlcModeIndeterminate
        {
            get
            {
                bool isFirst = true;
                byte amMode = 0;
                foreach (CMicrophone channel in Channels)
                {
                    if (isFirst)
                    {
                        amMode = channel.AgcAlcMode;
                        isFirst = false;
                    }
                    if (channel.AgcAlcMode != amMode)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Read-only status of the selected microphone's delay block.
        /// </summary>
        public byte MicDelayStatus
        {
            get { return (SelectedChannel as CMicrophone).MicDelay.Enable; }
        }

        /// <summary>
        /// Enable and DelayTime are the two fields compared. A channel matching on one but not the
        /// other still counts as mixed.
        /// </summary>
        public bool MicDelayIndeterminate
        {
            get
            {
                bool isFirst = true;
                byte enable = 0;
                decimal delayTime = 0;
                foreach (CMicrophone channel in Channels)
                {
                    if (isFirst)
                    {
                        enable = channel.MicDelay.Enable;
                        delayTime = channel.MicDelay.DelayTime;
                        isFirst = false;
                    }
                    if (channel.MicDelay.Enable != enable ||
                        channel.MicDelay.DelayTime != delayTime)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Returns 0 for every channel.
        /// </summary>
        public byte GatePresence
        {
            get { return 0; }
        }

        /// <summary>
        /// Reads the gate through the IHaveGate interface rather than a CMicrophone cast, comparing
        /// eight gate fields against the first channel's values.
        /// </summary>
        public bool GateIndeterminate
        {
            get
            {
                bool isFirst = true;
                byte gateMode = 0;
                decimal gateHold = 0;
                byte gateRatio = 0;
                decimal ambientLevel = 0;
                byte decayRate = 0;
                decimal attenuate = 0;
                bool adaptiveAmbinet = false;
                bool chairmanOverride = false;
                foreach (IChannel channel in Channels)
                {
                    // Each channel is cast with as and then used directly, so every channel is
                    // expected to implement IHaveGate.
                    IHaveGate gateChannel = channel as IHaveGate;
                    if (isFirst)
                    {
                        gateMode = gateChannel.Gate.GateMode;
                        gateHold = gateChannel.Gate.GateHold;
                        gateRatio = gateChannel.Gate.GateRatio;
                        ambientLevel = gateChannel.Gate.AmbientLevel;
                        decayRate = gateChannel.Gate.DecayRate;
                        attenuate = gateChannel.Gate.OffAttenuation;
                        adaptiveAmbinet = gateChannel.Gate.AdaptiveAmbientEnable;
                        chairmanOverride = gateChannel.Gate.ChairmanOverrideEnable;
                        isFirst = false;
                    }
                    if (gateChannel.Gate.GateMode != gateMode ||
                        gateChannel.Gate.GateHold != gateHold ||
                        gateChannel.Gate.GateRatio != gateRatio ||
                        gateChannel.Gate.AmbientLevel != ambientLevel ||
                        gateChannel.Gate.DecayRate != decayRate ||
                        gateChannel.Gate.OffAttenuation != attenuate ||
                        gateChannel.Gate.AdaptiveAmbientEnable != adaptiveAmbinet ||
                        gateChannel.Gate.ChairmanOverrideEnable != chairmanOverride)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public byte SigGenEnabled
        {
            get { return (SelectedChannel as CMicrophone).SignalGenerator.Enable; }
            // Enable is the signal generator's own property, so the write is addressed to it.
            set { SetObjectValue((SelectedChannel as CMicrophone).SignalGenerator.LocationID, CSignalGenerator.EnablePropertyID, value); }
        }

        /// <summary>
        /// Only the enable byte of each channel's signal generator is compared; frequency, type and
        /// amplitude are not.
        /// </summary>
        public bool SigGenEnabledIndeterminate
        {
            get
            {
                bool isFirst = true;
                byte sigGenEnable = 0;
                foreach (IChannel i in Channels)
                {
                    IHaveSignalGenerator channel = i as IHaveSignalGenerator;
                    if (isFirst)
                    {
                        sigGenEnable = channel.SignalGenerator.Enable;
                        isFirst = false;
                    }
                    if (channel.SignalGenerator.Enable != sigGenEnable)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The level properties below read the selected channel's meters. Their notifications come
        /// from the meter handlers attached in SelectedChannelChanged.
        /// </summary>
        public decimal PreGainMeterLevel => (SelectedChannel as CMicrophone).PreGainMeter.Level;

        public decimal PostGainMeterLevel => (SelectedChannel as CMicrophone).PostGainMeter.Level;

        public decimal PostProcessMeterLevel => (SelectedChannel as CMicrophone).PostProcessMeter.Level;

        public decimal PostGateMeterLevel => (SelectedChannel as CMicrophone).PostGateMeter.Level;

        public decimal ERLMeterLevel => (SelectedChannel as CMicrophone).ERLMeter.Level;

        public decimal ERLEMeterLevel => (SelectedChannel as CMicrophone).ERLEMeter.Level;

        /// <summary>
        /// These setters are also driven by LineInputChangeProperties when line input is toggled.
        /// </summary>
        public byte EchoCancelEnable
        {
            get => (SelectedChannel as CMicrophone).EchoCancelEnable;
            set => SetValue(CMicrophone.EchoCancelEnablePropertyID, value, false);
        }
        public byte NonLinearProcessing
        {
            get => (SelectedChannel as CMicrophone).NonLinearProcessing;
            set => SetValue(CMicrophone.NonLinearProcessingPropertyID, value, false);
        }
        public bool PushToTalkEnable
        {
            get => (SelectedChannel as CMicrophone).PushToTalkEnable;
            set => SetValue(CMicrophone.PushToTalkEnablePropertyID, value, false);
        }
        /// <summary>
        /// Unlike the microphone fields above, this value lives on the noise-cancellation block, so
        /// the write is addressed to that block's LocationID.
        /// </summary>
        public byte NoiseCancellerEnable
        { 
            get => (SelectedChannel as CMicrophone).NoiseCancellation.Enable;
            set => SetObjectValue((SelectedChannel as CMicrophone).NoiseCancellation.LocationID, CNoiseCancellation.EnablePropertyID, value, false);
        }

        /// <summary>
        /// Gate settings belong to the gate object, so the write goes through SetObjectValue with
        /// the gate's LocationID.
        /// </summary>
        public byte GateMode
        {
            get => (SelectedChannel as CMicrophone).Gate.GateMode;
            set => SetObjectValue((SelectedChannel as CMicrophone).Gate.LocationID, CGate.GateModePropertyID, value, false);
        }

        /// <summary>
        /// Moves the meter handlers from the old selection to the new one and switches device
        /// metering to match. The base class is told about the change last.
        /// </summary>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            if (oldChannel != null)
            {
                // Detaching and disabling are skipped when the same channel is selected again.
                if (!oldChannel.Equals(newChannel))
                {
                    (oldChannel as CMicrophone).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
                    (oldChannel as CMicrophone).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
                    (oldChannel as CMicrophone).PostProcessMeter.PropertyChanged -= PostProcessMeter_PropertyChanged;
                    (oldChannel as CMicrophone).PostGateMeter.PropertyChanged -= PostGateMeter_PropertyChanged;
                    (oldChannel as CMicrophone).ERLMeter.PropertyChanged -= ERLMeter_PropertyChanged;
                    (oldChannel as CMicrophone).ERLEMeter.PropertyChanged -= ERLEMeter_PropertyChanged;
                    // Metering is switched only when meters are available and the model is active,
                    // so an inactive model sends no meter commands.
                    if (AreMetersAvailable && IsActive)
                        EnableMeters(false, oldChannel);
                }
            }

            // The new channel's six meters are hooked so that their Level changes reach this
            // model's level properties.
            if (newChannel != null)
            {
                (newChannel as CMicrophone).PreGainMeter.PropertyChanged += PreGainMeter_PropertyChanged;
                (newChannel as CMicrophone).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;
                (newChannel as CMicrophone).PostProcessMeter.PropertyChanged += PostProcessMeter_PropertyChanged;
                (newChannel as CMicrophone).PostGateMeter.PropertyChanged += PostGateMeter_PropertyChanged;
                (newChannel as CMicrophone).ERLMeter.PropertyChanged += ERLMeter_PropertyChanged;
                (newChannel as CMicrophone).ERLEMeter.PropertyChanged += ERLEMeter_PropertyChanged;
                if (AreMetersAvailable && IsActive)
                    EnableMeters(true, newChannel);
            }

            // Called after the meter wiring, so the base class's handling of the change runs with
            // the new handlers already in place.
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Sends one command that switches all six meters of the given channel on or off together.
        /// A null channel throws ArgumentNullException.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
            {
                throw new ArgumentNullException(nameof(channel));
            }

            // Slots 0 to 5 hold new CMeter objects built from the microphone's pre-gain,
            // post-gain, post-process, post-gate, ERL and ERLE meters, in that order.
            CMeter[] meterArray = new CMeter[6];
            meterArray[0] = new CMeter((channel as CMicrophone).PreGainMeter);
            meterArray[1] = new CMeter((channel as CMicrophone).PostGainMeter);
            meterArray[2] = new CMeter((channel as CMicrophone).PostProcessMeter);
            meterArray[3] = new CMeter((channel as CMicrophone).PostGateMeter);
            meterArray[4] = new CMeter((channel as CMicrophone).ERLMeter);
            meterArray[5] = new CMeter((channel as CMicrophone).ERLEMeter);

            // Enable is sent as a byte: 1 to switch the meters on, 0 to switch them off.
            CMeterCmd meterCmd = new CMeterCmd
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = meterArray
            };
            CommandConsumer.SendCommand(meterCmd);
        }

        /// <summary>
        /// Copies the selected channel's signal-generator settings to every other channel, one
        /// command per channel. The other Sync methods that copy a whole block follow the same
        /// steps.
        /// </summary>
        public void SyncSignalGenerator()
        {
            XElement xml = new XElement("SignalGenerator");
            (SelectedChannel as IHaveSignalGenerator).SignalGenerator.ToXml(ref xml, "", 0);
            // ToXml writes into the wrapper element, so its first child is the generator's own
            // element, and that child is what gets applied to the others.
            xml = xml.Elements().First();
            foreach (IChannel channel in Channels)
            {
                // The selected channel is skipped because it is the source of the settings.
                if (channel.LocationID.Equals(SelectedChannel.LocationID))
                    continue;
                // Creates a new object of the target generator's runtime type, passing that
                // generator to the constructor, so the target channel's own generator is not
                // edited in place.
                CSignalGenerator sigGen = (CSignalGenerator)Activator.CreateInstance((channel as IHaveSignalGenerator).SignalGenerator.GetType(), (channel as IHaveSignalGenerator).SignalGenerator);
                // Applies the selected channel's XML on top of the newly created object.
                sigGen.FromXml(xml, "", true, true);
                // The command is addressed by the LocationID that the new object reports after
                // FromXml has run.
                CSetValueObjectCmd cmd = new CSetValueObjectCmd
                {
                    ObjectData = sigGen,
                    LocationID = new CLocationID(sigGen.LocationID)
                };
                CommandConsumer.SendCommand(cmd);
            }
        }

        /// <summary>
        /// Passes the selected channel's CoarseGain back through SetValue with the last argument
        /// true, where the property setter passes false.
        /// </summary>
        public void SyncCoarseGain()
        {
            SetValue(CMicrophone.CoarseGainPropertyID, CoarseGain, true);
        }

        /// <summary>
        /// Same pattern as SyncCoarseGain, for phantom power.
        /// </summary>
        public void SyncPhantomPower()
        {
            SetValue(CMicrophone.PhantomPowerEnablePropertyID, PhantomPowerEnable, true);
        }

        /// <summary>
        /// Copies the selected channel's AGC block to every other channel, using the same XML round
        /// trip as SyncSignalGenerator. AgcAlcMode lives on the microphone, so SyncAgcAlcMode sends
        /// it separately.
        /// </summary>
        public void SyncAGC()
        {
            XElement xml = new XElement("AGC");
            (SelectedChannel as IHaveAGC).AGC.ToXml(ref xml, "", 0);
            xml = xml.Elements().First();
            foreach (IChannel channel in Channels)
            {
                IHaveAGC ihc = channel as IHaveAGC;
                // The match is made on LocationID rather than object identity, so only the channel
                // at the selected location is skipped.
                if (ihc.LocationID.Equals(SelectedChannel.LocationID))
                    continue;
                CAGC agc = (CAGC)Activator.CreateInstance(ihc.AGC.GetType(), ihc.AGC);
                agc.FromXml(xml, "", true, true);
                CSetValueObjectCmd cmd = new CSetValueObjectCmd
                {
                    ObjectData = agc,
                    LocationID = new CLocationID(agc.LocationID)
                };
                CommandConsumer.SendCommand(cmd);
            }
        }

        /// <summary>
        /// Sends the selected AgcAlcMode through SetValue with the last argument true.
        /// </summary>
        public void SyncAgcAlcMode()
        {
            SetValue(CMicrophone.AgcAlcModePropertyID, AgcAlcMode, true);
        }

        /// <summary>
        /// Repeats the block copy once for each filter slot. Slot j of the selected channel is
        /// written to slot j of each other channel.
        /// </summary>
        public void SyncFilter()
        {
            // The slot count is taken from the selected channel, and Filter[j] is then indexed on
            // each other channel.
            for (int j = 0; j < (SelectedChannel as CMicrophone).Filter.Length; j++)
            {
                // A fresh wrapper element is used for each slot, so each pass applies only that
                // slot's serialized filter.
                XElement xml = new XElement("Filter");
                (SelectedChannel as IHaveFilters).Filter[j].ToXml(ref xml, "", 0);
                xml = xml.Elements().First();

                foreach (IChannel channel in Channels)
                {
                    IHaveFilters ihc = channel as IHaveFilters;
                    if (ihc.LocationID.Equals(SelectedChannel.LocationID))
                        continue;
                    CFilter filter = (CFilter)Activator.CreateInstance(ihc.Filter[j].GetType(), ihc.Filter[j]);
                    filter.FromXml(xml, "", true, true);
                    CSetValueObjectCmd cmd = new CSetValueObjectCmd
                    {
                        ObjectData = filter,
                        LocationID = new CLocationID(filter.LocationID)
                    };
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Copies the selected channel's noise-cancellation block to every other channel in the
        /// same way.
        /// </summary>
        public void SyncNoiseCanceller()
        {
            XElement xml = new XElement("NoiseCanceller");
            (SelectedChannel as IHaveNoiseCancellation).NoiseCancellation.ToXml(ref xml, "", 0);
            xml = xml.Elements().First();

            foreach (IChannel channel in Channels)
            {
                IHaveNoiseCancellation ihc = channel as IHaveNoiseCancellation;
                if (ihc.LocationID.Equals(SelectedChannel.LocationID))
                    continue;
                CNoiseCancellation nc = (CNoiseCancellation)Activator.CreateInstance(ihc.NoiseCancellation.GetType(), ihc.NoiseCancellation);
                nc.FromXml(xml, "", true, true);
                CSetValueObjectCmd cmd = new CSetValueObjectCmd
                {
                    ObjectData = nc,
                    LocationID = new CLocationID(nc.LocationID)
                };
                CommandConsumer.SendCommand(cmd);
            }
        }

        /// <summary>
        /// Sends the five microphone-level echo-canceller fields from the selected channel, the
        /// same five that EchoCancellerIndeterminate compares.
        /// </summary>
        public void SyncAEC()
        {
            SetValue(CMicrophone.EchoCancelEnablePropertyID, (SelectedChannel as CMicrophone).EchoCancelEnable, true);
            SetValue(CMicrophone.NonLinearProcessingPropertyID, (SelectedChannel as CMicrophone).NonLinearProcessing, true);
            SetValue(CMicrophone.PushToTalkEnablePropertyID, (SelectedChannel as CMicrophone).PushToTalkEnable, true);
            SetValue(CMicrophone.PushToTalkThresholdPropertyID, (SelectedChannel as CMicrophone).PushToTalkThreshold, true);
            SetValue(CMicrophone.RefGainPropertyID, (SelectedChannel as CMicrophone).RefGain, true);
        }

        /// <summary>
        /// Copies the selected channel's MicDelay block to the other channels.
        /// </summary>
        public void SyncMicDelay()
        {
            XElement xml = new XElement("MicDelay");
            (SelectedChannel as IHaveMicDelay).MicDelay.ToXml(ref xml, "", 0);
            xml = xml.Elements().First();

            foreach (IChannel channel in Channels)
            {
                IHaveMicDelay ihc = channel as IHaveMicDelay;
                if (ihc.LocationID.Equals(SelectedChannel.LocationID))
                    continue;
                // The new object is a CMicDelay despite the variable name; the command that
                // carries it is sv.
                CMicDelay cmd = (CMicDelay)Activator.CreateInstance(ihc.MicDelay.GetType(), ihc.MicDelay);
                cmd.FromXml(xml, "", true, true);
                CSetValueObjectCmd sv = new CSetValueObjectCmd
                {
                    ObjectData = cmd,
                    LocationID = new CLocationID(cmd.LocationID)
                };
                CommandConsumer.SendCommand(sv);
            }
        }

        /// <summary>
        /// Copies the selected channel's gate block to every other channel, covering all the fields
        /// GateIndeterminate compares.
        /// </summary>
        public void SyncGate()
        {
            XElement xml = new XElement("Gate");
            (SelectedChannel as IHaveGate).Gate.ToXml(ref xml, "", 0);
            xml = xml.Elements().First();

            foreach (IChannel channel in Channels)
            {
                IHaveGate ihc = channel as IHaveGate;
                if (ihc.LocationID.Equals(SelectedChannel.LocationID))
                    continue;
                CGate gate = (CGate)Activator.CreateInstance(ihc.Gate.GetType(), ihc.Gate);
                gate.FromXml(xml, "", true, true);
                CSetValueObjectCmd cmd = new CSetValueObjectCmd
                {
                    ObjectData = gate,
                    LocationID = new CLocationID(gate.LocationID)
                };
                CommandConsumer.SendCommand(cmd);
            }
        }

        /// <summary>
        /// Each assignment goes through this model's property setters, so every value is written
        /// with SetValue or SetObjectValue rather than stored locally.
        /// </summary>
        private void LineInputChangeProperties(bool isLineInput)
        {
            if (isLineInput)
            {
                // Line input on: phantom power, coarse gain, gain, echo cancelling, non-linear
                // processing, push-to-talk, noise cancelling and the AGC/ALC mode are set to zero
                // or off, and the gate mode is set to 2.
                PhantomPowerEnable = false;
                CoarseGain = 0;
                Gain = 0.0m;
                EchoCancelEnable = 0;
                NonLinearProcessing = 0;
                PushToTalkEnable = false;
                NoiseCancellerEnable = 0;
                AgcAlcMode = 0;
                GateMode = 2;
            }
            else
            {
                // Line input off: each of the same settings goes back to its default constant from
                // CMicrophone, CChannelBase, CNoiseCancellation or CGate.
                PhantomPowerEnable = CMicrophone.PhantomPowerEnableDefault;
                CoarseGain = CMicrophone.CoarseGainDefault;
                Gain = CChannelBase.GainDefault;
                EchoCancelEnable = CMicrophone.EchoCancelEnableDefault;
                NonLinearProcessing = CMicrophone.NonLinearProcessingDefault;
                PushToTalkEnable = CMicrophone.PushToTalkEnableDefault;
                NoiseCancellerEnable = CNoiseCancellation.EnableDefault;
                AgcAlcMode = CMicrophone.AgcAlcModeDefault;
                GateMode = CGate.GateModeDefault;
            }

        }
    }
}
