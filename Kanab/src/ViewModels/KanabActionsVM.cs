/*
 * Provides four WPF commands: send a project file, save the current document, restart the device
 * and restore factory defaults. Each command property builds a RelayCommand on its first read,
 * keeps it in a backing field and hands execution to a private method that ignores the command
 * parameter. The file actions open standard dialogs that start in the folder held in
 * Settings.Default.LastProjectPath and store the chosen folder back there. The device actions ask
 * for confirmation first. Static KanabModel methods do the actual work, and only the send path
 * uses the injected MainVM, for its UIProvider history.
 */
using Common;
using Common.Enumerations;
using CommonUI.Helpers;
using CommonUI.Properties;
using WeldeNor;
using Kanab.Models;
using Microsoft.Win32;
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Constants = Common.Constants;

namespace Kanab.ViewModels
{
    /// <summary>
    /// Commands for the device actions; each command is created on first read and then reused.
    /// </summary>
    public class KanabActionsVM
    {
        /// <summary>
        /// The constructor stores this reference without a null check, and ExecuteProjectSend is
        /// the only reader, so a null value matters only once a file is chosen for sending.
        /// </summary>
        private readonly MainVM mainVM;

        private ICommand sendProjectCommand;

        private ICommand saveProjectCommand;

        private ICommand restartDeviceCommand;

        private ICommand factoryDefaultsCommand;

        public KanabActionsVM(MainVM mainVM)
        {
            this.mainVM = mainVM;
        }

        public ICommand SendProjectCommand
        {
            get
            {
                // Since the null check runs on every read, every read after the first returns the
                // same RelayCommand instance, so bindings that read the property more than once
                // share one command.
                if (sendProjectCommand == null)
                {
                    sendProjectCommand = new RelayCommand(param =>
                    {
                        ExecuteProjectSend();
                    });
                }

                return sendProjectCommand;
            }
        }

        private void ExecuteProjectSend()
        {
            OpenFileDialog send = new()
            {
                Filter = Constants.KanabFileFilter,
                InitialDirectory = Settings.Default.LastProjectPath
            };

            if (send.ShowDialog() == true)
            {
                // History is cleared and paused around the send, so loading the project file
                // leaves no undo entries.
                mainVM.UIProvider.ClearHistory();
                mainVM.UIProvider.PauseHistory();

                // The full path the user picked is passed as is, and unlike the save path, no
                // result from the send is examined here.
                KanabModel.SendProjectFile(send.FileName);

                // The last-used folder is stored only after the user picks a file; a cancelled
                // dialog leaves it unchanged.
                Settings.Default.LastProjectPath = Path.GetDirectoryName(send.FileName);

                mainVM.UIProvider.ResumeHistory();
            }
        }

        public ICommand SaveProjectCommand
        {
            get
            {
                if (saveProjectCommand == null)
                {
                    saveProjectCommand = new RelayCommand(param =>
                    {
                        ExecuteSaveProject();
                    });
                }

                return saveProjectCommand;
            }
        }

        /// <summary>
        /// The method is static because it reads no instance state and only uses settings, the
        /// dialog and KanabModel.
        /// </summary>
        private static void ExecuteSaveProject()
        {
            // The suggested file name is the base name, then "_L", then the local time in the
            // format MMddyyHmmss, so it changes every second. Because "H" drops the leading zero,
            // hour 9 adds one digit while hour 14 adds two, and names vary in length.
            SaveFileDialog save = new()
            {
                InitialDirectory = Settings.Default.LastProjectPath,

                Filter = Constants.KanabFileFilter,

                FileName = string.Format(CultureInfo.InvariantCulture, "{0}_L{1}",
                    Constants.KanabBaseFileName, DateTime.Now.ToString("MMddyyHmmss",
                    CultureInfo.InvariantCulture))
            };

            if (save.ShowDialog() == true)
            {
                // Any code other than NoError gets the same generic not-saved message, and the
                // specific code is not shown to the user.
                if (KanabModel.SaveDocument(save.FileName) != EErrorCode.NoError)
                {
                    C1MessageBox.Show(Resources.FileNotSavedToDiskEllipsis, Resources.Error);
                }

                // The folder is remembered even when saving fails.
                Settings.Default.LastProjectPath = Path.GetDirectoryName(save.FileName);
            }
        }

        public ICommand RestartDeviceCommand
        {
            get
            {
                if (restartDeviceCommand == null)
                {
                    restartDeviceCommand = new RelayCommand(param =>
                    {
                        ExecuteDeviceRestart();
                    });
                }

                return restartDeviceCommand;
            }
        }

        /// <summary>
        /// The prompt fills ConfirmFormattable with Restart plus a question mark, using the current
        /// culture because the text is shown to the user.
        /// </summary>
        private static void ExecuteDeviceRestart()
        {
            // Both the reboot and the factory reset run only after an explicit Yes.
            if (C1MessageBox.Show(string.Format(CultureInfo.CurrentCulture,
                Resources.ConfirmFormattable, Resources.Restart + "?"),
                Resources.Warning, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                KanabModel.ExecuteRebootSequence();
            }
        }

        public ICommand FactoryDefaultsCommand
        {
            get
            {
                if (factoryDefaultsCommand == null)
                {
                    factoryDefaultsCommand = new RelayCommand(param =>
                    {
                        ExecuteFactoreDefault();
                    });
                }

                return factoryDefaultsCommand;
            }
        }

        private static void ExecuteFactoreDefault()
        {
            // This prompt uses Confirm as its title, where the restart prompt uses Warning. Any
            // answer other than Yes leaves the device untouched.
            if (C1MessageBox.Show(string.Format(CultureInfo.CurrentCulture,
                Resources.ConfirmFormattable, Resources.RestoreDefaults + "?"),
                Resources.Confirm, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                KanabModel.ExecuteFactoryDefaultSequence();
            }
        }
    }
}
