/*
 * Wraps one Kanab device handler behind a type-checked front: discovery, connection and the
 * handler's events pass straight through, while outgoing commands go into a SmartQueue and a
 * dedicated worker thread sends them. SendCommand makes sure a worker is running and then enqueues
 * under _LockObject, and the worker dequeues under that same lock. The worker sends to the handler
 * only while the connected type is KANAB. DisconnectFromDevice and Dispose set _StopThread to end
 * the worker, and the next SendCommand waits for that worker to exit and starts a new one. Handler
 * events are re-raised with the handler's own sender and arguments.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Common;
using Common.Enumerations;
using C1Logger;
using System.Collections.Generic;
using WeldeNor;
using SmartQ;

namespace DeviceManagers
{
    public class DeviceManager : IDisposable
    {
        private readonly Kanab.KanabDeviceHandler _KanabDevice = new Kanab.KanabDeviceHandler();
        /// <summary>
        /// Becomes KANAB only after a successful ConnectToDevice and NONE after
        /// DisconnectFromDevice; IsConnected, DisconnectFromDevice and the worker reach the handler
        /// only while it is KANAB.
        /// </summary>
        private EDeviceTypes _ConnectedDeviceType;
        private readonly Logger _Logger = Logger.Log;
        private readonly SmartQueue _SmartQueue = new SmartQueue();
        /// <summary>
        /// Guards _SmartQueue between SendCommand and the worker; _StartLock serializes only
        /// StartOutgoingThread.
        /// </summary>
        private readonly object _LockObject = new object();
        private readonly object _StartLock = new object();
        /// <summary>
        /// Milliseconds the worker waits before each send, so queued commands leave at least 10 ms
        /// apart.
        /// </summary>
        private readonly int _SendSleepTime = 10;
        private Thread _OutgoingCommandThread;
        /// <summary>
        /// Read by the worker on every pass and set by DisconnectFromDevice and Dispose; only
        /// StartOutgoingThread clears it, just before starting a new worker.
        /// </summary>
        private bool _StopThread;
        private bool disposedValue;

        #region Event Declarations
        public event DeviceChangeEventHandler DeviceChanged;
        public event CommandReceivedEventHandler CommandReceived;
        public event ProgressEventHandler Progress;
        public event DisconnectedEventHandler DeviceDisconnected;
        public event FirmwareUpdateEventHandler FirmwareFinishedUpdate;
        #endregion

        public DeviceManager()
        {
            _KanabDevice.DeviceChanged += KanabDevice_DeviceChanged;
            _KanabDevice.CommandReceived += KanabDevice_CommandReceived;
            _KanabDevice.Progress += KanabDevice_Progress;
            _KanabDevice.DeviceDisconnected += KanabDevice_DeviceDisconnected;
            _KanabDevice.FirmwareFinishedUpdate += KanabDevice_FirmwareFinishedUpdate;
        }

        /// <summary>
        /// Runs its body once, guarded by disposedValue; it asks the worker to stop but does not
        /// wait, so the worker ends at its next loop check.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _KanabDevice.DeviceChanged -= KanabDevice_DeviceChanged;
                    _KanabDevice.CommandReceived -= KanabDevice_CommandReceived;
                    _KanabDevice.Progress -= KanabDevice_Progress;
                    _KanabDevice.Dispose();
                    _StopThread = true;
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region Public Properties
        public bool IsConnected
        {
            get
            {
                // After DisconnectFromDevice this returns false without asking the handler,
                // because the type has been reset to NONE.
                if(_ConnectedDeviceType == EDeviceTypes.KANAB)
                {
                    return _KanabDevice.IsConnected;
                }

                return false;
            }
        }

        /// <summary>
        /// Bit flags: StartDiscoveringDevices ORs in KANAB and StopDiscoveringDevices masks it out;
        /// no other bit is changed here.
        /// </summary>
        public EDeviceTypes DiscoveringDevices { get; private set; }

        #endregion

        #region Public Methods

        public void StartDiscoveringDevices(EDeviceTypes devs)
        {
            // devs may combine several types; only the KANAB bit is tested, and a value without it
            // does nothing.
            if((devs & EDeviceTypes.KANAB) == EDeviceTypes.KANAB)
            {
                _Logger.LogIt(ELogLevels.DEBUG, $"Discovering {devs}");
                _KanabDevice.StartDiscoveringDevices();
                DiscoveringDevices |= EDeviceTypes.KANAB;
            }

        }

        public void StopDiscoveringDevices(EDeviceTypes devs)
        {
            if((devs & EDeviceTypes.KANAB) == EDeviceTypes.KANAB)
            {
                _Logger.LogIt(ELogLevels.DEBUG, $"Stop Discovering {devs}");
                _KanabDevice.StopDiscoveringDevices();
                DiscoveringDevices &= ~EDeviceTypes.KANAB;
            }
        }

        public void PauseDiscovery()
        {
            _KanabDevice.PauseDiscoveringDevices();
        }

        public void ResumeDiscovery()
        {
            _KanabDevice.ResumeDiscoveringDevices();
        }

        public IEnumerable<CVTableDevice> GetFoundDevices(EDeviceTypes devs)
        {
            if((devs & EDeviceTypes.KANAB) == EDeviceTypes.KANAB)
            {
                return _KanabDevice.GetFoundDevices();
            }

            // A type set without the KANAB bit gets an empty list rather than null.
            return new List<CVTableDevice>();
        }

        public EErrorCode CancelFirmwareUpdate()
        {
            return _KanabDevice.CancelFirmwareUpdate();
        }

        public EErrorCode CancelSetSystemFile()
        {
            return _KanabDevice.CancelSetSystemFile();
        }

        public EErrorCode ConnectToDevice(CVTableDevice dev)
        {
            if (dev is null)
            {
                throw new ArgumentNullException(nameof(dev));
            }

            _Logger.LogIt(ELogLevels.DEBUG, "Connecting to device " + dev.DevicePath);

            EErrorCode ret;

            // Only an exact KANAB value is supported; if the handler's connect fails,
            // _ConnectedDeviceType keeps its previous value.
            switch ((EDeviceTypes)dev.IDNode.Type)
            {
                case EDeviceTypes.KANAB:
                    ret = _KanabDevice.ConnectToDevice(dev);
                    if (ret == EErrorCode.NONE)
                    {
                        _ConnectedDeviceType = EDeviceTypes.KANAB;
                    }
                    break;
                default:
                    Logger.Log.LogIt(ELogLevels.INFO, $"Trying to connect to an unsupported device: {(EDeviceTypes)dev.IDNode.Type}");
                    ret = EErrorCode.INVALID_DEVICE_TYPE;
                    break;
            }
            return ret;
        }

        public void DisconnectFromDevice()
        {
            if(_ConnectedDeviceType == EDeviceTypes.KANAB)
            {
                _KanabDevice.DisconnectFromDevice(EDisconnectReason.DEVICE_MANAGER);
            }
            else
            {
                _Logger.LogIt(ELogLevels.INFO, $"Got a disconnect when the connected device is {_ConnectedDeviceType}");
            }
            // The worker is stopped even when nothing was connected, so the next SendCommand must
            // wait for it and start a fresh one.
            _StopThread = true;
            _ConnectedDeviceType = EDeviceTypes.NONE;
        }

        public EErrorCode SendCommand(ICmd command)
        {
            EErrorCode ret = EErrorCode.NONE;

            // The worker is started before the command is queued; the method always returns NONE,
            // and send errors appear only in the worker's log.
            StartOutgoingThread();

            lock (_LockObject)
            {
                _SmartQueue.AddItem(command, SmartQueue.EPriority.NORMAL);
            }

            return ret;
        }
        #endregion
        #region Event Handlers
        private void KanabDevice_CommandReceived(object sender, CommandReceivedEventArgs e)
        {
            // Events that carry no command are dropped rather than relayed.
            if (e.Cmd != null)
            {
                CommandReceived?.Invoke(sender, e);
            }
        }

        private void KanabDevice_DeviceChanged(object sender, DeviceArrivalEventArgs e)
        {
            _Logger.LogIt(ELogLevels.DEBUG, $"Device changed {e.Device}");
            DeviceChanged?.Invoke(sender, e);
        }

        private void KanabDevice_DeviceDisconnected(object sender, DisconnectedEventArgs e)
        {
            DeviceDisconnected?.Invoke(sender, e);
        }

        private void KanabDevice_FirmwareFinishedUpdate(object sender, FirmwareUpdateEventArgs e)
        {
            FirmwareFinishedUpdate?.Invoke(sender, e);
        }

        private void KanabDevice_Progress(object sender, ProgressEventArgs e)
        {
            Progress?.Invoke(sender, e);
        }
        #endregion
        #region Outgoing Command Processing
        /// <summary>
        /// Worker method to process the outgoing command queue.
        /// </summary>
        private void OutgoingCommandWorker()
        {
            // Each pass sends at most one command, and the stop flag is checked between passes, so
            // a stop request takes effect only after the current send returns.
            while (!_StopThread)
            {
                ICmd cmd;
                lock (_LockObject)
                {
                    // take the command of the highest priority from the queue
                    cmd = _SmartQueue.GetNextCommand();
                }

                if (cmd != null)
                {
                    _Logger.LogIt(ELogLevels.DEBUG, $"Sending command {cmd.PayloadType}");
                    // Runs outside _LockObject, so SendCommand can keep enqueuing during the wait
                    // and the send.
                    Thread.Sleep(_SendSleepTime);

                    EErrorCode ret;

                    // The type is read at send time: commands dequeued while no Kanab device is
                    // connected are logged and dropped, not requeued.
                    if (_ConnectedDeviceType == EDeviceTypes.KANAB)
                    {
                        ret = _KanabDevice.SendCommand(cmd);
                    }
                    else
                    {
                        ret = EErrorCode.INVALID_DEVICE_TYPE;
                        Logger.Log.LogIt(ELogLevels.INFO, $"Got a send command when the connected device is {_ConnectedDeviceType}");
                    }

                    if (ret != EErrorCode.NONE)
                    {
                        Logger.Log.LogIt(ELogLevels.WARNING, $"Processing command {cmd.PayloadType} returned error {ret}");
                    }
                }
                else
                {
                    // Sleep the thread if we get to the bottom of the queue
                    Thread.Sleep(5);
                }
            }
            // Runs on the worker after its loop ends; clearing _OutgoingCommandThread makes
            // StartOutgoingThread treat the worker as gone and create a new one.
            _SmartQueue.ClearQueue(SmartQueue.EPriority.HIGH);
            _OutgoingCommandThread = null;
        }

        private void StartOutgoingThread()
        {
            // One caller at a time, so two callers that both find the old worker stopping do not
            // start two new ones.
            lock (_StartLock)
            {
                // After Dispose no worker is started: nothing would stop it again.
                if (disposedValue)
                {
                    return;
                }
                Thread oldThread = _OutgoingCommandThread;
                if ((oldThread != null) && (oldThread.IsAlive))
                {
                    // A running worker that was not asked to stop is reused. If the caller is the
                    // worker itself, it returns, because a thread cannot Join itself.
                    if (!_StopThread || oldThread == Thread.CurrentThread)
                    {
                        return;
                    }
                    // Waits while holding _StartLock, so other starters block until the old worker
                    // has exited and been replaced.
                    oldThread.Join();
                }
                // Created on the first SendCommand and recreated only after the previous worker has
                // exited; a live thread is reused unless it was asked to stop, in which case it is
                // waited for. IsBackground is false, so a running worker keeps
                // the process alive until _StopThread is set.
                _OutgoingCommandThread = new Thread(OutgoingCommandWorker)
                {
                    IsBackground = false,
                    Name = "Outgoing Command Processing Thread",
                    Priority = ThreadPriority.Normal
                };
                // Cleared before Start so a stop request left over from a previous
                // DisconnectFromDevice does not end the new worker at once.
                _StopThread = false;
                _OutgoingCommandThread.Start();
            }
        }
        #endregion Outgoing Command Processing
    }
}
