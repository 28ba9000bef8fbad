using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Aurora.Helpers;
using Aurora.Models;
using Aurora.ViewModels;
using Aurora.Views;
using BusinessModels;
using C1Logger;
using Common;
using Common.Enumerations;
using Common.Helpers;
using CommonUI;
using CommonUI.Enumerations;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using WeldeNor;
using Microsoft.Win32;
using ViewModelSupport;
using Constants = Common.Constants;

namespace Aurora
{
	/// <summary>
	/// The application main ViewModel
	/// </summary>
	public class MainVM : ViewModelBase
	{
		/// <summary>
		/// login token to local lock the device devcon to only request it once during connection
		/// </summary>
		private static readonly object _DevConLockObject = new object();

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		private MainVM()
		{
			// The model is created before any handler is hooked, since ConnectionModel and the
			// history handlers below read through MainModel.
			MainModel = new MainModel();
			MainModel.PropertyChanged += MainModel_PropertyChanged;
			ProgressManager = new ProgressManager();

			// These subscriptions are undone in Dispose; any handler added here needs a matching
			// removal there, or the model and business layer keep this instance alive.
			ProgressManager.CancelEvent += ProgressDialogManager_CancelEvent;
			ConnectionModel.IncomingDeviceEvent += ConnectionModel_IncomingDeviceEvent;
			ConnectionModel.PropertyChanged += ConnectionModel_PropertyChanged;
			ConnectionModel.LiveValuesReceivedChanged += ConnectionModel_LiveValuesReceivedChanged;
			// Progress can arrive on a non-UI thread, so the handler marshals it to the dispatcher
			// before touching the ProgressManager.
			BusinessLogicManager.BLManager.DevOpsProgressEvent += ConnectionModel_Progress;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="baseUIProvider"></param>
		public MainVM(IUIProvider baseUIProvider) : this()
		{
			// UIProvider is assigned before SettingsVM is built because SettingsVM uses it for
			// theme changes.
			UIProvider = baseUIProvider;
			// must come after UIProvider is initialized (used for theme changes)
			SettingsVM = new SettingsVM(this);
			SettingsVM.GeneralSettingsVM.HistoryRecordingToggledEvent += GeneralSettingsVM_HistoryRecordingToggledEvent;
			// The handler is called once by hand so HistoryManagerVM.IsStopped matches the saved
			// EnableHistory setting at startup, before the user toggles anything.
			GeneralSettingsVM_HistoryRecordingToggledEvent(SettingsVM.GeneralSettingsVM, null);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Property for the command to open the log
		/// </summary>
		public ICommand OpenLogCommand
		{
			get
			{
				if (openLogCommand == null)
				{
					openLogCommand = new RelayCommand(param => ExecuteOpenLogCommand());
				}

				return openLogCommand;
			}
		}

		/// <summary>
		/// Property for the command to open the log viewer window
		/// </summary>
		public ICommand OpenLogViewerCommand
		{
			get
			{
				if (openLogViewerCommand == null)
				{
					openLogViewerCommand = new RelayCommand(param => ExecuteOpenLogViewerCommand());
				}

				return openLogViewerCommand;
			}
		}

		/// <summary>
		/// Property for the command to open CVTable webpage help
		/// </summary>
		public ICommand HelpCommand
		{
			get
			{
				if (helpCommand == null)
				{
					helpCommand = new RelayCommand(param => ExecuteHelpCommand());
				}

				return helpCommand;
			}
		}

		/// <summary>
		/// Property for the command to execute the AboutDialog
		/// </summary>
		public ICommand AboutCommand
		{
			get
			{
				if (aboutCommand == null)
				{
					aboutCommand = new RelayCommand(param => ExecuteAboutDialog(param));
				}

				return aboutCommand;
			}
		}

		/// <summary>
		/// Property for the command to open execute when a loaded event fires on an belonging UserControl.
		/// This isa bit unconventional but it shows how easy it is to add commanding support even to a base user control.
		/// By using this we need no code behind at all since the base control already supports commanding.
		/// For this to work we need to use an interactivity trigger.
		/// </summary>
		public ICommand WindowLoadedCommand
		{
			get
			{
				if (windowLoadedCommand == null)
				{
					windowLoadedCommand = new RelayCommand(param => this.ExecuteWindowLoadedCommand());
				}

				return windowLoadedCommand;
			}
		}

		/// <summary>
		/// Property for the command to disconnect device
		/// </summary>
		public ICommand DisconnectCommand
		{
			get
			{
				if (disconnectCommand == null)
				{
					disconnectCommand = new RelayCommand(
						param => this.ExecuteDisconnectCommand(),
						param => this.CanExecuteDisconnectCommand());
				}

				return disconnectCommand;
			}
		}

		/// <summary>
		/// property for the command to save a document
		/// </summary>
		public ICommand SaveProjectCommand
		{
			get
			{
				if (saveProjectCommand == null)
				{
					saveProjectCommand = new RelayCommand(
						param => this.ExecuteSaveProject(),
						param => this.CanExecuteSaveProject());
				}

				return saveProjectCommand;
			}
		}

		private bool CanExecuteSaveProject()
		{
			// Save, Save As and Close all share this check, so none of them is enabled without an
			// open project.
			return IsProjectOpen;
		}

		private void ExecuteSaveProject()
		{
			// if it's already there, just save it; otherwise ask for a file name
			if (MainModel.IsActiveProjectOnDisk)
			{
				// A project already on disk is saved to its current file name without a dialog; a
				// failure only shows a message and leaves the project open and dirty.
				if (MainModel.SaveProject(MainModel.ProjectModel.FileName) != Common.Enumerations.EErrorCode.NoError)
				{
					C1MessageBox.Show(CommonUI.Properties.Resources.FileNotSavedToDiskEllipsis, CommonUI.Properties.Resources.Error);
				}
			}
			else
			{
				SaveFileDialog dlg = new SaveFileDialog
				{
					InitialDirectory = CommonUI.Properties.Settings.Default.LastProjectPath,
					Filter = BusinessLogicManager.BLManager.ActiveProduct == EProduct.CP2 ? Constants.CP2FileFilters : Constants.AuroraFileFilters,
					FileName = MainModel.ProjectModel.FileName
				};

				if (dlg.ShowDialog() == true)
				{
					if (MainModel.SaveProject(dlg.FileName) != Common.Enumerations.EErrorCode.NoError)
					{
						C1MessageBox.Show(CommonUI.Properties.Resources.FileNotSavedToDiskEllipsis, CommonUI.Properties.Resources.Error);
					}
					else
					{
						// The last project folder is remembered only when the save succeeds.
						CommonUI.Properties.Settings.Default.LastProjectPath = Path.GetDirectoryName(dlg.FileName);
					}
				}
			}

			// Raised even when the dialog is cancelled; it is harmless because IsProjectOpen is
			// recomputed from MainModel.
			RaisePropertyChanged(nameof(IsProjectOpen));
		}

		/// <summary>
		/// property for the command to save a document with a new filename
		/// </summary>
		public ICommand SaveAsProjectCommand
		{
			get
			{
				if (saveAsProjectCommand == null)
				{
					saveAsProjectCommand = new RelayCommand(
						param => this.ExecuteSaveAsProject(),
						param => this.CanExecuteSaveProject());
				}

				return saveAsProjectCommand;
			}
		}

		private void ExecuteSaveAsProject()
		{
			SaveFileDialog dlg = new SaveFileDialog
			{
				InitialDirectory = CommonUI.Properties.Settings.Default.LastProjectPath,
				Filter = BusinessLogicManager.BLManager.ActiveProduct == EProduct.CP2 ? Constants.CP2FileFilters : Constants.AuroraFileFilters,
				FileName = MainModel.IsActiveProjectOnDisk ? Path.GetFileNameWithoutExtension(MainModel.ProjectModel.FileName): string.Empty
			};

			if (dlg.ShowDialog() == true)
			{
				if (MainModel.SaveAsProject(dlg.FileName) != Common.Enumerations.EErrorCode.NoError)
				{
					C1MessageBox.Show(CommonUI.Properties.Resources.FileNotSavedToDiskEllipsis, CommonUI.Properties.Resources.Error);
				}

				// Unlike a plain save, the folder is remembered here even if saving failed.
				CommonUI.Properties.Settings.Default.LastProjectPath = Path.GetDirectoryName(dlg.FileName);
			}

			RaisePropertyChanged(nameof(IsProjectOpen));
		}

		/// <summary>
		/// property for the command to close the project
		/// </summary>
		public ICommand CloseProjectCommand
		{
			get
			{
				if (closeProjectCommand == null)
				{
					closeProjectCommand = new RelayCommand(
						param => this.ExecuteCloseProject(),
						param => this.CanExecuteSaveProject());
				}

				return closeProjectCommand;
			}
		}

		private void ExecuteCloseProject()
		{
			CloseProject(showCancel: true, askToSave: true);
		}

        /// <summary>
        /// Whether the LogViewer window has not been opened yet
        /// </summary>
        public bool LogViewerWindowIsNotOpened => logViewerWindowIsNotOpened;

        /// <summary>
        /// Settings viewmodel
        /// </summary>
        public SettingsVM SettingsVM { get; }

		/// <summary>
		/// KanabHomeVM viewmodel
		/// </summary>
		public KanabHomeVM KanabHomeVM
		{
			get
			{
				if (kanabHomeVM == null)
				{
					kanabHomeVM = new KanabHomeVM(this);
				}

				return kanabHomeVM;
			}
		}

		/// <summary>
		/// HomeVM viewmodel
		/// </summary>
		public HomeVM HomeVM
		{
			get
			{
				if (homeVM == null)
				{
					homeVM = new HomeVM(this);
				}

				return homeVM;
			}
		}

		/// <summary>
		/// Gets the active project
		/// </summary>
		public ProjectModel ActiveProject
		{
			get { return MainModel.ProjectModel; }
		}

		/// <summary>
		/// Gets whether there is an active project
		/// </summary>
		public bool IsProjectOpen
		{
			get { return ActiveProject != null; }
		}

		/// <summary>
		/// Gets whether the active project is dirty
		/// </summary>
		public bool IsActiveProjectDirty
		{
			get { return MainModel.IsActiveProjectDirty; }
		}

		/// <summary>
		/// Gets whether history is visible (history is not visible if there's no project or if the general settings option is false)
		/// </summary>
		public bool IsHistoryVisible
		{
			get
			{
				return IsProjectOpen && SettingsVM.GeneralSettingsVM.EnableHistory;
			}
		}

		/// <summary>
		/// Header text
		/// </summary>
		public string AuroraHeader
		{
			get 
			{
				if (!IsProjectOpen)
				{
					return Constants.ConsoleAILite;
				}

				// The header shows only the file name, for example "C:\p\a.proj" gives "a.proj".
				return string.Format("{0} - {1}", Constants.ConsoleAILite, Path.GetFileName(ActiveProject?.FileName));
			}
		}

		/// <summary>
		/// Gets a reference to the BaseUIProvider
		/// </summary>
		public IUIProvider UIProvider { get; }

		/// <summary>
		/// Gets whether we're connected to a device
		/// </summary>
		public bool IsConnected
		{
			get { return BusinessLogicManager.BLManager.IsConnected; }
		}

		/// <summary>
		/// Gets the state of the device connection
		/// </summary>
		public EConnectionStatus ConnectionStatus
		{
			get { return ConnectionModel.ConnectionStatus; }
		}

		public ConnectionModel ConnectionModel
		{
			get { return MainModel.ConnectionModel; }
		}

		/// <summary>
		/// Gets the mainmodel contained by this instance.
		/// </summary>
		public MainModel MainModel { get; }

		/// <summary>
		/// Reference to the progress manager
		/// </summary>
		public ProgressManager ProgressManager { get; }

		/// <summary>
		/// History manager viewmodel. It gets instantiated when first asked for, and it's not disposed until closing.
		/// </summary>
		public HistoryManagerVM HistoryManagerVM
		{
			get
			{
				if(historyManager == null)
				{
					historyManager = new HistoryManagerVM(this);
				}

				return historyManager;
			}
		}
		#endregion

		#region Events Handlers
		/// <summary>
		/// Raised when live values have been received; resumes the history
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ConnectionModel_LiveValuesReceivedChanged(object sender, EventArgs e)
		{
			// Any live value resumes history, so edits during a connection are recorded after the
			// first values arrive.
			HistoryManagerVM.IsPaused = false;
		}

		/// <summary>
		/// Event fired when one of the properties in the GeneralSettingsVM changes.
		/// We handle it here because it's the MainVM that controls the IsHistoryVisible property and not the GeneralSettings directly
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GeneralSettingsVM_HistoryRecordingToggledEvent(object sender, EventArgs e)
		{
			if(sender is GeneralSettingsVM gsvm)
			{
				// if the history is either on and not stopped or off and stopped, nothing to do
				if(gsvm.EnableHistory && !HistoryManagerVM.IsStopped || !gsvm.EnableHistory && HistoryManagerVM.IsStopped)
				{
					return;
				}

				// if they are needing to turn history back on, it's easy. Just reset IsStopped
				if (gsvm.EnableHistory)
				{
					HistoryManagerVM.IsStopped = false;
				}
				else //otherwise we are turning history off and need to validate they are okay losing history
				{
					// Stopping history discards the undo and redo stacks, so the user is asked
					// only when there is something to lose.
					if(HistoryManagerVM.CanRedo || HistoryManagerVM.CanUndo)
					{
						if(C1MessageBox.Show(CommonUI.Properties.Resources.UndoRedoClearingWarning,
							CommonUI.Properties.Resources.Warning,
							MessageBoxButton.YesNo) == MessageBoxResult.Yes)
						{
							// no worry about flipping things back needed, so just mark history as stopped
							HistoryManagerVM.IsStopped = true;
						}
						else
						{
							// Declining sets the setting back on, which raises this event again;
							// the first check then returns early.
							gsvm.EnableHistory = true;
						}
					}
					else
					{
						HistoryManagerVM.IsStopped = true;
					}
				}
			}

			// either enabling or disabling changes the visibility property
			RaisePropertyChanged(nameof(IsHistoryVisible));
		}

        /// <summary>
        /// Event handler for change in connection model properties
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">Event arguments</param>
        private void ConnectionModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (nameof(ConnectionModel.ConnectionStatus) == e.PropertyName)
			{
				RaisePropertyChanged(nameof(ConnectionStatus));
			}

			// IsProjectOpen is raised on any connection change because an online connection
			// creates or removes the active project.
			RaisePropertyChanged(nameof(IsProjectOpen));
			RaisePropertyChanged(nameof(IsConnected));
		}

		/// <summary>
		/// Event handler for incoming device events.
		/// We use this to determine when to connect to a specific arrival device
		/// </summary>
		/// <param name="sender">The event sender</param>
		/// <param name="e">Event arguments</param>
		private void ConnectionModel_IncomingDeviceEvent(object sender, DeviceArrivalEventArgs e)
		{
			if (e.Arrival)
			{
				// Arrival events can overlap; the lock makes the state check and the connect start
				// one at a time so only one device is connected.
				lock (_DevConLockObject)
				{
					if (!IsConnected && !IsProjectOpen && (ConnectionStatus == EConnectionStatus.Disconnected))
					{
						// The last used device, or any device when none is remembered, connects at
						// once. Others wait 2000 ms so the preferred device can claim the
						// connection first.
						if (e.Device.DevicePath == CommonUI.Properties.Settings.Default.LastDevice ||
							string.IsNullOrEmpty(CommonUI.Properties.Settings.Default.LastDevice))
						{
							ConnectToDevice(e.Device);
						}
						else
						{
							// The task is not awaited, so the event handler returns at once and
							// exceptions from the delayed attempt are not seen here.
							ConnectWithDelay(e.Device, 2000);
						}
					}
				}
			}
		}
		private async Task ConnectWithDelay(CVTableDevice device, int delay)
		{
			await Task.Delay(delay).ContinueWith(_ =>
			{
				// The state is checked again after the delay because another device or a project
				// may have been taken in the meantime. This runs on a thread-pool thread and
				// takes the same lock as the arrival handler.
				lock (_DevConLockObject)
				{
					if (!IsConnected && !IsProjectOpen && (ConnectionStatus == EConnectionStatus.Disconnected))
					{
						ConnectToDevice(device);
					}
				}
			});
		}
		/// <summary>
		/// Event handler for live file ready events.
		/// This tells us when all the raw data has been downloaded & all of the modules present have been queried, but maybe not online values.
		/// Note that this event is raised pretty much immediately at this point in the connecting process,
		/// data gets much later via online values events
		/// </summary>
		/// <param name="sender">The event sender</param>
		/// <param name="e">Event arguments</param>
		private void ConnectionModel_LiveFileReadyEvent(object sender, LiveFileReadyEventArgs e)
		{
			// The online project is built before the UI provider is switched to the device's
			// product, so views load against a populated model.
			MainModel.PopulateOnlineProjectModel();
			UIProvider.LoadProvider(BusinessLogicManager.BLManager.ActiveProduct);

			RaisePropertyChanged(nameof(IsProjectOpen));
			RaisePropertyChanged(nameof(ConnectionStatus));
			RaisePropertyChanged(nameof(IsConnected));
		}

		/// <summary>
		/// Event handler for a lost device connection.
		/// </summary>
		/// <param name="sender">The event sender</param>
		/// <param name="e">Event arguments</param>
		private void ConnectionModel_DeviceConnectionLostEvent(object sender, DisconnectedEventArgs e)
		{
			// also closes the project
			if (!UIServices.IsCurrentThreadLegalForUI())
			{
				Application.Current.Dispatcher.Invoke(() =>
				{
					UIServices.CloseChildDialogs(Application.Current.MainWindow, false);
					// The project is closed without asking to save and without Cancel, because the
					// device it mirrors is gone.
					CloseProject(false, false);
				});
			}
			else
			{
				UIServices.CloseChildDialogs(Application.Current.MainWindow, false);
				CloseProject(false, false);
			}

			// Both handlers are removed here so the next ConnectToDevice adds them again without
			// firing twice.
			ConnectionModel.DeviceConnectionLostEvent -= ConnectionModel_DeviceConnectionLostEvent;
			ConnectionModel.LiveFileReadyEvent -= ConnectionModel_LiveFileReadyEvent;
			ConnectionModel.DisconnectFromActiveDevice();
			RaisePropertyChanged(nameof(ConnectionStatus));
			RaisePropertyChanged(nameof(IsConnected));
		}

		/// <summary>
		/// Handle ProgressEvents from Devops
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ConnectionModel_Progress(object sender, ProgressEventArgs e)
		{
 			UIServices.DispatcherExecute(() =>
            {
                ProgressManager.ManageProgress(e);
            }, System.Windows.Threading.DispatcherPriority.Send);
        }

        /// <summary>
        /// Event handler for the Cancel operation from the progress dialog manager
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The cancellation event args</param>
        private void ProgressDialogManager_CancelEvent(object sender, CancellationEventArgs e)
        {
            if (e.ProgressEventArgs != null && ConnectionModel.CancelOperation(e.ProgressEventArgs) == Common.Enumerations.EErrorCode.NoError)
            {
                UIServices.DispatcherExecute(() =>
                {
                    // After a successful cancel a finished progress report (100 of 100, no error)
                    // is sent so the dialog closes for that progress reason.
                    ProgressManager.ManageProgress(new ProgressEventArgs(EErrorCode.NoError, 0, 0, 100, e.ProgressEventArgs.ProgressReason, false));
                }, System.Windows.Threading.DispatcherPriority.Send);
            }
        }
        #endregion

        #region Command Executors
        /// <summary>
        /// Executes open log file command
        /// </summary>
        private void ExecuteOpenLogCommand()
        {
            // this should be rather exceptional since the logger should already have tried to create it
            if (!File.Exists(Logger.Log.CurrentLogFullFileName))
            {
                // Any of these failures is only logged; the shell open below is still tried and
                // can throw when the file is still missing.
                try
                {
                    File.Create(Logger.Log.CurrentLogFullFileName).Dispose();
                }
                catch (UnauthorizedAccessException excep)
                {
                    Logger.Log.LogIt(ELogLevels.LogError, "Failed creating log file: " + excep.Message);
                }
                catch (ArgumentException excep)
                {
                    Logger.Log.LogIt(ELogLevels.LogError, "Failed creating log file: " + excep.Message);
                }
                catch (PathTooLongException excep)
                {
                    Logger.Log.LogIt(ELogLevels.LogError, "Failed creating log file: " + excep.Message);
                }
                catch (DirectoryNotFoundException excep)
                {
                    Logger.Log.LogIt(ELogLevels.LogError, "Failed creating log file: " + excep.Message);
                }
                catch (NotSupportedException excep)
                {
                    Logger.Log.LogIt(ELogLevels.LogError, "Failed creating log file: " + excep.Message);
                }
            }

            // UseShellExecute is needed on .NET Core to open a file with its associated program;
            // the default there is false.
            Process.Start(new ProcessStartInfo(Logger.Log.CurrentLogFullFileName)
            {
                UseShellExecute = true
            });
        }

        /// <summary>
        /// Executes open log viewer command
        /// </summary>
        private void ExecuteOpenLogViewerCommand()
        {
            CommonUI.Views.LogViewerWindow logViewerWindow = new CommonUI.Views.LogViewerWindow { Owner = Application.Current.MainWindow };
            logViewerWindow.Closed += LogViewerWindow_Closed;
            logViewerWindowIsNotOpened = false;
            RaisePropertyChanged(nameof(LogViewerWindowIsNotOpened));
            logViewerWindow.Show();
        }

        /// <summary>
        /// Handler for the LogViewerWindow closed event, so we can set the flag to false again
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event arguments</param>
        private void LogViewerWindow_Closed(object sender, EventArgs e)
        {
            logViewerWindowIsNotOpened = true;
            RaisePropertyChanged(nameof(LogViewerWindowIsNotOpened));
        }

		/// <summary>
		/// Executes the command to open help page
		/// </summary>
		private void ExecuteHelpCommand()
		{
			// Open up the help web page
			Process.Start(new ProcessStartInfo(Constants.WEB_HELP_URL)
			{
				UseShellExecute = true
			});
		}

		/// <summary>
		/// Executes the command to start the About dialog
		/// </summary>
		/// <param name="param">Owner window</param>
		private void ExecuteAboutDialog(object param)
		{
			if (param == null)
			{
				// With no owner passed the About dialog is owned by the main window; a non-Window
				// param makes the owner null.
				param = Application.Current.MainWindow;
			}

			AboutDialog dlg = new AboutDialog
			{
				DataContext = new AboutVM(),
				Owner = param as Window
			};
			dlg.ShowDialog();
		}

		/// <summary>
		/// Executes the windows loaded command.
		/// </summary>
		private void ExecuteWindowLoadedCommand()
		{
			// Work is queued on the dispatcher so it runs after the window has finished loading,
			// while the web updates below start at once.
			Application.Current.Dispatcher.BeginInvoke(new Action(() =>
			{
				// Check for a command line parameter e.g. A parameter when you define a file association for a file extension
				string openDocument = CommandLineHelper.CommandLineDocument();
				if (!string.IsNullOrEmpty(openDocument))
				{
					// A document named on the command line is opened before device discovery
					// starts; with a project open, arriving devices do not connect automatically.
					EErrorCode result = OpenProject(openDocument);
					if (result != EErrorCode.NoError)
					{
						C1MessageBox.Show(Path.GetFileName(openDocument) + ": " + result, CommonUI.Properties.Resources.Error);
					}
				}

				if (!IsProjectOpen)
				{
					// select the first navigation bar tab (also after a failed open)
					UIProvider.ActiveNavigationTab = UIProvider.NavBarItems.Where(x => x.ViewType == EViewType.InitialLoad).FirstOrDefault();
				}

                // Discovery starts last, so the home tab or opened project is in place before
                // arrival events come in.
                BusinessLogicManager.BLManager.StartDeviceDiscovery();
            }), System.Windows.Threading.DispatcherPriority.Normal);

			BusinessLogicManager.BLManager.StartWebUpdates();
		}

		/// <summary>
		/// Reports whether disconnect command can execute
		/// </summary>
		/// <returns>Whether disconnect command can execute</returns>
		private bool CanExecuteDisconnectCommand()
		{
			return IsConnected;
		}

		/// <summary>
		/// Executes disconnect command
		/// </summary>
		private void ExecuteDisconnectCommand()
		{
			ConnectionModel.DisconnectFromActiveDevice();
		}
		#endregion

		#region Event Handler
		/// <summary>
		/// Event fired when one of the properties in MainModel changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(MainModel.IsActiveProjectDirty):
					RaisePropertyChanged(nameof(IsActiveProjectDirty));
					break;

				case nameof(MainModel.IsActiveProjectOnDisk):
					RaisePropertyChanged(nameof(AuroraHeader));
					break;

			}
			// must be raised separate, since ProjectModel can change either because of the active project or because of the active device
			if (e.PropertyName == nameof(MainModel.ProjectModel))
			{
				RaisePropertyChanged(nameof(IsHistoryVisible));
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Logic to connect to the device
		/// </summary>
		/// <param name="device">The device to connect to</param>
		/// <returns>success/fail</returns>
		internal EErrorCode ConnectToDevice(CVTableDevice device)
		{
			// setup the event handlers
			ConnectionModel.LiveFileReadyEvent += ConnectionModel_LiveFileReadyEvent;

			// try to connect
			EErrorCode result = ConnectionModel.ConnectToDevice(device);

			if (result == EErrorCode.NoError)
			{
				// The lost connection handler is added, and the device remembered as preferred,
				// only after a successful connect.
				ConnectionModel.DeviceConnectionLostEvent += ConnectionModel_DeviceConnectionLostEvent;
				CommonUI.Properties.Settings.Default.LastDevice = device.DevicePath;
			}
			else if (result == EErrorCode.ConnectCanceledByUser ||
						result == EErrorCode.ConnectFailedWrongDevice ||
						result == EErrorCode.ConnectFailed)
			{
				// teardown existing event handlers
				ConnectionModel.LiveFileReadyEvent -= ConnectionModel_LiveFileReadyEvent;

				// since there is no error case connection status, and a connection may be tried from multiple spots, we just error up here
				UIServices.DispatcherExecute(() =>
				{
					C1MessageBox.Show(CommonUI.Properties.Resources.FailedToConnect, CommonUI.Properties.Resources.ConnectionError);
				}, System.Windows.Threading.DispatcherPriority.Normal);
			}

			RaisePropertyChanged(nameof(IsProjectOpen));
			RaisePropertyChanged(nameof(ConnectionStatus));
			RaisePropertyChanged(nameof(IsConnected));

			return result;
		}

        /// <summary>
        /// Close the current project
        /// </summary>
        /// <param name="showCancel">Whether to show cancel button in message box</param>
        /// <param name="askToSave">Whether to confirm save the project</param>
        /// <returns>True if the project is closed</returns>
        internal bool CloseProject(bool showCancel = true, bool askToSave = true)
        {
            if (IsProjectOpen)
            {
                // A clean project, or askToSave false, closes without any prompt.
                if (askToSave && MainModel.IsActiveProjectDirty)
                {
                    MessageBoxResult result = C1MessageBox.Show(
                        CommonUI.Properties.Resources.SaveDocumentMsg,
                        CommonUI.Properties.Resources.Save,
                        showCancel ? MessageBoxButton.YesNoCancel : MessageBoxButton.YesNo,
                        MessageBoxImage.Question);
                    if (result == MessageBoxResult.Yes)
                    {
                        // Choosing Yes saves through the command, which may show a Save dialog;
                        // cancelling that dialog, or a failed save, keeps the project open.
                        SaveProjectCommand.Execute(null);
                        if (MainModel.IsActiveProjectDirty)
                        {
                            return false;
                        }
                    }
                    else if (result == MessageBoxResult.Cancel)
                    {
                        return false;
                    }
                }

                MainModel.CloseProject();
            }

			RaisePropertyChanged(nameof(IsProjectOpen));
			// The provider is unloaded even when no project was open, so the UI never keeps a
			// closed product's views.
			UIProvider.LoadProvider(EProduct.Unknown);
            return true;
        }

        /// <summary>
        /// Open a project from disk
        /// </summary>
        /// <param name="fileName">The file name</param>
        /// <returns>Success/error code</returns>
        internal EErrorCode OpenProject(string fileName)
        {
            EErrorCode errorCode = MainModel.LoadProjectFromFile(fileName);

            if (errorCode == EErrorCode.NoError)
            {
				// A project from disk loads the provider of the product it holds.
				UIProvider.LoadProvider(BusinessLogicManager.BLManager.ActiveProduct);
                CommonUI.Properties.Settings.Default.LastProjectPath = Path.GetDirectoryName(fileName);
            }

			RaisePropertyChanged(nameof(IsProjectOpen));

			return errorCode;
        }

        /// <summary>
        /// Create a new offline
        /// </summary>
        /// <param name="productType">The product type</param>
        /// <param name="projectName">The project name</param>
        /// <returns>Success/error code</returns>
        internal EErrorCode CreateNewProject(EProduct productType, string projectName)
        {
            EErrorCode errorCode = MainModel.CreateNewOfflineProject(productType, projectName);
            if (errorCode == EErrorCode.NoError)
            {
				// A new project loads the provider of its product, as an opened one does.
				UIProvider.LoadProvider(productType);
            }

			RaisePropertyChanged(nameof(IsProjectOpen));

			return errorCode;
		}

		/// <summary>
		/// Drive the disconnection process, but for a specific device
		/// </summary>
		internal bool DisconnectFromDevice()
		{
			if (IsConnected)
			{
				ExecuteDisconnectCommand();
			}
			// Returns false when the disconnect does not take effect at once.
			return !IsConnected;
		}

		/// <summary>
		/// disposal
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Background updates and discovery stop first so no new events reach this instance
			// while handlers are removed.
			BusinessLogicManager.BLManager.SuspendWebUpdates();

			BusinessLogicManager.BLManager.StopDeviceDiscovery();

			SettingsVM.GeneralSettingsVM.HistoryRecordingToggledEvent -= GeneralSettingsVM_HistoryRecordingToggledEvent;
            SettingsVM.Dispose();
			historyManager?.Dispose();

			ConnectionModel.IncomingDeviceEvent -= ConnectionModel_IncomingDeviceEvent;
			ConnectionModel.PropertyChanged -= ConnectionModel_PropertyChanged;
			ConnectionModel.LiveValuesReceivedChanged -= ConnectionModel_LiveValuesReceivedChanged;
			BusinessLogicManager.BLManager.DevOpsProgressEvent -= ConnectionModel_Progress;

			ProgressManager.CancelEvent -= this.ProgressDialogManager_CancelEvent;
			ProgressManager.Cleanup();

			MainModel.PropertyChanged -= MainModel_PropertyChanged;
			MainModel.Dispose();

			base.Dispose(disposing);
		}
		#endregion

		#region Backing Fields
		/// <summary>
		/// cached instance of the kanab home viewmodel
		/// </summary>
		private KanabHomeVM kanabHomeVM;
		/// <summary>
		/// cached instance of the home viewmodel
		/// </summary>
		private HomeVM homeVM;
        /// <summary>
        /// History lazy load backing field
        /// </summary>
        private HistoryManagerVM historyManager;
        /// <summary>
        /// Open log command
        /// </summary>
        private ICommand openLogCommand;
        /// <summary>
        /// Open log viewer command
        /// </summary>
        private ICommand openLogViewerCommand;
        /// <summary>
        /// The help command
        /// </summary>
        private ICommand helpCommand;
        /// <summary>
        /// The command for showing the About dialog
        /// </summary>
        private ICommand aboutCommand;
        /// <summary>
        /// The command for the main control loaded event
        /// </summary>
        private ICommand windowLoadedCommand;
		/// <summary>
		/// The command for disconnect device
		/// </summary>
		private ICommand disconnectCommand;
		/// <summary>
		/// Command to save a project
		/// </summary>
		private ICommand saveProjectCommand;
		/// <summary>
		/// Command to save a project with a different file name
		/// </summary>
		private ICommand saveAsProjectCommand;
		/// <summary>
		/// Command to close a project
		/// </summary>
		private ICommand closeProjectCommand;
        /// <summary>
        /// Whether the LogViewerWindow has not been opened at least one time
        /// </summary>
        private bool logViewerWindowIsNotOpened = true;
		#endregion
	}
}
