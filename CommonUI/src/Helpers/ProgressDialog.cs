using System;
using System.ComponentModel;
using Common;

namespace CommonUI.Helpers
{
    /// <summary>
    /// A view model that runs an operation with a progress dialog (ProgressBarVM).
    /// </summary>
    public interface IProgressContext
    {
        void Execute(object operation);
    }

    /// <summary>
    /// What the progress dialog shows besides its header and bar.
    /// </summary>
    public class ProgressDialogSettings
    {
        public static ProgressDialogSettings WithLabelOnly => new ProgressDialogSettings();

        public bool ShowSubLabel { get; set; }

        public bool ShowCancelButton { get; set; }

        public bool ShowProgressBarIndeterminate { get; set; }
    }

    /// <summary>
    /// How the operation of a progress dialog ended.
    /// </summary>
    public class ProgressDialogResult
    {
        public ProgressDialogResult(RunWorkerCompletedEventArgs e)
        {
            Cancelled = e.Cancelled;
            Error = e.Error;
            Result = e.Error == null && !e.Cancelled ? e.Result : null;
        }

        public object Result { get; }

        public bool Cancelled { get; }

        public Exception Error { get; }
    }

    /// <summary>
    /// An operation may throw this to stop when the user cancels; the progress dialog logs it and
    /// ends normally.
    /// </summary>
    public class ProgressDialogCancellationException : Exception
    {
    }

    /// <summary>
    /// Cancel request of a progress dialog, with the last progress report it showed.
    /// </summary>
    public class CancellationEventArgs : EventArgs
    {
        public CancellationEventArgs(ProgressEventArgs progressEventArgs, CancelEventArgs cancelEventArgs)
        {
            ProgressEventArgs = progressEventArgs;
            CancelEventArgs = cancelEventArgs;
        }

        public ProgressEventArgs ProgressEventArgs { get; }

        public CancelEventArgs CancelEventArgs { get; }
    }

    /// <summary>
    /// One run of a progress dialog's operation on its background worker.
    /// </summary>
    public class ProgressDialogContext : INotifyPropertyChanged
    {
        public enum EnumButtonClicked
        {
            None,
            Cancel,
        }

        private bool enableCancelButton = true;

        public ProgressDialogContext(BackgroundWorker worker, DoWorkEventArgs arguments)
        {
            Worker = worker;
            Arguments = arguments;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<CancellationEventArgs> CancelEvent;

        public BackgroundWorker Worker { get; }

        public DoWorkEventArgs Arguments { get; }

        public ProgressDialogResult DialogResult { get; set; }

        public EnumButtonClicked LastButtonClicked { get; set; }

        public bool EnableCancelButton
        {
            get => enableCancelButton;
            set
            {
                enableCancelButton = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(EnableCancelButton)));
            }
        }

        /// <summary>
        /// True once the user has asked to cancel; the run is then marked cancelled.
        /// </summary>
        public bool CheckCancellationPending()
        {
            if (Worker.WorkerSupportsCancellation && Worker.CancellationPending)
            {
                Arguments.Cancel = true;
            }

            return Arguments.Cancel;
        }

        public void TriggerCancelEvent(object sender, CancellationEventArgs e)
        {
            CancelEvent?.Invoke(sender, e);
        }
    }
}
