using System.Windows;

namespace CommonUI.Interfaces
{
    /// <summary>
    /// An object that draws a small copy of itself for the mini map.
    /// </summary>
    public interface IFVThumbnail
    {
        FrameworkElement CreateThumbnail();
    }
}
