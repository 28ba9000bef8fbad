using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Common;
using WeldeNor;
using C1Logger;
using Common.Enumerations;
using Common.Helpers;
using DataModels;
using static WeldeNor.Constants;
using UndoFramework;
using ErrorEventArgs = System.IO.ErrorEventArgs;

namespace BusinessModels
{
	/// <summary>
	/// Responsible for handling communication with the devices
	/// </summary>
	/// <remarks>
	/// <para>Concrete class implementing singleton pattern with HistoryManager consumer on client
	/// and KernelManager implementations of ICommandConsumer on server.</para>
	/// <para>The KernelManager being held by is device-type-specific</para></remarks>
	public sealed class BusinessManager : Interfaces.ICommandConsumer, IDisposable
	{
		#region Constructors

		/// <remarks>This is a singleton BECAUSE there will only ever be 1
		/// comm medium to talk to the device with just one set of hardware
		/// input buffers from which they can be extracted. Therefore it
		/// makes sense for there to be a single gateway object through
		/// which they are received. 1:1:1 relationship</remarks>
		BusinessManager()
		{
			// Handlers are attached once per instance, so a second BusinessManager on the same
			// process gets its own CommandManager and never shares these subscriptions.
			CmdManager.CommandReceived += OnCommandReceived;
			CmdManager.Progress += OnProgress;
			CmdManager.DeviceChanged += OnDeviceChanged;
			CmdManager.DeviceDisconnected += OnDisconnected;
			CmdManager.FirmwareFinishedUpdate += OnFinishedUpdate;

			// HistoryManager subscribes to ProjectChangedEvent in its own constructor, so it must
			// be built after the event field exists and before any project is created.
			HistoryManager = new HistoryManager(this);
		}
		#endregion
		
		#region Reasource declarations

		/// <summary>
		/// Holds the singleton instance
		/// </summary>
		static volatile BusinessManager instance;

		/// <summary>
		/// Dummy locking structure for thread-safety
		/// </summary>
		static readonly object LockObject = new object();

		#endregion

		#region Fields

		private readonly Logger _Logger = Logger.Log;
		private decimal _CurrentStep = decimal.Zero;
		private decimal _MaxSteps = decimal.Zero;
		private bool _TrackingProgress = false;
		private EPayloadType _ProgressReason;
		#endregion

		#region Events

		/// <summary>
		/// Fires on progress made toward completion of a programmatic task
		/// </summary>
		public event ProgressEventHandler Progress;

		/// <summary>
		/// Fires when new live file is ready for consumption
		/// </summary>
		public event LiveFileReadyEventHandler LiveFileReady; 

		/// <summary>
		/// Fires when a device is connected or disconnected
		/// </summary>
		public event DeviceChangeEventHandler DeviceChanged;

		/// <summary>
		/// Fires when a command is recieved from the device
		/// </summary>
		public event CommandReceivedEventHandler CommandReceived;

		/// <summary>
		/// Fires when device has become disconnected
		/// </summary>
		public event DisconnectedEventHandler DeviceDisconnected;

		/// <summary>
		/// Fires whenver a request for LiveValues is handled
		/// </summary>
		public event EventHandler LiveValuesReceivedChanged;

		/// <summary>
		/// Fires when finished updating firmware
		/// </summary>
		public event FirmwareUpdateEventHandler FirmwareFinishedUpdate;

        /// <summary>
        /// Fires whenever the device has a project opened/created/loaded/etc or it is closed
        /// </summary>
        public event ProjectChangedArgs.ProjectChangedEventHandler ProjectChangedEvent;

        #endregion

		#region Properties

		CommandManager CmdManager { get; } = new CommandManager();

		public UpdateManager UpdateManager { get; } = new UpdateManager();
		#endregion
		/// <summary>
		/// Runs the private constructor so tests get a fresh instance outside the Manager property
		/// and its lock.
		/// </summary>
		internal BusinessManager(bool forTestOnly)
			: this()
		{ }

		#region Implementation of IDisposable

		public void Dispose()
		{
			// Progress and FirmwareFinishedUpdate handlers stay attached here; only the three
			// shown are detached before the CommandManager is disposed.
			CmdManager.CommandReceived -= OnCommandReceived;
			CmdManager.DeviceChanged -= OnDeviceChanged;
			CmdManager.DeviceDisconnected -= OnDisconnected;
			CmdManager.Dispose();

			KrnlManager?.Dispose();
			UpdateManager.Dispose();

			// Clearing the singleton lets the next Manager access build a new instance with fresh
			// subscriptions.
			instance = null;
			GC.SuppressFinalize(this);
		}
		#endregion
		/// <summary>
		/// The guaranteed single instance of BusinessManager
		/// </summary>
		public static BusinessManager Manager
		{
			get
			{
				// Double-checked locking: the first check avoids taking the lock once built, the
				// second stops two threads that both saw null from each constructing one. The
				// field is volatile so the published reference is seen by other threads.
				if (instance == null)
				{
					lock (LockObject)
					{
						if (instance == null)
							instance = new BusinessManager();
					}
				}
				return instance;
			}
		}

		/// <summary>
		/// Gets the KernelManager associated with this BusinessManager
		/// </summary>
		public KernelManager KrnlManager { get; private set; }

        /// <summary>
        /// True if live values have been received. False other wise
        /// </summary>
        public bool LiveValuesReceived { get; private set; }

		public HistoryManager HistoryManager { get; }

		public bool IsProjectOpen => KrnlManager != null && KrnlManager.IsProjectOpen;


		/// <summary>
		/// Turns on discovery HID and serial devices
		/// </summary>
		/// <param name="devsToDiscover">The types of devices wanted tob e found</param>
		public void StartDiscoveringDevices(EDeviceTypes devsToDiscover){CmdManager.StartDiscoveringDevices(devsToDiscover);}

		/// <summary>
		/// Turns off discovery of HID and serial devices
		/// </summary>
		/// <param name="devsToStopDiscovering">The types of devices to stop discovering</param>
		public void StopDiscoveringDevices(EDeviceTypes devsToStopDiscovering){CmdManager.StopDiscoveringDevices(devsToStopDiscovering);}

		/// <summary>
		/// Signals a single discover to pause
		/// </summary>
		public void PauseDiscovery() { CmdManager.PauseDiscovery(); }

		/// <summary>
		/// Signals a single discovery pause to resume
		/// </summary>
		public void ResumeDiscovery() { CmdManager.ResumeDiscovery(); }

		/// <summary>
		/// Gets a reference to the device information found
		/// </summary>
		/// <param name="devs">the types of devices to find</param>
		/// <returns>an IEnumerable of devices that ARE found</returns>
		public IEnumerable<CVTableDevice> GetFoundDevices(EDeviceTypes devs)
		{ return CmdManager.GetFoundDevices(devs); }

		/// <summary>
		/// Cancels the operation that is least recently added to the queue.
		/// </summary>
		/// <remarks>The operation must also be running</remarks>
		/// <returns>#0 if cancels operation; #25 otherwise</returns>
		public EErrorCode CancelProcess(EPayloadType type)
		{
			switch (type)
			{
				case EPayloadType.FirmwareUpdate:
					return CmdManager.CancelFirmareUpdate();
				case EPayloadType.SetSystemFile:
					return CmdManager.CancelSetSystemFile();
				default:
					return EErrorCode.CommandIsNotCancellable;
			}
		}

		// Returns:
		//     0 Connected
		//
		//     7 Device is not connected
		//
		//     16 Device is NULL
		public EErrorCode ConnectToDevice(CVTableDevice device)
		{
			EErrorCode retVal = EErrorCode.Success;
			if (device != null)
			{
                _Logger.LogIt(ELogLevels.Debug, string.Format("Connecting to device {0}", device.DevicePath));

				// Always true at this point because retVal starts as Success.
				if(retVal == EErrorCode.Success)
					retVal = CmdManager.ConnectToDevice(device);

                // Send Project Fullfillment commands
                if (retVal == EErrorCode.Success && device.IDNode.Type == (uint)EDeviceTypes.Versa)
                {
                    // create the new K manager and project
                    _Logger.LogIt(ELogLevels.Debug, string.Format("Creating live project for {0}", EDeviceTypes.Versa));
                    // Connecting replaces any existing KrnlManager without closing it, unlike
                    // CreateNewProject, which refuses when one is set.
                    KrnlManager = new VersaKernelManager(this, HistoryManager);
                    retVal = KrnlManager.CreateNewProject(EDeviceTypes.Versa, AdminUtils.GetMainExecutableVersion());
                }
                if(retVal == EErrorCode.Success && device.IDNode.Type == (uint)EDeviceTypes.CP2)
                {
                    // create the new K manager and project
                    _Logger.LogIt(ELogLevels.Debug, string.Format("Creating live project for {0}", EDeviceTypes.CP2));
                    KrnlManager = new CP2KernelManager(this);
                    retVal = KrnlManager.CreateNewProject(EDeviceTypes.CP2, AdminUtils.GetMainExecutableVersion());
                }

                // ADDED is raised before live values are requested, so HistoryManager has already
                // reset its history when the first response arrives.
                if (retVal == EErrorCode.Success)
                {
                    _Logger.LogIt(ELogLevels.Debug, string.Format("Announcing project change status as {0}", EProjectStatus.ADDED));
                    // Opening a live project where none existed before is always an addition
                    ProjectChangedEvent?.Invoke(this, new ProjectChangedArgs(this, EProjectStatus.ADDED));

                    _Logger.LogIt(ELogLevels.Debug, "Sending get live values to " + device.DevicePath);
                    LiveFileReady?.Invoke(this, new LiveFileReadyEventArgs());
                    retVal = SendCommand(new CGetLiveValuesCmd());
                }

                // Progress is counted per received command from step 1 up to 100. For example,
                // after 49 more commands the step is 50 and the reported percentage is 50 / 100 *
                // 100 = 50.
                if (retVal == EErrorCode.Success)
				{
					_CurrentStep = 1M;
					_MaxSteps = 100.0M;
					_TrackingProgress = true;
					_ProgressReason = EPayloadType.GetLiveValuesResponse;
					Progress?.Invoke(this, new ProgressEventArgs(retVal, _CurrentStep, _MaxSteps, ((_CurrentStep / _MaxSteps) * 100), _ProgressReason, false));
				}
				else if (retVal == EErrorCode.DeviceNotConnected)
				{
					_ProgressReason = EPayloadType.None;
					Progress?.Invoke(this, new ProgressEventArgs(retVal, 0, 0, 0, _ProgressReason, false));

					DeviceDisconnected?.Invoke(this, new DisconnectedEventArgs(EDisconnectReason.TimedOut));
				}
			}
			else
			{
				retVal = EErrorCode.NullObjectPassed;
			}
			return retVal;
		}

		public void DisconnectFromDevice()
		{
			CmdManager.DisconnectFromDevice();
            LiveValuesReceived = false;
            // REMOVED is raised even when no project was open, and KrnlManager is left as it is;
            // CloseProject is what clears it.
            ProjectChangedEvent?.Invoke(this, new ProjectChangedArgs(this, EProjectStatus.REMOVED));
		}

		public bool IsConnected()
		{
			return CmdManager.IsConnected();
		}

		public EErrorCode SendCommand(ICmd command)
		{
            // Fan-out applies only to a connected Versa project; any other case, or a group name
            // with no active group, sends the command unchanged.
            if (CmdManager.IsConnected() && KrnlManager != null && KrnlManager.CurrentDeviceType == EDeviceTypes.Versa)
            {
                var groupCommand = command as IGroupCmd;
                if(groupCommand != null && !string.IsNullOrEmpty(groupCommand.GroupName))
                {
                    CGroup group = KrnlManager.GetActiveGroupByName(groupCommand.GroupName);
                    if(group != null)
                    {
                        // The project takes the group command first, as offline, so the group's
                        // change is one undo step; the members' replies then change nothing.
                        KrnlManager.HandleCommand(this, new CommandReceivedEventArgs(command));
                        // If the group has no members the loop never runs and this value is
                        // returned without anything being sent.
                        EErrorCode retVal = EErrorCode.DeviceCommandListTooLong;// assume the worst
                        foreach (CLocationID memberLocationId in group.MemberLocationIDs)
                        {
                            // Each member gets its own copy built through the command type's
                            // copy constructor, so that constructor must exist on every group
                            // command type.
                            var cmd = (IGroupCmd)Activator.CreateInstance(command.GetType(), groupCommand);
                            if (cmd != null)
                            {
                                cmd.LocationID = LocationIDHelpers.MergeLocationIDs(memberLocationId, groupCommand.LocationID);
                                // Only the last member's result is returned; earlier failures are
                                // overwritten.
                                retVal = CmdManager.SendCommand(cmd);
                            }
                        }

                        return retVal;
                    }
                }
            }

            return CmdManager.SendCommand(command);
		}

		/// <summary>
		/// Sends a command and returns once the open project has taken it, so the caller can read
		/// the model back. With no device connected the command comes straight back as received
		/// and is applied before SendCommand returns; with a device connected this waits for the
		/// device's answer of the same payload type, at most SynchronousReplyTimeout.
		/// </summary>
		/// <param name="command"></param>
		/// <returns>The result of the send, or TimedOut when a connected device did not answer</returns>
		public EErrorCode SendCommandSynchronous(ICmd command)
		{
			if (command == null || !CmdManager.IsConnected())
				return SendCommand(command);

			using (var applied = new System.Threading.ManualResetEventSlim(false))
			{
				CommandReceivedEventHandler onApplied = (sender, e) =>
				{
					if (e.Cmd != null && e.Cmd.PayloadType == command.PayloadType)
						applied.Set();
				};
				CommandReceived += onApplied;
				try
				{
					EErrorCode retVal = SendCommand(command);
					if (retVal == EErrorCode.Success && !applied.Wait(SynchronousReplyTimeout))
						retVal = EErrorCode.TimedOut;
					return retVal;
				}
				finally
				{
					CommandReceived -= onApplied;
				}
			}
		}

		/// <summary>
		/// How long SendCommandSynchronous waits for a connected device's answer.
		/// </summary>
		public TimeSpan SynchronousReplyTimeout { get; set; } = TimeSpan.FromSeconds(5);

		/// <summary>
		/// Closes a project
		/// </summary>
		public void CloseProject()
		{
			if (KrnlManager != null)
			{
				KrnlManager.CloseProject();
				// KrnlManager is cleared before the event so handlers see IsProjectOpen as false.
				KrnlManager = null;
                ProjectChangedEvent?.Invoke(this, new ProjectChangedArgs(this, EProjectStatus.REMOVED));
            }
		}

        #region Create/Open/Save
		/// <summary>
		/// Implements the Project Create Command
		/// </summary>
		public EErrorCode CreateNewProject(EDeviceTypes deviceType, CVersion version)
		{
			// only allow one project to open at a time
			if (KrnlManager != null)
			{
				Logger.Log.LogIt(ELogLevels.Warning, string.Format("Project of type {0} already open", KrnlManager.CurrentDeviceType));
				return EErrorCode.AlreadyReceived;
			}
			if (version == null)
			{
				Logger.Log.LogIt(ELogLevels.Warning, string.Format("version is {0}. Aborting.", version));
				return EErrorCode.VersionIsNull;
			}
			else if (version.Equals(new CVersion()))
			{
				Logger.Log.LogIt(ELogLevels.Warning, string.Format("Version number must not be all {0}", version.Major));
				return EErrorCode.VersionHasNotBeenSet;
			}
			switch (deviceType)
			{
				case EDeviceTypes.Versa:
					KrnlManager = new VersaKernelManager(this, HistoryManager);
					break;
				case EDeviceTypes.CP2:
					KrnlManager = new CP2KernelManager(this);
					break;
				default:
					Logger.Log.LogIt(ELogLevels.Warning, string.Format("{0} not implemented", deviceType));
					return EErrorCode.DeviceTypeNotSupported;
			}
			// On failure KrnlManager stays assigned, so later create or open calls return
			// AlreadyReceived until CloseProject is called.
			EErrorCode retVal = KrnlManager.CreateNewProject(deviceType, version);
			if (retVal == EErrorCode.Success)
				// Opening a live project where none existed before is always an addition
				ProjectChangedEvent?.Invoke(this, new ProjectChangedArgs(this, EProjectStatus.ADDED));
			return retVal;
		}

		/// <summary>
		/// Gets the full file bundle if it is open, otherwise null
		/// </summary>
		/// <returns>Returns clone of file bundle</returns>
		public CFileContainerCmd GetActiveProjectClone()
		{
			if (KrnlManager != null)
			{
				return KrnlManager.GetActiveProjectClone();
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Implements the Project Open Command
		/// </summary>
		public EErrorCode OpenProject(string fullFileName, EDeviceTypes type)
		{
			// only allow one project to open at a time
			if (KrnlManager != null) return EErrorCode.AlreadyReceived;

			switch (type)
			{
				case EDeviceTypes.Versa:
					KrnlManager = new VersaKernelManager(this, HistoryManager);
					break;
				case EDeviceTypes.CP2:
					KrnlManager = new CP2KernelManager(this);
					break;
				default:
					return EErrorCode.DeviceTypeNotSupported;
			}
			// As with create, a failed open leaves KrnlManager set.
			EErrorCode retVal = KrnlManager.OpenProject(fullFileName, type);
			if (retVal == EErrorCode.Success)
				// Opening a live project where none existed before is always an addition
				ProjectChangedEvent?.Invoke(this, new ProjectChangedArgs(this, EProjectStatus.ADDED));

            return retVal;
		}
		
		public EErrorCode SaveProject(string fullFileName, CVersion version)
        {
            return KrnlManager == null ? EErrorCode.ProjectIsNotOpen : KrnlManager.SaveProject(fullFileName, version);
        }
		#endregion


		#region EventHandlers
		void OnCommandReceived(object sender, CommandReceivedEventArgs e)
		{
			if(_TrackingProgress)
			{
				// The step is incremented before the percentage is computed, so the first received
				// command after connect reports 2 of 100.
				Progress?.Invoke(this, new ProgressEventArgs(EErrorCode.Success, ++_CurrentStep, _MaxSteps, ((_CurrentStep / _MaxSteps) * 100), _ProgressReason, false));
				// Once the step reaches the maximum, a final 100% is sent and the counters are
				// reset so later commands do not report progress.
				if (_TrackingProgress && _CurrentStep >= _MaxSteps)
				{
					_TrackingProgress = false;
					Progress?.Invoke(this, new ProgressEventArgs(EErrorCode.Success, _MaxSteps, _MaxSteps, 100, _ProgressReason, false));
					_MaxSteps = decimal.Zero;
					_CurrentStep = decimal.Zero;
				}
			}
			// With no KrnlManager, received commands are not forwarded to CommandReceived at all.
			if (KrnlManager != null)
			{
				if (KrnlManager.HandleCommand(sender, e) != EErrorCode.Success)
				{
					if (e.Cmd != null)
					{
						switch (e.Cmd.PayloadType)
						{
							// A live-values response the kernel did not handle still ends
							// tracking, so progress never hangs below 100%.
							case EPayloadType.GetLiveValuesResponse:
								_TrackingProgress = false;
								Progress?.Invoke(this, new ProgressEventArgs(EErrorCode.Success, _MaxSteps, _MaxSteps, 100, _ProgressReason, false));
								_MaxSteps = decimal.Zero;
								_CurrentStep = decimal.Zero;
								break;
							case EPayloadType.SetSystemFile:
								// Stopping and then restarting recreates the ActionManager,
								// discarding all undo and redo history; history that is off stays off.
								if (!HistoryManager.IsStopped)
								{
									HistoryManager.IsStopped = true;
									HistoryManager.IsStopped = false;
								}
								break;
							default:
								_Logger.LogIt(ELogLevels.Warning,
                                    string.Format("Command {0} not handled by KernelManager", e.Cmd.PayloadType));
								break;
						}
					}
				}
				CommandReceived?.Invoke(sender, e);

				// As in the check above, e.Cmd is tested for null here.
				if(e.Cmd != null && e.Cmd.PayloadType == EPayloadType.GetLiveValuesResponse)
				{
				    LiveValuesReceived = true;
					LiveValuesReceivedChanged?.Invoke(this, null);
				}
			}
		}

		void OnDisconnected(object sender, DisconnectedEventArgs e)
		{
			DeviceDisconnected?.Invoke(sender, e);
		}

		void OnDeviceChanged(object sender, DeviceArrivalEventArgs e)
		{
			DeviceChanged?.Invoke(sender, e);
		}

		void OnFinishedUpdate(object sender, FirmwareUpdateEventArgs e)
		{
            FirmwareFinishedUpdate?.Invoke(sender, e);
		}

		void OnProgress(object sender, ProgressEventArgs e)
		{
			Progress?.Invoke(sender, e);
		}
		#endregion
	}
}
