namespace CommonUI
{
    /// <summary>
    /// Getters always return 0 and setters discard their value.
    /// </summary>
    public class LogFileInfo
    {
        public int FileName { get { return 0; } set { } }
        public int FilePath { get { return 0; } set { } }
        public int FileSize { get { return 0; } set { } }

        public int LastModifiedDate { get { return 0; } set { } }
    }
}
