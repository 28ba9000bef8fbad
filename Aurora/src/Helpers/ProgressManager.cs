using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;
using Aurora.Views;
using Common;
using Common.Enumerations;
using CommonUI.Helpers;
using CommonUI.ViewModels;

namespace Aurora.Helpers
{
    /// <summary>
    /// Shows one progress dialog per running device operation (connecting, firmware update,
    /// project push), fed by the operation's progress reports, and hands the dialog's Cancel on.
    /// </summary>
    public class ProgressManager
    {
        private readonly Dictionary<WeldeNor.Constants.EPayloadType, BlockingCollection<ProgressEventArgs>> running =
            new Dictionary<WeldeNor.Constants.EPayloadType, BlockingCollection<ProgressEventArgs>>();

        /// <summary>
        /// The user pressed Cancel in a progress dialog.
        /// </summary>
        public event EventHandler<CancellationEventArgs> CancelEvent;

        /// <summary>
        /// Takes one progress report, on the UI thread. The first report of an operation opens its
        /// dialog; a report at 100 % or with an error ends it.
        /// </summary>
        public void ManageProgress(ProgressEventArgs e)
        {
            bool finished = e.PercentComplete >= 100 || e.ErrorCode != EErrorCode.Success;
            if (!running.TryGetValue(e.ProgressReason, out BlockingCollection<ProgressEventArgs> reports))
            {
                if (finished)
                {
                    return;
                }

                reports = new BlockingCollection<ProgressEventArgs>();
                running.Add(e.ProgressReason, reports);
                ShowDialog(e, reports);
            }

            reports.Add(e);
            if (finished)
            {
                reports.CompleteAdding();
                running.Remove(e.ProgressReason);
            }
        }

        /// <summary>
        /// Ends every open dialog.
        /// </summary>
        public void Cleanup()
        {
            foreach (BlockingCollection<ProgressEventArgs> reports in running.Values)
            {
                reports.CompleteAdding();
            }

            running.Clear();
        }

        private void ShowDialog(ProgressEventArgs first, BlockingCollection<ProgressEventArgs> reports)
        {
            var vm = new ProgressBarVM(new ProgressDialogSettings { ShowCancelButton = first.Cancelable });
            vm.HeaderLabel = HeaderFor(first.ProgressReason);
            var dialog = new ProgressDialog { DataContext = vm, Owner = Application.Current.MainWindow };
            vm.CloseEvent += (s, a) =>
            {
                dialog.Close();
                vm.Dispose();
            };

            // The operation runs on the view model's worker: it hands each report to the dialog
            // until the last one, or until the user cancels.
            vm.Execute(new Action(() =>
            {
                vm.Current.CancelEvent += (s, a) =>
                {
                    bool open = !reports.IsAddingCompleted;
                    CancelEvent?.Invoke(this, a);
                    // A successful cancel ends the record at once (MainVM sends a finished report),
                    // while the operation still reports until it stops: those reports go to a
                    // record no dialog shows, so they open no new dialog.
                    if (open && reports.IsAddingCompleted)
                    {
                        running[first.ProgressReason] = new BlockingCollection<ProgressEventArgs>();
                    }
                };
                while (!reports.IsCompleted && !vm.Current.CheckCancellationPending())
                {
                    if (reports.TryTake(out ProgressEventArgs report, 100))
                    {
                        vm.Current.Worker.ReportProgress((int)report.PercentComplete, new Tuple<object, object>(report, vm.HeaderLabel));
                    }
                }
            }));
            dialog.Show();
        }

        private static string HeaderFor(WeldeNor.Constants.EPayloadType reason)
        {
            switch (reason)
            {
                case WeldeNor.Constants.EPayloadType.FirmwareUpdate:
                    return CommonUI.Properties.Resources.FirmwareUpdate;
                case WeldeNor.Constants.EPayloadType.SetSystemFile:
                    return CommonUI.Properties.Resources.SendProjectFileEllipsis;
                default:
                    return CommonUI.Properties.Resources.ConnectingEllipsis;
            }
        }
    }
}
