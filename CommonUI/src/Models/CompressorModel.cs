/*
 * Gathers the compressor of every entry in Channels into one bindable view model for editing
 * compressor settings. DataModelObjectsChanged rebuilds Compressors from Channels. The
 * collection's change handler attaches Compressor_PropertyChanged to each added compressor, which
 * re-raises each changed setting and its Indeterminate companion on this model. Value getters read
 * only the selected channel's compressor, and each Indeterminate getter scans every compressor for
 * disagreement. Setters and Sync methods send set-value commands through SetValue; the Sync
 * methods resend the selected compressor's current value with isSync set, which in Adhoc mode fans
 * it out to every compressor.
 */
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using WeldeNor;

namespace CommonUI.Models
{
    /// <summary>
    /// Provides a View Model abstraction of the Compressor object.
    /// </summary>
    public class CompressorModel : ExtendedChannelModel
    {
        /// <summary>
        /// Holds compressor objects, not channels, so the relayed events come from the compressors
        /// themselves. It is filled only by DataModelObjectsChanged, with event wiring kept in step
        /// by Compressors_CollectionChanged.
        /// </summary>
        public ObservableCollection<CCompressor> Compressors { get; private set; } = new ObservableCollection<CCompressor>();

        // ====================================================================
        //
        // LifeCycle (Constructor / Dispose)
        //
        /////////////////////////////////////////////////////////////////////

        public CompressorModel()
            : base()
        {
            // Hooked before the list has entries, so every later Add attaches the relay to the new
            // compressor.
            this.Compressors.CollectionChanged += new NotifyCollectionChangedEventHandler(Compressors_CollectionChanged);
        }
       
        protected override void Dispose(bool disposing)
        {
            // Removing with a new delegate works because delegates compare equal by target and
            // method.
            this.Compressors.CollectionChanged -= new NotifyCollectionChangedEventHandler(Compressors_CollectionChanged);
            // Each compressor's relay is detached so the compressors stop keeping this model
            // reachable through their events.
            foreach (var c in this.Compressors)
            {
                c.PropertyChanged -= Compressor_PropertyChanged;
            }

            base.Dispose(disposing);
        }
                
        /// <summary>
        /// Builds the list from every entry of Channels rather than from selectedChannel, so the
        /// Indeterminate getters compare across all of them.
        /// </summary>
        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            // cleanup the current list
            foreach (var c in this.Compressors)
            {
                // Detached by hand first, since Clear raises a Reset notification with null
                // OldItems, which Compressors_CollectionChanged cannot use to unsubscribe.
                c.PropertyChanged -= Compressor_PropertyChanged;
            }
            this.Compressors.Clear();

            // add in the new compressors - order in list is not relevant
            foreach (var ch in this.Channels)
            {
                // Each channel must implement IHaveCompressor, or the cast throws
                // InvalidCastException and leaves the list partly rebuilt.
                IHaveCompressor ex = (IHaveCompressor)ch;
                // The Add notification carries this compressor in NewItems, which attaches
                // Compressor_PropertyChanged.
                this.Compressors.Add(ex.Compressor);
            }
        }

        // ====================================================================
        //
        // Utilitiy Methods for adding/removing compressor property callbacks.
        //
        /////////////////////////////////////////////////////////////////////
                
        void Compressors_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems is null on Reset and Remove. A Replace fills both NewItems and OldItems, so
            // both loops run.
            if (e.NewItems != null)
            {
                // Each item must be a CCompressor, which the collection's element type already
                // ensures.
                foreach (var item in e.NewItems)
                {
                    ((CCompressor)item).PropertyChanged += Compressor_PropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    ((CCompressor)item).PropertyChanged -= Compressor_PropertyChanged;
                }
            }
        }



        // ====================================================================
        //
        // Property Event Handlers
        //
        /////////////////////////////////////////////////////////////////////
                

        void Compressor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raises both the value and its Indeterminate flag, because a single compressor
            // changing can turn agreement into disagreement or back. Any name outside the ten
            // listed is dropped.
            switch (e.PropertyName)
            {
                case "Enable":
                    this.RaisePropertyChanged("Enable");
                    this.RaisePropertyChanged("EnableIndeterminate");
                    break;
                // These names match this class's own Gain and GainIndeterminate, so bindings to
                // them refresh.
                case "Gain":
                    this.RaisePropertyChanged("Gain");
                    this.RaisePropertyChanged("GainIndeterminate");
                    break;
                case "CompressorRatio":
                    this.RaisePropertyChanged("CompressorRatio");
                    this.RaisePropertyChanged("CompressorRatioIndeterminate");
                    break;
                case "Release":
                    this.RaisePropertyChanged("Release");
                    this.RaisePropertyChanged("ReleaseIndeterminate");
                    break;
                case "DelayTime":
                    this.RaisePropertyChanged("DelayTime");
                    this.RaisePropertyChanged("DelayTimeIndeterminate");
                    break;
                case "DelayEnable":
                    this.RaisePropertyChanged("DelayEnable");
                    this.RaisePropertyChanged("DelayEnableIndeterminate");
                    break;
                case "Threshold":
                    this.RaisePropertyChanged("Threshold");
                    this.RaisePropertyChanged("ThresholdIndeterminate");
                    break;
                case "GateRatio":
                    this.RaisePropertyChanged("GateRatio");
                    this.RaisePropertyChanged("GateRatioIndeterminate");
                    break;
                case "Attack":
                    this.RaisePropertyChanged("Attack");
                    this.RaisePropertyChanged("AttackIndeterminate");
                    break;
                case "CompressorGroup":
                    this.RaisePropertyChanged("CompressorGroup");
                    this.RaisePropertyChanged("CompressorGroupIndeterminate");
                    break;
                default:
                    return;
            }
        }

        // ====================================================================
        //
        // Utilitiy Methods for Compressor Properties.
        //
        /////////////////////////////////////////////////////////////////////

        //enable
        public byte Enable
        {
            get
            {
                // Reads only the selected channel's compressor and needs a selected channel, as a
                // null SelectedChannel throws here. With several compressors, EnableIndeterminate
                // tells whether the others differ.
                return ((IHaveCompressor)this.SelectedChannel).Compressor.Enable;
            }
            set
            {
                // SetValue chooses between one command for the selected compressor and one per
                // compressor.
                SetValue(CCompressor.EnablePropertyID, value);
            }
        }

        public bool EnableIndeterminate
        {
            get
            {
                // Starts from the first compressor's value and returns true at the first
                // compressor that differs; an empty or one-item list gives false. Enable values 1,
                // 1, 0 give start 1, a match, then a mismatch and true.
                bool first = true;
                byte startGain = 0;
                foreach (CCompressor compres in this.Compressors)
                {
                    if (first)
                    {
                        startGain = compres.Enable;
                        first = false;
                    }

                    if (compres.Enable != startGain)
                        return true;
                }
                return false;
            }
        }        
        

        // Gain
        public decimal Gain
        {
            get
            {
                return ((IHaveCompressor)this.SelectedChannel).Compressor.Gain;
            }
            set
            {
                // The setter only sends a command. The getter keeps returning the compressor's
                // stored Gain until that object changes.
                SetValue(CCompressor.GainPropertyID, value);
            }
        }

        public bool GainIndeterminate
        {
            get
            {
                bool first = true;
                decimal startGain = 0m;
                foreach (CCompressor compres in this.Compressors)
                {
                    if (first)
                    {
                        startGain = compres.Gain;
                        first = false;
                    }

                    // Decimals compare by value, so gains 1.0 and 1.00 count as equal and do not
                    // make the flag true.
                    if (compres.Gain != startGain)
                        return true;
                }
                return false;
            }
        }


        // Compression Ratio
        public byte CompressorRatio
        {
            get
            {
                return ((IHaveCompressor)this.SelectedChannel).Compressor.CompressorRatio;
            }
            set
            {
                SetValue(CCompressor.CompressorRatioPropertyID, value);
            }
        }

        public bool CompressorRatioIndeterminate
        {
            get
            {
                bool first = true;
                byte startCompRatio = 0;
                foreach (CCompressor compres in this.Compressors)
                {
                    if (first)
                    {
                        startCompRatio = compres.CompressorRatio;
                        first = false;
                    }

                    if (compres.CompressorRatio != startCompRatio)
                        return true;
                }
                return false;
            }
        }


        // Release
        public ushort Release
        {
            get
            {                
                // Release is a ushort, so SetValue receives it boxed as a ushort, not as the byte
                // or decimal types the other settings use.
                return ((IHaveCompressor)this.SelectedChannel).Compressor.Release;
            }
            set
            {
                SetValue(CCompressor.ReleasePropertyID, value);
            }
        }

        public bool ReleaseIndeterminate
        {
            get
            {
                bool first = true;
                ushort startRelease = 0;
                foreach (CCompressor compres in this.Compressors)
                {
                    if (first)
                    {
                        startRelease = compres.Release;
                        first = false;
                    }

                    // Any single differing release value, wherever it sits in the list, makes the
                    // result true; the order of entries does not matter.
                    if (compres.Release != startRelease)
                        return true;
                }
                return false;
            }
        }


        // DelayTime
        public decimal DelayTime
        {
            get
            {
                // DelayTime is a decimal like Gain and Threshold, so its Indeterminate check also
                // compares by value.
                return ((IHaveCompressor)this.SelectedChannel).Compressor.DelayTime;
            }
            set
            {
                SetValue(CCompressor.DelayTimePropertyID, value);
            }
        }

        public bool DelayTimeIndeterminate
        {
            get
            {
                bool first = true;
                decimal startDelayTime = 0m;
                foreach (CCompressor compres in this.Compressors)
                {
                    if (first)
                    {
                        startDelayTime = compres.DelayTime;
                        first = false;
                    }

                    if (compres.DelayTime != startDelayTime)
                        return true;
                }
                return false;
            }
        }


        // DelayEnable
        public byte DelayEnable
        {
            get
            {
                return ((IHaveCompressor)this.SelectedChannel).Compressor.DelayEnable;
            }
            set
            {
                SetValue(CCompressor.DelayEnablePropertyID, value);
            }
        }


        public bool DelayEnableIndeterminate
        {
            get
            {
                bool first = true;
                byte startDelay = 0;
                foreach (CCompressor compres in this.Compressors)
                {
                    if (first)
                    {
                        startDelay = compres.DelayEnable;
                        first = false;
                    }

                    if (compres.DelayEnable != startDelay)
                        return true;
                }
                return false;
            }
        }


        // Threshold
        public decimal Threshold
        {
            get
            {
                return ((IHaveCompressor)this.SelectedChannel).Compressor.Threshold;              
            }
            set
            {
                SetValue(CCompressor.ThresholdPropertyID, value);
            }
        }

        public bool ThresholdIndeterminate
        {
            get
            {
                bool first = true;
                // The int literal 0 converts implicitly to decimal, and the first pass replaces it
                // before any comparison.
                decimal startThreshold = 0;
                foreach (CCompressor compres in this.Compressors)
                {
                    if (first)
                    {
                        startThreshold = compres.Threshold;
                        first = false;
                    }

                    if (compres.Threshold != startThreshold)
                        return true;
                }
                return false;
            }
        }


        // GateRatio
        public byte GateRatio
        {
            get
            {
                return ((IHaveCompressor)this.SelectedChannel).Compressor.GateRatio;
            }
            set
            {
                SetValue(CCompressor.GateRatioPropertyID, value);
            }
        }

        public bool GateRatioIndeterminate
        {
            get
            {
                bool first = true;
                byte startGateRatio = 0;
                foreach (CCompressor compres in this.Compressors)
                {
                    if (first)
                    {
                        startGateRatio = compres.GateRatio;
                        first = false;
                    }

                    // Gate ratios 3, 3 run to the end without a mismatch and give false.
                    if (compres.GateRatio != startGateRatio)
                        return true;
                }
                return false;
            }
        }


        // Attack
        public ushort Attack
        {
            get
            {
                return ((IHaveCompressor)this.SelectedChannel).Compressor.Attack;                
            }
            set
            {
                // An Attack edit goes out as a direct set. In Adhoc mode without auto sync,
                // SyncAttack is what pushes it to the other compressors.
                SetValue(CCompressor.AttackPropertyID, value);
            }
        }

        public bool AttackIndeterminate
        {
            get
            {
                bool first = true;
                ushort startAttack = 0;
                foreach (CCompressor compres in this.Compressors)
                {
                    if (first)
                    {
                        startAttack = compres.Attack;
                        first = false;
                    }

                    if (compres.Attack != startAttack)
                        return true;
                }
                return false;
            }
        }

        // CompressorGroup
        public byte CompressorGroup
        {
            get
            {
                // Like the other getters, this returns the selected compressor's setting, not a
                // combined value for the selection.
                return ((IHaveCompressor)this.SelectedChannel).Compressor.CompressorGroup;
            }
            set
            {
                // With ChannelType Group, this sends only to the selected compressor, whatever
                // IsAutoSync holds.
                SetValue(CCompressor.CompressorGroupPropertyID, value);
            }
        }

        public bool CompressorGroupIndeterminate
        {
            get
            {
                bool first = true;
                byte startCompressorGroup = 0;
                foreach (CCompressor compres in this.Compressors)
                {
                    if (first)
                    {
                        startCompressorGroup = compres.CompressorGroup;
                        first = false;
                    }

                    if (compres.CompressorGroup != startCompressorGroup)
                        return true;
                }
                return false;
            }
        }

        // ====================================================================
        //
        // Property Setters
        //
        /////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Syncs Compressor sliders to optimizer when in ADHOC setup.
        /// </summary>
        public void SyncCompressorEnable()
        {
            // Resends the selected compressor's current Enable with isSync set. In Adhoc mode this
            // reaches every compressor even when IsAutoSync is false, while NoChannel, Group and
            // Template still get one command to the selected compressor.
            SetValue(CCompressor.EnablePropertyID, Enable, isSync: true);
        }

        /// <summary>
        /// Syncs gain slider values to optimizer when in ADHOC setup.
        /// </summary>
        public void SyncGain()
        {
            // Same sync path for Gain. The value sent is the selected compressor's gain, not a
            // value combined from the selection.
            SetValue(CCompressor.GainPropertyID, Gain, isSync: true);
        }

        /// <summary>
        /// Syncs Threshold slider values to optimizer when in ADHOC setup.
        /// </summary>
        public void SyncThreshold()
        {
            SetValue(CCompressor.ThresholdPropertyID, Threshold, isSync: true);
        }

        /// <summary>
        /// Syncs Attack slider values to optimizer when in ADHOC setup.
        /// </summary>
        public void SyncAttack()
        {
            SetValue(CCompressor.AttackPropertyID, Attack, isSync: true);
        }

        /// <summary>
        /// Syncs Ratio slider values to optimizer when in ADHOC setup.
        /// </summary>
        public void SyncRatio()
        {
            // Uses CompressorRatioPropertyID, the same ID the CompressorRatio setter uses, so sync
            // and direct edits address the same setting.
            SetValue(CCompressor.CompressorRatioPropertyID, CompressorRatio, isSync: true);
        }

        /// <summary>
        /// Syncs Release slider values to optimizer when in ADHOC setup.
        /// </summary>
        public void SyncRelease()
        {
            SetValue(CCompressor.ReleasePropertyID, Release, isSync: true);
        }
        /// <summary>
        /// Pushes the selected compressor's DelayEnable through the sync path.
        /// </summary>
        public void SyncDelayEnable()
        {
            SetValue(CCompressor.DelayEnablePropertyID, DelayEnable, isSync: true);
        }

        public void SyncDelayTime()
        {
            SetValue(CCompressor.DelayTimePropertyID, DelayTime, isSync: true);
        }

        public void SyncCompressorGroup()
        {
            SetValue(CCompressor.CompressorGroupPropertyID, CompressorGroup, isSync: true);
        }

        /// <summary>
        /// For compressor this is a little unusual. We need to "sync" the compressor command
        /// by sending the property value to all compressor ids.
        /// </summary>
        private void SetValue(uint propertyID, object value, bool isSync = false)
        {
            // The default behavior is to turn on autoSync whenever we are not
            // in ADHOC (single channel select) mode.
            if (ChannelType == ChannelBaseModel.EChannelType.NoChannel ||
                ChannelType == ChannelBaseModel.EChannelType.Group ||
                ChannelType == ChannelBaseModel.EChannelType.Template ||
                (IsAutoSync == false && isSync == false))
            {
                // Single-command branch, addressed to the selected channel's compressor
                // LocationID. Example: Adhoc with IsAutoSync false and isSync false lands here and
                // changes only the selected compressor, whereas the same call from a Sync method
                // skips this branch.
                var cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, ((IHaveCompressor)
                    this.SelectedChannel).Compressor.LocationID,
                    propertyID,
                    value);

                CommandConsumer.SendCommand(cmd);
            }
            else if(ChannelType == ChannelBaseModel.EChannelType.Adhoc)
            {
                // Adhoc fan-out: the same property ID and value go to each compressor under its
                // own LocationID, so three compressors get three commands. A channel type other
                // than the four checked here sends nothing.
                foreach (CCompressor compressor in Compressors)
                {
                    var cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, compressor.LocationID,
                    propertyID,
                    value);

                    CommandConsumer.SendCommand(cmd);
                }
            }
        }
    }
}
