using BusinessModels;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.ViewModels;
using WeldeNor;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CommonUI.BussinessLogic
{
    public class GroupManager
    {
        public GroupManager(CanvasVM canvasVM)
        {
            CanvasVM = canvasVM;
        }

        private CanvasVM CanvasVM { get; }

        /// <summary>
        /// Compares the group model's members with the ids stored on its CGroup ref node. The cast
        /// throws if RefNode is not a CGroup.
        /// </summary>
        internal void GroupMemberMicChangedHandler(FVLazyGroupVM group)
        {
            if (group == null)
                return;

            var oldMemberIDs = ((CGroup)group.Model.RefNode).MemberRoomLocationIDs.ToList();

            // model change event notify
            if (group.Model.MemberCount > oldMemberIDs.Count)
            {
                // Each member the CGroup no longer holds leaves the node; one still allocated gets
                // its own node back.
                var addedRoomLocationIDs = group.Model.MemberIDs.Except(oldMemberIDs).ToList();
                foreach (var id in addedRoomLocationIDs)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        group.RemoveMember(id);
                        if (CanvasVM.ActiveConfig.GetRoomObject(id) is CChannelBase channel)
                            CanvasVM.Model.Nodes.Add(FVResourceInitializer.CreateChannel(channel, 0, 0));
                    });
                }
            }
            else if (group.Model.MemberCount < oldMemberIDs.Count)
            {
                // add room: the CGroup took members the node does not show yet.
                var newMemberIDs = oldMemberIDs.Except(group.Model.MemberIDs).ToList();
                // These are ids held by the ref node but not yet in the model.
                foreach (var id in newMemberIDs)
                {
                    var node = CanvasVM.Model.Nodes.GetChannel(id);
                    if (node is not FVLazyChannelVM channelVM)
                        continue;

                    // Canvas nodes and group members are changed on the dispatcher thread. Invoke
                    // waits for each id before the next one.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // replace to channel from group member view.
                        var groupMember = new FVLazyMemberChannelVM(channelVM.Model);
                        // The standalone channel node is dropped from the canvas and shown again
                        // as a member view inside the group.
                        CanvasVM.Model.Nodes.Remove(node);
                        group.AddMember(groupMember);
                    });
                }
            }
            else
            {
                // update room icon and name.
                var added_room_IDs = oldMemberIDs.Except(group.Model.MemberIDs).ToList();
                var removed_room_IDs = group.Model.MemberIDs.Except(oldMemberIDs).ToList();

                var changed_IDs = added_room_IDs.Concat(removed_room_IDs).ToList();
            }
        }
    }
}
