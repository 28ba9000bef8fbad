namespace Aurora.Models
{
    /// <summary>
    /// The open project as the main window shows it: the file it is saved to, or for a project
    /// not yet on disk the name offered when it is first saved.
    /// </summary>
    public class ProjectModel
    {
        public ProjectModel(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; set; }
    }
}
