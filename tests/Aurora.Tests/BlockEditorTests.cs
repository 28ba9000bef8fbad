/*
 * Follows the path of a block editor's edit: a command built by
 * CommandHelpers.PropertyToSetValueCommand goes through the shared manager, and the test then
 * reads the block's property and the change events it raised. Each test builds its own project
 * first. Dispose disposes the shared manager so the next test in the KanabStandIn collection
 * starts over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessModels;
using Common.Enumerations;
using WeldeNor;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// The DSP block editors of the channel strips (003's DelayModel, KBluetoothDevicePropsModel …)
    /// send an edited value as CommandHelpers.PropertyToSetValueCommand on the block's location
    /// through BusinessManager.Manager, and show it again when the 006 block raises its change.
    /// </summary>
    [Collection("KanabStandIn")]
    public class BlockEditorTests : IDisposable
    {
        static readonly CVersion Version = new CVersion { Major = 1, Minor = 2, Revision = 3, Build = 4 };

        public void Dispose()
        {
            BusinessManager.Manager.Dispose();
        }

        [Fact]
        public void ADelayTimeSetInTheDelayEditorLandsInTheOutputsDelayAndIsRaised()
        {
            var manager = BusinessManager.Manager;
            manager.CreateNewProject(EDeviceTypes.CP2, Version);
            // Adding a 128D device gives the CP2 project an output that can be allocated.
            manager.SendCommand(new CAddDeviceCmd { Type = (uint)Constants.EDevice.DT_TIMP_128D, Name = "CP2" });
            // The cast expects the first 128D props in the list to be a CTimp128DDeviceProps; an
            // empty list throws at the index.
            var device = (CTimp128DDeviceProps)manager.KrnlManager.GetCP2DeviceProps(Constants.EDataType.Timp128D)[0];
            CConfig config = manager.KrnlManager.GetAllConfig().First();
            // Allocating the device's first output into the configuration's room creates the
            // output channel whose Delay block is then edited.
            manager.SendCommand(new CAllocateAssetCmd { Name = "Out", AssetLocationID = device.Outputs[0].LocationID, RoomLocationID = config.RoomLocationID, FVDimensions = new[] { new CFVDimension() } });
            CDelay delay = Assert.Single(config.Outputs).Delay;
            var raised = new List<string>();
            // Property names are collected so the test can show the change was raised, as an
            // editor bound to the block would see it.
            delay.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            // The command reaches the delay by its location and DelayTimePropertyID, carrying the
            // value as a decimal.
            Assert.Equal(EErrorCode.Success, manager.SendCommand(CommandHelpers.PropertyToSetValueCommand(string.Empty, delay.LocationID, CDelay.DelayTimePropertyID, 12.5m)));

            Assert.Equal(12.5m, delay.DelayTime);
            Assert.Contains("DelayTime", raised);
        }

        [Fact]
        public void TheKanabBluetoothStripsDeviceSettingsAreFoundAndAPairNameLandsInThem()
        {
            var manager = BusinessManager.Manager;
            manager.CreateNewProject(EDeviceTypes.Versa, Version);
            CConfig config = manager.KrnlManager.GetFirstSubroom().Configurations[0];

            // What the strip models' DeviceProps look up for the settings editor.
            Assert.Equal(EErrorCode.Success, manager.KrnlManager.GetParent(config.BluetoothTransmits[0].LocationID, out object parent));
            var props = Assert.IsType<CKBluetoothDeviceProps>(parent);
            // The pair name is set on the parent props' own location, not on the channel's.
            manager.SendCommand(CommandHelpers.PropertyToSetValueCommand(string.Empty, props.LocationID, CKBluetoothDeviceProps.PairNamePropertyID, "Room 1"));

            Assert.Equal("Room 1", props.PairName);
        }
    }
}
