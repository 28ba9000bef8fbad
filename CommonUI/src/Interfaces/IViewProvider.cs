namespace CommonUI.Interfaces
{
    /// <summary>
    /// View model of a page: told when its view is shown and when it is left.
    /// </summary>
    public interface IViewProvider
    {
        void EnterView();

        void ExitView();
    }
}
