using System;
using System.Collections.Generic;
using UndoFramework.Interfaces;

namespace UndoFramework
{
    /// <summary>
    /// Keeps the undo and redo steps of one project and replays them.
    /// </summary>
    public class ActionManager
    {
        public ActionManager()
        {
            History = new SimpleHistory();
            History.CollectionChanged += (sender, e) => CollectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Fires whenever a step is recorded, merged, undone, redone or cleared.
        /// </summary>
        public event EventHandler CollectionChanged;

        public SimpleHistory History { get; }

        /// <summary>
        /// True while a step is being applied or taken back; steps made then are not recorded.
        /// </summary>
        public bool ActionIsExecuting => CurrentAction != null;

        IAction CurrentAction { get; set; }

        public bool CanUndo => History.CanMoveBack;

        public bool CanRedo => History.CanMoveForward;

        /// <summary>
        /// Adds a step after the last applied one, dropping the redo steps. A step that merges into
        /// the previous one adds no new step; a merge that ends where the previous step began
        /// removes that step.
        /// </summary>
        public void RecordAction(IAction action)
        {
            if (action == null || ActionIsExecuting)
                return;

            RunAction(action, () =>
            {
                if (History.AppendAction(action))
                    History.MoveForward();
            });
        }

        public void Undo()
        {
            if (CanUndo)
                RunAction(History.CurrentState.PreviousAction, History.MoveBack);
        }

        public void Redo()
        {
            if (CanRedo)
                RunAction(History.CurrentState.NextAction, History.MoveForward);
        }

        public void Clear()
        {
            History.Clear();
        }

        public IEnumerable<IAction> EnumUndoableActions() => History.EnumUndoableActions();

        public IEnumerable<IAction> EnumRedoableActions() => History.EnumRedoableActions();

        void RunAction(IAction action, Action run)
        {
            CurrentAction = action;
            try
            {
                run();
            }
            finally
            {
                CurrentAction = null;
            }
        }
    }

    /// <summary>
    /// A list of states joined by the steps between them; CurrentState is the state the project
    /// is in now.
    /// </summary>
    public class SimpleHistory
    {
        public SimpleHistory()
        {
            Clear();
        }

        public event EventHandler CollectionChanged;

        public SimpleHistoryNode CurrentState { get; private set; }

        SimpleHistoryNode Head { get; set; }

        public bool CanMoveBack => CurrentState.PreviousAction != null;

        public bool CanMoveForward => CurrentState.NextAction != null;

        /// <summary>
        /// Puts the step after the current state. Returns false when it was merged into the
        /// previous step instead, so there is nothing to move over.
        /// </summary>
        public bool AppendAction(IAction newAction)
        {
            IAction previous = CurrentState.PreviousAction;
            if (previous != null && newAction.AllowToMergeWithPrevious && previous.TryToMerge(newAction))
            {
                if (previous.IsOnInitialState(newAction))
                {
                    // The merged step has no net effect left: the state before it becomes current
                    // and the step is forgotten, without taking anything back.
                    CurrentState = CurrentState.PreviousNode;
                    CurrentState.NextAction = null;
                    CurrentState.NextNode = null;
                }
                RaiseCollectionChanged();
                return false;
            }

            CurrentState.NextAction = newAction;
            CurrentState.NextNode = new SimpleHistoryNode(newAction, CurrentState);
            return true;
        }

        public void MoveForward()
        {
            CurrentState.NextAction.Execute();
            CurrentState = CurrentState.NextNode;
            RaiseCollectionChanged();
        }

        public void MoveBack()
        {
            CurrentState.PreviousAction.UnExecute();
            CurrentState = CurrentState.PreviousNode;
            RaiseCollectionChanged();
        }

        public void Clear()
        {
            Head = new SimpleHistoryNode();
            CurrentState = Head;
            RaiseCollectionChanged();
        }

        public IEnumerable<IAction> EnumUndoableActions()
        {
            for (SimpleHistoryNode node = Head; node != CurrentState && node.NextNode != null; node = node.NextNode)
                yield return node.NextAction;
        }

        public IEnumerable<IAction> EnumRedoableActions()
        {
            for (SimpleHistoryNode node = CurrentState; node.NextNode != null; node = node.NextNode)
                yield return node.NextAction;
        }

        void RaiseCollectionChanged() => CollectionChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// One state of the history with the steps that lead out of it.
    /// </summary>
    public class SimpleHistoryNode
    {
        public SimpleHistoryNode()
        {
        }

        public SimpleHistoryNode(IAction previousAction, SimpleHistoryNode previousNode)
        {
            PreviousAction = previousAction;
            PreviousNode = previousNode;
        }

        public IAction PreviousAction { get; }

        public IAction NextAction { get; set; }

        public SimpleHistoryNode PreviousNode { get; }

        public SimpleHistoryNode NextNode { get; set; }
    }
}
