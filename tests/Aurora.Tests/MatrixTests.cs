/*
 * Sends the commands a matrix cell sends to a new CP2 project on the BusinessManager singleton and
 * reads the resulting crosspoints from its first configuration. Each test creates its own project,
 * and Dispose disposes the manager after each one. The last test builds no project and only checks
 * that separately built locations work as equal dictionary keys.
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
    /// The matrix's jobs below 003: the commands its cells send, through BusinessManager.Manager.
    /// </summary>
    [Collection("KanabStandIn")]
    public class MatrixTests : IDisposable
    {
        public void Dispose() => BusinessManager.Manager.Dispose();

        /// <summary>
        /// Location(0, 1) gives two nodes with ObjectIDs 0 and 1, each typed as Microphone.
        /// </summary>
        static CLocationID Location(params uint[] ids)
            => new CLocationID { IDNode = ids.Select(id => new CIDNode { ObjectID = id, Type = (uint)Constants.EDataType.Microphone }).ToArray() };

        // The command CrosspointManagerModel.AddUpdateCrosspoint sends for a cell.
        static CMatrixCmd Cell(CLocationID input, CLocationID output, ECrosspointType type)
            => new CMatrixCmd { Crosspoint = new CCrosspoint { InputRoomLocationID = input, OutputRoomLocationID = output, CrosspointType = (byte)type }, MatrixCmdType = 0 };

        [Fact]
        public void ACrosspointIsSwitchedOnAndOffInTheConfiguration()
        {
            var manager = BusinessManager.Manager;
            manager.CreateNewProject(EDeviceTypes.CP2, new CVersion { Major = 1, Minor = 2, Revision = 3, Build = 4 });
            CConfig config = manager.KrnlManager.GetAllConfig().First();

            Assert.Equal(EErrorCode.Success, manager.SendCommand(Cell(Location(0, 1), Location(0, 2), ECrosspointType.Crosspoint)));
            Assert.Equal((short)ECrosspointType.Crosspoint, Assert.Single(config.Crosspoints).CrosspointType);

            // Switching off keeps the entry with type None instead of removing it, which is why
            // Assert.Single still passes.
            manager.SendCommand(Cell(Location(0, 1), Location(0, 2), ECrosspointType.None));
            Assert.Equal((short)ECrosspointType.None, Assert.Single(config.Crosspoints).CrosspointType);
        }

        [Fact]
        public void ClearAllsCommandsSentFromSeveralThreadsAtOnceAreAllApplied()
        {
            var manager = BusinessManager.Manager;
            manager.CreateNewProject(EDeviceTypes.CP2, new CVersion { Major = 1, Minor = 2, Revision = 3, Build = 4 });
            CConfig config = manager.KrnlManager.GetAllConfig().First();
            // 1000 distinct pairs, from (0, i) to (1, i) for i from 1 to 1000, switched on one by
            // one.
            var cells = Enumerable.Range(1, 1000).Select(i => (Location(0, (uint)i), Location(1, (uint)i))).ToList();
            cells.ForEach(c => manager.SendCommand(Cell(c.Item1, c.Item2, ECrosspointType.Crosspoint)));

            // As MatrixVM's Clear all, with no device connected.
            cells.AsParallel().ForAll(c => manager.SendCommand(Cell(c.Item1, c.Item2, ECrosspointType.None)));

            // Exactly 1000 entries, all None: no parallel send was lost or added a duplicate.
            Assert.Equal(1000, config.Crosspoints.Length);
            Assert.All(config.Crosspoints, x => Assert.Equal((short)ECrosspointType.None, x.CrosspointType));
        }

        [Fact]
        public void AGroupCellFindsItsMembersByEqualLocations()
        {
            // MatrixMainModel keys its crosspoints by (input, output) location, as here.
            var cells = new Dictionary<Tuple<CLocationID, CLocationID>, int> { [Tuple.Create(Location(0, 1), Location(0, 2))] = 1 };

            // Tuple compares its items with Equals and GetHashCode, so this passes only if two
            // separately built CLocationIDs with the same nodes compare and hash alike.
            Assert.True(cells.ContainsKey(Tuple.Create(Location(0, 1), Location(0, 2))));
        }
    }
}
