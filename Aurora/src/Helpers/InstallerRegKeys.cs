using Microsoft.Win32;
using WeldeNor;

namespace CommonUI.Helpers
{
    /// <summary>
    /// Values the installer writes to the registry.
    /// </summary>
    public static class InstallerRegKeys
    {
        /// <summary>
        /// The installed version, or null when the installer left none.
        /// </summary>
        public static string Version()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ExConstants.ALL_INSTALLERVERSION_REGKEY))
            {
                return key?.GetValue(ExConstants.INSTALLERVERSION_REGKEYVALUE) as string;
            }
        }
    }
}
