using System.Windows;
using CommonUI.Models;

namespace CommonUI.Interfaces
{
    /// <summary>
    /// A flow view object whose visual is created only when needed; its model and bound are always
    /// there.
    /// </summary>
    public interface IFVLazyObject
    {
        FVNodeBase Model { get; }

        Rect Bound { get; }
    }
}
