/*
 * Keeps the macro tab's list of the subroom's macros in step with the model. Adding and deleting
 * only send commands to BusinessManager. The list itself is rebuilt from model.Subroom.Macros on
 * EnterView and whenever BusinessManager reports an add, delete or update macro command, and that
 * refresh is queued on the UI dispatcher. The constructor's subscription to the manager's event
 * lasts until Dispose.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using BusinessModels;
using Common;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.Models;
using WeldeNor;
using ViewModelSupport;

namespace MacroCommand.ViewModel
{
    /// <summary>
    /// The macro list of the channel view's subroom: the macros, a new macro by name, and
    /// deleting one; every change goes to BusinessManager as a command.
    /// </summary>
    public class CmdEditorVM : ViewModelBase, IViewProvider
    {
        private readonly ChannelViewModel model;
        private ICommand addMacroCommand;
        private ICommand deleteMacroCommand;

        public CmdEditorVM(ChannelViewModel model)
        {
            this.model = model;
            BusinessManager.Manager.CommandReceived += BusinessManager_CommandReceived;
        }

        public ObservableCollection<CMacro> Macros { get; } = new ObservableCollection<CMacro>();

        public string NewMacroName { get; set; }

        /// <summary>
        /// Created on first read, this command can run only while NewMacroName holds non-whitespace
        /// text, and it sends that name with the subroom's location.
        /// </summary>
        public ICommand AddMacroCommand => addMacroCommand ?? (addMacroCommand = new RelayCommand(
            param => BusinessManager.Manager.SendCommand(new CAddMacroCmd
            {
                Macro = new CMacro { Name = NewMacroName },
                RoomLocationID = new CLocationID(model.Subroom.RoomLocationID)
            }),
            param => !string.IsNullOrWhiteSpace(NewMacroName)));

        /// <summary>
        /// Deletes the macro given as the parameter.
        /// </summary>
        public ICommand DeleteMacroCommand => deleteMacroCommand ?? (deleteMacroCommand = new RelayCommand(
            param => BusinessManager.Manager.SendCommand(new CDeleteMacroCmd
            {
                RoomLocationID = new CLocationID(model.Subroom.RoomLocationID),
                MacroRoomLocationID = new CLocationID(((CMacro)param).RoomLocationID)
            }),
            param => param is CMacro));

        public void EnterView()
        {
            RefreshMacros();
        }

        public void ExitView()
        {
        }

        private void RefreshMacros()
        {
            // Clearing and re-adding makes the list match the subroom's macros in their order,
            // whatever the change was.
            Macros.Clear();
            foreach (CMacro macro in model.Subroom.Macros)
            {
                Macros.Add(macro);
            }
        }

        private void BusinessManager_CommandReceived(object sender, CommandReceivedEventArgs e)
        {
            if (e.Cmd is CAddMacroCmd || e.Cmd is CDeleteMacroCmd || e.Cmd is CUpdateMacroCmd)
            {
                // BeginInvoke queues the refresh on the UI thread, which the bound
                // ObservableCollection needs, and returns without waiting for it.
                Application.Current.Dispatcher.BeginInvoke(new Action(RefreshMacros));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Without this, the manager's event would keep calling a disposed view model and keep
            // it alive.
            BusinessManager.Manager.CommandReceived -= BusinessManager_CommandReceived;
            base.Dispose(disposing);
        }
    }
}
