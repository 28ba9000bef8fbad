using System.Collections.ObjectModel;
using System.Linq;
using CommonUI.Models;
using WeldeNor;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// View model of the graphic equalizer page: the enable switch through Model, and one
    /// EQBandModel per band of the selected channel's equalizer, each editing that band on every
    /// channel of the page.
    /// </summary>
    public class GraphicEqualizerVM : ExtendedChannelVM<GraphicEqualizerModel>
    {
        public GraphicEqualizerVM()
        {
            ((GraphicEqualizerModel)Model).DataModelObjectsChangedEvent += Model_DataModelObjectsChangedEvent;
        }

        public ObservableCollection<EQBandModel> Bands { get; } = new ObservableCollection<EQBandModel>();

        protected override void Dispose(bool disposing)
        {
            ((GraphicEqualizerModel)Model).DataModelObjectsChangedEvent -= Model_DataModelObjectsChangedEvent;
            foreach (EQBandModel band in Bands)
            {
                band.Dispose();
            }

            base.Dispose(disposing);
        }

        private void Model_DataModelObjectsChangedEvent(object sender, IChannel selectedChannel)
        {
            var model = (GraphicEqualizerModel)Model;
            for (int band = 0; band < model.SelectedGraphicEqualizer.EQBand.Length; band++)
            {
                var bandModel = new EQBandModel();
                bandModel.SetDataModel(model.GraphicEqualizers.ToList(), model.SelectedGraphicEqualizer, band, model.IsAutoSync, model.ChannelType, model.GroupName);
                Bands.Add(bandModel);
            }
        }
    }
}
