using System.Collections.Specialized;
using System.ComponentModel;
using WeldeNor;

namespace CommonUI.Models
{
    /// <summary>
    /// A hybrid extended / base channel view model. This is similar to
    /// ExtendedChannelModel, but its property dependant on collection items in addition
    /// to de-selection -> selection. Clear? Let me elaborate.
    /// 
    /// When an ExtendedChannelModel is displayed and the selection throws us a null, it
    /// clears its property backing store. However, ChannelModel can not automatically clear
    /// its backing store, since gain, min gain, and max gain are not instantly correlated.
    /// (A channel could have a gain indeterminate but minGain match so we can not clear.)
    /// </summary>
    public abstract class ChannelModel : ChannelBaseModel
    {
        // ====================================================================
        //
        // LifeCycle (Constructor / Dispose)
        //
        /////////////////////////////////////////////////////////////////////
        
        public ChannelModel()
        {
            // Subscribing to CollectionChanged only covers channels added later. The loop below
            // hooks the channels already in the collection, because those never appear in
            // NewItems.
            Channels.CollectionChanged += new NotifyCollectionChangedEventHandler(Channels_CollectionChanged);

            foreach (var channel in this.Channels)
            {
                ((CChannelBase)channel).PropertyChanged += Channel_PropertyChanged;
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            // A delegate built with new still unsubscribes, because delegates are matched by
            // target and method rather than by instance.
            Channels.CollectionChanged -= new NotifyCollectionChangedEventHandler(Channels_CollectionChanged);

            foreach (var channel in this.Channels)
            {
                ((CChannelBase)channel).PropertyChanged -= Channel_PropertyChanged;
            }

            base.Dispose(disposing);
        }
        
        // ====================================================================
        //
        // Collection handling
        //
        /////////////////////////////////////////////////////////////////////
        
        void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    ((IChannel)item).PropertyChanged += Channel_PropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    ((IChannel)item).PropertyChanged -= Channel_PropertyChanged;
                }
            }
        }


        // ====================================================================
        //
        // Property Event Handlers
        //
        /////////////////////////////////////////////////////////////////////

        void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A change to either limit on any channel can change both limits shown and whether
                // the channels agree. GainIndeterminate is raised too because it includes
                // GainMinMaxIndeterminate.
                case "MinGain":
                case "MaxGain":
                    this.RaisePropertyChanged("MinGain");
                    this.RaisePropertyChanged("MaxGain");
                    this.RaisePropertyChanged("GainMinMaxIndeterminate");
                    this.RaisePropertyChanged("GainIndeterminate");
                    break;
            }
        }


        // ====================================================================
        //
        // IchannelProperties
        //
        /////////////////////////////////////////////////////////////////////

        public decimal MinGain
        {
            get
            {
                // Shows only the selected channel's limit. Whether all selected channels agree is
                // reported separately by GainMinMaxIndeterminate.
                var channel = SelectedChannel as CChannel;
                return channel != null ? channel.MinGain : default(decimal);
            }
            set
            {
                // Gain is sent before the new minimum so gain stays within the limits. Example:
                // gain 3 and a new MinGain of 5 sends gain 5 first, then MinGain 5.
                if (value > Gain)
                {
                    SetValue(CChannelBase.GainPropertyID, value);
                }
                SetValue(CChannel.MinGainPropertyID, value);
            }
        }

        public decimal MaxGain
        {
            get
            {
                var channel = SelectedChannel as CChannel;
                return channel != null ? channel.MaxGain : default(decimal);
            }
            set
            {
                // Mirror of MinGain. Example: gain 3 and a new MaxGain of -2 sends gain -2 first,
                // then MaxGain -2.
                if (value < Gain)
                {
                    SetValue(CChannelBase.GainPropertyID, value);
                }
                SetValue(CChannel.MaxGainPropertyID, value);
            }
        }

        public bool GainMinMaxIndeterminate
        {
            get
            {
                // The first channel is the reference, and any later min or max that differs
                // returns true. An empty or single-channel selection yields false.
                bool first = true;
                decimal soFarMin = 0m;
                decimal soFarMax = 0m;
                
                foreach (CChannel channel in Channels)
                {
                    if (first)
                    {
                        soFarMin = channel.MinGain;
                        soFarMax = channel.MaxGain;
                        first = false;
                    }

                    if (channel.MinGain != soFarMin || channel.MaxGain != soFarMax)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public override bool GainIndeterminate
        {
            get
            {
                // Gain counts as mixed when either the gain values or the min/max limits differ
                // across the selected channels.
                return base.GainIndeterminate || GainMinMaxIndeterminate;
            }
        }

        /// <summary>
        /// Syncs MinGain slider values back to optimizer.
        /// </summary>
        public void SyncMinGain()
        {
            // Resends the selected channel's current value with isSync set to true.
            SetValue(CChannel.MinGainPropertyID, MinGain, isSync: true);
        }

        /// <summary>
        /// Syncs MaxGain slider values back to optimizer.
        /// </summary>
        public void SyncMaxGain()
        {
            SetValue(CChannel.MaxGainPropertyID, MaxGain, isSync: true);
        }
    }
}
