/*
 * Presents the beam-form device settings of all entries in Channels as one bindable view model.
 * When the base signals new data model objects, DataModelObjectsChanged rebuilds DeviceProperties
 * from Channels. The collection's change handler then attaches Channel_PropertyChanged to each
 * added entry, so device changes reach the UI as this model's notifications. Value getters read
 * only the selected channel, and the Indeterminate getters scan every entry for disagreement.
 * Setters go through SetValue, which addresses either the selected channel or every device.
 */
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using WeldeNor;

namespace CommonUI.Models
{
    /// <summary>
    /// Provides a View Model abstraction of CTK Beam Form 2 Device Properties.
    /// </summary>
    public class CTKBeamForm2DevicePropsModel : ExtendedChannelModel
    {
        /// <summary>
        /// Filled only by DataModelObjectsChanged. Adding or removing entries here attaches or
        /// detaches the relay through DeviceProperties_CollectionChanged.
        /// </summary>
        public ObservableCollection<IHaveCTKBeamForm2DeviceProps> DeviceProperties { get; private set; } = new ObservableCollection<IHaveCTKBeamForm2DeviceProps>();

        // ====================================================================
        //
        // LifeCycle (Constructor / Dispose)
        //
        /////////////////////////////////////////////////////////////////////

        public CTKBeamForm2DevicePropsModel()
            : base()
        {
            // Hooked before any items exist, so every later Add wires up the new entry.
            this.DeviceProperties.CollectionChanged += new NotifyCollectionChangedEventHandler(DeviceProperties_CollectionChanged);
        }
       
        protected override void Dispose(bool disposing)
        {
            // A newly built delegate still removes the earlier one, because delegate equality
            // compares target and method.
            this.DeviceProperties.CollectionChanged -= new NotifyCollectionChangedEventHandler(DeviceProperties_CollectionChanged);
            // Detaching each entry stops the devices from keeping this model reachable through
            // their PropertyChanged events.
            foreach (var prop in this.DeviceProperties)
            {
                prop.PropertyChanged -= Channel_PropertyChanged;
            }

            base.Dispose(disposing);
        }
                
        /// <summary>
        /// Builds the list from Channels, not from selectedChannel alone, so the Indeterminate
        /// getters see every entry.
        /// </summary>
        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            // cleanup the current list
            foreach (var p in this.DeviceProperties)
            {
                // Detached by hand because Clear raises a Reset notification with no OldItems, so
                // DeviceProperties_CollectionChanged cannot unsubscribe them.
                p.PropertyChanged -= Channel_PropertyChanged;
            }
            this.DeviceProperties.Clear();

            // add in the new device properties - order in list is not relevant
            foreach (var ch in this.Channels)
            {
                // Every channel must implement IHaveCTKBeamForm2DeviceProps, or this cast throws
                // InvalidCastException partway through the rebuild.
                IHaveCTKBeamForm2DeviceProps p = (IHaveCTKBeamForm2DeviceProps)ch;
                this.DeviceProperties.Add(p);
            }
        }

        // ====================================================================
        //
        // Utilitiy Methods for adding/removing device property callbacks.
        //
        /////////////////////////////////////////////////////////////////////
                
        void DeviceProperties_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems is null for Reset and Remove. A Replace fills both lists, so both branches
            // run.
            if (e.NewItems != null)
            {
                foreach (IHaveCTKBeamForm2DeviceProps item in e.NewItems)
                {
                    item.PropertyChanged += Channel_PropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (IHaveCTKBeamForm2DeviceProps item in e.OldItems)
                {
                    item.PropertyChanged -= Channel_PropertyChanged;
                }
            }
        }



        // ====================================================================
        //
        // Property Event Handlers
        //
        /////////////////////////////////////////////////////////////////////
                

        void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raises the matching property and its Indeterminate companion, since one device
            // changing can make the entries agree or disagree. PoeSwitchPosition has no companion,
            // and other names are ignored.
            switch (e.PropertyName)
            {
                case "CTBFMode":
                    this.RaisePropertyChanged("CTBFMode");
                    this.RaisePropertyChanged("CTBFModeIndeterminate");
                    break;
                case "MuteBrightness":
                    this.RaisePropertyChanged("MuteBrightness");
                    this.RaisePropertyChanged("MuteBrightnessIndeterminate");
                    break;
                case "UnMuteBrightness":
                    this.RaisePropertyChanged("UnMuteBrightness");
                    this.RaisePropertyChanged("UnMuteBrightnessIndeterminate");
                    break;
                case "PoeSwitchPosition":
                    this.RaisePropertyChanged("PoeSwitchPosition");
                    break;
                default:
                    return;
            }
        }

        // ====================================================================
        //
        // Utilitiy Methods for Device Properties.
        //
        /////////////////////////////////////////////////////////////////////

        //CTBFMode
        public byte CTBFMode
        {
            get
            {
                // Needs a selected channel: a null SelectedChannel makes this access throw. With
                // several entries this shows only one device's value.
                return ((IHaveCTKBeamForm2DeviceProps)this.SelectedChannel).CTBFMode;
            }
            set
            {
                // The property ID is a literal. SetValue decides whether it reaches the selected
                // channel or every device.
                SetValue(273u, value);
            }
        }

        public bool CTBFModeIndeterminate
        {
            get
            {
                // Returns true as soon as an entry's mode differs from the first entry's. The
                // first pass compares that entry with itself, so an empty or one-entry list gives
                // false. Modes 2, 2, 4 give start 2, a match, then a mismatch and true.
                bool first = true;
                // This start value is never compared, since the first loop pass overwrites it.
                EBFMode startMode = EBFMode.EBFM_MAX;
                foreach (IHaveCTKBeamForm2DeviceProps p in DeviceProperties)
                {
                    if (first)
                    {
                        startMode = (EBFMode)p.CTBFMode;
                        first = false;
                    }

                    if(p.CTBFMode != (int)startMode)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        
        // MuteBrightness
        public byte MuteBrightness
        {
            get
            {
                return ((IHaveCTKBeamForm2DeviceProps)this.SelectedChannel).MuteBrightness;                  
            }
            set
            {                
                SetValue(270u, value);
            }
        }

        public bool MuteBrightnessIndeterminate
        {
            get
            {
                bool first = true;
                byte startLevel = 0;
                foreach (IHaveCTKBeamForm2DeviceProps p in DeviceProperties)
                {
                    if (first)
                    {
                        startLevel = p.MuteBrightness;
                        first = false;
                    }

                    // Levels 10, 10, 10 run to the end without a mismatch and give false.
                    if (p.MuteBrightness != startLevel)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        // UnMuteBrightness
        public byte UnMuteBrightness
        {
            get
            {
                return ((IHaveCTKBeamForm2DeviceProps)this.SelectedChannel).UnMuteBrightness;
            }
            set
            {
                SetValue(271u, value);
            }
        }

        public bool UnMuteBrightnessIndeterminate
        {
            get
            {
                bool first = true;
                byte startMode = 0;
                foreach (IHaveCTKBeamForm2DeviceProps p in DeviceProperties)
                {
                    if (first)
                    {
                        startMode = p.UnMuteBrightness;
                        first = false;
                    }

                    if (p.UnMuteBrightness != startMode)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        // Read only properties
        public byte PoeSwitchPosition
        {
            get
            {
                // Read-only: there is no setter, so no command is sent, though changes to it are
                // still relayed.
                return ((IHaveCTKBeamForm2DeviceProps)this.SelectedChannel).PoeSwitchPosition;
            }
        }
                
        /// <summary>
        /// Sends one command to the selected channel's LocationID when the type is NoChannel, Group
        /// or Template, or when neither IsAutoSync nor isSync is set. Otherwise an Adhoc type gets
        /// one command per entry of DeviceProperties, and any other type sends nothing. Example:
        /// Adhoc with IsAutoSync false and isSync false sends one command; with IsAutoSync true and
        /// three devices it sends three.
        /// </summary>
        private void SetValue(uint propertyID, object value, bool isSync = false)
        {
            // The default behavior is to turn on autoSync whenever we are not
            // in ADHOC (single channel select) mode.
            if (ChannelType == ChannelBaseModel.EChannelType.NoChannel ||
                ChannelType == ChannelBaseModel.EChannelType.Group ||
                ChannelType == ChannelBaseModel.EChannelType.Template ||
                (IsAutoSync == false && isSync == false))
            {
                var cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, ((IHaveCTKBeamForm2DeviceProps)
                    this.SelectedChannel).LocationID,
                    propertyID,
                    value);

                CommandConsumer.SendCommand(cmd);
            }
            else if (ChannelType == ChannelBaseModel.EChannelType.Adhoc)
            {
                // Each command carries the same property ID and value, addressed by that device's
                // LocationID.
                foreach (IHaveCTKBeamForm2DeviceProps device in DeviceProperties)
                {
                    var cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, device.LocationID,
                    propertyID,
                    value);

                    CommandConsumer.SendCommand(cmd);
                }
            }
        }
    }

}
