/*
 * Edits the filters of a filter page, one FilterVM per filter index of the selected channel, each
 * over a FilterModel that gets every channel of the page and that index. All the FilterVMs share
 * one LogGraphVM and point back to this container, which holds the current selection that their
 * IsSelected reads. The container owns its FilterVMs and disposes them with itself.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommonUI.Models;
using ViewModelSupport;
using WeldeNor;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// The filters of one channel on the filter page: one FilterVM per filter of the selected
    /// channel, each editing that filter on every channel of the page.
    /// </summary>
    public class FilterContainerVM : ViewModelBase
    {
        private bool isSelected;
        private bool isPhasePathVisible;
        private object phasePath;
        private FilterVM selectedFilter;

        public FilterContainerVM(List<IHaveFilters> channels, IHaveFilters selectedChannel, LogGraphVM graph, bool isAutoSync, ChannelBaseModel.EChannelType channelType, string groupName)
        {
            Filters = new ObservableCollection<FilterVM>();
            // The count comes from the selected channel alone; a channel with no filters leaves
            // Filters empty.
            for (int filterIndex = 0; filterIndex < selectedChannel.Filters.Count; filterIndex++)
            {
                var model = new FilterModel();
                model.SetDataModel(channels, selectedChannel, filterIndex, isAutoSync, channelType, groupName);
                Filters.Add(new FilterVM(model, graph, this));
            }
        }

        public ObservableCollection<FilterVM> Filters { get; }

        public FilterVM SelectedFilter
        {
            get => selectedFilter;
            set
            {
                // The field is set before either notification, so the previous filter's IsSelected
                // reads false and the new one's reads true; null clears the selection, and setting
                // the same filter again notifies it twice.
                var previous = selectedFilter;
                selectedFilter = value;
                previous?.RaiseIsSelectedChanged();
                selectedFilter?.RaiseIsSelectedChanged();
                RaisePropertyChanged(nameof(SelectedFilter));
            }
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        public bool IsPhasePathVisible
        {
            get => isPhasePathVisible;
            set
            {
                isPhasePathVisible = value;
                RaisePropertyChanged(nameof(IsPhasePathVisible));
            }
        }

        /// <summary>
        /// The phase curve drawn on the graph; set to null it is drawn anew.
        /// </summary>
        public object PhasePath
        {
            get => phasePath;
            set
            {
                phasePath = value;
                RaisePropertyChanged(nameof(PhasePath));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Each FilterVM unsubscribes from its model and the shared graph and disposes its
            // FilterModel; the graph itself is not disposed here.
            foreach (var filter in Filters)
            {
                filter.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
