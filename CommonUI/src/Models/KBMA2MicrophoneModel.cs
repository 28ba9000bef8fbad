/*
 * Keeps the UI's view of a set of BMA 2 microphone channels in step with the channels themselves.
 * The constructor and Channels_CollectionChanged hook handlers onto each channel and onto its
 * noise cancellation, gate, filters and zones. Those handlers re-raise change notifications for
 * aggregate properties, which report either the selected channel's value or whether the channels
 * disagree. Meter handlers go only on the selected channel, in SelectedChannelChanged, which also
 * switches meter streaming through EnableMeters. The Sync methods push the selected channel's
 * settings to the other channels, either through SetValue with its last argument true or by
 * serialising a component to XML and sending one set-value command per target channel.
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
    /// Implements the methods necessary to communicate with a BMA 2 microphone channel.
    /// </summary>
    internal class KBMA2MicrophoneModel : ChannelBaseModel
    {
        #region Constructor

        /// <summary>
        /// Channels already present at construction are hooked here; channels added later are
        /// hooked by Channels_CollectionChanged, so the two paths attach the same set of handlers.
        /// </summary>
        public KBMA2MicrophoneModel()
        {
            // The collection handler is attached before the loop, so it also covers any channel
            // added after this point.
            Channels.CollectionChanged += Channels_CollectionChanged;
            foreach (CKBMA2Microphone kbma2Microphone in Channels)
            {
                kbma2Microphone.PropertyChanged += Channel_PropertyChanged;
                kbma2Microphone.NoiseCancellation.PropertyChanged += NoiseCancellation_PropertyChanged;
                kbma2Microphone.Gate.PropertyChanged += Gate_PropertyChanged;
                foreach (CFilter filter in kbma2Microphone.Filter)
                {
                    filter.PropertyChanged += Filter_PropertyChanged;
                }
                foreach (CBFZone bmaZone in kbma2Microphone.BFZones)
                {
                    bmaZone.PropertyChanged += BfZone_PropertyChanged;
                }
            }
        }
        #endregion
        #region Event handlers
        /// <summary>
        /// Removes the same per-channel subscriptions that the constructor and
        /// Channels_CollectionChanged add, then hands over to the base class last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Channels.CollectionChanged -= Channels_CollectionChanged;
            foreach (CKBMA2Microphone channel in Channels)
            {
                //Maintain responsibility for releasing unmanaged resources, in case the object gets resurrected again
                channel.PropertyChanged -= Channel_PropertyChanged;
                channel.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;
                channel.Gate.PropertyChanged -= Gate_PropertyChanged;
                foreach (CFilter filter in channel.Filter)
                {
                    filter.PropertyChanged -= Filter_PropertyChanged;
                }
                foreach (CBFZone bmaZone in channel.BFZones)
                {
                    bmaZone.PropertyChanged -= BfZone_PropertyChanged;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// NewItems and OldItems are checked separately, so a Replace event, which carries both,
        /// attaches the new channel and detaches the old one in a single call. A Reset event
        /// carries neither, so nothing changes here.
        /// </summary>
        private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // The foreach casts every item to CKBMA2Microphone, so adding any other channel
                // type throws InvalidCastException.
                foreach (CKBMA2Microphone newChannel in e.NewItems)
                {
                    newChannel.PropertyChanged += Channel_PropertyChanged;
                    newChannel.NoiseCancellation.PropertyChanged += NoiseCancellation_PropertyChanged;
                    newChannel.Gate.PropertyChanged += Gate_PropertyChanged;
                    foreach (CFilter filter in newChannel.Filter)
                    {
                        filter.PropertyChanged += Filter_PropertyChanged;
                    }
                    foreach (CBFZone bmaZone in newChannel.BFZones)
                    {
                        bmaZone.PropertyChanged += BfZone_PropertyChanged;
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (CKBMA2Microphone oldChannel in e.OldItems)
                {
                    oldChannel.PropertyChanged -= Channel_PropertyChanged;
                    oldChannel.NoiseCancellation.PropertyChanged -= NoiseCancellation_PropertyChanged;
                    oldChannel.Gate.PropertyChanged -= Gate_PropertyChanged;
                    foreach (CFilter filter in oldChannel.Filter)
                    {
                        filter.PropertyChanged -= Filter_PropertyChanged;
                    }
                    foreach (CBFZone bmaZone in oldChannel.BFZones)
                    {
                        bmaZone.PropertyChanged -= BfZone_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Gate changes refresh only GateIndeterminate. The names listed are exactly the eight gate
        /// fields that GateIndeterminate compares, and any other gate property is ignored.
        /// </summary>
        private void Gate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "GateMode":
                case "GateHold":
                case "GateRatio":
                case "OffAttenuation":
                case "DecayRate":
                case "AmbientLevel":
                case "AdaptiveAmbientEnable":
                case "ChairmanOverrideEnable":
                    RaisePropertyChanged(nameof(GateIndeterminate));
                    break;
            }
        }
        /// <summary>
        /// Each listed filter field refreshes both FilterStatus and FiltersIndeterminate. "Enable"
        /// also appears in the noise cancellation handler, but each handler is attached to a
        /// different kind of object, so the two never cross.
        /// </summary>
        private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "FilterType":
                case "FilterSubType":
                case "Frequency":
                case "Bandwidth":
                case "FilterGain":
                case "FilterSlope":
                case "Enable":
                    RaisePropertyChanged(nameof(FilterStatus));
                    RaisePropertyChanged(nameof(FiltersIndeterminate));
                    break;

            }
        }

        /// <summary>
        /// Any zone property change, whatever its name, refreshes
        /// AreBMAConfigPropertiesIndeterminate, because that getter ends with the zone comparison.
        /// </summary>
        private void BfZone_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(AreBMAConfigPropertiesIndeterminate));
        }

        /// <summary>
        /// Channel-level property names are grouped by the bindable properties whose values depend
        /// on them.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "HDEchoCancelEnable":
                case "NonLinearProcessing":
                case "RefGain":
                    RaisePropertyChanged(nameof(HDEchoCancelEnableStatus));
                    RaisePropertyChanged(nameof(HDEchoCancellerIndeterminate));
                    break;

                case "AutomaticLevelControlEnable":
                    RaisePropertyChanged(nameof(AutomaticLevelControlEnable));
                    RaisePropertyChanged(nameof(AutomaticLevelControlEnableIndeterminate));
                    break;

                // BFMode and LedBlinkMode are the two channel fields that
                // AreBMAConfigPropertiesIndeterminate compares directly.
                case "BFMode":
                case "LedBlinkMode":
                    RaisePropertyChanged(nameof(AreBMAConfigPropertiesIndeterminate));
                    break;
            }
        }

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
        /// The meter handlers are attached only to the currently selected channel, so Level changes
        /// on other channels never reach them.
        /// </summary>
        private void ERLEMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged(nameof(ERLEMeterLevel));
            }
        }
        private void ERLMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged(nameof(ERLMeterLevel));
                // Specific property for AEC status symbol rule tree trigger
                RaisePropertyChanged(nameof(AecStatusLevel));
            }
        }
        /// <summary>
        /// Only the "Level" property is forwarded; other meter property changes raise nothing.
        /// </summary>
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
        #endregion // Event handlers

        #region Bindable properties

        #region HD Echo Cancel

        /// <summary>
        /// Reads through an as-cast, so a null SelectedChannel, or one that is not a
        /// CKBMA2Microphone, makes the member access throw NullReferenceException. The same holds
        /// for every selected-channel property below.
        /// </summary>
        public byte HDEchoCancelEnableStatus
        {
            get
            {
                return (SelectedChannel as CKBMA2Microphone).HDEchoCancelEnable;
            }
        }

        public bool HDEchoCancellerIndeterminate
        {
            get
            {
                // isFirstItem stays true only until the first channel has been read. That first
                // channel's values become the reference, and every channel, including the first,
                // is compared against them. An empty or single-channel list returns false.
                bool isFirstItem = true;
                byte firstItemDesiredValueA = 0;
                byte firstItemDesiredValueB = 0;
                short firstItemDesiredValueC = 0;
                foreach (CKBMA2Microphone channel in Channels)
                {
                    if (isFirstItem)
                    {
                        firstItemDesiredValueA = channel.HDEchoCancelEnable;
                        firstItemDesiredValueB = channel.NonLinearProcessing;
                        firstItemDesiredValueC = channel.RefGain;
                        isFirstItem = false;
                    }

                    // Example: with RefGain values 0, 0 and -3 across three channels, the first
                    // two match the reference and the third makes the getter return true.
                    if ((channel.HDEchoCancelEnable != firstItemDesiredValueA)
                        || (channel.NonLinearProcessing != firstItemDesiredValueB)
                        || (channel.RefGain != firstItemDesiredValueC))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        /// <summary>
        /// While disconnected the getter returns the constant -99 instead of reading the meter.
        /// When connected it returns the selected channel's ERLMeterLevel, which
        /// ERLMeter_PropertyChanged re-raises alongside this property.
        /// </summary>
        public decimal AecStatusLevel
        {
            get
            {
                if (this.IsConnected)
                {
                    return this.ERLMeterLevel;
                }
                else
                {
                    return -99m;
                }
            }
        }


        #region Channel properties
        /// <summary>
        /// Gives the status of the Enable property of the selected channel.
        /// (Not bindable to the mixer, for color change-of-state indication only)
        /// </summary>
        public byte NoiseCancellationStatus
        {
            get
            {
                return (SelectedChannel as CKBMA2Microphone).NoiseCancellation.Enable;
            }
        }

        /// <summary>
        /// True ("indeterminate") if any of the noise cancellation properties does not
        /// have the same value in every channel.
        /// </summary>
        public bool NoiseCancellationIndeterminate
        {
            get
            {
                bool isFirstItem = true;
                byte firstItemDesiredValueA = 0;
                byte firstItemDesiredValueB = 0;
                // Both noise cancellation fields are compared against the first channel's values.
                // Example: Enable 1 and 1 with levels 2 and 3 return true at the second channel.
                foreach (CKBMA2Microphone channel in Channels)
                {
                    if (isFirstItem)
                    {
                        firstItemDesiredValueA = channel.NoiseCancellation.Enable;
                        firstItemDesiredValueB = channel.NoiseCancellation.NoiseCancellationLevel;
                        isFirstItem = false;
                    }

                    if ((channel.NoiseCancellation.Enable != firstItemDesiredValueA)
                        || (channel.NoiseCancellation.NoiseCancellationLevel != firstItemDesiredValueB))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        #region Filters
        /// <summary>
        /// Displays on kbma2MicTab (MicSettingsView).
        /// </summary>
        public byte FilterStatus
        {
            get
            {
                // Returns 1 as soon as one filter has a non-zero FilterType and Enable equal to 1.
                // Example: filters (type 0, enable 1) and (type 2, enable 1) give 1, because the
                // first is skipped for its type. All filters disabled, or an empty array, give 0.
                foreach (CFilter filter in (SelectedChannel as CKBMA2Microphone).Filter)
                {
                    if (filter.FilterType != 0
                        && filter.Enable == 1)
                    {
                        return 1;
                    }
                }
                return 0;
            }
        }
        /// <summary>
        /// An indeterminate indicator for all filters
        /// </summary>
        public bool FiltersIndeterminate
        {
            get
            {
                // The outer loop runs over the selected channel's filter count, and the inner loop
                // compares each channel from index 1 with channel 0 using FilterEquals. With fewer
                // than two channels the inner loop never runs and the result is false. Every
                // channel needs at least as many filters as the selected one.
                for (int i = 0; i < (SelectedChannel as CKBMA2Microphone).Filter.Length; i++)
                {

                    for (int j = 1; j < Channels.Count; j++)
                    {
                        if (!(Channels[j] as CKBMA2Microphone).Filter[i].FilterEquals((Channels[0] as CKBMA2Microphone).Filter[i]))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }
        #endregion

        #region AGC
        /// <summary>
        /// The getter reads the selected channel. The setter passes the value to SetValue with
        /// false as its last argument, whereas SyncAutomaticLevelControlEnable sends the same
        /// property with true.
        /// </summary>
        public byte AutomaticLevelControlEnable
        {
            get
            {
                return (SelectedChannel as CKBMA2Microphone).AutomaticLevelControlEnable;
            }
            set
            {
                SetValue(CKBMA2Microphone.AutomaticLevelControlEnablePropertyID, value, false);
            }
        }

        /// <summary>
        /// If multiple channels are selected and their values for AutomaticLevelControlEnable property are
        /// not the same, true. If all property values are the same, false.
        /// </summary>
        public bool AutomaticLevelControlEnableIndeterminate
        {
            get
            {
                bool isFirstItem = true;
                byte firstItemDesiredValue = 0;
                // Only one byte is compared per channel. Example: values 1, 1, 0 return true at
                // the third channel, and an empty list returns false.
                foreach (CKBMA2Microphone channel in Channels)
                {
                    if (isFirstItem)
                    {
                        firstItemDesiredValue = channel.AutomaticLevelControlEnable;
                        isFirstItem = false;
                    }

                    if (channel.AutomaticLevelControlEnable != firstItemDesiredValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        #region Gate
        public byte GatePresence
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// True if any of the gate properties does not have the same value
        /// in every channel.
        /// </summary>
        public bool GateIndeterminate
        {
            get
            {
                // GateHold, AmbientLevel and OffAttenuation are decimals compared with !=, which
                // compares numerically, so 1.0 and 1.00 count as equal.
                bool isFirstItem = true;
                byte firstItemDesiredValueA = 0;
                decimal firstItemDesiredValueB = 0;
                byte firstItemDesiredValueC = 0;
                decimal firstItemDesiredValueD = 0;
                byte firstItemDesiredValueE = 0;
                decimal firstItemDesiredValueF = 0;
                bool firstItemDesiredValueG = false;
                bool firstItemDesiredValueH = false;

                // Channels are cast to IHaveGate rather than CKBMA2Microphone here, and any
                // channel that does not implement it throws InvalidCastException.
                foreach (IHaveGate channel in Channels)
                {
                    if (isFirstItem)
                    {
                        firstItemDesiredValueA = channel.Gate.GateMode;
                        firstItemDesiredValueB = channel.Gate.GateHold;
                        firstItemDesiredValueC = channel.Gate.GateRatio;
                        firstItemDesiredValueD = channel.Gate.AmbientLevel;
                        firstItemDesiredValueE = channel.Gate.DecayRate;
                        firstItemDesiredValueF = channel.Gate.OffAttenuation;
                        firstItemDesiredValueG = channel.Gate.AdaptiveAmbientEnable;
                        firstItemDesiredValueH = channel.Gate.ChairmanOverrideEnable;
                        isFirstItem = false;
                    }

                    if ((channel.Gate.GateMode != firstItemDesiredValueA)
                        || (channel.Gate.GateHold != firstItemDesiredValueB)
                        || (channel.Gate.GateRatio != firstItemDesiredValueC)
                        || (channel.Gate.AmbientLevel != firstItemDesiredValueD)
                        || (channel.Gate.DecayRate != firstItemDesiredValueE)
                        || (channel.Gate.OffAttenuation != firstItemDesiredValueF)
                        || (channel.Gate.AdaptiveAmbientEnable != firstItemDesiredValueG)
                        || (channel.Gate.ChairmanOverrideEnable != firstItemDesiredValueH))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        #region Metering

        /// <summary>
        /// Gets the operational meter value of the selected channel.
        /// </summary>
        public decimal PreGainMeterLevel
        {
            get
            {
                // The value is read fresh from the selected channel's meter on each get;
                // PreGainMeter_PropertyChanged only signals that it should be re-read.
                return (SelectedChannel as CKBMA2Microphone).PreGainMeter.Level;
            }
        }

        /// <summary>
        /// Gets the operational meter value of the selected channel.
        /// </summary>
        public decimal PostGainMeterLevel
        {
            get
            {
                return (SelectedChannel as CKBMA2Microphone).PostGainMeter.Level;
            }
        }

        /// <summary>
        /// Gets the operational meter value of the selected channel.
        /// </summary>
        public decimal PostGateMeterLevel
        {
            get
            {
                return (SelectedChannel as CKBMA2Microphone).PostGateMeter.Level;
            }
        }

        /// <summary>
        /// Gets the operational meter value of the selected channel.
        /// </summary>
        public decimal ERLMeterLevel
        {
            get
            {
                return (SelectedChannel as CKBMA2Microphone).ERLMeter.Level;
            }
        }

        /// <summary>
        /// Gets the operational meter value of the selected channel.
        /// </summary>
        public decimal ERLEMeterLevel
        {
            get
            {
                return (SelectedChannel as CKBMA2Microphone).ERLEMeter.Level;
            }
        }

        #endregion // Metering

        #region BMAConfig
        /// <summary>
        /// Returns true at the first mismatch in either mode field. When both modes agree across
        /// all channels, the result depends on the zone comparison alone.
        /// </summary>
        public bool AreBMAConfigPropertiesIndeterminate
        {
            get
            {
                bool isFirstItem = true;
                byte firstItemDesiredValue_BFMode = 0;
                byte firstItemDesiredValue_LEDBlinkMode = 0;
                foreach (CKBMA2Microphone channel in Channels)
                {
                    if (isFirstItem)
                    {
                        firstItemDesiredValue_BFMode = channel.BFMode;
                        firstItemDesiredValue_LEDBlinkMode = channel.LedBlinkMode;
                        isFirstItem = false;
                    }

                    if ((channel.BFMode != firstItemDesiredValue_BFMode))
                    {
                        return true;
                    }
                    if ((channel.LedBlinkMode != firstItemDesiredValue_LEDBlinkMode))
                    {
                        return true;
                    }
                }
                return AreBFZonesIndeterminate();
            }
        }

        /// <summary>
        /// For each zone index of the selected channel, compares the Enable value of channels from
        /// index 1 onward against the selected channel's zone at that index. Every channel needs at
        /// least as many zones as the selected one.
        /// </summary>
        private bool AreBFZonesIndeterminate()
        {
            for (int i = 0; i < (SelectedChannel as CKBMA2Microphone).BFZone.Length; i++)
            {
                for (int j = 1; j < Channels.Count; j++)
                {
                    if ((Channels[j] as CKBMA2Microphone).BFZone[i].Enable != (SelectedChannel as CKBMA2Microphone).BFZone[i].Enable)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion // BMAConfig

        #endregion // Bindable properties

        #region Overrides

        /// <summary>
        /// The old channel's meter handlers are removed, and its meters disabled, only when the
        /// selection really moves to a different channel. Streaming is switched only while
        /// AreMetersAvailable and IsActive are both true.
        /// </summary>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                (oldChannel as CKBMA2Microphone).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
                (oldChannel as CKBMA2Microphone).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
                (oldChannel as CKBMA2Microphone).PostGateMeter.PropertyChanged -= PostGateMeter_PropertyChanged;
                (oldChannel as CKBMA2Microphone).ERLMeter.PropertyChanged -= ERLMeter_PropertyChanged;
                (oldChannel as CKBMA2Microphone).ERLEMeter.PropertyChanged -= ERLEMeter_PropertyChanged;

                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(false, oldChannel);
                }
            }
            // The new channel's five meters feed the Level properties above; the base
            // implementation is called only after the meters have been rewired.
            if (newChannel != null)
            {
                (newChannel as CKBMA2Microphone).PreGainMeter.PropertyChanged += PreGainMeter_PropertyChanged;
                (newChannel as CKBMA2Microphone).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;
                (newChannel as CKBMA2Microphone).PostGateMeter.PropertyChanged += PostGateMeter_PropertyChanged;
                (newChannel as CKBMA2Microphone).ERLMeter.PropertyChanged += ERLMeter_PropertyChanged;
                (newChannel as CKBMA2Microphone).ERLEMeter.PropertyChanged += ERLEMeter_PropertyChanged;

                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(true, newChannel);
                }
            }

            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Builds one command covering all five meters of the given channel, each wrapped in a new
        /// CMeter, with Enable set to 1 to turn them on or 0 to turn them off.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            // A null channel is rejected up front. A channel that is not a CKBMA2Microphone still
            // yields null from the as-casts below and throws on the meter access.
            if (channel == null)
            {
                throw new ArgumentNullException(nameof(channel));
            }

            CMeter[] meters = new CMeter[]
            {
                new CMeter((channel as CKBMA2Microphone).PreGainMeter),
                new CMeter((channel as CKBMA2Microphone).PostGainMeter),
                new CMeter((channel as CKBMA2Microphone).PostGateMeter),
                new CMeter((channel as CKBMA2Microphone).ERLMeter),
                new CMeter((channel as CKBMA2Microphone).ERLEMeter)
            };
            CMeterCmd mtrCmd = new CMeterCmd()
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = meters
            };

            // One command is sent per call, whatever the number of meters.
            CommandConsumer.SendCommand(mtrCmd);
        }
        #endregion // Overrides

        public void SyncAutomaticLevelControlEnable()
        {
            SetValue(CKBMA2Microphone.AutomaticLevelControlEnablePropertyID, AutomaticLevelControlEnable, true);
        }

        /// <summary>
        /// For each filter index, serialises the selected channel's filter and applies it to the
        /// same index on every other channel. Example: with three channels and four filters this
        /// sends 2 × 4 = 8 commands.
        /// </summary>
        public void SyncFilter()
        {
            for (int i = 0; i < (SelectedChannel as CKBMA2Microphone).Filter.Length; i++)
            {
                XElement filterElement = new XElement("Filter");
                (SelectedChannel as IHaveFilters).Filter[i].ToXml(ref filterElement, "", 0u);
                // ToXml writes under a wrapper element, and only its first child is kept as the
                // payload. First throws InvalidOperationException if ToXml added no child.
                filterElement = filterElement.Elements().First<XElement>();

                foreach (IChannel bmaChannel in Channels)
                {
                    // The selected channel is skipped by comparing LocationID values rather than
                    // object references.
                    if (!bmaChannel.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        // The new filter is created from the target's runtime type, with the
                        // target's existing filter as the only constructor argument. That type
                        // needs a public constructor taking that argument, or Activator throws
                        // MissingMethodException.
                        CFilter newState = (CFilter)Activator.CreateInstance((bmaChannel as IHaveFilters).Filter[i].GetType(), new object[] { (bmaChannel as IHaveFilters).Filter[i] });
                        newState.FromXml(filterElement, "", true, true);
                        CSetValueObjectCmd setValueCmd = new CSetValueObjectCmd()
                        {
                            ObjectData = newState,
                            LocationID = new CLocationID(newState.LocationID)
                        };

                        // The command is addressed to the LocationID the new object carries after
                        // FromXml has run.
                        CommandConsumer.SendCommand(setValueCmd);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same serialise-and-apply pattern as SyncFilter, but for the single noise
        /// cancellation object, so n channels produce n - 1 commands.
        /// </summary>
        public void SyncNoiseCanceller()
        {
            XElement noiseCancellerElement = new XElement("NoiseCanceller");
            (SelectedChannel as IHaveNoiseCancellation).NoiseCancellation.ToXml(ref noiseCancellerElement, "", 0u);
            noiseCancellerElement = noiseCancellerElement.Elements().First<XElement>();

            foreach (IChannel bmaChannel in Channels)
            {
                if (!bmaChannel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    CNoiseCancellation newState = (CNoiseCancellation)Activator.CreateInstance((bmaChannel as IHaveNoiseCancellation).NoiseCancellation.GetType(), new object[] { (bmaChannel as IHaveNoiseCancellation).NoiseCancellation });
                    newState.FromXml(noiseCancellerElement, "", true, true);
                    CSetValueObjectCmd setValueCmd = new CSetValueObjectCmd()
                    {
                        ObjectData = newState,
                        LocationID = new CLocationID(newState.LocationID)
                    };

                    CommandConsumer.SendCommand(setValueCmd);
                }
            }
        }

        /// <summary>
        /// Sends the three fields that HDEchoCancellerIndeterminate compares, each taken from the
        /// selected channel, through SetValue with true as the last argument.
        /// </summary>
        public void SyncAEC()
        {
            SetValue(CKBMA2Microphone.HDEchoCancelEnablePropertyID, (SelectedChannel as CKBMA2Microphone).HDEchoCancelEnable, true);
            SetValue(CKBMA2Microphone.NonLinearProcessingPropertyID, (SelectedChannel as CKBMA2Microphone).NonLinearProcessing, true);
            SetValue(CKBMA2Microphone.RefGainPropertyID, (SelectedChannel as CKBMA2Microphone).RefGain, true);
        }

        /// <summary>
        /// Copies the selected channel's whole gate object to each other channel in one command per
        /// channel, so all eight fields checked by GateIndeterminate travel together.
        /// </summary>
        public void SyncGate()
        {
            XElement gateElement = new XElement("Gate");
            (SelectedChannel as IHaveGate).Gate.ToXml(ref gateElement, "", 0u);
            gateElement = gateElement.Elements().First<XElement>();

            foreach (IChannel bmaChannel in Channels)
            {
                if (!bmaChannel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    CGate newState = (CGate)Activator.CreateInstance((bmaChannel as IHaveGate).Gate.GetType(), new object[] { (bmaChannel as IHaveGate).Gate });
                    newState.FromXml(gateElement, "", true, true);
                    CSetValueObjectCmd setValueCmd = new CSetValueObjectCmd()
                    {
                        ObjectData = newState,
                        LocationID = new CLocationID(newState.LocationID)
                    };

                    CommandConsumer.SendCommand(setValueCmd);
                }
            }
        }

        /// <summary>
        /// The two mode fields go through SetValue first, then each zone is copied with the XML
        /// pattern used in SyncFilter. These cover the values that
        /// AreBMAConfigPropertiesIndeterminate checks.
        /// </summary>
        public void SyncBMAConfig()
        {
            SetValue(CKBMA2Microphone.BFModePropertyID, (SelectedChannel as CKBMA2Microphone).BFMode, true);
            SetValue(CKBMA2Microphone.LedBlinkModePropertyID, (SelectedChannel as CKBMA2Microphone).LedBlinkMode, true);

            for (int i = 0; i < (SelectedChannel as CKBMA2Microphone).BFZone.Length; i++)
            {
                // The wrapper element's name is never sent; only the first child that ToXml writes
                // under it is applied to the targets.
                XElement bmaZoneElement = new XElement("BFZones");
                (SelectedChannel as IBMAZones).BFZone[i].ToXml(ref bmaZoneElement, "", 0u);
                bmaZoneElement = bmaZoneElement.Elements().First<XElement>();

                foreach (IChannel bmaChannel in Channels)
                {
                    if (!bmaChannel.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        CBFZone newState = (CBFZone)Activator.CreateInstance((bmaChannel as IBMAZones).BFZone[i].GetType(), new object[] { (bmaChannel as IBMAZones).BFZone[i] });
                        newState.FromXml(bmaZoneElement, "", true, true);
                        CSetValueObjectCmd setValueCmd = new CSetValueObjectCmd()
                        {
                            ObjectData = newState,
                            LocationID = new CLocationID(newState.LocationID)
                        };

                        CommandConsumer.SendCommand(setValueCmd);
                    }
                }
            }
        }
    }
}
