/*
 * Presents an audio filter channel to the view: it owns an AudioFilterModel, forwards its property
 * changes, and builds one FilterContainerVM per filter channel when the model reports new data
 * objects. All groups share one LogGraphVM, and SelectedFilterGroup keeps the IsSelected flag on
 * the chosen group. SizeChanged fits the graph area to at most a 16:9 ratio and reports the
 * leftover space as AspectMargin.
 */
#region Using

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonUI.Models;
using WeldeNor;

#endregion

namespace CommonUI.ViewModels
{
	public class AudioFilterVM : ExtendedChannelVM
	{
		#region Constructor

		public AudioFilterVM()
		{
			this.Model = new AudioFilterModel();
			this.Model.PropertyChanged += Model_PropertyChanged;
			((AudioFilterModel)this.Model).DataModelObjectsChangedEvent += AudioFilterVM_DataModelObjectsChangedEvent;

			this.Graph = new LogGraphVM();
			this.FilterGroups = new ObservableCollection<FilterContainerVM>();
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Detaches both handlers before disposing the model, so no notification raised during that
		/// disposal reaches this view model; then disposes every filter group before the base
		/// class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			this.Model.PropertyChanged -= Model_PropertyChanged;
			((AudioFilterModel)this.Model).DataModelObjectsChangedEvent -= AudioFilterVM_DataModelObjectsChangedEvent;

			this.Model.Dispose();

			foreach (FilterContainerVM vm in FilterGroups)
			{
				vm.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Event Handlers

		private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Pass any changes up to the outside world (via base class).
			this.RaisePropertyChanged(e.PropertyName);
		}

		private void AudioFilterVM_DataModelObjectsChangedEvent(object sender, IChannel selectedChannel)
		{
			// Lazy query, run by the loop below: one FilterContainerVM per entry of
			// FilterChannels, each given the whole channel list, the selected channel, the shared
			// Graph, the auto-sync flag, channel type and group name. The casts throw if an entry
			// or selectedChannel does not implement IHaveFilters. Existing groups are kept and the
			// new ones appended.
			var innerVms = ((AudioFilterModel)this.Model)
				.FilterChannels
				.Cast<IHaveFilters>()
				.Select(channel => new
				{
					DataModel = channel,
					ViewModel = new FilterContainerVM(((AudioFilterModel)this.Model).FilterChannels, (IHaveFilters)selectedChannel, Graph, Model.IsAutoSync, ChannelType, ((AudioFilterModel)this.Model).GroupName)
				})
				.Select(a => a.ViewModel);

			foreach (FilterContainerVM vm in innerVms)
			{
				this.FilterGroups.Add(vm);
			}

			// Ensure we have at least one filter group selected inside of AudioFilterUC
			if (FilterGroups.Count > 0 && this.SelectedFilterGroup == null)
				this.SelectedFilterGroup = FilterGroups[0];
		}

		#endregion

		public ObservableCollection<FilterContainerVM> FilterGroups { get; private set; }

		private FilterContainerVM _selectedFilterGroup;
		public FilterContainerVM SelectedFilterGroup
		{
			get { return _selectedFilterGroup; }
			set
			{
				// Clears the flag on the previous group before flagging the new one, so only the
				// group set here last stays marked; assigning null clears without marking
				// anything.
				if (_selectedFilterGroup != null)
					_selectedFilterGroup.IsSelected = false;

				_selectedFilterGroup = value;

				if (_selectedFilterGroup != null)
					_selectedFilterGroup.IsSelected = true;
				
				this.RaisePropertyChanged("SelectedFilterGroup");
			}
		}

		public LogGraphVM Graph { get; set; }
		public Thickness AspectMargin { get; set; }
		public bool MaintainAspectRatio { get; set; } = true;

		private bool _graphIsVisible = true;
		public bool GraphIsVisible
		{
			get { return _graphIsVisible; }
			set
			{
				_graphIsVisible = value;
				RaisePropertyChanged("IsGraphVisible");
				RaisePropertyChanged("IsPhaseButtonVisible");
				RaisePropertyChanged("GraphExpanderDirection");
			}
		}

		private bool _showPhase = false;
		public bool ShowPhase
		{
			get { return _showPhase; }
			set
			{
				_showPhase = value;
				SelectedFilterGroup.IsPhasePathVisible = value;
				SelectedFilterGroup.PhasePath = null;
			}
		}

		public ExpandDirection GraphExpanderDirection
		{
			get
			{
				if (GraphIsVisible)
					return ExpandDirection.Up;

				return ExpandDirection.Right;
			}
			// Assignments are discarded; the direction always follows GraphIsVisible.
			set { }
		}

		public bool IsPhaseButtonVisible { get { return GraphIsVisible; } }
		public bool IsGraphVisible { get { return GraphIsVisible; } }

		public bool IsSlopeAvailable
		{
			get { return ((AudioFilterModel)this.Model).IsSlopeAvailable; }
		}

		public bool IsHighLowAvailable
		{
			get { return ((AudioFilterModel)this.Model).IsHighLowAvailable; }
		}

		#region Methods

		/// <summary>
		/// Example with MaintainAspectRatio: w=1600, h=1000 gives heightFromWidth 900, which fits,
		/// so h becomes 900 and heightOpening 100; w=1600, h=800 instead trims w to about 1422 with
		/// widthOpening about 178. The graph then gets 70 less width and 50 less height than the
		/// fitted area.
		/// </summary>
		internal void SizeChanged(double w, double h)
		{
			double heightOpening = 0;
			double widthOpening = 0;

			// Maintain AR
            if (MaintainAspectRatio)
            {
                double maxAR = 16.0 / 9.0;
                double heightFromWidth = w / maxAR;
                double widthFromHeight = h * maxAR;

                if (heightFromWidth > h)
                {
                    widthOpening = w - widthFromHeight;
                    w = widthFromHeight;
                }
                else
                {
                    heightOpening = h - heightFromWidth;
                    h = heightFromWidth;
                }
            }

			AspectMargin = new Thickness(0, 0, widthOpening, heightOpening);
			RaisePropertyChanged("AspectMargin");

			Graph.SizeChanged(w - 70, h - 50);
		}

		internal void Sync()
		{
			foreach (FilterContainerVM vm in FilterGroups)
			{
				FilterContainerVM selectedVm = this.SelectedFilterGroup;
			}
		}

		#endregion
	}
}
