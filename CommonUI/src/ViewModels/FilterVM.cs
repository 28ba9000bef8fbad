using System;
using System.ComponentModel;
using System.Windows;
using CommonUI.Models;
using ViewModelSupport;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// One filter of a channel as a node on the response graph: dragging the node sets its
    /// frequency and gain, the bandwidth handle its bandwidth; each change goes to the device
    /// through the FilterModel.
    /// </summary>
    public class FilterVM : ViewModelBase
    {
        /// <summary>
        /// Width and height of the node drawn on the graph; NodeMargin is its top left corner.
        /// </summary>
        public const double NodeSize = 12;

        private readonly LogGraphVM graph;
        private readonly FilterContainerVM owner;

        public FilterVM(FilterModel model, LogGraphVM graph, FilterContainerVM owner)
        {
            Model = model;
            this.graph = graph;
            this.owner = owner;
            Model.PropertyChanged += Model_PropertyChanged;
            graph.PropertyChanged += Graph_PropertyChanged;
        }

        public FilterModel Model { get; }

        public bool IsSelected => owner.SelectedFilter == this;

        public Thickness NodeMargin
        {
            get => new Thickness(graph.FrequencyToX((double)Model.Frequency) - NodeSize / 2, graph.GainToY((double)Model.FilterGain) - NodeSize / 2, 0, 0);
            set
            {
                Model.Frequency = Math.Round((decimal)graph.XToFrequency(value.Left + NodeSize / 2), FilterModel.FrequencyPrecision);
                Model.FilterGain = (decimal)graph.YToGain(value.Top + NodeSize / 2);
                RaisePropertyChanged(nameof(NodeMargin));
            }
        }

        public decimal Bandwidth
        {
            get => Model.Bandwidth;
            set
            {
                Model.Bandwidth = Math.Min(FilterModel.BandwidthMax, Math.Max(FilterModel.BandwidthMin, value));
                RaisePropertyChanged(nameof(Bandwidth));
            }
        }

        public void NodeSelected()
        {
            owner.SelectedFilter = this;
        }

        internal void RaiseIsSelectedChanged()
        {
            RaisePropertyChanged(nameof(IsSelected));
        }

        protected override void Dispose(bool disposing)
        {
            Model.PropertyChanged -= Model_PropertyChanged;
            graph.PropertyChanged -= Graph_PropertyChanged;
            Model.Dispose();
            base.Dispose(disposing);
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
            RaisePropertyChanged(nameof(NodeMargin));
        }

        private void Graph_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(NodeMargin));
        }
    }
}
