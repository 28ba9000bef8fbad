/*
 * Plain data holder for a tag. IsSelected can only be set inside the class, and ToolTip has no
 * setter, so it stays null.
 */
namespace CommonUI.Models
{
    using Helpers;


    public class FVTagModel
    {
        public bool IsSelected { get; private set; }
        public bool IsAssigned { get; set; }
        public string ToolTip { get; }
        public string Tag { get; set; }
        public bool IsIndeterminateReference { get; set; }
    }
}
