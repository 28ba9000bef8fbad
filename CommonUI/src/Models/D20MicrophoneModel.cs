/*
 * Presents a set of CD20Microphone channels as one editable view. The gain and gate getters read
 * the selected channel, while the Indeterminate flags compare every channel and report whether
 * their values differ. Per-channel and per-gate PropertyChanged events are hooked in the
 * constructor and on each collection change, then re-raised under this model's own property names
 * so bindings refresh. The selected channel's post-gate meter is hooked and switched on or off
 * through EnableMeters whenever the selection changes. SyncGate copies the selected channel's
 * whole gate to every other channel by serializing it to XML and sending one set-object command
 * per channel.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

using WeldeNor;

namespace CommonUI.Models
{
    public class D20MicrophoneModel : ChannelBaseModel
    {

        #region -DataContext-

        /// <summary>
        /// Hooks the channels already present at construction; later additions and removals are
        /// handled by Channels_CollectionChanged.
        /// </summary>
        public D20MicrophoneModel() : base()
        {
            // Throws if not type of D20Microphone
            this.Channels.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Channels_CollectionChanged);
            foreach (CD20Microphone channel in this.Channels)
            {
                channel.PropertyChanged += new PropertyChangedEventHandler(this.Channel_PropertyChanged);
                channel.Gate.PropertyChanged += new PropertyChangedEventHandler(this.Gate_PropertyChanged);
            }
        }

        /// <summary>
        /// Unhooks everything the constructor and Channels_CollectionChanged attached before base
        /// disposal. Removing a freshly created delegate works because delegates compare equal by
        /// target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Channels.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.Channels_CollectionChanged);
            foreach (CD20Microphone channel in this.Channels)
            {
                channel.PropertyChanged -= this.Channel_PropertyChanged;
                channel.Gate.PropertyChanged -= this.Gate_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps the per-channel and per-gate hooks in step with the collection. Only the items
        /// listed in NewItems and OldItems are handled, and a Reset event lists neither.
        /// </summary>
        void Channels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CD20Microphone channel in e.NewItems)
                {
                    channel.PropertyChanged += new PropertyChangedEventHandler(this.Channel_PropertyChanged);
                    channel.Gate.PropertyChanged += new PropertyChangedEventHandler(this.Gate_PropertyChanged);
                }
            }

            if (e.OldItems != null)
            {
                foreach (CD20Microphone channel in e.OldItems)
                {
                    channel.PropertyChanged -= this.Channel_PropertyChanged;
                    channel.Gate.PropertyChanged -= this.Gate_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Each of the eight gate settings compared by GateIndeterminate raises only
        /// GateIndeterminate; other gate properties are ignored.
        /// </summary>
        void Gate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "GateRatio":
                case "GateMode":
                case "GateHold":
                case "OffAttenuation":
                case "DecayRate":
                case "AmbientLevel":
                case "AdaptiveAmbientEnable":
                case "ChairmanOverrideEnable":
                    this.RaisePropertyChanged("GateIndeterminate");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A gain change on any channel can alter both the shown gain and whether the gains still
        /// agree, so both names are raised.
        /// </summary>
        void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Gain":
                    this.RaisePropertyChanged("Gain");
                    this.RaisePropertyChanged("GainIndeterminate");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Attached only to the selected channel's post-gate meter by SelectedChannelChanged, so
        /// Level changes surface as PostGateMeterLevel.
        /// </summary>
        void PostGateMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case "Level":
                    RaisePropertyChanged("PostGateMeterLevel");
                    break;
                default:
                    break;
            }
        }

        #endregion -DataContext-

        public override decimal Gain
        {
            get
            {
                // Reads the selected channel only. If nothing is selected or it is not a
                // CD20Microphone, the as-cast yields null and the access throws
                // NullReferenceException.
                return (this.SelectedChannel as CD20Microphone).Gain;
            }
            set
            {
                this.SetValue(CD20Microphone.GainPropertyID, value);
            }
        }

        /// <summary>
        /// True as soon as any channel's gain differs from the first channel's: gains 3, 3, 5 set
        /// value to 3 on the first pass and return true at the third. An empty or single-channel
        /// set returns false.
        /// </summary>
        public override bool GainIndeterminate
        {
            get
            {
                bool first = true;
                decimal value = 0;

                foreach (CD20Microphone channel in this.Channels)
                {
                    if (first)
                    {
                        value = channel.Gain;
                        first = false;
                    }

                    if (channel.Gain != value)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public byte GatePresence
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses the same first-channel comparison as GainIndeterminate but over eight gate settings
        /// at once, so one differing setting on any channel makes the whole gate indeterminate.
        /// Each channel is cast to IHaveGate, which throws InvalidCastException for a channel
        /// without a gate.
        /// </summary>
        public bool GateIndeterminate
        {
            get
            {
                bool first = true;
                byte mode = 0;
                decimal hold = 0;
                byte ratio = 0;
                decimal jambientLevel = 0;
                byte decayRate = 0;
                decimal offAttenuation = 0;
                bool adaptiveAmbientEnable = false;
                bool chairmanOverrideEnable = false;
                foreach (IChannel channel in this.Channels)
                {
                    IHaveGate microphone = (IHaveGate)channel;
                    if (first)
                    {
                        mode = microphone.Gate.GateMode;
                        hold = microphone.Gate.GateHold;
                        ratio = microphone.Gate.GateRatio;
                        jambientLevel = microphone.Gate.AmbientLevel;
                        decayRate = microphone.Gate.DecayRate;
                        offAttenuation = microphone.Gate.OffAttenuation;
                        adaptiveAmbientEnable = microphone.Gate.AdaptiveAmbientEnable;
                        chairmanOverrideEnable = microphone.Gate.ChairmanOverrideEnable;
                        first = false;
                    }

                    if ((microphone.Gate.GateMode != mode) ||
                        (microphone.Gate.GateHold != hold) ||
                        (microphone.Gate.GateRatio != ratio) ||
                        (microphone.Gate.AmbientLevel != jambientLevel) ||
                        (microphone.Gate.DecayRate != decayRate) ||
                        (microphone.Gate.OffAttenuation != offAttenuation) ||
                        (microphone.Gate.AdaptiveAmbientEnable != adaptiveAmbientEnable ||
                        (microphone.Gate.ChairmanOverrideEnable != chairmanOverrideEnable)))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public decimal PostGateMeterLevel
        {
            get => ((CD20Microphone)this.SelectedChannel).PostGateMeter.Level;
        }

        /// <summary>
        /// Moves the post-gate meter hook and meter enable from the old selection to the new one.
        /// The old channel is released only when the selection really changes. Meters are switched
        /// only when AreMetersAvailable and IsActive both hold, and this all happens before the
        /// base class handles the change.
        /// </summary>
        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                ((CD20Microphone)oldChannel).PostGateMeter.PropertyChanged -= this.PostGateMeter_PropertyChanged;
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(false, oldChannel);
                }
            }

            if (newChannel != null)
            {
                ((CD20Microphone)newChannel).PostGateMeter.PropertyChanged += this.PostGateMeter_PropertyChanged;
                if (this.AreMetersAvailable && this.IsActive)
                {
                    this.EnableMeters(true, newChannel);
                }
            }

            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Sends a single CMeterCmd whose Enable byte is 1 or 0 and whose meter list holds just the
        /// channel's post-gate meter.
        /// </summary>
        protected override void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
            {
                throw new System.ArgumentNullException("channel");
            }

            CMeterCmd meterCmd = new CMeterCmd()
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = new CMeter[]
                {
                    new CMeter(((CD20Microphone)channel).PostGateMeter)
                },
            };
            this.CommandConsumer.SendCommand(meterCmd);
        }

        /// <summary>
        /// Re-sends the selected channel's current gain through the inherited SetValue, with its
        /// third argument false.
        /// </summary>
        public override void SyncGain()
        {
            this.SetValue(CD20Microphone.GainPropertyID, this.Gain, false);
        }

        /// <summary>
        /// Pushes the selected channel's gate settings to every other channel, matched by
        /// LocationID, with one CSetValueObjectCmd each; the selected channel itself gets no
        /// command.
        /// </summary>
        public void SyncGate()
        {
            XElement value = new XElement("Gate");
            ((IHaveGate)this.SelectedChannel).Gate.ToXml(ref value);
            // ToXml writes into the wrapper element, so its first child is the serialized gate.
            // First() throws InvalidOperationException if ToXml added none.
            value = value.Elements().First();
            foreach (IChannel channel in this.Channels)
            {
                if (!channel.LocationID.Equals(this.SelectedChannel.LocationID))
                {
                    // A new gate of the target channel's runtime type is built from that channel's
                    // gate and then overwritten from the XML with isCopy set. The command is
                    // addressed by this new gate's LocationID.
                    CGate gate = (CGate)Activator.CreateInstance(((IHaveGate)channel).Gate.GetType(), ((IHaveGate)channel).Gate);
                    gate.FromXml(value, isCopy: true);
                    CSetValueObjectCmd cmd = new CSetValueObjectCmd()
                    {
                        ObjectData = gate,
                        LocationID = new CLocationID(gate.LocationID),
                    };
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }
    }
}
