using System.Windows.Input;

namespace CommonUI.Interfaces
{
    /// <summary>
    /// An action offered on a balloon tip, shown by its description.
    /// </summary>
    public interface ICallback
    {
        string Description { get; }

        ICommand Command { get; }
    }
}
