using System;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using CommonUI.Models;
using CommonUI.Helpers;
using WeldeNor;
using System.Collections.Generic;
using System.Linq;
using CommonUI.Views;
using CommonUI.Interfaces;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Diagnostics.CodeAnalysis;
using static WeldeNor.Constants;
using System.Collections.Concurrent;
using Common;
using Common.Collections;
#pragma warning disable 169
#pragma warning disable 169

namespace CommonUI.ViewModels
{
    public class MatrixVM : ViewModelSupport.ViewModelBase, IViewProvider
    {
        private RoutablesViewFilterVM channelTypesFilter;
        private MatrixLabelVM selectedMatrixLabel;
        private bool showChannelProperties;
        private SelectedChannelVM selectedChannelVM;
        private Enumerations.EChannelSortBy _ChannelSortOrder;
        private System.Windows.Input.ICommand channelFilterCommand;
        private System.Windows.Input.ICommand clearChannelFilterCommand;
        private System.Windows.Input.ICommand _NameEditCommand;
        private System.Windows.Input.ICommand escapeCommand;
        private System.Windows.Input.ICommand labelDoubleClickSelectedCommand;
        private System.Windows.Input.ICommand labelSingleClickSelectCommand;
        private System.Windows.Input.ICommand clearAllCrosspointsCommand;
        private System.Windows.Input.ICommand launchMiniMatrixCommand;
        private bool channelsChanged;

        public MatrixVM(CConfig activeConfig = null, IList<CLocationID> channelsLocation = null)
        {
            // Without a config the first config from the kernel manager is used, and First throws
            // if there is none; channelsLocation is passed on only together with an explicit
            // config.
            if (activeConfig is null)
            {
                MatrixModel = new Models.MatrixMainModel(KernelMgr.GetAllConfig().First());
            }
            else
            {
                MatrixModel = new Models.MatrixMainModel(activeConfig, channelsLocation);
            }

            ViewPortVM = new ViewPortVM(this);

            // Channels and groups allocated or removed later, and members added to or removed
            // from a group, are taken in on the next EnterView.
            KernelMgr.AssetChangedEvent += KernelMgr_ChannelsChanged;
            KernelMgr.GroupChangedEvent += KernelMgr_ChannelsChanged;
            BusinessMgr.CommandReceived += BusinessMgr_CommandReceived;
        }

        private BusinessModels.BusinessManager BusinessMgr => BusinessModels.BusinessManager.Manager;

        private BusinessModels.KernelManager KernelMgr => BusinessMgr.KrnlManager;

        /// <summary>
        /// Gets the selected Matrix label.
        /// </summary>
        public MatrixLabelVM SelectedMatrixLabel
        {
            get => selectedMatrixLabel;
            set
            {
                // Only one label is ever marked selected: the previous one is cleared before the
                // new one is set.
                if (selectedMatrixLabel != value)
                {
                    if (selectedMatrixLabel != null)
                    {
                        selectedMatrixLabel.IsSelected = false;
                    }

                    selectedMatrixLabel = value;

                    if (selectedMatrixLabel != null)
                    {
                        selectedMatrixLabel.IsSelected = true;
                    }

                    RaisePropertyChanged(nameof(SelectedMatrixLabel));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether channel properties can be shown/hidden.
        /// </summary>
        public bool ShowChannelProperties
        {
            get => showChannelProperties;
            set
            {
                showChannelProperties = value;

                // Turning the panel on builds a channel view model only when a label is selected
                // and none exists yet; turning it off disposes the current one through the
                // SelectedChannelVM setter.
                if (value && SelectedMatrixLabel != null)
                {
                    if (SelectedChannelVM is null)
                    {
                        SelectedChannelVM = GetChannelVMFromChannelModel(SelectedMatrixLabel.ChannelLabelModel.Channel);
                    }
                }
                else
                {
                    if (!value)
                    {
                        SelectedChannelVM = null;
                    }
                }

                RaisePropertyChanged(nameof(ShowChannelProperties));
            }
        }

        /// <summary>
        /// Gets or sets a value holding the entire data of the selected button.
        /// </summary>
        public SelectedChannelVM SelectedChannelVM
        {
            get => selectedChannelVM;
            set
            {
                // The previous view model is disposed on replacement, so a value assigned here is
                // owned by this class from then on.
                if (selectedChannelVM != value)
                {
                    selectedChannelVM?.Dispose();
                    selectedChannelVM = value;
                    RaisePropertyChanged(nameof(SelectedChannelVM));
                }
            }
        }

        /// <summary>
        /// Gets the Matrix Main Model.
        /// </summary>
        public MatrixMainModel MatrixModel { get; }

        /// <summary>
        /// Gets the Crosspoint ViewModels from all the matrices of the config.
        /// </summary>
        public IEnumerable<CrosspointVM> Crosspoints
        {
            get
            {
                return MatrixEntries.Select(x => x.CrosspointVM);
            }
        }

        /// <summary>
        /// Gets the MatrixEntryVMs related to the Crosspoints of the config. 
        /// </summary>
        public IList<MatrixEntryVM> MatrixEntries { get; private set; }

        /// <summary>
        /// Gets the view port VM that is attached to the MatrixDlg.
        /// </summary>
        public ViewPortVM ViewPortVM { get; }

        /// <summary>
        /// Gets Input labels that represents all unique input group membersinfo.
        /// </summary>
        public IEnumerable<MatrixLabelVM> InputGroups
        {
            get
            {
                // Each label appears once per entry on the other side, so names are deduplicated.
                // For example, 3 inputs and 4 outputs give 12 entries and each input label 4
                // times.
                return Enumerable.DistinctBy(MatrixEntries.Where(x => x.IsInputAGroup).Select(x => x.InputLabelVM), x => x.Name);
            }
        }

        /// <summary>
        /// Gets Output labels that represents all unique output group membersinfo.
        /// </summary>
        public IEnumerable<MatrixLabelVM> OutputGroups
        {
            get
            {
                return Enumerable.DistinctBy(MatrixEntries.Where(x => x.IsOutputAGroup).Select(x => x.OutputLabelVM), x => x.Name);
            }
        }

        /// <summary>
        /// Gets the all input labels that are under the matrix entries.
        /// </summary>
        public IEnumerable<MatrixLabelVM> InputLabels => MatrixEntries.Select(x => x.InputLabelVM);

        /// <summary>
        /// Gets the all output labels that are under the matrix entries.
        /// </summary>
        public IEnumerable<MatrixLabelVM> OutputLabels => MatrixEntries.Select(x => x.OutputLabelVM);

        /// <summary>
        /// Gets a value indicating whether some channel selection is ongoing.
        /// </summary>
        internal bool IsAnyChannelSelected => SelectedMatrixLabel != null;

        /// <summary>
        /// Gets a value indicating whether an input channel is selected.
        /// </summary>
        internal bool IsInputChannelSelectionActive => IsAnyChannelSelected && SelectedMatrixLabel.IsInputChannel;

        /// <summary>
        /// Gets a value indicating whether an output channel is selected.
        /// </summary>
        internal bool IsOutputChannelSelectionActive => IsAnyChannelSelected && !SelectedMatrixLabel.IsInputChannel;

        /// <summary>
        /// Gets a matrix label chain of all the input labels.
        /// </summary>
        internal LinkedList<MatrixLabelVM> InputMatrixLabelsChain
        {
            get
            {
                // A new chain is built on every read, so changes to it do not affect the entries.
                return new LinkedList<MatrixLabelVM>(this.InputLabels);
            }
        }

        /// <summary>
        /// Gets a matrix label chain of all the output labels.
        /// </summary>
        internal LinkedList<MatrixLabelVM> PutputMatrixLabelsChain
        {
            get
            {
                return new LinkedList<MatrixLabelVM>(this.OutputLabels);
            }
        }


        /// <summary>
        /// Gets the Routable-filter for cross point view.
        /// </summary>
        ///
        /// <return>
        /// The RoutablesViewFilterModel.
        /// </return>
        public RoutablesViewFilterVM ChannelTypesFilter
        {
            get
            {
                if (this.channelTypesFilter == null)
                {
                    this.channelTypesFilter = new RoutablesViewFilterVM(null);
                }

                return this.channelTypesFilter;
            }

            internal set
            {
                this.channelTypesFilter = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected channel sort order.
        /// </summary>
        public Enumerations.EChannelSortBy ChannelSortOrder
        {
            get => _ChannelSortOrder;
            private set
            {
                // Entries are rebuilt only when the value really changes.
                if (_ChannelSortOrder != value)
                {
                    _ChannelSortOrder = value;
                    GenerateMatrixEntries();
                    RaisePropertyChanged(nameof(ChannelSortOrder));
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected channel sort order.
        /// </summary>
        public string SelectedChannelSortOrder
        {
            get
            {
                return Common.Helpers.EnumDescription.GetDescription(ChannelSortOrder);
            }
            set
            {
                // The view binds the description string; it is mapped back to the enum value here.
                ChannelSortOrder = CommonMethods.GetValueFromDescription<Enumerations.EChannelSortBy>(value);
            }
        }

        /// <summary>
        /// Gets the list of the sort order available for channels along with the description.
        /// </summary>
        public static List<string> SelectedChannelSortOrderList => CommonMethods.GetEnumDescriptions(typeof(Enumerations.EChannelSortBy));

        /// <summary>
        /// Gets the command to launch the Channel Types Filter Dialog which filters the channels to be shown.
        /// </summary>
        public System.Windows.Input.ICommand ChannelFitlerCommand
        {
            get
            {
                if (channelFilterCommand == null)
                {
                    channelFilterCommand = new RelayCommand(param =>
                    {
                        ExecuteChannelFilters();
                    });
                }

                return channelFilterCommand;
            }
        }

        private void ExecuteChannelFilters()
        {
            var dialog = new ChannelTypesFilterDialog() { Owner = Application.Current.MainWindow };
            // The dialog edits a copy, so the current filter is replaced and the entries rebuilt
            // only when the copy reports IsFilterApplied.
            var filterModelTemp = new RoutablesViewFilterVM(this.ChannelTypesFilter);
            dialog.DataContext = filterModelTemp;
            _ = dialog.ShowDialog();

            if (filterModelTemp.IsFilterApplied)
            {
                this.ChannelTypesFilter = filterModelTemp;
                this.GenerateMatrixEntries();
            }
        }

        public System.Windows.Input.ICommand ClearChannelFilterCommand
        {
            get
            {
                return clearChannelFilterCommand ?? new RelayCommand(param => ExecuteClearChannelFilterCommand());
            }
        }

        private void ExecuteClearChannelFilterCommand()
        {
            // The getter creates a fresh default filter when the field is null, so this resets
            // every filter before the rebuild.
            ChannelTypesFilter = null;
            GenerateMatrixEntries();
        }

        /// <summary>
        /// Gets the command for setting the selected matrix label in the Edit mode.
        /// </summary>
        public System.Windows.Input.ICommand NameEditCommand
        {
            get
            {
                if (_NameEditCommand == null)
                {
                    _NameEditCommand = new RelayCommand(
                        execute: param => ExecuteNameEditCommand(param),
                        canExecute: param => CanNameEditCommand(param)
                        );
                }

                return _NameEditCommand;
            }
        }

        private void ExecuteNameEditCommand(object e)
        {
            // Every label leaves edit mode first, so only the selected label is in edit mode
            // afterwards; CanNameEditCommand ensures a label is selected.
            MatrixEntries.AsParallel().ForAll(x =>
            {
                x.InputLabelVM.ExitNameEditCommand.Execute(e);
                x.OutputLabelVM.ExitNameEditCommand.Execute(e);
            });

            SelectedMatrixLabel.NameEditCommand.Execute(e);
        }

        private bool CanNameEditCommand(object e)
        {
            return SelectedMatrixLabel != null && SelectedMatrixLabel.ChannelLabelModel.IsNameEditingAllowed;
        }

        /// <summary>
        /// Gets the command for handling the escape key keypress event.
        /// </summary>
        public System.Windows.Input.ICommand EscapeCommand
        {
            get
            {
                if (escapeCommand == null)
                {
                    escapeCommand = new RelayCommand(param => ExecuteEscapeCommand(param));
                }

                return escapeCommand;
            }
        }

        private void ExecuteEscapeCommand(object e)
        {
            // Leaves edit mode everywhere, clears the selection, and hides the panel, which
            // disposes the channel view model.
            MatrixEntries.AsParallel().ForAll(x =>
            {
                x.InputLabelVM.ExitNameEditCommand.Execute(e);
                x.OutputLabelVM.ExitNameEditCommand.Execute(e);
            });

            SelectedMatrixLabel = null;
            ShowChannelProperties = false;
        }

        /// <summary>
        /// Gets the command for showing the selected channel properties upon double click on a label.
        /// </summary>
        public System.Windows.Input.ICommand LabelDoubleClickSelectedCommand
        {
            get
            {
                if (labelDoubleClickSelectedCommand == null)
                {
                    labelDoubleClickSelectedCommand = new RelayCommand(param => ExecutedSelectedLabelDoubleClickCommand(param));
                }

                return labelDoubleClickSelectedCommand;
            }
        }

        private void ExecutedSelectedLabelDoubleClickCommand(object param)
        {
            if (param is MatrixLabelVM selectedMatrixLabel)
            {
                // The channel view model is set before ShowChannelProperties, so the setter finds
                // it present and does not build a second one.
                this.SelectedChannelVM = GetChannelVMFromChannelModel(selectedMatrixLabel.ChannelLabelModel.Channel);
                this.SelectedMatrixLabel = selectedMatrixLabel;
                this.ShowChannelProperties = true;
            }
        }

        /// <summary>
        /// Gets the command for selecting single input/output channels from the MatrixDlg.
        /// </summary>
        public System.Windows.Input.ICommand LabelSingleClickSelectCommand
        {
            get
            {
                if (labelSingleClickSelectCommand == null)
                {
                    labelSingleClickSelectCommand = new RelayCommand(
                        execute: param => ExecuteLabelSingleClickCommand(param), 
                        canExecute: param => CanExecuteLabelSingleClickCommand(param)
                        );
                }

                return labelSingleClickSelectCommand;
            }
        }

        private bool CanExecuteLabelSingleClickCommand(object param)
        {
            return true;
        }

        private void ExecuteLabelSingleClickCommand(object param)
        {
            if (param is MatrixLabelVM matrixLabelVM)
            {
                // While the properties panel is open, a single click switches the panel to the
                // clicked label as a double click would.
                if (ShowChannelProperties)
                {
                    ExecutedSelectedLabelDoubleClickCommand(matrixLabelVM);
                }
                else
                {
                    SelectedMatrixLabel = matrixLabelVM;
                }
            }
        }

        /// <summary>
        /// Gets the command for clearing all crosspoints.
        /// </summary>
        public System.Windows.Input.ICommand ClearAllCrosspointsCommand
        {
            get
            {
                if (clearAllCrosspointsCommand == null)
                {
                    clearAllCrosspointsCommand = new RelayCommand(param => ExecuteClearAllCrosspointsCommand());
                }

                return clearAllCrosspointsCommand;
            }
        }

        private void ExecuteClearAllCrosspointsCommand()
        {
            var msgBoxResult = C1MessageBox.Show($"{CommonUI.Properties.Resources.ClearAllCrosspoints}?", CommonUI.Properties.Resources.Warning, MessageBoxButton.YesNo);
            if (msgBoxResult == MessageBoxResult.Yes)
            {
                // Only crosspoints currently listed in MatrixEntries are cleared; those hidden by
                // the filters keep their state.
                this.MatrixEntries.AsParallel().ForAll(x => x.CrosspointVM.Clear());
            }
        }

        /// <summary>
        /// Gets the command for launching the Mini matrix.
        /// </summary>
        public System.Windows.Input.ICommand LaunchMiniMatrixCommand
        {
            get
            {
                return launchMiniMatrixCommand ?? new RelayCommand(param => ExecuteMiniMatrixLaunchCommand());
            }
        }

        private void ExecuteMiniMatrixLaunchCommand()
        {
            var mini = new MiniMatrixDlg();
            // The mini matrix gets the same config and the locations of the channels currently
            // listed, so it shows the filtered set, and those of the groups' members, so that its
            // group cells (every group of the config) find their member crosspoints.
            var miniMatrixVM = new MiniMatrixVM(MatrixModel.ConfigModel.Config, (this.InputLabels.Concat(this.OutputLabels).Select(x => x.ChannelLabelModel.Channel.LocationID)).Concat(MatrixModel.ConfigModel.Config.Groups.SelectMany(x => x.MemberLocationIDs)).ToList(), this.ChannelTypesFilter);
            mini.DataContext = miniMatrixVM;
            mini.Owner = Application.Current.MainWindow;
            mini.ShowDialog();
            miniMatrixVM.MatrixVM.Dispose();
        }

        #region IViewProvider Members

        /// <summary>
        /// Executes this view process as soon as it appears on the UI.
        /// </summary>
        public void EnterView()
        {
            // Call this method while entering MatrixDlg to fill the crosspoints, and again after
            // channels, groups or group members were allocated or removed.
            if (this.MatrixEntries == null || this.channelsChanged)
            {
                this.channelsChanged = false;
                // The labels are built anew and the selected channel may be gone, so the selection
                // and its properties panel are cleared as Escape does.
                this.SelectedMatrixLabel = null;
                this.ShowChannelProperties = false;
                this.InitCrosspoints();
            }
        }

        private void KernelMgr_ChannelsChanged(object sender, EventArgs e)
        {
            this.channelsChanged = true;
        }

        private void BusinessMgr_CommandReceived(object sender, CommandReceivedEventArgs e)
        {
            // A group takes its members, and with them its type, from these commands, which raise
            // no group change event.
            if (e.Cmd is CAddGroupMembersCmd || e.Cmd is CDeleteGroupMembersCmd)
            {
                this.channelsChanged = true;
            }
        }

        public void ExitView()
        {
        }
        #endregion IViewProvider Members
        /// <summary>
        /// Builds the properties panel for a channel, picking the user control and view model types
        /// from its data type; both are created together and bound to each other.
        /// </summary>
        private SelectedChannelVM GetChannelVMFromChannelModel(IChannel channelModel)
        {
            var dataType = channelModel.DataType;
            var channelList = new List<IChannel>() { channelModel };
            if (channelModel is CGroup group)
            {
                if (group.MemberLocationIDs.Any())
                {
                    // For a group, the panel edits every matrix input or output whose location is
                    // among the member locations, and the first match supplies the data type, so
                    // at least one member must be among the matrix's channels.
                    channelList = new List<IChannel>(MatrixModel.InputChannels.Concat(this.MatrixModel.OutputChannels).Where(x => group.MemberLocationIDs.Any(y => y.Equals(x.LocationID))).Distinct());
                    dataType = channelList[0].DataType;
                }
                else
                {
                    // A group with no members has no properties panel; callers get null.
                    return null;
                }
            }

            var selectedUC = (System.Windows.Controls.UserControl)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelUCType(dataType)) ?? throw new NullReferenceException();
            var selectedVM = (ChannelBaseVM)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelVMType(dataType));
            selectedUC.DataContext = selectedVM ?? throw new NullReferenceException();
            selectedVM.SetDataModelObjects(channelList, this.MatrixModel.ConfigModel, Enumerations.EUseContext.Normal, channelModel is CGroup ? Models.ChannelBaseModel.EChannelType.Group : Models.ChannelBaseModel.EChannelType.Normal, channelModel is CGroup ? channelModel.Name : string.Empty);
            return new SelectedChannelVM(selectedVM, selectedUC, channelModel as CGroup);
        }

        /// <summary>
        /// Initializes the crosspoints. This method is called on Entering the MatrixDlg.
        /// </summary>
        private void InitCrosspoints()
        {
            // Runs at Background priority, so the dialog can render first; MatrixEntries stays
            // null until this runs.
            _ = Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                var stopwatch = new Stopwatch();
                stopwatch.Start();
                this.MatrixModel.InitCrossPoints();
                this.GenerateMatrixEntries();
                stopwatch.Stop();
            }));
        }

        private void GenerateMatrixEntries()
        {
            // Rebuilt from scratch; with no crosspoints (no input or no output left) it stays
            // empty, so no cell of a removed channel remains on screen.
            MatrixEntries = new List<MatrixEntryVM>();

            // One label per unique input name, paired with a crosspoint that carries that input's
            // channel and room location for the filters below; every later filter narrows this
            // array, and its final order becomes the row order.
            var inputsCount = Enumerable.DistinctBy(this.MatrixModel.Crosspoints.AsParallel(), x => x.Key.InputChannelLabelModel.Name).Select(x => new KeyValuePair<CrosspointModel, MatrixLabelVM>(x.Key, new MatrixLabelVM(x.Key.InputChannelLabelModel, true))).ToArray();
            var outputsCount = Enumerable.DistinctBy(this.MatrixModel.Crosspoints.AsParallel(), x => x.Key.OutputChannelLabelModel.Name).Select(x => new KeyValuePair<CrosspointModel, MatrixLabelVM>(x.Key, new MatrixLabelVM(x.Key.OutputChannelLabelModel, false))).ToArray();

            // Keyed by input and output label name, so the lookup when building entries relies on
            // names being unique on each side; a concurrent dictionary because the ForAll below
            // adds from several threads.
            var crosspointHash = new ConcurrentHybridDictionary<Tuple<string, string>, CrosspointModel>();

            this.MatrixModel.Crosspoints.AsParallel().ForAll(x =>
            {
                crosspointHash.Add(new Tuple<string, string>(x.Key.InputChannelLabelModel.Name, x.Key.OutputChannelLabelModel.Name), x.Key);
            });

            // Groups are taken before any filtering, so the ShowGroups branch further down can
            // rebuild the lists from them even after other filters have run.
            var inputGroups = inputsCount.Where(x => x.Value.IsAGroup).ToArray();
            var outputGroups = outputsCount.Where(x => x.Value.IsAGroup).ToArray();

            if (!ChannelTypesFilter.ShowGroups)
            {
                inputsCount = inputsCount.Where(x => !x.Value.IsAGroup).ToArray();
                outputsCount = outputsCount.Where(x => !x.Value.IsAGroup).ToArray();
            }
            else if (ChannelTypesFilter.ShowGroups && !ChannelTypesFilter.ShowGroupMembers)
            {
                // With groups shown but members hidden, every label whose room location is a
                // member room location of a group is dropped.
                var inputGroupMembersLocation = inputGroups.SelectMany(x => ((CGroup)x.Key.InputChannel).MemberRoomLocationIDs).ToArray();
                var outputGroupMembersLocation = outputGroups.SelectMany(x => ((CGroup)x.Key.OutputChannel).MemberRoomLocationIDs).ToArray();

                inputsCount = inputsCount.Where(x => !inputGroupMembersLocation.Contains(x.Key.InputRoomLocationID)).ToArray();
                outputsCount = outputsCount.Where(x => !outputGroupMembersLocation.Contains(x.Key.OutputRoomLocationID)).ToArray();
            }

            // When individual channels are shown, only labels whose routable type is among the
            // active routables remain, whatever the group filtering above left.
            if (ChannelTypesFilter.ShowIndividualChannels)
            {
                inputsCount = inputsCount.Where(x => ChannelTypesFilter.ActiveRoutables.Any(y => y == x.Value.RoutableType)).ToArray();
                outputsCount = outputsCount.Where(x => ChannelTypesFilter.ActiveRoutables.Any(y => y == x.Value.RoutableType)).ToArray();
            }
            else if (ChannelTypesFilter.ShowGroups)
            {
                if (ChannelTypesFilter.ShowGroupMembers)
                {
                    var inputGroupMembersLocation = inputGroups.SelectMany(x => ((CGroup)x.Key.InputChannel).MemberRoomLocationIDs).ToArray();
                    var outputGroupMembersLocation = outputGroups.SelectMany(x => ((CGroup)x.Key.OutputChannel).MemberRoomLocationIDs).ToArray();

                    var newInputItems = inputsCount.Where(x => inputGroupMembersLocation.Contains(x.Key.InputRoomLocationID)).ToArray();
                    var newOutputItems = outputsCount.Where(x => outputGroupMembersLocation.Contains(x.Key.OutputRoomLocationID)).ToArray();

                    // Groups plus their members only; without individual channels the earlier
                    // filtering is replaced rather than narrowed.
                    inputsCount = inputGroups.Concat(newInputItems).ToArray();
                    outputsCount = outputGroups.Concat(newOutputItems).ToArray();
                }
                else
                {
                    inputsCount = inputGroups;
                    outputsCount = outputGroups;
                }
            }
            else
            {
                // Neither individual channels nor groups are shown, so both sides end empty and no
                // entries are built.
                inputsCount = new List<KeyValuePair<CrosspointModel, MatrixLabelVM>>().ToArray();
                outputsCount = new List<KeyValuePair<CrosspointModel, MatrixLabelVM>>().ToArray();
            }

            // A label is dropped when the first two IDNode elements of its channel location match
            // the location of an unchecked device; group labels are always kept by this filter.
            if (ChannelTypesFilter.DeviceViewFilterVMCollection.Any(x => !x.DeviceIsChecked))
            {
                var deviceFilteredModels = ChannelTypesFilter.DeviceViewFilterVMCollection.Where(x => !x.DeviceIsChecked);
                var deviceIdCollection = deviceFilteredModels.Select(x => x.IDOfDevice);
                var deviceLocations = BusinessModels.BusinessManager.Manager.KrnlManager.GetAllTimpDeviceProps().Where(x => deviceIdCollection.Contains(x.ObjectID)).Select(x => x.LocationID);

                inputsCount = inputsCount.Where(x => x.Value.IsAGroup || !deviceLocations.Any(loc => (loc.IDNode[0].Equals(x.Key.InputChannel.LocationID.IDNode[0]) && loc.IDNode[1].Equals(x.Key.InputChannel.LocationID.IDNode[1])))).ToArray();
                outputsCount = outputsCount.Where(x => x.Value.IsAGroup || !deviceLocations.Any(loc => (loc.IDNode[0].Equals(x.Key.OutputChannel.LocationID.IDNode[0]) && loc.IDNode[1].Equals(x.Key.OutputChannel.LocationID.IDNode[1])))).ToArray();
            }

            // Rows and columns follow ChannelSortOrder, which is why changing the sort order
            // rebuilds all entries.
            inputsCount = inputsCount.OrderBy(x => x.Value, new NaturalMatrixComparer(this.ChannelSortOrder)).ToArray();
            outputsCount = outputsCount.OrderBy(x => x.Value, new NaturalMatrixComparer(this.ChannelSortOrder)).ToArray();

            // Entries are row-major, inputs outer and outputs inner. For example, 3 inputs and 4
            // outputs give 12 entries, and input 1 with output 2 sits at index 1 * 4 + 2 = 6.
            for (int i = 0; i < inputsCount.Length; i++)
            {
                for (int j = 0; j < outputsCount.Length; j++)
                {
                    // Every pair of surviving input and output names must have a crosspoint in
                    // crosspointHash.
                    var crosspoint = crosspointHash[new Tuple<string, string>(inputsCount[i].Value.Name, outputsCount[j].Value.Name)];
                    this.MatrixEntries.Add(new MatrixEntryVM(new CrosspointVM(crosspoint), inputsCount[i].Value, outputsCount[j].Value));
                }
            }

            // Raised once after the whole list is built, so the view rebinds a single time.
            RaisePropertyChanged(nameof(MatrixEntries));
        }

        /// <summary>
        /// Gets the segregated Routing Category which tells whether the routable is Ethernet or Epiphan or Others.
        /// </summary>
        /// <param name="routableType">The routable type as per the model.</param>
        /// <returns>Corresponding number as per segregation.</returns>
        private static uint GetRoutingCategoryType(Common.Enumerations.ERoutableType routableType)
        {
            switch (routableType)
            {
                case Common.Enumerations.ERoutableType.Ethernet:
                    {
                        return 1;
                    }

                case Common.Enumerations.ERoutableType.EpiphanLocal:
                case Common.Enumerations.ERoutableType.EpiphanLocalGroup:
                case Common.Enumerations.ERoutableType.EpiphanEthernet:
                case Common.Enumerations.ERoutableType.EpiphanEthernetGroup:
                case Common.Enumerations.ERoutableType.BluetoothReceivers:
                case Common.Enumerations.ERoutableType.BluetoothTransmitters:
                    {
                        return 2;
                    }

                default:
                    {
                        return 3;
                    }
            }
        }

        internal void HandleMultiCrosspointManipulation(IList<MatrixEntryVM> cells)
        {
            var validCells = cells.Where(x => x.IsRoutingAllowed);
            if (validCells != null)
            {
                if (validCells.Any() && validCells.Count() > 1)
                {
                    // Multi-editing needs every valid cell in the same routing category as the
                    // first one; otherwise nothing happens.
                    if (validCells.All(x => MatrixVM.GetRoutingCategoryType(validCells.First().CrosspointVM.InputRoutableType) == MatrixVM.GetRoutingCategoryType(x.CrosspointVM.InputRoutableType)))
                    {
                        var firstCrosspoint = validCells.First().CrosspointVM;
                        if (firstCrosspoint != null)
                        {
                            // Cloning the source attenuation and mute state to the multi dialog.
                            var firstCrosspointModel = firstCrosspoint.CrosspointModel.ShallowClone();
                            firstCrosspointModel.SendCommand = false;
                            var newCrosspointObj = new CCrosspoint(firstCrosspoint.CrosspointModel.Crosspoint);
                            firstCrosspointModel.SetDataModelObject(newCrosspointObj, firstCrosspointModel.InputChannel, firstCrosspointModel.OutputChannel);
                            var newFirstCrosspoint = new CrosspointVM(firstCrosspointModel);
                            var result = new MultiCrosspointDlg() { DataContext = new MultiCrosspointVM(newFirstCrosspoint), Owner = Application.Current.MainWindow }.ShowDialog();

                            // On OK, attenuation, mute and crosspoint type go to every valid cell,
                            // the first included; cancelling changes nothing.
                            if (result == true)
                            {
                                foreach (var cell in validCells)
                                {
                                    // Cloning the attenuation and mute state to the target crosspoints.
                                    cell.CrosspointVM.CrosspointModel.SetValue(firstCrosspointModel.Attenuation, firstCrosspointModel.Mute, firstCrosspointModel.CrosspointType);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A single valid cell is toggled directly without a dialog; with no valid
                    // cells nothing happens.
                    if (validCells.Count() == 1)
                    {
                        var crossPointCtrl = validCells.First().CrosspointVM;
                        crossPointCtrl.ToggleCrosspointType();
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Only crosspoints that allow routing open the attenuation dialog, which is bound to the
        /// live crosspoint view model.
        /// </summary>
        internal void HandleAttenuationChanges(MatrixEntryVM matrixEntry)
        {
            if (matrixEntry.IsRoutingAllowed)
            {
                var attenuationDialog = new AttenuationDlg() { DataContext = new AttenuationDlgVM(matrixEntry.CrosspointVM), Owner = Application.Current.MainWindow };
                _ = attenuationDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Copies attenuation, mute and crosspoint type from the base cell to each target; an empty
        /// list changes nothing.
        /// </summary>
        internal void PasteCells(MatrixEntryVM copyBaseCell, List<MatrixEntryVM> targetCells)
        {
            foreach (var cell in targetCells)
            {
                cell.CrosspointVM.CrosspointModel.SetValue(copyBaseCell.CrosspointVM.Attenuation, copyBaseCell.CrosspointVM.Mute, copyBaseCell.CrosspointVM.CrosspointType);
            }
        }

        /// <summary>
        /// This method is used to dispose this ViewModel.
        /// </summary>
        /// <param name="disposing">Called from Dispose method.</param>
        protected override void Dispose(bool disposing)
        {
            // The selected channel view model and the matrix model are owned here, so they are
            // disposed before the base cleanup.
            this.SelectedChannelVM?.Dispose();
            this.MatrixModel.Dispose();

            // CP2 is disposed after its project has closed, when there is no kernel manager.
            if (KernelMgr != null)
            {
                KernelMgr.AssetChangedEvent -= KernelMgr_ChannelsChanged;
                KernelMgr.GroupChangedEvent -= KernelMgr_ChannelsChanged;
            }
            BusinessMgr.CommandReceived -= BusinessMgr_CommandReceived;
            base.Dispose(disposing);
        }
    }
}
