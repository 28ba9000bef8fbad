/*
 * Starts an executable, optionally with the runas verb for elevation, and reports whether a
 * process was started. A missing file shows a message box and returns false, and an exception
 * thrown while starting is logged and also returns false.
 */
using C1Logger;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace CommonUI.Helpers
{
    public static class AppHelpers
    {
        public static bool LaunchApplication(string AppPath, string Args, bool ElevatedPrivileges = false)
        {
            var result = false;

            // File.Exists returns false for a null or empty path, so those inputs also take the
            // message box branch.
            if (File.Exists(AppPath))
            {
                var startInfo = new ProcessStartInfo(AppPath)
                {
                    WindowStyle = ProcessWindowStyle.Normal,
                    Arguments = Args
                };

                if (ElevatedPrivileges)
                {
                    //starts the executable with admin rights... causes the prompt to show.
                    startInfo.Verb = "runas";
                }

                try
                {
                    // Start can throw, for example when the user declines the elevation prompt.
                    // The catch turns that into a logged false.
                    result = new Process() { StartInfo = startInfo }.Start();
                }
                catch (System.Exception e)
                {
                    Logger.Log.LogIt(ELogLevels.ERROR, "Failed launching application: " + e.Message);
                    return result;
                }
            }
            else
            {
                C1MessageBox.Show($"{Path.GetFileName(AppPath)} {Properties.Resources.NotFoundExclamation}");
            }

            return result;
        }
    }
}
