using System.Collections.Generic;
using CommonUI.Enumerations;
using CommonUI.Models;
using ViewModelSupport;
using WeldeNor;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// Base of the property page view models (AGC, filters, BMA configs …): the page edits the
    /// channels a strip hands over through SetDataModelObjects, by way of its ExtendedChannelModel.
    /// </summary>
    public class ExtendedChannelVM : ViewModelBase
    {
        public ExtendedChannelModel Model { get; protected set; }

        public ChannelBaseModel.EChannelType ChannelType => Model.ChannelType;

        public void SetDataModelObjects(ConfigModel config, List<IChannel> dataModels, IChannel selectedChannel, EUseContext useContext, bool isAutoSync, ChannelBaseModel.EChannelType groupType, string groupName = "")
        {
            Model.SetDataModelObjects(config, dataModels, selectedChannel, useContext, isAutoSync, groupType, groupName);
        }
    }

    /// <summary>
    /// View model of a block editor whose model has no view model of its own (delay, gate, echo
    /// cancellers, signal generator): the view binds the model's own values through Model, which
    /// raises their changes itself.
    /// </summary>
    public class ExtendedChannelVM<TModel> : ExtendedChannelVM
        where TModel : ExtendedChannelModel, new()
    {
        public ExtendedChannelVM()
        {
            Model = new TModel();
        }

        protected override void Dispose(bool disposing)
        {
            Model.Dispose();
            base.Dispose(disposing);
        }
    }
}
