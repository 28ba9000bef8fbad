namespace CommonUI
{
    using System;

    /// <summary>
    /// A log file the log viewer has read.
    /// </summary>
    public class LogFileInfo
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public long FileSize { get; set; }

        public DateTime LastModifiedDate { get; set; }
    }
}
