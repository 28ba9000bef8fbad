/*
 * Runs the flow view's commands through the process-wide BusinessManager.Manager and checks the
 * configuration they leave. xUnit builds a new instance for each test, so the constructor gives
 * each test a fresh CP2 project with one Timp128D device. Dispose then disposes the manager and
 * deletes the per-test folder. Tests pick a resource with Resource, drop it with Allocate, send
 * further commands, and read the results through _Config, whose arrays must change in place as
 * commands apply. Only the save-and-open test reads a configuration anew, after it reopens the
 * project.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BusinessModels;
using Common.Enumerations;
using DataModels.Interfaces;
using WeldeNor;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// The flow view's jobs as its managers send them through BusinessManager.Manager, on a new
    /// CP2 project with one device: allocation from the resource bar, a route, a move, a delete.
    /// </summary>
    [Collection("KanabStandIn")]
    public class FlowViewTests : IDisposable
    {
        /// <summary>
        /// Per-instance temporary folder with an "fv-" prefix; it holds the project file the
        /// save-and-open test writes, and Dispose removes it recursively.
        /// </summary>
        readonly string _Dir = Directory.CreateTempSubdirectory("fv-").FullName;
        readonly BusinessManager _Manager = BusinessManager.Manager;
        /// <summary>
        /// The project's first configuration, read once in the constructor; the asserts read its
        /// live arrays after each command, so they depend on commands updating this same object.
        /// </summary>
        readonly CConfig _Config;

        public FlowViewTests()
        {
            // The project must exist before the device add and GetAllConfig below act on it; the
            // save test passes the same version when it writes the file.
            _Manager.CreateNewProject(EDeviceTypes.CP2, new CVersion { Major = 1, Minor = 2, Revision = 3, Build = 4 });
            // The return code is not checked; this device supplies the channels that Resource
            // picks from the resource bar.
            _Manager.SendCommand(new CAddDeviceCmd { Type = (uint)Constants.EDevice.DT_TIMP_128D, Name = "CP2" });
            _Config = _Manager.KrnlManager.GetAllConfig().First();
        }

        /// <summary>
        /// Runs after each test: disposing the singleton leaves the next constructor to build a new
        /// project on it, and the recursive delete also removes any saved file.
        /// </summary>
        public void Dispose()
        {
            BusinessManager.Manager.Dispose();
            Directory.Delete(_Dir, true);
        }

        // The resource bar's first resource of the type, and what AllocationManager.Drop sends for
        // a resource dropped at (x, y).
        IAllocatableResource Resource(Constants.EDataType type) => _Manager.KrnlManager.GetAllocatableResourcesAvailiable().First(r => r.DataType == type);

        /// <summary>
        /// Builds the drop command from the resource's own fields: its hardware address string as
        /// the name, its location and stack location as the asset, this config's room as the
        /// target, and one flow-view position (x, y). Several tests ignore the returned code and
        /// rely on later asserts instead.
        /// </summary>
        EErrorCode Allocate(IAllocatableResource resource, decimal x, decimal y) =>
            _Manager.SendCommand(new CAllocateAssetCmd { Name = resource.HardwareAddressString, AssetLocationID = resource.LocationID, AssetStackLocationID = resource.StackLocationID, RoomLocationID = _Config.RoomLocationID, FVDimensions = new[] { new CFVDimension { X = x, Y = y } } });

        [Fact]
        public void AChannelAndAGatingGroupDroppedFromTheResourceBarAreInTheRoomWhereTheyFell()
        {
            Assert.Equal(EErrorCode.Success, Allocate(Resource(Constants.EDataType.Output), 100, 200));
            Assert.Equal(EErrorCode.Success, Allocate(Resource(Constants.EDataType.EDataTypeGatingGroup), 300, 40));

            // Assert.Single also proves each drop added exactly one node; FVDimensions[0] is the
            // position Allocate sent.
            Assert.Equal(200m, Assert.Single(_Config.Outputs).FVDimensions[0].Y);
            Assert.Equal(300m, Assert.Single(_Config.GatingGroups).FVDimensions[0].X);
            // The bar lists each resource once by name, and "Hide allocated" leaves out these two.
            var resources = _Manager.KrnlManager.GetAllocatableResourcesAvailiable();
            // A repeated name would make the distinct count smaller than the list's count.
            Assert.Equal(resources.Count, resources.Select(r => r.HardwareAddressString).Distinct().Count());
            Assert.Equal(2, resources.Count(r => r.IsAllocated));
        }

        [Fact]
        public void TheResourceBarOffersTheChannelsOfEveryCP2Device()
        {
            // Models the creation dialog makes, beside the Timp128D.
            _Manager.SendCommand(new CAddDeviceCmd { Type = (uint)Constants.EDevice.Timp48T, Name = "C48T" });
            _Manager.SendCommand(new CAddDeviceCmd { Type = (uint)Constants.EDevice.Timp128VTD, Name = "C128VTD" });

            // All 44 of the 48T's channels, with the telco channels a Timp128D lacks.
            var resources = _Manager.KrnlManager.GetAllocatableResourcesAvailiable();
            Assert.Equal(44, resources.Count(r => r.HardwareAddressString.StartsWith("C48T_")));
            Assert.Contains(resources, r => r.DataType == Constants.EDataType.TelcoReceive && r.HardwareAddressString.StartsWith("C48T_"));
        }

        [Fact]
        public void AGatingGroupDroppedFromTheResourceBarKeepsItsName()
        {
            IAllocatableResource resource = Resource(Constants.EDataType.EDataTypeGatingGroup);

            // Allocate passes HardwareAddressString as the command's Name, so the group should
            // keep that string as its name.
            Assert.Equal(EErrorCode.Success, Allocate(resource, 300, 40));

            // The node's title and each member microphone's mark show this name.
            Assert.Equal(resource.HardwareAddressString, Assert.Single(_Config.GatingGroups).Name);
        }

        [Fact]
        public void AGroupDroppedFromTheResourceBarIsInTheRoom()
        {
            // Groups come from CAddGroupCmd rather than Allocate, with their own room, type and
            // position; Y = 6 is read back from the stored position.
            Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CAddGroupCmd { Name = "Group", RoomLocationID = _Config.RoomLocationID, Type = (uint)Constants.EDataType.DT_Asset_Group, FVDimensions = new[] { new CFVDimension { X = 5, Y = 6 } } }));

            Assert.Equal(6m, Assert.Single(_Config.Groups).FVDimensions[0].Y);
        }

        [Fact]
        public void ChannelsDraggedOntoAGroupAreItsMembersByLocation()
        {
            Allocate(Resource(Constants.EDataType.UsbReceive), 0, 0);
            Allocate(Resource(Constants.EDataType.Output), 100, 200);
            _Manager.SendCommand(new CAddGroupCmd { Name = "Group", RoomLocationID = _Config.RoomLocationID, Type = (uint)Constants.EDataType.DT_Asset_Group });
            CGroup group = _Config.Groups[0];
            // Members are sent by room location but stored by asset location; the assert below
            // checks each is translated and the sent order is kept.
            CLocationID[] members = { _Config.TUsbReceives[0].RoomLocationID, _Config.Outputs[0].RoomLocationID };

            Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CAddGroupMembersCmd { GroupRoomLocationID = group.RoomLocationID, MemberRoomLocationIDs = members }));
            Assert.Equal(new[] { _Config.TUsbReceives[0].LocationID, _Config.Outputs[0].LocationID }, group.MemberLocationIDs);
            // The group takes its (last) member's data type, as the matrix and the channel view read it.
            Assert.Equal((uint)Constants.EDataType.Output, group.Type);
            // Removing the first member by room location leaves only the output's asset location,
            // so removal translates too.
            Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CDeleteGroupMembersCmd { GroupRoomLocationID = group.RoomLocationID, MemberRoomLocationIDs = new[] { members[0] } }));
            Assert.Equal(_Config.Outputs[0].LocationID, Assert.Single(group.MemberLocationIDs));
        }

        [Fact]
        public void ARouteIsStoredAsALineAndACrosspoint()
        {
            Allocate(Resource(Constants.EDataType.UsbReceive), 0, 0);
            Allocate(Resource(Constants.EDataType.Output), 400, 0);
            CLocationID from = _Config.TUsbReceives[0].RoomLocationID, to = _Config.Outputs[0].RoomLocationID;

            // The crosspoint and the line are separate commands; the asserts check that each is
            // stored in its own list.
            _Manager.SendCommand(new CMatrixCmd { Crosspoint = new CCrosspoint { InputRoomLocationID = from, OutputRoomLocationID = to, CrosspointType = 1 } });
            Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CAllocateFVLineCmd { FVLine = new CFVLine { LeftRoomLocationID = from, RightRoomLocationID = to } }));

            Assert.Equal(to, Assert.Single(_Config.FVLines).RightRoomLocationID);
            Assert.Equal(from, Assert.Single(_Config.Crosspoints).InputRoomLocationID);
        }

        [Fact]
        public void ARouteFromAnOutputIsRefused()
        {
            Allocate(Resource(Constants.EDataType.Output), 0, 0);
            Allocate(Resource(Constants.EDataType.UsbTransmit), 400, 0);

            // The flow view routes any pair released on; an output is no source.
            Assert.False(BusinessModels.Helpers.CrosspointExtensions.CanRouteTo(_Config.Outputs[0], _Config.TUsbTransmits[0]));
        }

        [Fact]
        public void ARouteFromABeamformingMicrophoneAndToItsReferenceIsAllowed()
        {
            CCP2DeviceProps device = _Manager.KrnlManager.GetAllTimpDeviceProps().First();
            _Manager.SendCommand(new CAddSubDeviceCmd { Type = (uint)Constants.EDataType.BMA2DeviceProps, Name = "bma2", ParentLocationID = device.LocationID });
            // Single holds because this is the only sub-device added; the cast assumes the BMA2
            // type just requested.
            var bma2 = (CBMA2DeviceProps)_Manager.KrnlManager.GetAllPlinkDeviceProps().Single();
            // As the project-creation dialog's Variety data allocates a P-link's microphone.
            _Manager.SendCommand(new CAllocateAssetCmd { Name = "bma2_Mic", AssetLocationID = bma2.BMA2Microphone.LocationID, RoomLocationID = _Config.RoomLocationID });
            Allocate(Resource(Constants.EDataType.Output), 400, 0);
            Allocate(Resource(Constants.EDataType.UsbReceive), 0, 0);
            IChannel mic = Assert.Single(_Config.BMA2Microphones);

            // The flow view's route asks so (through CrosspointModel, as a matrix cell); a route
            // ended on the microphone's reference tag has it as destination.
            Assert.True(BusinessModels.Helpers.CrosspointExtensions.CanRouteTo(mic, _Config.Outputs[0]));
            Assert.True(BusinessModels.Helpers.CrosspointExtensions.CanRouteTo(_Config.TUsbReceives[0], mic));
        }

        [Fact]
        public void ADialog20MicrophoneIsAmongTheChannelsTheFlowViewDrawsAndRoutes()
        {
            CCP2DeviceProps device = _Manager.KrnlManager.GetAllTimpDeviceProps().First();
            _Manager.SendCommand(new CAddSubDeviceCmd { Type = (uint)Constants.EDataType.D20DeviceProps, Name = "d20", ParentLocationID = device.LocationID });
            var d20 = (CD20DeviceProps)_Manager.KrnlManager.GetAllPlinkDeviceProps().Single();
            // As the project-creation dialog's Variety data allocates it.
            _Manager.SendCommand(new CAllocateAssetCmd { Name = "d20_Mic_1", AssetLocationID = d20.D20Microphone[0].LocationID, RoomLocationID = _Config.RoomLocationID });
            IChannel mic = Assert.Single(_Config.D20Microphones);

            // StartUpManager.Load draws a node or a group's member row for each allocated channel,
            // and a route's crosspoint (CrosspointModel) looks its channels up by room location.
            Assert.Contains(mic, _Manager.KrnlManager.GetAllAllocatedChannels());
            // Assert.Same checks by reference, so the lookup must return the config's own object,
            // not an equal copy.
            Assert.Same(mic, _Manager.KrnlManager.GetAllocatedChannelByRoomLocationID(mic.RoomLocationID));
        }

        [Fact]
        public void AMovedNodeKeepsItsPlaceAfterSaveAndOpen()
        {
            Allocate(Resource(Constants.EDataType.Output), 100, 200);
            Allocate(Resource(Constants.EDataType.EDataTypeGatingGroup), 300, 40);
            string path = Path.Combine(_Dir, "moved.PCCP2X");
            // Captured before the moves so they can be compared by reference afterwards.
            var nodes = new object[] { _Config.Outputs[0], _Config.GatingGroups[0] };

            foreach (CLocationID node in new[] { _Config.Outputs[0].RoomLocationID, _Config.GatingGroups[0].RoomLocationID })
            {
                // Old and new room are the same, so only the position changes, to (7, 8).
                Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CMoveAssetCmd { AssetRoomLocationID = node, OldRoomLocationID = _Config.RoomLocationID, NewRoomLocationID = _Config.RoomLocationID, FVDimensions = new[] { new CFVDimension { X = 7, Y = 8 } } }));
            }
            // The flow view's nodes hold these objects, so a move within the room keeps them.
            Assert.Equal(nodes, new object[] { _Config.Outputs[0], _Config.GatingGroups[0] }, ReferenceEqualityComparer.Instance);
            // Saving, closing and reopening makes the checked positions come from the file, not
            // from objects still in memory.
            _Manager.SaveProject(path, new CVersion { Major = 1, Minor = 2, Revision = 3, Build = 4 });
            _Manager.CloseProject();
            _Manager.OpenProject(path, EDeviceTypes.CP2);

            CConfig opened = _Manager.KrnlManager.GetAllConfig().First();
            Assert.Equal(8m, opened.Outputs[0].FVDimensions[0].Y);
            Assert.Equal(7m, opened.GatingGroups[0].FVDimensions[0].X);
        }

        [Fact]
        public void DeleteRemovesTheNodeAndWhatNamesItFromTheRoom()
        {
            // Builds one output named by every kind of reference: a crosspoint and a line from the
            // USB receive, a plain group's members, and the gating group's members.
            Allocate(Resource(Constants.EDataType.UsbReceive), 0, 0);
            Allocate(Resource(Constants.EDataType.Output), 100, 200);
            Allocate(Resource(Constants.EDataType.EDataTypeGatingGroup), 300, 40);
            _Manager.SendCommand(new CAddGroupCmd { Name = "Group", RoomLocationID = _Config.RoomLocationID });
            CLocationID from = _Config.TUsbReceives[0].RoomLocationID, to = _Config.Outputs[0].RoomLocationID;
            _Manager.SendCommand(new CMatrixCmd { Crosspoint = new CCrosspoint { InputRoomLocationID = from, OutputRoomLocationID = to, CrosspointType = 1 } });
            _Manager.SendCommand(new CAllocateFVLineCmd { FVLine = new CFVLine { LeftRoomLocationID = from, RightRoomLocationID = to } });
            _Manager.SendCommand(new CAddGroupMembersCmd { GroupRoomLocationID = _Config.Groups[0].RoomLocationID, MemberRoomLocationIDs = new[] { to } });
            _Manager.SendCommand(new CGatingGroupMembershipCmd { AddToList = true, GroupRoomLocationID = _Config.GatingGroups[0].RoomLocationID, MemberRoomLocationID = new[] { to } });

            Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CDeallocateAssetCmd { AssetRoomLocationID = to, RoomLocationID = _Config.RoomLocationID }));

            Assert.Empty(_Config.Outputs);
            Assert.Empty(_Config.Crosspoints);
            Assert.Empty(_Config.FVLines);
            // The groups themselves stay; only the output leaves their member lists, under both
            // room and asset locations.
            Assert.Empty(_Config.Groups[0].MemberRoomLocationIDs);
            Assert.Empty(_Config.Groups[0].MemberLocationIDs);
            Assert.Empty(_Config.GatingGroups[0].MicLocationIDs);
        }
    }
}
