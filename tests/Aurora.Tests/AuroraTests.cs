/*
 * Drives the business layer through BusinessManager.Manager the way the UI code does: each test
 * creates or opens a project, sends commands or saves and reopens it, then reads the kernel's
 * state. All tests share that one manager, so the class joins the KanabStandIn collection, whose
 * tests xUnit does not run in parallel with each other. xUnit builds a new instance for every
 * test, so each test gets its own temporary directory. Dispose disposes the shared manager and
 * deletes that directory with every project file written into it.
 */
using System;
using System.IO;
using System.Linq;
using BusinessModels;
using Common.Enumerations;
using WeldeNor;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// What 004's, 005's and 009's own (WPF, untestable here) code rests on, through the net10.0 parts
    /// the way that code calls them. Shares BusinessManager.Manager with the other business tests.
    /// </summary>
    [Collection("KanabStandIn")]
    public class AuroraTests : IDisposable
    {
        /// <summary>
        /// One fixed version, passed to every create and save call in this class.
        /// </summary>
        static readonly CVersion Version = new CVersion { Major = 1, Minor = 2, Revision = 3, Build = 4 };

        /// <summary>
        /// CreateTempSubdirectory makes a new, uniquely named folder under the system temp path on
        /// each construction, so every test writes its files apart from the others.
        /// </summary>
        readonly string _Dir = Directory.CreateTempSubdirectory("AuroraTests-").FullName;

        public void Dispose()
        {
            // Disposing the shared manager ends whatever project the test left open, so the next
            // test in the collection starts from a fresh manager.
            BusinessManager.Manager.Dispose();
            // The recursive delete also removes every project file the test saved.
            Directory.Delete(_Dir, true);
        }

        /// <summary>
        /// 004 MainModel.LoadProjectFromFile opens a file without knowing its product: it asks for
        /// a Kanab project, and after a refusal closes the refused kernel and asks for CP2.
        /// </summary>
        [Fact]
        public void AProjectFileOfTheOtherProductIsRefusedAndThenOpensAsItsOwn()
        {
            var manager = BusinessManager.Manager;
            string path = Path.Combine(_Dir, "room.CVUE");
            // A Timp project is saved first, so the file on disk belongs to Timp and not to Kanab.
            Assert.Equal(EErrorCode.Success, manager.CreateNewProject(EDeviceTypes.Timp, Version));
            Assert.Equal(EErrorCode.Success, manager.SaveProject(path, Version));
            manager.CloseProject();

            // Asking for Kanab on that file must fail; the test accepts any code other than
            // Success.
            Assert.NotEqual(EErrorCode.Success, manager.OpenProject(path, EDeviceTypes.Kanab));
            // The refused open is closed before the retry, so the second open does not start on
            // the refused kernel.
            manager.CloseProject();

            Assert.Equal(EErrorCode.Success, manager.OpenProject(path, EDeviceTypes.Timp));
            // The kernel reporting Timp shows that the second open loaded the file as its own
            // product.
            Assert.Equal(EDeviceTypes.Timp, manager.KrnlManager.CurrentDeviceType);
        }

        [Fact]
        public void AMacroAddedInTheMacroListIsStoredAndDeletedAgain()
        {
            var manager = BusinessManager.Manager;
            manager.CreateNewProject(EDeviceTypes.CP2, Version);
            // A fresh CP2 project's first subroom is the room the macro is added to and read back
            // from.
            CSubroom subroom = manager.KrnlManager.GetFirstSubroom();

            // The commands CmdEditorVM sends for Add and Delete.
            Assert.Equal(EErrorCode.Success, manager.SendCommand(new CAddMacroCmd { Macro = new CMacro { Name = "Start" }, RoomLocationID = new CLocationID(subroom.RoomLocationID) }));
            // Assert.Single checks that exactly one macro was stored and returns it, so its own
            // location can be used for the delete.
            CMacro macro = Assert.Single(subroom.Macros);
            Assert.Equal("Start", macro.Name);

            // The delete names the room by the subroom's location and the macro by the stored
            // macro's RoomLocationID, each copied into a new CLocationID.
            Assert.Equal(EErrorCode.Success, manager.SendCommand(new CDeleteMacroCmd { RoomLocationID = new CLocationID(subroom.RoomLocationID), MacroRoomLocationID = new CLocationID(macro.RoomLocationID) }));
            Assert.Empty(subroom.Macros);
        }

        [Fact]
        public void ANewCP2ProjectHoldsNoDeviceAndASavedOneOpensWithItsDevices()
        {
            // CP2Provider.EnterProvider shows the creation dialog only for a project without devices.
            var manager = BusinessManager.Manager;
            string path = Path.Combine(_Dir, "project.PCCP2X");
            manager.CreateNewProject(EDeviceTypes.CP2, Version);
            Assert.Empty(manager.KrnlManager.CP2DeviceProps);

            // The device is added with the synchronous send before SaveProject, and its name is
            // what the reopened project is checked for.
            manager.SendCommandSynchronous(new CAddDeviceCmd { Type = (uint)Constants.EDevice.Timp128VTD, Name = "C128VTD_1" });
            manager.SaveProject(path, Version);
            manager.CloseProject();

            Assert.Equal(EErrorCode.Success, manager.OpenProject(path, EDeviceTypes.CP2));
            Assert.Equal("C128VTD_1", Assert.Single(manager.KrnlManager.CP2DeviceProps).Name);
        }

        [Fact]
        public void ACP2ProjectsBluetoothPLinkKeepsItsNameAndPlaceAfterSaveAndOpen()
        {
            var manager = BusinessManager.Manager;
            string path = Path.Combine(_Dir, "project.PCCP2X");
            manager.CreateNewProject(EDeviceTypes.CP2, Version);
            manager.SendCommandSynchronous(new CAddDeviceCmd { Type = (uint)Constants.EDevice.Timp128D, Name = "Stage" });
            // The Bluetooth sub-device goes under the project's only device, found by its
            // LocationID; Single fails if there is not exactly one.
            manager.SendCommandSynchronous(new CAddSubDeviceCmd { Type = (uint)Constants.EDataType.BluetoothDeviceProps, Name = "BT", ParentLocationID = manager.KrnlManager.CP2DeviceProps.Single().LocationID });
            // A copy of the link's location is taken before the save, to compare with the location
            // of the link found after reopening.
            CLocationID place = new CLocationID(manager.KrnlManager.GetAllPlinkDeviceProps().Single().LocationID);
            manager.SaveProject(path, Version);
            manager.CloseProject();

            Assert.Equal(EErrorCode.Success, manager.OpenProject(path, EDeviceTypes.CP2));
            IPlinkDeviceProps bluetooth = Assert.Single(manager.KrnlManager.GetAllPlinkDeviceProps());
            // Tuple equality compares each element with its Equals, so the copied CLocationID must
            // equal the reopened link's location by that comparison.
            Assert.Equal(("BT", place), (bluetooth.Name, bluetooth.LocationID));
        }
    }
}
