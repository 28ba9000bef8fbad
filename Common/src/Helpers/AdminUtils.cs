using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using WeldeNor;

namespace Common.Helpers
{
    /// <summary>
    /// The program's version and its data folders. The folders of ExConstants are relative to the
    /// user's documents folder and written with backslashes; they are turned into paths of the
    /// running system here.
    /// </summary>
    public static class AdminUtils
    {
        /// <summary>
        /// The version of the program's executable (its entry assembly).
        /// </summary>
        public static CVersion GetMainExecutableVersion()
        {
            Version version = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version ?? new Version();
            return new CVersion
            {
                Major = (byte)version.Major,
                Minor = (byte)version.Minor,
                Revision = (byte)Math.Max(version.Build, 0),
                Build = (uint)Math.Max(version.Revision, 0)
            };
        }

        /// <summary>
        /// Folder of the downloaded software updates.
        /// </summary>
        public static string GetDefaultSoftwarePath()
        {
            return DataPath(ExConstants.ALL_SOFTWAREUPDATE_PATH);
        }

        /// <summary>
        /// Folder of the log files.
        /// </summary>
        public static string GetDefaultLogDirectoryPath()
        {
            return DataPath(ExConstants.ALL_LOGS_PATH);
        }

        /// <summary>
        /// Folder a file of the update list is downloaded to, by its type: firmware and touch panel
        /// files have their own folders, everything else goes to the software update folder.
        /// </summary>
        public static string GetLocalDirectoryName(string fileType, string productFamily, string fileName)
        {
            if (fileType == ExConstants.WEBSITETYPEFIRMWARE)
            {
                return DataPath(ExConstants.FIRMWAREPATH);
            }
            if (fileType == ExConstants.WEBSITETOUCHPANEL)
            {
                return DataPath(ExConstants.ALL_TOUCHPANEL_PATH);
            }
            return GetDefaultSoftwarePath();
        }

        /// <summary>
        /// True when any network interface is up.
        /// </summary>
        public static bool IsNetworkLikelyAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Compares two dotted version strings part by part as numbers ("1.10" is newer than
        /// "1.9"); a missing or non-numeric part counts as 0. Negative when first is older.
        /// </summary>
        public static int CompareVersion(string first, string second)
        {
            string[] firstParts = (first ?? string.Empty).Split('.');
            string[] secondParts = (second ?? string.Empty).Split('.');
            for (int i = 0; i < Math.Max(firstParts.Length, secondParts.Length); i++)
            {
                int.TryParse(i < firstParts.Length ? firstParts[i] : "0", out int a);
                int.TryParse(i < secondParts.Length ? secondParts[i] : "0", out int b);
                if (a != b)
                {
                    return a.CompareTo(b);
                }
            }
            return 0;
        }

        static string DataPath(string relativePath)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), relativePath.Replace('\\', Path.DirectorySeparatorChar));
        }
    }
}
