using System;
using System.Linq;
using BusinessModels;
using Common.Enumerations;
using WeldeNor;
using Xunit;
using Xunit.Abstractions;

namespace Aurora.Tests
{
    [Collection("KanabStandIn")]
    public class AllocationTests : IDisposable
    {
        readonly ITestOutputHelper _o;
        public AllocationTests(ITestOutputHelper o) { _o = o; }
        public void Dispose() => BusinessManager.Manager.Dispose();

        [Fact]
        public void Explore()
        {
            var m = BusinessManager.Manager;
            m.CreateNewProject(EDeviceTypes.CP2, new CVersion { Major = 1, Minor = 2, Revision = 3, Build = 4 });
            m.KrnlManager.DevicesChangedEventHandler += (s, a) => _o.WriteLine($"EV {a.ChangeType} {a.DeviceLevel} {a.DeviceLocation} p={a.ParentDeviceLocation}");
            _o.WriteLine("add " + m.SendCommand(new CAddDeviceCmd { Type = (uint)Constants.EDevice.Timp128VTD, Name = "a" }));
            _o.WriteLine("add " + m.SendCommand(new CAddDeviceCmd { Type = (uint)Constants.EDevice.Timp128, Name = "b" }));
            foreach (var d in m.KrnlManager.GetAllTimpDeviceProps()) _o.WriteLine($"dev {d.GetType().Name} {d.Name} {d.ObjectID} L={d.LocationID}");
            _o.WriteLine("types " + string.Join(",", Enum.GetValues(typeof(Constants.EDevice)).Cast<object>().Select(x => x.ToString())));
        }
    }
}
