/*
 * Keeps the undo and redo history of the open project in an ActionManager that exists only while
 * history is running. It starts stopped, with no ActionManager. Turning IsStopped off, or a
 * project being added while history runs, builds a fresh ActionManager; stopping, or removing a
 * project, drops it. RecordAction builds actions from ActionBundles by reflection and records
 * them, except dialog actions, which are shown and never recorded. Undo, Redo, MoveBack and
 * MoveForward set volatile flags that make RecordAction ignore actions raised while history
 * replays.
 */
using System;
using System.Threading;
using Common;
using Common.Helpers;
using UndoFramework;
using UndoFramework.Interfaces;
using System.Linq;
using DataModels;

namespace BusinessModels
{
    public class HistoryManager : IDisposable
    {
        /// <summary>
        /// Raised on each IsStopped change, on each project change (even while stopped) and on each
        /// ActionManager collection change. The arguments are null except for collection changes.
        /// </summary>
        public event EventHandler HistoryChangedEvent;

        private bool isStopped;
        public bool IsStopped
        {
            get { return isStopped; }
            set
            {
                // Assigning the current value again does nothing, so neither the history nor the
                // subscribers are touched.
                if (isStopped != value)
                {
                    // Starting always discards any old ActionManager before building a new one, so
                    // history always starts with empty undo and redo lists.
                    if (!value)
                    {
                        CleanupHistory();
                        InitHistory();
                    }
                    else
                    {
                        CleanupHistory();
                    }
                    // The field changes only after the ActionManager has been built or dropped, so
                    // HistoryChangedEvent handlers see the new state together with the matching
                    // ActionManager.
                    isStopped = value;

                    HistoryChangedEvent?.Invoke(this, null);
                }
            }
        }

        /// <summary>
        /// Set for the whole loop of MoveBack and MoveForward. It keeps RecordAction ignoring
        /// actions even between single steps, when isAtomicActionRunning is already false again.
        /// </summary>
        private volatile bool isTransacting;

        /// <summary>
        /// True only inside a single Undo or Redo call, including its 100 ms pause, so actions that
        /// the replay triggers are not recorded as new steps.
        /// </summary>
        private volatile bool isAtomicActionRunning;

        /// <summary>
        /// While this is true, RecordAction returns false at once and neither records actions nor
        /// shows dialogs.
        /// </summary>
        public bool IsPaused { get; set; }

        public ActionManager ActionManager { get; private set; }

        BusinessManager BManager { get; }

        public bool CanUndo => ActionManager?.CanUndo == true;

        public bool CanRedo => ActionManager?.CanRedo == true;

        /// <summary>
        /// Assigning true to the default false runs the setter and leaves no ActionManager. History
        /// stays off until a caller sets IsStopped to false.
        /// </summary>
        public HistoryManager(BusinessManager businessManager)
        {
            BManager = businessManager;
            IsStopped = true;
            if (BManager != null)
                BManager.ProjectChangedEvent += BusinessManager_ProjectChangedEvent;
        }

        #region Implementation of IDisposable

        bool disposedValue;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    BManager.ProjectChangedEvent -= BusinessManager_ProjectChangedEvent;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Unsubscribing before the reference is dropped keeps a discarded ActionManager from
        /// raising HistoryChangedEvent later. With no ActionManager, this does nothing.
        /// </summary>
        void CleanupHistory()
        {
            if (ActionManager != null)
            {
                ActionManager.CollectionChanged -= ActionManager_CollectionChanged;
                ActionManager = null;
            }
        }

        /// <summary>
        /// While history is stopped, project changes leave it untouched, but HistoryChangedEvent
        /// still fires. An added project always gets a fresh ActionManager, so no steps carry over
        /// from an earlier project.
        /// </summary>
        void BusinessManager_ProjectChangedEvent(object sender, ProjectChangedArgs e)
        {
            if (!IsStopped)
            {
                if (e.ProjectStatus == EProjectStatus.REMOVED && ActionManager != null)
                {
                    CleanupHistory();
                }
                else if (e.ProjectStatus == EProjectStatus.ADDED)
                {
                    CleanupHistory();
                    InitHistory();
                }
            }

            HistoryChangedEvent?.Invoke(sender, null);
        }

        void InitHistory()
        {
            ActionManager = new ActionManager();
            ActionManager.CollectionChanged += ActionManager_CollectionChanged;
        }

        void ActionManager_CollectionChanged(object sender, EventArgs e)
        {
            HistoryChangedEvent?.Invoke(sender, e);
        }

        /// <summary>
        /// Builds each dialog action from its non-null init arguments and shows it; other bundles
        /// are skipped. It returns false in every case, and RecordAction passes that on to mean
        /// nothing was recorded.
        /// </summary>
        static bool ProcessInstantActions(ActionBundle[] actionList)
        {
            foreach (ActionBundle bundle in actionList)
            {
                if (typeof(IDialogAction).IsAssignableFrom(bundle.ActionInstanceType))
                {
                    ((IDialogAction)Activator.CreateInstance(bundle.ActionInstanceType,
                        bundle.InitArgs.Where(x => x != null).ToArray())).ShowDialog();
                }
            }

            return false;
        }
        #endregion

        public bool RecordAction(params ActionBundle[] actionList)
        {
            if (IsPaused)
                return false;
            if (IsStopped || !BManager.IsProjectOpen)
                return ProcessInstantActions(actionList);

            // Together, ActionIsExecuting, isTransacting and isAtomicActionRunning keep actions
            // produced by a replay from being recorded again. In that case the whole list is
            // dropped and false is returned.
            if (!IsStopped && !ActionManager.ActionIsExecuting && !isTransacting && !isAtomicActionRunning)
            {
                foreach (ActionBundle bundle in actionList)
                {
                    // A dialog action only shows its dialog: it runs at once and keeps no step.
                    if (typeof(IDialogAction).IsAssignableFrom(bundle.ActionInstanceType))
                    {
                        ProcessInstantActions(new[] { bundle });
                        continue;
                    }

                    // Built with all init arguments, nulls included. An action whose
                    // IsOnInitialState returns true adds no undo step.
                    var action = (IAction)Activator.CreateInstance(bundle.ActionInstanceType, bundle.InitArgs.ToArray());
                    if (!action.IsOnInitialState(action))
                        ActionManager.RecordAction(action);
                }

                // True means the list was taken, even if every action in it was only shown or
                // dropped.
                return true;
            }

            return false;
        }

        public bool Redo()
        {
            bool retVal = false;
            if (!IsStopped)
            {
                isAtomicActionRunning = true;
                ActionManager.Redo();
                // Need to wait or some stuff happens too quickly for the next events to fire
                // i.e. The device is waiting for a confirmation for STOP,STOP,RECORD but receives
                // STOP, STOP, STOP, RECORD sliently until timeout
                Thread.Sleep(100);
                // Cleared only after the pause, so RecordAction calls that arrive during the pause
                // are still ignored.
                isAtomicActionRunning = false;
                retVal = true;
            }
            return retVal;
        }

        public bool Undo()
        {
            bool retVal = false;
            if(!IsStopped)
            {
                isAtomicActionRunning = true;
                ActionManager.Undo();
                // Need to wait or some stuff happens too quickly for the next events to fire
                // i.e. The device is waiting for a confirmation for STOP,STOP,RECORD but receives
                // STOP, STOP, STOP, RECORD sliently until timeout
                Thread.Sleep(100);
                isAtomicActionRunning = false;
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Example: with undoable A, B, C (C newest) and target B, the first Undo takes back C,
        /// whose NextAction is not B. The second Undo takes back B, NextAction becomes B and the
        /// loop stops. An action outside the list changes nothing.
        /// </summary>
        public void MoveBack(IAction action)
        {
            isTransacting = true;
            // Undo runs one step at a time until the target action itself is the next redo, so the
            // target is undone as well (a later step that sets the same value is not the target).
            if (ActionManager.EnumUndoableActions().Contains(action))
            {
                do
                {
                    Undo();

                } while (ActionManager.History.CurrentState != null && ActionManager.History.CurrentState.NextAction != null && !ReferenceEquals(ActionManager.History.CurrentState.NextAction, action));
            }
            isTransacting = false;
        }

        /// <summary>
        /// Mirrors MoveBack. Example: with redoable C, D, E and target D, one Redo brings back C
        /// and a second brings back D; PreviousAction is then D and the loop stops.
        /// </summary>
        public void MoveForward(IAction action)
        {
            isTransacting = true;
            if (ActionManager.EnumRedoableActions().Contains(action))
            {
                do
                {
                    Redo();

                } while (ActionManager.History.CurrentState != null && ActionManager.History.CurrentState.PreviousAction != null && !ReferenceEquals(ActionManager.History.CurrentState.PreviousAction, action));
            }
            isTransacting = false;
        }

        /// <summary>
        /// False whenever there is no ActionManager, such as while history is stopped.
        /// </summary>
        public bool IsHistoryRunning()
        {
            if (ActionManager == null)
                return false;
            return ActionManager.ActionIsExecuting;
        }

        /// <summary>
        /// Empties the current ActionManager in place, keeping its subscription, and does nothing
        /// when history has no ActionManager.
        /// </summary>
        public void Clear()
        {
            ActionManager?.Clear();
        }
    }
}
