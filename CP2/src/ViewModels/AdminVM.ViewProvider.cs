using CommonUI.Interfaces;

namespace CP2.ViewModels
{
    public partial class AdminVM : IViewProvider
    {
        /// <summary>
        /// The CP2 admin view holds no live state, so entering and leaving it does nothing.
        /// </summary>
        public void EnterView()
        {
        }

        public void ExitView()
        {
        }
    }
}
