/*
 * Exposes the echo-canceller settings of the selected channel for binding, and reports through
 * Indeterminate flags whether every canceller in EchoCancellers shares the same value.
 * DataModelObjectsChanged rebuilds EchoCancellers from Channels. Collection changes hook each
 * canceller, whose setting changes are re-raised under this model's names, while a CoarseGain
 * change recomputes the pre-gain meter range. The selected channel's ERL, ERLE and pre-gain meters
 * are hooked and enabled in one command when the selection changes, and released again on the next
 * change or on disposal. Setters and Sync methods go through a private SetValue that targets
 * either the selected canceller or every canceller.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using WeldeNor;
using static CommonUI.Models.ChannelBaseModel;

namespace CommonUI.Models
{
    public class EchoCancellerModel : ExtendedChannelModel
    {

        #region -DataContext-

        public EchoCancellerModel()
            : base()
        {
            // Hooks the collection only; it is filled, and its items hooked, later by
            // DataModelObjectsChanged.
            this.EchoCancellers.CollectionChanged += new NotifyCollectionChangedEventHandler(this.EchoCancellers_CollectionChanged);
        }

        /// <summary>
        /// Detaches and switches off the selected channel's meters before dropping the
        /// per-canceller handlers. With no channel selected there are no meters to release.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.SelectedChannel != null)
            {
                ((IHaveEchoCanceller)this.SelectedChannel).ERLMeter.PropertyChanged -= this.ERLMeter_PropertyChanged;
                ((IHaveEchoCanceller)this.SelectedChannel).ERLEMeter.PropertyChanged -= this.ERLEMeter_PropertyChanged;
                ((IHaveEchoCanceller)this.SelectedChannel).PreGainMeter.PropertyChanged -= this.PreGainMeter_PropertyChanged;
                // Meters are switched off only when AreMetersAvailable; IsActive is not consulted
                // here.
                if (this.AreMetersAvailable)
                {
                    this.EnableMeters(false, this.SelectedChannel);
                }
            }

            // The cancellers are unhooked here directly, without clearing the collection.
            this.EchoCancellers.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.EchoCancellers_CollectionChanged);
            foreach (IHaveEchoCanceller echoCanceller in this.EchoCancellers)
            {
                ((INotifyPropertyChanged)echoCanceller).PropertyChanged -= this.EchoCanceller_PropertyChanged;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Items must implement IChannel for the cast to succeed.
        /// </summary>
        void EchoCancellers_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (IChannel echoCanceller in e.NewItems)
                {
                    echoCanceller.PropertyChanged += new PropertyChangedEventHandler(this.EchoCanceller_PropertyChanged);
                }
            }

            if (e.OldItems != null)
            {
                foreach (IChannel echoCanceller in e.OldItems)
                {
                    echoCanceller.PropertyChanged -= this.EchoCanceller_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Each setting change re-raises both the value, which reads the selected canceller, and
        /// its Indeterminate flag, which compares all cancellers. A CoarseGain change from any
        /// canceller recomputes the range from the selected one, and names not listed are ignored.
        /// </summary>
        void EchoCanceller_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "EchoCancelEnable":
                    this.RaisePropertyChanged("EchoCancelEnable");
                    this.RaisePropertyChanged("EchoCancelEnableIndeterminate");
                    break;

                case "NonLinearProcessing":
                    this.RaisePropertyChanged("NonLinearProcessing");
                    this.RaisePropertyChanged("NonLinearProcessingIndeterminate");
                    break;

                case "PushToTalkEnable":
                    this.RaisePropertyChanged("PushToTalkEnable");
                    this.RaisePropertyChanged("PushToTalkEnableIndeterminate");
                    break;

                case "PushToTalkThreshold":
                    this.RaisePropertyChanged("PushToTalkThreshold");
                    this.RaisePropertyChanged("PushToTalkThresholdIndeterminate");
                    break;

                case "RefGain":
                    this.RaisePropertyChanged("RefGain");
                    this.RaisePropertyChanged("RefGainIndeterminate");
                    break;

                case "CoarseGain":
                    this.SetPreGainMeterRange();
                    break;
            }
        }

        /// <summary>
        /// Hooked only on the selected channel's pre-gain meter, so Level changes surface as
        /// PreGainMeterLevel.
        /// </summary>
        void PreGainMeter_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Level":
                    this.RaisePropertyChanged("PreGainMeterLevel");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ERL and ERLE both feed ERLERLEMeterLevel, so a change to either one raises the combined
        /// name as well.
        /// </summary>
        void ERLEMeter_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Level":
                    this.RaisePropertyChanged("ERLEMeterLevel");
                    this.RaisePropertyChanged("ERLERLEMeterLevel");
                    break;
                default:
                    break;
            }
        }

        void ERLMeter_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Level":
                    this.RaisePropertyChanged("ERLMeterLevel");
                    this.RaisePropertyChanged("ERLERLEMeterLevel");
                    break;
                default:
                    break;
            }
        }

        #endregion -DataContext-

        /// <summary>
        /// Clear raises a Reset event with no OldItems, so the old cancellers are unhooked here
        /// before clearing. Each Add then hooks the new one through
        /// EchoCancellers_CollectionChanged.
        /// </summary>
        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            foreach (IHaveEchoCanceller echoCanceller in this.EchoCancellers)
            {
                ((INotifyPropertyChanged)echoCanceller).PropertyChanged -= this.EchoCanceller_PropertyChanged;
            }
            this.EchoCancellers.Clear();
            foreach (IChannel channel in this.Channels)
            {
                // Throws if not type of IHaveEchoCanceller
                IHaveEchoCanceller echoCanceller = (IHaveEchoCanceller)channel;
                this.EchoCancellers.Add(echoCanceller);
            }
        }

        /// <summary>
        /// Holds the same objects as Channels, in the same order, viewed through
        /// IHaveEchoCanceller.
        /// </summary>
        public ObservableCollection<IHaveEchoCanceller> EchoCancellers { get; private set; } = new ObservableCollection<IHaveEchoCanceller>();

        /// <summary>
        /// The three meters of the old selection are unhooked and, when AreMetersAvailable,
        /// switched off; this happens only when the selection truly changes. The new selection's
        /// meters are then hooked and switched on under the same check, before the base class
        /// handles the change.
        /// </summary>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                ((IHaveEchoCanceller)oldChannel).ERLMeter.PropertyChanged -= this.ERLMeter_PropertyChanged;
                ((IHaveEchoCanceller)oldChannel).ERLEMeter.PropertyChanged -= this.ERLEMeter_PropertyChanged;
                ((IHaveEchoCanceller)oldChannel).PreGainMeter.PropertyChanged -= this.PreGainMeter_PropertyChanged;
                if (this.AreMetersAvailable)
                {
                    this.EnableMeters(false, oldChannel);
                }
            }

            if (newChannel != null)
            {
                ((IHaveEchoCanceller)newChannel).ERLMeter.PropertyChanged += new PropertyChangedEventHandler(this.ERLMeter_PropertyChanged);
                ((IHaveEchoCanceller)newChannel).ERLEMeter.PropertyChanged += new PropertyChangedEventHandler(this.ERLEMeter_PropertyChanged);
                ((IHaveEchoCanceller)newChannel).PreGainMeter.PropertyChanged += new PropertyChangedEventHandler(this.PreGainMeter_PropertyChanged);
                if (this.AreMetersAvailable)
                {
                    this.EnableMeters(true, newChannel);
                }
            }

            base.SelectedChannelChanged(oldChannel, newChannel);

            // The pre-gain range follows the selection, so it is recomputed whenever a channel
            // is selected.
            if (newChannel != null)
            {
                this.SetPreGainMeterRange();
            }
        }

        /// <summary>
        /// All three meters go in a single CMeterCmd, with Enable 1 to start them or 0 to stop
        /// them. A null channel throws ArgumentNullException before anything is sent.
        /// </summary>
        protected void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
            {
                throw new System.ArgumentNullException("channel");
            }

            CMeterCmd meterCmd = new CMeterCmd()
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = new CMeter[]
                {
                    new CMeter(((IHaveEchoCanceller)channel).ERLMeter),
                    new CMeter(((IHaveEchoCanceller)channel).ERLEMeter),
                    new CMeter(((IHaveEchoCanceller)channel).PreGainMeter)
                },
            };
            this.CommandConsumer.SendCommand(meterCmd);
        }

        /// <summary>
        /// Reads the selected canceller. Writes go to SetValue with a fixed property ID, so whether
        /// one canceller or all of them change depends on channel type and auto-sync.
        /// </summary>
        public Byte EchoCancelEnable
        {
            get
            {
                return ((IHaveEchoCanceller)this.SelectedChannel).EchoCancelEnable;
            }
            set
            {
                this.SetValue(308u, value);
            }
        }

        /// <summary>
        /// Compares every canceller against the first: values 1, 1, 0 return true at the third, and
        /// an empty or single set returns false.
        /// </summary>
        public bool EchoCancelEnableIndeterminate
        {
            get
            {
                bool first = true;
                byte value = 0;

                foreach (IHaveEchoCanceller echoCanceller in this.EchoCancellers)
                {
                    if (first)
                    {
                        value = echoCanceller.EchoCancelEnable;
                        first = false;
                    }

                    if (echoCanceller.EchoCancelEnable != value)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Same pattern as EchoCancelEnable: the getter reads the selected canceller and the setter
        /// sends its own fixed property ID.
        /// </summary>
        public Byte NonLinearProcessing
        {
            get
            {
                return ((IHaveEchoCanceller)this.SelectedChannel).NonLinearProcessing;
            }
            set
            {
                this.SetValue(17u, value);
            }
        }

        public bool NonLinearProcessingIndeterminate
        {
            get
            {
                bool first = true;
                byte value = 0;

                foreach (IHaveEchoCanceller echoCanceller in this.EchoCancellers)
                {
                    if (first)
                    {
                        value = echoCanceller.NonLinearProcessing;
                        first = false;
                    }

                    if (echoCanceller.NonLinearProcessing != value)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public bool PushToTalkEnable
        {
            get
            {
                return ((IHaveEchoCanceller)this.SelectedChannel).PushToTalkEnable;
            }
            set
            {
                this.SetValue(330u, value);
            }
        }

        /// <summary>
        /// Starts value at false, but the first canceller overwrites it before any comparison, so
        /// the starting value never decides the result.
        /// </summary>
        public bool PushToTalkEnableIndeterminate
        {
            get
            {
                bool first = true;
                bool value = false;

                foreach (IHaveEchoCanceller echoCanceller in this.EchoCancellers)
                {
                    if (first)
                    {
                        value = echoCanceller.PushToTalkEnable;
                        first = false;
                    }

                    if (echoCanceller.PushToTalkEnable != value)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The setter hands the decimal to SetValue unchanged, boxed as object.
        /// </summary>
        public decimal PushToTalkThreshold
        {
            get
            {
                return ((IHaveEchoCanceller)this.SelectedChannel).PushToTalkThreshold;
            }
            set
            {
                this.SetValue(331u, value);
            }
        }

        /// <summary>
        /// Decimal equality ignores scale, so 3.0 and 3.00 compare equal and differing scale alone
        /// does not make the threshold indeterminate.
        /// </summary>
        public bool PushToTalkThresholdIndeterminate
        {
            get
            {
                bool first = true;
                decimal value = 0;

                foreach (IHaveEchoCanceller echoCanceller in this.EchoCancellers)
                {
                    if (first)
                    {
                        value = echoCanceller.PushToTalkThreshold;
                        first = false;
                    }

                    if (echoCanceller.PushToTalkThreshold != value)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Int16 value, boxed as a short when sent through SetValue.
        /// </summary>
        public Int16 RefGain
        {
            get
            {
                return ((IHaveEchoCanceller)this.SelectedChannel).RefGain;
            }
            set
            {
                this.SetValue(324u, value);
            }
        }

        public bool RefGainIndeterminate
        {
            get
            {
                bool first = true;
                short value = 0;

                foreach (IHaveEchoCanceller echoCanceller in this.EchoCancellers)
                {
                    if (first)
                    {
                        value = echoCanceller.RefGain;
                        first = false;
                    }

                    if (echoCanceller.RefGain != value)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public decimal ERLEMeterLevel
        {
            get => ((IHaveEchoCanceller)this.SelectedChannel).ERLEMeter.Level;
        }

        public decimal ERLMeterLevel
        {
            get => ((IHaveEchoCanceller)this.SelectedChannel).ERLMeter.Level;
        }

        /// <summary>
        /// Sum of the two levels, both read from the selected channel: ERL 10 and ERLE 15 give 25.
        /// </summary>
        public decimal ERLERLEMeterLevel
        {
            get => this.ERLMeterLevel + this.ERLEMeterLevel;
        }

        /// <summary>
        /// Like the other meter levels, this reads the selected channel and throws
        /// NullReferenceException when none is selected.
        /// </summary>
        public decimal PreGainMeterLevel
        {
            get => ((IHaveEchoCanceller)this.SelectedChannel).PreGainMeter.Level;
        }

        /// <summary>
        /// Fixed offsets that SetPreGainMeterRange shifts by the selected channel's CoarseGain.
        /// </summary>
        static readonly decimal MinMeterOffset = -30;
        static readonly decimal MaxMeterOffset = 20;

        /// <summary>
        /// Set only by SetPreGainMeterRange, which raises their change notifications itself.
        /// </summary>
        public decimal PreGainMeterMin { get; private set; }

        public decimal PreGainMeterMax { get; private set; }

        public decimal PreGainMeterClip { get; private set; }

        /// <summary>
        /// Shifts the fixed offsets down by the selected canceller's CoarseGain and puts the clip
        /// mark 0.5 below the top: CoarseGain 12 gives min -42, max 8 and clip 7.5. The three names
        /// are raised only after all three values are set, so bindings never see a half-updated
        /// range.
        /// </summary>
        void SetPreGainMeterRange()
        {
            decimal coarseGain = ((IHaveEchoCanceller)this.SelectedChannel).CoarseGain;
            this.PreGainMeterMin = MinMeterOffset - coarseGain;
            this.PreGainMeterMax = MaxMeterOffset - coarseGain;
            this.PreGainMeterClip = this.PreGainMeterMax - 0.5M;

            this.RaisePropertyChanged("PreGainMeterMin");
            this.RaisePropertyChanged("PreGainMeterMax");
            this.RaisePropertyChanged("PreGainMeterClip");
        }

        /// <summary>
        /// Each Sync method resends the selected value with isSync true, which fans it out to every
        /// canceller on an Adhoc channel even when auto-sync is off.
        /// </summary>
        public void SyncEchoCancelEnable()
        {
            this.SetValue(308u, this.EchoCancelEnable, isSync: true);
        }

        public void SyncNonLinearProcessing()
        {
            this.SetValue(17u, this.NonLinearProcessing, isSync: true);
        }

        public void SyncPushToTalkEnable()
        {
            this.SetValue(330u, this.PushToTalkEnable, isSync: true);
        }

        public void SyncPushToTalkThreshold()
        {
            this.SetValue(331u, this.PushToTalkThreshold, isSync: true);
        }

        public void SyncRefGain()
        {
            this.SetValue(324u, this.RefGain, isSync: true);
        }

        /// <summary>
        /// Routes like DelayModel's SetValue. None, Group and Template channels, or a non-sync
        /// write with auto-sync off, send one command to the selected canceller's LocationID.
        /// Otherwise an Adhoc channel sends one command per canceller, and any other type sends
        /// nothing. The target here is the channel's own LocationID rather than a sub-object's.
        /// </summary>
        private void SetValue(uint propertyID, object value, bool isSync = false)
        {
            ICmd cmd = default(ICmd);

            if ((this.ChannelType == EChannelType.None) ||
                (this.ChannelType == EChannelType.Group) ||
                (this.ChannelType == EChannelType.Template) ||
                (!this.IsAutoSync && !isSync))
            {
                cmd = CommandHelpers.PropertyToSetValueCommand(this.GroupName, ((IHaveEchoCanceller)this.SelectedChannel).LocationID, propertyID, value);
                this.CommandConsumer.SendCommand(cmd);
            }
            else if (this.ChannelType == EChannelType.Adhoc)
            {
                foreach (IHaveEchoCanceller echoCanceller in this.EchoCancellers)
                {
                    // Every command carries the same property ID and value; only the LocationID
                    // differs.
                    cmd = CommandHelpers.PropertyToSetValueCommand(this.GroupName, echoCanceller.LocationID, propertyID, value);
                    this.CommandConsumer.SendCommand(cmd);
                }
            }
        }
    }
}
