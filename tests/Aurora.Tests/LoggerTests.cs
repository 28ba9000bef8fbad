/*
 * Checks that the Logger singleton writes messages at or above its level to its current file and
 * raises its broadcast event for them. The test does not expect the file to hold the line when
 * LogIt returns. It polls the file instead, and it unsubscribes its listener even when an assert
 * fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using C1Logger;
using Xunit;

// The parts share process-wide state (the Logger singleton, C1Packet's temporary project file,
// the installed HID device list), so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Aurora.Tests {
    public class LoggerTests {
        [Fact]
        public void WritesMessagesAtOrAboveItsLevelToItsFileAndBroadcastsThem() {
            Logger log = Logger.Log;
            string folder = Path.Combine(Path.GetTempPath(), "aurora-log-" + Guid.NewGuid().ToString("N"));
            log.FolderPath = folder;
            log.LogLevel = ELogLevels.Warning;
            var heard = new List<string>();
            Logger.LogBroadCast listener = m => { lock (heard) heard.Add(m); };
            log.LogBroadcastEvent += listener;
            try {
                log.LogIt(ELogLevels.Error, "disk on fire");
                log.LogIt(ELogLevels.Debug, "noise");
                string text = "";
                // Polls up to 200 times at 25 ms, about five seconds; a missing or locked file
                // throws an IOException, which is skipped.
                for (int i = 0; i < 200 && !text.Contains("disk on fire"); i++) {
                    Thread.Sleep(25);
                    try { text = File.ReadAllText(log.CurrentLogFullFileName); } catch (IOException) { }
                }
                Assert.Contains(",Error,", text);
                Assert.Contains("disk on fire", text);
                Assert.DoesNotContain("noise", text);
                lock (heard) Assert.Contains(heard, m => m.Contains("disk on fire"));
            } finally {
                // The Logger outlives the test, so the listener must be removed or it would keep
                // receiving later messages.
                log.LogBroadcastEvent -= listener;
            }
        }
    }
}
