/*
 * Exposes the EqEnable setting of a set of graphic equalizers. The value comes from the selected
 * channel's equalizer, and EqEnableIndeterminate reports disagreement across GraphicEqualizers.
 * Writes become set-value commands routed by channel type and IsAutoSync. DataModelObjectsChanged
 * rebuilds the collection from Channels and then raises DataModelObjectsChangedEvent, so listeners
 * see the refilled list.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using WeldeNor;
using static CommonUI.Models.ChannelBaseModel;

namespace CommonUI.Models
{
    /// <summary>
    /// Used when using a Graphical Equalizer that has:
    /// Equalizer enable, band0 (center_freq, q_value, gain), band1 (center_freq, q_value, gain),
    /// band2 (center_freq, q_value, gain), band3 (center_freq, q_value, gain)
    /// </summary>
    public class GraphicEqualizerModel : ExtendedChannelModel
    {
        /// <summary>
        /// Raised at the end of DataModelObjectsChanged with the selected channel, after
        /// GraphicEqualizers has been refilled.
        /// </summary>
        public event DataModelObjectsChangedDelegate DataModelObjectsChangedEvent;

        public ObservableCollection<CGraphicEqualizer> GraphicEqualizers { get; private set; } = new ObservableCollection<CGraphicEqualizer>();

        public GraphicEqualizerModel()
        {
            GraphicEqualizers.CollectionChanged += GraphicEqualizers_CollectionChanged;
        }

        protected override void Dispose(bool disposing)
        {
            GraphicEqualizers.CollectionChanged -= GraphicEqualizers_CollectionChanged;
            foreach (var ge in GraphicEqualizers)
            {
                ge.PropertyChanged -= GraphicEqualizer_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        private void GraphicEqualizers_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CGraphicEqualizer ge in e.NewItems)
                {
                    ge.PropertyChanged += this.GraphicEqualizer_PropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (CGraphicEqualizer ge in e.OldItems)
                {
                    ge.PropertyChanged -= this.GraphicEqualizer_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Only EqEnable changes are forwarded; changes to any other equalizer property raise
        /// nothing on this model.
        /// </summary>
        private void GraphicEqualizer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == $"{nameof(CGraphicEqualizer.EqEnable)}")
            {
                RaisePropertyChanged(nameof(EqEnable));
                RaisePropertyChanged(nameof(EqEnableIndeterminate));
            }
        }

        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            // Handlers are removed by hand because Clear raises a Reset event without OldItems;
            // each Add below reattaches through GraphicEqualizers_CollectionChanged.
            foreach (var ge in this.GraphicEqualizers)
            {
                ge.PropertyChanged -= this.GraphicEqualizer_PropertyChanged;
            }
            this.GraphicEqualizers.Clear();

            foreach (var channel in this.Channels)
            {
                var ge = (channel as IHaveGraphicEqualizer).GraphicEqualizer;
                this.GraphicEqualizers.Add(ge);
            }

            DataModelObjectsChangedEvent?.Invoke(this, selectedChannel);
        }

        // Note: Can't use ID properties to identify because CGraphicEqualizer only has 1 ID

        public byte EqEnable
        {
            // Assumes the selected channel implements IHaveGraphicEqualizer; the setter only sends
            // a command through SetValue and does not write the equalizer object.
            get => (SelectedChannel as IHaveGraphicEqualizer).GraphicEqualizer.EqEnable;
            set => SetValue(188u, value);
        }

        /// <summary>
        /// True once any equalizer's EqEnable differs from the first; empty or single lists give
        /// false, and values 1, 1, 0 give true at the third item.
        /// </summary>
        public bool EqEnableIndeterminate
        {
            get
            {
                bool firstTime = true;
                byte value = 0;
                foreach (var geq in this.GraphicEqualizers)
                {
                    if (firstTime)
                    {
                        value = geq.EqEnable;
                        firstTime = false;
                        continue;
                    }
                    if (geq.EqEnable != value)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Hands the view the selected channel's equalizer object itself, not a copy built here.
        /// </summary>
        public CGraphicEqualizer SelectedGraphicEqualizer => (SelectedChannel as IHaveGraphicEqualizer).GraphicEqualizer;

        /// <summary>
        /// isSync lets an Adhoc channel push the current EqEnable to every equalizer even with
        /// IsAutoSync off.
        /// </summary>
        public void SyncEqEnable()
        {
            SetValue(CGraphicEqualizer.EqEnablePropertyID, EqEnable, isSync: true);
        }

        /// <summary>
        /// Sends one command to the selected equalizer for Untracked, Group or Template channels or
        /// an ordinary edit with auto-sync off. Otherwise it sends one command per equalizer for an
        /// Adhoc channel, and nothing for other types.
        /// </summary>
        private void SetValue(uint propertyID, object value, bool isSync = false)
        {
            if (ChannelType == EChannelType.Untracked || ChannelType == EChannelType.Group ||
                ChannelType == EChannelType.Template || (!IsAutoSync && !isSync))
            {
                var cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, (SelectedChannel as IHaveGraphicEqualizer).GraphicEqualizer.LocationID, propertyID, value);
                this.CommandConsumer.SendCommand(cmd);
            }
            else if (ChannelType == EChannelType.Adhoc)
            {
                foreach (var geq in this.GraphicEqualizers)
                {
                    var cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, geq.LocationID, propertyID, value);
                    this.CommandConsumer.SendCommand(cmd);
                }
            }
        }

    }
}
