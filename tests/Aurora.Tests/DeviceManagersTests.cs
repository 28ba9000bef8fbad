/*
 * Tests DeviceManager and the BusinessManager singleton against KanabDevice objects plugged into
 * StandInDeviceList, which replaces HidSharp's local device list so that discovery finds them.
 * Each test instance plugs a device with its own path and collects DeviceChanged and
 * CommandReceived events into concurrent queues; Dispose disposes both managers and unplugs the
 * device. Work happens on the managers' threads, so tests poll with Eventually and then read the
 * device's stored text values with ValueOf or the project's model values. Some tests drive the
 * private DeviceManager directly through Connect, others go through BusinessManager with
 * ConnectBusinessManager. The xUnit collection keeps these tests from running in parallel with
 * others that share the device list.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using BusinessModels;
using Common;
using Common.Enumerations;
using DeviceManagers;
using KanabStandIn;
using WeldeNor;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// 007's device communication, called the way BusinessManager calls it (through CommandManager),
    /// against the stand-in Kanab device of stubs/KanabStandIn.
    /// </summary>
    [Collection("KanabStandIn")]
    public class DeviceManagersTests : IDisposable
    {
        /// <summary>
        /// Shared by every instance and set once by the static constructor.
        /// </summary>
        private static readonly StandInDeviceList Devices;
        /// <summary>
        /// Counter for device paths: each instance gets "/standin/kanab/1", "/standin/kanab/2" and
        /// so on, so events for an earlier test's device never match this one. Interlocked keeps
        /// the count correct if instances are built on different threads.
        /// </summary>
        private static int _Next;

        private readonly KanabDevice _Device = new KanabDevice("/standin/kanab/" + Interlocked.Increment(ref _Next));
        private readonly DeviceManager _Manager = new DeviceManager();
        /// <summary>
        /// Concurrent queues because the managers raise events on their own threads while the test
        /// thread reads them.
        /// </summary>
        private readonly ConcurrentQueue<DeviceArrivalEventArgs> _Changes = new ConcurrentQueue<DeviceArrivalEventArgs>();
        private readonly ConcurrentQueue<ICmd> _Received = new ConcurrentQueue<ICmd>();
        /// <summary>
        /// A fresh model object used only for its LocationID and meters, to address commands to the
        /// USB receive channel.
        /// </summary>
        private readonly CKUsbReceive _UsbRx = new CKanab().KUSBExpanderDeviceProps.KUsbReceive;

        static DeviceManagersTests()
        {
            // Before any discovery starts; another class of the collection may have installed it.
            Devices = HidSharp.DeviceList.Local as StandInDeviceList ?? StandInDeviceList.Install();
        }

        /// <summary>
        /// The device is plugged before any discovery starts, so the first scan can already report
        /// it.
        /// </summary>
        public DeviceManagersTests()
        {
            Devices.Plug(_Device);
            _Manager.DeviceChanged += (s, e) => _Changes.Enqueue(e);
            _Manager.CommandReceived += (s, e) => _Received.Enqueue(e.Cmd);
        }

        public void Dispose()
        {
            // The managers are disposed before the device is unplugged. The singleton is disposed
            // even in tests that never used it, so a connection made through it does not outlive
            // the test.
            _Manager.Dispose();
            BusinessManager.Manager.Dispose();
            Devices.Unplug(_Device);
        }

        /// <summary>
        /// Checks the condition every 20 ms and returns false once the deadline has passed, instead
        /// of throwing. With the default 5000 ms that is about 250 checks. Because it returns a
        /// value, Assert.False(Eventually(...)) can also prove that a condition stayed false for
        /// the whole window.
        /// </summary>
        private static bool Eventually(Func<bool> condition, int ms = 5000)
        {
            DateTime until = DateTime.UtcNow.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.UtcNow > until)
                {
                    return false;
                }
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Waits for an arrival event for this test's path, then takes the device from the found
        /// list by path; Single fails if it is missing or listed twice.
        /// </summary>
        private CVTableDevice Discover()
        {
            _Manager.StartDiscoveringDevices(EDeviceTypes.KANAB);
            Assert.True(Eventually(() => _Changes.Any(e => e.Arrival && e.Device.DevicePath == _Device.DevicePath)));
            return _Manager.GetFoundDevices(EDeviceTypes.KANAB).Single(d => d.DevicePath == _Device.DevicePath);
        }

        /// <summary>
        /// DeviceManager reports success as EErrorCode.NONE, whereas BusinessManager returns
        /// EErrorCode.Success.
        /// </summary>
        private void Connect()
        {
            Assert.Equal(EErrorCode.NONE, _Manager.ConnectToDevice(Discover()));
        }

        /// <summary>
        /// Connects BusinessManager to the device as the window does; returns the live project's
        /// configuration.
        /// </summary>
        private CConfig ConnectBusinessManager()
        {
            // Discovery is started with EDeviceTypes.Versa, yet the Kanab device is found by its
            // path. The lambda assigns found on each poll so it keeps the match. Waiting for
            // LiveValuesReceived means the returned configuration already holds the device's
            // values.
            BusinessManager manager = BusinessManager.Manager;
            manager.StartDiscoveringDevices(EDeviceTypes.Versa);
            CVTableDevice found = null;
            Assert.True(Eventually(() => (found = manager.GetFoundDevices(EDeviceTypes.Versa).FirstOrDefault(d => d.DevicePath == _Device.DevicePath)) != null));
            Assert.Equal(EErrorCode.Success, manager.ConnectToDevice(found));
            Assert.True(Eventually(() => manager.LiveValuesReceived));
            return manager.KrnlManager.GetFirstSubroom().Configurations[0];
        }

        /// <summary>
        /// An empty group name addresses the USB receive gain alone.
        /// </summary>
        private ICmd SetUsbRxGain(decimal gain)
        {
            return CommandHelpers.PropertyToSetValueCommand(string.Empty, _UsbRx.LocationID, CKUsbReceive.GainPropertyID, gain);
        }

        [Fact]
        public void Discovery_ReportsTheDeviceAndItsRemoval()
        {
            CVTableDevice found = Discover();
            Assert.True(found.IsAvailable);
            Thread.Sleep(200);

            // Removal is reported through the same event with Arrival false for the same path.
            Devices.Unplug(_Device);

            Assert.True(Eventually(() => _Changes.Any(e => !e.Arrival && e.Device.DevicePath == _Device.DevicePath)));
        }

        [Fact]
        public void Connect_OpensTheDevice()
        {
            CVTableDevice found = Discover();
            // While another program holds the device the connect fails; once it lets go it is taken.
            using (HidSharp.HidStream other = _Device.Open())
            {
                // While the other stream holds the device the connect is refused. After the using
                // block closes it, the same CVTableDevice connects, and the gain command proves
                // the connection works.
                Assert.Equal(EErrorCode.UnableToConnectToDevice, _Manager.ConnectToDevice(found));
            }

            Assert.Equal(EErrorCode.NONE, _Manager.ConnectToDevice(found));
            Assert.True(_Manager.IsConnected);
            _Manager.SendCommand(SetUsbRxGain(-2m));
            // ValueOf returns the device's stored text, so -2m must arrive as "-2".
            Assert.True(Eventually(() => _Device.ValueOf("USB RX GAIN") == "-2"));
        }

        [Fact]
        public void SetValue_ReachesTheDevice_AndGetReadsItBack()
        {
            Connect();

            _Manager.SendCommand(SetUsbRxGain(-6.5m));
            Assert.True(Eventually(() => _Device.ValueOf("USB RX GAIN") == "-6.5"));
            // Waits for the set's own traffic, then clears the queue, so that only the answer to
            // the get remains to be matched.
            Assert.True(Eventually(() => _Received.Count > 0));
            _Received.Clear();

            _Manager.SendCommand(new CGetValueCmd { LocationID = new CLocationID(_UsbRx.LocationID), PropertyID = CKUsbReceive.GainPropertyID });

            // The device answers a get with a CSetValueCmd carrying the value as the decimal -6.5.
            Assert.True(Eventually(() => _Received.OfType<CSetValueCmd>().Any(c =>
                c.LocationID.Equals(_UsbRx.LocationID) && c.PropertyID == CKUsbReceive.GainPropertyID && (-6.5m).Equals(c.ObjectData))));
        }

        [Fact]
        public void SetObject_SendsTheChannelsNestedObjects()
        {
            // Changes a nested object and a filter on one model, then serializes it to XML and
            // reads it into another; the copy sent is the one rebuilt from XML.
            var source = new CKanab().CTKBeamForm2DeviceProps.CTKBeamFormingMicrophone;
            source.NoiseCancellation.NoiseCancellationLevel = 7;
            source.Filter[0].FilterType = (byte)EFilterType.PEQ;
            source.Filter[0].Frequency = 2000m;
            Connect();

            // As ChannelBaseModel.Paste and SyncAll copy a channel and send it.
            XElement o = new XElement("Channel");
            source.ToXml(ref o, "");
            var channel = new CKanab().CTKBeamForm2DeviceProps.CTKBeamFormingMicrophone;
            // Built through its runtime type with the channel as the constructor argument. FromXml
            // reads the first child because ToXml wrote the channel inside the "Channel" element.
            var copy = (CCTKBeamFormingMicrophone)Activator.CreateInstance(channel.GetType(), new object[] { channel });
            copy.FromXml(o.Elements().First(), "", true, true);
            _Manager.SendCommand(new CSetValueObjectCmd { ObjectData = copy, LocationID = new CLocationID(copy.LocationID) });

            Assert.True(Eventually(() => _Device.ValueOf("CTK MIC NC NOISECANCELLATIONLEVEL") == "7"));
            // The PEQ value starts with its frequency, so "2000 " shows that filter 1 arrived as a
            // PEQ at 2000 Hz.
            Assert.StartsWith("2000 ", _Device.ValueOf("CTK MIC FLT1 PEQ"));
        }

        [Fact]
        public void SpeakerGain_FromItsStrip_ReachesTheDevice()
        {
            CCTKSpeakerOutput speaker = ConnectBusinessManager().CTKSpeakerOutput[0];

            // As the strip's gain and Sync Gain send it (ChannelBaseModel.SetValue).
            BusinessManager.Manager.SendCommand(CommandHelpers.PropertyToSetValueCommand(string.Empty, speaker.LocationID, CChannelBase.GainPropertyID, -6.5m));

            // Both the device's value and the project model's Gain must follow the command.
            Assert.True(Eventually(() => _Device.ValueOf("CTK SPK1 GAIN") == "-6.5"));
            Assert.True(Eventually(() => speaker.Gain == -6.5m));
        }

        [Fact]
        public void GroupStrip_ReachesEveryMember()
        {
            CConfig config = ConnectBusinessManager();
            // Single asserts that the project has exactly one group.
            CGroup speakers = config.Groups.Single();
            CCTKSpeakerOutput first = config.CTKSpeakerOutput[0];

            // As the "BMA CTH Speakers" strip sends its mute and filters: at its first member,
            // under the group's name (ChannelBaseModel.SetValue, FilterModel.SendFilterCommand).
            BusinessManager.Manager.SendCommand(CommandHelpers.PropertyToSetValueCommand(speakers.Name, first.LocationID, CChannelBase.MutePropertyID, (byte)1));
            BusinessManager.Manager.SendCommand(new CPeqFilterCmd { GroupName = speakers.Name, LocationID = new CLocationID(first.Filter[0].LocationID), Frequency = 2000m, FilterGain = -3m, Bandwidth = 1m, Enable = 1 });

            // The command is addressed to the first member, but the second member (SPK2) must also
            // get it; once SPK2 shows both values, SPK1 is read without waiting again. The PEQ
            // text is the command's four numbers joined by spaces.
            Assert.True(Eventually(() => _Device.ValueOf("CTK SPK2 MUTE") == "1" && _Device.ValueOf("CTK SPK2 FLT1 PEQ") == "2000 -3 1 1"));
            Assert.Equal("1", _Device.ValueOf("CTK SPK1 MUTE"));
            Assert.Equal("2000 -3 1 1", _Device.ValueOf("CTK SPK1 FLT1 PEQ"));
        }

        [Fact]
        public void GroupStripGain_OneUndo_TakesEveryMemberBack()
        {
            CConfig config = ConnectBusinessManager();
            BusinessManager manager = BusinessManager.Manager;
            CGroup speakers = config.Groups.Single();
            CCTKSpeakerOutput first = config.CTKSpeakerOutput[0], second = config.CTKSpeakerOutput[1];
            // The -10 baseline is set while history is still stopped, so it is not recorded. The
            // only entry after history is turned on is the -2 group change, and a single Undo must
            // return both members to -10 on the device and in the model.
            manager.SendCommand(CommandHelpers.PropertyToSetValueCommand(speakers.Name, first.LocationID, CChannelBase.GainPropertyID, -10m));
            Assert.True(Eventually(() => first.Gain == -10m && second.Gain == -10m));
            manager.HistoryManager.IsStopped = false;   // history on (GeneralSettings EnableHistory)

            // The "BMA CTH Speakers" strip's gain, then Ctrl+Z once.
            manager.SendCommand(CommandHelpers.PropertyToSetValueCommand(speakers.Name, first.LocationID, CChannelBase.GainPropertyID, -2m));
            Assert.True(Eventually(() => first.Gain == -2m && second.Gain == -2m));
            manager.HistoryManager.Undo();

            Assert.True(Eventually(() => _Device.ValueOf("CTK SPK1 GAIN") == "-10" && _Device.ValueOf("CTK SPK2 GAIN") == "-10"));
            Assert.True(Eventually(() => first.Gain == -10m && second.Gain == -10m));
        }

        [Fact]
        public void GroupStripFilter_OneUndo_TakesEveryMemberBack()
        {
            CConfig config = ConnectBusinessManager();
            BusinessManager manager = BusinessManager.Manager;
            CFilter first = config.CTKSpeakerOutput[0].Filter[0], second = config.CTKSpeakerOutput[1].Filter[0];
            // As FilterModel sends a speaker's filter 1 as a PEQ, or with a group name the group strip's.
            CPeqFilterCmd Peq(CFilter filter, decimal hz, string group = "") => new CPeqFilterCmd { GroupName = group, LocationID = new CLocationID(filter.LocationID), Frequency = hz, FilterGain = 3m, Bandwidth = 1m, Enable = 1 };
            // Both filters get an 800 Hz baseline one at a time, before history is turned on.
            manager.SendCommand(Peq(first, 800m));
            manager.SendCommand(Peq(second, 800m));
            Assert.True(Eventually(() => first.Frequency == 800m && second.Frequency == 800m));
            manager.HistoryManager.IsStopped = false;   // history on (GeneralSettings EnableHistory)

            // The "BMA CTH Speakers" strip's filter 1 moved to 1600 Hz, then Ctrl+Z once.
            manager.SendCommand(Peq(first, 1600m, config.Groups.Single().Name));
            // Waiting for the second member to reach 1600 shows the group change landed everywhere
            // before Undo runs.
            Assert.True(Eventually(() => _Device.ValueOf("CTK SPK2 FLT1 PEQ") == "1600 3 1 1"));
            manager.HistoryManager.Undo();

            Assert.True(Eventually(() => _Device.ValueOf("CTK SPK1 FLT1 PEQ") == "800 3 1 1" && _Device.ValueOf("CTK SPK2 FLT1 PEQ") == "800 3 1 1"));
        }

        [Fact]
        public void AllPassFilter_PastedWithAStrip_ReachesTheDeviceAndIsStored_AndNoneClearsIt()
        {
            // Speaker index 1 is SPK2 on the device, and filter index 1 is its FLT2. The copy is
            // changed and sent whole, the way a paste is.
            CCTKSpeakerOutput speaker = ConnectBusinessManager().CTKSpeakerOutput[1];
            var copy = new CCTKSpeakerOutput(speaker);
            copy.Filter[1].FilterType = (byte)EFilterType.AllPass;
            copy.Filter[1].Frequency = 700m;
            copy.Filter[1].Enable = 1;

            // As ChannelBaseModel.Paste sends the copied strip.
            BusinessManager.Manager.SendCommand(new CSetValueObjectCmd { ObjectData = copy, LocationID = new CLocationID(copy.LocationID) });

            Assert.True(Eventually(() => _Device.ValueOf("CTK SPK2 FLT2 PASS") == "1 700 1"));
            // The stored project filter must change too, not just the device.
            Assert.True(Eventually(() => speaker.Filter[1].FilterType == (byte)EFilterType.AllPass && speaker.Filter[1].Frequency == 700m));

            // None in the Type list, as FilterModel sends it: cleared on the device, then in the project.
            BusinessManager.Manager.SendCommand(new CClearFilterCmd { LocationID = new CLocationID(speaker.Filter[1].LocationID) });

            // Once cleared, ValueOf returns null for the PASS key and the model's FilterType is
            // None.
            Assert.True(Eventually(() => _Device.ValueOf("CTK SPK2 FLT2 PASS") == null && speaker.Filter[1].FilterType == (byte)EFilterType.None));
        }

        [Fact]
        public void Meters_ArriveWhileOn_AndStopWhenOff()
        {
            Connect();

            _Manager.SendCommand(new CMeterCmd { Enable = 1, Meter = new[] { new CMeter(_UsbRx.PreGainMeter) } });
            // At least three meter reports show they repeat, and the first must include the
            // requested pre-gain meter.
            Assert.True(Eventually(() => _Received.OfType<CMeterCmd>().Count() >= 3));
            Assert.Contains(_Received.OfType<CMeterCmd>().First().Meter, m => m.LocationID.Equals(_UsbRx.PreGainMeter.LocationID));

            _Manager.SendCommand(new CMeterCmd { Enable = 0, Meter = new[] { new CMeter(_UsbRx.PreGainMeter) } });
            // The first 500 ms lets reports already in flight arrive. Equal counts over the second
            // 500 ms mean that no command of any kind came in.
            Thread.Sleep(500);
            int count = _Received.Count;
            Thread.Sleep(500);

            Assert.Equal(count, _Received.Count);
        }

        [Fact]
        public void FirmwareTransfers_RunOneAfterAnother_AndEndWithProgress100()
        {
            var progress = new ConcurrentQueue<ProgressEventArgs>();
            var finished = new ConcurrentQueue<FirmwareUpdateEventArgs>();
            var images = new ConcurrentQueue<byte[]>();
            _Manager.Progress += (s, e) => progress.Enqueue(e);
            _Manager.FirmwareFinishedUpdate += (s, e) => { finished.Enqueue(e); images.Enqueue(_Device.FirmwareImage); };
            // 640 bytes of i*7 truncated to a byte, with the second image reversed, so the two
            // differ and each can be recognized.
            byte[] usb = Enumerable.Range(0, 640).Select(i => (byte)(i * 7)).ToArray(), ctk = usb.Reverse().ToArray();
            string usbFile = Path.GetTempFileName(), ctkFile = Path.GetTempFileName();
            File.WriteAllBytes(usbFile, usb);
            File.WriteAllBytes(ctkFile, ctk);
            Connect();

            // As compulsory upgrades of two parts are started: at once.
            _Manager.SendCommand(new CFirmwareUpdateCmd { Type = (uint)WeldeNor.Constants.EDataType.KUSBExpander, BinaryFilename = usbFile });
            _Manager.SendCommand(new CFirmwareUpdateCmd { Type = (uint)WeldeNor.Constants.EDataType.CTKBeamFormingMicrophone, BinaryFilename = ctkFile });

            Assert.True(Eventually(() => finished.Count == 2, 20000));
            File.Delete(usbFile);
            File.Delete(ctkFile);
            Assert.All(finished, f => Assert.Equal(EErrorCode.Success, f.EErrorCode));
            // Each finish event records the device's image at that moment. Both images must appear
            // complete, though their order is not checked.
            Assert.Contains(images, i => usb.SequenceEqual(i));
            Assert.Contains(images, i => ctk.SequenceEqual(i));
            // One progress (one dialog) follows the transfer and the device's status to 100.
            Assert.All(progress, p => Assert.Equal(WeldeNor.Constants.EPayloadType.FirmwareUpdate, p.ProgressReason));
            // Every progress event has the firmware-update reason, and the last one reports 100
            // percent.
            Assert.Equal(100m, progress.Last().PercentComplete);
        }

        [Fact]
        public void FirmwareUpdate_TheDeviceReportsFailed_ThenItsRemovalIsReported()
        {
            var finished = new ConcurrentQueue<FirmwareUpdateEventArgs>();
            var disconnected = new ConcurrentQueue<DisconnectedEventArgs>();
            _Manager.FirmwareFinishedUpdate += (s, e) => finished.Enqueue(e);
            _Manager.DeviceDisconnected += (s, e) => disconnected.Enqueue(e);
            // An empty image file: the device takes no image and reports 0%.
            string file = Path.GetTempFileName();
            Connect();

            _Manager.SendCommand(new CFirmwareUpdateCmd { Type = (uint)WeldeNor.Constants.EDataType.KUSBExpander, BinaryFilename = file });

            Assert.True(Eventually(() => finished.Any()));
            File.Delete(file);
            // The failure is reported through FirmwareFinishedUpdate. Unplugging afterwards must
            // still produce both a removal event and a DeviceRemoved disconnect.
            Assert.Equal(EErrorCode.FirmwareUpdateFailed, finished.Single().EErrorCode);
            Devices.Unplug(_Device);
            Assert.True(Eventually(() => _Changes.Any(e => !e.Arrival && e.Device.DevicePath == _Device.DevicePath)));
            Assert.True(Eventually(() => disconnected.Any(e => e.Reason == EDisconnectReason.DeviceRemoved)));
        }

        [Fact]
        public void FirmwareTransfer_FailsWithoutEndingTheProgram_AndTheDeviceIsLost_WhenItIsUnplugged()
        {
            ConnectBusinessManager();
            var finished = new ConcurrentQueue<FirmwareUpdateEventArgs>();
            var lost = new ConcurrentQueue<DisconnectedEventArgs>();
            BusinessManager.Manager.FirmwareFinishedUpdate += (s, e) => finished.Enqueue(e);
            BusinessManager.Manager.DeviceDisconnected += (s, e) => lost.Enqueue(e);
            // The cable is pulled while the progress dialog takes a report of the transfer.
            BusinessManager.Manager.Progress += (s, e) =>
            {
                // The handler runs on the manager's thread while it reports step 50. It unplugs
                // the device there and holds the report for 500 ms so the transfer resumes against
                // a missing device.
                if (e.ProgressReason == WeldeNor.Constants.EPayloadType.FirmwareUpdate && e.Step == 50)
                {
                    Devices.Unplug(_Device);
                    Thread.Sleep(500);
                }
            };
            string file = Path.GetTempFileName();
            // 6400 zero bytes are written.
            File.WriteAllBytes(file, new byte[64 * 100]);

            // As the Send of the firmware view starts it.
            BusinessManager.Manager.SendCommand(new CFirmwareUpdateCmd { Type = (uint)WeldeNor.Constants.EDataType.KUSBExpander, BinaryFilename = file });

            Assert.True(Eventually(() => finished.Any()));
            File.Delete(file);
            // The transfer ends as SendPacketFailed and the loss is reported as DeviceRemoved; the
            // test reaching its end shows the process survived the failure.
            Assert.Equal(EErrorCode.SendPacketFailed, finished.Single().EErrorCode);
            // As the window closes the device's project and connects the device again when it returns.
            Assert.True(Eventually(() => lost.Any(e => e.Reason == EDisconnectReason.DeviceRemoved)));
        }

        [Fact]
        public void FirmwareTransfer_EndsAndTheDeviceStaysConnected_WhenAnotherKanabIsPluggedInAndOut()
        {
            CConfig config = ConnectBusinessManager();
            var finished = new ConcurrentQueue<FirmwareUpdateEventArgs>();
            BusinessManager.Manager.FirmwareFinishedUpdate += (s, e) => finished.Enqueue(e);
            var other = new KanabDevice(_Device.DevicePath + "-other");
            BusinessManager.Manager.Progress += (s, e) =>
            {
                // A second device with a derived path is plugged and unplugged in the middle of
                // the transfer.
                if (e.ProgressReason == WeldeNor.Constants.EPayloadType.FirmwareUpdate && e.Step == 50)
                {
                    Devices.Plug(other);
                    Thread.Sleep(100);
                    Devices.Unplug(other);
                    Thread.Sleep(100);
                }
            };
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[64 * 100]);

            BusinessManager.Manager.SendCommand(new CFirmwareUpdateCmd { Type = (uint)WeldeNor.Constants.EDataType.KUSBExpander, BinaryFilename = file });

            Assert.True(Eventually(() => finished.Any(), 10000));
            File.Delete(file);
            // The transfer still succeeds, and a later gain reaching the project model shows the
            // connection stayed up.
            Assert.Equal(EErrorCode.Success, finished.Single().EErrorCode);
            BusinessManager.Manager.SendCommand(SetUsbRxGain(-4.5m));
            Assert.True(Eventually(() => config.UsbReceives[0].Gain == -4.5m));
        }

        [Fact]
        public void FactoryDefaults_AreAnsweredByTheDevice()
        {
            Connect();

            _Manager.SendCommand(new CSystemDefaultCmd());

            // The device answers the defaults command with a command of the same type.
            Assert.True(Eventually(() => _Received.OfType<CSystemDefaultCmd>().Any()));
        }

        [Fact]
        public void Restart_OfTheUsbExpander_DisconnectsAsRebooted()
        {
            var disconnected = new ConcurrentQueue<DisconnectedEventArgs>();
            _Manager.DeviceDisconnected += (s, e) => disconnected.Enqueue(e);
            Connect();

            // As KanabModel.ExecuteRebootSequence sends it.
            _Manager.SendCommand(new CSystemResetCmd { LocationID = new CLocationID(new CKanab().KUSBExpanderDeviceProps.LocationID) });

            Assert.True(Eventually(() => disconnected.Any(e => e.Reason == EDisconnectReason.DeviceRebooted)));
        }

        [Fact]
        public void AnotherDevicePluggedInAndOut_LeavesTheConnectionUp()
        {
            Connect();
            var other = new KanabDevice(_Device.DevicePath + "-other");
            Devices.Plug(other);
            // Both the arrival and the removal of the other path must be reported.
            Assert.True(Eventually(() => _Changes.Any(e => e.Arrival && e.Device.DevicePath == other.DevicePath)));

            Devices.Unplug(other);

            Assert.True(Eventually(() => _Changes.Any(e => !e.Arrival && e.Device.DevicePath == other.DevicePath)));
            // Eventually returns false only if IsConnected stayed true at every check for the full
            // 2 s.
            Assert.False(Eventually(() => !_Manager.IsConnected, 2000));
        }

        [Fact]
        public void ProjectPush_LeavesTheProjectsValuesAndFiltersOnTheDevice()
        {
            // A Kanab project with one value and two filters changed, made and saved as the program does.
            var version = new CVersion { Major = 1, Minor = 2, Revision = 3, Build = 4 };
            // A unique temp project file, deleted once the push is checked.
            string file = Path.Combine(Path.GetTempPath(), "push-" + Guid.NewGuid().ToString("N") + ".CVUE");
            BusinessManager.Manager.CreateNewProject(EDeviceTypes.Versa, version);
            CConfig config = BusinessManager.Manager.KrnlManager.GetFirstSubroom().Configurations[0];
            // These commands go to BusinessManager's new project with no device connected, and
            // they change the project before it is saved.
            BusinessManager.Manager.SendCommand(new CSetValueCmd { LocationID = config.UsbReceives[0].LocationID, PropertyID = CKUsbReceive.GainPropertyID, ObjectData = -6.5m });
            CFilter filter = config.CTKBeamformingMicrophones[0].Filter[0];
            BusinessManager.Manager.SendCommand(new CPeqFilterCmd { LocationID = new CLocationID(filter.LocationID), Frequency = 2000m, FilterGain = -3m, Bandwidth = 1m, Enable = 1 });
            BusinessManager.Manager.SendCommand(new CPassFilterCmd { LocationID = new CLocationID(config.CTKBeamformingMicrophones[0].Filter[1].LocationID), Type = (uint)EFilterType.AllPass, Frequency = 700m, Enable = 1 });
            Assert.Equal(EErrorCode.Success, BusinessManager.Manager.SaveProject(file, version));
            // BusinessManager is disposed before the private DeviceManager connects to the device.
            BusinessManager.Manager.Dispose();
            Connect();

            // As KanabModel.SendProjectFile sends it; the handler echoes the command when done.
            _Manager.SendCommand(new CSetSystemFileCmd { BinaryFilename = file });

            // The push can take up to 60 s, and completion is seen as the echoed
            // CSetSystemFileCmd.
            Assert.True(Eventually(() => _Received.OfType<CSetSystemFileCmd>().Any(), 60000));
            File.Delete(file);
            Assert.Equal("-6.5", _Device.ValueOf("USB RX GAIN"));
            Assert.Equal("2000 -3 1 1", _Device.ValueOf("CTK MIC FLT1 PEQ"));
            Assert.Equal("1 700 1", _Device.ValueOf("CTK MIC FLT2 PASS"));
            // The device's own identity, read-only in 006, is not written over.
            Assert.Null(_Device.ValueOf("USB VERSION"));
            Assert.Null(_Device.ValueOf("USB SERIALNUMBER"));
        }

        [Fact]
        public void Send_WhileNotConnected_IsRefused()
        {
            var disconnected = new ConcurrentQueue<DisconnectedEventArgs>();
            _Manager.DeviceDisconnected += (s, e) => disconnected.Enqueue(e);
            Connect();
            _Manager.DisconnectFromDevice();
            // Asserted without waiting, so the DEVICE_MANAGER disconnect is raised before
            // DisconnectFromDevice returns.
            Assert.Contains(disconnected, e => e.Reason == EDisconnectReason.DEVICE_MANAGER);

            _Manager.SendCommand(SetUsbRxGain(-3m));
            Thread.Sleep(500);

            Assert.False(_Manager.IsConnected);
            // The device is new for this test, so a null gain after 500 ms means the refused
            // command never arrived.
            Assert.Null(_Device.ValueOf("USB RX GAIN"));
        }

        [Fact]
        public void Send_RightAfterAReconnect_ReachesTheDevice()
        {
            CVTableDevice found = Discover();
            Assert.Equal(EErrorCode.NONE, _Manager.ConnectToDevice(found));
            _Manager.SendCommand(SetUsbRxGain(-1m));
            Assert.True(Eventually(() => _Device.ValueOf("USB RX GAIN") == "-1"));

            // As the window reconnects: the worker of the old connection may still be finishing
            // when the first command of the new one is sent.
            for (int round = 2; round <= 10; round++)
            {
                _Manager.DisconnectFromDevice();
                Assert.Equal(EErrorCode.NONE, _Manager.ConnectToDevice(found));
                _Manager.SendCommand(SetUsbRxGain(-round));

                // Each round sends a new value, "-2" up to "-10", so an earlier round's success
                // cannot satisfy the check. The message shows the value actually stored.
                string expected = (-round).ToString();
                Assert.True(Eventually(() => _Device.ValueOf("USB RX GAIN") == expected, 3000), $"round {round}: {_Device.ValueOf("USB RX GAIN")}");
            }
        }
    }
}
