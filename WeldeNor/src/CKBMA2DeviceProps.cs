using System.ComponentModel;
using System.Xml.Linq;
using System.Globalization;
using System.Collections.Generic;
using System;
using System.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Property model for one microphone device: name, serial number, version and locate timeout,
    /// plus its place in the location tree and the stack tree. Persisted as one XML element whose
    /// child elements hold the base object, the microphone and both location IDs.
    /// </summary>
    [Serializable]
    public class CKBMA2DeviceProps : CBaseObject, INotifyPropertyChanged, IPlinkDeviceProps, IBaseDeviceProps, IDeviceNameProps
    {
        /// <summary>
        /// Defaut constructor.
        /// </summary>
        public CKBMA2DeviceProps()
        {
            // The backing fields start out null, and these setters give them valid empty strings
            // before SetDefaultValues assigns through the same setters.
            Name = string.Empty;
            SerialNumber = string.Empty;
            Version = string.Empty;
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public CKBMA2DeviceProps
            (
            CKBMA2DeviceProps kbma2deviceprops
            )
            : this()
        {
            // this() has already applied the defaults, so any value the source does not carry
            // keeps its default. ExtInitializer therefore runs twice on this path.
            SetValues(kbma2deviceprops);
            ExtInitializer();
        }

        /// <summary>
        /// Create constructor.
        /// </summary>
        public CKBMA2DeviceProps
            (
            ref XElement rootNode,
            string name = ""
            )
            : this()
        {
            // Writes the freshly defaulted object into rootNode at array index 0, so the caller's
            // element gains a new child as a side effect of construction.
            this.ToXml(ref rootNode, name, (uint)0);
        }

        /// <summary>
        /// Returns the type of CModel this is.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.KBMA2DeviceProps; }
        }

        #region Fields, Properties, Indexers
        private string _Name;
        /// <summary>
        /// Name returns the name of the object.
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                // An unchanged value returns before any notification, so assigning the same name
                // again raises no PropertyChanged.
                if (value == _Name)
                    return;

                string name = value;
                // A name that is null or longer than NameMax (64) characters leaves the stored
                // name as it was. An empty string is accepted because NameMin is 0.
                if (IsValidName(name))
                    _Name = name;
                this.OnPropertyChanged("Name");
            }
        }
        private string _SerialNumber;
        /// <summary>
        /// SerialNumber returns the serial number of the object.
        /// </summary>
        public virtual string SerialNumber
        {
            get { return _SerialNumber; }
            set
            {
                if (value == _SerialNumber)
                    return;

                string serialnumber = value;
                // Null, or more than SerialNumberMax (20) characters, leaves the stored serial
                // number as it was.
                if (IsValidSerialNumber(serialnumber))
                    _SerialNumber = serialnumber;
                this.OnPropertyChanged("SerialNumber");
            }
        }
        private uint _LocateTimeout;
        /// <summary>
        /// Property for the Locate command time out (in minutes)
        /// </summary>
        public virtual uint LocateTimeout
        {
            get { return _LocateTimeout; }
            set
            {
                // This compares the raw value before clamping. With 60 stored, assigning 90 gets
                // past this check, clamps back to 60 and still raises PropertyChanged.
                if (value == _LocateTimeout)
                    return;

                uint locatetimeout = value;
                // Out-of-range values are clamped, not rejected. For example, 0 becomes 1 and 90
                // becomes 60, so the stored timeout always stays within 1..60 minutes.
                if (locatetimeout > LocateTimeoutMax)
                    locatetimeout = LocateTimeoutMax;
                if (locatetimeout < LocateTimeoutMin)
                    locatetimeout = LocateTimeoutMin;
               if (IsValidLocateTimeout(locatetimeout))
                    _LocateTimeout = locatetimeout;
                this.OnPropertyChanged("LocateTimeout");
            }
        }
        private string _Version;
        /// <summary>
        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        /// </summary>
        public virtual string Version
        {
            get { return _Version; }
            set
            {
                if (value == _Version)
                    return;

                string version = value;
                // Null, or more than VersionMax (20) characters, leaves the stored version as it
                // was.
                if (IsValidVersion(version))
                    _Version = version;
                this.OnPropertyChanged("Version");
            }
        }
        private CKBMA2Microphone _KBMA2Microphone = new CKBMA2Microphone();
        public CKBMA2Microphone KBMA2Microphone
        {
            get { return _KBMA2Microphone; }
            set 
            {
                // Replaces the child object itself, not its values. Code holding the old instance
                // no longer sees later changes.
                _KBMA2Microphone = value;
                this.OnPropertyChanged("KBMA2Microphone");
            }
        }
        private CLocationID _LocationID = new CLocationID();
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set 
            {
                _LocationID = value;
                this.OnPropertyChanged("LocationID");
            }
        }
        private CLocationID _StackLocationID = new CLocationID();
        public CLocationID StackLocationID
        {
            get { return _StackLocationID; }
            set 
            {
                _StackLocationID = value;
                this.OnPropertyChanged("StackLocationID");
            }
        }
		/// <summary>
		/// Not copied by SetValues, not compared in Equals and not written to or read from XML.
		/// </summary>
		public byte PLinkOrder { get; set; }
        #endregion

        #region Static Values

        #region Name Properties
        /// <summary>
        /// Name returns the name of the object.
        /// </summary>
        public static uint NameMax
        {
            get { return 64; }
        }
        /// <summary>
        /// Name returns the name of the object.
        /// </summary>
        public static uint NameMin
        {
            get { return 0; }
        }
        /// <summary>
        /// Name returns the name of the object.
        /// </summary>
        public static string NameDefault
        {
            get { return ""; }
        }
        /// <summary>
        /// Name returns the name of the object.
        /// </summary>
        public static uint NameIncrement
        {
            get { return 1; }
        }
        /// <summary>
        /// Name returns the name of the object.
        /// </summary>
        public static byte NamePrecision
        {
            get { return 1; }
        }
        /// <summary>
        /// Name returns the name of the object.
        /// </summary>
        public static bool NameReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Name returns the name of the object.
        /// </summary>
        public static uint NameArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Name returns the name of the object.
        /// </summary>
        public static string NameDescription
        {
            get { return "Name is the user defined name that will be given to an object."; }
        }
        /// <summary>
        /// Name returns the name of the object.
        /// </summary>
        public static uint NamePropertyID
        {
            get { return 0; }
        }
        #endregion Name Properties
        #region SerialNumber Properties
        /// <summary>
        /// SerialNumber returns the serial number of the object.
        /// </summary>
        public static uint SerialNumberMax
        {
            get { return 20; }
        }
        /// <summary>
        /// SerialNumber returns the serial number of the object.
        /// </summary>
        public static uint SerialNumberMin
        {
            get { return 0; }
        }
        /// <summary>
        /// SerialNumber returns the serial number of the object.
        /// </summary>
        public static string SerialNumberDefault
        {
            get { return ""; }
        }
        /// <summary>
        /// SerialNumber returns the serial number of the object.
        /// </summary>
        public static uint SerialNumberIncrement
        {
            get { return 1; }
        }
        /// <summary>
        /// SerialNumber returns the serial number of the object.
        /// </summary>
        public static byte SerialNumberPrecision
        {
            get { return 1; }
        }
        /// <summary>
        /// SerialNumber returns the serial number of the object.
        /// </summary>
        public static bool SerialNumberReadOnly
        {
            get { return true; }
        }
        /// <summary>
        /// SerialNumber returns the serial number of the object.
        /// </summary>
        public static uint SerialNumberArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// SerialNumber returns the serial number of the object.
        /// </summary>
        public static string SerialNumberDescription
        {
            get { return "SerialNumber returns the serial number of the object."; }
        }
        /// <summary>
        /// SerialNumber returns the serial number of the object.
        /// </summary>
        public static uint SerialNumberPropertyID
        {
            // Must stay equal to the SerialNumber case label in the value switches.
            get { return 108; }
        }
        #endregion SerialNumber Properties
        #region LocateTimeout Properties
        /// <summary>
        /// Property for the Locate command time out (in minutes)
        /// </summary>
        public static uint LocateTimeoutMax
        {
            get { return 60; }
        }
        /// <summary>
        /// Property for the Locate command time out (in minutes)
        /// </summary>
        public static uint LocateTimeoutMin
        {
            get { return 1; }
        }
        /// <summary>
        /// Property for the Locate command time out (in minutes)
        /// </summary>
        public static uint LocateTimeoutDefault
        {
            get { return 30; }
        }
        /// <summary>
        /// Property for the Locate command time out (in minutes)
        /// </summary>
        public static uint LocateTimeoutIncrement
        {
            get { return 1; }
        }
        /// <summary>
        /// Property for the Locate command time out (in minutes)
        /// </summary>
        public static byte LocateTimeoutPrecision
        {
            get { return 1; }
        }
        /// <summary>
        /// Property for the Locate command time out (in minutes)
        /// </summary>
        public static bool LocateTimeoutReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Property for the Locate command time out (in minutes)
        /// </summary>
        public static uint LocateTimeoutArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Property for the Locate command time out (in minutes)
        /// </summary>
        public static string LocateTimeoutDescription
        {
            get { return "Property for the Locate command time out"; }
        }
        /// <summary>
        /// Property for the Locate command time out (in minutes)
        /// </summary>
        public static uint LocateTimeoutPropertyID
        {
            // Must stay equal to the LocateTimeout case label in the value switches.
            get { return 258; }
        }
        #endregion LocateTimeout Properties
        #region Version Properties
        /// <summary>
        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        /// </summary>
        public static uint VersionMax
        {
            get { return 20; }
        }
        /// <summary>
        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        /// </summary>
        public static uint VersionMin
        {
            get { return 0; }
        }
        /// <summary>
        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        /// </summary>
        public static string VersionDefault
        {
            get { return ""; }
        }
        /// <summary>
        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        /// </summary>
        public static uint VersionIncrement
        {
            get { return 1; }
        }
        /// <summary>
        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        /// </summary>
        public static byte VersionPrecision
        {
            get { return 1; }
        }
        /// <summary>
        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        /// </summary>
        public static bool VersionReadOnly
        {
            get { return true; }
        }
        /// <summary>
        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        /// </summary>
        public static uint VersionArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        /// </summary>
        public static string VersionDescription
        {
            get { return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'"; }
        }
        /// <summary>
        /// Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        /// </summary>
        public static uint VersionPropertyID
        {
            // Must stay equal to the Version case label in the value switches.
            get { return 166; }
        }
        #endregion Version Properties
        #endregion Static Values

        #region Methods

		#region Base Object
		/// <summary>
        /// Initializes (or reinitializes) all data members to their default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // The base is reset first, then own fields, then children, so that every child is
            // reset in place rather than replaced.
            base.SetDefaultValues();
            Name = "";
            SerialNumber = "";
            // Matches LocateTimeoutDefault. Both must change together.
            LocateTimeout = 30;
            Version = "";
            KBMA2Microphone.SetDefaultValues();
            LocationID.SetDefaultValues();
            StackLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies the values from the specified object.
        /// </summary>
        /// <param name="obj">the object from which to copy values.</param>
        public override void SetValues(CBaseObject obj)
        {
            // A null argument or one of another type is ignored silently, and the object keeps its
            // current values.
            if (obj == null || !(obj is CKBMA2DeviceProps))
                return;
            CKBMA2DeviceProps objCKBMA2DeviceProps = (CKBMA2DeviceProps)obj;

            base.SetValues(objCKBMA2DeviceProps);
            Name = objCKBMA2DeviceProps.Name;
            SerialNumber = objCKBMA2DeviceProps.SerialNumber;
            LocateTimeout = objCKBMA2DeviceProps.LocateTimeout;
            Version = objCKBMA2DeviceProps.Version;
            // Child values are copied into this object's own child instances. The source's
            // children are not shared.
            KBMA2Microphone.SetValues(objCKBMA2DeviceProps.KBMA2Microphone);
            LocationID.SetValues(objCKBMA2DeviceProps.LocationID);
            StackLocationID.SetValues(objCKBMA2DeviceProps.StackLocationID);
        }

        /// <summary>
        /// Determines if this instance of CModel is equal to another.
        /// </summary>
        /// <param name="other">the other instance of CModel.</param>
        /// <returns>true if the specified object is an instance of CModel and the values are the same; otherwise false.</returns>
        public override bool Equals(Object other)
        {
            CKBMA2DeviceProps otherCKBMA2DeviceProps = other as CKBMA2DeviceProps;
            if (otherCKBMA2DeviceProps == null)
                return false;
            // Compares base state, the four scalar properties and all three children. PLinkOrder
            // is not part of equality.
            return base.Equals(other)
                && Name == otherCKBMA2DeviceProps.Name
                && SerialNumber == otherCKBMA2DeviceProps.SerialNumber
                && LocateTimeout == otherCKBMA2DeviceProps.LocateTimeout
                && Version == otherCKBMA2DeviceProps.Version
                && KBMA2Microphone.Equals(otherCKBMA2DeviceProps.KBMA2Microphone)
                && LocationID.Equals(otherCKBMA2DeviceProps.LocationID)
                && StackLocationID.Equals(otherCKBMA2DeviceProps.StackLocationID)
                ;
        }

        /// <summary>
        /// Returns the hash code of the base object.
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the base hash only. Objects that are equal here are also equal in the base, so
            // they still hash alike.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines if the proposed values are valid.
        /// </summary>
        /// <returns>true if the proposed value is valid; otherwise false.</returns>
        public override bool IsValid()
        {
            bool isvalid = base.IsValid();
            isvalid |= IsValidName(Name);
            isvalid |= IsValidSerialNumber(SerialNumber);
            isvalid |= IsValidLocateTimeout(LocateTimeout);
            isvalid |= IsValidVersion(Version);

            return isvalid;
        }

        /// <summary>
        /// For channels and devices, the location ID should not include the device number of the new location (used only for channels)
        /// For rooms, the device number is the new location.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // The new path is the given parent path plus one node for this device. For example,
            // parent [A, B] gives a LocationID of [A, B, this].
            if (nodes == null)
                return;
            if (addNode)
            {
                // Type 0x408 tags this device kind in the path. SetStackLocationNodes uses the
                // same value, and the two must stay in step.
                CIDNode thisnode = new CIDNode() { ObjectID = ObjectIndex, Type = 0x408 };
                CIDNode[] tempnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    tempnodes[i] = nodes[i];
                tempnodes[tempnodes.Length - 1] = thisnode;

                LocationID.IDNode = tempnodes;
            }
            // With addNode false, the children are re-rooted under the existing LocationID without
            // changing it.
            KBMA2Microphone.SetLocationNodes(LocationID.IDNode, true);
        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null)
                return obj;
            CLocationID thislocationid = this.LocationID;
            // A path shorter than this object's own can never address this object or its children.
            if (thislocationid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool issame = true;
                // Prefix match on this object's path. For example, with own path [A, B], the
                // request [A, B] returns this object and [A, B, C] is handed to the children.
                for (ushort i = 0; i < thislocationid.IDNode.Length; i++)
                    if (!thislocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        issame = false;
                        break;
                    }
                if (issame)
                    if (locationid.IDNode.Length > thislocationid.IDNode.Length)
                        obj = GetObjectFromChild(locationid);
                    else
                        obj = this;
            }
            return obj;
        }
        
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool objectset = false;
            if (locationid == null)
                return objectset;

            if (this.LocationID.Equals(locationid))
            {
                this.SetValues(obj);
                objectset = true;
            }
            else
            {
                // Looks the target up through GetObject, so only paths under this device's
                // LocationID can be reached.
                CBaseObject baseobj = GetObject(locationid);
                if (baseobj != null)
                {
                    baseobj.SetValues(obj);
                    objectset = true;
                }
            }

            return objectset;
        }
        
        /// <summary>
        /// Sets the object at the specified location in the OOR.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool objectset = false;
            if (roomlocationid == null)
                return objectset;
            
            return objectset;
        }
        #region Into Properties
        /// <summary>
        /// Returns the value of the specified property.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = null;
            {
                // GetObject returns null for a path outside this device, and the result is then
                // null.
                object valobj = GetObject(locationid);
                if (valobj != null)
                {
                    if (valobj is CKBMA2DeviceProps)
                    {
                        switch (propertyid)
                        {
                            case 0: obj = Name; break; //NameIndex
                            case 108: obj = SerialNumber; break; //SerialNumberIndex
                            case 258: obj = LocateTimeout; break; //LocateTimeoutIndex
                            case 166: obj = Version; break; //VersionIndex
                            default: break;
                        }
                    }
                    else
                        obj = ((dynamic)valobj).GetValue(locationid, propertyid);
                }
            }

            return obj;
        }

        /// <summary>
        /// Returns the value of the specified property.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object obj = null;
            {
                // Room lookup is delegated wholly to the microphone, so this device itself is only
                // matched when the microphone returns it.
                object valobj = GetRoomObject(roomlocationid);
                if (valobj != null)
                {
                    if (valobj is CKBMA2DeviceProps)
                    {
                        switch (propertyid)
                        {
                            case 0: obj = Name; break; //NameIndex
                            case 108: obj = SerialNumber; break; //SerialNumberIndex
                            case 258: obj = LocateTimeout; break; //LocateTimeoutIndex
                            case 166: obj = Version; break; //VersionIndex
                            default: break;
                        }
                    }
                    else
                        obj = ((dynamic)valobj).GetRoomValue(roomlocationid, propertyid);
                }
            }

            return obj;
        }

        /// <summary>
        /// Returns the value of the specified property.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object obj = null;
            {
                // Matches this device by StackLocationID first, then searches the microphone.
                object valobj = GetStackObject(stacklocationid);
                if (valobj != null)
                {
                    if (valobj is CKBMA2DeviceProps)
                    {
                        switch (propertyid)
                        {
                            case 0: obj = Name; break; //NameIndex
                            case 108: obj = SerialNumber; break; //SerialNumberIndex
                            case 258: obj = LocateTimeout; break; //LocateTimeoutIndex
                            case 166: obj = Version; break; //VersionIndex
                            default: break;
                        }
                    }
                    else
                        obj = ((dynamic)valobj).GetStackValue(stacklocationid, propertyid);
                }
            }

            return obj;
        }

        /// <summary>
        /// Sets the value of the specified property.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool setvalueset = false;
            {
                object valobj = GetObject(locationid);
                if (valobj != null)
                {
                    if (valobj is CKBMA2DeviceProps)
                    {
                        switch (propertyid)
                        {
                            // Conversions use the fixed en-US culture, so parsing does not depend
                            // on the machine's locale. Convert.ToUInt32 throws on negative,
                            // overflowing or non-numeric input, and the exception propagates to
                            // the caller. A converted timeout is then clamped by its setter.
                            case 0: Name = Convert.ToString(value, new CultureInfo("en-US")); setvalueset = true; break; //NameIndex
                            case 108: SerialNumber = Convert.ToString(value, new CultureInfo("en-US")); setvalueset = true; break; //SerialNumberIndex
                            case 258: LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US")); setvalueset = true; break; //LocateTimeoutIndex
                            case 166: Version = Convert.ToString(value, new CultureInfo("en-US")); setvalueset = true; break; //VersionIndex
                            // Unknown IDs fall through to the base class, which decides whether
                            // the property exists.
                            default: setvalueset = base.SetValue(locationid, propertyid, value); break;
                        }
                    }
                    else
                        setvalueset = ((dynamic)valobj).SetValue(locationid, propertyid, value);
                } 
            }

            return setvalueset;
        }

        /// <summary>
        /// Sets the value of the specified property.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool setvalueset = false;
            {
                object valobj = GetRoomObject(roomlocationid);
                if (valobj != null)
                {
                    if (valobj is CKBMA2DeviceProps)
                    {
                        switch (propertyid)
                        {
                            case 0: Name = Convert.ToString(value, new CultureInfo("en-US")); setvalueset = true; break; //NameIndex
                            case 108: SerialNumber = Convert.ToString(value, new CultureInfo("en-US")); setvalueset = true; break; //SerialNumberIndex
                            case 258: LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US")); setvalueset = true; break; //LocateTimeoutIndex
                            case 166: Version = Convert.ToString(value, new CultureInfo("en-US")); setvalueset = true; break; //VersionIndex
                            default: setvalueset = base.SetRoomValue(roomlocationid, propertyid, value); break;
                        }
                    }
                    else
                        setvalueset = ((dynamic)valobj).SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return setvalueset;
        }

        /// <summary>
        /// Sets the value of the specified property.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool setvalueset = false;
            {
                object valobj = GetStackObject(stacklocationid);
                if (valobj != null)
                {
                    if (valobj is CKBMA2DeviceProps)
                    {
                        switch (propertyid)
                        {
                            case 0: Name = Convert.ToString(value, new CultureInfo("en-US")); setvalueset = true; break; //NameIndex
                            case 108: SerialNumber = Convert.ToString(value, new CultureInfo("en-US")); setvalueset = true; break; //SerialNumberIndex
                            case 258: LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US")); setvalueset = true; break; //LocateTimeoutIndex
                            case 166: Version = Convert.ToString(value, new CultureInfo("en-US")); setvalueset = true; break; //VersionIndex
                            default: setvalueset = base.SetStackValue(stacklocationid, propertyid, value); break;
                        }
                    }
                    else
                        setvalueset = ((dynamic)valobj).SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return setvalueset;
        }
        #endregion Into Properties

        #region Clone
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public override CBaseObject Clone()
        {
            // Goes through the copy constructor, so the clone gets its own child instances filled
            // with copied values.
            return new CKBMA2DeviceProps(this);
        }

        #endregion Clone
        #endregion
        /// <summary>
        /// Searches recursively for the sensor at the specified location in the OOR.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            obj = KBMA2Microphone.GetRoomObject(locationid);
            return obj;
        }

        /// <summary>Sets the specified child object of the device with in the OOR.</summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool objset = false;
            if (obj == null)
                return false;
            if (false == objset)
            {
                // Only the microphone can accept a room child. The result is false when the
                // microphone does not take it.
                objset = KBMA2Microphone.SetRoomObjectByParent(parentlocationid, obj);
            }
            return objset;
        }
        /// <summary> 
        /// Removes the object with the specified room location from the children of this device.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // All three children are asked to remove the object, but only the stack location's
            // result is returned.
            KBMA2Microphone.RemoveRoomObject(parentlocationid, rmlocationid);
            LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            return StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        }
        /// <summary>
        /// For channels, the location ID should not include the device number of the new location.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            CIDNode[] tempnodes = nodes;
            if (addNode)
                tempnodes = nodes.ToArray().Append(LocationID.IDNode.Last()).ToArray();
            KBMA2Microphone.SetRoomLocationNodes(tempnodes, true, false);
        }
 
        /// <summary>
        /// Sets the stack location nodes of this device and its children.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode=true)
        {
            if (nodes == null)
                return;
            if (addNode)
            {
                // Same node shape as in SetLocationNodes, but it is stored in StackLocationID, so
                // the stack tree and the location tree are kept apart.
                CIDNode thisnode = new CIDNode() { ObjectID = ObjectIndex, Type = 0x408 };
                CIDNode[] tempnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    tempnodes[i] = nodes[i];
                tempnodes[tempnodes.Length - 1] = thisnode;

                StackLocationID.IDNode = tempnodes;
            }
            KBMA2Microphone.SetStackLocationNodes(StackLocationID.IDNode, true);
        }

        /// <summary>
        /// Searches recursively for the object at the specified location in the OOR.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            // This device's own stack path is checked before its children, so an exact match never
            // descends further.
            if (this.StackLocationID.Equals(locationid))
                obj = this;
            else if (null == obj)
            {
                obj = KBMA2Microphone.GetStackObject(locationid);
            }

            return obj;
        }
        /// <summary>
        /// Sets the object at the specified location in the OOR.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool objectset = false;
            if (stacklocationid == null)
                return false;

            if (this.StackLocationID.Equals(stacklocationid))
            {
                this.SetValues(obj);
                objectset = true;
            }
            else
            {
                CBaseObject baseobj = GetStackObject(stacklocationid);
                if (baseobj != null)
                {
                    baseobj.SetValues(obj);
                    objectset = true;
                }
            }
            return objectset;
        }
        /// <summary>
        /// Removes the object at the specified location.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // When the microphone itself is targeted, it is replaced by a fresh default instance.
            // Otherwise the removal is passed down into it.
            if (KBMA2Microphone.LocationID.Equals(locationid))
                KBMA2Microphone = new CKBMA2Microphone();
            else
                KBMA2Microphone.RemoveObjectAndChildren(locationid, exactMatch);

            // A matching path is reset to an empty CLocationID, never to null, so later calls on
            // LocationID still work.
            if (this.LocationID.Equals(locationid))
                LocationID = new CLocationID();

            if (this.StackLocationID.Equals(locationid))
                StackLocationID = new CLocationID();
        }


        /// <summary>
        /// Updates the specifed property if name exists, returns true if successful.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Returns true for every name handled here. A value of the wrong type throws
            // InvalidCastException. For example, LocateTimeout needs a boxed uint, and a boxed int
            // fails.
            bool set = true;

            switch (name)
            {
                case "Name": Name = (string)obj; break;
                case "SerialNumber": SerialNumber = (string)obj; break;
                case "LocateTimeout": LocateTimeout = (uint)obj; break;
                case "Version": Version = (string)obj; break;
                case "KBMA2Microphone": KBMA2Microphone = (CKBMA2Microphone)obj; break;
                case "LocationID": LocationID = (CLocationID)obj; break;
                case "StackLocationID": StackLocationID = (CLocationID)obj; break;
                default: set = base.SetObjectProperty(name, obj); break;
            }

            return set;
        }

        /// <summary>
        /// Gets the specifed property if name exists.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Name": return Name;
                case "SerialNumber": return SerialNumber;
                case "LocateTimeout": return LocateTimeout;
                case "Version": return Version;
                case "KBMA2Microphone": return KBMA2Microphone;
                case "LocationID": return LocationID;
                case "StackLocationID": return StackLocationID;
                default: return base.GetObjectProperty(name);
            }
        }

        #region XML IO
        /// <summary>
        /// Exports the data from the CKBMA2DeviceProps to the specified XML.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (null == rootNode)
                return false;

            bool toXml;
            try
            {
                // The element is named "KBMA2DeviceProps", or "<name>_KBMA2DeviceProps" when a
                // prefix is given. FromXml accepts children in both the plain and the "_Type"
                // forms.
                XElement thisNode = new XElement(string.IsNullOrEmpty(name) ? "KBMA2DeviceProps" : name + "_KBMA2DeviceProps");
                // The index is written so array members can be told apart. FromXml parses this
                // attribute but does not store it.
                thisNode.SetAttributeValue("XmlArrayIndex", index);
                toXml = base.ToXml(ref thisNode);
                if (!toXml)
                    return toXml;
                thisNode.SetAttributeValue("Name", Name);
                thisNode.SetAttributeValue("SerialNumber", SerialNumber);
                thisNode.SetAttributeValue("LocateTimeout", LocateTimeout);
                thisNode.SetAttributeValue("Version", Version);

                // Attributes that were not recognised on load are written back, so a
                // load-then-save round trip keeps them.
                foreach (XAttribute attribute in _UnknownAttributes)
                    thisNode.SetAttributeValue(attribute.Name, attribute.Value);

                // The microphone is written only when it is not the type's default value.
                if (default(CKBMA2Microphone) != KBMA2Microphone)
                {
                    toXml = KBMA2Microphone.ToXml(ref thisNode, "KBMA2Microphone");
                    if (!toXml)
                        return toXml;
                }
                if (null != LocationID)
                {
                    toXml = LocationID.ToXml(ref thisNode, "LocationID");
                    if (!toXml)
                        return toXml;
                }
                if (null != StackLocationID)
                {
                    toXml = StackLocationID.ToXml(ref thisNode, "StackLocationID");
                    if (!toXml)
                        return toXml;
                }

                // Unrecognised child elements are also written back for the round trip.
                foreach (XElement node in _UnknownNodes)
                    thisNode.Add(node);
                // The element is attached only after every part has been written. On an early
                // return or an exception, rootNode is left unchanged.
                rootNode.Add(thisNode);
            }
            catch (ArgumentException)
            {
                toXml = false;
            }
            return toXml;
        }

        /// <summary>
        /// Imports the CKBMA2DeviceProps to the specified XML.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Sets up the property type mapping before any value is parsed.
            Constants.InitPropertyTypeMapping();
            if (null == rootNode)
                return false;
            bool fromXml = true;

            // Unknown attributes and nodes from earlier loads are cleared first, so repeated loads
            // do not pile them up.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // Suppresses per-property notifications while loading. One combined
            // "CKBMA2DeviceProps" notification is raised at the end instead.
            if (!sendNotifications)
                _SendNotification = false; 

            foreach (XAttribute rootAttribute in rootNode.Attributes())
            {
                switch (rootAttribute.Name.LocalName)
                {
                    case "Name":
                        // A copy keeps this object's own name. Empty or whitespace-only attributes
                        // are ignored throughout, leaving the current values in place.
                        if (!isCopy) 
                            if (false == string.IsNullOrEmpty(rootAttribute.Value) && false == string.IsNullOrWhiteSpace(rootAttribute.Value))
                                Name = Convert.ToString(rootAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "SerialNumber":
                        if (false == string.IsNullOrEmpty(rootAttribute.Value) && false == string.IsNullOrWhiteSpace(rootAttribute.Value))
                            SerialNumber = Convert.ToString(rootAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "LocateTimeout":
                        if (false == string.IsNullOrEmpty(rootAttribute.Value) && false == string.IsNullOrWhiteSpace(rootAttribute.Value))
                            LocateTimeout = Convert.ToUInt32(rootAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Version":
                        if (false == string.IsNullOrEmpty(rootAttribute.Value) && false == string.IsNullOrWhiteSpace(rootAttribute.Value))
                            Version = Convert.ToString(rootAttribute.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (false == string.IsNullOrEmpty(rootAttribute.Value) && false == string.IsNullOrWhiteSpace(rootAttribute.Value))
                            Convert.ToUInt32(rootAttribute.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Attributes not recognised here are kept so that ToXml can write them
                        // back.
                        _UnknownAttributes.Add(rootAttribute);
                        break;
                }
            }

            foreach (var node in rootNode.Nodes())
            {
                // Text, comments and other non-element nodes are skipped.
                if (node.NodeType != System.Xml.XmlNodeType.Element)
                    continue;
                XElement childNode = (XElement)node;

                switch (childNode.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // Any failing child stops the load immediately. Values already read are
                        // kept.
                        fromXml = base.FromXml(childNode, "", isCopy, sendNotifications);
                        if (false == fromXml)
                            return fromXml;
                        break;
                    case "KBMA2Microphone":
                    case "KBMA2Microphone_KBMA2Microphone":
                        fromXml = KBMA2Microphone.FromXml(childNode, "", isCopy, sendNotifications);
                        if (false == fromXml)
                            return fromXml;
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // A copy keeps its own LocationID, so pasting settings does not move the
                        // device in the tree. StackLocationID is still loaded.
                        if (isCopy)
                            break;
                        fromXml = LocationID.FromXml(childNode, "", isCopy, sendNotifications);
                        if (false == fromXml)
                            return fromXml;
                        break;
                    case "StackLocationID":
                    case "StackLocationID_LocationID":
                        fromXml = StackLocationID.FromXml(childNode, "", isCopy, sendNotifications);
                        if (false == fromXml)
                            return fromXml;
                        break;
                    default:
                        _UnknownNodes.Add(childNode);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CKBMA2DeviceProps");
            }

            return fromXml;
        }

        /// <summary>
        /// Clears all children in the tree to remove unknown nodes loaded from the XML file
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Clears unknown data on this object and on all three children, so the next save
            // writes only known content.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();


            KBMA2Microphone.ClearExtraNodes();
            LocationID.ClearExtraNodes();
            StackLocationID.ClearExtraNodes();
        }
        #endregion XML IO


        #region Is Valid Functions
        /// <summary>
        /// Determines if Name property is valid.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool isvalid = true;
            // NameMin is 0, so only null and the 64-character upper limit reject a name.
            if (name == null || name.Length < NameMin || name.Length > NameMax)
                isvalid = false;
                return isvalid;
        }
        /// <summary>
        /// Determines if SerialNumber property is valid.
        /// </summary>
        protected static bool IsValidSerialNumber(string serialnumber)
        {
            bool isvalid = true;
            if (serialnumber == null || serialnumber.Length < SerialNumberMin || serialnumber.Length > SerialNumberMax)
                isvalid = false;
                return isvalid;
        }
        /// <summary>
        /// Determines if LocateTimeout property is valid.
        /// </summary>
        protected static bool IsValidLocateTimeout(uint locatetimeout)
        {
            bool isvalid = true;
            if (locatetimeout < LocateTimeoutMin || locatetimeout > LocateTimeoutMax)
                isvalid = false;
            else if (((locatetimeout - LocateTimeoutMin) % LocateTimeoutIncrement) != 0 && locatetimeout != LocateTimeoutMax)
                isvalid = false;
            return isvalid;
        }
        /// <summary>
        /// Determines if Version property is valid.
        /// </summary>
        protected static bool IsValidVersion(string version)
        {
            bool isvalid = true;
            if (version == null || version.Length < VersionMin || version.Length > VersionMax)
                isvalid = false;
                return isvalid;
        }
        #endregion

        #region Equals Comparer
        /// <summary>
        /// Helpers that compare one child with a given instance through that child's Equals.
        /// </summary>
        public bool KBMA2MicrophoneEquals(CKBMA2Microphone other)
        {
            return KBMA2Microphone.Equals(other);
        }

        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }

        public bool StackLocationIDEquals(CLocationID other)
        {
            return StackLocationID.Equals(other);
        }
        #endregion

        #region Private Methods

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        { 
            CBaseObject obj = null;

            // The microphone is searched before the stack location. The first non-null result
            // wins.
            if (obj == null)
                obj = KBMA2Microphone.GetObject(locationid);

            if (obj == null)
                obj = StackLocationID.GetObject(locationid);
            return obj;
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        { 
            object obj = null;

            // Search order is microphone, then LocationID, then StackLocationID. The first
            // non-null result wins.
            if (obj == null)
                obj = KBMA2Microphone.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = LocationID.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = StackLocationID.GetRoomObject(roomlocationid);
            return obj;
        }

        #endregion

        /// <summary>
        /// Extension point for additional initialization.
        /// </summary>
        public void ExtInitializer()
        {
        }

        #endregion
    }
}
