using CommonUI.Models;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// View model of a channel strip whose channel type has no view model of its own: it runs the
    /// type's channel model, and StripModel gives the strip's view that model's own values.
    /// </summary>
    public class ChannelStripVM<TModel> : ChannelBaseVM
        where TModel : ChannelBaseModel, new()
    {
        public ChannelStripVM()
        {
            Model = new TModel();
            Model.PropertyChanged += Model_PropertyChanged;
        }

        public TModel StripModel => (TModel)Model;

        protected override void Dispose(bool disposing)
        {
            Model.PropertyChanged -= Model_PropertyChanged;
            base.Dispose(disposing);
        }

        private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }
    }
}
