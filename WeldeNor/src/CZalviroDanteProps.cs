/*
 * Holds the settings of one networked audio device entry: a name, primary and secondary network
 * addresses with link states, a channel count, a location path, and eight input and eight output
 * child objects. Each scalar setter validates or clamps its value and raises PropertyChanged.
 * SetDefaultValues, SetValues, Equals and ClearExtraNodes walk the fixed child slots one by one.
 * SetLocationNodes builds this object's path from its parent's path and hands it to the children;
 * GetObject, SetObject and the GetValue/SetValue family then follow that path to reach this object
 * or a child. ToXml and FromXml write and read the same attributes and child elements, and they
 * carry unknown attributes and nodes through a load and save.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// The class pairs CBaseObject's location, copy and XML handling with INotifyPropertyChanged.
    /// Every property write goes through OnPropertyChanged, and FromXml can hold those events back
    /// through _SendNotification while it loads.
    /// </summary>
    [Serializable]
    public class CZalviroDanteProps : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// After construction _Name is never null, because the Name setter turns away null and the
        /// constructor stores an empty string first. Equals and ToXml depend on this when they call
        /// Name.Equals or write the attribute.
        /// </summary>
        private string _Name;
        /// <summary>
        /// Holds any text of up to 20 characters. IsValidIPAddress checks only the length, so the
        /// dotted form given in IPAddressDescription is not enforced.
        /// </summary>
        private string _IPAddress;
        /// <summary>
        /// Same rule as the primary address: null is turned away and at most 20 characters are
        /// stored, with no check of the format.
        /// </summary>
        private string _MacAddress;
        /// <summary>
        /// Kept in the range 0 to 3 by the LinkStatus setter, which clamps larger values down to 3
        /// before storing.
        /// </summary>
        private ushort _LinkStatus;
        /// <summary>
        /// Can hold any ushort value from 0 to 65535. Its setter accepts every value that differs
        /// from the current one.
        /// </summary>
        private ushort _ChannelCount;
        /// <summary>
        /// Follows the same length rule as _IPAddress. It is read and written through the
        /// SecondaryIPAddress property, which uses property ID 65873.
        /// </summary>
        private string _SecondaryIPAddress;
        private string _SecondaryMacAddress;
        /// <summary>
        /// Clamped to the range 0 to 3 in the same way as _LinkStatus.
        /// </summary>
        private ushort _SecondaryLinkStatus;
        /// <summary>
        /// Created when the object is built, so GetObject, Equals, SetValues and SetLocationNodes
        /// have an instance to read from the start. SetValues and SetDefaultValues change it in
        /// place. The LocationID setter and RemoveObjectAndChildren can replace it with a different
        /// instance.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Eight input and eight output slots are fixed here; the constructor, SetDefaultValues,
        /// SetValues, Equals, ToXml and ClearExtraNodes all index slots 0 to 7 directly.
        /// </summary>
        private CDanteInput[] _DanteInputs = new CDanteInput[8];
        /// <summary>
        /// Eight output slots that are filled and numbered in the same way as the input slots. Code
        /// elsewhere in the class indexes slots 0 to 7 directly.
        /// </summary>
        private CDanteOutput[] _DanteOutputs = new CDanteOutput[8];

        /// <summary>
        /// Builds a complete default object. The string setters first turn the null fields into
        /// empty strings, since an empty string passes each length check. All sixteen slots are
        /// then filled, SetDefaultValues numbers the slots and resets them, and ExtInitializer runs
        /// last.
        /// </summary>
        public CZalviroDanteProps() :
            base()
        {
            // The first write changes null to an empty string and raises Name. When
            // SetDefaultValues later assigns the same empty string, the value matches, so no
            // second event is raised.
            Name = string.Empty;
            IPAddress = string.Empty;
            MacAddress = string.Empty;
            SecondaryIPAddress = string.Empty;
            SecondaryMacAddress = string.Empty;
            // The element is written through the getter into the live array, so no DanteInputs
            // event is raised for these assignments.
            DanteInputs[0] = new CDanteInput();
            DanteInputs[1] = new CDanteInput();
            DanteInputs[2] = new CDanteInput();
            DanteInputs[3] = new CDanteInput();
            DanteInputs[4] = new CDanteInput();
            DanteInputs[5] = new CDanteInput();
            DanteInputs[6] = new CDanteInput();
            DanteInputs[7] = new CDanteInput();
            DanteOutputs[0] = new CDanteOutput();
            DanteOutputs[1] = new CDanteOutput();
            DanteOutputs[2] = new CDanteOutput();
            DanteOutputs[3] = new CDanteOutput();
            DanteOutputs[4] = new CDanteOutput();
            DanteOutputs[5] = new CDanteOutput();
            DanteOutputs[6] = new CDanteOutput();
            DanteOutputs[7] = new CDanteOutput();
            // This numbers the slots 0 to 7 through ObjectIndex. SetLocationNodes later uses those
            // numbers to build each child's node.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Copies values rather than references: this() creates fresh children and SetValues fills
        /// them in place. If heberdanteprops is null or of another type, SetValues returns at once
        /// and the result is a default object. ExtInitializer runs twice on this path, once in each
        /// constructor.
        /// </summary>
        public CZalviroDanteProps(CZalviroDanteProps heberdanteprops) :
            this()
        {
            SetValues(heberdanteprops);
            ExtInitializer();
        }

        /// <summary>
        /// This constructor writes a default-initialised object into rootNode; it does not read
        /// from it.
        /// </summary>
        public CZalviroDanteProps(ref XElement rootNode, string name = "") :
            this()
        {
            // If rootNode is null, ToXml returns false and the object is still fully built.
            // Otherwise one default ZalviroDanteProps element with index 0 is appended to
            // rootNode.
            ToXml(ref rootNode, name, 0);
        }

        #region Special Functions
        /// <summary>
        /// SetLocationNodes casts this value to uint and uses it as the Type of this object's own
        /// CIDNode.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.ZalviroDanteProps; } }
        #endregion

        #region Properties
        #region Name
        /// <summary>
        /// Accepts any non-null string of 0 to 64 characters, the empty string included. A rejected
        /// value leaves the stored name as it was.
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                // The event is raised for any value that differs from the current one, even when
                // validation rejects it and the field keeps its old value. For example, a name
                // longer than 64 characters, or null, still raises PropertyChanged.
                if (value != _Name)
                {
                    string booleanValue = value;
                    if (IsValidName(booleanValue))
                    {
                        _Name = booleanValue;
                    }
                    OnPropertyChanged("Name");
                }
            }
        }
        #endregion
        #region IPAddress
        /// <summary>
        /// Only null and lengths over 20 are turned away. For example, a 21-character string keeps
        /// the old address, yet the event is still raised.
        /// </summary>
        public virtual string IPAddress
        {
            get { return _IPAddress; }
            set
            {
                if (value != _IPAddress)
                {
                    string booleanValue = value;
                    if (IsValidIPAddress(booleanValue))
                    {
                        _IPAddress = booleanValue;
                    }
                    OnPropertyChanged("IPAddress");
                }
            }
        }
        #endregion
        #region MacAddress
        /// <summary>
        /// Uses the same rule as IPAddress: null and texts longer than 20 characters leave the
        /// field as it was.
        /// </summary>
        public virtual string MacAddress
        {
            get { return _MacAddress; }
            set
            {
                if (value != _MacAddress)
                {
                    string booleanValue = value;
                    if (IsValidMacAddress(booleanValue))
                    {
                        _MacAddress = booleanValue;
                    }
                    OnPropertyChanged("MacAddress");
                }
            }
        }
        #endregion
        #region LinkStatus
        /// <summary>
        /// Worked example: with 3 stored, writing 5 passes the inequality test, is clamped to 3,
        /// stores 3 again and still raises LinkStatus. Writing 3 raises nothing, and writing 2
        /// stores 2.
        /// </summary>
        public virtual ushort LinkStatus
        {
            get { return _LinkStatus; }
            set
            {
                if (value != _LinkStatus)
                {
                    ushort creal = value;
                    // Values above 3 are clamped to 3 rather than rejected, so a write of 7 stores
                    // 3. A ushort is never below 0.
                    if (creal > 3) { creal = 3; }
                    if (creal < 0) { creal = 0; }
                    // After the clamp the value is always between 0 and 3, so this check passes
                    // and the clamped value is stored.
                    if (IsValidLinkStatus(creal))
                    {
                        _LinkStatus = creal;
                    }
                    OnPropertyChanged("LinkStatus");
                }
            }
        }
        #endregion
        #region ChannelCount
        /// <summary>
        /// IsValidChannelCount passes every ushort, so each write that differs is stored and raises
        /// exactly one ChannelCount event.
        /// </summary>
        public virtual ushort ChannelCount
        {
            get { return _ChannelCount; }
            set
            {
                if (value != _ChannelCount)
                {
                    ushort creal = value;
                    // A ushort never goes above 65535 or below 0, so both clamps leave the value
                    // as it was.
                    if (creal > 65535) { creal = 65535; }
                    if (creal < 0) { creal = 0; }
                    if (IsValidChannelCount(creal))
                    {
                        _ChannelCount = creal;
                    }
                    OnPropertyChanged("ChannelCount");
                }
            }
        }
        #endregion
        #region SecondaryIPAddress
        /// <summary>
        /// Has the same 20-character length rule as IPAddress. FromXml, SetValue and
        /// SetObjectProperty all write through this setter.
        /// </summary>
        public virtual string SecondaryIPAddress
        {
            get { return _SecondaryIPAddress; }
            set
            {
                if (value != _SecondaryIPAddress)
                {
                    string booleanValue = value;
                    if (IsValidSecondaryIPAddress(booleanValue))
                    {
                        _SecondaryIPAddress = booleanValue;
                    }
                    OnPropertyChanged("SecondaryIPAddress");
                }
            }
        }
        #endregion
        #region SecondaryMacAddress
        /// <summary>
        /// Has the same rule as MacAddress: null or texts longer than 20 characters keep the
        /// current value.
        /// </summary>
        public virtual string SecondaryMacAddress
        {
            get { return _SecondaryMacAddress; }
            set
            {
                if (value != _SecondaryMacAddress)
                {
                    string booleanValue = value;
                    if (IsValidSecondaryMacAddress(booleanValue))
                    {
                        _SecondaryMacAddress = booleanValue;
                    }
                    OnPropertyChanged("SecondaryMacAddress");
                }
            }
        }
        #endregion
        #region SecondaryLinkStatus
        /// <summary>
        /// Behaves like LinkStatus: a write above 3 stores 3, and the event is raised whenever the
        /// incoming value differs from the stored one.
        /// </summary>
        public virtual ushort SecondaryLinkStatus
        {
            get { return _SecondaryLinkStatus; }
            set
            {
                if (value != _SecondaryLinkStatus)
                {
                    ushort creal = value;
                    if (creal > 3) { creal = 3; }
                    if (creal < 0) { creal = 0; }
                    if (IsValidSecondaryLinkStatus(creal))
                    {
                        _SecondaryLinkStatus = creal;
                    }
                    OnPropertyChanged("SecondaryLinkStatus");
                }
            }
        }
        #endregion
        #region LocationID
        /// <summary>
        /// Unlike the scalar properties, this setter has no equality check or validation, so
        /// assigning the same instance still raises LocationID. GetObject, Equals and
        /// SetLocationNodes read LocationID.IDNode or call LocationID.Equals directly, so they
        /// expect a non-null value.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set
            {
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }
        #endregion
        #region DanteInputs
        /// <summary>
        /// The getter returns the live array, so a write such as DanteInputs[3] = x changes this
        /// object without raising an event. Only the setter raises DanteInputs.
        /// </summary>
        public CDanteInput[] DanteInputs
        {
            get { return _DanteInputs; }
            set
            {
                // A null array is ignored without an event and the current slots stay in place.
                if (value == null) { return; }
                // The setter copies the incoming elements into a fresh array the size of the
                // current one, so later changes to the caller's array do not reach this object. A
                // longer input array makes CopyTo throw, and a shorter one leaves trailing slots
                // null.
                _DanteInputs = new CDanteInput[_DanteInputs.Length];
                value.CopyTo(_DanteInputs, 0);
                OnPropertyChanged("DanteInputs");
            }
        }
        #endregion
        #region DanteOutputs
        /// <summary>
        /// Uses the same copying rules as DanteInputs: a null array is ignored, the elements are
        /// copied into a fresh array of the current length, and the getter exposes the live array.
        /// </summary>
        public CDanteOutput[] DanteOutputs
        {
            get { return _DanteOutputs; }
            set
            {
                if (value == null) { return; }
                _DanteOutputs = new CDanteOutput[_DanteOutputs.Length];
                value.CopyTo(_DanteOutputs, 0);
                OnPropertyChanged("DanteOutputs");
            }
        }
        #endregion
        #endregion

        #region Properties Info
        #region Name
        /// <summary>
        /// Each property has a static block of metadata: limits, default, step, precision,
        /// read-only flag, array count, description, and the property ID that the GetValue and
        /// SetValue switches use. The Name bounds of 0 and 64 match IsValidName.
        /// </summary>
        public static uint NameMax { get { return 64; }}
        public static uint NameMin { get { return 0; }}
        public static string NameDefault { get { return ""; }}
        public static uint NameIncrement { get { return 1; }}
        public static byte NamePrecision { get { return 1; }}
        public static bool NameReadOnly { get { return false; }}
        public static uint NameArrayCount { get { return 0; }}
        public static string NameDescription { get { return "Name is the user defined name that will be given to an object."; }}
        /// <summary>
        /// ID 0 selects Name in GetValue, SetValue and their room and stack versions.
        /// </summary>
        public static uint NamePropertyID { get { return 0; }}
        #endregion

        #region IPAddress
        /// <summary>
        /// For string properties, Max and Min are limits on the length. The 20 here matches
        /// IsValidIPAddress.
        /// </summary>
        public static uint IPAddressMax { get { return 20; }}
        public static uint IPAddressMin { get { return 0; }}
        public static string IPAddressDefault { get { return ""; }}
        public static uint IPAddressIncrement { get { return 1; }}
        public static byte IPAddressPrecision { get { return 1; }}
        public static bool IPAddressReadOnly { get { return false; }}
        public static uint IPAddressArrayCount { get { return 0; }}
        public static string IPAddressDescription { get { return "The format will be 192.169.0.101."; }}
        /// <summary>
        /// ID 36 selects IPAddress in every property-ID switch in this class.
        /// </summary>
        public static uint IPAddressPropertyID { get { return 36; }}
        #endregion

        #region MacAddress
        public static uint MacAddressMax { get { return 20; }}
        public static uint MacAddressMin { get { return 0; }}
        public static string MacAddressDefault { get { return ""; }}
        public static uint MacAddressIncrement { get { return 1; }}
        public static byte MacAddressPrecision { get { return 1; }}
        public static bool MacAddressReadOnly { get { return false; }}
        public static uint MacAddressArrayCount { get { return 0; }}
        public static string MacAddressDescription { get { return "MacAddress will hold the Mac address of the ethernet port of the device."; }}
        /// <summary>
        /// ID 118 selects MacAddress in the same switches.
        /// </summary>
        public static uint MacAddressPropertyID { get { return 118; }}
        #endregion

        #region LinkStatus
        /// <summary>
        /// These bounds are the same values that the LinkStatus setter clamps to and that
        /// IsValidLinkStatus checks.
        /// </summary>
        public static ushort LinkStatusMax { get { return 3; }}
        public static ushort LinkStatusMin { get { return 0; }}
        public static ushort LinkStatusDefault { get { return 0; }}
        public static ushort LinkStatusIncrement { get { return 1; }}
        public static byte LinkStatusPrecision { get { return 1; }}
        public static bool LinkStatusReadOnly { get { return false; }}
        public static uint LinkStatusArrayCount { get { return 0; }}
        public static string LinkStatusDescription { get { return "LinkStatus will state the status of a Dante connection"; }}
        /// <summary>
        /// ID 186 is the LinkStatus case. SetValue converts an incoming value for it with
        /// Convert.ToUInt16.
        /// </summary>
        public static uint LinkStatusPropertyID { get { return 186; }}
        #endregion

        #region ChannelCount
        /// <summary>
        /// The bounds cover the whole ushort range, which is why the setter's clamps and
        /// IsValidChannelCount never change or reject a value.
        /// </summary>
        public static ushort ChannelCountMax { get { return 65535; }}
        public static ushort ChannelCountMin { get { return 0; }}
        public static ushort ChannelCountDefault { get { return 0; }}
        public static ushort ChannelCountIncrement { get { return 1; }}
        public static byte ChannelCountPrecision { get { return 1; }}
        public static bool ChannelCountReadOnly { get { return false; }}
        public static uint ChannelCountArrayCount { get { return 0; }}
        public static string ChannelCountDescription { get { return "ChannelCount will state the number of channels that a specific object contains."; }}
        /// <summary>
        /// ID 189 selects ChannelCount in the switches.
        /// </summary>
        public static uint ChannelCountPropertyID { get { return 189; }}
        #endregion

        #region SecondaryIPAddress
        /// <summary>
        /// The secondary properties reuse the limits of the primary ones. Their IDs, 65873 to
        /// 65875, are the cases matched in the switches below.
        /// </summary>
        public static uint SecondaryIPAddressMax { get { return 20; }}
        public static uint SecondaryIPAddressMin { get { return 0; }}
        public static string SecondaryIPAddressDefault { get { return "0"; }}
        public static uint SecondaryIPAddressIncrement { get { return 1; }}
        public static byte SecondaryIPAddressPrecision { get { return 1; }}
        public static bool SecondaryIPAddressReadOnly { get { return false; }}
        public static uint SecondaryIPAddressArrayCount { get { return 0; }}
        public static string SecondaryIPAddressDescription { get { return "The format will be 192.169.0.101."; }}
        public static uint SecondaryIPAddressPropertyID { get { return 65873; }}
        #endregion

        #region SecondaryMacAddress
        public static uint SecondaryMacAddressMax { get { return 20; }}
        public static uint SecondaryMacAddressMin { get { return 0; }}
        public static string SecondaryMacAddressDefault { get { return "0"; }}
        public static uint SecondaryMacAddressIncrement { get { return 1; }}
        public static byte SecondaryMacAddressPrecision { get { return 1; }}
        public static bool SecondaryMacAddressReadOnly { get { return false; }}
        public static uint SecondaryMacAddressArrayCount { get { return 0; }}
        public static string SecondaryMacAddressDescription { get { return "MacAddress will hold the Mac address of the ethernet port of the device."; }}
        public static uint SecondaryMacAddressPropertyID { get { return 65874; }}
        #endregion

        #region SecondaryLinkStatus
        /// <summary>
        /// These are the same 0 to 3 bounds that the SecondaryLinkStatus setter clamps to.
        /// </summary>
        public static ushort SecondaryLinkStatusMax { get { return 3; }}
        public static ushort SecondaryLinkStatusMin { get { return 0; }}
        public static ushort SecondaryLinkStatusDefault { get { return 0; }}
        public static ushort SecondaryLinkStatusIncrement { get { return 1; }}
        public static byte SecondaryLinkStatusPrecision { get { return 1; }}
        public static bool SecondaryLinkStatusReadOnly { get { return false; }}
        public static uint SecondaryLinkStatusArrayCount { get { return 0; }}
        public static string SecondaryLinkStatusDescription { get { return "LinkStatus will state the status of a Dante connection"; }}
        public static uint SecondaryLinkStatusPropertyID { get { return 65875; }}
        #endregion
        #endregion

        #region Functions
        /// <summary>
        /// Resets the base state first and then each scalar through its setter, so events are
        /// raised only for values that actually change. For example, with LinkStatus holding 2,
        /// writing 0 stores 0 and raises LinkStatus, while Name already empty raises nothing.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Name = "";
            IPAddress = "";
            MacAddress = "";
            LinkStatus = 0;
            ChannelCount = 0;
            SecondaryIPAddress = "";
            SecondaryMacAddress = "";
            SecondaryLinkStatus = 0;
            // Resets the existing location in place, so references that callers hold to LocationID
            // stay valid.
            LocationID.SetDefaultValues();
            // Each slot is recreated if null, reset, and given ObjectIndex equal to its slot
            // number; SetLocationNodes uses that index as the child's node ID.
            if (DanteInputs[0] == null) { DanteInputs[0] = new CDanteInput(); }
            DanteInputs[0].SetDefaultValues();
            DanteInputs[0].ObjectIndex = 0;
            if (DanteInputs[1] == null) { DanteInputs[1] = new CDanteInput(); }
            DanteInputs[1].SetDefaultValues();
            DanteInputs[1].ObjectIndex = 1;
            if (DanteInputs[2] == null) { DanteInputs[2] = new CDanteInput(); }
            DanteInputs[2].SetDefaultValues();
            DanteInputs[2].ObjectIndex = 2;
            if (DanteInputs[3] == null) { DanteInputs[3] = new CDanteInput(); }
            DanteInputs[3].SetDefaultValues();
            DanteInputs[3].ObjectIndex = 3;
            if (DanteInputs[4] == null) { DanteInputs[4] = new CDanteInput(); }
            DanteInputs[4].SetDefaultValues();
            DanteInputs[4].ObjectIndex = 4;
            if (DanteInputs[5] == null) { DanteInputs[5] = new CDanteInput(); }
            DanteInputs[5].SetDefaultValues();
            DanteInputs[5].ObjectIndex = 5;
            if (DanteInputs[6] == null) { DanteInputs[6] = new CDanteInput(); }
            DanteInputs[6].SetDefaultValues();
            DanteInputs[6].ObjectIndex = 6;
            if (DanteInputs[7] == null) { DanteInputs[7] = new CDanteInput(); }
            DanteInputs[7].SetDefaultValues();
            DanteInputs[7].ObjectIndex = 7;
            if (DanteOutputs[0] == null) { DanteOutputs[0] = new CDanteOutput(); }
            DanteOutputs[0].SetDefaultValues();
            DanteOutputs[0].ObjectIndex = 0;
            if (DanteOutputs[1] == null) { DanteOutputs[1] = new CDanteOutput(); }
            DanteOutputs[1].SetDefaultValues();
            DanteOutputs[1].ObjectIndex = 1;
            if (DanteOutputs[2] == null) { DanteOutputs[2] = new CDanteOutput(); }
            DanteOutputs[2].SetDefaultValues();
            DanteOutputs[2].ObjectIndex = 2;
            if (DanteOutputs[3] == null) { DanteOutputs[3] = new CDanteOutput(); }
            DanteOutputs[3].SetDefaultValues();
            DanteOutputs[3].ObjectIndex = 3;
            if (DanteOutputs[4] == null) { DanteOutputs[4] = new CDanteOutput(); }
            DanteOutputs[4].SetDefaultValues();
            DanteOutputs[4].ObjectIndex = 4;
            if (DanteOutputs[5] == null) { DanteOutputs[5] = new CDanteOutput(); }
            DanteOutputs[5].SetDefaultValues();
            DanteOutputs[5].ObjectIndex = 5;
            if (DanteOutputs[6] == null) { DanteOutputs[6] = new CDanteOutput(); }
            DanteOutputs[6].SetDefaultValues();
            DanteOutputs[6].ObjectIndex = 6;
            if (DanteOutputs[7] == null) { DanteOutputs[7] = new CDanteOutput(); }
            DanteOutputs[7].SetDefaultValues();
            DanteOutputs[7].ObjectIndex = 7;
        }

        /// <summary>
        /// Copies obj into this object in place. The scalars go through the setters, so they are
        /// validated and raise events only when they differ. Both objects are expected to have all
        /// sixteen slots filled, as the constructor and RemoveObjectAndChildren leave them.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            // Objects of any other type are ignored without an error, and nothing is copied.
            if (!(obj is CZalviroDanteProps))
            {
                return;
            }
            CZalviroDanteProps heberdanteprops = (CZalviroDanteProps)obj;
            // The base state is copied before this class's fields, so a base property with the
            // same name is overwritten by the value set below.
            base.SetValues(heberdanteprops);
            // Because every scalar in heberdanteprops already passed the same setters, the copied
            // values pass validation and arrive unchanged.
            Name = heberdanteprops.Name;
            IPAddress = heberdanteprops.IPAddress;
            MacAddress = heberdanteprops.MacAddress;
            LinkStatus = heberdanteprops.LinkStatus;
            ChannelCount = heberdanteprops.ChannelCount;
            SecondaryIPAddress = heberdanteprops.SecondaryIPAddress;
            SecondaryMacAddress = heberdanteprops.SecondaryMacAddress;
            SecondaryLinkStatus = heberdanteprops.SecondaryLinkStatus;
            // Children are copied in place into the existing instances, so references that callers
            // hold to LocationID or to the inputs and outputs stay valid.
            LocationID.SetValues(heberdanteprops.LocationID);
            // Slot i of the source is copied into slot i of this object, so the numbering 0 to 7
            // is kept.
            DanteInputs[0].SetValues(heberdanteprops.DanteInputs[0]);
            DanteInputs[1].SetValues(heberdanteprops.DanteInputs[1]);
            DanteInputs[2].SetValues(heberdanteprops.DanteInputs[2]);
            DanteInputs[3].SetValues(heberdanteprops.DanteInputs[3]);
            DanteInputs[4].SetValues(heberdanteprops.DanteInputs[4]);
            DanteInputs[5].SetValues(heberdanteprops.DanteInputs[5]);
            DanteInputs[6].SetValues(heberdanteprops.DanteInputs[6]);
            DanteInputs[7].SetValues(heberdanteprops.DanteInputs[7]);
            DanteOutputs[0].SetValues(heberdanteprops.DanteOutputs[0]);
            DanteOutputs[1].SetValues(heberdanteprops.DanteOutputs[1]);
            DanteOutputs[2].SetValues(heberdanteprops.DanteOutputs[2]);
            DanteOutputs[3].SetValues(heberdanteprops.DanteOutputs[3]);
            DanteOutputs[4].SetValues(heberdanteprops.DanteOutputs[4]);
            DanteOutputs[5].SetValues(heberdanteprops.DanteOutputs[5]);
            DanteOutputs[6].SetValues(heberdanteprops.DanteOutputs[6]);
            DanteOutputs[7].SetValues(heberdanteprops.DanteOutputs[7]);
        }

        /// <summary>
        /// Instances of derived classes also pass the type test. The comparison short-circuits in
        /// the order listed: base first, then the scalars, the location, and the sixteen slots
        /// compared by their own Equals, so matching but separately created children count as
        /// equal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is CZalviroDanteProps))
            {
                return false;
            }
            CZalviroDanteProps newother = (CZalviroDanteProps)other;

            // A mismatch in the base object ends the comparison before any field of this class is
            // read.
            return     base.Equals(other) &&
                Name.Equals(newother.Name) &&
                IPAddress.Equals(newother.IPAddress) &&
                MacAddress.Equals(newother.MacAddress) &&
                LinkStatus.Equals(newother.LinkStatus) &&
                ChannelCount.Equals(newother.ChannelCount) &&
                SecondaryIPAddress.Equals(newother.SecondaryIPAddress) &&
                SecondaryMacAddress.Equals(newother.SecondaryMacAddress) &&
                SecondaryLinkStatus.Equals(newother.SecondaryLinkStatus) &&
                LocationID.Equals(newother.LocationID) &&
                DanteInputs[0].Equals(newother.DanteInputs[0]) &&
                DanteInputs[1].Equals(newother.DanteInputs[1]) &&
                DanteInputs[2].Equals(newother.DanteInputs[2]) &&
                DanteInputs[3].Equals(newother.DanteInputs[3]) &&
                DanteInputs[4].Equals(newother.DanteInputs[4]) &&
                DanteInputs[5].Equals(newother.DanteInputs[5]) &&
                DanteInputs[6].Equals(newother.DanteInputs[6]) &&
                DanteInputs[7].Equals(newother.DanteInputs[7]) &&
                DanteOutputs[0].Equals(newother.DanteOutputs[0]) &&
                DanteOutputs[1].Equals(newother.DanteOutputs[1]) &&
                DanteOutputs[2].Equals(newother.DanteOutputs[2]) &&
                DanteOutputs[3].Equals(newother.DanteOutputs[3]) &&
                DanteOutputs[4].Equals(newother.DanteOutputs[4]) &&
                DanteOutputs[5].Equals(newother.DanteOutputs[5]) &&
                DanteOutputs[6].Equals(newother.DanteOutputs[6]) &&
                DanteOutputs[7].Equals(newother.DanteOutputs[7]);
        }

        public override int GetHashCode()
        {
            // Equals compares every field, but the hash comes only from the base object, so two
            // equal objects still hash the same.
            return base.GetHashCode();
        }

        /// <summary>
        /// Each helper used here is the same static check that the matching setter runs before it
        /// stores a value.
        /// </summary>
        public override bool IsValid()
        {
            // The checks are joined with OR, so the object counts as valid as soon as any single
            // check passes.
            return    base.IsValid() 
                || IsValidName(Name)
                || IsValidIPAddress(IPAddress)
                || IsValidMacAddress(MacAddress)
                || IsValidLinkStatus(LinkStatus)
                || IsValidChannelCount(ChannelCount)
                || IsValidSecondaryIPAddress(SecondaryIPAddress)
                || IsValidSecondaryMacAddress(SecondaryMacAddress)
                || IsValidSecondaryLinkStatus(SecondaryLinkStatus);
        }

        /// <summary>
        /// Called with the parent's path once this object sits in a tree. The path is copied into a
        /// new array so the parent's array is not shared. Example: with parent path [A, B], this
        /// object's path becomes [A, B, self], and every input and output slot receives that
        /// three-node path with addNode true.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // With a null path nothing changes here, and the children are not updated either.
            if (nodes == null) { return; }
            if (addNode)
            {
                // This node's own ID is its ObjectIndex with type 1095, added to the end of the
                // parent's path. For a parent path of length 2, the new path has length 3.
                CIDNode localnode = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.ZalviroDanteProps };
                // The new array is one longer than the parent path; the loop copies the references
                // to the parent's CIDNode objects and the last cell holds this object's own node.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = localnode;
                // Replaces the whole IDNode array, so a path held by any earlier reader is left as
                // it was.
                LocationID.IDNode = newNodes;
            }
            // Children are always given this object's current path, even when addNode is false and
            // the path was not rebuilt.
            foreach (CDanteInput danteinput in _DanteInputs)
            {
                danteinput.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (CDanteOutput danteoutput in _DanteOutputs)
            {
                danteoutput.SetLocationNodes(LocationID.IDNode, true);
            }
            
        }

        /// <summary>
        /// Resolves a location to this object or to a descendant. Example with own path [A, B, C]:
        /// a request for [A, B, C] returns this, [A, B, C, D] is passed to the children, and [A, X,
        /// C, D] or [A, B] gives null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject b = null;
            // A null location gives null without any search.
            if (locationid == null) { return b; }
            // This object can only hold the target if its own path is no longer than the requested
            // one, and every node of its own path must match the request from the start.
            if (LocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool match = true;
                // Walks only the length of this object's own path; the length check above makes
                // sure every index is also valid in the request.
                for (ushort i = 0; i < LocationID.IDNode.Length; ++i)
                {
                    if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    // A longer request with a matching prefix lies somewhere below this object, so
                    // the search goes on through the inputs and then the outputs. An equal length
                    // means this object is the target.
                    if (locationid.IDNode.Length > LocationID.IDNode.Length)
                    {
                        b = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        b = this;
                    }
                }
            }
            return b;
        }
        /// <summary>
        /// Returns true once a target has been found and its SetValues called. The exact-match test
        /// uses LocationID.Equals, while the search below it relies on the prefix rule in
        /// GetObject.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool success = false;
            if (locationid == null) { return false; }
            // An exact location match copies obj onto this object. Otherwise the object found
            // lower in the tree takes the values, and a location that matches nothing returns
            // false.
            if (LocationID.Equals(locationid))
            {
                SetValues(obj);
                success = true;
            }
            else
            {
                CBaseObject currentobj = GetObject(locationid);
                if (currentobj != null)
                {
                    currentobj.SetValues(obj);
                    success = true;
                }
            }
            return success;
        }
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool b = false;
            if (roomlocationid == null) { return false; }

            return b;
        }

        /// <summary>
        /// Finds the target with GetObject. When the target is a child, the same location is passed
        /// to that child so it can resolve it itself. A null location or a path that matches
        /// nothing returns null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object o = null;
            var localobj = GetObject(locationid);
            if (localobj != null)
            {
                if (localobj is CZalviroDanteProps)
                {
                    // The switch reads this object's own fields, not those of localobj. Because
                    // localobj is a CZalviroDanteProps here, this lines up only when GetObject
                    // returned this object. An unknown ID gives null.
                    switch(propertyid)
                    {
                    case 0: { o = Name; break; }
                    case 36: { o = IPAddress; break; }
                    case 118: { o = MacAddress; break; }
                    // The status and count values come back as a boxed ushort, and the address
                    // fields as strings. Unboxing a boxed ushort with an (int) cast throws, so
                    // callers need (ushort) or Convert.
                    case 186: { o = LinkStatus; break; }
                    case 189: { o = ChannelCount; break; }
                    case 65873: { o = SecondaryIPAddress; break; }
                    case 65874: { o = SecondaryMacAddress; break; }
                    case 65875: { o = SecondaryLinkStatus; break; }
                    default: { break; }
                    }
                }
                else
                {
                    o = localobj.GetValue(locationid, propertyid);
                }
            }
            return o;
        }
        /// <summary>
        /// Uses the same switch as GetValue, but the target comes from GetRoomObject, which asks
        /// only the input and output slots and never tests this object's own location.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object o = null;
            var localobj = GetRoomObject(roomlocationid);
            if (localobj != null)
            {
                if (localobj is CZalviroDanteProps)
                {
                    switch(propertyid)
                    {
                    case 0: { o = Name; break; }
                    case 36: { o = IPAddress; break; }
                    case 118: { o = MacAddress; break; }
                    case 186: { o = LinkStatus; break; }
                    case 189: { o = ChannelCount; break; }
                    case 65873: { o = SecondaryIPAddress; break; }
                    case 65874: { o = SecondaryMacAddress; break; }
                    case 65875: { o = SecondaryLinkStatus; break; }
                    default: { break; }
                    }
                }
                else
                {
                    o = localobj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return o;
        }
        /// <summary>
        /// The target comes from GetStackObject, which searches the slots in the same order as
        /// GetRoomObject.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object o = null;
            var localobj = GetStackObject(stacklocationid);
            if (localobj != null)
            {
                if (localobj is CZalviroDanteProps)
                {
                    switch(propertyid)
                    {
                    case 0: { o = Name; break; }
                    case 36: { o = IPAddress; break; }
                    case 118: { o = MacAddress; break; }
                    case 186: { o = LinkStatus; break; }
                    case 189: { o = ChannelCount; break; }
                    case 65873: { o = SecondaryIPAddress; break; }
                    case 65874: { o = SecondaryMacAddress; break; }
                    case 65875: { o = SecondaryLinkStatus; break; }
                    default: { break; }
                    }
                }
                else
                {
                    o = localobj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return o;
        }
        /// <summary>
        /// The result reports that the ID was handled, not that the value was stored. For example,
        /// a 70-character Name returns true while the Name setter keeps the old value.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool b = false;
            var localobj = GetObject(locationid);
            if (localobj != null)
            {
                if (localobj is CZalviroDanteProps)
                {
                    // The value is converted with en-US culture. Numeric IDs go through
                    // Convert.ToUInt16, which throws for values outside 0 to 65535 or text that is
                    // not a number, and the exception is not caught here. IDs not listed fall
                    // through to the base class.
                    switch(propertyid)
                    {
                    case 0:
                    {
                        // Convert.ToString turns a null value into an empty string, so SetValue
                        // with null for ID 0 clears the name.
                        Name = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 36:
                    {
                        IPAddress = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 118:
                    {
                        MacAddress = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 186:
                    {
                        // Example: a value of 7 converts to 7 and the setter clamps it to 3. A
                        // value of "2" is parsed to 2.
                        LinkStatus = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 189:
                    {
                        ChannelCount = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 65873:
                    {
                        SecondaryIPAddress = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 65874:
                    {
                        SecondaryMacAddress = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 65875:
                    {
                        SecondaryLinkStatus = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    default:
                    {
                        b = base.SetValue(locationid, propertyid, value);
                        break;
                    }
                    }
                }
                else
                {
                    b = localobj.SetValue(locationid, propertyid, value);
                }
            }
            return b;
        }
        /// <summary>
        /// Mirrors SetValue, but the target is found with GetRoomObject. For IDs this class does
        /// not list, the base class's SetRoomValue is called.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool b = false;
            var localobj = GetRoomObject(roomlocationid);
            if (localobj != null)
            {
                if (localobj is CZalviroDanteProps)
                {
                    switch(propertyid)
                    {
                    case 0:
                    {
                        Name = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 36:
                    {
                        IPAddress = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 118:
                    {
                        MacAddress = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 186:
                    {
                        LinkStatus = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 189:
                    {
                        ChannelCount = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 65873:
                    {
                        SecondaryIPAddress = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 65874:
                    {
                        SecondaryMacAddress = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 65875:
                    {
                        SecondaryLinkStatus = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    default:
                    {
                        b = base.SetRoomValue(roomlocationid, propertyid, value);
                        break;
                    }
                    }
                }
                else
                {
                    b = localobj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return b;
        }
        /// <summary>
        /// Mirrors SetValue, with the target found by GetStackObject. Unknown IDs are passed on to
        /// the base class's SetStackValue.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool b = false;
            var localobj = GetStackObject(stacklocationid);
            if (localobj != null)
            {
                if (localobj is CZalviroDanteProps)
                {
                    switch(propertyid)
                    {
                    case 0:
                    {
                        Name = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 36:
                    {
                        IPAddress = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 118:
                    {
                        MacAddress = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 186:
                    {
                        LinkStatus = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 189:
                    {
                        ChannelCount = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 65873:
                    {
                        SecondaryIPAddress = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 65874:
                    {
                        SecondaryMacAddress = Convert.ToString(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    case 65875:
                    {
                        SecondaryLinkStatus = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        b = true;
                        break;
                    }
                    default:
                    {
                        b = base.SetStackValue(stacklocationid, propertyid, value);
                        break;
                    }
                    }
                }
                else
                {
                    b = localobj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return b;
        }

        /// <summary>
        /// The clone owns its own LocationID and slot instances, filled through SetValues, and
        /// shares none of those references with the source.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CZalviroDanteProps(this);
        }

        /// <summary>
        /// Asks each input slot in order 0 to 7, then each output slot, and returns the first
        /// non-null answer. If no slot answers, the result is null.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
            {
                foreach(CDanteInput danteinput in _DanteInputs)
                {
                    obj = danteinput.GetRoomObject(locationid);
                    if (obj != null) { break; }
                }
            }
            if (obj == null)
            {
                foreach(CDanteOutput danteoutput in _DanteOutputs)
                {
                    obj = danteoutput.GetRoomObject(locationid);
                    if (obj != null) { break; }
                }
            }
            return obj;
        }
        /// <summary>
        /// A null obj returns false before any slot is asked. Otherwise the slots are tried inputs
        /// first, and the first one that reports success ends the search.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool b = false;
            if (obj == null) { return b; }
            
            if (!b)
            {
                foreach(CDanteInput danteinput in _DanteInputs)
                {
                    b = danteinput.SetRoomObjectByParent(parentlocationid, obj);
                    if (b) { break; }
                }
            }
            if (!b)
            {
                foreach(CDanteOutput danteoutput in _DanteOutputs)
                {
                    b = danteoutput.SetRoomObjectByParent(parentlocationid, obj);
                    if (b) { break; }
                }
            }
            return b;
        }
        /// <summary>
        /// The location is asked first, then the inputs, then the outputs.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool rtnVal = false;
            // Once a search reports a removal, rtnVal stays true and the later searches make no
            // call.
            rtnVal = LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach(CDanteInput danteinput in _DanteInputs)
            {
                rtnVal = rtnVal || danteinput.RemoveRoomObject(parentlocationid, rmlocationid);
                if (rtnVal) { break; }
            }
            foreach(CDanteOutput danteoutput in _DanteOutputs)
            {
                rtnVal = rtnVal || danteoutput.RemoveRoomObject(parentlocationid, rmlocationid);
                if (rtnVal) { break; }
            }
            return rtnVal;
        }
        /// <summary>
        /// Children are always called with both flags set to true, and null slots are skipped.
        /// Example: room path [R] and own path [A, B, C] give [R, C] to each child.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) { return; }
            CIDNode[] localNodes = nodes;
            if (addNode)
            {
                // Only the last node of this object's own path is added to the room path passed
                // in, so the room path grows by one level for each nesting step.
                localNodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
            }

            foreach (var item in _DanteInputs)
            {
                if (item != null)
                {
                    item.SetRoomLocationNodes(localNodes, true, true);
                }
            }

            foreach (var item in _DanteOutputs)
            {
                if (item != null)
                {
                    item.SetRoomLocationNodes(localNodes, true, true);
                }
            }
        }
        /// <summary>
        /// Passes the stack path and addNode unchanged to every non-null slot. Unlike
        /// SetRoomLocationNodes, no node of this object is added.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) { return; }
            foreach (var item in _DanteInputs)
            {
                if (item != null)
                {
                    item.SetStackLocationNodes(nodes, addNode);
                }
            }

            foreach (var item in _DanteOutputs)
            {
                if (item != null)
                {
                    item.SetStackLocationNodes(nodes, addNode);
                }
            }
        }
        /// <summary>
        /// Searches the slots in the same order as GetRoomObject, inputs 0 to 7 and then outputs 0
        /// to 7, and returns the first non-null result.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
            {
                foreach(CDanteInput danteinput in _DanteInputs)
                {
                    obj = danteinput.GetStackObject(locationid);
                    if (obj != null) { break; }
                }
            }
            if (obj == null)
            {
                foreach(CDanteOutput danteoutput in _DanteOutputs)
                {
                    obj = danteoutput.GetStackObject(locationid);
                    if (obj != null) { break; }
                }
            }
            return obj;
        }
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool b = false;
            if (stacklocationid == null) { return false; }

            return b;
        }
        /// <summary>
        /// Steps run in this order: the base class first, then this object's own location, then the
        /// inputs, then the outputs. Example with target [A, B] and exactMatch false: a child at
        /// [A, B, C, 3] shares the prefix and is replaced by a fresh instance; with exactMatch true
        /// it stays and receives the call itself.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null location changes nothing, and the base class is not called either.
            if (locationid == null) { return; }
            base.RemoveObjectAndChildren(locationid, exactMatch);
            if (LocationID.Equals(locationid))
            {
                // A new, empty location replaces the matching one rather than null, so later calls
                // that read LocationID still find an instance.
                LocationID = new CLocationID();
            }
            bool changed = false;
            for (int i = 0; i < DanteInputs.Length; ++i)
            {
                // A child whose location equals the target exactly is removed and counted as a
                // change, whatever exactMatch says.
                if (DanteInputs[i].LocationID.Equals(locationid))
                {
                    // The slot is emptied only for this pass; the refill below puts a fresh object
                    // back before the method returns.
                    DanteInputs[i] = null;
                    changed = true;
                    continue;
                }

                bool match = true;
                // Every node of the common prefix is compared: for lengths 4 and 3 the loop checks
                // indices 0 to 2.
                for (int j = 0, end = Math.Min(DanteInputs[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < end; ++j)
                {
                    if (!DanteInputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                // With exactMatch false, a prefix match removes the whole child; otherwise the
                // request is passed down so the child can remove deeper objects itself.
                if (match && !exactMatch)
                {
                    DanteInputs[i] = null;
                    changed = true;
                    continue;
                }
                DanteInputs[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (changed)
            {
                // Removed slots are refilled with fresh objects at the same index, so all 8 slots
                // stay in use, as code elsewhere that indexes slots 0 to 7 directly expects.
                for (int i = 0; i < _DanteInputs.Length; ++i)
                    if (_DanteInputs[i] == null) _DanteInputs[i] = new CDanteInput { ObjectIndex = (uint)i };
                OnPropertyChanged("DanteInputs");
            }
            changed = false;
            for (int i = 0; i < DanteOutputs.Length; ++i)
            {
                if (DanteOutputs[i].LocationID.Equals(locationid))
                {
                    DanteOutputs[i] = null;
                    changed = true;
                    continue;
                }

                bool match = true;
                for (int j = 0, end = Math.Min(DanteOutputs[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < end; ++j)
                {
                    if (!DanteOutputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match && !exactMatch)
                {
                    DanteOutputs[i] = null;
                    changed = true;
                    continue;
                }
                DanteOutputs[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (changed)
            {
                // Outputs are refilled the same way, so all 8 entries stay in use.
                for (int i = 0; i < _DanteOutputs.Length; ++i)
                    if (_DanteOutputs[i] == null) _DanteOutputs[i] = new CDanteOutput { ObjectIndex = (uint)i };
                OnPropertyChanged("DanteOutputs");
            }
        }

        /// <summary>
        /// The casts are direct, so the boxed type must match exactly. A boxed int for LinkStatus
        /// throws InvalidCastException because unboxing needs a ushort, and a value of the wrong
        /// reference type throws as well. Names not listed go to the base class.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool success = true;
            switch (name)
            {
            case "Name":
            Name = (string)obj;
            break;
            case "IPAddress":
            IPAddress = (string)obj;
            break;
            case "MacAddress":
            MacAddress = (string)obj;
            break;
            case "LinkStatus":
            LinkStatus = (ushort)obj;
            break;
            case "ChannelCount":
            ChannelCount = (ushort)obj;
            break;
            case "SecondaryIPAddress":
            SecondaryIPAddress = (string)obj;
            break;
            case "SecondaryMacAddress":
            SecondaryMacAddress = (string)obj;
            break;
            case "SecondaryLinkStatus":
            SecondaryLinkStatus = (ushort)obj;
            break;
            case "LocationID":
            // The assignment goes through the LocationID setter, which stores the reference
            // without copying and raises LocationID.
            LocationID = (CLocationID)obj;
            break;
            case "DanteInputs":
            // The array goes through the copying setter, so the caller's array is not kept, and a
            // null array is ignored.
            DanteInputs = (CDanteInput[])obj;
            break;
            case "DanteOutputs":
            DanteOutputs = (CDanteOutput[])obj;
            break;
            default:
            success = base.SetObjectProperty(name, obj);
            break;
            }
            return success;
        }
        /// <summary>
        /// LocationID and the two arrays are returned by reference, so changes made through them
        /// reach this object without an event.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
            case "Name":
            return Name;
            case "IPAddress":
            return IPAddress;
            case "MacAddress":
            return MacAddress;
            case "LinkStatus":
            return LinkStatus;
            case "ChannelCount":
            return ChannelCount;
            case "SecondaryIPAddress":
            return SecondaryIPAddress;
            case "SecondaryMacAddress":
            return SecondaryMacAddress;
            case "SecondaryLinkStatus":
            return SecondaryLinkStatus;
            case "LocationID":
            return LocationID;
            case "DanteInputs":
            return DanteInputs;
            case "DanteOutputs":
            return DanteOutputs;
            default:
            return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Appends one element to rootNode that holds the base data, the eight scalars as
        /// attributes, any unknown attributes, the location, each non-null slot, and then the
        /// unknown nodes. An ArgumentException becomes false; other exceptions are passed on to the
        /// caller.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) { return false; }
            bool success = true;
            try
            {
                // A prefix becomes "prefix_ZalviroDanteProps". FromXml does not check this node's
                // name, so the parent has to match it.
                XElement newNode = new XElement(String.IsNullOrEmpty(name) ? "ZalviroDanteProps" : name + "_ZalviroDanteProps");
                // A parent that writes several of these objects can tell siblings apart by this
                // attribute. FromXml reads it back into a local value.
                newNode.SetAttributeValue("XmlArrayIndex", index);
                success = base.ToXml(ref newNode);
                // An early return on failure leaves newNode unattached, so rootNode is not changed
                // by a partial write.
                if (!success) { return success; }
                // The scalars are written as attributes with the same names that FromXml matches.
                // The ushort values appear in their plain decimal form, for example "3".
                newNode.SetAttributeValue("Name", Name);
                newNode.SetAttributeValue("IPAddress", IPAddress);
                newNode.SetAttributeValue("MacAddress", MacAddress);
                newNode.SetAttributeValue("LinkStatus", LinkStatus);
                newNode.SetAttributeValue("ChannelCount", ChannelCount);
                newNode.SetAttributeValue("SecondaryIPAddress", SecondaryIPAddress);
                newNode.SetAttributeValue("SecondaryMacAddress", SecondaryMacAddress);
                newNode.SetAttributeValue("SecondaryLinkStatus", SecondaryLinkStatus);
                // Attributes and child nodes that FromXml did not recognise are written back out,
                // so data this class does not know about survives a load and save.
                foreach (var attribute in _UnknownAttributes)
                {
                    // These attributes are written after the known ones. Because SetAttributeValue
                    // replaces an existing attribute of the same name, a stored unknown attribute
                    // could overwrite a known one written above.
                    newNode.SetAttributeValue(attribute.Name, attribute.Value);
                }
                if (LocationID != null)
                {
                    // The location becomes a child element named LocationID_LocationID if
                    // CLocationID.ToXml builds its name the same way as this method, which is one
                    // of the two names FromXml accepts.
                    success = LocationID.ToXml(ref newNode, "LocationID");
                    if (!success) { return success; }
                }
                if (DanteInputs[0] != null)
                {
                    // Slot 0 is written without an explicit index, so it takes the default of 0;
                    // FromXml relies on every DanteInputs element carrying an XmlArrayIndex
                    // attribute to find its slot again.
                    success = DanteInputs[0].ToXml(ref newNode, "DanteInputs");
                    if (!success) { return success; }
                }
                if (DanteInputs[1] != null)
                {
                    // With the prefix "DanteInputs", the child element is presumably named
                    // DanteInputs_DanteInput, which FromXml accepts together with the plain name.
                    success = DanteInputs[1].ToXml(ref newNode, "DanteInputs", 1);
                    if (!success) { return success; }
                }
                if (DanteInputs[2] != null)
                {
                    success = DanteInputs[2].ToXml(ref newNode, "DanteInputs", 2);
                    if (!success) { return success; }
                }
                if (DanteInputs[3] != null)
                {
                    success = DanteInputs[3].ToXml(ref newNode, "DanteInputs", 3);
                    if (!success) { return success; }
                }
                if (DanteInputs[4] != null)
                {
                    success = DanteInputs[4].ToXml(ref newNode, "DanteInputs", 4);
                    if (!success) { return success; }
                }
                if (DanteInputs[5] != null)
                {
                    success = DanteInputs[5].ToXml(ref newNode, "DanteInputs", 5);
                    if (!success) { return success; }
                }
                if (DanteInputs[6] != null)
                {
                    success = DanteInputs[6].ToXml(ref newNode, "DanteInputs", 6);
                    if (!success) { return success; }
                }
                if (DanteInputs[7] != null)
                {
                    success = DanteInputs[7].ToXml(ref newNode, "DanteInputs", 7);
                    if (!success) { return success; }
                }
                if (DanteOutputs[0] != null)
                {
                    // As with inputs, slot 0 uses the default index 0, and slots 1 to 7 pass their
                    // index so FromXml can put each element back in its own slot.
                    success = DanteOutputs[0].ToXml(ref newNode, "DanteOutputs");
                    if (!success) { return success; }
                }
                if (DanteOutputs[1] != null)
                {
                    success = DanteOutputs[1].ToXml(ref newNode, "DanteOutputs", 1);
                    if (!success) { return success; }
                }
                if (DanteOutputs[2] != null)
                {
                    success = DanteOutputs[2].ToXml(ref newNode, "DanteOutputs", 2);
                    if (!success) { return success; }
                }
                if (DanteOutputs[3] != null)
                {
                    success = DanteOutputs[3].ToXml(ref newNode, "DanteOutputs", 3);
                    if (!success) { return success; }
                }
                if (DanteOutputs[4] != null)
                {
                    success = DanteOutputs[4].ToXml(ref newNode, "DanteOutputs", 4);
                    if (!success) { return success; }
                }
                if (DanteOutputs[5] != null)
                {
                    success = DanteOutputs[5].ToXml(ref newNode, "DanteOutputs", 5);
                    if (!success) { return success; }
                }
                if (DanteOutputs[6] != null)
                {
                    success = DanteOutputs[6].ToXml(ref newNode, "DanteOutputs", 6);
                    if (!success) { return success; }
                }
                if (DanteOutputs[7] != null)
                {
                    success = DanteOutputs[7].ToXml(ref newNode, "DanteOutputs", 7);
                    if (!success) { return success; }
                }
                foreach (var node in _UnknownNodes)
                {
                    // Unknown nodes are added after all known children, so on reload they come
                    // after the slots.
                    newNode.Add(node);
                }
                // rootNode is changed only here, once every part has been written without failure.
                rootNode.Add(newNode);
            }
            catch (ArgumentException)
            {
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Reads the attributes first and then the child elements. Every value goes through its
        /// setter, so the same validation and clamping apply as for direct writes. Attributes
        /// missing from the XML leave the current values as they are.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is set up before any attribute is parsed.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) { return false;}
            bool success = true;
            uint index = 0;
            // Get the attributes of the node first.
            _UnknownAttributes.Clear();
_UnknownNodes.Clear();
            // With notifications switched off, per-property events are held back during the load,
            // and a single "CZalviroDanteProps" event is raised at the end. An early return false
            // skips re-enabling them.
            if (!sendNotifications) { _SendNotification = false; }
            foreach (XAttribute attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                case "Name":
                {
                    // When loading as a copy, the name and LocationID are kept, so the copy does
                    // not take the source's identity.
                    if (isCopy) { continue; }
                    // Empty or whitespace attributes are skipped, so the current value stays as it
                    // is instead of being cleared. The IsNullOrEmpty test is already covered by
                    // IsNullOrWhiteSpace.
                    if (String.IsNullOrEmpty(attribute.Value)
                        || String.IsNullOrWhiteSpace(attribute.Value))
                    {
                        continue;
                    }
                    // Convert.ToString returns the attribute text unchanged. If the name is longer
                    // than 64 characters the setter keeps the old value and the load goes on.
                    Name = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                    break;
                }
                case "IPAddress":
                {
                    if (String.IsNullOrEmpty(attribute.Value)
                        || String.IsNullOrWhiteSpace(attribute.Value))
                    {
                        continue;
                    }
                    // An address longer than 20 characters is dropped by the setter; the load is
                    // not stopped.
                    IPAddress = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                    break;
                }
                case "MacAddress":
                {
                    if (String.IsNullOrEmpty(attribute.Value)
                        || String.IsNullOrWhiteSpace(attribute.Value))
                    {
                        continue;
                    }
                    MacAddress = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                    break;
                }
                case "LinkStatus":
                {
                    if (String.IsNullOrEmpty(attribute.Value)
                        || String.IsNullOrWhiteSpace(attribute.Value))
                    {
                        continue;
                    }
                    // Convert.ToUInt16 throws on text that is not a number or lies outside 0 to
                    // 65535, and FromXml does not catch it. A value in range but above 3 is
                    // clamped by the setter.
                    LinkStatus = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
                    break;
                }
                case "ChannelCount":
                {
                    if (String.IsNullOrEmpty(attribute.Value)
                        || String.IsNullOrWhiteSpace(attribute.Value))
                    {
                        continue;
                    }
                    // Text that is not a number, or a value above 65535, throws from
                    // Convert.ToUInt16 here, and the exception reaches the caller.
                    ChannelCount = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
                    break;
                }
                case "SecondaryIPAddress":
                {
                    if (String.IsNullOrEmpty(attribute.Value)
                        || String.IsNullOrWhiteSpace(attribute.Value))
                    {
                        continue;
                    }
                    SecondaryIPAddress = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                    break;
                }
                case "SecondaryMacAddress":
                {
                    if (String.IsNullOrEmpty(attribute.Value)
                        || String.IsNullOrWhiteSpace(attribute.Value))
                    {
                        continue;
                    }
                    SecondaryMacAddress = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                    break;
                }
                case "SecondaryLinkStatus":
                {
                    if (String.IsNullOrEmpty(attribute.Value)
                        || String.IsNullOrWhiteSpace(attribute.Value))
                    {
                        continue;
                    }
                    SecondaryLinkStatus = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
                    break;
                }
                case "XmlArrayIndex":
                {
                    if (String.IsNullOrEmpty(attribute.Value)
                        || String.IsNullOrWhiteSpace(attribute.Value))
                    {
                        continue;
                    }
                    // Convert.ToUInt32 throws on text that is not a valid unsigned number. The
                    // index read here is replaced by any array element parsed later.
                    index = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                    break;
                }
                default:
                    // Attributes that match no known name are kept so that ToXml can write them
                    // back.
                    _UnknownAttributes.Add(attribute);
                    break;
                }
            }
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                case "BaseObject":
                case "BaseObject_BaseObject":
                {
                    // The base data is read from a child element and not from this node's
                    // attributes.
                    success = base.FromXml(node, "", isCopy, sendNotifications);
                    if (!success) { return success; }
                    break;
                }
                case "LocationID":
                case "LocationID_LocationID":
                {
                    // A copy keeps its own location, in the same way that the Name attribute is
                    // skipped above.
                    if (isCopy) { continue; }
                    // The location is loaded in place, so references to LocationID stay valid.
                    success = LocationID.FromXml(node, "", isCopy, sendNotifications);
                    if (!success) { return success; }
                    break;
                }
                case "DanteInputs":
                case "DanteInputs_DanteInput":
                {
                    XAttribute indexAttribute = node.Attribute("XmlArrayIndex");
                    // The array index comes from the child element's own XmlArrayIndex attribute,
                    // not from element order; a missing, unparsable or out-of-range index (8 or
                    // more), or a null slot, aborts the whole load with false. The parsed value
                    // overwrites the local index read from this node's attributes.
                    if (indexAttribute == null
                        || !uint.TryParse(indexAttribute.Value, NumberStyles.Integer, new CultureInfo("en-US"), out index)
                        || index >= DanteInputs.Length
                        || DanteInputs[index] == null)
                    {
                        return false;
                    }
                    // The slot is loaded in place with the same isCopy and notification flags as
                    // this object.
                    success = DanteInputs[index].FromXml(node, "", isCopy, sendNotifications);
                    if (!success) { return success; }
                    break;
                }
                case "DanteOutputs":
                case "DanteOutputs_DanteOutput":
                {
                    XAttribute indexAttribute = node.Attribute("XmlArrayIndex");
                    // Same rule as for inputs: the child's XmlArrayIndex picks the slot, and any
                    // index of 8 or more, a bad number or a null slot makes the load return false
                    // part way through, with earlier values already applied.
                    if (indexAttribute == null
                        || !uint.TryParse(indexAttribute.Value, NumberStyles.Integer, new CultureInfo("en-US"), out index)
                        || index >= DanteOutputs.Length
                        || DanteOutputs[index] == null)
                    {
                        return false;
                    }
                    // The output slot is loaded in place; a failure in the child returns false at
                    // once and skips the remaining elements.
                    success = DanteOutputs[index].FromXml(node, "", isCopy, sendNotifications);
                    if (!success) { return success; }
                    break;
                }
                default:
                    // Elements that match no known name are kept whole so that ToXml can add them
                    // back after the known children.
                    _UnknownNodes.Add(node);
                    break;
                }
            }
            if (!sendNotifications)
            {
                // Notifications are switched back on before the single summary event is raised, so
                // that the event is actually sent.
                _SendNotification = true;
                OnPropertyChanged("CZalviroDanteProps");
            }
            return success;
        }
        /// <summary>
        /// Drops the unknown attributes and nodes kept from the last FromXml, both here and in the
        /// location and all sixteen slots, so the next ToXml writes only known data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            LocationID.ClearExtraNodes();
            DanteInputs[0].ClearExtraNodes();
            DanteInputs[1].ClearExtraNodes();
            DanteInputs[2].ClearExtraNodes();
            DanteInputs[3].ClearExtraNodes();
            DanteInputs[4].ClearExtraNodes();
            DanteInputs[5].ClearExtraNodes();
            DanteInputs[6].ClearExtraNodes();
            DanteInputs[7].ClearExtraNodes();
            DanteOutputs[0].ClearExtraNodes();
            DanteOutputs[1].ClearExtraNodes();
            DanteOutputs[2].ClearExtraNodes();
            DanteOutputs[3].ClearExtraNodes();
            DanteOutputs[4].ClearExtraNodes();
            DanteOutputs[5].ClearExtraNodes();
            DanteOutputs[6].ClearExtraNodes();
            DanteOutputs[7].ClearExtraNodes();
        }

        /// <summary>
        /// Only null and lengths over 64 fail, since a string length is never below zero. For
        /// example, "" passes, 64 characters pass and 65 characters fail.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool b = true;
            if (name == null || name.Length < (long)0 || name.Length > 64)
            {
                b = false;
            }
            return b;
        }
        /// <summary>
        /// Null or more than 20 characters fails. An empty string passes, which is what the
        /// constructor and SetDefaultValues store.
        /// </summary>
        protected static bool IsValidIPAddress(string ipaddress)
        {
            bool b = true;
            if (ipaddress == null || ipaddress.Length < (long)0 || ipaddress.Length > 20)
            {
                b = false;
            }
            return b;
        }
        protected static bool IsValidMacAddress(string macaddress)
        {
            bool b = true;
            if (macaddress == null || macaddress.Length < (long)0 || macaddress.Length > 20)
            {
                b = false;
            }
            return b;
        }
        /// <summary>
        /// For a ushort, x % 1 is always 0, so only the range test decides the result: values 0 to
        /// 3 pass and 4 or more fail.
        /// </summary>
        protected static bool IsValidLinkStatus(ushort linkstatus)
        {
            bool b = true;
            if (linkstatus < 0 || linkstatus > 3)
            {
                b = false;
            }
            else if (linkstatus % 1 != 0 && linkstatus != 3)
            {
                b = false;
            }
            return b;
        }
        /// <summary>
        /// Every ushort lies between 0 and 65535 and leaves a remainder of 0 when divided by 1, so
        /// this helper returns true for any input.
        /// </summary>
        protected static bool IsValidChannelCount(ushort channelcount)
        {
            bool b = true;
            if (channelcount < 0 || channelcount > 65535)
            {
                b = false;
            }
            else if (channelcount % 1 != 0 && channelcount != 65535)
            {
                b = false;
            }
            return b;
        }
        protected static bool IsValidSecondaryIPAddress(string secondaryipaddress)
        {
            bool b = true;
            if (secondaryipaddress == null || secondaryipaddress.Length < (long)0 || secondaryipaddress.Length > 20)
            {
                b = false;
            }
            return b;
        }
        protected static bool IsValidSecondaryMacAddress(string secondarymacaddress)
        {
            bool b = true;
            if (secondarymacaddress == null || secondarymacaddress.Length < (long)0 || secondarymacaddress.Length > 20)
            {
                b = false;
            }
            return b;
        }
        /// <summary>
        /// Gives the same result as IsValidLinkStatus: true exactly for 0 to 3.
        /// </summary>
        protected static bool IsValidSecondaryLinkStatus(ushort secondarylinkstatus)
        {
            bool b = true;
            if (secondarylinkstatus < 0 || secondarylinkstatus > 3)
            {
                b = false;
            }
            else if (secondarylinkstatus % 1 != 0 && secondarylinkstatus != 3)
            {
                b = false;
            }
            return b;
        }

        /// <summary>
        /// Passes the request on to CLocationID.Equals, the same comparison that SetObject and
        /// RemoveObjectAndChildren use.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }
        /// <summary>
        /// The lengths must match and then the slots are compared in order, stopping at the first
        /// difference. Because this object holds eight slots, an array of seven or an empty array
        /// returns false at once.
        /// </summary>
        public bool DanteInputsEquals(CDanteInput[] other)
        {
            bool result = true;
            if (other == null || DanteInputs.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; ++i)
            {
                result = DanteInputs[i].Equals(other[i]);
                if (!result) { break; }
            }
            return result;
        }
        /// <summary>
        /// Uses the same rule as DanteInputsEquals, applied to the eight output slots.
        /// </summary>
        public bool DanteOutputsEquals(CDanteOutput[] other)
        {
            bool result = true;
            if (other == null || DanteOutputs.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; ++i)
            {
                result = DanteOutputs[i].Equals(other[i]);
                if (!result) { break; }
            }
            return result;
        }

        /// <summary>
        /// GetObject calls this only after this object's path matched the start of a longer
        /// request. Each slot's GetObject is asked in turn, and the first non-null result is
        /// returned.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
            {
                for (int i = 0; i < _DanteInputs.Length; ++i)
                {
                    // Inputs are searched before outputs, and the first match wins.
                    obj = DanteInputs[i].GetObject(locationid);
                    if (obj != null) { break; }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _DanteOutputs.Length; ++i)
                {
                    obj = DanteOutputs[i].GetObject(locationid);
                    if (obj != null) { break; }
                }
            }
            return obj;
        }
        //recursive function
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // The result is typed as object rather than CBaseObject, so callers have to cast it.
            // The first non-null result from the location, the inputs or the outputs is returned.
            object obj = null;
            if (obj == null)
            {
                // The search order is the location ID first, then inputs, then outputs.
                obj = LocationID.GetRoomObject(roomlocationid);
            }
            if (obj == null)
            {
                for (int i = 0; i < _DanteInputs.Length; ++i)
                {
                    obj = DanteInputs[i].GetRoomObject(roomlocationid);
                    if (obj != null) { break; }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _DanteOutputs.Length; ++i)
                {
                    obj = DanteOutputs[i].GetRoomObject(roomlocationid);
                    if (obj != null) { break; }
                }
            }
            return obj;
        }
        #endregion

        #region NEW_MEMBERS
        /// <summary>
        /// Called at the end of both constructors, after the defaults or copied values are in
        /// place.
        /// </summary>
        public void ExtInitializer()
        {

        }
        #endregion
    }
}
