using BusinessModels.Interfaces;

namespace BusinessModels
{
//added extra kernel class to handle versa so normal kernel manager can be limited to df9's capabilities
    public class VersaKernelManager : KernelManager
    {
        /// <summary>
        /// Both dependencies are optional and passed unchanged to the KernelManager constructor.
        /// </summary>
        public VersaKernelManager(ICommandConsumer commandConsumer = null, HistoryManager historyManager = null) : base(commandConsumer, historyManager)
        {}
        
    }
}
