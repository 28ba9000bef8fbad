using System.Reflection;
using UndoFramework;
using UndoFramework.Interfaces;

namespace CommonUI.Helpers
{
    /// <summary>
    /// Undo step of a view-only change (a tab, a layout): made before the owner's property takes the
    /// new value, it remembers the current value as the old one. Undo and Redo set the property back
    /// and forth through reflection.
    /// </summary>
    public class SetViewAction : AbstractAction
    {
        private readonly PropertyInfo property;

        public SetViewAction(object owner, string propertyName, object value)
        {
            Owner = owner;
            Value = value;
            property = owner.GetType().GetProperty(propertyName);
            OldValue = property.GetValue(owner);
            CommandName = propertyName;
            EActionType = EActionType.Change;
            // The caller makes the change itself, so recording must not apply it again.
            ExecuteCount++;
        }

        public object Owner { get; }

        public object Value { get; }

        public object OldValue { get; }

        protected override void ExecuteCore()
        {
            property.SetValue(Owner, Value);
        }

        protected override void UnExecuteCore()
        {
            property.SetValue(Owner, OldValue);
        }

        /// <summary>
        /// A switch to the value already shown changes nothing and is not kept.
        /// </summary>
        public override bool IsOnInitialState(IAction followingAction)
        {
            return Equals(OldValue, Value);
        }
    }
}
