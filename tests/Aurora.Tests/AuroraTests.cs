using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using BusinessModels;
using Common.Enumerations;
using Common.Web;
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

        /// <summary>
        /// 004 BusinessLogicManager keeps the fetched update list as updateinfo.xml with
        /// XmlSerializer; 009's firmware check reads it back with FileAccessHelper.GetUpdateData
        /// and needs each file's name, type and required flag.
        /// </summary>
        [Fact]
        public void TheLocalUpdateListReadsBackAsWritten()
        {
            string path = Path.Combine(_Dir, ExConstants.LOCAL_UPDATE_FILE_NAME);
            var list = new UpdateData
            {
                Files = new Files
                {
                    File = new List<WebFile>
                    {
                        new WebFile { FileName = "bt-v1.2.3.bin", FileType = ExConstants.WEBSITETYPEFIRMWARE, ProductFamily = "Kanab", RequiredUpdateCheck = true }
                    }
                }
            };
            using (FileStream stream = File.Create(path))
            {
                new XmlSerializer(typeof(UpdateData)).Serialize(stream, list);
            }

            UpdateData read = FileAccessHelper.GetUpdateData(path);

            WebFile file = Assert.Single(read.Files.File);
            Assert.Equal("bt-v1.2.3.bin", file.FileName);
            Assert.Equal(ExConstants.WEBSITETYPEFIRMWARE, file.FileType);
            Assert.True(file.RequiredUpdateCheck);
        }
    }
}
