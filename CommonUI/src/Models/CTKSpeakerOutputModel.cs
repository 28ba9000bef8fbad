using System.Collections.Specialized;
using System.ComponentModel;
using WeldeNor;
using System.Linq;
using System.Xml.Linq;
using System;

namespace CommonUI.Models
{
    /// <summary>
    /// View model over the speaker output channels, covering polarity, filters and a single
    /// post-gain meter. Every channel is cast to CCTKSpeakerOutput.
    /// </summary>
    public class CTKSpeakerOutputModel : ChannelBaseModel
    {
        /// <summary>
        /// CTKSpeakerOutputModel initializes a new instance of the <see cref="CTKSpeakerOutputModel"/> class.
        /// </summary>
        public CTKSpeakerOutputModel() : base()
        {
            // Channels added later are wired in Channels_CollectionChanged. The loop below wires
            // those present at construction.
            Channels.CollectionChanged += new NotifyCollectionChangedEventHandler(Channels_CollectionChanged);

            foreach (CCTKSpeakerOutput channel in Channels)
            {
                channel.PropertyChanged += new PropertyChangedEventHandler(Channel_PropertyChanged);

                // Add an event handler for each filter object.
                foreach (var filter in channel.Filter)
                {
                    filter.PropertyChanged += new PropertyChangedEventHandler(Filter_PropertyChanged);
                }
            }
        }

        /// <summary>
        /// Disposes the unmanaged resources of the class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Make sure to turn off the meters before exiting.
            if (SelectedChannel != null)
                ((CCTKSpeakerOutput)SelectedChannel).PostGainMeter.PropertyChanged -= new PropertyChangedEventHandler(PostGainMeter_PropertyChanged);

            // The meter handler is removed before Deactivate turns off the meters.
            Deactivate();

            // This mirrors the constructor so no channel or filter stays wired to this model.
            Channels.CollectionChanged -= new NotifyCollectionChangedEventHandler(Channels_CollectionChanged);

            foreach (CCTKSpeakerOutput channel in Channels)
            {
                channel.PropertyChanged -= new PropertyChangedEventHandler(Channel_PropertyChanged);

                // Remove the event handler for each filter object.
                foreach (var filter in channel.Filter)
                {
                    filter.PropertyChanged -= new PropertyChangedEventHandler(Filter_PropertyChanged);
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Called by the underlying channels collection when it changes. This includes
        /// adding and removing items.
        /// </summary>
        private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CCTKSpeakerOutput channel in e.NewItems)
                {
                    channel.PropertyChanged += new PropertyChangedEventHandler(Channel_PropertyChanged);

                    // Add an event handler for each filter object.
                    foreach (var filter in channel.Filter)
                    {
                        filter.PropertyChanged += new PropertyChangedEventHandler(Filter_PropertyChanged);
                    }
                }
            }
            // OldItems is null for an Add. A Replace fills both lists.
            if (e.OldItems != null)
            {
                foreach (CCTKSpeakerOutput channel in e.OldItems)
                {
                    channel.PropertyChanged -= new PropertyChangedEventHandler(Channel_PropertyChanged);

                    // Remove the event handler for each filter object.
                    foreach (var filter in channel.Filter)
                    {
                        filter.PropertyChanged -= new PropertyChangedEventHandler(Filter_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Handles when channel properties change.
        /// This includes Polarity.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The Polarity of any channel may change whether the channels still match, so both
            // properties are refreshed.
            if (e.PropertyName == "Polarity")
            {
                RaisePropertyChanged("Polarity");
                RaisePropertyChanged("PolarityIndeterminate");
            }
        }

        /// <summary>
        /// Handles when the Post Gain Meter Level property changes.
        /// </summary>
        private void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("PostGainMeterLevel");
            }
        }

        /// <summary>
        /// Handles when the Filter property changes.
        /// </summary>
        private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                case "FilterType":
                case "FilterSubType":
                case "FilterGain":
                case "Frequency":
                case "Bandwidth":
                case "FilterSlope":
                    RaisePropertyChanged("FilterStatus");
                    RaisePropertyChanged("FiltersIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Returns the enable property of the selected channel.
        /// If any filters are on '1' else '0'.
        /// (FilterType != 0) and (Enable = 1) = on.
        /// </summary>
        public byte FilterStatus
        {
            get
            {
                foreach (var filter in ((CCTKSpeakerOutput)SelectedChannel).Filter)
                {
                    // An enabled filter with FilterType 0 does not count as on. A channel with no
                    // filters reports 0.
                    if (filter.FilterType != 0 && filter.Enable == 1)
                    {
                        return 1;
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Returns weather the filter properties of the channels equal each other.
        /// </summary>
        public bool FiltersIndeterminate
        {
            get
            {
                // The loop length comes from the selected channel, and channel 0 is the reference.
                // Every channel needs at least that many filters.
                for (int index = 0; index < ((CCTKSpeakerOutput)SelectedChannel).Filter.Length; index++)
                {
                    for (int i = 1; i < Channels.Count; i++)
                    {
                        if (!((CCTKSpeakerOutput)Channels[i]).Filter[index].FilterEquals(((CCTKSpeakerOutput)Channels[0]).Filter[index]))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the polarity property of the selected channel.
        /// '0' = normal, '1' = inverted.
        /// </summary>
        public byte Polarity
        {
            get { return ((CCTKSpeakerOutput)SelectedChannel).Polarity; }
            // Like other setters, this relies on the channel's Polarity notification to refresh
            // the UI. SyncPolarity issues the same call with true as the last argument.
            set { SetValue(CCTKSpeakerOutput.PolarityPropertyID, value, false); }
        }

        /// <summary>
        /// Returns weather the polarity property of the channels equal each other.
        /// </summary>
        public bool PolarityIndeterminate
        {
            get
            {
                bool isfirst = true;
                byte firstPolarity = 0;
                // One channel or none yields false. Example: polarities 0, 1 give true.
                foreach (CCTKSpeakerOutput channel in Channels)
                {
                    if (isfirst)
                    {
                        firstPolarity = channel.Polarity;
                        isfirst = false;
                    }

                    if (channel.Polarity != firstPolarity)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the post gain meter level value of the selected channel.
        /// </summary>
        public decimal PostGainMeterLevel => ((CCTKSpeakerOutput)SelectedChannel).PostGainMeter.Level;

        /// <summary>
        /// Override to be able to turn off the meters for the previously selected channel
        /// and on for the newly selected channel.
        /// </summary>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // Disable old events and meters.
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                ((CCTKSpeakerOutput)oldChannel).PostGainMeter.PropertyChanged -= new PropertyChangedEventHandler(PostGainMeter_PropertyChanged);

                // Device meters are only switched when meters are available and the model is
                // active. The handler moves regardless.
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(false, oldChannel);
                }
            }

            // Enable new events and meters.
            if (newChannel != null)
            {
                ((CCTKSpeakerOutput)newChannel).PostGainMeter.PropertyChanged += new PropertyChangedEventHandler(PostGainMeter_PropertyChanged);

                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(true, newChannel);
                }
            }

            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Function is expected to enable or disable meter elements on the provided channel.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }

            // Speaker outputs expose only the post-gain meter.
            CMeter[] meters = new CMeter[1];
            meters[0] = new CMeter(((CCTKSpeakerOutput)channel).PostGainMeter);

            CMeterCmd meterCommand = new CMeterCmd
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = meters
            };
            // Send an enable DMSCommand_V1.METER_CMD
            CommandConsumer.SendCommand(meterCommand);
        }

        /// <summary>
        /// Syncs the filter properties of all channels to the selected channel.
        /// </summary>
        public void SyncFilterProperties()
        {
            // For each filter index, the selected channel's filter is serialized to XML. Its
            // values are applied to a copy of every other channel's filter at that index, and sent
            // as a set command.
            for (int index = 0; index < ((CCTKSpeakerOutput)SelectedChannel).Filter.Length; index++)
            {
                var selectedElement = new XElement("Filter");
                ((IHaveFilters)SelectedChannel).Filter[index].ToXml(ref selectedElement, "", 0u);
                // This takes the first element that ToXml wrote into the wrapper. If none was
                // written, First throws InvalidOperationException.
                selectedElement = selectedElement.Elements().First();

                foreach (var channel in Channels)
                {
                    // The selected channel, matched by LocationID, is skipped because it already
                    // holds these values.
                    if (!channel.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        // Building the copy from the channel's own filter keeps its type and
                        // LocationID, so the command addresses that channel. This needs a
                        // constructor that takes that filter.
                        var filter = (CFilter)Activator.CreateInstance(((IHaveFilters)channel).Filter[index].GetType(), ((IHaveFilters)channel).Filter[index]);

                        // Only the copy is changed; the channel's own filter object is left as it
                        // is. One command goes out per filter per other channel. Example: 4
                        // channels and 5 filters send 15 commands.
                        filter.FromXml(selectedElement, "", true, true);

                        CSetValueObjectCmd command = new CSetValueObjectCmd
                        {
                            ObjectData = filter,
                            LocationID = new CLocationID(filter.LocationID)
                        };
                        CommandConsumer.SendCommand(command);
                    }
                }
            }
        }

        /// <summary>
        /// Syncs the polarity property of all channels to the seleteced channel.
        /// </summary>
        public void SyncPolarity()
        {
            // This writes the selected channel's current Polarity back with true as the last
            // argument, which the plain setter passes as false.
            SetValue(CCTKSpeakerOutput.PolarityPropertyID, Polarity, true);
        }
    }
}
