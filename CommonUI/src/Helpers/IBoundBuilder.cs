using CommonUI.Models;

namespace CommonUI.Helpers
{
    /// <summary>
    /// Builds the bound (outline and body rectangles) of a flow view object.
    /// </summary>
    public interface IBoundBuilder
    {
        ObjectBound Build(params object[] param);
    }
}
