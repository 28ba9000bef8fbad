using System;

namespace C1Logger {

    /// <summary>
    /// Values are distinct bits, but the logger compares them numerically as severity, smaller
    /// meaning more severe: Exception (0) is the most severe, and Disabled (-1) as the logger's
    /// level lets nothing through. The other names the callers use point at the level they mean;
    /// each stands before its level, which keeps the level's own name the one ToString writes.
    /// </summary>
    [Flags]
    public enum ELogLevels {
        Exception = 0,
        Fatal = Exception,
        Critical = Exception,
        LCRITICAL = Exception,
        ERROR = 1,
        LERROR = 1,
        ELL_ERROR = 1,
        LOG_ERROR = 1,
        LogError = 1,
        Error = 1,
        WARNING = 2,
        Warn = 2,
        Warning = 2,
        Info = 4,
        INFO = 4,
        LINFO = 4,
        General = 4,
        UserAction = 4,
        Information = 4,
        DebugCritical = 8,
        DEBUG = 16,
        DebugLevel = 16,
        LOG_TRACE = 16,
        Debug = 16,
        Disabled = -1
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
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2},{3}", TimeStamp, Level, Sender, Message);
        }
    }
}
