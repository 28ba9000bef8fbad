using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using BusinessModels;
using BusinessModels.Interfaces;
using CommonUI.Helpers;
using WeldeNor;
using ViewModelSupport;

namespace CommonUI.Models
{
    /// <summary>
    /// FilterModel encapsulates the editing of a filter settings.
    /// </summary>
    public class FilterModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Setters write here and send a command; getters read Filter. The UI shows a new value
        /// only after Filter raises PropertyChanged. The cache must exist (set by SetDataModel)
        /// before any setter runs.
        /// </summary>
        private CFilter _FilterCache = null;  // Editing of filter won't modify the filters property of models until the Apply commands is initiated.
        #endregion Fields

        #region Events
        /// <summary>
        /// Raised once per SetDataModel, with the selected channel cast to IChannel, so that
        /// channel must also implement IChannel.
        /// </summary>
        public event DataModelObjectsChangedDelegate DataModelObjectsChangedEvent;
        #endregion Events

        #region Properties
        /// <summary>
        /// Gets the Name of the Group.  This would be the original byte array of the group name.
        /// </summary>
        public string GroupName { get; protected set; } = string.Empty;
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public FilterModel()
        {
            this.CommandConsumer = BusinessManager.Manager;
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Detaches from Filter's PropertyChanged so the filter stops raising events into a
        /// disposed model.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.Filter != null)
            {
                this.Filter.PropertyChanged -= Filter_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        #endregion Methods

        #region Properties
        /// <summary>
        /// Gets the index of the shared filter.
        /// </summary>
        public int FilterIndex { get; private set; }
        protected ICommandConsumer CommandConsumer { get; private set; }
        /// <summary>
        /// Gets the Channels that share the same Filter Index as well as the same subclass in WeldeNor.
        /// This list includes the SelectedChannel.
        /// </summary>
        public List<IHaveFilters> Channels { get; private set; }
        /// <summary>
        /// Gets the channel currently being referenced in the SiteDMS database.
        /// </summary>
        public IHaveFilters SelectedChannel { get; private set; }
        /// <summary>
        /// Gets the channel type; Phyiscal, Adhoc, or Group.
        /// </summary>
        public ChannelBaseModel.EChannelType ChannelType { get; protected set; }
        /// <summary>
        /// Gets the filter of the selected channel at the filter index.
        /// </summary>
        public CFilter Filter { get; private set; }
        #endregion Properties

        #region Properties

        /// <summary>
        /// Setting the type does not just change the type: DefaultFilter resets every parameter to
        /// its default for the new type and sends one command.
        /// </summary>
        public byte FilterType
        {
            get { return this.Filter.FilterType; }
            // The byte is cast straight to EFilterType. A value with no case in DefaultFilter only
            // changes the cached type and sends nothing.
            set { this.DefaultFilter((EFilterType)value); }
        }

        public decimal Frequency
        {
            get { return this.Filter.Frequency; }
            // Only Frequency changes in the cache; the other cached fields keep their last values
            // and go out in the same command.
            set
            {
                this._FilterCache.Frequency = value;
                this.SendFilterCommand();
            }
        }

        public decimal FilterGain
        {
            get { return this.Filter.FilterGain; }
            set
            {
                // Snaps gain to 0.01 steps before it is cached and sent, so gain is never held
                // finer than FilterGainPrecision (2).
                value = PropertyHelpers.RoundInc(value, 0.01M); // control was allowing entering beyond precision
                this._FilterCache.FilterGain = value;
                this.SendFilterCommand();
            }
        }

        public decimal Bandwidth
        {
            get { return this.Filter.Bandwidth; }
            set
            {
                this._FilterCache.Bandwidth = value;
                this.SendFilterCommand();
            }
        }

        /// <summary>
        /// Gets or sets whether or not this filter is being applied in DSP.
        /// This property is NOT cached but rather sends the command to edit the indicated parameter.
        /// </summary>
        public byte Enable
        {
            get { return this.Filter.Enable; }
            // Always goes out through SendFilterCommand, so the command kind follows the cached
            // filter type.
            set
            {
                this._FilterCache.Enable = value;
                this.SendFilterCommand();
            }
        }

        public byte FilterSlope
        {
            get { return this.Filter.FilterSlope; }
            set
            {
                this._FilterCache.FilterSlope = value;
                this.SendFilterCommand();
            }
        }

        public byte FilterSubType
        {
            get { return this.Filter.FilterSubType; }
            set
            {
                this._FilterCache.FilterSubType = value;
                this.SendFilterCommand();
            }
        }

        /// <summary>
        /// Determins whether or not the Filters are different for the currently selected channels filters.
        /// So while the Filter is shared by index across Microphone channels, the actual filter properties
        /// may also be different or the "same".  This routine determines whether or not they are different.
        /// If they are different then the filters associated with selected channels are "indeterminate";
        /// in other words they don't match each other.  Currently only used by microphone.
        /// </summary>
        public bool FilterIndeterminate
        {
            // Precondition: every channel in Channels has a filter at FilterIndex, or indexing
            // throws. SelectedChannel is skipped because Filter is its own filter.
            get
            {
                for (int i = 0; i < this.Channels.Count; i++)
                {   // Detects any difference in the filters.
                    // Uses FilterEquals, so only the parameters that matter for the filter's type
                    // are compared. An empty list, or one holding only SelectedChannel, gives
                    // false.
                    if (!Channels[i].Equals(this.SelectedChannel) && !(this.FilterEquals(Channels[i].Filters[FilterIndex])))
                    {   // If different return true -- it doesn't match.
                        return true;
                    }
                }

                return false;   // They are all the same.
            }
        }

        /// <summary>
        /// Determines whether or not the other channels will be in-sync with the SelectedChannel
        /// by sending commands for the same group.
        /// </summary>
        public bool IsAutoSync { get; set; }
        #endregion Properties

        #region Event Handling Methods
        /// <summary>
        /// Getters read Filter, so its changes are relayed to bindings under the same property
        /// names.
        /// </summary>
        private void Filter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // "CFilter" is treated as the whole filter changing; an empty property name tells WPF
            // bindings to refresh every property.
            if (e.PropertyName == "CFilter")
            {
                this.RaisePropertyChanged(string.Empty);
            }
            else
            {
                this.RaisePropertyChanged(e.PropertyName);
            }

            // Always raised, because any change to Filter can change whether the grouped filters
            // still match.
            this.RaisePropertyChanged("FilterIndeterminate");
        }
        #endregion Event Handling Methods

        #region Public Methods
        /// <summary>
        /// This function allows a consumer of this class to specify the channel and a filter index that needs to be modified.
        /// Implied by selecting the specific channel will also modify the type of filter parameters.
        /// </summary>
        /// <param name="channels">The set of channels that could share the same filter type.</param>
        /// <param name="selectedChannel">The channel that has been selected and is the subject of modification</param>
        /// <param name="filterIndex">The index into the filters assoiated with this channel.</param>
        /// <param name="isAutoSync">Whether or not the channel commands to attached channels will be automatically sent.</param>
        /// <param name="groupName">The group name if this is a group or adhoc group.  Will send command to group if does not exist.</param>
        public void SetDataModel(List<IHaveFilters> channels, IHaveFilters selectedChannel, int filterIndex, bool isAutoSync, ChannelBaseModel.EChannelType groupType, string groupName = "")
        {
            // Must be called before any setter, since it creates the cache they write to.
            this.ChannelType = groupType;
            this.GroupName = groupName;
            // Both arguments are checked for null before anything else is validated.
            this.Channels = channels ?? throw new ArgumentNullException(nameof(channels));
            this.SelectedChannel = selectedChannel ?? throw new ArgumentNullException(nameof(selectedChannel));

            // Only Group requires a name. Adhoc and physical channels may pass an empty name,
            // which is then sent as GroupName in every command.
            if (groupType == ChannelBaseModel.EChannelType.Group && string.IsNullOrEmpty(groupName))
            {
                throw new Exception($"When groupType is Group then name must be a valid group name: {groupType}");
            }

            // The index is checked only against SelectedChannel; the other channels are assumed to
            // have at least as many filters.
            if (filterIndex < 0 || filterIndex > selectedChannel.Filters.Count - 1)
            {
                throw new Exception("filterIndex is out of range: " + filterIndex.ToString(CultureInfo.CurrentCulture));
            }

            this.IsAutoSync = isAutoSync;
            this.FilterIndex = filterIndex;

            // Filter is the live object from the channel. The cache is a copy, so edits don't
            // touch the channel's filter until the device reports back.
            this.Filter = this.SelectedChannel.Filters[this.FilterIndex];
            this._FilterCache = new CFilter(this.Filter);

            // ----- Notifify dependent domain objects of change
            this.DataModelObjectsChangedEvent?.Invoke(this, (IChannel)selectedChannel);

            // Subscribed last, so no change notification arrives before Filter and the cache are
            // both set.
            this.Filter.PropertyChanged += Filter_PropertyChanged;
        }

        /// <summary>
        /// Public interface to send Crossover filter command.
        /// </summary>
        /// <param name="filterType">The desired band (Subwoofer, Woofer, Midrange, Tweeter)</param>
        /// <param name="frequency">The crossover frequency for this channel.</param>
        /// <param name="filterSlope">The one of 24 combinations set for this channel @ 2x the filter order, e.g., 2nd order == 4 db/octave</param>
        /// <param name="filterSubType">Whether or not this is a lowpass or highpass filter.</param>
        /// <param name="enable">Asserts the filter</param>
        public void SetCrossoverFilter(EFilterType filterType, decimal frequency, ENodeSlope filterSlope, EHighOrLowPassType filterSubType, bool enable)
        {
            // Every field the crossover command carries is set before sending, so nothing stale
            // from a previous type goes out.
            this._FilterCache.FilterType = (byte)filterType;
            this._FilterCache.Frequency = frequency;
            this._FilterCache.FilterSlope = (byte)filterSlope;
            this._FilterCache.FilterSubType = (byte)filterSubType;
            this._FilterCache.Enable = enable == true ? (byte)1 : (byte)0;
            this.SendFilterCommand();
        }

        /// <summary>
        /// Public interface to send Horn filter command.
        /// </summary>
        /// <param name="frequency">The horn frequency for this channel.</param>
        /// <param name="enable">Asserts the filter</param>
        public void SetHornFilter(decimal frequency, bool enable)
        {
            // Slope, sub type, gain and bandwidth stay in the cache unchanged; the horn command
            // does not send them.
            this._FilterCache.FilterType = (byte)EFilterType.CDHorn;
            this._FilterCache.Frequency = frequency;
            this._FilterCache.Enable = enable == true ? (byte)1 : (byte)0;
            this.SendFilterCommand();
        }

        /// <summary>
        /// Public interface to send Notch filter command.
        /// </summary>
        /// <param name="frequency">The eq frequency for this channel.</param>
        /// <param name="bandwidth">The bandwidth for this filter on this channel.</param>
        /// <param name="enable">Asserts the filter</param>
        public void SetNotchFilter(decimal frequency, decimal bandwidth, bool enable)
        {
            this._FilterCache.FilterType = (byte)EFilterType.Notch;
            this._FilterCache.Frequency = frequency;
            this._FilterCache.Bandwidth = bandwidth;
            this._FilterCache.Enable = enable == true ? (byte)1 : (byte)0;
            this.SendFilterCommand();
        }

        /// <summary>
        /// Public interface to send Pass filter command.
        /// </summary>
        /// <param name="filterType">The filter type as part of the band(LowPass, HighPass).</param>
        /// <param name="frequency">The eq frequency for this channel.</param>
        /// <param name="enable">Asserts the filter</param>
        public void SetPassFilter(EFilterType filterType, decimal frequency, bool enable)
        {
            this._FilterCache.FilterType = (byte)filterType;
            this._FilterCache.Frequency = frequency;
            this._FilterCache.Enable = enable == true ? (byte)1 : (byte)0;
            this.SendFilterCommand();
        }

        /// <summary>
        /// Public interface to send PEQ filter command.
        /// </summary>
        /// <param name="frequency">The eq frequency for this channel.</param>
        /// <param name="gain">The gain for this filter on this channel.</param>
        /// <param name="bandwidth">The bandwidth for this filter on this channel.</param>
        /// <param name="enable">Asserts the filter</param>
        public void SetPeqFilter(decimal frequency, decimal gain, decimal bandwidth, bool enable)
        {
            this._FilterCache.FilterType = (byte)EFilterType.PEQ;
            this._FilterCache.Frequency = frequency;
            this._FilterCache.FilterGain = gain;
            this._FilterCache.Bandwidth = bandwidth;
            this._FilterCache.Enable = enable == true ? (byte)1 : (byte)0;
            this.SendFilterCommand();
        }

        /// <summary>
        /// Public interface to send Shelving filter command.
        /// </summary>
        /// <param name="filterType">The filter type as part of the band(LowShelf, HighShelf).</param>
        /// <param name="frequency">The eq frequency for this channel.</param>
        /// <param name="gain">The gain for this filter on this channel.</param>
        /// <param name="enable">Asserts the filter</param>
        public void SetShelvingFilter(EFilterType filterType, decimal frequency, decimal gain, bool enable)
        {
            this._FilterCache.FilterType = (byte)filterType;
            this._FilterCache.Frequency = frequency;
            this._FilterCache.FilterGain = gain;
            this._FilterCache.Enable = enable == true ? (byte)1 : (byte)0;
            this.SendFilterCommand();
        }

        public void SetNoneFilter()
        {
            // Only the type changes here; Enable keeps its cached value. DefaultFilter(None)
            // instead also clears Enable.
            this._FilterCache.FilterType = (byte)EFilterType.None;
            this.SendFilterCommand();
        }

        /// <summary>
        /// Sets the enable state of this filter assigned to the channel.
        /// </summary>
        /// <param name="enable">Whether or not this filter is enabled.</param>
        public void SetEnable(bool enable)
        {
            // Only updates the cache and sends nothing; the value goes out with the next command
            // that is sent.
            this._FilterCache.Enable = enable == true ? (byte)1 : (byte)0;
        }

        /// <summary>
        /// Polls the Filter type and sends the appropriate command.
        /// </summary>
        public void SendFilterCommand()
        {
            // The command class is chosen by the cached type. Types with no case fall to default
            // and send nothing.
            switch ((EFilterType)this._FilterCache.FilterType)
            {
                case EFilterType.AllPass:
                case EFilterType.LowPass:   // Passfilter
                case EFilterType.HighPass:
                case EFilterType.Bessel:
                    // Only an Adhoc channel with IsAutoSync sends one command per channel. Group
                    // and physical channels send a single command at the cached location with the
                    // group name.
                    if (this.ChannelType == ChannelBaseModel.EChannelType.Adhoc && this.IsAutoSync == true)
                    {
                        // Channels includes SelectedChannel, so the selected channel gets its
                        // command in this loop as well.
                        foreach (IHaveFilters channel in this.Channels)
                        {
                            CPassFilterCmd cmd = new CPassFilterCmd
                            {
                                LocationID = new CLocationID(this._FilterCache.LocationID),
                                GroupName = this.GroupName,
                                Type = this._FilterCache.FilterType,
                                Frequency = this._FilterCache.Frequency,
                                Enable = this._FilterCache.Enable
                            };
                            // Replaces the location from the initializer so each command targets
                            // this channel's filter at the same FilterIndex.
                            cmd.LocationID = new CLocationID(channel.Filters[this.FilterIndex].LocationID);
                            this.CommandConsumer.SendCommand(cmd);
                        }
                    }
                    else
                    {
                        CPassFilterCmd cmd = new CPassFilterCmd
                        {
                            LocationID = new CLocationID(this._FilterCache.LocationID),
                            GroupName = this.GroupName,
                            Type = this._FilterCache.FilterType,
                            Frequency = this._FilterCache.Frequency,
                            Enable = this._FilterCache.Enable
                        };
                        // One command for the selected filter's location. GroupName may be empty
                        // for non-group channels.
                        this.CommandConsumer.SendCommand(cmd);
                    }

                    break;
                case EFilterType.LowShelving:   // Shelving filter
                case EFilterType.HighShelving:
                    if (this.ChannelType == ChannelBaseModel.EChannelType.Adhoc && this.IsAutoSync == true)
                    {
                        foreach (IHaveFilters channel in this.Channels)
                        {
                            CShelvingFilterCmd cmd = new CShelvingFilterCmd
                            {
                                LocationID = new CLocationID(this._FilterCache.LocationID),
                                GroupName = this.GroupName,
                                Type = this._FilterCache.FilterType,
                                Frequency = this._FilterCache.Frequency,
                                FilterGain = this._FilterCache.FilterGain,
                                Enable = this._FilterCache.Enable
                            };
                            cmd.LocationID = new CLocationID(channel.Filters[this.FilterIndex].LocationID);
                            this.CommandConsumer.SendCommand(cmd);
                        }
                    }
                    else
                    {
                        CShelvingFilterCmd cmd = new CShelvingFilterCmd
                        {
                            LocationID = new CLocationID(this._FilterCache.LocationID),
                            GroupName = this.GroupName,
                            Type = this._FilterCache.FilterType,
                            Frequency = this._FilterCache.Frequency,
                            FilterGain = this._FilterCache.FilterGain,
                            Enable = this._FilterCache.Enable
                        };
                        this.CommandConsumer.SendCommand(cmd);
                    }

                    break;
                case EFilterType.PEQ:
                    if (this.ChannelType == ChannelBaseModel.EChannelType.Adhoc && this.IsAutoSync == true)
                    {
                        foreach (IHaveFilters channel in this.Channels)
                        {
                            // PEQ, notch and horn commands carry no Type field; the command class
                            // itself gives the type.
                            CPeqFilterCmd cmd = new CPeqFilterCmd
                            {
                                LocationID = new CLocationID(this._FilterCache.LocationID),
                                GroupName = this.GroupName,
                                Frequency = this._FilterCache.Frequency,
                                FilterGain = this._FilterCache.FilterGain,
                                Bandwidth = this._FilterCache.Bandwidth,
                                Enable = this._FilterCache.Enable
                            };
                            cmd.LocationID = new CLocationID(channel.Filters[this.FilterIndex].LocationID);
                            this.CommandConsumer.SendCommand(cmd);
                        }
                    }
                    else
                    {
                        CPeqFilterCmd cmd = new CPeqFilterCmd
                        {
                            LocationID = new CLocationID(this._FilterCache.LocationID),
                            GroupName = this.GroupName,
                            Frequency = this._FilterCache.Frequency,
                            FilterGain = this._FilterCache.FilterGain,
                            Bandwidth = this._FilterCache.Bandwidth,
                            Enable = this._FilterCache.Enable
                        };
                        this.CommandConsumer.SendCommand(cmd);
                    }

                    break;
                case EFilterType.Notch:
                    if (this.ChannelType == ChannelBaseModel.EChannelType.Adhoc && this.IsAutoSync == true)
                    {
                        foreach (IHaveFilters channel in this.Channels)
                        {
                            CNotchFilterCmd cmd = new CNotchFilterCmd
                            {
                                LocationID = new CLocationID(this._FilterCache.LocationID),
                                GroupName = this.GroupName,
                                Frequency = this._FilterCache.Frequency,
                                Bandwidth = this._FilterCache.Bandwidth,
                                Enable = this._FilterCache.Enable
                            };
                            cmd.LocationID = new CLocationID(channel.Filters[this.FilterIndex].LocationID);
                            this.CommandConsumer.SendCommand(cmd);
                        }
                    }
                    else
                    {
                        CNotchFilterCmd cmd = new CNotchFilterCmd
                        {
                            LocationID = new CLocationID(this._FilterCache.LocationID),
                            GroupName = this.GroupName,
                            Frequency = this._FilterCache.Frequency,
                            Bandwidth = this._FilterCache.Bandwidth,
                            Enable = this._FilterCache.Enable
                        };
                        this.CommandConsumer.SendCommand(cmd);
                    }

                    break;
                case EFilterType.CDHorn:
                    if (this.ChannelType == ChannelBaseModel.EChannelType.Adhoc && this.IsAutoSync == true)
                    {
                        foreach (IHaveFilters channel in this.Channels)
                        {
                            CHornFilterCmd cmd = new CHornFilterCmd
                            {
                                LocationID = new CLocationID(this._FilterCache.LocationID),
                                GroupName = this.GroupName,
                                Frequency = this._FilterCache.Frequency,
                                Enable = this._FilterCache.Enable
                            };
                            cmd.LocationID = new CLocationID(channel.Filters[this.FilterIndex].LocationID);
                            this.CommandConsumer.SendCommand(cmd);
                        }
                    }
                    else
                    {
                        CHornFilterCmd cmd = new CHornFilterCmd
                        {
                            LocationID = new CLocationID(this._FilterCache.LocationID),
                            GroupName = this.GroupName,
                            Frequency = this._FilterCache.Frequency,
                            Enable = this._FilterCache.Enable
                        };
                        this.CommandConsumer.SendCommand(cmd);
                    }

                    break;
                case EFilterType.Crossover: // Crossover
                case EFilterType.LinkwitzRiley:
                case EFilterType.Butterworth:
                    if (this.ChannelType == ChannelBaseModel.EChannelType.Adhoc && this.IsAutoSync == true)
                    {
                        foreach (IHaveFilters channel in this.Channels)
                        {
                            CCrossoverFilterCmd cmd = new CCrossoverFilterCmd
                            {
                                LocationID = new CLocationID(this._FilterCache.LocationID),
                                GroupName = this.GroupName,
                                Type = this._FilterCache.FilterType,
                                Frequency = this._FilterCache.Frequency,
                                Slope = this._FilterCache.FilterSlope,
                                FilterSubType = this._FilterCache.FilterSubType,
                                Enable = this._FilterCache.Enable
                            };
                            cmd.LocationID = new CLocationID(channel.Filters[this.FilterIndex].LocationID);
                            this.CommandConsumer.SendCommand(cmd);
                        }
                    }
                    else
                    {
                        CCrossoverFilterCmd cmd = new CCrossoverFilterCmd
                        {
                            LocationID = new CLocationID(this._FilterCache.LocationID),
                            GroupName = this.GroupName,
                            Type = this._FilterCache.FilterType,
                            Frequency = this._FilterCache.Frequency,
                            Slope = this._FilterCache.FilterSlope,
                            FilterSubType = this._FilterCache.FilterSubType,
                            Enable = this._FilterCache.Enable
                        };
                        this.CommandConsumer.SendCommand(cmd);
                    }

                    break;
                // Clearing sends only the location and group name; the cached parameters are not
                // sent.
                case EFilterType.None:
                    if (this.ChannelType == ChannelBaseModel.EChannelType.Adhoc && this.IsAutoSync == true)
                    {
                        foreach (IHaveFilters channel in this.Channels)
                        {
                            CClearFilterCmd cmd = new CClearFilterCmd
                            {
                                LocationID = new CLocationID(this._FilterCache.LocationID),
                                GroupName = this.GroupName
                            };
                            cmd.LocationID = new CLocationID(channel.Filters[this.FilterIndex].LocationID);
                            this.CommandConsumer.SendCommand(cmd);
                        }
                    }
                    else
                    {
                        CClearFilterCmd cmd = new CClearFilterCmd
                        {
                            LocationID = new CLocationID(this._FilterCache.LocationID),
                            GroupName = this.GroupName
                        };
                        this.CommandConsumer.SendCommand(cmd);
                    }
                    break;
                default:
                    // Unknown types leave without sending.
                    return;
            }
        }

        /// <summary>
        /// A helper function to assign default parameters based on the FilterType.
        /// </summary>
        /// <param name="filterType">The type of filter that will be created by default.</param>
        public void DefaultFilter(EFilterType filterType)
        {
            // Set first, so the type is already cached for the None branch and for any type with
            // no case.
            this._FilterCache.FilterType = (byte)filterType;
            switch (filterType)
            {
                case EFilterType.AllPass:
                case EFilterType.LowPass:
                case EFilterType.HighPass:
                case EFilterType.Bessel:
                    // All parameters go to their defaults, e.g. a LowPass becomes 1000 Hz and
                    // enabled. Every branch sends exactly one command, or one per channel under
                    // Adhoc auto-sync.
                    this.SetPassFilter(filterType, FrequencyDefault, true);
                    break;
                case EFilterType.LowShelving:
                case EFilterType.HighShelving:
                    this.SetShelvingFilter(filterType, FrequencyDefault, FilterGainDefault, true);
                    break;
                case EFilterType.PEQ:
                    this.SetPeqFilter(FrequencyDefault, FilterGainDefault, BandwidthDefault, true);
                    break;
                case EFilterType.Notch:
                    this.SetNotchFilter(FrequencyDefault, BandwidthDefault, true);
                    break;
                case EFilterType.CDHorn:
                    this.SetHornFilter(FrequencyDefault, true);
                    break;
                case EFilterType.Crossover:
                case EFilterType.LinkwitzRiley:
                case EFilterType.Butterworth:
                    // Crossover types default to 1000 Hz, ENodeSlope.db48 and high pass, and come
                    // out enabled.
                    this.SetCrossoverFilter(filterType, FrequencyDefault, ENodeSlope.db48, EHighOrLowPassType.HighPass, true);
                    break;
                case EFilterType.None:
                    // None is the only default that disables the filter, and it sends a clear
                    // rather than a parameter command.
                    this._FilterCache.Enable = 0;
                    this.SendFilterCommand();
                    break;
            }
        }

        /// <summary>
        /// Used to determine is filters are the same.  NOTE, this filter really only consideres the filter parameters
        /// that are displied in the view; not the entire filter model.: Type, Frequency, Slope, Gain, bandwidth
        /// </summary>
        /// <param name="filter">The filter whose parameters are in question for this sharing instance of filters.</param>
        /// <returns>Returns true if this filter and the compared filter are the same.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "<Pending>")]
        public bool FilterEquals(CFilter filter)
        {
            // A null argument throws here instead of failing later on member access.
            if (filter == null)
            {
                throw new NullReferenceException();
            }

            // Different types never match, whatever their parameters.
            if (this.Filter.FilterType == filter.FilterType)
            {
                switch ((EFilterType)this.Filter.FilterType)
                {
                    case EFilterType.AllPass:
                    case EFilterType.LowPass:
                    case EFilterType.HighPass:
                    case EFilterType.Bessel:
                    case EFilterType.CDHorn:
                        // Pass and horn filters match on frequency and enable only; gain,
                        // bandwidth and slope are ignored.
                        if (this.Filter.Frequency == filter.Frequency && this.Filter.Enable == filter.Enable)
                        {
                            return true;
                        }

                        break;
                    case EFilterType.Crossover:
                    case EFilterType.LinkwitzRiley:
                    case EFilterType.Butterworth:
                        if (this.Filter.Frequency == filter.Frequency && this.Filter.FilterSlope == filter.FilterSlope && this.Filter.FilterSubType == filter.FilterSubType && this.Filter.Enable == filter.Enable)
                        {
                            return true;
                        }

                        break;
                    case EFilterType.LowShelving:   // Shelving filter
                    case EFilterType.HighShelving:
                        if (this.Filter.Frequency == filter.Frequency && this.Filter.FilterGain == filter.FilterGain && this.Filter.Enable == filter.Enable)
                        {
                            return true;
                        }

                        break;
                    case EFilterType.PEQ:
                    case EFilterType.Notch:
                        // PEQ and notch also compare gain, so two notches that differ only in a
                        // gain they don't send still count as different.
                        if (this.Filter.Frequency == filter.Frequency && this.Filter.FilterGain == filter.FilterGain && this.Filter.Bandwidth == filter.Bandwidth && this.Filter.Enable == filter.Enable)
                        {
                            return true;
                        }

                        break;
                    case EFilterType.None:
                        // Two None filters always match, even if their Enable values differ.
                        return true;
                    default:
                        break;
                }
            }

            // Reached on a type mismatch, on any differing parameter, or on a type with no case.
            return false;
        }
        #endregion Public Methods

        #region Public Property Properties
        /// <summary>
        /// Gets the controlled max value associated with this filter model data.
        /// </summary>
        public static decimal FrequencyMax => (decimal)20000.000;

        /// <summary>
        /// Gets the controlled min value associated with this filter model data.
        /// </summary>
        public static decimal FrequencyMin => (decimal)20;

        /// <summary>
        /// Gets the controlled default value associated with this filter model data.
        /// </summary>
        public static decimal FrequencyDefault => (decimal)1000.000;

        /// <summary>
        /// Gets the controlled incremental value associated with this filter model data.
        /// </summary>
        public static decimal FrequencyIncrement => (decimal)0.010;

        /// <summary>
        /// Gets the controlled numeric precision value associated with this filter model data.
        /// </summary>
        public static byte FrequencyPrecision => 2;

        /// <summary>
        /// Gets the controlled max value associated with this filter model data.
        /// </summary>
        public static decimal FilterGainMax => (decimal)15.000;

        /// <summary>
        /// Gets the controlled min value associated with this filter model data.
        /// </summary>
        public static decimal FilterGainMin => (decimal)-15.000;

        /// <summary>
        /// Gets the controlled default value associated with this filter model data.
        /// </summary>
        public static decimal FilterGainDefault => (decimal)0.000;

        /// <summary>
        /// Gets the controlled incremental value associated with this filter model data.
        /// </summary>
        public static decimal FilterGainIncrement => (decimal)0.010;

        /// <summary>
        /// Gets the controlled numeric precision value associated with this filter model data.
        /// </summary>
        public static byte FilterGainPrecision => 2;

        /// <summary>
        /// Gets the controlled max value associated with this filter model data.
        /// </summary>
        public static decimal BandwidthMax => (decimal)5.000;

        /// <summary>
        /// Gets the controlled min value associated with this filter model data.
        /// </summary>
        public static decimal BandwidthMin => (decimal)0.050;

        /// <summary>
        /// Gets the controlled default value associated with this filter model data.
        /// </summary>
        public static decimal BandwidthDefault => (decimal)0.330;

        /// <summary>
        /// Gets the controlled incremental value associated with this filter model data.
        /// </summary>
        public static decimal BandwidthIncrement => (decimal)0.001;

        /// <summary>
        /// Gets the controlled numeric precision value associated with this filter model data.
        /// </summary>
        public static byte BandwidthPrecision => 3;

        /// <summary>
        /// Gets the controlled constant value associated with this filter model data.
        /// </summary>
        public static byte FilterTypeDefault => (byte)EFilterType.None;
        #endregion Public Property Properties
    }
}
