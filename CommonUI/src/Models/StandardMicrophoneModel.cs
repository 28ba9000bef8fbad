/*
 * Backs the standard microphone dialog. It exposes the selected channel's settings as bindable
 * properties and reports, for each group of settings, whether the channels in Channels disagree.
 * When channels enter or leave Channels, the model attaches or detaches handlers on each channel
 * and on its AGC, gate, delay, filters and signal generator; those handlers turn component
 * property names into the model property names the view listens for. Meter handlers follow only
 * the selected channel and are swapped in SelectedChannelChanged, which also sends meter enable
 * commands through EnableMeters. The Sync methods copy one setting group from the selected channel
 * to the other channels, either through SetValue with a true flag or by serializing to XML and
 * sending a CSetValueObjectCmd for each target.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using WeldeNor;
using CommonUI.Properties;

namespace CommonUI.Models
{
    /// <summary>
    /// Class to support the standard microphone dialog
    /// </summary>
	public class StandardMicrophoneModel : ChannelModel
    {
        #region Constructors

        public StandardMicrophoneModel() : base()
        {
            // Subscribing here, after base() has run, means that channels added from now on pass
            // through Channels_CollectionChanged and get their component handlers.
            Channels.CollectionChanged += new NotifyCollectionChangedEventHandler(Channels_CollectionChanged);
        }
        #endregion

        #region Public Overrides

        /// <summary>
        /// Dispose of allocated resources
        /// </summary>
        /// <param name="disposing">True if the model is being disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Undoes the Add branch of Channels_CollectionChanged for every channel still in the
            // collection. Passing a fresh delegate to -= removes the earlier one because delegates
            // compare equal when they share target and method.
            Channels.CollectionChanged -= new NotifyCollectionChangedEventHandler(Channels_CollectionChanged);

            // The foreach casts every element to CStandardMicrophone, so a channel of any other
            // type throws InvalidCastException here.
            foreach (CStandardMicrophone channel in Channels)
            {
                channel.PropertyChanged -= new PropertyChangedEventHandler(Channel_PropertyChanged);
                channel.AGC.PropertyChanged -= new PropertyChangedEventHandler(AGC_PropertyChanged);
                channel.Gate.PropertyChanged -= new PropertyChangedEventHandler(Gate_PropertyChanged);
                channel.MicDelay.PropertyChanged -= new PropertyChangedEventHandler(MicDelay_PropertyChanged);
                // Only the filter objects currently in the channel's Filter array are detached, in
                // the same way they were attached.
                foreach (CFilter filter in channel.Filter)
                {
                    filter.PropertyChanged -= new PropertyChangedEventHandler(Filter_PropertyChanged);
                }
                channel.SignalGenerator.PropertyChanged -= new PropertyChangedEventHandler(SignalGenerator_PropertyChanged);
            }
            // Base disposal runs last, after this model has released the channel and component
            // events it subscribed to.
            base.Dispose(disposing);
        }
        #endregion
        #region Private CollectionChanged Handler

        /// <summary>
        /// Handler for objects added or removed to/from the collection
        /// </summary>
        /// <param name="sender">Object causing the event to be raised</param>
        /// <param name="e">Event arguments</param>
        private void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems is set for Add and Replace, and OldItems for Remove and Replace. A Reset
            // carries neither list, so it changes no handlers here. On Replace both branches run,
            // wiring the incoming channel and unwiring the outgoing one.
            if (e.NewItems != null)
            {
                foreach (CStandardMicrophone channel in e.NewItems)
                {
                    // Each added channel gets six kinds of subscription: the channel itself, AGC,
                    // Gate, MicDelay, every filter and SignalGenerator. A change in any of them
                    // can then refresh the dialog's combined status properties.
                    channel.PropertyChanged += new PropertyChangedEventHandler(Channel_PropertyChanged);
                    channel.AGC.PropertyChanged += new PropertyChangedEventHandler(AGC_PropertyChanged);
                    channel.Gate.PropertyChanged += new PropertyChangedEventHandler(Gate_PropertyChanged);
                    channel.MicDelay.PropertyChanged += new PropertyChangedEventHandler(MicDelay_PropertyChanged);
                    // Filters are subscribed one by one, so a channel with an empty Filter array
                    // gets no filter handler.
                    foreach (CFilter filter in channel.Filter)
                    {
                        filter.PropertyChanged += new PropertyChangedEventHandler(Filter_PropertyChanged);
                    }
                    channel.SignalGenerator.PropertyChanged += new PropertyChangedEventHandler(SignalGenerator_PropertyChanged);
                }
            }
            if (e.OldItems != null)
            {
                // Removal mirrors the Add branch for the same channel, so none of these six
                // subscriptions outlives the channel's membership in Channels.
                foreach (CStandardMicrophone channel in e.OldItems)
                {
                    channel.PropertyChanged -= new PropertyChangedEventHandler(Channel_PropertyChanged);
                    channel.AGC.PropertyChanged -= new PropertyChangedEventHandler(AGC_PropertyChanged);
                    channel.Gate.PropertyChanged -= new PropertyChangedEventHandler(Gate_PropertyChanged);
                    channel.MicDelay.PropertyChanged -= new PropertyChangedEventHandler(MicDelay_PropertyChanged);
                    foreach (CFilter filter in channel.Filter)
                    {
                        filter.PropertyChanged -= new PropertyChangedEventHandler(Filter_PropertyChanged);
                    }
                    channel.SignalGenerator.PropertyChanged -= new PropertyChangedEventHandler(SignalGenerator_PropertyChanged);
                }
            }
        }
        #endregion

        #region Property changed handler

        /// <summary>
        /// Microphone delay property changed handler
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Event arguments</param>
        private void MicDelay_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Enable and DelayTime are the two fields that MicDelayStatus and
            // MicDelayIndeterminate read, so only those names trigger a refresh. The names are
            // literal strings and must match the names the component raises exactly, or the view
            // silently stops updating.
            switch (e.PropertyName)
            {
                case "Enable":
                case "DelayTime":
                    RaisePropertyChanged("MicDelayStatus");
                    RaisePropertyChanged("MicDelayIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Gate property changed handler
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Event arguments</param>
        private void Gate_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // All eight gate fields compared by GateIndeterminate are listed here. Only the
            // indeterminate flag is raised, because GatePresence returns a constant and has
            // nothing to refresh.
            switch (e.PropertyName)
            {
                case "GateMode":
                case "GateRatio":
                case "GateHold":
                case "AmbientLevel":
                case "DecayRate":
                case "OffAttenuation":
                case "AdaptiveAmbientEnable":
                case "ChairmanOverrideEnable":
                    RaisePropertyChanged("GateIndeterminate");
                    break;
            }
        }
        /// <summary>
        /// Filter property changed handler
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Event arguments</param>
        private void Filter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A change to any listed filter field may alter FilterStatus, which reads type and
            // enable, and FiltersIndeterminate, which compares whole filters through FilterEquals,
            // so both are raised.
            switch (e.PropertyName)
            {
                case "FilterGain":
                case "FilterType":
                case "Frequency":
                case "Bandwidth":
                case "FilterSlope":
                case "FilterSubType":
                case "Enable":
                    RaisePropertyChanged("FilterStatus");
                    RaisePropertyChanged("FiltersIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Property changed handler to notify the UI of updates to AGC properties that
        /// can affect the AGC button status
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Event arguments</param>
        private void AGC_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Attack, Gain, Target and Threshold feed AgcIndeterminate, and Enable feeds
            // AgcStatus. Both names are raised for any of the five properties, so the handler does
            // not need to tell them apart.
            switch (e.PropertyName)
            {
                case "Attack":
                case "Enable":
                case "Gain":
                case "Target":
                case "Threshold":
                    RaisePropertyChanged("AgcStatus");
                    RaisePropertyChanged("AgcIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Property changed handler to notify the UI when Channel related properties change
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Event arguments</param>
        private void Channel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Each channel-level name maps to the model property of the same name plus its
            // Indeterminate partner. The view therefore refreshes both the value shown for the
            // selected channel and the mixed-value flag.
            switch (e.PropertyName)
            {
                case "PhantomPowerEnable":
                    RaisePropertyChanged("PhantomPowerEnable");
                    RaisePropertyChanged("PhantomPowerEnableIndeterminate");
                    break;
                case "CoarseGain":
                    RaisePropertyChanged("CoarseGain");
                    RaisePropertyChanged("CoarseGainIndeterminate");
                    break;
                case "LineInput":
                    RaisePropertyChanged("LineInput");
                    RaisePropertyChanged("LineInputIndeterminate");
                    break;

                // AgcAlcMode is also one of the fields AgcIndeterminate compares, so that flag is
                // raised along with the mode's own pair.
                case "AgcAlcMode":
                    RaisePropertyChanged("AgcAlcMode");
                    RaisePropertyChanged("AgcAlcModeIndeterminate");
                    RaisePropertyChanged("AgcIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Property changed handler to notify the UI of updates to SignalGenerator properties that
        /// can affect the signal generator button status
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Event arguments</param>
        private void SignalGenerator_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Amplitude is matched through nameof, so renaming that property keeps this case in
            // step; the other three cases are literal strings that must be kept in step by hand.
            switch (e.PropertyName)
            {
                case "Enable":
                case "Frequency":
                case "SignalGeneratorType":
                // Any of these four signal generator changes raises SigGenEnabled and its
                // indeterminate flag.
                case (nameof(CSignalGenerator.Amplitude)):
                    RaisePropertyChanged("SigGenEnabled");
                    RaisePropertyChanged("SigGenEnabledIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Property changed handler to notify the view when the PostGateMeter level changes
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Event arguments</param>
        private void PostGateMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Meter handlers are attached only to the selected channel's meters (see
            // SelectedChannelChanged), so this level is re-read only for that channel.
            if (e.PropertyName == "Level")
                RaisePropertyChanged("PostGateMeterLevel");
        }

        /// <summary>
        /// Property changed handler to notify the view when the PostProcessMeter level changes
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Event arguments</param>
        private void PostProcessMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a Level change matters; other meter property changes are ignored.
            if (e.PropertyName == "Level")
                RaisePropertyChanged("PostProcessMeterLevel");
        }

        /// <summary>
        /// Property changed handler to notify the view when the PostGainMeter level changes
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Event arguments</param>
        private void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same rule as the other meter handlers: only Level is forwarded, under the model's
            // own property name.
            if (e.PropertyName == "Level")
                RaisePropertyChanged("PostGainMeterLevel");
        }

        /// <summary>
        /// Property changed handler to notify the view when the PreGainMeter level changes
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Event arguments</param>
        private void PreGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The view reads the new value back through PreGainMeterLevel on the selected channel.
            if (e.PropertyName == "Level")
                RaisePropertyChanged("PreGainMeterLevel");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the list of Channel sources
        /// </summary>
        public List<ChannelSource> AudioSourceList
        {
            get
            {
                // The list is built once, on first read. Later reads return the same instance even
                // if ChannelType changes afterwards.
                if (_AudioSourceList == null)
                {
                    RebuildChannelSourceList();
                }
                return _AudioSourceList;
            }
        }

        /// <summary>
        /// Final holding place for the audio source list
        /// </summary>
        private List<ChannelSource> _AudioSourceList;

        /// <summary>
        /// Build the Channel source list from all available sources
        /// </summary>
        private void RebuildChannelSourceList()
        {
            // A new list is assigned before the template check, so a template channel ends up with
            // an empty list rather than null and the getter does not rebuild it on later reads.
            _AudioSourceList = new List<ChannelSource>();

            // A template channel gets an empty list
            if (ChannelType == ChannelBaseModel.EChannelType.Template)
            {
                return;
            }

            // A non-template channel gets a single entry: a source with a default CLocationID,
            // labelled with the Connector resource string.
            _AudioSourceList.Add(new ChannelSource(new CLocationID(), Properties.Resources.Connector));
        }

        /// <summary>
        /// Find a ChannelSource object by id
        /// </summary>
        /// <param name="channelSourceID"></param>
        /// <returns></returns>
        private ChannelSource ChannelSourceByID(uint channelSourceID)
        {
            // Reads AudioSourceList, building it if needed, and returns the first source whose
            // SourceID equals the given id. If nothing matches it returns the default value, which
            // is always the case for a template channel with its empty list.
            return AudioSourceList.Where(s => s.SourceID.Equals(channelSourceID)).FirstOrDefault();
        }

        /// <summary>
        /// Property AudioSourceLocationID
        /// </summary>
        public CLocationID AudioSourceLocationID
        {
            get
            {
                // Reads only the selected channel; the other channels in Channels are not
                // consulted, and a selection that is not a CStandardMicrophone makes the cast
                // yield null.
                return (SelectedChannel as CStandardMicrophone).AudioSourceLocationID;
            }
        }

        /// <summary>
        /// Get/set LineInput.
        /// </summary>
        public bool LineInput
        {
            get
            {
                // The getter shows the selected channel's value, and the setter passes the
                // channel-level property id and value to the base SetValue.
                return (SelectedChannel as CStandardMicrophone).LineInput;
            }
            set
            {
                SetValue(CStandardMicrophone.LineInputPropertyID, value);
            }
        }

        /// <summary>
        /// Get the LineInput indeterminate status
        /// </summary>
        public bool LineInputIndeterminate
        {
            get
            {
                // The first channel's value becomes the baseline, and the property turns true as
                // soon as any channel differs. Example: LineInput values true, true, false give
                // true at the third channel. An empty or single-channel collection gives false.
                bool isFirst = true;
                bool compareValue = false;

                foreach (CStandardMicrophone channel in Channels)
                {
                    if (isFirst)
                    {
                        compareValue = channel.LineInput;
                        isFirst = false;
                    }

                    if (channel.LineInput != compareValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Get/set PhantomPowerEnable.
        /// </summary>
        public bool PhantomPowerEnable
        {
            get
            {
                // Shows only the selected channel's phantom power; whether the channels agree is
                // reported by PhantomPowerEnableIndeterminate.
                return (SelectedChannel as CStandardMicrophone).PhantomPowerEnable;
            }
            set
            {
                SetValue(CStandardMicrophone.PhantomPowerEnablePropertyID, value);
            }
        }

        /// <summary>
        /// Get the PhantomPowerEnable indeterminate status
        /// </summary>
        public bool PhantomPowerEnableIndeterminate
        {
            get
            {
                bool isFirst = true;
                bool compareValue = false;

                // Uses the same first-value-as-baseline scheme as LineInputIndeterminate. The
                // first channel compares equal to itself, so only a later channel can return true.
                foreach (CStandardMicrophone channel in Channels)
                {
                    if (isFirst)
                    {
                        compareValue = channel.PhantomPowerEnable;
                        isFirst = false;
                    }

                    if (channel.PhantomPowerEnable != compareValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Get/set CoarseGain.
        /// </summary>
        public byte CoarseGain
        {
            get
            {
                // A byte value taken from the selected channel; the setter goes through SetValue
                // with CoarseGainPropertyID.
                return (SelectedChannel as CStandardMicrophone).CoarseGain;
            }
            set
            {
                SetValue(CStandardMicrophone.CoarseGainPropertyID, value);
            }
        }

        /// <summary>
        /// Get the CoarseGain indeterminate status
        /// </summary>
        public bool CoarseGainIndeterminate
        {
            get
            {
                bool isFirst = true;
                // The byte gains are widened to float for the comparison. Every byte value fits
                // exactly in a float, so equal gains still compare equal.
                float compareValue = 0;

                foreach (CStandardMicrophone channel in Channels)
                {
                    if (isFirst)
                    {
                        compareValue = channel.CoarseGain;
                        isFirst = false;
                    }

                    if (channel.CoarseGain != compareValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Get the Filter button status
        /// </summary>
        public byte FilterStatus
        {
            get
            {
                // Returns 1 when any filter on the selected channel has both a nonzero FilterType
                // and Enable equal to 1, and 0 otherwise. Example: types [0, 4] with enables [1,
                // 1] give 1 from the second filter. An enabled filter of type 0 never counts.
                foreach (CFilter filter in (SelectedChannel as CStandardMicrophone).Filter)
                {
                    if ((filter.FilterType != 0) && (filter.Enable == 1))
                        return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Get filters indeterminate status
        /// </summary>
        public bool FiltersIndeterminate
        {
            get
            {
                // The filter count comes from the selected channel, and each filter index is
                // compared between channel 0 and every later channel through FilterEquals.
                // Example: 3 channels with 5 filters each need up to 10 comparisons and stop at
                // the first mismatch. With fewer than two channels the inner loop never runs and
                // the result is false.
                for (int i = 0; i < (SelectedChannel as CStandardMicrophone).Filter.Length; i++)
                {
                    for (int channelIndex = 1; channelIndex < Channels.Count; channelIndex++)
                    {
                        // Every channel must have at least as many filters as the selected one; a
                        // shorter Filter array throws IndexOutOfRangeException at this index.
                        if (!(Channels[channelIndex] as CStandardMicrophone).Filter[i].FilterEquals(
                                (Channels[0] as CStandardMicrophone).Filter[i]))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// Get the AGC button status
        /// </summary>
        public byte AgcStatus
        {
            get
            {
                // The AGC Enable byte of the selected channel is returned unchanged as the button
                // status.
                return (SelectedChannel as CStandardMicrophone).AGC.Enable;
            }
        }

        /// <summary>
        /// Get the AGC indeterminate status
        /// </summary>
        public bool AgcIndeterminate
        {
            get
            {
                // Five values are compared for each channel: the channel's AgcAlcMode and the
                // AGC's Gain, Target, Attack and Threshold. AGC Enable is not part of this
                // comparison.
                bool isFirst = true;
                byte compareAmalgamAGC = 0;
                decimal compareAmalgamAGCGain = 0;
                decimal compareAmalgamAGCTarget = 0;
                ushort compareAmalgamAGCAttack = 0;
                decimal compareAmalgamAGCThreshold = 0;

                foreach (CStandardMicrophone channel in Channels)
                {
                    if (isFirst)
                    {
                        compareAmalgamAGC = channel.AgcAlcMode;
                        compareAmalgamAGCGain = channel.AGC.Gain;
                        compareAmalgamAGCTarget = channel.AGC.Target;
                        compareAmalgamAGCAttack = channel.AGC.Attack;
                        compareAmalgamAGCThreshold = channel.AGC.Threshold;
                        isFirst = false;
                    }

                    // Any single difference among the five values is enough to make the flag true.
                    if (channel.AgcAlcMode != compareAmalgamAGC ||
                        channel.AGC.Gain != compareAmalgamAGCGain ||
                        channel.AGC.Target != compareAmalgamAGCTarget ||
                        channel.AGC.Attack != compareAmalgamAGCAttack ||
                        channel.AGC.Threshold != compareAmalgamAGCThreshold)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Get/set the AGC/ALC mode
        /// </summary>
        public byte AgcAlcMode
        {
            get
            {
                // Mode of the selected channel only; the setter sends it as a channel-level value
                // through SetValue.
                return (SelectedChannel as CStandardMicrophone).AgcAlcMode;
            }
            set
            {
                SetValue(CStandardMicrophone.AgcAlcModePropertyID, value);
            }
        }

        /// <summary>
        /// Get the AGC/ALC mode indeterminate status
        /// </summary>
        public bool AgcAlcModeIndeterminate
        {
            get
            {
                bool isFirst = true;
                byte compareAgcAlcMode = 0;

                // Compares only the mode byte across channels, with the same baseline scheme as
                // the other flags.
                foreach (CStandardMicrophone channel in Channels)
                {
                    if (isFirst)
                    {
                        compareAgcAlcMode = channel.AgcAlcMode;
                        isFirst = false;
                    }

                    if (channel.AgcAlcMode != compareAgcAlcMode)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Get the MicDelay button status
        /// </summary>
        public byte MicDelayStatus
        {
            get
            {
                // The button status is the selected channel's MicDelay Enable byte.
                return (SelectedChannel as CStandardMicrophone).MicDelay.Enable;
            }
        }

        /// <summary>
        /// Get the MicDelay indeterminate status
        /// </summary>
        public bool MicDelayIndeterminate
        {
            get
            {
                // Enable and DelayTime are compared together. Channels that agree on Enable but
                // differ in DelayTime still count as indeterminate.
                bool isFirst = true;
                byte compareMicDelayStatus = 0;
                decimal compareDelayTime = 0;

                foreach (CStandardMicrophone channel in Channels)
                {
                    if (isFirst)
                    {
                        compareMicDelayStatus = channel.MicDelay.Enable;
                        compareDelayTime = channel.MicDelay.DelayTime;
                        isFirst = false;
                    }

                    if (channel.MicDelay.Enable != compareMicDelayStatus ||
                        channel.MicDelay.DelayTime != compareDelayTime)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Get the Gate button status
        /// </summary>
        public byte GatePresence
        {
            get
            {
                // Always 0, whatever the gates hold; gate settings show up only through
                // GateIndeterminate.
                return 0;
            }
        }

        /// <summary>
        /// Get the Gate indeterminate status
        /// </summary>
        public bool GateIndeterminate
        {
            get
            {
                // Eight gate settings are compared; compareGatePresence holds the first channel's
                // GateMode value.
                bool isFirst = true;
                byte compareGatePresence = 0;
                decimal compareGateHold = 0;
                byte compareGateRatio = 0;
                decimal compareAmbientLevel = 0;
                byte compareDecayRate = 0;
                decimal compareOffAttenuation = 0;
                bool compareAdaptiveAmbientEnable = false;
                bool compareChairmanOverrideEnable = false;

                foreach (IChannel channel in Channels)
                {
                    // This is an explicit cast, so a channel that does not implement IHaveGate
                    // throws InvalidCastException instead of being skipped.
                    IHaveGate gateChannel = (IHaveGate)channel;
                    if (isFirst)
                    {
                        compareGatePresence = gateChannel.Gate.GateMode;
                        compareGateHold = gateChannel.Gate.GateHold;
                        compareGateRatio = gateChannel.Gate.GateRatio;
                        compareAmbientLevel = gateChannel.Gate.AmbientLevel;
                        compareDecayRate = gateChannel.Gate.DecayRate;
                        compareOffAttenuation = gateChannel.Gate.OffAttenuation;
                        compareAdaptiveAmbientEnable = gateChannel.Gate.AdaptiveAmbientEnable;
                        compareChairmanOverrideEnable = gateChannel.Gate.ChairmanOverrideEnable;

                        isFirst = false;
                    }

                    if (gateChannel.Gate.GateMode != compareGatePresence ||
                        gateChannel.Gate.GateHold != compareGateHold ||
                        gateChannel.Gate.GateRatio != compareGateRatio ||
                        gateChannel.Gate.AmbientLevel != compareAmbientLevel ||
                        gateChannel.Gate.DecayRate != compareDecayRate ||
                        gateChannel.Gate.OffAttenuation != compareOffAttenuation ||
                        gateChannel.Gate.AdaptiveAmbientEnable != compareAdaptiveAmbientEnable ||
                        gateChannel.Gate.ChairmanOverrideEnable != compareChairmanOverrideEnable)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Return the Signal Generator value.  
        /// </summary>
        public byte SigGenEnabled
        {
            get
            {
                // Reads the selected channel's signal generator Enable byte.
                return (SelectedChannel as CStandardMicrophone).SignalGenerator.Enable;
            }
            set
            {
                // Enable is the signal generator's own property, so the write is addressed to it.
                SetObjectValue((SelectedChannel as CStandardMicrophone).SignalGenerator.LocationID, CSignalGenerator.EnablePropertyID, value);
            }
        }


        /// <summary>
        /// Returns whether signal generator is indeterminate.
        /// </summary>
        public bool SigGenEnabledIndeterminate
        {
            get
            {
                // Only the Enable byte is compared. Channels whose frequency, type or amplitude
                // differ still give false here if they agree on Enable.
                bool isFirst = true;
                byte compareSigGenEnabled = 0;

                foreach (IChannel channel in Channels)
                {
                    // Explicit cast, as in GateIndeterminate: a channel without
                    // IHaveSignalGenerator throws InvalidCastException.
                    IHaveSignalGenerator signalChannel = (IHaveSignalGenerator)channel;
                    if (isFirst)
                    {
                        compareSigGenEnabled = signalChannel.SignalGenerator.Enable;
                        isFirst = false;
                    }

                    if (signalChannel.SignalGenerator.Enable != compareSigGenEnabled)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Get the PreGainMeter level.
        /// </summary>
        public decimal PreGainMeterLevel
        {
            // The selected channel must be a CStandardMicrophone. Otherwise `as` yields null and
            // reading PreGainMeter throws NullReferenceException.
            get { return (SelectedChannel as CStandardMicrophone).PreGainMeter.Level; }
        }

        /// <summary>
        /// Get the PostGainMeter level.
        /// </summary>
        public decimal PostGainMeterLevel
        {
            // Reads the selected channel's meter only; the value changes as
            // PostGainMeter_PropertyChanged forwards Level updates.
            get { return (SelectedChannel as CStandardMicrophone).PostGainMeter.Level; }
        }

        /// <summary>
        /// Get the PostProcessMeter level.
        /// </summary>
        public decimal PostProcessMeterLevel
        {
            // Same selected-channel rule as the other meter levels.
            get { return (SelectedChannel as CStandardMicrophone).PostProcessMeter.Level; }
        }

        /// <summary>
        /// Get the PostGateMeter level.
        /// </summary>
        public decimal PostGateMeterLevel
        {
            // Refreshed through PostGateMeter_PropertyChanged while this channel is selected.
            get { return (SelectedChannel as CStandardMicrophone).PostGateMeter.Level; }
        }
        #endregion

        #region Specific Gate Functions

        /// <summary>
        /// Get/set GateMode.
        /// </summary>
        public byte GateMode
        {
            get
            {
                // Reads the selected channel's gate mode.
                return (SelectedChannel as CStandardMicrophone).Gate.GateMode;
            }
            set
            {
                // The write is addressed to the gate's own LocationID with CGate's property id,
                // the same pattern SigGenEnabled uses.
                SetObjectValue((SelectedChannel as CStandardMicrophone).Gate.LocationID,
                    CGate.GateModePropertyID, value);
            }
        }
        #endregion

        #region Private properties

        /// <summary>
        /// Called on a change to SelectedChannel
        /// </summary>
        /// <param name="oldChannel">Previously selected channel, or null</param>
        /// <param name="newChannel">New channel</param>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // The old channel's meter handlers are removed only when the selection really moves to
            // a different channel. Reselecting the same channel skips this block.
            if ((oldChannel != null) && (!oldChannel.Equals(newChannel)))
            {
                // Remove meter change notification.
                (oldChannel as CStandardMicrophone).PreGainMeter.PropertyChanged -= PreGainMeter_PropertyChanged;
                (oldChannel as CStandardMicrophone).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
                (oldChannel as CStandardMicrophone).PostProcessMeter.PropertyChanged -= PostProcessMeter_PropertyChanged;
                (oldChannel as CStandardMicrophone).PostGateMeter.PropertyChanged -= PostGateMeter_PropertyChanged;

                // If the meters were previously enabled, turn them off for this channel
                if (AreMetersAvailable && IsActive)
                {
                    // Meters are switched off for the old channel only when meters are available
                    // and the model is active, the same condition under which they are switched on
                    // below.
                    EnableMeters(false, oldChannel);
                }
            }
            // Attaching handlers to the new channel's four meters lets their Level changes reach
            // the view through the matching MeterLevel properties.
            if (newChannel != null)
            {
                // Add meter change notification.
                (newChannel as CStandardMicrophone).PreGainMeter.PropertyChanged += PreGainMeter_PropertyChanged;
                (newChannel as CStandardMicrophone).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;
                (newChannel as CStandardMicrophone).PostProcessMeter.PropertyChanged += PostProcessMeter_PropertyChanged;
                (newChannel as CStandardMicrophone).PostGateMeter.PropertyChanged += PostGateMeter_PropertyChanged;

                // If the meters were previously enabled, turn them on for this channel
                if (AreMetersAvailable && IsActive)
                {
                    // One CMeterCmd with Enable set to 1 starts the four meters of the newly
                    // selected channel.
                    EnableMeters(true, newChannel);
                }
            }
            // The base is notified last, after the meter wiring and commands for both channels are
            // finished.
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Enable or disable meters for the specified channel
        /// </summary>
        /// <param name="enable">True to enable, false to disable</param>
        /// <param name="channel">Channel</param>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            // A null channel is rejected before any cast or command is built.
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }

            // The four meters go in a fixed order: pre-gain, post-gain, post-process, post-gate.
            // Each one is wrapped in a new CMeter built from the channel's meter.
            CMeter[] meter = new CMeter[4];
            meter[0] = new CMeter((channel as CStandardMicrophone).PreGainMeter);
            meter[1] = new CMeter((channel as CStandardMicrophone).PostGainMeter);
            meter[2] = new CMeter((channel as CStandardMicrophone).PostProcessMeter);
            meter[3] = new CMeter((channel as CStandardMicrophone).PostGateMeter);

            // One command covers all four meters. Enable is 1 to enable and 0 to disable; for
            // example, EnableMeters(false, ch) sends Enable = 0.
            CMeterCmd cmd = new CMeterCmd() { Enable = ((enable) ? (byte)1 : (byte)0), Meter = meter };
            CommandConsumer.SendCommand(cmd);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Copy the SignalGenerator to the other Channels
        /// </summary>
        public void SyncSignalGenerator()
        {
            // ToXml writes the signal generator as a child of this wrapper element. First() then
            // takes that child, and it throws InvalidOperationException if ToXml added nothing.
            XElement parent = new XElement("SignalGenerator");
            (SelectedChannel as IHaveSignalGenerator).SignalGenerator.ToXml(ref parent);
            parent = parent.Elements().First();

            foreach (IChannel channel in Channels)
            {
                // Channels are matched by LocationID, so the selected channel is skipped and each
                // other channel receives one command.
                if (!channel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    // A new object of the target's runtime type is created through the constructor
                    // that takes the target's own signal generator, then loaded from the selected
                    // channel's XML. This method writes only to that new object.
                    CSignalGenerator signalGenerator =
                        (CSignalGenerator)Activator.CreateInstance((channel as IHaveSignalGenerator).SignalGenerator.
                        GetType(), (channel as IHaveSignalGenerator).SignalGenerator);
                    signalGenerator.FromXml(parent, "", true, true);
                    // The command carries the whole object and is addressed by the new object's
                    // LocationID, which is read after FromXml has run.
                    CSetValueObjectCmd syncCommand = new CSetValueObjectCmd()
                    {
                        ObjectData = signalGenerator,
                        LocationID = new WeldeNor.CLocationID(signalGenerator.LocationID)
                    };
                    // One command is sent per target channel, so N channels produce N − 1
                    // commands.
                    CommandConsumer.SendCommand(syncCommand);
                }
            }
        }

        public void SyncCoarseGain()
        {
            // Passes the selected channel's current CoarseGain back to SetValue with the extra
            // true argument, which SyncPhantomPower and SyncAgcAlcMode also use.
            SetValue(CStandardMicrophone.CoarseGainPropertyID, CoarseGain, true);
        }

        public void SyncPhantomPower()
        {
            // Same path as SyncCoarseGain, applied to the phantom power flag.
            SetValue(CStandardMicrophone.PhantomPowerEnablePropertyID, PhantomPowerEnable, true);
        }

        /// <summary>
        /// Copy a specific CAGC to the Channels
        /// </summary>
        public void SyncAGC()
        {
            // Follows the SyncSignalGenerator pattern: serialize the selected channel's AGC once,
            // then build and send a copy for each other channel.
            XElement parent = new XElement("AGC");
            (SelectedChannel as IHaveAGC).AGC.ToXml(ref parent);
            parent = parent.Elements().First();

            foreach (IChannel oChannel in Channels)
            {
                // For a channel without IHaveAGC, as yields null and the next line throws
                // NullReferenceException.
                IHaveAGC oTemp = (oChannel as IHaveAGC);
                if (!oTemp.LocationID.Equals(SelectedChannel.LocationID))
                {
                    // The target's own AGC supplies both the runtime type and the constructor
                    // argument for the object that is sent.
                    CAGC oAGC = (CAGC)Activator.CreateInstance(oTemp.AGC.GetType(), oTemp.AGC);
                    oAGC.FromXml(parent, "", true, true);
                    CSetValueObjectCmd oSync = new CSetValueObjectCmd()
                    {
                        ObjectData = oAGC,
                        LocationID = new WeldeNor.CLocationID(oAGC.LocationID)
                    };
                    CommandConsumer.SendCommand(oSync);
                }
            }
        }

        /// <summary>
        /// Copy the AGC mode to all selected channels.
        /// </summary>
        public void SyncAgcAlcMode()
        {
            // The selected channel's mode is sent through SetValue with the true argument.
            SetValue(CStandardMicrophone.AgcAlcModePropertyID, AgcAlcMode, true);
        }

        /// <summary>
        /// Copy Filter to the other channels
        /// </summary>
        public void SyncFilter()
        {
            // One XML snapshot and one round of commands per filter index. Example: 4 filters and
            // 3 channels send 4 × 2 = 8 commands.
            for (int i = 0; i < (SelectedChannel as CStandardMicrophone).Filter.Length; i++)
            {
                XElement parent = new XElement("Filter");
                (SelectedChannel as IHaveFilters).Filter[i].ToXml(ref parent);
                parent = parent.Elements().First();

                foreach (IChannel channel in Channels)
                {
                    if (!channel.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        // The target channel's filter at the same index supplies the runtime type
                        // and constructor argument, so filter i is copied only onto filter i.
                        CFilter filter = (CFilter)Activator.CreateInstance((channel as IHaveFilters).Filter[i].GetType(),
                            (channel as IHaveFilters).Filter[i]);
                        filter.FromXml(parent, "", true, true);
                        CSetValueObjectCmd syncCommand = new CSetValueObjectCmd()
                        {
                            ObjectData = filter,
                            LocationID = new WeldeNor.CLocationID(filter.LocationID)
                        };
                        CommandConsumer.SendCommand(syncCommand);
                    }
                }
            }
        }

        /// <summary>
        /// Copy the microphone delay to the other Channels
        /// </summary>
        public void SyncMicDelay()
        {
            // Same serialize-then-copy pattern, for the microphone delay.
            XElement parent = new XElement("MicDelay");
            (SelectedChannel as IHaveMicDelay).MicDelay.ToXml(ref parent);
            parent = parent.Elements().First();

            foreach (IChannel channel in Channels)
            {
                if (!channel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    // The copy takes the target delay's runtime type, so a subclass on the target
                    // stays a subclass in the command.
                    CMicDelay micDelay =
                        (CMicDelay)Activator.CreateInstance((channel as IHaveMicDelay).MicDelay.
                        GetType(), (channel as IHaveMicDelay).MicDelay);
                    micDelay.FromXml(parent, "", true, true);
                    CSetValueObjectCmd syncCommand = new CSetValueObjectCmd()
                    {
                        ObjectData = micDelay,
                        LocationID = new WeldeNor.CLocationID(micDelay.LocationID)
                    };
                    CommandConsumer.SendCommand(syncCommand);
                }
            }
        }

        /// <summary>
        /// Copy a Gate
        /// </summary>
        public void SyncGate()
        {
            // Same serialize-then-copy pattern, for the whole gate, covering every field that
            // ToXml writes.
            XElement parent = new XElement("Gate");
            (SelectedChannel as IHaveGate).Gate.ToXml(ref parent);
            parent = parent.Elements().First();

            foreach (IChannel channel in Channels)
            {
                if (!channel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    CGate gate =
                        (CGate)Activator.CreateInstance((channel as IHaveGate).Gate.
                        GetType(), (channel as IHaveGate).Gate);
                    // The gate settings from the selected channel are loaded onto the copy before
                    // it is sent.
                    gate.FromXml(parent, "", true, true);
                    CSetValueObjectCmd syncCommand = new CSetValueObjectCmd()
                    {
                        ObjectData = gate,
                        LocationID = new WeldeNor.CLocationID(gate.LocationID)
                    };
                    CommandConsumer.SendCommand(syncCommand);
                }
            }
        }

        /// <summary>
        /// Applies a fixed set of values when line input is chosen and the class defaults
        /// otherwise. Each assignment goes through this model's setter (Gain through the base
        /// model), so it is routed to the selected channel through SetValue or SetObjectValue.
        /// </summary>
        private void LineInputChangeProperties(bool isLineInput)
        {
            if (isLineInput)
            {
                // Line input: phantom power off, CoarseGain, Gain and AgcAlcMode set to 0, and
                // GateMode set to 2.
                PhantomPowerEnable = false;
                CoarseGain = 0;
                Gain = 0;
                AgcAlcMode = 0;
                GateMode = 2;
            }
            else
            {
                // Microphone input: each value goes back to the default constant of the class that
                // owns the property.
                PhantomPowerEnable = CStandardMicrophone.PhantomPowerEnableDefault;
                CoarseGain = CStandardMicrophone.CoarseGainDefault;
                Gain = CChannelBase.GainDefault;
                AgcAlcMode = CStandardMicrophone.AgcAlcModeDefault;
                GateMode = CGate.GateModeDefault;
            }
        }
        #endregion
    }

}
