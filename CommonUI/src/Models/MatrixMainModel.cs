/*
 * Builds the full routing matrix of a room: every input channel paired with every output channel,
 * including group channels taken from the parent subroom's first configuration. InitCrossPoints
 * must run first; it selects the channels, optionally limited to given locations, and creates one
 * crosspoint model per pair. Each model either reuses a crosspoint already held by the crosspoint
 * manager or is a new virtual one of type None. A dictionary keyed by input and output room
 * location then lets group crosspoints find their member crosspoints on demand. Change events from
 * the manager rebind matching models to the changed crosspoint data.
 */
using BusinessModels;
using Common;
using Common.Collections;
using CommonUI.Models;
using WeldeNor;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Common.Enumerations;

namespace CommonUI.Models
{
    public class MatrixMainModel : ViewModelSupport.ViewModelBase
    {
        /// <summary>
        /// Maps an (input room location, output room location) pair to its crosspoint model. It is
        /// refilled at the end of InitCrossPoints and read by GetGroupCrosspoints to find group
        /// members.
        /// </summary>
        private ConcurrentHybridDictionary<Tuple<CLocationID, CLocationID>, CrosspointModel> crosspointHash
            = new ConcurrentHybridDictionary<Tuple<CLocationID, CLocationID>, CrosspointModel>();

        #region Constructors


        public MatrixMainModel(CConfig cConfig)
        {
            this.ConfigModel = new ConfigModel(cConfig);
            this.CrosspointManagerModel.CrosspointChangedEventHandler += CrosspointManagerModel_CrosspointChangedEventHandler;
            // ChannelsLocation stays null: every channel allocated when InitCrossPoints runs is taken.
        }

        public MatrixMainModel(CConfig cConfig, IList<CLocationID> channelsLocation)
        {
            this.ConfigModel = new ConfigModel(cConfig);
            this.CrosspointManagerModel.CrosspointChangedEventHandler += CrosspointManagerModel_CrosspointChangedEventHandler;
            // Only allocated channels whose LocationID appears in this list take part in the
            // matrix.
            this.ChannelsLocation = channelsLocation;
        }

        #endregion


        /// <summary>
        /// Null means no location filter is applied.
        /// </summary>
        private IList<CLocationID> ChannelsLocation { get; }

        private IList<IChannel> Channels { get; set; }

        public ConfigModel ConfigModel { get; }
        public CrosspointManagerModel CrosspointManagerModel => this.ConfigModel.CrosspointManagerModel;

        public ConcurrentHybridList<CrosspointModel> ExistingCrosspoints
            => this.CrosspointManagerModel.CrossPoints;

        /// <summary>
        /// Entries of the full matrix that the manager does not hold, meaning pairs with no real
        /// crosspoint behind them yet.
        /// </summary>
        public IEnumerable<CrosspointModel> VirtualCrosspoints
            => this.Crosspoints
                    .Except(this.ExistingCrosspoints)
                    .Select(x => x.Key);
        public IEnumerable<IChannel> InputChannels { get; private set; }
        public IEnumerable<IChannel> OutputChannels { get; private set; }
        public ConcurrentHybridList<CrosspointModel> Crosspoints { get; private set; }

        private static KernelManager KernelManager => BusinessManager.Manager.KrnlManager;

        #region Internal api.

        internal void InitCrossPoints()
        {
            // The manager's crosspoints must be initialised first, since CreateCrosspoints matches
            // every pair against them.
            this.ConfigModel.CrosspointManagerModel.InitCrosspoints();
            this.Crosspoints = new ConcurrentHybridList<CrosspointModel>();

            this.Channels = this.ConfigModel.GetAllocatedChannels()
                                            .Where(x => this.ChannelsLocation == null || this.ChannelsLocation.Contains(x.LocationID))
                                            .ToList();

            // Input and output channel lists are deferred queries over Channels and are evaluated
            // only when enumerated. A processing block or fader appears on both sides.
            this.InputChannels = this.Channels.Where(x => x != null &&
                                                            (x is CMicrophone ||
                                                                x is CProcBlock ||
                                                                x is CFader));

            this.OutputChannels = this.Channels.Where(x => x is COutput ||
                                                            x is CProcBlock ||
                                                            x is CFader);
            // This extends InputChannels and OutputChannels with groups and creates every
            // crosspoint model before the lookup dictionary is filled.
            CreateCrosspoints();

            // The dictionary is rebuilt only after all models exist. Group models read it lazily,
            // so member lookups work only once this step has finished.
            this.crosspointHash.Clear();
            this.Crosspoints.AsParallel().ForAll(x => this.crosspointHash.Add(
                                 new Tuple<CLocationID, CLocationID>(x.Key.InputRoomLocationID, x.Key.OutputRoomLocationID),
                                 x.Key));
        }

        private void CreateCrosspoints()
        {
            // The parent location is formed by dropping the last ID node of the config's room
            // location. For example, a location with 4 nodes becomes its 3-node parent, which is
            // then used to fetch the subroom.
            CLocationID subRoom = new CLocationID(this.ConfigModel.RoomLocationID);
            CIDNode[] nodeArr = subRoom.IDNode;
            Array.Resize(ref nodeArr, subRoom.IDNode.Length - 1);
            subRoom.IDNode = nodeArr;
            var subroom = KernelManager.GetSubroom(subRoom);

            //Update all configurations group
            CGroup[] configurationsGroups = subroom.Configurations[0].Groups;
            // Groups of the listed types are added as inputs or outputs. Types 1013 and 1012
            // appear on both sides, and Distinct stops a group from being added twice.
            this.InputChannels = this.InputChannels
                                     .Concat(configurationsGroups
                                             .Where(x => x.Type == 1005u ||
                                                         x.Type == 1013u ||
                                                         x.Type == 1012u))
                                     .Distinct();
            this.OutputChannels = this.OutputChannels
                                      .Concat(configurationsGroups
                                              .Where(x => x.Type == 1017u ||
                                                          x.Type == 1013u ||
                                                          x.Type == 1012u))
                                      .Distinct();

            // Every input is paired with every output on parallel workers, so the order of
            // Crosspoints does not follow the channel order.
            this.InputChannels.AsParallel().ForAll(input =>
            {
                Parallel.ForEach(this.OutputChannels, output =>
                {

                    // This template carries only the two room locations and is used to match
                    // existing crosspoints and to seed a new model.
                    var crosspoint = new CCrosspoint
                    {
                        InputRoomLocationID = input.RoomLocationID,
                        OutputRoomLocationID = output.RoomLocationID,
                        CrosspointType = (short)ECrosspointType.None
                    };

                    // An existing crosspoint from the manager is reused so that both sides share
                    // one model. Otherwise a new virtual crosspoint, of type None, is created.
                    var existingcrosspoint = this.ExistingCrosspoints
                                                 .FirstOrDefault(x => x.Key.IsMatching(crosspoint));

                    // A null Key marks that no existing crosspoint matched the pair.
                    if (existingcrosspoint.Key != null)
                    {
                        this.Crosspoints.Add(existingcrosspoint.Key);
                    }
                    else
                    {
                        CrosspointModel crosspointModel = null;
                        // A group model is created when either side is a group. Its invoker
                        // captures crosspointModel, which is already assigned by the time the
                        // lambda is first called.
                        if (input is CGroup || output is CGroup)
                        {
                            crosspointModel = new GroupCrosspointModel(this.CrosspointManagerModel)
                            { MemberCrosspointsInvoker = () => this.GetGroupCrosspoints(crosspointModel as GroupCrosspointModel) };

                            crosspointModel.SetDataModelObject(crosspoint, input, output);
                        }
                        else
                        {
                            crosspointModel = new CrosspointModel(this.CrosspointManagerModel);
                            crosspointModel.SetDataModelObject(crosspoint, input, output);
                        }

                        this.Crosspoints.Add(crosspointModel);
                    }
                });
            });
        }

        /// <summary>
        /// Yields the member crosspoints of a group lazily, input member by input member and,
        /// within each, output member by output member. For example, 2 inputs and 3 outputs give 6
        /// crosspoints, which matches the product that MemberCrosspoints checks.
        /// </summary>
        private IEnumerable<CrosspointModel> GetGroupCrosspoints(GroupCrosspointModel groupCrosspoint)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            foreach (var input in groupCrosspoint.InputMembersRoomLocationID)
            {
                foreach (var output in groupCrosspoint.OutputMembersRoomLocationID)
                {
                    this.crosspointHash.TryGetValue(new Tuple<CLocationID, CLocationID>(input, output), out var crosspoint);

                    if (crosspoint != null)
                    {
                        yield return crosspoint;
                    }
                    else
                    {
                        // A member pair missing from the dictionary stops the enumeration with an
                        // exception instead of yielding a partial member list.
                        throw new KeyNotFoundException("Failed to find the channels");
                    }
                }
            }
            stopwatch.Stop();
        }

        private void Key_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        #region Events handling.

        /// <summary>
        /// Only the change types handled below touch the matrix; Attenuation and Update events
        /// reach the shared case but cause no action there.
        /// </summary>
        private void CrosspointManagerModel_CrosspointChangedEventHandler(object sender, CrosspointChangedEventArgs e)
        {
            switch (e.ChangeType)
            {
                // Only virtual entries are searched, so a new crosspoint from the manager replaces
                // the data of the placeholder that stood for the same pair.
                case ECrosspointChangeType.Added:
                    {
                        var crosspointModel = this.VirtualCrosspoints
                                                    .FirstOrDefault(x => x.IsMatching(e.Crosspoint));

                        if (crosspointModel != null)
                        {
                            crosspointModel.SetDataModelObject(e.Crosspoint);
                        }
                    }
                    break;
                // Every entry is searched here, and the matching model is rebound to the
                // crosspoint data carried by the event.
                case ECrosspointChangeType.Removed:
                    {
                        var existingcrosspoint = this.Crosspoints
                                                     .FirstOrDefault(x => x.Key.IsMatching(e.Crosspoint));

                        if (existingcrosspoint.Key != null)
                        {
                            existingcrosspoint.Key.SetDataModelObject(e.Crosspoint);
                        }
                        break;
                    }
                case ECrosspointChangeType.Attenuation:
                case ECrosspointChangeType.Mute:
                case ECrosspointChangeType.Update:
                    {
                        // Within this shared case, only a Mute change rebinds the matching model.
                        if (e.ChangeType == ECrosspointChangeType.Mute)
                        {
                            var existingcrosspoint = this.Crosspoints
                                                         .FirstOrDefault(x => x.Key.IsMatching(e.Crosspoint));

                            if (existingcrosspoint.Key != null)
                            {
                                existingcrosspoint.Key
                                                  .SetDataModelObject(e.Crosspoint);
                            }
                        }
                    }
                    break;
            }



        }

        #endregion

        /// <summary>
        /// Every model is reset to zero attenuation, zero mute and type None. For a group model
        /// with SendCommand set, this also reaches all of its members.
        /// </summary>
        internal void ClearAllCrosspoints()
        {
            foreach (var crosspoint in this.Crosspoints)
            {
                crosspoint.Key.SetValue(System.Decimal.Zero,
                                       byte.MinValue,
                                       ECrosspointType.None);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The handler is removed before the manager model is disposed, so the manager stops
            // calling into this instance.
            this.CrosspointManagerModel.CrosspointChangedEventHandler -= CrosspointManagerModel_CrosspointChangedEventHandler;
            this.CrosspointManagerModel.Dispose();

            base.Dispose(disposing);
        }
    }
}
