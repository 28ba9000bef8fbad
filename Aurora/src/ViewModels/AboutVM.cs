using System.Reflection;
using Common.Attributes;

namespace Aurora.ViewModels
{
    /// <summary>
    /// What the About dialog shows: the program's name and version.
    /// </summary>
    public class AboutVM
    {
        public string ProductName => ApplicationAttributes.ProductName;

        public string Version => Assembly.GetExecutingAssembly().GetName().Version?.ToString();
    }
}
