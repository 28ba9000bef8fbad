/*
 * Keeps two synchronized lists for a channel view: the channels and groups a user can tick, and
 * the live display strips built for the ticked ones. Model events rebuild the tickable list, and
 * each item's IsSelected change goes to HandleSelectionChange, which adds, extends, shrinks or
 * removes strips. Changing SelectionType instead rebuilds every strip from scratch. In Collapse
 * mode all ticked standalone channels of one data type share one strip; in Expand mode each gets
 * its own. Strip VMs are activated only once the model reports live values, and they are
 * deactivated, have their dialogs closed and are disposed when they leave SelectedChannels, on a
 * SelectionType change, or on Dispose.
 */
using System;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.Helpers;
using CommonUI.Enumerations;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.Models;
using CommonUI.Properties;
using WeldeNor;
using static WeldeNor.Constants;
using System.Windows.Controls;
using System.Windows.Threading;
using ViewModelSupport;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// Wraps a ChannelViewModel and exposes tickable items, display strips, sort order, layout and
    /// copy/paste commands for binding. EnterView and ExitView start and stop the strips' live
    /// updates without rebuilding them.
    /// </summary>
    public class ChannelViewVM : ViewModelBase, IViewProvider
    {
        /// <summary>
        /// Tickable items: standalone channels that belong to no same-type group, plus one entry
        /// per group. Handlers attached to each item in AvailableChannelVMs_CollectionChanged route
        /// its ticks here.
        /// </summary>
        public ObservableCollection<AvailableChannelVM> AvailableChannels { get; private set; } = new ObservableCollection<AvailableChannelVM>();
        /// <summary>
        /// Display strips. Adding a strip may activate it, and removing one releases it, through
        /// SelectedChannels_CollectionChanged.
        /// </summary>
        public ObservableCollection<SelectedChannelVM> SelectedChannels { get; private set; } = new ObservableCollection<SelectedChannelVM>();

        public enum ESelectionType
        {
            None,
            Expand,
            Collapse
        }
        /// <summary>
        /// Starts as Expand so that the constructor's assignment of Collapse goes through the
        /// property setter and builds the strips.
        /// </summary>
        private ESelectionType _SelectionType = ESelectionType.Expand;

        private EChannelSortBy _ChannelSortOrder;

        /// <summary>
        /// Handlers are attached before SetDataModelObjects, so any events raised during the
        /// initial configuration already reach this VM.
        /// </summary>
        public ChannelViewVM()
        {
            Model = new ChannelViewModel();
            Model.DataModelChanged += Model_DataModelChanged;
            Model.LiveValuesReceivedChanged += Model_LiveValuesReceivedChanged;
            AvailableChannels.CollectionChanged += AvailableChannelVMs_CollectionChanged;
            SelectedChannels.CollectionChanged += SelectedChannels_CollectionChanged;
            //  Initial configuration
            Model.SetDataModelObjects(new ConfigModel(Model.KernelMgr.GetAllConfig().First()), Enumerations.EUseContext.Normal);
            // Assigning through the property rather than the field runs UpdateSelectedChannels, so
            // strips exist for any items already ticked.
            SelectionType = ESelectionType.Collapse;
        }

        /// <summary>
        /// The live views are stopped, have their dialogs closed and are disposed, as on removal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached before the strips are torn down, so later model or collection
            // events no longer reach this VM.
            Model.DataModelChanged -= Model_DataModelChanged;
            Model.LiveValuesReceivedChanged -= Model_LiveValuesReceivedChanged;
            SelectedChannels.CollectionChanged -= SelectedChannels_CollectionChanged;
            // Strips are released here directly because nothing is removed from SelectedChannels,
            // so SelectedChannels_CollectionChanged would not run for them.
            foreach (SelectedChannelVM item in SelectedChannels)
            {
                item.VM.Deactivate();
                if (item.VM.Dialog != null)
                {
                    item.VM.Dialog.Close();
                    item.VM.Dialog = null;
                }
                item.VM.Dispose();
            }
            // The model is disposed last, after every strip that reads from it has been stopped.
            Model.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebuilds the tickable list from the model, then derives EditMode. MacroRecord takes
        /// precedence over Live, and Offline is the fallback when the model is not connected.
        /// </summary>
        private void Model_DataModelChanged(object sender, EventArgs e)
        {
            UpdateAvailableChannels(false);
            if (Model.IsMacroRecord)
                EditMode = EEditMode.MacroRecord;
            else if (Model.IsConnected)
                EditMode = EEditMode.Live;
            else
                EditMode = EEditMode.Offline;
        }

        /// <summary>
        /// Keeps exactly one IsSelected subscription per item while it is in the list. Moves during
        /// sorting pass the item in both NewItems and OldItems, which detaches and re-attaches the
        /// same handler.
        /// </summary>
        private void AvailableChannelVMs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if(e.NewItems != null)
            {
                foreach (AvailableChannelVM item in e.NewItems)
                    item.PropertyChanged += AvailableChannelVM_PropertyChanged;
            }

            if(e.OldItems != null)
            {
                foreach (AvailableChannelVM item in e.OldItems)
                    item.PropertyChanged -= AvailableChannelVM_PropertyChanged;
            }

        }

        /// <summary>
        /// Only IsSelected changes matter; the sender is cast with as, and HandleSelectionChange
        /// ignores a null.
        /// </summary>
        private void AvailableChannelVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "IsSelected")
            {
                HandleSelectionChange(sender as AvailableChannelVM);
            }
        }

        /// <summary>
        /// A new strip is activated straight away only if live values are already arriving;
        /// otherwise Model_LiveValuesReceivedChanged activates it later. A removed strip is fully
        /// released because nothing else holds it after removal.
        /// </summary>
        private void SelectedChannels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (SelectedChannelVM item in e.NewItems)
                {
                    if (Model.LiveValuesReceived)
                        item.VM.Activate();
                }
            }

            if (e.OldItems != null)
            {
                foreach (SelectedChannelVM item in e.OldItems)
                {
                    item.VM.Deactivate();
                    if (item.VM.Dialog != null)
                    {
                        item.VM.Dialog.Close();
                        item.VM.Dialog = null;
                    }
                    item.VM.Dispose();
                }
            }
        }

        /// <summary>
        /// Only the transition to receiving live values is handled. When live values stop, the
        /// strips are not deactivated here.
        /// </summary>
        private void Model_LiveValuesReceivedChanged(object sender, EventArgs e)
        {
            //  On receiving live values, activate the individual channelVMs
            if (Model.LiveValuesReceived)
            {
                foreach(SelectedChannelVM item in SelectedChannels)
                {
                    item.VM.Activate();
                }
            }
        }

        /// <summary>
        /// Refreshes the model data first, then reactivates the existing strips, which ExitView
        /// left stopped but not disposed.
        /// </summary>
        public void EnterView()
        {
            Model.RefreshData();
            if (Model.LiveValuesReceived)
            {
                foreach(SelectedChannelVM item in SelectedChannels)
                {
                    item.VM.Activate();
                }
            }
        }

        /// <summary>
        /// Stops updates and closes dialogs but keeps the strip VMs, so EnterView can reuse them.
        /// </summary>
        public void ExitView()
        {
            foreach(SelectedChannelVM item in SelectedChannels)
            {
                item.VM.Deactivate();
                if(item.VM.Dialog != null)
                {
                    item.VM.Dialog.Close();
                    item.VM.Dialog = null;
                }
            }
        }

        /// <summary>
        /// Set once in the constructor; every list and strip is built from its Config, channels and
        /// groups.
        /// </summary>
        public ChannelViewModel Model { get; }

        public ESelectionType SelectionType
        {
            get { return _SelectionType; }
            // Any assignment, including the current value, discards all strips and rebuilds them
            // from the ticked items.
            set
            {
                _SelectionType = value;
                UIServices.SetBusyState();
                UpdateSelectedChannels();
                RaisePropertyChanged("SelectionType");
            }
        }

        public AvailableChannelVM SelectedItem { get; set; }

        public EEditMode EditMode { get; set; }

        /// <summary>
        /// Backed by application settings, so the layout is shared by every instance. Assigning
        /// None is ignored and raises no change notification.
        /// </summary>
        public EViewLayout ViewLayout
        {
            get { return Settings.Default.ChannelViewLayoutType; }
            set
            {
                if(value != EViewLayout.None)
                {
                    Settings.Default.ChannelViewLayoutType = value;
                    RaisePropertyChanged(nameof(ViewLayout));
                }
            }
        }

        public EChannelSortBy ChannelSortOrder
        {
            get { return _ChannelSortOrder; }
            // Private setter; bound code changes the order through SelectedChannelSortOrder.
            private set
            {
                _ChannelSortOrder = value;
                // Reorders the existing items in place without rebuilding them, then collapses
                // every group header.
                UpdateAvailableChannels(true);
                //  Collapse all groups
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new Action(() =>
                {
                    foreach (AvailableChannelVM item in AvailableChannels)
                        item.IsGroupHeaderExpanded = false;
                }));
            }
        }

        /// <summary>
        /// Converts between the enum and its description text, so a combo box can bind plain
        /// strings. An assigned string is mapped back through GetValueFromDescription.
        /// </summary>
        public string SelectedChannelSortOrder
        {
            get { return ChannelSortOrder.GetDescription(); }
            set { ChannelSortOrder = CommonMethods.GetValueFromDescription<EChannelSortBy>(value); }
        }

        public static List<string> SelectedChannelSortOrderList //  Used for binding the combo box
        {
            get { return CommonMethods.GetEnumDescriptions(typeof(EChannelSortBy)); }
        }

        /// <summary>
        /// With sortOrderChange true the method only reorders. Otherwise it first reconciles the
        /// list against the model, then sorts. Items are matched by Equals for the reconcile and by
        /// Name for the sort.
        /// </summary>
        private void UpdateAvailableChannels(bool sortOrderChange)
        {
            if (sortOrderChange)
            {
                // This has the side effect of not generating AvailableChannelVMs_CollectionChanged when the channel is readded so the channelVM of the
                // channel readded doesn't need updating...

                //  Order channels
                List<AvailableChannelVM> sortList = AvailableChannels.ToList();
                sortList.Sort(new ChannelSortComparer(ChannelSortOrder));
                // Moves each item into its sorted position in turn. Example: list [C,A,B] sorts to
                // [A,B,C]; at i=0, A moves from index 1 to 0, giving [A,C,B]; at i=1, B moves from
                // index 2 to 1, giving [A,B,C]; at i=2, C already sits at index 2.
                for (int i = 0; i < sortList.Count; i++)
                {
                    AvailableChannelVM item = AvailableChannels.Where(c => c.Name == sortList[i].Name).FirstOrDefault();
                    if (item != null)
                    {
                        int index = AvailableChannels.IndexOf(item);
                        AvailableChannels.Move(index, i);
                    }
                }
                // The reconcile and the trailing sort below are skipped in this case.
                return;
            }
            else
            {
                //  Adjust channel & group count     Since we are just adding remove on channel/groups that are no longer valid and add new ones at end of list then resort
                List<AvailableChannelVM> tempChannelVMs = new List<AvailableChannelVM>();

                //  Get Groups
                List<CGroup> groups = this.Model.Groups;
                //  Skip channels that are members of a group
                foreach (IChannel channel in Model.AllocatedChannels)
                {
                    // Only groups whose Type equals the channel's data type are checked. A channel
                    // listed in such a group is left out and is shown through its group item
                    // instead.
                    List<CGroup> sameTypeGroups = groups.Where(c => c.Type == (uint)channel.DataType).ToList();
                    if (sameTypeGroups.Count > 0)
                    {
                        bool removeChannel = false;
                        //  Create list of channels that are in groups
                        foreach (CGroup group in sameTypeGroups)
                        {
                            // Stops scanning at the first group that lists the channel, since one
                            // match is enough to leave it out.
                            foreach (CLocationID item in group.MemberLocationIDs)
                            {
                                if (item.Equals(channel.LocationID))
                                {
                                    removeChannel = true;
                                    break;
                                }
                            }
                            if (removeChannel)
                                break;
                        }

                        //  Add to temp list if not removing
                        if (!removeChannel)
                            tempChannelVMs.Add(new AvailableChannelVM(this.Model.Config, this.Model.GetDeviceIndex(channel), channel, null, EditMode));
                    }
                    else
                        tempChannelVMs.Add(new AvailableChannelVM(this.Model.Config, this.Model.GetDeviceIndex(channel), channel, null, EditMode));
                }

                //  Then create all channelVMs with the group reference that we have kept and ones that don't have group reference
                foreach (CGroup group in groups)
                {
                    // Group items carry no channel and use device index -1; CanPasteCommand
                    // depends on that null channel.
                    tempChannelVMs.Add(new AvailableChannelVM(this.Model.Config, -1, null, group,EditMode));
                }

                //  Remove non-existing items
                IEnumerable<AvailableChannelVM> toRemove = AvailableChannels.Where(c => tempChannelVMs.All(c2=> !c2.Equals(c))).ToList();
                //  Add new items
                IEnumerable<AvailableChannelVM> toAdd = tempChannelVMs.Where(c => AvailableChannels.All(c2 => !c2.Equals(c)));

                foreach (var item in toRemove)
                {
                    // First returns the list's own instance, which can differ from the temporary
                    // one in toRemove while still comparing equal.
                    AvailableChannelVM channelVM = AvailableChannels.Where(c => c.Equals(item)).First();
                    if(channelVM != null)
                    {
                        // Unticked first, so HandleSelectionChange drops its strip or takes the
                        // channel out of it.
                        if (channelVM.IsSelected)
                            channelVM.IsSelected = false;
                        // Removing the item also detaches its IsSelected handler through
                        // AvailableChannelVMs_CollectionChanged.
                        AvailableChannels.Remove(channelVM);
                    }
                }

                // A ticked group whose strip holds a channel that is no longer a member is ticked
                // anew, so its strip is built from the members left.
                foreach (AvailableChannelVM item in AvailableChannels.Where(c => c.IsSelected && c.IsGroup && SelectedChannels.Any(s => s.IsGroupMatch(c.Group) && s.VM.Channels.Any(ch => !c.Group.MemberLocationIDs.Contains(ch.LocationID)))).ToList())
                {
                    // Unticking removes the group's strip through HandleSelectionChange.
                    // Re-ticking then finds no strip for the group and builds one from the members
                    // that still resolve to allocated channels.
                    item.IsSelected = false;
                    item.IsSelected = true;
                }

                foreach (var item in toAdd)
                {
                    // A copy is added because every temporary VM, including the one in toAdd, is
                    // disposed just below.
                    AvailableChannels.Add(new AvailableChannelVM(item));
                }

                //  Dispose all temp VMs
                foreach (AvailableChannelVM item in tempChannelVMs)
                    item.Dispose();
            }

            //  Order channels
            List<AvailableChannelVM> sortList2 = AvailableChannels.ToList();
            // Example: if a new channel was appended at the end but sorts first, it moves to index
            // 0 here and the others shift down by one.
            sortList2.Sort(new ChannelSortComparer(ChannelSortOrder));
            for (int i = 0; i < sortList2.Count; i++)
            {
                AvailableChannelVM item = AvailableChannels.Where(c => c.Name == sortList2[i].Name).FirstOrDefault();
                if (item != null)
                {
                    int index = AvailableChannels.IndexOf(item);
                    AvailableChannels.Move(index, i);
                }
            }
        }

        private void UpdateSelectedChannels()
        {
            // Clear raises a Reset whose OldItems is null, so SelectedChannels_CollectionChanged
            // releases nothing here; each VM has to be stopped, have its dialog closed and be
            // disposed before the clear.
            foreach (SelectedChannelVM item in SelectedChannels)
            {
                item.VM.Deactivate();
                if (item.VM.Dialog != null)
                {
                    item.VM.Dialog.Close();
                    item.VM.Dialog = null;
                }
                item.VM.Dispose();
            }
            // Everything ticked is rebuilt below: group strips first, then standalone channels
            // according to SelectionType.
            SelectedChannels.Clear();

            //  Create any new groups
            foreach (AvailableChannelVM channelVM in AvailableChannels.Where(c => c.IsSelected && c.IsGroup))
            {
                //  Create group VM
                List<IChannel> GroupedChannels = new List<IChannel>();
                // Members that no longer resolve to an allocated channel are skipped. A group with
                // none left gets no strip and stays ticked.
                foreach (CLocationID locationId in channelVM.Group.MemberLocationIDs)
                {
                    IChannel matchingChannel = Model.Config.GetAllocatedChannels(false).Where(c => c.LocationID.Equals(locationId)).FirstOrDefault();
                    if (matchingChannel != null)
                        GroupedChannels.Add(matchingChannel);
                }
                if (GroupedChannels.Count > 0)
                {
                    // The first member's data type picks both the user control type and the VM
                    // type, and the VM becomes the control's DataContext.
                    UserControl channelView = (UserControl)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelUCType(GroupedChannels[0].DataType)) ?? throw new NullReferenceException();
                    ChannelBaseVM channelVm = (ChannelBaseVM)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelVMType(GroupedChannels[0].DataType));
                    channelView.DataContext = channelVm ?? throw new NullReferenceException();
                    // Passes the group item's Name, unlike standalone strips, which pass an empty
                    // string.
                    channelVm.SetDataModelObjects(GroupedChannels, Model.Config, Model.UseContext, ChannelBaseModel.EChannelType.Group, channelVM.Name);
                    SelectedChannelVM selectedVM = new SelectedChannelVM(channelVm, channelView, channelVM.Group);
                    SelectedChannels.Add(selectedVM);

                }
            }

            // Deferred query over ticked standalone items, enumerated once by whichever branch
            // runs.
            IEnumerable<AvailableChannelVM> availableChannels = AvailableChannels.Where(c => c.IsSelected && !c.IsGroup);
            if (SelectionType == ESelectionType.Collapse)
            {
                //  Create LiveChannelVMs
                foreach (List<AvailableChannelVM> channelGroup in availableChannels.GroupBy(c => c.DataType).Select(g => g.ToList()).ToList())
                {
                    List<IChannel> channels = new List<IChannel>();
                    foreach (AvailableChannelVM item in channelGroup)
                        channels.Add(item.Channel);
                    if (channels.Count > 0)
                    {
                        UserControl channelView = (UserControl)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelUCType(channels[0].DataType)) ?? throw new NullReferenceException();
                        ChannelBaseVM channelVm = (ChannelBaseVM)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelVMType(channels[0].DataType));
                        channelView.DataContext = channelVm ?? throw new NullReferenceException();
                        channelVm.SetDataModelObjects(channels, Model.Config, Model.UseContext, ChannelBaseModel.EChannelType.Adhoc, "");
                        SelectedChannelVM selectedVM = new SelectedChannelVM(channelVm, channelView, null);
                        SelectedChannels.Add(selectedVM);
                    }
                }
            }
            else
            {
                // Expand mode: one StandAlone strip per ticked channel, in list order.
                foreach (AvailableChannelVM channelVM in availableChannels)
                {
                    UserControl channelView = (UserControl)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelUCType(channelVM.DataType)) ?? throw new NullReferenceException();
                    ChannelBaseVM channelVm = (ChannelBaseVM)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelVMType(channelVM.DataType));
                    channelView.DataContext = channelVm ?? throw new NullReferenceException();
                    List<IChannel> channels = new List<IChannel>() { channelVM.Channel };
                    channelVm.SetDataModelObjects(channels, Model.Config, Model.UseContext, ChannelBaseModel.EChannelType.StandAlone, "");
                    SelectedChannelVM selectedVM = new SelectedChannelVM(channelVm, channelView, null);
                    SelectedChannels.Add(selectedVM);
                }
            }
        }

        /// <summary>
        /// Applies a single item's tick change incrementally, so the other strips and their live
        /// state are left alone. A null item, from a sender that is not an AvailableChannelVM, is
        /// ignored.
        /// </summary>
        private void HandleSelectionChange(AvailableChannelVM item)
        {
            if(item != null)
            {
                if (item.IsSelected)
                {
                    //  Is a group & not in display
                    if (item.IsGroup)
                    {
                        //  Check if group is being displayed
                        if (SelectedChannels.Where(c => c.DataType == item.DataType && c.IsGroupMatch(item.Group)).FirstOrDefault() == null)
                        {
                            //  create group VM
                            List<IChannel> GroupedChannels = new List<IChannel>();
                            foreach (CLocationID locationId in item.Group.MemberLocationIDs)
                            {
                                IChannel matchingChannel = Model.Config.GetAllocatedChannels(false).Where(c => c.LocationID.Equals(locationId)).FirstOrDefault();
                                if (matchingChannel != null)
                                    GroupedChannels.Add(matchingChannel);
                            }
                            // Mirrors the group branch of UpdateSelectedChannels; if none of the
                            // members resolve, nothing is displayed.
                            if (GroupedChannels.Count > 0)
                            {
                                UserControl channelView = (UserControl)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelUCType(GroupedChannels[0].DataType)) ?? throw new NullReferenceException();
                                ChannelBaseVM channelVm = (ChannelBaseVM)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelVMType(GroupedChannels[0].DataType));
                                channelView.DataContext = channelVm ?? throw new NullReferenceException();
                                channelVm.SetDataModelObjects(GroupedChannels, Model.Config, Model.UseContext, ChannelBaseModel.EChannelType.Group, item.Name);
                                SelectedChannelVM selectedVM = new SelectedChannelVM(channelVm, channelView, item.Group);
                                SelectedChannels.Add(selectedVM);
                            }

                        }
                    }
                    else
                    {
                        //  Is not a group and a list already exists so add to list
                        if (SelectionType == ESelectionType.Collapse)
                        {
                            // In Collapse mode the channel joins the one non-group strip of its
                            // data type, or founds it if there is none.
                            SelectedChannelVM SelectedVM = SelectedChannels.Where(c => c.DataType == item.DataType && !c.IsGroup).FirstOrDefault();
                            if(SelectedVM == null)     //  no list exist of that type
                            {
                                UserControl channelView = (UserControl)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelUCType(item.DataType)) ?? throw new NullReferenceException();
                                ChannelBaseVM channelVm = (ChannelBaseVM)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelVMType(item.DataType));
                                channelView.DataContext = channelVm ?? throw new NullReferenceException();
                                List<IChannel> channels = new List<IChannel>() { item.Channel };
                                channelVm.SetDataModelObjects(channels, Model.Config, Model.UseContext, ChannelBaseModel.EChannelType.StandAlone, "");
                                SelectedChannelVM selectedVM = new SelectedChannelVM(channelVm, channelView, null);
                                SelectedChannels.Add(selectedVM);
                            }
                            else //  list exists
                            {
                                //  Check list contains channel already
                                if(SelectedVM.VM.Channels.Where(c=>c.LocationID.Equals(item.Channel.LocationID)).FirstOrDefault() == null)
                                {
                                    //  If not add and refresh
                                    SelectedVM.VM.Channels.Add(item.Channel);
                                    // The strip was extended in place, so Refresh is called
                                    // because no collection event on SelectedChannels reaches it.
                                    SelectedVM.VM.Refresh();
                                }
                            }
                        }
                        else // channels are expanded individually
                        {
                            //  Check that a matching channel doesn't already exist. Only single channels that are currently not being displayed can be added to the selected list.
                            SelectedChannelVM SelectedVM = SelectedChannels.Where(c => c.DataType == item.DataType && c.VM.Channels[0].LocationID.Equals(item.Channel.LocationID)).FirstOrDefault(); 
                            if(SelectedVM == null)
                            {
                                UserControl channelView = (UserControl)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelUCType(item.DataType)) ?? throw new NullReferenceException();
                                ChannelBaseVM channelVm = (ChannelBaseVM)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelVMType(item.DataType));
                                channelView.DataContext = channelVm ?? throw new NullReferenceException();
                                List<IChannel> channels = new List<IChannel>() { item.Channel };
                                channelVm.SetDataModelObjects(channels, Model.Config, Model.UseContext, ChannelBaseModel.EChannelType.StandAlone, "");
                                SelectedChannelVM selectedVM = new SelectedChannelVM(channelVm, channelView, null);
                                SelectedChannels.Add(selectedVM);
                            }
                        }
                    }
                }
                else
                {
                    // Unticking a group removes its whole strip, which
                    // SelectedChannels_CollectionChanged then releases.
                    if(item.IsGroup)
                    {
                        SelectedChannelVM SelectedVM = SelectedChannels.Where(c => c.DataType == item.DataType && c.IsGroupMatch(item.Group)).FirstOrDefault();
                        if (SelectedVM != null)
                            SelectedChannels.Remove(SelectedVM);
                    }
                    else
                    {
                        if (SelectionType == ESelectionType.Collapse)
                        {
                            SelectedChannelVM SelectedVM = SelectedChannels.Where(c => c.DataType == item.DataType && !c.IsGroup).FirstOrDefault();
                            //  Remove channel from list
                            if (SelectedVM != null)
                            {
                                // The last channel of a collapsed strip takes the whole strip with
                                // it. Otherwise only that channel is taken out and the strip
                                // stays.
                                if (SelectedVM.VM.Channels.Count == 1)
                                {
                                    SelectedChannels.Remove(SelectedVM);
                                }
                                else
                                {
                                    IChannel removeChannel = SelectedVM.VM.Channels.Where(c => c.LocationID.Equals(item.Channel.LocationID)).FirstOrDefault();
                                    if (removeChannel != null)
                                    {
                                        //  if this is the selected channel then select another channel
                                        if (SelectedVM.VM.SelectedChannel.Equals(removeChannel))
                                        {
                                            SelectedVM.VM.SelectedChannel = SelectedVM.VM.Channels.Where(c => !c.Equals(removeChannel)).FirstOrDefault();
                                        }
                                        //  Remove
                                        SelectedVM.VM.Channels.Remove(removeChannel);
                                    }
                                }
                                // Refresh runs even when the strip itself has just been removed.
                                SelectedVM.VM.Refresh();
                            }
                        }
                        else // channels are expanded so remove the individual channel
                        {
                            // Only the strip whose first channel has this location is removed; the
                            // other strips of the same type stay.
                            SelectedChannelVM SelectedVM = SelectedChannels.Where(c => c.DataType == item.DataType && c.VM.Channels[0].LocationID.Equals(item.Channel.LocationID)).FirstOrDefault();
                            if(SelectedVM != null)
                            {
                                SelectedChannels.Remove(SelectedVM);
                            }
                        }
                    }
                }
            }
        }

        #region Commands

        /// <summary>
        /// Each command is created on first read and then cached, so bindings always receive the
        /// same instance.
        /// </summary>
        private ICommand _NameEditCommand;
        public ICommand NameEditCommand
        {
            get
            {
                if (_NameEditCommand == null)
                {
                    _NameEditCommand = new RelayCommand((param) => ExecuteNameEditCommand(param), (param) => true);
                }
                return _NameEditCommand;
            }
        }

        /// <summary>
        /// Puts the currently selected item into name editing, if there is one.
        /// </summary>
        private void ExecuteNameEditCommand(object e)
        {
            if(SelectedItem != null)
                SelectedItem.IsEditMode = true;
        }

        private ICommand _ExitNameEditCommand;
        public ICommand ExitNameEditCommand
        {
            get
            {
                if (_ExitNameEditCommand == null)
                {
                    _ExitNameEditCommand = new RelayCommand((param) => ExecuteExitNameEditCommand(param), (param) => true);
                }
                return _ExitNameEditCommand;
            }
        }

        /// <summary>
        /// Leaves edit mode first, then has the item reload its name through RefreshName.
        /// </summary>
        private void ExecuteExitNameEditCommand(object e)
        {
            if (SelectedItem != null)
            {
                SelectedItem.IsEditMode = false;
                SelectedItem.RefreshName();
            }
        }

        private ICommand _CopyCommand;
        public ICommand CopyCommand
        {
            get
            {
                if (_CopyCommand == null)
                {
                    _CopyCommand = new RelayCommand((param) => ExecuteCopyCommand(), (param) => CanCopyCommand());
                }
                return _CopyCommand;
            }
        }

        /// <summary>
        /// Copies through the model from the selected item's channel, which is null for a group
        /// item.
        /// </summary>
        private void ExecuteCopyCommand()
        {
            if(SelectedItem != null)
                Model.Copy(SelectedItem.Channel);
        }

        /// <summary>
        /// Also serves as the command's CanExecute, so the model decides whether the selected
        /// channel can be copied.
        /// </summary>
        public bool CanCopyCommand()
        {
            return SelectedItem != null && Model.CanCopy(SelectedItem.Channel);
        }

        private ICommand _PasteCommand;
        public ICommand PasteCommand
        {
            get
            {
                if (_PasteCommand == null)
                {
                    _PasteCommand = new RelayCommand((param) => ExecutePasteCommand(), (param) => CanPasteCommand());
                }
                return _PasteCommand;
            }
        }

        /// <summary>
        /// Pastes onto a one-element list holding the selected item's channel.
        /// </summary>
        private void ExecutePasteCommand()
        {
            if (SelectedItem == null)
                return;

            Model.Paste(new List<IChannel>() { SelectedItem.Channel });
        }

        public bool CanPasteCommand()
        {
            // A group item has no channel to paste onto.
            return SelectedItem?.Channel != null && Model.CanPaste(new List<IChannel>() { SelectedItem.Channel });
        }

        #endregion
    }
}
