/*
 * Backs a settings view for one or more BMA-2 microphone channels. For each setting it exposes the
 * selected channel's value and an Indeterminate flag that is true when the channels in
 * configChannels disagree. DataModelObjectsChanged rebuilds configChannels from Channels and
 * rebinds to the parent CBMA2DeviceProps, and the CollectionChanged handler then hooks each added
 * channel and its zones so their change events come out as this model's PropertyChanged. Setters
 * and the Sync methods send writes through SetValue or SetObjectValue, which build set-value
 * commands for CommandConsumer: either one for the selected channel or one per channel for ad hoc
 * groups. Dispose detaches the handlers attached here.
 */
using Common;
using WeldeNor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommonUI.Helpers;

namespace CommonUI.Models
{

    /// <summary>
    /// View model for BMA-2 settings; the getters cast SelectedChannel to IBMA2Config or IBMAZones,
    /// so a selected channel of another type makes them throw.
    /// </summary>
    public class BMA2ConfigModel : ExtendedChannelModel
    {
        /// <summary>
        /// Parent device object of the selected channel, whose Name and SerialNumber this model
        /// exposes. It stays null for templates and when the parent lookup fails, so every member
        /// that reads it checks for null first.
        /// </summary>
        private CBMA2DeviceProps DevProps;

        /// <summary>
        /// BMA-2 channels list for multi-channel controls.
        /// </summary>
        public ObservableCollection<IBMA2Config> configChannels { get; private set; } = new ObservableCollection<IBMA2Config>();


        // Constructor.
        public BMA2ConfigModel()
        {
            // Hooking CollectionChanged here means every channel later added to configChannels
            // gets its channel and zone handlers without extra code at the Add site.
            configChannels.CollectionChanged += Bma2ConfigChannels_CollectionChanged;
        }

        // Free property change subscriptions.
        protected override void Dispose(bool disposing)
        {
            // Unsubscribe from property change events.
            if (DevProps != null)
            {
                DevProps.PropertyChanged -= DevProps_PropertyChanged;
            }

            // Detached before the loop and Clear below, so clearing the list does not call the
            // collection handler during disposal.
            configChannels.CollectionChanged -= Bma2ConfigChannels_CollectionChanged;

            // Clear raises a Reset notification with no OldItems, so the collection handler cannot
            // unhook these items; they must be unhooked one by one before the list is emptied.
            foreach (IBMA2Config channel in configChannels)
            {
                channel.PropertyChanged -= Channel_PropertyChanged;
                foreach (CBFZone zone in channel.BFZones)
                {
                    zone.PropertyChanged -= Zone_PropertyChanged;
                }
            }

            // Clear the channels list.
            configChannels.Clear();
        

            // The base cleanup runs last, after this class has released its own subscriptions.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps the event subscriptions in step with configChannels: added channels and their
        /// zones are hooked, and removed ones are unhooked. Reset from Clear carries neither list,
        /// which is why callers unhook items by hand before clearing.
        /// </summary>
        void Bma2ConfigChannels_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // Each added channel gets one channel handler plus one zone handler per entry in
                // its BFZones.
                foreach (IBMAZones newItem in e.NewItems)
                {
                    newItem.PropertyChanged += Channel_PropertyChanged;
                    foreach (CBFZone zone in newItem.BFZones)
                    {
                        zone.PropertyChanged += Zone_PropertyChanged;
                    }
                }
            }

            // Removal mirrors the add branch exactly, so a channel taken out of the list stops
            // raising this model's notifications.
            if (e.OldItems != null)
            {
                foreach (IBMAZones oldItem in e.OldItems)
                {
                    oldItem.PropertyChanged -= Channel_PropertyChanged;
                    foreach (CBFZone zone in oldItem.BFZones)
                    {
                        zone.PropertyChanged -= Zone_PropertyChanged;
                    }
                }
            }


        }
       

        /// <summary>
        /// The sender zone's index is not looked up, so a change to any zone's Enable refreshes all
        /// six zone values and their indeterminate flags.
        /// </summary>
        void Zone_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only Enable is forwarded; other zone property changes are ignored here.
            if (e.PropertyName == nameof(CBFZone.Enable))
            {
                RaisePropertyChanged(nameof(Zone1Enable));
                RaisePropertyChanged(nameof(Zone1EnableIndeterminate));
                RaisePropertyChanged(nameof(Zone2Enable));
                RaisePropertyChanged(nameof(Zone2EnableIndeterminate));
                RaisePropertyChanged(nameof(Zone3Enable));
                RaisePropertyChanged(nameof(Zone3EnableIndeterminate));
                RaisePropertyChanged(nameof(Zone4Enable));
                RaisePropertyChanged(nameof(Zone4EnableIndeterminate));
                RaisePropertyChanged(nameof(Zone5Enable));
                RaisePropertyChanged(nameof(Zone5EnableIndeterminate));
                RaisePropertyChanged(nameof(Zone6Enable));
                RaisePropertyChanged(nameof(Zone6EnableIndeterminate));
            }
        }

        /// <summary>
        /// Maps a changed channel property to the model properties that depend on it, raising both
        /// the value and its Indeterminate flag because either can change when one channel of many
        /// changes.
        /// </summary>
        void Channel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

            switch (e.PropertyName)
            {
                case nameof(CBMA2Microphone.LocateTimeout):
                    RaisePropertyChanged(nameof(LocateTimeout));
                    RaisePropertyChanged(nameof(LocateTimeoutIndeterminate));
                    break;

                case nameof(CBMA2Microphone.MuteOnCommand):
                    RaisePropertyChanged(nameof(MuteOnCommand));
                    RaisePropertyChanged(nameof(MuteOnCommandIndeterminate));
                    break;

                case nameof(CBMA2Microphone.MuteOffCommand):
                    RaisePropertyChanged(nameof(MuteOffCommand));
                    RaisePropertyChanged(nameof(MuteOffCommandIndeterminate));
                    break;

                case nameof(CBMA2Microphone.LedBlinkMode):
                    RaisePropertyChanged(nameof(LedBlinkMode));
                    RaisePropertyChanged(nameof(LedBlinkModeIndeterminate));
                    break;

                case nameof(CBMA2Microphone.BeamConfiguration):
                    RaisePropertyChanged(nameof(BeamConfiguration));
                    RaisePropertyChanged(nameof(BeamConfigurationIndeterminate));
                    break;

                // BFMode also refreshes IsZone6Available, which is computed from BFMode.
                case nameof(CBMA2Microphone.BFMode):
                    RaisePropertyChanged(nameof(BFMode));
                    RaisePropertyChanged(nameof(BFModeIndeterminate));
                    RaisePropertyChanged(nameof(IsZone6Available));
                    break;
                // Properties with no mapped model property raise nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Forwards the device's property name unchanged, so a device Name or SerialNumber change
        /// refreshes the model properties of the same name.
        /// </summary>
        private void DevProps_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Called when the set of channels changes: unhooks and rebuilds configChannels, then
        /// replaces the device subscription.
        /// </summary>
        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            // Clear the configList list.
            foreach (IBMA2Config channel in configChannels)
            {
                // Done before Clear below, because the Reset raised by Clear gives the collection
                // handler no old items to unhook.
                channel.PropertyChanged -= Channel_PropertyChanged;
                foreach (CBFZone zone in channel.BFZones)
                {
                    zone.PropertyChanged -= Zone_PropertyChanged;
                }
            }

            configChannels.Clear();

            // Each Add fires CollectionChanged, which hooks the channel and its zones, so no
            // subscriptions are made in this loop.
            foreach (IChannel item in Channels)
            {
                // A direct cast: a channel in Channels that does not implement IBMA2Config throws
                // InvalidCastException here.
                IBMA2Config channel = (IBMA2Config)item;
                configChannels.Add(channel);
            }

            // Get the properties. The previous device is dropped first, so only one device object
            // feeds PropertyChanged into this model.
            if (DevProps != null)
            {
                DevProps.PropertyChanged -= DevProps_PropertyChanged;
                DevProps = null;
            }
            // Templates get no device object, so Name and SerialNumber read as empty for them.
            if (ChannelType != ChannelBaseModel.EChannelType.Template)
            {
                object parent;
                // If the lookup fails or the parent is another type, DevProps stays null.
                if (KernelManager.GetParent(SelectedChannel.LocationID, out parent) ==
                    Common.Enumerations.EErrorCode.NoError)
                {
                    // A parent of another type is not used, and DevProps stays null.
                    if (parent is CBMA2DeviceProps)
                    {
                        DevProps = parent as CBMA2DeviceProps;
                        DevProps.PropertyChanged += DevProps_PropertyChanged;
                    }
                }
            }

        }

        // Gets or sets the beamforming mode.
        public byte BFMode
        {
            get
            {
                // The value shown is the selected channel's, even when other channels differ;
                // BFModeIndeterminate reports that case.
                return (SelectedChannel as IBMA2Config).BFMode;
            }

            set
            {
                // Update the data
                SetValue(CBMA2Microphone.BFModePropertyID, value);
            }
        }
        /// <summary>
        /// Gets the indeterminate state of the BFMode property.
        /// </summary>
        public bool BFModeIndeterminate
        {
            get
            {
                // Counts distinct values across all channels: with BFMode values 1, 1 and 2 there
                // are two groups, so the result is true. One channel or none gives at most one
                // group and false.
                return configChannels.GroupBy(r => r.BFMode).Count() > 1;
            }

        }

        /// <summary>
        /// Gets the list of strings for mount style property.
        /// </summary>
        public List<string> MountStyleList
        {
            get
            {
                // A new list is built from the EBFMMountStyle enum on each read.
                return PropertyHelpers.EnumToResourceStringList(typeof(EBFMMountStyle));
            }
        }

        /// <summary>
        /// Gets or sets the mute LED mode.
        /// </summary>
        public byte LedBlinkMode
        {
            get
            {
                return (SelectedChannel as IBMA2Config).LedBlinkMode;
            }

            set
            {
                // Routed through SetValue, so the channel type and auto-sync state decide whether
                // one or all channels receive it.
                SetValue(CBMA2Microphone.LedBlinkModePropertyID, value);
            }
        }
        /// <summary>
        /// Gets the indeterminate state of the LedBlinkMode property.
        /// </summary>
        public bool LedBlinkModeIndeterminate
        {
            get
            {
                // Same distinct-value test as BFModeIndeterminate; for example, modes 0 and 0 give
                // one group and false.
                return configChannels.GroupBy(r => r.LedBlinkMode).Count() > 1;
            }
        }

        /// <summary>
        /// Gets the list of strings for LedBlinkMode ID property.
        /// </summary>
        public List<string> LedBlinkModeList
        {
            get
            {
                // The choices are built from the EBFMMuteLEDMode enum on each read.
                return PropertyHelpers.EnumToResourceStringList(typeof(EBFMMuteLEDMode));
            }
        }

        /// <summary>
        /// Gets or sets the locate timeout in seconds.
        /// </summary>
        public uint LocateTimeout
        {
            get
            {
                return (SelectedChannel as IBMA2Config).LocateTimeout;
            }

            set
            {
                // Update the data
                SetValue(CBMA2Microphone.LocateTimeoutPropertyID, value);
            }
        }
        /// <summary>
        /// Gets the indeterminate state of the LocateTimeout property.
        /// </summary>
        public bool LocateTimeoutIndeterminate
        {
            get
            {
                // True as soon as two channels hold different timeouts; an empty configChannels
                // gives false.
                return configChannels.GroupBy(r => r.LocateTimeout).Count() > 1;
            }

        }
        /// <summary>
        /// Gets the minimum locate timeout in seconds.
        /// </summary>
        public uint LocateTimeoutMin { get { return CBMA2Microphone.LocateTimeoutMin; } }

        /// <summary>
        /// Gets the maximum locate timeout in seconds.
        /// </summary>
        public uint LocateTimeoutMax { get { return CBMA2Microphone.LocateTimeoutMax; } }

        /// <summary>
        /// Gets the locate timeout increment in seconds.
        /// </summary>
        public uint LocateTimeoutIncrement { get { return CBMA2Microphone.LocateTimeoutIncrement; } }

        /// <summary>
        /// Gets or sets the beam configuration.
        /// </summary>
        public short BeamConfiguration
        {
            get
            {
                // Uses a direct cast where the neighbouring getters use as; for a non-IBMA2Config
                // channel this throws InvalidCastException instead of NullReferenceException.
                return ((IBMA2Config)SelectedChannel).BeamConfiguration;
            }

            set
            {
                SetValue(CBMA2Microphone.BeamConfigurationPropertyID, value);
            }
        }

        /// <summary>
        /// Gets the indeterminate state of the BeamConfiguration property.
        /// </summary>
        public bool BeamConfigurationIndeterminate
        {
            get
            {
                return configChannels.GroupBy(r => r.BeamConfiguration).Count() > 1;
            }

        }

        /// <summary>
        /// Gets or sets the command string that will be issued when the device is unmuted.
        /// </summary>
        public string MuteOffCommand
        {
            get
            {
                return (SelectedChannel as IBMA2Config).MuteOffCommand;
            }

            set
            {
                SetValue(CBMA2Microphone.MuteOffCommandPropertyID, value);
            }
        }
        /// <summary>
        /// Gets the indeterminate state of the MuteOffCommand property.
        /// </summary>
        public bool MuteOffCommandIndeterminate
        {
            get
            {
                // Strings are grouped by value equality, so null and empty count as different
                // values here.
                return configChannels.GroupBy(r => r.MuteOffCommand).Count() > 1;
            }

        }
        /// <summary>
        /// Gets or sets the command string that will be issued when the device is muted.
        /// </summary>
        public string MuteOnCommand
        {
            get
            {
                return (SelectedChannel as IBMA2Config).MuteOnCommand;
            }

            set
            {
                SetValue(CBMA2Microphone.MuteOnCommandPropertyID, value);
            }
        }
        /// <summary>
        /// Gets the indeterminate state of the MuteOnCommand property.
        /// </summary>
        public bool MuteOnCommandIndeterminate
        {
            get
            {
                return configChannels.GroupBy(r => r.MuteOnCommand).Count() > 1;
            }

        }

        /// <summary>
        /// Gets or sets the Zone1Enable.
        /// </summary>
        public byte Zone1Enable
        {
            get
            {
                // Indexes the zone list directly, so the selected channel needs at least six zones
                // for the six zone properties to work.
                return (SelectedChannel as IBMAZones).BFZones[0].Enable;
            }

            set
            {
                // Zones are separate objects with their own location, so the zone's LocationID is
                // passed rather than the channel's.
                SetObjectValue((SelectedChannel as IBMAZones).BFZones[0].LocationID, CBFZone.EnablePropertyID, value);
            }
        }
        /// <summary>
        /// Gets the indeterminate state of the Zone1Enable property.
        /// </summary>
        public bool Zone1EnableIndeterminate
        {
            get
            {
                // Set by the first channel only; each later channel is compared against its value.
                Boolean First = true;
                byte b = 0;

                // Example: zone-1 Enable values 1, 1 and 0 give b = 1, and the third channel
                // returns true. The first channel is compared with itself and never triggers a
                // return.
                foreach (IBMAZones IChannel in configChannels)
                {
                    if (First)
                    {
                        b = IChannel.BFZones[0].Enable;
                        First = false;
                    }

                    if (IChannel.BFZones[0].Enable != b)
                    {
                        return true;
                    }
                }
                // Reached when every channel matches the first or the list is empty.
                return false;
            }
        }



        /// <summary>
        /// Gets or sets the Zone2Enable.
        /// </summary>
        public byte Zone2Enable
        {
            get
            {
                // Same pattern as Zone1Enable with the zone at index 1.
                return (SelectedChannel as IBMAZones).BFZones[1].Enable;
            }

            set
            {
                SetObjectValue((SelectedChannel as IBMAZones).BFZones[1].LocationID, CBFZone.EnablePropertyID, value);
            }
        }
        /// <summary>
        /// Gets the indeterminate state of the Zone2Enable property.
        /// </summary>
        public bool Zone2EnableIndeterminate
        {
            get
            {
                Boolean First = true;
                byte b = 0;

                foreach (IBMAZones IChannel in configChannels)
                {
                    if (First)
                    {
                        b = IChannel.BFZones[1].Enable;
                        First = false;
                    }

                    // Stops at the first channel that differs, so the remaining channels are not
                    // read.
                    if (IChannel.BFZones[1].Enable != b)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the Zone3Enable.
        /// </summary>
        public byte Zone3Enable
        {
            get
            {
                return (SelectedChannel as IBMAZones).BFZones[2].Enable;
            }

            set
            {
                SetObjectValue((SelectedChannel as IBMAZones).BFZones[2].LocationID, CBFZone.EnablePropertyID, value);
            }
        }
        /// <summary>
        /// Gets the indeterminate state of the Zone3Enable property.
        /// </summary>
        public bool Zone3EnableIndeterminate
        {
            get
            {
                Boolean First = true;
                byte b = 0;

                foreach (IBMAZones IChannel in configChannels)
                {
                    if (First)
                    {
                        b = IChannel.BFZones[2].Enable;
                        First = false;
                    }

                    if (IChannel.BFZones[2].Enable != b)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the Zone4Enable.
        /// </summary>
        public byte Zone4Enable
        {
            get
            {
                return (SelectedChannel as IBMAZones).BFZones[3].Enable;
            }

            set
            {
                SetObjectValue((SelectedChannel as IBMAZones).BFZones[3].LocationID, CBFZone.EnablePropertyID, value);
            }
        }
        /// <summary>
        /// Gets the indeterminate state of the Zone4Enable property.
        /// </summary>
        public bool Zone4EnableIndeterminate
        {
            get
            {
                Boolean First = true;
                byte b = 0;

                foreach (IBMAZones IChannel in configChannels)
                {
                    if (First)
                    {
                        b = IChannel.BFZones[3].Enable;
                        First = false;
                    }

                    if (IChannel.BFZones[3].Enable != b)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the Zone5Enable.
        /// </summary>
        public byte Zone5Enable
        {
            get
            {
                return (SelectedChannel as IBMAZones).BFZones[4].Enable;
            }

            set
            {
                SetObjectValue((SelectedChannel as IBMAZones).BFZones[4].LocationID, CBFZone.EnablePropertyID, value);
            }
        }
        /// <summary>
        /// Gets the indeterminate state of the Zone5Enable property.
        /// </summary>
        public bool Zone5EnableIndeterminate
        {
            get
            {
                Boolean First = true;
                byte b = 0;

                foreach (IBMAZones IChannel in configChannels)
                {
                    if (First)
                    {
                        b = IChannel.BFZones[4].Enable;
                        First = false;
                    }

                    if (IChannel.BFZones[4].Enable != b)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the Zone6Enable.
        /// </summary>
        public byte Zone6Enable
        {
            get
            {
                // Reads index 5, the sixth zone; whether it applies depends on IsZone6Available.
                return (SelectedChannel as IBMAZones).BFZones[5].Enable;
            }

            set
            {
                SetObjectValue((SelectedChannel as IBMAZones).BFZones[5].LocationID, CBFZone.EnablePropertyID, value);
            }
        }
        /// <summary>
        /// Gets the indeterminate state of the Zone6Enable property.
        /// </summary>
        public bool Zone6EnableIndeterminate
        {
            get
            {
                Boolean First = true;
                byte b = 0;

                foreach (IBMAZones IChannel in configChannels)
                {
                    if (First)
                    {
                        b = IChannel.BFZones[5].Enable;
                        First = false;
                    }

                    if (IChannel.BFZones[5].Enable != b)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the enabled state of Zone 6 dependent on the BF mode.
        /// </summary>
        public bool IsZone6Available
        {
            get
            {
                // True only for BFMode values 1 and 2; every other value disables zone 6.
                return (SelectedChannel as IBMA2Config).BFMode == 1 || (SelectedChannel as IBMA2Config).BFMode == 2;
            }

        }

        /// <summary>
        /// Gets the list of macro strings for macro muting property.
        /// </summary>
        public ObservableCollection<string> Macros
        {
            get
            {
                object parent;
                List<string> MacroNames = new List<string>();
                // The macros come from the parent of the room location, not from the channel; if
                // the lookup fails or that parent is not a CSubroom, the list stays empty.
                if(KernelManager.GetParent(Config.RoomLocationID, out parent) == Common.Enumerations.EErrorCode.NoError)
                {
                    CSubroom current = parent as CSubroom;
                    if (current != null)
                    {
                        // Takes the names in the subroom's own order; duplicate names are kept.
                        MacroNames = current.Macros.Select(x => x.Name).ToList();
                    }

                }
                //Add an empty entry to the list, to allow for no mute function.
                MacroNames.Insert(0, string.Empty);
                // A new collection is returned on each read, so a bound control gets a fresh list
                // each time the property is read.
                return new ObservableCollection<string>(MacroNames);
            }
        }
        public bool AreNameSerialAvailable
        {
            get
            {
                // Name and serial are editable only for a stand-alone channel that is not
                // connected.
                return !IsConnected && ChannelType == ChannelBaseModel.EChannelType.StandAlone;
            }
        }

        public string Name
        {
            get
            {
                // Templates have no device, so an empty name is returned even if DevProps was left
                // set.
                if (ChannelType == ChannelBaseModel.EChannelType.Template)
                {
                    return string.Empty;
                }

                if(DevProps != null)
                  return DevProps.Name;

                return String.Empty;
            }

            set
            {
                // Writes are dropped silently when there is no device or the channel is a
                // template.
                if (DevProps != null && ChannelType != ChannelBaseModel.EChannelType.Template)
                    SetObjectValue(DevProps.LocationID, CBMA2DeviceProps.NamePropertyID, value);
            }
        }
        public uint NameMax
        {
            get
            {
                return CBMA2DeviceProps.NameMax;
            }
        }
        public string SerialNumber
        {
            get
            {
                // Unlike Name, this getter does not check for templates; it relies on DevProps
                // being null for them.
                if (DevProps == null)
                {
                    return string.Empty;
                }
                return DevProps.SerialNumber;
            }

            set
            {
                // Sent as an object write to the device's location, not to the channel's.
                if (DevProps != null)
                    SetObjectValue(DevProps.LocationID, CBMA2DeviceProps.SerialNumberPropertyID, value);
            }
        }
        public uint SerialNumberMax
        {
            get
            {
                return CBMA2DeviceProps.SerialNumberMax;
            }
        }

        public bool IsTemplate
        {
            get
            {
                return ChannelType == ChannelBaseModel.EChannelType.Template;
            }
        }
        public bool IsMacroMuteAvailable
        {
            get
            {
                // Hidden both while a macro is being recorded and for templates.
                return (UseContext != Enumerations.EUseContext.MacroRecord && !(ChannelType == ChannelBaseModel.EChannelType.Template));

            }
        }

        public bool IsGroup
        {
            get
            {
                return (ChannelType == ChannelBaseModel.EChannelType.Group );
            }
        }

        public void SyncMuteOnCommand()
        {
            // Writes the selected channel's current value back with isSync set; for an ad hoc
            // group this pushes it to every channel even when IsAutoSync is off.
            SetValue(CBMA2Microphone.MuteOnCommandPropertyID, MuteOnCommand, true);
        }
        public void SyncMuteOffCommand()
        {
            SetValue(CBMA2Microphone.MuteOffCommandPropertyID, MuteOffCommand, true);
        }

        public void SyncZone1Enable()
        {
            // The same sync for zone 1: the selected channel's zone Enable value is sent to the
            // zone at index 0 of each channel.
            SetObjectValue((SelectedChannel as IBMAZones).BFZones[0].LocationID, CBFZone.EnablePropertyID, Zone1Enable, true);
        }
        public void SyncZone2Enable()
        {
            SetObjectValue((SelectedChannel as IBMAZones).BFZones[1].LocationID, CBFZone.EnablePropertyID, Zone2Enable, true);
        }
        public void SyncZone3Enable()
        {
            SetObjectValue((SelectedChannel as IBMAZones).BFZones[2].LocationID, CBFZone.EnablePropertyID, Zone3Enable, true);
        }
        public void SyncZone4Enable()
        {
            SetObjectValue((SelectedChannel as IBMAZones).BFZones[3].LocationID, CBFZone.EnablePropertyID, Zone4Enable, true);
        }
        public void SyncZone5Enable()
        {
            SetObjectValue((SelectedChannel as IBMAZones).BFZones[4].LocationID, CBFZone.EnablePropertyID, Zone5Enable, true);
        }
        public void SyncZone6Enable()
        {
            SetObjectValue((SelectedChannel as IBMAZones).BFZones[5].LocationID, CBFZone.EnablePropertyID, Zone6Enable, true);
        }

        public void SyncLedBlinkMode()
        {
            // Pushes the selected channel's blink mode to the others through the sync path.
            SetValue(CBMA2Microphone.LedBlinkModePropertyID, LedBlinkMode, true);
        }

        #region HelperMethods

        /// <summary>
        /// Sets the given property with the given value.
        /// </summary>
        private void SetValue(UInt32 propertyID, object value, bool isSync = false)
        {
            // The single-target path is used for the enum's default type, Group and Template, and
            // whenever auto-sync is off and this is not a sync call. Example: an Adhoc channel
            // with IsAutoSync false and isSync false still takes this branch.
            if ((ChannelType == default(ChannelBaseModel.EChannelType)) || (ChannelType == ChannelBaseModel.EChannelType.Group)
                || (ChannelType == ChannelBaseModel.EChannelType.Template) || (!IsAutoSync && !isSync))
            {
                // The command targets only the selected channel's location; GroupName is passed
                // through unchanged.
                ICmd cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, SelectedChannel.LocationID,
                                                                    propertyID, value);

                CommandConsumer.SendCommand(cmd);
            }
            else if (ChannelType == ChannelBaseModel.EChannelType.Adhoc) // Adhoc Group Property
            {
                // Reached only for Adhoc when auto-sync is on or isSync is true; one command per
                // channel is sent. Other channel types in that state send nothing.
                foreach (IBMA2Config channel in configChannels)
                {
                    ICmd cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, ((IChannel)channel).LocationID,
                                                                        propertyID, value);
                    CommandConsumer.SendCommand(cmd);
                }
            }

        }

        /// <summary>
        /// Sets the given property with the given value.
        /// </summary>
        private void SetObjectValue(CLocationID locationID, UInt32 propertyID, object value, bool isSync = false)
        {
            // Same routing rule as SetValue, applied to objects owned by a channel, such as zones
            // or device properties.
            if ((ChannelType == default(ChannelBaseModel.EChannelType)) || (ChannelType == ChannelBaseModel.EChannelType.Group) || (ChannelType == ChannelBaseModel.EChannelType.Template) || (!IsAutoSync && !isSync))
            {
                ICmd cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, locationID,
                                                                propertyID, value);
                // The given location is used as is; in the single-target case it already belongs
                // to the selected channel's zone or device.
                CommandConsumer.SendCommand(cmd);
            }
            else if (ChannelType == ChannelBaseModel.EChannelType.Adhoc) // Adhoc Group Property
            {
                // This loop iterates Channels, not configChannels.
                foreach (IChannel channel in Channels)
                {
                    // Each channel's location is combined with the given object location, so the
                    // write reaches the matching object under every channel rather than the
                    // selected channel's own object.
                    ICmd cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, LocationIDHelpers.MergeLocationIDs(channel.LocationID, locationID),
                                                                        propertyID, value);
                    CommandConsumer.SendCommand(cmd);
                }
            }

        }

        #endregion HelperMethods
    }
}
