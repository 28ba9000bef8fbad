namespace WeldeNor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    
    /*****************************************************************************
        BMACTDeviceProps
    *****************************************************************************/
    public class CBMACTDeviceProps : CBaseObject, IPlinkDeviceProps, IDeviceNameProps, IBMACTDeviceProps 
    {
        /*****************************************************************************
         Members
        *******************************************************************************/
        //Properties
        private string _Name;
        private string _SerialNumber;
        private byte _PLinkOrder;
        private byte _OnlinePLinkOrder;
        private UInt32 _LocateTimeout;
        private string _Version;

        //Sub Objects
        private CLocationID _LocationID = new CLocationID();
        private CBMACTMicrophone _BMACTMicrophone = new CBMACTMicrophone();
        /// <summary>
        /// There are exactly two slots. SetValues, Equals, ToXml and ClearExtraNodes address
        /// indexes 0 and 1 directly.
        /// </summary>
        private CBMACTSpeakerOutput[] _BMACTSpeakerOutput = new CBMACTSpeakerOutput[2];

        /*****************************************************************************
        Constructors
        *******************************************************************************/
        public CBMACTDeviceProps()
        {
            // The fields start as null. Setting them to empty here means the "" assignments in
            // SetDefaultValues find no change and raise no second notification.
            this.Name = String.Empty;
            this.SerialNumber = String.Empty;
            this.Version = String.Empty;
            // Both slots are filled before SetDefaultValues, which then resets them and stamps
            // ObjectIndex 0 and 1.
            this.BMACTSpeakerOutput[0] = new CBMACTSpeakerOutput();
            this.BMACTSpeakerOutput[1] = new CBMACTSpeakerOutput();
            SetDefaultValues();
ExtInitializer();
        }
        public CBMACTDeviceProps(CBMACTDeviceProps bmactdeviceprops) :
            this()
        {
            // this() has already applied defaults and run ExtInitializer. The source values are
            // copied over those defaults, and ExtInitializer runs a second time.
            SetValues(bmactdeviceprops);
ExtInitializer();
        }
        public CBMACTDeviceProps(ref XElement rootNode, string name = "") : 
            this()
        {
            ToXml(ref rootNode, name);
        }
        /*****************************************************************************
         Properties
        *******************************************************************************/ 
        public override Constants.EDataType DataType { get { return Constants.EDataType.BMACTDeviceProps; } }

        public virtual string Name
        {
            get { return _Name; }
            set
            {
                // An unchanged value returns without any notification. A changed value always
                // raises PropertyChanged, even when validation rejects it and the old name is
                // kept. A null or a name longer than 64 characters is rejected, not truncated.
                if (value == _Name)
        			return;
        		string newName = value;
        		if (IsValidName(newName))
        			_Name = newName;
        		OnPropertyChanged("Name");
            } 
        }

        public virtual string SerialNumber
        {
            get { return _SerialNumber; }
            set
            {
                if (value == _SerialNumber)
        			return;
        		string newSerialNumber = value;
        		// Serial numbers longer than 20 characters, or null, are rejected and the old
        		// value stays. A notification is still raised.
        		if (IsValidSerialNumber(newSerialNumber))
        			_SerialNumber = newSerialNumber;
        		OnPropertyChanged("SerialNumber");
            } 
        }

        public virtual byte PLinkOrder
        {
            get { return _PLinkOrder; }
            set
            {
                if (value == _PLinkOrder)
        			return;
        		byte newPLinkOrder = value;
        		// Values above the range are clamped rather than rejected, so 200 is stored as 32.
        		// After clamping, every value passes IsValidPLinkOrder.
        		if (newPLinkOrder > 32) newPLinkOrder = 32;
        		if (newPLinkOrder < 0) newPLinkOrder = 0;
        		if (IsValidPLinkOrder(newPLinkOrder))
        			_PLinkOrder = newPLinkOrder;
        		OnPropertyChanged("PLinkOrder");
            } 
        }

        public virtual byte OnlinePLinkOrder
        {
            get { return _OnlinePLinkOrder; }
            set
            {
                if (value == _OnlinePLinkOrder)
        			return;
        		byte newOnlinePLinkOrder = value;
        		// Same clamp as PLinkOrder: 200 is stored as 32.
        		if (newOnlinePLinkOrder > 32) newOnlinePLinkOrder = 32;
        		if (newOnlinePLinkOrder < 0) newOnlinePLinkOrder = 0;
        		if (IsValidOnlinePLinkOrder(newOnlinePLinkOrder))
        			_OnlinePLinkOrder = newOnlinePLinkOrder;
        		OnPropertyChanged("OnlinePLinkOrder");
            } 
        }

        public virtual UInt32 LocateTimeout
        {
            get { return _LocateTimeout; }
            set
            {
                if (value == _LocateTimeout)
        			return;
        		UInt32 newLocateTimeout = value;
        		// Clamped into 1..60, so 0 is stored as 1 and 500 as 60. Zero is never stored.
        		if (newLocateTimeout > 60) newLocateTimeout = 60;
        		if (newLocateTimeout < 1) newLocateTimeout = 1;
        		if (IsValidLocateTimeout(newLocateTimeout))
        			_LocateTimeout = newLocateTimeout;
        		OnPropertyChanged("LocateTimeout");
            } 
        }

        public virtual string Version
        {
            get { return _Version; }
            set
            {
                if (value == _Version)
        			return;
        		string newVersion = value;
        		// Versions longer than 20 characters, or null, are rejected and the old value
        		// stays.
        		if (IsValidVersion(newVersion))
        			_Version = newVersion;
        		OnPropertyChanged("Version");
            } 
        }

        public CLocationID LocationID 
        {
            get { return _LocationID;} 
            set 
            { 
                // The given instance is adopted, not copied, so the caller and this object share
                // it.
                _LocationID = value;
                OnPropertyChanged("LocationID"); 
            }
        }

        public CBMACTMicrophone BMACTMicrophone 
        {
            get { return _BMACTMicrophone;} 
            set 
            { 
                // The given instance is adopted, not copied, so the caller and this object share
                // it.
                _BMACTMicrophone = value;
                OnPropertyChanged("BMACTMicrophone"); 
            }
        }

        public CBMACTSpeakerOutput[] BMACTSpeakerOutput 
        {
            get { return _BMACTSpeakerOutput;} 
            set 
            { 
                if (value == null) return;
                // The new array takes the current length, not the length of value, so the number
                // of slots never changes here. A shorter value leaves the trailing slots null, and
                // a longer one makes Array.CopyTo throw ArgumentException. Only references are
                // copied, so the caller and this object share the output instances.
                _BMACTSpeakerOutput = new CBMACTSpeakerOutput[_BMACTSpeakerOutput.Length];
                value.CopyTo(_BMACTSpeakerOutput, 0);
                OnPropertyChanged("BMACTSpeakerOutput"); 
            }
        }


        /// <summary>
        /// These limits drive the IsValid checks below. The setters repeat 32, 1 and 60 as
        /// literals, and SetDefaultValues repeats 30, so a changed bound must be changed in both
        /// places.
        /// </summary>
        public static uint NameMax { get { return 64; } }
        public static uint NameMin { get { return 0; } }
        public static string NameDefault { get { return ""; } }
        public static uint NameIncrement { get { return 1; } }
        public static byte NamePrecision { get { return 1; } }
        public static bool NameReadOnly { get { return false; } }
        public static uint NameArrayCount { get { return 0; } }
        public static string NameDescription { get { return "Name is the user defined name that will be given to an object."; } }
        /// <summary>
        /// The property IDs 0, 108, 238, 460, 258 and 166 appear again as literal case labels in
        /// the six get/set value switches. Both places must change together.
        /// </summary>
        public static uint NamePropertyID { get { return 0; } }
        public static uint SerialNumberMax { get { return 20; } }
        public static uint SerialNumberMin { get { return 0; } }
        public static string SerialNumberDefault { get { return ""; } }
        public static uint SerialNumberIncrement { get { return 1; } }
        public static byte SerialNumberPrecision { get { return 1; } }
        public static bool SerialNumberReadOnly { get { return true; } }
        public static uint SerialNumberArrayCount { get { return 0; } }
        public static string SerialNumberDescription { get { return "SerialNumber returns the serial number of the object."; } }
        public static uint SerialNumberPropertyID { get { return 108; } }
        public static byte PLinkOrderMax { get { return 32; } }
        public static byte PLinkOrderMin { get { return 0; } }
        public static byte PLinkOrderDefault { get { return 0; } }
        public static byte PLinkOrderIncrement { get { return 1; } }
        public static byte PLinkOrderPrecision { get { return 1; } }
        public static bool PLinkOrderReadOnly { get { return false; } }
        public static uint PLinkOrderArrayCount { get { return 0; } }
        public static string PLinkOrderDescription { get { return "Physical index of the plink device (connection index)"; } }
        public static uint PLinkOrderPropertyID { get { return 238; } }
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
        public static uint LocateTimeoutDefault { get { return 30; } }
        public static uint LocateTimeoutIncrement { get { return 1; } }
        public static byte LocateTimeoutPrecision { get { return 1; } }
        public static bool LocateTimeoutReadOnly { get { return false; } }
        public static uint LocateTimeoutArrayCount { get { return 0; } }
        public static string LocateTimeoutDescription { get { return "Property for the Locate command time out"; } }
        public static uint LocateTimeoutPropertyID { get { return 258; } }
        public static uint VersionMax { get { return 20; } }
        public static uint VersionMin { get { return 0; } }
        public static string VersionDefault { get { return ""; } }
        public static uint VersionIncrement { get { return 1; } }
        public static byte VersionPrecision { get { return 1; } }
        public static bool VersionReadOnly { get { return false; } }
        public static uint VersionArrayCount { get { return 0; } }
        public static string VersionDescription { get { return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'"; } }
        public static uint VersionPropertyID { get { return 166; } }
        /*****************************************************************************
        Methods
        *******************************************************************************/
        
        /// <summary>
        /// Sets all the properties of an BMACTDeviceProps object to their default values
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults are applied first, then this class's fields. Assignments go through
            // the setters, so each field whose value differs raises a notification.
            base.SetDefaultValues();
            Name = "";
            SerialNumber = "";
            PLinkOrder = 0;
            OnlinePLinkOrder = 0;
            LocateTimeout = 30;
            Version = "";
            LocationID.SetDefaultValues();
            BMACTMicrophone.SetDefaultValues();
            // Each slot is created if null, then reset, then given its array position as
            // ObjectIndex.
            if (_BMACTSpeakerOutput[0] == null) _BMACTSpeakerOutput[0] = new CBMACTSpeakerOutput();_BMACTSpeakerOutput[0].SetDefaultValues();_BMACTSpeakerOutput[0].ObjectIndex = 0;
            if (_BMACTSpeakerOutput[1] == null) _BMACTSpeakerOutput[1] = new CBMACTSpeakerOutput();_BMACTSpeakerOutput[1].SetDefaultValues();_BMACTSpeakerOutput[1].ObjectIndex = 1;
        }

        /// <summary>
        /// Forces the current object instance to assume the properties of the <paramref name="obj"/>
        /// </summary>
        /// <param name="obj">The object to copy</param>
        public override void SetValues(CBaseObject obj)
        {
            // A null or any object that is not a CBMACTDeviceProps is ignored without error.
            if (obj == null || !(obj is CBMACTDeviceProps))
                return;
            CBMACTDeviceProps tobj = (CBMACTDeviceProps)obj;
            base.SetValues(tobj);
            // Values go through the setters, so clamping, validation and notifications apply.
            // Sub-objects are copied into the existing instances, so references held elsewhere
            // stay valid. Both arrays need non-null entries at 0 and 1.
            Name = tobj.Name;
            SerialNumber = tobj.SerialNumber;
            PLinkOrder = tobj.PLinkOrder;
            OnlinePLinkOrder = tobj.OnlinePLinkOrder;
            LocateTimeout = tobj.LocateTimeout;
            Version = tobj.Version;
            LocationID.SetValues(tobj.LocationID);
            BMACTMicrophone.SetValues(tobj.BMACTMicrophone);
            BMACTSpeakerOutput[0].SetValues(tobj.BMACTSpeakerOutput[0]);
            BMACTSpeakerOutput[1].SetValues(tobj.BMACTSpeakerOutput[1]);

        }

        /// <summary>
        /// Compares two objects for equality, the result is true if the value of every property in the object are equal, false otherwise
        /// </summary>
        /// <param name="other">the object to compare</param>
        /// <returns><see langword="true"/> if the two objects are equal</returns>
        public override bool Equals(object other) 
        {
            // A null or another type compares unequal. If the base comparison fails, the fields
            // here are not examined.
            CBMACTDeviceProps tobj = other as CBMACTDeviceProps;
            if (tobj == null)
                return false;

            bool status = true;
            status &= base.Equals(other);
            if (!status)
                return status;
            status &= (Name == tobj.Name);
            status &= (SerialNumber == tobj.SerialNumber);
            status &= (PLinkOrder == tobj.PLinkOrder);
            status &= (OnlinePLinkOrder == tobj.OnlinePLinkOrder);
            status &= (LocateTimeout == tobj.LocateTimeout);
            status &= (Version == tobj.Version);
            status &= LocationID.Equals(tobj.LocationID);
            status &= BMACTMicrophone.Equals(tobj.BMACTMicrophone);
            status &= BMACTSpeakerOutput[0].Equals(tobj.BMACTSpeakerOutput[0]);
            status &= BMACTSpeakerOutput[1].Equals(tobj.BMACTSpeakerOutput[1]);
            return status;
        }

        /// <summary>
        /// A hash function for CBMACTDeviceProps
        /// </summary>
        /// <returns>a hash code for the current CBMACTDeviceProps</returns>
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Returns true if the base object or any one of the properties of this object holds a valid value
        /// </summary>
        /// <returns><see langword="true"/> if the base object or at least one property passes its validity test</returns>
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
        /// Sets the location ID nodes of this instance and passes them on to all sub-objects
        /// </summary>
        /// <param name="nodes">The ID nodes of the parent object</param>
        /// <param name="addNode">If true the node of this object will be added to the stack
        /// otherwise it is replacing the previous stack</param>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode  = true)
        {
            // When addNode is false, nodes is only checked for null. The children are then
            // re-based on this object's existing LocationID.
            if (nodes == null) return;

            ///add the node to this object as well if the add flag is set
            if (addNode)
            {
                // This object's node (ObjectIndex, type 1162) is appended to the parent path. A
                // 2-node parent path gives this object a 3-node path, and that path is handed to
                // the microphone and both speakers.
                CIDNode childnode = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.BMACTDeviceProps };
                CIDNode[] tmp = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tmp[i] = nodes[i];
                }
                tmp[tmp.Length - 1] = childnode;
                LocationID.IDNode = tmp;
            }
            BMACTMicrophone.SetLocationNodes(LocationID.IDNode, true);
            foreach (CBMACTSpeakerOutput spkr in _BMACTSpeakerOutput)
            {
                spkr.SetLocationNodes(LocationID.IDNode, true);
            }
        }

        /// <summary>
        /// Gets a reference to the child object with ID <paramref name="locationid"/> from this object instance
        /// </summary>
        /// <param name="locationid">The ID node path of the descendent object to retrieve</param>
        /// <returns>a reference to the descendent CBaseObject</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject ret = null;
            if (locationid == null)
                return ret;
            CLocationID lid = LocationID;
            // A requested path shorter than this object's path cannot point at this object or a
            // descendant. For this object at [A,B]: [A,B] returns this, [A,B,C] is searched in the
            // children, and [A] or [A,X,C] returns null. The length check also keeps the loop
            // index inside locationid.IDNode.
            if (lid.IDNode.Length > locationid.IDNode.Length)
                return ret;
            bool pathIsValid = true;
            for (ushort i = 0; i < lid.IDNode.Length; i++)
            {
                if (!lid.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    pathIsValid = false;
                    break;
                }
            }
            if (pathIsValid)
            {
                if (locationid.IDNode.Length > lid.IDNode.Length)
                    ret = GetObjectFromChild(locationid);
                else
                    ret = this;
            }
            return ret;
        }

        /// <summary>
        /// Sets a child object with ID <paramref name="locationid"/> of this object instance with ID <paramref name="locationid"/> to the value of <paramref name="obj"/>
        /// </summary>
        /// <param name="locationid">The ID node path of the descendent object to retrieve</param>
        /// <param name="obj">The object to set</param>
        /// <returns>true if the object was found and set successfully</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool ret = false;
            if (locationid == null)
                return ret;
            // On an exact match, obj's values are copied into this instance. A matching descendant
            // is updated the same way. obj itself is never stored, so the tree keeps its own
            // instances.
            if (LocationID.Equals(locationid))
            {
                SetValues(obj);
                ret = true;

            }
            else
            {
                CBaseObject child = GetObject(locationid);

                if (child != null)
                {
                    child.SetValues(obj);
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Sets a descendent object of this object instance to the value of <paramref name="obj"/> that is
        /// local to the room being looked at with a locationID of <paramref name="roomlocationid"/>
        /// </summary>
        /// <param name="roomlocationid">The ID node path of the root object to move the objects children into</param>
        /// <param name="obj">The object to set</param>
        /// <returns>true if the object was found and set successfully</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool ret = false;
            if (roomlocationid == null)
                return ret;
            return ret;
        }

        /// <summary>
        /// Gets the value of the property <paramref name="propertyid"/> of the object identified by <paramref name="locationid"/>
        /// </summary>
        /// <param name="locationid">The node ID of the object to read</param>
        /// <param name="propertyid">The ID of the property to read</param>
        /// <returns></returns>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
             object value = null;
             dynamic childobj = GetObject(locationid);
             if (childobj != null)
             {
                 if (childobj is CBMACTDeviceProps)
                 {
                     // A property ID not listed here returns null. Unlike SetValue, there is no
                     // fallback to the base class.
                     switch (propertyid)
                     {
                         case 0://CBMACTDeviceProps.NamePropertyID:
                            value = Name;
                            break;
                         case 108://CBMACTDeviceProps.SerialNumberPropertyID:
                            value = SerialNumber;
                            break;
                         case 238://CBMACTDeviceProps.PLinkOrderPropertyID:
                            value = PLinkOrder;
                            break;
                         case 460://CBMACTDeviceProps.OnlinePLinkOrderPropertyID:
                            value = OnlinePLinkOrder;
                            break;
                         case 258://CBMACTDeviceProps.LocateTimeoutPropertyID:
                            value = LocateTimeout;
                            break;
                         case 166://CBMACTDeviceProps.VersionPropertyID:
                            value = Version;
                            break;
                     }
                 }
                 else
                    value = childobj.GetValue(locationid, propertyid);


             }

             return value;
        }


        /// <summary>
        /// Similar to <see cref="GetValue"/> but will use the room location ID to get the value of the property
        /// <paramref name="propertyid"/> of the sub object identified by <paramref name="roomlocationid"/>
        /// </summary>
        /// <param name="roomlocationid">The room <see cref="CLocationID"/> of the sub object to read</param>
        /// <param name="propertyid">The <see cref="Constants"/> ID of the object property to retrieve</param>
        /// <returns></returns>
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            object value = null;
            dynamic childobj = GetRoomObject(roomlocationid);
            if (childobj != null)
            {
                if (childobj is CBMACTDeviceProps)
                {
                    // Same property table as GetValue, reached through the room lookup. Unknown
                    // IDs return null.
                    switch (propertyid)
                    {
                        case 0://CBMACTDeviceProps.NamePropertyID:
                            value = Name;
                            break;
                        case 108://CBMACTDeviceProps.SerialNumberPropertyID:
                            value = SerialNumber;
                            break;
                        case 238://CBMACTDeviceProps.PLinkOrderPropertyID:
                            value = PLinkOrder;
                            break;
                        case 460://CBMACTDeviceProps.OnlinePLinkOrderPropertyID:
                            value = OnlinePLinkOrder;
                            break;
                        case 258://CBMACTDeviceProps.LocateTimeoutPropertyID:
                            value = LocateTimeout;
                            break;
                        case 166://CBMACTDeviceProps.VersionPropertyID:
                            value = Version;
                            break;
                    }
                }
                else
                    value = childobj.GetRoomValue(roomlocationid, propertyid);


            }

            return value;
        }

        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            object value = null;
            dynamic childobj = GetStackObject(stacklocationid);
            if (childobj != null)
            {
                if (childobj is CBMACTDeviceProps)
                {
                    // Same property table as GetValue, reached through the stack lookup.
                    switch (propertyid)
                    {
                        case 0://CBMACTDeviceProps.NamePropertyID:
                            value = Name;
                            break;
                        case 108://CBMACTDeviceProps.SerialNumberPropertyID:
                            value = SerialNumber;
                            break;
                        case 238://CBMACTDeviceProps.PLinkOrderPropertyID:
                            value = PLinkOrder;
                            break;
                        case 460://CBMACTDeviceProps.OnlinePLinkOrderPropertyID:
                            value = OnlinePLinkOrder;
                            break;
                        case 258://CBMACTDeviceProps.LocateTimeoutPropertyID:
                            value = LocateTimeout;
                            break;
                        case 166://CBMACTDeviceProps.VersionPropertyID:
                            value = Version;
                            break;
                    }
                }
                else
                    value = childobj.GetStackValue(stacklocationid, propertyid);


            }

            return value;
        }
        /// <summary>
        /// Works as the opposite of <see cref="GetValue"/>
        /// </summary>
        /// <param name="locationid">The object to alter relative to this objects current position in the group hierarchy</param>
        /// <param name="propertyid">The object property to alter</param>
        /// <param name="value">The new value to set</param>
        /// <returns></returns>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool ret = false;
            dynamic childobj = GetObject(locationid);
            if (childobj != null)
            {
                if (childobj is CBMACTDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0://CBMACTDeviceProps.NamePropertyID:
                            // Conversions use the en-US culture, so parsing does not depend on the
                            // thread's culture. A true result means the ID was recognised, not
                            // that the value was kept: a rejected name still returns true. For the
                            // byte IDs, "40" is stored as 32 through the clamp, and text above 255
                            // throws OverflowException.
                            Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 108://CBMACTDeviceProps.SerialNumberPropertyID:
                            SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 238://CBMACTDeviceProps.PLinkOrderPropertyID:
                            PLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 460://CBMACTDeviceProps.OnlinePLinkOrderPropertyID:
                            OnlinePLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 258://CBMACTDeviceProps.LocateTimeoutPropertyID:
                            LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 166://CBMACTDeviceProps.VersionPropertyID:
                            Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        // IDs this class does not own are handed to the base class, which decides
                        // the result.
                        default:
                            ret = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                    ret = childobj.SetValue(locationid, propertyid, value);


            }

            return ret;
        }

        /// <summary>
        /// Similar to <see cref="SetValue"/> but will use the room location ID to set the value of the property
        /// <paramref name="propertyid"/> of the sub object identified by <paramref name="roomlocationid"/>
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <param name="propertyid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, object value)
        {
            bool ret = false;
            dynamic childobj = GetRoomObject(roomlocationid);
            if (childobj != null)
            {
                if (childobj is CBMACTDeviceProps)
                {
                    // Same conversions and result rules as SetValue, reached through the room
                    // lookup.
                    switch (propertyid)
                    {
                        case 0://CBMACTDeviceProps.NamePropertyID:
                            Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 108://CBMACTDeviceProps.SerialNumberPropertyID:
                            SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 238://CBMACTDeviceProps.PLinkOrderPropertyID:
                            PLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 460://CBMACTDeviceProps.OnlinePLinkOrderPropertyID:
                            OnlinePLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 258://CBMACTDeviceProps.LocateTimeoutPropertyID:
                            LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 166://CBMACTDeviceProps.VersionPropertyID:
                            Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                    ret = childobj.SetRoomValue(roomlocationid, propertyid, value);


            }

            return ret;
        }

        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, object value)
        {
            bool ret = false;
            dynamic childobj = GetStackObject(stacklocationid);
            if (childobj != null)
            {
                if (childobj is CBMACTDeviceProps)
                {
                    // Same conversions and result rules as SetValue, reached through the stack
                    // lookup.
                    switch (propertyid)
                    {
                        case 0://CBMACTDeviceProps.NamePropertyID:
                            Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 108://CBMACTDeviceProps.SerialNumberPropertyID:
                            SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 238://CBMACTDeviceProps.PLinkOrderPropertyID:
                            PLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 460://CBMACTDeviceProps.OnlinePLinkOrderPropertyID:
                            OnlinePLinkOrder = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 258://CBMACTDeviceProps.LocateTimeoutPropertyID:
                            LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 166://CBMACTDeviceProps.VersionPropertyID:
                            Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                    ret = childobj.SetStackValue(stacklocationid, propertyid, value);


            }

            return ret;
        }

        /// <summary>
        /// Creates and returns a reference to a copy of this object
        /// </summary>
        /// <returns></returns>
        public override CBaseObject Clone()
        {
            // The copy constructor builds fresh sub-objects in this() and copies values into them.
            // The clone therefore does not share microphone, speaker or location instances with
            // the source.
            return new CBMACTDeviceProps(this);
        }

        /// <summary>
        /// Gets a reference to the room object with ID <paramref name="locationid"/> from this object instance
        /// </summary>
        /// <param name="locationid">The ID node path of the descendent object to retrieve</param>
        /// <returns>a reference to the descendent CBaseObject</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject ret = null;
            // The room lookup searches only the children: the microphone first, then the speakers
            // in array order. The first non-null result wins, and this object itself is never
            // returned.
            if (ret == null)            ret = BMACTMicrophone.GetRoomObject(locationid);
            if (ret == null)
            {
                foreach (CBMACTSpeakerOutput spkr in _BMACTSpeakerOutput)
                {
                    ret = spkr.GetRoomObject(locationid);
                    if (ret != null)
                        break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Sets a descendent room object with node Parent ID <paramref name="parentlocationid"/> of this object instance to the value of <paramref name="obj"/>
        /// </summary>
        /// <param name="parentlocationid">The Parent ID node path of the descendent object to retrieve</param>
        /// <param name="obj">the object to set the value with</param>
        /// <returns></returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool ret = false;
            // A null obj returns false before any child sees it. The search stops at the first
            // child that reports success.
            if (obj == null)
                return false;
            if (!ret)            ret = BMACTMicrophone.SetRoomObjectByParent(parentlocationid, obj);
            if (!ret)
            {
                foreach (CBMACTSpeakerOutput spkr in _BMACTSpeakerOutput)
                {
                    ret = spkr.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret)
                        break;
                }
            }
            return ret;
        }
        /// <summary>
        /// removes a descendent object with room location ID <paramref name="rmlocationid"/> of this object instance.
        /// </summary>
        /// <param name="parentlocationid">The Parent ID node path of the descendent object to retrieve</param>
        /// <param name="rmlocationid">the room location ID of the object to remove</param>
        /// <returns></returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool ret = false;
            ret = LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            ret = ret || BMACTMicrophone.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (CBMACTSpeakerOutput spkr in _BMACTSpeakerOutput)
            {
                ret = ret || spkr.RemoveRoomObject(parentlocationid, rmlocationid);
                if (ret)
                    break;
            }
            return ret;
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;

            CIDNode[] lnodes = nodes;
            if (addNode)
            {
                // This appends this object's own last path node rather than creating a new one.
                // LocationID.IDNode must be non-empty, or Last() throws InvalidOperationException.
                // Append builds a new sequence, so the caller's array is untouched.
                lnodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
            }
            BMACTMicrophone.SetRoomLocationNodes(lnodes, true, false);
            foreach (CBMACTSpeakerOutput e in _BMACTSpeakerOutput)
            {
                if (e != null)
                e.SetRoomLocationNodes(lnodes, true, true);
            }
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            // The stack path is passed on unchanged; this object adds no node of its own.
            BMACTMicrophone.SetStackLocationNodes(nodes, addNode);
            foreach (CBMACTSpeakerOutput spkr in _BMACTSpeakerOutput)
            {
                if (spkr != null)
                {
                    spkr.SetStackLocationNodes(nodes, addNode);
                }
            }
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject ret = null;
            // The stack lookup also searches only the children, microphone first, and the first
            // non-null result wins.
            if (ret == null)            ret = BMACTMicrophone.GetStackObject(locationid);
            if (ret == null)
            {
                foreach (CBMACTSpeakerOutput spkr in _BMACTSpeakerOutput)
                {
                    ret = spkr.GetStackObject(locationid);
                    if (ret != null)
                        break;
                }
            }
            return ret;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool ret = false;
            if (stacklocationid == null)
                return ret;
            return ret;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;

            // Base-level removal runs before this object's own parts are checked.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // The location path is reset to an empty one only on an exact match with this object.
            if (LocationID.Equals(locationid))
            {
                LocationID = new CLocationID();
            }
            // The microphone is replaced by a fresh default instance when it is the target.
            // Otherwise the removal is passed down to it.
            if (BMACTMicrophone.LocationID.Equals(locationid))
            {
                BMACTMicrophone = new CBMACTMicrophone();
            }
            else
                BMACTMicrophone.RemoveObjectAndChildren(locationid, exactMatch);

            bool changed = false;
            for (int y = 0; y < BMACTSpeakerOutput.Length; y++)
            {
                if (BMACTSpeakerOutput[y].LocationID.Equals(locationid))
                {
                    BMACTSpeakerOutput[y] = null;
                    changed = true;
                }
                else
                {
                    bool pathIsValid = true;
                    // This compares every node of the shorter path. For a speaker at [A,B,C] and a
                    // target [A,B], Min(3,2) = 2 nodes (A and B) are compared, they match, and the
                    // speaker is dropped unless exactMatch is set.
                    for (int i = 0; i < Math.Min(BMACTSpeakerOutput[y].LocationID.IDNode.Length, locationid.IDNode.Length); i++)
                    {
                        if (!BMACTSpeakerOutput[y].LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                        {
                            pathIsValid = false;
                            break;
                        }
                    }
                    if (pathIsValid && !exactMatch)
                    {
                        BMACTSpeakerOutput[y] = null;
                        changed = true;
                    }
                    else
                    {
                        BMACTSpeakerOutput[y].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }

            if (changed)
            {
                // A removed slot gets a fresh default output with the slot's index, so slots
                // [removed, S] become [new, S] and no slot is left null.
                for (int y = 0; y < BMACTSpeakerOutput.Length; y++)
                    if (BMACTSpeakerOutput[y] == null) BMACTSpeakerOutput[y] = new CBMACTSpeakerOutput { ObjectIndex = (uint)y };
                OnPropertyChanged("BMACTSpeakerOutput");
            }
        }
        /// <summary>
        /// Sets a single <see cref="CBMACTDeviceProps"/> property to the supplied value using the sting name as an identifier
        /// </summary>
        /// <param name="name"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Every name handled in this switch returns true. Unknown names return whatever the
            // base class reports.
            bool ret = true;
            switch (name)
            {
                case "Name":
                    // These are direct casts, so obj must hold the exact type. A boxed int for
                    // PLinkOrder throws InvalidCastException, and null for a byte or uint throws
                    // NullReferenceException. A null string passes the cast, and the setter then
                    // rejects it.
                    Name = (string)obj;
                    break;
                case "SerialNumber":
                    SerialNumber = (string)obj;
                    break;
                case "PLinkOrder":
                    PLinkOrder = (byte)obj;
                    break;
                case "OnlinePLinkOrder":
                    OnlinePLinkOrder = (byte)obj;
                    break;
                case "LocateTimeout":
                    LocateTimeout = (uint)obj;
                    break;
                case "Version":
                    Version = (string)obj;
                    break;
                case "LocationID":
                    // LocationID and BMACTMicrophone adopt the given instance. The speaker array
                    // is copied through its setter.
                    LocationID = (CLocationID)obj;
                    break;
                case "BMACTMicrophone":
                    BMACTMicrophone = (CBMACTMicrophone)obj;
                    break;
                case "BMACTSpeakerOutput":
                    BMACTSpeakerOutput = (CBMACTSpeakerOutput[])obj;
                    break;
                default:
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Gets a single <see cref="CBMACTDeviceProps"/> property to the supplied value using the sting name as an identifier
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Name":
                    return Name;
                case "SerialNumber":
                    return SerialNumber;
                case "PLinkOrder":
                    return PLinkOrder;
                case "OnlinePLinkOrder":
                    return OnlinePLinkOrder;
                case "LocateTimeout":
                    return LocateTimeout;
                case "Version":
                    return Version;
                case "LocationID":
                    // The live sub-objects and the live array are returned, not copies.
                    return LocationID;
                case "BMACTMicrophone":
                    return BMACTMicrophone;
                case "BMACTSpeakerOutput":
                    return BMACTSpeakerOutput;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Converts the <see cref="CBMACTDeviceProps"/> properties to XML
        /// </summary>
        /// <param name="rootNode">the node to add the child nodes to </param>
        /// <param name="name">a name to give to the XML node</param>
        /// <returns>Returns <c>true</c> if rootNode is not null</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", UInt32 index = 0)
        {
            if (rootNode == null)
                return false;

            bool ret;

            try
            {

                // The element is named "BMACTDeviceProps", or name plus "_BMACTDeviceProps", so
                // "Dev" gives "Dev_BMACTDeviceProps". FromXml accepts the matching plain and
                // doubled child names.
                var node = new XElement((String.IsNullOrEmpty(name)) ? "BMACTDeviceProps" : name + "_BMACTDeviceProps");
                node.SetAttributeValue("XmlArrayIndex", index);
                ret = base.ToXml(ref node);
                if (!ret)
                    return ret;
                node.SetAttributeValue("Name", Name);
                node.SetAttributeValue("SerialNumber", SerialNumber);
                node.SetAttributeValue("PLinkOrder", PLinkOrder);
                node.SetAttributeValue("OnlinePLinkOrder", OnlinePLinkOrder);
                node.SetAttributeValue("LocateTimeout", LocateTimeout);
                node.SetAttributeValue("Version", Version);
                // SetAttributeValue replaces an attribute of the same name. FromXml preserves only
                // names it does not recognise, so preserved attributes do not collide with the
                // ones written above.
                foreach (XAttribute attr in _UnknownAttributes)
                {
                    node.SetAttributeValue(attr.Name, attr.Value);
                }

                if (LocationID != null)
                {
                    ret = LocationID.ToXml(ref node, "LocationID");
                    if (!ret)
                        return ret;
                }
                if (BMACTMicrophone != null)
                {
                    ret = BMACTMicrophone.ToXml(ref node, "BMACTMicrophone");
                    if (!ret)
                        return ret;
                }
                if (BMACTSpeakerOutput[0] != null)
                {
                    ret = BMACTSpeakerOutput[0].ToXml(ref node, "BMACTSpeakerOutput");
                    if (!ret)
                        return ret;
                }
                if (BMACTSpeakerOutput[1] != null)
                {
                    // The second speaker is written with XmlArrayIndex 1, which FromXml uses to
                    // choose its slot.
                    ret = BMACTSpeakerOutput[1].ToXml(ref node, "BMACTSpeakerOutput", 1);
                    if (!ret)
                        return ret;
                }
                foreach (var n in _UnknownNodes)
                {
                    // LINQ to XML clones a node that already has a parent when it is added. The
                    // preserved nodes therefore stay in the document they were read from, and a
                    // copy is written here.
                    node.Add(n);
                }

                // The element is attached to rootNode only after every part has been written, so
                // an early return or caught exception leaves rootNode unchanged.
                rootNode.Add(node);
                
            }
            catch (ArgumentException)
            {
                // An ArgumentException while building the element is reported as false rather than
                // thrown.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Reads the contents of XML <paramref name="rootNode"/> and copies the values of the <see cref="CBMACTDeviceProps"/> properties to this object.
        /// If <paramref name="isCopy"/> is <c>true</c> the name and the location ID will not be overwritten.  isCopy should be set to <c>false</c> when the XML
        /// was generated from another instance of an object, like in a configuration file for example.  isCopy should be set to <c>true</c> when an object
        /// is copied, such as in the instance of ctrl+c/ctrl+v.
        /// </summary>
        /// <param name="rootNode">The XML node containing the BMACTDeviceProps properties to parse</param>
        /// <param name="name">An optional name whose value may provide additional context for the parsing operation</param>
        /// <param name="isCopy">whether the intent of reading the XML is to perform a value or location ID - sensitive copy operation</param>
        /// <param name="sendNotifications">whether property change notifications should be fired</param>
        /// <returns>Returns <c>true</c> if no errors reading the XML were encountered, <c>false</c> otherwise</returns>
        public override bool FromXml(XElement rootNode, string name = "",  bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            bool ret = true;
            if (rootNode == null)
                return false;
            UInt32 arrayIndex = 0;

            // The preserved unknown items are cleared first, so loading twice does not pile up
            // leftovers from an earlier document.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With notifications off, the setters below stay quiet. A single "CBMACTDeviceProps"
            // change is raised once parsing finishes.
            if (!sendNotifications) _SendNotification = false;
            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "Name":
                        // Blank or whitespace attributes are skipped and the current value is
                        // kept; IsNullOrWhiteSpace already covers the empty case. On a copy the
                        // name is never taken from the XML, so a pasted object keeps its own name.
                        if (!isCopy && !(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                        {
                            Name = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case "SerialNumber":
                        if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                        {
                            SerialNumber = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case "PLinkOrder":
                        if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                        {
                            // Convert.ToByte throws OverflowException for text above 255 before
                            // the setter can clamp. "40" parses to 40, and the setter then stores
                            // 32.
                            PLinkOrder = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case "OnlinePLinkOrder":
                        if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                        {
                            OnlinePLinkOrder = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case "LocateTimeout":
                        if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                        {
                            LocateTimeout = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case "Version":
                        if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                        {
                            Version = Convert.ToString(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                        {
                            arrayIndex = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    default:
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }

            // Elements() yields element nodes only, so text and comment nodes are skipped.
            foreach (XElement node in rootNode.Elements())
            {

                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":

                        // A failing part stops the load at once and returns false. Parts read
                        // before it keep their new values.
                        ret = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!ret) { if (!sendNotifications) _SendNotification = true; return ret; }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // On a copy the stored location path is left alone, so the copied object
                        // keeps its own place in the hierarchy.
                        if (isCopy)
                            continue;
                        ret = LocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!ret) { if (!sendNotifications) _SendNotification = true; return ret; }
                        break;
                    case "BMACTMicrophone":
                    case "BMACTMicrophone_BMACTMicrophone":

                        ret = BMACTMicrophone.FromXml(node, "", isCopy, sendNotifications);
                        if (!ret) { if (!sendNotifications) _SendNotification = true; return ret; }
                        break;
                    case "BMACTSpeakerOutput":
                    case "BMACTSpeakerOutput_BMACTSpeakerOutput":
                        // Each speaker element must carry an XmlArrayIndex attribute. Its value
                        // picks the slot to load, so it must lie inside the array bounds (ToXml
                        // writes 0 and 1). This overwrites any index read from the root's own
                        // attributes.
                        arrayIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        ret = BMACTSpeakerOutput[arrayIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!ret) { if (!sendNotifications) _SendNotification = true; return ret; }
                        break;

                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            // This re-enables notifications and raises the single aggregate change, only when they
            // were turned off above.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CBMACTDeviceProps");
            }

            return ret;
        }

        public override void ClearExtraNodes()
        {
            // Preserved unknown XML is cleared at every level, so the next ToXml writes only known
            // content.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            BMACTMicrophone.ClearExtraNodes();
            BMACTSpeakerOutput[0].ClearExtraNodes();
            BMACTSpeakerOutput[1].ClearExtraNodes();
        }

        // returns true if this setting passes the test of being given to the object or XML
        protected static bool IsValidName(String name)
        {
            bool ret = true;
            // Length limits are inclusive. An empty string passes because the minimum is 0; null
            // always fails.
            if (name == null || name.Length < CBMACTDeviceProps.NameMin || name.Length > CBMACTDeviceProps.NameMax)
                ret = false;
            return ret;
        }
        // returns true if this setting passes the test of being given to the object or XML
        protected static bool IsValidSerialNumber(String serialnumber)
        {
            bool ret = true;
            if (serialnumber == null || serialnumber.Length < CBMACTDeviceProps.SerialNumberMin || serialnumber.Length > CBMACTDeviceProps.SerialNumberMax)
                ret = false;
            return ret;
        }
        // returns true if this setting passes the test of being given to the object or XML
        protected static bool IsValidPLinkOrder(byte plinkorder)
        {
            bool ret = true;
            // With an increment of 1 the step test never fails. The maximum is exempt from the
            // step test, so a bound off the step grid stays valid.
            if (plinkorder < CBMACTDeviceProps.PLinkOrderMin || plinkorder > CBMACTDeviceProps.PLinkOrderMax)
                ret = false;
            else if ((plinkorder % CBMACTDeviceProps.PLinkOrderIncrement) != 0 && plinkorder != CBMACTDeviceProps.PLinkOrderMax)
                ret = false;
            return ret;
        }
        // returns true if this setting passes the test of being given to the object or XML
        protected static bool IsValidOnlinePLinkOrder(byte onlineplinkorder)
        {
            bool ret = true;
            if (onlineplinkorder < CBMACTDeviceProps.OnlinePLinkOrderMin || onlineplinkorder > CBMACTDeviceProps.OnlinePLinkOrderMax)
                ret = false;
            else if ((onlineplinkorder % CBMACTDeviceProps.OnlinePLinkOrderIncrement) != 0 && onlineplinkorder != CBMACTDeviceProps.OnlinePLinkOrderMax)
                ret = false;
            return ret;
        }
        // returns true if this setting passes the test of being given to the object or XML
        protected static bool IsValidLocateTimeout(UInt32 locatetimeout)
        {
            bool ret = true;
            // Steps are counted from the minimum. With a minimum of 1 and an increment of 1, every
            // value in 1..60 passes.
            if (locatetimeout < CBMACTDeviceProps.LocateTimeoutMin || locatetimeout > CBMACTDeviceProps.LocateTimeoutMax)
                ret = false;
            else if ((locatetimeout - CBMACTDeviceProps.LocateTimeoutMin) % CBMACTDeviceProps.LocateTimeoutIncrement != 0 && locatetimeout != CBMACTDeviceProps.LocateTimeoutMax)
                ret = false;
            return ret;
        }
        // returns true if this setting passes the test of being given to the object or XML
        protected static bool IsValidVersion(String version)
        {
            bool ret = true;
            if (version == null || version.Length < CBMACTDeviceProps.VersionMin || version.Length > CBMACTDeviceProps.VersionMax)
                ret = false;
            return ret;
        }
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }
        public bool BMACTMicrophoneEquals(CBMACTMicrophone other)
        {
            return BMACTMicrophone.Equals(other);
        }
        public bool BMACTSpeakerOutputEquals (CBMACTSpeakerOutput[] other)
        {
            bool ret = true;
            // A null array or a different length compares unequal. Two empty arrays compare equal.
            if (other == null || BMACTSpeakerOutput.Length != other.Length)
                return false;
            for (int i = 0; i < other.Length; i++)
            {
                ret = BMACTSpeakerOutput[i].Equals(other[i]);
                if (!ret)
                    break;
            }
            return ret;
        }
        // searches the child object for the object identified by locationid
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {   
            CBaseObject ret = null;
            
            // The microphone is searched first, then the speakers in array order, and the first
            // match wins.
            if (ret == null)
                ret = BMACTMicrophone.GetObject(locationid);
            if (ret == null)
            {
                for (int i = 0; i < _BMACTSpeakerOutput.Length;i++)
                {
                    ret = BMACTSpeakerOutput[i].GetObject(locationid);
                    if (ret != null)
                        break;
                }
            }
            return ret;
            
        }
        // searches the child object for the object value identified by locationid
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object ret = null;

            // The location object is asked first, before the microphone and speakers.
            if (ret == null)
                ret = LocationID.GetRoomObject(roomlocationid);
            if (ret == null)
                ret = BMACTMicrophone.GetRoomObject(roomlocationid);
            if (ret == null)
            {
                for (int i = 0; i < _BMACTSpeakerOutput.Length; i++)
                {
                    ret = BMACTSpeakerOutput[i].GetRoomObject(roomlocationid);
                    if (ret != null)
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// This is an empty hook. It runs at the end of the default constructor and again in the
        /// copy constructor.
        /// </summary>
        public void ExtInitializer() { }
    }
}
