/*
 * Keeps one view model and UserControl pair for each shown channel or channel group of the shared
 * channel model reached through MainVM. The list is rebuilt whenever the model asks for a rebuild
 * or its data model changes. Each pair's view model is activated once live values are received.
 * Entering the view builds the list the first time and only reactivates it after that. Leaving the
 * view deactivates the view models and closes their dialogs but keeps them, so they can be reused
 * on the next entry.
 */
using WeldeNor;
using CommonUI.Enumerations;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.Models;
using CommonUI.Properties;
using CommonUI.ViewModels;
using CommonUI.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Window = System.Windows.Window;

namespace Kanab.ViewModels
{
    public class ChannelViewVM : ViewModelSupport.ViewModelBase, IViewProvider
    {
        private RelayCommand _ShowAvailableDevicesCommand;

        public ChannelViewVM(MainVM mainVM)
        {
            MainVM = mainVM;

            VisibleChannels = new ObservableCollection<Tuple<ChannelBaseVM, UserControl>>();

            Model.RebuildChannelList += Model_RebuildChannelList;
            Model.LiveValuesReceivedChanged += Model_LiveValuesReceivedChanged;
            Model.DataModelChanged += Model_DataModelChanged;
            // Loads the first configuration from the kernel manager; First throws if there is
            // none.
            Model.SetDataModelObjects(new ConfigModel(Model.KernelManager.GetAllConfig().First()),
                EUseContext.Normal);
        }

        /// <summary>
        /// The channels are stopped, have their dialogs closed and are disposed, as on a rebuild.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Model.RebuildChannelList -= Model_RebuildChannelList;
            Model.LiveValuesReceivedChanged -= Model_LiveValuesReceivedChanged;
            Model.DataModelChanged -= Model_DataModelChanged;
            // Mirrors the teardown in BuildVisibleChannels, after the model events are unhooked so
            // a late event cannot rebuild the list.
            foreach (Tuple<ChannelBaseVM, UserControl> channelControlPair in VisibleChannels)
            {
                channelControlPair.Item1.Deactivate();

                if (channelControlPair.Item1.Dialog != null)
                {
                    channelControlPair.Item1.Dialog.Close();
                    channelControlPair.Item1.Dialog = null;
                }

                channelControlPair.Item1.Dispose();
            }

            base.Dispose(disposing);
        }

        private void Model_RebuildChannelList(object sender, EventArgs e)
        {
            BuildVisibleChannels();
        }

        private void Model_LiveValuesReceivedChanged(object sender, EventArgs e)
        {
            // A change to false does nothing here. Channels are only deactivated by ExitView, a
            // rebuild or Dispose.
            if (Model.LiveValuesReceived)
            {
                foreach (Tuple<ChannelBaseVM, UserControl> channelControlPair in VisibleChannels)
                {
                    channelControlPair.Item1.Activate();
                }
            }
        }

        private void Model_DataModelChanged(object sender, EventArgs e)
        {
            BuildVisibleChannels();
        }

        public MainVM MainVM { get; }

        /// <summary>
        /// Looked up through MainVM on each access, so the constructor and Dispose subscribe and
        /// unsubscribe through the same path.
        /// </summary>
        private Models.ChannelViewModel Model => MainVM.MainModel.ChannelViewModel;

        /// <summary>
        /// Each Item1 is the DataContext of its Item2. Both are created together in
        /// BuildVisibleChannels.
        /// </summary>
        public ObservableCollection<Tuple<ChannelBaseVM, UserControl>> VisibleChannels { get; private set; }

        public EViewLayout ViewLayout
        {
            get => Settings.Default.ChannelViewLayoutType;
            set
            {
                // Unspecified is ignored, so the stored layout and the binding stay unchanged.
                if (value != EViewLayout.Unspecified)
                {
                    Settings.Default.ChannelViewLayoutType = value;
                    RaisePropertyChanged(nameof(ViewLayout));
                }
            }
        }

        public ICommand ShowAvailableDevicesCommand
        {
            get
            {
                // Created on the first get and reused afterwards. Its can-execute check always
                // returns true.
                _ShowAvailableDevicesCommand ??= new RelayCommand(param =>
                    {
                        // Passes RecordDialogChange a factory for the dialog window. The factory
                        // builds the window but does not show it.
                        Model.RecordDialogChange(() =>
                        {
                            return ShowAvailableDevices();
                        });
                    }, param => true);

                return _ShowAvailableDevicesCommand;
            }
        }

        private static Window ShowAvailableDevices()
        {
            var view = new Views.AvailableDevicesDialog();

            // Each call gets a new dialog view model, which owns a new model of its own.
            var vm = new AvailableDevicesDialogVM();

            view.DataContext = vm;
            // Owned by the main window, so the dialog stays above it and closes with it.
            view.Owner = Application.Current.MainWindow;

            return view;
        }

        /// <summary>
        /// Stops, closes the dialog of and disposes every existing channel view model before
        /// rebuilding, so the same view model is never reused across rebuilds.
        /// </summary>
        public void BuildVisibleChannels()
        {
            foreach (Tuple<ChannelBaseVM, UserControl> channelControlPair in VisibleChannels)
            {
                channelControlPair.Item1.Deactivate();

                if (channelControlPair.Item1.Dialog != null)
                {
                    channelControlPair.Item1.Dialog.Close();
                    channelControlPair.Item1.Dialog = null;
                }

                channelControlPair.Item1.Dispose();
            }

            // Stand-alone channels are added first, then groups in the order of Model.Groups.
            VisibleChannels.Clear();

            List<CGroup> groups = Model.Groups;

            foreach (IChannel channel in Model.Channels)
            {
                // Only groups whose Type equals this channel's DataType are searched. Example:
                // channel A (type 3, location L1), group G (Type 3, members L1 and L2): A matches
                // G, so it gets no stand-alone entry and is shown only inside G.
                List<CGroup> containingGroups = groups
                    .Where(c => c.Type == (uint)channel.DataType)
                    .ToList();
                if (containingGroups.Count > 0)
                {
                    bool added = false;

                    foreach (CGroup group in containingGroups)
                    {
                        foreach (CLocationID locationID in group.MemberLocationIDs)
                        {
                            // A channel whose location is listed in a group of another Type is
                            // still shown stand-alone here, and it can also appear in that group
                            // below.
                            if (locationID.Equals(channel.LocationID))
                            {
                                added = true;
                                break;
                            }
                        }

                        if (added)
                            break;
                    }

                    if (added)
                        continue;
                }

                // Both the control type and the view model type come from the channel's DataType.
                // If the result is not the expected type, the exception stops the rebuild with
                // VisibleChannels only partly filled.
                if (Activator.CreateInstance(PropertyHelpers.DataTypeToChannelUCType(channel.DataType))
                    is not UserControl channelUC)
                {
                    throw new NullReferenceException();
                }

                if (Activator.CreateInstance(PropertyHelpers.DataTypeToChannelVMType(channel.DataType))
                    is not ChannelBaseVM channelVM)
                {
                    throw new NullReferenceException();
                }

                channelUC.DataContext = channelVM;

                // A stand-alone entry wraps exactly one channel.
                List<IChannel> channels = new() { channel };

                channelVM.SetDataModelObjects(channels, Model.Config, Model.UseContext, ChannelBaseModel.EChannelType.StandAlone);

                Tuple<ChannelBaseVM, UserControl> tuple = new(channelVM, channelUC);
                VisibleChannels.Add(tuple);
            }

            foreach (CGroup group in groups)
            {
                var members = new List<IChannel>();

                foreach (CLocationID locationID in group.MemberLocationIDs)
                {
                    // Locations with no matching channel are skipped. With G from the example
                    // above and no channel at L2, G is built from A alone. A group with no found
                    // members gets no entry.
                    var member = Model.Channels
                        .Where(c => c.LocationID.Equals(locationID))
                        .FirstOrDefault();
                    if (member != null)
                    {
                        members.Add(member);
                    }
                }

                if (members.Count > 0)
                {
                    // The whole group is shown with the control and view model type of its first
                    // found member.
                    if (Activator.CreateInstance(PropertyHelpers.DataTypeToChannelUCType(members[0].DataType))
                        is not UserControl channelUC)
                    {
                        throw new NullReferenceException();
                    }

                    if (Activator.CreateInstance(PropertyHelpers.DataTypeToChannelVMType(members[0].DataType))
                        is not ChannelBaseVM channelVM)
                    {
                        throw new NullReferenceException();
                    }

                    channelUC.DataContext = channelVM;

                    channelVM.SetDataModelObjects(members, Model.Config, Model.UseContext,
                        ChannelBaseModel.EChannelType.Group, group.Name);

                    Tuple<ChannelBaseVM, UserControl> tuple = new(channelVM, channelUC);
                    VisibleChannels.Add(tuple);
                }
            }

            // Activates the new view models at once if live data is already flowing. Otherwise
            // they wait for LiveValuesReceivedChanged.
            if (Model.LiveValuesReceived)
            {
                foreach (Tuple<ChannelBaseVM, UserControl> channelControlPair in VisibleChannels)
                {
                    channelControlPair.Item1.Activate();
                }
            }
        }

        #region IViewProvider

        public void EnterView()
        {
            // The first entry builds the list, and BuildVisibleChannels does its own activation.
            if (VisibleChannels.Count < 1)
            {
                BuildVisibleChannels();
            }
            else
            {
                //See if we should re-show the live data
                if (Model.LiveValuesReceived)
                {
                    foreach (Tuple<ChannelBaseVM, UserControl> channelControlPair in VisibleChannels)
                    {
                        channelControlPair.Item1.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike Dispose, this keeps the view models alive, so EnterView can reactivate them
        /// without a rebuild.
        /// </summary>
        public void ExitView()
        {
            foreach (Tuple<ChannelBaseVM, UserControl> channelControlPair in VisibleChannels)
            {
                channelControlPair.Item1.Deactivate();

                if (channelControlPair.Item1.Dialog != null)
                {
                    channelControlPair.Item1.Dialog.Close();
                    channelControlPair.Item1.Dialog = null;
                }
            }
        }

        #endregion IViewProvider
    }
}
