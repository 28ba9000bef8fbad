using System;
using System.IO;
using BusinessModels;
using Common.Enumerations;
using WeldeNor;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// What 004's and 009's own (WPF, untestable here) code rests on, through the net10.0 parts
    /// the way that code calls them. Shares BusinessManager.Manager with the other business tests.
    /// </summary>
    [Collection("KanabStandIn")]
    public class AuroraTests : IDisposable
    {
        static readonly CVersion Version = new CVersion { Major = 1, Minor = 2, Revision = 3, Build = 4 };

        readonly string _Dir = Directory.CreateTempSubdirectory("a459-").FullName;

        public void Dispose()
        {
            BusinessManager.Manager.Dispose();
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
            Assert.Equal(EErrorCode.Success, manager.CreateNewProject(EDeviceTypes.Timp, Version));
            Assert.Equal(EErrorCode.Success, manager.SaveProject(path, Version));
            manager.CloseProject();

            Assert.NotEqual(EErrorCode.Success, manager.OpenProject(path, EDeviceTypes.Kanab));
            manager.CloseProject();

            Assert.Equal(EErrorCode.Success, manager.OpenProject(path, EDeviceTypes.Timp));
            Assert.Equal(EDeviceTypes.Timp, manager.KrnlManager.CurrentDeviceType);
        }
    }
}
