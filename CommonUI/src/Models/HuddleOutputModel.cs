using WeldeNor;
using System;
using System.Linq;
using System.Xml.Linq;

namespace CommonUI.Models
{
    /// <summary>
    /// View model over a group of CHuddleOutput channels. Every item in Channels is cast to
    /// CHuddleOutput, so a channel of any other type throws InvalidCastException here and in the
    /// handlers.
    /// </summary>
    public class HuddleOutputModel : ChannelModel
    {
        public HuddleOutputModel()
            : base()
        {
            // Subscribing to collection changes lets channels added or removed later be wired the
            // same way as the ones present after base().
            this.Channels.CollectionChanged += this.Channels_CollectionChanged;

            // Iterate through the IChannel collection
            foreach (IChannel channel in this.Channels)
            {
                // Cast the IChannel to an CHuddleOutput
                CHuddleOutput huddleOutput = (CHuddleOutput)channel;

                // Register as a listener for events on the CHuddleOuput
                huddleOutput.PropertyChanged += this.Channel_PropertyChanged;

                // Register as a listener for events on the CHuddleOuput's
                // GraphicEqualizer and Limiter
                huddleOutput.GraphicEqualizer.PropertyChanged += this.GraphicEqualizer_PropertyChanged;
                huddleOutput.Limiter.PropertyChanged += this.Limiter_PropertyChanged;
            }
        }

        /// <summary>
        /// The selected channel's meters are unhooked only when SelectedChannel is set. Only the
        /// selected channel's meters were ever hooked.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Deregister as a listener for events on the meters
            if (this.SelectedChannel != null)
            {
                ((CHuddleOutput)this.SelectedChannel).PreGainMeter.PropertyChanged -= this.PreGainMeter_PropertyChanged;
                ((CHuddleOutput)this.SelectedChannel).PostGainMeter.PropertyChanged -= this.PostGainMeter_PropertyChanged;
                ((CHuddleOutput)this.SelectedChannel).PostProcessMeter.PropertyChanged -= this.PostProcessMeter_PropertyChanged;
            }

            this.Deactivate();

            // Deregister to listen for changed on the IChannel collection
            this.Channels.CollectionChanged -= this.Channels_CollectionChanged;

            // Iterate through the IChannel collection
            foreach (IChannel channel in this.Channels)
            {
                // Cast the IChannel to an CHuddleOutput
                CHuddleOutput huddleOutput = (CHuddleOutput)channel;

                // Deregister as a listener for events on the CHuddleOuput
                huddleOutput.PropertyChanged -= this.Channel_PropertyChanged;

                // Deregister as a listener for events on the CHuddleOuput's
                // GraphicEqualizer and Limiter
                huddleOutput.GraphicEqualizer.PropertyChanged -= this.GraphicEqualizer_PropertyChanged;
                huddleOutput.Limiter.PropertyChanged -= this.Limiter_PropertyChanged;
            }

            // Runs last, after every handler this class added has been removed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Event handler method for events triggered by changes to the collection of
        ///  objects that implement the IChannel interface
        /// </summary>
        private void Channels_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // A collection of objects that implement the IChannel have been
            // given to this model

            if (e.NewItems != null)
            {
                // Iterate through the IChannels that will be added to the model's
                // IChannel collection
                foreach (CHuddleOutput huddleOutput in e.NewItems)
                {
                    // Register as a listener for events on the CHuddleOuput
                    huddleOutput.PropertyChanged += this.Channel_PropertyChanged;

                    // Register to listen for events on the CHuddleOuput's GraphicEqualizer
                    huddleOutput.GraphicEqualizer.PropertyChanged += this.GraphicEqualizer_PropertyChanged;

                    // Register to listen for events on the CHuddleOuput's Limiter
                    huddleOutput.Limiter.PropertyChanged += this.Limiter_PropertyChanged;
                }
            }

            // Handled independently of NewItems, so a Replace both hooks the incoming channels and
            // unhooks the outgoing ones.
            if (e.OldItems != null)
            {
                // Iterate through the IChannels that will be removed from the models's
                // IChannel collection
                foreach (CHuddleOutput huddleOutput in e.OldItems)
                {
                    // Deregister as a listener for events on the CHuddleOuput
                    huddleOutput.PropertyChanged -= this.Channel_PropertyChanged;

                    // Deregister to listen for events on the CHuddleOuput's GraphicEqualizer
                    huddleOutput.GraphicEqualizer.PropertyChanged -= this.GraphicEqualizer_PropertyChanged;

                    // Deregister to listen for events on the CHuddleOuput's Limiter
                    huddleOutput.Limiter.PropertyChanged -= this.Limiter_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Event handler method for events triggered by property changed events
        ///  that occur within the CHuddleOutput objects
        /// </summary>
        private void Channel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only Polarity is forwarded; other channel property changes do not reach the view
            // through this handler.
            if (e.PropertyName == "Polarity")
            {
                // PolarityIndeterminate is raised along with Polarity because a change on any
                // channel, not only the selected one, can change whether the channels match.
                base.RaisePropertyChanged("Polarity");
                base.RaisePropertyChanged("PolarityIndeterminate");
            }
        }

        //used to update the limiter displayed on the view
        private void Limiter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Enable feeds both LimiterEnableStatus and LimiterIndeterminate.
                case "Enable":
                    base.RaisePropertyChanged("LimiterEnableStatus");
                    base.RaisePropertyChanged("LimiterIndeterminate");
                    break;
                // Threshold does not affect LimiterEnableStatus, so only the mismatch flag is
                // refreshed.
                case "Threshold":
                    base.RaisePropertyChanged("LimiterIndeterminate");
                    break;
            }
        }

        //used to update the graphic equalizer not enabled status displayed on the view
        private void GraphicEqualizer_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "EqEnable")
            {
                base.RaisePropertyChanged("EqEnableStatus");
                base.RaisePropertyChanged("GraphicEqualizerIndeterminate");
            }
            else
            {
                // Any other equalizer property, such as a band filter, can change
                // EqFilterIndeterminate.
                base.RaisePropertyChanged("GraphicEqualizerIndeterminate");
            }
        }

        /// <summary>
        /// Invoked every time the value of any one of this object's properties has changed.
        /// </summary>
        private void PostProcessMeter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only Level is forwarded. These handlers are attached only to the selected channel's
            // meters.
            if (e.PropertyName == "Level")
            {
                base.RaisePropertyChanged("PostProcessMeterLevel");
            }
        }

        /// <summary>
        /// Invoked every time the value of any one of this object's properties has changed.
        /// </summary>
        private void PostGainMeter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                base.RaisePropertyChanged("PostGainMeterLevel");
            }
        }

        /// <summary>
        /// Invoked every time the value of any one of this object's properties has changed.
        /// </summary>
        private void PreGainMeter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                base.RaisePropertyChanged("PreGainMeterLevel");
            }
        }
        #region "Properties"

        public byte Polarity
        {
            get
            {
                return (this.SelectedChannel as CHuddleOutput).Polarity;
            }
            set
            {
                // Passes false. SyncPolarity uses the same property ID with true.
                this.SetValue(CHuddleOutput.PolarityPropertyID, value, false);
            }
        }

        /// <summary>
        /// Compares every channel against the first channel in the collection, not against the
        /// selected channel. Polarities 0, 1, 0 return true at the second channel. An empty
        /// collection returns false.
        /// </summary>
        public bool PolarityIndeterminate
        {
            get
            {
                bool firstRun = true;
                byte selectedChannelPolarity = 0;

                //iterate through the channel collection
                foreach (IChannel channel in Channels)
                {
                    CHuddleOutput HuddleOutput = (CHuddleOutput)channel;
                    if (firstRun == true)
                    {
                        // set the initial comparison values from the first channel
                        selectedChannelPolarity = HuddleOutput.Polarity;
                        firstRun = false;
                    }

                    //indeterminate if the values dont match
                    if (HuddleOutput.Polarity != selectedChannelPolarity)
                        return true;
                }

                // Reached when every channel matches the first, and also when Channels is empty.
                return false; //not indeterminate
            }
        }

        // returns the graphic equalizer enable status
        public byte EqEnableStatus
        {
            get
            {
                return (this.SelectedChannel as IHaveGraphicEqualizer).GraphicEqualizer.EqEnable;
            }
        }

        // is the status indeterminate
        private bool EqEnableIndeterminate
        {
            get
            {
                bool firstRun = true;
                byte selectedEqEnable = 0;
                //iterate through the channel collection
                foreach (IChannel channel in Channels)
                {
                    CHuddleOutput HuddleOutput = (CHuddleOutput)channel;

                    if (firstRun == true)
                    {
                        // set the initial comparison values from the first channel
                        selectedEqEnable = HuddleOutput.GraphicEqualizer.EqEnable;
                        firstRun = false;

                    }

                    //indeterminate if the values dont match
                    if (HuddleOutput.GraphicEqualizer.EqEnable != selectedEqEnable)
                        return true;
                }

                return false; //not indeterminate

            }
        }

        // is the selected filter indeterminate
        private bool EqFilterIndeterminate
        {
            // Walks the selected channel's bands and, for each one, compares that band's EqFilter
            // across all channels. Every channel must have an EQBand entry at each ObjectIndex of
            // the selected channel's bands, or the indexer fails.
            get
            {
                bool firstRun = true;
                decimal selectedEqFilter = 0;

                //iterate through the band collection
                foreach (CEQBand band in (this.SelectedChannel as IHaveGraphicEqualizer).GraphicEqualizer.EQBand)
                {
                    // Reset for every band, so each band is compared against the first channel's
                    // value for that same band. For example, with two channels, band 0 filters 3
                    // and 3 and band 1 filters 5 and 5 give false. Without the reset, band 1 would
                    // be compared against 3 and return true.
                    firstRun = true;

                    //iterate through the channel collection to check the values of a singular
                    //band at a time
                    foreach (IChannel channel in Channels)
                    {
                        // Cast to IHaveGraphicEqualizer rather than CHuddleOutput; only the
                        // equalizer is read.
                        IHaveGraphicEqualizer GE = (IHaveGraphicEqualizer)channel;

                        if (firstRun == true)
                        {
                            // set the initial comparison values from the first channel
                            selectedEqFilter = GE.GraphicEqualizer.EQBand[(int)band.ObjectIndex].EqFilter;
                            firstRun = false;

                        }
                        //indeterminate if the values dont match
                        if (GE.GraphicEqualizer.EQBand[(int)band.ObjectIndex].EqFilter != selectedEqFilter)
                            return true;

                    }
                }

                return false; //not indeterminate

            }
        }

        public bool GraphicEqualizerIndeterminate
        {
            get
            {
                // Short-circuits, so the per-band scan runs only when the enable states all match.
                return (this.EqEnableIndeterminate || this.EqFilterIndeterminate);
            }
        }



        // returns the limiter enable status
        public byte LimiterEnableStatus
        {
            get
            {
                return (this.SelectedChannel as IHaveLimiter).Limiter.Enable;

            }
        }

        // is the status indeterminate
        public bool LimiterIndeterminate
        {
            get
            {
                // Both Enable and Threshold are compared against the first channel, so a mismatch
                // in either one makes the limiter indeterminate.
                bool firstRun = true;
                byte selectedENV = 0;
                decimal selectedThreshold = 0;
                //iterate through the channel collection
                foreach (IChannel channel in Channels)
                {
                    CHuddleOutput HuddleOutput = (CHuddleOutput)channel;

                    //get the first channel's Limiter
                    if (firstRun == true)
                    {
                        // set the initial comparison values from the first channel
                        selectedENV = HuddleOutput.Limiter.Enable;
                        // Threshold is a decimal and is compared exactly. For example, 1.0 and
                        // 1.00 are equal.
                        selectedThreshold = HuddleOutput.Limiter.Threshold;
                        firstRun = false;

                    }

                    //indeterminate if the values dont match
                    if ((HuddleOutput.Limiter.Enable != selectedENV) || (HuddleOutput.Limiter.Threshold != selectedThreshold))
                        return true;
                }

                return false; //not indeterminate

            }
        }

        /// <summary>
        /// Meter levels read the selected channel, whose meters are the only ones wired to raise
        /// changes.
        /// </summary>
        public decimal PreGainMeterLevel
        {
            get { return ((CHuddleOutput)this.SelectedChannel).PreGainMeter.Level; }
        }

        public decimal PostGainMeterLevel
        {
            get { return ((CHuddleOutput)this.SelectedChannel).PostGainMeter.Level; }
        }

        public decimal PostProcessMeterLevel
        {
            get { return ((CHuddleOutput)this.SelectedChannel).PostProcessMeter.Level; }
        }
        #endregion

        /// <summary>
        /// Invoked every time the value of the underlying SelectedChannel property has changed.
        /// </summary>
        /// <param name="oldChannel">The previous SelectedChannel.</param>
        /// <param name="newChannel">The new SelectedChannel.</param>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // Old Channel to deregister

            if (oldChannel != null)
            {
                // When the same channel is selected again, its meter handlers are left attached
                // and no disable command is sent. The new-channel branch below still runs.
                if (!oldChannel.Equals(newChannel))
                {
                    // Remove the old CHuddleOutput meter listeners
                    ((CHuddleOutput)oldChannel).PreGainMeter.PropertyChanged -= this.PreGainMeter_PropertyChanged;
                    ((CHuddleOutput)oldChannel).PostGainMeter.PropertyChanged -= this.PostGainMeter_PropertyChanged;
                    ((CHuddleOutput)oldChannel).PostProcessMeter.PropertyChanged -= this.PostProcessMeter_PropertyChanged;

                    // The disable command is sent only while meters are available and the model is
                    // active, so an inactive model sends no meter traffic on selection changes.
                    if (this.AreMetersAvailable && this.IsActive)
                    {
                        this.EnableMeters(false, oldChannel);
                    }
                }
            }

            //new channel to register
            if (newChannel != null)
            {
                // Register to listen for events on the CHuddleOutput's meters
                ((CHuddleOutput)newChannel).PreGainMeter.PropertyChanged += this.PreGainMeter_PropertyChanged;
                ((CHuddleOutput)newChannel).PostGainMeter.PropertyChanged += this.PostGainMeter_PropertyChanged;
                ((CHuddleOutput)newChannel).PostProcessMeter.PropertyChanged += this.PostProcessMeter_PropertyChanged;

                // The enable command follows the same availability and activity rule as the
                // disable command above.
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(true, newChannel);
                }
            }

            // Called after the meter wiring, so the new channel's meters are hooked by the time
            // the base class handles the change.
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// enables or disables the meters on the CHuddleOutput
        /// </summary>
        /// <param name="enable">set the value</param>
        /// <param name="channel">the channel</param>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            // Fails early with a named argument instead of failing later on the casts below.
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }

            // Populate a new CMeter collection with the View's three meters
            CMeter[] meters = new CMeter[]
            {
                new CMeter(((CHuddleOutput)channel).PreGainMeter),
                new CMeter(((CHuddleOutput)channel).PostGainMeter),
                new CMeter(((CHuddleOutput)channel).PostProcessMeter)
            };

            // Create a CMeterCmd object, assigning the metering collection,
            // and the value of the provided 'enable' parameter
            CMeterCmd meterCommand = new CMeterCmd()
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = meters
            };

            // Send the MeterCmd through the CommandConsumer
            this.CommandConsumer.SendCommand(meterCommand);
        }

         #region "Command"

        /// <summary>
        /// Commands the Polarity of all channel's to match the selected channels
        /// </summary>
        public void SyncPolarity()
        {
            // Sends the selected channel's polarity with the flag set to true, as opposed to the
            // false used by the Polarity setter.
            this.SetValue(CHuddleOutput.PolarityPropertyID, this.Polarity, true);
        }

        /// <summary>
        /// Commands the settings of all channel's Graphic Equalizer to match the selected channels
        /// </summary>
        public void SyncGraphicEQ()
        {
            //setup xml
            XElement xml = new XElement("GraphicEqualizer");
            (this.SelectedChannel as IHaveGraphicEqualizer).GraphicEqualizer.ToXml(ref xml, "");

            //point to the equalizer element
            xml = xml.Elements().First();

            //iterate through the channel collection
            foreach (IChannel channel in Channels)
            {
                //don't do anything If we're on the selected channel
                if (channel.LocationID.Equals(this.SelectedChannel.LocationID))
                    continue;

                //create a new object
                CGraphicEqualizer newEq = (CGraphicEqualizer)Activator.CreateInstance((channel as IHaveGraphicEqualizer).GraphicEqualizer.GetType(), (channel as IHaveGraphicEqualizer).GraphicEqualizer);
                // Copy and paste the xml to the graphic equalizer object
                newEq.FromXml(xml, "", true, true);

                // Create a SetValueObjectCmd and add the new graphic equalizer
                // as it's ObjectData
                CSetValueObjectCmd SetValueObjectCmd = new CSetValueObjectCmd()
                {
                    ObjectData = newEq,
                    LocationID = new CLocationID(newEq.LocationID)
                };

                // And finally...
                // Send the SetValueObjectCmd through the CommandConsumer
                CommandConsumer.SendCommand(SetValueObjectCmd);
            }
        }

        /// <summary>
        /// Commands the settings of all channel's Limiter to match the selected channels
        /// </summary>
        public void SyncLimiter()
        {
            //setup xml
            XElement xml = new XElement("Limiter");
            (this.SelectedChannel as IHaveLimiter).Limiter.ToXml(ref xml, "");

            //point to the limiter element
            xml = xml.Elements().First();

            //iterate through the channel collection
            foreach (IChannel channel in Channels)
            {
                //don't do anything If we're on the selected channel
                if (channel.LocationID.Equals(this.SelectedChannel.LocationID))
                    continue;

                //create a new object
                CLimiter newLimtier = (CLimiter)Activator.CreateInstance((channel as IHaveLimiter).Limiter.GetType(), (channel as IHaveLimiter).Limiter);
                // Copy and paste the xml to the limiter object
                newLimtier.FromXml(xml, "", true, true);

                // Create a SetValueObjectCmd and add the new limtier
                // as it's ObjectData
                CSetValueObjectCmd SetValueObjectCmd = new CSetValueObjectCmd()
                {
                    ObjectData = newLimtier,
                    LocationID = new CLocationID(newLimtier.LocationID)
                };

                // And finally...
                // Send the SetValueObjectCmd through the CommandConsumer
                CommandConsumer.SendCommand(SetValueObjectCmd);
            }

        }


        #endregion

    }
}
