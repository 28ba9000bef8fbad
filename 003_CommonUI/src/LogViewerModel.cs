namespace CommonUI
{
    public partial class LogViewerModel
    {
    }
}
