/*
 * Holds six device attributes (a name, serial number, numeric type code, version text, family ID
 * and a one-byte link order) and moves them between device objects, numeric property IDs, property
 * names and XML. An instance starts from defaults, from another instance, or from one of many
 * device classes; those constructors either copy the source's PLinkOrder or compute it from the
 * source's ObjectIndex and the ObjectID of the second-to-last node of its LocationID. Every write
 * goes through a setter that clamps or validates the value and then raises PropertyChanged.
 * SetValues, SetValue, SetObjectProperty and FromXml all use those setters, so the same limits
 * apply on every path. ToXml and FromXml store the six values as attributes of one element, pass
 * the nested base element to CBaseObject, and carry unrecognized attributes and child elements
 * through the shared unknown collections so that a load followed by a save keeps them.
 */
using WeldeNor;
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Type holds a numeric code copied from a source object's DataType by the device constructors,
    /// while the DataType override below is the same fixed code for every instance; the two are
    /// separate values.
    /// </summary>
    public class CVTablePlink : CBaseObject, INotifyPropertyChanged, IPlinkDeviceProps, IBaseDeviceProps, IDeviceNameProps
    {
        #region Constructor(s)

        /// <summary>
        /// The private string fields start as null, so assigning string.Empty here counts as a
        /// change and each setter stores it and raises a notification. SetDefaultValues then
        /// assigns the same empty strings again; the setters skip those as unchanged, and
        /// SetDefaultValues also zeroes Type and PLinkOrder.
        /// </summary>
        public CVTablePlink()
            : base()
        {
            Name = string.Empty;
            SerialNumber = string.Empty;
            Version = string.Empty;
            FamilyID = string.Empty;

            SetDefaultValues();
        }

        //copy constructor
        public CVTablePlink(CVTablePlink vtableplink) : this()
        {
            // this() has already applied defaults, and SetValues then overwrites them through the
            // setters; SetValues does not touch LocateTimeout or LocationID, so the copy keeps
            // their defaults instead of the source's values.
            SetValues(vtableplink);
        }


        /// <summary>
        /// The device-property sources supply every identity field plus timeout, serial number and
        /// version, and their PLinkOrder is copied as is. This constructor does not chain to
        /// this(), so SetDefaultValues is not run and FamilyID keeps its initial null. The other
        /// strings go through their setters, so a Name longer than 64 characters or a Version
        /// longer than 20 is not stored and the field stays null.
        /// </summary>
        public CVTablePlink(CBluetoothDeviceProps obj)
        {
            this.LocateTimeout = obj.LocateTimeout;
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            this.PLinkOrder = obj.PLinkOrder;
            this.SerialNumber = obj.SerialNumber;
            this.Version = obj.Version;
            // The source's DataType enum is stored as a number, so Type describes the source
            // device rather than this class.
            this.Type = (uint)obj.DataType;
        }
        /// <summary>
        /// Channel-style sources carry no serial number, version or timeout, so only identity is
        /// copied. PLinkOrder is the object index narrowed to a byte: the cast keeps the low eight
        /// bits in the default unchecked context, and the setter then clamps anything above 32.
        /// </summary>
        public CVTablePlink(CBluetoothReceive obj)
        {
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            this.PLinkOrder = (byte)obj.ObjectIndex;
            this.Type = (uint)obj.DataType;
        }
        /// <summary>
        /// Same mapping as the receive constructor above: PLinkOrder equals the object index.
        /// </summary>
        public CVTablePlink(CBluetoothTransmit obj)
        {
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            this.PLinkOrder = (byte)obj.ObjectIndex;
            this.Type = (uint)obj.DataType;
        }
        /// <summary>
        /// Same straight copy as the Bluetooth device-properties constructor, including the copied
        /// PLinkOrder and the FamilyID left at null.
        /// </summary>
        public CVTablePlink(CBMA2DeviceProps obj)
        {
            this.LocateTimeout = obj.LocateTimeout;
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            this.PLinkOrder = obj.PLinkOrder;
            this.SerialNumber = obj.SerialNumber;
            this.Version = obj.Version;
            this.Type = (uint)obj.DataType;
        }
        public CVTablePlink(CBMA360DeviceProps obj)
        {
            this.LocateTimeout = obj.LocateTimeout;
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            this.PLinkOrder = obj.PLinkOrder;
            this.SerialNumber = obj.SerialNumber;
            this.Version = obj.Version;
            this.Type = (uint)obj.DataType;
        }
        public CVTablePlink(CBMA360SpeakerOutput obj)
        {
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            // IDNode[Length - 2] requires LocationID to have at least two nodes, and each ObjectID
            // of that node spans four slots. Example: ObjectIndex 1 with ObjectID 2 gives 1 + 2*4
            // = 9. A sum above 32 is clamped to 32 by the setter after the byte cast.
            this.PLinkOrder = (byte)(obj.ObjectIndex + (obj.LocationID.IDNode[obj.LocationID.IDNode.Length - 2].ObjectID * 4));
            this.Type = (uint)obj.DataType;
        }
        public CVTablePlink(CVoiceLift obj)
        {
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            // Here both the index and the ObjectID are shifted by one before the four-slot
            // spacing. ObjectIndex 0 with ObjectID 1 gives 1 + 0*4 = 1, and ObjectIndex 3 with
            // ObjectID 2 gives 4 + 1*4 = 8.
            this.PLinkOrder = (byte)((obj.ObjectIndex + 1) + ((obj.LocationID.IDNode[obj.LocationID.IDNode.Length - 2].ObjectID - 1) * 4));
            this.Type = (uint)obj.DataType;
        }
        public CVTablePlink(CBMACTDeviceProps obj)
        {
            this.LocateTimeout = obj.LocateTimeout;
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            this.PLinkOrder = obj.PLinkOrder;
            this.SerialNumber = obj.SerialNumber;
            this.Version = obj.Version;
            this.Type = (uint)obj.DataType;
        }
        public CVTablePlink(CBMACTSpeakerOutput obj)
        {
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            // Two slots per ObjectID of the second-to-last node, with no shift. ObjectIndex 1 with
            // ObjectID 3 gives 1 + 3*2 = 7.
            this.PLinkOrder = (byte)(obj.ObjectIndex + (obj.LocationID.IDNode[obj.LocationID.IDNode.Length - 2].ObjectID * 2));
            this.Type = (uint)obj.DataType;
        }
        public CVTablePlink(CD20DeviceProps obj)
        {
            this.LocateTimeout = obj.LocateTimeout;
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            this.PLinkOrder = obj.PLinkOrder;
            this.SerialNumber = obj.SerialNumber;
            this.Version = obj.Version;
            this.Type = (uint)obj.DataType;
        }
        public CVTablePlink(CD20Microphone obj)
        {
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            // Same two-slot formula as the CT speaker output. ObjectIndex 0 with ObjectID 4 gives
            // 0 + 4*2 = 8.
            this.PLinkOrder = (byte)(obj.ObjectIndex + (obj.LocationID.IDNode[obj.LocationID.IDNode.Length - 2].ObjectID * 2));
            this.Type = (uint)obj.DataType;
        }
        public CVTablePlink(CGPIOExpanderDeviceProps obj)
        {
            this.LocateTimeout = obj.LocateTimeout;
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            this.PLinkOrder = obj.PLinkOrder;
            this.SerialNumber = obj.SerialNumber;
            this.Version = obj.Version;
            this.Type = (uint)obj.DataType;
        }
        public CVTablePlink(CGPIOPin obj)
        {
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            // Twelve slots per ObjectID, with the same shift by one as the CVoiceLift case.
            // ObjectIndex 2 with ObjectID 2 gives 3 + 1*12 = 15.
            this.PLinkOrder = (byte)((obj.ObjectIndex + 1) + ((obj.LocationID.IDNode[obj.LocationID.IDNode.Length - 2].ObjectID - 1) * 12));
            // For pin type 0 the result moves back one block of twelve, so 15 becomes 3. The
            // compound assignment reads the stored value, which is already clamped, subtracts as
            // int and narrows to byte. A stored value below 12 therefore wraps to a large byte
            // that the setter clamps to 32: 3 - 12 = -9 becomes 247, then 32. A stored 32 that was
            // clamped from 40 becomes 20.
            if (obj.GPIOPinType == 0)
            {
                this.PLinkOrder -= 12;
            }
            this.Type = (uint)obj.DataType;
        }
        public CVTablePlink(CUSBExpanderDeviceProps obj)
        {
            this.LocateTimeout = obj.LocateTimeout;
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            this.PLinkOrder = obj.PLinkOrder;
            this.SerialNumber = obj.SerialNumber;
            this.Version = obj.Version;
            this.Type = (uint)obj.DataType;
        }
        public CVTablePlink(CUsbReceiveExp obj)
        {
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            // Same two-slot spacing as the other expander and microphone channels. ObjectIndex 1
            // with ObjectID 1 gives 1 + 1*2 = 3.
            this.PLinkOrder = (byte)(obj.ObjectIndex + (obj.LocationID.IDNode[obj.LocationID.IDNode.Length - 2].ObjectID * 2));
            this.Type = (uint)obj.DataType;
        }
        public CVTablePlink(CUsbTransmitExp obj)
        {
            this.LocationID = obj.LocationID;
            this.Name = obj.Name;
            this.ObjectIndex = obj.ObjectIndex;
            // Identical to the USB receive formula, so a receive and a transmit channel with the
            // same index and node share one PLinkOrder.
            this.PLinkOrder = (byte)(obj.ObjectIndex + (obj.LocationID.IDNode[obj.LocationID.IDNode.Length - 2].ObjectID * 2));
            this.Type = (uint)obj.DataType;
        }

        /// <summary>
        /// Constructor that will create a new class based on the xml node pointer
        /// </summary>
        /// <param name="rootNode">The node pointer to be used to attempt to construct the class</param>
        /// <param name="name">This is the name of the root node of the xml.  
        /// This can be used to differentiate between two nodes of the same type in the same xml doc.</param>
        public CVTablePlink(ref XElement rootNode, string name = "")
            : this()
        {
            // this() runs first, and ToXml then writes the freshly defaulted object as a new child
            // of rootNode. Nothing is read from the node, and the rootNode reference is not
            // reassigned.
            ToXml(ref rootNode, name);
        }
        #endregion //Constructor(s)

        #region Type
        /// <summary>
        /// This fixed code is the one SetRoomLocationNodes puts into its CIDNode. It does not
        /// change with the stored Type.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.VTablePlink; } }

        #endregion //Type

        #region Properties

        #region Name

        /// <summary>
        /// Checks length only. Null fails, and because NameMin is 0 the lower bound never rejects
        /// anything, so any string of at most 64 characters passes, including the empty string.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool valid = true;

            if (name == null || name.Length < (int)CVTablePlink.NameMin || name.Length > (int)CVTablePlink.NameMax)
            {
                valid = false;
            }

            return valid;
        }

        private string _Name;

        public virtual string Name
        {
            get
            {
                return _Name;
            }

            set
            {
                // The early return on an equal value keeps repeated assignments of the same name
                // from raising PropertyChanged.
                if (value == _Name)
                {
                    return;
                }

                string newVal = value;
                // An invalid value (null, or more than 64 characters) leaves the stored name
                // unchanged, but PropertyChanged is still raised below, so listeners get a
                // notification even though nothing changed.
                if (IsValidName(newVal))
                {
                    _Name = newVal;
                }

                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Upper length bound read by IsValidName; it is cast to int for the comparison.
        /// </summary>
        public static uint NameMax
        {
            get
            {
                return 64;
            }
        }

        public static uint NameMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// NameDefault and the other Name members below are fixed metadata. None of them is read
        /// anywhere in this class; SetDefaultValues uses its own literal.
        /// </summary>
        public static string NameDefault
        {
            get
            {
                return "";
            }
        }

        public static uint NameIncrement
        {
            get
            {
                return 1;
            }
        }

        public static byte NamePrecision
        {
            get
            {
                return 1;
            }
        }

        public static bool NameReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint NameArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string NameDescription
        {
            get
            {
                return "Name is the user defined name that will be given to an object.";
            }
        }

        /// <summary>
        /// Matches the literal case 0 in GetValue, SetValue and their room and stack variants.
        /// Those switches use the numbers directly, so changing this ID means editing every switch
        /// as well.
        /// </summary>
        public static uint NamePropertyID
        {
            get
            {
                return 0;
            }
        }
        #endregion //Name

        #region SerialNumber

        /// <summary>
        /// Same length-only rule as Name, with a 20-character limit; null is rejected.
        /// </summary>
        protected static bool IsValidSerialNumber(string serialnumber)
        {
            bool valid = true;

            if (serialnumber == null || serialnumber.Length < (int)CVTablePlink.SerialNumberMin || serialnumber.Length > (int)CVTablePlink.SerialNumberMax)
            {
                valid = false;
            }

            return valid;
        }

        private string _SerialNumber;

        public virtual string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }

            set
            {
                if (value == _SerialNumber)
                {
                    return;
                }

                string newVal = value;
                // As with Name, a value that fails validation is not stored, but the notification
                // below still fires.
                if (IsValidSerialNumber(newVal))
                {
                    _SerialNumber = newVal;
                }

                OnPropertyChanged("SerialNumber");
            }
        }

        public static uint SerialNumberMax
        {
            get
            {
                return 20;
            }
        }

        public static uint SerialNumberMin
        {
            get
            {
                return 0;
            }
        }

        public static string SerialNumberDefault
        {
            get
            {
                return "";
            }
        }

        public static uint SerialNumberIncrement
        {
            get
            {
                return 1;
            }
        }

        public static byte SerialNumberPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// A flag only. The SerialNumber setter, SetValue case 108 and FromXml do not check it, so
        /// the value can still be written through each of them.
        /// </summary>
        public static bool SerialNumberReadOnly
        {
            get
            {
                return true;
            }
        }

        public static uint SerialNumberArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string SerialNumberDescription
        {
            get
            {
                return "SerialNumber returns the serial number of the object.";
            }
        }

        /// <summary>
        /// Matches case 108 in the property-ID switches.
        /// </summary>
        public static uint SerialNumberPropertyID
        {
            get
            {
                return 108;
            }
        }
        #endregion //SerialNumber

        #region Type

        /// <summary>
        /// A range check followed by a step check. The step branch lets TypeMax through even when
        /// it is not a multiple of TypeIncrement. With the increment at 1 every in-range value
        /// passes, for example 7 % 1 == 0.
        /// </summary>
        protected static bool IsValidType(uint type)
        {
            bool valid = true;

            if (type < CVTablePlink.TypeMin || type > CVTablePlink.TypeMax)
            {
                valid = false;
            }
            else if ((type % CVTablePlink.TypeIncrement) != 0)
            {
                if (type != CVTablePlink.TypeMax)
                {
                    valid = false;
                }
            }

            return valid;
        }

        private uint _Type;

        public virtual uint Type
        {
            get
            {
                return _Type;
            }

            set
            {
                if (value == _Type)
                {
                    return;
                }

                uint newVal = value;
                // Out-of-range input is clamped here rather than rejected, so with the current
                // limits IsValidType always accepts the clamped value. TypeMin is 0, so the lower
                // clamp never fires for a uint. Example: 700000 is stored as 655350.
                if (newVal > CVTablePlink.TypeMax)
                {
                    newVal = CVTablePlink.TypeMax;
                }
                if (newVal < CVTablePlink.TypeMin)
                {
                    newVal = CVTablePlink.TypeMin;
                }
                if (IsValidType(newVal))
                {
                    _Type = newVal;
                }

                OnPropertyChanged("Type");
            }
        }

        public static uint TypeMax
        {
            get
            {
                return 655350;
            }
        }

        public static uint TypeMin
        {
            get
            {
                return 0;
            }
        }

        public static uint TypeDefault
        {
            get
            {
                return 0;
            }
        }

        public static uint TypeIncrement
        {
            get
            {
                return 1;
            }
        }

        public static byte TypePrecision
        {
            get
            {
                return 1;
            }
        }

        public static bool TypeReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint TypeArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string TypeDescription
        {
            get
            {
                return "Type will store the type of an object.";
            }
        }

        /// <summary>
        /// Matches case 146 in the property-ID switches and the uint conversion used there.
        /// </summary>
        public static uint TypePropertyID
        {
            get
            {
                return 146;
            }
        }
        #endregion //Type

        #region Version

        /// <summary>
        /// Only length is checked (at most 20 characters, null rejected); the dotted form described
        /// in VersionDescription is not enforced anywhere here.
        /// </summary>
        protected static bool IsValidVersion(string version)
        {
            bool valid = true;

            if (version == null || version.Length < (int)CVTablePlink.VersionMin || version.Length > (int)CVTablePlink.VersionMax)
            {
                valid = false;
            }

            return valid;
        }

        private string _Version;

        public virtual string Version
        {
            get
            {
                return _Version;
            }

            set
            {
                if (value == _Version)
                {
                    return;
                }

                string newVal = value;
                // A rejected value keeps the previous Version, and the notification below still
                // fires.
                if (IsValidVersion(newVal))
                {
                    _Version = newVal;
                }

                OnPropertyChanged("Version");
            }
        }

        public static uint VersionMax
        {
            get
            {
                return 20;
            }
        }

        public static uint VersionMin
        {
            get
            {
                return 0;
            }
        }

        public static string VersionDefault
        {
            get
            {
                return "";
            }
        }

        public static uint VersionIncrement
        {
            get
            {
                return 1;
            }
        }

        public static byte VersionPrecision
        {
            get
            {
                return 1;
            }
        }

        public static bool VersionReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint VersionArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string VersionDescription
        {
            get
            {
                return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'";
            }
        }

        /// <summary>
        /// Matches case 166 in the property-ID switches.
        /// </summary>
        public static uint VersionPropertyID
        {
            get
            {
                return 166;
            }
        }
        #endregion //Version

        #region FamilyID

        /// <summary>
        /// Length-only check with the widest limit of the strings, 256 characters; null is
        /// rejected.
        /// </summary>
        protected static bool IsValidFamilyID(string familyid)
        {
            bool valid = true;

            if (familyid == null || familyid.Length < (int)CVTablePlink.FamilyIDMin || familyid.Length > (int)CVTablePlink.FamilyIDMax)
            {
                valid = false;
            }

            return valid;
        }

        private string _FamilyID;

        public virtual string FamilyID
        {
            get
            {
                return _FamilyID;
            }

            set
            {
                if (value == _FamilyID)
                {
                    return;
                }

                string newVal = value;
                if (IsValidFamilyID(newVal))
                {
                    _FamilyID = newVal;
                }

                OnPropertyChanged("FamilyID");
            }
        }

        public static uint FamilyIDMax
        {
            get
            {
                return 256;
            }
        }

        public static uint FamilyIDMin
        {
            get
            {
                return 0;
            }
        }

        public static string FamilyIDDefault
        {
            get
            {
                return "";
            }
        }

        public static uint FamilyIDIncrement
        {
            get
            {
                return 1;
            }
        }

        public static byte FamilyIDPrecision
        {
            get
            {
                return 1;
            }
        }

        public static bool FamilyIDReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint FamilyIDArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string FamilyIDDescription
        {
            get
            {
                return "The familyID is used to group devices together into a physical/logical association.";
            }
        }

        /// <summary>
        /// Matches case 202 in the property-ID switches.
        /// </summary>
        public static uint FamilyIDPropertyID
        {
            get
            {
                return 202;
            }
        }
        #endregion //FamilyID

        #region PLinkOrder

        /// <summary>
        /// The same range-then-step pattern as IsValidType, applied to a byte in the range 0 to 32.
        /// </summary>
        protected static bool IsValidPLinkOrder(byte plinkorder)
        {
            bool valid = true;

            if (plinkorder < CVTablePlink.PLinkOrderMin || plinkorder > CVTablePlink.PLinkOrderMax)
            {
                valid = false;
            }
            else if ((plinkorder % CVTablePlink.PLinkOrderIncrement) != 0)
            {
                if (plinkorder != CVTablePlink.PLinkOrderMax)
                {
                    valid = false;
                }
            }

            return valid;
        }

        private byte _PLinkOrder;

        public virtual byte PLinkOrder
        {
            get
            {
                return _PLinkOrder;
            }

            set
            {
                if (value == _PLinkOrder)
                {
                    return;
                }

                byte newVal = value;
                // A byte can reach 255, so values 33 through 255 are clamped to 32 here. The lower
                // clamp never fires because PLinkOrderMin is 0. Example: 40 is stored as 32.
                if (newVal > CVTablePlink.PLinkOrderMax)
                {
                    newVal = CVTablePlink.PLinkOrderMax;
                }
                if (newVal < CVTablePlink.PLinkOrderMin)
                {
                    newVal = CVTablePlink.PLinkOrderMin;
                }
                if (IsValidPLinkOrder(newVal))
                {
                    _PLinkOrder = newVal;
                }

                OnPropertyChanged("PLinkOrder");
            }
        }

        /// <summary>
        /// 32 is the highest link order that any constructor, setter or XML load can store.
        /// </summary>
        public static byte PLinkOrderMax
        {
            get
            {
                return 32;
            }
        }

        public static byte PLinkOrderMin
        {
            get
            {
                return 0;
            }
        }

        public static byte PLinkOrderDefault
        {
            get
            {
                return 0;
            }
        }

        public static byte PLinkOrderIncrement
        {
            get
            {
                return 1;
            }
        }

        public static byte PLinkOrderPrecision
        {
            get
            {
                return 1;
            }
        }

        public static bool PLinkOrderReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint PLinkOrderArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string PLinkOrderDescription
        {
            get
            {
                return "Physical index of the plink device (connection index)";
            }
        }

        /// <summary>
        /// Matches case 238 in the property-ID switches and the byte conversion used there.
        /// </summary>
        public static uint PLinkOrderPropertyID
        {
            get
            {
                return 238;
            }
        }
        #endregion //PLinkOrder

        #endregion //Properties

        #region Functions
        /// <summary>
        /// LocateTimeout and LocationID are plain auto-properties with no validation and no
        /// notification. Only the device constructors set them here, and Equals, SetValues and
        /// ToXml all leave them out.
        /// </summary>
        public uint LocateTimeout
        {
            get;
            set;
        }
        public CLocationID LocationID
        {
            get;
            set;
        }

        /// <summary>
        /// Base defaults are applied first, then each own property goes through its setter. A
        /// property already at its default raises no notification, because of the setters' equality
        /// check.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            Name = "";
            SerialNumber = "";
            Type = 0;
            Version = "";
            FamilyID = "";
            PLinkOrder = 0;
        }

        public override void SetValues(CBaseObject obj)
        {
            // A null argument, or one of another type, is ignored without any signal, so callers
            // cannot tell that nothing was copied.
            CVTablePlink objtype = obj as CVTablePlink;
            if (objtype == null)
            {
                return; //not the right kind of object passed in
            }
            // Base values are copied before this class's own fields, all through the normal
            // setters.
            base.SetValues(objtype);

            this.Name = objtype.Name;
            this.SerialNumber = objtype.SerialNumber;
            this.Type = objtype.Type;
            this.Version = objtype.Version;
            this.FamilyID = objtype.FamilyID;
            this.PLinkOrder = objtype.PLinkOrder;
        }

        public override bool Equals(object other)
        {
            CVTablePlink impCVTablePlink = other as CVTablePlink;
            if (impCVTablePlink == null)
            {
                return false;
            }
            // Base equality must hold first; the six properties are then compared with ==, which
            // compares strings by value.
            return base.Equals(other)
                && this.Name == impCVTablePlink.Name
                && this.SerialNumber == impCVTablePlink.SerialNumber
                && this.Type == impCVTablePlink.Type
                && this.Version == impCVTablePlink.Version
                && this.FamilyID == impCVTablePlink.FamilyID
                && this.PLinkOrder == impCVTablePlink.PLinkOrder;
        }

        public override int GetHashCode()
        {
            // Delegates to the base hash alone; the six properties compared in Equals do not feed
            // into it.
            return base.GetHashCode();
        }
        public override bool IsValid()
        {
            // The checks are joined with ||, so the result is true as soon as the base check or
            // any single property check passes, and the remaining checks are then not evaluated.
            return base.IsValid()
                || IsValidName(this.Name)
                || IsValidSerialNumber(this.SerialNumber)
                || IsValidType(this.Type)
                || IsValidVersion(this.Version)
                || IsValidFamilyID(this.FamilyID)
                || IsValidPLinkOrder(this.PLinkOrder)
                ;
        }//end IsValid

        public override CBaseObject GetObject(CLocationID locationid)
        {
            // The lookup is handed to GetObjectFromChild, which is overridden at the end of this
            // class.
            return GetObjectFromChild(locationid);
        }//end GetObject

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool result = false;
            // A null id returns false at once; otherwise the result is the initial false.
            if (locationid == null)
            {
                return false;
            }


            return result;
        }//end SetObject

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool result = false;
            if (roomlocationid == null)
            {
                return false;
            }

            return result;
        }//end SetRoomObject

        /// <summary>
        /// The lookup at locationid only acts as a gate. When it yields a CVTablePlink, the value
        /// returned comes from this instance's own properties, not from the object found. An
        /// unknown property ID returns null without asking the base class, unlike SetValue.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object result = null;

            object obj = GetObject(locationid);
            if (obj != null && obj is CVTablePlink)
            {
                // The case numbers are the values returned by the matching *PropertyID members;
                // Type comes back boxed as uint and PLinkOrder as byte.
                switch (propertyid)
                {
                    case 0:
                        {
                            result = this.Name;
                            break;
                        }
                    case 108:
                        {
                            result = this.SerialNumber;
                            break;
                        }
                    case 146:
                        {
                            result = this.Type;
                            break;
                        }
                    case 166:
                        {
                            result = this.Version;
                            break;
                        }
                    case 202:
                        {
                            result = this.FamilyID;
                            break;
                        }
                    case 238:
                        {
                            result = this.PLinkOrder;
                            break;
                        }
                }
            }

            return result;
        }//end GetValue

        /// <summary>
        /// Same switch as GetValue, gated by GetRoomObject, which here defers to the base class.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object result = null;

            object obj = GetRoomObject(roomlocationid);
            if (obj != null && obj is CVTablePlink)
            {
                switch (propertyid)
                {
                    case 0:
                        {
                            result = this.Name;
                            break;
                        }
                    case 108:
                        {
                            result = this.SerialNumber;
                            break;
                        }
                    case 146:
                        {
                            result = this.Type;
                            break;
                        }
                    case 166:
                        {
                            result = this.Version;
                            break;
                        }
                    case 202:
                        {
                            result = this.FamilyID;
                            break;
                        }
                    case 238:
                        {
                            result = this.PLinkOrder;
                            break;
                        }
                }
            }

            return result;
        }//end GetRoomValue

        /// <summary>
        /// Same switch again, gated by GetStackObject as overridden in this class.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object result = null;

            object obj = GetStackObject(stacklocationid);
            if (obj != null && obj is CVTablePlink)
            {
                switch (propertyid)
                {
                    case 0:
                        {
                            result = this.Name;
                            break;
                        }
                    case 108:
                        {
                            result = this.SerialNumber;
                            break;
                        }
                    case 146:
                        {
                            result = this.Type;
                            break;
                        }
                    case 166:
                        {
                            result = this.Version;
                            break;
                        }
                    case 202:
                        {
                            result = this.FamilyID;
                            break;
                        }
                    case 238:
                        {
                            result = this.PLinkOrder;
                            break;
                        }
                }
            }

            return result;
        }//end GetStackValue

        /// <summary>
        /// Converts the incoming object with a fixed en-US culture so that numeric text parses the
        /// same on every machine, then assigns through the setters. The result is true once a case
        /// runs, even if the setter kept the old value because the new one was invalid. Unknown IDs
        /// fall through to base.SetValue.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool result = false;

            object obj = GetObject(locationid);
            if (obj != null && obj is CVTablePlink)
            {
                switch (propertyid)
                {
                    case 0:
                        {
                            // Convert.ToString of a null object yields an empty string, which
                            // passes IsValidName, so a null value clears the name instead of being
                            // rejected.
                            this.Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 108:
                        {
                            this.SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 146:
                        {
                            this.Type = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 166:
                        {
                            this.Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 202:
                        {
                            this.FamilyID = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 238:
                        {
                            // Convert.ToByte throws OverflowException for values above 255 and
                            // FormatException for text that isn't a number; values from 33 to 255
                            // reach the setter and are clamped to 32.
                            this.PLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    default:
                        {
                            result = base.SetValue(locationid, propertyid, value);
                            break;
                        }
                }
            }

            return result;
        }//end SetValue

        /// <summary>
        /// Same conversions and per-case behavior as SetValue, gated by GetRoomObject and falling
        /// back to base.SetRoomValue for unknown IDs.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool result = false;

            object obj = GetRoomObject(roomlocationid);
            if (obj != null && obj is CVTablePlink)
            {
                switch (propertyid)
                {
                    case 0:
                        {
                            this.Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 108:
                        {
                            this.SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 146:
                        {
                            this.Type = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 166:
                        {
                            this.Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 202:
                        {
                            this.FamilyID = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 238:
                        {
                            this.PLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    default:
                        {
                            result = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                        }
                }
            }

            return result;
        }//end SetRoomValue

        /// <summary>
        /// Same conversions as SetValue, gated by GetStackObject and falling back to
        /// base.SetStackValue for unknown IDs.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool result = false;

            object obj = GetStackObject(stacklocationid);
            if (obj != null && obj is CVTablePlink)
            {
                switch (propertyid)
                {
                    case 0:
                        {
                            this.Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 108:
                        {
                            this.SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 146:
                        {
                            this.Type = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 166:
                        {
                            this.Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 202:
                        {
                            this.FamilyID = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    case 238:
                        {
                            this.PLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            result = true;
                            break;
                        }
                    default:
                        {
                            result = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                        }
                }
            }

            return result;
        }//end SetStackValue

        public override CBaseObject Clone()
        {
            // Goes through the copy constructor, so the clone receives defaults and then
            // SetValues. LocateTimeout and LocationID are not carried over.
            return new CVTablePlink(this);
        }

        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }//end GetRoomObject


        /// <summary>
        /// This function will set the room object by setting self onto the object passed in.
        /// </summary>
        /// <param name="parentlocationid">The locationid of the object that is being told to save this as a child</param>
        /// <param name="obj">This is the object that will be used to set the value into</param>
        /// <returns></returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool result = false;
            // A null target returns false; otherwise the result is the initial false.
            if (obj == null)
            {
                return false;
            }

            return result;
        }//end SetRoomObjectByParent

        /// <summary>
        /// This function will take a parent location and remove the selected room object from its parent.
        /// </summary>
        /// <param name="parentlocationid">The location id of the parent that will be asked to remove the object</param>
        /// <param name="rmlocationid">The location id of the object to remove</param>
        /// <returns></returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return false;
        }//end RemoveRoomObject

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // Without a node array there is nothing to extend.
            if (nodes == null)
            {
                return;
            }

            if (addNode)
            {
                // The node built here identifies this object by its ObjectIndex and the fixed
                // DataType code, not by the stored Type.
                CIDNode[] newMsgNode = { new CIDNode() {ObjectID = this.ObjectIndex, Type = (uint)this.DataType} };
                CIDNode[] newNode = nodes.Concat(newMsgNode).ToArray();
            }
        }//end SetRoomLocationNodes

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }//end SetStackLocationNodes

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject result = null;

            return result;
        }//end GetStackObject

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool result = false;

            if(stacklocationid == null)
            {
                return false;
            }

            return result;
        }//end SetStackObject

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null id stops here and never reaches the base removal.
            if (locationid == null)
            {
                return;
            }

            base.RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// This function will set a property value based on the string name of the property
        /// </summary>
        /// <param name="name">The string name of the property to set and must match the xml name</param>
        /// <param name="obj">The object to set the value to</param>
        /// <returns>bool -> if the set was successful</returns>
        public override bool SetObjectProperty(string name, Object obj)
        {
            // Names match the XML attribute names written by ToXml. The casts unbox, so obj must
            // already have the exact type: a boxed int passed for Type or PLinkOrder throws
            // InvalidCastException instead of converting. A null cast to string reaches the
            // setter, which keeps the old value. true is returned for any of the six names whether
            // or not the setter accepted the value.
            bool result = true;
            switch (name)
            {
                case("Name"):
                {
                    Name = (string)obj;
                    break;
                }
                case("SerialNumber"):
                {
                    SerialNumber = (string)obj;
                    break;
                }
                case("Type"):
                {
                    Type = (uint)obj;
                    break;
                }
                case("Version"):
                {
                    Version = (string)obj;
                    break;
                }
                case("FamilyID"):
                {
                    FamilyID = (string)obj;
                    break;
                }
                case("PLinkOrder"):
                {
                    PLinkOrder = (byte)obj;
                    break;
                }
                default:
                {
                    // Names not handled here are passed to CBaseObject, and its result becomes
                    // this method's result.
                    result = base.SetObjectProperty(name, obj);
                    break;
                }
            }

            return result;
        }//end SetObjectProperty

        /// <summary>
        /// This function will return a property object based in the string name of the property
        /// </summary>
        /// <param name="name">The string name of the property to get and must match the xml name</param>
        /// <returns>object</returns>
        public override Object GetObjectProperty(string name)
        {
            // Values come back boxed as their declared types (uint for Type, byte for PLinkOrder),
            // which is exactly what SetObjectProperty's casts expect, so a get followed by a set
            // with the same name works.
            switch (name)
            {
                case("Name"):
                {
                    return this.Name;
                }
                case("SerialNumber"):
                {
                    return this.SerialNumber;
                }
                case("Type"):
                {
                    return this.Type;
                }
                case("Version"):
                {
                    return this.Version;
                }
                case("FamilyID"):
                {
                    return this.FamilyID;
                }
                case("PLinkOrder"):
                {
                    return this.PLinkOrder;
                }
                default:
                {
                    return base.GetObjectProperty(name);
                }
            }
        }//end GetObjectProperty

        /// <summary>
        /// This function will take an xml node pointer and give the string version of the xml for this class.
        /// </summary>
        /// <param name="rootNode">The xml node pointer to fill in</param>
        /// <param name="name">This is the name of the root node of the xml.  
        /// This can be used to differentiate between two nodes of the same type in the same xml doc (i.e. - 2 channels, or 2 languages).</param>
        /// <returns>bool -> if successful</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            bool result = true;

            // A null target is refused before anything is built.
            if (rootNode == null)
            {
                return false;
            }

            try
            {
                XElement xnode = new XElement("VTablePlink");
                if (!string.IsNullOrEmpty(name))
                {
                    // With a name, the element becomes name_VTablePlink so that two instances can
                    // sit side by side under one parent. FromXml does not check the element name,
                    // so either form reads back.
                    xnode = new XElement(name  + "_VTablePlink");
                }
                // Always written, even when index is 0; FromXml recognizes it so that it does not
                // end up among the unknown attributes.
                xnode.SetAttributeValue("XmlArrayIndex", index);
                //Support the base class type serialization
                result = base.ToXml(ref xnode); //make sure the base class gets saved
                // If the base serialization fails, the method returns before anything is attached,
                // so rootNode is left unchanged.
                if (!result)
                {
                    return result;
                }

                // These are written after the base content, so a base attribute with the same name
                // would be replaced. XElement.SetAttributeValue removes an attribute when given
                // null, so a null string property is left out rather than written empty.
                xnode.SetAttributeValue("Name", Name);
                xnode.SetAttributeValue("SerialNumber", SerialNumber);
                xnode.SetAttributeValue("Type", Type);
                xnode.SetAttributeValue("Version", Version);
                xnode.SetAttributeValue("FamilyID", FamilyID);
                xnode.SetAttributeValue("PLinkOrder", PLinkOrder);

                //keep unknown attributes and elements in the xml
                foreach (XAttribute unknownAttr in _UnknownAttributes)
                {
                    // Unknown attributes collected by FromXml are written back after the known
                    // ones; one whose name matched a known attribute would overwrite it.
                    xnode.SetAttributeValue(unknownAttr.Name, unknownAttr.Value);
                }
                foreach (XElement unknownNode in _UnknownNodes)
                {
                    // XContainer.Add copies a node that already belongs to another tree, so the
                    // stored unknown nodes stay where they were loaded from.
                    xnode.Add(unknownNode);
                }

                // The element is attached only once it is complete, so a failure above never
                // leaves a partial child in rootNode.
                rootNode.Add(xnode);
            }
            catch (ArgumentException)
            {
                // An ArgumentException from the XML API turns into a false return; other exception
                // types propagate to the caller.
                result = false;
            }

            return result;
        }//end ToXml

        /// <summary>
        /// This function will take an xml node pointer and fill in the class based on that xml.
        /// </summary>
        /// <param name="rootNode">The xml node pointer to read from</param>
        /// <param name="name">This is the name of the root node of the xml.  
        /// This can be used to differentiate between two nodes of the same type in the same xml doc (i.e. - 2 channels, or 2 languages).</param>
        /// <param name="isCopy">Determines if the Name should also be copied or left as-is to differentiate from the copied node</param>
        /// <returns>bool -> if successful</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs the shared property-type mapping setup before anything else, even when rootNode
            // turns out to be null.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }
            bool result = true;

            // Cleared so that a second load does not add to the unknowns from the previous one,
            // which ToXml would otherwise write back.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            if (!sendNotifications) //be sure to reset back to true after loading in the data
            {
                // Suppresses per-property notifications during the load; the block at the end
                // restores the flag and raises one combined notification.
                _SendNotification = false;
            }

            //loop over XAttributes, XElements or both to get the values out.
            string localname = "";
            // Attributes are matched by local name. In every known case a blank or whitespace-only
            // value is skipped, so the current value stays.
            foreach (XAttribute xatt in rootNode.Attributes())
            {
                localname = xatt.Name.LocalName;
                switch(localname)
                {
                    case("Name"):
                        {
                            // With isCopy set, the incoming Name is ignored so that the copy keeps
                            // its own name.
                            if (isCopy == true || String.IsNullOrEmpty(xatt.Value) || String.IsNullOrWhiteSpace(xatt.Value))
                            {
                                break;
                            }

                            Name = Convert.ToString(xatt.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            
                            break;
                        }
                    case("SerialNumber"):
                        {
                            if (String.IsNullOrEmpty(xatt.Value) || String.IsNullOrWhiteSpace(xatt.Value))
                            {
                                break;
                            }

                            SerialNumber = Convert.ToString(xatt.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            
                            break;
                        }
                    case("Type"):
                        {
                            if (String.IsNullOrEmpty(xatt.Value) || String.IsNullOrWhiteSpace(xatt.Value))
                            {
                                break;
                            }

                            // Text that is not a valid unsigned number makes Convert.ToUInt32
                            // throw. Nothing here catches it, so the exception leaves FromXml
                            // after the unknown collections have been cleared; an in-range number
                            // is then clamped to TypeMax by the setter.
                            Type = Convert.ToUInt32(xatt.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            
                            break;
                        }
                    case("Version"):
                        {
                            if (String.IsNullOrEmpty(xatt.Value) || String.IsNullOrWhiteSpace(xatt.Value))
                            {
                                break;
                            }

                            Version = Convert.ToString(xatt.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            
                            break;
                        }
                    case("FamilyID"):
                        {
                            if (String.IsNullOrEmpty(xatt.Value) || String.IsNullOrWhiteSpace(xatt.Value))
                            {
                                break;
                            }

                            FamilyID = Convert.ToString(xatt.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            
                            break;
                        }
                    case("PLinkOrder"):
                        {
                            if (String.IsNullOrEmpty(xatt.Value) || String.IsNullOrWhiteSpace(xatt.Value))
                            {
                                break;
                            }

                            // Convert.ToByte throws for text above 255; values from 33 to 255 are
                            // clamped to 32 by the setter.
                            PLinkOrder = Convert.ToByte(xatt.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            
                            break;
                        }
                    case("XmlArrayIndex"):
                        {
                            if (String.IsNullOrEmpty(xatt.Value) || String.IsNullOrWhiteSpace(xatt.Value))
                            {
                                break;
                            }

                            // Recognized only so that the index written by ToXml is not kept among
                            // the unknown attributes and written a second time.
                            uint temp = Convert.ToUInt32(xatt.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            
                            break;
                        }
                    default:
                        {
                            // Kept so that ToXml can write it back unchanged.
                            _UnknownAttributes.Add(xatt);
                            break;
                        }
                }

            }
            // Child elements are handled after all attributes, so the base data loads after this
            // class's own values.
            foreach (XElement xnode in rootNode.Elements())
            {
                localname = xnode.Name.LocalName;
                switch(localname)
                {
                    case("BaseObject"):
                    case("BaseObject_BaseObject"):
                        {
                            // The nested base element, written by base.ToXml, is passed to
                            // CBaseObject with an empty name and the same isCopy and notification
                            // settings. A failure returns at once, before the notification restore
                            // below runs.
                            result = base.FromXml(xnode, "", isCopy, sendNotifications); //need to make sure the base's data is loaded as well
                            if (!result)
                            {
                                return result;
                            }
                            break;
                        }
                    default:
                        {
                            // Any other child is kept so that ToXml re-adds it.
                            _UnknownNodes.Add(xnode);
                            break;
                        }
                }
            }

            if (!sendNotifications) //be sure to reset back to true after loading in the data
            {
                // The flag is restored only when it was turned off above. The single notification
                // uses the class name instead of a property name, so listeners refresh everything
                // at once.
                _SendNotification = true;

                OnPropertyChanged("CVTablePlink");
            }

            return result;
        }//end FromXml

        /// <summary>
        /// This function will clear out any unknown nodes that were loaded when deserializing the xml
        /// </summary>
        public override void ClearExtraNodes()
        {
            // After this, ToXml writes only the known attributes and the base element.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }//end ClearExtraNodes

        /// <summary>
        /// This function will get a copy of the object from within the children of this and return it. Otherwise, return null.
        /// </summary>
        /// <param name="locationid">The location id of the object to search for</param>
        /// <returns>CBaseObject</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // GetObject returns whatever this method yields; no child collection is searched here.
            CBaseObject result = null;

            return result;
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // The room counterpart of GetObjectFromChild, with the same initial null result.
            object result = null;

            return result;
        }
        #endregion //Functions

    }//end class
}//end namespace
