/*
 * Exposes the gate settings of a set of channels to bindings. Each value property reads the
 * selected channel's gate, and its Indeterminate companion reports whether the gates in GateProps
 * disagree. Each setter and Sync method turns a value into set-value commands.
 * DataModelObjectsChanged rebuilds GateProps from Channels, and the two collection-changed
 * handlers attach or detach per-item PropertyChanged handlers as items come and go, so a change on
 * any gate or channel re-raises the matching model properties. All writes go through SetValue or
 * SetValueChannel, which use the channel type and IsAutoSync to send either one command for the
 * selected channel or one per gate or channel.
 */
using System.Collections.ObjectModel;
using System.Windows;
using WeldeNor;
using static CommonUI.Models.ChannelBaseModel;

namespace CommonUI.Models
{
    public class GateModel : ExtendedChannelModel
    {
        /// <summary>
        /// Holds the gate object of each entry in Channels, in the same order, as filled by
        /// DataModelObjectsChanged; the Indeterminate properties and the Adhoc branch of SetValue
        /// read it.
        /// </summary>
        public ObservableCollection<CGate> GateProps { get; private set; } = new ObservableCollection<CGate>();

        /// <summary>
        /// Subscribing to both collections here is what lets items added later receive their
        /// PropertyChanged handler through the collection-changed handlers below.
        /// </summary>
        public GateModel()
        {
            this.GateProps.CollectionChanged += GateProps_CollectionChanged;
            this.Channels.CollectionChanged += Channels_CollectionChanged;
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches the collection handlers first and then the per-item handlers of every gate
            // and channel still held, so no item keeps calling into a disposed model.
            this.GateProps.CollectionChanged -= GateProps_CollectionChanged;
            this.Channels.CollectionChanged -= Channels_CollectionChanged;

            foreach (var gate in this.GateProps)
            {
                gate.PropertyChanged -= Gate_PropertyChanged;
            }
            foreach (var channel in this.Channels)
            {
                channel.PropertyChanged -= Channel_PropertyChanged;
            }

            base.Dispose(disposing);
        }

        private void GateProps_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // New and removed items are handled separately, so a Replace event both attaches the
            // incoming gate and detaches the outgoing one.
            if (e.NewItems != null)
            {
                foreach (CGate gate in e.NewItems)
                {
                    gate.PropertyChanged += this.Gate_PropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (CGate gate in e.OldItems)
                {
                    gate.PropertyChanged -= this.Gate_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Each listed gate property raises both the model property of the same name and its
        /// Indeterminate companion, because a change on any gate, selected or not, can alter
        /// whether the set agrees; GateMode also refreshes IsGateModeAuto, and unlisted names are
        /// ignored.
        /// </summary>
        private void Gate_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case $"{nameof(CGate.GateRatio)}":
                    RaisePropertyChanged(nameof(GateRatio));
                    RaisePropertyChanged(nameof(GateRatioIndeterminate));
                    break;
                case $"{nameof(CGate.GateMode)}":
                    RaisePropertyChanged(nameof(GateMode));
                    RaisePropertyChanged(nameof(IsGateModeAuto));
                    RaisePropertyChanged(nameof(GateModeIndeterminate));
                    break;
                case $"{nameof(CGate.GateHold)}":
                    RaisePropertyChanged(nameof(GateHold));
                    RaisePropertyChanged(nameof(GateHoldIndeterminate));
                    break;
                case $"{nameof(CGate.OffAttenuation)}":
                    RaisePropertyChanged(nameof(OffAttenuation));
                    RaisePropertyChanged(nameof(OffAttenuationIndeterminate));
                    break;
                case $"{nameof(CGate.DecayRate)}":
                    RaisePropertyChanged(nameof(DecayRate));
                    RaisePropertyChanged(nameof(DecayRateIndeterminate));
                    break;
                case $"{nameof(CGate.AmbientLevel)}":
                    RaisePropertyChanged(nameof(AmbientLevel));
                    RaisePropertyChanged(nameof(AmbientLevelIndeterminate));
                    break;
                case $"{nameof(CGate.AdaptiveAmbientEnable)}":
                    RaisePropertyChanged(nameof(AdaptiveAmbientEnable));
                    RaisePropertyChanged(nameof(AdaptiveAmbientEnableIndeterminate));
                    break;
                case $"{nameof(CGate.ChairmanOverrideEnable)}":
                    RaisePropertyChanged(nameof(ChairmanOverrideEnable));
                    RaisePropertyChanged(nameof(ChairmanOverrideEnableIndeterminate));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Items are cast to IChannel because NotifyCollectionChangedEventArgs holds them untyped;
        /// these subscriptions are what keep PAAdaptiveModeEnable in step with channel changes.
        /// </summary>
        private void Channels_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var channel in e.NewItems)
                {
                    ((IChannel)channel).PropertyChanged += this.Channel_PropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (var channel in e.OldItems)
                {
                    ((IChannel)channel).PropertyChanged -= this.Channel_PropertyChanged;
                }
            }
        }

        private void Channel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only PAAdaptiveModeEnable is read from the channel itself here; every other setting
            // arrives through Gate_PropertyChanged.
            if (e.PropertyName == $"{nameof(IHavePAAdaptiveModeEnable.PAAdaptiveModeEnable)}")
            {
                RaisePropertyChanged(nameof(PAAdaptiveModeEnable));
                RaisePropertyChanged(nameof(PAAdaptiveModeEnableIndeterminate));
            }
        }

        /// <summary>
        /// Handlers must be detached by hand before Clear, because ObservableCollection.Clear
        /// raises a Reset event with no OldItems, so GateProps_CollectionChanged cannot detach
        /// them; each Add below then raises an Add event that attaches the handler to the new gate.
        /// </summary>
        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            foreach (var gate in this.GateProps)
            {
                gate.PropertyChanged -= Gate_PropertyChanged;
            }
            this.GateProps.Clear();

            foreach (var channel in this.Channels)
            {
                // Assumes every channel implements IHaveGate; for one that doesn't, the as-cast
                // yields null and reading Gate throws.
                var gateProp = (channel as IHaveGate).Gate;
                this.GateProps.Add(gateProp);
            }
        }

        /// <summary>
        /// Reads only the selected channel's gate; the setter does not touch the gate object but
        /// sends a command through SetValue.
        /// </summary>
        public byte GateRatio
        {
            get => (SelectedChannel as IHaveGate).Gate.GateRatio;
            set => SetValue(CGate.GateRatioPropertyID, value);
        }

        /// <summary>
        /// True once any gate differs from the first one; an empty or single-gate set gives false.
        /// For ratios 4, 4, 6 the first sets value to 4, the second matches, and the third returns
        /// true.
        /// </summary>
        public bool GateRatioIndeterminate
        {
            get
            {
                bool firstTime = true;
                byte value = 0;
                foreach (var gate in this.GateProps)
                {
                    if (firstTime)
                    {
                        value = gate.GateRatio;
                        firstTime = false;
                        continue;
                    }
                    if (gate.GateRatio != value)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public byte GateMode
        {
            get => (SelectedChannel as IHaveGate).Gate.GateMode;
            set => SetValue(CGate.GateModePropertyID, value);
        }

        /// <summary>
        /// Same first-versus-rest comparison as GateRatioIndeterminate, applied to GateMode.
        /// </summary>
        public bool GateModeIndeterminate
        {
            get
            {
                bool firstTime = true;
                byte value = 0;
                foreach (var gate in this.GateProps)
                {
                    if (firstTime)
                    {
                        value = gate.GateMode;
                        firstTime = false;
                        continue;
                    }
                    if (gate.GateMode != value)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Compares the selected gate's GateMode with 1; it has no setter and is refreshed by
        /// Gate_PropertyChanged whenever GateMode changes on any gate.
        /// </summary>
        public bool IsGateModeAuto => (SelectedChannel as IHaveGate).Gate.GateMode == 1;

        public decimal GateHold
        {
            get => (SelectedChannel as IHaveGate).Gate.GateHold;
            set => SetValue(CGate.GateHoldPropertyID, value);
        }

        /// <summary>
        /// Decimals compare by value, so 2.5 and 2.50 count as equal, while any other difference
        /// marks the set indeterminate.
        /// </summary>
        public bool GateHoldIndeterminate
        {
            get
            {
                bool firstTime = true;
                decimal value = default;
                foreach (var gate in this.GateProps)
                {
                    if (firstTime)
                    {
                        value = gate.GateHold;
                        firstTime = false;
                        continue;
                    }
                    if (gate.GateHold != value)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public decimal OffAttenuation
        {
            get => (SelectedChannel as IHaveGate).Gate.OffAttenuation;
            set => SetValue(CGate.OffAttenuationPropertyID, value);
        }

        public bool OffAttenuationIndeterminate
        {
            get
            {
                bool firstTime = true;
                decimal value = default;
                foreach (var gate in this.GateProps)
                {
                    if (firstTime)
                    {
                        value = gate.OffAttenuation;
                        firstTime = false;
                        continue;
                    }
                    if (gate.OffAttenuation != value)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public byte DecayRate
        {
            get => (SelectedChannel as IHaveGate).Gate.DecayRate;
            set => SetValue(CGate.DecayRatePropertyID, value);
        }

        public bool DecayRateIndeterminate
        {
            get
            {
                bool firstTime = true;
                byte value = 0;
                foreach (var gate in this.GateProps)
                {
                    if (firstTime)
                    {
                        value = gate.DecayRate;
                        firstTime = false;
                        continue;
                    }
                    if (gate.DecayRate != value)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public decimal AmbientLevel
        {
            get => (SelectedChannel as IHaveGate).Gate.AmbientLevel;
            set => SetValue(CGate.AmbientLevelPropertyID, value);
        }

        public bool AmbientLevelIndeterminate
        {
            get
            {
                bool firstTime = true;
                decimal value = default;
                foreach (var gate in this.GateProps)
                {
                    if (firstTime)
                    {
                        value = gate.AmbientLevel;
                        firstTime = false;
                        continue;
                    }
                    if (gate.AmbientLevel != value)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// For two gates holding false and true the Indeterminate check below returns true;
        /// all-false or all-true gives false.
        /// </summary>
        public bool AdaptiveAmbientEnable
        {
            get => (SelectedChannel as IHaveGate).Gate.AdaptiveAmbientEnable;
            set => SetValue(CGate.AdaptiveAmbientEnablePropertyID, value);
        }

        public bool AdaptiveAmbientEnableIndeterminate
        {
            get
            {
                bool firstTime = true;
                bool value = default;
                foreach (var gate in this.GateProps)
                {
                    if (firstTime)
                    {
                        value = gate.AdaptiveAmbientEnable;
                        firstTime = false;
                        continue;
                    }
                    if (gate.AdaptiveAmbientEnable != value)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool ChairmanOverrideEnable
        {
            get => (SelectedChannel as IHaveGate).Gate.ChairmanOverrideEnable;
            set => SetValue(CGate.ChairmanOverrideEnablePropertyID, value);
        }

        public bool ChairmanOverrideEnableIndeterminate
        {
            get
            {
                bool firstTime = true;
                bool value = default;
                foreach (var gate in this.GateProps)
                {
                    if (firstTime)
                    {
                        value = gate.ChairmanOverrideEnable;
                        firstTime = false;
                        continue;
                    }
                    if (gate.ChairmanOverrideEnable != value)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool PAAdaptiveModeEnable
        {
            // Short-circuits to false when the selected channel lacks IHavePAAdaptiveModeEnable,
            // so the as-cast on the right runs only when it succeeds.
            get => (SelectedChannel is IHavePAAdaptiveModeEnable) && (SelectedChannel as IHavePAAdaptiveModeEnable).PAAdaptiveModeEnable;
            set
            {
                if (SelectedChannel is IHavePAAdaptiveModeEnable)
                {
                    // Uses SetValueChannel because this setting is addressed to the channel rather
                    // than its gate; with an unsupported selected channel the assignment is
                    // dropped.
                    SetValueChannel(344u, value);
                }
            }
        }

        public bool PAAdaptiveModeEnableIndeterminate
        {
            get
            {
                // Checks only the selected channel, then compares across Channels rather than
                // GateProps; with an unsupported selected channel it reports false.
                if (SelectedChannel is IHavePAAdaptiveModeEnable)
                {
                    bool firstTime = true;
                    bool value = default;
                    foreach (var channel in this.Channels)
                    {
                        var item = (IHavePAAdaptiveModeEnable)channel;
                        if (firstTime)
                        {
                            value = item.PAAdaptiveModeEnable;
                            firstTime = false;
                            continue;
                        }
                        if (item.PAAdaptiveModeEnable != value)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Lets the view tell "off" apart from "not supported", since PAAdaptiveModeEnable reads
        /// false in both cases.
        /// </summary>
        public bool PAAdaptiveModeEnableAvailable => SelectedChannel is IHavePAAdaptiveModeEnable;

        /// <summary>
        /// Each Sync method resends the selected gate's current value with isSync set. For an Adhoc
        /// channel that pushes the value to every gate even when IsAutoSync is off; for Untracked,
        /// Group and Template channels it still targets only the selected gate.
        /// </summary>
        public void SyncGateMode()
        {
            SetValue(CGate.GateModePropertyID, GateMode, isSync: true);
        }

        public void SyncGateRatio()
        {
            SetValue(CGate.GateRatioPropertyID, GateRatio, isSync: true);
        }

        public void SyncGateHold()
        {
            SetValue(CGate.GateHoldPropertyID, GateHold, isSync: true);
        }

        public void SyncOffAttenuation()
        {
            SetValue(CGate.OffAttenuationPropertyID, OffAttenuation, isSync: true);
        }

        public void SyncDecayRate()
        {
            SetValue(CGate.DecayRatePropertyID, DecayRate, isSync: true);
        }

        public void SyncAmbientLevel()
        {
            SetValue(CGate.AmbientLevelPropertyID, AmbientLevel, isSync: true);
        }

        public void SyncAdaptiveAmbientEnable()
        {
            SetValue(CGate.AdaptiveAmbientEnablePropertyID, AdaptiveAmbientEnable, isSync: true);
        }

        public void SyncChairmanOverrideEnable()
        {
            SetValue(CGate.ChairmanOverrideEnablePropertyID, ChairmanOverrideEnable, isSync: true);
        }

        /// <summary>
        /// Skipped entirely when the selected channel lacks the interface, matching the setter.
        /// </summary>
        public void SyncPAAdaptiveModeEnable()
        {
            if (SelectedChannel is IHavePAAdaptiveModeEnable)
            {
                SetValueChannel(344u, PAAdaptiveModeEnable, isSync: true);
            }
        }

        /// <summary>
        /// Untracked, Group or Template channels, or an ordinary edit while IsAutoSync is off, send
        /// one command to the selected gate's LocationID. Otherwise an Adhoc channel sends one
        /// command per gate in GateProps, so with auto-sync on a single edit reaches the whole set.
        /// Any other channel type sends nothing.
        /// </summary>
        private void SetValue(uint propertyID, object value, bool isSync = false)
        {
            if (ChannelType == EChannelType.Untracked || ChannelType == EChannelType.Group ||
                ChannelType == EChannelType.Template || (!IsAutoSync && !isSync))
            {
                var cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, (SelectedChannel as IHaveGate).Gate.LocationID, propertyID, value);
                this.CommandConsumer.SendCommand(cmd);
            }
            else if (ChannelType == EChannelType.Adhoc)
            {
                foreach (var gate in this.GateProps)
                {
                    // Property ID and value are the same for each gate and only LocationID varies,
                    // so three gates mean three SendCommand calls.
                    var cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, gate.LocationID, propertyID, value);
                    this.CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Same routing rule as SetValue, but addressed to channels: the selected channel's
        /// LocationID, or each LocationID in Channels in the Adhoc case.
        /// </summary>
        private void SetValueChannel(uint propertyID, object value, bool isSync = false)
        {
            if (ChannelType == EChannelType.Untracked || ChannelType == EChannelType.Group ||
                ChannelType == EChannelType.Template || (!IsAutoSync && !isSync))
            {
                var cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, SelectedChannel.LocationID, propertyID, value);
                this.CommandConsumer.SendCommand(cmd);
            }
            else if (ChannelType == EChannelType.Adhoc)
            {
                foreach (var channel in this.Channels)
                {
                    var cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, channel.LocationID, propertyID, value);
                    this.CommandConsumer.SendCommand(cmd);
                }
            }
        }

    }

}
