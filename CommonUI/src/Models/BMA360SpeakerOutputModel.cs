/*
 * Presents a group of speaker output channels as one view model, turning channel, filter and meter
 * changes into its own property notifications. Channel Polarity and filter handlers cover every
 * channel: the constructor hooks channels already present, Channels_CollectionChanged tracks later
 * ones, and Dispose removes them. Meter handlers follow only the selected channel and move in
 * SelectedChannelChanged, which also asks the device to start or stop metering when meters are
 * available and the model is active. Most values read the selected channel, while the
 * Indeterminate values compare all channels. SyncFilter and SyncPolarity copy the selected
 * channel's settings to the other channels.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using WeldeNor;

namespace CommonUI.Models
{
    public class BMA360SpeakerOutputModel : ChannelModel
    {
        /// <summary>
        /// Hooks only the channels already in the collection; channels added later are hooked by
        /// Channels_CollectionChanged.
        /// </summary>
        public BMA360SpeakerOutputModel()
        {
            this.Channels.CollectionChanged += Channels_CollectionChanged;
            foreach (CBMA360SpeakerOutput channel in this.Channels)
            {
                channel.PropertyChanged += Channel_PropertyChanged;
                foreach (CFilter channelFilter in channel.Filter)
                {
                    channelFilter.PropertyChanged += Filter_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Meter handlers are removed from the selected channel alone, because
        /// SelectedChannelChanged attaches them to that channel only; the channel and filter
        /// handlers are removed from every channel before the base dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.SelectedChannel != null)
            {
                ((CBMA360SpeakerOutput) this.SelectedChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
                ((CBMA360SpeakerOutput) this.SelectedChannel).LevelOutMeter.PropertyChanged -= LevelOutMeter_PropertyChanged;
            }
            this.Deactivate();

            this.Channels.CollectionChanged -= Channels_CollectionChanged;
            foreach (CBMA360SpeakerOutput channel in this.Channels)
            {
                channel.PropertyChanged -= Channel_PropertyChanged;
                foreach (CFilter channelFilter in channel.Filter)
                {
                    channelFilter.PropertyChanged -= Filter_PropertyChanged;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A Replace change fills both NewItems and OldItems, so the new channels are hooked and
        /// the old ones unhooked in the same call.
        /// </summary>
        private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CBMA360SpeakerOutput channel in e.NewItems)
                {
                    channel.PropertyChanged += Channel_PropertyChanged;
                    foreach (CFilter channelFilter in channel.Filter)
                    {
                        channelFilter.PropertyChanged += Filter_PropertyChanged;
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (CBMA360SpeakerOutput channel in e.OldItems)
                {
                    channel.PropertyChanged -= Channel_PropertyChanged;
                    foreach (CFilter channelFilter in channel.Filter)
                    {
                        channelFilter.PropertyChanged -= Filter_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Any channel, not only the selected one, raises both names, because PolarityIndeterminate
        /// compares all channels.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Polarity")
            {
                this.RaisePropertyChanged("Polarity");
                this.RaisePropertyChanged("PolarityIndeterminate");
            }
        }

        /// <summary>
        /// A filter change on any channel raises FilterStatus as well, although FilterStatus reads
        /// only the selected channel; filter properties not listed here raise nothing.
        /// </summary>
        private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                case "FilterType":
                case "FilterSubType":
                case "Frequency":
                case "FilterGain":
                case "FilterSlope":
                case "Bandwidth":
                    this.RaisePropertyChanged("FilterStatus");
                    this.RaisePropertyChanged("FiltersIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Attached only to the selected channel's level-out meter.
        /// </summary>
        private void LevelOutMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                this.RaisePropertyChanged("LevelOutMeterLevel");
            }
        }

        /// <summary>
        /// Attached only to the selected channel's pre-gain meter.
        /// </summary>
        private void PreGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                this.RaisePropertyChanged("PreGainMeterLevel");
            }
        }

        /// <summary>
        /// Returns 1 as soon as one filter of the selected channel has a non-zero FilterType and
        /// Enable equal to 1, otherwise 0; for example, filters (type 0, enabled) and (type 2,
        /// disabled) give 0, and an empty filter array also gives 0.
        /// </summary>
        public byte FilterStatus
        {
            get
            {
                foreach (CFilter filter in ((IHaveFilters) this.SelectedChannel).Filter)
                {
                    if (filter.FilterType != 0 && filter.Enable == 1)
                    {
                        return 1;
                    }
                }

                return 0;
            }
        }

        public bool FiltersIndeterminate
        {
            get
            {
                // Go through every filter.
                for (int i = 0; i < ((IHaveFilters) this.SelectedChannel).Filter.Length; i++)
                {
                    // Compare it to every filter of the other channels, until a different filter was found.
                    for (int j = 1; j < this.Channels.Count; j++)
                    {
                        // Every channel from index 1 on is compared with channel 0 at the same
                        // filter index, so each channel must have at least as many filters as the
                        // selected one. With a single channel the inner loop never runs and the
                        // result is false. With three channels whose filter 2 differs only on
                        // channel 2, the result is true.
                        CBMA360SpeakerOutput firstChannel = ((CBMA360SpeakerOutput) this.Channels[0]);
                        if (((IHaveFilters) this.Channels[j]).Filter[i].FilterEquals(firstChannel.Filter[i]) == false)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The getter reads the selected channel only; PolarityIndeterminate shows whether the
        /// other channels agree with it.
        /// </summary>
        public byte Polarity
        {
            get
            {
                return ((CBMA360SpeakerOutput) this.SelectedChannel).Polarity;
            }
            set
            {
                // Don't synchronize to other channels. This is done by SyncPolarity.
                this.SetValue(CBMA360SpeakerOutput.PolarityPropertyID, value, false);
            }
        }

        /// <summary>
        /// The first channel's polarity is the reference value, and the first mismatch returns
        /// true. For example, polarities 0, 0, 1 return true at the third channel; an empty or
        /// single-channel collection returns false.
        /// </summary>
        public bool PolarityIndeterminate
        {
            get
            {
                bool first = true;
                byte value = 0;
                foreach (CBMA360SpeakerOutput channel in this.Channels)
                {
                    if (first)
                    {
                        value = channel.Polarity;
                        first = false;
                    }
                    else
                    {
                        if (channel.Polarity != value)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Change notices for this value come from PreGainMeter_PropertyChanged.
        /// </summary>
        public decimal PreGainMeterLevel
        {
            get
            {
                return ((CBMA360SpeakerOutput) this.SelectedChannel).PreGainMeter.Level;
            }
        }

        /// <summary>
        /// Change notices for this value come from LevelOutMeter_PropertyChanged.
        /// </summary>
        public decimal LevelOutMeterLevel
        {
            get
            {
                return ((CBMA360SpeakerOutput) this.SelectedChannel).LevelOutMeter.Level;
            }
        }

        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // The old channel is unhooked, and metering stops on it, only when it exists and
            // differs from the new channel.
            if (oldChannel != null && oldChannel.Equals(newChannel) == false)
            {
                ((CBMA360SpeakerOutput) oldChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
                ((CBMA360SpeakerOutput) oldChannel).LevelOutMeter.PropertyChanged -= LevelOutMeter_PropertyChanged;
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(false, oldChannel);
                }
            }

            if (newChannel != null)
            {
                ((CBMA360SpeakerOutput) newChannel).PreGainMeter.PropertyChanged += PreGainMeter_PropertyChanged;
                ((CBMA360SpeakerOutput) newChannel).LevelOutMeter.PropertyChanged += LevelOutMeter_PropertyChanged;
                // Metering commands are sent only while meters are available and the model is
                // active; otherwise only the handlers are moved.
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(true, newChannel);
                }
            }

            // The base handling runs only after the meter handlers have been moved.
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }

            // One command carries both meters of the channel, pre-gain first and then level-out,
            // and Enable is 1 to start metering or 0 to stop it.
            CMeter[] meters = new CMeter[2];
            meters[0] = new CMeter(((CBMA360SpeakerOutput) channel).PreGainMeter);
            meters[1] = new CMeter(((CBMA360SpeakerOutput) channel).LevelOutMeter);

            CMeterCmd meterCmd = new CMeterCmd();
            meterCmd.Enable            = (byte) (enable ? 1 : 0);
            meterCmd.Meter             = meters;
            this.CommandConsumer.SendCommand(meterCmd);
        }

        public void SyncFilter()
        {
            // Each filter of the selected channel is written to XML once and then applied to the
            // filter at the same index on each other channel.
            for (int i = 0; i < ((CBMA360SpeakerOutput) this.SelectedChannel).Filter.Length; i++)
            {
                XElement data = new XElement("Filter");
                ((IHaveFilters) this.SelectedChannel).Filter[i].ToXml(ref data, "", 0);
                // ToXml writes into the wrapper element, and the first child is taken as that
                // filter's data; First throws if ToXml added no child.
                data = data.Elements().First();

                // Send filter xml to all other channels
                foreach (IChannel channel in this.Channels)
                {
                    // Channels are told apart by LocationID, so the selected channel itself is
                    // skipped.
                    if (channel.LocationID.Equals(this.SelectedChannel.LocationID) == false)
                    {
                        // The new filter is built from the target channel's filter at this index,
                        // with that filter's runtime type, before the selected channel's XML is
                        // loaded into it.
                        CFilter newFilter = (CFilter) Activator.CreateInstance(((IHaveFilters) channel).Filter[i].GetType(), new object[] {((IHaveFilters)channel).Filter[i]});
                        newFilter.FromXml(data, "", true, true);
                        CSetValueObjectCmd setValueObjectCmd = new CSetValueObjectCmd();
                        setValueObjectCmd.ObjectData = newFilter;
                        // The command is addressed to the LocationID the filter holds after
                        // FromXml.
                        setValueObjectCmd.LocationID = new CLocationID(newFilter.LocationID);

                        this.CommandConsumer.SendCommand(setValueObjectCmd);
                    }
                }
            }
        }

        public void SyncPolarity()
        {
            // Passing true here spreads the selected channel's polarity to the other channels; the
            // Polarity setter passes false.
            this.SetValue(CBMA360SpeakerOutput.PolarityPropertyID, this.Polarity, true);
        }
    }
}
