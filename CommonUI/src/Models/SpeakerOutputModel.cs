/*
 * Mirrors the processing settings of a set of speaker-output channels: filters, compressor, delay,
 * graphic EQ, limiter and polarity. Status properties read the selected channel, and Indeterminate
 * properties compare every channel in Channels and return true on the first difference. When
 * channels enter the collection, handlers are hooked on each channel and its sub-objects; those
 * handlers only re-raise change notifications for the aggregate properties. Meter handlers follow
 * only the selected channel and are swapped in SelectedChannelChanged. The Sync methods copy one
 * block of the selected channel onto every other channel by sending set-value commands through
 * CommandConsumer, and Dispose undoes all hooks.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using WeldeNor;
using System.Xml.Linq;


namespace CommonUI.Models
{
    /// <summary>
    /// Every foreach over Channels casts to CSpeakerOutput, so the collection must hold only that
    /// type or the loops throw InvalidCastException.
    /// </summary>
    public class SpeakerOutputModel : ChannelModel
    {
        /// <summary>
        /// The collection handler is the only place where per-channel handlers are attached, so
        /// channels reach it through collection change notifications.
        /// </summary>
        public SpeakerOutputModel()
        {
            Channels.CollectionChanged += Channels_CollectionChanged;
        }

        /// <summary>
        /// The meter handlers of the selected channel are removed first and the collection handler
        /// before the channel walk, so no channel added during disposal gets hooked. base.Dispose
        /// runs last, after every handler this class added is gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (SelectedChannel != null)
            {
                ((CSpeakerOutput) SelectedChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
                ((CSpeakerOutput) SelectedChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
                ((CSpeakerOutput) SelectedChannel).PostProcessMeter.PropertyChanged -= PostProcessMeter_PropertyChanged;
            }
            // Runs after the selected channel's meter handlers are detached and before the
            // per-channel handlers are removed.
            Deactivate();

            Channels.CollectionChanged -= Channels_CollectionChanged;
            foreach (CSpeakerOutput speakerOutput in Channels)
            {
                speakerOutput.PropertyChanged -= Channel_PropertyChanged;
                speakerOutput.Compressor.PropertyChanged -= Compressor_PropertyChanged;
                speakerOutput.Delay.PropertyChanged -= Delay_PropertyChanged;
                speakerOutput.GraphicEqualizer.PropertyChanged -= GraphicEqualizer_PropertyChanged;
                speakerOutput.Limiter.PropertyChanged -= Limiter_PropertyChanged;
                // EQ bands and filters raise their own events, so each one is unhooked on its own;
                // these loops mirror those in Channels_CollectionChanged.
                foreach (CEQBand eqBand in speakerOutput.GraphicEqualizer.EQBand)
                {
                    eqBand.PropertyChanged -= EQBand_PropertyChanged;
                }
                foreach (CFilter filter in speakerOutput.Filter)
                {
                    filter.PropertyChanged -= Filter_PropertyChanged;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles both lists in one call because a Replace action carries NewItems and OldItems
        /// together. A Reset action carries neither, so nothing is hooked or unhooked for it.
        /// </summary>
        private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Each added channel gets seven kinds of hook: the channel itself, Compressor, Delay,
            // GraphicEqualizer, Limiter, every EQ band and every filter.
            if (e.NewItems != null)
            {
                foreach (CSpeakerOutput speakerOutput in e.NewItems)
                {
                    speakerOutput.PropertyChanged += Channel_PropertyChanged;
                    speakerOutput.Compressor.PropertyChanged += Compressor_PropertyChanged;
                    speakerOutput.Delay.PropertyChanged += Delay_PropertyChanged;
                    speakerOutput.GraphicEqualizer.PropertyChanged += GraphicEqualizer_PropertyChanged;
                    speakerOutput.Limiter.PropertyChanged += Limiter_PropertyChanged;
                    foreach (CEQBand eqBand in speakerOutput.GraphicEqualizer.EQBand)
                    {
                        eqBand.PropertyChanged += EQBand_PropertyChanged;
                    }
                    foreach (CFilter filter in speakerOutput.Filter)
                    {
                        filter.PropertyChanged += Filter_PropertyChanged;
                    }
                }
            }
            // Removes exactly the set added above, so a channel that has left the collection no
            // longer triggers notifications here.
            if (e.OldItems != null)
            {
                foreach (CSpeakerOutput speakerOutput in e.OldItems)
                {
                    speakerOutput.PropertyChanged -= Channel_PropertyChanged;
                    speakerOutput.Compressor.PropertyChanged -= Compressor_PropertyChanged;
                    speakerOutput.Delay.PropertyChanged -= Delay_PropertyChanged;
                    speakerOutput.GraphicEqualizer.PropertyChanged -= GraphicEqualizer_PropertyChanged;
                    speakerOutput.Limiter.PropertyChanged -= Limiter_PropertyChanged;
                    foreach (CEQBand eqBand in speakerOutput.GraphicEqualizer.EQBand)
                    {
                        eqBand.PropertyChanged -= EQBand_PropertyChanged;
                    }
                    foreach (CFilter filter in speakerOutput.Filter)
                    {
                        filter.PropertyChanged -= Filter_PropertyChanged;
                    }
                }
            }
        }
        /// <summary>
        /// Any property of any band, whatever its name, can change EqFilterIndeterminate, so this
        /// re-raises the combined graphic EQ flag without checking the name.
        /// </summary>
        private void EQBand_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged("GraphicEqualizerIndeterminate");
        }

        /// <summary>
        /// Only Polarity is forwarded; all other channel-level property changes are ignored here.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Polarity")
            {
                RaisePropertyChanged("Polarity");
                RaisePropertyChanged("PolarityIndeterminate");
            }
        }

        /// <summary>
        /// Returns 1 when at least one filter of the selected channel has a non-zero FilterType and
        /// Enable equal to 1. For example, filters with types {0, 3} and enables {1, 0} give 0: the
        /// first has type 0 and the second is off.
        /// </summary>
        public byte FilterStatus => (SelectedChannel as IHaveFilters).Filter
            .Any(filter => filter.FilterType != 0 && filter.Enable == 1)
            ? (byte) 1
            : (byte) 0;

        /// <summary>
        /// For each filter index of the selected channel, compares channels 1 to Count-1 against
        /// Channels[0], not against the selected channel. Math.Max keeps the range count from going
        /// negative on an empty collection. With 3 channels and 2 filters, it checks channels 1 and
        /// 2 at index 0, then at index 1, and stops at the first FilterEquals that returns false.
        /// </summary>
        public bool FiltersIndeterminate =>
            Enumerable.Range(0, (SelectedChannel as IHaveFilters).Filter.Length)
                .Any(filterIndex => Enumerable.Range(1, Math.Max(0, Channels.Count - 1))
                    .Any(channelIndex =>
                        !(Channels[channelIndex] as IHaveFilters).Filter[filterIndex]
                            .FilterEquals((Channels[0] as CSpeakerOutput).Filter[filterIndex])));

        /// <summary>
        /// The getter reads the selected channel. The setter goes through SetValue with false as
        /// its last argument, which SyncPolarity passes as true.
        /// </summary>
        public byte Polarity
        {
            get => (SelectedChannel as CSpeakerOutput).Polarity;
            set => SetValue(CSpeakerOutput.PolarityPropertyID, value, false);
        }

        public bool PolarityIndeterminate
        {
            get
            {
                // firstItemDone stays true until the first channel's polarity is stored. The first
                // channel then compares equal to itself, so an empty or single-channel list
                // returns false.
                bool firstItemDone = true;
                byte temp = 0;
                foreach (CSpeakerOutput c in Channels)
                {
                    if (firstItemDone)
                    {
                        temp = c.Polarity;
                        firstItemDone = false;
                    }

                    // Returns on the first channel whose polarity differs from the first one; for
                    // example, polarities 0, 0, 1 return true at the third channel.
                    if (c.Polarity != temp)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Only these seven property names refresh the two filter properties; any other filter
        /// property change is ignored.
        /// </summary>
        private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "FilterType":
                case "FilterSubType":
                case "Frequency":
                case "FilterGain":
                case "FilterSlope":
                case "Bandwidth":
                case "Enable":
                    RaisePropertyChanged("FilterStatus");
                    RaisePropertyChanged("FiltersIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Requires SelectedChannel to be non-null and to implement IHaveCompressor. The ! only
        /// silences the compiler, so otherwise the as-cast yields null and the member access throws
        /// NullReferenceException.
        /// </summary>
        public byte CompressorEnableStatus => (SelectedChannel as IHaveCompressor)!.Compressor.Enable;

        /// <summary>
        /// All eight compressor fields of every channel are compared against the first channel's
        /// values; one differing field in any channel makes the result true.
        /// </summary>
        public bool CompressorIndeterminate
        {
            get
            {
                var firstItemDone = true;
                var enableTemp = (byte) 0;
                decimal gainTemp = 0;
                decimal thresholdTemp = 0;
                ushort attackTemp = 0;
                byte ratioTemp = 0;
                ushort releaseTemp = 0;
                byte delayEnableTemp = 0;
                decimal delayTimeTemp = 0;

                foreach (CSpeakerOutput c in Channels)
                {
                    if (firstItemDone)
                    {
                        enableTemp = c.Compressor.Enable;
                        gainTemp = c.Compressor.Gain;
                        thresholdTemp = c.Compressor.Threshold;
                        attackTemp = c.Compressor.Attack;
                        ratioTemp = c.Compressor.CompressorRatio;
                        releaseTemp = c.Compressor.Release;
                        delayEnableTemp = c.Compressor.DelayEnable;
                        delayTimeTemp = c.Compressor.DelayTime;
                        firstItemDone = false;
                    }
                    if (c.Compressor.Enable != enableTemp ||
                        c.Compressor.Gain != gainTemp ||
                        c.Compressor.Threshold != thresholdTemp ||
                        c.Compressor.Attack != attackTemp ||
                        c.Compressor.CompressorRatio != ratioTemp ||
                        c.Compressor.Release != releaseTemp ||
                        c.Compressor.DelayEnable != delayEnableTemp ||
                        c.Compressor.DelayTime != delayTimeTemp
                        )
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Enable changes both the selected channel's status and the cross-channel flag. The other
        /// listed names change only the flag.
        /// </summary>
        private void Compressor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                    RaisePropertyChanged("CompressorEnableStatus");
                    RaisePropertyChanged("CompressorIndeterminate");
                    break;

                case "CompressorGroup":
                case "Gain":
                case "Threshold":
                case "Attack":
                case "CompressorRatio":
                case "Release":
                case "DelayEnable":
                case "DelayTime":
                    RaisePropertyChanged("CompressorIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Has the same precondition as CompressorEnableStatus: the selected channel must be
        /// non-null and implement IHaveDelay.
        /// </summary>
        public byte DelayEnableStatus => (SelectedChannel as IHaveDelay)!.Delay.Enable;

        /// <summary>
        /// Only Enable and DelayTime are compared; an empty or single-channel list returns false.
        /// </summary>
        public bool DelayIndeterminate
        {
            get
            {
                var firstItemDone = true;
                var enableTemp = (byte) 0;
                decimal timeTemp = 0;

                foreach (CSpeakerOutput m in Channels)
                {
                    if (firstItemDone)
                    {
                        enableTemp = m.Delay.Enable;
                        timeTemp = m.Delay.DelayTime;
                        firstItemDone = false;
                    }
                    if (m.Delay.Enable != enableTemp ||
                        m.Delay.DelayTime != timeTemp)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Mirrors the compressor handler: Enable refreshes both properties, and DelayTime
        /// refreshes only the flag.
        /// </summary>
        private void Delay_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                    RaisePropertyChanged("DelayEnableStatus");
                    RaisePropertyChanged("DelayIndeterminate");
                    break;
                
                case "DelayTime":
                    RaisePropertyChanged("DelayIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Requires SelectedChannel to implement IHaveGraphicEqualizer; an as-cast that yields null
        /// throws on the member access.
        /// </summary>
        public byte EqEnableStatus => (SelectedChannel as IHaveGraphicEqualizer).GraphicEqualizer.EqEnable;

        /// <summary>
        /// Private because it feeds only GraphicEqualizerIndeterminate; it compares EqEnable across
        /// all channels against the first.
        /// </summary>
        private bool EqEnableIndeterminate
        {
            get
            {
                var firstItemDone = true;
                var enableTemp = (byte) 0;

                foreach (CSpeakerOutput speakerOutput in Channels)
                {
                    if (firstItemDone)
                    {
                        enableTemp = speakerOutput.GraphicEqualizer.EqEnable;
                        firstItemDone = false;
                    }
                    if (speakerOutput.GraphicEqualizer.EqEnable != enableTemp)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Walks the bands of the selected channel and uses each band's ObjectIndex to pick the
        /// matching band in every channel. Every channel therefore needs an EQBand entry at each
        /// such index, or the lookup throws IndexOutOfRangeException.
        /// </summary>
        private bool EqFilterIndeterminate
        {
            get
            {
                var firstItemDone = true;
                decimal filterTemp = 0;

                foreach (CEQBand eqBand in (SelectedChannel as IHaveGraphicEqualizer)!.GraphicEqualizer.EQBand)
                {
                    // Reset for each band so the first channel's EqFilter at that index becomes a
                    // new baseline. For example, if channel A's value at band 2 is 3.0 and channel
                    // B's is 1.5, the result is true.
                    firstItemDone = true;
                    foreach (IChannel channel in Channels)
                    {
                        var speakerOutput = (IHaveGraphicEqualizer) channel;
                        if (firstItemDone)
                        {
                            filterTemp = speakerOutput.GraphicEqualizer.EQBand[(int) eqBand.ObjectIndex].EqFilter;
                            firstItemDone = false;
                        }
                        if (speakerOutput.GraphicEqualizer.EQBand[(int) eqBand.ObjectIndex].EqFilter != filterTemp)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Short-circuits, so the band-by-band scan runs only when all channels agree on EqEnable.
        /// </summary>
        public bool GraphicEqualizerIndeterminate => EqEnableIndeterminate || EqFilterIndeterminate;

        /// <summary>
        /// Any graphic EQ property refreshes the combined flag; EqEnable also refreshes the
        /// selected channel's status.
        /// </summary>
        private void GraphicEqualizer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "EqEnable")
            {
                RaisePropertyChanged("EqEnableStatus");
                RaisePropertyChanged("GraphicEqualizerIndeterminate");
            }
            else
            {
                RaisePropertyChanged("GraphicEqualizerIndeterminate");
            }
        }

        /// <summary>
        /// Requires a non-null selected channel that implements IHaveLimiter.
        /// </summary>
        public byte LimiterEnableStatus => (SelectedChannel as IHaveLimiter)!.Limiter.Enable;

        /// <summary>
        /// Compares Enable and Threshold against the first channel; the result is true on the first
        /// difference.
        /// </summary>
        public bool LimiterIndeterminate
        {
            get
            {
                var firstItemDone = true;
                var enableTemp = (byte) 0;
                decimal thresholdTemp = 0;

                foreach (CSpeakerOutput speakerOutput in Channels)
                {
                    if (firstItemDone)
                    {
                        enableTemp = speakerOutput.Limiter.Enable;
                        thresholdTemp = speakerOutput.Limiter.Threshold;
                        firstItemDone = false;
                    }
                    if (speakerOutput.Limiter.Enable != enableTemp ||
                        speakerOutput.Limiter.Threshold != thresholdTemp)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Enable refreshes both limiter properties, Threshold refreshes only the flag, and other
        /// names are ignored.
        /// </summary>
        private void Limiter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                    RaisePropertyChanged("LimiterEnableStatus");
                    RaisePropertyChanged("LimiterIndeterminate");
                    break;
                case "Threshold":
                    RaisePropertyChanged("LimiterIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Only the selected channel's meters are subscribed, so this level is re-raised only for
        /// that channel; it requires SelectedChannel to be a CSpeakerOutput.
        /// </summary>
        public decimal PreGainMeterLevel => ((CSpeakerOutput)SelectedChannel).PreGainMeter.Level;

        private void PreGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("PreGainMeterLevel");
            }
        }

        /// <summary>
        /// Reads the post-gain meter of the selected channel; its handler is attached and detached
        /// together with the pre-gain one.
        /// </summary>
        public decimal PostGainMeterLevel => ((CSpeakerOutput) SelectedChannel).PostGainMeter.Level;

        private void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("PostGainMeterLevel");
            }
        }

        /// <summary>
        /// Reads the post-process meter of the selected channel; PostProcessMeter_PropertyChanged
        /// re-raises it on Level changes.
        /// </summary>
        public decimal PostProcessMeterLevel => ((CSpeakerOutput) SelectedChannel).PostProcessMeter.Level;

        private void PostProcessMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("PostProcessMeterLevel");
            }
        }

        /// <summary>
        /// Moves the three meter subscriptions from the old selected channel to the new one. Each
        /// switch also sends meter disable and enable commands when AreMetersAvailable and IsActive
        /// are both true.
        /// </summary>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // The old channel is handled only when it is non-null and not equal to the new one.
            if ((oldChannel != null) && (!oldChannel.Equals(newChannel)))
            {
                ((CSpeakerOutput) oldChannel).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
                ((CSpeakerOutput) oldChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
                ((CSpeakerOutput) oldChannel).PostProcessMeter.PropertyChanged -= PostProcessMeter_PropertyChanged;

                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(false, oldChannel);
                }
            }

            // Hooks the new channel's meters. base.SelectedChannelChanged runs only after both the
            // old and new branches are done.
            if (newChannel != null)
            {
                ((CSpeakerOutput) newChannel).PreGainMeter.PropertyChanged += PreGainMeter_PropertyChanged;
                ((CSpeakerOutput) newChannel).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;
                ((CSpeakerOutput) newChannel).PostProcessMeter.PropertyChanged += PostProcessMeter_PropertyChanged;

                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(true, newChannel);
                }
            }

            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Wraps the channel's three meters in CMeter objects and sends them together in one
        /// CMeterCmd. Enable is 1 or 0, so one call switches all three meters at once.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel is null)
            {
                throw new ArgumentNullException(nameof(channel));
            }

            CMeter[] meters =
            {
                new CMeter(((CSpeakerOutput) channel).PreGainMeter),
                new CMeter(((CSpeakerOutput) channel).PostGainMeter),
                new CMeter(((CSpeakerOutput) channel).PostProcessMeter)
            };
            var temp = new CMeterCmd
            {
                Enable = (byte) (enable ? 1 : 0),
                Meter = meters
            };
            CommandConsumer.SendCommand(temp);
        }

        /// <summary>
        /// Serializes the selected compressor into a wrapper element and keeps the first child as
        /// the payload. First throws InvalidOperationException if ToXml added no child.
        /// </summary>
        public void SyncCompressor()
        {
            var compressorXElement = new XElement("Compressor");
            (SelectedChannel as IHaveCompressor)!.Compressor.ToXml(ref compressorXElement, "", 0);
            compressorXElement = compressorXElement.Elements().First();

            foreach (IChannel destChannel in Channels)
            {
                // Channels are matched by LocationID rather than by reference, so any channel with
                // the selected channel's location is skipped.
                if (!destChannel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    // A new object of the destination compressor's runtime type is built from the
                    // destination compressor, loaded from the selected channel's XML, and sent.
                    // The command is addressed by that new object's LocationID.
                    var compressor = (CCompressor) Activator.CreateInstance(
                        ((IHaveCompressor) destChannel).Compressor.GetType(),
                        ((IHaveCompressor) destChannel).Compressor);

                    compressor.FromXml(compressorXElement, "", true, true);
                    var cmd = new CSetValueObjectCmd
                    {
                        ObjectData = compressor,
                        LocationID = new CLocationID(compressor.LocationID)
                    };
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as SyncCompressor for the delay block: one command is sent for
        /// each channel other than the selected one.
        /// </summary>
        public void SyncDelay()
        {
            var delayXElement = new XElement("Delay");
            (SelectedChannel as IHaveDelay)!.Delay.ToXml(ref delayXElement, "", 0);
            delayXElement = delayXElement.Elements().First();

            foreach (IChannel destChannel in Channels)
            {
                if (!destChannel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    var delay = (CDelay) Activator.CreateInstance(
                        ((IHaveDelay) destChannel).Delay.GetType(),
                        ((IHaveDelay) destChannel).Delay);

                    delay.FromXml(delayXElement, "", true, true);
                    var cmd = new CSetValueObjectCmd
                    {
                        ObjectData = delay,
                        LocationID = new CLocationID(delay.LocationID)
                    };
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Sends one command per filter per destination. For example, 4 filters and 3 channels give
        /// 4 × 2 = 8 commands. Each destination must have at least as many filters as the selected
        /// channel.
        /// </summary>
        public void SyncFilter()
        {
            for (var i = 0; i < (SelectedChannel as CSpeakerOutput).Filter.Length; i++)
            {
                var filterXElement = new XElement("Filter");
                (SelectedChannel as IHaveFilters).Filter[i].ToXml(ref filterXElement, "", 0);
                filterXElement = filterXElement.Elements().First();

                foreach (IChannel destChannel in Channels)
                {
                    if (!destChannel.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        var filter = (CFilter) Activator.CreateInstance(
                            ((IHaveFilters) destChannel).Filter[i].GetType(),
                            ((IHaveFilters) destChannel).Filter[i]);
                        filter.FromXml(filterXElement, "", true, true);
                        var cmd = new CSetValueObjectCmd
                        {
                            ObjectData = filter,
                            LocationID = new CLocationID(filter.LocationID)
                        };
                        CommandConsumer.SendCommand(cmd);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the selected channel's polarity to SetValue; the only difference from the
        /// Polarity setter is the final argument, true.
        /// </summary>
        public void SyncPolarity()
        {
            SetValue(CSpeakerOutput.PolarityPropertyID, Polarity, true);
        }

        /// <summary>
        /// Follows the same serialize-then-apply pattern for the whole graphic equalizer, so the EQ
        /// bands travel inside one object per destination.
        /// </summary>
        public void SyncGraphicEQ()
        {
            var graphicEQXElement = new XElement("GraphicEqualizer");
            (SelectedChannel as IHaveGraphicEqualizer)!.GraphicEqualizer.ToXml(ref graphicEQXElement, "", 0);
            graphicEQXElement = graphicEQXElement.Elements().First();

            foreach (IChannel destChannel in Channels)
            {
                if (!destChannel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    var graphicEQ = (CGraphicEqualizer) Activator.CreateInstance(
                        ((IHaveGraphicEqualizer) destChannel).GraphicEqualizer.GetType(),
                        ((IHaveGraphicEqualizer) destChannel).GraphicEqualizer);

                    graphicEQ.FromXml(graphicEQXElement, "", true, true);
                    var cmd = new CSetValueObjectCmd
                    {
                        ObjectData = graphicEQ,
                        LocationID = new CLocationID(graphicEQ.LocationID)
                    };
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Follows the same pattern for the limiter: each other channel receives one
        /// CSetValueObjectCmd built from the selected channel's limiter XML.
        /// </summary>
        public void SyncLimiter()
        {
            var limiterXElement = new XElement("Limiter");
            (SelectedChannel as IHaveLimiter)!.Limiter.ToXml(ref limiterXElement, "", 0);
            limiterXElement = limiterXElement.Elements().First();

            foreach (IChannel destChannel in Channels)
            {
                if (!destChannel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    var limiter = (CLimiter) Activator.CreateInstance(
                        ((IHaveLimiter) destChannel).Limiter.GetType(), ((IHaveLimiter) destChannel).Limiter);
                    limiter.FromXml(limiterXElement, "", true, true);
                    var cmd = new CSetValueObjectCmd
                    {
                        ObjectData = limiter,
                        LocationID = new CLocationID(limiter.LocationID)
                    };
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }
    }
}
