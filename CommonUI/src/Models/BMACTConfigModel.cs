/*
 * Presents the configuration of one or more channels as a single bindable view model, reading
 * displayed values from SelectedChannel and reporting through the Indeterminate properties whether
 * the channels in configChannels disagree. configChannels is rebuilt from Channels whenever
 * DataModelObjectsChanged runs, and adding to it hooks each channel and each of its BFZones so
 * their change events are re-raised under this model's property names. Writes never touch the
 * channel objects directly: setters and Sync methods build set-value commands through SetValue or
 * SetObjectValue and send them to CommandConsumer, targeting either the selected channel alone or
 * every channel in Adhoc mode. DevProps, the selected channel's parent device properties found
 * through KernelManager.GetParent, supplies Name and SerialNumber and has its change events
 * forwarded unchanged.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using CommonUI.Helpers;
using WeldeNor;

namespace CommonUI.Models
{
    /// <summary>
    /// Reads SelectedChannel, Channels, ChannelType, IsAutoSync, IsConnected, GroupName,
    /// CommandConsumer and KernelManager from its base class.
    /// </summary>
    public class BMACTConfigModel : ExtendedChannelModel
    {
        /// <summary>
        /// Mirrors Channels cast to IBMACTConfig; it is never reassigned here, so the
        /// CollectionChanged subscription made in the constructor stays attached to the same
        /// instance for the model's lifetime.
        /// </summary>
        public ObservableCollection<IBMACTConfig> configChannels { get; private set; } = new ObservableCollection<IBMACTConfig>();

        /// <summary>
        /// Null for templates, when GetParent fails, or when the parent is not a CBMACTDeviceProps;
        /// Name and SerialNumber check for null before using it.
        /// </summary>
        private CBMACTDeviceProps DevProps;

        /// <summary>
        /// Hooking the collection handler before any item is added ensures every later Add
        /// subscribes that channel and its zones.
        /// </summary>
        public BMACTConfigModel()
        {
            configChannels.CollectionChanged += Bma2ConfigChannels_CollectionChanged;
        }

        /// <summary>
        /// The collection handler is detached before the explicit per-item unhooking, and Clear
        /// raises Reset with no OldItems, so channel and zone handlers must be removed by hand here
        /// or the channels would keep referencing this model. This runs whatever the disposing flag
        /// is.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (DevProps != null)
            {
                DevProps.PropertyChanged -= DevProps_PropertyChanged;
            }
            configChannels.CollectionChanged -= Bma2ConfigChannels_CollectionChanged;
            foreach (IBMACTConfig channel in configChannels)
            {
                channel.PropertyChanged -= Channel_PropertyChanged;
                foreach (CBFZone zone in channel.BFZones)
                {
                    zone.PropertyChanged -= Zone_PropertyChanged;
                }
            }
            configChannels.Clear();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Items are cast to IBMAZones here although the collection is typed IBMACTConfig, so an
        /// item that does not also implement IBMAZones throws InvalidCastException during the
        /// foreach. A Reset from Clear has both NewItems and OldItems null, so nothing happens.
        /// </summary>
        private void Bma2ConfigChannels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // Zones are hooked once per Add, using the BFZones contents at that moment.
                foreach (IBMAZones channel in e.NewItems)
                {
                    channel.PropertyChanged += Channel_PropertyChanged;
                    foreach (CBFZone zone in channel.BFZones)
                    {
                        zone.PropertyChanged += Zone_PropertyChanged;
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (IBMAZones channel in e.OldItems)
                {
                    channel.PropertyChanged -= Channel_PropertyChanged;
                    foreach (CBFZone zone in channel.BFZones)
                    {
                        zone.PropertyChanged -= Zone_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// The sender's zone index is not examined, so an Enable change on any zone refreshes all
        /// six ZoneNEnable and ZoneNEnableIndeterminate pairs; other zone property names are
        /// ignored.
        /// </summary>
        private void Zone_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enable")
            {
                RaisePropertyChanged("Zone1Enable");
                RaisePropertyChanged("Zone1EnableIndeterminate");
                RaisePropertyChanged("Zone2Enable");
                RaisePropertyChanged("Zone2EnableIndeterminate");
                RaisePropertyChanged("Zone3Enable");
                RaisePropertyChanged("Zone3EnableIndeterminate");
                RaisePropertyChanged("Zone4Enable");
                RaisePropertyChanged("Zone4EnableIndeterminate");
                RaisePropertyChanged("Zone5Enable");
                RaisePropertyChanged("Zone5EnableIndeterminate");
                RaisePropertyChanged("Zone6Enable");
                RaisePropertyChanged("Zone6EnableIndeterminate");
            }
        }

        /// <summary>
        /// Each handled name re-raises the value and its Indeterminate companion, because a change
        /// on any channel can alter whether the channels still agree. The string match is
        /// case-sensitive, so "UnmuteColor" must match the channel's name exactly; unlisted names
        /// are dropped.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "CTBFMode":
                    RaisePropertyChanged("CTBFMode");
                    RaisePropertyChanged("CTBFModeIndeterminate");
                    // IsZone6Available is computed from CTBFMode, so it must refresh with it.
                    RaisePropertyChanged("IsZone6Available");
                    break;

                case "LocateTimeout":
                    RaisePropertyChanged("LocateTimeout");
                    RaisePropertyChanged("LocateTimeoutIndeterminate");
                    break;

                case "MuteLedBlinkMode":
                    RaisePropertyChanged("MuteLedBlinkMode");
                    RaisePropertyChanged("MuteLedBlinkModeIndeterminate");
                    break;

                case "UnMuteLedBlinkMode":
                    RaisePropertyChanged("UnMuteLedBlinkMode");
                    RaisePropertyChanged("UnMuteLedBlinkModeIndeterminate");
                    break;

                case "MuteBrightness":
                    RaisePropertyChanged("MuteBrightness");
                    RaisePropertyChanged("MuteBrightnessIndeterminate");
                    break;

                case "UnMuteBrightness":
                    RaisePropertyChanged("UnMuteBrightness");
                    RaisePropertyChanged("UnMuteBrightnessIndeterminate");
                    break;

                case "MuteColor":
                    RaisePropertyChanged("MuteColor");
                    RaisePropertyChanged("MuteColorIndeterminate");
                    break;

                case "UnmuteColor":
                    RaisePropertyChanged("UnmuteColor");
                    RaisePropertyChanged("UnmuteColorIndeterminate");
                    break;

                default:
                    break;
            }
        }

        private void DevProps_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Forwards the name unchanged, so bindings on Name or SerialNumber refresh when the
            // device properties raise those same names.
            RaisePropertyChanged(e.PropertyName);
        }

        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            // Clear below raises Reset with no OldItems, so the channel and zone handlers are unhooked here
            // by hand. Add then re-subscribes each channel through the collection handler.
            foreach (var config in configChannels)
            {
                config.PropertyChanged -= Channel_PropertyChanged;
                foreach (CBFZone zone in config.BFZones)
                {
                    zone.PropertyChanged -= Zone_PropertyChanged;
                }
            }
            configChannels.Clear();
            // Each cast to IBMACTConfig throws if a channel lacks that interface; each Add runs
            // the collection handler, which hooks the channel and its zones.
            foreach (var channel in Channels)
            {
                var configChannel = (IBMACTConfig)channel;
                configChannels.Add(configChannel);
            }

            Common.Enumerations.EErrorCode err;

            // Templates skip the parent lookup. If GetParent fails or the parent is not a
            // CBMACTDeviceProps, DevProps stays null.
            if (DevProps != null)
            {
                // The previous device is unhooked and forgotten before the lookup, so a failed
                // lookup or a template leaves DevProps null instead of pointing at the previous
                // selection's device.
                DevProps.PropertyChanged -= DevProps_PropertyChanged;
                DevProps = null;
            }
            if (ChannelType != ChannelBaseModel.EChannelType.Template)
            {
                object Parent;
                // Only the selected channel's parent is looked up, so with several channels Name
                // and SerialNumber describe the selected one alone.
                err = KernelManager.GetParent(SelectedChannel.LocationID, out Parent);
                if (err == Common.Enumerations.EErrorCode.OK)
                {
                    CBMACTDeviceProps devProps = Parent as CBMACTDeviceProps;
                    if (devProps != null)
                    {
                        DevProps = devProps;
                        DevProps.PropertyChanged += DevProps_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// The setter only sends a command; the displayed value changes when the channel raises
        /// CTBFMode and Channel_PropertyChanged re-raises it.
        /// </summary>
        public byte CTBFMode
        {
            get
            {
                return ((IBMACTConfig)SelectedChannel).CTBFMode;
            }
            set
            {
                SetValue(CBMACTMicrophone.CTBFModePropertyID, value);
            }
        }

        /// <summary>
        /// GroupBy yields one group per distinct value: modes 1, 1, 2 give two groups and true; one
        /// channel or an empty collection gives false.
        /// </summary>
        public bool CTBFModeIndeterminate
        {
            get
            {
                return configChannels.GroupBy(r => r.CTBFMode).Count() > 1;
            }
        }

        /// <summary>
        /// Rebuilt from the EBFMode enum on every read.
        /// </summary>
        public List<string> BFModeList
        {
            get
            {
                return PropertyHelpers.EnumToResourceStringList(typeof(EBFMode));
            }
        }

        public uint LocateTimeout
        {
            get
            {
                return ((IBMACTConfig)SelectedChannel).LocateTimeout;
            }
            set
            {
                SetValue(CBMACTMicrophone.LocateTimeoutPropertyID, value);
            }
        }

        public bool LocateTimeoutIndeterminate
        {
            get
            {
                return configChannels.GroupBy(r => r.LocateTimeout).Count() > 1;
            }
        }

        /// <summary>
        /// LocateTimeoutMin, LocateTimeoutMax and LocateTimeoutIncrement pass through static values
        /// of CBMACTMicrophone for range-limited editors.
        /// </summary>
        public uint LocateTimeoutMin
        {
            get
            {
                return CBMACTMicrophone.LocateTimeoutMin;
            }
        }

        public uint LocateTimeoutMax
        {
            get
            {
                return CBMACTMicrophone.LocateTimeoutMax;
            }
        }

        public uint LocateTimeoutIncrement
        {
            get
            {
                return CBMACTMicrophone.LocateTimeoutIncrement;
            }
        }

        /// <summary>
        /// Built from ECTBFMMuteLEDMode on each read; this class defines no separate list for
        /// UnMuteLedBlinkMode.
        /// </summary>
        public List<string> MuteLedBlinkModeList
        {
            get
            {
                return PropertyHelpers.EnumToResourceStringList(typeof(ECTBFMMuteLEDMode));
            }
        }

        public byte UnMuteLedBlinkMode
        {
            get
            {
                return ((IBMACTConfig)SelectedChannel).UnMuteLedBlinkMode;
            }
            set
            {
                SetValue(CBMACTMicrophone.UnMuteLedBlinkModePropertyID, value);
            }
        }

        public bool UnMuteLedBlinkModeIndeterminate
        {
            get
            {
                return configChannels.GroupBy(r => r.UnMuteLedBlinkMode).Count() > 1;
            }
        }

        public byte MuteLedBlinkMode
        {
            get
            {
                return ((IBMACTConfig)SelectedChannel).MuteLedBlinkMode;
            }
            set
            {
                SetValue(CBMACTMicrophone.MuteLedBlinkModePropertyID, value);
            }
        }

        public bool MuteLedBlinkModeIndeterminate
        {
            get
            {
                return configChannels.GroupBy(r => r.MuteLedBlinkMode).Count() > 1;
            }
        }

        /// <summary>
        /// Built from EBFMBrightness on each read; there is no separate list for UnMuteBrightness
        /// here.
        /// </summary>
        public List<string> MuteBrightnessList
        {
            get
            {
                return PropertyHelpers.EnumToResourceStringList(typeof(EBFMBrightness));
            }
        }

        public byte MuteBrightness
        {
            get
            {
                return ((IBMACTConfig)SelectedChannel).MuteBrightness;
            }
            set
            {
                SetValue(CBMACTMicrophone.MuteBrightnessPropertyID, value);
            }
        }

        public bool MuteBrightnessIndeterminate
        {
            get
            {
                return configChannels.GroupBy(r => r.MuteBrightness).Count() > 1;
            }
        }

        public byte UnMuteBrightness
        {
            get
            {
                return ((IBMACTConfig)SelectedChannel).UnMuteBrightness;
            }
            set
            {
                SetValue(CBMACTMicrophone.UnMuteBrightnessPropertyID, value);
            }
        }

        public bool UnMuteBrightnessIndeterminate
        {
            get
            {
                return configChannels.GroupBy(r => r.UnMuteBrightness).Count() > 1;
            }
        }

        /// <summary>
        /// Built from EMuteColor on each read; there is no separate list for UnmuteColor here.
        /// </summary>
        public List<string> MuteColorList
        {
            get
            {
                return PropertyHelpers.EnumToResourceStringList(typeof(EMuteColor));
            }
        }

        public byte MuteColor
        {
            get
            {
                return ((IBMACTConfig)SelectedChannel).MuteColor;
            }
            set
            {
                SetValue(CBMACTMicrophone.MuteColorPropertyID, value);
            }
        }

        public bool MuteColorIndeterminate
        {
            get
            {
                return configChannels.GroupBy(r => r.MuteColor).Count() > 1;
            }
        }

        public byte UnmuteColor
        {
            get
            {
                return ((IBMACTConfig)SelectedChannel).UnmuteColor;
            }
            set
            {
                SetValue(CBMACTMicrophone.UnmuteColorPropertyID, value);
            }
        }

        public bool UnmuteColorIndeterminate
        {
            get
            {
                return configChannels.GroupBy(r => r.UnmuteColor).Count() > 1;
            }
        }

        /// <summary>
        /// Zone1 to Zone6 map to BFZones indices 0 to 5, so BFZones needs at least six entries or
        /// the index throws. The setter goes through SetObjectValue with the zone's own LocationID
        /// because the zone is a separate object from the channel.
        /// </summary>
        public byte Zone1Enable
        {
            get
            {
                return ((IBMAZones)SelectedChannel).BFZones[0].Enable;
            }
            set
            {
                SetObjectValue(((IBMAZones)SelectedChannel).BFZones[0].LocationID, CBFZone.EnablePropertyID, value);
            }
        }

        /// <summary>
        /// The first channel sets firstValue and trivially matches itself; the loop returns true at
        /// the first mismatch, so Enable values 1, 1, 0 return true on the third channel. An empty
        /// collection returns false.
        /// </summary>
        public bool Zone1EnableIndeterminate
        {
            get
            {
                bool isFirst = true;
                byte firstValue = 0;
                foreach (IBMAZones device in configChannels)
                {
                    if (isFirst == true)
                    {
                        firstValue = device.BFZones[0].Enable;
                        isFirst = false;
                    }

                    if (device.BFZones[0].Enable != firstValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public byte Zone2Enable
        {
            get
            {
                return ((IBMAZones)SelectedChannel).BFZones[1].Enable;
            }
            set
            {
                SetObjectValue(((IBMAZones)SelectedChannel).BFZones[1].LocationID, CBFZone.EnablePropertyID, value);
            }
        }

        /// <summary>
        /// Same scan as Zone1EnableIndeterminate but on BFZones[1].
        /// </summary>
        public bool Zone2EnableIndeterminate
        {
            get
            {
                bool isFirst = true;
                byte firstValue = 0;
                foreach (IBMAZones device in configChannels)
                {
                    if (isFirst == true)
                    {
                        firstValue = device.BFZones[1].Enable;
                        isFirst = false;
                    }

                    if (device.BFZones[1].Enable != firstValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public byte Zone3Enable
        {
            get
            {
                return ((IBMAZones)SelectedChannel).BFZones[2].Enable;
            }
            set
            {
                SetObjectValue(((IBMAZones)SelectedChannel).BFZones[2].LocationID, CBFZone.EnablePropertyID, value);
            }
        }

        /// <summary>
        /// Same scan on BFZones[2].
        /// </summary>
        public bool Zone3EnableIndeterminate
        {
            get
            {
                bool isFirst = true;
                byte firstValue = 0;
                foreach (IBMAZones device in configChannels)
                {
                    if (isFirst == true)
                    {
                        firstValue = device.BFZones[2].Enable;
                        isFirst = false;
                    }

                    if (device.BFZones[2].Enable != firstValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public byte Zone4Enable
        {
            get
            {
                return ((IBMAZones)SelectedChannel).BFZones[3].Enable;
            }
            set
            {
                SetObjectValue(((IBMAZones)SelectedChannel).BFZones[3].LocationID, CBFZone.EnablePropertyID, value);
            }
        }

        /// <summary>
        /// Same scan on BFZones[3].
        /// </summary>
        public bool Zone4EnableIndeterminate
        {
            get
            {
                bool isFirst = true;
                byte firstValue = 0;
                foreach (IBMAZones device in configChannels)
                {
                    if (isFirst == true)
                    {
                        firstValue = device.BFZones[3].Enable;
                        isFirst = false;
                    }

                    if (device.BFZones[3].Enable != firstValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public byte Zone5Enable
        {
            get
            {
                return ((IBMAZones)SelectedChannel).BFZones[4].Enable;
            }
            set
            {
                SetObjectValue(((IBMAZones)SelectedChannel).BFZones[4].LocationID, CBFZone.EnablePropertyID, value);
            }
        }

        /// <summary>
        /// Same scan on BFZones[4].
        /// </summary>
        public bool Zone5EnableIndeterminate
        {
            get
            {
                bool isFirst = true;
                byte firstValue = 0;
                foreach (IBMAZones device in configChannels)
                {
                    if (isFirst == true)
                    {
                        firstValue = device.BFZones[4].Enable;
                        isFirst = false;
                    }

                    if (device.BFZones[4].Enable != firstValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Readable whatever IsZone6Available reports; only the BFZones[5] index is required.
        /// </summary>
        public byte Zone6Enable
        {
            get
            {
                return ((IBMAZones)SelectedChannel).BFZones[5].Enable;
            }
            set
            {
                SetObjectValue(((IBMAZones)SelectedChannel).BFZones[5].LocationID, CBFZone.EnablePropertyID, value);
            }
        }

        /// <summary>
        /// Same scan on BFZones[5].
        /// </summary>
        public bool Zone6EnableIndeterminate
        {
            get
            {
                bool isFirst = true;
                byte firstValue = 0;
                foreach (IBMAZones device in configChannels)
                {
                    if (isFirst == true)
                    {
                        firstValue = device.BFZones[5].Enable;
                        isFirst = false;
                    }

                    if (device.BFZones[5].Enable != firstValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }            

        /// <summary>
        /// Looks only at the selected channel's CTBFMode, so other channels' modes do not affect
        /// it; values other than 1 and 2 give false.
        /// </summary>
        public bool IsZone6Available
        {
            get
            {
                return ((IBMACTConfig)SelectedChannel).CTBFMode == 1 || ((IBMACTConfig)SelectedChannel).CTBFMode == 2;
            }
        }

        public bool AreNameSerialAvailable
        {
            get
            {
                // True only for a standalone channel that is not connected.
                return !IsConnected && ChannelType == ChannelBaseModel.EChannelType.StandAlone;
            }
        }

        public string Name
        {
            get
            {
                // Templates and an unresolved parent show an empty name; the setter likewise sends
                // nothing in those cases.
                if (ChannelType == ChannelBaseModel.EChannelType.Template || DevProps == null)
                {
                    return string.Empty;
                }
                return DevProps.Name;
            }
            set
            {
                if (DevProps != null && ChannelType != ChannelBaseModel.EChannelType.Template)
                {
                    // Sends a command at the device properties' location; the new name appears
                    // once DevProps raises Name and DevProps_PropertyChanged forwards it.
                    SetObjectValue(DevProps.LocationID, CBMACTDeviceProps.NamePropertyID, value);
                }
            }
        }

        public uint NameMax
        {
            get
            {
                return CBMACTDeviceProps.NameMax;
            }
        }

        public string SerialNumber
        {
            get
            {
                // No template check is needed here because DataModelObjectsChanged leaves DevProps
                // null for templates.
                if (DevProps == null)
                {
                    return string.Empty;
                }
                return DevProps.SerialNumber;
            }
            set
            {
                if (DevProps != null)
                {
                    SetObjectValue(DevProps.LocationID, CBMACTDeviceProps.SerialNumberPropertyID, value);
                }
            }
        }

        public uint SerialNumberMax
        {
            get
            {
                return CBMACTDeviceProps.SerialNumberMax;
            }
        }

        public bool IsTemplate
        {
            get
            {
                return ChannelType == ChannelBaseModel.EChannelType.Template;
            }
        }

        public bool IsGroup
        {
            get
            {
                return ChannelType == ChannelBaseModel.EChannelType.Group;
            }
        }

        /// <summary>
        /// Re-sends the selected channel's current value with isSync true, which in Adhoc mode fans
        /// it out even when IsAutoSync is off: with IsAutoSync false, the CTBFMode setter reaches
        /// only the selected channel, while SynCTBFMode sends the value to every channel in
        /// configChannels.
        /// </summary>
        public void SynCTBFMode()
        {
            SetValue(CBMACTMicrophone.CTBFModePropertyID, CTBFMode, true);
        }

        public void SyncLocateTimeout()
        {
            SetValue(CBMACTMicrophone.LocateTimeoutPropertyID, LocateTimeout, true);
        }

        public void SynMuteBrightness()
        {
            SetValue(CBMACTMicrophone.MuteBrightnessPropertyID, MuteBrightness, true);
        }

        public void SynUnMuteBrightness()
        {
            SetValue(CBMACTMicrophone.UnMuteBrightnessPropertyID, UnMuteBrightness, true);
        }

        public void SyncMuteLedBlinkMode()
        {
            SetValue(CBMACTMicrophone.MuteLedBlinkModePropertyID, MuteLedBlinkMode, true);
        }

        public void SyncUnMuteLedBlinkMode()
        {
            SetValue(CBMACTMicrophone.UnMuteLedBlinkModePropertyID, UnMuteLedBlinkMode, true);
        }

        public void SyncMuteColor()
        {
            SetValue(CBMACTMicrophone.MuteColorPropertyID, MuteColor, true);
        }

        public void SyncUnmuteColor()
        {
            SetValue(CBMACTMicrophone.UnmuteColorPropertyID, UnmuteColor, true);
        }

        /// <summary>
        /// Re-sends the selected channel's zone value; in Adhoc mode SetObjectValue merges this
        /// zone's LocationID with each channel's LocationID.
        /// </summary>
        public void SyncZone1Enable()
        {
            SetObjectValue(((IBMAZones)SelectedChannel).BFZones[0].LocationID, CBFZone.EnablePropertyID, Zone1Enable, true);
        }
        public void SyncZone2Enable()
        {
            SetObjectValue(((IBMAZones)SelectedChannel).BFZones[1].LocationID, CBFZone.EnablePropertyID, Zone2Enable, true);
        }
        public void SyncZone3Enable()
        {
            SetObjectValue(((IBMAZones)SelectedChannel).BFZones[2].LocationID, CBFZone.EnablePropertyID, Zone3Enable, true);
        }
        public void SyncZone4Enable()
        {
            SetObjectValue(((IBMAZones)SelectedChannel).BFZones[3].LocationID, CBFZone.EnablePropertyID, Zone4Enable, true);
        }
        public void SyncZone5Enable()
        {
            SetObjectValue(((IBMAZones)SelectedChannel).BFZones[4].LocationID, CBFZone.EnablePropertyID, Zone5Enable, true);
        }
        public void SyncZone6Enable()
        {
            SetObjectValue(((IBMAZones)SelectedChannel).BFZones[5].LocationID, CBFZone.EnablePropertyID, Zone6Enable, true);
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the last clause reads (!IsAutoSync &amp;&amp;
        /// !isSync). StandAlone, Group and Template always send one command for the selected
        /// channel; Adhoc sends one when neither auto sync nor a Sync call applies, and otherwise
        /// sends one per configChannels entry. Any other channel type that fails the first test
        /// sends nothing.
        /// </summary>
        private void SetValue(uint propertyID, object value, bool isSync = false)
        {
            ICmd cmd;
            if (ChannelType == ChannelBaseModel.EChannelType.StandAlone
                || ChannelType == ChannelBaseModel.EChannelType.Group
                || ChannelType == ChannelBaseModel.EChannelType.Template
                || !IsAutoSync && !isSync)
            {
                cmd = WeldeNor.CommandHelpers.PropertyToSetValueCommand(GroupName, SelectedChannel.LocationID, propertyID, value);
                CommandConsumer.SendCommand(cmd);
            }
            else if (ChannelType == ChannelBaseModel.EChannelType.Adhoc)
            {
                foreach (IBMACTConfig channel in configChannels)
                {
                    // The cast to IChannel supplies LocationID and throws if a config channel does
                    // not implement it.
                    var c = (IChannel)channel;
                    cmd = WeldeNor.CommandHelpers.PropertyToSetValueCommand(GroupName, c.LocationID, propertyID, value);
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// The gating matches SetValue, but the target is an arbitrary object location: the
        /// single-command path uses it as given, while the Adhoc path iterates Channels rather than
        /// configChannels and combines each channel's LocationID with it through MergeLocationIDs.
        /// </summary>
        private void SetObjectValue(CLocationID locationID, uint propertyID, object value, bool isSync = false)
        {
            ICmd cmd;
            if (ChannelType == ChannelBaseModel.EChannelType.StandAlone
                || ChannelType == ChannelBaseModel.EChannelType.Group
                || ChannelType == ChannelBaseModel.EChannelType.Template
                || !IsAutoSync && !isSync)
            {
                cmd = WeldeNor.CommandHelpers.PropertyToSetValueCommand(GroupName, locationID, propertyID, value);
                CommandConsumer.SendCommand(cmd);
            }
            else if (ChannelType == ChannelBaseModel.EChannelType.Adhoc)
            {
                foreach (var channel in Channels)
                {
                    cmd = WeldeNor.CommandHelpers.PropertyToSetValueCommand(GroupName, WeldeNor.LocationIDHelpers.MergeLocationIDs(channel.LocationID, locationID), propertyID, value);
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }
    }
}
