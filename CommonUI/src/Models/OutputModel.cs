/*
 * Presents a group of output channels as one editable model, with one channel selected for display
 * and editing. Change notifications from each channel and from its compressor, delay, limiter,
 * graphic equalizer, EQ bands and filters are turned into model-level notifications. Views then
 * re-read either the selected channel's value or an Indeterminate flag, which is true when the
 * channels disagree. Listeners follow the Channels collection, meter listeners follow the selected
 * channel, and Dispose removes both. Sync methods copy the selected channel's settings to every
 * other channel through XML and send each result as a command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Linq;
using WeldeNor;
using System.Xml.Linq;
using DataModels;
using BusinessModels;
using CommonUI.Properties;

namespace CommonUI.Models
{
    public class OutputModel : ChannelModel
    {
        /// <summary>
        /// Lazily built by the AudioDestinationList getter; stays null until that getter is first
        /// read.
        /// </summary>
        private List<ChannelDestination> _AudioDestinationList;

        /// <summary>
        /// Only the collection hook is made here, so a channel gets its component listeners only
        /// when it arrives through a CollectionChanged notification.
        /// </summary>
        public OutputModel()
        {
            this.Channels.CollectionChanged += this.Channels_CollectionChanged;
        }

        /// <summary>
        /// The selected channel's meters are unhooked only when a channel is selected. This
        /// mirrors the meter subscriptions made in SelectedChannelChanged.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.SelectedChannel != null)
            {
                ((COutput)this.SelectedChannel).PreGainMeter.PropertyChanged -= this.PreGainMeter_PropertyChanged;
                ((COutput)this.SelectedChannel).PostGainMeter.PropertyChanged -= this.PostGainMeter_PropertyChanged;
                ((COutput)this.SelectedChannel).PostProcessMeter.PropertyChanged -= this.PostProcessMeter_PropertyChanged;
            }

            // Deactivate runs before the listeners are removed and before base.Dispose, so the
            // base sees the model still fully wired while it shuts down.
            this.Deactivate();

            // remove all event listeners
            this.Channels.CollectionChanged -= this.Channels_CollectionChanged;
            // Mirrors the subscriptions made for NewItems in Channels_CollectionChanged, handler
            // for handler, so no channel keeps a reference to this model.
            foreach (COutput c in this.Channels)
            {
                c.PropertyChanged -= this.Channel_PropertyChanged;
                c.Compressor.PropertyChanged -= this.Compressor_PropertyChanged;
                c.Delay.PropertyChanged -= this.Delay_PropertyChanged;
                c.Limiter.PropertyChanged -= this.Limiter_PropertyChanged;
                c.GraphicEqualizer.PropertyChanged -= this.GraphicEqualizer_PropertyChanged;
                foreach (CEQBand e in c.GraphicEqualizer.EQBand)
                {
                    e.PropertyChanged -= this.EQBand_PropertyChanged;
                }

                foreach (CFilter f in c.Filter)
                {
                    f.PropertyChanged -= this.Filter_PropertyChanged;
                }
            }

            // Base disposal comes last, after every handler owned by this class is detached.
            base.Dispose(disposing);
        }

        #region Channels Collection Change Handling

        /// <summary>
        /// Keeps one set of handlers on every channel in the collection: added channels get them
        /// and removed channels lose them. Either list may be null, for example on a Reset
        /// notification, so each is checked separately. A replace notification fills both lists and
        /// is handled by the two blocks in turn.
        /// </summary>
        private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // add listeners to channels that got added
            if (e.NewItems != null)
            {
                foreach (COutput c in e.NewItems)
                {
                    c.PropertyChanged += this.Channel_PropertyChanged;
                    c.Compressor.PropertyChanged += this.Compressor_PropertyChanged;
                    c.Delay.PropertyChanged += this.Delay_PropertyChanged;
                    c.Limiter.PropertyChanged += this.Limiter_PropertyChanged;
                    c.GraphicEqualizer.PropertyChanged += this.GraphicEqualizer_PropertyChanged;
                    // Each band is hooked on its own, because a band change does not have to raise
                    // anything on the equalizer itself.
                    foreach (CEQBand band in c.GraphicEqualizer.EQBand)
                    {
                        band.PropertyChanged += this.EQBand_PropertyChanged;
                    }

                    foreach (CFilter f in c.Filter)
                    {
                        f.PropertyChanged += this.Filter_PropertyChanged;
                    }
                }
            }

            // remove listeners from channels that got removed
            if (e.OldItems != null)
            {
                // Must stay the exact inverse of the block above; an unmatched += would keep a
                // removed channel raising notifications on this model.
                foreach (COutput c in e.OldItems)
                {
                    c.PropertyChanged -= this.Channel_PropertyChanged;
                    c.Compressor.PropertyChanged -= this.Compressor_PropertyChanged;
                    c.Delay.PropertyChanged -= this.Delay_PropertyChanged;
                    c.Limiter.PropertyChanged -= this.Limiter_PropertyChanged;
                    c.GraphicEqualizer.PropertyChanged -= this.GraphicEqualizer_PropertyChanged;
                    foreach (CEQBand band in c.GraphicEqualizer.EQBand)
                    {
                        band.PropertyChanged -= this.EQBand_PropertyChanged;
                    }

                    foreach (CFilter f in c.Filter)
                    {
                        f.PropertyChanged -= this.Filter_PropertyChanged;
                    }
                }
            }
        }
        #endregion

        #region ComponentEvents

        #region GraphicEqualizerEvents

        /// <summary>
        /// Any property change on any band of any channel may change whether the channels'
        /// equalizers agree, so only the aggregate flag is refreshed.
        /// </summary>
        private void EQBand_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged("GraphicEqualizerIndeterminate");
        }
        #endregion

        #region OutputChannelEvents

        /// <summary>
        /// Runs for every channel, not just the selected one, so a change on a hidden channel still
        /// refreshes the Indeterminate flag that views read. Other property names are ignored.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Polarity":
                    this.RaisePropertyChanged("Polarity");
                    this.RaisePropertyChanged("PolarityIndeterminate");
                    break;
                case "MicLineSwitch":
                    this.RaisePropertyChanged("MicLineSwitch");
                    this.RaisePropertyChanged("MicLineSwitchIndeterminate");
                    break;
            }
        }
        #endregion

        #region FilterEvents

        /// <summary>
        /// Every listed property feeds FilterStatus or the FilterEquals comparison used by
        /// FiltersIndeterminate, so both are refreshed together; other names are ignored.
        /// </summary>
        private void Filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "FilterType":
                case "Bandwidth":
                case "Frequency":
                case "FilterGain":
                case "FilterSubType":
                case "Enable":
                case "FilterSlope":
                    this.RaisePropertyChanged("FilterStatus");
                    this.RaisePropertyChanged("FiltersIndeterminate");
                    break;
            }
        }
        #endregion

        #region LimiterEvents

        /// <summary>
        /// Only Enable affects LimiterEnableStatus; Threshold changes can only alter whether the
        /// channels agree.
        /// </summary>
        private void Limiter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                    this.RaisePropertyChanged("LimiterEnableStatus");
                    this.RaisePropertyChanged("LimiterIndeterminate");
                    break;
                case "Threshold":
                    this.RaisePropertyChanged("LimiterIndeterminate");
                    break;
            }
        }
        #endregion

        #region GraphicEqualizerEvents

        /// <summary>
        /// Any equalizer property other than EqEnable can only change agreement across channels, so
        /// just the aggregate flag is raised.
        /// </summary>
        private void GraphicEqualizer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "EqEnable")
            {
                this.RaisePropertyChanged("EqEnableStatus");
                this.RaisePropertyChanged("GraphicEqualizerIndeterminate");
            }
            else
            {
                this.RaisePropertyChanged("GraphicEqualizerIndeterminate");
            }
        }
        #endregion

        #region DelayEvents

        /// <summary>
        /// Enable and DelayTime are exactly the two values compared by DelayIndeterminate; only
        /// Enable also drives DelayEnableStatus.
        /// </summary>
        private void Delay_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                    this.RaisePropertyChanged("DelayEnableStatus");
                    this.RaisePropertyChanged("DelayIndeterminate");
                    break;
                case "DelayTime":
                    this.RaisePropertyChanged("DelayIndeterminate");
                    break;
            }
        }
        #endregion

        #region CompressorEvents

        /// <summary>
        /// The nine names here match the nine fields compared in CompressorIndeterminate, so a
        /// change to any compared value refreshes the flag.
        /// </summary>
        private void Compressor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                    this.RaisePropertyChanged("CompressorEnableStatus");
                    this.RaisePropertyChanged("CompressorIndeterminate");
                    break;
                case "Gain":
                case "CompressorGroup":
                case "Threshold":
                case "Attack":
                case "CompressorRatio":
                case "Release":
                case "DelayEnable":
                case "DelayTime":
                    this.RaisePropertyChanged("CompressorIndeterminate");
                    break;
            }
        }
        #endregion

        #region MeterEvents

        /// <summary>
        /// The three meter handlers are attached only to the selected channel's meters in
        /// SelectedChannelChanged, so Level changes on other channels never reach the view.
        /// </summary>
        private void PostProcessMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                this.RaisePropertyChanged("PostProcessMeterLevel");
            }
        }

        private void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                this.RaisePropertyChanged("PostGainMeterLevel");
            }
        }

        private void PreGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                this.RaisePropertyChanged("PreGainMeterLevel");
            }
        }
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Returns 1 as soon as one filter of the selected channel has a nonzero FilterType and
        /// Enable equal to 1, otherwise 0. A filter with FilterType 0 does not count even if
        /// enabled.
        /// </summary>
        public byte FilterStatus
        {
            get
            {
                IHaveFilters filterModule = this.SelectedChannel as IHaveFilters;
                foreach (var filter in filterModule.Filter)
                {
                    if (filter.FilterType != 0 && filter.Enable == 1)
                        return 1;
                }

                return 0;
            }
        }

        public bool FiltersIndeterminate
        {
            get
            {
                // The filter count is taken from the selected channel, while the comparison always
                // uses channel 0 as the reference for every other channel.
                for (int i = 0; i < ((IHaveFilters)this.SelectedChannel).Filter.Length; ++i)
                {
                    // Starts at 1 because channel 0 is the reference; with one channel the inner
                    // loop never runs and the result is false. Example: three channels with two
                    // filters compare channel 1 and then channel 2 against channel 0 for filter 0,
                    // then again for filter 1.
                    for (int j = 1; j < this.Channels.Count; ++j)
                    {
                        if (!((IHaveFilters)this.Channels[j]).Filter[i].FilterEquals(((COutput)this.Channels[0]).Filter[i]))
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
            get
            {
                // Reads only the selected channel; PolarityIndeterminate tells the view whether
                // the other channels agree with it.
                return ((COutput)this.SelectedChannel).Polarity;
            }

            set
            {
                // Passes false as the last argument, while SyncPolarity passes true with the same
                // property ID.
                this.SetValue(COutput.PolarityPropertyID, value, false);
            }
        }

        /// <summary>
        /// Takes the first channel's value as the reference and returns true on the first channel
        /// that differs. An empty collection or a single channel gives false.
        /// </summary>
        public bool PolarityIndeterminate
        {
            get
            {
                bool first = true;
                byte firstValue = 0;
                foreach (COutput c in this.Channels)
                {
                    if (first)
                    {
                        firstValue = c.Polarity;
                        first = false;
                    }
                    else if (c.Polarity != firstValue)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public byte CompressorEnableStatus
        {
            get
            {
                return ((IHaveCompressor)this.SelectedChannel).Compressor.Enable;
            }
        }

        /// <summary>
        /// Applies the same first-channel reference scheme across nine compressor fields; one
        /// differing field on any later channel returns true. Example: two channels alike except
        /// Attack of 10 and 20 give true.
        /// </summary>
        public bool CompressorIndeterminate
        {
            get
            {
                bool first = true;
                byte fValue = 0;
                decimal delayTime = 0;
                decimal gain = 0;
                decimal threshold = 0;
                UInt16 attack = 0;
                byte gComp = 0;
                byte ratio = 0;
                UInt16 release = 0;
                byte delayEnable = 0;
                foreach (COutput c in this.Channels)
                {
                    if (first)
                    {
                        fValue = c.Compressor.Enable;
                        gComp = c.Compressor.CompressorGroup;
                        gain = c.Compressor.Gain;
                        threshold = c.Compressor.Threshold;
                        attack = c.Compressor.Attack;
                        ratio = c.Compressor.CompressorRatio;
                        release = c.Compressor.Release;
                        delayEnable = c.Compressor.DelayEnable;
                        delayTime = c.Compressor.DelayTime;
                        first = false;
                    }
                    else if (c.Compressor.Enable != fValue || 
                             c.Compressor.Gain != gain ||
                             c.Compressor.CompressorGroup != gComp ||
                             c.Compressor.Threshold != threshold ||
                             c.Compressor.Attack != attack ||
                             c.Compressor.CompressorRatio != ratio ||
                             c.Compressor.Release != release ||
                             c.Compressor.DelayEnable != delayEnable ||
                             c.Compressor.DelayTime != delayTime)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public byte DelayEnableStatus
        {
            get
            {
                return ((IHaveDelay)this.SelectedChannel).Delay.Enable;
            }
        }

        /// <summary>
        /// Channels agree only if both Enable and DelayTime match the first channel's values.
        /// </summary>
        public bool DelayIndeterminate
        {
            get
            {
                bool first = true;
                byte fValue = 0;
                decimal delayTime = 0;
                foreach (COutput c in this.Channels)
                {
                    if (first)
                    {
                        fValue = c.Delay.Enable;
                        delayTime = c.Delay.DelayTime;
                        first = false;
                    }
                    else if (c.Delay.Enable != fValue || c.Delay.DelayTime != delayTime)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public byte EqEnableStatus
        {
            get
            {
                return ((IHaveGraphicEqualizer)this.SelectedChannel).GraphicEqualizer.EqEnable;
            }
        }

        /// <summary>
        /// Private because views read only GraphicEqualizerIndeterminate, which combines this flag
        /// with the per-band check.
        /// </summary>
        private bool EqEnableIndeterminate
        {
            get
            {
                bool first = true;
                byte fValue = 0;
                foreach (COutput c in this.Channels)
                {
                    if (first)
                    {
                        fValue = c.GraphicEqualizer.EqEnable;
                        first = false;
                    }
                    else if (c.GraphicEqualizer.EqEnable != fValue)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// For each band of the selected channel, compares the EqFilter value at that band's
        /// ObjectIndex across all channels, with the reference taken from the first channel. The
        /// first flag is reset for each band, so every band gets a new reference value.
        /// </summary>
        private bool EqFilterIndeterminate
        {
            get
            {
                decimal firstValue = 0;

                foreach (CEQBand eqBand in ((IHaveGraphicEqualizer)this.SelectedChannel).GraphicEqualizer.EQBand)
                {
                    bool first = true;
                    foreach (IChannel channel in this.Channels)
                    {
                        IHaveGraphicEqualizer module = (IHaveGraphicEqualizer)channel;
                        if (first)
                        {
                            // ObjectIndex is used as the array position in every channel's EQBand,
                            // which assumes all channels order their bands the same way.
                            firstValue = module.GraphicEqualizer.EQBand[(int)eqBand.ObjectIndex].EqFilter;
                            first = false;
                        }
                        else if (module.GraphicEqualizer.EQBand[(int)eqBand.ObjectIndex].EqFilter != firstValue)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        public bool GraphicEqualizerIndeterminate
        {
            get
            {
                // Either a differing equalizer enable or any differing band EqFilter makes the
                // whole equalizer indeterminate.
                return (this.EqEnableIndeterminate || this.EqFilterIndeterminate);
            }
        }

        public byte LimiterEnableStatus
        {
            get
            {
                return ((IHaveLimiter)this.SelectedChannel).Limiter.Enable;
            }
        }

        /// <summary>
        /// Follows the same first-channel reference scheme as the other flags, comparing Enable and
        /// Threshold.
        /// </summary>
        public bool LimiterIndeterminate
        {
            get
            {
                bool first = true;
                byte fValue = 0;
                decimal threshold = 0;
                foreach (COutput c in this.Channels)
                {
                    if (first)
                    {
                        fValue = c.Limiter.Enable;
                        threshold = c.Limiter.Threshold;
                        first = false;
                    }
                    else if (c.Limiter.Enable != fValue || c.Limiter.Threshold != threshold)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public byte MicLineSwitch
        {
            get
            {
                return ((COutput)this.SelectedChannel).MicLineSwitch;
            }

            set
            {
                this.SetValue(COutput.MicLineSwitchPropertyID, value, false);
            }
        }

        /// <summary>
        /// Same comparison as PolarityIndeterminate, applied to MicLineSwitch.
        /// </summary>
        public bool MicLineSwitchIndeterminate
        {
            get
            {
                bool first = true;
                byte firstValue = 0;
                foreach (COutput c in this.Channels)
                {
                    if (first)
                    {
                        firstValue = c.MicLineSwitch;
                        first = false;
                    }
                    else if (c.MicLineSwitch != firstValue)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Builds the list on first read; after that the field is non-null, so later reads return
        /// the same list without rebuilding it.
        /// </summary>
        public List<ChannelDestination> AudioDestinationList
        {
            get
            {
                if (this._AudioDestinationList == null)
                {
                    this.RebuildChannelDestinationList();
                }

                return this._AudioDestinationList;
            }
        }

        /// <summary>
        /// Always leaves a non-null list, even for templates, so the lazy check in
        /// AudioDestinationList succeeds only once.
        /// </summary>
        private void RebuildChannelDestinationList()
        {
            this._AudioDestinationList = new List<ChannelDestination>();

            if (this.ChannelType == ChannelBaseModel.EChannelType.Template)
            {
                // Template objects do not need any list, do an early return to save some CPU 
                return;
            }

            // Non-template channels get exactly one destination: a default-constructed CLocationID
            // labelled with the Connector resource string.
            this._AudioDestinationList.Add(new ChannelDestination(new CLocationID(), Resources.Connector));
        }

        /// <summary>
        /// Goes through the property, so the list is built first if needed. Returns the first
        /// destination whose ID equals the given one, or the default value when none matches.
        /// </summary>
        private ChannelDestination ChannelDestinationByID(CLocationID channelDestinationID)
        {
            return this.AudioDestinationList.Where(s => s.DestinationID.Equals(channelDestinationID)).FirstOrDefault<ChannelDestination>();
        }

        public CLocationID AudioDestinationLocationID
        {
            get
            {
                return ((COutput)this.SelectedChannel).AudioDestinationLocationID;
            }
        }

        /// <summary>
        /// The three meter levels are read from the selected channel and refreshed through the
        /// meter handlers when a meter's Level changes.
        /// </summary>
        public decimal PreGainMeterLevel
        {
            get
            {
                CMeter preGainMeter = ((COutput)this.SelectedChannel).PreGainMeter;
                return preGainMeter.Level;
            }
        }

        public decimal PostGainMeterLevel
        {
            get
            {
                CMeter postGainMeter = ((COutput)this.SelectedChannel).PostGainMeter;
                return postGainMeter.Level;
            }
        }

        public decimal PostProcessMeterLevel
        {
            get
            {
                CMeter postProcessMeter = ((COutput)this.SelectedChannel).PostProcessMeter;
                return postProcessMeter.Level;
            }
        }
        #endregion

        /// <summary>
        /// Moves the three meter subscriptions and, if meters are available and the model is
        /// active, the device-side meter enabling from the old channel to the new one. The base
        /// call runs last, after the handlers are already switched.
        /// </summary>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // The old channel is unhooked only when one exists and it differs from the new one.
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                // remove previous event listeners
                ((COutput)oldChannel).PreGainMeter.PropertyChanged -= this.PreGainMeter_PropertyChanged;
                ((COutput)oldChannel).PostGainMeter.PropertyChanged -= this.PostGainMeter_PropertyChanged;
                ((COutput)oldChannel).PostProcessMeter.PropertyChanged -= this.PostProcessMeter_PropertyChanged;

                // Check if we're supposed to disable meters for the previous channel
                if (this.AreMetersAvailable && this.IsActive)
                {
                    // Turns off metering for the channel that lost selection, so only the selected
                    // channel's meters are requested from the device.
                    this.EnableMeters(false, oldChannel);
                }
            }

            // A null new channel only clears the old subscriptions; no meters are hooked or
            // enabled.
            if (newChannel != null)
            {
                // add new event listeners
                ((COutput)newChannel).PreGainMeter.PropertyChanged += this.PreGainMeter_PropertyChanged;
                ((COutput)newChannel).PostGainMeter.PropertyChanged += this.PostGainMeter_PropertyChanged;
                ((COutput)newChannel).PostProcessMeter.PropertyChanged += this.PostProcessMeter_PropertyChanged;

                // Check if we're supposed to enable meters for the new channel
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(true, newChannel);
                }
            }

            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Sends one command that switches all three meters of a channel on or off together, in the
        /// order pre-gain, post-gain, post-process. A null channel throws ArgumentNullException
        /// before anything is sent.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }

            CMeter[] meterArray = new CMeter[3];
            // create meter list
            meterArray[0] = new CMeter(((COutput)channel).PreGainMeter);
            // Each meter in the command is a new CMeter built from the channel's meter object, not
            // the channel's own instance.
            meterArray[1] = new CMeter(((COutput)channel).PostGainMeter);
            meterArray[2] = new CMeter(((COutput)channel).PostProcessMeter);

            // create meter command
            CMeterCmd cmd = new CMeterCmd
            {
                Enable = enable ? (byte)1 : (byte)0,
                Meter = meterArray
            };

            // Enable is encoded as byte 1 for on and 0 for off.
            this.CommandConsumer.SendCommand(cmd);
        }

        #region Sync Methods

        /// <summary>
        /// Serializes the selected channel's compressor into a wrapper element and keeps its first
        /// child as the source settings. Every other channel, matched by LocationID rather than by
        /// reference, then gets its own command carrying a new compressor with those settings
        /// applied.
        /// </summary>
        public void SyncCompressor()
        {
            XElement sourceXElement = new XElement("Compressor");
            ((IHaveCompressor)this.SelectedChannel).Compressor.ToXml(ref sourceXElement, string.Empty, 0u);
            // First throws InvalidOperationException if ToXml added no child element to the
            // wrapper.
            sourceXElement = sourceXElement.Elements().First<XElement>();

            foreach (IChannel ch in this.Channels)
            {
                if (!ch.LocationID.Equals(this.SelectedChannel.LocationID))
                {
                    // copy the current module's object
                    CCompressor newComp = (CCompressor)Activator.CreateInstance(((IHaveCompressor)ch).Compressor.GetType(), ((IHaveCompressor)ch).Compressor);

                    // apply the selected module's settings to the copied object
                    newComp.FromXml(sourceXElement, string.Empty, true, true);

                    // send the updated compressor object
                    CSetValueObjectCmd cmd = new CSetValueObjectCmd { ObjectData = newComp, LocationID = new CLocationID(newComp.LocationID) };

                    this.CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Follows the same XML copy-and-send steps as SyncCompressor, applied to each channel's
        /// delay object.
        /// </summary>
        public void SyncDelay()
        {
            XElement sourceXElement = new XElement("Delay");
            ((IHaveDelay)this.SelectedChannel).Delay.ToXml(ref sourceXElement, string.Empty, 0u);
            sourceXElement = sourceXElement.Elements().First<XElement>();

            // With N channels this sends N minus 1 commands; the selected channel is skipped
            // because it already holds the source values.
            foreach (IChannel ch in this.Channels)
            {
                if (!ch.LocationID.Equals(this.SelectedChannel.LocationID))
                {
                    // copy the current module's object
                    CDelay newDelayObj = (CDelay)Activator.CreateInstance(((IHaveDelay)ch).Delay.GetType(), ((IHaveDelay)ch).Delay);

                    // apply the selected module's settings to the copied object
                    newDelayObj.FromXml(sourceXElement, string.Empty, true, true);

                    // send the updated delay object
                    CSetValueObjectCmd cmd = new CSetValueObjectCmd { ObjectData = newDelayObj, LocationID = new CLocationID(newDelayObj.LocationID) };

                    // Each command carries its target object's own LocationID, so the new settings
                    // go to that channel's delay and not to the selected one.
                    this.CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Resends the selected channel's polarity through SetValue, differing from the Polarity
        /// setter only in the true last argument.
        /// </summary>
        public void SyncPolarity()
        {
            this.SetValue(COutput.PolarityPropertyID, this.Polarity, true);
        }

        public void SyncMicLineSwitch()
        {
            this.SetValue(COutput.MicLineSwitchPropertyID, this.MicLineSwitch, true);
        }

        /// <summary>
        /// Filters are synced index by index. Each filter of the selected channel is serialized on
        /// its own and applied to the filter at the same index on every other channel. Example:
        /// four channels with five filters send 3 × 5 = 15 commands.
        /// </summary>
        public void SyncFilter()
        {
            // The loop bound comes from the selected channel, so every other channel is indexed up
            // to the same filter count.
            for (int index = 0; index < ((COutput)this.SelectedChannel).Filter.Length; ++index)
            {
                XElement sourceXElement = new XElement("Filter");
                ((IHaveFilters)this.SelectedChannel).Filter[index].ToXml(ref sourceXElement, string.Empty, 0u);
                sourceXElement = sourceXElement.Elements().First<XElement>();

                foreach (IChannel ch in this.Channels)
                {
                    if (!ch.LocationID.Equals(this.SelectedChannel.LocationID))
                    {
                        // copy the current module's object
                        CFilter newFilterObj = (CFilter)Activator.CreateInstance(((IHaveFilters)ch).Filter[index].GetType(), ((IHaveFilters)ch).Filter[index]);

                        // apply the selected module's settings to the copied object
                        newFilterObj.FromXml(sourceXElement, string.Empty, true, true);

                        // send the updated filter object
                        CSetValueObjectCmd cmd = new CSetValueObjectCmd { ObjectData = newFilterObj, LocationID = new CLocationID(newFilterObj.LocationID) };

                        this.CommandConsumer.SendCommand(cmd);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the whole graphic equalizer, bands included as far as its XML carries them, using
        /// the same steps as the other sync methods.
        /// </summary>
        public void SyncGraphicEQ()
        {
            XElement sourceXElement = new XElement("GraphicEqualizer");
            ((IHaveGraphicEqualizer)this.SelectedChannel).GraphicEqualizer.ToXml(ref sourceXElement, string.Empty, 0u);
            sourceXElement = sourceXElement.Elements().First<XElement>();

            foreach (IChannel ch in this.Channels)
            {
                if (!ch.LocationID.Equals(this.SelectedChannel.LocationID))
                {
                    // copy the current module's object
                    CGraphicEqualizer newGraphicEqualizerObj = (CGraphicEqualizer)Activator.CreateInstance(((IHaveGraphicEqualizer)ch).GraphicEqualizer.GetType(), ((IHaveGraphicEqualizer)ch).GraphicEqualizer);

                    // apply the selected module's settings to the copied object
                    newGraphicEqualizerObj.FromXml(sourceXElement, string.Empty, true, true);

                    // send the updated graphic equalizer object
                    CSetValueObjectCmd cmd = new CSetValueObjectCmd { ObjectData = newGraphicEqualizerObj, LocationID = new CLocationID(newGraphicEqualizerObj.LocationID) };

                    this.CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Same steps as SyncCompressor, applied to each channel's limiter: serialize, copy per
        /// target, apply the XML, send one command per other channel.
        /// </summary>
        public void SyncLimiter()
        {
            XElement sourceXElement = new XElement("Limiter");
            ((IHaveLimiter)this.SelectedChannel).Limiter.ToXml(ref sourceXElement, string.Empty, 0u);
            sourceXElement = sourceXElement.Elements().First<XElement>();

            foreach (IChannel ch in this.Channels)
            {
                if (!ch.LocationID.Equals(this.SelectedChannel.LocationID))
                {
                    // copy the current module's object
                    CLimiter newLimiterObj = (CLimiter)Activator.CreateInstance(((IHaveLimiter)ch).Limiter.GetType(), ((IHaveLimiter)ch).Limiter);

                    // apply the selected module's settings to the copied object
                    newLimiterObj.FromXml(sourceXElement, string.Empty, true, true);

                    // send the updated limiter object
                    CSetValueObjectCmd cmd = new CSetValueObjectCmd { ObjectData = newLimiterObj, LocationID = new CLocationID(newLimiterObj.LocationID) };

                    this.CommandConsumer.SendCommand(cmd);
                }
            }
        }
        #endregion
    }
}
