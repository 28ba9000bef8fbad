/*
 * A flow view item whose selection state can be read and set.
 */
namespace CommonUI.Interfaces
{
    public interface IFVSelectable
    {
        bool IsSelected { get; }

        void Select(bool value);
    }
}
