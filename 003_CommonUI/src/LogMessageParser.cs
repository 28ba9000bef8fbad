namespace CommonUI
{
    /// <summary>
    /// Declares no members, so instances carry no state.
    /// </summary>
    public class LogMessageParser
    {
    }
}
