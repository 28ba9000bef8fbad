using BusinessModels;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.ViewModels;
using WeldeNor;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CommonUI.BussinessLogic.FlowView
{
    public class DeallocationManager
    {
        private CanvasVM _canvasVM;

        public DeallocationManager(CanvasVM canvasVM)
        {
            _canvasVM = canvasVM;
        }
        private CanvasVM CanvasVM { get { return _canvasVM; } }

        /// <summary>
        /// Sends release commands for gating groups and channels and delete commands for groups.
        /// Nothing is removed here, since removal happens in AssetDeallocatedHandler. Returns true
        /// without waiting for a reply.
        /// </summary>
        public bool Deallocate(List<IFVLazyObject> items)
        {
            foreach (var item in items)
            {
                if (item is FVLazyGatingGroupVM || item is FVLazyChannelVM)
                {
                    var cmd = new CDeallocateAssetCmd
                    {
                        AssetRoomLocationID = item.Model.RoomLocationID,
                        RoomLocationID = _canvasVM.ActiveConfig.RoomLocationID,
                    };
                    
                    BusinessManager.Manager.SendCommand(cmd);
                }
                // A group selected with its member (a click on a member row selects both) stays.
                else if (item is FVLazyGroupVM group && !group.Members.Any(member => items.Contains(member)))
                {
                    BusinessManager.Manager.SendCommand(new CDeleteGroupCmd { GroupRoomLocationID = item.Model.RoomLocationID, RoomLocationID = _canvasVM.ActiveConfig.RoomLocationID });
                }
            }

            return true;
        }

        /// <summary>
        /// Dispatcher.Invoke makes the member and Nodes changes run on the UI thread. The caller
        /// waits until they finish.
        /// </summary>
        public bool AssetDeallocatedHandler(IFVLazyObject item)
        {
            (Application.Current).Dispatcher.Invoke(() => 
            {
                if (item is FVLazyGatingGroupVM group)
                {
                    // Members lose their gating group and the handler is detached before the node
                    // is removed. This way the removed group raises no further member-mic events
                    // into GatingGroupManager.
                    foreach (FVLazyChannelVM itm in group.Model.Members)
                    {
                        itm.Model.GatingGroup = null;
                    }

                    group.GatingGroupMemberMicChangedEvt -= _canvasVM.GatingGroupManager.GatingGroupMemberMicChangedHandler;
                }
                else if (item is FVLazyGroupVM routingGroup)
                {
                    // Members that joined in this session left the canvas then (GroupManager); they
                    // stay allocated, so each gets its own node back.
                    foreach (CLocationID id in ((CGroup)routingGroup.Model.RefNode).MemberRoomLocationIDs.Where(id => _canvasVM.Model.Nodes.GetObjectByRoomLocationID(id) == null))
                    {
                        _canvasVM.Model.Nodes.Add(FVResourceInitializer.CreateChannel((CChannelBase)_canvasVM.ActiveConfig.GetRoomObject(id), 0, 0));
                    }
                }

                _canvasVM.Model.Nodes.Remove(item);
                _canvasVM.RefreshLines();
            });

            return true;
        }
    }
}
