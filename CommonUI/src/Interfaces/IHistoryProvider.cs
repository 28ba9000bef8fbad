namespace CommonUI.Interfaces
{
    /// <summary>
    /// Gives access to the undo history of the active project.
    /// </summary>
    public interface IHistoryProvider
    {
        void PauseHistory();

        void ResumeHistory();

        void ClearHistory();
    }
}
