/*
 * Presents the AGC settings of the channels held by the base model as single Gain, Target, Attack
 * and Threshold values for binding. DataModelObjectsChanged refills AGCs with one AGC per channel.
 * The collection's change handler attaches AGC_PropertyChanged to each added item, so any AGC edit
 * is re-raised as the matching property plus its Indeterminate flag. Getters read only the
 * selected channel's AGC, while each Indeterminate flag checks whether all AGCs agree. Setters and
 * the Sync methods go through SetValue, which sends set-value commands either to the selected
 * channel's AGC or, for the Adhoc channel type with auto-sync on or a Sync call, to every AGC.
 */
using System;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using Common;
using WeldeNor;
using System.ComponentModel;


namespace CommonUI.Models
{
    public class AgcModel : ExtendedChannelModel
    {
        /// <summary>
        /// Holds one AGC per channel, in Channels order, once DataModelObjectsChanged has run; each
        /// item gets its AGC_PropertyChanged handler through AGCs_CollectionChanged when it is
        /// added.
        /// </summary>
        public ObservableCollection<CAGC> AGCs { get; private set; } = new ObservableCollection<CAGC>();

        /// <summary>
        /// Constructor
        /// </summary>
        public AgcModel()
        {
            // Attached before any item is added, so the first fill already subscribes each AGC.
            AGCs.CollectionChanged += AGCs_CollectionChanged;
        }

        /// <summary>
        /// Dispose of resources upon exit
        /// </summary>
        /// <param name="disposing">True if called by Dispose()</param>
        protected override void Dispose(bool disposing)
        {
            // Detaches the collection handler first and then each AGC's handler, so later AGC
            // changes no longer reach this disposed model.
            AGCs.CollectionChanged -= AGCs_CollectionChanged;
            foreach (CAGC agc in AGCs)
            {
                agc.PropertyChanged -= AGC_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Used to react to data objects being changed
        /// </summary>
        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            // Unsubscribed by hand because Clear raises a Reset change whose OldItems is null, so
            // AGCs_CollectionChanged would leave these handlers attached.
            foreach (CAGC agc in AGCs)
            {
                agc.PropertyChanged -= AGC_PropertyChanged;
            }
            AGCs.Clear();
            foreach (IChannel channel in Channels)
            {
                // The cast throws InvalidCastException if any channel lacks IHaveAGC; each Add
                // then subscribes that AGC through the collection handler.
                IHaveAGC chanAGC = (IHaveAGC)channel;
                AGCs.Add(chanAGC.AGC);
            }

            // Set after the rebuild so the selection's getters see the new AGCs; a null argument
            // throws, but only after AGCs has already been refilled.
            SelectedChannel = selectedChannel ?? throw new ArgumentNullException(nameof(selectedChannel));
        }

        #region Event Handlers 

        /// <summary>
        /// Handles list getting items added or removed
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Event Args</param>
        private void AGCs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems and OldItems are null for a Reset, so only individual adds and removes
            // change subscriptions here.
            if (e.NewItems != null)
            {
                foreach (CAGC newAGC in e.NewItems)
                {
                    newAGC.PropertyChanged += AGC_PropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (CAGC oldAGC in e.OldItems)
                {
                    oldAGC.PropertyChanged -= AGC_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Handles property changed to pass through relavent updates
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Event Args</param>
        private void AGC_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each AGC edit re-raises the property and its Indeterminate flag, since one channel
            // changing can make the set agree or disagree; any other property name is ignored.
            switch (e.PropertyName)
            {
                case "Gain":
                    RaisePropertyChanged("Gain");
                    RaisePropertyChanged("GainIndeterminate");
                    break;

                case "Target":
                    RaisePropertyChanged("Target");
                    RaisePropertyChanged("TargetIndeterminate");
                    break;

                case "Attack":
                    RaisePropertyChanged("Attack");
                    RaisePropertyChanged("AttackIndeterminate");
                    break;

                case "Threshold":
                    RaisePropertyChanged("Threshold");
                    RaisePropertyChanged("ThresholdIndeterminate");
                    break;

                default:
                    break;
            }
        }
        #endregion Event Handlers 


        #region Gain

        /// <summary>
        /// Gain property
        /// </summary>
        public decimal Gain
        {
            get
            {
                // Reads only the selected channel's AGC, so when channels differ the display shows
                // that one value and GainIndeterminate reports the mismatch.
                return ((IHaveAGC)SelectedChannel).AGC.Gain;
            }
            set
            {
                // Only sends a command; the getter keeps returning the AGC's own value until that
                // object changes.
                SetValue(CAGC.GainPropertyID, value);
            }
        }

        public bool GainIndeterminate
        {
            get
            {
                // The first AGC sets prior and matches itself; the loop returns true at the first
                // different value. For gains 3, 3, 5 it returns true on the third; an empty or
                // one-item collection returns false.
                bool first = true;
                decimal prior = default;

                foreach (CAGC agc in AGCs)
                {
                    if (first)
                    {
                        prior = agc.Gain;
                        first = false;
                    }
                    if (agc.Gain != prior)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion Gain

        #region Target

        /// <summary>
        /// Target property
        /// </summary>
        public decimal Target
        {
            get
            {
                return ((IHaveAGC)SelectedChannel).AGC.Target;
            }
            set
            {
                SetValue(CAGC.TargetPropertyID, value);
            }
        }

        public bool TargetIndeterminate
        {
            get
            {
                bool first = true;
                decimal prior = default;

                // Same first-value comparison as GainIndeterminate, applied to Target.
                foreach (CAGC agc in AGCs)
                {
                    if (first)
                    {
                        prior = agc.Target;
                        first = false;
                    }
                    if (agc.Target != prior)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion Target

        #region Attack

        /// <summary>
        /// Attack property
        /// </summary>
        public ushort Attack
        {
            get
            {
                return ((IHaveAGC)SelectedChannel).AGC.Attack;
            }
            set
            {
                SetValue(CAGC.AttackPropertyID, value);
            }
        }

        public bool AttackIndeterminate
        {
            get
            {
                bool first = true;
                ushort prior = 0;

                // Same first-value comparison as GainIndeterminate, applied to Attack.
                foreach (CAGC agc in AGCs)
                {
                    if (first)
                    {
                        prior = agc.Attack;
                        first = false;
                    }
                    if (agc.Attack != prior)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion Attack

        #region Threshold

        /// <summary>
        /// Threshold property
        /// </summary>
        public decimal Threshold
        {
            get
            {
                return ((IHaveAGC)SelectedChannel).AGC.Threshold;
            }
            set
            {
                SetValue(CAGC.ThresholdPropertyID, value);
            }
        }

        public bool ThresholdIndeterminate
        {
            get
            {
                bool first = true;
                decimal prior = default;

                // Same first-value comparison as GainIndeterminate, applied to Threshold.
                foreach (CAGC agc in AGCs)
                {
                    if (first)
                    {
                        prior = agc.Threshold;
                        first = false;
                    }
                    if (agc.Threshold != prior)
                    {
                        return true;
                    }
                }

                return false;
            }
        }


        #endregion Threshold

        /// <summary>
        /// Re-sends the selected channel's current Gain with isSync true, so an Adhoc selection
        /// writes it to every AGC even when IsAutoSync is off.
        /// </summary>
        public void SyncGain()
        {
            SetValue(CAGC.GainPropertyID, Gain, true);
        }
        public void SyncTarget()
        {
            SetValue(CAGC.TargetPropertyID, Target, true);
        }
        public void SyncAttack()
        {
            SetValue(CAGC.AttackPropertyID, Attack, true);
        }
        public void SyncThreshold()
        {
            SetValue(CAGC.ThresholdPropertyID, Threshold, true);
        }

        /// <summary>
        /// The first branch covers Unallocated, Group and Template types, and any type when neither
        /// auto-sync nor a sync call applies; it sends one command to the selected channel's AGC.
        /// An Adhoc type with IsAutoSync on or isSync true gets one command per AGC instead.
        /// Example: three Adhoc channels with IsAutoSync false; setting Gain sends one command,
        /// SyncGain sends three.
        /// </summary>
        private void SetValue(uint propertyID, object value, bool isSync = false)
        {
            ICmd command;
            if (ChannelType == ChannelBaseModel.EChannelType.Unallocated ||
                    ChannelType == ChannelBaseModel.EChannelType.Group ||
                    ChannelType == ChannelBaseModel.EChannelType.Template ||
                    (!IsAutoSync && !isSync))
            {
                command =
                    CommandHelpers.PropertyToSetValueCommand(GroupName,
                                    ((IHaveAGC)SelectedChannel).AGC.LocationID,
                                    propertyID, value);
                CommandConsumer.SendCommand(command);
            }

            else if (ChannelType == ChannelBaseModel.EChannelType.Adhoc)
            {
                foreach (CAGC agc in AGCs)
                {
                    command =
                        CommandHelpers.PropertyToSetValueCommand(GroupName,
                                        agc.LocationID,
                                        propertyID, value);
                    CommandConsumer.SendCommand(command);
                }
            }
        }
    }
}
