/*
 * Tests of the device allocation and checklist commands, run on the shared BusinessManager. xUnit
 * builds a new instance of the class for each test, so the constructor creates a fresh CP2 project
 * every time and Dispose disposes the manager afterwards. Each test sends commands through
 * SendCommand, then reads the resulting model back through KrnlManager queries. Devices and PLinks
 * run a fresh query on every access, so a test always sees the state after its latest command. The
 * collection attribute makes xUnit run these tests one at a time, never alongside other classes in
 * the KanabStandIn collection.
 */
using System;
using System.IO;
using System.Linq;
using BusinessModels;
using Common.Enumerations;
using WeldeNor;
using Xunit;
using static WeldeNor.Constants;

namespace Aurora.Tests
{
    /// <summary>
    /// The CP2 project-creation dialog's jobs (add, morph and remove devices and P-links) and the
    /// project checklist, through BusinessManager.Manager as the dialog's and checklist's models
    /// send them, in a new CP2 project.
    /// </summary>
    [Collection("KanabStandIn")]
    public class AllocationTests : IDisposable
    {
        /// <summary>
        /// Read once per test instance; every test works on the project that the constructor opened
        /// in this manager.
        /// </summary>
        readonly BusinessManager _Manager = BusinessManager.Manager;

        public AllocationTests()
        {
            _Manager.CreateNewProject(EDeviceTypes.CP2, new CVersion { Major = 1, Minor = 2, Revision = 3, Build = 4 });
        }

        public void Dispose() => BusinessManager.Manager.Dispose();

        /// <summary>
        /// Builds a new array on each access, so a test should re-read it after a command rather
        /// than keep an old copy.
        /// </summary>
        CCP2DeviceProps[] Devices => _Manager.KrnlManager.GetAllTimpDeviceProps().ToArray();

        IPlinkDeviceProps[] PLinks => _Manager.KrnlManager.GetAllPlinkDeviceProps().ToArray();

        /// <summary>
        /// Fails the test at once unless the command returns Success, then finds the device by its
        /// name; Single throws if two devices share a name, so each test gives its devices distinct
        /// names.
        /// </summary>
        CCP2DeviceProps Add(EDevice type, string name)
        {
            Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CAddDeviceCmd { Type = (uint)type, Name = name }));
            return Devices.Single(x => x.Name == name);
        }

        /// <summary>
        /// The P-link is placed under its parent by the parent's LocationID; the EDataType value is
        /// passed as the numeric Type.
        /// </summary>
        void AddPLink(CCP2DeviceProps parent, EDataType type, string name) =>
            Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CAddSubDeviceCmd { Type = (uint)type, Name = name, ParentLocationID = parent.LocationID }));

        [Theory]
        [InlineData(EDevice.Timp128VTD, typeof(CTimp128VTDDeviceProps))]
        [InlineData(EDevice.Timp128SRD, typeof(CTimp128SRDDeviceProps))]
        [InlineData(EDevice.Timp48VT, typeof(CTimp48VTDeviceProps))]
        public void AddedDeviceStandsInTheModel(EDevice type, Type props)
        {
            // IsType checks the exact runtime type, so a subclass of the expected props would
            // fail.
            Assert.IsType(props, Add(type, "a"));
        }

        [Theory]
        [InlineData(EDevice.Timp48T, typeof(CTimp48TDeviceProps))]
        [InlineData(EDevice.Timp128SRD, typeof(CTimp128SRDDeviceProps))]
        [InlineData(EDevice.Timp48VT, typeof(CTimp48VTDeviceProps))]
        public void MorphedDeviceTakesTheNewTypeAndKeepsItsName(EDevice type, Type props)
        {
            // A second device of the target type is added first, so the test can tell whether the
            // allocated channel moves to the morphed device or to this other one.
            Add(type, "x");
            CCP2DeviceProps device = Add(EDevice.Timp128D, "a");
            CConfig config = _Manager.KrnlManager.GetAllConfig().First();
            // Only "a" is a Timp128D here, so the first ID node's type picks a microphone that
            // belongs to it.
            var mic = _Manager.KrnlManager.GetAllocatableResourcesAvailiable().First(x => x.DataType == EDataType.Microphone && x.LocationID.IDNode[0].Type == (uint)EDevice.Timp128D);
            _Manager.SendCommand(new CAllocateAssetCmd { AssetLocationID = mic.LocationID, AssetStackLocationID = mic.StackLocationID, RoomLocationID = config.RoomLocationID });

            Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CMorphDeviceCmd { LocationID = device.LocationID, Type = (uint)type }));

            CCP2DeviceProps morphed = Devices.Single(x => x.Name == "a");
            Assert.IsType(props, morphed);
            // The channel allocated from it stays, moved to the new device (not to "x", the other one of its type).
            CIDNode node = Assert.Single(config.Microphones).LocationID.IDNode[0];
            // Compares type and object ID of the first ID node as one tuple, so both must match
            // the morphed device.
            Assert.Equal((morphed.LocationID.IDNode[0].Type, morphed.LocationID.IDNode[0].ObjectID), (node.Type, node.ObjectID));
        }

        [Fact]
        public void ReplacedDeviceKeepsItsPLinks()
        {
            CCP2DeviceProps device = Add(EDevice.Timp128VTD, "Stage");
            AddPLink(device, EDataType.BMA2DeviceProps, "bma2");
            AddPLink(device, EDataType.D20DeviceProps, "d20");
            CConfig config = _Manager.KrnlManager.GetAllConfig().First();
            // PLinks[1] is taken to be the DIALOG 20 because P-links are listed in the order
            // added, which the name check after the morph asserts.
            _Manager.SendCommand(new CAllocateAssetCmd { AssetLocationID = ((CD20DeviceProps)PLinks[1]).D20Microphone[0].LocationID, RoomLocationID = config.RoomLocationID });

            Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CMorphDeviceCmd { LocationID = device.LocationID, Type = (uint)EDevice.Timp48VT }));

            CCP2DeviceProps morphed = Assert.Single(Devices);
            Assert.Equal(new[] { "bma2", "d20" }, PLinks.Select(x => x.Name));
            // Each P-link's first two ID nodes must equal the morphed device's nodes, which shows
            // every P-link is still placed under the replaced device.
            Assert.All(PLinks, x => Assert.Equal(morphed.LocationID.IDNode, x.LocationID.IDNode.Take(2)));
            // An allocated DIALOG 20 microphone stays, as the device's other channels do.
            Assert.Single(config.D20Microphones);
        }

        [Fact]
        public void DevicesAndPLinksAddedAsTheDialogAddsThemAreNamedAfterTheirModels()
        {
            // The creation dialog (003 DeviceAllocationManagerModel.AddDevice, AddSubDevice) names each
            // with its EDataType's ToString(): Timp128D, not an alias of the same value.
            foreach (EDataType type in new[] { EDataType.Timp128T, EDataType.Timp128, EDataType.Timp128D, EDataType.Timp128TD, EDataType.Timp128V, EDataType.Timp128VD, EDataType.Timp120, EDataType.Timp48T,
                EDataType.Timp128SR, EDataType.Timp128SRD, EDataType.Timp48V, EDataType.Timp012, EDataType.Timp128VT, EDataType.Timp128VTD, EDataType.Timp48VT, EDataType.Timp48VTD })
            {
                // Casting the EDataType to EDevice relies on the two enums sharing these values;
                // the name is the model name, so the props class must be called
                // C<model>DeviceProps.
                CCP2DeviceProps device = Add((EDevice)type, type.ToString());
                Assert.Equal($"C{device.Name}DeviceProps", device.GetType().Name);
            }
            foreach (EDataType type in new[] { EDataType.BMA2DeviceProps, EDataType.D20DeviceProps, EDataType.USBExpanderDeviceProps, EDataType.BMACTDeviceProps, EDataType.BluetoothDeviceProps, EDataType.BMA360DeviceProps })
            {
                // Every P-link goes under the first device added in the loop above.
                AddPLink(Devices[0], type, type.ToString());
            }

            // The P-link type names already end in DeviceProps, so only the leading C is added to
            // them.
            Assert.All(PLinks, x => Assert.Equal($"C{x.Name}", x.GetType().Name));
        }

        [Fact]
        public void RemovedDeviceGoesWithItsPLinks()
        {
            CCP2DeviceProps device = Add(EDevice.Timp128, "a");
            Add(EDevice.Timp128, "b");
            AddPLink(device, EDataType.D20DeviceProps, "d20");

            Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CRemoveDeviceCmd { LocationID = device.LocationID }));

            // Only "b" may remain, which shows the command removed the device it was given and not
            // the other one of the same type.
            Assert.Equal("b", Assert.Single(Devices).Name);
            // The DIALOG 20 hung under the removed device, so it must go with it.
            Assert.Empty(PLinks);
        }

        [Fact]
        public void RemovingAPLinkKeepsItsParentAndTheOtherPLinks()
        {
            CCP2DeviceProps device = Add(EDevice.Timp128VTD, "a");
            AddPLink(device, EDataType.D20DeviceProps, "d20");
            AddPLink(device, EDataType.BluetoothDeviceProps, "bt");

            Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CRemoveSubDeviceCmd { LocationID = PLinks.Single(x => x.Name == "d20").LocationID }));

            Assert.Single(Devices);
            Assert.Equal("bt", Assert.Single(PLinks).Name);
        }

        [Fact]
        public void RemovingAPLinkTakesTheChannelsAllocatedFromIt()
        {
            CCP2DeviceProps device = Add(EDevice.Timp128D, "a");
            AddPLink(device, EDataType.BMA2DeviceProps, "bma2");
            AddPLink(device, EDataType.D20DeviceProps, "d20");
            CConfig config = _Manager.KrnlManager.GetAllConfig().First();
            var d20 = (CD20DeviceProps)PLinks.Single(x => x.Name == "d20");
            // Allocates one channel from each source: a processing block of the device itself, the
            // BMA2 microphone and the first DIALOG 20 microphone.
            foreach (CLocationID channel in new[] { device.ProcBlocks[0].LocationID, ((CBMA2DeviceProps)PLinks[0]).BMA2Microphone.LocationID, d20.D20Microphone[0].LocationID })
            {
                _Manager.SendCommand(new CAllocateAssetCmd { AssetLocationID = channel, RoomLocationID = config.RoomLocationID });
            }

            Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CRemoveSubDeviceCmd { LocationID = d20.LocationID }));

            // Only the channel that came from the removed DIALOG 20 leaves the config; the other
            // two allocations stay.
            Assert.Empty(config.D20Microphones);
            Assert.Single(config.ProcBlocks);
            Assert.Single(config.BMA2Microphones);
        }

        [Fact]
        public void CLinkAllocationCountsAllocatedBma360AndBmactMicrophones()
        {
            CCP2DeviceProps device = Add(EDevice.Timp128D, "a");
            AddPLink(device, EDataType.BMA360DeviceProps, "bma360");
            AddPLink(device, EDataType.BMACTDeviceProps, "bmact");
            CConfig config = _Manager.KrnlManager.GetAllConfig().First();
            // The starting count is read after the P-links are added but before any allocation, so
            // the later check measures only the two allocations.
            int before = _Manager.KrnlManager.GetCLinkAllocationCount(out _);
            foreach (CLocationID channel in new[] { ((CBMA360DeviceProps)PLinks[0]).BMA360Microphone.LocationID, ((CBMACTDeviceProps)PLinks[1]).BMACTMicrophone.LocationID })
            {
                _Manager.SendCommand(new CAllocateAssetCmd { AssetLocationID = channel, RoomLocationID = config.RoomLocationID });
            }

            Assert.Equal((1, 1), (config.BMA360Microphones.Length, config.BMACTMicrophones.Length));
            Assert.Equal(before + 2, _Manager.KrnlManager.GetCLinkAllocationCount(out _));
        }

        [Fact]
        public void CheckListItemStateIsInTheProjectAfterSaveAndOpen()
        {
            // A new temporary directory per run keeps the saved project apart from other runs.
            string dir = Directory.CreateTempSubdirectory("AllocationTests-").FullName;
            string path = Path.Combine(dir, "project.PCCP2X");
            object sender = null;
            // Records the sender of the checklist change, to check which object raises the event.
            _Manager.KrnlManager.CheckListChangedEvent += (s, e) => sender = s;
            var item = new CCheckListItem { ItemID = "1.1", Name = "Add the devices" };
            var root = new CCheckListItem { ItemID = "1", Name = "Devices", CheckListItem = new[] { item } };

            // The whole checklist is set first; the next command then changes only the state of
            // the item with ID "1.1".
            _Manager.SendCommand(new CSetValueObjectCmd { ObjectData = new CCheckList { Version = "1.0", CheckListItem = new[] { root } } });
            Assert.Equal(EErrorCode.Success, _Manager.SendCommand(new CSetValueObjectCmd { ObjectData = new CCheckListItem { ItemID = "1.1", ItemState = 1 } }));
            Assert.IsType<CCheckList>(sender);
            _Manager.SaveProject(path, new CVersion { Major = 1, Minor = 2, Revision = 3, Build = 4 });
            // Closing and reopening from the file checks the saved project itself, not the state
            // still held in memory.
            _Manager.CloseProject();

            Assert.Equal(EErrorCode.Success, _Manager.OpenProject(path, EDeviceTypes.CP2));
            // Root "1", then its first child, is item "1.1", whose state of 1 must survive the
            // save and reopen.
            Assert.Equal(1, _Manager.KrnlManager.GetProjectChecklist().CheckListItem[0].CheckListItem[0].ItemState);
            Directory.Delete(dir, true);
        }
    }
}
