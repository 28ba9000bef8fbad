/*
 * Adapts the shared channel model to speaker output channels, adding polarity, filters and two
 * level meters to the common name, mute and gain. It listens to each output and each of its
 * filters, and turns their changes into change notifications for its own aggregate properties, so
 * views bound here update when the data model changes. Meter subscriptions follow the selected
 * channel: changing the selection moves the level handlers and, while connected and active, sends
 * meter enable and disable commands. Writes and syncs go out as commands through the command
 * consumer instead of setting the channel objects directly.
 */
using WeldeNor;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;

namespace CommonUI.Models
{
    public class BMACTSpeakerOutputModel : ChannelModel
    {
        public BMACTSpeakerOutputModel()
        {
            Channels.CollectionChanged += Channels_CollectionChanged;
            foreach (CBMACTSpeakerOutput output in Channels)
            {
                output.PropertyChanged += Channel_PropertyChanged;
                foreach (CFilter filter in output.Filter)
                {
                    filter.PropertyChanged += Filter_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Meter handlers are detached from the selected channel first. Deactivate then stops
        /// metering before the collection and per channel handlers are removed, and the base
        /// Dispose removes its own handlers last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (SelectedChannel != null)
            {
                ((WeldeNor.CBMACTSpeakerOutput)SelectedChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
                ((WeldeNor.CBMACTSpeakerOutput)SelectedChannel).LevelOutMeter.PropertyChanged -= LevelOutMeter_PropertyChanged;
            }
            Deactivate();
            Channels.CollectionChanged -= Channels_CollectionChanged;
            foreach (CBMACTSpeakerOutput output in Channels)
            {
                output.PropertyChanged -= Channel_PropertyChanged;
                foreach (CFilter filter in output.Filter)
                {
                    filter.PropertyChanged -= Filter_PropertyChanged;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps channel and filter subscriptions matched to the collection: added outputs get both
        /// handlers and removed outputs lose them. The base model subscribed its own handler in its
        /// constructor, so its mode switching runs before this one.
        /// </summary>
        private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CBMACTSpeakerOutput item in e.NewItems)
                {
                    item.PropertyChanged += Channel_PropertyChanged;
                    foreach (CFilter filter in item.Filter)
                    {
                        filter.PropertyChanged += Filter_PropertyChanged;
                    }
                }
            }
            
            if (e.OldItems != null)
            {
                foreach(CBMACTSpeakerOutput item in e.OldItems)
                {
                    item.PropertyChanged -= Channel_PropertyChanged;
                    foreach (CFilter filter in item.Filter)
                    {
                        filter.PropertyChanged -= Filter_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Only polarity is forwarded, because a change on any channel may change both the shown
        /// value and the mixed state.
        /// </summary>
        private void Channel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CBMACTSpeakerOutput.Polarity))
            {
                RaisePropertyChanged(nameof(Polarity));
                RaisePropertyChanged(nameof(PolarityIndeterminate));
            }
        }

        /// <summary>
        /// A change to a filter's type, enable, gain, frequency, bandwidth, slope or sub type can
        /// change both whether filtering is on and whether channels disagree, so both are
        /// refreshed. Other filter properties are ignored.
        /// </summary>
        private void Filter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(CFilter.FilterType):
                case "Bandwidth":
                case nameof(CFilter.Enable):
                case "FilterGain":
                case "Frequency":
                case "FilterSlope":
                case "FilterSubType":
                    {
                        RaisePropertyChanged(nameof(FilterStatus));
                        RaisePropertyChanged(nameof(FiltersIndeterminate));
                    }
                    break;
            }
        }

        private void LevelOutMeter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CMeter.Level))
            {
                RaisePropertyChanged(nameof(LevelOutMeterLevel));
            }
        }

        private void PreGainMeter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CMeter.Level))
            {
                RaisePropertyChanged(nameof(PreGainMeterLevel));
            }
        }

        /// <summary>
        /// Reports 1 when any filter of the selected channel has a nonzero type and is enabled,
        /// else 0. For example, a filter with type 0 and enable 1 does not count, but one with type
        /// 2 and enable 1 returns 1 at once.
        /// </summary>
        public byte FilterStatus
        {
            get
            {
                CFilter[] filters = (SelectedChannel as IHaveFilters).Filter;
                foreach (CFilter filter in filters)
                {
                    if (filter.FilterType != 0 && filter.Enable == 1)
                    {
                        return 1; //on
                    }
                }
                return 0; //off
            }
        }

        /// <summary>
        /// Compares filter i of every channel after the first with filter i of the first channel
        /// and returns true at the first mismatch. The index range comes from the selected
        /// channel's filter count. With a single channel the inner loop never runs, so the result
        /// is false.
        /// </summary>
        public bool FiltersIndeterminate
        {
            get
            {
                for (int i = 0; i < (SelectedChannel as IHaveFilters).Filter.Length; i++)
                {
                    for (int j = 1; j < Channels.Count; j++)
                    {
                        if (!(Channels[j] as IHaveFilters).Filter[i].FilterEquals((Channels[0] as CBMACTSpeakerOutput).Filter[i]))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        
        public byte Polarity
        {
            get => (SelectedChannel as CBMACTSpeakerOutput).Polarity;
            set => SetValue(CBMACTSpeakerOutput.PolarityPropertyID, value);
        }

        /// <summary>
        /// Takes the first channel's polarity as the reference. For polarities 0, 0, 1 it returns
        /// true at the third channel, and an empty collection gives false.
        /// </summary>
        public bool PolarityIndeterminate
        {
            get
            {
                bool first = true;
                byte testValue = 0;
                foreach (CBMACTSpeakerOutput output in Channels)
                {
                    if (first)
                    {
                        testValue = output.Polarity;
                        first = false;
                    }
                    if (output.Polarity != testValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Both levels read the selected channel's meters, whose handlers SelectedChannelChanged
        /// moves to each new selection.
        /// </summary>
        public decimal PreGainMeterLevel => ((CBMACTSpeakerOutput)SelectedChannel).PreGainMeter.Level;

        public decimal LevelOutMeterLevel => ((CBMACTSpeakerOutput)SelectedChannel).LevelOutMeter.Level;

        /// <summary>
        /// Moves the meter level handlers from the old channel to the new one. Only while connected
        /// and active does it turn metering off for the old channel and on for the new one.
        /// Reselecting the same channel skips the unsubscribe and disable step. The base call
        /// afterwards handles audio presence and refreshes every property.
        /// </summary>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                ((CBMACTSpeakerOutput)oldChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
                ((CBMACTSpeakerOutput)oldChannel).LevelOutMeter.PropertyChanged -= LevelOutMeter_PropertyChanged;
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(false, oldChannel);
                }
            }
            if (newChannel != null)
            {
                ((CBMACTSpeakerOutput)newChannel).PreGainMeter.PropertyChanged += PreGainMeter_PropertyChanged;
                ((CBMACTSpeakerOutput)newChannel).LevelOutMeter.PropertyChanged += LevelOutMeter_PropertyChanged;
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(true, newChannel);
                }
            }
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Sends a single command covering both meters of the channel, with Enable 1 to start or 0
        /// to stop. The meters in it are new CMeter objects built from the channel's own meters.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
            {
                throw new ArgumentNullException(nameof(channel));
            }

            CMeter[] meters = new CMeter[]
            {
                    new CMeter(((CBMACTSpeakerOutput)channel).PreGainMeter),
                    new CMeter(((CBMACTSpeakerOutput)channel).LevelOutMeter),
            };

            CMeterCmd command = new CMeterCmd
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = meters
            };

            CommandConsumer.SendCommand(command);
        }

        /// <summary>
        /// For each filter index, the selected channel's filter is written to XML and the first
        /// child under the wrapper is kept. Every other channel, told apart by location, then gets
        /// a new filter of its own filter's type, built from that filter and overlaid with the XML.
        /// It is sent as a set object command at that filter's location. With 3 channels and 2
        /// filters this sends 4 commands.
        /// </summary>
        public void SyncFilter()
        {
            for (int i = 0; i < (SelectedChannel as CBMACTSpeakerOutput).Filter.Length; i++)
            {
                XElement o = new XElement("Filter");
                ((IHaveFilters)SelectedChannel).Filter[i].ToXml(ref o, "");
                o = o.Elements().First();
                foreach (IChannel channel in Channels)
                {
                    if(!channel.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        CFilter newFilter = (CFilter)Activator.CreateInstance(((IHaveFilters)channel).Filter[i].GetType(), ((IHaveFilters)channel).Filter[i]);
                        newFilter.FromXml(o, "", true, true);
                        CSetValueObjectCmd command = new CSetValueObjectCmd
                        {
                            ObjectData = newFilter,
                            LocationID = new CLocationID(newFilter.LocationID)
                        };

                        CommandConsumer.SendCommand(command);
                    }
                }
            }
        }

        /// <summary>
        /// Passing isSync makes an ad hoc model send the selected polarity to every channel, even
        /// with auto sync off.
        /// </summary>
        public void SyncPolarity()
        {
            SetValue(CBMACTSpeakerOutput.PolarityPropertyID, Polarity, true);
        }
    }
}
