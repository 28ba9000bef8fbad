/*
 * Holds a header and a content key for a description window; its title simply mirrors the header.
 */
namespace CommonUI.Models
{
    using ViewModelSupport;

    public class DescriptionVM
        : ViewModelBase
    {
        public DescriptionVM(string header, string content)
        {
            this.Header = header;
            this.ContentKey = content;
        }

        public string WindowTitle { get { return this.Header; } }
        public string Header { get; }
        public string ContentKey { get; }
    }
}
