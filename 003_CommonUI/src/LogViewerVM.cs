namespace CommonUI
{
	using System;
    using System.Collections.ObjectModel;

    public class LogViewerVM
    {
        /// <summary>
        /// Always returns null and ignores assignments, so bindings get no items.
        /// </summary>
        public ObservableCollection<LogMessage> LogMessages { get { return null; } set { } }
        /// <summary>
        /// The setter discards its value; Model always returns the instance created with this
        /// object.
        /// </summary>
        public LogViewerModel Model { get => model; set { } }

        public event EventHandler AddFile;
        public event EventHandler DeleteFile;
        public event EventHandler ClearAll;
        public event EventHandler SortingCommand;
        public event EventHandler FilterCommand;

        public void OpenFile()
        {
            Model.GetParseLogFiles();
        }

        public int BrowsedFiles { get { return 0; } set { } }

        private LogViewerModel model = new LogViewerModel();

        public int Columns { get { return 0; } set { } }
        public int BrowsedLogFilesInfo { get { return 0; } set { } }
    }
}
