/*
 * Mirrors the delay block of every channel in the Delays collection and exposes the selected
 * channel's Enable and DelayTiming, with Indeterminate flags that report whether all delays agree.
 * DataModelObjectsChanged rebuilds Delays from Channels. The collection's change events hook each
 * delay, so its Enable or DelayTime changes are re-raised under this model's property names.
 * Writes go through the private SetValue, which sends either one command to the selected delay or
 * one per delay, depending on the channel type and the sync flags.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

using WeldeNor;
using static CommonUI.Models.ChannelBaseModel;

namespace CommonUI.Models
{
    public class DelayModel : ExtendedChannelModel
    {

        #region -DataContext-

        public DelayModel() : base()
        {
            this.Delays.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Delays_CollectionChanged);
        }

        /// <summary>
        /// The collection handler is removed first so that Clear triggers nothing, and the delays
        /// are unhooked by hand beforehand.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Delays.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.Delays_CollectionChanged);
            foreach (CDelay delay in this.Delays)
            {
                delay.PropertyChanged -= this.Delay_PropertyChanged;
            }
            this.Delays.Clear();
            base.Dispose(disposing);
        }

        void Delays_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CDelay delay in e.NewItems)
                {
                    delay.PropertyChanged += new PropertyChangedEventHandler(this.Delay_PropertyChanged);
                }
            }

            if (e.OldItems != null)
            {
                foreach (CDelay delay in e.OldItems)
                {
                    delay.PropertyChanged -= this.Delay_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// DelayTime is re-raised as DelayTiming, the name this model exposes, together with its
        /// Indeterminate flag.
        /// </summary>
        void Delay_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enable":
                    this.RaisePropertyChanged("Enable");
                    this.RaisePropertyChanged("EnableIndeterminate");
                    break;
                case "DelayTime":
                    this.RaisePropertyChanged("DelayTiming");
                    this.RaisePropertyChanged("DelayTimingIndeterminate");
                    break;
                default:
                    break;
            }
        }

        #endregion -DataContext-

        /// <summary>
        /// ObservableCollection.Clear raises a Reset event without OldItems, so
        /// Delays_CollectionChanged cannot unhook the old delays; they are unhooked here first.
        /// Each Add then hooks the new delay through that handler.
        /// </summary>
        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            foreach (CDelay delay in this.Delays)
            {
                delay.PropertyChanged -= this.Delay_PropertyChanged;
            }
            this.Delays.Clear();
            foreach (IChannel channel in this.Channels)
            {
                // Throws if not type of IHaveDelay
                IHaveDelay delay = (IHaveDelay)channel;
                this.Delays.Add(delay.Delay);
            }
        }

        public ObservableCollection<CDelay> Delays { get; private set; } = new ObservableCollection<CDelay>();

        public byte Enable
        {
            get
            {
                return ((IHaveDelay)this.SelectedChannel).Delay.Enable;
            }
            set
            {
                this.SetValue(CDelay.EnablePropertyID, value);
            }
        }

        /// <summary>
        /// False for an empty or single-delay set. True once any delay's Enable differs from the
        /// first's: 1, 1, 0 returns true at the third.
        /// </summary>
        public bool EnableIndeterminate
        {
            get
            {
                bool first = true;
                byte value = 0;

                foreach (CDelay delay in this.Delays)
                {
                    if (first)
                    {
                        value = delay.Enable;
                        first = false;
                    }

                    if (delay.Enable != value)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public decimal DelayTiming
        {
            get
            {
                return ((IHaveDelay)this.SelectedChannel).Delay.DelayTime;
            }
            set
            {
                this.SetValue(CDelay.DelayTimePropertyID, value);
            }
        }

        /// <summary>
        /// Same first-value comparison as EnableIndeterminate, applied to DelayTime.
        /// </summary>
        public bool DelayTimingIndeterminate
        {
            get
            {
                bool first = true;
                decimal value = 0;

                foreach (CDelay delay in this.Delays)
                {
                    if (first)
                    {
                        value = delay.DelayTime;
                        first = false;
                    }

                    if (delay.DelayTime != value)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Passes isSync true, so even with auto-sync off an Adhoc channel fans the selected value
        /// out to every delay.
        /// </summary>
        public void SyncEnable()
        {
            this.SetValue(CDelay.EnablePropertyID, this.Enable, true);
        }

        public void SyncDelayTiming()
        {
            this.SetValue(CDelay.DelayTimePropertyID, this.DelayTiming, true);
        }

        /// <summary>
        /// None, Group and Template channels, and any write made without sync while auto-sync is
        /// off, get one command at the selected delay's LocationID. Otherwise an Adhoc channel gets
        /// one command per delay in Delays, and any other channel type that reaches this point
        /// sends nothing.
        /// </summary>
        private void SetValue(uint propertyID, object value, bool isSync = false)
        {
            ICmd cmd = default(ICmd);

            if ((this.ChannelType == EChannelType.None) ||
                (this.ChannelType == EChannelType.Group) ||
                (this.ChannelType == EChannelType.Template) ||
                (!this.IsAutoSync && !isSync))
            {
                cmd = CommandHelpers.PropertyToSetValueCommand(this.GroupName, ((IHaveDelay)this.SelectedChannel).Delay.LocationID, propertyID, value);
                this.CommandConsumer.SendCommand(cmd);
            }
            else if (this.ChannelType == EChannelType.Adhoc)
            {
                foreach (CDelay delay in this.Delays)
                {
                    cmd = CommandHelpers.PropertyToSetValueCommand(this.GroupName, delay.LocationID, propertyID, value);
                    this.CommandConsumer.SendCommand(cmd);
                }
            }
        }
    }
}
