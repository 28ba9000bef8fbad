/*
 * Holds outgoing commands in five priority lists, each guarded by its own lock object, and hands
 * them out highest priority first. AddItem wraps a command in a RoomRSmartQueueItem and files it
 * under the chosen priority. When FilterCommands is on, an equal item already in that list is
 * replaced in its position instead of the new item being appended, so the newer command takes over
 * the older one's turn. GetNextCommand scans the lists from Highest to Lowest and removes the head
 * of the first list that is not empty. RoomRSmartQueueItem.Equals decides by payload type which
 * commands count as duplicates, and AreCommandsEqual applies the same test for callers.
 */
using System;
using System.Collections.Generic;

using WeldeNor;
using static WeldeNor.Constants;

namespace SmartQ
{
    /// <summary>
    /// Summary description for SmartQueue.
    /// </summary>
    public class SmartQueue
    {
        #region EPriority enum

        /// <summary>
        /// The values 0 through 4 name the real queues, with lower values taken first by
        /// GetNextCommand. All is valid only for ClearQueue and GetCount. NORMAL and HIGH are
        /// other names of Medium and High.
        /// </summary>
        public enum EPriority
        {
            Highest = 0,
            High,
            Medium,
            Low,
            Lowest,
            /// <summary>
            /// All is 5; AddToQueue refuses it, so no item can be queued under it.
            /// </summary>
            All,
            /// <summary>
            /// Because NORMAL and HIGH share values with Medium and High, the switch cases on
            /// Medium and High also handle them and need no cases of their own.
            /// </summary>
            NORMAL = Medium,
            HIGH = High,
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public SmartQueue()
        {
            // Filtering starts on, so a new instance replaces duplicates unless a caller turns it
            // off.
            FilterCommands = true;
        }

        /// <summary>
        /// Gets how many commands where filtered
        /// </summary>
        public ulong RemoveCount { get; private set; }

        /// <summary>
        /// Gets or sets if commands should be filtered or not
        /// </summary>
        public bool FilterCommands { get; set; }
        
        /// <summary>
        /// Adds a new Item to the Queue
        /// </summary>
        /// <returns>true, if the adding was successful</returns>
        public bool AddItem(ICmd packet, EPriority priority = EPriority.Medium)
        {
            // A null command is refused with false and never reaches the lists, so every item
            // stored through AddItem has a non-null Command.
            if (packet == null)
                return false;

            // The wrapper copies the payload type into CommandID, and that value drives both
            // duplicate detection and GetHashCode.
            return AddToQueue(new RoomRSmartQueueItem(packet), priority);

        }

        /// <summary>
        /// Clears the queue
        /// </summary>
        /// <param name="priority">The priority queue to be cleared</param>
        public void ClearQueue(EPriority priority = EPriority.All)
        {
            // Each case clears one list under that list's own lock; a priority value that matches
            // no case clears nothing.
            switch (priority)
            {
                // All clears the five lists one after another, each under its own lock only, so an
                // item added to a list that was already cleared during this call remains.
                case EPriority.All:
                    ClearHighQueue();
                    ClearHighestQueue();
                    ClearLowQueue();
                    ClearLowestQueue();
                    ClearMediumQueue();
                    break;
                case EPriority.High:
                    ClearHighQueue();
                    break;
                case EPriority.Highest:
                    ClearHighestQueue();
                    break;
                case EPriority.Low:
                    ClearLowQueue();
                    break;
                case EPriority.Lowest:
                    ClearLowestQueue();
                    break;
                case EPriority.Medium:
                    ClearMediumQueue();
                    break;
            }
            // The removal counter is reset whatever priority was cleared, even when other lists
            // keep their items.
            RemoveCount = 0;
        }

        /// <summary>
        /// Retrieves the number of command for the specified priority.
        /// </summary>
        /// <returns>Returns the count of commands in the queue.</returns>
        public int GetCount(EPriority priority = EPriority.Medium)
        {
            // Stays 0 for any priority value that matches no case.
            int count = 0;
            switch (priority)
            {
                case EPriority.All:
                    // All sums the five counts, which are read one after another without taking
                    // any lock.
                    count = _HighestQueue.Count + _HighQueue.Count +
                            _LowestQueue.Count + _LowQueue.Count +
                            _MediumQueue.Count;
                    break;
                case EPriority.High:
                    count = _HighQueue.Count;
                    break;
                case EPriority.Highest:
                    count = _HighestQueue.Count;
                    break;
                case EPriority.Low:
                    count = _LowQueue.Count;
                    break;
                case EPriority.Lowest:
                    count = _LowestQueue.Count;
                    break;
                case EPriority.Medium:
                    count = _MediumQueue.Count;
                    break;
            }
            return count;
        }

        /// <summary>
        /// Retrieves and removes the next command in Q
        /// </summary>
        /// <returns>Returns the <see cref="ICmd"/> </returns>
        public ICmd GetNextCommand()
        {
            // Lists are tried strictly in the order Highest, High, Medium, Low, Lowest, and a
            // lower list is read only when every list above it was empty when checked, so steady
            // traffic at a high priority holds back the rest.
            RoomRSmartQueueItem data = GetFromQueue(_HighestQueue, _HighestQueueSync);
            if (data == null)
            {
                data = GetFromQueue(_HighQueue, _HighQueueSync);
            }
            if (data == null)
            {
                data = GetFromQueue(_MediumQueue, _MediumQueueSync);
            }
            if (data == null)
            {
                data = GetFromQueue(_LowQueue, _LowQueueSync);
            }
            if (data == null)
            {
                data = GetFromQueue(_LowestQueue, _LowestQueueSync);
            }
            // The Command check is a second guard, because AddItem already refuses null commands.
            if (data != null && data.Command != null)
            {
                return data.Command;
            }

            // null means every list was empty when it was checked.
            return null;
        }

        /// <summary>
        /// Checks if 2 commands are the same.
        /// </summary>
        /// <returns>true, if the commands are equal</returns>
        public static bool AreCommandsEqual(object cmd1, object cmd2)
        {
            // Anything that is not an ICmd, including null, makes the method return false.
            ICmd command1 = cmd1 as ICmd;
            ICmd command2 = cmd2 as ICmd;
            if (command1 != null && command2 != null)
            {
                // Both commands are wrapped with their payload type so the comparison runs through
                // the same per-type rules the queue uses for filtering; for example, two GetValue
                // commands with the same LocationID and PropertyID compare equal even when the
                // commands' own Equals says they differ.
                RoomRSmartQueueItem c1 = new RoomRSmartQueueItem((byte)command1.PayloadType, command1);
                RoomRSmartQueueItem c2 = new RoomRSmartQueueItem((byte)command2.PayloadType, command2);
                return c1.Equals(c2);
            }

            return false;
        }

        #region private methods

        /// <summary>
        /// adds an item to the specified queue
        /// </summary>
        /// <returns>trueif successfull</returns>
        private bool AddToQueue(RoomRSmartQueueItem item, EPriority priority)
        {
            bool result = true;
            switch (priority)
            {
                case EPriority.All:
                    // All names no single list, so the item is refused rather than added anywhere.
                    result = false; // this is not allowed
                    break;
                case EPriority.High:
                    // Each list is locked with its own object, so adds to different priorities do
                    // not block each other; the list-level AddToQueue takes no lock and relies on
                    // this one being held.
                    lock (_HighQueueSync)
                    {
                        result = AddToQueue(item, _HighQueue);
                    }

                    break;
                case EPriority.Highest:
                    lock (_HighestQueueSync)
                    {
                        result = AddToQueue(item, _HighestQueue);
                    }

                    break;
                case EPriority.Low:
                    lock (_LowQueueSync)
                    {
                        result = AddToQueue(item, _LowQueue);
                    }

                    break;
                case EPriority.Lowest:
                    lock (_LowestQueueSync)
                    {
                        result = AddToQueue(item, _LowestQueue);
                    }

                    break;
                case EPriority.Medium:
                    lock (_MediumQueueSync)
                    {
                        result = AddToQueue(item, _MediumQueue);
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// adds an item to the queue without making use of lock.  
        /// </summary>
        /// <returns>true if successfull</returns>
        private bool AddToQueue(RoomRSmartQueueItem item, List<RoomRSmartQueueItem> queue)
        {
            // The list-level add has no failing path, so this stays true.
            bool result = true;
            bool commandAdded = false;
            // With filtering off every item is appended, duplicates included.
            if (FilterCommands)
            {
                // IndexOf goes through RoomRSmartQueueItem.Equals.
                int index = queue.IndexOf(item); // don't miss the equals implementation here!
                // Trace: the list holds [X, G1, Y], with G1 a GetValue for location L and property
                // P; adding G2 for the same L and P finds index 1, RemoveAll leaves [X, Y], and
                // Insert(1, G2) gives [X, G2, Y], so the newer command keeps the older one's
                // place.
                if (index != -1)
                {
                    // IndexOf returned the first match, so every item RemoveAll drops sits at or
                    // after index; the items before it stay where they are, and index is still a
                    // valid insert position.
                    queue.RemoveAll(x => x.Equals(item));
                    queue.Insert(index, item);
                    commandAdded = true;
                    // Counted once per add, however many equal items RemoveAll dropped. Duplicates
                    // are searched only within this one list, so an equal command waiting under
                    // another priority stays.
                    RemoveCount++;
                }
            }
            if (!commandAdded)
            {
                // No equal item was found, or filtering is off, so the item goes to the tail and
                // is served after everything already waiting in this list.
                queue.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Clear the high queue
        /// </summary>
        private void ClearHighQueue()
        {
            // Taking the same lock that adds and removals use keeps the clear from running in the
            // middle of an add or a removal on this list.
            lock (_HighQueueSync)
            {
                _HighQueue.Clear();
            }
        }

        /// <summary>
        /// Clear the Highest queue
        /// </summary>
        private void ClearHighestQueue()
        {
            lock (_HighestQueueSync)
            {
                _HighestQueue.Clear();
            }
        }

        /// <summary>
        /// Clear the low queue
        /// </summary>
        private void ClearLowQueue()
        {
            lock (_LowQueueSync)
            {
                _LowQueue.Clear();
            }
        }

        /// <summary>
        /// Clear the Lowest queue
        /// </summary>
        private void ClearLowestQueue()
        {
            lock (_LowestQueueSync)
            {
                _LowestQueue.Clear();
            }
        }

        /// <summary>
        /// Clear the medium priority queue
        /// </summary>
        private void ClearMediumQueue()
        {
            lock (_MediumQueueSync)
            {
                _MediumQueue.Clear();
            }
        }

        /// <summary>
        /// Retrieves and removes the next item in the given queue and returns a duplicated instance
        /// </summary>
        /// <param name="queue">The queue to retrieve the next item from</param>
        /// <param name="lockObject">the lock object</param>
        /// <returns>The first command and removed from queue, or null if the queue is empty.</returns>
        private static RoomRSmartQueueItem GetFromQueue(List<RoomRSmartQueueItem> queue, object lockObject)
        {
            RoomRSmartQueueItem item = null;
            // The head is read and removed under one lock, so two callers cannot both take the
            // same item.
            lock (lockObject)
            {
                if (queue.Count > 0)
                {
                    // The returned wrapper is a new instance holding the same CommandID and the
                    // same Command reference; the command object itself is not copied.
                    item = new RoomRSmartQueueItem(queue[0]);
                    // Removing index 0 shifts the remaining items down, so the oldest item left
                    // becomes the next head.
                    queue.RemoveAt(0);
                }
            }

            return item;
        }

        #endregion

        #region private properties
        /// <summary>
        /// Index 0 of each list is the next item to hand out; AddToQueue appends at the end or
        /// reuses a duplicate's position.
        /// </summary>
        private readonly List<RoomRSmartQueueItem> _HighestQueue = new List<RoomRSmartQueueItem>();
        private readonly List<RoomRSmartQueueItem> _HighQueue = new List<RoomRSmartQueueItem>();
        private readonly List<RoomRSmartQueueItem> _MediumQueue = new List<RoomRSmartQueueItem>();
        private readonly List<RoomRSmartQueueItem> _LowQueue = new List<RoomRSmartQueueItem>();
        private readonly List<RoomRSmartQueueItem> _LowestQueue = new List<RoomRSmartQueueItem>();

        /// <summary>
        /// There is one lock object per list; every change to a list takes the matching object, and
        /// no code path holds two of them at once.
        /// </summary>
        private readonly object _HighestQueueSync = new object();
        private readonly object _HighQueueSync = new object();
        private readonly object _MediumQueueSync = new object();
        private readonly object _LowQueueSync = new object();
        private readonly object _LowestQueueSync = new object();
        #endregion
    }

    /// <summary>
    /// Summary description for RoomRSmartQueueItem.
    /// </summary>
    internal class RoomRSmartQueueItem
    {
        #region constructor

        /// <summary>
        /// RoomRSmartQueueItem
        /// </summary>
        public RoomRSmartQueueItem()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoomRSmartQueueItem"/> class.
        /// </summary>
        /// <param name="binCmd">The bin cmd.</param>
        public RoomRSmartQueueItem(ICmd binCmd): this()
        {
            // PayloadType is narrowed to a byte, and Equals casts it back to EPayloadType to
            // choose its comparison rule.
            CommandID = (byte)binCmd.PayloadType;
            Command = binCmd;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoomRSmartQueueItem"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="command">The command.</param>
        public RoomRSmartQueueItem(byte id, ICmd command):this()
        {
            // Lets AreCommandsEqual supply the id itself.
            CommandID = id;
            Command = command;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoomRSmartQueueItem"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        public RoomRSmartQueueItem(RoomRSmartQueueItem other): this()
        {
            // Copies the id and shares the same Command reference with the source item.
            CommandID = other.CommandID;
            Command = other.Command;
        }
        #endregion

        #region properties

        /// <summary>
        /// Two items can be equal only when their CommandID matches; it selects the rule in Equals
        /// and is the whole hash code.
        /// </summary>
        public byte CommandID { get; set; }
        public ICmd Command { get; set; }

        #endregion

        #region interface members

        /// <summary>
        /// Called by List.IndexOf and RemoveAll during filtering and by AreCommandsEqual; a true
        /// result means a queued item is replaced by the new one when filtering is on.
        /// </summary>
        public override bool Equals(object obj)
        {

            bool result = false;
            // Anything that is not a RoomRSmartQueueItem, including null, is not equal.
            if (obj is RoomRSmartQueueItem)
            {
                RoomRSmartQueueItem other = (RoomRSmartQueueItem)obj;
                // Items with different payload types never match, whatever their commands hold.
                if (CommandID == other.CommandID)
                {
                    switch ((EPayloadType)CommandID)
                    {
                        // These types always compare unequal, even to the same item, so filtering
                        // never merges them and each one is queued and sent on its own.
                        case EPayloadType.UndefinedType:
                        case EPayloadType.AckType:
                        case EPayloadType.NakType:
                        case EPayloadType.SubscribeType:
                        case EPayloadType.OnlineType:
                        case EPayloadType.MuteType:
                        case EPayloadType.UnMuteType:
                        case EPayloadType.ToggleMuteType:
                        case EPayloadType.GetMuteType:
                        case EPayloadType.GetNamePid:
                        case EPayloadType.FaderToDefaultType:
                        case EPayloadType.RequestNodeIdAndRouteResponse:
                        case EPayloadType.ResolveUpdaterNodeId:
                        case EPayloadType.GetGroupWithExpectedDevices:
                            break;
                        // These types defer wholly to the command's own Equals, called on this
                        // item's Command.
                        case EPayloadType.SetName:
                        case EPayloadType.GetNameType:
                        case EPayloadType.ContinueWheelType:
                        case EPayloadType.GetBarGraphDBType:
                            result = Command.Equals(other.Command);
                            // overridden equals
                            break;
                        // A GetValue matches when the commands are Equal or when they target the
                        // same LocationID and PropertyID, so a newer request for the same property
                        // replaces an older one still waiting.
                        case EPayloadType.GetValueType:
                            CGetValueCmd c1GetValue = Command as CGetValueCmd;
                            if (c1GetValue != null)
                            {
                                CGetValueCmd c2GetValue = other.Command as CGetValueCmd;
                                if (c2GetValue != null)
                                {
                                    // The command's own Equals is tried first, and the location
                                    // and property check runs only when it says no.
                                    result = c1GetValue.Equals(c2GetValue); // overridden equals;
                                    if (!result && c1GetValue.LocationID.Equals(c2GetValue.LocationID) &&
                                        c1GetValue.PropertyID == c2GetValue.PropertyID)
                                    {
                                        result = true;
                                    }
                                }
                            }
                            break;
                        // SetValue follows the same rule, so only the latest value for a location
                        // and property stays queued, in the older one's position.
                        case EPayloadType.SetValueType:
                            // If either command is not the expected class, result stays false and
                            // both items are kept.
                            CSetValueCmd c1SetValue = Command as CSetValueCmd;
                            if (c1SetValue != null)
                            {
                                CSetValueCmd c2SetValue = other.Command as CSetValueCmd;
                                if (c2SetValue != null)
                                {
                                    result = c1SetValue.Equals(c2SetValue);// overridden equals;
                                    if (!result && c1SetValue.LocationID.Equals(c2SetValue.LocationID) &&
                                        c1SetValue.PropertyID == c2SetValue.PropertyID)
                                    {
                                        result = true;
                                    }
                                }
                            }
                            break;
                        // Routes use only the command's own Equals, with no location fallback.
                        case EPayloadType.RouteType:
                            CMatrixCmd c1Matrix = Command as CMatrixCmd;
                            if (c1Matrix != null)
                            {
                                CMatrixCmd c2Matrix = other.Command as CMatrixCmd;
                                if (c2Matrix != null)
                                {
                                    result = c1Matrix.Equals(c2Matrix); // overridden equals
                                }
                            }
                            break;
                        // Any two UpdateLevel items match regardless of content, so with filtering
                        // on, adding one replaces every UpdateLevel item already in that list.
                        case EPayloadType.UpdateLevelType:
                            result = true;
                            break;
                        case (EPayloadType.UpdateValueType):
                            result = Command.Equals(other.Command);
                            break;
                        case EPayloadType.UpdateMuteType:
                            result = Command.Equals(other.Command);
                            break;
                        case EPayloadType.UpdateNameType:
                            result = Command.Equals(other.Command);
                            break;
                        // Allpass filters match on LocationID, Type and GroupName alone; the
                        // command's own Equals is not consulted, so new settings for the same
                        // filter replace the queued ones.
                        case EPayloadType.AllpassFilterType:
                            CPassFilterCmd c1PassFilter = Command as CPassFilterCmd;
                            if (c1PassFilter != null)
                            {
                                CPassFilterCmd c2PassFilter = other.Command as CPassFilterCmd;
                                if (c2PassFilter != null)
                                {
                                    result = c1PassFilter.LocationID.Equals(c2PassFilter.LocationID) &&
                                             c1PassFilter.Type == c2PassFilter.Type &&
                                             c1PassFilter.GroupName == c2PassFilter.GroupName;
                                }
                            }
                            break;
                        case EPayloadType.ShelvingFilterType:
                            CShelvingFilterCmd c1Shelving = Command as CShelvingFilterCmd;
                            if (c1Shelving != null)
                            {
                                CShelvingFilterCmd c2Shelving = other.Command as CShelvingFilterCmd;
                                if (c2Shelving != null)
                                {
                                    result = c1Shelving.LocationID.Equals(c2Shelving.LocationID) &&
                                             c1Shelving.Type == c2Shelving.Type &&
                                             c1Shelving.GroupName == c2Shelving.GroupName;
                                }
                            }
                            break;
                        // Unlike the allpass and shelving cases, Type is not compared here, so any
                        // two PEQ commands for the same location and group match.
                        case EPayloadType.PeqFilterType:
                            CPeqFilterCmd c1Peq = Command as CPeqFilterCmd;
                            if (c1Peq != null)
                            {
                                CPeqFilterCmd c2Peq = other.Command as CPeqFilterCmd;
                                if (c2Peq != null)
                                {
                                    result = c1Peq.LocationID.Equals(c2Peq.LocationID) &&
                                             c1Peq.GroupName == c2Peq.GroupName;
                                }
                            }
                            break;
                        case EPayloadType.HornFilterType:
                            CHornFilterCmd c1Horn = Command as CHornFilterCmd;
                            if (c1Horn != null)
                            {
                                CHornFilterCmd c2Horn = other.Command as CHornFilterCmd;
                                if (c2Horn != null)
                                {
                                    // Horn, crossover, notch and clear filters first try the
                                    // command's own Equals and then fall back to matching location
                                    // and group, with crossovers also comparing Type.
                                    result = c1Horn.Equals(c2Horn); // overridden equals;
                                    if (!result)
                                    {
                                        result = c1Horn.LocationID.Equals(c2Horn.LocationID) &&
                                                 c1Horn.GroupName == c2Horn.GroupName;
                                    }
                                }
                            }
                            break;
                        case EPayloadType.CrossoverFilterType:
                            CCrossoverFilterCmd c1XOver = Command as CCrossoverFilterCmd;
                            if (c1XOver != null)
                            {
                                CCrossoverFilterCmd c2XOver = other.Command as CCrossoverFilterCmd;
                                if (c2XOver != null)
                                {
                                    result = c1XOver.Equals(c2XOver); // overridden equals;
                                    if (!result)
                                    {
                                        result = c1XOver.LocationID.Equals(c2XOver.LocationID) &&
                                                 c1XOver.Type == c2XOver.Type &&
                                                 c1XOver.GroupName == c2XOver.GroupName;
                                    }
                                }
                            }
                            break;
                        case EPayloadType.NotchFilterType:
                            CNotchFilterCmd c1Notch = Command as CNotchFilterCmd;
                            if (c1Notch != null)
                            {
                                CNotchFilterCmd c2Notch = other.Command as CNotchFilterCmd;
                                if (c2Notch != null)
                                {
                                    result = c1Notch.Equals(c2Notch); // overridden equals;
                                    if (!result)
                                    {
                                        result = c1Notch.LocationID.Equals(c2Notch.LocationID) &&
                                                 c1Notch.GroupName == c2Notch.GroupName;
                                    }
                                }
                            }
                            break;
                        case EPayloadType.ClearFilterType:
                            CClearFilterCmd c1Clear = Command as CClearFilterCmd;
                            if (c1Clear != null)
                            {
                                CClearFilterCmd c2Clear = other.Command as CClearFilterCmd;
                                if (c2Clear != null)
                                {
                                    result = c1Clear.Equals(c2Clear); // overridden equals;
                                    if (!result)
                                    {
                                        result = c1Clear.LocationID.Equals(c2Clear.LocationID) &&
                                                 c1Clear.GroupName == c2Clear.GroupName;
                                    }
                                }
                            }
                            break;

                        // Filter updates, meters, bar graphs and thresholds defer to the command's
                        // own Equals.
                        case EPayloadType.UpdateAllpassFilterType:
                        case EPayloadType.UpdatePeqFilterType:
                        case EPayloadType.UpdateHornFilterType:
                        case EPayloadType.UpdateCrossoverFilterType:
                        case EPayloadType.UpdateNotchFilterType:
                        case EPayloadType.GetMeterType:
                        case EPayloadType.GetAudioThresholdsType:
                        case EPayloadType.GetBarGraphType:
                        case EPayloadType.AudioThresholdType:
                        case EPayloadType.BarGraphType:
                        case EPayloadType.MeterType:
                        case EPayloadType.FilterCoefficientType:
                        case EPayloadType.RequestMaxAudioThresholds:
                            result = Command.Equals(other.Command);
                            break;
                        case EPayloadType.SetRelativeValueType:
                            CSetRelativeValueCmd c1Relative = Command as CSetRelativeValueCmd;
                            if (c1Relative != null)
                            {
                                CSetRelativeValueCmd c2Relative = other.Command as CSetRelativeValueCmd;
                                if (c2Relative != null)
                                {
                                    // Here the location and property checks are added to Equals
                                    // rather than offered as an alternative, which is stricter
                                    // than SetValue: two relative steps on the same property that
                                    // Equals deems different are both kept.
                                    result = c1Relative.Equals(c2Relative) && c1Relative.LocationID.Equals(c2Relative.LocationID) && c1Relative.PropertyID == c2Relative.PropertyID;
                                }
                            }
                            break;
                        case (EPayloadType.Ramp):
                            CRampCmd c1Ramp = Command as CRampCmd;
                            if (c1Ramp != null)
                            {
                                CRampCmd c2Ramp = other.Command as CRampCmd;
                                if (c2Ramp != null)
                                {
                                    // Ramp, like RF scan below, requires both the command's Equals
                                    // and the same LocationID.
                                    result = c1Ramp.Equals(c2Ramp) && c1Ramp.LocationID.Equals(c2Ramp.LocationID);
                                }
                            }
                            break;
                        case (EPayloadType.RFScanType):
                            CRFScanCmd c1RF = Command as CRFScanCmd;
                            if (c1RF != null)
                            {
                                CRFScanCmd c2RF = other.Command as CRFScanCmd;
                                if (c2RF != null)
                                {
                                    result = c1RF.Equals(c2RF) && c1RF.LocationID.Equals(c2RF.LocationID);
                                }
                            }
                            break;
                        case EPayloadType.BulkRequest:
                            result = Command.Equals(other.Command);
                            break;
                        case (EPayloadType.CommitChangesType):
                            CCommitChangesCmd c1Commit = Command as CCommitChangesCmd;
                            if (c1Commit != null)
                            {
                                CCommitChangesCmd c2Commit = other.Command as CCommitChangesCmd;
                                if (c2Commit != null)
                                {
                                    result = c1Commit.Equals(c2Commit); // overridden equals
                                }
                            }
                            break;
                        // Like UpdateLevel, any two Preset items match, so with filtering on, a
                        // new preset replaces every preset waiting in the same list.
                        case EPayloadType.PresetType:
                            result = true;
                            break;
                        case EPayloadType.ProductInformationRequestType:
                        case EPayloadType.HardwareStatusType:
                        case EPayloadType.NetworkStatusType:
                            result = Command.Equals(other.Command);
                            break;
                        case EPayloadType.ProductInformationType:
                            result = Command.Equals(other.Command);
                            break;
                        default:
                            // Any payload type not listed above, including a CommandID outside
                            // the enum, counts as different, like the first group: it is queued
                            // and sent.
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Equal items always share a CommandID, so returning it keeps the hash consistent with
        /// Equals; all items of one payload type share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return CommandID;
        }

        /// <summary>
        /// Gives the runtime class name of the wrapped command.
        /// </summary>
        public override string ToString()
        {
            return Command.GetType().ToString();
        }
        #endregion
    }

}
