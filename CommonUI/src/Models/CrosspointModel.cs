/*
 * Presents one crosspoint between an input and an output channel as a bindable model, and turns
 * edits to its attenuation, mute or type into updates sent through the owning crosspoint manager.
 * The model wraps a data object and relays that object's change events, so the data object must be
 * set through SetDataModelObject, which also resolves the two channel label models. Those label
 * models must exist before routing checks, routable types or ToggleCrosspointType are used. When
 * SendCommand is true, an edit is not applied in place: a temporary model carrying the new values
 * is handed to the manager. When SendCommand is false, the values are written straight into the
 * local data object. Disposing only detaches from the data object's change event.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using BusinessModels;

using WeldeNor;

using Common;
using BusinessModels.Helpers;

namespace CommonUI.Models
{
    using Enumerations = Common.Enumerations;

    public class CrosspointModel : INotifyPropertyChanged, IDisposable
    {
        #region Props and members

        /// <summary>
        /// Resolved through the business manager on every access rather than stored.
        /// </summary>
        internal static KernelManager KernelManager => BusinessManager.Manager.KrnlManager;

        /// <summary>
        /// The underlying crosspoint data object.
        /// </summary>
        private WeldeNor.CCrosspoint crosspoint;

        /// <summary>
        /// Allows the crosspoint to be sent to the KRNL device when any of settings change.
        /// </summary>
        public bool SendCommand { get; set; } = true;

        #endregion

        /// <summary>
        /// Chains to the private constructor so the model starts with an empty data object that is
        /// already subscribed to.
        /// </summary>
        public CrosspointModel(CrosspointManagerModel crosspointManagerModel) : this()
        {
            CrosspointManagerModel = crosspointManagerModel;
        }

        private CrosspointModel()
        {
            this.crosspoint = new CCrosspoint();
            this.crosspoint.PropertyChanged += this.Crosspoint_PropertyChanged;
        }

        #region [INotifyProperty] Props

        /// <summary>
        /// Caches the routing answer; null means it has not been computed yet.
        /// </summary>
        protected bool? LazyEvalRouting { get; set; }

        /// <summary>
        /// Determines whether the input channel can be routed to the output channel.
        /// </summary>
        public virtual bool IsRoutingAllowed
        {
            get
            {
                if (!LazyEvalRouting.HasValue)
                {
                    // Evaluated once, on first read, from the two channel objects; later reads
                    // return the stored result until something clears the cache.
                    LazyEvalRouting = this.InputChannel.CanRouteTo(OutputChannel);
                }

                return LazyEvalRouting.Value;
            }
        }

        /// <summary>
        /// Getter for the room of the input channel.
        /// </summary>
        public CLocationID InputRoomLocationID => this.crosspoint.InputRoomLocationID;

        /// <summary>
        /// Getter for the room of the output channel.
        /// </summary>
        public CLocationID OutputRoomLocationID => this.crosspoint.OutputRoomLocationID;

        /// <summary>
        /// Getter setter for the attenuation.
        /// </summary>
        public virtual decimal Attenuation
        {
            get => this.crosspoint.Attenuation;

            set
            {
                // Attenuation, Mute and CrosspointType each pass their new value together with the
                // other two current values, so one edit never resets the others. The change event
                // is raised even when SetValue returns early.
                this.SetValue(value, this.Mute, this.CrosspointType);
                this.OnPropertyChanged(nameof(this.Attenuation));
            }
        }

        /// <summary>
        /// Getter setter for the crosspoint type.
        /// </summary>
        public virtual Enumerations.ECrosspointType CrosspointType
        {
            get => (Enumerations.ECrosspointType) this.Crosspoint.CrosspointType;

            set
            {
                this.SetValue(this.Attenuation, this.Mute, value);
                this.OnPropertyChanged(nameof(this.CrosspointType));
            }
        }

        public CrosspointManagerModel CrosspointManagerModel { get; }

        /// <summary>
        /// Getter setter for the mute.
        /// </summary>
        public virtual byte Mute
        {
            get => this.crosspoint.Mute;

            set
            {
                this.SetValue(this.Attenuation, value, this.CrosspointType);
                this.OnPropertyChanged(nameof(this.Mute));
            }
        }

        /// <summary>
        /// Getter setter for the crosspoint object.
        /// </summary>
        public WeldeNor.CCrosspoint Crosspoint
        {
            get => this.crosspoint;

            set
            {
                this.crosspoint = value;
            }
        }

        /// <summary>
        /// Getter for the input cell.
        /// </summary>
        public ChannelLabelModel InputChannelLabelModel { get; private set; }

        /// <summary>
        /// Getter for the output cell.
        /// </summary>
        public ChannelLabelModel OutputChannelLabelModel { get; private set; }

        /// <summary>
        /// Getter for the input channel.
        /// </summary>
        public IChannel InputChannel => this.InputChannelLabelModel.Channel;

        /// <summary>
        /// Getter for the output channel.
        /// </summary>
        public IChannel OutputChannel => this.OutputChannelLabelModel.Channel;

        /// <summary>
        /// Determines if the input is derived from a group.
        /// </summary>
        public bool IsInputAGroup => this.InputChannelLabelModel.IsGroup;

        /// <summary>
        /// Determines if the output is derived from a group.
        /// </summary>
        public bool IsOutputAGroup => OutputChannelLabelModel.IsGroup;

        /// <summary>
        /// Getter for the input RoutableTypeEnum.
        /// </summary>
        public Enumerations.ERoutableType InputRoutableType => InputChannelLabelModel.RoutableType;

        /// <summary>
        /// Getter for the output RoutableTypeEnum.
        /// </summary>
        public Enumerations.ERoutableType OutputRoutableType => this.OutputChannelLabelModel.RoutableType;

        #endregion

        #region private methods

        /// <summary>
        /// Handle the crossed point property changed event.
        /// </summary>
        /// <param name="sender">The object who called the method.</param>
        /// <param name="e">The arguments parameter contains the information.</param>
        private void Crosspoint_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The forwarded names are the data object's own property names, so bindings on this
            // model refresh when the underlying crosspoint changes.
            this.OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Fetches the input and output channels of a crosspoint from the topology.
        /// </summary>
        private void FetchChannels()
        {
            // A channel is first looked up among the allocated channels by its room location ID.
            // When that fails, it is looked for among the groups of the enclosing subroom.
            var input = KernelManager.GetAllocatedChannelByRoomLocationID(this.InputRoomLocationID);
            var output = KernelManager.GetAllocatedChannelByRoomLocationID(this.OutputRoomLocationID);
            
            if (input == null)
            {
                // The subroom's location is the config's room location with its last node removed;
                // for example, nodes [a, b, c] become [a, b].
                var configLocation = new CLocationID(this.CrosspointManagerModel.Config.RoomLocationID);
                var nodes = configLocation.IDNode;
                Array.Resize(ref nodes, configLocation.IDNode.Length - 1);
                configLocation.IDNode = nodes;

                // Only the first configuration of that subroom is searched.
                input = KernelManager.GetSubroom(configLocation).Configurations[0].Groups
                    .FirstOrDefault(x => x.RoomLocationID.Equals(this.InputRoomLocationID));
            }

            if (output == null)
            {
                var configLocation = new CLocationID(this.CrosspointManagerModel.Config.RoomLocationID);
                var nodes = configLocation.IDNode;
                Array.Resize(ref nodes, configLocation.IDNode.Length - 1);
                configLocation.IDNode = nodes;

                output = KernelManager.GetSubroom(configLocation).Configurations[0].Groups
                    .FirstOrDefault(x => x.RoomLocationID.Equals(this.OutputRoomLocationID));
            }

            // Both ends must resolve to a channel or group; otherwise the label models are left
            // unchanged and the method throws.
            if (input == null || output == null)
            {
                throw new InvalidOperationException("Failed to find the channel");
            }

            this.InputChannelLabelModel = new ChannelLabelModel(input);
            this.OutputChannelLabelModel = new ChannelLabelModel(output);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Set the data model object.
        /// </summary>
        /// <param name="crosspoint">The crossed point data model object.</param>
        /// <param name="inputChannel">The input channel.</param>
        /// <param name="outputChannel">The output channel.</param>
        internal void SetDataModelObject(CCrosspoint crosspoint, IChannel inputChannel = default,
            IChannel outputChannel = default)
        {
            // The old data object is detached and the old label models disposed before the
            // argument is checked, so a null argument still leaves the model detached when the
            // exception is thrown.
            if (this.crosspoint != null)
            {
                this.crosspoint.PropertyChanged -= this.Crosspoint_PropertyChanged;
            }

            this.InputChannelLabelModel?.Dispose();
            this.OutputChannelLabelModel?.Dispose();

            if (crosspoint != default)
            {
                this.crosspoint = crosspoint;

                this.crosspoint.PropertyChanged += this.Crosspoint_PropertyChanged;
                
                // Given channels are used directly; if either is missing, both are looked up from
                // the crosspoint's room location IDs, which can throw.
                if (inputChannel == null || outputChannel == null)
                {
                    this.FetchChannels();
                }
                else
                {
                    this.InputChannelLabelModel = new ChannelLabelModel(inputChannel);
                    this.OutputChannelLabelModel = new ChannelLabelModel(outputChannel);
                }

                // An empty property name tells listeners that every property may have changed.
                this.OnPropertyChanged(string.Empty);
            }
            else
            {
                throw new NotSupportedException("Crosspoint cannot be null");
            }
        }
        #endregion

        /// <summary>
        /// Applies the new attenuation, mute and type. Nothing happens when routing between the two
        /// channels is not allowed.
        /// </summary>
        internal virtual void SetValue(decimal attenuation, byte mute, Enumerations.ECrosspointType crosspointType)
        {
            if (!this.IsRoutingAllowed)
            {
                return;
            }

            if (this.SendCommand)
            {
                // A copy built from the current data object carries the new values, so the local
                // object is not changed before the manager has handled the request.
                var newCrosspoint = new CCrosspoint(this.Crosspoint)
                {
                    Attenuation = attenuation,
                    Mute = mute,
                    CrosspointType = (byte) crosspointType
                };

                var xpointModel = new CrosspointModel(this.CrosspointManagerModel);
                // Passing this model's channels to the temporary model avoids a second topology
                // lookup.
                xpointModel.SetDataModelObject(newCrosspoint, this.InputChannel, this.OutputChannel);

                if (!this.CrosspointManagerModel.AddUpdateCrosspoint(xpointModel))
                {
                    // If the manager reports failure, attenuation and mute are written locally;
                    // the type is left as it was.
                    this.Crosspoint.Attenuation = attenuation;
                    this.Crosspoint.Mute = mute;
                }

                // Disposing the temporary model detaches its handler from the copied data object.
                xpointModel.Dispose();
            }
            else
            {
                // Without sending, the values go straight into the data object, and its change
                // events reach listeners through the forwarding handler.
                this.Crosspoint.Mute = mute;
                this.Crosspoint.Attenuation = attenuation;
                this.Crosspoint.CrosspointType = (byte)crosspointType;
            }
        }

        [SuppressMessage("ReSharper", "EnumUnderlyingTypeIsInt")]
        internal void ToggleCrosspointType()
        {
            // Starting from no type, inputs of the listed routable kinds become Gated and all
            // other inputs become Crosspoint.
            if ((int) this.CrosspointType == 0 || this.CrosspointType == Enumerations.ECrosspointType.None)
            {
                if (this.InputRoutableType == Enumerations.ERoutableType.AudioInputChannel ||
                    this.InputRoutableType == Enumerations.ERoutableType.RouterOutputChannel ||
                    this.InputRoutableType == Enumerations.ERoutableType.ExternalDSPIn ||
                    this.InputRoutableType == Enumerations.ERoutableType.AnalogeAudioOut ||
                    this.InputRoutableType == Enumerations.ERoutableType.AEC__OutputNetwork ||
                    this.InputRoutableType == Enumerations.ERoutableType.AEC__AcousticEchoCanceller_Output ||
                    this.InputRoutableType == Enumerations.ERoutableType.AEC__AcousticEchoCanceller_Reference)
                {
                    this.CrosspointType = Enumerations.ECrosspointType.Gated;
                }
                else
                {
                    this.CrosspointType = Enumerations.ECrosspointType.Crosspoint;
                }
            } else 
                if (this.InputRoutableType == Enumerations.ERoutableType.AudioInputChannel ||
                    this.InputRoutableType == Enumerations.ERoutableType.ExternalDSPIn ||
                    this.InputRoutableType == Enumerations.ERoutableType.AnalogeAudioOut ||
                    this.InputRoutableType == Enumerations.ERoutableType.RouterOutputChannel ||
                    this.InputRoutableType == Enumerations.ERoutableType.AEC__OutputNetwork ||
                    this.InputRoutableType == Enumerations.ERoutableType.AEC__AcousticEchoCanceller_Output ||
                    this.InputRoutableType == Enumerations.ERoutableType.AEC__AcousticEchoCanceller_Reference)
                {
                    switch (this.CrosspointType)
                    {
                        case Enumerations.ECrosspointType.Gated:
                            this.CrosspointType = Enumerations.ECrosspointType.NonGated;
                            break;

                        case Enumerations.ECrosspointType.NonGated:
                            if (this.InputRoutableType == Enumerations.ERoutableType.ExternalDSPIn ||
                                this.InputRoutableType == Enumerations.ERoutableType.AnalogeAudioOut ||
                                this.InputRoutableType == Enumerations.ERoutableType.RouterOutputChannel ||
                                this.InputRoutableType == Enumerations.ERoutableType.AEC__OutputNetwork ||
                                this.InputRoutableType == Enumerations.ERoutableType.AEC__AcousticEchoCanceller_Output ||
                                this.InputRoutableType == Enumerations.ERoutableType.AEC__AcousticEchoCanceller_Reference)
                            {
                                this.CrosspointType = Enumerations.ECrosspointType.None;
                            }
                            else
                            {
                                this.CrosspointType = Enumerations.ECrosspointType.PreAEC;
                            }

                            break;

                        case Enumerations.ECrosspointType.PreAEC:
                            this.CrosspointType = Enumerations.ECrosspointType.None;
                            break;
                    }
                }
                else
                {
                    // For other input kinds, any set type toggles back to None, giving a two-state
                    // cycle between None and Crosspoint.
                    this.CrosspointType = Enumerations.ECrosspointType.None;
                }
        }

        /// <summary>
        /// Two crosspoints match when both the input and the output room locations are equal.
        /// Attenuation, mute and type are ignored, and a null argument gives false.
        /// </summary>
        public bool IsMatching(WeldeNor.CCrosspoint destinationCrossPoint)
        {
            if (destinationCrossPoint != null
                && destinationCrossPoint.InputRoomLocationID.Equals(InputRoomLocationID)
                && destinationCrossPoint.OutputRoomLocationID.Equals(OutputRoomLocationID))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The data object is copied, but the clone shares the same channel objects and gets fresh
        /// label models for them; no topology lookup is made.
        /// </summary>
        public CrosspointModel ShallowClone()
        {
            var clone = new CrosspointModel(CrosspointManagerModel);
            clone.SetDataModelObject(new WeldeNor.CCrosspoint(this.Crosspoint), InputChannel, OutputChannel);
            return clone;
        }

        #region [INotifyPropertyChanged] 属性改变事件

        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 属性改变事件
        /// </summary>
        /// <param name="name">属性名称</param>
        protected void OnPropertyChanged(string name)
        {
            // Raised for this model's own setters, for forwarded data-object changes and, with an
            // empty name, after a new data object is set.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion

        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the change subscription on the current data object is released; the label models
        /// are not disposed here.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                this.crosspoint.PropertyChanged -= this.Crosspoint_PropertyChanged;
            }
        }
        #endregion
    }
}
