using System;

namespace Common
{
    /// <summary>
    /// Whether a project was opened (added) or closed (removed).
    /// </summary>
    public enum EProjectStatus
    {
        ADDED,
        REMOVED
    }

    /// <summary>
    /// Event arguments for the project changed event
    /// </summary>
    public class ProjectChangedArgs : EventArgs
    {
        public delegate void ProjectChangedEventHandler(object sender, ProjectChangedArgs e);

        /// <summary>
        /// The source is the sender again; only the status is kept.
        /// </summary>
        public ProjectChangedArgs(object source, EProjectStatus projectStatus)
        {
            ProjectStatus = projectStatus;
        }

        public EProjectStatus ProjectStatus { get; private set; }
    }
}
