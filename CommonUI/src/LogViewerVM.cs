/*
 * Exposes the model's entry list, browsed files and file count to a view and runs the open-file
 * flow. OpenFile, which is also reached through OpenFileCommand, has the model parse the chosen
 * files and then raises AddFile.
 */
namespace CommonUI
{
	using System;
    using System.Collections.ObjectModel;
    using System.Windows.Input;

    using CommonUI.Helpers;

    public class LogViewerVM
    {
        /// <summary>
        /// The entries of every browsed file, in time order.
        /// </summary>
        public ObservableCollection<LogMessage> LogMessages { get { return Model.LogMessages; } }
        /// <summary>
        /// Model always returns the instance created with this object.
        /// </summary>
        public LogViewerModel Model { get => model; }

        public event EventHandler AddFile;
        public event EventHandler DeleteFile;
        public event EventHandler ClearAll;
        public event EventHandler SortingCommand;
        public event EventHandler FilterCommand;

        /// <summary>
        /// Each read of this property builds a new RelayCommand.
        /// </summary>
        public ICommand OpenFileCommand => new RelayCommand(param => OpenFile());

        public void OpenFile()
        {
            Model.GetParseLogFiles();
            // Raised even when the dialog was cancelled, because GetParseLogFiles reports nothing
            // back.
            AddFile?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Counted from the model at each read.
        /// </summary>
        public int BrowsedFiles { get { return Model.BrowsedLogFilesInfo.Count; } }

        private LogViewerModel model = new LogViewerModel();

        public int Columns { get { return 0; } set { } }
        public ObservableCollection<LogFileInfo> BrowsedLogFilesInfo { get { return Model.BrowsedLogFilesInfo; } }
    }
}
