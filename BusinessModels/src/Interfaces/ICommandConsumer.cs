/*
 * Contract to send a command, get back an error code, and check whether a connection exists.
 */
using Common.Enumerations;
using WeldeNor;

namespace BusinessModels.Interfaces
{
    public interface ICommandConsumer
    {
        EErrorCode SendCommand(ICmd command);
        bool IsConnected();
    }
}
