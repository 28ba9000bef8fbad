/*
 * Lets the user drag resources onto the canvas and allocate them there. InitResource builds one
 * hidden drop shadow per resource, DropOver moves those shadows to the snapped cursor and shows
 * them, and Drop sends one allocation or group command per shadow through BusinessManager.
 * AssetAllocatedHandler turns allocated channels, gating groups and groups into canvas nodes on
 * the UI thread. The calls share an AllocationResource holding the shadow cache, the last snapped
 * mouse position and the pending action, and expect the order InitResource, DropOver, then Drop or
 * DropLeave, which both empty the cache.
 */
using CommonUI.Controls;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.ViewModels;
using DataModels;
using DataModels.Interfaces;
using WeldeNor;
using static WeldeNor.Constants;
using System.Collections.Generic;
using System.Windows;

namespace CommonUI.BussinessLogic
{
    public class AllocationManager
    {
        /// <summary>
        /// Shared drag state. SetResource can replace it, and every later call then works on the
        /// replacement.
        /// </summary>
        private AllocationResource _resources = new AllocationResource();
        private CanvasVM _canvasVM;
        private readonly DropShadowHelper _dropShadowHelper;

        public AllocationManager(CanvasVM canvasVM)
        {
            _dropShadowHelper = new DropShadowHelper();
            _canvasVM = canvasVM;
        }

        /// <summary>
        /// Must run before DropOver, because DropOver and Drop only act on shadows cached here.
        /// Each shadow starts collapsed and only becomes visible on the first DropOver.
        /// </summary>
        public void InitResource(List<IAllocatableResource> allocatables, UIElement customCanvas)
        {
            if (allocatables == null)
            {
                throw new System.ArgumentNullException(nameof(allocatables));
            }

            // Initial bounds are stacked 30 units apart in list order (0, 30, 60, and so on).
            // DropOver repositions them later.
            double Y = 0;

            foreach (var resource in allocatables)
            {
                var objBound = BoundFactory.Build(resource.DataType);
                objBound.MoveBodyBound(0, Y);
                var ds = _dropShadowHelper.CreateDropShadow(customCanvas, objBound);
                ds.Visibility = Visibility.Collapsed;
                // The cache groups shadows by the resource's DataType, so Drop later decides which
                // command to send per type.
                _resources.SingleObjDS.Add(resource as AllocatableResource, ds);
                Y += 30;
            }
        }

        /// <summary>
        /// Called while dragging over the canvas. It snaps the cursor, lays out every cached shadow
        /// in a vertical column starting at that point, and marks the drag as a standalone
        /// allocation.
        /// </summary>
        public void DropOver(Point currentMousePos)
        {
            currentMousePos = Geometry.SnapToGrid(currentMousePos);

            // Skips relayout while the snapped position is unchanged. PreviousMousePosition starts
            // at (0,0), so a first snapped position of (0,0) is also skipped.
            if (_resources.PreviousMousePosition == currentMousePos) return;

            _resources.PreviousMousePosition = currentMousePos;
            var lineStartY = currentMousePos.Y;
            // The height chosen after placing an item sets the gap before the next one. For
            // example, two touch panels dropped at Y=100 land at 100 and 220; two other items land
            // at 100 and 130.
            double height = 30;
            foreach (var singleResource in _resources.SingleObjDS)
            {
                foreach(var item in singleResource.Value)
                {
                    // The canvas Ratio is passed so the shadow position is scaled to the current
                    // zoom.
                    _dropShadowHelper.MoveChannelDropShadow(item.Value, new Point(currentMousePos.X, lineStartY), _canvasVM.Model.Ratio);
                    item.Value.Visibility = Visibility.Visible;
                    if (singleResource.Key == EDataType.DT_Touch_panel)
                    {
                        height = 120;
                    }
                    else
                    {
                        height = 30;
                    }
                    lineStartY = lineStartY + height;
                }
             
            }

            // Drop only sends commands when this action is set, so a Drop without any prior
            // DropOver does nothing apart from clearing the cache.
            _resources.Action = AllocateAction.Standalone;
        }

        /// <summary>
        /// Clearing disposes every cached shadow, so InitResource must run again before another
        /// drag can show anything.
        /// </summary>
        public void DropLeave()
        {
            _resources.SingleObjDS.Clear();
        }

        /// <summary>
        /// Turns each cached shadow into one backend command. The shadow's body-bound X and Y
        /// become the single FV dimension of that command. Inside the inner switch, continue moves
        /// on to the next shadow.
        /// </summary>
        public void Drop()
        {
            switch (_resources.Action)
            {
                case AllocateAction.Standalone:
                    foreach (var singleResource in _resources.SingleObjDS)
                    {
                        foreach(var item in singleResource.Value)
                        {
                            var fvLocationList = new List<CFVDimension>();
                            CFVDimension fvLocation = new CFVDimension()
                            {
                                X = (decimal)item.Value.ObjBound.BodyBound.X,
                                Y = (decimal)item.Value.ObjBound.BodyBound.Y
                            };
                            fvLocationList.Add(fvLocation);
                            switch (singleResource.Key)
                            {
                                // Touch panels are allocated by stack location only and need an
                                // active configuration; without one they are skipped.
                                case EDataType.DT_Touch_panel:
                                    {
                                        if (_canvasVM.ActiveConfig == null)
                                        {
                                            continue;
                                        }

                                        // test 
                                        var allocateAssetCmd = new CAllocateAssetCmd()
                                        {
                                            Name = "TEST_ZZ_" + (item.Key.IndexInDevice + 1).ToString(),
                                            AssetStackLocationID = item.Key.StackLocationID,
                                            RoomLocationID = _canvasVM.ActiveConfig.RoomLocationID,
                                            FVDimensions = fvLocationList.ToArray()
                                        };
                                        BusinessModels.BusinessManager.Manager.SendCommand(allocateAssetCmd);
                                        continue;
                                    }
                                // A DSP group drop creates a new asset group with a GUID as its
                                // name, typed DT_Asset_Group rather than the dropped type.
                                case EDataType.DT_Asset_DSP_Group:
                                    {
                                        if (_canvasVM.ActiveConfig == null)
                                        {
                                            continue;
                                        }
                                        var addGroupCmd = new CAddGroupCmd()
                                        {
                                            Name = System.Guid.NewGuid().ToString(),
                                            RoomLocationID = _canvasVM.ActiveConfig.RoomLocationID,
                                            Type = (uint)EDataType.DT_Asset_Group,
                                            FVDimensions = fvLocationList.ToArray()
                                        };
                                        BusinessModels.BusinessManager.Manager.SendCommand(addGroupCmd);
                                        continue;
                                    }
                                    
                                default:
                                    // All other types (channels, gating groups) are allocated
                                    // from their device or stack location; the node is added by
                                    // AssetAllocatedHandler once the kernel has placed the copy.
                                    BusinessModels.BusinessManager.Manager.SendCommand(new CAllocateAssetCmd()
                                    {
                                        Name = item.Key.HardwareAddressString,
                                        AssetLocationID = item.Key.LocationID,
                                        AssetStackLocationID = item.Key.StackLocationID,
                                        RoomLocationID = _canvasVM.ActiveConfig.RoomLocationID,
                                        FVDimensions = fvLocationList.ToArray()
                                    });
                                    break;
                            }
                        }
                    }
                    break;
            }

            // Runs for every action, so shadows are disposed whether or not any command was sent.
            _resources.SingleObjDS.Clear();
        }

        /// <summary>
        /// Receives allocated objects and adds canvas nodes for channels, gating groups and groups;
        /// any other object is ignored. Nodes.Add is marshalled with the synchronous
        /// Dispatcher.Invoke, so the caller waits until the UI thread has added the node.
        /// </summary>
        public void AssetAllocatedHandler(object obj)
        {
            if (obj is CChannelBase channel)
            {
                Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    // New channel nodes are created at (0,0).
                    _canvasVM.Model.Nodes.Add(FVResourceInitializer.CreateChannel(channel, 0, 0));
                }));
            }
            else if (obj is CGatingGroup gatingGroup)
            {
                Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    var gatingGroupVM = FVResourceInitializer.CreateGatingGroup(gatingGroup);
                    // Member-mic events are wired before the node is added, so the group manager
                    // sees changes from the moment the node is on the canvas.
                    gatingGroupVM.GatingGroupMemberMicChangedEvt += _canvasVM.GatingGroupManager.GatingGroupMemberMicChangedHandler;
                    _canvasVM.Model.Nodes.Add(gatingGroupVM);
                }));
            }
            else if (obj is CGroup)
            {
                Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    var group = obj as CGroup;
                    var assetGroupVM = FVResourceInitializer.CreateGroup(group, EDataType.DT_Asset_Group);
                    assetGroupVM.GroupMemberMicChangedEvt += _canvasVM.GroupManager.GroupMemberMicChangedHandler;
                    _canvasVM.Model.Nodes.Add(assetGroupVM);
                }));
            }
        }

        /// <summary>
        /// Replaces the shared drag state. The previous cache is not cleared here.
        /// </summary>
        public void SetResource(AllocationResource allocationResource)
        {
            _resources = allocationResource;
        }
    }


    /// <summary>
    /// Mutable state shared between DropOver, Drop and DropLeave for one drag.
    /// </summary>
    public class AllocationResource
    {
        public DropShadowCache SingleObjDS { get; } = new DropShadowCache();
        public Point PreviousMousePosition { get; set; }
        public AllocateAction Action { get; set; }
    }

    /// <summary>
    /// Multimap from data type to the resources and shadows of that type. Within a type, entries
    /// keep their insertion order and duplicates are allowed.
    /// </summary>
    public class DropShadowCache : IEnumerable<KeyValuePair<EDataType, List<KeyValuePair<AllocatableResource, DropShadow>>>>
    {
        private Dictionary<EDataType, List<KeyValuePair<AllocatableResource, DropShadow>>> _Data =
            new Dictionary<EDataType, List<KeyValuePair<AllocatableResource, DropShadow>>>();

        public void Add(AllocatableResource allocatableResource, DropShadow data)
        {
            if (!this._Data.ContainsKey(allocatableResource.DataType))
                this._Data[allocatableResource.DataType] = new List<KeyValuePair<AllocatableResource, DropShadow>>();

            this._Data[allocatableResource.DataType].Add(new KeyValuePair<AllocatableResource, DropShadow>(allocatableResource, data));
        }

        public IEnumerator<KeyValuePair<EDataType, List<KeyValuePair<AllocatableResource, DropShadow>>>> GetEnumerator()
        {
            return this._Data.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Disposes each non-null shadow before emptying the map, so shadows must not be used after
        /// Clear.
        /// </summary>
        internal void Clear()
        {
            foreach(var item in _Data.Values)
            {
                foreach(var ds in item)
                {
                    ds.Value?.Dispose();
                }
            }
            _Data.Clear();
        }
    }
}
