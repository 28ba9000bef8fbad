/*
 * Shared base for channel view models: it holds one or more channel objects, one of them selected,
 * and exposes common values such as name, mute and gain, plus flags telling whether the channels
 * disagree. SetDataModelObjects loads the channels and selects the first. The collection handler
 * then chooses between stand alone and ad hoc mode, which decides whether SetValue writes to one
 * channel or to all of them. Channel property changes are re-raised under the model's own names.
 * Activate and Deactivate start and stop meters through the abstract EnableMeters. Sync, copy and
 * paste send whole objects rebuilt from XML.
 */
using BusinessModels;
using Common.Helpers;
using CommonUI.Helpers;
using WeldeNor;
using ViewModelSupport;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using static WeldeNor.Constants;

namespace CommonUI.Models
{
    public abstract class ChannelBaseModel : ViewModelBase
    {
        #region Events
        public event EventHandler DataModelChanged; // Event fires when a new data model is loaded
        #endregion Events

        //add additional properties by adding to either ctor, add, or remove handlers
        //be sure to follow the pattern and raise the changed events AND not add properties unless absolutely necessary
        public ObservableCollection<IChannel> Channels { get; private set; } = new ObservableCollection<IChannel>();
        private IChannel _SelectedChannel;
        public string GroupName { get; protected set; } = String.Empty;
        /// <summary>
        /// Takes the command consumer and kernel manager from the shared business manager. The
        /// collection handler is attached before any channel can be added, so every channel added
        /// later gets its property handler.
        /// </summary>
        public ChannelBaseModel()
        {
            CommandConsumer = BusinessManager.Manager;
            KernelMgr = BusinessManager.Manager.KrnlManager; 
            Channels.CollectionChanged += ChannelBases_CollectionChanged;
        }

        //cleanup
        protected override void Dispose(bool disposing)
        {
            // Deactivate runs while handlers and selection are still in place, so its stop
            // requests can name the selected channel.
            Deactivate();
            Channels.CollectionChanged -= ChannelBases_CollectionChanged;
            foreach (IChannel channelBase in Channels)
            {
                channelBase.PropertyChanged -= ChannelBase_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        #region Model specific handlers
        /// <summary>
        /// Besides moving the property handler between added and removed channels, it switches mode
        /// by count. A stand alone model that reaches two channels becomes ad hoc with auto sync
        /// on. An ad hoc model that drops to one or none goes back to stand alone, leaving
        /// IsAutoSync as it was. Group and template models never switch here.
        /// </summary>
        private void ChannelBases_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (INotifyPropertyChanged channelBase in e.NewItems)
                {
                    channelBase.PropertyChanged += ChannelBase_PropertyChanged;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (INotifyPropertyChanged channelBase in e.OldItems)
                {
                    channelBase.PropertyChanged -= ChannelBase_PropertyChanged;
                }
            }

            if (Channels.Count > 1 && ChannelType == EChannelType.StandAlone)
            {
                ChannelType = EChannelType.Adhoc;
                IsAutoSync = true;
                RaisePropertyChanged(nameof(IsAutoSync));
            }
            else if (Channels.Count <= 1 && ChannelType == EChannelType.Adhoc)
            {
                ChannelType = EChannelType.StandAlone;
            }

            RaisePropertyChanged(nameof(Channels));
        }

        /// <summary>
        /// Maps each channel property to the model properties that depend on it. Mute and gain also
        /// refresh their mixed state flags, and unlisted properties are dropped.
        /// </summary>
        private void ChannelBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(CChannelBase.Name):
                    RaisePropertyChanged(nameof(Name));
                    return;
                case nameof(CChannelBase.Mute):
                    RaisePropertyChanged(nameof(Mute));
                    RaisePropertyChanged(nameof(MuteIndeterminate));
                    return;
                case nameof(CChannelBase.Gain):
                    RaisePropertyChanged(nameof(Gain));
                    RaisePropertyChanged(nameof(GainIndeterminate));
                    return;
                case nameof(CChannelBase.PresenceValue):
                    RaisePropertyChanged(nameof(PresenceValue));
                    return;
                default:
                    return;
            }
        }
        private void AudioPresence_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }
        #endregion Model specific handlers

        #region Properties
        /// <summary>
        /// Changed only by Activate and Deactivate, and only while connected.
        /// </summary>
        public bool IsActive { get; private set; }

        public bool IsConnected
        {
            get
            {
                return CommandConsumer.IsConnected();
            }
        }

        public BusinessModels.Interfaces.ICommandConsumer CommandConsumer { get; private set; }

        protected KernelManager KernelMgr { get; private set; }

        protected BusinessManager BusinessMgr { get { return BusinessManager.Manager; } }

        /// <summary>
        /// Setting null throws before anything changes. Otherwise the new value is stored first, so
        /// code run from SelectedChannelChanged already sees it.
        /// </summary>
        public IChannel SelectedChannel
        {
            get => _SelectedChannel;
            set
            {
                IChannel oldChannel = _SelectedChannel;
                _SelectedChannel = value ?? throw new NullReferenceException(nameof(value));
                SelectedChannelChanged(oldChannel, _SelectedChannel);
            }
        }
        /// <summary>
        /// Turns audio presence off for a previous, different channel and on for the new one, only
        /// while connected and active. It then raises with an empty name so bound views re-read
        /// every property.
        /// </summary>
        protected virtual void SelectedChannelChanged(IChannel oldChannel, IChannel newChannel)
        {
            if(oldChannel != null && !oldChannel.Equals(newChannel) && AreMetersAvailable && IsActive)
            {
                EnableAudioPresence(false, oldChannel);
            }
            if (newChannel != null && AreMetersAvailable && IsActive)
            {
                EnableAudioPresence(true, newChannel);
            }
            RaisePropertyChanged(String.Empty);
        }

        public EChannelType ChannelType { get; protected set; }

        /// <summary>
        /// The first channel stands for all of them; with no channels the type is None.
        /// </summary>
        public EDataType DataType
        {
            get
            {
                if (Channels.Count < 1)
                {
                    return EDataType.None;
                }

                return Channels[0].DataType;
            }
        }

        public Enumerations.EUseContext UseContext { get; protected set; }

        public byte Mute
        {
            get => (SelectedChannel as CChannelBase).Mute;
            set => SetValue(CChannelBase.MutePropertyID, value);
        }

        /// <summary>
        /// True as soon as any channel's mute differs from the first channel's. An empty or single
        /// channel collection gives false.
        /// </summary>
        public bool MuteIndeterminate
        {
            get
            {
                bool first = true;
                byte testValue = 0;
                foreach (CChannelBase channel in Channels)
                {
                    if (first)
                    {
                        testValue = channel.Mute;
                        first = false;
                    }
                    if (channel.Mute != testValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        
        public virtual decimal Gain
        {
            get => (SelectedChannel as CChannelBase).Gain;
            set => SetValue(CChannelBase.GainPropertyID, value);
        }

        /// <summary>
        /// Uses the same scan as mute: gains of 0 and -3 on two channels give true, and two
        /// channels both at -3 give false.
        /// </summary>
        public virtual bool GainIndeterminate
        {
            get
            {
                bool first = true;
                decimal testValue = 0;
                foreach (CChannelBase channel in Channels)
                {
                    if (first)
                    {
                        testValue = channel.Gain;
                        first = false;
                    }
                    if (channel.Gain != testValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Stand alone models show the selected channel's name, ad hoc models with two or more
        /// channels a shared resource string, groups their group name and templates a placeholder.
        /// The setter goes through SetValue, so an ad hoc model with auto sync on renames every
        /// channel.
        /// </summary>
        public string Name
        {
            get
            {
                switch (ChannelType)
                {
                    case EChannelType.StandAlone:
                        {
                            return SelectedChannel.Name;
                        }
                    case EChannelType.Adhoc:
                        {
                            if (Channels.Count > 1)
                            {
                                return Properties.Resources.CombinedChannelName;
                            }
                            else
                            {
                                return SelectedChannel.Name;
                            }
                        }
                    case EChannelType.Group:
                        {
                            return GroupName;
                        }
                    case EChannelType.Template:
                        {
                            return Properties.Resources.TemplateNamePlaceholder;
                        }
                    default:
                        {
                            return string.Empty;
                        }
                }
            }
            set => SetValue(CChannelBase.NamePropertyID, value);
        }

        /// <summary>
        /// Meters count as available exactly when the command consumer reports a connection.
        /// </summary>
        public bool AreMetersAvailable
        {
            get
            {
                return IsConnected;
            }
        }

        public byte PresenceValue
        {
            get
            {
                return ((CChannelBase)SelectedChannel).PresenceValue;
            }
        }

        public bool IsAutoSync { get; set; } = false;

        /// <summary>
        /// The auto sync control appears only for two or more channels outside a group.
        /// </summary>
        public bool IsAutoSyncVisible
        {
            get
            {
                return Channels.Count > 1 && ChannelType != EChannelType.Group;
            }
        }

        /// <summary>
        /// Sync all is offered for two or more channels, except while the model is used to record a
        /// macro.
        /// </summary>
        public bool IsSyncAllAvailable
        {
            get
            {
                return Channels.Count > 1 && UseContext != Enumerations.EUseContext.MacroRecord;
            }
        }

        public ConfigModel Config { get; private set; }

        #endregion Properties

        /// <summary>
        /// Replaces the whole data set. Arguments are checked, then context, type and group name
        /// are stored and the channels are re-added one at a time, so the collection handler can
        /// switch a stand alone model with several channels to ad hoc. IsAutoSync is then set for
        /// two or more channels in group or ad hoc mode, and the first channel is selected, so an
        /// empty list fails at that indexer. For example, stand alone with three models ends as ad
        /// hoc with auto sync on.
        /// </summary>
        public void SetDataModelObjects(List<IChannel> dataModels, ConfigModel config, Enumerations.EUseContext useContext, EChannelType groupType, string groupName = "")
        {
            if (dataModels == null)
            {
                throw new ArgumentNullException(nameof(dataModels));
            }
            // A group model shows its group name, so a group type without a name is refused.
            if (groupType == EChannelType.Group && string.IsNullOrEmpty(groupName))
            {
                throw new Exception($"When groupType is Group then name must be a valid group name: {groupType}");
            }

            Config = config ?? throw new ArgumentNullException(nameof(config));
            UseContext = useContext;
            ChannelType = groupType;
            GroupName = groupName;
            Channels.Clear();

            foreach (IChannel dataModel in dataModels)
            {
                Channels.Add(dataModel);
            }
            IsAutoSync = (Channels.Count > 1) && ((ChannelType == EChannelType.Group) || (ChannelType == EChannelType.Adhoc));
            SelectedChannel = Channels[0];
            DataModelChanged?.Invoke(this, null);
            RaisePropertyChanged(String.Empty);

        }

        #region Sync and Set handlers

        #region Sync
        /// <summary>
        /// SyncMute and SyncGain resend the selected channel's value with isSync set. In ad hoc
        /// mode this writes it to every channel, even with auto sync off.
        /// </summary>
        public void SyncMute()
        {
            SetValue(CChannelBase.MutePropertyID, Mute, true);
        }

        public virtual void SyncGain()
        {
            SetValue(CChannelBase.GainPropertyID, Gain, true);
        }

        /// <summary>
        /// Writes the selected channel to XML and keeps the first child under the wrapper. Every
        /// other channel, told apart by location, gets a new object of its own type built from the
        /// existing channel, overlaid with that XML and sent as one set object command. With one
        /// channel nothing is sent.
        /// </summary>
        public void SyncAll()
        {
            if (Channels.Count > 1)
            {
                XElement o = new XElement("Channel");
                ((CChannelBase)SelectedChannel).ToXml(ref o, "");
                o = o.Elements().First();
                foreach (CChannelBase channel in Channels)
                {
                    if(!channel.LocationID.Equals(SelectedChannel.LocationID))
                    {
                        CChannelBase newChannel = (CChannelBase)Activator.CreateInstance(channel.GetType(), new object[] { channel });
                        newChannel.FromXml(o, "", true, true);
                        CSetValueObjectCmd command = new CSetValueObjectCmd
                        {
                            ObjectData = newChannel,
                            LocationID = new CLocationID(newChannel.LocationID)
                        };

                        CommandConsumer.SendCommand(command);
                    }
                }
            }
        }

        public bool CanSyncAll
        {
            get
            {
                return Channels.Count > 1;
            }
        }
        #endregion Sync 

        #region Copy & Paste
        /// <summary>
        /// The key includes the concrete model type name, so data copied from one kind of channel
        /// model is offered for pasting only into the same kind.
        /// </summary>
        private string ClipboardIdentifier { get => Common.Constants.ClipboardIdentifier + GetType().Name; }

        public bool CanPaste()
        {
            if (Channels.Count < 1)
            {
                return false;
            }
            return Clipboard.ContainsData(ClipboardIdentifier);
        }

        /// <summary>
        /// Called when a user wants to copy a channel
        /// </summary>
        public bool CanCopy()
        {
            return Channels.Count > 0;
        }

        /// <summary>
        /// Called when a user wants to copy a channel
        /// </summary>
        [STAThread]
        public void Copy()
        {
            // Stores the selected channel's XML as bytes under the type specific key, and Paste
            // reads them back with the same key.
            XElement o = new XElement("Channel");
            SelectedChannel.ToXml(ref o, "");
            MemoryStream stream = new MemoryStream();
            o.Save(stream);
            byte[] saveText = stream.ToArray();
            Clipboard.SetData(ClipboardIdentifier, saveText);
            stream.Dispose();
        }

        /// <summary>
        /// Called when a user wants to Paste a copied channel
        /// </summary>
        public void Paste()
        {
            // Unlike SyncAll, the loop also covers the selected channel, so every channel receives
            // a rebuilt object of its own type overlaid with the clipboard XML. As in SyncAll, the
            // wrapper element is skipped by taking its first child.
            byte[] saveText = (byte[])Clipboard.GetData(ClipboardIdentifier);
            MemoryStream stream = new MemoryStream(saveText);
            XElement o = XElement.Load(stream);
            o = o.Elements().First();
            stream.Dispose();
            foreach (CChannelBase channel in Channels)
            {
                CChannelBase newChannel = (CChannelBase)Activator.CreateInstance(channel.GetType(), new object[] { channel });
                newChannel.FromXml(o, "", true, true);
                CSetValueObjectCmd command = new CSetValueObjectCmd
                {
                    ObjectData = newChannel,
                    LocationID = new CLocationID(newChannel.LocationID)
                };

                CommandConsumer.SendCommand(command);
            }
        }
        #endregion Copy & Paste

        #region Subscriptions/Polling

        /// <summary>
        /// Starts meters and audio presence for the selected channel once. While disconnected it
        /// does nothing and IsActive stays false, so a later call can still activate.
        /// </summary>
        public void Activate()
        {
            if (AreMetersAvailable && !IsActive)
            {
                IsActive = true;
                EnableMeters(true, SelectedChannel);
                EnableAudioPresence(true, SelectedChannel);
            }
        }

        /// <summary>
        /// Mirrors Activate: only an active, connected model sends the stop requests, and IsActive
        /// is cleared before they go out.
        /// </summary>
        public void Deactivate()
        {
            if (AreMetersAvailable && IsActive)
            {
                IsActive = false;
                EnableMeters(false, SelectedChannel);
                EnableAudioPresence(false, SelectedChannel);
            }
        }

        /// <summary>
        /// Derived models send the meter enable or disable command for the given channel.
        /// </summary>
        protected abstract void EnableMeters(bool enable, IChannel channel);

        #endregion Subscriptions/Polling

        #region Helpers        
        /// <summary>
        /// This function is intended to be called when a view model is made therefore capturing its initial state (view only, no data properties)
        /// </summary>
        /// <param name="propertyName">The name of the property</param>
        /// <param name="value">The initial value of the property</param>
        /// <returns>returns true if actionList was recorded to the history</returns>
        public bool RecordViewChange(string propertyName, object value)
        {
            return BusinessMgr.HistoryManager.RecordAction(new ActionBundle(typeof(SetViewAction), this, propertyName, value));
        }

        /// <summary>
        /// Records a dialog action built from the window factory and the history manager, and
        /// returns the history manager's answer.
        /// </summary>
        public bool RecordDialogChange(Func<Window> initDiagLogic)
        {
            return BusinessMgr.HistoryManager.RecordAction(new ActionBundle(typeof(RecordDialogAction), initDiagLogic, BusinessMgr.HistoryManager));
        }

        /// <summary>
        /// With no selection, an empty location is returned instead of failing.
        /// </summary>
        public CLocationID GetLocationID()
        {
            if(SelectedChannel == null)
            {
                return new CLocationID();
            }
            return (SelectedChannel as CChannel).LocationID;
        }

        /// <summary>
        /// This function is used to enable/disable the audio presence monitoring of a single channel.
        /// </summary>
        /// <param name="enable">true to enable sending the command.  False to disable.</param>
        protected void EnableAudioPresence(bool enable, IChannel channel)
        {
            //Not required for this project.
        }

        /// <summary>
        /// Sends one command for the selected channel when the model is stand alone, group or
        /// template, or when neither auto sync nor isSync is set. Otherwise an ad hoc model sends
        /// one command per channel. For example, an ad hoc model with three channels sends three
        /// commands with auto sync on, and only one with it off unless isSync is true.
        /// </summary>
        protected void SetValue(uint propertyID, object value, bool isSync = false)
        {
            if((ChannelType == EChannelType.StandAlone) || (ChannelType == EChannelType.Group) ||
                (ChannelType == EChannelType.Template) || (!IsAutoSync && !isSync))
            {
                ICmd command = CommandHelpers.PropertyToSetValueCommand(GroupName, SelectedChannel.LocationID, propertyID, value);
                this.CommandConsumer.SendCommand(command);
            }
            else if (ChannelType == EChannelType.Adhoc)
            {
                foreach (CChannelBase channel in Channels)
                {
                    ICmd command = CommandHelpers.PropertyToSetValueCommand(GroupName, channel.LocationID, propertyID, value);
                    this.CommandConsumer.SendCommand(command);
                }
            }
        }

        protected void SetObjectValue(CLocationID locationID, uint propertyID, object value, bool isSync = false)
        {
            if ((ChannelType == EChannelType.StandAlone) || (ChannelType == EChannelType.Group) ||
                (ChannelType == EChannelType.Template) || (!IsAutoSync && !isSync))
            {
                ICmd command = CommandHelpers.PropertyToSetValueCommand(GroupName, locationID, propertyID, value);
                this.CommandConsumer.SendCommand(command);
            }
            else if (ChannelType == EChannelType.Adhoc)
            {
                // The object's location is merged with each channel's, so the object picked from
                // the selected channel is set on the matching object of every channel.
                foreach (CChannelBase channel in Channels)
                {
                    ICmd command = CommandHelpers.PropertyToSetValueCommand(GroupName, LocationIDHelpers.MergeLocationIDs(channel.LocationID, locationID), propertyID, value);
                    this.CommandConsumer.SendCommand(command);
                }
            }
        }

        /// <summary>
        /// True when any gating group's microphone location equals the channel's location.
        /// </summary>
        protected bool AlreadyAssignedToGatingGroup(IChannel channel)
        {
            return (Config.GetAllGatingGroupPropObj().Where(g => g.MicLocationIDs.Equals(channel.LocationID)).ToList().Any());
        }
        #endregion Helpers

        #endregion Sync and Set handlers

        /// <summary>
        /// The extra names share StandAlone's value, so a switch on this type, such as in Name,
        /// treats each of them as stand alone.
        /// </summary>
        public enum EChannelType
        {
            StandAlone, // Typical use case - model is receiving data from one channel model
            Adhoc,      // Receiving data from more than one channel models
            Group,      // Receiving data from a group of channel models
            Template,   // Receiving data from a group configuration
            // Names the block models use for the single channel case
            None = StandAlone,
            NoChannel = StandAlone,
            Unitialized = StandAlone,
            Unallocated = StandAlone,
            Untracked = StandAlone,
            Config = StandAlone,
            Channel = StandAlone,
            Normal = StandAlone
        }

    }
}
