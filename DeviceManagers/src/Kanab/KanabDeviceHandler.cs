/*
 * Drives one HID-connected device. A discovery agent reports arrivals and removals.
 * ConnectToDevice opens a stream and starts two threads: a receive thread that queues new input
 * reports, and a processing thread that translates them into commands. Outbound commands pass
 * through SendCommand, which sends most of them via the translator and SendHidCommand, but hands
 * firmware updates and system-file pushes to thread-pool workers and meter requests to the meter
 * manager. During a firmware update the device can leave and return; that closes and reopens the
 * stream without a disconnect, while a full disconnect stops both threads and raises
 * DeviceDisconnected.
 */
using C1Logger;
using DeviceManagers.Kanab.Helpers;
using DataModels;
using WeldeNor;
using HidSharp;
using Common;
using Common.Enumerations;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using static WeldeNor.Constants;

namespace DeviceManagers.Kanab
{
    /// <summary>
    /// Only one device is handled at a time. _ConnectedDevice marks a live connection and
    /// _ConnectedDev the device it belongs to; the two differ only while a firmware update has the
    /// device away. Callbacks and events run on several threads: the discovery agent's, the inbound
    /// processing thread and thread-pool workers.
    /// </summary>
    internal class KanabDeviceHandler : IDisposable, IDeviceHandler
    {
        #region Member Variables
        /// <summary>
        /// Forwarded from the discovery agent outside firmware updates. SendHidCommand also raises
        /// it directly, as a removal, when a write fails in the way it checks for.
        /// </summary>
        public event DeviceChangeEventHandler DeviceChanged;

        /// <summary>
        /// Raised on the inbound processing thread for each translated command except firmware
        /// status and the expander's reset. It is also raised on a worker thread when a system-file
        /// push ends.
        /// </summary>
        public event CommandReceivedEventHandler CommandReceived;

        /// <summary>
        /// Raised from the firmware and file-push worker threads and from the processing thread, so
        /// handlers must not assume the caller's thread.
        /// </summary>
        public event ProgressEventHandler Progress;

        /// <summary>
        /// Raised only by a full disconnect; the firmware-update disconnect closes the stream
        /// without it.
        /// </summary>
        public event DisconnectedEventHandler DeviceDisconnected;

        /// <summary>
        /// The constructor subscribes first, so its handler runs before any outside one. That
        /// handler frees the next update and may disconnect.
        /// </summary>
        public event FirmwareUpdateEventHandler FirmwareFinishedUpdate;
        /// <summary>
        /// Converts commands to outgoing byte arrays and incoming reports back to commands. It also
        /// supplies the property and filter key lists and the per-device firmware command sequence.
        /// </summary>
        private readonly CommandTranslator _Translator = new CommandTranslator();
        private readonly DiscoveryAgent _DiscoveryAgent = new DiscoveryAgent();
        /// <summary>
        /// Holds the enabled meter commands and raises SendMeter, which MeterManager_SendMeter
        /// handles. Meters are stopped on a full disconnect, and the manager is disposed with the
        /// handler.
        /// </summary>
        private readonly MeterManager _MeterManager = new MeterManager();
        private readonly Logger _Logger = Logger.Log;
        /// <summary>
        /// The device last asked for. It is kept through a firmware update while _ConnectedDevice
        /// is null, so ConnectToDevice(null) can find it again by path. Only a full disconnect or a
        /// failed open clears it.
        /// </summary>
        private CVTableDevice _ConnectedDev;
        /// <summary>
        /// IsConnected and SendCommand test only this field, so sends are refused while a firmware
        /// update has the device away.
        /// </summary>
        private HidDevice _ConnectedDevice;
        /// <summary>
        /// Set to null on every disconnect. The receive thread and SendHidCommand catch the null
        /// and disposed cases that follow.
        /// </summary>
        private HidStream _HidStream;
        private bool disposedValue;
        /// <summary>
        /// Both values are milliseconds for Thread.Sleep: 1 ms between polls of the inbound queue
        /// and between reads, and 50 ms after each ordinary output report.
        /// </summary>
        private const int _TimeToWaitForIncomingCommands = 1;
        private const int _TimeToWaitForSendingCommands = 50;
        private Thread _ReceiveThread;
        /// <summary>
        /// Both worker threads loop until this is true. A full disconnect sets it and a full
        /// connect clears it. The firmware-update disconnect leaves it alone, so both threads
        /// survive the device's absence.
        /// </summary>
        private bool _StopReceiveThread;
        /// <summary>
        /// Filled by the receive thread and drained by the processing thread; Enqueue and Dequeue
        /// are done under _LockObject.
        /// </summary>
        private readonly Queue<byte[]> _InboundProcessQueue = new Queue<byte[]>();
        private readonly object _LockObject = new object();
        private Thread _InboundProcessThread;
        /// <summary>
        /// Decimal so that step / max * 100 keeps its fraction. The max is reset by device type at
        /// the start of an update and raised by two per file chunk.
        /// HandleIncomingFirmwareUpdateStatus later reads both values to place the device's own
        /// percentages.
        /// </summary>
        private decimal _FirmwareUpdateMaxSteps = 100;
        private decimal _FirmwareUpdateStep = 0;
        /// <summary>
        /// True from the start of an update until a cancel, a failure, or a device status of 0% or
        /// 100%. While it is true, discovery events for the connected path are taken as the device
        /// leaving and returning for the update.
        /// </summary>
        private bool _InFirmwareUpdate = false;
        /// <summary>
        /// Polled by the workers between steps. Each worker clears its own flag when it starts, so
        /// a cancel affects only work already running.
        /// </summary>
        private bool _CancelFirmwareUpdate = false;
        private bool _CancelSetSystemFile = false;
        /// <summary>
        /// Lets a full disconnect run once per connection, even when several threads trigger it;
        /// only a full connect clears it again.
        /// </summary>
        private bool _Disconnecting = false;
        /// <summary>
        /// Used only for the location IDs in meter commands and to recognise the expander's reset.
        /// </summary>
        private readonly CKanab _Dev = new CKanab();
        // Set while no update runs; an update waits for it, and each end of an update sets it.
        private readonly AutoResetEvent _FirmwareUpdateTurn = new AutoResetEvent(true);
        #endregion

        #region Constructor

        public KanabDeviceHandler()
        {
            _DiscoveryAgent.DeviceChanged += DiscoveryAgent_DeviceChanged;
            _MeterManager.SendMeter += MeterManager_SendMeter;
            FirmwareFinishedUpdate += (s, e) =>
            {
                // An AutoResetEvent set while nothing waits stays signalled only once, so extra
                // finish events still let just one waiting update through.
                _FirmwareUpdateTurn.Set();
                // An update that ended while the device was away (its stream closed for the
                // update) ends as its removal.
                if (_ConnectedDevice == null && _ConnectedDev != null)
                {
                    DisconnectFromDevice(EDisconnectReason.DeviceRemoved);
                }
            };
        }
        #endregion
        #region Disposal
        /// <summary>
        /// Cancels any firmware update first. It then disconnects with reason Unknown, which takes
        /// the full path and raises DeviceDisconnected if not already disconnecting. Finally it
        /// stops discovery and disposes the meter manager. disposedValue makes later calls do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    CancelFirmwareUpdate();
                    DisconnectFromDevice();
                    StopDiscoveringDevices();

                    _MeterManager.Dispose();
                }
                disposedValue = true;
            }
        }
        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose (bool) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #region IDeviceHandler
        /// <summary>
        /// False while a firmware update has the device away, even though _ConnectedDev still names
        /// it.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return _ConnectedDevice != null;
            }
        }

        /// <summary>
        /// These four only drive the discovery agent and leave connection state untouched. A
        /// removal reported while discovery runs is what triggers a disconnect.
        /// </summary>
        public void StartDiscoveringDevices()
        {
            _DiscoveryAgent.Start();
        }

        public void PauseDiscoveringDevices()
        {
            _DiscoveryAgent.Pause();
        }

        public void ResumeDiscoveringDevices()
        {
            _DiscoveryAgent.Resume();
        }

        public void StopDiscoveringDevices()
        {
            _DiscoveryAgent.Stop();
        }

        /// <summary>
        /// The agent's current list; SendHidCommand also takes its first entry for a removal event.
        /// </summary>
        public IEnumerable<CVTableDevice> GetFoundDevices()
        {
            return _DiscoveryAgent.GetFoundDevices();
        }

        /// <summary>
        /// Only sets flags, and always reports Success, even with no update running. The worker
        /// notices at its next check, between commands or packets. Because _InFirmwareUpdate is
        /// cleared at once, a removal of the device after this is handled as a real removal and
        /// disconnects fully.
        /// </summary>
        public EErrorCode CancelFirmwareUpdate()
        {
            _CancelFirmwareUpdate = true;
            _InFirmwareUpdate = false;
            return EErrorCode.Success;
        }

        /// <summary>
        /// Always returns Success. HandleFilePush clears the flag when it starts, so this stops
        /// only a push already running, at its next command.
        /// </summary>
        public EErrorCode CancelSetSystemFile()
        {
            _CancelSetSystemFile = true;
            return EErrorCode.Success;
        }

        /// <summary>
        /// Handles three cases. A new device when none is connected is opened and both threads are
        /// started. A null device, while _ConnectedDev is kept and no stream is open, reopens the
        /// stream after a firmware update. Anything else, including a null device with nothing to
        /// reopen, returns AlreadyConnected without change.
        /// </summary>
        public EErrorCode ConnectToDevice(CVTableDevice dev)
        {
            EErrorCode ret = EErrorCode.Success;
            // Only connect when not already connected
            if (_ConnectedDevice == null && dev != null)
            {
                _Logger.LogIt(ELogLevels.Debug, $"Connecting to {dev.DevicePath}");
                // Cleared so that the next full disconnect for this connection runs.
                _Disconnecting = false;
                _ConnectedDev = new CVTableDevice(dev);
                // The device is looked up by path among the HID devices enumerated now. If it is
                // not there, DeviceNotFound is returned and no thread is started.
                _ConnectedDevice = DeviceList.Local.GetHidDevices().Where(x => x.DevicePath == _ConnectedDev.DevicePath).FirstOrDefault();
                if (_ConnectedDevice == null)
                {
                    ret = EErrorCode.DeviceNotFound;
                }
                else if (_ConnectedDevice.TryOpen(out _HidStream))
                {
                    _HidStream.ReadTimeout = Timeout.Infinite;
                    _StopReceiveThread = false;
                    // The processing thread starts before the receive thread, so the queue has a
                    // consumer before anything is queued. Both are foreground threads, so they
                    // keep the process running until a full disconnect sets _StopReceiveThread.
                    ThreadStart start = ProcessInputReport;
                    _InboundProcessThread = new Thread(start) { IsBackground = false, Name = "InputReport Processing Thread", Priority = ThreadPriority.Normal };
                    start = ReceiveInputReport;
                    _ReceiveThread = new Thread(start) { IsBackground = false, Name = "InputReport Receive Thread", Priority = ThreadPriority.Normal };
                    _InboundProcessThread.Start();
                    _ReceiveThread.Start();
                }
                else
                {
                    // A device that would not open leaves the handler not connected, as a
                    // disconnect does, so a later connect is taken.
                    _ConnectedDevice = null;
                    _ConnectedDev = null;
                    ret = EErrorCode.UnableToConnectToDevice;
                }
            }
            else if (_ConnectedDev != null && dev == null && _ConnectedDevice == null)    //This is to account for firmware update
            {
                _Logger.LogIt(ELogLevels.Debug, $"Connecting during firmware update");
                // Only the stream is reopened. The threads kept running across the firmware-update
                // disconnect and use the new _HidStream on their next pass.
                _ConnectedDevice = DeviceList.Local.GetHidDevices().Where(x => x.DevicePath == _ConnectedDev.DevicePath).FirstOrDefault();
                if (_ConnectedDevice == null)
                {
                    ret = EErrorCode.DeviceNotFound;
                }
                else if (_ConnectedDevice.TryOpen(out _HidStream))
                {
                    _HidStream.ReadTimeout = Timeout.Infinite;
                }
                else
                {
                    // Still away for the update, as before this reopen: not connected without a stream.
                    _ConnectedDevice = null;
                    ret = EErrorCode.UnableToConnectToDevice;
                }
            }
            else
            {
                _Logger.LogIt(ELogLevels.Debug, $"Trying to connect when we think we are already connected");
                ret = EErrorCode.AlreadyConnected;
            }
            return ret;
        }

        /// <summary>
        /// With reason FirmwareUpdate, only the stream is closed and _ConnectedDevice cleared.
        /// _ConnectedDev, the threads, the meters and the events are left alone, so
        /// ConnectToDevice(null) can reopen. Any other reason does a full disconnect, once per
        /// connection. Callers include the discovery callback, the processing thread,
        /// SendHidCommand, Dispose and the finish handler, so this runs on any of those threads.
        /// </summary>
        public void DisconnectFromDevice(EDisconnectReason reason = EDisconnectReason.Unknown)
        {
            if (reason == EDisconnectReason.FirmwareUpdate)
            {
                _Logger.LogIt(ELogLevels.Debug, $"Disconnecting during firmware update");
                if (_HidStream != null)
                {
                    _HidStream.Close();
                    _HidStream.Dispose();
                    _HidStream = null;
                }
                _ConnectedDevice = null;
                return;
            }
            if (_Disconnecting == false)
            {
                _Disconnecting = true;
                _StopReceiveThread = true;
                int i = 0;
                _Logger.LogIt(ELogLevels.Debug, $"Disconnecting");
                _MeterManager.StopAllMeters();

                if (_ReceiveThread != null)
                {
                    // Waits at most 10 × 100 ms, about one second, for the receive thread; the
                    // processing thread is not waited for. A thread still running afterwards exits
                    // on its next check of the flag.
                    while (_ReceiveThread.IsAlive && i < 10)
                    {
                        Thread.Sleep(100);
                        ++i;
                    }
                    _ReceiveThread = null;
                }
                if (_HidStream != null)
                {
                    _HidStream.Close();
                    _HidStream.Dispose();
                    _HidStream = null;
                }
                _ConnectedDevice = null;
                _ConnectedDev = null;
                // Raised on the thread that asked for the disconnect, after all fields are
                // cleared, so a handler may connect again.
                DeviceDisconnected?.Invoke(this, new DisconnectedEventArgs(reason));
            }
        }

        /// <summary>
        /// Returns NotConnected while no stream is open. Firmware updates and system-file pushes
        /// return Success at once and report their outcome through Progress, FirmwareFinishedUpdate
        /// and CommandReceived. Other payloads are sent before this returns, and each send blocks
        /// for its wait time.
        /// </summary>
        public EErrorCode SendCommand(ICmd command)
        {
            EErrorCode ret = EErrorCode.Success;
            if (_ConnectedDevice != null)
            {
                switch (command.PayloadType)
                {
                    case EPayloadType.FirmwareUpdate:
                        //Kick off thread for file transfer.
                        ThreadPool.QueueUserWorkItem(HandleFirmwareUpdate, command);
                        break;
                    case EPayloadType.Meter:
                        CMeterCmd meterCmd = command as CMeterCmd;
                        // Enable is a byte flag: 1 adds the meter and 0 removes it, since
                        // Convert.ToBoolean treats any nonzero value as true.
                        if (Convert.ToBoolean(meterCmd.Enable) == true)
                        {
                            _MeterManager.AddMeterCommand(meterCmd);
                        }
                        else
                        {
                            _MeterManager.RemoveMeterCommand(meterCmd);
                        }
                        break;
                    case EPayloadType.SetSystemFile:
                        //Kick off thread for file transfer.
                        ThreadPool.QueueUserWorkItem(HandleFilePush, command);
                        break;
                    case EPayloadType.SetValueObject:
                        ret = HandleSetValueObjectCommand(command);
                        break;
                    default:
                        // Any other payload is translated to one report; a translation failure is
                        // returned without sending.
                        ret = _Translator.TranslateCommand(command, out byte[] sendCommand);
                        if (ret == EErrorCode.Success)
                        {
                            try
                            {
                                _Logger.LogIt(ELogLevels.Debug, $"Sending command {command} {command.Message}");
                                ret = SendHidCommand(sendCommand, _TimeToWaitForSendingCommands);
                            }
                            catch (IOException e)
                            {
                                _Logger.LogIt(ELogLevels.Error, $"Sending command threw exception {e.Message}");
                                ret = EErrorCode.SendPacketFailed;
                            }
                        }
                        break;
                }
            }
            else
            {
                ret = EErrorCode.NotConnected;
            }
            return ret;
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Sends disable requests for the three meter sources straight through
        /// MeterManager_SendMeter, bypassing the meter manager's own list.
        /// </summary>
        private void DisableAllMeters()
        {
            _Logger.LogIt(ELogLevels.Debug, $"Disabling all meters");
            MeterManager_SendMeter(EDataType.KBluetoothDevice, false);
            MeterManager_SendMeter(EDataType.CTKBeamFormingMicrophone, false);
            MeterManager_SendMeter(EDataType.KUSBExpander, false);
        }

        /// <summary>
        /// Decodes a report as ASCII for logging and trims NUL padding from both ends. If decoding
        /// throws ArgumentException, the text stays "Binary data".
        /// </summary>
        private static string DumpArray(byte[] ary)
        {
            string dump = "Binary data";
            try
            {
                dump = System.Text.Encoding.ASCII.GetString(ary, 0, ary.Length).Trim(Convert.ToChar("\0"));
            }
            catch (ArgumentException ) { }
            return dump;
        }

        /// <summary>
        /// Lists each node as (object ID, type name), separated by spaces with the trailing space
        /// trimmed. A location with no nodes gives an empty string.
        /// </summary>
        private static string DumpLocationID(CLocationID id)
        {
            string ret = string.Empty;
            foreach (CIDNode node in id.IDNode)
            {
                ret += string.Format("({0},{1}) ", node.ObjectID, (EDataType)node.Type);
            }
            return ret.Trim();
        }

        /// <summary>
        /// Raised by the discovery agent. Outside an update every change is forwarded, and removal
        /// of the connected device then disconnects fully with DeviceRemoved. During an update,
        /// events for other devices are still forwarded, but removal and arrival on the connected
        /// path are consumed here and never reach DeviceChanged listeners.
        /// </summary>
        private void DiscoveryAgent_DeviceChanged(object sender, DeviceArrivalEventArgs e)
        {
            //During a firmware update only the connected device's own removal and return count
            if (_InFirmwareUpdate && e.Device.DevicePath == _ConnectedDev?.DevicePath)
            {
                if (e.Arrival == true)
                {
                    // The path matches _ConnectedDev, which the firmware disconnect kept, so
                    // ConnectToDevice takes its reopen branch.
                    ConnectToDevice(null);
                    return;
                }
                else
                {
                    DisconnectFromDevice(EDisconnectReason.FirmwareUpdate);
                    return;
                }
            }
            else
            {
                DeviceChanged?.Invoke(sender, e);
                if (e.Arrival == false && e.Device.DevicePath == _ConnectedDev?.DevicePath)
                {
                    DisconnectFromDevice(EDisconnectReason.DeviceRemoved);
                }
            }
        }

        /// <summary>
        /// Reads the whole file and cuts it into 64-byte packets, each sized to fill one output
        /// report after its leading byte; the last packet is zero-padded. For example, 150 bytes
        /// give three packets: 64 bytes, 64 bytes, and 22 bytes followed by 42 zeros. An empty file
        /// gives an empty list, and a missing one throws from File.OpenRead.
        /// </summary>
        private static List<byte[]> GetFilePacketsFromFile(string filename)
        {
            List<byte[]> ret = new List<byte[]>();
            FileStream file = File.OpenRead(filename);
            if (file != null)
            {
                byte[] ary = new byte[file.Length];
                int nRead = file.Read(ary, 0, ary.Length);
                file.Close();
                file.Dispose();
                if (nRead > 0)
                {
                    int offset = 0;
                    while (offset < ary.Length)
                    {
                        byte[] packet = new byte[64];
                        int count = packet.Length;
                        if (count > ary.Length - offset)
                        {
                            count = ary.Length - offset;
                        }
                        Array.Copy(ary, offset, packet, 0, count);
                        // The offset advances by the full packet size even on the last, short
                        // chunk, which ends the loop.
                        offset += 64;
                        ret.Add(packet);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Groups the filter types by the payload type that carries them, so GetSetCommandsList can
        /// tell which filter key matches a filter's current type.
        /// </summary>
        private static EPayloadType GetFilterCommandTypeFromFilterType(byte filterType)
        {
            switch ((EFilterType)filterType)
            {
                case EFilterType.AllPass:
                case EFilterType.LowPass:
                case EFilterType.HighPass:
                case EFilterType.BandPass:
                    return EPayloadType.PassFilter;
                case EFilterType.LinkwitzRiley:
                case EFilterType.Butterworth:
                case EFilterType.Bessel:
                    return EPayloadType.CrossoverFilter;
                case EFilterType.CDHorn:
                    return EPayloadType.HornFilter;
                case EFilterType.HighShelving:
                case EFilterType.LowShelving:
                    return EPayloadType.ShelvingFilter;
                case EFilterType.Notch:
                    return EPayloadType.NotchFilter;
                case EFilterType.PEQ:
                    return EPayloadType.PeqFilter;
                // None (no filter) and any unknown filter type both map to a clear command.
                case EFilterType.None:
                default:
                    return EPayloadType.ClearFilter;
            }
        }

        /// <summary>
        /// Builds set commands from a kernel in two passes: first every property key that has a
        /// value, then every filter key that matches its filter's current type. A cancel stops
        /// either pass and returns what has been built so far. Each key is (location, property ID,
        /// payload type); only SetValue property keys become commands, and others are logged and
        /// skipped.
        /// </summary>
        private List<ICmd> GetSetCommandsList(CKernel kernel)
        {
            List<ICmd> ret = new List<ICmd>();
            List<Tuple<CLocationID, uint, EPayloadType>> propertyKeys = _Translator.GetPropertyKeys();
            List<Tuple<CLocationID, uint, EPayloadType>> filterKeys = _Translator.GetFilterCommandKeys();
            foreach (Tuple<CLocationID, uint, EPayloadType> item in propertyKeys)
            {
                if (_CancelSetSystemFile == true)
                {
                    break;
                }
                // What 006 marks read-only (the device's serial number and version) is not sent.
                if (CommandMap.ReadOnlyProps.Contains(item))
                {
                    continue;
                }
                // A missing value is logged and skipped rather than failing the push.
                object val = kernel.GetValue(item.Item1, item.Item2);
                if (val != null)
                {
                    if (item.Item3 == EPayloadType.SetValue)
                    {
                        // The value becomes text with the invariant culture, then the device's
                        // array form for that property's type, so decimal separators do not depend
                        // on the machine's locale.
                        CSetValueCmd cmd = new CSetValueCmd
                        {
                            LocationID = item.Item1,
                            PropertyID = item.Item2,
                            ObjectData = CommandMap.GetValueArrayFromString(Convert.ToString(val, CultureInfo.InvariantCulture),
                                                                                CommandMap.PropertyTypeMapping[item.Item2]),
                        };
                        // For a Bluetooth device's power state the data is replaced by the value
                        // as a byte number. This applies at a two-node location whose second node
                        // is KBluetoothDevice; a value of true becomes "1" and false becomes "0".
                        if (item.Item1.IDNode.Length == 2 && item.Item1.IDNode[1].Type == (uint)EDataType.KBluetoothDevice)
                        {
                            if (item.Item2 == (uint)EPropertyType.PowerState)
                            {
                                cmd.ObjectData = string.Format("{0}", Convert.ToByte(val, new CultureInfo("en-US")));
                            }
                        }
                        ret.Add(cmd);
                    }
                    else
                    {
                        _Logger.LogIt(ELogLevels.Warn, $"Command {item.Item3} not implemented for file push");
                    }
                }
                else
                {
                    _Logger.LogIt(ELogLevels.Warn, $"Could not find value for {DumpLocationID(item.Item1)}");
                }
            }
            foreach (Tuple<CLocationID, uint, EPayloadType> item in filterKeys)
            {
                if (_CancelSetSystemFile == true)
                {
                    break;
                }
                // Keys whose object is missing or is not a CFilter are logged. For a filter, a key
                // is used only when its payload type equals the one the filter's current type maps
                // to, so for a PEQ filter only the PeqFilter key produces a command.
                if (kernel.GetLocalObject(item.Item1) is CFilter filter)
                {
                    if (GetFilterCommandTypeFromFilterType(filter.FilterType) != item.Item3)
                    {
                        continue;
                    }
                    // Each case copies only the fields its command carries; a horn filter, for
                    // example, sends just enable, frequency and location.
                    switch (item.Item3)
                    {
                        case EPayloadType.ClearFilter:
                            CClearFilterCmd clearFilterCmd = new CClearFilterCmd
                            {
                                LocationID = item.Item1,
                            };
                            ret.Add(clearFilterCmd);
                            break;
                        case EPayloadType.CrossoverFilter:
                            CCrossoverFilterCmd crossoverFilterCmd = new CCrossoverFilterCmd
                            {
                                Enable = filter.Enable,
                                FilterSubType = (ushort)filter.FilterSubType,
                                Frequency = filter.Frequency,
                                LocationID = item.Item1,
                                Slope = (decimal)filter.FilterSlope,
                                Type = (uint)filter.FilterType,
                            };
                            ret.Add(crossoverFilterCmd);
                            break;
                        case EPayloadType.HornFilter:
                            CHornFilterCmd hornFilterCmd = new CHornFilterCmd
                            {
                                Enable = filter.Enable,
                                Frequency = filter.Frequency,
                                LocationID = item.Item1,
                            };
                            ret.Add(hornFilterCmd);
                            break;
                        case EPayloadType.NotchFilter:
                            CNotchFilterCmd notchFilterCmd = new CNotchFilterCmd
                            {
                                Bandwidth = filter.Bandwidth,
                                Enable = filter.Enable,
                                Frequency = filter.Frequency,
                                LocationID = item.Item1,
                            };
                            ret.Add(notchFilterCmd);
                            break;
                        case EPayloadType.PassFilter:
                            CPassFilterCmd passFilterCmd = new CPassFilterCmd
                            {
                                Enable = filter.Enable,
                                Frequency = filter.Frequency,
                                LocationID = item.Item1,
                                Type = (uint)filter.FilterType,
                            };
                            ret.Add(passFilterCmd);
                            break;
                        case EPayloadType.PeqFilter:
                            CPeqFilterCmd peqFilterCmd = new CPeqFilterCmd
                            {
                                Enable = filter.Enable,
                                Frequency = filter.Frequency,
                                LocationID = item.Item1,
                                Bandwidth = filter.Bandwidth,
                                FilterGain = filter.FilterGain,
                            };
                            ret.Add(peqFilterCmd);
                            break;
                        case EPayloadType.ShelvingFilter:
                            CShelvingFilterCmd shelvingFilterCmd = new CShelvingFilterCmd
                            {
                                Enable = filter.Enable,
                                Frequency = filter.Frequency,
                                LocationID = item.Item1,
                                Type = (uint)filter.FilterType,
                                FilterGain = filter.FilterGain,
                            };
                            ret.Add(shelvingFilterCmd);
                            break;
                    }
                }
                else
                {
                    _Logger.LogIt(ELogLevels.Warn, $"Could not find object for {DumpLocationID(item.Item1)}");
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs on a thread-pool worker, and Progress counts five steps. Arguments are evaluated
        /// left to right, so each report passes the step before stepsCompleted++ and computes the
        /// percentage after it. That gives step 1 at 40%, step 2 at 60% and step 3 at 80%; when
        /// every command is sent, step 4 is reported at 100%.
        /// </summary>
        private void HandleFilePush(object command)
        {
            EErrorCode err = EErrorCode.Success;
            CSetSystemFileCmd cSetSystemFileCmd = command as CSetSystemFileCmd;
            _CancelSetSystemFile = false;
            decimal stepsCompleted = 1;
            decimal totalSteps = 5;
            Progress?.Invoke(this, new ProgressEventArgs(err, stepsCompleted++, totalSteps, stepsCompleted / totalSteps * 100, EPayloadType.SetSystemFile, true));
            // The file is read as zipped XML and must hold a CFileContainerCmd whose kernel has
            // the values to push. If it cannot be read, the push ends with FileNotFound.
            if (C1Packet.ZippedXmlToObject(cSetSystemFileCmd.BinaryFilename, out object o) == true)
            {
                Progress?.Invoke(this, new ProgressEventArgs(err, stepsCompleted++, totalSteps, stepsCompleted / totalSteps * 100, EPayloadType.SetSystemFile, true));
                if (_CancelSetSystemFile == false)
                {
                    CFileContainerCmd fileContainerCmd = o as CFileContainerCmd;
                    List<ICmd> cmds = GetSetCommandsList(fileContainerCmd.Kernel);
                    Progress?.Invoke(this, new ProgressEventArgs(err, stepsCompleted++, totalSteps, stepsCompleted / totalSteps * 100, EPayloadType.SetSystemFile, true));
                    foreach (ICmd cmd in cmds)
                    {
                        if (_CancelSetSystemFile == false)
                        {
                            // Each command goes out through SendCommand and blocks for its send
                            // wait, so n commands sent through the translator branch take at least
                            // n × 50 ms.
                            err = SendCommand(cmd);
                            if (err != EErrorCode.Success)
                            {
                                Progress?.Invoke(this, new ProgressEventArgs(err, stepsCompleted, totalSteps, 100, EPayloadType.SetSystemFile, false));
                                // Setting the cancel flag on a failure sends the next command, if
                                // any, into the cancelled branch, which reports a second failure
                                // with SetSystemFilePushCancelled and stops. A failure on the last
                                // command is reported once.
                                _CancelSetSystemFile = true;
                            }
                        }
                        else
                        {
                            err = EErrorCode.SetSystemFilePushCancelled;
                            Progress?.Invoke(this, new ProgressEventArgs(err, stepsCompleted, totalSteps, 100, EPayloadType.SetSystemFile, false));
                            break;
                        }
                    }
                    if (_CancelSetSystemFile == false)
                    {
                        Progress?.Invoke(this, new ProgressEventArgs(err, stepsCompleted++, totalSteps, stepsCompleted / totalSteps * 100, EPayloadType.SetSystemFile, true));
                    }
                }
                else
                {
                    err = EErrorCode.SetSystemFilePushCancelled;
                    Progress?.Invoke(this, new ProgressEventArgs(err, stepsCompleted, totalSteps, 100, EPayloadType.SetSystemFile, false));
                }
            }
            else
            {
                err = EErrorCode.FileNotFound;
                _Logger.LogIt(ELogLevels.Error, $"Could not open file ({cSetSystemFileCmd.BinaryFilename})");
                Progress?.Invoke(this, new ProgressEventArgs(err, stepsCompleted, totalSteps, 100, EPayloadType.SetSystemFile, false));
            }
            // Echoes the command it was given once the push ends, however it ended; the outcome is
            // carried only by the Progress events.
            CommandReceived?.Invoke(this, new CommandReceivedEventArgs(cSetSystemFileCmd));
        }

        /// <summary>
        /// Runs on a thread-pool worker and holds _FirmwareUpdateTurn until some
        /// FirmwareFinishedUpdate sets it. It sends the translator's firmware command sequence,
        /// then the file in 64-byte packets, reporting one step per item. On success it leaves the
        /// update open for the device's status reports to finish.
        /// </summary>
        private void HandleFirmwareUpdate(object command)
        {
            // Updates run one after another on the one stream: this one starts when the last has
            // ended.
            _FirmwareUpdateTurn.WaitOne();
            _CancelFirmwareUpdate = false;
            _InFirmwareUpdate = true;
            EErrorCode error = EErrorCode.Success;
            CFirmwareUpdateCmd cFirmwareUpdateCmd = command as CFirmwareUpdateCmd;
            // Types not listed keep the current _FirmwareUpdateMaxSteps, which is 100 before any
            // update and otherwise whatever the last one left; the packet steps are added to it.
            switch ((EDataType)cFirmwareUpdateCmd.Type)
            {
                case EDataType.KBluetoothDevice:
                    _FirmwareUpdateMaxSteps = 4;
                    break;
                case EDataType.KUSBExpander:
                    _FirmwareUpdateMaxSteps = 2;
                    break;
                case EDataType.CTKBeamFormingMicrophone:
                    _FirmwareUpdateMaxSteps = 2;
                    break;
            }
            FileInfo fi = new FileInfo(cFirmwareUpdateCmd.BinaryFilename);
            if (fi.Exists)
            {
                //Two steps for each 64 byte chunk of the file.
                long neededPackets = fi.Length / 64;
                // The chunk count uses integer division, while GetFilePacketsFromFile keeps the
                // remainder. A 6,430-byte file gives neededPackets 100 and 200 extra steps (204 in
                // all for KBluetoothDevice), but 101 packets, so the count check below passes. The
                // transfer walks about the first half of the range, and device status fills the
                // second.
                _FirmwareUpdateMaxSteps += (int)(neededPackets * 2);
                _FirmwareUpdateStep = 1;
                Progress?.Invoke(this, new ProgressEventArgs(error, _FirmwareUpdateStep++, _FirmwareUpdateMaxSteps, _FirmwareUpdateStep / _FirmwareUpdateMaxSteps * 100, cFirmwareUpdateCmd.PayloadType, true));
                List<byte[]> filePackets = GetFilePacketsFromFile(cFirmwareUpdateCmd.BinaryFilename);
                if (_CancelFirmwareUpdate == true)
                {
                    error = EErrorCode.FirmwareCancelled;
                    _InFirmwareUpdate = false;
                    Progress?.Invoke(this, new ProgressEventArgs(error, _FirmwareUpdateStep, _FirmwareUpdateMaxSteps, 100, cFirmwareUpdateCmd.PayloadType, false));
                    FirmwareFinishedUpdate?.Invoke(this, new FirmwareUpdateEventArgs(error));
                }
                if (filePackets.Count >= neededPackets && error == EErrorCode.Success)
                {
                    // Each entry pairs a report with a delay in milliseconds, slept after a
                    // successful send. A send failure or a cancel ends the update at once and
                    // raises FirmwareFinishedUpdate.
                    foreach (KeyValuePair<byte[], int> item in _Translator.GetFirmwareCommands((EDataType)cFirmwareUpdateCmd.Type))
                    {
                        error = SendHidCommand(item.Key, _TimeToWaitForSendingCommands);
                        if (error == EErrorCode.Success)
                        {
                            Thread.Sleep(item.Value);
                        }
                        else
                        {
                            Progress?.Invoke(this, new ProgressEventArgs(error, _FirmwareUpdateStep, _FirmwareUpdateMaxSteps, 100, cFirmwareUpdateCmd.PayloadType, false));
                            _InFirmwareUpdate = false;
                            FirmwareFinishedUpdate?.Invoke(this, new FirmwareUpdateEventArgs(error));
                            break;
                        }
                        if (_CancelFirmwareUpdate == true)
                        {
                            error = EErrorCode.FirmwareCancelled;
                            Progress?.Invoke(this, new ProgressEventArgs(error, _FirmwareUpdateStep, _FirmwareUpdateMaxSteps, 100, cFirmwareUpdateCmd.PayloadType, false));
                            _InFirmwareUpdate = false;
                            FirmwareFinishedUpdate?.Invoke(this, new FirmwareUpdateEventArgs(error));
                            break;
                        }
                        _FirmwareUpdateStep++;
                    }
                    Progress?.Invoke(this, new ProgressEventArgs(error, _FirmwareUpdateStep, _FirmwareUpdateMaxSteps, _FirmwareUpdateStep / _FirmwareUpdateMaxSteps * 100, cFirmwareUpdateCmd.PayloadType, true));

                    foreach (byte[] item in filePackets)
                    {
                        // File packets wait only 5 ms after each write, so 101 packets spend about
                        // half a second in sleeps; every packet adds one step.
                        error = SendHidCommand(item, 5);
                        if (error == EErrorCode.Success)
                        {
                            ProgressEventArgs progressEventArgs = new ProgressEventArgs(error, _FirmwareUpdateStep++, _FirmwareUpdateMaxSteps, _FirmwareUpdateStep / _FirmwareUpdateMaxSteps * 100, cFirmwareUpdateCmd.PayloadType, true);
                            Progress?.Invoke(this, progressEventArgs);
                            // Only every 500th step is logged.
                            if (_FirmwareUpdateStep % 500 == 0)
                            {
                                _Logger.LogIt(ELogLevels.Debug, $"{string.Format("{0}", progressEventArgs)}");
                            }
                        }
                        else
                        {
                            Progress?.Invoke(this, new ProgressEventArgs(error, _FirmwareUpdateStep, _FirmwareUpdateMaxSteps, 100, cFirmwareUpdateCmd.PayloadType, false));
                            _InFirmwareUpdate = false;
                            FirmwareFinishedUpdate?.Invoke(this, new FirmwareUpdateEventArgs(error));
                            break;
                        }
                        if (_CancelFirmwareUpdate == true)
                        {
                            error = EErrorCode.FirmwareCancelled;
                            Progress?.Invoke(this, new ProgressEventArgs(error, _FirmwareUpdateStep, _FirmwareUpdateMaxSteps, 100, cFirmwareUpdateCmd.PayloadType, false));
                            _InFirmwareUpdate = false;
                            FirmwareFinishedUpdate?.Invoke(this, new FirmwareUpdateEventArgs(error));
                            break;
                        }
                    }
                }
                else
                {
                    // Reached when fewer packets were read than the file length implies, or when
                    // error is no longer Success.
                    error = EErrorCode.FirmwareFileTransferFailed;
                    _InFirmwareUpdate = false;
                    Progress?.Invoke(this, new ProgressEventArgs(error, _FirmwareUpdateStep, _FirmwareUpdateMaxSteps, 100, cFirmwareUpdateCmd.PayloadType, false));
                    FirmwareFinishedUpdate?.Invoke(this, new FirmwareUpdateEventArgs(error));
                }
            }
            else
            {
                error = EErrorCode.FirmwareUpdateNoUpdateFile;
                _InFirmwareUpdate = false;
                Progress?.Invoke(this, new ProgressEventArgs(error, _FirmwareUpdateStep, _FirmwareUpdateMaxSteps, 100, cFirmwareUpdateCmd.PayloadType, false));
                FirmwareFinishedUpdate?.Invoke(this, new FirmwareUpdateEventArgs(error));
            }
            // On success the update is not finished here; _InFirmwareUpdate stays set until the
            // device sends a 100% status (or a 0% one, failed).
            if (error == EErrorCode.Success)
            {
                Progress?.Invoke(this, new ProgressEventArgs(error, _FirmwareUpdateStep, _FirmwareUpdateMaxSteps, _FirmwareUpdateStep / _FirmwareUpdateMaxSteps * 100, cFirmwareUpdateCmd.PayloadType, false));
                _Logger.LogIt(ELogLevels.Debug, "File transfer complete. Waiting for Firmware response.");
            }
        }

        /// <summary>
        /// Builds and sends a meter request for one source: one location for the Bluetooth device
        /// and for the expander, two for the beam-forming microphone (the microphone and its first
        /// speaker output). Each request is translated and written separately, and failures are
        /// only logged. Called by the meter manager and by DisableAllMeters.
        /// </summary>
        private void MeterManager_SendMeter(EDataType type, bool enable)
        {
            CMeterCmd cmd1 = new CMeterCmd { Meter = new CMeter[] { new CMeter() }, Enable = (byte)(enable ? 1 : 0) };
            CMeterCmd cmd2 = new CMeterCmd { Meter = new CMeter[] { new CMeter() }, Enable = (byte)(enable ? 1 : 0) };
            switch (type)
            {
                case EDataType.KBluetoothDevice:
                    cmd1.Meter[0].LocationID = new CLocationID(_Dev.KBluetoothDeviceProps.LocationID);
                    break;
                case EDataType.KUSBExpander:
                    cmd1.Meter[0].LocationID = new CLocationID(_Dev.KUSBExpanderDeviceProps.LocationID);
                    break;
                case EDataType.CTKBeamFormingMicrophone:
                    cmd1.Meter[0].LocationID = new CLocationID(_Dev.CTKBeamForm2DeviceProps.CTKBeamFormingMicrophone.LocationID);
                    cmd2.Meter[0].LocationID = new CLocationID(_Dev.CTKBeamForm2DeviceProps.CTKSpeakerOutput[0].LocationID);
                    break;
            }
            try
            {
                if (_Translator.TranslateCommand(cmd1, out byte[] command) == EErrorCode.Success)
                {
                    EErrorCode err = SendHidCommand(command, _TimeToWaitForSendingCommands);
                    if (err != EErrorCode.Success)
                    {
                        _Logger.LogIt(ELogLevels.Warn, $"Sending meter command failed. {err}");
                    }
                }
                if (type == EDataType.CTKBeamFormingMicrophone && _Translator.TranslateCommand(cmd2, out command) == EErrorCode.Success)
                {
                    EErrorCode err = SendHidCommand(command, _TimeToWaitForSendingCommands);
                    if (err != EErrorCode.Success)
                    {
                        _Logger.LogIt(ELogLevels.Warn, $"Sending meter command failed. {err}");
                    }
                }
            }
            catch (IOException)
            {
                //If we lost the device here, just ignore it, an error will have been recorded elsewhere
            }
        }

        /// <summary>
        /// Consumer loop on its own foreground thread. It drains the queue, translates each report
        /// (which may yield several commands) and dispatches them, then sleeps 1 ms. It ends once
        /// _StopReceiveThread is set and the queue is empty.
        /// </summary>
        private void ProcessInputReport()
        {
            while (!_StopReceiveThread)
            {
                while (_InboundProcessQueue.Count > 0)
                {
                    byte[] ary = null;
                    lock (_LockObject)
                    {
                        ary = _InboundProcessQueue.Dequeue();
                    }
                    if (ary != null)
                    {
                        EErrorCode err = _Translator.TranslateCommand(ary, out List<ICmd> cmds);
                        if (err == EErrorCode.Success)
                        {
                            foreach (ICmd cmd in cmds)
                            {
                                switch (cmd.PayloadType)
                                {
                                    case EPayloadType.FirmwareUpdateStatus:
                                        // Firmware status is handled here and never forwarded to
                                        // CommandReceived.
                                        err = HandleIncomingFirmwareUpdateStatus(cmd);
                                        break;
                                    case EPayloadType.SystemReset:
                                        // A reset at the expander's location disconnects fully
                                        // with reason DeviceRebooted, which also stops this loop.
                                        // Resets at other locations are forwarded like other
                                        // commands.
                                        if (((CSystemResetCmd)cmd).LocationID.Equals(_Dev.KUSBExpanderDeviceProps.LocationID))
                                        {
                                            DisconnectFromDevice(EDisconnectReason.DeviceRebooted);
                                        }
                                        else
                                        {
                                            CommandReceived?.Invoke(this, new CommandReceivedEventArgs(cmd));
                                        }
                                        break;
                                    default:
                                        CommandReceived?.Invoke(this, new CommandReceivedEventArgs(cmd));
                                        break;
                                }
                            }
                        }
                        else if (err != EErrorCode.CommandNotSupported)
                        {
                            string outVal = DumpArray(ary);
                            if (!outVal.Contains("REFSEL", StringComparison.InvariantCulture))
                                _Logger.LogIt(ELogLevels.Error, $"Failed to translate command. {outVal}");
                        }
                    }
                }
                Thread.Sleep(_TimeToWaitForIncomingCommands);
            }
        }

        /// <summary>
        /// Runs on the processing thread for each status report. SuccessStatus picks the error
        /// code, but 0% always counts as failure. Any other percentage updates progress, and 100%
        /// ends the update.
        /// </summary>
        private EErrorCode HandleIncomingFirmwareUpdateStatus(ICmd cmd)
        {
            EErrorCode error = cmd.SuccessStatus ? EErrorCode.Success : EErrorCode.FirmwareUpdateFailed;
            int percentComplete = ((CFirmwareUpdateStatusCmd)cmd).Percent;
            if (percentComplete != 0)
            {
                // Progress from the device's own percentage is mapped onto the second half of the
                // step range. For example, with 200 max steps the midpoint is 100; 30% gives 100 +
                // 30 = 130, less 1, so 129 steps or 64.5%. It is reported under the transfer's
                // reason (FirmwareUpdate), so one progress runs from the transfer to 100.
                decimal indexPointInFirmwareUpdate = _FirmwareUpdateMaxSteps / 2;    //This is where we switched to firmware's status for progress' sake.
                decimal extra = percentComplete / 100.0m * indexPointInFirmwareUpdate;

                _FirmwareUpdateStep = indexPointInFirmwareUpdate + extra - 1;   //-1 because while the message says 30% we haven't actually REACHED 30%
                ProgressEventArgs args = new ProgressEventArgs(
                                                                error,
                                                                _FirmwareUpdateStep,
                                                                _FirmwareUpdateMaxSteps,
                                                                _FirmwareUpdateStep / _FirmwareUpdateMaxSteps * 100,
                                                                EPayloadType.FirmwareUpdate, false);
                Progress?.Invoke(this, args);
                _Logger.LogIt(ELogLevels.Debug, $"{string.Format("{0}", args)}");
                // At 100% the mapped step is one short of the top, for example 199 of 200, or
                // 99.5%. A second report therefore states exactly 100 before
                // FirmwareFinishedUpdate frees the next update and, if the device is still away,
                // disconnects it.
                if (percentComplete == 100)
                {
                    args = new ProgressEventArgs(
                                                error,
                                                _FirmwareUpdateStep,
                                                _FirmwareUpdateMaxSteps,
                                                100,
                                                EPayloadType.FirmwareUpdate, false);
                    Progress?.Invoke(this, args);
                    _InFirmwareUpdate = false;

                    FirmwareFinishedUpdate?.Invoke(this, new FirmwareUpdateEventArgs(error));

                    _Logger.LogIt(ELogLevels.Debug, $"{string.Format("{0}", args)}");
                }
            }
            else
            {
                // As on the 100% path the update ends here, so later arrivals and removals are
                // handled again.
                error = EErrorCode.FirmwareUpdateFailed;
                _InFirmwareUpdate = false;
                // The step is advanced before the percentage is computed, so the reported step and
                // percentage agree.
                Progress?.Invoke(this, new ProgressEventArgs(
                                                            error,
                                                            ++_FirmwareUpdateStep,
                                                            _FirmwareUpdateMaxSteps,
                                                            _FirmwareUpdateStep / _FirmwareUpdateMaxSteps * 100,
                                                            EPayloadType.FirmwareUpdate, false));
                FirmwareFinishedUpdate?.Invoke(this, new FirmwareUpdateEventArgs(error));
            }
            return error;
        }

        /// <summary>
        /// Wraps a payload in a 65-byte output report: byte 0 stays zero as the report ID and the
        /// payload is copied from byte 1, so up to 64 bytes fit. A longer payload returns false,
        /// and ary is still replaced by the zero-filled report.
        /// </summary>
        private static bool PutArrayInOutputReport(ref byte[] ary)
        {
            bool ok = true;
            byte[] outary = new byte[65];
            if (ary.Length <= outary.Length - 1)
            {
                Array.Copy(ary, 0, outary, 1, ary.Length);
            }
            else
            {
                ok = false;
            }
            ary = outary;
    		return ok;
        }

        /// <summary>
        /// Producer loop on its own foreground thread. Reports are sized by the descriptor's
        /// largest input report, and byte 2 carries a packet number; only a report whose number
        /// differs from the last one is queued. The very first report only seeds the number and is
        /// dropped. hasBeenReset is never set again, so the number carries across a firmware
        /// reopen.
        /// </summary>
        private void ReceiveInputReport()
        {
            byte currentPacketNumber = 0;
            int inputReportSize = _ConnectedDevice.GetReportDescriptor().MaxInputReportLength;
            byte[] inputReport = new byte[inputReportSize];
            bool hasBeenReset = true;
            while (!_StopReceiveThread)
            {
                Array.Clear(inputReport, 0, inputReport.Length);
                try
                {
                    // While a firmware update has the stream null or closed, this call throws one
                    // of the exceptions caught below. The loop then keeps polling until the stream
                    // is reopened or the stop flag is set.
                    if (_HidStream.GetInputReport(inputReport, 0, inputReport.Length))
                    {
                        if (hasBeenReset)
                        {
                            currentPacketNumber = inputReport[2];
                            hasBeenReset = false;
                            continue;
                        }
                        if (currentPacketNumber != inputReport[2])
                        {
                            currentPacketNumber = inputReport[2];
                            lock (_LockObject)
                            {
                                // The queued copy drops the first five bytes, so with 65-byte
                                // reports 60 bytes are queued for translation.
                                byte[] resizedInputReport = new byte[inputReportSize - 5];
                                Array.Copy(inputReport, 5, resizedInputReport, 0, resizedInputReport.Length);
                                _InboundProcessQueue.Enqueue(resizedInputReport);
                            }
                        }
                        Thread.Sleep(_TimeToWaitForIncomingCommands);
                    }
                    else
                    {
                        Thread.Sleep(_TimeToWaitForIncomingCommands);
                    }
                }
                catch (NullReferenceException)
                {
                    //Device removed, we will continue
                    Thread.Sleep(_TimeToWaitForIncomingCommands);
                }
                catch (ObjectDisposedException)
                {
                    //Device removed, we will continue
                    Thread.Sleep(_TimeToWaitForIncomingCommands);
                }
                catch (IOException)
                {
                    //Device removed: a read of a device that is gone fails with an IOException
                    Thread.Sleep(_TimeToWaitForIncomingCommands);
                }
            }
        }

        /// <summary>
        /// Every write blocks the caller for timeToWait ms afterwards: 50 by default, 5 for
        /// firmware packets. An oversized payload fails without writing. An IOException fails the
        /// send, and one whose message contains "1167" also disconnects fully as a removal and
        /// raises DeviceChanged. A stream closed mid-send fails quietly.
        /// </summary>
        private EErrorCode SendHidCommand(byte[] ary, int timeToWait = _TimeToWaitForSendingCommands)
        {
            EErrorCode ret = EErrorCode.Success;
            try
            {
                if (PutArrayInOutputReport(ref ary))
                {
                    _HidStream.SetOutputReport(ary, 0, ary.Length);
                    Thread.Sleep(timeToWait);
                }
                else
                {
                    ret = EErrorCode.SendPacketFailed;
                }
            }
            catch (IOException e)
            {
                _Logger.LogIt(ELogLevels.Error, $"Sending command threw exception {e.Message}");
                ret = EErrorCode.SendPacketFailed;
                if (e.Message.Contains("1167", StringComparison.OrdinalIgnoreCase) == true)
                {
                    DisconnectFromDevice(EDisconnectReason.DeviceRemoved);
                    // The removal event names whatever device the discovery agent lists first, or
                    // null if none, and stamps it with the current time in en-US format.
                    DeviceChanged?.Invoke(this, new DeviceArrivalEventArgs(EDeviceTypes.SpeakerAware, GetFoundDevices().FirstOrDefault(),
                                                                            DateTime.Now.ToString(new CultureInfo("en-US")), false));
                }
            }
            catch (Exception e) when (e is NullReferenceException || e is ObjectDisposedException)
            {
                //Device removed: its stream was closed while sending
                ret = EErrorCode.SendPacketFailed;
            }
            return ret;
        }

        /// <summary>
        /// Sends an object's values one property at a time by reflection, and hands a CFilter to
        /// HandleSetValueObjectFilterCommand. Otherwise it sends each writable non-class property
        /// not excluded by name. Then each nested object, or each element of an array of them, is
        /// sent recursively at its own location. The returned code is whatever the last step
        /// assigned, so an earlier failure can be followed by Success.
        /// </summary>
        private EErrorCode HandleSetValueObjectCommand(ICmd command)
        {
            EErrorCode ret = EErrorCode.Success;
            if (command is CSetValueObjectCmd cmd)
            {
                Type objType = cmd.ObjectData.GetType();
                if (objType == typeof(CFilter))
                {
                    return HandleSetValueObjectFilterCommand(command);
                }
                PropertyInfo[] props = objType.GetProperties();
                PropertyInfo[] baseProps = objType.BaseType.GetProperties();
                List<PropertyInfo> selectedProps = props.Where(p => p.CanWrite &&
                                                                    !p.PropertyType.Name.Equals("CLocationID", StringComparison.InvariantCulture) &&
                                                                    !p.Name.Equals("PresenceValue", StringComparison.InvariantCulture) &&
                                                                    !p.Name.Equals("ObjectIndex", StringComparison.InvariantCulture) &&
                                                                    !p.Name.Equals("Name", StringComparison.InvariantCulture) &&
                                                                    !p.PropertyType.BaseType.Name.Equals("CMeter", StringComparison.InvariantCulture) &&
                                                                    !p.PropertyType.BaseType.Name.Contains("Collection", StringComparison.InvariantCulture) &&
                                                                    !p.PropertyType.IsClass).ToList();
                foreach (PropertyInfo prop in selectedProps)
                {
                    object[] attributes = prop.GetCustomAttributes(true);
                    // A property is sent only when a companion property, named after it plus
                    // "PropertyID", holds its ID. That companion is looked up on the base type
                    // first, then on the type itself; for example, Gain needs GainPropertyID.
                    // Properties without one are skipped silently.
                    PropertyInfo val = baseProps.Where(p => p.Name.Equals(prop.Name + "PropertyID", StringComparison.InvariantCulture)).FirstOrDefault();
                    if (val == null)
                    {
                        val = props.Where(p => p.Name.Equals(prop.Name + "PropertyID", StringComparison.InvariantCulture)).FirstOrDefault();
                    }
                    if (val != null)
                    {
                        object value = prop.GetValue(cmd.ObjectData);
                        uint propertyID = (uint)val.GetValue(cmd.ObjectData);
                        Type propType = Type.GetType(prop.PropertyType.FullName);
                        // The property's CLR type must be in the packet type table; otherwise it
                        // is logged and skipped.
                        if (C1Packet.CLRTypeToDmsTypeID.ContainsKey(propType))
                        {
                            uint propertyType = (uint)C1Packet.CLRTypeToDmsTypeID[propType];
                            ICmd setValue = CommandHelpers.PropertyToSetValueCommand(string.Empty, cmd.LocationID, propertyID, value);
                            ret = _Translator.TranslateCommand(setValue, out byte[] sendCommand);
                            if (ret == EErrorCode.Success)
                            {
                                try
                                {
                                    _Logger.LogIt(ELogLevels.Debug, $"Sending command {setValue} {setValue.Message}");
                                    ret = SendHidCommand(sendCommand, _TimeToWaitForSendingCommands);
                                }
                                catch (IOException e)
                                {
                                    _Logger.LogIt(ELogLevels.Error, $"Sending command threw exception {e.Message}");
                                    ret = EErrorCode.SendPacketFailed;
                                }
                            }
                            else
                            {
                                _Logger.LogIt(ELogLevels.Error, $"Failed to translate command {setValue} {propertyID}");
                            }
                        }
                        else
                        {
                            _Logger.LogIt(ELogLevels.Error, $"Type {propType} is not a supported EDataType");
                        }
                    }
                }
                // Second pass: class-typed properties, other than strings and the same exclusions,
                // are treated as nested objects.
                List<PropertyInfo> selectedProps2 = props.Where(p => p.PropertyType.IsClass &&
                                                                    !p.PropertyType.Name.Equals("CLocationID", StringComparison.InvariantCulture) &&
                                                                    !p.Name.Equals("PresenceValue", StringComparison.InvariantCulture) &&
                                                                    !p.Name.Equals("ObjectIndex", StringComparison.InvariantCulture) &&
                                                                    !p.PropertyType.Name.Equals("String", StringComparison.InvariantCultureIgnoreCase) &&
                                                                    !p.PropertyType.BaseType.Name.Equals("CMeter", StringComparison.InvariantCulture) &&
                                                                    !p.PropertyType.BaseType.Name.Contains("Collection", StringComparison.InvariantCulture)).ToList();
                foreach (PropertyInfo prop in selectedProps2)
                {
                    if (prop.PropertyType.IsArray == true)
                    {
                        Array arr = (Array)prop.GetValue(cmd.ObjectData);
                        for (int i = 0; i < arr.Length; ++i)
                        {
                            CBaseObject arrVal = (CBaseObject)arr.GetValue(i);
                            if (arrVal != null)
                            {
                                // The copy is made through a constructor that takes the element
                                // itself, so each nested type needs one or Activator throws. The
                                // copy's first CLocationID property gives the location for the
                                // recursive call, and elements without one are skipped.
                                CBaseObject newVal = (CBaseObject)Activator.CreateInstance(arrVal.GetType(), new object[] { arrVal });
                                PropertyInfo loc = newVal.GetType().GetProperties().Where(p => p.PropertyType.Name.Equals("CLocationID", StringComparison.InvariantCulture)).FirstOrDefault();
                                if (loc != null)
                                {
                                    CLocationID locID = (CLocationID)loc.GetValue(newVal);
                                    CSetValueObjectCmd so = new CSetValueObjectCmd { ObjectData = newVal, LocationID = new CLocationID(locID) };
                                    ret = HandleSetValueObjectCommand(so);
                                }
                            }
                        }
                    }
                    else
                    {
                        CBaseObject val = (CBaseObject)prop.GetValue(cmd.ObjectData);
                        if (val != null)
                        {
                            CBaseObject newVal = (CBaseObject)Activator.CreateInstance(val.GetType(), new object[] { val });
                            PropertyInfo loc = newVal.GetType().GetProperties().Where(p => p.PropertyType.Name.Equals("CLocationID", StringComparison.InvariantCulture)).FirstOrDefault();
                            if (loc != null)
                            {
                                CLocationID locID = (CLocationID)loc.GetValue(newVal);
                                CSetValueObjectCmd so = new CSetValueObjectCmd { ObjectData = newVal, LocationID = new CLocationID(locID) };
                                ret = HandleSetValueObjectCommand(so);
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Turns a CFilter into the command for its type, copying only the fields that type uses,
        /// with an empty group name. The grouping matches GetFilterCommandTypeFromFilterType, but
        /// an unknown type sends nothing and returns Success. A non-filter object or a command that
        /// is not a CSetValueObjectCmd is logged and also returns Success.
        /// </summary>
        private EErrorCode HandleSetValueObjectFilterCommand(ICmd command)
        {
            EErrorCode ret = EErrorCode.Success;
            if (command is CSetValueObjectCmd cmd)
            {
                Type objType = cmd.ObjectData.GetType();
                if (objType == typeof(CFilter))
                {
                    CFilter filter = (CFilter)cmd.ObjectData;
                    ICmd newCommand = null;
                    switch ((EFilterType)filter.FilterType)
                    {
                        case EFilterType.AllPass:
                        case EFilterType.LowPass:
                        case EFilterType.HighPass:
                        case EFilterType.BandPass:
                            newCommand = new CPassFilterCmd
                            {
                                LocationID = new CLocationID(filter.LocationID),
                                GroupName = string.Empty,
                                Type = (uint)filter.FilterType,
                                Frequency = filter.Frequency,
                                Enable = filter.Enable,
                            };
                            break;
                        case EFilterType.LowShelving:
                        case EFilterType.HighShelving:
                            newCommand = new CShelvingFilterCmd
                            {
                                LocationID = new CLocationID(filter.LocationID),
                                GroupName = string.Empty,
                                Type = (uint)filter.FilterType,
                                Frequency = filter.Frequency,
                                FilterGain = filter.FilterGain,
                                Enable = filter.Enable,
                            };
                            break;
                        case EFilterType.PEQ:
                            newCommand = new CPeqFilterCmd
                            {
                                LocationID = new CLocationID(filter.LocationID),
                                GroupName = string.Empty,
                                Frequency = filter.Frequency,
                                FilterGain = filter.FilterGain,
                                Bandwidth = filter.Bandwidth,
                                Enable = filter.Enable,
                            };
                            break;
                        case EFilterType.Notch:
                            newCommand = new CNotchFilterCmd
                            {
                                LocationID = new CLocationID(filter.LocationID),
                                GroupName = string.Empty,
                                Frequency = filter.Frequency,
                                Bandwidth = filter.Bandwidth,
                                Enable = filter.Enable,
                            };
                            break;
                        case EFilterType.CDHorn:
                            newCommand = new CHornFilterCmd
                            {
                                LocationID = new CLocationID(filter.LocationID),
                                GroupName = string.Empty,
                                Frequency = filter.Frequency,
                                Enable = filter.Enable,
                            };
                            break;
                        case EFilterType.LinkwitzRiley:
                        case EFilterType.Butterworth:
                        case EFilterType.Bessel:
                            newCommand = new CCrossoverFilterCmd
                            {
                                LocationID = new CLocationID(filter.LocationID),
                                GroupName = string.Empty,
                                Type = (uint)filter.FilterType,
                                Frequency = filter.Frequency,
                                Slope = (decimal)filter.FilterSlope,
                                FilterSubType = (ushort)filter.FilterSubType,
                                Enable = filter.Enable,
                            };
                            break;
                        case EFilterType.None:
                            newCommand = new CClearFilterCmd
                            {
                                LocationID = new CLocationID(filter.LocationID),
                                GroupName = string.Empty,
                            };
                            break;
                    }
                    if (newCommand != null)
                    {
                        ret = _Translator.TranslateCommand(newCommand, out byte[] sendCommand);
                        if (ret == EErrorCode.Success)
                        {
                            try
                            {
                                // The log shows the incoming command, not the filter command built
                                // from it.
                                _Logger.LogIt(ELogLevels.Debug, $"Sending command {command} {command.Message}");
                                ret = SendHidCommand(sendCommand, _TimeToWaitForSendingCommands);
                            }
                            catch (IOException e)
                            {
                                _Logger.LogIt(ELogLevels.Error, $"Sending command threw exception {e.Message}");
                                ret = EErrorCode.SendPacketFailed;
                            }
                        }
                    }
                }
                else
                {
                    _Logger.LogIt(ELogLevels.Error, $"Expected ObjectData to contain CFilter, but was {objType}");
                }
            }
            else
            {
                _Logger.LogIt(ELogLevels.Error, $"Expecting command to be CSetValueObjectCmd, but was {command}");
            }
            return ret;
        }
        #endregion
    }
}
