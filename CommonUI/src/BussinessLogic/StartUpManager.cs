using BusinessModels;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.Models;
using CommonUI.ViewModels;
using WeldeNor;
using static WeldeNor.Constants;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;

namespace CommonUI.BussinessLogic
{
    internal class StartUpManager
    {
        private CanvasVM _canvasVM;

        private KernelManager KernelManager { get; }

        public StartUpManager(CanvasVM canvasVM)
        {
            _canvasVM = canvasVM;
            KernelManager = BusinessManager.Manager.KrnlManager;
        }

        /// <summary>
        /// Builds all nodes from the kernel, lays out those the project holds no place for and
        /// draws the project's lines. Positions are set before the nodes are assigned to the canvas
        /// and before FirstLoad runs.
        /// </summary>
        public void Load()
        {
            var watch = new Stopwatch();

            watch.Start();

            var lazyNodes = new List<IFVLazyObject>();

            var channels = KernelManager.GetAllAllocatedChannels();
            double x = 0, y = 0;
            // A group's members are drawn inside its node, not as nodes of their own.
            foreach (var iChannel in channels.Where(channel => !KernelManager.GetAllocatedGroups().Any(cGroup => cGroup.MemberLocationIDs.Contains(channel.LocationID))))
            {
                lazyNodes.Add(FVResourceInitializer.CreateChannel((CChannelBase)iChannel, x, y));
                // These positions stack 50 apart, but PlaceChannels moves every node without
                // dimensions whose flow type has a column. They remain only for the other flow types.
                y = y + 50;
            }

            var groups = KernelManager.GetAllocatedGroups();
            foreach (var cGroup in groups)
            {
                var newGroup = FVResourceInitializer.CreateGroup(cGroup, EDataType.Unknown);
                newGroup.GroupMemberMicChangedEvt += _canvasVM.GroupManager.GroupMemberMicChangedHandler;

                foreach (var member in cGroup.MemberLocationIDs)
                {
                    // Members are matched by LocationID against allocated channels, and unmatched
                    // IDs are skipped. The group's data type ends up as that of the last matched
                    // member.
                    var channelObj = channels.FirstOrDefault(c => c.LocationID == member);

                    if (channelObj != null)
                    {
                        newGroup.AddMember(new FVLazyMemberChannelVM(new FVMemberChannelModel((CChannelBase)channelObj)));
                        ((FVGroupModel)newGroup.Model).GroupDataType = channelObj.DataType;
                    }
                }

                lazyNodes.Add(newGroup);
            }

            foreach (var gatingGroup in KernelManager.GetAllGatingGroups(_canvasVM.ActiveConfig))
            {
                var gatingGroupVM = FVResourceInitializer.CreateGatingGroup(gatingGroup);
                gatingGroupVM.GatingGroupMemberMicChangedEvt += _canvasVM.GatingGroupManager.GatingGroupMemberMicChangedHandler;
                lazyNodes.Add(gatingGroupVM);
            }

            // An extra empty AudioAnalog group is always added after the allocated ones.
            var emptyGroup = FVResourceInitializer.CreateGroup(new CGroup(), EDataType.AudioAnalog);

            lazyNodes.Add(emptyGroup);

            // Cast throws if any node is not an FVNodeBaseVM. Nodes whose object holds flow-view
            // dimensions keep the place taken from them, and the others are laid out off them.
            var unplacedNodes = lazyNodes.Cast<FVNodeBaseVM>().Where(node => ((node.Model.RefNode as IChannel)?.FVDimensions ?? ((CGatingGroup)node.Model.RefNode).FVDimensions).Length == 0).ToList();
            _canvasVM.LayoutManager.PlaceChannels(unplacedNodes, new Point(0, 0), lazyNodes.Cast<FVNodeBaseVM>().Except(unplacedNodes).ToList());

            _canvasVM.Model.Nodes = new System.Collections.ObjectModel.ObservableCollection<IFVLazyObject>(lazyNodes);

            // The project's gating-group members are fed as a change in the session is, once the
            // nodes are on the canvas, so the groups and their microphones know each other.
            foreach (var gatingGroupVM in lazyNodes.OfType<FVLazyGatingGroupVM>())
            {
                _canvasVM.GatingGroupManager.GatingGroupMemberMicChangedHandler(gatingGroupVM.Model.RoomLocationID, ((CGatingGroup)gatingGroupVM.Model.RefNode).MicLocationIDs.ToList());
            }

            _canvasVM.RefreshLines();

            _canvasVM.FirstLoad();

            watch.Stop();

            Debug.WriteLine($"Canvas initialization: start up manaager: {watch.ElapsedMilliseconds} ms");
        }
    }
}
