/*
 * Presents the feedback-elimination settings of one or more channels as bindable properties and
 * sends edits and feedback control commands through CommandConsumer. DataModelObjectsChanged
 * rebuilds FeedbackEliminators from Channels. Each item's PropertyChanged is relayed as a value
 * change plus an Indeterminate change: getters read the selected channel, while the Indeterminate
 * flags compare all channels. SetValue and SendFeedbackCommand share one routing rule, either one
 * command for the selected channel or one per eliminator. RunSetup opens included microphones and
 * relaxes included gating groups, and UpdateFeedbackSetupState restores them when the device
 * reports the setup finished.
 */
using BusinessModels;
using WeldeNor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using ViewModelSupport;
using static WeldeNor.Constants;

namespace CommonUI.Models
{
    public class FeedbackEliminationModel : ExtendedChannelModel
    {
        /// <summary>
        /// True from the first Running report of a setup until its end report. The restore in
        /// UpdateFeedbackSetupState runs only if this flag is set, so a finish whose start was
        /// never seen changes nothing.
        /// </summary>
        private bool setupWasRunning;

        /// <summary>
        /// Polls the device for feedback state while connected. It is created in
        /// DataModelObjectsChanged and torn down there and in Dispose.
        /// </summary>
        private System.Timers.Timer commandTimer;

        /// <summary>
        /// Backing list for FeedbackNotchFilters. The same instance is cleared and refilled on
        /// every read, so bindings keep one collection.
        /// </summary>
        private ObservableCollection<FeedbackNotchFilterModel> _FeedbackNotchFilters;

        private EFeedbackSetupState _FeedbackSetupState;

        /// <summary>
        /// Holds one eliminator per channel in Channels. The CollectionChanged handler subscribes
        /// to items added here, so items must be added through this collection for their changes to
        /// reach the view.
        /// </summary>
        public ObservableCollection<CFeedbackElimination> FeedbackEliminators { get; private set; } = new ObservableCollection<CFeedbackElimination>();

        public FeedbackEliminationModel() : base()
        {
            FeedbackEliminators.CollectionChanged += FeedbackEliminators_CollectionChanged;

            FeedbackIncludedMicrophones = new ObservableCollection<FeedbackIncludedMicrophone>();

            FeedbackIncludedGatingGroups = new ObservableCollection<FeedbackIncludedGatingGroup>();
            
        }

        /// <summary>
        /// Stops polling and unhooks handlers before the base disposal. Stop is requested even when
        /// no timer exists, but SendFeedbackCommand sends it only while connected.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (commandTimer != null)
            {
                commandTimer.Elapsed -= CommandTimer_Elapsed;
                commandTimer.Enabled = false;
                commandTimer.Dispose();
                commandTimer = null;
            }

            SendFeedbackCommand(EFeedbackCommand.EFeedbackCommand_Stop);

            FeedbackEliminators.CollectionChanged -= FeedbackEliminators_CollectionChanged;

            // Unsubscribed by hand because the collection is not cleared here, so
            // CollectionChanged would not do it.
            foreach (CFeedbackElimination feedback in FeedbackEliminators)
            {
                feedback.PropertyChanged -= FeedbackElimination_PropertyChanged;
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps PropertyChanged subscriptions in step with the collection. A Clear raises a Reset
        /// whose OldItems is null, so items removed that way are not unsubscribed here;
        /// DataModelObjectsChanged unsubscribes them first.
        /// </summary>
        private void FeedbackEliminators_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CFeedbackElimination feedback in e.NewItems)
                {
                    feedback.PropertyChanged += FeedbackElimination_PropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (CFeedbackElimination feedback in e.OldItems)
                {
                    feedback.PropertyChanged -= FeedbackElimination_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Relays a change in any eliminator as a change of the matching property here and of its
        /// Indeterminate flag, because one channel changing can make the channels agree or differ.
        /// Property names not listed are ignored.
        /// </summary>
        private void FeedbackElimination_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "FeedbackEnable":
                    RaisePropertyChanged("FeedbackEnable");
                    RaisePropertyChanged("FeedbackEnableIndeterminate");
                    break;
                case "FeedbackGain":
                    RaisePropertyChanged("FeedbackGain");
                    RaisePropertyChanged("FeedbackGainIndeterminate");
                    break;
                case "FeedbackElimGainLevel":
                    RaisePropertyChanged("FeedbackElimGainLevel");
                    RaisePropertyChanged("FeedbackElimGainLevelIndeterminate");
                    break;
                case "FeedbackElimNodes":
                    RaisePropertyChanged("FeedbackElimNodes");
                    RaisePropertyChanged("FeedbackElimNodesIndeterminate");
                    break;
                case "FixedNodeCount":
                    RaisePropertyChanged("FixedNodeCount");
                    RaisePropertyChanged("FixedNodeCountIndeterminate");
                    break;
                case "DynamicNodeCount":
                    RaisePropertyChanged("DynamicNodeCount");
                    RaisePropertyChanged("DynamicNodeCountIndeterminate");
                    break;
                case "NumberFixedFeedbackNodes":
                    RaisePropertyChanged("NumberFixedFeedbackNodes");
                    RaisePropertyChanged("NumberFixedFeedbackNodesIndeterminate");
                    break;
                case "FeedbackBandwidth":
                    RaisePropertyChanged("FeedbackBandwidth");
                    RaisePropertyChanged("FeedbackBandwidthIndeterminate");
                    break;
                case "FeedbackDepth":
                    RaisePropertyChanged("FeedbackDepth");
                    RaisePropertyChanged("FeedbackDepthIndeterminate");
                    break;
                case "FeedbackMode":
                    RaisePropertyChanged("FeedbackMode");
                    RaisePropertyChanged("FeedbackModeIndeterminate");
                    break;
                case "FeedbackRingEnable":
                    RaisePropertyChanged("FeedbackRingEnable");
                    RaisePropertyChanged("FeedbackRingEnableIndeterminate");
                    break;
                // Setup progress is read from the selected channel only, even when the change came
                // from another eliminator.
                case "FeedbackSetupComplete":
                    UpdateFeedbackSetupState();
                    RaisePropertyChanged("IsSetupNotRunning");
                    break;
                // Any notch change makes the view re-read FeedbackNotchFilters, which rebuilds the
                // list.
                case "FeedbackNotch":
                    RaisePropertyChanged("FeedbackNotchFilters");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs when the channel selection changes. It stops the old poll, rebinds
        /// FeedbackEliminators to the new Channels and sets the selected channel's
        /// FeedbackSetupComplete to 0. If connected, it then asks for the current state and gain
        /// level and starts a new poll. Every channel must implement IHaveFeedbackElimination, or
        /// the cast throws.
        /// </summary>
        protected override void DataModelObjectsChanged(IChannel selectedChannel)
        {
            // Stop is sent only when a poll was running, that is, when the previous selection was
            // bound while connected.
            if (commandTimer!=null)
            {
                commandTimer.Elapsed -= CommandTimer_Elapsed;
                commandTimer.Enabled = false;
                commandTimer = null;
                SendFeedbackCommand(EFeedbackCommand.EFeedbackCommand_Stop);
            }

            // Unsubscribe before Clear, because the Reset that Clear raises carries no old items.
            foreach(CFeedbackElimination feedback in FeedbackEliminators)
            {
                feedback.PropertyChanged -= FeedbackElimination_PropertyChanged;
            }

            FeedbackEliminators.Clear();

            // Each Add raises CollectionChanged, which hooks the new item's PropertyChanged.
            foreach(IChannel channel in Channels)
            {
                IHaveFeedbackElimination modelFeebackElimination = (IHaveFeedbackElimination) channel;
                FeedbackEliminators.Add(modelFeebackElimination.FeedbackElimination);
            }

            (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.FeedbackSetupComplete = 0;

            if (IsConnected) 
            {
                SendFeedbackCommand(EFeedbackCommand.EFeedbackCommand_ReportState);

                SendFeedbackCommand(EFeedbackCommand.EFeedbackCommand_ReportElimGainLevel);

                // The interval is in milliseconds, so ReportState is queried every 60 seconds.
                commandTimer = new Timer(60000);
                commandTimer.Elapsed += CommandTimer_Elapsed;
                commandTimer.Enabled = true;
            }

            // The lists are rebuilt from the configuration, so every Included flag returns to
            // false after a selection change.
            UpdateMicInclusionList();
            UpdateGatingGroupInclusionList();
        }

        /// <summary>
        /// Periodic poll. While disconnected it sends nothing, but the timer keeps running.
        /// </summary>
        private void CommandTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (IsConnected)
            {
                SendFeedbackCommand(EFeedbackCommand.EFeedbackCommand_ReportState);
            }
        }

        public ObservableCollection<FeedbackIncludedMicrophone> FeedbackIncludedMicrophones { get; }

        public ObservableCollection<FeedbackIncludedGatingGroup> FeedbackIncludedGatingGroups { get; }

        /// <summary>
        /// Rebuilt on every read from the selected channel's notches, skipping null entries and
        /// filters of type None. While connected, every active notch is listed; while disconnected,
        /// only fixed nodes are. For example, two fixed and three dynamic active notches give five
        /// rows online and two offline.
        /// </summary>
        public ObservableCollection<FeedbackNotchFilterModel> FeedbackNotchFilters
        {
            get
            {
                if(_FeedbackNotchFilters==null)
                {
                    _FeedbackNotchFilters = new ObservableCollection<FeedbackNotchFilterModel>();
                }
                else
                { 
                    _FeedbackNotchFilters.Clear(); 
                }

                foreach(CFeedbackNotch fbn in (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.FeedbackNotch)
                {
                    if (fbn != null)
                    {
                        if (IsConnected)
                        {
                            if ((EFilterType)fbn.Filter.FilterType != EFilterType.None)
                            {
                                _FeedbackNotchFilters.Add(new FeedbackNotchFilterModel(fbn));
                            }
                        }else if(fbn.FixedNode && (EFilterType)fbn.Filter.FilterType != EFilterType.None)
                        {
                            _FeedbackNotchFilters.Add(new FeedbackNotchFilterModel(fbn));
                        }
                    }
                }

                return _FeedbackNotchFilters;
            }
        }

        /// <summary>
        /// The getter reads the selected channel only. The setter writes nothing locally and only
        /// sends a command through SetValue; the value read back changes when the eliminator raises
        /// its own PropertyChanged. The other editable settings below work the same way.
        /// </summary>
        public bool FeedbackEnable
        {
            get
            {
                return (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.FeedbackEnable;
            }
            set
            {
                SetValue(CFeedbackElimination.FeedbackEnablePropertyID, value);
            }
        }

        /// <summary>
        /// True when the eliminators hold more than one distinct value, so the view can show a
        /// mixed state. With one channel or none it is false. The other Indeterminate properties
        /// work the same way.
        /// </summary>
        public bool FeedbackEnableIndeterminate
        {
            get { return FeedbackEliminators.GroupBy(r => r.FeedbackEnable).Count() > 1; }
        }

        public decimal FeedbackGain
        {
            get
            {
                return (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.FeedbackGain;
            }
            set
            {
                SetValue(CFeedbackElimination.FeedbackGainPropertyID, value);
            }
        }

        public bool FeedbackGainIndeterminate
        {
            get { return FeedbackEliminators.GroupBy(r => r.FeedbackGain).Count() > 1; }
        }

        public decimal FeedbackElimGainLevel
        {
            get
            {
                return (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.FeedbackElimGainLevel;
            }
        }

        public bool FeedbackElimGainLevelIndeterminate
        {
            get { return FeedbackEliminators.GroupBy(r => r.FeedbackElimGainLevel).Count() > 1; }
        }

        /// <summary>
        /// FeedbackElimGainLevel, FeedbackElimNodes, FixedNodeCount and DynamicNodeCount have no
        /// setter; they only mirror the selected eliminator.
        /// </summary>
        public short FeedbackElimNodes
        {
            get
            {
                return (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.FeedbackElimNodes;
            }
        }

        public bool FeedbackElimNodesIndeterminate
        {
            get { return FeedbackEliminators.GroupBy(r => r.FeedbackElimNodes).Count() > 1; }
        }

        public short FixedNodeCount
        {
            get
            {
                return (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.FixedNodeCount;
            }
        }

        public bool FixedNodeCountIndeterminate
        {
            get { return FeedbackEliminators.GroupBy(r => r.FixedNodeCount).Count() > 1; }
        }

        public short DynamicNodeCount
        {
            get
            {
                return (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.DynamicNodeCount;
            }
        }

        public bool DynamicNodeCountIndeterminate
        {
            get { return FeedbackEliminators.GroupBy(r => r.DynamicNodeCount).Count() > 1; }
        }

        public byte NumberFixedFeedbackNodes
        {
            get
            {
                return (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.NumberFixedFeedbackNodes;
            }
            set
            {
                SetValue(CFeedbackElimination.NumberFixedFeedbackNodesPropertyID, value);
            }
        }

        public bool NumberFixedFeedbackNodesIndeterminate
        {
            get { return FeedbackEliminators.GroupBy(r => r.NumberFixedFeedbackNodes).Count() > 1; }
        }

        public byte FeedbackBandwidth
        {
            get
            {
                return (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.FeedbackBandwidth;
            }
            set
            {
                SetValue(CFeedbackElimination.FeedbackBandwidthPropertyID, value);
            }
        }

        public bool FeedbackBandwidthIndeterminate
        {
            get { return FeedbackEliminators.GroupBy(r => r.FeedbackBandwidth).Count() > 1; }
        }

        public byte FeedbackDepth
        {
            get
            {
                return (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.FeedbackDepth;
            }
            set
            {
                SetValue(CFeedbackElimination.FeedbackDepthPropertyID, value);
            }
        }

        public bool FeedbackDepthIndeterminate
        {
            get { return FeedbackEliminators.GroupBy(r => r.FeedbackDepth).Count() > 1; }
        }

        public byte FeedbackMode
        {
            get
            {
                return (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.FeedbackMode;
            }
            set
            {
                SetValue(CFeedbackElimination.FeedbackModePropertyID, value);
            }
        }

        public bool FeedbackModeIndeterminate
        {
            get { return FeedbackEliminators.GroupBy(r => r.FeedbackMode).Count() > 1; }
        }

        public bool FeedbackRingEnable
        {
            get
            {
                return (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.FeedbackRingEnable;
            }
            set
            {
                SetValue(CFeedbackElimination.FeedbackRingEnablePropertyID, value);
            }
        }

        public bool FeedbackRingEnableIndeterminate
        {
            get { return FeedbackEliminators.GroupBy(r => r.FeedbackRingEnable).Count() > 1; }
        }

        /// <summary>
        /// Within this class it is set only by UpdateFeedbackSetupState, which shows Running or
        /// Completed and reports both end states as Completed.
        /// </summary>
        public EFeedbackSetupState FeedbackSetupState
        {
            get { return _FeedbackSetupState; }
            set
            {
                _FeedbackSetupState = value;
                RaisePropertyChanged("FeedbackSetupState");
            }
        }

        /// <summary>
        /// Raised together with each FeedbackSetupComplete relay so bindings re-read it.
        /// </summary>
        public bool IsSetupNotRunning
        {
            get { return FeedbackSetupState != EFeedbackSetupState.EFBSetup_Running; }
        }

        #region Methods

        /// <summary>
        /// Routes a property write. Config, Group and Template channels get one command for the
        /// selected channel's eliminator; so does any channel when auto-sync is off and this is not
        /// a sync call. Otherwise an ad hoc channel sends the same value to every eliminator: three
        /// ad hoc channels with auto-sync on give three commands. Any other channel type in that
        /// case sends nothing.
        /// </summary>
        private void SetValue(uint propertyID, object value, bool isSync = false)
        {
            ICmd cmd;

            if (ChannelType == ChannelBaseModel.EChannelType.Config || ChannelType == ChannelBaseModel.EChannelType.Group ||
                ChannelType == ChannelBaseModel.EChannelType.Template || (!IsAutoSync && !isSync))
            {
                cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, (SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.LocationID, propertyID, value);
                CommandConsumer.SendCommand(cmd);
            }
            else if (ChannelType == ChannelBaseModel.EChannelType.Adhoc)
            {
                foreach (CFeedbackElimination feedbackElimination in FeedbackEliminators)
                {
                    cmd = CommandHelpers.PropertyToSetValueCommand(GroupName, feedbackElimination.LocationID, propertyID, value);
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Maps the selected channel's FeedbackSetupComplete onto the displayed state. The first
        /// Running report sets the flag and shows Running; later Running reports change nothing. A
        /// DidNotComplete or Completed report after Running shows Completed and restores included
        /// microphones and gating groups to the values captured in the inclusion lists. Such a
        /// report with no Running before it is ignored.
        /// </summary>
        private void UpdateFeedbackSetupState()
        {
            EFeedbackSetupState state = (EFeedbackSetupState)(SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.FeedbackSetupComplete;

            if (state == EFeedbackSetupState.EFBSetup_Running && !setupWasRunning)
            {
                setupWasRunning = true;

                FeedbackSetupState = EFeedbackSetupState.EFBSetup_Running;
            }
            else if (state == EFeedbackSetupState.EFBSetup_DidNotComplete || state == EFeedbackSetupState.EFBSetup_Completed)
            {
                if (setupWasRunning)
                {
                    setupWasRunning = false;

                    FeedbackSetupState = EFeedbackSetupState.EFBSetup_Completed;

                    RestoreIncludedMics();
                    RestoreIncludedGatingGroups();
                }
            }
        }

        /// <summary>
        /// Sets the gate of every included microphone to open for the setup; microphones that are
        /// not included are left as they are.
        /// </summary>
        private void SendIncludedMics()
        {
            ICmd cmd;

            foreach(FeedbackIncludedMicrophone micChannel in FeedbackIncludedMicrophones)
            {
                if(micChannel.Included==true)
                {
                    cmd = CommandHelpers.PropertyToSetValueCommand(string.Empty, micChannel.GateRoomLocationID, CGate.GateModePropertyID, (byte)EGateMode.EGateMode_Open);
                    CommandConsumer.SendCommand(cmd);


                }
            }
        }

        /// <summary>
        /// Undoes SendIncludedMics using the gate mode captured when the inclusion list was built,
        /// not the mode at the moment setup started.
        /// </summary>
        private void RestoreIncludedMics()
        {
            ICmd cmd;

            foreach (FeedbackIncludedMicrophone micChannel in FeedbackIncludedMicrophones)
            {
                if (micChannel.Included == true)
                {
                    cmd = CommandHelpers.PropertyToSetValueCommand(string.Empty, micChannel.GateRoomLocationID, CGate.GateModePropertyID, micChannel.GateMode);
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Undoes SendIncludedGatingGroups with the MaxMics and NOM values captured in
        /// FeedbackIncludedGatingGroup; NOM is sent as 1 or 0.
        /// </summary>
        private void RestoreIncludedGatingGroups()
        {
            ICmd cmd;

            foreach (FeedbackIncludedGatingGroup gatingGroup in FeedbackIncludedGatingGroups)
            {
                if (gatingGroup.Included)
                {
                    cmd = CommandHelpers.PropertyToSetValueCommand(string.Empty, gatingGroup.RoomLocationID, CGatingGroup.MaxMicsPropertyID, gatingGroup.MaxMics);
                    CommandConsumer.SendCommand(cmd);

                    cmd = CommandHelpers.PropertyToSetValueCommand(string.Empty, gatingGroup.RoomLocationID, CGatingGroup.NOMPropertyID, (byte)(gatingGroup.NOM ? 1 : 0));
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Lists microphones first and standard microphones after, each wrapped with a snapshot of
        /// its gate. The Cast throws if the kernel returns an object of another type.
        /// </summary>
        private void UpdateMicInclusionList()
        {
            FeedbackIncludedMicrophones.Clear();

            IEnumerable<CMicrophone> micEnum = KernelManager.GetConfigChannelsByType(Config.Config, EDataType.EDataType_Microphone)
                .Cast<CMicrophone>();

            foreach (CMicrophone micChannel in micEnum)
            {
                FeedbackIncludedMicrophones.Add(new FeedbackIncludedMicrophone(micChannel));
            }

            IEnumerable<CStandardMicrophone> standardMicEnum = KernelManager.GetConfigChannelsByType(Config.Config, EDataType.EDataType_StandardMicrophone)
                .Cast<CStandardMicrophone>();

            foreach (CStandardMicrophone standardMicChannel in standardMicEnum)
            {
                FeedbackIncludedMicrophones.Add(new FeedbackIncludedMicrophone(standardMicChannel));
            }
        }

        /// <summary>
        /// For the setup, sets MaxMics to 255 and NOM to 0 on each included gating group;
        /// RestoreIncludedGatingGroups later writes back the captured values.
        /// </summary>
        private void SendIncludedGatingGroups()
        {
            ICmd cmd;

            foreach (FeedbackIncludedGatingGroup gatingGroup in FeedbackIncludedGatingGroups)
            {
                if (gatingGroup.Included)
                {
                    cmd = CommandHelpers.PropertyToSetValueCommand(string.Empty, gatingGroup.RoomLocationID, CGatingGroup.MaxMicsPropertyID, (byte)255);
                    CommandConsumer.SendCommand(cmd);

                    cmd = CommandHelpers.PropertyToSetValueCommand(string.Empty, gatingGroup.RoomLocationID, CGatingGroup.NOMPropertyID, (byte)0);
                    CommandConsumer.SendCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Wraps each configured gating group; Included starts false for all of them.
        /// </summary>
        private void UpdateGatingGroupInclusionList()
        {
            FeedbackIncludedGatingGroups.Clear();

            IEnumerable<CGatingGroup> gateGroupEnum = KernelManager.GetConfigGatingGroups(Config.Config);

            foreach (CGatingGroup gateGroup in gateGroupEnum)
            {
                FeedbackIncludedGatingGroups.Add(new FeedbackIncludedGatingGroup(gateGroup));
            }
        }

        /// <summary>
        /// Sends a feedback control command using the same routing as SetValue, but addresses it by
        /// RoomLocationID rather than LocationID. Nothing is sent while disconnected.
        /// </summary>
        private void SendFeedbackCommand(EFeedbackCommand command, bool isSync = false)
        {
            if (IsConnected)
            {
                if (ChannelType == ChannelBaseModel.EChannelType.Config || ChannelType == ChannelBaseModel.EChannelType.Group ||
                    ChannelType == ChannelBaseModel.EChannelType.Template || (!IsAutoSync && !isSync))
                {
                    CFeedbackControlCmd cmd = new CFeedbackControlCmd()
                    {
                        RoomLocationID = new CLocationID((SelectedChannel as IHaveFeedbackElimination).FeedbackElimination.RoomLocationID),
                        GroupName = GroupName,
                        Query = true,
                        FeedbackCommand = (byte)command,
                        SuccessStatus = true
                    };
                    CommandConsumer.SendCommand(cmd);
                }
                else if (ChannelType == ChannelBaseModel.EChannelType.Adhoc)
                {
                    // Ad hoc: one command per eliminator, each to its own room location.
                    foreach (CFeedbackElimination feedbackElimination in FeedbackEliminators)
                    {
                        CFeedbackControlCmd cmd = new CFeedbackControlCmd()
                        {
                            RoomLocationID = new CLocationID(feedbackElimination.RoomLocationID),
                            GroupName = GroupName,
                            Query = true,
                            FeedbackCommand = (byte)command,
                            SuccessStatus = true
                        };
                        CommandConsumer.SendCommand(cmd);
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the selected channel's current value with isSync set. On an ad hoc selection this
        /// reaches every eliminator even when auto-sync is off; on Config, Group or Template it
        /// still goes to one.
        /// </summary>
        public void SyncFeedbackEnable()
        {
            SetValue(CFeedbackElimination.FeedbackEnablePropertyID, FeedbackEnable, true);
        }

        public void SyncFeedbackGain()
        {
            SetValue(CFeedbackElimination.FeedbackGainPropertyID, FeedbackGain, true);
        }

        /// <summary>
        /// Starts the setup on the device, then opens included microphone gates and relaxes
        /// included gating groups. They are restored when UpdateFeedbackSetupState sees the setup
        /// finish.
        /// </summary>
        public void RunSetup()
        {
            SendFeedbackCommand(EFeedbackCommand.EFeedbackCommand_RunSetup);

            SendIncludedMics();
            SendIncludedGatingGroups();
        }

        public void ResetFeedbackEliminator()
        {
            SendFeedbackCommand(EFeedbackCommand.EFeedbackCommand_ResetFeedback);
        }

        public void ResetDynamicNodes()
        {
            SendFeedbackCommand(EFeedbackCommand.ResetAllDynamicNodesQuery);
        }        
        
        #endregion Methods
    }
}
