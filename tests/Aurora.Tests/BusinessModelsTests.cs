/*
 * Exercises the business layer through the shared BusinessManager.Manager: creating, saving and
 * reopening projects, offline value and filter changes with undo and redo, set-value commands
 * addressed by room location, a round trip to a connected device, and refusing files that are not
 * projects. Every test starts from whatever Manager returns, and Dispose ends that manager, so no
 * project or history state carries over. WaitFor polls a reading until it passes or a bound is
 * reached, for results that arrive on other threads. UpdateManagerTests points the global update
 * URL and login at a loopback FTP fixture, runs an update check, and puts the settings back
 * afterwards.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using BusinessModels;
using HidSharp;
using Common.Enumerations;
using Common.Web;
using KanabStandIn;
using WeldeNor;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// 001's jobs through BusinessManager.Manager, as the UI calls them. The class shares the
    /// stand-in HID device list (DeviceList.Local) with the other device tests, so it runs in
    /// their collection.
    /// </summary>
    [Collection("KanabStandIn")]
    public class BusinessModelsTests : IDisposable
    {
        static readonly CVersion Version = new CVersion { Major = 1, Minor = 2, Revision = 3, Build = 4 };

        readonly string _Dir = Directory.CreateTempSubdirectory("BusinessModelsTests-").FullName;

        public void Dispose()
        {
            // Dispose also clears the singleton, so each test starts with a fresh manager.
            BusinessManager.Manager.Dispose();
            // The recursive delete removes every file the test wrote, including the non-project
            // files.
            Directory.Delete(_Dir, true);
        }

        /// <summary>
        /// Serialises a project under a new Project element so two project states can be compared
        /// as strings; ToXml takes the root by ref, so the string is read from root after the call.
        /// </summary>
        static string Xml(CFileContainerCmd project)
        {
            var root = new XElement("Project");
            project.ToXml(ref root);
            return root.ToString();
        }

        /// <summary>
        /// Reads, then re-reads every 50 ms until done accepts the value, giving up after 100
        /// retries (about 5 seconds) and returning the last value, so the caller's assertion
        /// reports the failure. Example: a value that appears after 120 ms is seen on the fourth
        /// read, at about 150 ms.
        /// </summary>
        static T WaitFor<T>(Func<T> read, Func<T, bool> done)
        {
            T value = read();
            for (int i = 0; i < 100 && !done(value); i++)
            {
                Thread.Sleep(50);
                value = read();
            }
            return value;
        }

        /// <summary>
        /// Runs once per product, each with the file extension that product saves under.
        /// </summary>
        [Theory]
        [InlineData(EDeviceTypes.Versa, "project.CVUE")]
        [InlineData(EDeviceTypes.CP2, "project.PCCP2X")]
        public void ProjectIsCreatedSavedClosedAndOpenedAgain(EDeviceTypes type, string fileName)
        {
            var manager = BusinessManager.Manager;
            string path = Path.Combine(_Dir, fileName);

            Assert.Equal(EErrorCode.Success, manager.CreateNewProject(type, Version));
            Assert.Equal(EErrorCode.Success, manager.SaveProject(path, Version));
            // The XML of the project as saved is kept before the close, to compare with the
            // reopened project's.
            string saved = Xml(manager.GetActiveProjectClone());
            manager.CloseProject();
            Assert.False(manager.IsProjectOpen);

            Assert.Equal(EErrorCode.Success, manager.OpenProject(path, type));
            Assert.Equal(type, manager.KrnlManager.CurrentDeviceType);
            // Equal strings mean the reopened project has the same XML form as the one saved.
            Assert.Equal(saved, Xml(manager.GetActiveProjectClone()));
        }

        [Fact]
        public void OfflineSetValueChangesTheModelAndUndoRedoFollow()
        {
            var manager = BusinessManager.Manager;
            // History has to be running for the set to become an undoable step, so it is switched
            // on before the project is created.
            manager.HistoryManager.IsStopped = false;
            manager.CreateNewProject(EDeviceTypes.Versa, Version);
            CConfig config = manager.KrnlManager.GetFirstSubroom().Configurations[0];
            CLocationID usbIn = config.UsbReceives[0].LocationID;
            uint gain = CChannelBase.GainPropertyID;
            // The gain before the change is kept so the undo can be checked against it, whatever
            // the default is.
            object before = config.GetValue(usbIn, gain);

            Assert.Equal(EErrorCode.Success, manager.SendCommand(new CSetValueCmd { LocationID = usbIn, PropertyID = gain, ObjectData = -6.5m }));
            Assert.Equal(-6.5m, config.GetValue(usbIn, gain));
            Assert.True(manager.HistoryManager.CanUndo);

            manager.HistoryManager.Undo();
            Assert.Equal(before, config.GetValue(usbIn, gain));
            Assert.True(manager.HistoryManager.CanRedo);

            manager.HistoryManager.Redo();
            Assert.Equal(-6.5m, config.GetValue(usbIn, gain));
            // After redoing the only step, nothing is left to redo.
            Assert.False(manager.HistoryManager.CanRedo);
        }

        [Fact]
        public void AProjectPushedToTheDeviceLeavesHistoryOffWhenItWasOff()
        {
            var manager = BusinessManager.Manager;
            // History is turned off before the project exists; the test checks that the push's
            // answer does not switch it back on.
            manager.HistoryManager.IsStopped = true;
            manager.CreateNewProject(EDeviceTypes.Versa, Version);

            // The push's answer, as the device handler echoes it when the file is sent.
            manager.SendCommand(new CSetSystemFileCmd { BinaryFilename = "pushed.CVUE" });

            Assert.True(manager.HistoryManager.IsStopped);
        }

        [Fact]
        public void ValuesSetByRoomLocationLandInTheProject()
        {
            // What the feedback eliminator's setup sends for a gating group and a microphone's gate.
            var manager = BusinessManager.Manager;
            manager.CreateNewProject(EDeviceTypes.CP2, Version);
            manager.SendCommand(new CAddDeviceCmd { Type = (uint)Constants.EDevice.DT_TIMP_128D, Name = "CP2" });
            CConfig config = manager.KrnlManager.GetAllConfig().First();
            // For each of the two types, the first free allocatable resource of that type is
            // allocated into the configuration's room, named by its hardware address.
            foreach (var type in new[] { Constants.EDataType.EDataTypeGatingGroup, Constants.EDataType.Microphone })
            {
                var resource = manager.KrnlManager.GetAllocatableResourcesAvailiable().First(r => r.DataType == type);
                manager.SendCommand(new CAllocateAssetCmd { Name = resource.HardwareAddressString, AssetLocationID = resource.LocationID, AssetStackLocationID = resource.StackLocationID, RoomLocationID = config.RoomLocationID, FVDimensions = new[] { new CFVDimension() } });
            }
            // Each allocation should add exactly one entry; Single fails if none or more than one
            // landed.
            CGatingGroup group = Assert.Single(config.GatingGroups);
            CGate gate = Assert.Single(config.Microphones).Gate;

            // Both sets address their blocks by RoomLocationID, not LocationID, and pass byte
            // values: 255 for the group's MaxMics and the Open gate mode cast to a byte.
            manager.SendCommand(CommandHelpers.PropertyToSetValueCommand(string.Empty, group.RoomLocationID, CGatingGroup.MaxMicsPropertyID, (byte)255));
            manager.SendCommand(CommandHelpers.PropertyToSetValueCommand(string.Empty, gate.RoomLocationID, CGate.GateModePropertyID, (byte)EGateMode.EGateMode_Open));

            Assert.Equal((byte)255, group.MaxMics);
            Assert.Equal((byte)EGateMode.EGateMode_Open, gate.GateMode);
        }

        [Fact]
        public void GoingBackOrForwardInTheHistoryToAStepTakesEveryStepUpToIt()
        {
            var manager = BusinessManager.Manager;
            manager.HistoryManager.IsStopped = false;
            manager.CreateNewProject(EDeviceTypes.Versa, Version);
            CConfig config = manager.KrnlManager.GetFirstSubroom().Configurations[0];
            CLocationID usbIn = config.UsbReceives[0].LocationID, usbOut = config.UsbTransmits[0].LocationID;
            uint gain = CChannelBase.GainPropertyID;
            object before = config.GetValue(usbIn, gain);
            // The last step sets the same gain as the first, as the history panel lists them.
            foreach (var (at, value) in new[] { (usbIn, -6.5m), (usbOut, -1m), (usbIn, -3m), (usbOut, -2m), (usbIn, -6.5m) })
                manager.SendCommand(new CSetValueCmd { LocationID = at, PropertyID = gain, ObjectData = value });

            // Moving back to the first undoable step undoes all five sets. Because the fifth set
            // gives usbIn the same -6.5 as the first, the gain reading the value from before the
            // first step shows that the first step was undone too, not only the steps after it.
            manager.HistoryManager.MoveBack(manager.HistoryManager.ActionManager.EnumUndoableActions().First());
            Assert.Equal(before, config.GetValue(usbIn, gain));
            Assert.False(manager.HistoryManager.CanUndo);

            // Moving forward to the last redoable step redoes all five: usbOut's -2 comes from the
            // fourth step, and CanRedo being false shows the fifth was redone as well.
            manager.HistoryManager.MoveForward(manager.HistoryManager.ActionManager.EnumRedoableActions().Last());
            Assert.Equal(-2m, config.GetValue(usbOut, gain));
            Assert.False(manager.HistoryManager.CanRedo);
        }

        [Fact]
        public void OfflineFilterChangeIsUndoneAndRedone()
        {
            var manager = BusinessManager.Manager;
            manager.HistoryManager.IsStopped = false;
            manager.CreateNewProject(EDeviceTypes.Versa, Version);
            // The first filter of the first beamforming microphone, whose frequency in a new
            // project is 80, the value the undo below expects.
            CFilter filter = manager.KrnlManager.GetFirstSubroom().Configurations[0].CTKBeamformingMicrophones[0].Filter[0];

            // One CPeqFilterCmd sets frequency, gain, bandwidth and enable together, and the test
            // expects a single undo to revert the frequency.
            manager.SendCommand(new CPeqFilterCmd { LocationID = new CLocationID(filter.LocationID), Frequency = 2000m, FilterGain = -3m, Bandwidth = 1m, Enable = 1 });
            Assert.Equal(2000m, filter.Frequency);

            manager.HistoryManager.Undo();
            Assert.Equal(80m, filter.Frequency);

            manager.HistoryManager.Redo();
            Assert.Equal(2000m, filter.Frequency);
        }

        [Fact]
        public void AKanabProjectListsTheChannelsOfItsConfiguration()
        {
            var manager = BusinessManager.Manager;
            manager.CreateNewProject(EDeviceTypes.Versa, Version);
            CConfig config = manager.KrnlManager.GetFirstSubroom().Configurations[0];

            // GetConfigChannelsByType is static and takes the configuration itself; two speaker
            // outputs are expected.
            Assert.Equal(2, KernelManager.GetConfigChannelsByType(config, Constants.EDataType.CTKSpeakerOutput).Count());
            // Bluetooth in and out, the beam mic, two speakers, USB in and out.
            Assert.Equal(7, manager.KrnlManager.GetAllAllocatedChannels().Count());
        }

        [Fact]
        public void ConnectedSetValueReachesTheDeviceAndTheModelFollowsItsReply()
        {
            // One stand-in list serves every device test of the run.
            var devices = DeviceList.Local as StandInDeviceList ?? StandInDeviceList.Install();
            // The device's path is what identifies it among the devices discovery finds.
            var device = new KanabDevice("/standin/kanab/b001");
            devices.Plug(device);
            var manager = BusinessManager.Manager;
            // Discovery runs in the background, so the device is polled for by its path until it
            // is found or WaitFor gives up.
            manager.StartDiscoveringDevices(EDeviceTypes.Versa);
            CVTableDevice found = WaitFor(() => manager.GetFoundDevices(EDeviceTypes.Versa).FirstOrDefault(d => d.DevicePath == device.DevicePath), d => d != null);

            // Connecting also opens a project, which the next assertions check.
            Assert.Equal(EErrorCode.Success, manager.ConnectToDevice(found));
            Assert.True(manager.IsConnected());
            Assert.True(manager.IsProjectOpen);
            // The device's answer to the live-values request ends the live file.
            Assert.True(WaitFor(() => manager.LiveValuesReceived, v => v));
            CConfig config = manager.KrnlManager.GetFirstSubroom().Configurations[0];
            CLocationID usbIn = config.UsbReceives[0].LocationID;
            uint gain = CChannelBase.GainPropertyID;

            // The set is sent while connected; the test first waits for the device to hold the
            // gain, then for the model to show the device's reply.
            Assert.Equal(EErrorCode.Success, manager.SendCommand(new CSetValueCmd { LocationID = usbIn, PropertyID = gain, ObjectData = -6.5m }));
            // The device keeps the value as text under its own parameter name.
            Assert.Equal("-6.5", WaitFor(() => device.ValueOf("USB RX GAIN"), v => v == "-6.5"));
            Assert.Equal(-6.5m, WaitFor(() => config.GetValue(usbIn, gain), v => Equals(v, -6.5m)));

            manager.DisconnectFromDevice();
            Assert.False(manager.IsConnected());
            // Unplugging at the end keeps this device out of later device tests that use the same
            // list.
            devices.Unplug(device);
        }

        [Fact]
        public void OpeningAFileThatIsNotAProjectIsRefused()
        {
            // A plain text file and a zip whose only entry is not XML, both with the project
            // extension, so only their content can get them refused.
            string path = Path.Combine(_Dir, "notes.CVUE"), zip = Path.Combine(_Dir, "notes-zip.CVUE");
            File.WriteAllText(path, "not a project");
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry("notes.txt").Open()))
                writer.Write("not XML either");

            // Both files fail with the same code, whether the file is not a zip at all or a zip
            // without project XML.
            Assert.Equal(EErrorCode.CannotConvertFromZippedXmlToObject, BusinessManager.Manager.OpenProject(path, EDeviceTypes.Versa));
            // As MainModel does, the refused kernel is closed before the next file is tried.
            BusinessManager.Manager.CloseProject();
            Assert.Equal(EErrorCode.CannotConvertFromZippedXmlToObject, BusinessManager.Manager.OpenProject(zip, EDeviceTypes.Versa));
            // A refused open leaves no project open.
            Assert.False(BusinessManager.Manager.IsProjectOpen);
        }

        [Fact]
        public void AValueSetAfterAPasteIsItsOwnHistoryStep()
        {
            var manager = BusinessManager.Manager;
            manager.HistoryManager.IsStopped = false;
            manager.CreateNewProject(EDeviceTypes.Versa, Version);
            CConfig config = manager.KrnlManager.GetFirstSubroom().Configurations[0];
            CKUsbReceive usbIn = config.UsbReceives[0];
            uint gain = CChannelBase.GainPropertyID;
            // A channel pasted onto the USB input, then the input's gain set.
            var pasted = new CKUsbReceive(usbIn) { Gain = -3m };
            // The paste sends the whole object with CSetValueObjectCmd, unlike the gain's
            // CSetValueCmd; the test expects them to be recorded as two steps.
            Assert.Equal(EErrorCode.Success, manager.SendCommand(new CSetValueObjectCmd { LocationID = new CLocationID(usbIn.LocationID), ObjectData = pasted }));
            Assert.Equal(EErrorCode.Success, manager.SendCommand(new CSetValueCmd { LocationID = new CLocationID(usbIn.LocationID), PropertyID = gain, ObjectData = -6.5m }));
            Assert.Equal(-6.5m, config.GetValue(usbIn.LocationID, gain));

            // One undo takes back the gain only; the paste stays.
            manager.HistoryManager.Undo();
            // A gain of -3 is the pasted value: the undo returned to the state after the paste,
            // not to the one before it.
            Assert.Equal(-3m, config.GetValue(usbIn.LocationID, gain));
            Assert.True(manager.HistoryManager.CanUndo);
        }
    }

    /// <summary>
    /// UpdateManager against the loopback FTP server of CommonTests, pointed at by
    /// ExConstants.WEBSITEURL.
    /// </summary>
    public class UpdateManagerTests : IClassFixture<LoopbackFtpServer>
    {
        /// <summary>
        /// The fixture instance xUnit shares across this class's tests; each test puts its files
        /// under its own folder on it.
        /// </summary>
        readonly LoopbackFtpServer _Ftp;

        public UpdateManagerTests(LoopbackFtpServer ftp)
        {
            _Ftp = ftp;
        }

        /// <summary>
        /// Builds an update list with one software File entry whose FileData carries the given size
        /// and expiry; each test stores it as cai-info.xml in the folder the update URL points at.
        /// </summary>
        static string UpdateList(string fileName, int size, string expires) =>
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<root>\n  <Files Description=\"Files\">\n" +
            $"    <File FileName=\"{fileName}\" FileType=\"software\" ProductFamily=\"Converge Pro Console 2\" DisplayOrder=\"1\">\n" +
            $"      <FileData FileSize=\"{size}\" ReleaseDate=\"2024-03-01\" ExpirationDate=\"{expires}\" />\n" +
            "    </File>\n  </Files>\n</root>\n";

        [Fact]
        public void UpdateManagerReadsTheUpdateListAndDownloadsItsCurrentFiles()
        {
            // The installer's bytes; their length, 17, is written into the list as FileSize, so
            // this entry matches the stored file.
            byte[] setup = Encoding.ASCII.GetBytes("installer 1.2.3.4");
            _Ftp.Put("updates/software/Setup_V1.2.3.4.exe", setup);
            // A second file whose size does not match the list's is refused; the check still ends.
            _Ftp.Put("updates/software/Setup_V1.2.3.3.exe", setup);
            // The second entry is spliced in before the closing Files tag with a FileSize of 1,
            // which does not match the 17 bytes actually stored.
            _Ftp.Put("updates/cai-info.xml", Encoding.UTF8.GetBytes(UpdateList("Setup_V1.2.3.4.exe", setup.Length, "2099-12-31").Replace("</Files>",
                "<File FileName=\"Setup_V1.2.3.3.exe\" FileType=\"software\" ProductFamily=\"Converge Pro Console 2\"><FileData FileSize=\"1\" /></File></Files>")));
            // The global settings are kept so the finally block can put them back even if an
            // assertion fails.
            string url = ExConstants.WEBSITEURL, login = ExConstants.WEBSITELOGIN;
            ExConstants.WEBSITEURL = _Ftp.Url + "updates/";
            ExConstants.WEBSITELOGIN = "anonymous";
            try
            {
                using (var updates = new UpdateManager())
                using (var done = new ManualResetEventSlim())
                {
                    // Progress events arrive while the check runs; done is set on either ending
                    // status, so the wait below also ends when nothing is found.
                    updates.ProgressChangedEvent += (sender, e) =>
                    {
                        if (updates.UpdateStatus == EWebUpdateStatus.Completed || updates.UpdateStatus == EWebUpdateStatus.NoFilesFound)
                            done.Set();
                    };
                    // The check is started without waiting; the test thread blocks on done for at
                    // most 30 seconds.
                    updates.StartUpdatesAsync();

                    // On timeout, the message shows the status and each file's download error
                    // text.
                    Assert.True(done.Wait(TimeSpan.FromSeconds(30)), $"the update check did not end: {updates.UpdateStatus} {string.Join("; ", updates.WebFiles.Select(f => f.DowlnoadErrorString))}");
                    Assert.Equal(EWebUpdateStatus.Completed, updates.UpdateStatus);
                    // Only the entry whose size matched is checked; its downloaded copy must equal
                    // the bytes put on the server.
                    WebFile file = updates.WebFiles.Single(f => f.FileName == "Setup_V1.2.3.4.exe");
                    string local = Path.Combine(file.LocalDirectoryName, file.FileName);
                    Assert.Equal(setup, File.ReadAllBytes(local));
                    // Nothing else in the test removes the downloaded file, so it is deleted here.
                    File.Delete(local);
                }
            }
            finally
            {
                ExConstants.WEBSITEURL = url;
                ExConstants.WEBSITELOGIN = login;
            }
        }

        [Fact]
        public void AnExpiredFileIsNotOffered()
        {
            // A separate folder keeps this list apart from the other test's on the shared server;
            // its one entry's expiry has already passed.
            _Ftp.Put("expired/cai-info.xml", Encoding.UTF8.GetBytes(UpdateList("Setup_V0.9.exe", 10, "2001-01-01")));
            string url = ExConstants.WEBSITEURL, login = ExConstants.WEBSITELOGIN;
            ExConstants.WEBSITEURL = _Ftp.Url + "expired/";
            ExConstants.WEBSITELOGIN = "anonymous";
            try
            {
                using (var updates = new UpdateManager())
                using (var done = new ManualResetEventSlim())
                {
                    updates.ProgressChangedEvent += (sender, e) =>
                    {
                        if (updates.UpdateStatus == EWebUpdateStatus.Completed || updates.UpdateStatus == EWebUpdateStatus.NoFilesFound)
                            done.Set();
                    };
                    updates.StartUpdatesAsync();

                    Assert.True(done.Wait(TimeSpan.FromSeconds(30)), "the update check did not end");
                    // NoFilesFound is the expected end when the only entry has expired.
                    Assert.Equal(EWebUpdateStatus.NoFilesFound, updates.UpdateStatus);
                    // UpdateData still holds the expired entry, so the test expects the list to be
                    // read in full and the expiry only to keep the file from being offered.
                    Assert.Equal("Setup_V0.9.exe", Assert.Single(updates.UpdateData.Files.File).FileName);
                }
            }
            finally
            {
                ExConstants.WEBSITEURL = url;
                ExConstants.WEBSITELOGIN = login;
            }
        }
    }
}
