/*
 * Binds the signal generator and post-gain meter state of huddle line input channels to a UI. A
 * signal generator change on any channel raises SigGenEnabled and its indeterminate flag. The
 * selected channel's post-gain meter Level is relayed as PostGainMeterLevel. A selection change
 * moves that subscription and, when meters are available and the model is active, sends meter
 * enable commands. SyncSignalGenerator applies the selected channel's generator settings, through
 * XML, to commands for every other channel.
 */
using WeldeNor;
using System;
using System.Linq;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml.Linq;

namespace CommonUI.Models
{
    public class HuddleLineInputModel : ChannelModel
    {
        #region Public - Constructors, Properties, Indexers, Methods, Events

        /// <summary>
        /// Channels already present are subscribed directly because CollectionChanged reports only
        /// later additions. Every member must be a CHuddleLineInput, or the cast in the foreach
        /// throws.
        /// </summary>
        public HuddleLineInputModel() : base()
        {
            Channels.CollectionChanged += Channels_CollectionChanged;
            foreach (CHuddleLineInput channel in this.Channels)
            {
                channel.SignalGenerator.PropertyChanged += SignalGenerator_PropertyChanged;
            }
        }

        /// <summary>
        /// The meter handler is removed only when a channel, a CHuddleLineInput, is selected.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (SelectedChannel != null)
            {
                ((CHuddleLineInput)SelectedChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
            }
            Deactivate();
            base.Dispose(disposing);
        }

        #endregion Public - Constructors, Properties, Indexers, Methods, Events

        #region Private

        /// <summary>
        /// Keeps generator subscriptions matched to Channels membership; a reset without OldItems
        /// detaches nothing.
        /// </summary>
        void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CHuddleLineInput channel in e.NewItems)
                {
                    channel.SignalGenerator.PropertyChanged += SignalGenerator_PropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (CHuddleLineInput channel in e.OldItems)
                {
                    channel.SignalGenerator.PropertyChanged -= SignalGenerator_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Any of these four generator properties raises both names, since SigGenEnabled and its
        /// flag are the only generator values exposed here.
        /// </summary>
        void SignalGenerator_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                case "Frequency":
                case "SignalGeneratorType":
                case "Amplitude":
                    RaisePropertyChanged("SigGenEnabled");
                    RaisePropertyChanged("SigGenEnabledIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Only Level changes of the selected channel's post-gain meter are relayed.
        /// </summary>
        void PostGainMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("PostGainMeterLevel");
            }
        }

        #endregion Private

        #region Models relay properties of SelectedChannel

        /// <summary>
        /// Because the getter uses as, no selection or a selection that is not a CHuddleLineInput
        /// ends in NullReferenceException. The setter passes CSignalGenerator.EnablePropertyID to
        /// SetValue.
        /// </summary>
        public byte SigGenEnabled
        {
            get { return (SelectedChannel as CHuddleLineInput).SignalGenerator.Enable; }
            set { SetValue(CSignalGenerator.EnablePropertyID, value); }
        }
        /// <summary>
        /// Compares generator Enable across all Channels, seeded by the first channel; an empty or
        /// uniform set gives false.
        /// </summary>
        public bool SigGenEnabledIndeterminate
        {
            get
            {
                bool first = true;
                byte sg = 0;
                foreach (var channel in Channels)
                {
                    var hai = (IHaveSignalGenerator)channel;
                    if (first)
                    {
                        sg = hai.SignalGenerator.Enable;
                        first = false;
                    }
                    if (hai.SignalGenerator.Enable != sg)
                        return true;
                }
                return false;
            }
        }

        public decimal PostGainMeterLevel
        {
            get { return ((CHuddleLineInput)this.SelectedChannel).PostGainMeter.Level; }
        }

        #endregion Models relay properties of SelectedChannel

        #region Public Interface

        /// <summary>
        /// Serializes the selected generator once and then sends a set-object command for every
        /// other channel; the selected channel itself receives no command.
        /// </summary>
        public void SyncSignalGenerator()
        {
            var xgain = new XElement("SignalGenerator");
            ((IHaveSignalGenerator)SelectedChannel).SignalGenerator.ToXml(ref xgain, "", 0);
            // ToXml writes into the wrapper element, so its first child is taken as the
            // generator's own element. If nothing was written, First throws
            // InvalidOperationException.
            xgain = xgain.Elements().First();
            foreach (var channel in Channels)
            {
                if (!channel.LocationID.Equals(SelectedChannel.LocationID))
                {
                    // The new object is built from this channel's generator and its runtime type.
                    // FromXml then applies the selected channel's settings, and the object's
                    // LocationID addresses the command.
                    var sg = (CSignalGenerator)Activator.CreateInstance(
                        ((IHaveSignalGenerator)channel).SignalGenerator.GetType(), ((IHaveSignalGenerator)channel).SignalGenerator);
                    sg.FromXml(xgain, "", true, true);
                    var command = new CSetValueObjectCmd 
                    { 
                        ObjectData = sg, 
                        LocationID = new CLocationID(sg.LocationID) 
                    };
                    CommandConsumer.SendCommand(command);
                }
            }
        }

        #endregion Public Interface

        /// <summary>
        /// Meter commands are sent only when meters are available and IsActive is true, while the
        /// local Level subscription moves in any case.
        /// </summary>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                ((CHuddleLineInput)oldChannel).PostGainMeter.PropertyChanged -= PostGainMeter_PropertyChanged;
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(false, oldChannel);
                }
            }
            if (newChannel != null)
            {
                ((CHuddleLineInput)newChannel).PostGainMeter.PropertyChanged += PostGainMeter_PropertyChanged;
                if (AreMetersAvailable && IsActive)
                {
                    EnableMeters(true, newChannel);
                }
            }
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Builds a command that covers only the post-gain meter, with Enable set to 1 to start or
        /// 0 to stop. A null channel throws before anything is sent.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            CMeter[] meters = new CMeter[] {
                new CMeter(((CHuddleLineInput)channel).PostGainMeter)
            };
            var mcmd = new CMeterCmd
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = meters
            };
            CommandConsumer.SendCommand(mcmd);
        }
    }
}
