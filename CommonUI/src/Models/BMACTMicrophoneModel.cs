/*
 * Presents a set of CBMACTMicrophone channels to the UI. It reports when their settings differ
 * across channels and can copy the selected channel's settings to the rest. The constructor and
 * the collection-changed handler attach property-change listeners to each channel and to its gate,
 * noise cancellation, filters and zones, and Dispose removes them. Each listener maps a property
 * name to RaisePropertyChanged calls for derived status and "Indeterminate" properties, which are
 * recomputed from the current channels on every read. SelectedChannelChanged moves the meter
 * listeners from the old selection to the new one, and the Sync methods send the selected
 * channel's values to the others through SetValue or CSetValueObjectCmd commands.
 */
namespace CommonUI.Models
{
    using WeldeNor;
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Each foreach over Channels declares its item as CBMACTMicrophone, so every item is cast on
    /// the way through. A channel of any other type throws InvalidCastException at the first loop
    /// that reaches it.
    /// </summary>
    public class BMACTMicrophoneModel : ChannelModel
    {
        /// <summary>
        /// The collection change is hooked before the existing channels are wired, so channels
        /// already present and channels added later reach the same handlers.
        /// </summary>
        public BMACTMicrophoneModel()
        {
            Channels.CollectionChanged += Channels_CollectionChanged;

            // Each channel gets five kinds of subscription: the channel itself, its
            // NoiseCancellation, its Gate, each filter and each entry of BFZones.
            // Channels_CollectionChanged and Dispose repeat the same set, so a change to one of
            // the three lists must be made in all three.
            foreach(CBMACTMicrophone channel in Channels)
            {
                channel.PropertyChanged += Channel_PropertyChanged;
                channel.NoiseCancellation.PropertyChanged += NoiseCancellation_PropertyChanged;
                channel.Gate.PropertyChanged += Gate_PropertyChanged;
                foreach (var filter in channel.Filter)
                {
                    filter.PropertyChanged += Filter_PropertyChanged;
                }
                foreach (var BFZones in channel.BFZones)
                {
                    BFZones.PropertyChanged += BfZone_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Detaches the channel, gate, noise-cancellation, filter and zone handlers attached in the
        /// constructor and in Channels_CollectionChanged. Once these are gone, the channels' events
        /// no longer hold delegates that point at this model.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Channels.CollectionChanged -= Channels_CollectionChanged;
            foreach (CBMACTMicrophone channel in Channels)
            {
                channel.PropertyChanged -= Channel_PropertyChanged;
                channel.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;
                channel.Gate.PropertyChanged -= Gate_PropertyChanged;
                foreach (var filter in channel.Filter)
                {
                    filter.PropertyChanged -= Filter_PropertyChanged;
                }
                foreach (var BFZones in channel.BFZones)
                {
                    BFZones.PropertyChanged -= BfZone_PropertyChanged;
                }
            }

            // Runs last, so the base class tears down only after this class has detached its own
            // listeners.
            base.Dispose(disposing);
        }

        #region Start up
        /// <summary>
        /// Keeps subscriptions in step with the collection: added items gain the handlers and
        /// removed items lose them. A Replace notification carries both NewItems and OldItems, so
        /// both branches run. A Reset notification carries neither list, so neither branch runs.
        /// </summary>
        private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CBMACTMicrophone channel in e.NewItems)
                {
                    channel.PropertyChanged += Channel_PropertyChanged;
                    channel.NoiseCancellation.PropertyChanged += NoiseCancellation_PropertyChanged;
                    channel.Gate.PropertyChanged += Gate_PropertyChanged;
                    foreach (var filter in channel.Filter)
                    {
                        filter.PropertyChanged += Filter_PropertyChanged;
                    }
                    foreach (var BFZones in channel.BFZones)
                    {
                        BFZones.PropertyChanged += BfZone_PropertyChanged;
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (CBMACTMicrophone channel in e.OldItems)
                {
                    channel.PropertyChanged -= Channel_PropertyChanged;
                    channel.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;
                    channel.Gate.PropertyChanged -= Gate_PropertyChanged;
                    foreach (var filter in channel.Filter)
                    {
                        filter.PropertyChanged -= Filter_PropertyChanged;
                    }
                    foreach (var BFZones in channel.BFZones)
                    {
                        BFZones.PropertyChanged -= BfZone_PropertyChanged;
                    }
                }
            }
        }
        #endregion

        #region Gate

        /// <summary>
        /// A change to any of the eight listed gate settings can change whether the gates agree
        /// across channels, so GateIndeterminate is re-announced. Other gate property names are
        /// ignored.
        /// </summary>
        private void Gate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "GateMode":
                case "GateHold":
                case "GateRatio":
                case "AmbientLevel":
                case "DecayRate":
                case "OffAttenuation":
                case "AdaptiveAmbientEnable":
                case "ChairmanOverrideEnable":
                    RaisePropertyChanged(nameof(GateIndeterminate));
                    break;
            }
        }

        #endregion

        #region Filters

        /// <summary>
        /// Filter edits re-announce both FilterStatus, which reads only the selected channel, and
        /// FiltersIndeterminate, which compares across channels. The change can come from any
        /// channel's filter, so FilterStatus is raised even when the selected channel's filters did
        /// not change.
        /// </summary>
        private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "FilterType":
                case "FilterSubType":
                case "Frequency":
                case "Bandwidth":
                case "FilterSlope":
                case "FilterGain":
                case "Enable":
                    RaisePropertyChanged(nameof(FilterStatus));
                    RaisePropertyChanged(nameof(FiltersIndeterminate));
                    break;
            }
        }

        #endregion

        #region BFZone

        /// <summary>
        /// Unlike the other handlers, this one does not filter by name. Every property change a
        /// zone reports re-announces AreBMAConfigPropertiesIndeterminate.
        /// </summary>
        private void BfZone_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(AreBMAConfigPropertiesIndeterminate));
        }

        #endregion

        #region Channel

        /// <summary>
        /// Routes channel-level changes into three groups: echo-canceller settings, automatic level
        /// control, and the CTBF mode, LED and locate-timeout settings that feed
        /// AreBMAConfigPropertiesIndeterminate. Any other property name raises nothing here.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "HDEchoCancelEnable":
                case "NonLinearProcessing":
                case "RefGain":
                    // Both properties are raised because a change on any channel can alter the
                    // cross-channel comparison. The status property follows only the selected
                    // channel.
                    RaisePropertyChanged(nameof(HDEchoCancelEnableStatus));
                    RaisePropertyChanged(nameof(HDEchoCancellerIndeterminate));
                    break;
                case "AutomaticLevelControlEnable":
                    // Raised under its own name because the model exposes this value directly as a
                    // bindable property with a setter.
                    RaisePropertyChanged(nameof(AutomaticLevelControlEnable));
                    RaisePropertyChanged(nameof(AutomaticLevelControlEnableIndeterminate));
                    break;
                case "CTBFMode":
                case "MuteBrightness":
                case "MuteLedBlinkMode":
                case "MuteColor":
                case "UnMuteBrightness":
                case "UnMuteLedBlinkMode":
                case "UnmuteColor":
                case "LocateTimeout":
                    RaisePropertyChanged(nameof(AreBMAConfigPropertiesIndeterminate));
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Either name re-announces the selected channel's enable status and the cross-channel
        /// comparison.
        /// </summary>
        private void NoiseCancellation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                case "NoiseCancellationLevel":
                    RaisePropertyChanged(nameof(NoiseCancellationStatus));
                    RaisePropertyChanged(nameof(NoiseCancellationIndeterminate));
                    break;
            }
        }

        /// <summary>
        /// These level handlers are attached in SelectedChannelChanged to the selected channel's
        /// meters only. Each one forwards just a change of Level.
        /// </summary>
        private void ERLEMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged(nameof(ERLEMeterLevel));
            }
        }

        /// <summary>
        /// An ERL level change also re-announces AecStatusLevel, because that property returns
        /// ERLMeterLevel while connected.
        /// </summary>
        private void ERLMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged(nameof(ERLMeterLevel));
                RaisePropertyChanged(nameof(AecStatusLevel));
            }
        }

        private void PostGateMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged(nameof(PostGateMeterLevel));
            }
        }

        private void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged(nameof(PostGainMeterLevel));
            }
        }

        private void PreGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged(nameof(PreGainMeterLevel));
            }
        }

        /// <summary>
        /// The "as" cast gives null when SelectedChannel is null or is not a CBMACTMicrophone, and
        /// reading HDEchoCancelEnable then throws NullReferenceException. The same holds for every
        /// getter and Sync method below that uses "SelectedChannel as CBMACTMicrophone".
        /// </summary>
        public byte HDEchoCancelEnableStatus
        {
            get
            {
                return (SelectedChannel as CBMACTMicrophone).HDEchoCancelEnable;
            }
        }

        /// <summary>
        /// Takes the first channel's three echo-canceller values as the reference and returns true
        /// at the first channel that differs in any of them. For example, RefGain values 0, 0, 3
        /// return true at the third channel. An empty Channels returns false.
        /// </summary>
        public bool HDEchoCancellerIndeterminate
        {
            get
            {
                // The first flag, not the zero starting values, decides the reference. This way a
                // channel whose values are all zero is compared correctly.
                bool first = true;
                byte hdEchoCancelEnable = 0;
                byte nonLinearProcessing = 0;
                short refGain = 0;
                foreach (CBMACTMicrophone microphone in Channels)
                {
                    if (first)
                    {
                        hdEchoCancelEnable = microphone.HDEchoCancelEnable;
                        nonLinearProcessing = microphone.NonLinearProcessing;
                        refGain = microphone.RefGain;
                        first = false;
                    }

                    // On the first pass the reference was just copied from this same channel, so
                    // that channel never reports a difference.
                    if (microphone.HDEchoCancelEnable != hdEchoCancelEnable ||
                        microphone.NonLinearProcessing != nonLinearProcessing ||
                        microphone.RefGain != refGain)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns a fixed -99 whenever IsConnected is false. The || short-circuit is not involved
        /// here; a disconnected view simply never reads the selected channel's ERL meter.
        /// </summary>
        public decimal AecStatusLevel
        {
            get
            {
                if (IsConnected)
                {
                    return ERLMeterLevel;
                }
                else
                {
                    return -99;
                }
            }
        }

        public byte NoiseCancellationStatus
        {
            get
            {
                return (SelectedChannel as CBMACTMicrophone).NoiseCancellation.Enable;
            }
        }

        /// <summary>
        /// Uses the same first-channel reference scan as HDEchoCancellerIndeterminate, over the
        /// noise-cancellation enable flag and level. An empty Channels gives false.
        /// </summary>
        public bool NoiseCancellationIndeterminate
        {
            get
            {
                bool first = true;
                byte enable = 0;
                byte noiseCancellationLevel = 0;
                foreach (CBMACTMicrophone microphone in Channels)
                {
                    if (first)
                    {
                        enable = microphone.NoiseCancellation.Enable;
                        noiseCancellationLevel = microphone.NoiseCancellation.NoiseCancellationLevel;
                        first = false;
                    }

                    if (microphone.NoiseCancellation.Enable != enable ||
                        microphone.NoiseCancellation.NoiseCancellationLevel != noiseCancellationLevel)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns 1 as soon as one of the selected channel's filters has a nonzero FilterType and
        /// Enable equal to 1, and 0 otherwise. For example, filters (type 0, enabled) and (type 2,
        /// disabled) give 0; adding a filter (type 1, enabled) gives 1. A channel with no filters
        /// gives 0.
        /// </summary>
        public byte FilterStatus
        {
            get
            {
                foreach(var filter in (SelectedChannel as CBMACTMicrophone).Filter)
                {
                    if(filter.FilterType != 0 && filter.Enable == 1)
                    {
                        return 1;
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Compares each filter slot of every channel from index 1 onward against the same slot of
        /// Channels[0] using FilterEquals, and returns true at the first mismatch. The slot count
        /// comes from the selected channel, so every channel's Filter array needs at least that
        /// many entries or indexing throws IndexOutOfRangeException. With a single channel the
        /// inner loop never runs and the result is false.
        /// </summary>
        public bool FiltersIndeterminate
        {
            get
            {
                for(int x = 0; x < (SelectedChannel as CBMACTMicrophone).Filter.Length; x++)
                {
                    for(int y = 1; y < Channels.Count; y++)
                    {
                        if(!(Channels[y] as CBMACTMicrophone).Filter[x].FilterEquals((Channels[0] as CBMACTMicrophone).Filter[x]))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The getter reads the selected channel's value. The setter passes the new value to
        /// SetValue with false as the last argument, whereas SyncAutomaticLevelControlEnable passes
        /// the current value with true.
        /// </summary>
        public byte AutomaticLevelControlEnable
        {
            get
            {
                return (SelectedChannel as CBMACTMicrophone).AutomaticLevelControlEnable;
            }
            set
            {
                SetValue(CBMACTMicrophone.AutomaticLevelControlEnablePropertyID, value, false);
            }
        }

        /// <summary>
        /// A single-field version of the first-channel reference scan. It returns true once any
        /// channel's automatic level control flag differs from the first channel's.
        /// </summary>
        public bool AutomaticLevelControlEnableIndeterminate
        {
            get
            {
                bool first = true;
                byte enable = 0;
                foreach (CBMACTMicrophone microphone in Channels)
                {
                    if (first)
                    {
                        enable = microphone.AutomaticLevelControlEnable;
                        first = false;
                    }

                    if (microphone.AutomaticLevelControlEnable != enable)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public byte GatePresence
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Unlike the other scans, this one goes through IChannel and casts each item to IHaveGate,
        /// so each channel only has to implement IHaveGate; one that does not makes the explicit
        /// cast throw InvalidCastException. It compares eight gate settings against the first
        /// channel's and returns true at the first difference, or false for an empty collection.
        /// Decimal settings compare by value, so 1.0 and 1.00 count as equal.
        /// </summary>
        public bool GateIndeterminate
        {
            get
            {
                bool first = true;
                byte gateMode = 0;
                decimal gateHold = 0;
                byte gateRatio = 0;
                decimal ambientLevel = 0;
                byte decayRate = 0;
                decimal offAttenuation = 0;
                bool adaptiveAmbientEnable = false;
                bool chairmanOverrideEnable = false;

                foreach (IChannel channel in Channels)
                {
                    IHaveGate gateChannel = (IHaveGate)channel;
                    if (first)
                    {
                        gateMode = gateChannel.Gate.GateMode;
                        gateHold = gateChannel.Gate.GateHold;
                        gateRatio = gateChannel.Gate.GateRatio;
                        ambientLevel = gateChannel.Gate.AmbientLevel;
                        decayRate = gateChannel.Gate.DecayRate;
                        offAttenuation = gateChannel.Gate.OffAttenuation;
                        adaptiveAmbientEnable = gateChannel.Gate.AdaptiveAmbientEnable;
                        chairmanOverrideEnable = gateChannel.Gate.ChairmanOverrideEnable;
                        first = false;
                    }

                    if (gateChannel.Gate.GateMode != gateMode ||
                        gateChannel.Gate.GateHold != gateHold ||
                        gateChannel.Gate.GateRatio != gateRatio ||
                        gateChannel.Gate.AmbientLevel != ambientLevel ||
                        gateChannel.Gate.DecayRate != decayRate ||
                        gateChannel.Gate.OffAttenuation != offAttenuation ||
                        gateChannel.Gate.AdaptiveAmbientEnable != adaptiveAmbientEnable ||
                        gateChannel.Gate.ChairmanOverrideEnable != chairmanOverrideEnable)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public decimal PreGainMeterLevel
        {
            get
            {
                // The hard cast throws InvalidCastException if the selected channel is not a
                // CBMACTMicrophone.
                return ((CBMACTMicrophone)SelectedChannel).PreGainMeter.Level;
            }
        }

        /// <summary>
        /// Uses a hard cast like PreGainMeterLevel. This property and the meter levels below are
        /// re-announced by their meter's handler when Level changes.
        /// </summary>
        public decimal PostGainMeterLevel
        {
            get
            {
                return ((CBMACTMicrophone)SelectedChannel).PostGainMeter.Level;
            }
        }

        public decimal PostGateMeterLevel
        {
            get
            {
                return ((CBMACTMicrophone)SelectedChannel).PostGateMeter.Level;
            }
        }

        /// <summary>
        /// Besides binding directly, this value is returned by AecStatusLevel while connected.
        /// </summary>
        public decimal ERLMeterLevel
        {
            get
            {
                return ((CBMACTMicrophone)SelectedChannel).ERLMeter.Level;
            }
        }

        public decimal ERLEMeterLevel
        {
            get
            {
                return ((CBMACTMicrophone)SelectedChannel).ERLEMeter.Level;
            }
        }

        /// <summary>
        /// Checks the eight channel-level BMA settings with the first-channel reference scan. Only
        /// when all of them agree does it fall through to AreBFZonesIndeterminate for the per-zone
        /// enable flags. For example, two channels that match on all eight settings but have zone 0
        /// enabled on only one return true from the zone check.
        /// </summary>
        public bool AreBMAConfigPropertiesIndeterminate
        {
            get
            {
                bool first = true;
                byte ctbfMode = 0;
                byte muteBrightness = 0;
                byte muteLedBlinkMode = 0;
                byte muteColor = 0;
                byte unMuteBrightness = 0;
                byte unMuteLedBlinkMode = 0;
                byte unmuteColor = 0;
                uint locateTimeout = 0;

                foreach (CBMACTMicrophone microphone in Channels)
                {
                    if (first)
                    {
                        ctbfMode = microphone.CTBFMode;
                        muteBrightness = microphone.MuteBrightness;
                        muteLedBlinkMode = microphone.MuteLedBlinkMode;
                        muteColor = microphone.MuteColor;
                        unMuteBrightness = microphone.UnMuteBrightness;
                        unMuteLedBlinkMode = microphone.UnMuteLedBlinkMode;
                        unmuteColor = microphone.UnmuteColor;
                        locateTimeout = microphone.LocateTimeout;
                        first = false;
                    }

                    if (microphone.CTBFMode != ctbfMode ||
                        microphone.MuteBrightness != muteBrightness ||
                        microphone.MuteLedBlinkMode != muteLedBlinkMode ||
                        microphone.MuteColor != muteColor ||
                        microphone.UnMuteBrightness != unMuteBrightness ||
                        microphone.UnMuteLedBlinkMode != unMuteLedBlinkMode ||
                        microphone.UnmuteColor != unmuteColor ||
                        microphone.LocateTimeout != locateTimeout)
                    {
                        return true;
                    }
                }

                return AreBFZonesIndeterminate();
            }
        }

        /// <summary>
        /// Compares the Enable flag of each zone, on every channel including the selected one,
        /// against the selected channel's zone at the same index. Only Enable is compared, so zones
        /// that differ in other fields are not flagged. The zone count comes from the selected
        /// channel, so every channel needs at least that many BFZone entries.
        /// </summary>
        private bool AreBFZonesIndeterminate()
        {
            for (int x = 0; x < (SelectedChannel as CBMACTMicrophone).BFZone.Length; x++)
            {
                for (int y = 0; y < Channels.Count; y++)
                {
                    if ((Channels[y] as CBMACTMicrophone).BFZone[x].Enable != (SelectedChannel as CBMACTMicrophone).BFZone[x].Enable)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Moves the five meter subscriptions from the old selection to the new one. When meters
        /// are available and the model is active, it also sends a disable command for the old
        /// channel's meters and an enable command for the new one's. The base implementation runs
        /// last, after the subscriptions are in place.
        /// </summary>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // The Equals check stops a reselection of the same channel from unhooking and
            // disabling its meters.
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                ((CBMACTMicrophone)oldChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
                ((CBMACTMicrophone)oldChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
                ((CBMACTMicrophone)oldChannel).PostGateMeter.PropertyChanged -= PostGateMeter_PropertyChanged;
                ((CBMACTMicrophone)oldChannel).ERLMeter.PropertyChanged -= ERLMeter_PropertyChanged;
                ((CBMACTMicrophone)oldChannel).ERLEMeter.PropertyChanged -= ERLEMeter_PropertyChanged;

                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(false, oldChannel);
                }
            }

            // A null new channel gets no meter handlers and no enable command.
            if (newChannel != null)
            {
                ((CBMACTMicrophone)newChannel).PreGainMeter.PropertyChanged += PreGainMeter_PropertyChanged;
                ((CBMACTMicrophone)newChannel).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;
                ((CBMACTMicrophone)newChannel).PostGateMeter.PropertyChanged += PostGateMeter_PropertyChanged;
                ((CBMACTMicrophone)newChannel).ERLMeter.PropertyChanged += ERLMeter_PropertyChanged;
                ((CBMACTMicrophone)newChannel).ERLEMeter.PropertyChanged += ERLEMeter_PropertyChanged;

                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(true, newChannel);
                }
            }

            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Builds one command that covers all five meters of the given channel, wraps each meter in
        /// a new CMeter, and sends the command through CommandConsumer. A null channel throws
        /// ArgumentNullException before any cast, and a channel that is not a CBMACTMicrophone
        /// throws InvalidCastException.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
            {
                throw new System.ArgumentNullException(nameof(channel));
            }

            var meters = new[]
            {
                new CMeter(((CBMACTMicrophone)channel).PreGainMeter),
                new CMeter(((CBMACTMicrophone)channel).PostGainMeter),
                new CMeter(((CBMACTMicrophone)channel).PostGateMeter),
                new CMeter(((CBMACTMicrophone)channel).ERLMeter),
                new CMeter(((CBMACTMicrophone)channel).ERLEMeter)
            };

            // Enable is sent as a byte, 1 to enable and 0 to disable, and this single command
            // carries all five meters.
            CMeterCmd meterCmd = new CMeterCmd { Enable = enable ? (byte)1 : (byte)0, Meter = meters };
            CommandConsumer.SendCommand(meterCmd);
        }

        /// <summary>
        /// Re-sends the selected channel's automatic level control value with true as the last
        /// SetValue argument, unlike the property setter, which passes false.
        /// </summary>
        public void SyncAutomaticLevelControlEnable()
        {
            SetValue(CBMACTMicrophone.AutomaticLevelControlEnablePropertyID, AutomaticLevelControlEnable, true);
        }

        /// <summary>
        /// For each filter slot of the selected channel, serialises that filter to XML. It then
        /// builds, for every other channel, a fresh filter from that channel's existing one, loads
        /// it from the XML and sends it in a CSetValueObjectCmd. One command goes out per other
        /// channel and slot, so with three channels and four slots eight commands are sent.
        /// </summary>
        public void SyncFilter()
        {
            for (int x = 0; x < (SelectedChannel as CBMACTMicrophone).Filter.Length; x++)
            {
                // ToXml writes into this wrapper element, and Elements().First() then keeps its
                // first child, which is the element FromXml reads. If ToXml adds no child, First
                // throws InvalidOperationException.
                XElement xeFilterParameters = new XElement("Filter");
                (SelectedChannel as IHaveFilters).Filter[x].ToXml(ref xeFilterParameters, "", 0u);
                xeFilterParameters = xeFilterParameters.Elements().First();

                foreach (var channel in Channels)
                {
                    // Channels are matched by LocationID, so the selected channel is skipped and
                    // is not sent its own settings.
                    if (!channel.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        // Activator.CreateInstance calls a constructor of the target filter's
                        // runtime type that takes the existing filter. Each target type therefore
                        // needs such a constructor, or a MissingMethodException is thrown.
                        var item = (CFilter)Activator.CreateInstance((channel as IHaveFilters).Filter[x].GetType(), (channel as IHaveFilters).Filter[x]);
                        item.FromXml(xeFilterParameters, "", true, true);
                        // The command is addressed with the item's LocationID as it stands after
                        // FromXml has run.
                        CSetValueObjectCmd setValueObjectCmd = new CSetValueObjectCmd() { ObjectData = item, LocationID = new CLocationID(item.LocationID) };
                        CommandConsumer.SendCommand(setValueObjectCmd);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same serialise, rebuild and send pattern as SyncFilter once, to the
        /// noise-cancellation object. It rebuilds each other channel's object with that channel's
        /// own runtime type and sends one command per channel.
        /// </summary>
        public void SyncNoiseCanceller()
        {
            XElement xeNoiseCancellerParameters = new XElement("NoiseCanceller");
            (SelectedChannel as IHaveNoiseCancellation).NoiseCancellation.ToXml(ref xeNoiseCancellerParameters, "", 0u);
            xeNoiseCancellerParameters = xeNoiseCancellerParameters.Elements().First();

            foreach (var channel in Channels)
            {
                if (!channel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    var item = (CNoiseCancellation)Activator.CreateInstance((channel as IHaveNoiseCancellation).NoiseCancellation.GetType(), (channel as IHaveNoiseCancellation).NoiseCancellation);
                    item.FromXml(xeNoiseCancellerParameters, "", true, true);
                    CSetValueObjectCmd setValueObjectCmd = new CSetValueObjectCmd() { ObjectData = item, LocationID = new CLocationID(item.LocationID) };
                    CommandConsumer.SendCommand(setValueObjectCmd);
                }
            }
        }

        /// <summary>
        /// Sends the three echo-canceller values read from the selected channel through SetValue
        /// with true as the last argument. These are the three fields HDEchoCancellerIndeterminate
        /// compares.
        /// </summary>
        public void SyncAEC()
        {
            SetValue(CBMACTMicrophone.HDEchoCancelEnablePropertyID, (SelectedChannel as CBMACTMicrophone).HDEchoCancelEnable, true);
            SetValue(CBMACTMicrophone.NonLinearProcessingPropertyID, (SelectedChannel as CBMACTMicrophone).NonLinearProcessing, true);
            SetValue(CBMACTMicrophone.RefGainPropertyID, (SelectedChannel as CBMACTMicrophone).RefGain, true);
        }

        /// <summary>
        /// Copies the selected channel's gate to every other channel using the same serialise,
        /// rebuild and send pattern as SyncNoiseCanceller, with one command per other channel.
        /// </summary>
        public void SyncGate()
        {
            XElement xeGateParameters = new XElement("Gate");
            (SelectedChannel as IHaveGate).Gate.ToXml(ref xeGateParameters, "", 0u);
            xeGateParameters = xeGateParameters.Elements().First();

            foreach (var channel in Channels)
            {
                if (!channel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    var item = (CGate)Activator.CreateInstance((channel as IHaveGate).Gate.GetType(), (channel as IHaveGate).Gate);
                    item.FromXml(xeGateParameters, "", true, true);
                    CSetValueObjectCmd setValueObjectCmd = new CSetValueObjectCmd() { ObjectData = item, LocationID = new CLocationID(item.LocationID) };
                    CommandConsumer.SendCommand(setValueObjectCmd);
                }
            }
        }

        /// <summary>
        /// Sends the eight channel-level BMA settings through SetValue, then copies each zone of
        /// the selected channel to the same zone index on every other channel using the XML pattern
        /// from SyncFilter. These are the settings checked by AreBMAConfigPropertiesIndeterminate
        /// and AreBFZonesIndeterminate.
        /// </summary>
        public void SyncBMAConfig()
        {
            SetValue(CBMACTMicrophone.CTBFModePropertyID, (SelectedChannel as CBMACTMicrophone).CTBFMode, true);
            SetValue(CBMACTMicrophone.MuteBrightnessPropertyID, (SelectedChannel as CBMACTMicrophone).MuteBrightness, true);
            SetValue(CBMACTMicrophone.MuteLedBlinkModePropertyID, (SelectedChannel as CBMACTMicrophone).MuteLedBlinkMode, true);
            SetValue(CBMACTMicrophone.MuteColorPropertyID, (SelectedChannel as CBMACTMicrophone).MuteColor, true);
            SetValue(CBMACTMicrophone.UnMuteBrightnessPropertyID, (SelectedChannel as CBMACTMicrophone).UnMuteBrightness, true);
            SetValue(CBMACTMicrophone.UnMuteLedBlinkModePropertyID, (SelectedChannel as CBMACTMicrophone).UnMuteLedBlinkMode, true);
            SetValue(CBMACTMicrophone.UnmuteColorPropertyID, (SelectedChannel as CBMACTMicrophone).UnmuteColor, true);
            SetValue(CBMACTMicrophone.LocateTimeoutPropertyID, (SelectedChannel as CBMACTMicrophone).LocateTimeout, true);

            // The zone count comes from the selected channel, so every other channel needs at
            // least that many BFZone entries or indexing throws IndexOutOfRangeException.
            for (int x = 0; x < (SelectedChannel as CBMACTMicrophone).BFZone.Length; x++)
            {
                XElement xeBFZone = new XElement("BFZones");
                (SelectedChannel as IBMAZones).BFZone[x].ToXml(ref xeBFZone, "", 0u);
                xeBFZone = xeBFZone.Elements().First();

                foreach (var channel in Channels)
                {
                    if (!channel.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        var item = (CBFZone)Activator.CreateInstance((channel as IBMAZones).BFZone[x].GetType(), (channel as IBMAZones).BFZone[x]);
                        item.FromXml(xeBFZone, "", true, true);
                        CSetValueObjectCmd setValueObjectCmd = new CSetValueObjectCmd() { ObjectData = item, LocationID = new CLocationID(item.LocationID) };
                        CommandConsumer.SendCommand(setValueObjectCmd);
                    }
                }
            }
        }
    }
}
