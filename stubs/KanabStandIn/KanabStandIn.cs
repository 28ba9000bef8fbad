// KanabStandIn: a stand-in for the Kanab USB HID accessory, for machines where no Kanab device can
// be attached (tests, CI). It is not part of the product and is never shipped.
//
// It plugs into HidSharp's public seams: StandInDeviceList replaces DeviceList.Local (which must
// happen before discovery starts), KanabDevice is a HidDevice with the Kanab USB ids and 64-byte
// vendor input and output reports, and its stream is a HidStream. The device answers the text
// commands as 007's CommandMap writes them:
//   "<words>=<value>"   keeps the value and reports it back ("<words>=<value>"); a filter command
//                       ("CTK MIC FLT1 PEQ=...") replaces the filter, so it drops the filter's other kind;
//   "<words>?"          reports the value it keeps;
//   "<part> METER=1|0"  starts or stops meter reports "<part> METER=<level> <level> ..." every 100 ms;
//   "HIDLOAD <part>"    takes the following output reports as a raw firmware image; once no more
//                       data comes it reports "<part> FWSTATUS=25" ... "<part> FWSTATUS=100",
//                       or "<part> FWSTATUS=0" (failed) when no image came at all;
//   "<part> RESET"      reports the reset back (the accessory announces its reboot);
//   "DEFAULTS"          reports the factory defaults back, as it does a reset;
//   "<filter> CLEAR"    drops the filter it keeps under those words and reports the clear back;
//   "GETALL"            reports every value it keeps, then "GETALL" to say the list is complete.
// Input reports are 65 bytes: byte 0 report ID 0, byte 2 a report counter, bytes 5... the text.
// On open the stream first hands out the device's current report, as the host expects. The device
// takes one stream at a time: while one is open (another program holds it) an open fails.
// Unplug() takes the device off the list: an open stream then gets no more reports, and writes
// fail with an IOException.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using HidSharp;

namespace KanabStandIn
{
    /// <summary>
    /// A device list holding stand-in devices; Install makes it DeviceList.Local.
    /// </summary>
    public sealed class StandInDeviceList : DeviceList
    {
        private readonly List<Device> _Devices = new List<Device>();

        /// <summary>
        /// Makes a new list DeviceList.Local (its setter is private). Call before discovery starts.
        /// </summary>
        public static StandInDeviceList Install()
        {
            var list = new StandInDeviceList();
            typeof(DeviceList).GetProperty(nameof(Local)).SetValue(null, list);
            return list;
        }

        public void Plug(KanabDevice device)
        {
            device.IsPlugged = true;
            lock (_Devices)
            {
                _Devices.Add(device);
            }
            RaiseChanged();
        }

        public void Unplug(KanabDevice device)
        {
            device.IsPlugged = false;
            lock (_Devices)
            {
                _Devices.Remove(device);
            }
            RaiseChanged();
        }

        public override IEnumerable<Device> GetAllDevices()
        {
            lock (_Devices)
            {
                return _Devices.ToArray();
            }
        }

        public override bool AreDriversBeingInstalled => false;

        public override string ToString() => "Kanab stand-in device list";
    }

    /// <summary>
    /// The stand-in accessory.
    /// </summary>
    public sealed class KanabDevice : HidDevice
    {
        // Vendor page, 64-byte input report and 64-byte output report, no report ID.
        private static readonly byte[] _ReportDescriptor =
        {
            0x06, 0x00, 0xFF, 0x09, 0x01, 0xA1, 0x01, 0x15, 0x00, 0x26, 0xFF, 0x00, 0x75, 0x08,
            0x95, 0x40, 0x09, 0x01, 0x81, 0x02, 0x95, 0x40, 0x09, 0x01, 0x91, 0x02, 0xC0,
        };

        // Number of meters below each part or channel whose meters the host switches on.
        private static readonly Dictionary<string, int> _MeterCounts = new Dictionary<string, int>
        {
            { "USB METER", 3 }, { "BT METER", 5 }, { "CTK MIC METER", 5 }, { "CTK SPK1 METER", 1 },
        };

        // The words of the filter kinds (007's CommandMap).
        private static readonly string[] _FilterWords = { "PASS", "SHELF", "PEQ", "NOTCH", "HORN", "XOVER" };

        private readonly string _Path;
        private readonly object _Lock = new object();
        private readonly Dictionary<string, string> _Values = new Dictionary<string, string>();
        private readonly HashSet<string> _MetersOn = new HashSet<string>();
        private readonly Timer _Timer;
        private Stream _Stream;
        private byte[] _CurrentReport = new byte[65];
        private byte _Counter;
        private int _Tick;
        private string _Loading;
        private List<byte> _Image;
        private DateTime _LastChunk;

        public KanabDevice(string path)
        {
            _Path = path;
            _Timer = new Timer(_ => Tick(), null, 100, 100);
        }

        public bool IsPlugged { get; internal set; }

        /// <summary>The last firmware image taken.</summary>
        public byte[] FirmwareImage { get; private set; }

        /// <summary>The value kept under the words of a property, or null.</summary>
        public string ValueOf(string words)
        {
            lock (_Lock)
            {
                return _Values.TryGetValue(words, out string value) ? value : null;
            }
        }

        public override string DevicePath => _Path;
        public override int VendorID => 0x146E;
        public override int ProductID => 0x0037;
        public override int ReleaseNumberBcd => 0x0100;
        public override string GetFileSystemName() => _Path;
        public override string GetFriendlyName() => "Kanab";
        public override int GetMaxInputReportLength() => 65;
        public override int GetMaxOutputReportLength() => 65;
        public override int GetMaxFeatureReportLength() => 0;
        public override byte[] GetRawReportDescriptor() => (byte[])_ReportDescriptor.Clone();

        protected override DeviceStream OpenDeviceDirectly(OpenConfiguration openConfig)
        {
            if (!IsPlugged)
            {
                throw new IOException("The device is not connected.");
            }
            var stream = new Stream(this);
            lock (_Lock)
            {
                if (_Stream != null)
                {
                    throw new IOException("The device is in use.");
                }
                stream.Reports.Add(_CurrentReport);
                _Stream = stream;
            }
            return stream;
        }

        private void Received(byte[] report)
        {
            lock (_Lock)
            {
                if (_Loading != null)
                {
                    _Image.AddRange(report.Skip(1).Take(64));
                    _LastChunk = DateTime.UtcNow;
                    return;
                }
                string text = Encoding.ASCII.GetString(report, 1, report.Length - 1).Trim('\0');
                int sep = text.IndexOf('=');
                if (text.StartsWith("HIDLOAD ", StringComparison.Ordinal))
                {
                    _Loading = text.Substring(8);
                    _Image = new List<byte>();
                    _LastChunk = DateTime.UtcNow;
                }
                else if (text == "GETALL")
                {
                    foreach (var kv in _Values)
                    {
                        Report(kv.Key + "=" + kv.Value);
                    }
                    Report(text);
                }
                else if (text.EndsWith(" RESET", StringComparison.Ordinal) || text == "DEFAULTS")
                {
                    Report(text);
                }
                else if (text.EndsWith(" CLEAR", StringComparison.Ordinal))
                {
                    // A filter clear drops the filter held under its words ("CTK MIC FLT1 PEQ") and is answered.
                    string filter = text.Substring(0, text.Length - 5);
                    _Values.Keys.Where(k => k.StartsWith(filter, StringComparison.Ordinal) && _FilterWords.Contains(k.Substring(filter.Length))).ToList().ForEach(k => _Values.Remove(k));
                    Report(text);
                }
                else if (text.EndsWith("?", StringComparison.Ordinal))
                {
                    string key = text.Substring(0, text.Length - 1);
                    if (_Values.TryGetValue(key, out string value))
                    {
                        Report(key + "=" + value);
                    }
                }
                else if (sep > 0 && text.Substring(0, sep).EndsWith(" METER", StringComparison.Ordinal))
                {
                    if (text.Substring(sep + 1) == "1")
                    {
                        _MetersOn.Add(text.Substring(0, sep));
                    }
                    else
                    {
                        _MetersOn.Remove(text.Substring(0, sep));
                    }
                }
                else if (sep > 0)
                {
                    string filter = text.Substring(0, text.LastIndexOf(' ', sep) + 1);
                    if (_FilterWords.Contains(text.Substring(filter.Length, sep - filter.Length)))
                    {
                        _Values.Keys.Where(k => k.StartsWith(filter, StringComparison.Ordinal) && _FilterWords.Contains(k.Substring(filter.Length))).ToList().ForEach(k => _Values.Remove(k));
                    }
                    _Values[text.Substring(0, sep)] = text.Substring(sep + 1);
                    Report(text);
                }
                // Anything else (setup words such as "BT BOOT") is taken silently.
            }
        }

        private void Tick()
        {
            lock (_Lock)
            {
                _Tick++;
                if (!IsPlugged)
                {
                    return;
                }
                foreach (string key in _MetersOn)
                {
                    int count = _MeterCounts.TryGetValue(key, out int n) ? n : 1;
                    Report(key + "=" + string.Join(" ", Enumerable.Range(0, count)
                        .Select(i => (-20 - i * 6 - (_Tick + i) % 8).ToString("0.0", CultureInfo.InvariantCulture))));
                }
                if (_Loading != null && DateTime.UtcNow - _LastChunk > TimeSpan.FromMilliseconds(300))
                {
                    string part = _Loading;
                    _Loading = null;
                    if (_Image.Count == 0)
                    {
                        // No image came: the load fails.
                        Report(part + " FWSTATUS=0");
                        return;
                    }
                    FirmwareImage = _Image.ToArray();
                    foreach (int percent in new[] { 25, 50, 75, 100 })
                    {
                        Report(part + " FWSTATUS=" + percent.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
        }

        private void Report(string text)
        {
            var report = new byte[65];
            report[2] = ++_Counter;
            Encoding.ASCII.GetBytes(text, 0, Math.Min(text.Length, 60), report, 5);
            _CurrentReport = report;
            if (IsPlugged)
            {
                _Stream?.Reports.Add(report);
            }
        }

        private void Closed(Stream stream)
        {
            lock (_Lock)
            {
                if (_Stream == stream)
                {
                    _Stream = null;
                    _MetersOn.Clear();
                }
            }
        }

        /// <summary>
        /// The open stream: reads hand out the device's input reports, writes go to the device.
        /// </summary>
        private sealed class Stream : HidStream
        {
            private readonly KanabDevice _Device;
            private readonly CancellationTokenSource _Closing = new CancellationTokenSource();

            public Stream(KanabDevice device) : base(device)
            {
                _Device = device;
            }

            public BlockingCollection<byte[]> Reports { get; } = new BlockingCollection<byte[]>();

            public override int ReadTimeout { get; set; } = 3000;
            public override int WriteTimeout { get; set; } = 3000;

            public override int Read(byte[] buffer, int offset, int count)
            {
                byte[] report;
                try
                {
                    if (!Reports.TryTake(out report, ReadTimeout, _Closing.Token))
                    {
                        throw new TimeoutException("No input report.");
                    }
                }
                catch (OperationCanceledException)
                {
                    throw new ObjectDisposedException(nameof(Stream));
                }
                int n = Math.Min(count, report.Length);
                Array.Copy(report, 0, buffer, offset, n);
                return n;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                if (_Closing.IsCancellationRequested)
                {
                    throw new ObjectDisposedException(nameof(Stream));
                }
                if (!_Device.IsPlugged)
                {
                    throw new IOException("The device is not connected.");
                }
                var report = new byte[count];
                Array.Copy(buffer, offset, report, 0, count);
                _Device.Received(report);
            }

            public override void GetFeature(byte[] buffer, int offset, int count) => throw new NotSupportedException("The device has no feature reports.");

            public override void SetFeature(byte[] buffer, int offset, int count) => throw new NotSupportedException("The device has no feature reports.");

            protected override void Dispose(bool disposing)
            {
                _Closing.Cancel();
                _Device.Closed(this);
                base.Dispose(disposing);
            }
        }
    }
}
