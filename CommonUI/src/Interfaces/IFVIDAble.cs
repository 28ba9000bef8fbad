using CommonUI.Enumerations;

namespace CommonUI.Interfaces
{
    /// <summary>
    /// A flow view item identified by its flow type.
    /// </summary>
    public interface IFVIDAble
    {
        FlowTypes FlowType { get; }
    }
}
