/*
 * Presents a set of BMA360 microphone channels to the UI as one model. Status and meter values
 * come from the selected channel, while the ...Indeterminate properties compare all channels and
 * report whether their settings differ. Channels_CollectionChanged hooks each added channel and
 * its AGC, noise cancellation, gate, filter and beamforming-zone objects, and the handlers turn
 * their changes into PropertyChanged notifications for the derived properties here. Meter handlers
 * follow only the selected channel; SelectedChannelChanged moves them and sends meter enable
 * commands. The Sync methods copy the selected channel's settings to every channel with a
 * different LocationID, either through SetValue or as one CSetValueObjectCmd per channel built
 * from an XML copy.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using WeldeNor;

namespace CommonUI.Models
{
    /// <summary> Microphone model that implements specific properties to the BMA360 microphone. </summary>
    public class BMA360MicrophoneModel : ChannelModel
    {
        #region Constructors

        /// <summary>
        /// Channel wiring happens only through collection-change notifications, so a channel's
        /// handlers are attached when it is added to Channels.
        /// </summary>
        public BMA360MicrophoneModel()
        {
            Channels.CollectionChanged += Channels_CollectionChanged;
        }

        #endregion

        #region Destructors/Closers/Disposers

        /// <summary>
        /// Undoes the subscriptions made in Channels_CollectionChanged before the base class
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The collection handler is removed first, so no channel gets wired up while the
            // others are being unhooked.
            Channels.CollectionChanged -= Channels_CollectionChanged;
            // Each item is cast to CBMA360Microphone, so a channel of any other type would throw
            // here.
            foreach (CBMA360Microphone channel in Channels)
            {
                channel.PropertyChanged -= Channel_PropertyChanged;
                channel.AGC.PropertyChanged -= AGC_PropertyChanged;
                channel.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;
                channel.Gate.PropertyChanged -= Gate_PropertyChanged;
                // Unhooks the filter and zone objects the channel holds now; these are expected to
                // be the same objects that were hooked when it was added.
                foreach (CFilter filter in channel.Filter)
                    filter.PropertyChanged -= Filter_PropertyChanged;
                foreach (CBFZone zone in channel.BFZones)
                    zone.PropertyChanged -= BfZone_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Add gives NewItems, Remove gives OldItems, and Replace gives both, so a replaced channel
        /// is unhooked and its successor hooked in one call. A Reset notification carries neither
        /// list, so it changes no subscriptions.
        /// </summary>
        private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CBMA360Microphone channel in e.NewItems)
                {
                    channel.PropertyChanged += Channel_PropertyChanged;
                    channel.AGC.PropertyChanged += AGC_PropertyChanged;
                    channel.NoiseCancellation.PropertyChanged += NoiseCancellation_PropertyChanged;
                    channel.Gate.PropertyChanged += Gate_PropertyChanged;
                    // Filters and zones are hooked as they exist at the moment the channel joins
                    // the collection.
                    foreach (CFilter filter in channel.Filter)
                        filter.PropertyChanged += Filter_PropertyChanged;
                    foreach (CBFZone zone in channel.BFZones)
                        zone.PropertyChanged += BfZone_PropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                // Mirrors the block above handler for handler, so a removed channel stops raising
                // notifications for this model.
                foreach (CBMA360Microphone channel in e.OldItems)
                {
                    channel.PropertyChanged -= Channel_PropertyChanged;
                    channel.AGC.PropertyChanged -= AGC_PropertyChanged;
                    channel.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;
                    channel.Gate.PropertyChanged -= Gate_PropertyChanged;
                    foreach (CFilter filter in channel.Filter)
                        filter.PropertyChanged -= Filter_PropertyChanged;
                    foreach (CBFZone zone in channel.BFZones)
                        zone.PropertyChanged -= BfZone_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Any of these AGC settings can change the comparison in AgcIndeterminate. AgcStatus is
        /// raised too, although it reads only the selected channel, because the sender may be that
        /// channel.
        /// </summary>
        private void AGC_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(CAGC.Enable):
                case nameof(CAGC.Attack):
                case nameof(CAGC.Gain):
                case nameof(CAGC.Target):
                case nameof(CAGC.Threshold):
                    RaisePropertyChanged(nameof(AgcStatus));
                    RaisePropertyChanged(nameof(AgcIndeterminate));
                    break;
            }
        }

        /// <summary>
        /// The gate has no status property here, so only the cross-channel comparison is refreshed.
        /// The listed names are the eight values GateIndeterminate compares.
        /// </summary>
        private void Gate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(CGate.GateMode):
                case nameof(CGate.GateHold):
                case nameof(CGate.GateRatio):
                case nameof(CGate.DecayRate):
                case nameof(CGate.OffAttenuation):
                case nameof(CGate.AmbientLevel):
                case nameof(CGate.AdaptiveAmbientEnable):
                case nameof(CGate.ChairmanOverrideEnable):
                    RaisePropertyChanged(nameof(GateIndeterminate));
                    break;
            }
        }

        /// <summary>
        /// The names are CFilter's. Any of them can change both FilterStatus and the
        /// cross-channel comparison.
        /// </summary>
        private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(CFilter.Bandwidth):
                case nameof(CFilter.Enable):
                case nameof(CFilter.FilterGain):
                case nameof(CFilter.FilterSlope):
                case nameof(CFilter.FilterSubType):
                case nameof(CFilter.Frequency):
                case nameof(CFilter.FilterType):
                    RaisePropertyChanged(nameof(FilterStatus));
                    RaisePropertyChanged(nameof(FiltersIndeterminate));
                    break;
            }
        }

        /// <summary>
        /// Raised for any zone property, without checking its name, because
        /// AreBMAConfigPropertiesIndeterminate ends with the zone comparison.
        /// </summary>
        private void BfZone_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(AreBMAConfigPropertiesIndeterminate));
        }

        /// <summary>
        /// Sorts channel property changes into three groups, each mapped to the derived properties
        /// that read those values.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(CBMA360Microphone.MuteBrightness):
                case nameof(CBMA360Microphone.MuteColor):
                case nameof(CBMA360Microphone.MuteLedBlinkMode):
                case nameof(CBMA360Microphone.UnmuteColor):
                case nameof(CBMA360Microphone.UnMuteBrightness):
                case nameof(CBMA360Microphone.UnMuteLedBlinkMode):
                case nameof(CBMA360Microphone.CoveragePattern):
                case nameof(CBMA360Microphone.CoverageSize):
                case nameof(CBMA360Microphone.BuzzCut):
                case nameof(CBMA360Microphone.MeasurementUnits):
                case nameof(CBMA360Microphone.CeilingHeight):
                case nameof(CBMA360Microphone.BeamRotation):
                    // These twelve names are exactly the values compared in
                    // AreBMAConfigPropertiesIndeterminate.
                    RaisePropertyChanged(nameof(AreBMAConfigPropertiesIndeterminate));
                    return;
                case nameof(CBMA360Microphone.RefGain):
                case nameof(CBMA360Microphone.NonLinearProcessing):
                case nameof(CBMA360Microphone.HDEchoCancelEnable):
                    RaisePropertyChanged(nameof(HDEchoCancelEnableStatus));
                    RaisePropertyChanged(nameof(HDEchoCancellerIndeterminate));
                    return;
                // AgcIndeterminate is raised as well, because it compares AgcAlcMode alongside the
                // AGC object's values.
                case nameof(CBMA360Microphone.AgcAlcMode):
                    RaisePropertyChanged(nameof(AgcAlcMode));
                    RaisePropertyChanged(nameof(AgcAlcModeIndeterminate));
                    RaisePropertyChanged(nameof(AgcIndeterminate));
                    return;
            }
        }

        private void NoiseCancellation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(CNoiseCancellation.Enable):
                case nameof(CNoiseCancellation.NoiseCancellationLevel):
                    RaisePropertyChanged(nameof(NoiseCancellationStatus));
                    RaisePropertyChanged(nameof(NoiseCancellationIndeterminate));
                    break;
            }
        }

        /// <summary>
        /// This and the other meter handlers are attached only to the selected channel's meters, in
        /// SelectedChannelChanged.
        /// </summary>
        private void ERLEMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CMeter.Level))
                RaisePropertyChanged(nameof(ERLEMeterLevel));
        }

        private void ERLMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CMeter.Level))
            {
                RaisePropertyChanged(nameof(ERLMeterLevel));
                // AecStatusLevel is derived from ERLMeterLevel, so it must be refreshed with it.
                RaisePropertyChanged(nameof(AecStatusLevel));
            }
        }

        private void PostGateMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CMeter.Level))
                RaisePropertyChanged(nameof(PostGateMeterLevel));
        }

        private void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CMeter.Level))
                RaisePropertyChanged(nameof(PostGainMeterLevel));
        }

        private void PreGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CMeter.Level))
                RaisePropertyChanged(nameof(PreGainMeterLevel));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads the selected channel only. SelectedChannel must be a CBMA360Microphone here,
        /// otherwise the as-cast yields null and the member access throws.
        /// </summary>
        public byte HDEchoCancelEnableStatus => (SelectedChannel as CBMA360Microphone).HDEchoCancelEnable;

        /// <summary>
        /// Uses the first channel's values as the reference and returns true at the first channel
        /// that differs. On the first pass the reference channel is compared with itself. An empty
        /// or single-channel collection yields false. Example: channels A (enable 1, RefGain 0) and
        /// B (enable 1, RefGain -3) give true, because of B's RefGain.
        /// </summary>
        public bool HDEchoCancellerIndeterminate
        {
            get
            {
                bool first = true;
                byte enable = 0, mode = 0;
                short rGain = 0;
                foreach (CBMA360Microphone channel in Channels)
                {
                    if (first)
                    {
                        enable = channel.HDEchoCancelEnable;
                        mode = channel.NonLinearProcessing;
                        rGain = channel.RefGain;
                        first = false;
                    }
                    if (channel.HDEchoCancelEnable != enable || channel.NonLinearProcessing != mode || channel.RefGain != rGain)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Reports -99 whenever the device is not connected, so a stale ERL reading is not shown as
        /// live.
        /// </summary>
        public decimal AecStatusLevel => (IsConnected) ? ERLMeterLevel : -99m;

        public byte NoiseCancellationStatus => (SelectedChannel as CBMA360Microphone).NoiseCancellation.Enable;

        /// <summary>
        /// Same first-channel reference scheme as HDEchoCancellerIndeterminate, applied to the
        /// noise cancellation Enable and level.
        /// </summary>
        public bool NoiseCancellationIndeterminate
        {
            get
            {
                bool first = true;
                byte enable = 0, level = 0;
                foreach (CBMA360Microphone channel in Channels)
                {
                    if (first)
                    {
                        enable = channel.NoiseCancellation.Enable;
                        level = channel.NoiseCancellation.NoiseCancellationLevel;
                        first = false;
                    }
                    if (channel.NoiseCancellation.Enable != enable ||
                        channel.NoiseCancellation.NoiseCancellationLevel != level)
                        return true;
                }
                return false;
            }
        }

        public byte AgcStatus => (SelectedChannel as CBMA360Microphone).AGC.Enable;

        /// <summary>
        /// Compares the channel's AgcAlcMode with the AGC object's Gain, Target, Attack and
        /// Threshold. AGC.Enable is not among the compared values.
        /// </summary>
        public bool AgcIndeterminate
        {
            get
            {
                bool first = true;
                byte mode = 0;
                decimal gain = 0, target = 0, threshold = 0;
                ushort attack = 0;
                foreach (CBMA360Microphone channel in Channels)
                {
                    if (first)
                    {
                        mode = channel.AgcAlcMode;
                        gain = channel.AGC.Gain;
                        target = channel.AGC.Target;
                        attack = channel.AGC.Attack;
                        threshold = channel.AGC.Threshold;
                        first = false;
                    }
                    if (channel.AgcAlcMode != mode || channel.AGC.Gain != gain || channel.AGC.Target != target || channel.AGC.Attack != attack || channel.AGC.Threshold != threshold)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The getter reads the selected channel. The setter goes through SetValue with false,
        /// while SyncAgcAlcMode sends the same property with true.
        /// </summary>
        public byte AgcAlcMode
        {
            get => (SelectedChannel as CBMA360Microphone).AgcAlcMode;
            set => SetValue(CBMA360Microphone.AgcAlcModePropertyID, value, false);
        }

        /// <summary>
        /// True when at least two channels have different AgcAlcMode values; false for an empty or
        /// single-channel collection.
        /// </summary>
        public bool AgcAlcModeIndeterminate
        {
            get
            {
                bool first = true;
                byte mode = 0;
                foreach (CBMA360Microphone channel in Channels)
                {
                    if (first)
                    {
                        mode = channel.AgcAlcMode;
                        first = false;
                    }
                    if (channel.AgcAlcMode != mode)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns 1 when any filter on the selected channel has a non-zero FilterType and Enable
        /// equal to 1. Example: filters with (type 0, enable 1) and (type 2, enable 0) give 0;
        /// adding one with (type 3, enable 1) gives 1.
        /// </summary>
        public byte FilterStatus
        {
            get
            {

                foreach(CFilter filter in (SelectedChannel as CBMA360Microphone).Filter)
                    if(filter.FilterType != 0 && filter.Enable == 1)
                        return 1;
                return 0;
            }
        }

        /// <summary>
        /// The filter count is taken from the selected channel, and every channel from index 1 up
        /// is compared with channel 0 via FilterEquals, filter by filter. Each channel is therefore
        /// expected to have at least as many filters as the selected one. With one channel the
        /// inner loop never runs, so the result is false.
        /// </summary>
        public bool FiltersIndeterminate
        {
            get
            {
                for(int i = 0; i < (SelectedChannel as CBMA360Microphone).Filter.Length; i++)
                    for(int j = 1; j < Channels.Count; j++)
                        if (!(Channels[j] as CBMA360Microphone).Filter[i].FilterEquals((Channels[0] as CBMA360Microphone).Filter[i]))   //Checks every hardware filter to see if all of them are equal
                            return true;
                return false;
            }
        }

        /// <summary>
        /// A constant 0; it reads no channel state.
        /// </summary>
        public byte GatePresence => 0;

        /// <summary>
        /// Reaches the gate through the IHaveGate interface rather than the concrete class, so each
        /// channel must implement IHaveGate. Otherwise it uses the same first-channel reference
        /// scheme over eight gate values.
        /// </summary>
        public bool GateIndeterminate
        {
            get
            {
                bool first = true;
                byte mode = 0, ratio = 0, decay = 0;
                decimal hold = 0, ambientLevel = 0, attenuation = 0;
                bool adaptiveEnable = false, override_ = false;
                foreach (IChannel thisChannel in Channels)
                {
                    var channel = (IHaveGate) thisChannel;
                    if (first)
                    {
                        mode = channel.Gate.GateMode;
                        hold = channel.Gate.GateHold;
                        ratio = channel.Gate.GateRatio;
                        ambientLevel = channel.Gate.AmbientLevel;
                        decay = channel.Gate.DecayRate;
                        attenuation = channel.Gate.OffAttenuation;
                        adaptiveEnable = channel.Gate.AdaptiveAmbientEnable;
                        override_ = channel.Gate.ChairmanOverrideEnable;
                        first = false;
                    }
                    if (channel.Gate.GateMode != mode || channel.Gate.GateHold != hold || channel.Gate.GateRatio != ratio ||
                        channel.Gate.AmbientLevel != ambientLevel || channel.Gate.DecayRate != decay || channel.Gate.OffAttenuation != attenuation ||
                        channel.Gate.AdaptiveAmbientEnable != adaptiveEnable || channel.Gate.ChairmanOverrideEnable != override_)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// These five levels come only from the selected channel, whose meters are the only ones
        /// hooked for change notifications.
        /// </summary>
        public decimal PreGainMeterLevel => ((CBMA360Microphone)SelectedChannel).PreGainMeter.Level;

        public decimal PostGainMeterLevel => ((CBMA360Microphone)SelectedChannel).PostGainMeter.Level;

        public decimal PostGateMeterLevel => ((CBMA360Microphone)SelectedChannel).PostGateMeter.Level;

        public decimal ERLMeterLevel => ((CBMA360Microphone)SelectedChannel).ERLMeter.Level;

        public decimal ERLEMeterLevel => ((CBMA360Microphone)SelectedChannel).ERLEMeter.Level;

        /// <summary>
        /// Compares twelve LED, coverage, geometry and buzz-cut settings against the first channel.
        /// The zone comparison runs only when all twelve agree, so a mismatch here returns true
        /// without touching the zones.
        /// </summary>
        public bool AreBMAConfigPropertiesIndeterminate
        {
            get
            {
                bool first = true;
                byte muteBrightness = 0, muteLedBlinkMode = 0, muteColor = 0;
                byte unMuteBrightness = 0, unMuteLedBlinkMode = 0, unMuteColor = 0;
                ushort coveragePattern = 0;
                byte coverageSize = 0;
                decimal ceilingHeight = 0;
                short beamRotation = 0;
                byte measurementUnits = 0;
                byte buzzCut = 0;
                foreach (CBMA360Microphone channel in Channels)
                {
                    if (first)
                    {
                        muteBrightness = channel.MuteBrightness;
                        muteLedBlinkMode = channel.MuteLedBlinkMode;
                        muteColor = channel.MuteColor;
                        unMuteBrightness = channel.UnMuteBrightness;
                        unMuteLedBlinkMode = channel.UnMuteLedBlinkMode;
                        unMuteColor = channel.UnmuteColor;
                        coveragePattern = channel.CoveragePattern;
                        coverageSize = channel.CoverageSize;
                        ceilingHeight = channel.CeilingHeight;
                        beamRotation = channel.BeamRotation;
                        measurementUnits = channel.MeasurementUnits;
                        buzzCut = channel.BuzzCut;
                        first = false;
                    }
                    if (channel.MuteBrightness != muteBrightness ||
                        channel.MuteLedBlinkMode != muteLedBlinkMode ||
                        channel.MuteColor != muteColor ||
                        channel.UnMuteBrightness != unMuteBrightness ||
                        channel.UnMuteLedBlinkMode != unMuteLedBlinkMode ||
                        channel.UnmuteColor != unMuteColor ||
                        channel.CoveragePattern != coveragePattern ||
                        channel.CoverageSize != coverageSize ||
                        channel.CeilingHeight != ceilingHeight ||
                        channel.BeamRotation != beamRotation ||
                        channel.MeasurementUnits != measurementUnits ||
                        channel.BuzzCut != buzzCut)
                        return true;
                }
                return AreBFZonesIndeterminate();
            }
        }

        /// <summary>
        /// For each zone index on the selected channel, compares every channel's zone Enable and
        /// Mute with the selected channel's. The loop includes the selected channel itself, which
        /// always matches. Example: if zone 2 is muted on the selected channel but not on another
        /// channel, the result is true.
        /// </summary>
        private bool AreBFZonesIndeterminate()
        {
            for (int i = 0; i < (SelectedChannel as CBMA360Microphone).BFZone.Length; i++)
                for (int j = 0; j < Channels.Count; j++)
                    if((Channels[j] as CBMA360Microphone).BFZone[i].Enable != (SelectedChannel as CBMA360Microphone).BFZone[i].Enable ||
                        (Channels[j] as CBMA360Microphone).BFZone[i].Mute != (SelectedChannel as CBMA360Microphone).BFZone[i].Mute)
                        return true;
            return false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Meter handlers and meter streaming are moved only when the selection changes to a
        /// different channel. Meters are switched on the device only when they are available and
        /// the model is active. The base implementation runs last, after the new channel's meters
        /// are wired.
        /// </summary>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            if ((oldChannel != null) && !oldChannel.Equals(newChannel))
            {
                ((CBMA360Microphone)oldChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
                ((CBMA360Microphone)oldChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
                ((CBMA360Microphone)oldChannel).PostGateMeter.PropertyChanged -= PostGateMeter_PropertyChanged;
                ((CBMA360Microphone)oldChannel).ERLMeter.PropertyChanged -= ERLMeter_PropertyChanged;
                ((CBMA360Microphone)oldChannel).ERLEMeter.PropertyChanged -= ERLEMeter_PropertyChanged;

                if (AreMetersAvailable && IsActive)
                    EnableMeters(false, oldChannel);
            }

            if (newChannel != null)
            {
                ((CBMA360Microphone)newChannel).PreGainMeter.PropertyChanged += PreGainMeter_PropertyChanged;
                ((CBMA360Microphone)newChannel).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;
                ((CBMA360Microphone)newChannel).PostGateMeter.PropertyChanged += PostGateMeter_PropertyChanged;
                ((CBMA360Microphone)newChannel).ERLMeter.PropertyChanged += ERLMeter_PropertyChanged;
                ((CBMA360Microphone)newChannel).ERLEMeter.PropertyChanged += ERLEMeter_PropertyChanged;

                if (AreMetersAvailable && IsActive)
                    EnableMeters(true, newChannel);
            }
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Builds one CMeterCmd covering five meters of the given channel, in a fixed order from
        /// PreGain to ERLE. Each meter is wrapped in a new CMeter built from the channel's meter.
        /// Enable is 1 to start the meters and 0 to stop them.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
                throw new ArgumentNullException(nameof(channel));

            var meters = new CMeter[5];
            meters[0] = new CMeter(((CBMA360Microphone)channel).PreGainMeter);
            meters[1] = new CMeter(((CBMA360Microphone)channel).PostGainMeter);
            meters[2] = new CMeter(((CBMA360Microphone)channel).PostGateMeter);
            meters[3] = new CMeter(((CBMA360Microphone)channel).ERLMeter);
            meters[4] = new CMeter(((CBMA360Microphone)channel).ERLEMeter);

            var meterCmd = new CMeterCmd
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = meters
            };

            CommandConsumer.SendCommand(meterCmd);
        }

        /// <summary>
        /// Serializes the selected channel's AGC into a wrapper element and keeps its first child
        /// as the source node. For every other channel, a copy is made from that channel's own AGC
        /// object and overwritten from the node. The command is addressed with the copy's
        /// LocationID. The channels' live AGC objects are not modified here; the commands carry the
        /// copies.
        /// </summary>
        public void SyncAGC()
        {
            XElement node = new XElement("AGC");
            ((IHaveAGC)SelectedChannel).AGC.ToXml(ref node, "", 0u);
            node = node.Elements().First();

            foreach (IChannel thisChannel in Channels)
            {
                var channel = (IHaveAGC)thisChannel;
                // Channels are matched by LocationID, so only the selected channel is skipped.
                if (!channel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    var agc = (CAGC)Activator.CreateInstance(channel.AGC.GetType(), channel.AGC);
                    agc.FromXml(node, "", true, true);
                    var cmd = new CSetValueObjectCmd
                    {
                        ObjectData = agc,
                        LocationID = new CLocationID(agc.LocationID)
                    };
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Sends the selected channel's AgcAlcMode back through SetValue with the flag set to true.
        /// </summary>
        public void SyncAgcAlcMode() => SetValue(CBMA360Microphone.AgcAlcModePropertyID, AgcAlcMode, true);

        /// <summary>
        /// Repeats the AGC copy scheme once per filter index, so one command is sent per other
        /// channel per filter. Example: with three channels and eight filters on the selected
        /// channel, 2 × 8 = 16 commands are sent. Every channel must have a filter at each index of
        /// the selected channel.
        /// </summary>
        public void SyncFilter()
        {
            for (int i = 0; i < (SelectedChannel as CBMA360Microphone).Filter.Length; i++)
            {
                XElement node = new XElement("Filter");
                ((IHaveFilters)SelectedChannel).Filter[i].ToXml(ref node, "", 0u);  //uses the first element
                node = node.Elements().First();

                foreach (IChannel thisChannel in Channels)
                {
                    if (!thisChannel.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        var channel = (IHaveFilters)thisChannel;
                        var filter = (CFilter)Activator.CreateInstance(channel.Filter[i].GetType(), channel.Filter[i]);
                        filter.FromXml(node, "", true, true);
                        var cmd = new CSetValueObjectCmd
                        {
                            ObjectData = filter,
                            LocationID = new CLocationID(filter.LocationID)
                        };
                        CommandConsumer.SendCommand(cmd);
                    }
                }
            }
        }

        /// <summary>
        /// Same XML copy scheme as SyncAGC, applied to the noise cancellation object.
        /// </summary>
        public void SyncNoiseCanceller()
        {
            XElement node = new XElement("NoiseCanceller");
            ((IHaveNoiseCancellation) SelectedChannel).NoiseCancellation.ToXml(ref node, "", 0u);
            node = node.Elements().First();

            foreach (IChannel thisChannel in Channels)
            {
                if (!thisChannel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    var channel = (IHaveNoiseCancellation) thisChannel;
                    var nc = (CNoiseCancellation)Activator.CreateInstance(channel.NoiseCancellation.GetType(), channel.NoiseCancellation);
                    nc.FromXml(node, "", true, true);
                    var cmd = new CSetValueObjectCmd
                    {
                        ObjectData = nc,
                        LocationID = new CLocationID(nc.LocationID)
                    };
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// The three echo-canceller values are sent as separate SetValue calls. These are the same
        /// three values HDEchoCancellerIndeterminate compares.
        /// </summary>
        public void SyncAEC()
        {
            SetValue(CBMA360Microphone.HDEchoCancelEnablePropertyID, (SelectedChannel as CBMA360Microphone).HDEchoCancelEnable, true);
            SetValue(CBMA360Microphone.NonLinearProcessingPropertyID, (SelectedChannel as CBMA360Microphone).NonLinearProcessing, true);
            SetValue(CBMA360Microphone.RefGainPropertyID, (SelectedChannel as CBMA360Microphone).RefGain, true);
        }

        /// <summary>
        /// Same XML copy scheme as SyncAGC, applied to the gate object, so every other channel
        /// receives the selected channel's gate settings.
        /// </summary>
        public void SyncGate()
        {
            XElement node = new XElement("Gate");
            ((IHaveGate)SelectedChannel).Gate.ToXml(ref node, "", 0u);
            node = node.Elements().First();

            foreach (IChannel thisChannel in Channels)
            {
                if (!thisChannel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    var channel = (IHaveGate)thisChannel;
                    var gate = (CGate)Activator.CreateInstance(channel.Gate.GetType(), channel.Gate);
                    gate.FromXml(node, "", true, true);
                    var cmd = new CSetValueObjectCmd
                    {
                        ObjectData = gate,
                        LocationID = new CLocationID(gate.LocationID)
                    };
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// First sends the twelve scalar settings compared in AreBMAConfigPropertiesIndeterminate
        /// through SetValue with true. It then copies each beamforming zone by the per-index XML
        /// scheme used in SyncFilter.
        /// </summary>
        public void SyncBMAConfig()
        {
            SetValue(CBMA360Microphone.MuteBrightnessPropertyID, ((CBMA360Microphone)SelectedChannel).MuteBrightness, true);
            SetValue(CBMA360Microphone.MuteLedBlinkModePropertyID, ((CBMA360Microphone)SelectedChannel).MuteLedBlinkMode, true);
            SetValue(CBMA360Microphone.MuteColorPropertyID, ((CBMA360Microphone)SelectedChannel).MuteColor, true);
            SetValue(CBMA360Microphone.UnMuteBrightnessPropertyID, ((CBMA360Microphone)SelectedChannel).UnMuteBrightness, true);
            SetValue(CBMA360Microphone.UnMuteLedBlinkModePropertyID, ((CBMA360Microphone)SelectedChannel).UnMuteLedBlinkMode, true);
            SetValue(CBMA360Microphone.UnmuteColorPropertyID, ((CBMA360Microphone)SelectedChannel).UnmuteColor, true);
            SetValue(CBMA360Microphone.CoveragePatternPropertyID, ((CBMA360Microphone)SelectedChannel).CoveragePattern, true);
            SetValue(CBMA360Microphone.CoverageSizePropertyID, ((CBMA360Microphone)SelectedChannel).CoverageSize, true);
            SetValue(CBMA360Microphone.CeilingHeightPropertyID, ((CBMA360Microphone)SelectedChannel).CeilingHeight, true);
            SetValue(CBMA360Microphone.BeamRotationPropertyID, ((CBMA360Microphone)SelectedChannel).BeamRotation, true);
            SetValue(CBMA360Microphone.MeasurementUnitsPropertyID, ((CBMA360Microphone)SelectedChannel).MeasurementUnits, true);
            SetValue(CBMA360Microphone.BuzzCutPropertyID, ((CBMA360Microphone)SelectedChannel).BuzzCut, true);

            for (int i = 0; i < (SelectedChannel as CBMA360Microphone).BFZone.Length; i++)
            {
                XElement node = new XElement("BFZones");
                ((IBMAZones)SelectedChannel).BFZone[i].ToXml(ref node, "", 0u);  //uses the first element
                // Only the first child of the wrapper element is used as the zone's serialized
                // form.
                node = node.Elements().First();

                foreach (IChannel thisChannel in Channels)
                {
                    if (!thisChannel.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        var channel = (IBMAZones)thisChannel;
                        var filter = (CBFZone)Activator.CreateInstance(channel.BFZone[i].GetType(), channel.BFZone[i]);
                        filter.FromXml(node, "", true, true);
                        var cmd = new CSetValueObjectCmd
                        {
                            ObjectData = filter,
                            LocationID = new CLocationID(filter.LocationID)
                        };
                        CommandConsumer.SendCommand(cmd);
                    }
                }
            }
        }

        #endregion
    }
}
