using System;
using System.Windows;
using BusinessModels;
using UndoFramework.Interfaces;

namespace CommonUI.Helpers
{
    /// <summary>
    /// Opens a dialog through the history: the history shows it at once and keeps no step for it;
    /// what is changed in the dialog is recorded by its own actions.
    /// </summary>
    public class RecordDialogAction : IDialogAction
    {
        private readonly Func<Window> initDiagLogic;

        public RecordDialogAction(Func<Window> initDiagLogic, HistoryManager historyManager)
        {
            // The history manager is handed on by ChannelBaseModel.RecordDialogChange; the dialog
            // needs nothing of it.
            this.initDiagLogic = initDiagLogic;
        }

        public void ShowDialog()
        {
            initDiagLogic().ShowDialog();
        }
    }
}
