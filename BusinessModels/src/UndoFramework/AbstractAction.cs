using System.Collections.Generic;
using UndoFramework.Interfaces;

namespace UndoFramework
{
    /// <summary>
    /// Base of the undoable steps. ExecuteCount counts how often the step is applied: an action
    /// made after its change already happened starts at 1 (its constructor counts it), so
    /// recording it does not apply it again, while Undo and Redo do.
    /// </summary>
    public abstract class AbstractAction : IAction
    {
        protected int ExecuteCount { get; set; }

        public bool AllowToMergeWithPrevious { get; set; }

        public EActionType EActionType { get; set; }

        public string CommandName { get; set; }

        public virtual void Execute()
        {
            if (!CanExecute())
                return;
            ExecuteCore();
            ExecuteCount++;
        }

        public virtual void UnExecute()
        {
            if (!CanUnExecute())
                return;
            UnExecuteCore();
            ExecuteCount--;
        }

        public virtual bool CanExecute() => ExecuteCount == 0;

        public virtual bool CanUnExecute() => !CanExecute();

        protected abstract void ExecuteCore();

        protected abstract void UnExecuteCore();

        public virtual bool TryToMerge(IAction followingAction) => false;

        public virtual bool IsOnInitialState(IAction followingAction) => false;

        public virtual bool Equals(IAction action) => ReferenceEquals(this, action);

        public virtual IEnumerable<KindPair> ToStringSequence()
        {
            yield return new KindPair(EValueType.String, ToString());
        }
    }
}
