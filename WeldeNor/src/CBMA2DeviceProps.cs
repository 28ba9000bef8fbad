/*
 * Holds one device's settings: a name, a serial number, two link-order indices, a locate timeout
 * and a version string, plus a child microphone object and the location ID that addresses the
 * device in a tree. Every scalar setter checks the new value, and some clamp it first, before
 * storing it, then raises a change notification. Callers reach a property either by name
 * (SetObjectProperty/GetObjectProperty) or by a path of location nodes plus a numeric property ID
 * (SetValue/GetValue and the room and stack variants); paths this object doesn't own are passed
 * down to the microphone. SetLocationNodes fills LocationID, and GetObject matches paths against
 * those nodes, so path lookups can only reach this device after that call. ToXml and FromXml write
 * and read one XML element, and they keep any attributes and child elements they don't recognise
 * so those survive a load and save.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using System.Globalization;

namespace WeldeNor
{    
    /// <summary>
    /// Besides its own properties, the class forwards path lookups, room and stack operations, XML
    /// and reset calls to its BMA2Microphone child, and to LocationID where that applies.
    /// </summary>
    public class CBMA2DeviceProps : CBaseObject, INotifyPropertyChanged, IPlinkDeviceProps, IBaseDeviceProps, IDeviceNameProps
    {
#region Private Variables

        /// <summary>
        /// Backing field for Name; the setter stores only null-free strings of at most 64
        /// characters.
        /// </summary>
        private string _Name;

        /// <summary>
        /// Backing field for SerialNumber; the setter stores only strings of at most 20 characters.
        /// </summary>
        private string _SerialNumber;

        /// <summary>
        /// Backing field for PLinkOrder; the setter keeps it within 0–32.
        /// </summary>
        private byte _PLinkOrder;

        /// <summary>
        /// Backing field for OnlinePLinkOrder; the setter keeps it within 0–32, the same range as
        /// PLinkOrder.
        /// </summary>
        private byte _OnlinePLinkOrder;

        /// <summary>
        /// Backing field for LocateTimeout; it is 0 until the constructor's SetDefaultValues call
        /// sets it to 30, and after that the setter keeps it within 1–60.
        /// </summary>
        private uint _LocateTimeout;

        /// <summary>
        /// Backing field for Version; the setter checks only its length (at most 20 characters),
        /// not its format.
        /// </summary>
        private string _Version;

        /// <summary>
        /// Created along with the object, so SetDefaultValues, SetValues and the forwarding methods
        /// can call into the child without a null check; it is replaced only through the
        /// BMA2Microphone setter or by RemoveObjectAndChildren.
        /// </summary>
        private CBMA2Microphone _BMA2Microphone = new CBMA2Microphone();

        /// <summary>
        /// The address of this device, filled by SetLocationNodes and compared node by node in
        /// GetObject.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();        

#endregion

#region Constructors

        #region Constructor
            /// <summary>
            /// The string fields start as null, so the three assignments go through the setters,
            /// which see a change and store the empty strings; SetDefaultValues then sets every
            /// property, including the numeric ones, to its default.
            /// </summary>
            public CBMA2DeviceProps() : base()        
            {
                             
                Name = string.Empty;                SerialNumber = string.Empty;                Version = string.Empty;                
                SetDefaultValues();
                ExtInitializer();
                
            }
        #endregion 
        #region Copy Constructor
                
            /// <summary>
            /// this() puts every property at its default first, and SetValues then copies the
            /// source into this instance's own microphone and LocationID objects instead of taking
            /// the source's references.
            /// </summary>
            public CBMA2DeviceProps(CBMA2DeviceProps bma2deviceprops) : this()
            {
                SetValues(bma2deviceprops);
                ExtInitializer();
            }
        #endregion 
        #region XML Constructor
                
            /// <summary>
            /// Properties whose attributes are missing or blank in the element keep the defaults
            /// set by this(); only what the XML supplies overwrites them.
            /// </summary>
            public CBMA2DeviceProps(ref XElement rootNode, string name = "") : this()
            {
                FromXml(rootNode, name);
            }
        #endregion
        #endregion 
        #region Properties

        /// <summary>
        /// The type tag that identifies this class to code working with CBaseObject values.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.BMA2DeviceProps; } }

            #region Name
        #region DataType
        #region Max
        /// <summary>
        /// The Name* getters below describe the property to callers; the limit of 64 here is
        /// repeated as a literal in IsValidName, so both must change together.
        /// </summary>
        public static uint NameMax
        {
            get { return (uint)64; }
        }
        #endregion
        #region Min
        public static uint NameMin
        {
            get { return (uint)0; }
        }
        #endregion
        #region Default
        /// <summary>
        /// Matches the empty string that SetDefaultValues assigns.
        /// </summary>
        public static string NameDefault
        {
            get { return ""; }
        }
        #endregion
        #region Increment
        public static uint NameIncrement
        {
            get { return (uint)1; }
        }
        #endregion
        #region Precision
        public static byte NamePrecision
        {
            get { return (byte)1; }
        }
        #endregion
        #region ReadOnly
        public static bool NameReadOnly
        {
            get { return false; }
        }
        #endregion
        #region ArrayCount
        public static uint NameArrayCount
        {
            get { return (uint)0; }

        }
        #endregion
        #region Description
        public static string NameDescription
        {
            get { return "Name is the user defined name that will be given to an object."; }

        }
        #endregion
        #region PropertyID
        /// <summary>
        /// ID 0 is the key used in the SetValue/GetValue switches below; those switches repeat each
        /// property ID as a literal.
        /// </summary>
        public static uint NamePropertyID
        {
            get { return (uint)0; }

        }
        #endregion
        #endregion

        /// <summary>
        /// Assigning the current value does nothing. Any other value, including one that
        /// IsValidName rejects, raises "Name"; for example, a 70-character string leaves _Name
        /// unchanged but still raises the notification.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (value != _Name)
                {
                    string testName = value;
                    if (IsValidName(testName))
                    {
                        _Name = testName;
                    }
                    OnPropertyChanged("Name");
                }
            }
        }
            #endregion
            #region SerialNumber
        #region DataType
        #region Max
        /// <summary>
        /// The limit of 20 is repeated as a literal in IsValidSerialNumber.
        /// </summary>
        public static uint SerialNumberMax
        {
            get { return (uint)20; }
        }
        #endregion
        #region Min
        public static uint SerialNumberMin
        {
            get { return (uint)0; }
        }
        #endregion
        #region Default
        public static string SerialNumberDefault
        {
            get { return ""; }
        }
        #endregion
        #region Increment
        public static uint SerialNumberIncrement
        {
            get { return (uint)1; }
        }
        #endregion
        #region Precision
        public static byte SerialNumberPrecision
        {
            get { return (byte)1; }
        }
        #endregion
        #region ReadOnly
        /// <summary>
        /// This flag is descriptive only: the public setter, SetValue's case 108 and FromXml all
        /// still write SerialNumber.
        /// </summary>
        public static bool SerialNumberReadOnly
        {
            get { return true; }
        }
        #endregion
        #region ArrayCount
        public static uint SerialNumberArrayCount
        {
            get { return (uint)0; }

        }
        #endregion
        #region Description
        public static string SerialNumberDescription
        {
            get { return "SerialNumber returns the serial number of the object."; }

        }
        #endregion
        #region PropertyID
        public static uint SerialNumberPropertyID
        {
            // ID 108 is the switch key for SerialNumber in every Set/Get value method.
            get { return (uint)108; }

        }
        #endregion
        #endregion

        /// <summary>
        /// Same pattern as Name: a string over 20 characters or a null is dropped, but
        /// "SerialNumber" is still raised.
        /// </summary>
        public virtual string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                if (value != _SerialNumber)
                {
                    string testSerialNumber = value;
                    if (IsValidSerialNumber(testSerialNumber))
                    {
                        _SerialNumber = testSerialNumber;
                    }
                    OnPropertyChanged("SerialNumber");
                }
            }
        }
            #endregion
            #region PLinkOrder
        #region DataType
        #region Max
        /// <summary>
        /// The 32 here is repeated in the setter's clamp and in IsValidPLinkOrder.
        /// </summary>
        public static byte PLinkOrderMax
        {
            get { return (byte)32; }
        }
        #endregion
        #region Min
        public static byte PLinkOrderMin
        {
            get { return (byte)0; }
        }
        #endregion
        #region Default
        public static byte PLinkOrderDefault
        {
            get { return (byte)0; }
        }
        #endregion
        #region Increment
        public static byte PLinkOrderIncrement
        {
            get { return (byte)1; }
        }
        #endregion
        #region Precision
        public static byte PLinkOrderPrecision
        {
            get { return (byte)1; }
        }
        #endregion
        #region ReadOnly
        public static bool PLinkOrderReadOnly
        {
            get { return false; }
        }
        #endregion
        #region ArrayCount
        public static uint PLinkOrderArrayCount
        {
            get { return (uint)0; }

        }
        #endregion
        #region Description
        public static string PLinkOrderDescription
        {
            get { return "Physical index of the plink device (connection index)"; }

        }
        #endregion
        #region PropertyID
        public static uint PLinkOrderPropertyID
        {
            // ID 238 is the switch key for PLinkOrder.
            get { return (uint)238; }

        }
        #endregion
        #endregion

        /// <summary>
        /// The comparison with the stored value uses the raw input, before clamping, so with 32
        /// stored, assigning 200 passes the check, is clamped to 32, stores 32 again and still
        /// raises "PLinkOrder".
        /// </summary>
        public virtual byte PLinkOrder
        {
            get
            {
                return _PLinkOrder;
            }
            set
            {
                if (value != _PLinkOrder)
                {
                    var testPLinkOrder = value;

                    // Values above the maximum are pulled down instead of rejected; for example,
                    // 40 becomes 32 and is stored.
                    if (testPLinkOrder > 32) { testPLinkOrder = 32; }
                    if (testPLinkOrder < 0) { testPLinkOrder = 0; }

                    // After clamping, the value is always within 0–32, so this check accepts it.
                    if (IsValidPLinkOrder(testPLinkOrder))
                    {
                        _PLinkOrder = testPLinkOrder;
                    }
                    OnPropertyChanged("PLinkOrder");
                }
            }
        }
            #endregion
            #region OnlinePLinkOrder
        #region DataType
        #region Max
        public static byte OnlinePLinkOrderMax
        {
            get { return (byte)32; }
        }
        #endregion
        #region Min
        public static byte OnlinePLinkOrderMin
        {
            get { return (byte)0; }
        }
        #endregion
        #region Default
        public static byte OnlinePLinkOrderDefault
        {
            get { return (byte)0; }
        }
        #endregion
        #region Increment
        public static byte OnlinePLinkOrderIncrement
        {
            get { return (byte)1; }
        }
        #endregion
        #region Precision
        public static byte OnlinePLinkOrderPrecision
        {
            get { return (byte)1; }
        }
        #endregion
        #region ReadOnly
        public static bool OnlinePLinkOrderReadOnly
        {
            get { return false; }
        }
        #endregion
        #region ArrayCount
        public static uint OnlinePLinkOrderArrayCount
        {
            get { return (uint)0; }

        }
        #endregion
        #region Description
        public static string OnlinePLinkOrderDescription
        {
            get { return "The index of the Plink device in the chain"; }

        }
        #endregion
        #region PropertyID
        public static uint OnlinePLinkOrderPropertyID
        {
            // ID 460 is the switch key for OnlinePLinkOrder.
            get { return (uint)460; }

        }
        #endregion
        #endregion

        /// <summary>
        /// Works like the PLinkOrder setter: clamp to 32, check, store, notify; for example, 33 is
        /// stored as 32.
        /// </summary>
        public virtual byte OnlinePLinkOrder
        {
            get
            {
                return _OnlinePLinkOrder;
            }
            set
            {
                if (value != _OnlinePLinkOrder)
                {
                    var testOnlinePLinkOrder = value;
                    if (testOnlinePLinkOrder > 32)
                    { testOnlinePLinkOrder = 32; }
                    if (testOnlinePLinkOrder < 0)
                    {
                        testOnlinePLinkOrder = 0;
                    }

                    if (IsValidOnlinePLinkOrder(testOnlinePLinkOrder))
                    {
                        _OnlinePLinkOrder = testOnlinePLinkOrder;
                    }
                    OnPropertyChanged("OnlinePLinkOrder");
                }
            }
        }
            #endregion
            #region LocateTimeout
        #region DataType
        #region Max
        public static uint LocateTimeoutMax
        {
            get { return (uint)60; }
        }
        #endregion
        #region Min
        public static uint LocateTimeoutMin
        {
            get { return (uint)1; }
        }
        #endregion
        #region Default
        /// <summary>
        /// SetDefaultValues uses the literal 30 rather than reading this getter.
        /// </summary>
        public static uint LocateTimeoutDefault
        {
            get { return (uint)30; }
        }
        #endregion
        #region Increment
        public static uint LocateTimeoutIncrement
        {
            get { return (uint)1; }
        }
        #endregion
        #region Precision
        public static byte LocateTimeoutPrecision
        {
            get { return (byte)1; }
        }
        #endregion
        #region ReadOnly
        public static bool LocateTimeoutReadOnly
        {
            get { return false; }
        }
        #endregion
        #region ArrayCount
        public static uint LocateTimeoutArrayCount
        {
            get { return (uint)0; }

        }
        #endregion
        #region Description
        public static string LocateTimeoutDescription
        {
            get { return "Property for the Locate command time out"; }

        }
        #endregion
        #region PropertyID
        public static uint LocateTimeoutPropertyID
        {
            // ID 258 is the switch key for LocateTimeout.
            get { return (uint)258; }

        }
        #endregion
        #endregion

        /// <summary>
        /// Out-of-range input is clamped instead of rejected: 0 is stored as 1 and 90 as 60, and
        /// each such change raises "LocateTimeout".
        /// </summary>
        public virtual uint LocateTimeout
        {
            get
            {
                return _LocateTimeout;
            }
            set
            {
                if (value != _LocateTimeout)
                {
                    var testLocateTimeout = value;

                    if (testLocateTimeout > 60) { testLocateTimeout = 60; }
                    // Zero is the only uint below the minimum, so this line is what turns 0 into
                    // 1.
                    if (testLocateTimeout < 1) { testLocateTimeout = 1; }

                    if (IsValidLocateTimeout(testLocateTimeout))
                    {
                        _LocateTimeout = testLocateTimeout;
                    }
                    OnPropertyChanged("LocateTimeout");
                }
            }
        }
            #endregion
            #region Version
        #region DataType
        #region Max
        public static uint VersionMax
        {
            get { return (uint)20; }
        }
        #endregion
        #region Min
        public static uint VersionMin
        {
            get { return (uint)0; }
        }
        #endregion
        #region Default
        public static string VersionDefault
        {
            get { return ""; }
        }
        #endregion
        #region Increment
        public static uint VersionIncrement
        {
            get { return (uint)1; }
        }
        #endregion
        #region Precision
        public static byte VersionPrecision
        {
            get { return (byte)1; }
        }
        #endregion
        #region ReadOnly
        public static bool VersionReadOnly
        {
            get { return false; }
        }
        #endregion
        #region ArrayCount
        public static uint VersionArrayCount
        {
            get { return (uint)0; }

        }
        #endregion
        #region Description
        public static string VersionDescription
        {
            // The setter checks only the length of the string, so a string in any format of up to
            // 20 characters is accepted.
            get { return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'"; }

        }
        #endregion
        #region PropertyID
        public static uint VersionPropertyID
        {
            // ID 166 is the switch key for Version.
            get { return (uint)166; }

        }
        #endregion
        #endregion

        /// <summary>
        /// Same pattern as Name, with a limit of 20 characters; a rejected string still raises
        /// "Version".
        /// </summary>
        public virtual string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                if (value != _Version)
                {
                    string testVersion = value;
                    if (IsValidVersion(testVersion))
                    {
                        _Version = testVersion;
                    }
                    OnPropertyChanged("Version");
                }
            }
        }
            #endregion
            #region BMA2Microphone
        /// <summary>
        /// Unlike the scalar setters, this stores any reference, null included, without comparing
        /// it to the current one, and always raises the notification; it doesn't call
        /// SetLocationNodes, so the new child gets no location nodes from here.
        /// </summary>
        public CBMA2Microphone BMA2Microphone
        {
            get
            {
                return _BMA2Microphone;
            }
            set
            {
                _BMA2Microphone = value;
                OnPropertyChanged("BMA2Microphone");
            }
        }
            #endregion
            #region LocationID
        /// <summary>
        /// Replaces the address object outright and always raises the notification; the
        /// microphone's own location is not rebuilt here.
        /// </summary>
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }
            #endregion
        #endregion 
        
#region Methods
        #region Set Default Value

        /// <summary>
        /// The base defaults are applied first; the scalars then go through their setters, so they
        /// are checked and raise notifications only where a value changes, and the two child
        /// objects are reset in place rather than replaced.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Name = "";            SerialNumber = "";            
            PLinkOrder = (byte)0;            OnlinePLinkOrder = (byte)0;            LocateTimeout = (uint)30;            Version = "";            
            BMA2Microphone.SetDefaultValues();            LocationID.SetDefaultValues();        
        }
        #endregion
        #region Set Values

        /// <summary>
        /// A null argument or one of another type is ignored without error.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || !(obj is CBMA2DeviceProps))
                return;

            CBMA2DeviceProps testObj = (obj as CBMA2DeviceProps);
            // Base fields are copied first; the scalar values then go through this object's
            // setters, so each source value is checked again.
            base.SetValues(testObj);
            Name = testObj.Name;            SerialNumber = testObj.SerialNumber;            
            PLinkOrder = testObj.PLinkOrder;            OnlinePLinkOrder = testObj.OnlinePLinkOrder;            LocateTimeout = testObj.LocateTimeout;            Version = testObj.Version;            
            // The children copy the source's state into the existing objects, so references to
            // this instance's BMA2Microphone and LocationID stay valid.
            BMA2Microphone.SetValues(testObj.BMA2Microphone);            LocationID.SetValues(testObj.LocationID);        
        }

        #endregion
        #region Equals
        
        /// <summary>
        /// Returns false for null or another type; otherwise every scalar property must match and
        /// both children must report equal through their own Equals.
        /// </summary>
        public override bool Equals(object other)
        {
            var otherObj = other as CBMA2DeviceProps;
                
            if (otherObj == null)
                return false;

            return (base.Equals(otherObj)                    && Name == otherObj.Name                    && SerialNumber == otherObj.SerialNumber                    && PLinkOrder == otherObj.PLinkOrder                    && OnlinePLinkOrder == otherObj.OnlinePLinkOrder                    && LocateTimeout == otherObj.LocateTimeout                    && Version == otherObj.Version                    && BMA2Microphone.Equals(otherObj.BMA2Microphone)                    && LocationID.Equals(otherObj.LocationID));
        }
        #endregion
        #region GetHashCode
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        #endregion
        #region IsValid
        
        public override bool IsValid()
        {
            return (base.IsValid()                || IsValidName(Name)                || IsValidSerialNumber(SerialNumber)                || IsValidPLinkOrder(PLinkOrder)                || IsValidOnlinePLinkOrder(OnlinePLinkOrder)                || IsValidLocateTimeout(LocateTimeout)                || IsValidVersion(Version));
        }
        #endregion
        #region SetLocationNodes
        
        /// <summary>
        /// nodes is the parent's path. With addNode set, the path stored in LocationID is the
        /// parent's nodes plus one node for this device; the microphone is then given that path and
        /// told to add its own node.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null path leaves both LocationID and the microphone untouched.
            if (nodes == null)
                return;

            // With addNode false, LocationID is kept as it is and only the microphone is given a
            // path again, built from the current IDNode.
            if (addNode)
            {
                CIDNode node = new CIDNode()
                {
                    ObjectID = ObjectIndex,
                    Type = 1021 //set the type as BMA2DeviceProps object type
                };

                // A new array is built instead of resizing nodes, so the caller's array is never
                // changed; for example, a 2-node parent path gives a 3-node array whose last entry
                // is this device.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }

                newNodes[newNodes.Length - 1] = node;

                LocationID.IDNode = newNodes;
            }

            // Runs in both branches, so the child's path always comes from LocationID as it stands
            // after the block above.
            BMA2Microphone.SetLocationNodes(LocationID.IDNode, true);
        }
        #endregion
        #region GetObject

        /// <summary>
        /// Matches by prefix: if this device's nodes are [A,B], a query of [A,B] returns this,
        /// [A,B,C] is passed to GetObjectFromChild, and [A,X,C] or the shorter [A] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (locationid == null)
                return obj;

            CLocationID ownLocation = LocationID;
            // A query shorter than this device's own path can't address this device or anything
            // below it, so the loop is skipped and null is returned.
            if (ownLocation.IDNode.Length <= locationid.IDNode.Length)
            {
                bool matches = true;
                for (ushort i = 0; i < ownLocation.IDNode.Length; i++)
                {
                    // Nodes are compared with CIDNode.Equals, one position at a time, and the loop
                    // stops at the first mismatch.
                    if (!ownLocation.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        matches = false;
                        break;
                    }
                }

                if (matches)
                {
                    if (locationid.IDNode.Length > ownLocation.IDNode.Length)
                        obj = GetObjectFromChild(locationid);
                    else
                        obj = this;
                }
            }
            return obj;
        }
        #endregion
        #region SetRoomObject
        
        
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool addedRoom = false;

            if (roomlocationid == null)
                return false;

            return (addedRoom);
        }
        #endregion
        #region SetObject
        
        /// <summary>
        /// If the path names this device exactly, obj is copied in with SetValues; otherwise
        /// GetObject finds the target, and that target copies obj in.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool found = false;

            if (locationid == null)
                return false;

            if (this.LocationID.Equals(locationid))
            {
                this.SetValues(obj);
                // found reports only that a target exists: SetValues ignores an obj of another
                // type without error, yet this still returns true.
                found = true;
            }
            else
            {
                CBaseObject baseObj = GetObject(locationid);
                if (baseObj != null)
                {
                    baseObj.SetValues(obj);
                    found = true;
                }
            }

            return found;
        }
        #endregion
        #region SetValue
        
        /// <summary>
        /// Resolves the path first. If the target is a CBMA2DeviceProps, the property ID chooses
        /// which setter on this instance receives the converted value; any other target, such as
        /// the microphone, handles the call itself.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool status = false;
            var obj = GetObject(locationid);

            if (obj != null)
            {
                if (obj is CBMA2DeviceProps)
                {
                    // For example, ID 258 with the value "45" sets LocateTimeout to 45 and returns
                    // true, while "0" is clamped by the setter to 1.
                    switch (propertyid)
                    {
                        case 0:
                            // Conversions use a fixed en-US culture, so number text is read the
                            // same way on any machine's locale.
                            this.Name = Convert.ToString(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 108:
                            this.SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            // status is true once the setter has run, even if it rejected the
                            // value, as with a 30-character serial number.
                            status = true;
                            break;
                        case 238:
                            // Convert.ToByte throws OverflowException for text such as "300" and
                            // FormatException for text that isn't a number; nothing here catches
                            // them, so they reach the caller.
                            this.PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 460:
                            this.OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 258:
                            this.LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 166:
                            this.Version = Convert.ToString(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        default:
                            {
                                // IDs this class doesn't own go to the base class, which may know
                                // them.
                                status = base.SetValue(locationid, propertyid, value);
                                break;
                            }
                    }
                }
                else
                {
                    status = obj.SetValue(locationid, propertyid, value);
                }
            }
            return status;
        }
        #endregion
        #region SetRoomValue
        
        /// <summary>
        /// Same dispatch as SetValue, but the target comes from GetRoomObject, which asks only the
        /// microphone, so the branch that is taken depends on what that lookup returns.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool status = false;
            var obj = GetRoomObject(roomlocationid);

            if (obj != null)
            {
                if (obj is CBMA2DeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            this.Name = Convert.ToString(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 108:
                            this.SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 238:
                            this.PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 460:
                            this.OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 258:
                            this.LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 166:
                            this.Version = Convert.ToString(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        default:
                            {
                                status = base.SetRoomValue(roomlocationid, propertyid, value);
                                break;
                            }
                    }
                }
                else
                {
                    status = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return status;
        }
        #endregion
        #region GetValue
        
        /// <summary>
        /// The read counterpart of SetValue. Each value is returned boxed as its own type (byte for
        /// 238 and 460, uint for 258, string for the rest), so a caller that unboxes must use that
        /// exact type.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;
            var obj = GetObject(locationid);

            if (obj != null)
            {
                if (obj is CBMA2DeviceProps)
                {                    
                    switch (propertyid)
                    {
                        case 0:
                            value = this.Name;
                            break;
                        case 108:
                            value = this.SerialNumber;
                            break;
                        case 238:
                            value = this.PLinkOrder;
                            break;
                        case 460:
                            value = this.OnlinePLinkOrder;
                            break;
                        case 258:
                            value = this.LocateTimeout;
                            break;
                        case 166:
                            value = this.Version;
                            break;
                        // Unlike SetValue, an unknown ID returns null here instead of being passed
                        // to the base class.
                        default:
                            break;
                    }
                }
                else
                {
                    // A target below this device answers for itself through its own GetValue.
                    value = obj.GetValue(locationid, propertyid);
                }
            }
            return value;
        }
        #endregion
        #region GetRoomValue
        
        /// <summary>
        /// Mirrors GetValue, but finds its target through GetRoomObject, that is, through the
        /// microphone.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;
            var obj = GetRoomObject(roomlocationid);

            if (obj != null)
            {
                if (obj is CBMA2DeviceProps)
                {                    
                    switch (propertyid)
                    {
                        case 0:
                            value = this.Name;
                            break;
                        case 108:
                            value = this.SerialNumber;
                            break;
                        case 238:
                            value = this.PLinkOrder;
                            break;
                        case 460:
                            value = this.OnlinePLinkOrder;
                            break;
                        case 258:
                            value = this.LocateTimeout;
                            break;
                        case 166:
                            value = this.Version;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    value = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return value;
        }
        #endregion
        #region Clone

        /// <summary>
        /// Builds a new instance with the copy constructor, so the clone starts with its own child
        /// objects holding the same values.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CBMA2DeviceProps(this);
        }
        #endregion
        #region GetRoomObject
        
        /// <summary>
        /// Room lookups are answered only by the microphone; this method never returns this device
        /// itself.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
                obj = BMA2Microphone.GetRoomObject(locationid);
            return obj;
        }
        #endregion
        #region SetRoomObjectByParent
        
        /// <summary>
        /// A null obj returns false; otherwise the result is whatever the microphone's
        /// SetRoomObjectByParent returns.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool foundRoom = false;

            if (obj == null)
                return false;

            if (!foundRoom)
            {
                foundRoom = BMA2Microphone.SetRoomObjectByParent(parentlocationid, obj);
            }

            return (foundRoom);
        }
        #endregion
        #region RemoveRoomObject
        
        
        /// <summary>
        /// The microphone is asked to remove first, and its result is not used; the value returned
        /// comes from LocationID's removal.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            BMA2Microphone.RemoveRoomObject(parentlocationid, rmlocationid);

            return LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        }
        #endregion
        #region SetRoomLocationNodes
        
        /// <summary>
        /// Adds only this device's own last node to the room path. For example, a room path [R1]
        /// with this device at [A,B,C] gives [R1,C] for the microphone, which then adds its own
        /// node.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            CIDNode[] newNodes = nodes;

            if (nodes == null)
                return;

            if (addNode)
            {
                // This reads the last element of LocationID.IDNode, so when addNode is true,
                // SetLocationNodes must already have filled the path; an empty path would throw
                // IndexOutOfRangeException.
                newNodes = nodes.Concat(new CIDNode[] { this.LocationID.IDNode[this.LocationID.IDNode.Length - 1] }).ToArray();
            }

            BMA2Microphone.SetRoomLocationNodes(newNodes, true, false);
        }
        #endregion
        #region SetStackLocationNodes
        
        /// <summary>
        /// Unlike the room variant, this passes the stack path and addNode to the microphone
        /// unchanged, without adding a node for this device.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            BMA2Microphone.SetStackLocationNodes(nodes, addNode);
        }
        #endregion
        #region GetStackObject
        
        /// <summary>
        /// Stack lookups, like room lookups, are answered only by the microphone.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
                obj = BMA2Microphone.GetStackObject(locationid);

            return obj;
        }
        #endregion
        #region GetStackValue
        
        /// <summary>
        /// Mirrors GetValue, but finds its target through GetStackObject; an unknown ID returns
        /// null.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object value = null;
            var obj = GetStackObject(stacklocationid);

            if (obj != null)
            {
                if (obj is CBMA2DeviceProps)
                {                    
                    switch (propertyid)
                    {
                        case 0:
                            value = this.Name;
                            break;
                        case 108:
                            value = this.SerialNumber;
                            break;
                        case 238:
                            value = this.PLinkOrder;
                            break;
                        case 460:
                            value = this.OnlinePLinkOrder;
                            break;
                        case 258:
                            value = this.LocateTimeout;
                            break;
                        case 166:
                            value = this.Version;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    value = obj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return value;
        }
        #endregion
        #region SetStackObject
        
        
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool addedstack = false;

            if (stacklocationid == null)
                return false;

            return (addedstack);
        }
        #endregion
        #region SetStackValue
        
        /// <summary>
        /// Mirrors SetValue, but finds its target through GetStackObject; unknown IDs go to
        /// base.SetStackValue.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool status = false;
            var obj = GetStackObject(stacklocationid);

            if (obj != null)
            {
                if (obj is CBMA2DeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0:
                            this.Name = Convert.ToString(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 108:
                            this.SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 238:
                            this.PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 460:
                            this.OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 258:
                            this.LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        case 166:
                            this.Version = Convert.ToString(value, new CultureInfo("en-US"));
                            status = true;
                            break;
                        default:
                            {
                                status = base.SetStackValue(stacklocationid, propertyid, value);
                                break;
                            }
                    }
                }
                else
                {
                    status = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return status;
        }
        #endregion

        #region RemoveObjectAndChildren

        /// <summary>
        /// Called with the path of something to delete, on any object in the tree.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

            base.RemoveObjectAndChildren(locationid, exactMatch);    // will check base props and remove any matching children
            // If the path names the microphone itself, it is replaced with a new default
            // CBMA2Microphone; otherwise the call goes on down to it, so deeper matches are
            // removed there.
            if (this.BMA2Microphone.LocationID.Equals(locationid))
            {
                this.BMA2Microphone = new CBMA2Microphone();
            }
            else
            {
                this.BMA2Microphone.RemoveObjectAndChildren(locationid, exactMatch);
            }

            // Checked last, after the microphone's path has been compared. A match resets only the
            // address to a new CLocationID; the scalar properties keep their values.
            if (this.LocationID.Equals(locationid))
            {
                this.LocationID = new CLocationID();
            }
        }

        #endregion

        #region SetObjectProperty
        
        /// <summary>
        /// Sets a property by name using direct casts, so the boxed value must be exactly the
        /// property's type: passing an int 5 for "PLinkOrder" throws InvalidCastException because
        /// it needs a byte.
        /// </summary>
        public override bool SetObjectProperty(string name, Object obj)
        {
            // status starts as true, so every known name reports success even if the setter
            // rejected or clamped the value; only unknown names depend on the base class.
            bool status = true;
            switch (name)
            {
                case "Name":
                    this.Name = (string)obj;
                    break;
                case "SerialNumber":
                    this.SerialNumber = (string)obj;
                    break;
                case "PLinkOrder":
                    this.PLinkOrder = (byte)obj;
                    break;
                case "OnlinePLinkOrder":
                    this.OnlinePLinkOrder = (byte)obj;
                    break;
                case "LocateTimeout":
                    this.LocateTimeout = (uint)obj;
                    break;
                case "Version":
                    this.Version = (string)obj;
                    break;
                case "BMA2Microphone":
                    // This goes through the reference-replacing setter, so the passed object is
                    // stored itself, not copied.
                    this.BMA2Microphone = (CBMA2Microphone)obj;
                    break;
                case "LocationID":
                    this.LocationID = (CLocationID)obj;
                    break;

                default:
                    status = base.SetObjectProperty(name, obj);
                    break;
            }
            return status;
        }
        #endregion
        #region GetObjectProperty
        
        /// <summary>
        /// Returns scalars boxed as their own types and the child objects by reference, so a change
        /// made to a returned child changes this device.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Name":
                    return this.Name;
                case "SerialNumber":
                    return this.SerialNumber;
                case "PLinkOrder":
                    return this.PLinkOrder;
                case "OnlinePLinkOrder":
                    return this.OnlinePLinkOrder;
                case "LocateTimeout":
                    return this.LocateTimeout;
                case "Version":
                    return this.Version;
                case "BMA2Microphone":
                    return this.BMA2Microphone;
                case "LocationID":
                    return this.LocationID;

                default:
                    return base.GetObjectProperty(name);
            }
        }
        #endregion
        #region ToXml
        
        /// <summary>
        /// Builds one element and attaches it to rootNode only after all of it has been written, so
        /// a failure part way leaves rootNode unchanged; an ArgumentException during the build
        /// becomes a false result.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool status;
            try
            {
                // The element name is "BMA2DeviceProps" or, when a name is given, name plus
                // "_BMA2DeviceProps"; for example, "Dev" gives "Dev_BMA2DeviceProps".
                XElement parent = new XElement(String.IsNullOrEmpty(name) ? "BMA2DeviceProps" : name + "_BMA2DeviceProps");
                parent.SetAttributeValue("XmlArrayIndex", index);

                // The base class writes its content into the new element before this class's
                // attributes are added.
                status = base.ToXml(ref parent);
                if (!status)
                    return status;

                parent.SetAttributeValue("Name", this.Name);
                parent.SetAttributeValue("SerialNumber", this.SerialNumber);
                // The numeric values are written with XAttribute's own formatting, which doesn't
                // depend on culture, and FromXml reads them back with an en-US culture.
                parent.SetAttributeValue("PLinkOrder", this.PLinkOrder);
                parent.SetAttributeValue("OnlinePLinkOrder", this.OnlinePLinkOrder);
                parent.SetAttributeValue("LocateTimeout", this.LocateTimeout);
                parent.SetAttributeValue("Version", this.Version);

                // Attributes that FromXml did not recognise are written back here, so loading and
                // then saving keeps them.
                foreach (XAttribute unknownAtt in this._UnknownAttributes)
                {
                    parent.SetAttributeValue(unknownAtt.Name, unknownAtt.Value);
                }

                // The child writes itself into parent under the name "BMA2Microphone"; FromXml
                // accepts both "BMA2Microphone" and "BMA2Microphone_BMA2Microphone".
                if (this.BMA2Microphone != null)
                {                    
                    status = this.BMA2Microphone.ToXml(ref parent, "BMA2Microphone");
                    if (!status)
                        return status;
                }

                if (this.LocationID != null)
                {
                    status = this.LocationID.ToXml(ref parent, "LocationID");
                    if (!status)
                        return status;
                }

                // Unknown child elements go after the known ones, so their original position among
                // the known elements is not kept.
                foreach (XElement unknownXml in this._UnknownNodes)
                {
                    parent.Add(unknownXml);
                }
                rootNode.Add(parent);


            }
            catch (ArgumentException)
            {
                status = false;
            }

            return status;
        }
        #endregion
        #region FromXml
        /// <summary>
        /// rootNode is the device's own element: its attributes are read as this device's
        /// properties and its child elements as the base, microphone and location parts.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs before the null check, so it happens on every call.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool status = true;
            // Clearing first means that loading again replaces the unknown attributes and elements
            // kept from an earlier load instead of adding to them.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // When sendNotifications is false, per-property notifications are switched off while
            // loading, and the finally block switches them back on whatever happens.
            if (!sendNotifications) { _SendNotification = false; }
            try
            {

            foreach (XAttribute xAtt in rootNode.Attributes())
            {
                switch (xAtt.Name.LocalName)
                {
                    case "Name":
                        // With isCopy set, Name is not taken from the XML, so a copy keeps its own
                        // name; blank or whitespace values are skipped in every case, which leaves
                        // the current value in place.
                        if (!isCopy && !(string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)))
                            this.Name = Convert.ToString(xAtt.Value, new CultureInfo("en-US"));
                        break;
                    case "SerialNumber":
                        if (!(string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)))
                            this.SerialNumber = Convert.ToString(xAtt.Value, new CultureInfo("en-US"));
                        break;
                    case "PLinkOrder":
                        if (!(string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)))
                            this.PLinkOrder = Convert.ToByte(xAtt.Value, new CultureInfo("en-US"));
                        break;
                    case "OnlinePLinkOrder":
                        if (!(string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)))
                            this.OnlinePLinkOrder = Convert.ToByte(xAtt.Value, new CultureInfo("en-US"));
                        break;
                    case "LocateTimeout":
                        if (!(string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)))
                            this.LocateTimeout = Convert.ToUInt32(xAtt.Value, new CultureInfo("en-US"));
                        break;
                    case "Version":
                        if (!(string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)))
                            this.Version = Convert.ToString(xAtt.Value, new CultureInfo("en-US"));
                        break;
                    // Claiming this attribute keeps it out of _UnknownAttributes, so on the next
                    // save the index that ToXml writes is not overwritten by the old one; the
                    // parsed number is not kept, but text that isn't a number still throws.
                    case "XmlArrayIndex":
                        if (!(string.IsNullOrEmpty(xAtt.Value) || string.IsNullOrWhiteSpace(xAtt.Value)))
                            Convert.ToUInt32(xAtt.Value, new CultureInfo("en-US"));
                        break;

                    default:
                        {
                            // Stored as is so ToXml can write it back.
                            _UnknownAttributes.Add(xAtt);
                        }
                        break;
                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject_BaseObject":
                    case "BaseObject":
                        // A failure in any part returns at once, which leaves the properties read
                        // so far in place and skips the single notification raised at the end.
                        status = base.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!status)
                            return status;
                        break;
                    case "BMA2Microphone_BMA2Microphone":
                    case "BMA2Microphone":
                        status = BMA2Microphone.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!status)
                            return status;
                        break;
                    case "LocationID_LocationID":
                    case "LocationID":
                        // With isCopy set, the address is not loaded, so a copied object doesn't
                        // take over the source's location in the tree.
                        if (!isCopy)
                        {                            
                            status = LocationID.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications);
                            if (!status)
                                return status;
                        }
                        break;
                    default:
                        {
                            // Unrecognised elements are kept for ToXml in the order they were
                            // found.
                            _UnknownNodes.Add(node);
                        }
                        break;
                }                
            }

            // After a quiet load, notifications are switched back on and one "CBMA2DeviceProps"
            // notification replaces the per-property events that were held back.
            if (!sendNotifications) { _SendNotification = true; OnPropertyChanged("CBMA2DeviceProps"); }

            return status;
            }
            finally
            {
                // Switches notifications back on after early returns and exceptions too, so a
                // failed load doesn't leave them off.
                if (!sendNotifications) { _SendNotification = true; }
            }
        }
        #endregion
        #region ClearExtraNodes
        /// <summary>
        /// Drops the unknown attributes and elements kept by FromXml, here and in both children, so
        /// the next ToXml writes only known content.
        /// </summary>
        public override void ClearExtraNodes()
        {
            this._UnknownNodes.Clear();
            this._UnknownAttributes.Clear();
            this.BMA2Microphone.ClearExtraNodes();            this.LocationID.ClearExtraNodes();        }
        #endregion
        #region IsValidName
        
        /// <summary>
        /// Rejects null and strings longer than 64 characters; the empty string is valid.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool valid = true;

            if (name == null || name.Length < 0 || name.Length > 64)
                valid = false;

            return valid;
        }
        #endregion
        #region IsValidSerialNumber
        
        /// <summary>
        /// Rejects null and strings longer than 20 characters; the empty string is valid.
        /// </summary>
        protected static bool IsValidSerialNumber(string serialnumber)
        {
            bool valid = true;

            if (serialnumber == null || serialnumber.Length < 0 || serialnumber.Length > 20)
                valid = false;

            return valid;
        }
        #endregion
        #region IsValidPLinkOrder
        
        /// <summary>
        /// Accepts every value from 0 through 32; because the setter clamps first, the values it
        /// passes in are always within that range.
        /// </summary>
        protected static bool IsValidPLinkOrder(byte plinkorder)
        {
            bool valid = true;

            if (plinkorder < 0 || plinkorder > 32)
            {
                valid = false;
            }
            else if (plinkorder % 1 != 0 && plinkorder != 32)
            {
                valid = false;
            }
            return valid;
        }
        #endregion
        #region IsValidOnlinePLinkOrder
        
        /// <summary>
        /// Same range as IsValidPLinkOrder: any value from 0 through 32 passes.
        /// </summary>
        protected static bool IsValidOnlinePLinkOrder(byte onlineplinkorder)
        {
            bool valid = true;

            if (onlineplinkorder < 0 || onlineplinkorder > 32)
            {
                valid = false;
            }
            else if (onlineplinkorder % 1 != 0 && onlineplinkorder != 32)
            {
                valid = false;
            }
            return valid;
        }
        #endregion
        #region IsValidLocateTimeout
        
        /// <summary>
        /// Accepts every value from 1 through 60, the same range the setter clamps to before
        /// calling this.
        /// </summary>
        protected static bool IsValidLocateTimeout(uint locatetimeout)
        {
            bool valid = true;

            if (locatetimeout < 1 || locatetimeout > 60)
            {
                valid = false;
            }
            else if ((locatetimeout - 1) % 1 != 0 && locatetimeout != 60)
            {
                valid = false;
            }
            return valid;
        }
        #endregion
        #region IsValidVersion
        
        /// <summary>
        /// Rejects null and strings longer than 20 characters, whatever their format.
        /// </summary>
        protected static bool IsValidVersion(string version)
        {
            bool valid = true;

            if (version == null || version.Length < 0 || version.Length > 20)
                valid = false;

            return valid;
        }
        #endregion
        #region BMA2MicrophoneEquals
        /// <summary>
        /// Compares the current child with other using the child's own Equals.
        /// </summary>
        public bool BMA2MicrophoneEquals(CBMA2Microphone other)
        {
            return this.BMA2Microphone.Equals(other);
        }

        #endregion
        #region LocationIDEquals
        public bool LocationIDEquals(CLocationID other)
        {
            return this.LocationID.Equals(other);
        }

        #endregion
        #region GetObjectFromChild
        
        /// <summary>
        /// Called by GetObject when a query path is longer than this device's own path; only the
        /// microphone is searched below this device.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
                obj = BMA2Microphone.GetObject(locationid);
            return obj;
        }

        #endregion
        #region GetRoomObjectFromChild
        
        /// <summary>
        /// Tries the microphone first and falls back to LocationID's own GetRoomObject when the
        /// microphone finds nothing.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            if (obj == null)
                obj = BMA2Microphone.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = LocationID.GetRoomObject(roomlocationid);

            return obj;
        }
        #endregion

        /// <summary>
        /// Called at the end of the constructors; its body is empty, so it currently does nothing.
        /// </summary>
        public void ExtInitializer()
        {
        }
        #endregion
    }
}
