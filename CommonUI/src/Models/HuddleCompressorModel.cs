/*
 * Exposes the huddle compressor settings of a set of channels as bindable properties. Each value
 * is read from the selected channel's HuddleCompressor, and each *Indeterminate flag reports
 * whether the compressors gathered in HuddleCompressors disagree. DataModelObjectsChanged rebuilds
 * that collection from Channels and then sets the selection. The collection's change event
 * attaches a relay that raises each compressor property change again on this model, together with
 * its Indeterminate partner. Setters and the Sync methods pass a property ID and a value to
 * SetValue, which sends set-value commands to the selected compressor alone or to every collected
 * compressor, depending on ChannelType and IsAutoSync.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Collections.ObjectModel;
using WeldeNor;

namespace CommonUI.Models
{
    public class HuddleCompressorModel : ExtendedChannelModel
    {
        #region Private/Protected/Internal - Properties, Indexers, Methods, Events

        /// <summary>
        /// Holds the channels' HuddleCompressor objects rather than the channels, so the LocationID
        /// used in the Adhoc branch of SetValue is each compressor's own.
        /// </summary>
        public ObservableCollection<CHuddleCompressor> HuddleCompressors { get; private set; } = new ObservableCollection<CHuddleCompressor>();

        #endregion Private/Protected/Internal - Properties, Indexers, Methods, Events


        #region Public - Constructors, Properties, Indexers, Methods, Events

        public HuddleCompressorModel() : base()
        {
            // From here on, each compressor added to the collection gets the property relay
            // without further code.
            this.HuddleCompressors.CollectionChanged += HuddleCompressors_CollectionChanged;
        }

        /// <summary>
        /// The collection handler is detached first, then the relay is removed from every
        /// compressor still held, and only then does base disposal run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.HuddleCompressors.CollectionChanged -= HuddleCompressors_CollectionChanged;
            foreach (var hc in this.HuddleCompressors)
            {
                hc.PropertyChanged -= HuddleCompressor_PropertyChanged;
            }

            base.Dispose(disposing);
        }

        #endregion Public - Constructors, Properties, Indexers, Methods, Events

        #region Private

        /// <summary>
        /// The relay is removed before Clear because Clear raises a reset that carries no OldItems,
        /// so the collection handler cannot detach those items. Each Add then subscribes again
        /// through HuddleCompressors_CollectionChanged.
        /// </summary>
        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            foreach (var hc in this.HuddleCompressors)
            {
                hc.PropertyChanged -= HuddleCompressor_PropertyChanged;
            }
            this.HuddleCompressors.Clear();
            foreach (IChannel channel in this.Channels)
            {
                // Every channel must implement IHaveHuddleCompressor; otherwise the cast throws
                // and the collection is left partly rebuilt.
                var hc = (IHaveHuddleCompressor)channel;
                this.HuddleCompressors.Add(hc.HuddleCompressor);
            }
            // The selection is set only after the collection is complete. A null selectedChannel
            // throws ArgumentNullException here, after the rebuild has already happened.
            this.SelectedChannel = selectedChannel ?? throw new ArgumentNullException("selectedChannel");
        }

        /// <summary>
        /// Subscribes each added compressor and unsubscribes each removed one through its IChannel
        /// interface. A null NewItems or OldItems, as on a reset, is skipped.
        /// </summary>
        void HuddleCompressors_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CHuddleCompressor hc in e.NewItems)
                {
                    ((IChannel)hc).PropertyChanged += HuddleCompressor_PropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (CHuddleCompressor hc in e.OldItems)
                {
                    ((IChannel)hc).PropertyChanged -= HuddleCompressor_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Maps eight compressor property names to this model's property of the same name plus its
        /// Indeterminate flag, and drops any other name. The value then raised is read from the
        /// selected channel, whichever compressor changed.
        /// </summary>
        void HuddleCompressor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                    RaisePropertyChanged("Enable");
                    RaisePropertyChanged("EnableIndeterminate");
                    break;
                case "Gain":
                    RaisePropertyChanged("Gain");
                    RaisePropertyChanged("GainIndeterminate");
                    break;
                case "CompressorRatio":
                    RaisePropertyChanged("CompressorRatio");
                    RaisePropertyChanged("CompressorRatioIndeterminate");
                    break;
                case "Release":
                    RaisePropertyChanged("Release");
                    RaisePropertyChanged("ReleaseIndeterminate");
                    break;
                case "Threshold":
                    RaisePropertyChanged("Threshold");
                    RaisePropertyChanged("ThresholdIndeterminate");
                    break;
                case "GateRatio":
                    RaisePropertyChanged("GateRatio");
                    RaisePropertyChanged("GateRatioIndeterminate");
                    break;
                case "Attack":
                    RaisePropertyChanged("Attack");
                    RaisePropertyChanged("AttackIndeterminate");
                    break;
                case "CompressorGroup":
                    RaisePropertyChanged("CompressorGroup");
                    RaisePropertyChanged("CompressorGroupIndeterminate");
                    break;
            }
        }

        #endregion Private


        #region Models relay properties of SelectedChannel

        /// <summary>
        /// The getter throws when nothing is selected or the selection lacks IHaveHuddleCompressor.
        /// The setter sends CHuddleCompressor.EnablePropertyID through SetValue and stores nothing
        /// locally.
        /// </summary>
        public byte Enable
        {
            get { return ((IHaveHuddleCompressor)SelectedChannel).HuddleCompressor.Enable; }
            set { SetValue(CHuddleCompressor.EnablePropertyID, value); }
        }
        /// <summary>
        /// The first compressor seeds the comparison, so Enable values 1, 1, 1 give false and 1, 0
        /// give true. No compressors gives false, the same result as full agreement.
        /// </summary>
        public bool EnableIndeterminate
        {
            get
            {
                bool first = true;
                byte ec = 0;
                foreach (CHuddleCompressor hc in HuddleCompressors)
                {
                    if (first)
                    {
                        ec = hc.Enable;
                        first = false;
                    }
                    if (hc.Enable != ec)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gain is a decimal, read from the selected compressor and written through SetValue with
        /// GainPropertyID.
        /// </summary>
        public decimal Gain
        {
            get { return ((IHaveHuddleCompressor)SelectedChannel).HuddleCompressor.Gain; }
            set { SetValue(CHuddleCompressor.GainPropertyID, value); }
        }
        /// <summary>
        /// Decimal equality compares numeric value, so gains 1.0 and 1.00 count as equal, while 1.0
        /// and 1.1 set the flag.
        /// </summary>
        public bool GainIndeterminate
        {
            get
            {
                bool first = true;
                decimal nlp = 0;
                foreach (CHuddleCompressor hc in this.HuddleCompressors)
                {
                    if (first)
                    {
                        nlp = hc.Gain;
                        first = false;
                    }
                    if (hc.Gain != nlp)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The compressor ratio is a byte, relayed from the selected compressor like the other
        /// settings.
        /// </summary>
        public byte CompressorRatio
        {
            get { return ((IHaveHuddleCompressor)SelectedChannel).HuddleCompressor.CompressorRatio; }
            set { SetValue(CHuddleCompressor.CompressorRatioPropertyID, value); }
        }
        /// <summary>
        /// Applies the same first-member comparison to CompressorRatio; a single compressor alone
        /// can never be indeterminate.
        /// </summary>
        public bool CompressorRatioIndeterminate
        {
            get
            {
                bool first = true;
                byte rg = 0;
                foreach (var hc in this.HuddleCompressors)
                {
                    if (first)
                    {
                        rg = hc.CompressorRatio;
                        first = false;
                    }
                    if (hc.CompressorRatio != rg)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Release is a 16-bit unsigned value from 0 to 65535, read from the selected compressor
        /// and written through SetValue.
        /// </summary>
        public UInt16 Release
        {
            get { return ((IHaveHuddleCompressor)SelectedChannel).HuddleCompressor.Release; }
            set { SetValue(CHuddleCompressor.ReleasePropertyID, value); }
        }
        /// <summary>
        /// Release values 100 and 100 give false, while 100 and 200 give true.
        /// </summary>
        public bool ReleaseIndeterminate
        {
            get
            {
                bool first = true;
                UInt16 rg = 0;
                foreach (var hc in HuddleCompressors)
                {
                    if (first)
                    {
                        rg = hc.Release;
                        first = false;
                    }
                    if (hc.Release != rg)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Threshold is a decimal, written with ThresholdPropertyID.
        /// </summary>
        public decimal Threshold
        {
            get { return ((IHaveHuddleCompressor)SelectedChannel).HuddleCompressor.Threshold; }
            set { SetValue(CHuddleCompressor.ThresholdPropertyID, value); }
        }
        /// <summary>
        /// Applies the same first-member check to Threshold, using exact decimal comparison.
        /// </summary>
        public bool ThresholdIndeterminate
        {
            get
            {
                bool first = true;
                decimal rg = 0;
                foreach (var hc in this.HuddleCompressors)
                {
                    if (first)
                    {
                        rg = hc.Threshold;
                        first = false;
                    }
                    if (hc.Threshold != rg)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// GateRatio is a byte that is relayed and written like CompressorRatio, but under its own
        /// property ID.
        /// </summary>
        public byte GateRatio
        {
            get { return ((IHaveHuddleCompressor)SelectedChannel).HuddleCompressor.GateRatio; }
            set { SetValue(CHuddleCompressor.GateRatioPropertyID, value); }
        }
        /// <summary>
        /// Compares GateRatio across every collected compressor and is seeded by the first one.
        /// </summary>
        public bool GateRatioIndeterminate
        {
            get
            {
                bool first = true;
                byte rg = 0;
                foreach (var hc in this.HuddleCompressors)
                {
                    if (first)
                    {
                        rg = hc.GateRatio;
                        first = false;
                    }
                    if (hc.GateRatio != rg)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Attack is a 16-bit unsigned value, written with AttackPropertyID.
        /// </summary>
        public UInt16 Attack
        {
            get { return ((IHaveHuddleCompressor)SelectedChannel).HuddleCompressor.Attack; }
            set { SetValue(CHuddleCompressor.AttackPropertyID, value); }
        }
        /// <summary>
        /// Applies the same check to Attack; with no compressors it returns false.
        /// </summary>
        public bool AttackIndeterminate
        {
            get
            {
                bool first = true;
                UInt16 rg = 0;
                foreach (var hc in HuddleCompressors)
                {
                    if (first)
                    {
                        rg = hc.Attack;
                        first = false;
                    }
                    if (hc.Attack != rg)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// CompressorGroup is a byte, read from the selected compressor.
        /// </summary>
        public byte CompressorGroup
        {
            get { return ((IHaveHuddleCompressor)SelectedChannel).HuddleCompressor.CompressorGroup; }
            set { SetValue(CHuddleCompressor.CompressorGroupPropertyID, value); }
        }
        /// <summary>
        /// True as soon as any compressor's CompressorGroup differs from the first compressor's
        /// value.
        /// </summary>
        public bool CompressorGroupIndeterminate
        {
            get
            {
                bool first = true;
                byte rg = 0;
                foreach (var hc in this.HuddleCompressors)
                {
                    if (first)
                    {
                        rg = hc.CompressorGroup;
                        first = false;
                    }
                    if (hc.CompressorGroup != rg)
                        return true;
                }
                return false;
            }
        }

        #endregion Models relay properties of SelectedChannel


        #region Public Interface

        /// <summary>
        /// The Sync methods send the selected compressor's current value again with isSync set to
        /// true. This lets an Adhoc model with IsAutoSync off reach every compressor rather than
        /// only the selected one.
        /// </summary>
        public void SyncCompressorEnable()
        {
            SetValue(CHuddleCompressor.EnablePropertyID, this.Enable, true);
        }
        public void SyncGain()
        {
            SetValue(CHuddleCompressor.GainPropertyID, this.Gain, true);
        }
        public void SyncThreshold()
        {
            SetValue(CHuddleCompressor.ThresholdPropertyID, this.Threshold, true);
        }
        public void SyncAttack()
        {
            SetValue(CHuddleCompressor.AttackPropertyID, this.Attack, true);
        }
        /// <summary>
        /// Sends the current CompressorRatio, not GateRatio.
        /// </summary>
        public void SyncRatio()
        {
            SetValue(CHuddleCompressor.CompressorRatioPropertyID, this.CompressorRatio, true);
        }
        public void SyncRelease()
        {
            SetValue(CHuddleCompressor.ReleasePropertyID, this.Release, true);
        }
        public void SyncCompressorGroup()
        {
            SetValue(CHuddleCompressor.CompressorGroupPropertyID, this.CompressorGroup, true);
        }
        #endregion Public Interface


        #region Shared Private

        /// <summary>
        /// Uses the same routing as the echo canceller model. The Unitialized, Group and Template
        /// types, or a non-sync write while IsAutoSync is off, address only the selected channel's
        /// HuddleCompressor.LocationID. An Adhoc model otherwise fans out to every compressor, and
        /// other types send nothing. For example, an Adhoc model with IsAutoSync on sends a Gain
        /// setter write once per collected compressor.
        /// </summary>
        void SetValue(uint propertyID, object value, bool isSync = false)
        {
            ICmd command = null;
            if (this.ChannelType == ChannelBaseModel.EChannelType.Unitialized || this.ChannelType == ChannelBaseModel.EChannelType.Group ||
                this.ChannelType == ChannelBaseModel.EChannelType.Template || (!this.IsAutoSync && !isSync))
            {
                command = CommandHelpers.PropertyToSetValueCommand(this.GroupName, ((IHaveHuddleCompressor)SelectedChannel).HuddleCompressor.LocationID, propertyID, value);
                CommandConsumer.SendCommand(command);
            }
            else if (this.ChannelType == ChannelBaseModel.EChannelType.Adhoc)
            {
                // Each compressor gets its own command with the same property ID and value; with
                // no compressors nothing is sent.
                foreach (var hc in this.HuddleCompressors)
                {
                    command = CommandHelpers.PropertyToSetValueCommand(this.GroupName, hc.LocationID, propertyID, value);
                    CommandConsumer.SendCommand(command);
                }
            }
        }

        #endregion Shared Private
    }
}
