/*
 * Models a certificate as a named object with a numeric status, a block of bytes, a separately
 * stored byte length, an optional XML element and a stack location path. Properties are validated
 * in their setters and raise change notifications. The object can be reached through the
 * location-addressed tree defined by CBaseObject, by numeric property ID or by property name.
 * ToXml writes it as one element, with scalar values and Base64 bytes as attributes and
 * StackLocationID as a child. FromXml reads that element back and keeps any unrecognised
 * attributes and child elements so that the next ToXml writes them out again.
 */
using System;
using System.Xml.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace WeldeNor
{
    /// <summary>
    /// A Certificate is a block of data that is signed by a Trusted Certificate Authority that validates the information within.
    /// </summary>
    public class CCertificate : CBaseObject, INotifyPropertyChanged
    {

        /// <summary>
        /// Backing field for Name. It is only assigned through the Name setter, after IsValidName
        /// has accepted the value.
        /// </summary>
        private string _Name;
        /// <summary>
        /// Backing field for Status. IsValidStatus accepts every uint, so any value given to the
        /// setter is stored here.
        /// </summary>
        private uint _Status;
        /// <summary>
        /// The certificate bytes. Nothing in this class keeps this array's length in step with
        /// _CertificateDataLength. ToXml writes the array as a Base64 attribute.
        /// </summary>
        private byte[] _CertificateData;
        /// <summary>
        /// Optional XML payload. ToXml nests it inside an XCertificateData wrapper element. FromXml
        /// has no case for that wrapper, so on reading it lands in _UnknownNodes rather than in
        /// this field.
        /// </summary>
        private XElement _XCertificateData;
        /// <summary>
        /// Backing field for CertificateDataLength. The setter clamps values to at most 20971520
        /// before storing them.
        /// </summary>
        private uint _CertificateDataLength;
        /// <summary>
        /// Created eagerly, so SetDefaultValues, SetValues and SetStackLocationNodes can work on an
        /// existing instance from the first constructor onwards.
        /// </summary>
        private CLocationID _StackLocationID = new CLocationID();


        #region Constructors and Destructors
        //========================================
        //========================================
        /// <summary>
        /// Create a new CCertificate instance
        /// </summary>
        public CCertificate()
        {
            // Name, length and data are set through their setters first, and then SetDefaultValues
            // resets them again together with the base values.
            Name = String.Empty;
            CertificateDataLength = 0;
            // With a length of 0 this allocates a zero-length array. It is non-null, so
            // IsValidCertificateData accepts it.
            CertificateData = new Byte[CertificateDataLength];
            // SetDefaultValues is virtual. When a derived class overrides it, the override runs
            // here, before the derived constructor body.
            SetDefaultValues();
            ExtInitializer();
        }
        //========================================
        /// <summary>
        /// Create a new CCertificate instance by copying an existing one of the same class.
        /// </summary>
        public CCertificate(CCertificate certificate)
            : this()
        {
            // this() has already applied the defaults, and SetValues then overwrites them with the
            // template's values. Together with the call inside this(), ExtInitializer runs twice
            // on this path.
            SetValues(certificate);
            ExtInitializer();
        }
        //========================================
        /// <summary>
        /// Create a new CCertificate instance from a root node.
        /// </summary>
        public CCertificate(ref XElement rootNode, string name = "") : this()
        {
            // Starts from the defaults set by this(), so any attribute or child element missing
            // from rootNode leaves the corresponding default in place.
            FromXml(rootNode, name);
        }
        #endregion Constructors and Destructors

        #region Properties
        //========================================
        //========================================
        public override Constants.EDataType DataType
        {
            // This value is used as the Type of the path node that this object adds for itself in
            // the location methods.
            get { return Constants.EDataType.Certificate; }
        }
        //========================================
        public virtual String Name
        {
            set
            {
                // The new value is stored only if IsValidName accepts it, meaning it is non-null
                // and at most 64 characters long. A rejected value is not trimmed to fit: _Name
                // simply keeps its previous value. For example, a 65-character string leaves Name
                // unchanged.
                if (value != _Name)
                { // Only change if there is a difference. 
                    string temp = value;
                    if (IsValidName(temp))
                    { // assign value if it falls into the range, otherwise choose end of the range
                        _Name = temp; //Input is already the correct precision. 
                    }
                    // This notification fires whenever the incoming value differed from the old
                    // one, even if validation rejected it and nothing was stored.
                    OnPropertyChanged("Name");
                }
            }
            get
            {
                return _Name;
            }
        }
        //========================================
        public virtual UInt32 Status
        {
            set
            {
                if (value != _Status)
                { // Only change if there is a difference. 
                    uint temp = value;
                    if (temp > UInt32.MaxValue)
                    {
                        temp = UInt32.MaxValue;
                    }
                    if (temp < UInt32.MinValue)
                    {
                        temp = UInt32.MinValue;
                    }
                    // IsValidStatus returns true for every uint, so every value that differs from
                    // the current one is stored.
                    if (IsValidStatus(temp))
                    { // assign value if it falls into the range, otherwise choose end of the range
                        _Status = temp; //Input is already the correct precision. 
                    }
                    OnPropertyChanged("Status");
                }
            }
            get
            {
                return _Status;
            }
        }
        //========================================
        public virtual Byte[] CertificateData
        {
            set
            {
                // This compares array references, not contents. A new array with identical bytes
                // counts as a change, while editing the current array in place raises no
                // notification.
                if (value != _CertificateData)
                { // Only change if there is a difference. 
                    byte[] temp = value;
                    // A null array, or one longer than 20971520 bytes, is rejected here, and the
                    // previous array is kept.
                    if (IsValidCertificateData(temp))
                    { // assign value if it falls into the range, otherwise choose end of the range
                        // Only the reference is stored, so later changes the caller makes to this
                        // array are seen through this property.
                        _CertificateData = temp; //Input is already the correct precision. 
                    }
                    OnPropertyChanged("CertificateData");
                }
            }
            get
            {
                return _CertificateData;
            }
        }
        //========================================
        public XElement XCertificateData
        {
            set
            {
                // There is no validation and no equality test here. Null is accepted, and a
                // notification fires on every assignment.
                _XCertificateData = value;
                OnPropertyChanged("XCertificateData");
            }
            get
            {
                return _XCertificateData;
            }
        }
        //========================================
        public virtual UInt32 CertificateDataLength
        {
            set
            {
                // Values above 20971520 are clamped before validation. For example, 30000000 is
                // stored as 20971520. The value is independent of CertificateData.Length.
                if (value != _CertificateDataLength)
                { // Only change if there is a difference. 
                    uint temp = value;
                    if (temp > 20971520)
                    {
                        temp = 20971520;
                    }
                    if (temp < UInt32.MinValue)
                    {
                        temp = UInt32.MinValue;
                    }
                    if (IsValidCertificateDataLength(temp))
                    { // assign value if it falls into the range, otherwise choose end of the range
                        _CertificateDataLength = temp; //Input is already the correct precision. 
                    }
                    OnPropertyChanged("CertificateDataLength");
                }
            }
            get
            {
                return _CertificateDataLength;
            }
        }
        //========================================
        public CLocationID StackLocationID
        {
            set
            {
                // This replaces the instance itself. SetValues and SetDefaultValues, by contrast,
                // change the existing instance in place.
                _StackLocationID = value;
                OnPropertyChanged("StackLocationID");
            }
            get
            {
                return _StackLocationID;
            }
        }
        //========================================

        //========================================
        public static uint NameMax
        {
            // This limit matches the literal 64 in IsValidName. The two are not linked, so
            // changing one does not change the other.
            get
            {
                return 64;
            }
        }
        //========================================
        public static uint NameMin
        {
            get
            {
                return 0;
            }
        }
        //========================================
        public static string NameDefault
        {
            get
            {
                return "";
            }
        }
        //========================================    
        public static uint NameIncrement
        {
            get
            {
                return 1;
            }
        }
        //========================================
        public static byte NamePrecision
        {
            get
            {
                return 1;
            }
        }
        //========================================
        public static bool NameReadOnly
        {
            get
            {
                return false;
            }
        }
        //========================================
        public static uint NameArrayCount
        {
            get
            {
                return 0;
            }
        }
        //========================================
        public static string NameDescription
        {
            get
            {
                return "Name is the user defined name that will be given to an object.";
            }
        }
        //========================================
        public static uint NamePropertyID
        {
            get
            {
                // The ID 0 is the case label for Name in the GetValue and SetValue switches.
                return 0;
            }
        }
        //========================================

        //========================================
        public static uint StatusMax
        {
            get
            {
                // The allowed range covers every uint, from 0 to uint.MaxValue.
                return uint.MaxValue;
            }
        }
        //========================================
        public static uint StatusMin
        {
            get
            {
                return uint.MinValue;
            }
        }
        //========================================
        public static uint StatusDefault
        {
            get
            {
                return 0;
            }
        }
        //========================================    
        public static uint StatusIncrement
        {
            get
            {
                return 1;
            }
        }
        //========================================
        public static byte StatusPrecision
        {
            get
            {
                return 1;
            }
        }
        //========================================
        public static bool StatusReadOnly
        {
            get
            {
                return false;
            }
        }
        //========================================
        public static uint StatusArrayCount
        {
            get
            {
                return 0;
            }
        }
        //========================================
        public static string StatusDescription
        {
            get
            {
                return "Status will hold a value that will be a status for whatever object uses this property.";
            }
        }
        //========================================
        public static uint StatusPropertyID
        {
            get
            {
                // The ID 144 is the case label for Status in the numeric-ID switches.
                return 144;
            }
        }
        //========================================

        //========================================
        public static uint CertificateDataMax
        {
            get
            {
                // The maximum is a byte count: 20 * 1024 * 1024 = 20971520. It equals the literal
                // that IsValidCertificateData checks against.
                return 20971520;
            }
        }
        //========================================
        public static uint CertificateDataMin
        {
            get
            {
                return 0;
            }
        }
        //========================================
        public static Byte[] CertificateDataDefault
        {
            get
            {
                // This default is null, but the CertificateData setter rejects null, and
                // SetDefaultValues uses an empty array instead.
                return null;
            }
        }
        //========================================    
        public static uint CertificateDataIncrement
        {
            get
            {
                return 1;
            }
        }
        //========================================
        public static byte CertificateDataPrecision
        {
            get
            {
                return 1;
            }
        }
        //========================================
        public static bool CertificateDataReadOnly
        {
            get
            {
                return false;
            }
        }
        //========================================
        public static uint CertificateDataArrayCount
        {
            get
            {
                return 0;
            }
        }
        //========================================
        public static string CertificateDataDescription
        {
            get
            {
                return "BinaryBlobData will hold a block of binary data up to 20MiB.";
            }
        }
        //========================================
        public static uint CertificateDataPropertyID
        {
            get
            {
                // The ID 65554 is the case label for CertificateData in the numeric-ID switches.
                return 65554;
            }
        }
        //========================================

        //========================================
        public static uint CertificateDataLengthMax
        {
            get
            {
                // This limit equals the clamp applied by the CertificateDataLength setter.
                return 20971520;
            }
        }
        //========================================
        public static uint CertificateDataLengthMin
        {
            get
            {
                return 0;
            }
        }
        //========================================
        public static uint CertificateDataLengthDefault
        {
            get
            {
                return 0;
            }
        }
        //========================================    
        public static uint CertificateDataLengthIncrement
        {
            get
            {
                return 1;
            }
        }
        //========================================
        public static byte CertificateDataLengthPrecision
        {
            get
            {
                return 1;
            }
        }
        //========================================
        public static bool CertificateDataLengthReadOnly
        {
            get
            {
                return false;
            }
        }
        //========================================
        public static uint CertificateDataLengthArrayCount
        {
            get
            {
                return 0;
            }
        }
        //========================================
        public static string CertificateDataLengthDescription
        {
            get
            {
                return "BinaryBlobLength will hold the length of a binary byte stream that will be saved.";
            }
        }
        //========================================
        public static uint CertificateDataLengthPropertyID
        {
            get
            {
                // The ID 65555 is the case label for CertificateDataLength in the numeric-ID
                // switches.
                return 65555;
            }
        }
        //========================================


        #endregion Properties


        #region Methods
        //========================================
        //========================================

        //========================================
        //========================================
        public override void SetDefaultValues()
        {
            //set the other values to their default values
            base.SetDefaultValues();
            // All of these assignments go through the setters, so a notification fires for each
            // value that actually changes. An empty name passes IsValidName because its length is
            // 0.
            Name = "";
            Status = 0;
            // A zero-length array is non-null, so the setter accepts it. XCertificateData is not
            // reset by this method.
            CertificateData = Array.Empty<byte>();
            CertificateDataLength = 0;
            // StackLocationID is reset in place, so outside references to it still point at the
            // object's location.
            StackLocationID.SetDefaultValues();
        }
        //========================================
        public override void SetValues(CBaseObject obj)
        {
            // A null argument, or an object that is not a CCertificate, is ignored without any
            // error.
            if (obj == null || !(obj is CCertificate))
            {
                return;
            }
            CCertificate templateobj = (CCertificate)obj;
            //set the base values
            base.SetValues(templateobj);

            //then set your own values
            Name = templateobj.Name;
            Status = templateobj.Status;
            // The bytes are copied into a new array, so the copy and the template do not share
            // storage. XCertificateData is not copied, so a copy made through the copy constructor
            // starts with it null.
            CertificateData = new Byte[templateobj.CertificateData.Length];
            templateobj.CertificateData.CopyTo(CertificateData, 0);
            CertificateDataLength = templateobj.CertificateDataLength;
            // The template's location is copied into this object's existing StackLocationID
            // instance rather than sharing the template's instance.
            StackLocationID.SetValues(templateobj.StackLocationID);
        }
        //========================================
        public override bool Equals(object other)
        {
            // The as-cast gives null for any other type, and the base part of both objects must
            // also compare equal.
            var otherObj = other as CCertificate;

            if (otherObj == null || !base.Equals(other))
            {
                return false;
            }

            // Only Name, Status, CertificateDataLength and StackLocationID are compared. The byte
            // contents and XCertificateData are not. For example, two objects whose data differs
            // but whose length values are both 0 compare equal.
            return
                Name == otherObj.Name &&
                Status == otherObj.Status &&
                CertificateDataLength == otherObj.CertificateDataLength && 
                StackLocationID.Equals(otherObj.StackLocationID);
        }
        //========================================
        public override int GetHashCode()
        {
            // The fields of this class do not contribute to the hash; only the base hash is
            // returned.
            return base.GetHashCode();
        }
        //========================================
        public override bool IsValid()
        {
            // The checks are combined with short-circuit AND, so evaluation stops at the first
            // check that fails.
            return
                base.IsValid() &&
                IsValidName(Name) &&
                IsValidStatus(Status) &&
                IsValidCertificateData(CertificateData) &&
                IsValidCertificateDataLength(CertificateDataLength) 
                ;
        }
        //========================================
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // Lookup goes through GetObjectFromChild, which asks StackLocationID to resolve the
            // location.
            return GetObjectFromChild(locationid);
        }
        //========================================
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // With a null location this returns false. Otherwise the object found by GetObject
            // receives obj's values through its own SetValues, and that SetValues decides which
            // values are actually copied.
            bool retVal = false;
            if (locationid == null)
            {
                return retVal;
            }

            CBaseObject thisObj = GetObject(locationid);

            if (thisObj != null)
            {
                thisObj.SetValues(obj);
                retVal = true;
            }
            return retVal;
        }
        //========================================
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retVal = false;

            if (roomlocationid == null)
            {
                return retVal;
            }
            return retVal;
        }
        //========================================
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            // An unknown property ID leaves the result null, because there is no fallback to the
            // base class here. For example, ID 144 returns Status boxed as a uint.
            object retVal = null;
            CBaseObject obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CCertificate)
                {
                    switch (propertyid)
                    {
                        case 0: //Name
                            retVal = Name;
                            break;
                        case 144: //Status
                            retVal = Status;
                            break;
                        case 65554: //CertificateData
                            retVal = CertificateData;
                            break;
                        case 65555: //CertificateDataLength
                            retVal = CertificateDataLength;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // When the resolved object is of another type, it answers the request itself.
                    retVal = obj.GetValue(locationid, propertyid);
                }
            }
            return retVal;
        }
        //========================================
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            object retVal = null;

            // This follows the same pattern as GetValue, but resolves the target through
            // GetRoomObject.
            CBaseObject obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CCertificate)
                {
                    switch (propertyid)
                    {
                        case 0: //Name
                            retVal = Name;
                            break;
                        case 144: //Status
                            retVal = Status;
                            break;
                        case 65554: //CertificateData
                            retVal = CertificateData;
                            break;
                        case 65555: //CertificateDataLength
                            retVal = CertificateDataLength;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    retVal = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return retVal;
        }
        //========================================
        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            object retVal = null;

            // GetStackObject returns this object only when stacklocationid equals StackLocationID.
            // Any other path yields null.
            CBaseObject obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CCertificate)
                {
                    switch (propertyid)
                    {
                        case 0: //Name
                            retVal = Name;
                            break;
                        case 144: //Status
                            retVal = Status;
                            break;
                        case 65554: //CertificateData
                            retVal = CertificateData;
                            break;
                        case 65555: //CertificateDataLength
                            retVal = CertificateDataLength;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    retVal = obj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return retVal;
        }
        //========================================
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            // A result of true means the property ID was recognised, not that the setter accepted
            // the value. For example, a 65-character name returns true while Name stays unchanged.
            // Unknown IDs are passed on to the base class.
            bool retVal = false;
            //set a value to the found location.
            CBaseObject obj = GetObject(locationid);

            if (obj != null)
            {
                if (obj is CCertificate)
                {
                    switch (propertyid)
                    {
                        case 0: //Name
                            // The en-US culture makes conversion independent of the machine's
                            // culture settings. For example, the string "42" becomes 42 on any
                            // system.
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 144: //Status
                            // Text that is not a number, or is out of range (such as "-1"), makes
                            // Convert throw. The exception is not caught here.
                            Status = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 65554: //CertificateData
                            // This is a direct cast, so a value that is not a byte array throws
                            // InvalidCastException. A null value passes the cast and is then
                            // rejected by the setter.
                            CertificateData = (Byte[])value;
                            retVal = true;
                            break;
                        case 65555: //CertificateDataLength
                            // Values above 20971520 are clamped by the CertificateDataLength
                            // setter.
                            CertificateDataLength = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        default:
                            retVal = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    retVal = obj.SetValue(locationid, propertyid, value);
                }
            }
            return retVal;
        }
        //========================================
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, object value)
        {
            // This mirrors SetValue but resolves the target through GetRoomObject, and unknown IDs
            // fall back to base.SetRoomValue.
            bool retVal = false;
            //set a value to the found location.
            CBaseObject obj = GetRoomObject(roomlocationid);

            if (obj != null)
            {
                if (obj is CCertificate)
                {
                    switch (propertyid)
                    {
                        case 0: //Name
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 144: //Status
                            Status = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 65554: //CertificateData
                            CertificateData = (Byte[])value;
                            retVal = true;
                            break;
                        case 65555: //CertificateDataLength
                            CertificateDataLength = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        default:
                            retVal = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    retVal = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return retVal;
        }
        //========================================
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, object value)
        {
            // The target is found through GetStackObject, so the switch applies only when
            // stacklocationid equals this object's own StackLocationID.
            bool retVal = false;
            //set a value to the found location.
            CBaseObject obj = GetStackObject(stacklocationid);

            if (obj != null)
            {
                if (obj is CCertificate)
                {
                    switch (propertyid)
                    {
                        case 0: //Name
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 144: //Status
                            Status = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 65554: //CertificateData
                            CertificateData = (Byte[])value;
                            retVal = true;
                            break;
                        case 65555: //CertificateDataLength
                            CertificateDataLength = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        default:
                            retVal = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    retVal = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return retVal;
        }
        //========================================
        public override CBaseObject Clone()
        {
            // The copy constructor copies the byte array and copies the location into a new
            // StackLocationID, so the clone shares neither with this object.
            return new CCertificate(this);
        }
        //========================================
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject retVal = null;

            return retVal;
        }
        //========================================
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retval = false;
            if (obj == null)
            {
                return retval;
            }

            return retval;
        }
        //========================================
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Removal is handled entirely by StackLocationID.
            return StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        }
        //========================================
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            if (addNode)
            {
                nodes.Concat(new[] { new CIDNode { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
            }
        }
        //========================================
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null nodes array leaves the path unchanged. When addNode is false the path is also
            // left unchanged.
            if (nodes == null)
            {
                return;
            }

            if (addNode)
            {// append the index number
                // With 3 incoming nodes the result is a 4-node path ending in
                // {ObjectIndex, Certificate}.
                CIDNode nodeCertificate = new CIDNode();
                nodeCertificate.ObjectID = ObjectIndex;
                nodeCertificate.Type = (uint)Constants.EDataType.Certificate;

                // The caller's array is left untouched. A new array one slot longer is built, so
                // an empty input gives a one-node path.
                CIDNode[] nodeList = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    nodeList[i] = nodes[i];
                }
                // This object's own node always occupies the last slot of the path.
                nodeList[nodeList.Length - 1] = nodeCertificate;
                // The node array of the existing StackLocationID instance is replaced, so the
                // instance itself stays the same.
                StackLocationID.IDNode = nodeList;
            }
        }
        //========================================
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // The whole path must match. This object has no children to search, so the result is
            // either this object or null.
            CBaseObject retVal = null;

            if (StackLocationID.Equals(locationid))
            {
                return this;
            }
            return retVal;
        }
        //========================================
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (stacklocationid == null)
            {
                return retVal;
            }

            // On a match, obj's values are copied into this object. SetValues ignores objects that
            // are not CCertificate instances, but true is still returned.
            if (StackLocationID.Equals(stacklocationid))
            {
                SetValues(obj);
                retVal = true;
            }
            else
            {
                CBaseObject thisObj = GetStackObject(stacklocationid);
                if (thisObj != null)
                {
                    thisObj.SetValues(obj);
                    retVal = true;
                }
            }
            return retVal;
        }
        //========================================
        public override void RemoveObjectAndChildren(CLocationID locationid,bool exactMatch = false)
        {
            // A null location returns early, before the base class gets to remove anything.
            if (locationid == null)
            {
                return;
            }

            //Remove me and my kids
            //I have no kids so remove me
            base.RemoveObjectAndChildren(locationid,exactMatch);

            // Giving this object a fresh, empty location means later lookups using the old path no
            // longer find it.
            if (StackLocationID.Equals(locationid))
            {
                StackLocationID = new CLocationID();
            }
        }
        //========================================
        public override bool SetObjectProperty(string name, object obj)
        {
            // The casts here are unboxing casts and must match exactly. For example, a boxed int
            // passed for "Status" throws InvalidCastException. The result stays true for
            // recognised names even when a setter rejects the value.
            bool retVal = true;

            switch (name)
            {
                case "Name":
                    Name = (String)obj;
                    break;
                case "Status":
                    Status = (UInt32)obj;
                    break;
                case "CertificateData":
                    CertificateData = (Byte[])obj;
                    break;
                case "CertificateDataLength":
                    CertificateDataLength = (UInt32)obj;
                    break;
                case "StackLocationID":
                    StackLocationID = (CLocationID)obj;
                    break;
                default:
                    //Didn't find my object so pass it down
                    retVal = base.SetObjectProperty(name, obj);
                    break;
            }
            return retVal;
        }
        //========================================       
        public override object GetObjectProperty(string name)
        {
            // XCertificateData has no case here, so a request for it falls through to the base
            // class.
            switch(name)
            {
                case "Name":
                    return Name;
                case "Status":
                    return Status;
                case "CertificateData":
                    return CertificateData;
                case "CertificateDataLength":
                    return CertificateDataLength;
                case "StackLocationID":
                    return StackLocationID;
                default:
                    //Didn't find my object so pass it down
                    return base.GetObjectProperty(name);
            }
        }
        //========================================
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // Returns false at once when there is no parent element to write into.
            if (rootNode == null)
            {
                return false;
            }
            bool retVal;
            try
            {
                // The element name depends on name. For example, "Primary" gives
                // "Primary_Certificate", while an empty name gives "Certificate".
                XElement rootElement = new XElement(String.IsNullOrEmpty(name) ? "Certificate" : name + "_Certificate");
                rootElement.SetAttributeValue("XmlArrayIndex", index);

                // The base values are written into the new element before any of this class's
                // attributes.
                retVal = base.ToXml(ref rootElement, "");
                if (retVal == false)
                {
                    // This early return happens before rootNode.Add, so a failure leaves rootNode
                    // unchanged.
                    return retVal;
                }

                rootElement.SetAttributeValue("Name", this.Name);
                rootElement.SetAttributeValue("Status", this.Status);

                // An empty array produces an empty attribute value. FromXml skips that value when
                // reading, so the default empty array remains.
                rootElement.SetAttributeValue("CertificateData", Convert.ToBase64String(CertificateData));

                if (XCertificateData != null)
                {
                    // The payload is wrapped in an element named XCertificateData. When read back,
                    // that wrapper ends up in _UnknownNodes.
                    XElement tempXElement = new XElement("XCertificateData");
                    tempXElement.Add(XCertificateData);
                    rootElement.Add(tempXElement);
                }

                rootElement.SetAttributeValue("CertificateDataLength", this.CertificateDataLength);

                // These are the attributes that the last FromXml did not recognise. They do not
                // share a name with any attribute written above, because FromXml only collects
                // names that matched no case.
                foreach (var attribute in _UnknownAttributes)
                {
                    rootElement.SetAttributeValue(attribute.Name, attribute.Value);
                }

                if (StackLocationID != null)
                {
                    // FromXml accepts this child element under the name StackLocationID or
                    // StackLocationID_LocationID.
                    retVal = StackLocationID.ToXml(ref rootElement, "StackLocationID");
                    if (retVal == false)
                    {
                        return retVal;
                    }
                }

                // LINQ to XML clones an element that already has a parent when it is added, so the
                // retained nodes stay attached to the tree they were read from.
                foreach (var node in _UnknownNodes)
                {
                    rootElement.Add(node);
                }

                // The element is attached to rootNode only after every part has been written
                // successfully.
                rootNode.Add(rootElement);
            }
            catch (System.ArgumentException)
            {
                // An ArgumentException, or a type derived from it, raised while building the
                // element becomes a false result. Other exception types propagate to the caller.
                retVal = false;
            }

            return retVal;
        }
        //========================================
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is initialised before anything else, including the null
            // check on rootNode.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            bool retVal = true;

            // Both retained lists are emptied first, so they hold only what this particular parse
            // did not recognise.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // Setters called during parsing do not notify while this flag is off. The flag is
            // turned back on at the end, followed by a single combined notification.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }

            foreach (XAttribute attr in rootNode.Attributes())
            {
                string localName = attr.Name.LocalName;
                //parse the nodes
                switch (localName)
                {
                    case "Name":
                        // During a copy (isCopy) the existing Name is kept. Attribute values that
                        // are empty or only whitespace are skipped, so they never overwrite the
                        // current value.
                        if (isCopy == false && !string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        {
                            Name = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "Status":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        {
                            // Text that is not a number makes Convert throw, and that exception is
                            // not caught in this method.
                            Status = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "CertificateData":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        {
                            // Text that is not valid Base64 makes FromBase64String throw
                            // FormatException.
                            byte[] buffer = Convert.FromBase64String(attr.Value);
                            CertificateData = buffer;
                        }
                        break;
                    case "CertificateDataLength":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        {
                            // This is read independently of CertificateData, so the XML may hold
                            // 100 bytes of data alongside a length of 0.
                            CertificateDataLength = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                        {
                            // The parsed value is not stored. Having a case for this attribute
                            // keeps it out of _UnknownAttributes, so ToXml does not write it a
                            // second time next to the index it writes itself.
                            Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    default:

                        // Unrecognised attributes are kept here so that ToXml writes them back
                        // unchanged.
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }

            // Elements() yields element nodes only, so an XML comment or text node is skipped.
            foreach (XElement element in rootNode.Elements())
            {
                string localName = element.Name.LocalName;
                switch (localName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        {
                            // A failure while parsing the base part ends this method immediately
                            // and returns false.
                            retVal = base.FromXml(element, "", isCopy, sendNotifications);
                            if (retVal == false)
                            {
                                return retVal;
                            }
                        }
                        break;
                    case "StackLocationID":
                    case "StackLocationID_LocationID":
                        {
                            retVal = StackLocationID.FromXml(element, "", isCopy, sendNotifications);
                            if (retVal == false)
                            {
                                return retVal;
                            }
                        }
                        break;
                    default:
                        // Any other child element is kept for writing back, including an
                        // XCertificateData wrapper.
                        _UnknownNodes.Add(element);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                // Signals one combined change for the whole object, in place of the per-property
                // notifications that were suppressed.
                OnPropertyChanged("CCertificate");
            }

            return retVal;
        }
        //========================================
        public override void ClearExtraNodes()
        {
            // Drops all retained unknown content, so the next ToXml writes only the values this
            // class knows about. The same clearing is applied to StackLocationID.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            StackLocationID.ClearExtraNodes();
        }
        //========================================
        //========================================
        protected static bool IsValidName(string name)
        {
            // A null name is invalid. The check on length below 0 never applies, so in practice
            // the only limit is 64 characters: 64 characters is valid and 65 is not.
            if (name == null)
            {
                return false;
            }
            bool retVal = true;
            //is the length within range?
            if (name.Length < 0 || name.Length > 64)
            {
                retVal = false;
            }

            return retVal;
        }
        //========================================
        protected static bool IsValidStatus(UInt32 status)
        {
            // Both checks pass for every uint, so this method returns true for any input.
            bool retVal = true;
            //is the value between the Max and min?
            if (status < UInt32.MinValue || status > UInt32.MaxValue)
            {
                retVal = false;
            }
            //does the value have the correct precision?
            else if ((status % 1) != 0 && status != UInt32.MaxValue)
            {
                retVal = false;
            }

            return retVal;
        }
        //========================================
        protected bool IsValidCertificateData(Byte[] certificatedata)
        {
            // An empty array is valid. A null array, or any array longer than 20971520 bytes, for
            // example one of 20971521 bytes, is invalid.
            bool retVal = true;
            //is the value null?
            if (certificatedata == null || certificatedata.Length > 20971520)
            {
                retVal = false;
            }

            return retVal;
        }
        //========================================
        protected static bool IsValidCertificateDataLength(UInt32 certificatedatalength)
        {
            // Accepts values from 0 to 20971520. The setter clamps values before calling this, so
            // a value coming through the setter is never rejected.
            bool retVal = true;
            //is the value between the Max and min?
            if (certificatedatalength < UInt32.MinValue || certificatedatalength > 20971520)
            {
                retVal = false;
            }
            //does the value have the correct precision?
            else if ((certificatedatalength % 1) != 0 && certificatedatalength != 20971520)
            {
                retVal = false;
            }

            return retVal;
        }
        //========================================

        //========================================
        public bool StackLocationIDEquals(CLocationID other)
        {
            // Delegates the comparison to CLocationID.Equals on this object's own location.
            return StackLocationID.Equals(other);
        }
        //========================================
          


        //========================================
        //========================================
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // Child lookup is delegated entirely to StackLocationID.
            CBaseObject retVal = null;

            if (retVal == null)
            {
                retVal = StackLocationID.GetObject(locationid);
            }

            return retVal;
        }

        /// <summary>
        /// Room lookup is delegated to StackLocationID in the same way.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retVal = null;

            if (retVal == null)
            {
                retVal = StackLocationID.GetRoomObject(roomlocationid);
            }

            return retVal;
        }
        /// <summary>
        /// An empty hook called by the constructors. On the copy-constructor path it is called
        /// twice.
        /// </summary>
        public void ExtInitializer() { }
        #endregion Methods
    }
}
