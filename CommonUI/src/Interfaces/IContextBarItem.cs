using CommonUI.Enumerations;

namespace CommonUI.Interfaces
{
    /// <summary>
    /// A control shown in the main window's context bar.
    /// </summary>
    public interface IContextBarItem
    {
        object ControlInstance { get; }

        EPlacement Placement { get; }

        bool IsVisible { get; }
    }
}
