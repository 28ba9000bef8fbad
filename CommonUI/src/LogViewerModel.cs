/*
 * Keeps the viewer's merged, time-ordered entries and the list of browsed files. GetParseLogFiles
 * passes each path picked in the dialog to ParseLogFile. ParseLogFile drops the old data for that
 * file, re-reads it through LogMessageParser and rebuilds LogMessages. Both collections are
 * observable, so bound views see each Remove, Clear and Add.
 */
namespace CommonUI
{
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;

    using C1Logger;
    using Microsoft.Win32;

    public partial class LogViewerModel
    {
        private readonly LogMessageParser parser = new LogMessageParser();

        public ObservableCollection<LogMessage> LogMessages { get; } = new ObservableCollection<LogMessage>();

        public ObservableCollection<LogFileInfo> BrowsedLogFilesInfo { get; } = new ObservableCollection<LogFileInfo>();

        /// <summary>
        /// Lets the user pick log files, starting in the program's log folder, and adds their
        /// entries in time order to LogMessages. A file already browsed is read again in place.
        /// </summary>
        public void GetParseLogFiles()
        {
            var dialog = new OpenFileDialog
            {
                Multiselect = true,
                Filter = "Log files (*.txt)|*.txt|All files (*.*)|*.*",
                InitialDirectory = Logger.Log.FolderPath,
            };

            // ShowDialog returns a nullable bool, so a cancelled or closed dialog reads nothing.
            if (dialog.ShowDialog() == true)
            {
                foreach (string fileName in dialog.FileNames)
                {
                    ParseLogFile(fileName);
                }
            }
        }

        public void ParseLogFile(string fileName)
        {
            var file = new FileInfo(fileName);
            string system = Path.GetFileNameWithoutExtension(fileName);
            // Old entries are matched by file name without extension, so Main.txt in one folder
            // also removes the entries of Main.txt from another folder.
            foreach (var old in LogMessages.Where(x => x.System == system).ToList())
            {
                LogMessages.Remove(old);
            }

            // File infos are matched by full path instead, so same-named files in different
            // folders each keep their own row.
            foreach (var oldInfo in BrowsedLogFilesInfo.Where(x => x.FilePath == file.FullName).ToList())
            {
                BrowsedLogFilesInfo.Remove(oldInfo);
            }

            // OrderBy is stable, so for equal time stamps the entries already shown stay ahead of
            // the new ones. The same collection is refilled rather than replaced, so existing
            // bindings stay attached.
            var all = LogMessages.Concat(parser.ParseFile(fileName)).OrderBy(x => x.DateTime).ToList();
            LogMessages.Clear();
            foreach (var message in all)
            {
                LogMessages.Add(message);
            }

            BrowsedLogFilesInfo.Add(new LogFileInfo
            {
                FileName = file.Name,
                FilePath = file.FullName,
                FileSize = file.Length,
                LastModifiedDate = file.LastWriteTime,
            });
        }
    }
}
