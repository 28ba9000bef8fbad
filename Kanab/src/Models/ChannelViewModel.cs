using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BusinessModels;
using Common;
using Common.Helpers;
using CommonUI.Helpers;
using WeldeNor;

namespace Kanab.Models
{
    /// <summary>
    /// The channel view's model: CommonUI's channel model, with the channels and groups read
    /// fresh from the kernel, and a rebuild whenever the kernel's channels or groups change.
    /// </summary>
    public class ChannelViewModel : CommonUI.Models.ChannelViewModel
    {
        public ChannelViewModel()
        {
            KernelManager.AssetChangedEvent += KernelManager_AssetChangedEvent;
            KernelManager.GroupChangedEvent += KernelManager_GroupChangedEvent;
        }

        /// <summary>
        /// The channels or groups changed; the channel list must be built again.
        /// </summary>
        public event EventHandler RebuildChannelList;

        public KernelManager KernelManager => KernelMgr;

        /// <summary>
        /// The allocated channels of the current config.
        /// </summary>
        public List<IChannel> Channels => Config.GetAllocatedChannels(true).ToList();

        /// <summary>
        /// The groups of the current subroom's first configuration.
        /// </summary>
        public new List<CGroup> Groups => Subroom.Configurations[0].Groups.ToList();

        /// <summary>
        /// Shows a dialog through the history, as the channel models do.
        /// </summary>
        public bool RecordDialogChange(Func<Window> initDiagLogic)
        {
            return Manager.HistoryManager.RecordAction(new ActionBundle(typeof(RecordDialogAction), initDiagLogic, Manager.HistoryManager));
        }

        private void KernelManager_AssetChangedEvent(object sender, AssetChangedEventArgs e)
        {
            RaiseRebuildChannelList();
        }

        private void KernelManager_GroupChangedEvent(object sender, GroupChangedEventArgs e)
        {
            RaiseRebuildChannelList();
        }

        private void RaiseRebuildChannelList()
        {
            // Kernel changes come from the device's thread; the channel controls are built on the UI
            // thread.
            Application.Current.Dispatcher.BeginInvoke(new Action(() => RebuildChannelList?.Invoke(this, EventArgs.Empty)));
        }

        protected override void Dispose(bool disposing)
        {
            KernelManager.AssetChangedEvent -= KernelManager_AssetChangedEvent;
            KernelManager.GroupChangedEvent -= KernelManager_GroupChangedEvent;
            base.Dispose(disposing);
        }
    }
}
