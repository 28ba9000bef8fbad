/*
 * Holds the settings of one device: a name, serial number, two chain positions, a locate timeout
 * and a version, together with one microphone child, two speaker-output children and a location
 * ID. Property setters clamp and validate values before storing them and raise change
 * notifications. Lookups compare node paths: this object claims an ID equal to its own path and
 * passes longer IDs that share its prefix to its children, and the value methods then read or
 * write properties by numeric property ID. SetLocationNodes builds the path that lookups compare
 * against and hands it down to the children. ToXml and FromXml convert the state to and from
 * attributes and child elements, and keep unrecognised attributes and elements so a later save
 * writes them back.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;


namespace WeldeNor
{
    // NOTE: With arrays, class properties are defined as:
    // public CBaseObject[] MyArray { get; set; }
    // The set accessor is necessary for deserialization and XML handling

    /// <summary>
    /// CBMACTHDeviceProps.
    /// </summary>
    public class CBMACTHDeviceProps : CBaseObject, INotifyPropertyChanged, IPlinkDeviceProps, IBaseDeviceProps, IDeviceNameProps, IBMACTDeviceProps
    {
        #region Property fields

        // Backing data fields for properties
        private string _Name;
        private string _SerialNumber;
        /// <summary>
        /// The setters keep both chain positions between 0 and 32 and start at 0. They are stored
        /// only when IsValidPLinkOrder or IsValidOnlinePLinkOrder accepts them.
        /// </summary>
        private byte _PLinkOrder;
        private byte _OnlinePLinkOrder;
        /// <summary>
        /// The setter keeps this between 1 and 60 by clamping, and SetDefaultValues starts it at
        /// 30.
        /// </summary>
        private uint _LocateTimeout;
        private string _Version;

        // Child CBaseObject fields
        private CBMACTHMicrophone _BMACTHMicrophone = new CBMACTHMicrophone();
        /// <summary>
        /// The array has a fixed size of two slots. The BMACTHSpeakerOutput setter copies into a
        /// new array of this same length. SetDefaultValues and RemoveObjectAndChildren refill null
        /// slots, so code that indexes slots 0 and 1 after those calls finds an object.
        /// </summary>
        private CBMACTHSpeakerOutput[] _BMACTHSpeakerOutput = new CBMACTHSpeakerOutput[2];
        private CLocationID _LocationID = new CLocationID();

        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CBMACTHDeviceProps()
        {
            // Each value is assigned through its property, so validation and PropertyChanged apply
            // from the first assignment.
            Name = String.Empty;
            SerialNumber = String.Empty;
            Version = String.Empty;
            // Both output slots are filled before SetDefaultValues runs. SetDefaultValues resets
            // them in place and stamps ObjectIndex 0 and 1 on them.
            BMACTHSpeakerOutput[0] = new CBMACTHSpeakerOutput();
            BMACTHSpeakerOutput[1] = new CBMACTHSpeakerOutput();
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="bmacthdeviceprops"></param>
        public CBMACTHDeviceProps(CBMACTHDeviceProps bmacthdeviceprops)
            : this()
        {
            // SetValues copies each field through its setter and each child through that child's
            // own SetValues. The new object therefore keeps the child instances this() created and
            // does not share the source's children.
            SetValues(bmacthdeviceprops);
            ExtInitializer();
        }

        /// <summary>
        /// Xml Constructor
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        public CBMACTHDeviceProps(ref XElement rootNode, string name = "")
            : this()
        {
            // The this() call has already applied the defaults, so the element ToXml appends to
            // rootNode describes that default state. The element is named from name as described
            // in ToXml.
            ToXml(ref rootNode, name);
        }
        #endregion

        #region Properties

        /// <summary>
        /// SetLocationNodes stores the same enum value, cast to uint, as the Type of the node it
        /// appends for this object.
        /// </summary>
        public override Constants.EDataType DataType                { get { return Constants.EDataType.BMACTHDeviceProps; } }

        // Begin Property Name
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                // Assigning the current value returns early and raises no notification. If
                // IsValidName rejects a value, such as null or a 65-character string, _Name keeps
                // its old value, but PropertyChanged is still raised and listeners read back the
                // unchanged name.
                if (value == _Name)
                {
                    return;
                }
                var newValue = value;
                if (IsValidName(newValue))
                {
                    _Name = newValue;
                }
                OnPropertyChanged("Name");
            }
        }

        // Begin Property SerialNumber
        public virtual string SerialNumber
        {
            get { return _SerialNumber; }
            set
            {
                // This follows the same pattern as Name, with a limit of 20 characters from
                // IsValidSerialNumber. A longer value leaves _SerialNumber unchanged but still
                // notifies.
                if (value == _SerialNumber)
                {
                    return;
                }
                var newValue = value;
                if (IsValidSerialNumber(newValue))
                {
                    _SerialNumber = newValue;
                }
                OnPropertyChanged("SerialNumber");
            }
        }

        // Begin Property PLinkOrder
        public virtual byte PLinkOrder
        {
            get { return _PLinkOrder; }
            set
            {
                // The equality test runs before clamping. With _PLinkOrder at 32, assigning 40
                // passes the test, is clamped to 32, stores the same value and still raises
                // PropertyChanged. Any value above 32, for example 200, ends up as 32.
                if (value == _PLinkOrder)
                {
                    return;
                }
                var newValue = value;
                if (newValue > 32)
                {
                    newValue = 32;
                }
                if (newValue < 0)
                {
                    newValue = 0;
                }
                if (IsValidPLinkOrder(newValue))
                {
                    _PLinkOrder = newValue;
                }
                OnPropertyChanged("PLinkOrder");
            }
        }

        // Begin Property OnlinePLinkOrder
        public virtual byte OnlinePLinkOrder
        {
            get { return _OnlinePLinkOrder; }
            set
            {
                // This keeps the same 0 to 32 range as PLinkOrder, which matches
                // OnlinePLinkOrderMax. An assignment of 50 is clamped to 32 before validation.
                if (value == _OnlinePLinkOrder)
                {
                    return;
                }
                var newValue = value;
                if (newValue > 32)
                {
                    newValue = 32;
                }
                if (newValue < 0)
                {
                    newValue = 0;
                }
                if (IsValidOnlinePLinkOrder(newValue))
                {
                    _OnlinePLinkOrder = newValue;
                }
                OnPropertyChanged("OnlinePLinkOrder");
            }
        }

        // Begin Property LocateTimeout
        public virtual uint LocateTimeout
        {
            get { return _LocateTimeout; }
            set
            {
                if (value == _LocateTimeout)
                {
                    return;
                }
                var newValue = value;
                // Out-of-range values are clamped rather than rejected: 0 becomes 1 and 100
                // becomes 60. After clamping, the value always passes IsValidLocateTimeout, so it
                // is stored.
                if (newValue > 60)
                {
                    newValue = 60;
                }
                if (newValue < 1)
                {
                    newValue = 1;
                }
                if (IsValidLocateTimeout(newValue))
                {
                    _LocateTimeout = newValue;
                }
                OnPropertyChanged("LocateTimeout");
            }
        }

        // Begin Property Version
        public virtual string Version
        {
            get { return _Version; }
            set
            {
                // A value longer than the 20 characters that IsValidVersion allows is not stored,
                // but the notification is still raised.
                if (value == _Version)
                {
                    return;
                }
                var newValue = value;
                if (IsValidVersion(newValue))
                {
                    _Version = newValue;
                }
                OnPropertyChanged("Version");
            }
        }

        // Begin child CBaseObject BMACTHMicrophone
        public CBMACTHMicrophone BMACTHMicrophone    { get { return _BMACTHMicrophone; } set { _BMACTHMicrophone = value; OnPropertyChanged("BMACTHMicrophone"); } }

        // Begin child CBaseObject BMACTHSpeakerOutput
        public CBMACTHSpeakerOutput[] BMACTHSpeakerOutput    { get { return _BMACTHSpeakerOutput; } set { if (value == null) return; _BMACTHSpeakerOutput = new CBMACTHSpeakerOutput[_BMACTHSpeakerOutput.Length]; value.CopyTo(_BMACTHSpeakerOutput, 0); OnPropertyChanged("BMACTHSpeakerOutput"); } }

        // Begin child CBaseObject LocationID
        public CLocationID LocationID    { get { return _LocationID; } set { _LocationID = value; OnPropertyChanged("LocationID"); } }

        // Property constant definitions
        public static uint NameMax { get { return 64; } }
        /// <summary>
        /// These static descriptors repeat the limits used by the setters and validators; NameMax
        /// 64 is the same bound IsValidName checks. The PropertyID values are the numbers
        /// hard-coded in the switch cases of GetValue, SetValue and their room and stack forms, so
        /// a changed ID must be changed in those cases too.
        /// </summary>
        public static uint NameMin { get { return 0; } }
        public static string NameDefault { get { return ""; } }
        public static uint NameIncrement { get { return 1; } }
        public static byte NamePrecision { get { return 1; } }
        public static bool NameReadOnly { get { return false; } }
        public static uint NameArrayCount { get { return 0; } }
        public static string NameDescription { get { return "Name is the user defined name that will be given to an object."; } }
        public static uint NamePropertyID { get { return 0; } }


        public static uint SerialNumberMax { get { return 20; } }
        public static uint SerialNumberMin { get { return 0; } }
        public static string SerialNumberDefault { get { return ""; } }
        public static uint SerialNumberIncrement { get { return 1; } }
        public static byte SerialNumberPrecision { get { return 1; } }
        /// <summary>
        /// The flag is only reported here. The SerialNumber setter, SetValue and FromXml in this
        /// class still assign the serial number.
        /// </summary>
        public static bool SerialNumberReadOnly { get { return true; } }
        public static uint SerialNumberArrayCount { get { return 0; } }
        public static string SerialNumberDescription { get { return "SerialNumber returns the serial number of the object."; } }
        public static uint SerialNumberPropertyID { get { return 108; } }


        /// <summary>
        /// 32 is the upper clamp bound in the PLinkOrder setter and the upper bound in
        /// IsValidPLinkOrder.
        /// </summary>
        public static byte PLinkOrderMax { get { return 32; } }
        public static byte PLinkOrderMin { get { return 0; } }
        public static byte PLinkOrderDefault { get { return 0; } }
        public static byte PLinkOrderIncrement { get { return 1; } }
        public static byte PLinkOrderPrecision { get { return 1; } }
        public static bool PLinkOrderReadOnly { get { return false; } }
        public static uint PLinkOrderArrayCount { get { return 0; } }
        public static string PLinkOrderDescription { get { return "Physical index of the plink device (connection index)"; } }
        public static uint PLinkOrderPropertyID { get { return 238; } }


        /// <summary>
        /// These are the same bounds as PLinkOrder, and they are enforced in the OnlinePLinkOrder
        /// setter and IsValidOnlinePLinkOrder.
        /// </summary>
        public static byte OnlinePLinkOrderMax { get { return 32; } }
        public static byte OnlinePLinkOrderMin { get { return 0; } }
        public static byte OnlinePLinkOrderDefault { get { return 0; } }
        public static byte OnlinePLinkOrderIncrement { get { return 1; } }
        public static byte OnlinePLinkOrderPrecision { get { return 1; } }
        public static bool OnlinePLinkOrderReadOnly { get { return false; } }
        public static uint OnlinePLinkOrderArrayCount { get { return 0; } }
        public static string OnlinePLinkOrderDescription { get { return "The index of the Plink device in the chain"; } }
        public static uint OnlinePLinkOrderPropertyID { get { return 460; } }


        public static uint LocateTimeoutMax { get { return 60; } }
        public static uint LocateTimeoutMin { get { return 1; } }
        /// <summary>
        /// SetDefaultValues assigns 30. Min 1 and Max 60 are the clamp bounds in the LocateTimeout
        /// setter.
        /// </summary>
        public static uint LocateTimeoutDefault { get { return 30; } }
        public static uint LocateTimeoutIncrement { get { return 1; } }
        public static byte LocateTimeoutPrecision { get { return 1; } }
        public static bool LocateTimeoutReadOnly { get { return false; } }
        public static uint LocateTimeoutArrayCount { get { return 0; } }
        public static string LocateTimeoutDescription { get { return "Property for the Locate command time out"; } }
        public static uint LocateTimeoutPropertyID { get { return 258; } }


        /// <summary>
        /// 20 matches the length limit checked by IsValidVersion.
        /// </summary>
        public static uint VersionMax { get { return 20; } }
        public static uint VersionMin { get { return 0; } }
        public static string VersionDefault { get { return ""; } }
        public static uint VersionIncrement { get { return 1; } }
        public static byte VersionPrecision { get { return 1; } }
        public static bool VersionReadOnly { get { return false; } }
        public static uint VersionArrayCount { get { return 0; } }
        public static string VersionDescription { get { return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'"; } }
        public static uint VersionPropertyID { get { return 166; } }

        #endregion


        #region Methods

        /// <summary>
        /// Base defaults are applied first. Each field is then set through its setter, so limits
        /// and notifications apply. Each child is reset in place rather than replaced, so outside
        /// references to the children stay attached to this object.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Name = "";
            SerialNumber = "";
            PLinkOrder = 0;
            OnlinePLinkOrder = 0;
            LocateTimeout = 30;
            Version = "";
            BMACTHMicrophone.SetDefaultValues();
            // A slot can be null here, for example after BMACTHSpeakerOutput was assigned from a
            // shorter array, so it is created before it is reset. ObjectIndex is assigned after
            // the reset, so slot i ends with ObjectIndex i.
            if (_BMACTHSpeakerOutput[0] == null)
            {
               _BMACTHSpeakerOutput[0] = new CBMACTHSpeakerOutput();
            }
            _BMACTHSpeakerOutput[0].SetDefaultValues();
            _BMACTHSpeakerOutput[0].ObjectIndex = 0;
            if (_BMACTHSpeakerOutput[1] == null)
            {
               _BMACTHSpeakerOutput[1] = new CBMACTHSpeakerOutput();
            }
            _BMACTHSpeakerOutput[1].SetDefaultValues();
            _BMACTHSpeakerOutput[1].ObjectIndex = 1;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Allows a copy of relevant member data to be made
        /// </summary>
        /// <param name="obj"></param>
        public override void SetValues(CBaseObject obj)
        {
            // An argument of any other type, or null, is ignored without error. Fields go through
            // the setters, so a source value outside the limits is clamped or rejected exactly as
            // a direct assignment would be.
            if (obj is not CBMACTHDeviceProps other)
            {
                return;
            }
            base.SetValues(other);
            Name = other.Name;
            SerialNumber = other.SerialNumber;
            PLinkOrder = other.PLinkOrder;
            OnlinePLinkOrder = other.OnlinePLinkOrder;
            LocateTimeout = other.LocateTimeout;
            Version = other.Version;
            BMACTHMicrophone.SetValues(other.BMACTHMicrophone);
            // Both slots are indexed directly, so slots 0 and 1 must be non-null here and in
            // other. Children copy into the existing instances, so this object keeps its own child
            // references.
            BMACTHSpeakerOutput[0].SetValues(other.BMACTHSpeakerOutput[0]);
            BMACTHSpeakerOutput[1].SetValues(other.BMACTHSpeakerOutput[1]);
            LocationID.SetValues(other.LocationID);
        }

        /// <summary>
        /// Compares the base state, every scalar field and every child by value. Slot 0 is compared
        /// with slot 0 and slot 1 with slot 1, so two objects whose outputs are swapped are
        /// unequal.
        /// </summary>
        public override bool Equals(Object other)
        {
            if (other is not CBMACTHDeviceProps o)
            {
                return false;
            }
            return base.Equals(other)
                 && Name == o.Name
                 && SerialNumber == o.SerialNumber
                 && PLinkOrder == o.PLinkOrder
                 && OnlinePLinkOrder == o.OnlinePLinkOrder
                 && LocateTimeout == o.LocateTimeout
                 && Version == o.Version
                 && BMACTHMicrophone.Equals(o.BMACTHMicrophone)
                 && BMACTHSpeakerOutput[0].Equals(o.BMACTHSpeakerOutput[0])
                 && BMACTHSpeakerOutput[1].Equals(o.BMACTHSpeakerOutput[1])
                 && LocationID.Equals(o.LocationID);
        }

        /// <summary>
        /// Only the base hash is used. The fields and children compared in Equals do not
        /// contribute, so objects that differ only in them share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid()
                 || IsValidName(Name)
                 || IsValidSerialNumber(SerialNumber)
                || IsValidPLinkOrder(PLinkOrder)
                 || IsValidOnlinePLinkOrder(OnlinePLinkOrder)
                 || IsValidLocateTimeout(LocateTimeout)
                 || IsValidVersion(Version);
        }

        /// <summary>
        /// nodes is the parent's path. With addNode, a new array one node longer is built; a
        /// two-node parent path gives a three-node path whose last node carries this ObjectIndex
        /// and the BMACTHDeviceProps type, and that array becomes LocationID.IDNode. The incoming
        /// array is not changed. Without addNode the current IDNode is kept. In both cases the
        /// children receive this object's path, so their own paths extend it.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            if (addNode)
            {
                var d = new CIDNode
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.BMACTHDeviceProps
                };
                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    temp[i] = nodes[i];
                }
                temp[temp.Length - 1] = d;
                LocationID.IDNode = temp;
            }
            BMACTHMicrophone.SetLocationNodes(LocationID.IDNode);
            // The slots are used without a null check here, so both outputs must exist when paths
            // are assigned.
            foreach (var x in _BMACTHSpeakerOutput) { x.SetLocationNodes(LocationID.IDNode); }
        }

        /// <summary>
        /// Returns an object from the connected type that matches the specified location ID.
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject tempobj = null;

            if (locationid == null)          // Check for null locationid must occur first
            {
                return tempobj;
            }

            CLocationID ourlocationid = LocationID;
            int loclength = ourlocationid.IDNode.Length;
            // Matching is by prefix. With our path [A,B], the query [A,B] returns this object, and
            // [A,B,C] matches the prefix and goes to GetObjectFromChild. The query [A,X,C], or the
            // shorter [A], returns null.
            if (loclength <= locationid.IDNode.Length)     // Ours must not be longer or these aren't related
            {
                bool match = true;
                for (ushort i = 0; i < ourlocationid.IDNode.Length; i++)
                {
                    if (!ourlocationid.IDNode[i].Equals(locationid.IDNode[i]))   // If any are different, we fail
                    {
                        match = false;
                        break;
                    }
                }
                if (match)   // If they match
                {
                    if (locationid.IDNode.Length > ourlocationid.IDNode.Length)    // And the ID is longer, check our children
                    {
                        tempobj = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        tempobj = this;                   // The ID we're searching for is ours.
                    }
                }
            }

            return tempobj;
        }

        /// <summary>
        /// Attempts to assign the passed object to the object with the matching id
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // The result means a target was located. An exact ID match copies obj into this
            // object; otherwise GetObject resolves the target, and the copy goes through that
            // target's SetValues.
            bool success = false;

            if (locationid == null)
            {
                return false;
            }

            if (LocationID.Equals(locationid))          // Found the object we're looking for, set it's values to the passed object
            {
                SetValues(obj);
                success = true;
            }
            else
            {
                var temp = GetObject(locationid);

                if (temp != null)
                {
                    temp.SetValues(obj);
                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Attempts to assign the passed object to the object with a matching room locationid
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool success = false;

            if (roomlocationid == null)
            {
                return false;
            }

            return success;
        }

        /// <summary>
        /// Retrieve a property value. If the located object is a child, the child is asked for the value.
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        public override Object GetValue(CLocationID locationid, uint propertyid)
        {
            // GetObject resolves the ID first. If the result is a CBMACTHDeviceProps, the switch
            // reads this object's properties by ID, and an unknown ID returns null. Otherwise the
            // call is dispatched through dynamic to the child's own GetValue. If that child's
            // runtime type has no such method, the runtime binder throws.
            Object value = null;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CBMACTHDeviceProps)
                {
                    // The case labels are the PropertyID numbers from the constants above; for
                    // example, 258 returns LocateTimeout as a boxed uint and 238 returns
                    // PLinkOrder as a boxed byte.
                    switch (propertyid)
                    {
                        case 0 /*CBMACTHDeviceProps.NamePropertyID*/:
                            value = Name;
                            break;
                        case 108 /*CBMACTHDeviceProps.SerialNumberPropertyID*/:
                            value = SerialNumber;
                            break;
                        case 238 /*CBMACTHDeviceProps.PLinkOrderPropertyID*/:
                            value = PLinkOrder;
                            break;
                        case 460 /*CBMACTHDeviceProps.OnlinePLinkOrderPropertyID*/:
                            value = OnlinePLinkOrder;
                            break;
                        case 258 /*CBMACTHDeviceProps.LocateTimeoutPropertyID*/:
                            value = LocateTimeout;
                            break;
                        case 166 /*CBMACTHDeviceProps.VersionPropertyID*/:
                            value = Version;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    value = obj.GetValue(locationid, propertyid);      // If the object doesn't match, try the child
                }
            }

            return value;
        }

        /// <summary>
        /// Retrieve a property value. When this is called, GetValue should check properties of children.
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        public override Object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            // The dispatch is the same as in GetValue, but resolution goes through GetRoomObject,
            // which searches only the microphone and the speaker outputs, not this object's own
            // ID.
            Object value = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CBMACTHDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0 /*CBMACTHDeviceProps.NamePropertyID*/:
                            value = Name;
                            break;
                        case 108 /*CBMACTHDeviceProps.SerialNumberPropertyID*/:
                            value = SerialNumber;
                            break;
                        case 238 /*CBMACTHDeviceProps.PLinkOrderPropertyID*/:
                            value = PLinkOrder;
                            break;
                        case 460 /*CBMACTHDeviceProps.OnlinePLinkOrderPropertyID*/:
                            value = OnlinePLinkOrder;
                            break;
                        case 258 /*CBMACTHDeviceProps.LocateTimeoutPropertyID*/:
                            value = LocateTimeout;
                            break;
                        case 166 /*CBMACTHDeviceProps.VersionPropertyID*/:
                            value = Version;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    value = obj.GetRoomValue(roomlocationid, propertyid);      // If the object doesn't match, try the child
                }
            }

            return value;
        }

        /// <summary>
        /// Retrieve a property value. When this is called, GetValue should check properties of children.
        /// </summary>
        /// <param name="stacklocationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        public override Object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            // Resolution uses GetStackObject, which also asks only the children. A null result
            // makes the method return null for every property ID.
            Object value = null;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CBMACTHDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0 /*CBMACTHDeviceProps.NamePropertyID*/:
                            value = Name;
                            break;
                        case 108 /*CBMACTHDeviceProps.SerialNumberPropertyID*/:
                            value = SerialNumber;
                            break;
                        case 238 /*CBMACTHDeviceProps.PLinkOrderPropertyID*/:
                            value = PLinkOrder;
                            break;
                        case 460 /*CBMACTHDeviceProps.OnlinePLinkOrderPropertyID*/:
                            value = OnlinePLinkOrder;
                            break;
                        case 258 /*CBMACTHDeviceProps.LocateTimeoutPropertyID*/:
                            value = LocateTimeout;
                            break;
                        case 166 /*CBMACTHDeviceProps.VersionPropertyID*/:
                            value = Version;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    value = obj.GetStackValue(stacklocationid, propertyid);      // If the object doesn't match, try the child
                }
            }

            return value;
        }

        /// <summary>
        /// Attempts to store a property value. When this is called, GetValue should check properties of children.
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, Object value)
        {
            // Values are converted with the en-US culture, so parsing does not depend on the
            // machine's locale. Conversion happens before the setter's clamping: "40" for
            // PLinkOrder becomes byte 40 and is then clamped to 32, while "300" throws
            // OverflowException in Convert.ToByte before anything is assigned. The result reports
            // that the ID was handled; it does not confirm that the setter stored the value.
            bool success = false;

            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CBMACTHDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0 /*CBMACTHDeviceProps.NamePropertyID*/:
                            // Convert.ToString returns an empty string for a null value, so a null
                            // value assigns an empty name.
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 108 /*CBMACTHDeviceProps.SerialNumberPropertyID*/:
                            SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 238 /*CBMACTHDeviceProps.PLinkOrderPropertyID*/:
                            PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 460 /*CBMACTHDeviceProps.OnlinePLinkOrderPropertyID*/:
                            OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 258 /*CBMACTHDeviceProps.LocateTimeoutPropertyID*/:
                            LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 166 /*CBMACTHDeviceProps.VersionPropertyID*/:
                            Version = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        default:
                            // Property IDs not listed above are passed to the base class's
                            // SetValue, which decides the result.
                            success = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    success = obj.SetValue(locationid, propertyid, value);      // If the object doesn't match, try the child
                }
            }
            return success;
        }

        /// <summary>
        /// Attempts to store a property value. When this is called, GetValue should check properties of children.
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <param name="propertyid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, Object value)
        {
            // This applies the same conversions and clamping as SetValue, but the target comes
            // from GetRoomObject, so resolution depends on the children's room paths.
            bool success = false;

            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CBMACTHDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0 /*CBMACTHDeviceProps.NamePropertyID*/:
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 108 /*CBMACTHDeviceProps.SerialNumberPropertyID*/:
                            SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 238 /*CBMACTHDeviceProps.PLinkOrderPropertyID*/:
                            PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 460 /*CBMACTHDeviceProps.OnlinePLinkOrderPropertyID*/:
                            OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 258 /*CBMACTHDeviceProps.LocateTimeoutPropertyID*/:
                            LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 166 /*CBMACTHDeviceProps.VersionPropertyID*/:
                            Version = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        default:
                            success = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    success = obj.SetRoomValue(roomlocationid, propertyid, value);      // If the object doesn't match, try the child
                }
            }

            return success;
        }

        /// <summary>
        /// Attempts to store a property value. When this is called, GetValue should check properties of children.
        /// </summary>
        /// <param name="stacklocationid"></param>
        /// <param name="propertyid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, Object value)
        {
            // This applies the same conversions as SetValue, with the target found by
            // GetStackObject among the children.
            bool success = false;

            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CBMACTHDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0 /*CBMACTHDeviceProps.NamePropertyID*/:
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 108 /*CBMACTHDeviceProps.SerialNumberPropertyID*/:
                            SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 238 /*CBMACTHDeviceProps.PLinkOrderPropertyID*/:
                            PLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 460 /*CBMACTHDeviceProps.OnlinePLinkOrderPropertyID*/:
                            OnlinePLinkOrder = Convert.ToByte(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 258 /*CBMACTHDeviceProps.LocateTimeoutPropertyID*/:
                            LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        case 166 /*CBMACTHDeviceProps.VersionPropertyID*/:
                            Version = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        default:
                            success = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    success = obj.SetStackValue(stacklocationid, propertyid, value);      // If the object doesn't match, try the child
                }
            }
            return success;
        }

        /// <summary>
        /// Clones this object
        /// </summary>
        /// <returns></returns>
        public override CBaseObject Clone()
        {
            // The clone is built by the copy constructor, so it starts from defaults and then
            // receives the field and child values through SetValues. Its children are separate
            // instances.
            return new CBMACTHDeviceProps(this);
        }


        /// <summary>
        /// Returns an object from the collection that matches the specified location ID.
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            // This object's own ID is not tested. The microphone is asked first, then output 0 and
            // then output 1, and the first non-null result is returned.
            CBaseObject tempobj = null;

            if (tempobj == null) { tempobj = BMACTHMicrophone.GetRoomObject(locationid); }
            if (tempobj == null) { foreach (var x in _BMACTHSpeakerOutput) { tempobj = x.GetRoomObject(locationid); if (tempobj != null) { break; } } }

            return tempobj;
        }

        /// <summary>
        /// Set the object with the matching parent id.
        /// </summary>
        /// <param name="parentlocationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            // A null obj returns false before any child is asked. Children are tried in the same
            // order as in GetRoomObject, and the first that accepts ends the search, so at most
            // one child is changed.
            bool success = false;

            if (obj == null)
            {
                return false;
            }

            if (!success) { success = BMACTHMicrophone.SetRoomObjectByParent(parentlocationid, obj); }
            if (!success) { foreach (var x in _BMACTHSpeakerOutput) { success = x.SetRoomObjectByParent(parentlocationid, obj); if (success) { break; } } }

            return success;
        }

        /// <summary>
        /// Remove the object with the matching room location id.
        /// </summary>
        /// <param name="parentlocationid"></param>
        /// <param name="rmlocationid"></param>
        /// <returns></returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // The children are asked to remove first. The returned result comes from
            // LocationID.RemoveRoomObject.
            bool success = false;
            BMACTHMicrophone.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (var x in _BMACTHSpeakerOutput) { success = x.RemoveRoomObject(parentlocationid, rmlocationid); if (success) { break; } }
            return LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            // Room paths are built differently from location paths. With addNode, only the last
            // node of this object's own IDNode is appended to the given path, so room path [R] and
            // own IDNode [A,B] give [R,B]. IDNode must hold at least one node, because [^1] on an
            // empty array throws. The given array is not modified, since Append produces a new
            // sequence.
            CIDNode[] temp = nodes;
            if (addNode)
            {
                temp = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }

            BMACTHMicrophone.SetRoomLocationNodes(temp);
            // The outputs receive addNode and addParentNode both true, while the microphone is
            // called with its defaults.
            foreach (var x in _BMACTHSpeakerOutput) { if (x != null) { x.SetRoomLocationNodes(temp, true, true); } }
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            // No node of this object is added. nodes and addNode are passed on unchanged, so the
            // children build their stack paths directly on the caller's path.
            BMACTHMicrophone.SetStackLocationNodes(nodes, addNode);
            foreach (var x in _BMACTHSpeakerOutput) { if (x != null) { x.SetStackLocationNodes(nodes, addNode); } }
        }

        /// <summary>
        /// Returns an object from the collection that matches the specified location ID.
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // The search order is the same as in GetRoomObject: the microphone, then the outputs
            // in slot order. This object's own ID takes no part.
            CBaseObject tempobj = null;

            if (tempobj == null) { tempobj = BMACTHMicrophone.GetStackObject(locationid); }
            if (tempobj == null) { foreach (var x in _BMACTHSpeakerOutput) { tempobj = x.GetStackObject(locationid); if (tempobj != null){ break; } } }

            return tempobj;
        }

        /// <summary>
        /// Set the object with the matching stack location id.
        /// </summary>
        /// <param name="stacklocationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool success = false;

            if (stacklocationid == null)
            {
                return false;
            }

            return success;
        }

        /// <summary>
        /// Checks if the object is either locationid or is the first child object in the locationid tree
        /// and then removes it from the object tree
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }

            // The base class handles its own part first. The microphone is replaced with a fresh
            // default one only on an exact ID match; otherwise the request passes down into it.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            if (BMACTHMicrophone.LocationID.Equals(locationid)) { BMACTHMicrophone = new CBMACTHMicrophone(); }
            else { BMACTHMicrophone.RemoveObjectAndChildren(locationid, exactMatch); }

            bool removeBMACTHSpeakerOutput = false;
            // An output is removed on an exact ID match, or, when exactMatch is false, whenever
            // its path and the ID agree over the shorter length. With output path [A,B,C], both
            // [A,B] and [A,B,C,D] remove it. When exactMatch is true, a prefix match passes the
            // request down into the output instead.
            for (int i = 0; i < BMACTHSpeakerOutput.Length; i++)
            {
                if (BMACTHSpeakerOutput[i].LocationID.Equals(locationid))
                {
                    BMACTHSpeakerOutput[i] = null;
                    removeBMACTHSpeakerOutput = true;
                }
                else
                {
                    bool match = true;
                    // Every node of the shorter path is compared. With paths of lengths 3 and 4,
                    // the first three nodes decide whether the output lies under the ID.
                    var endingIndex = Math.Min(BMACTHSpeakerOutput[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (var j = 0; j < endingIndex; j++)
                    {
                        if (!BMACTHSpeakerOutput[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            match = false;
                            break;
                        }
                    }
                    if (match && !exactMatch)
                    {
                        BMACTHSpeakerOutput[i] = null;
                        removeBMACTHSpeakerOutput = true;
                    }
                    else
                    {
                        BMACTHSpeakerOutput[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            if (removeBMACTHSpeakerOutput)
            {
                // A removed slot gets a fresh default output with the slot's index, so the array
                // keeps its two slots and none is left null.
                for (int i = 0; i < _BMACTHSpeakerOutput.Length; i++) if (_BMACTHSpeakerOutput[i] == null) _BMACTHSpeakerOutput[i] = new CBMACTHSpeakerOutput { ObjectIndex = (uint)i };
                // A single notification covers however many slots were refilled.
                OnPropertyChanged("BMACTHSpeakerOutput");
            }

            // This object's ID is cleared last, after the children have been checked against the
            // original ID.
            if (LocationID.Equals(locationid)) { LocationID = new CLocationID(); }

        }

        /// <summary>
        /// Assign a property value by name
        /// </summary>
        /// <param name="name"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            // The casts are direct, so obj must already have the exact type. A boxed int 5 for
            // "PLinkOrder" throws InvalidCastException, because unboxing needs a byte. Scalar
            // values still pass through the setters' clamps. The microphone and location ID are
            // replaced by reference, and the output array is copied into a new two-slot array by
            // its setter.
            switch (name)
            {
                case "Name": Name = (string)obj; break;
                case "SerialNumber": SerialNumber = (string)obj; break;
                case "PLinkOrder": PLinkOrder = (byte)obj; break;
                case "OnlinePLinkOrder": OnlinePLinkOrder = (byte)obj; break;
                case "LocateTimeout": LocateTimeout = (uint)obj; break;
                case "Version": Version = (string)obj; break;
                case "BMACTHMicrophone": BMACTHMicrophone = (CBMACTHMicrophone)obj; break;
                case "BMACTHSpeakerOutput": BMACTHSpeakerOutput = (CBMACTHSpeakerOutput[])obj; break;
                case "LocationID": LocationID = (CLocationID)obj; break;
                default: return base.SetObjectProperty(name, obj);
            }
            return true;
        }

        /// <summary>
        /// Retrieve a property value
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override dynamic GetObjectProperty(string name)
        {
            // Child objects and the output array are returned by reference, so changes the caller
            // makes affect this object. Names that are not listed go to the base class.
            switch (name)
            {
                case "Name": return Name;
                case "SerialNumber": return SerialNumber;
                case "PLinkOrder": return PLinkOrder;
                case "OnlinePLinkOrder": return OnlinePLinkOrder;
                case "LocateTimeout": return LocateTimeout;
                case "Version": return Version;
                case "BMACTHMicrophone": return BMACTHMicrophone;
                case "BMACTHSpeakerOutput": return BMACTHSpeakerOutput;
                case "LocationID": return LocationID;
                default: return base.GetObjectProperty(name);
            }
        }

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }

            bool success;
            try
            {
                // The element is named BMACTHDeviceProps, or Main_BMACTHDeviceProps when name is
                // "Main". XmlArrayIndex records index, which a containing object's FromXml can
                // read to pick an array slot, as this class does for its outputs.
                var node = new XElement(string.IsNullOrEmpty(name) ? "BMACTHDeviceProps" : $"{name}_BMACTHDeviceProps");
                node.SetAttributeValue("XmlArrayIndex", index);
                // Serialization of a base object
                success = base.ToXml(ref node);
                // On any failure, in the base or in a child, the method returns before
                // rootNode.Add, so rootNode does not receive a partly built element.
                if (!success)
                {
                    return success;
                }

                node.SetAttributeValue("Name", Name);
                node.SetAttributeValue("SerialNumber", SerialNumber);
                node.SetAttributeValue("PLinkOrder", PLinkOrder);
                node.SetAttributeValue("OnlinePLinkOrder", OnlinePLinkOrder);
                node.SetAttributeValue("LocateTimeout", LocateTimeout);
                node.SetAttributeValue("Version", Version);

                // Attributes that FromXml did not recognise are written back here, so loading and
                // then saving keeps them.
                foreach (var unknownAttribute in _UnknownAttributes) { node.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value); }

                if (BMACTHMicrophone != null)
                {
                    success = BMACTHMicrophone.ToXml(ref node, "BMACTHMicrophone");

                    if (!success)
                    {
                        return success;
                    }
                }
                // Each output writes its slot number as the index, and FromXml reads it back to
                // choose the slot.
                if (BMACTHSpeakerOutput[0] != null)
                {
                    success = BMACTHSpeakerOutput[0].ToXml(ref node, "BMACTHSpeakerOutput", 0);

                    if (!success)
                    {
                        return success;
                    }
                }
                if (BMACTHSpeakerOutput[1] != null)
                {
                    success = BMACTHSpeakerOutput[1].ToXml(ref node, "BMACTHSpeakerOutput", 1);

                    if (!success)
                    {
                        return success;
                    }
                }
                if (LocationID != null)
                {
                    success = LocationID.ToXml(ref node, "LocationID");

                    if (!success)
                    {
                        return success;
                    }
                }

                // Unrecognised child elements kept by FromXml are appended after the known
                // children.
                foreach (var unknownNode in _UnknownNodes) { node.Add(unknownNode); }

                rootNode.Add(node);

            }
            catch (System.ArgumentException)
            {
                // An ArgumentException raised while the element is being built becomes a false
                // result instead of propagating.
                success = false;
            }

            return success;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The mapping is initialised before anything else, even when rootNode is null.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            bool success = true;
            uint index = 0;
            // The unknown collections are emptied, so only leftovers from this document are kept
            // for the next ToXml.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With sendNotifications false, _SendNotification is cleared for the parse. It is set
            // back at the end and followed by one CBMACTHDeviceProps notification.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }

            foreach (XAttribute curAttribute in rootNode.Attributes())
            {
                switch (curAttribute.Name.LocalName)
                {
                    case "Name":
                        // Empty or whitespace-only attributes are skipped, so the current value
                        // stays. When isCopy is true the name is not taken from the document, and
                        // the LocationID element below is skipped in the same case.
                        if (!isCopy && !string.IsNullOrEmpty(curAttribute.Value) && !string.IsNullOrWhiteSpace(curAttribute.Value))
                        {
                            Name = Convert.ToString(curAttribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "SerialNumber":
                        if (!string.IsNullOrEmpty(curAttribute.Value) && !string.IsNullOrWhiteSpace(curAttribute.Value))
                        {
                            SerialNumber = Convert.ToString(curAttribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "PLinkOrder":
                        if (!string.IsNullOrEmpty(curAttribute.Value) && !string.IsNullOrWhiteSpace(curAttribute.Value))
                        {
                            // Convert.ToByte throws FormatException for non-numeric text and
                            // OverflowException above 255, and neither is caught here. A value of
                            // 40 is accepted and then clamped to 32 by the setter.
                            PLinkOrder = Convert.ToByte(curAttribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "OnlinePLinkOrder":
                        if (!string.IsNullOrEmpty(curAttribute.Value) && !string.IsNullOrWhiteSpace(curAttribute.Value))
                        {
                            OnlinePLinkOrder = Convert.ToByte(curAttribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "LocateTimeout":
                        if (!string.IsNullOrEmpty(curAttribute.Value) && !string.IsNullOrWhiteSpace(curAttribute.Value))
                        {
                            LocateTimeout = Convert.ToUInt32(curAttribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "Version":
                        if (!string.IsNullOrEmpty(curAttribute.Value) && !string.IsNullOrWhiteSpace(curAttribute.Value))
                        {
                            Version = Convert.ToString(curAttribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(curAttribute.Value) && !string.IsNullOrWhiteSpace(curAttribute.Value))
                        {
                            index = Convert.ToUInt32(curAttribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    default:
                        // Attributes with any other name are kept for ToXml to write back.
                        _UnknownAttributes.Add(curAttribute);
                        break;
                }
            }

            foreach (XElement curNode in rootNode.Elements())
            {
                switch (curNode.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        success = base.FromXml(curNode, "", isCopy, sendNotifications);
                        // The first child that fails stops the parse and returns false, and
                        // elements after it are not read.
                        if (!success)
                        {
                            return success;
                        }
                        break;
                    case "BMACTHMicrophone":
                    case "BMACTHMicrophone_BMACTHMicrophone":
                        success = BMACTHMicrophone.FromXml(curNode, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            return success;
                        }
                        break;
                    case "BMACTHSpeakerOutput":
                    case "BMACTHSpeakerOutput_BMACTHSpeakerOutput":
                        // The slot comes from the element's XmlArrayIndex attribute. 0 or 1
                        // selects an output and 2 throws IndexOutOfRangeException. A missing
                        // attribute makes FirstOrDefault return null, so reading Value throws
                        // NullReferenceException.
                        index = Convert.ToUInt32(curNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        success = BMACTHSpeakerOutput[index].FromXml(curNode, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            return success;
                        }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        if (!isCopy)
                        { 
                            success = LocationID.FromXml(curNode, "", isCopy, sendNotifications);
                            if (!success)
                            {
                                return success;
                            }
                        }
                        break;
                    default:
                        // Unrecognised elements are stored and re-emitted by ToXml after the known
                        // children.
                        _UnknownNodes.Add(curNode);
                        break;
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CBMACTHDeviceProps");
            }
            return success;
        }

        /// <summary>
        /// This method recursively clears all _UnknownNodes collections in the object tree. This effectively removes fields that have been added to
        /// the object graph during Xml deserialization, but that aren't defined types.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // This level is cleared first, then each child, so a following ToXml writes only the
            // known attributes and elements.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            BMACTHMicrophone.ClearExtraNodes();
            BMACTHSpeakerOutput[0].ClearExtraNodes();
            BMACTHSpeakerOutput[1].ClearExtraNodes();
            LocationID.ClearExtraNodes();
        }

        #region Validity methods

        protected static bool IsValidName(string name)
        {
            bool valid = true;

            // Accepts any non-null string of up to 64 characters. A 65-character string fails, and
            // the Name setter then keeps the old value.
            if (name == null || name.Length < 0 || name.Length > 64)
            {
                valid = false;
            }

            return valid;
        }

        protected static bool IsValidSerialNumber(string serialnumber)
        {
            bool valid = true;

            // Accepts any non-null string of up to 20 characters, the same limit as
            // SerialNumberMax.
            if (serialnumber == null || serialnumber.Length < 0 || serialnumber.Length > 20)
            {
                valid = false;
            }

            return valid;
        }

        protected static bool IsValidPLinkOrder(byte plinkorder)
        {
            bool valid = true;

            // Accepts 0 to 32 inclusive. The setter clamps first, so a value fails here only when
            // the method is called directly, for example with 33.
            if (plinkorder < 0 || plinkorder > 32)
            {
                valid = false;
            }
            else if (((plinkorder - (0)) % 1 != 0) && plinkorder != 32)
            {
                valid = false;
            }

            return valid;
        }

        protected static bool IsValidOnlinePLinkOrder(byte onlineplinkorder)
        {
            bool valid = true;

            // This uses the same 0 to 32 range as IsValidPLinkOrder, and the OnlinePLinkOrder
            // setter clamps into it before calling.
            if (onlineplinkorder < 0 || onlineplinkorder > 32)
            {
                valid = false;
            }
            else if (((onlineplinkorder - (0)) % 1 != 0) && onlineplinkorder != 32)
            {
                valid = false;
            }

            return valid;
        }

        protected static bool IsValidLocateTimeout(uint locatetimeout)
        {
            bool valid = true;

            // Accepts 1 to 60 inclusive, so 0 and 61 fail. The setter clamps into this range
            // before calling.
            if (locatetimeout < 1 || locatetimeout > 60)
            {
                valid = false;
            }
            else if (((locatetimeout - 1) % 1 != 0) && locatetimeout != 60)
            {
                valid = false;
            }

            return valid;
        }

        protected static bool IsValidVersion(string version)
        {
            bool valid = true;

            // Accepts any non-null string of up to 20 characters, matching VersionMax.
            if (version == null || version.Length < 0 || version.Length > 20)
            {
                valid = false;
            }

            return valid;
        }
        public bool BMACTHMicrophoneEquals(CBMACTHMicrophone other)
        {
            // Compares by value through the microphone's own Equals.
            return BMACTHMicrophone.Equals(other);
        }

        public bool BMACTHSpeakerOutputEquals(CBMACTHSpeakerOutput[] other)
        {
            bool valid = true;

            // Arrays of a different length are unequal, for example a one-element array against
            // the two slots. Otherwise the slots are compared in pairs, and the first mismatch
            // ends the loop with false.
            if (other == null || BMACTHSpeakerOutput.Length != other.Length)
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                valid = BMACTHSpeakerOutput[i].Equals(other[i]);
                if (!valid)
                {
                    break;
                }
            }

            return valid;
        }


        public bool LocationIDEquals(CLocationID other)
        {
            // Compares by value through CLocationID.Equals, the same test that SetObject and
            // RemoveObjectAndChildren use for exact matches.
            return LocationID.Equals(other);
        }

        #endregion

        /// <summary>
        /// Checks the children for an object that matches the location id.
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject tempobj = null;

            // The microphone is asked first, then the outputs in slot order, and the first
            // non-null result is returned. GetObject calls this only after this object's path
            // matched as a strict prefix of the ID.
            if (tempobj == null) { tempobj = BMACTHMicrophone.GetObject(locationid); }
            if (tempobj == null) { for (int i = 0; i < _BMACTHSpeakerOutput.Length; i++) { tempobj = BMACTHSpeakerOutput[i].GetObject(locationid); if (tempobj != null) { break; } } }

            return tempobj;
        }

        /// <summary>
        /// Checks the children for a room location id match that matches for up to the length of the passed id.
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <returns></returns>
        protected override Object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            Object tempobj = null;

            // The search order is the same as in GetRoomObject, with LocationID asked last when no
            // child matches.
            if (tempobj == null) { tempobj = BMACTHMicrophone.GetRoomObject(roomlocationid); }
            if (tempobj == null) { for (int i = 0; i < _BMACTHSpeakerOutput.Length; i++) { tempobj = BMACTHSpeakerOutput[i].GetRoomObject(roomlocationid); if (tempobj != null) { break; } } }
            if (tempobj == null) { tempobj = LocationID.GetRoomObject(roomlocationid); }

            return tempobj;
        }      
        #endregion
        public void ExtInitializer()
        {
            byte _PLinkOrder_COPY = this.PLinkOrder; this.PLinkOrder = _PLinkOrder_COPY;
        }

    }
}
