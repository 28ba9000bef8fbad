using HidSharp;

namespace DeviceManagers.Kanab.Helpers
{
    /// <summary>
    /// The input and output report calls KanabDeviceHandler makes, handed on to HidSharp's own
    /// stream calls: an input report is read from the stream, an output report is written to it.
    /// </summary>
    internal static class HidStreamExtensions
    {
        /// <summary>
        /// Reads one input report into buffer (byte 0 is the report ID); true when one was read.
        /// </summary>
        public static bool GetInputReport(this HidStream stream, byte[] buffer, int offset, int count)
        {
            return stream.Read(buffer, offset, count) > 0;
        }

        /// <summary>
        /// Writes one output report (byte 0 is the report ID).
        /// </summary>
        public static void SetOutputReport(this HidStream stream, byte[] buffer, int offset, int count)
        {
            stream.Write(buffer, offset, count);
        }
    }
}
