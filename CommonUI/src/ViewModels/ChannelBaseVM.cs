/*
 * Exposes a channel strip's ChannelBaseModel to WPF bindings: most properties forward to Model,
 * and the commands call the model's sync, copy and paste methods or open block editor dialogs.
 * Assigning Model subscribes to its DataModelChanged event. For Adhoc and Group strips, that event
 * rebuilds GroupChannels, with one StandAlone child view model and its control per channel.
 * Activate, Deactivate and Dispose pass from this strip down to those children. Editors are opened
 * through ShowDialog, which keeps the open dialog in Dialog until it closes, so that disposal can
 * close it.
 */
using CommonUI.Helpers;
using CommonUI.Models;
using CommonUI.Views;
using WeldeNor;
using static WeldeNor.Constants;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// Defines the ViewModel for a B-MAC CT ChannelStrip
    /// </summary>
    public abstract class ChannelBaseVM : ViewModelSupport.ViewModelBase
    {
        /// <summary>
        /// The current Model is unsubscribed and disposed here, along with any child strips, whose
        /// open dialogs are closed first.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // GroupChannels stays null on strips that never built children, such as StandAlone
            // ones, so the check skips them. Each child's open editor is closed before that child
            // is disposed.
            if (this.GroupChannels != null)
            {
                foreach (Tuple<ChannelBaseVM, UserControl> channel in this.GroupChannels)
                {
                    channel.Item1.Dialog?.Close();
                    channel.Item1.Dispose();
                }
            }

            // Unsubscribing before disposing the model means a late DataModelChanged cannot
            // rebuild children on a strip that is being torn down.
            if (this.Model != null)
            {
                this.Model.DataModelChanged -= this.Model_DataModelChanged;
                this.Model.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Only Adhoc and Group strips build child strips. Each data model change rebuilds the
        /// whole list: the old child view models have their dialogs closed and are disposed, the
        /// list is cleared, and one control and view model are created per channel.
        /// </summary>
        private void Model_DataModelChanged(object sender, EventArgs e)
        {
            if (this.ChannelType != Models.ChannelBaseModel.EChannelType.Adhoc && this.ChannelType != Models.ChannelBaseModel.EChannelType.Group)
                return;

            // The first event creates the collection. Later events reuse the same instance, so a
            // view bound to GroupChannels sees a Clear followed by Adds and keeps its binding.
            if (this.GroupChannels == null)
                this.GroupChannels = new ObservableCollection<Tuple<ChannelBaseVM, UserControl>>();
            else
            {
                foreach (Tuple<ChannelBaseVM, UserControl> channel in this.GroupChannels)
                {
                    channel.Item1.Dialog?.Close();
                    channel.Item1.Dispose();
                }

                this.GroupChannels.Clear();
            }

            // One child per channel, in the order of Channels. For example, a group of three
            // channels ends up with three tuples.
            foreach (IChannel channel in this.Channels)
            {
                // The channel's DataType picks both the control type and the view model type
                // through PropertyHelpers. Activator.CreateInstance needs a public parameterless
                // constructor on each of them.
                UserControl uiInst = (UserControl)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelUCType(channel.DataType));
                if (uiInst == null)
                    throw new NullReferenceException();

                ChannelBaseVM vmInst = (ChannelBaseVM)Activator.CreateInstance(PropertyHelpers.DataTypeToChannelVMType(channel.DataType));
                // The view model becomes the control's DataContext before its Model is filled. A
                // null instance throws instead of leaving a control without a context.
                uiInst.DataContext = vmInst ?? throw new NullReferenceException();

                List<IChannel> dataModels = new List<IChannel>() { channel };

                // The child receives a one-item list together with this strip's Config and
                // UseContext. StandAlone is passed as its group type.
                vmInst.Model.SetDataModelObjects(dataModels, this.Model.Config, this.Model.UseContext, ChannelBaseModel.EChannelType.StandAlone);

                var tuple = new Tuple<ChannelBaseVM, UserControl>(vmInst, uiInst);
                this.GroupChannels.Add(tuple);
            }
        }

        /// <summary>
        /// Backing field for Model. It is null until a derived class assigns Model, normally in its
        /// constructor.
        /// </summary>
        private ChannelBaseModel _Model;

        protected ChannelBaseModel Model
        {
            get => _Model;

            set
            {
                // The setter subscribes the handler, so Model must be assigned before the model
                // raises DataModelChanged. Otherwise that change is missed and no children are
                // built.
                _Model = value;
                if(_Model != null)
                    Model.DataModelChanged += this.Model_DataModelChanged;
            }
        }

        #region ChannelBaseModel Properties

        /// <summary>
        /// These forwarders read Model without a null check, so bindings must not read them before
        /// Model is assigned.
        /// </summary>
        public ObservableCollection<WeldeNor.IChannel> Channels => Model.Channels;

        public ObservableCollection<Tuple<ChannelBaseVM, UserControl>> GroupChannels { get; private set; }

        public WeldeNor.IChannel SelectedChannel
        {
            get => Model.SelectedChannel;
            set => Model.SelectedChannel = value;
        }

        public ChannelBaseModel.EChannelType ChannelType => Model.ChannelType;

        public EDataType DataType => Model.DataType;

        public string GroupName => Model.GroupName;

        public bool IsConnected => Model.IsConnected;

        /// <summary>
        /// Holds the currently open editor dialog, or null. Dispose and the rebuild above call
        /// Close on it through this property.
        /// </summary>
        public PropertyDialog Dialog
        {
            get;
            set;
        }
        #endregion

        #region IChannel Properties
        public string Name
        {
            get => Model.Name;
            set => Model.Name = value;
        }

        public int NameMaxLength => (int)CChannelBase.NameMax;

        public byte Mute
        {
            get => Model.Mute;
            set => Model.Mute = value;
        }
        
        public bool MuteIndeterminate => Model.MuteIndeterminate;

        /// <summary>
        /// A fader's value is snapped to GainIncrement, the only steps CChannelBase.Gain takes.
        /// </summary>
        public virtual decimal Gain
        {
            get => Model.Gain;
            set => Model.Gain = PropertyHelpers.RoundInc(value, GainIncrement);
        }

        public virtual decimal GainMin => CChannelBase.GainMin;

        public virtual decimal GainMax => CChannelBase.GainMax;

        public decimal GainIncrement => CChannelBase.GainIncrement;

        public decimal GainPrecision => (decimal)CChannelBase.GainPrecision;

        /// <summary>
        /// "F1" shows gain with one decimal place, so -12.5 shows as "-12.5" and 3 shows as "3.0".
        /// </summary>
        public string GainFormatString => "F1";

        public virtual bool GainIndeterminate => Model.GainIndeterminate;

        public bool AreMetersAvailable => Model.AreMetersAvailable;
                
        /// <summary>
        /// The model's presence value is cast to EAudioPresenceValue here, so the view binds to the
        /// enum.
        /// </summary>
        public EAudioPresenceValue PresenceValue => (EAudioPresenceValue)Model.PresenceValue;
        #endregion

        #region ExtendedChannelVM Properties
        public bool IsAutoSyncVisible => Model.IsAutoSyncVisible;

        public bool IsSyncAllAvailable => Model.IsSyncAllAvailable;

        public bool IsAutoSync
        {
            get => Model.IsAutoSync;
            set => Model.IsAutoSync = value;
        }

        /// <summary>
        /// Uses the same Adhoc/Group test that decides whether Model_DataModelChanged builds child
        /// strips.
        /// </summary>
        public bool IsSyncAvailable => (this.Model.ChannelType == Models.ChannelBaseModel.EChannelType.Adhoc || this.Model.ChannelType == Models.ChannelBaseModel.EChannelType.Group);

        public bool IsGroupExpanded { get; set; }

        public string SortValue
        {
            get
            {
                // FindIndex gives -1 for a type that is not in ChannelSortOrder, and the +1 turns
                // that into 0. This needs at least one channel, because Channels[0] throws on an
                // empty list.
                int index = Array.FindIndex(CommonUIConstants.ChannelSortOrder, r => r == this.Model.Channels[0].DataType) + 1;
                
                // For the type at position 0, index becomes 2. A Group of that type gets 1, giving
                // "0001" plus Name, while other strips get "0002" plus Name. A group therefore
                // sorts just ahead of the other strips of its type, and the fixed four digits keep
                // the string comparison in type order.
                index *= 2;
                index -= this.Model.ChannelType == Models.ChannelBaseModel.EChannelType.Group ? 1 : 0;

                return index.ToString("0000", CultureInfo.CurrentCulture) + Model.Name;
            }
        }

        public bool AllowExpandingGroups => (ChannelType == Models.ChannelBaseModel.EChannelType.Group);

        /// <summary>
        /// The reference is shown for groups and for any strip that combines more than one channel.
        /// </summary>
        public bool ReferenceVisible => (ChannelType == Models.ChannelBaseModel.EChannelType.Group) || (Channels.Count > 1);
        #endregion

        #region Block editors

        /// <summary>
        /// Fills the editor view model with this strip's Config, a new list copied from Channels,
        /// the current selection, the auto-sync flag, the type and the group name. The cast on the
        /// next line then selects the general overload.
        /// </summary>
        protected void ShowDialog(ExtendedChannelVM vm, UserControl uc, string title)
        {
            vm.SetDataModelObjects(this.Model.Config, new List<IChannel>(this.Channels), this.SelectedChannel, this.Model.UseContext, this.Model.IsAutoSync, this.ChannelType, this.GroupName);

            this.ShowDialog((ViewModelSupport.ViewModelBase)vm, uc, title);
        }

        /// <summary>
        /// Shows uc, with its filled view model vm as DataContext, in a modal property dialog. The
        /// title joins the editor's name and the strip name, so "Filters" on "Out 1" gives
        /// "Filters - Out 1".
        /// </summary>
        protected void ShowDialog(ViewModelSupport.ViewModelBase vm, UserControl uc, string title)
        {
            uc.DataContext = vm;

            // Dialog is set before the dialog is shown, so Dispose can close it. Any earlier
            // reference held in Dialog is replaced.
            this.Dialog = new PropertyDialog();
            this.Dialog.Title = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", title, this.Name);
            this.Dialog.presenter.Content = uc;
            // Dialog_Closed clears the reference again once the user closes the window.
            this.Dialog.Closed += new System.EventHandler(this.Dialog_Closed);
            // BeginInvoke queues the modal ShowDialog on the UI dispatcher, so the command returns
            // first. The blocking modal loop runs afterwards, at Normal priority.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.Dialog.ShowDialog();
            }), System.Windows.Threading.DispatcherPriority.Normal);
        }

        private void Dialog_Closed(object sender, EventArgs e)
        {
            // Removing the handler and nulling Dialog releases the window, so a later
            // Dialog?.Close() in Dispose or in a rebuild does nothing.
            if (this.Dialog != null)
            {
                this.Dialog.Closed -= Dialog_Closed;
                this.Dialog = null;
            }
        }

        /// <summary>
        /// A command that opens the editor of the selected channel's TBlock. One strip view serves
        /// several channel types, and a block's button also shows (on some microphones switches)
        /// the block's state, so the command stays enabled and opens nothing on a channel without
        /// that block.
        /// </summary>
        private RelayCommand EditorCommand<TBlock>(Func<ExtendedChannelVM> newVM, Func<UserControl> newView, string title)
        {
            return new RelayCommand(param =>
            {
                // The type test is also false when no channel is selected, so a null selection
                // opens nothing.
                if (this.SelectedChannel is TBlock)
                    this.ShowDialog(newVM(), newView(), title);
            });
        }

        private RelayCommand _AudioFilterPropertiesCommand;
        private RelayCommand _AgcPropertiesCommand;
        private RelayCommand _GatePropertiesCommand;
        private RelayCommand _DelayPropertiesCommand;
        private RelayCommand _AecPropertiesCommand;
        private RelayCommand _HDAecPropertiesCommand;
        private RelayCommand _SignalGeneratorPropertiesCommand;
        private RelayCommand _GraphicEqualizerPropertiesCommand;
        private RelayCommand _FeedbackEliminationPropertiesCommand;

        /// <summary>
        /// The ??= builds each command on first read and returns that same instance afterwards. The
        /// factory delegates run on every click, so each opening gets a fresh view model and
        /// control.
        /// </summary>
        public ICommand AudioFilterPropertiesCommand => _AudioFilterPropertiesCommand ??= EditorCommand<IHaveFilters>(() => new AudioFilterVM(), () => new AudioFilterUC(), CommonUI.Properties.Resources.Filters);

        public ICommand AgcPropertiesCommand => _AgcPropertiesCommand ??= EditorCommand<IHaveAGC>(() => new AgcVM(), () => new AgcUC(), CommonUI.Properties.Resources.AGC);

        public ICommand GatePropertiesCommand => _GatePropertiesCommand ??= EditorCommand<IHaveGate>(() => new ExtendedChannelVM<GateModel>(), () => new GateUC(), CommonUI.Properties.Resources.Gate);

        public ICommand DelayPropertiesCommand => _DelayPropertiesCommand ??= EditorCommand<IHaveDelay>(() => new ExtendedChannelVM<DelayModel>(), () => new DelayUC(), CommonUI.Properties.Resources.Delay);

        public ICommand AecPropertiesCommand => _AecPropertiesCommand ??= EditorCommand<IHaveEchoCanceller>(() => new ExtendedChannelVM<EchoCancellerModel>(), () => new EchoCancellerUC(), CommonUI.Properties.Resources.AEC);

        public ICommand HDAecPropertiesCommand => _HDAecPropertiesCommand ??= EditorCommand<IHaveHDEchoCanceller>(() => new ExtendedChannelVM<HDEchoCancellerModel>(), () => new HDEchoCancellerUC(), CommonUI.Properties.Resources.HDAEC);

        public ICommand SignalGeneratorPropertiesCommand => _SignalGeneratorPropertiesCommand ??= EditorCommand<IHaveSignalGenerator>(() => new ExtendedChannelVM<SignalGeneratorModel>(), () => new SignalGeneratorUC(), CommonUI.Properties.Resources.SignalGenerator);

        public ICommand GraphicEqualizerPropertiesCommand => _GraphicEqualizerPropertiesCommand ??= EditorCommand<IHaveGraphicEqualizer>(() => new GraphicEqualizerVM(), () => new GraphicEqualizerUC(), CommonUI.Properties.Resources.GraphicEQ);

        public ICommand FeedbackEliminationPropertiesCommand => _FeedbackEliminationPropertiesCommand ??= EditorCommand<IHaveFeedbackElimination>(() => new FeedbackEliminationVM(), () => new FeedbackEliminationUC(), CommonUI.Properties.Resources.FeedbackEliminator);
        #endregion

        /// <summary>
        /// The public way to fill a strip. Model_DataModelChanged calls a child's Model directly
        /// instead, and groupName defaults to an empty string there.
        /// </summary>
        public void SetDataModelObjects(List<IChannel> dataModels, CommonUI.Models.ConfigModel config, Enumerations.EUseContext useContext, Models.ChannelBaseModel.EChannelType groupType, string groupName="")
        {
            this.Model.SetDataModelObjects(dataModels, config, useContext, groupType, groupName);
        }

        /// <summary>
        /// The strip's own model is activated before its children, in GroupChannels order.
        /// Deactivate below follows the same order.
        /// </summary>
        public void Activate()
        {
            this.Model.Activate();

            if (this.GroupChannels != null)
            {
                foreach (var ch in this.GroupChannels)
                {
                    ch.Item1.Activate();
                }
            }
        }

        public void Deactivate()
        {
            this.Model.Deactivate();

            if (this.GroupChannels != null)
            {
                foreach (var ch in this.GroupChannels)
                {
                    ch.Item1.Deactivate();
                }
            }
        }

        public void Refresh()
        {
            // In WPF, an empty property name tells bindings that every property has changed, so
            // each bound value is read again.
            this.RaisePropertyChanged(string.Empty);
        }

        private RelayCommand _SyncGainCommand;

        /// <summary>
        /// The command returns the button on the Channel UserControl. 
        /// The command performes the propagation of the gain value
        /// </summary>
        public virtual ICommand SyncGainCommand
        {
            get
            {
                if (_SyncGainCommand == null)
                {
                    // The second lambda always returns true, so the gain sync button is never
                    // disabled. The other sync commands here work the same way.
                    _SyncGainCommand = new RelayCommand(
                        param => Model.SyncGain(),
                        param => { return true; }
                        );
                }
                return _SyncGainCommand;
            }
        }

        private RelayCommand _SyncMuteCommand;

        /// <summary>
        /// Performs the SYNC Mute command.
        /// </summary>
        public ICommand SyncMuteCommand
        {
            get
            {
                if (_SyncMuteCommand == null)
                {
                    _SyncMuteCommand = new RelayCommand(
                        param => Model.SyncMute(),
                        param => { return true; }
                        );
                }
                return _SyncMuteCommand;
            }
        }

        private ICommand _copyCommand;

        /// <summary>
        /// The command performs the copy operation for the IChannel object. 
        /// </summary>
        public ICommand CopyCommand
        {
            get
            {
                if (_copyCommand == null)
                {
                    // Unlike the sync commands, copy is enabled only while Model.CanCopy returns
                    // true. Paste below depends on Model.CanPaste in the same way.
                    _copyCommand = new RelayCommand(
                        param => ExecuteCopyCommand(),
                        param => { return CanCopyCommand(); }
                        );
                }
                return _copyCommand;
            }
        }

        private void ExecuteCopyCommand()
        {
            Model.Copy();
        }

        public bool CanCopyCommand()
        {
            return Model.CanCopy();
        }

        private ICommand _pasteCommand;
        public ICommand PasteCommand
        {
            get
            {
                if (_pasteCommand == null)
                {
                    _pasteCommand = new RelayCommand(
                        param => ExecutePasteCommand(),
                        param => { return CanPasteCommand(); }
                        );
                }
                return _pasteCommand;
            }
        }

        private void ExecutePasteCommand()
        {
            Model.Paste();
        }

        public bool CanPasteCommand()
        {
            return Model.CanPaste();
        }

        private ICommand _SyncAllCommand;

        /// <summary>
        /// Performes the Sync function for the actual DataType.
        /// </summary>
        public ICommand SyncAllCommand
        {
            get
            {
                if (_SyncAllCommand == null)
                {
                    _SyncAllCommand = new RelayCommand(
                        param => ExecuteSyncAllCommand(),
                        param => { return CanSyncAllCommand(); }
                        );
                }
                return _SyncAllCommand;
            }
        }

        private void ExecuteSyncAllCommand()
        {
            // The busy state is set before Model.SyncAll starts, and the call runs on the same
            // thread.
            UIServices.SetBusyState();
            Model.SyncAll();
        }

        public bool CanSyncAllCommand()
        {
            // Enabled only while the model's CanSyncAll is true.
            return Model.CanSyncAll;
        }
    }
}
