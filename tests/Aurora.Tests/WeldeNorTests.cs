/*
 * Exercises the WeldeNor project model with xUnit tests. The tests save a kernel to a zipped XML
 * file and load it back, round-trip single objects through ToXml and FromXml while keeping
 * attributes and elements the model has no property for, and set values by property ID. Most tests
 * build an object, call SetLocationNodes so its children get location IDs, and capture sibling
 * IDs. They then remove one or two children with RemoveObjectAndChildren and assert the array
 * length, non-null slots and unchanged sibling IDs. Many finish with a ToXml and FromXml round
 * trip. NewProject supplies the sample kernel, and the file tests delete their temp folder in
 * finally blocks.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using WeldeNor;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// Each test that writes files uses a freshly named temp folder, so separate runs do not
    /// collide on paths.
    /// </summary>
    public class WeldeNorTests
    {
        /// <summary>
        /// Builds the smallest kernel that reaches a configuration: one physical room, one subroom
        /// and one active config with two microphones and one fader.
        /// </summary>
        private static CKernel NewProject()
        {
            var kernel = new CKernel { Name = "Test project", Author = "Tester" };
            // Each array is assigned before the next line indexes into it, so the path used later
            // is PhysicalRooms[0].Subrooms[0].Configurations[0].
            kernel.PhysicalRooms = new[] { new CPhysicalRoom() };
            kernel.PhysicalRooms[0].Subrooms = new[] { new CSubroom() };
            var config = new CConfig { Name = "Config 1", IsActive = true };
            config.Microphones = new[] { new CMicrophone { Name = "Mic 1" }, new CMicrophone { Name = "Mic 2" } };
            config.Faders = new[] { new CFader { Name = "Fader 1" } };
            // Microphones[1], not [0], is changed, so the checks after loading also show that
            // array order and a decimal nested four levels down survive the round trip.
            config.Microphones[1].Gate.OffAttenuation = 12.5m;
            kernel.PhysicalRooms[0].Subrooms[0].Configurations = new[] { config };
            return kernel;
        }

        [Fact]
        public void ProjectSavedAsZippedXmlReadsBackEqual()
        {
            CKernel kernel = NewProject();
            // Format N gives 32 hex digits with no hyphens, so the folder name is unique per run.
            string dir = Path.Combine(Path.GetTempPath(), "WeldeNorTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // ObjectToZippedXml takes the object, a file name and a folder, and the next
                // assert shows the file appears under exactly that name with no extension added.
                Assert.True(C1Packet.ObjectToZippedXml(kernel, "project", dir));
                Assert.True(File.Exists(Path.Combine(dir, "project")));

                // The loaded object comes back through a dynamic out parameter, so its type is
                // checked with IsType before any member is used.
                Assert.True(C1Packet.ZippedXmlToObject(Path.Combine(dir, "project"), out dynamic read));

                CKernel loaded = Assert.IsType<CKernel>(read);
                // This compares the whole tree through the kernel's own equality, and the asserts
                // after it name single nested values so a failure points at the exact field.
                Assert.Equal(kernel, loaded);
                CConfig config = loaded.PhysicalRooms[0].Subrooms[0].Configurations[0];
                Assert.Equal("Mic 2", config.Microphones[1].Name);
                Assert.Equal(12.5m, config.Microphones[1].Gate.OffAttenuation);
                Assert.Equal("Fader 1", config.Faders[0].Name);
            }
            finally
            {
                // The recursive delete also runs when an assert above throws, so the zip is never
                // left in the temp folder.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void XmlRoundTripKeepsValuesAndUnknownContent()
        {
            // Three properties of different kinds (an integer ratio, a decimal and a bool) are
            // set, so equality after reading covers each.
            var gate = new CGate { GateRatio = 3, OffAttenuation = 20m, AdaptiveAmbientEnable = true };
            // ToXml takes the parent by ref and appends the object's own element to it, which is
            // why Single() picks that element out next.
            var root = new XElement("Root");
            Assert.True(gate.ToXml(ref root));
            XElement gateNode = root.Elements().Single();
            // An attribute and a child element that CGate has no property for are added, and
            // FromXml must keep both so the second ToXml writes them back.
            gateNode.SetAttributeValue("FutureSetting", "42");
            gateNode.Add(new XElement("FutureBlock", new XAttribute("Level", "7")));

            var read = new CGate();
            Assert.True(read.FromXml(gateNode));
            // Equality with the source gate shows that the extra content did not disturb the known
            // values.
            Assert.Equal(gate, read);

            var again = new XElement("Root");
            Assert.True(read.ToXml(ref again));
            XElement written = again.Elements().Single();
            // Casting an XAttribute to string yields its value, or null when it is absent, so a
            // missing attribute fails the Equal instead of throwing.
            Assert.Equal("42", (string)written.Attribute("FutureSetting"));
            Assert.Equal("7", (string)written.Element("FutureBlock").Attribute("Level"));
            // Written once: not also into the base part's element, where a second load would double it.
            Assert.Single(written.Descendants("FutureBlock"));
        }

        [Fact]
        public void SetValueByPropertyIdStoresOnlyValidValues()
        {
            var mic = new CMicrophone();
            // The microphone is placed first so the gate's LocationID, captured next, is the one
            // SetValue is later asked to find.
            mic.SetLocationNodes(new[] { new CIDNode { ObjectID = 1, Type = (uint)Constants.EDataType.Timp128T } });
            CLocationID gate = mic.Gate.LocationID;

            // SetValue locates the child by location ID and the property by its numeric ID, and
            // here returns true. GetValue reads the same pair back.
            Assert.True(mic.SetValue(gate, CGate.OffAttenuationPropertyID, 12.5m));
            Assert.Equal(12.5m, mic.GetValue(gate, CGate.OffAttenuationPropertyID));

            // 12.3 is off the 0.5 step, so IsValidOffAttenuation refuses it and the value stays.
            mic.SetValue(gate, CGate.OffAttenuationPropertyID, 12.3m);
            // The value is read through the property, not GetValue, so the stored field itself is
            // checked.
            Assert.Equal(12.5m, mic.Gate.OffAttenuation);
        }

        [Fact]
        public void PropertyTypeMappingHasEveryPropertyIdOnce()
        {
            // Rebuilds the static table that maps property IDs to type codes before it is read.
            Constants.InitPropertyTypeMapping();

            // The first and the last entry the method adds: an ID added twice would have thrown in
            // between and left the table half built.
            Assert.Equal(0, Constants.PropertyTypeMapping[0u]);
            Assert.Equal(3, Constants.PropertyTypeMapping[Constants.TruthConfigTruthConfigStatePropertyID]);
        }

        [Fact]
        public void CheckListUnknownItemContentIsWrittenOnceAfterOpen()
        {
            // Two levels of items are built so that the nested CheckListItem_CheckListItem
            // container exists in the written XML for the next steps to add into.
            var item = new CCheckListItem { ItemID = "1", Name = "Devices", CheckListItem = new[] { new CCheckListItem { ItemID = "1.1", Name = "Add the devices" } } };
            var list = new CCheckList { Version = "1.0", CheckListItem = new[] { item } };
            var root = new XElement("Root");
            Assert.True(list.ToXml(ref root));
            XElement listNode = root.Elements().Single();
            // A newer version's extra element inside the list's item container and inside an item's own one.
            XElement itemContainer = listNode.Element("CheckListItem");
            itemContainer.Add(new XElement("FutureItem"));
            // The list writes its items inside a CheckListItem container, and each item writes its
            // children inside a CheckListItem_CheckListItem container that holds CheckListItem
            // elements.
            itemContainer.Element("CheckListItem_CheckListItem").Element("CheckListItem").Add(new XElement("FutureSubItem"));

            var read = new CCheckList();
            Assert.True(read.FromXml(listNode));
            var again = new XElement("Root");
            Assert.True(read.ToXml(ref again));
            XElement written = again.Elements().Single();

            // Each item container is written once, not also kept as unknown content and written again.
            Assert.Single(written.Elements("CheckListItem"));
            // Inside the nested container, the single child item must also appear once, not twice.
            Assert.Single(written.Element("CheckListItem").Element("CheckListItem_CheckListItem").Elements("CheckListItem"));
            // Each extra element appears once, so it is kept and rewritten without being
            // duplicated.
            Assert.Single(written.Descendants("FutureItem"));
            Assert.Single(written.Descendants("FutureSubItem"));
        }

        [Fact]
        public void DantePropsWithCommentsInTheFileReadBack()
        {
            // DanteInputs is already filled on a new CDanteProps, because index 2 is written
            // without assigning the array.
            var props = new CDanteProps { Name = "Dante" };
            props.DanteInputs[2].Name = "Lectern";
            var root = new XElement("Root");
            Assert.True(props.ToXml(ref root));
            XElement node = root.Elements().Single();
            // A comment, as a hand-edited project file may hold, beside the children and inside one.
            node.AddFirst(new XComment("edited"));
            // The input at XmlArrayIndex 2 is chosen because it holds the name checked after
            // reading, so the comment sits inside an element whose value matters.
            node.Elements("DanteInputs_DanteInput").First(x => (string)x.Attribute("XmlArrayIndex") == "2").AddFirst(new XComment("edited"));

            var read = new CDanteProps();
            // FromXml must skip the comment nodes instead of treating them as the element it
            // expects, or the name asserts below would fail.
            Assert.True(read.FromXml(node));
            Assert.Equal("Dante", read.Name);
            Assert.Equal("Lectern", read.DanteInputs[2].Name);
        }

        [Fact]
        public void DanteInputsCanBeRemovedOneAfterAnother()
        {
            var props = new CDanteProps();
            // A single Timp128D node places the props, and the length assert below shows they hold
            // sixteen inputs.
            var nodes = new[] { new CIDNode { ObjectID = 1, Type = (uint)Constants.EDataType.Timp128D } };
            props.SetLocationNodes(nodes);
            // The IDs are captured before any removal, so a comparison after it shows whether an
            // untouched slot kept its identity.
            CLocationID third = props.DanteInputs[3].LocationID, fourth = props.DanteInputs[4].LocationID, fifth = props.DanteInputs[5].LocationID;

            props.RemoveObjectAndChildren(third, true);
            // The second removal walks all sixteen slots, the one the first freed included.
            props.RemoveObjectAndChildren(fifth, true);

            Assert.DoesNotContain(props.DanteInputs, x => x.LocationID.Equals(third) || x.LocationID.Equals(fifth));
            // The array still has sixteen entries, so removal refills slots instead of shrinking
            // the array.
            Assert.Equal(16, props.DanteInputs.Length);
            // The other inputs keep their slots, and placed again no two inputs share a location.
            Assert.Equal(fourth, props.DanteInputs[4].LocationID);
            props.SetLocationNodes(nodes);
            // Sixteen distinct IDs after placing again means each refilled slot got a location of
            // its own, not a copy of a neighbour's.
            Assert.Equal(16, props.DanteInputs.Select(x => x.LocationID).Distinct().Count());
        }

        [Fact]
        public void RemovingOneUsbTransmitKeepsTheOther()
        {
            var device = new CTimp128VTDDeviceProps();
            // ObjectID 0 with the Timp128VTD device type, cast to uint, places the device itself.
            device.SetLocationNodes(new[] { new CIDNode { ObjectID = 0, Type = (uint)Constants.EDevice.Timp128VTD } });
            CLocationID second = device.UsbTransmits[1].LocationID;

            device.RemoveObjectAndChildren(device.UsbTransmits[0].LocationID);

            // Only the removed transmit goes; its sibling shares all nodes but the last and keeps its slot.
            Assert.Equal(second, device.UsbTransmits[1].LocationID);
            // Three Ethernet values are still set, so removing a USB transmit left that array
            // alone.
            Assert.Equal(3, device.EthernetValues.Count(x => x != null));
            // The freed slot holds a transmit again, so a second removal walks both slots.
            device.RemoveObjectAndChildren(second, true);
            // Assert.NotNull is passed as a method group and runs on every element.
            Assert.All(device.UsbTransmits, Assert.NotNull);
        }

        [Fact]
        public void RemovingOneAecFilterKeepsTheOthersUsable()
        {
            var block = new CAECBlock();
            block.SetLocationNodes(new[] { new CIDNode { ObjectID = 1, Type = (uint)Constants.EDataType.Timp128T } });
            CLocationID first = block.Filter[0].LocationID;

            // The removal is called without the trailing true that most other removals here pass.
            block.RemoveObjectAndChildren(block.Filter[1].LocationID);

            // Three filters are still set after one is removed.
            Assert.Equal(3, block.Filter.Count(x => x != null));
            // The emptied slot is passed over when the block is placed again.
            block.SetLocationNodes(new[] { new CIDNode { ObjectID = 1, Type = (uint)Constants.EDataType.Timp128T } });
            // GetObject looks an object up by location ID, and Assert.Same requires the exact
            // instance in slot 0, so placing again neither replaced nor renumbered it.
            Assert.Same(block.Filter[0], block.GetObject(first));
        }

        [Fact]
        public void DeviceKeepsItsSlotsAfterAChildIsRemoved()
        {
            var device = new CAnalogDeviceProps();
            device.SetLocationNodes(new[] { new CIDNode { ObjectID = 1, Type = (uint)Constants.EDataType.Timp128T } });
            CLocationID third = device.AnalogIOs[2].LocationID;

            // The middle of the three captured positions is removed, so slots on both sides of it
            // are checked.
            device.RemoveObjectAndChildren(device.AnalogIOs[1].LocationID, true);

            // The removed slot is refilled and the others keep theirs: the device still saves,
            // reads back and is searched.
            Assert.All(device.AnalogIOs, Assert.NotNull);
            Assert.Equal(third, device.AnalogIOs[2].LocationID);
            var root = new XElement("Root");
            Assert.True(device.ToXml(ref root));
            Assert.True(new CAnalogDeviceProps().FromXml(root.Elements().Single()));
            // Two default location IDs match nothing, so the search walks every child, the
            // refilled slot included, and returns false.
            Assert.False(device.RemoveRoomObject(new CLocationID(), new CLocationID()));
        }

        [Fact]
        public void ChannelWithACommentInItsXmlLoads()
        {
            // Gain is a decimal, so -6m compares exactly after reading back.
            var channel = new CBluetoothTransmit { Name = "Lectern", Gain = -6m };
            var root = new XElement("Root");
            Assert.True(channel.ToXml(ref root));
            XElement node = root.Elements().Single();
            // A comment, as a hand-edited project file may hold, in the channel and its base parts.
            foreach (XElement element in node.DescendantsAndSelf().Where(x => x == node || x.Name.LocalName.Contains("Channel") || x.Name.LocalName.Contains("BaseObject")).ToList())
            {
                // The matches are copied with ToList before the loop, because adding nodes while
                // lazily walking DescendantsAndSelf would change the sequence being walked. Each
                // comment goes first, ahead of the elements FromXml reads.
                element.AddFirst(new XComment("checked on site"));
            }

            var read = new CBluetoothTransmit();
            Assert.True(read.FromXml(node));
            Assert.Equal("Lectern", read.Name);
            Assert.Equal(-6m, read.Gain);
        }

        [Fact]
        public void ProcBlockKeepsItsFilterSlotsAfterAFilterIsRemoved()
        {
            var block = new CProcBlock();
            block.SetLocationNodes(new[] { new CIDNode { ObjectID = 1, Type = (uint)Constants.EDataType.Timp128T } });
            CLocationID third = block.Filter[2].LocationID;

            // Filter 1 is removed first, then filter 14, the last of the fifteen.
            block.RemoveObjectAndChildren(block.Filter[1].LocationID);
            // The second removal walks all fifteen slots, the one the first freed included.
            block.RemoveObjectAndChildren(block.Filter[14].LocationID, true);

            // The freed slots are refilled in place: the other filters keep theirs, and the
            // block still saves and reads back.
            Assert.Equal(15, block.Filter.Length);
            // Every slot, the two freed ones included, holds a filter again.
            Assert.All(block.Filter, Assert.NotNull);
            Assert.Equal(third, block.Filter[2].LocationID);
            var root = new XElement("Root");
            Assert.True(block.ToXml(ref root));
            // A fresh CProcBlock reads the element back, which shows the refilled filters were
            // written in a form FromXml accepts.
            Assert.True(new CProcBlock().FromXml(root.Elements().Single()));
        }

        /// <summary>
        /// Each row gives an owner type, its child type and the name of the array property holding
        /// those children. GetObjectProperty reads the property by that name, so one body covers
        /// all seven pairs.
        /// </summary>
        [Theory]
        [InlineData(typeof(CBMA360DanteSpeakerOutput), typeof(CFilter), "Filter")]
        [InlineData(typeof(CCTKSpeakerOutput), typeof(CFilter), "Filter")]
        [InlineData(typeof(CCTKBeamFormingMicrophone), typeof(CFilter), "Filter")]
        [InlineData(typeof(CBMA360DanteMicrophone), typeof(CFilter), "Filter")]
        [InlineData(typeof(CBMA360DanteMicrophone), typeof(CBFZone), "BFZone")]
        [InlineData(typeof(CGraphicEqualizer), typeof(CEQBand), "EQBand")]
        [InlineData(typeof(CCamera), typeof(CCameraPreset), "CameraPreset")]
        public void ChildAddedInTheRoomIsSavedAndReadBack(Type type, Type childType, string property)
        {
            // dynamic lets the same calls reach SetLocationNodes, SetRoomLocationNodes and
            // SetRoomObjectByParent on whichever owner type the row names.
            dynamic owner = Activator.CreateInstance(type);
            owner.SetLocationNodes(new[] { new CIDNode { ObjectID = 1, Type = (uint)Constants.EDataType.Timp128T } });
            // The owner gets both a device location and a Subroom room location, so
            // RoomLocationID, used below, is set.
            owner.SetRoomLocationNodes(new[] { new CIDNode { ObjectID = 1, Type = (uint)Constants.EDataType.Subroom } });
            // The child count is taken before the add. The new child is then expected at exactly
            // this index, so with three children it must be at index 3.
            int count = ((Array)owner.GetObjectProperty(property)).Length;
            dynamic child = Activator.CreateInstance(childType);
            child.SetLocationNodes(new[] { new CIDNode { ObjectID = 2, Type = (uint)Constants.EDataType.Timp128T } });
            // ObjectIndex 42 marks the child so it can be told apart after the round trip.
            child.ObjectIndex = 42;

            // As an allocation in the room does: a device's child is attached under the owner's
            // room path.
            Assert.True(owner.SetRoomObjectByParent(owner.RoomLocationID, child));
            // Moved to another room, which copies it, then saved and read back.
            var moved = (CBaseObject)Activator.CreateInstance(type, new object[] { owner });
            var root = new XElement("Root");
            // The copy made by the owner-taking constructor is what gets saved, so the added child
            // must survive both the copy and ToXml.
            Assert.True(moved.ToXml(ref root));
            var read = (CBaseObject)Activator.CreateInstance(type);
            // A fresh instance of the same row type reads the element back.
            Assert.True(read.FromXml(root.Elements().Single()));

            var children = (Array)read.GetObjectProperty(property);
            Assert.Equal(count + 1, children.Length);
            // ObjectIndex is compared as 42u because the property is unsigned.
            Assert.Equal(42u, ((CBaseObject)children.GetValue(count)).ObjectIndex);
        }

        [Fact]
        public void ProjectFileWithAnUnknownElementInTheRoomsIsSavedWithEachSectionOnce()
        {
            // CreateTempSubdirectory adds a random part to the prefix, which gives a new folder
            // each run.
            string dir = Directory.CreateTempSubdirectory("WeldeNorTests-").FullName;
            try
            {
                // A project file of a newer version: an extra element inside the rooms array and
                // inside a room's subroom array.
                XElement kernelNode = new XElement("CKernel");
                // ToXml appends the kernel's own element inside this CKernel wrapper, which is why
                // Elements().Single() reaches it next.
                Assert.True(NewProject().ToXml(ref kernelNode));
                XElement rooms = kernelNode.Elements().Single().Element("PhysicalRooms");
                rooms.Add(new XElement("FutureRoom"));
                // The extra subroom element goes into the Subrooms array of the first room, one
                // level below the rooms array.
                rooms.Elements().First().Element("Subrooms").Add(new XElement("FutureSubroom"));
                string file = Path.Combine(dir, "project.CVUE");
                // The zip is built by hand: one entry holding a document whose Root contains the
                // CKernel wrapper, the same nesting that is read from the saved file below.
                using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
                using (Stream entry = zip.CreateEntry("project").Open())
                {
                    new XDocument(new XElement("Root", kernelNode)).Save(entry);
                }

                Assert.True(C1Packet.ZippedXmlToObject(file, out dynamic read));
                // The loaded kernel is saved to a second file in the same folder so its XML can be
                // opened and counted.
                Assert.True(C1Packet.ObjectToZippedXml(read, "saved", dir));
                XElement saved;
                using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(dir, "saved")))
                using (Stream entry = zip.Entries.Single().Open())
                {
                    // Root, then CKernel, then the single kernel element: the same nesting written
                    // by hand above.
                    saved = XDocument.Load(entry).Root.Element("CKernel").Elements().Single();
                }

                // Each array is written once, not also kept as unknown content and written again.
                Assert.Single(saved.Elements("PhysicalRooms"));
                // Descendants, not Elements, so a duplicate Subrooms anywhere under the kernel
                // would be counted.
                Assert.Single(saved.Descendants("Subrooms"));
                Assert.Single(saved.Descendants("FutureRoom"));
                Assert.Single(saved.Descendants("FutureSubroom"));
            }
            finally
            {
                // Deletes the folder with both zips even when an assert fails.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void KanabBluetoothKeepsBothReceivesAfterOneIsRemoved()
        {
            var device = new CKBluetoothDeviceProps();
            // This Type is an EDeviceType value used without a cast, unlike the EDataType and
            // EDevice values elsewhere, which are cast to uint.
            device.SetLocationNodes(new[] { new CIDNode { ObjectID = 0, Type = Constants.EDeviceType.BluetoothContainer } });
            CLocationID second = device.KBluetoothReceive[1].LocationID;

            device.RemoveObjectAndChildren(device.KBluetoothReceive[0].LocationID, true);

            // The freed slot holds a receive again and the other keeps its slot, so the device saves.
            Assert.All(device.KBluetoothReceive, Assert.NotNull);
            Assert.Equal(second, device.KBluetoothReceive[1].LocationID);
            var root = new XElement("Root");
            Assert.True(device.ToXml(ref root));
            // Reading back into a new instance succeeds only if every receive slot was written.
            Assert.True(new CKBluetoothDeviceProps().FromXml(root.Elements().Single()));
        }

        /// <summary>
        /// Fifteen Timp device types share one body, and each is created through Activator and
        /// handled as CCP2DeviceProps.
        /// </summary>
        [Theory]
        [InlineData(typeof(CTimp128SRDDeviceProps))]
        [InlineData(typeof(CTimp128SRDeviceProps))]
        [InlineData(typeof(CTimp128TDDeviceProps))]
        [InlineData(typeof(CTimp128TDeviceProps))]
        [InlineData(typeof(CTimp128DeviceProps))]
        [InlineData(typeof(CTimp128DDeviceProps))]
        [InlineData(typeof(CTimp128VDeviceProps))]
        [InlineData(typeof(CTimp128VDDeviceProps))]
        [InlineData(typeof(CTimp128VTDeviceProps))]
        [InlineData(typeof(CTimp128VTDDeviceProps))]
        [InlineData(typeof(CTimp012DeviceProps))]
        [InlineData(typeof(CTimp48TDeviceProps))]
        [InlineData(typeof(CTimp48VDeviceProps))]
        [InlineData(typeof(CTimp48VTDeviceProps))]
        [InlineData(typeof(CTimp48VTDDeviceProps))]
        public void TimpDeviceKeepsItsOutputSlotsAfterOutputsAreRemoved(Type type)
        {
            var device = (CCP2DeviceProps)Activator.CreateInstance(type);
            // Each device is placed with its own DataType, so the rows need no node type.
            device.SetLocationNodes(new[] { new CIDNode { ObjectID = 0, Type = (uint)device.DataType } });
            // The local function reads Outputs by name on every call, so each assert sees the
            // array as it is after the removals, not an earlier reference.
            COutput[] Outputs() => (COutput[])device.GetObjectProperty("Outputs");
            // Index 7 is read, so every listed device must have at least eight outputs for this
            // line not to throw.
            CLocationID third = Outputs()[2].LocationID, last = Outputs()[7].LocationID;
            int count = Outputs().Length;

            device.RemoveObjectAndChildren(Outputs()[1].LocationID, true);
            // The second removal walks all slots, the one the first freed included.
            device.RemoveObjectAndChildren(last, true);

            // The freed slots are refilled in place and the other outputs keep theirs.
            Assert.Equal(count, Outputs().Length);
            Assert.All(Outputs(), Assert.NotNull);
            Assert.Equal(third, Outputs()[2].LocationID);
        }

        [Fact]
        public void UsbExpanderAndHuddleKeepTheirChannelSlotsAfterOneIsRemoved()
        {
            // One node list places both devices, and each is then checked on two of its channel
            // arrays.
            var nodes = new[] { new CIDNode { ObjectID = 1, Type = (uint)Constants.EDataType.Timp48T } };
            var expander = new CUSBExpanderDeviceProps();
            expander.SetLocationNodes(nodes);
            CLocationID secondReceive = expander.UsbReceiveExp[1].LocationID;
            var huddle = new CHuddleDeviceProps();
            huddle.SetLocationNodes(nodes);
            CLocationID thirdMicrophone = huddle.HuddleMicrophone[2].LocationID;

            expander.RemoveObjectAndChildren(expander.UsbReceiveExp[0].LocationID, true);
            huddle.RemoveObjectAndChildren(huddle.HuddleMicrophone[0].LocationID, true);
            // The second removal walks every slot, the one the first freed included.
            expander.RemoveObjectAndChildren(expander.UsbTransmitExp[1].LocationID, true);
            // The second removals hit other arrays, UsbTransmitExp and AuxReceive, after the first
            // removals in UsbReceiveExp and HuddleMicrophone.
            huddle.RemoveObjectAndChildren(huddle.AuxReceive[1].LocationID, true);

            // The freed slots hold a channel again and the others keep theirs, so both devices save.
            Assert.All(expander.UsbReceiveExp, Assert.NotNull);
            Assert.Equal(secondReceive, expander.UsbReceiveExp[1].LocationID);
            Assert.All(huddle.HuddleMicrophone, Assert.NotNull);
            Assert.Equal(thirdMicrophone, huddle.HuddleMicrophone[2].LocationID);
            var root = new XElement("Root");
            Assert.True(expander.ToXml(ref root));
            // Both devices append to the same root, so First and Last below pick out the expander
            // and the huddle in the order they were written.
            Assert.True(huddle.ToXml(ref root));
            Assert.True(new CUSBExpanderDeviceProps().FromXml(root.Elements().First()));
            Assert.True(new CHuddleDeviceProps().FromXml(root.Elements().Last()));
        }

        [Fact]
        public void ZalviroPartsKeepTheirSlotsAfterAChildIsRemoved()
        {
            // All four Zalviro parts below are placed from the same ZalviroDeviceProps node.
            var nodes = new[] { new CIDNode { ObjectID = 1, Type = (uint)Constants.EDataType.ZalviroDeviceProps } };

            var dante = new CZalviroDanteProps();
            dante.SetLocationNodes(nodes);
            CLocationID input3 = dante.DanteInputs[3].LocationID;
            dante.RemoveObjectAndChildren(dante.DanteInputs[2].LocationID);
            // One removal leaves out the trailing true and the other passes it, and both freed
            // slots must be filled afterwards.
            dante.RemoveObjectAndChildren(dante.DanteOutputs[7].LocationID, true);
            // The freed slots are refilled in place: the other inputs keep theirs and all 8 are
            // placed again.
            Assert.All(dante.DanteInputs.Concat<CBaseObject>(dante.DanteOutputs), Assert.NotNull);
            Assert.Equal(input3, dante.DanteInputs[3].LocationID);
            // Placing again runs over the refilled slots, and the test passes only if this call
            // completes.
            dante.SetLocationNodes(nodes);

            var block = new CZalviroProcBlock();
            block.SetLocationNodes(nodes);
            CLocationID third = block.Filter[2].LocationID;
            block.RemoveObjectAndChildren(block.Filter[1].LocationID);
            // Filter 14 is the last of the fifteen, so the first and last positions around the
            // untouched filter 2 are both exercised.
            block.RemoveObjectAndChildren(block.Filter[14].LocationID, true);
            Assert.Equal(15, block.Filter.Length);
            Assert.All(block.Filter, Assert.NotNull);
            Assert.Equal(third, block.Filter[2].LocationID);
            var root = new XElement("Root");
            Assert.True(block.ToXml(ref root));

            var lift = new CVoiceLift();
            lift.SetLocationNodes(nodes);
            CLocationID zone2 = lift.Zone[1].LocationID;
            // The first zone is removed, and the second must keep its location ID.
            lift.RemoveObjectAndChildren(lift.Zone[0].LocationID);
            Assert.All(lift.Zone, Assert.NotNull);
            Assert.Equal(zone2, lift.Zone[1].LocationID);
            lift.SetLocationNodes(nodes);

            var device = new CZalviroDeviceProps();
            device.SetLocationNodes(nodes);
            CLocationID fader2 = device.Fader[1].LocationID;
            device.RemoveObjectAndChildren(device.Fader[0].LocationID, true);
            // VoiceLift[3] is removed from the device after a fader, so two different child arrays
            // are refilled on the same object.
            device.RemoveObjectAndChildren(device.VoiceLift[3].LocationID, true);
            Assert.All(device.Fader.Concat<CBaseObject>(device.VoiceLift), Assert.NotNull);
            Assert.Equal(fader2, device.Fader[1].LocationID);
            device.SetLocationNodes(nodes);
        }

        [Fact]
        public void VoipChannelsKeepTheirSlotsAfterOneIsRemoved()
        {
            var device = new CTimp128VTDDeviceProps();
            device.SetLocationNodes(new[] { new CIDNode { ObjectID = 0, Type = (uint)Constants.EDevice.Timp128VTD } });
            // secondary is the second Ethernet value of the VoIP sub-device, captured to show that
            // removing the first one leaves it in place.
            CLocationID third = device.VoipTransmits[2].LocationID, secondary = device.VoipDevice.EthernetValues[1].LocationID;

            // Each removed exactly, as RemoveDevice does for the channels allocated from a sub-device.
            device.RemoveObjectAndChildren(device.VoipTransmits[1].LocationID, true);
            device.RemoveObjectAndChildren(device.VoipDevice.EthernetValues[0].LocationID, true);
            // VoipVlan has its own EthernetValues one level deeper, and that entry is removed by
            // its own location ID.
            device.RemoveObjectAndChildren(device.VoipDevice.VoipVlan.EthernetValues[0].LocationID, true);

            // The freed slots are refilled in place and the others keep theirs, so the device
            // still saves and reads back.
            Assert.All(device.VoipTransmits, Assert.NotNull);
            Assert.Equal(third, device.VoipTransmits[2].LocationID);
            Assert.Equal(secondary, device.VoipDevice.EthernetValues[1].LocationID);
            Assert.All(device.VoipDevice.VoipVlan.EthernetValues, Assert.NotNull);
            var root = new XElement("Root");
            Assert.True(device.ToXml(ref root));
            Assert.True(new CTimp128VTDDeviceProps().FromXml(root.Elements().Single()));

            var zalviro = new CZalviroVoipProps();
            zalviro.SetLocationNodes(new[] { new CIDNode { ObjectID = 1, Type = (uint)Constants.EDataType.ZalviroDeviceProps } });
            zalviro.RemoveObjectAndChildren(zalviro.VoipPhones[0].LocationID, true);
            // The single phone slot holds a phone again, so the props are copied and saved.
            zalviro.SetValues(new CZalviroVoipProps());
            root = new XElement("Root");
            Assert.True(zalviro.ToXml(ref root));
            // Exactly one VoipPhones_VoipPhone element is written: the refilled slot, with nothing
            // extra left from the removed phone.
            Assert.Single(root.Descendants("VoipPhones_VoipPhone"));
        }

        [Fact]
        public void ZalviroVoipEqualsHelpersCompareTheSingleChannel()
        {
            var props = new CZalviroVoipProps();
            // The copy constructor gives a separate object, so changing its phone below leaves
            // props unchanged.
            var copy = new CZalviroVoipProps(props);

            // Each helper compares the props' one channel of that kind with the given object, so
            // the untouched copy matches all three.
            Assert.True(props.VoipTransmitsEquals(copy.VoipTransmits[0]));
            Assert.True(props.VoipReceivesEquals(copy.VoipReceives[0]));
            Assert.True(props.VoipPhonesEquals(copy.VoipPhones[0]));
            copy.VoipPhones[0].Name = "Phone 2";
            // Only the phone's name differs, so Name is part of what VoipPhonesEquals compares.
            Assert.False(props.VoipPhonesEquals(copy.VoipPhones[0]));
        }

        [Fact]
        public void XmlConstructorsReadTheElementWrittenByToXml()
        {
            var analog = new CAnalogDeviceProps { Name = "Analog 1", SerialNumber = "A123", LocateTimeout = 9 };
            var config = new CConfig { Name = "Config 1", IsActive = true };
            config.Faders = new[] { new CFader { Name = "Fader 1" } };
            var zalviro = new CZalviroDeviceProps { Name = "Zalviro 1", SerialNumber = "Z123" };
            var test = new CCommunicationTestCmd { Name = "Test 1", Port = 80 };
            var delete = new CDeleteCrosspointCmd { Message = "Deleted", SuccessStatus = true };
            var stack = new CStackChangedCmd { Message = "Stacked", DeviceType = 7, StackChangedEvent = 3, Boomeranged = true };
            var voip = new CZalviroVoipProps();
            voip.VoipPhones[0].Name = "Phone 1";
            // All seven objects append to one root in order, so nodes[0] to nodes[6] line up with
            // the writes.
            var root = new XElement("Root");
            Assert.True(analog.ToXml(ref root));
            Assert.True(config.ToXml(ref root));
            Assert.True(zalviro.ToXml(ref root));
            Assert.True(test.ToXml(ref root));
            Assert.True(delete.ToXml(ref root));
            Assert.True(stack.ToXml(ref root));
            Assert.True(voip.ToXml(ref root));
            XElement[] nodes = root.Elements().ToArray();

            // Each XElement is passed by ref to its type's constructor, and the asserts at the end
            // show the elements and the root are left unchanged.
            Assert.Equal(analog, new CAnalogDeviceProps(ref nodes[0]));
            Assert.Equal(config, new CConfig(ref nodes[1]));
            Assert.Equal(zalviro, new CZalviroDeviceProps(ref nodes[2]));
            Assert.Equal(test, new CCommunicationTestCmd(ref nodes[3]));
            Assert.Equal(delete, new CDeleteCrosspointCmd(ref nodes[4]));
            Assert.Equal(stack, new CStackChangedCmd(ref nodes[5]));
            Assert.Equal(voip, new CZalviroVoipProps(ref nodes[6]));
            // The elements are read, not written into.
            Assert.Equal(7, root.Elements().Count());
            // A write into the passed element would put an element of its own name inside it, and
            // none is found.
            Assert.All(nodes, node => Assert.Empty(node.Elements(node.Name)));
        }

        /// <summary>
        /// Overrides only ObjectIndex, returning 70000, so any failure of IsValid comes from the
        /// base object's index check and not from the subclass's own values.
        /// </summary>
        private class SnmpSettingsWithBadIndex : CSNMPSettings { public override uint ObjectIndex { get { return 70000; } } }
        private class DeleteFilesCmdWithBadIndex : CDeleteFilesCmd { public override uint ObjectIndex { get { return 70000; } } }

        [Fact]
        public void IsValidIsFalseWhenTheBaseObjectIsInvalid()
        {
            // The plain types are valid on their own, which shows the subclasses below change
            // nothing but the index.
            Assert.True(new CSNMPSettings().IsValid());
            Assert.True(new CDeleteFilesCmd().IsValid());
            // The own values are all valid; an object index past its limit alone makes them invalid.
            Assert.False(new SnmpSettingsWithBadIndex().IsValid());
            Assert.False(new DeleteFilesCmdWithBadIndex().IsValid());
        }

        [Fact]
        public void FailedQuietLoadStillLeavesChangeNotificationsOn()
        {
            var cmd = new CDeallocateMixerBlockCmd();
            string changed = null;
            // The handler keeps the last property name raised, so changed shows whether
            // notifications fire after the failed load.
            cmd.PropertyChanged += (s, e) => changed = e.PropertyName;
            // A room location with an IDNode beyond its count fails to load.
            var node = new XElement("DeallocateMixerBlockCmd", new XElement("RoomLocationID",
                new XElement("IDNode", new XElement("IDNode", new XAttribute("XmlArrayIndex", 0)))));

            // With sendNotifications set to false, notifications are off during the load, and the
            // malformed RoomLocationID makes FromXml return false.
            Assert.False(cmd.FromXml(node, sendNotifications: false));
            cmd.Message = "Next";
            // Message raising PropertyChanged shows that notifications were switched back on even
            // though the load failed.
            Assert.Equal("Message", changed);
        }
    }
}
