namespace Kanab.Models
{
    /// <summary>
    /// A firmware file on disk for one Kanab part. Two infos of the same file are equal, so an
    /// upgrade already announced is recognised after the list is read again.
    /// </summary>
    public class FirmwareFileInfo
    {
        public FirmwareFileInfo(int type, string version, string fileName, string filePath)
        {
            Type = type;
            Version = version;
            FileName = fileName;
            FilePath = filePath;
        }

        /// <summary>The data type of the part the file is for (as HardwareInfo.DeviceType).</summary>
        public int Type { get; }

        public string Version { get; }

        /// <summary>The file name, as the update list names it.</summary>
        public string FileName { get; }

        public string FilePath { get; }

        public override bool Equals(object obj)
        {
            return obj is FirmwareFileInfo other && other.Type == Type && other.Version == Version && other.FileName == FileName;
        }

        public override int GetHashCode()
        {
            return (FileName ?? string.Empty).GetHashCode();
        }
    }
}
