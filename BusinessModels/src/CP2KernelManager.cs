namespace BusinessModels
{

    public class CP2KernelManager : KernelManager
    {

        /// <summary>
        /// Passes no history manager; the command consumer may be null.
        /// </summary>
        public CP2KernelManager(BusinessModels.Interfaces.ICommandConsumer commandConsumer = null) : base(commandConsumer, historyManager: null)
        {

        }

    }

}
