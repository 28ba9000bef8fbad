using System;

namespace C1Logger {

    /// <summary>
    /// Values are distinct bits, but the logger compares them numerically as severity, smaller
    /// meaning more severe.
    /// </summary>
    [Flags]
    public enum ELogLevels {
        Error = 1,
        Warning = 2,
        Information = 4,
        DebugCritical = 8,
        Debug = 16
    }

    internal class LogItem {
        public ELogLevels Level { get; set; }
        public string Message { get; set; }
        public DateTime TimeStamp { get; set; }
        public string Sender { get; set; }
        public ELogLevels LoggerLevel { get; set; }

        public override string ToString() {
            // The timestamp must come first and contain no comma, since archiving parses the text
            // before the first comma.
            return string.Format("{0},{1},{2},{3}", TimeStamp, Level, Sender, Message);
        }
    }
}
