using System;
using System.IO;
using System.Linq;

namespace Aurora.Helpers
{
    /// <summary>
    /// Reads the program's command line.
    /// </summary>
    public static class CommandLineHelper
    {
        /// <summary>
        /// The project file named on the command line (for example when a project file is opened
        /// from the shell), or an empty string. Switches such as /RESTART are not files.
        /// </summary>
        public static string CommandLineDocument()
        {
            return Environment.GetCommandLineArgs().Skip(1).FirstOrDefault(File.Exists) ?? string.Empty;
        }
    }
}
