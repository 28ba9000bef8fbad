/*
 * Handles assigning channels to gating groups on the canvas in three ways: by dragging, by
 * automatic rotation, and by syncing a group's view model with a new member list. A drag runs
 * StartAssigningGatingGroupMembers, then CheckMemberAssigning and OnAssigningGatingGroupMember on
 * each pointer move, then EndAssigningGatingGroupMembers. These calls share the captured items,
 * the cached drop shadow and the validity flag. Membership changes go out as
 * CGatingGroupMembershipCmd through BusinessManager.Manager.SendCommand.
 * GatingGroupMemberMicChangedHandler updates only local view models and channel models and sends
 * no command.
 */
using BusinessModels;
using CommonUI.Controls;
using CommonUI.Enumerations;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.Models;
using CommonUI.ViewModels;
using CommonUI.Views;
using WeldeNor;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace CommonUI.BussinessLogic
{
    public class GatingGroupManager
    {
        #region Fields

        /// <summary>
        /// Supplies the node collection used to look up groups and channels, and the state manager
        /// that shows whether the current drop is valid.
        /// </summary>
        private CanvasVM _canvasVM;

        private DropShadowHelper _dropShadowHelper;

        /// <summary>
        /// Backing field for IsValidAssigning, false until a check passes.
        /// </summary>
        private bool _isValidAssigning;

        /// <summary>
        /// Created when a drag starts, moved on each pointer move and disposed when the drag ends.
        /// </summary>
        private DropShadow _gatingGroupDropShadowCache;

        /// <summary>
        /// Gating-capable channels captured when a drag starts; set back to null at the end so a
        /// later end call assigns nothing.
        /// </summary>
        private IEnumerable<IFVItem> _assignedItems;

        #endregion Fields

        #region Constructor

        public GatingGroupManager(CanvasVM canvasVM)
        {
            _canvasVM = canvasVM;
            _dropShadowHelper = new DropShadowHelper();
            KernelManager = BusinessManager.Manager.KrnlManager;
        }

        #endregion Constructor

        #region Properties

        public KernelManager KernelManager { get; private set; }

        public bool IsValidAssigning
        {
            get { return _isValidAssigning; }

            private set
            {
                // Canvas state is set only on a real change, so repeated equal results from mouse
                // moves do not reset the state each time.
                if (_isValidAssigning == value)
                    return;

                _isValidAssigning = value;
                GatingGroupAssigningValidationStateHandler(value);
            }
        }

        #endregion Properties

        #region Functions

        private void GatingGroupAssigningValidationStateHandler(bool valid)
        {
            _canvasVM.CanvasStateManager.SetState(valid ? EFVUnitState.AssigningGroup_Valid : EFVUnitState.AssigningGroup_Invalid);
        }

        /// <summary>
        /// Sends one add command per channel that exists in the node collection and is an
        /// FVChannelModel. For ids [A, B], if A is already in the target group it is skipped; if B
        /// is in group G2, a remove from G2 is sent first, then an add to the target.
        /// </summary>
        private void AssignMembersToGatingGroup(CLocationID gatingGroupId, List<CLocationID> memberIDs)
        {
            if (gatingGroupId == null)
                return;

            var refNodeVM = _canvasVM.Model.Nodes.GetGatingGroup(gatingGroupId);

            // The group must resolve to a lazy gating group view model with an FVGatingGroupModel;
            // otherwise no command is sent.
            if (refNodeVM is not FVLazyGatingGroupVM)
                return;

            var fvNode = refNodeVM.Model;
            if (fvNode is not FVGatingGroupModel group)
                return;

            memberIDs.ForEach(id =>
            {
                var channelVM = _canvasVM.Model.Nodes.GetChannel(id);
                if (channelVM == null)
                {
                    // Returning inside the ForEach lambda skips only this id; the rest are still
                    // processed.
                    return;
                }

                if (channelVM.Model is not FVChannelModel channel)
                {
                    return;
                }

                if (channel.GatingGroup != null)
                {
                    // Comparison is by the group's RoomLocationID, not by object identity.
                    if (channel.GatingGroup.RoomLocationID.Equals(group.RoomLocationID))
                        return;
                    else
                        RemoveMember(channel, channel.GatingGroup.RoomLocationID);
                }

                CGatingGroupMembershipCmd cmd;

                cmd = new CGatingGroupMembershipCmd()
                {
                    AddToList = true,
                    GroupRoomLocationID = gatingGroupId,
                    MemberRoomLocationID = new List<CLocationID>()
                    {
                        id
                    }.ToArray()
                };

                BusinessManager.Manager.SendCommand(cmd);
            });
        }

        private IEnumerable<IFVItem> SplitUpListItem(IEnumerable<IFVItem> baseList)
        {
            return baseList;
        }

        /// <summary>
        /// Keeps only channels whose data type supports gating groups; ToList runs the filter once,
        /// so later enumeration of the captured items does not re-filter.
        /// </summary>
        private IEnumerable<IFVItem> FilterSupportGatingGroupItems(IEnumerable<IFVItem> items)
        {
            return items.Where(item => item.IsChannel() && item.DataType.IsGatingGroupSupported()).ToList();
        }

        public void RemoveMember(FVNodeBase member, CLocationID gatingGroupId, bool silentMode = false)
        {
            RemoveMembers(new List<FVNodeBase>() { member }, gatingGroupId, silentMode);
        }

        /// <summary>
        /// Builds a single removal command listing every member's RoomLocationID for the one group.
        /// </summary>
        public void RemoveMembers(List<FVNodeBase> members, CLocationID gatingGroupId, bool silentMode = false)
        {
            var cmd = new CGatingGroupMembershipCmd
            {
                AddToList = false,
                GroupRoomLocationID = gatingGroupId,
                MemberRoomLocationID = members.Select(x => x.RoomLocationID).ToArray(),
            };

            BusinessManager.Manager.SendCommand(cmd);
        }

        /// <summary>
        /// Captures the filtered items and shows the unassigned-group icon as a drop shadow on the
        /// canvas. Validity starts as false, so the canvas shows an invalid drop until a check over
        /// a group passes.
        /// </summary>
        public void StartAssigningGatingGroupMembers(IEnumerable<IFVItem> items, CustomCanvas mainContentCanvas)
        {
            items = SplitUpListItem(items);
            _assignedItems = FilterSupportGatingGroupItems(items);

            var icon = new Image
            {
                Source = new BitmapImage(new System.Uri($"pack://application:,,,/CommonUI;component/Icons/GatingGroupUnassigned.png")),
            };

            _gatingGroupDropShadowCache = _dropShadowHelper.CreateDropShadow(mainContentCanvas, icon, new Size(16, 14), new Point(10, 10));
            IsValidAssigning = false;
        }

        /// <summary>
        /// A drop is valid only when items is non-empty, the mouse event comes from an
        /// FVGatingGroup control and every item's data type supports gating groups. The first
        /// unsupported item ends the loop with false. These are the items passed in, not the
        /// captured filtered list.
        /// </summary>
        public void CheckMemberAssigning(IEnumerable<IFVItem> items, MouseEventArgs mea)
        {
            if (items == null || items.Any() == false || mea.Source is not FVGatingGroup)
            {
                IsValidAssigning = false;
                return;
            }

            bool result = true;

            foreach (IFVItem item in items)
            {
                if (item is IFVItem fvItem)
                {
                    if (fvItem.DataType.IsGatingGroupSupported())
                        continue;

                    result = false;
                    break;
                }
                result = false;
                break;
            }
            IsValidAssigning = result;
        }

        public void OnAssigningGatingGroupMember(Point position)
        {
            // Passes the canvas model's Ratio along with the position to the cached shadow.
            _gatingGroupDropShadowCache.Move(position, _canvasVM.Model.Ratio);
        }

        /// <summary>
        /// 選定新成員或取消時，將暫存的DropShadow去除
        /// </summary>
        public void EndAssigningGatingGroupMembers(CLocationID groupId)
        {
            // The shadow is disposed whether or not the drop is valid; the null check covers an
            // end call made before any start.
            _gatingGroupDropShadowCache?.Dispose();

            // Members are assigned only if the last check was valid, a target group was given and
            // items were captured.
            if (IsValidAssigning && groupId != null && _assignedItems != null)
            {
                List<CLocationID> memberIDs = new List<CLocationID>();
                _assignedItems.ToList().ForEach(item =>
                {
                    memberIDs.Add(item.RoomLocationID);
                });

                AssignMembersToGatingGroup(groupId, memberIDs);
            }

            _assignedItems = null;
        }

        /// <summary>
        /// 自動分發麥克風
        /// </summary>
        public void AutoAssignMicToGatingGroup(IFVLazyObject node)
        {
            if (node == null)
                return;

            // Collection order sets the rotation order used below.
            var groups = _canvasVM.Model.Nodes.GetAllGatingGroup().Cast<FVLazyGatingGroupVM>().ToList();
            if (groups.Any())
            {
                if (node.Model is FVChannelModel channel)
                {
                    CLocationID targetGroupID = null;
                    var isAssigning = true;

                    if (channel.GatingGroup != null)
                    {
                        var group = groups.FirstOrDefault(g => g.Model.RoomLocationID.Equals(channel.GatingGroup.RoomLocationID));
                        var index = groups.IndexOf(group);

                        // 必須和舊位置不同
                        if (group != null)
                        {
                            // The channel moves to the next group, and the last group wraps to the
                            // first. With groups [G1, G2, G3], a channel in G2 targets G3 and one
                            // in G3 targets G1.
                            targetGroupID = (group.Model.RoomLocationID == groups.Last().Model.RoomLocationID) ?
                                         groups.First().Model.RoomLocationID : groups[index + 1].Model.RoomLocationID;

                            // With a single group the wrap lands back on the current group, so
                            // nothing is sent.
                            isAssigning = !targetGroupID.Equals(group.Model.RoomLocationID);
                        }
                    }
                    else
                    {
                        // A channel with no group goes to the first group.
                        targetGroupID = groups.First().Model.RoomLocationID;
                    }

                    if (isAssigning)
                    {
                        var memberId = new List<CLocationID>() { channel.RoomLocationID };
                        AssignMembersToGatingGroup(targetGroupID, memberId);
                    }
                }
            }
        }

        /// <summary>
        /// Compares the view model's MemberCount with the new list's count. When the list is
        /// shorter, each id the model holds but the list lacks is removed and its channel's group
        /// is cleared. When the list is longer, each new id is added and its channel's group is
        /// set. A null list changes nothing.
        /// </summary>
        public void GatingGroupMemberMicChangedHandler(CLocationID gatingGroupID, List<CLocationID> newMemberIDs)
        {
            if (newMemberIDs == null)
            {
                return;
            }

            // If the id does not resolve to a lazy gating group view model with an
            // FVGatingGroupModel, nothing is changed.
            IFVLazyObject gatingGroupNodeVM = _canvasVM.Model.Nodes.GetGatingGroup(gatingGroupID);
            if (gatingGroupNodeVM is not FVLazyGatingGroupVM gatingGroupVM)
            {
                return;
            }

            if (gatingGroupNodeVM.Model is not FVGatingGroupModel gatingGroup)
            {
                return;
            }

            // 多出來
            if (gatingGroupVM.MemberCount > newMemberIDs.Count)
            {
                // 多出來的成員
                foreach (var memberId in gatingGroupVM.Model.MemberIDs.Except(newMemberIDs).ToList())
                {
                    // remove from gating group member
                    gatingGroupVM.RemoveMember(memberId);
                    // reset gating group instance to gating group member (a microphone inside a
                    // DSP group's node has no node of its own)
                    var channel = _canvasVM.Model.Nodes.GetChannel(memberId)?.Model as FVChannelModel;
                    // A removed id without a channel node is still dropped from the group view
                    // model; only the channel link is left as it is.
                    if (channel != null)
                        channel.GatingGroup = null;
                }

            }
            // 少
            else if (gatingGroupVM.MemberCount < newMemberIDs.Count)
            {
                // 新的成員
                foreach (var memberId in newMemberIDs.Except(gatingGroupVM.Model.MemberIDs).ToList())
                {
                    // A channel with no node of its own (a microphone inside a DSP group's node) or
                    // no FVChannelModel is skipped and gets no group set.
                    var channelNode = _canvasVM.Model.Nodes.GetChannel(memberId);
                    // The same node is cast to FVNodeBaseVM when it is added, so a null model
                    // check here also prevents adding a missing node.
                    var model = channelNode?.Model as FVChannelModel;
                    if (model == null)
                        continue;

                    // add to gating group member
                    gatingGroupVM.AddMember((FVNodeBaseVM)channelNode);
                    // update gating group instance
                    model.GatingGroup = gatingGroup;
                }
            }
            else
            {
                var newMembers = newMemberIDs.Except(gatingGroupVM.Model.MemberIDs).ToList(); //AddedItems
                var oldMembers = gatingGroupVM.Model.MemberIDs.Except(newMemberIDs).ToList(); //RemovedItems

                var updatedMembers = oldMembers.Concat(newMembers).ToList();
            }
        }
        #endregion Functions
    }
}
