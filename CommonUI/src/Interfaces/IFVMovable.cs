/*
 * Lets a flow view item be moved by an offset or to a point.
 */
using System.Windows;

namespace CommonUI.Interfaces
{
    public interface IFVMovable
    {
        bool CanMove { get; }

        void Move(Vector shiftVector);

        void Move(Point toPoint);

        void TurnMovingOnOrOff(bool value);
    }
}
