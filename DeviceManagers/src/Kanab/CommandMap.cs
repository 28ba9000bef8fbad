using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Common.Enumerations;
using WeldeNor;
using static WeldeNor.Constants;

namespace DeviceManagers.Kanab
{
    /// <summary>
    /// The Kanab command grammar. Every command is ASCII words separated by single spaces:
    /// <list type="bullet">
    /// <item>a property is named by its part word, its channel word(s) and the property name in
    /// capitals: "USB RX GAIN=-6.5" sets it, "USB RX GAIN?" asks for it, and the device reports it
    /// as "USB RX GAIN=-6.5";</item>
    /// <item>"USB METER=1" starts and "USB METER=0" stops the meters of a part or channel; while
    /// they run the device reports "USB METER=-20.5 -31.0 ..." with one level per meter below it,
    /// in the order of the object's properties;</item>
    /// <item>a filter command carries its fields after "=", e.g. "CTK MIC FLT1 PEQ=1000 -3 1 1";
    /// "CTK MIC FLT1 CLEAR" clears it;</item>
    /// <item>firmware: the setup words of a part (e.g. "HIDLOAD USB"), then the image as raw
    /// 64-byte reports; the device reports "USB FWSTATUS=50" ... "USB FWSTATUS=100";</item>
    /// <item>"USB RESET" resets a part (the USB expander's reset reboots the accessory);
    /// "DEFAULTS" restores the factory defaults, and the device answers with the same words;
    /// "GETALL" makes the device report every value it holds, then "GETALL" back: that answer is
    /// the live-values response (EPayloadType.GetLiveValuesResponse) that ends the live file.</item>
    /// </list>
    /// The words are built from 006's property metadata: each object of CKanab with a LocationID
    /// and each static "XPropertyID" of its class (of its base class, for an inherited property).
    /// </summary>
    internal class CommandMap
    {
        /// <summary>
        /// Commands other than properties: meters, filters, resets, factory defaults, firmware
        /// status and setup, live values. Key: (location, 0, kind).
        /// </summary>
        public static Dictionary<Tuple<CLocationID, uint, EPayloadType>, string[]> CmdMap { get; } = new Dictionary<Tuple<CLocationID, uint, EPayloadType>, string[]>();

        /// <summary>
        /// Properties. Key: (location, property ID, SetValue).
        /// </summary>
        public static Dictionary<Tuple<CLocationID, uint, EPayloadType>, string[]> PropMap { get; } = new Dictionary<Tuple<CLocationID, uint, EPayloadType>, string[]>();

        /// <summary>
        /// The keys of PropMap whose property 006 marks read-only (its static "XReadOnly" is true):
        /// the device reports them, but a project push does not send them.
        /// </summary>
        public static HashSet<Tuple<CLocationID, uint, EPayloadType>> ReadOnlyProps { get; } = new HashSet<Tuple<CLocationID, uint, EPayloadType>>();

        /// <summary>
        /// Property ID to its type code (an EDataType scalar kind), as 006 defines it.
        /// </summary>
        public static Dictionary<uint, byte> PropertyTypeMapping
        {
            get
            {
                InitPropertyTypeMapping();
                return Constants.PropertyTypeMapping;
            }
        }

        // The keys hash by reference (CLocationID hashes as an object), so lookups go by the words
        // or by a search with Equals.
        private static readonly Dictionary<string, Tuple<CLocationID, uint, EPayloadType>> _Keys = new Dictionary<string, Tuple<CLocationID, uint, EPayloadType>>();
        private static readonly Dictionary<Tuple<CLocationID, uint, EPayloadType>, List<CMeter>> _Meters = new Dictionary<Tuple<CLocationID, uint, EPayloadType>, List<CMeter>>();

        private static readonly Dictionary<EPayloadType, (Type Type, string Word, string[] Fields)> _Filters = new Dictionary<EPayloadType, (Type, string, string[])>
        {
            { EPayloadType.PassFilterCmd, (typeof(CPassFilterCmd), "PASS", new[] { "Type", "Frequency", "Enable" }) },
            { EPayloadType.ShelvingFilterCmd, (typeof(CShelvingFilterCmd), "SHELF", new[] { "Type", "Frequency", "FilterGain", "Enable" }) },
            { EPayloadType.PeqFilterCmd, (typeof(CPeqFilterCmd), "PEQ", new[] { "Frequency", "FilterGain", "Bandwidth", "Enable" }) },
            { EPayloadType.NotchFilterCmd, (typeof(CNotchFilterCmd), "NOTCH", new[] { "Frequency", "Bandwidth", "Enable" }) },
            { EPayloadType.HornFilterCmd, (typeof(CHornFilterCmd), "HORN", new[] { "Frequency", "Enable" }) },
            { EPayloadType.CrossoverFilterCmd, (typeof(CCrossoverFilterCmd), "XOVER", new[] { "Type", "Frequency", "Slope", "FilterSubType", "Enable" }) },
            { EPayloadType.ClearFilterCmd, (typeof(CClearFilterCmd), "CLEAR", new string[0]) },
        };

        // Short words for the channels and blocks of the parts; any other child is named by its
        // property name in capitals.
        private static readonly Dictionary<string, string> _ChildWords = new Dictionary<string, string>
        {
            { "KUsbReceive", "RX" }, { "KUsbTransmit", "TX" },
            { "KBluetoothReceive", "RX" }, { "KBluetoothTransmit", "TX" },
            { "CTKBeamFormingMicrophone", "MIC" }, { "CTKSpeakerOutput", "SPK" },
            { "KBMA2Microphone", "MIC" }, { "Filter", "FLT" }, { "NoiseCancellation", "NC" },
        };

        static CommandMap()
        {
            var k = new CKanab();
            AddPart(k.KUSBExpanderDeviceProps, "USB");
            AddPart(k.KBluetoothDeviceProps, "BT");
            AddPart(k.CTKBeamForm2DeviceProps, "CTK");
            AddPart(k.KBMA2DeviceProps, "BMA");
            Add(CmdMap, k.KanabDeviceProps.LocationID, 0, EPayloadType.GetLiveValuesCmd, "GETALL");
            Add(CmdMap, k.KanabDeviceProps.LocationID, 0, EPayloadType.SystemDefaultCmd, "DEFAULTS");

            // Firmware setup, in the order CommandTranslator.GetFirmwareCommands sends them.
            Add(CmdMap, k.KUSBExpanderDeviceProps.LocationID, 0, EPayloadType.eParameter, "HIDLOAD", "USB");
            Add(CmdMap, k.KBluetoothDeviceProps.LocationID, 0, EPayloadType.eAction, "BT", "BOOT");
            Add(CmdMap, k.KBluetoothDeviceProps.LocationID, 0, EPayloadType.ePacket, "BT", "PACKET", "64");
            Add(CmdMap, k.KBluetoothDeviceProps.LocationID, 0, EPayloadType.eParameter, "HIDLOAD", "BT");
            Add(CmdMap, k.CTKBeamForm2DeviceProps.LocationID, 0, EPayloadType.eParameter, "HIDLOAD", "CTK");
        }

        /// <summary>
        /// The text for a command to the device.
        /// </summary>
        public EErrorCode TextForCommand(ICmd cmd, out byte[] ary)
        {
            ary = null;
            string words;
            string text = null;
            switch (cmd)
            {
                case CSetValueCmd set:
                    if (TryWords(PropMap, set.LocationID, set.PropertyID, EPayloadType.SetValueCmd, out words))
                    {
                        text = words + "=" + ValueToString(set.ObjectData);
                    }
                    break;
                case CGetValueCmd get:
                    if (TryWords(PropMap, get.LocationID, get.PropertyID, EPayloadType.SetValueCmd, out words))
                    {
                        text = words + "?";
                    }
                    break;
                case CMeterCmd meter:
                    if (meter.Meter != null && meter.Meter.Length > 0 && TryWords(CmdMap, meter.Meter[0].LocationID, 0, EPayloadType.MeterCmd, out words))
                    {
                        text = words + "=" + meter.Enable.ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case CSystemResetCmd reset:
                    if (TryWords(CmdMap, reset.LocationID, 0, EPayloadType.SystemResetCmd, out words))
                    {
                        text = words;
                    }
                    break;
                default:
                    if (_Filters.TryGetValue(cmd.PayloadType, out var filter))
                    {
                        var loc = (CLocationID)cmd.GetType().GetProperty("LocationID").GetValue(cmd);
                        if (TryWords(CmdMap, loc, 0, cmd.PayloadType, out words))
                        {
                            text = filter.Fields.Length == 0 ? words
                                : words + "=" + string.Join(' ', filter.Fields.Select(f => ValueToString(cmd.GetType().GetProperty(f).GetValue(cmd))));
                        }
                    }
                    else
                    {
                        // A command that names no location (live values, factory defaults) goes by
                        // its kind alone.
                        var entry = CmdMap.FirstOrDefault(x => x.Key.Item3 == cmd.PayloadType);
                        if (entry.Key != null)
                        {
                            text = string.Join(' ', entry.Value);
                        }
                    }
                    break;
            }
            if (text == null)
            {
                return EErrorCode.CommandNotSupported;
            }
            ary = Encoding.ASCII.GetBytes(text);
            return EErrorCode.Success;
        }

        /// <summary>
        /// The commands in a text from the device.
        /// </summary>
        public EErrorCode CommandsForText(string text, out List<ICmd> commands)
        {
            commands = new List<ICmd>();
            int sep = text.IndexOf('=');
            string words = (sep < 0 ? text : text.Substring(0, sep)).Trim();
            string value = sep < 0 ? null : text.Substring(sep + 1).Trim();
            if (!_Keys.TryGetValue(words, out var key))
            {
                return EErrorCode.CommandNotSupported;
            }
            var loc = new CLocationID(key.Item1);
            switch (key.Item3)
            {
                case EPayloadType.SetValueCmd:
                    commands.Add(new CSetValueCmd
                    {
                        LocationID = loc,
                        PropertyID = key.Item2,
                        ObjectData = GetValueArrayFromString(value, PropertyTypeMapping[key.Item2]),
                        SuccessStatus = true,
                    });
                    break;
                case EPayloadType.MeterCmd:
                    string[] levels = value.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    List<CMeter> meters = _Meters[key];
                    var reported = new CMeter[Math.Min(levels.Length, meters.Count)];
                    for (int i = 0; i < reported.Length; i++)
                    {
                        reported[i] = new CMeter(meters[i]) { Level = decimal.Parse(levels[i], CultureInfo.InvariantCulture) };
                    }
                    commands.Add(new CMeterCmd { Enable = 1, Meter = reported, SuccessStatus = true });
                    break;
                case EPayloadType.FirmwareUpdateStatusCmd:
                    commands.Add(new CFirmwareUpdateStatusCmd
                    {
                        LocationID = loc,
                        Percent = byte.Parse(value, CultureInfo.InvariantCulture),
                        SuccessStatus = true,
                    });
                    break;
                case EPayloadType.SystemResetCmd:
                    commands.Add(new CSystemResetCmd { LocationID = loc, SuccessStatus = true });
                    break;
                case EPayloadType.GetLiveValuesCmd:
                    commands.Add(new CGetLiveValuesCmd { SuccessStatus = true });
                    break;
                case EPayloadType.SystemDefaultCmd:
                    commands.Add(new CSystemDefaultCmd { SuccessStatus = true });
                    break;
                default:
                    if (!_Filters.TryGetValue(key.Item3, out var filter))
                    {
                        return EErrorCode.CommandNotSupported;
                    }
                    var cmd = (ICmd)Activator.CreateInstance(filter.Type);
                    filter.Type.GetProperty("LocationID").SetValue(cmd, loc);
                    string[] fields = (value ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < filter.Fields.Length && i < fields.Length; i++)
                    {
                        PropertyInfo p = filter.Type.GetProperty(filter.Fields[i]);
                        p.SetValue(cmd, Convert.ChangeType(fields[i], p.PropertyType, CultureInfo.InvariantCulture));
                    }
                    cmd.SuccessStatus = true;
                    commands.Add(cmd);
                    break;
            }
            return EErrorCode.Success;
        }

        /// <summary>
        /// The value a text stands for, as the type the property's type code names.
        /// </summary>
        public static object GetValueArrayFromString(string val, byte type)
        {
            switch ((EDataType)type)
            {
                case EDataType.Boolean:
                    return val == "1" || (val != "0" && bool.Parse(val));
                case EDataType.BinaryBlob:
                    return Convert.FromHexString(val);
                default:
                    return C1Packet.DmsTypeIDToCLRType.TryGetValue((EDataType)type, out Type t)
                        ? Convert.ChangeType(val, t, CultureInfo.InvariantCulture)
                        : val;
            }
        }

        private static string ValueToString(object value)
        {
            switch (value)
            {
                case null:
                    return string.Empty;
                case bool b:
                    return b ? "1" : "0";
                case byte[] blob:
                    return Convert.ToHexString(blob);
                case Enum e:
                    return e.ToString("D");
                case IFormattable f:
                    return f.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }

        private static bool TryWords(Dictionary<Tuple<CLocationID, uint, EPayloadType>, string[]> map, CLocationID loc, uint id, EPayloadType kind, out string words)
        {
            var entry = map.FirstOrDefault(x => x.Key.Item2 == id && x.Key.Item3 == kind && x.Key.Item1.Equals(loc));
            words = entry.Key == null ? null : string.Join(' ', entry.Value);
            return words != null;
        }

        private static Tuple<CLocationID, uint, EPayloadType> Add(Dictionary<Tuple<CLocationID, uint, EPayloadType>, string[]> map, CLocationID loc, uint id, EPayloadType kind, params string[] words)
        {
            var key = new Tuple<CLocationID, uint, EPayloadType>(loc, id, kind);
            map.Add(key, words);
            _Keys.Add(string.Join(' ', words), key);
            return key;
        }

        private static void AddPart(CBaseObject part, string word)
        {
            CLocationID loc = LocationOf(part);
            Walk(part, new List<string> { word }, new HashSet<object>(ReferenceEqualityComparer.Instance));
            Add(CmdMap, loc, 0, EPayloadType.SystemResetCmd, word, "RESET");
            Add(CmdMap, loc, 0, EPayloadType.FirmwareUpdateStatusCmd, word, "FWSTATUS");
        }

        /// <summary>
        /// Adds the properties, filters and meter key of obj and of the objects below it; returns
        /// the meters found below it.
        /// </summary>
        private static List<CMeter> Walk(CBaseObject obj, List<string> words, HashSet<object> seen)
        {
            var meters = new List<CMeter>();
            CLocationID loc = LocationOf(obj);
            if (loc == null || !seen.Add(obj))
            {
                return meters;
            }
            Type type = obj.GetType();
            foreach (PropertyInfo id in type.GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                                             .Where(p => p.PropertyType == typeof(uint) && p.Name.EndsWith("PropertyID", StringComparison.Ordinal)))
            {
                string name = id.Name.Substring(0, id.Name.Length - "PropertyID".Length);
                PropertyInfo prop = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                // An inherited property goes by its base class's ID, the one the program sends (the
                // strips' CChannelBase.GainPropertyID), not by the class's own (CCTKSpeakerOutput's).
                uint propertyID = (uint)(type.BaseType.GetProperty(id.Name, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy) ?? id).GetValue(null);
                if (prop != null && prop.CanWrite && IsSimple(prop.PropertyType) && name != "ObjectIndex" && name != "PresenceValue"
                    && PropertyTypeMapping.ContainsKey(propertyID))
                {
                    var key = Add(PropMap, loc, propertyID, EPayloadType.SetValueCmd, words.Append(name.ToUpperInvariant()).ToArray());
                    if (type.GetProperty(name + "ReadOnly", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null) is true)
                    {
                        ReadOnlyProps.Add(key);
                    }
                }
            }
            if (obj is CFilter)
            {
                foreach (var filter in _Filters)
                {
                    Add(CmdMap, loc, 0, filter.Key, words.Append(filter.Value.Word).ToArray());
                }
            }
            foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                              .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && p.PropertyType != typeof(CLocationID)))
            {
                object child = prop.PropertyType.IsArray || typeof(CBaseObject).IsAssignableFrom(prop.PropertyType) ? prop.GetValue(obj) : null;
                string word = _ChildWords.TryGetValue(prop.Name, out string w) ? w : prop.Name.ToUpperInvariant();
                if (child is CMeter meter)
                {
                    meters.Add(meter);
                }
                else if (child is CBaseObject one)
                {
                    meters.AddRange(Walk(one, words.Append(word).ToList(), seen));
                }
                else if (child is IList list && typeof(CBaseObject).IsAssignableFrom(prop.PropertyType.GetElementType()))
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i] is CBaseObject item)
                        {
                            meters.AddRange(Walk(item, words.Append(word + (i + 1).ToString(CultureInfo.InvariantCulture)).ToList(), seen));
                        }
                    }
                }
            }
            if (meters.Count > 0)
            {
                _Meters.Add(Add(CmdMap, loc, 0, EPayloadType.MeterCmd, words.Append("METER").ToArray()), meters);
            }
            return meters;
        }

        private static CLocationID LocationOf(object obj)
        {
            return obj.GetType().GetProperty("LocationID", BindingFlags.Public | BindingFlags.Instance)?.GetValue(obj) as CLocationID;
        }

        private static bool IsSimple(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(decimal) || t == typeof(string);
        }
    }
}
