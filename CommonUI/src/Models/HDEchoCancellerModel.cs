/*
 * Presents the HD echo canceller settings of a set of channels to a UI as bindable properties.
 * Each value is read from the selected channel, while each *Indeterminate flag compares that value
 * across every member of EchoCancellers. Property changes from each member, and Level changes of
 * the selected channel's ERL and ERLE meters, are raised again as this model's own change
 * notifications. Writes and Sync calls become set-value commands sent through CommandConsumer,
 * either to the selected channel alone or to each member, depending on ChannelType and IsAutoSync.
 * Changing the selection moves the meter subscriptions and, when meters are available, sends meter
 * enable and disable commands.
 */
using WeldeNor;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace CommonUI.Models
{
    public class HDEchoCancellerModel : ExtendedChannelModel
    {
        #region Private/Protected/Internal - Properties, Indexers, Methods, Events

        /// <summary>
        /// Mirrors Channels after each DataModelObjectsChanged and holds the same objects seen
        /// through the echo canceller interface. The indeterminate flags and the Adhoc branch of
        /// SetValue both iterate it.
        /// </summary>
        public ObservableCollection<IHaveHDEchoCanceller> EchoCancellers { get; private set; } = new ObservableCollection<IHaveHDEchoCanceller>();

        #endregion Private/Protected/Internal - Properties, Indexers, Methods, Events


        #region Public - Constructors, Properties, Indexers, Methods, Events

        public HDEchoCancellerModel() : base()
        {
            // With this subscription in place, each Add attaches the per-item relay and each
            // Remove detaches it, with no further code.
            this.EchoCancellers.CollectionChanged += EchoCancellers_CollectionChanged;
        }

        /// <summary>
        /// The selected channel's meters are released only when one is selected; it must
        /// implement IHaveHDEchoCanceller, or the casts below throw.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (SelectedChannel != null)
            {
                ((IHaveHDEchoCanceller)SelectedChannel).ERLMeter.PropertyChanged -= ERLMeter_PropertyChanged;
                ((IHaveHDEchoCanceller)SelectedChannel).ERLEMeter.PropertyChanged -= ERLEMeter_PropertyChanged;
                // The device-side meter stop is sent only when meters are available, which is the
                // same condition SelectedChannelChanged uses to start them.
                if (AreMetersAvailable)
                {
                    EnableMeters(false, SelectedChannel);
                }
            }
            // The collection handler is detached first. The loop then removes the relay from each
            // member still held, because those members are not reported as removed.
            EchoCancellers.CollectionChanged -= EchoCancellers_CollectionChanged;
            foreach (var eca in EchoCancellers)
            {
                ((IChannel)eca).PropertyChanged -= EchoCanceller_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        #endregion Public - Constructors, Properties, Indexers, Methods, Events

        #region Private

        /// <summary>
        /// Keeps item subscriptions in step with the collection: added items gain the property
        /// relay and removed items lose it. A reset raised by Clear carries no OldItems, so items
        /// cleared that way are not detached here.
        /// </summary>
        void EchoCancellers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (IHaveHDEchoCanceller eca in e.NewItems)
                {
                    ((IChannel)eca).PropertyChanged += EchoCanceller_PropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (IHaveHDEchoCanceller eca in e.OldItems)
                {
                    ((IChannel)eca).PropertyChanged -= EchoCanceller_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Raises a member's change under this model's name and also raises the matching
        /// Indeterminate name, because a change in one member can switch the cross-member
        /// comparison. Other property names are ignored, and the value raised is always read from
        /// the selected channel, whichever member changed.
        /// </summary>
        void EchoCanceller_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "HDEchoCancelEnable":
                    RaisePropertyChanged("HDEchoCancelEnable");
                    RaisePropertyChanged("HDEchoCancelEnableIndeterminate");
                    break;
                case "NonLinearProcessing":
                    RaisePropertyChanged("NonLinearProcessing");
                    RaisePropertyChanged("NonLinearProcessingIndeterminate");
                    break;
                case "RefGain":
                    RaisePropertyChanged("RefGain");
                    RaisePropertyChanged("RefGainIndeterminate");
                    break;
            }
        }

        /// <summary>
        /// Only Level changes are relayed, and the combined ERLERLEMeterLevel is raised as well
        /// because it is derived from this level.
        /// </summary>
        void ERLEMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("ERLEMeterLevel");
                RaisePropertyChanged("ERLERLEMeterLevel");
            }
        }

        /// <summary>
        /// Relays the ERL meter's Level changes in the same way as the ERLE handler; both meters
        /// feed the combined level.
        /// </summary>
        void ERLMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Level")
            {
                RaisePropertyChanged("ERLMeterLevel");
                RaisePropertyChanged("ERLERLEMeterLevel");
            }
        }

        /// <summary>
        /// Handlers are removed by hand before Clear because Clear reports a reset without the old
        /// items. Each Add then subscribes again through the collection handler.
        /// </summary>
        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            foreach (var eca in EchoCancellers)
            {
                ((IChannel)eca).PropertyChanged -= EchoCanceller_PropertyChanged;
            }
            this.EchoCancellers.Clear();
            foreach (IChannel channel in this.Channels)
            {
                // A channel that does not implement IHaveHDEchoCanceller throws
                // InvalidCastException here and leaves the collection partly filled.
                var eca = (IHaveHDEchoCanceller)channel;
                EchoCancellers.Add(eca);
            }
        }

        protected override void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            // Skipped when the same channel is selected again, so its meters are not disabled, and
            // skipped when there was no previous selection.
            if (oldChannel != null && !oldChannel.Equals(newChannel))
            {
                ((IHaveHDEchoCanceller)oldChannel).ERLMeter.PropertyChanged -= ERLMeter_PropertyChanged;
                ((IHaveHDEchoCanceller)oldChannel).ERLEMeter.PropertyChanged -= ERLEMeter_PropertyChanged;
                if (AreMetersAvailable)
                {
                    EnableMeters(false, oldChannel);
                }
            }
            if (newChannel != null)
            {
                ((IHaveHDEchoCanceller)newChannel).ERLMeter.PropertyChanged += ERLMeter_PropertyChanged;
                ((IHaveHDEchoCanceller)newChannel).ERLEMeter.PropertyChanged += ERLEMeter_PropertyChanged;
                // The enable command goes out only when AreMetersAvailable is true; the local
                // Level subscriptions above are made in either case.
                if (AreMetersAvailable)
                {
                    EnableMeters(true, newChannel);
                }
            }
            base.SelectedChannelChanged(oldChannel, newChannel);
        }

        /// <summary>
        /// Sends one CMeterCmd that covers both the ERL and ERLE meters of the channel, with Enable
        /// set to 1 to start them or 0 to stop them. A null channel throws ArgumentNullException
        /// before anything is sent.
        /// </summary>
        protected void EnableMeters(bool enable, IChannel channel)
        {
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            CMeter[] meters = new CMeter[] {
                new CMeter(((IHaveHDEchoCanceller)channel).ERLMeter), new CMeter(((IHaveHDEchoCanceller)channel).ERLEMeter)
            };
            var mcmd = new CMeterCmd
            {
                Enable = (byte)(enable ? 1 : 0),
                Meter = meters
            };
            CommandConsumer.SendCommand(mcmd);
        }
        #endregion Private



        #region Models relay properties of SelectedChannel

        /// <summary>
        /// The getter throws when nothing is selected. The setter stores nothing here; it only
        /// sends this setting's property ID and the value through SetValue.
        /// </summary>
        public byte HDEchoCancelEnable
        {
            get { return ((IHaveHDEchoCanceller)SelectedChannel).HDEchoCancelEnable; }
            set { SetValue(458u, value); }
        }
        /// <summary>
        /// True when the members of EchoCancellers disagree. The first member seeds the comparison
        /// value, so with the values 1, 1, 0 the third comparison returns true. An empty or
        /// single-member collection returns false.
        /// </summary>
        public bool HDEchoCancelEnableIndeterminate
        {
            get
            {
                bool first = true;
                byte ec = 0;
                foreach (var eca in EchoCancellers)
                {
                    if (first)
                    {
                        ec = eca.HDEchoCancelEnable;
                        first = false;
                    }
                    if (eca.HDEchoCancelEnable != ec)
                        return true;
                }
                return false;
            }
        }

        public byte NonLinearProcessing
        {
            get { return ((IHaveHDEchoCanceller)SelectedChannel).NonLinearProcessing; }
            set { SetValue(17u, value); }
        }
        /// <summary>
        /// Applies the same first-member comparison to NonLinearProcessing.
        /// </summary>
        public bool NonLinearProcessingIndeterminate
        {
            get
            {
                bool first = true;
                byte nlp = 0;
                foreach (var eca in EchoCancellers)
                {
                    if (first)
                    {
                        nlp = eca.NonLinearProcessing;
                        first = false;
                    }
                    if (eca.NonLinearProcessing != nlp)
                        return true;
                }
                return false;
            }
        }

        public short RefGain
        {
            get { return ((IHaveHDEchoCanceller)SelectedChannel).RefGain; }
            set { SetValue(324u, value); }
        }
        /// <summary>
        /// Values are compared as short, so members with RefGain -3 and 2 make this true.
        /// </summary>
        public bool RefGainIndeterminate
        {
            get
            {
                bool first = true;
                short rg = 0;
                foreach (var eca in EchoCancellers)
                {
                    if (first)
                    {
                        rg = eca.RefGain;
                        first = false;
                    }
                    if (eca.RefGain != rg)
                        return true;
                }
                return false;
            }
        }

        public decimal ERLEMeterLevel
        {
            get { return ((IHaveHDEchoCanceller)SelectedChannel).ERLEMeter.Level; }
        }
        public decimal ERLMeterLevel
        {
            get { return ((IHaveHDEchoCanceller)SelectedChannel).ERLMeter.Level; }
        }
        /// <summary>
        /// Adds the two levels of the selected channel, so ERL 10 and ERLE 25 give 35. This is
        /// raised whenever either meter's Level changes.
        /// </summary>
        public decimal ERLERLEMeterLevel
        {
            get
            {
                return this.ERLMeterLevel + this.ERLEMeterLevel;
            }
        }

        #endregion Models relay properties of SelectedChannel


        #region Public Interface

        /// <summary>
        /// Sends the selected channel's current value with isSync set to true.
        /// </summary>
        public void SyncHDEchoCancelEnable()
        {
            SetValue(458u, this.HDEchoCancelEnable, true);
        }
        public void SyncNonLinearProcessing()
        {
            SetValue(17u, this.NonLinearProcessing, true);
        }
        public void SyncRefGain()
        {
            SetValue(324u, this.RefGain, true);
        }
        #endregion Public Interface


        #region Shared Private

        /// <summary>
        /// Chooses the command targets. For the Unitialized, Group and Template types, or for any
        /// non-sync write while IsAutoSync is off, it sends one command to the selected channel's
        /// LocationID. Otherwise an Adhoc model sends one command per EchoCancellers member, and
        /// any other type sends nothing. For example, an Adhoc model with IsAutoSync off sends a
        /// RefGain setter write to one channel but SyncRefGain to every member.
        /// </summary>
        void SetValue(uint propertyID, object value, bool isSync = false)
        {
            ICmd command = null;
            if (this.ChannelType == ChannelBaseModel.EChannelType.Unitialized || this.ChannelType == ChannelBaseModel.EChannelType.Group ||
                this.ChannelType == ChannelBaseModel.EChannelType.Template || (!this.IsAutoSync && !isSync))
            {
                command = CommandHelpers.PropertyToSetValueCommand(this.GroupName, ((IHaveHDEchoCanceller)SelectedChannel).LocationID, propertyID, value);
                CommandConsumer.SendCommand(command);
            }
            else if (this.ChannelType == ChannelBaseModel.EChannelType.Adhoc)
            {
                // Each member gets its own command with the same property ID and value, sent in
                // collection order; an empty collection sends nothing.
                foreach (var eca in EchoCancellers)
                {
                    command = CommandHelpers.PropertyToSetValueCommand(this.GroupName, eca.LocationID, propertyID, value);
                    CommandConsumer.SendCommand(command);
                }
            }
        }

        #endregion Shared Private
    }
}
