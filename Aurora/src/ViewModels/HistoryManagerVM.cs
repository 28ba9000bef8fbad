using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using BusinessModels;
using Common.Helpers;
using CommonUI.Helpers;
using UndoFramework.Interfaces;
using ViewModelSupport;

namespace Aurora.ViewModels
{
    /// <summary>
    /// Undo and redo of the open project, over BusinessManager's HistoryManager.
    /// </summary>
    public class HistoryManagerVM : ViewModelBase
    {
        private ICommand undoCommand;
        private ICommand redoCommand;
        private ICommand moveBackCommand;
        private ICommand moveForwardCommand;

        public HistoryManagerVM(MainVM mainVM)
        {
            HistoryManager.HistoryChangedEvent += HistoryManager_HistoryChangedEvent;
        }

        /// <summary>
        /// While paused, nothing is recorded (for example while a project is loaded).
        /// </summary>
        public bool IsPaused
        {
            get => HistoryManager.IsPaused;
            set
            {
                HistoryManager.IsPaused = value;
                RaisePropertyChanged(nameof(IsPaused));
            }
        }

        /// <summary>
        /// Stopping drops the whole history; starting begins an empty one.
        /// </summary>
        public bool IsStopped
        {
            get => HistoryManager.IsStopped;
            set
            {
                HistoryManager.IsStopped = value;
                RaisePropertyChanged(nameof(IsStopped));
            }
        }

        public bool CanUndo => HistoryManager.CanUndo;

        public bool CanRedo => HistoryManager.CanRedo;

        public ICommand UndoCommand => undoCommand ?? (undoCommand = new RelayCommand(param => HistoryManager.Undo(), param => CanUndo));

        public ICommand RedoCommand => redoCommand ?? (redoCommand = new RelayCommand(param => HistoryManager.Redo(), param => CanRedo));

        /// <summary>
        /// The applied steps, oldest first; going back to one undoes it and every later one.
        /// </summary>
        public IList<IAction> UndoableActions => HistoryManager.ActionManager?.EnumUndoableActions().ToList();

        /// <summary>
        /// The undone steps, next first; going forward to one redoes every step up to and including it.
        /// </summary>
        public IList<IAction> RedoableActions => HistoryManager.ActionManager?.EnumRedoableActions().ToList();

        public ICommand MoveBackCommand => moveBackCommand ?? (moveBackCommand = new RelayCommand(param => HistoryManager.MoveBack((IAction)param)));

        public ICommand MoveForwardCommand => moveForwardCommand ?? (moveForwardCommand = new RelayCommand(param => HistoryManager.MoveForward((IAction)param)));

        private static HistoryManager HistoryManager => BusinessManager.Manager.HistoryManager;

        public void ClearHistory()
        {
            HistoryManager.Clear();
        }

        /// <summary>
        /// Records a switch of a view property (such as the active tab) so Undo switches back.
        /// </summary>
        public bool RecordViewSwitch(object owner, string propertyName, object value)
        {
            return HistoryManager.RecordAction(new ActionBundle(typeof(SetViewAction), owner, propertyName, value));
        }

        private void HistoryManager_HistoryChangedEvent(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(CanUndo));
            RaisePropertyChanged(nameof(CanRedo));
            RaisePropertyChanged(nameof(UndoableActions));
            RaisePropertyChanged(nameof(RedoableActions));
        }

        protected override void Dispose(bool disposing)
        {
            HistoryManager.HistoryChangedEvent -= HistoryManager_HistoryChangedEvent;
            base.Dispose(disposing);
        }
    }
}
