using System.Collections.Generic;

namespace UndoFramework.Interfaces
{
    /// <summary>
    /// One undoable step kept by <see cref="UndoFramework.ActionManager"/>.
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// Applies the step; does nothing when it is already applied.
        /// </summary>
        void Execute();

        /// <summary>
        /// Takes the step back; does nothing when it is not applied.
        /// </summary>
        void UnExecute();

        bool CanExecute();

        bool CanUnExecute();

        /// <summary>
        /// Folds a step recorded right after this one into this one; true when it was folded in.
        /// </summary>
        bool TryToMerge(IAction followingAction);

        bool AllowToMergeWithPrevious { get; set; }

        /// <summary>
        /// True when the following step leaves the model as it was before this one.
        /// </summary>
        bool IsOnInitialState(IAction followingAction);

        bool Equals(IAction action);

        EActionType EActionType { get; set; }

        string CommandName { get; set; }

        /// <summary>
        /// The parts of the step's label, for the history list.
        /// </summary>
        IEnumerable<KindPair> ToStringSequence();
    }

    /// <summary>
    /// An action that only shows a dialog. The UI implements it; the history runs it at once and
    /// keeps no step for it.
    /// </summary>
    public interface IDialogAction
    {
        void ShowDialog();
    }

    /// <summary>
    /// Kind of a label part of <see cref="IAction.ToStringSequence"/>.
    /// </summary>
    public enum EValueType
    {
        Name,
        Value,
        Param,
        String
    }

    /// <summary>
    /// Whether a step sets one value or changes a whole object.
    /// </summary>
    public enum EActionType
    {
        Value,
        Change
    }

    /// <summary>
    /// One label part: its kind and its text.
    /// </summary>
    public class KindPair
    {
        public KindPair(EValueType kind, string value)
        {
            Kind = kind;
            Value = value;
        }

        public EValueType Kind { get; }

        public string Value { get; }

        public override string ToString() => Value;
    }
}
