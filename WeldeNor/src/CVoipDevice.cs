using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// VoipDevice
    /// </summary>
    public class CVoipDevice : CBaseObject, INotifyPropertyChanged
    {
        #region Members

        private uint _VoipMode;
        private bool _VoipSipLogEnable;
        private byte _VoipLanPort;

        /// <summary>
        /// Index 0 holds the primary LAN values and index 1 the secondary. SetValues, Equals, ToXml
        /// and ClearExtraNodes index both slots directly.
        /// </summary>
        private CEthernetValues[] _EthernetValues = new CEthernetValues[2];
        private CLocationID _LocationID = new CLocationID();
        private CVoipVlan _VoipVlan = new CVoipVlan(); // only val for PrimaryLan

        #endregion

        #region Constructors

        public CVoipDevice()
        {
            // Both slots are filled before SetDefaultValues, which also recreates a null slot.
            EthernetValues[0] = new CEthernetValues(); // value for primary lan
            EthernetValues[1] = new CEthernetValues(); // value for secondary lan

            // Set as default values
            SetDefaultValues();

            // Manual add-in initializer
            ExtInitializer();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="voipdevice"></param>
        public CVoipDevice(CVoipDevice voipdevice)
            : this()
        {
            // Copy values from given object
            SetValues(voipdevice);

            // Manual add-in initializer
            ExtInitializer();
        }

        /// <summary>
        /// XML constructor
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        public CVoipDevice(ref XElement rootNode, string name = "")
            : this()
        {
            // ToXml writes this freshly defaulted object as a new child of rootNode; nothing is
            // read from rootNode.
            ToXml(ref rootNode, name);
        }

        #endregion

        #region CBaseObject

        /// <summary>
        /// DataType is the type of the data object it is bound to
        /// </summary>
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.VoipDevice; }
        }

        // Type of voip device (0=SIP, 1=Skype)
        public virtual uint VoipMode
        {
            set
            {
                // Do nothing if null or the same
                if (value == _VoipMode)
                    return;

                // Setting 9 stores 5. Every value from 0 to 5 passes IsValidVoipMode with
                // increment 1, so the clamped value is always stored. The early return compares
                // the raw value, so setting 9 while 5 is stored still notifies.
                uint tmpValue = value;

                // Check for max
                if (tmpValue > VoipModeMax)
                    tmpValue = VoipModeMax;

                // Check for min
                if (tmpValue < VoipModeMin)
                    tmpValue = VoipModeMin;

                // Do not need to check decimals since decimals = 0

                // If it is valid then save, else do nothing
                if (IsValidVoipMode(tmpValue))
                    _VoipMode = tmpValue;

                // Notify changes
                OnPropertyChanged(nameof(VoipMode));
            }
            get { return _VoipMode; }
        }

        // Enable/Disable VoIP SIP Log
        public virtual bool VoipSipLogEnable
        {
            set
            {
                // Do nothing if null or the same
                if (value == _VoipSipLogEnable)
                    return;

                // Both true and false pass IsValidVoipSipLogEnable, so any change is stored and
                // notified.
                bool tmpValue = value;

                // Check for max
                // Nothing to check

                // Check for min
                // Nothing to check

                // Do not need to check decimals since decimals = 0

                // If it is valid then save, else do nothing
                if (IsValidVoipSipLogEnable(tmpValue))
                    _VoipSipLogEnable = tmpValue;

                // Notify changes
                OnPropertyChanged(nameof(VoipSipLogEnable));
            }
            get { return _VoipSipLogEnable; }
        }

        // Which LAN port is voip going to use (ethernet vs voip)
        public virtual byte VoipLanPort
        {
            set
            {
                // Do nothing if null or the same
                if (value == _VoipLanPort)
                    return;

                // Setting 200 stores 1. Both 0 and 1 pass IsValidVoipLanPort, so the clamped value
                // is always stored.
                byte tmpValue = value;

                // Check for max
                if (tmpValue > VoipLanPortMax)
                    tmpValue = VoipLanPortMax;

                // Check for min
                if (tmpValue < VoipLanPortMin)
                    tmpValue = VoipLanPortMin;

                // Do not need to check decimals since decimals = 0

                // If it is valid then save, else do nothing
                if (IsValidVoipLanPort(tmpValue))
                    _VoipLanPort = tmpValue;

                // Notify changes
                OnPropertyChanged(nameof(VoipLanPort));
            }
            get { return _VoipLanPort; }
        }

        public CEthernetValues[] EthernetValues
        {
            set
            {
                // Do nothing if null
                if (value == null)
                    return;

                // The new array keeps the current length, not the length of value. A shorter value
                // leaves the trailing slots null, and a longer one makes CopyTo throw
                // ArgumentException. Elements are copied as references, so the caller's
                // CEthernetValues objects become this device's children.
                _EthernetValues = new CEthernetValues[_EthernetValues.Length];
                value?.CopyTo(_EthernetValues, 0);

                OnPropertyChanged(nameof(EthernetValues));
            }
            get => _EthernetValues;
        }
        public CLocationID LocationID
        {
            set
            {
                // There is no null or equality check, so every assignment notifies.
                _LocationID = value;

                // Notify changes
                OnPropertyChanged(nameof(LocationID));
            }
            get => _LocationID;
        }
        public CVoipVlan VoipVlan
        {
            set
            {
                _VoipVlan = value;

                // Notify changes
                OnPropertyChanged(nameof(VoipVlan));
            }
            get => _VoipVlan;
        }

        /// <summary>
        /// VoipMode Max value
        /// </summary>
        public static uint VoipModeMax
        {
            get => 5;
        }
        /// <summary>
        /// VoipMode Min value
        /// </summary>
        public static uint VoipModeMin
        {
            get => 0;
        }
        /// <summary>
        /// Voip Mode Default value
        /// </summary>
        public static uint VoipModeDefault
        {
            get => 0;
        }
        /// <summary>
        /// Increment to the next valid value
        /// </summary>
        public static uint VoipModeIncrement
        {
            get => 1;
        }
        /// <summary>
        /// Precision of the Voip Mode
        /// </summary>
        public static byte VoipModePrecision
        {
            get => 1;
        }
        /// <summary>
        /// ReadOnly status of Voip Mode
        /// </summary>
        public static bool VoipModeReadOnly
        {
            get => false;
        }
        /// <summary>
        /// Size of the array, zero if single Voip Mode
        /// </summary>
        public static uint VoipModeArrayCount
        {
            get => 0;
        }
        /// <summary>
        /// Brief description of Voip Mode units
        /// </summary>
        public static string VoipModeDescription
        {
            get => "Type of voip device (0=SIP, 1=Skype)"; // (ex. Seconds, Meters, Metric Tons, Inches, None, etc)
        }
        /// <summary>
        /// Index into the array of Voip Mode
        /// </summary>
        public static uint VoipModePropertyID
        {
            // 339, 341 and 340 are the ids matched in the GetValue, SetValue and room and stack
            // switches; change them together.
            get => 339;
        }

        /// <summary>
        /// VoipSipLogEnable Max value
        /// </summary>
        public static bool VoipSipLogEnableMax
        {
            get => true;
        }
        /// <summary>
        /// VoipSipLogEnable Min value
        /// </summary>
        public static bool VoipSipLogEnableMin
        {
            get => false;
        }
        /// <summary>
        /// Voip Sip Log Enable Default value
        /// </summary>
        public static bool VoipSipLogEnableDefault
        {
            get => true;
        }
        /// <summary>
        /// Increment to the next valid value
        /// </summary>
        public static bool VoipSipLogEnableIncrement
        {
            get => true;
        }
        /// <summary>
        /// Precision of the Voip Sip Log Enable
        /// </summary>
        public static byte VoipSipLogEnablePrecision
        {
            get => 1;
        }
        /// <summary>
        /// ReadOnly status of Voip Sip Log Enable
        /// </summary>
        public static bool VoipSipLogEnableReadOnly
        {
            get => false;
        }
        /// <summary>
        /// Size of the array, zero if single Voip Sip Log Enable
        /// </summary>
        public static uint VoipSipLogEnableArrayCount
        {
            get => 0;
        }
        /// <summary>
        /// Brief description of Voip Sip Log Enable units
        /// </summary>
        public static string VoipSipLogEnableDescription
        {
            get => "Enable/Disable VoIP SIP Log"; // (ex. Seconds, Meters, Metric Tons, Inches, None, etc)
        }
        /// <summary>
        /// Index into the array of Voip Sip Log Enable
        /// </summary>
        public static uint VoipSipLogEnablePropertyID
        {
            get => 341;
        }

        /// <summary>
        /// VoipLanPort Max value
        /// </summary>
        public static byte VoipLanPortMax
        {
            get => 1;
        }
        /// <summary>
        /// VoipLanPort Min value
        /// </summary>
        public static byte VoipLanPortMin
        {
            get => 0;
        }
        /// <summary>
        /// Voip Lan Port Default value
        /// </summary>
        public static byte VoipLanPortDefault
        {
            get => 0;
        }
        /// <summary>
        /// Increment to the next valid value
        /// </summary>
        public static byte VoipLanPortIncrement
        {
            get => 1;
        }
        /// <summary>
        /// Precision of the Voip Lan Port
        /// </summary>
        public static byte VoipLanPortPrecision
        {
            get => 1;
        }
        /// <summary>
        /// ReadOnly status of Voip Lan Port
        /// </summary>
        public static bool VoipLanPortReadOnly
        {
            get => false;
        }
        /// <summary>
        /// Size of the array, zero if single Voip Lan Port
        /// </summary>
        public static uint VoipLanPortArrayCount
        {
            get => 0;
        }
        /// <summary>
        /// Brief description of Voip Lan Port units
        /// </summary>
        public static string VoipLanPortDescription
        {
            get => "Which LAN port is voip going to use (ethernet vs voip)"; // (ex. Seconds, Meters, Metric Tons, Inches, None, etc)
        }
        /// <summary>
        /// Index into the array of Voip Lan Port
        /// </summary>
        public static uint VoipLanPortPropertyID
        {
            get => 340;
        }

        /// <summary>
        /// Resets all simple values to the defaults
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            // Assigned through the setters, so defaults are clamped and raise notifications.
            VoipMode = VoipModeDefault;
            VoipSipLogEnable = VoipSipLogEnableDefault;
            VoipLanPort = VoipLanPortDefault;

            if (_EthernetValues[0] == null)
                _EthernetValues[0] = new CEthernetValues();
            _EthernetValues[0].SetDefaultValues();
            // Assigned after the reset so the slot index matches its position, whatever
            // SetDefaultValues leaves in ObjectIndex.
            _EthernetValues[0].ObjectIndex = (uint)CEthernetValues.IDSTATINDEXTYPE.STAT_PRIMARY;

            if (_EthernetValues[1] == null)
                _EthernetValues[1] = new CEthernetValues();
            _EthernetValues[1].SetDefaultValues();
            _EthernetValues[1].ObjectIndex = (uint)CEthernetValues.IDSTATINDEXTYPE.STAT_SECONDARY;

            LocationID.SetDefaultValues();
            VoipVlan.SetDefaultValues();
        }

        /// <summary>
        /// Sets all values (including class objects) of the current object
        /// to the object passed in as a parameter
        /// This does not set the location or id
        /// </summary>
        /// <param name="obj"></param>
        public override void SetValues(CBaseObject obj)
        {
            // Check invalid object
            if (obj == null)
                return;

            // Compare object types
            var newObj = obj as CVoipDevice;
            if (newObj == null)
                return;

            // Class object
            base.SetValues(newObj);

            // Simple variables
            VoipMode = newObj.VoipMode;
            VoipSipLogEnable = newObj.VoipSipLogEnable;
            VoipLanPort = newObj.VoipLanPort;

            // Special variables

            EthernetValues[0].SetValues(newObj.EthernetValues[0]);
            // Values are copied into this object's existing children rather than replacing the
            // references, so no child is shared with newObj.
            EthernetValues[1].SetValues(newObj.EthernetValues[1]);

            LocationID.SetValues(newObj.LocationID);
            VoipVlan.SetValues(newObj.VoipVlan);
        }

        /// <summary>
        /// Compares based on all values
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            var otherobj = other as CVoipDevice;

            // base.Equals gets the original argument, not the cast one.
            return (otherobj != null) &&
                   base.Equals(other) &&
                VoipMode == otherobj.VoipMode &&
                VoipSipLogEnable == otherobj.VoipSipLogEnable &&
                VoipLanPort == otherobj.VoipLanPort &&


                EthernetValues[0].Equals(otherobj.EthernetValues[0]) &&
                EthernetValues[1].Equals(otherobj.EthernetValues[1]) &&
                LocationID.Equals(otherobj.LocationID) &&
                VoipVlan.Equals(otherobj.VoipVlan);
        }

        /// <summary>
        /// Compares based on all simple values (not class objects)
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Only base state is hashed. Devices equal under Equals are also equal in base, so
            // they hash alike as long as base keeps hash and equality consistent.
            return base.GetHashCode();
        }

        /// <summary>
        /// Is at least one value valid
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // The setters keep VoipMode and VoipLanPort in range, and the SIP-log check accepts
            // both values, so this returns true regardless of base.IsValid().
            return base.IsValid() ||
                IsValidVoipMode(VoipMode) ||
                IsValidVoipSipLogEnable(VoipSipLogEnable) ||
                IsValidVoipLanPort(VoipLanPort);
        }

        /// <summary>
        /// Set the locationid nodes of this object and all children
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="addNode"></param>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Check invalid argument
            if (nodes == null)
                return;

            // Add an ID struct to the node array
            if (addNode)
            {
                // Create node
                var node = new CIDNode
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.VoipDevice
                };

                // Concatenate nodes
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int ii = 0; ii < nodes.Length; ii++)
                    newnodes[ii] = nodes[ii];
                // The caller's array is copied, not changed. A path of 2 nodes becomes 3, with
                // this device last.
                newnodes[newnodes.Length - 1] = node;

                // Set locationID
                LocationID.IDNode = newnodes;
            }

            // Loop to see if the object has a child it can add to
            foreach (CEthernetValues objEthernetValues in _EthernetValues)
                objEthernetValues.SetLocationNodes(LocationID.IDNode);
            // Children get this device's full path. When addNode is false, they get the
            // LocationID.IDNode already stored.
            VoipVlan.SetLocationNodes(LocationID.IDNode);
        }

        /// <summary>
        /// Gets the object based on the location id
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject retObj = null;

            // Check invalid argument
            if (locationid == null)
                return retObj;

            // Check if location matches
            var currLocation = LocationID;
            // This object's path must be a prefix of the requested one. With this at [A,B], a
            // request for [A,B] returns this, [A,B,C] searches the children, and [A] or [A,X]
            // returns null.
            if (currLocation.IDNode.Length <= locationid.IDNode.Length)
            {
                // Compare nodes to the length of the current stub
                bool matches = true;
                for (ushort ii = 0; ii < currLocation.IDNode.Length; ii++)
                {
                    if (!currLocation.IDNode[ii].Equals(locationid.IDNode[ii]))
                    {
                        matches = false;
                        break;
                    }
                }

                // If it matches, then get the object
                if (matches)
                {
                    // searching for a child object
                    if (locationid.IDNode.Length > currLocation.IDNode.Length)
                        retObj = GetObjectFromChild(locationid);
                    else
                        retObj = this;
                }
            }

            return retObj;
        }

        /// <summary>
        /// Sets the object based on the location id
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool ret = false;

            // Check invalid argument
            if (locationid == null)
                return ret;

            // Check for exact match
            if (LocationID.Equals(locationid))
            {
                // ret reports that a target location was found. SetValues silently ignores an obj
                // of another type, and true is still returned.
                SetValues(obj);
                ret = true;
            }
            else
            {
                // Set and update property
                var objSet = GetObject(locationid);
                if (objSet != null)
                {
                    objSet.SetValues(obj);
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the room object based on the location id of the room
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <returns></returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            // Returns false for every input, null or not.
            bool ret = false;

            // Check invalid argument
            if (roomlocationid == null)
                return ret;

            // Device doesnt have any objects in the room hierarchy

            return ret;
        }

        /// <summary>
        /// Gets the object based on the location id
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        public override Object GetValue(CLocationID locationid, uint propertyid)
        {
            Object ret = null;
            var obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CVoipDevice)
                {
                    switch (propertyid)
                    {
                        case 339:
                            // GetObject only returns a CVoipDevice when it returns this object, so
                            // reading this object's fields is correct. An unknown property id
                            // returns null here, with no base fallback unlike SetValue.
                            ret = VoipMode;
                            break;
                        case 341:
                            ret = VoipSipLogEnable;
                            break;
                        case 340:
                            ret = VoipLanPort;
                            break;
                    }
                }
                else
                {
                    ret = obj.GetValue(locationid, propertyid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the room object based on the location id of the room
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        public override Object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            Object ret = null;
            // GetRoomObject searches only the children, so this branch runs only when a child
            // returns a CVoipDevice.
            var obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CVoipDevice)
                {
                    switch (propertyid)
                    {
                        case 339:
                            ret = VoipMode;
                            break;
                        case 341:
                            ret = VoipSipLogEnable;
                            break;
                        case 340:
                            ret = VoipLanPort;
                            break;
                    }
                }
                else
                {
                    ret = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the stack object based on the location id of the stack
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        public override Object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            Object ret = null;
            var obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CVoipDevice)
                {
                    switch (propertyid)
                    {
                        case 339:
                            ret = VoipMode;
                            break;
                        case 341:
                            ret = VoipSipLogEnable;
                            break;
                        case 340:
                            ret = VoipLanPort;
                            break;
                    }
                }
                else
                {
                    ret = obj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Sets the object based on the location id
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, Object value)
        {
            bool ret = false;
            var obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CVoipDevice)
                {
                    switch (propertyid)
                    {
                        case 339:
                            // en-US makes string input parse the same whatever the thread culture.
                            // A null value converts to 0. Non-numeric text throws FormatException
                            // and negative or too large text throws OverflowException; neither is
                            // caught. In range, the setter then clamps: "7" stores 5.
                            VoipMode = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 341:
                            // Convert.ToBoolean accepts "True" or "false" in any case; a numeric
                            // value is true when non-zero.
                            VoipSipLogEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 340:
                            // "2" is clamped to 1 by the setter, but "256" throws
                            // OverflowException in Convert.ToByte before any clamping.
                            VoipLanPort = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    ret = obj.SetValue(locationid, propertyid, value);
                }
            }

            return ret;
        }

        /// <summary>
        /// Sets the room object based on the location id of the room
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <param name="propertyid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, Object value)
        {
            bool ret = false;
            var obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CVoipDevice)
                {
                    switch (propertyid)
                    {
                        case 339:
                            VoipMode = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 341:
                            VoipSipLogEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 340:
                            VoipLanPort = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    ret = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return ret;
        }

        /// <summary>
        /// Sets the stack object based on the location id of the stack
        /// </summary>
        /// <param name="stacklocationid"></param>
        /// <param name="propertyid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, Object value)
        {
            bool ret = false;
            var obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CVoipDevice)
                {
                    switch (propertyid)
                    {
                        case 339:
                            VoipMode = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 341:
                            VoipSipLogEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 340:
                            VoipLanPort = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    ret = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return ret;
        }

        /// <summary>
        /// Clones the object and all class objects
        /// </summary>
        /// <returns></returns>
        public override CBaseObject Clone()
        {
            // The copy constructor resets to defaults, then copies values into fresh children, so
            // the clone shares no child objects. ExtInitializer runs twice on this path: once
            // through this() and once after SetValues.
            return new CVoipDevice(this);
        }

        /// <summary>
        /// Gets a room object
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            // Check current level
            CBaseObject foundObj = null;
            if (foundObj == null)
            {
                // The primary slot is searched before the secondary, and VoipVlan only if neither
                // slot finds the object.
                foreach (CEthernetValues objEthernetValues in _EthernetValues)
                {
                    foundObj = objEthernetValues.GetRoomObject(locationid);
                    if (foundObj != null)
                        break;
                }
            }

            if (foundObj == null)
                foundObj = VoipVlan.GetRoomObject(locationid);

            return foundObj;
        }

        /// <summary>
        /// Set the room object based on the parent location id
        /// </summary>
        /// <param name="parentlocationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool ret = false;

            // Check invalid argument
            if (obj == null)
                return false;

            // Search current object
            if (!ret)
            {
                foreach (CEthernetValues objEthernetValues in _EthernetValues)
                {
                    // Stops at the first child that accepts obj; VoipVlan is tried only if neither
                    // EthernetValues slot did.
                    ret = objEthernetValues.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret)
                        break;
                }
            }

            // Search children objects
            if (!ret)
                ret = VoipVlan.SetRoomObjectByParent(parentlocationid, obj);

            return ret;
        }

        /// <summary>
        /// Removes a room element based on the room and exact id
        /// </summary>
        /// <param name="rmlocationid"></param>
        /// <returns></returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Search child objects that match the location

            foreach (CEthernetValues objEthernetValues in _EthernetValues)
            {
                // Stops after the first slot that reports a removal. LocationID and VoipVlan are
                // always asked, and only VoipVlan's result is returned.
                if (objEthernetValues.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }

            // Device does not keep track of array sizes
            LocationID.RemoveRoomObject(parentlocationid, rmlocationid);

            return VoipVlan.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Set the locationid nodes of this object and all children for a room
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="addNode"></param>
        /// <param name="addParentNode"></param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // Check invalid argument
            if (nodes == null)
                return;

            // Add an ID struct to the node array
            CIDNode[] newnodes = nodes;
            // This appends the last node of this device's own location, which is its own id. With
            // nodes [R] and LocationID [A,B], children get [R,B]. LocationID.IDNode must not be
            // empty here, or the index -1 throws. Append does not change the caller's array.
            if (addNode)
            {
                // Concatenate nodes
                newnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }

            // Loop to see if the object has a child it can add to
            foreach (CEthernetValues objEthernetValues in _EthernetValues)
            {
                if (objEthernetValues != null)
                    objEthernetValues.SetRoomLocationNodes(newnodes, true, true);
            }

            // EthernetValues children get addParentNode true, while VoipVlan gets the default.
            // Keep this difference if the call is changed.
            VoipVlan.SetRoomLocationNodes(newnodes, true);
        }

        /// <summary>
        /// Set the locationid nodes of this object and all children for a stack
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="addNode"></param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Check invalid argument
            if (nodes == null)
                return;

            // Loop to see if the object has a child it can add to
            foreach (CEthernetValues objEthernetValues in _EthernetValues)
            {
                if (objEthernetValues != null)
                    objEthernetValues.SetStackLocationNodes(nodes, addNode);
            }

            // Unlike SetRoomLocationNodes, no node for this device is added; nodes and addNode
            // pass to the children unchanged.
            VoipVlan.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Gets a stack object
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // Check current level
            CBaseObject foundObj = null;
            if (foundObj == null)
            {
                foreach (CEthernetValues objEthernetValues in _EthernetValues)
                {
                    foundObj = objEthernetValues.GetStackObject(locationid);
                    if (foundObj != null)
                        break;
                }
            }

            if (foundObj == null)
                foundObj = VoipVlan.GetStackObject(locationid);

            return foundObj;
        }

        /// <summary>
        /// Set the stack object depending on location and values passed in
        /// </summary>
        /// <param name="stacklocationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool ret = false;

            // Check invalid argument
            if (stacklocationid == null)
                return ret;

            // Returns false for every input, null or not.
            return ret;
        }

        /// <summary>
        /// Removes the object and children depending on location and exact match attribute
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="exactMatch"></param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // Check invalid argument
            if (locationid == null)
                return;

            // Check current location
            base.RemoveObjectAndChildren(locationid, exactMatch);

            bool found = false;
            for (int ii = 0; ii < EthernetValues.Length; ii++)
            {
                if (EthernetValues[ii].LocationID.Equals(locationid))
                {
                    // Users want to remove this device
                    EthernetValues[ii] = null;
                    found = true;
                }
                else
                {
                    // Check if it is a child
                    bool match = true;
                    // Every node of the shorter path is compared. A slot at [A,B,C] does not match
                    // a request for [A,B,X], and matches one for [A,B].
                    for (int jj = 0; jj < Math.Min(EthernetValues[ii].LocationID.IDNode.Length, locationid.IDNode.Length); jj++)
                    {
                        if (!EthernetValues[ii].LocationID.IDNode[jj].Equals(locationid.IDNode[jj]))
                        {
                            match = false;
                            break;
                        }
                    }

                    // When exactMatch is false, a prefix match drops the whole slot; otherwise the
                    // removal continues inside the child.
                    if (match && !exactMatch)
                    {
                        // Remove partial locationid
                        EthernetValues[ii] = null;
                        found = true;
                    }
                    else
                    {
                        // Once we want to remove all children, it will add some null nodes
                        EthernetValues[ii].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }

            // Removed slots are refilled in place with fresh default values, so the primary and
            // secondary entries keep their positions and no slot is left null.
            if (found)
            {
                for (int ii = 0; ii < _EthernetValues.Length; ii++)
                    if (_EthernetValues[ii] == null) _EthernetValues[ii] = new CEthernetValues { ObjectIndex = (uint)ii };
                OnPropertyChanged(nameof(EthernetValues));
            }

            // The location is reset to a new empty CLocationID rather than null, so later calls
            // through LocationID still work.
            if (LocationID.Equals(locationid))
            {
                // Users want to remove this device
                LocationID = new CLocationID();
            }

            // Check all children
            if (VoipVlan.LocationID.Equals(locationid))
            {
                // A fresh default instance replaces the removed VoipVlan, so the property is never
                // left null here.
                VoipVlan = new CVoipVlan();
            }
            else
            {
                VoipVlan.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Sets property of an object based on a string value (used in copy and paste)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool ret = true;

            switch (name)
            {
                case "VoipMode":
                    // These are unboxing casts, so obj must box exactly this type. A boxed int for
                    // VoipMode throws InvalidCastException.
                    VoipMode = (uint)obj;
                    break;
                case "VoipSipLogEnable":
                    VoipSipLogEnable = (bool)obj;
                    break;
                case "VoipLanPort":
                    VoipLanPort = (byte)obj;
                    break;
                case "EthernetValues":
                    EthernetValues = (CEthernetValues[])obj;
                    break;
                case "LocationID":
                    // LocationID and VoipVlan are stored by reference and shared with the caller,
                    // while EthernetValues is copied into an array of the current length.
                    LocationID = (CLocationID)obj;
                    break;
                case "VoipVlan":
                    VoipVlan = (CVoipVlan)obj;
                    break;
                default:
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Gets property of an object based on a string value (used in copy and paste)
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override Object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "VoipMode":
                    return VoipMode;
                case "VoipSipLogEnable":
                    return VoipSipLogEnable;
                case "VoipLanPort":
                    return VoipLanPort;
                case "EthernetValues":
                    // The live array and objects are returned, not copies; changes through them
                    // bypass notification.
                    return EthernetValues;
                case "LocationID":
                    return LocationID;
                case "VoipVlan":
                    return VoipVlan;

                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Serializes the object to an XML element
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        /// <param name="index">Array index of current object</param>
        /// <returns></returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // Check invalid argument
            if (rootNode == null)
                return false;

            bool ret;
            // Only ArgumentException turns into false; other exceptions from base or children
            // propagate.
            try
            {
                // Class object
                var thisNode = new XElement(!string.IsNullOrEmpty(name) ? name + "_VoipDevice" : "VoipDevice");

                // Serialize array index - needed to help with a special case when serializing to another type of file
                thisNode.SetAttributeValue("XmlArrayIndex", index);
                // The base writes into thisNode before this object's own attributes are added.
                ret = base.ToXml(ref thisNode);
                // Every failure path returns before thisNode is added, so rootNode only ever gains
                // a complete element.
                if (!ret)
                    return ret;

                // Simple variables
                thisNode.SetAttributeValue("VoipMode", VoipMode);
                thisNode.SetAttributeValue("VoipSipLogEnable", VoipSipLogEnable);
                thisNode.SetAttributeValue("VoipLanPort", VoipLanPort);

                // Unknown attributes
                foreach (var attr in _UnknownAttributes)
                    thisNode.SetAttributeValue(attr.Name, attr.Value);

                // Class objects

                if (EthernetValues[0] != null)
                {
                    // FromXml picks the slot from each element's XmlArrayIndex, so the index
                    // passed here must match the slot position: primary for [0], secondary for
                    // [1].
                    ret = EthernetValues[0].ToXml(ref thisNode, "EthernetValues", (uint)CEthernetValues.IDSTATINDEXTYPE.STAT_PRIMARY);
                    if (!ret)
                        return ret;
                }
                if (EthernetValues[1] != null)
                {
                    ret = EthernetValues[1].ToXml(ref thisNode, "EthernetValues", (uint)CEthernetValues.IDSTATINDEXTYPE.STAT_SECONDARY);
                    if (!ret)
                        return ret;
                }

                if (LocationID != null)
                {
                    ret = LocationID.ToXml(ref thisNode, "LocationID");
                    if (!ret)
                        return ret;
                }
                if (VoipVlan != null)
                {
                    ret = VoipVlan.ToXml(ref thisNode, "VoipVlan");
                    if (!ret)
                        return ret;
                }

                // Unknown nodes
                foreach (var node in _UnknownNodes)
                    thisNode.Add(node);

                // Add node to root
                rootNode.Add(thisNode);
                ret = true;
            }
            catch (ArgumentException)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Deserializes the XML element into an object
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        /// <param name="isCopy"></param>
        /// <param name="sendNotifications"></param>
        /// <returns></returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Check mapping
            Constants.InitPropertyTypeMapping();

            // Check invalid argument
            if (rootNode == null)
                return false;

            bool ret = true;
            uint arrayNodeIndex = 0;

            // Force property changed not to fire
            _UnknownAttributes.Clear();
            // Without this, unknown items from an earlier load would be written again by ToXml
            // alongside the new ones.
            _UnknownNodes.Clear();

            // While suppressed, the setters below do not notify individually; a single
            // notification is sent at the end instead.
            if (!sendNotifications)
                _SendNotification = false;

            // Check attributes
            foreach (var attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    // Simple variables
                    case "VoipMode":
                        // A blank attribute leaves the current value unchanged. Badly formed text
                        // throws from Convert and is not caught here.
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            VoipMode = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "VoipSipLogEnable":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            VoipSipLogEnable = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "VoipLanPort":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            VoipLanPort = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    // Only the root's own index is read here; each EthernetValues element reads
                    // its own below.
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            arrayNodeIndex = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;

                    // Unknown attributes
                    default:
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }

            // Check elements
            foreach (var node in rootNode.Elements())
            {
                // Only child elements are read; text and comment nodes are skipped.
                var element = node;
                switch (element.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        {
                            ret = base.FromXml(element, "", isCopy, sendNotifications);
                            if (ret == false)
                                return ret;
                            break;
                        }
                    case "EthernetValues":
                    case "EthernetValues_EthernetValues":
                        {
                            // Each EthernetValues element must carry an XmlArrayIndex attribute of
                            // 0 or 1. A missing attribute makes .Value throw
                            // NullReferenceException, and a larger index throws
                            // IndexOutOfRangeException.
                            arrayNodeIndex = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                            ret = this.EthernetValues[arrayNodeIndex].FromXml(element, "", isCopy, sendNotifications);
                            if (ret == false)
                                return ret;
                            break;
                        }
                    case "LocationID":
                    case "LocationID_LocationID":
                        {
                            // On a copy the location is kept, so pasted values land on this object
                            // without moving it.
                            if (!isCopy)
                            {
                                ret = this.LocationID.FromXml(element, "", isCopy, sendNotifications);
                                if (ret == false)
                                    return ret;
                            }
                            break;
                        }
                    case "VoipVlan":
                    case "VoipVlan_VoipVlan":
                        {
                            ret = this.VoipVlan.FromXml(element, "", isCopy, sendNotifications);
                            if (ret == false)
                                return ret;
                            break;
                        }

                    // Unknown nodes
                    default:
                        _UnknownNodes.Add(element);
                        break;
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                // One notification named after the class stands for every value loaded above.
                OnPropertyChanged(nameof(CVoipDevice));
            }

            return ret;
        }

        /// <summary>
        /// Clears unknown nodes recursively from all children, useful when deserializing
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            EthernetValues[0].ClearExtraNodes();
            EthernetValues[1].ClearExtraNodes();
            LocationID.ClearExtraNodes();
            VoipVlan.ClearExtraNodes();
        }

        #endregion

        #region Encapsulation Methods

        /// <summary>
        /// Is it valid to set this value based on the current class values
        /// </summary>
        /// <param name="voipmode"></param>
        /// <returns></returns>
        protected static bool IsValidVoipMode(uint voipmode)
        {
            bool ret = true;

            // Check range
            if (voipmode < VoipModeMin || voipmode > VoipModeMax)
                ret = false;

            // Check decimals and increment
            if ((double)voipmode % (double)VoipModeIncrement != (double)0 && voipmode != VoipModeMax)
                ret = false;

            return ret;
        }

        /// <summary>
        /// Is it valid to set this value based on the current class values
        /// </summary>
        /// <param name="voipsiplogenable"></param>
        /// <returns></returns>
        protected static bool IsValidVoipSipLogEnable(bool voipsiplogenable)
        {
            bool ret = true;

            // Check range
            if (voipsiplogenable.Equals(VoipSipLogEnableMin) &&
                voipsiplogenable.Equals(VoipSipLogEnableMax))
                ret = false;

            return ret;
        }

        /// <summary>
        /// Is it valid to set this value based on the current class values
        /// </summary>
        /// <param name="voiplanport"></param>
        /// <returns></returns>
        protected static bool IsValidVoipLanPort(byte voiplanport)
        {
            bool ret = true;

            // Check range
            if (voiplanport < VoipLanPortMin || voiplanport > VoipLanPortMax)
                ret = false;

            // Check decimals and increment
            if ((double)voiplanport % (double)VoipLanPortIncrement != (double)0 && voiplanport != VoipLanPortMax)
                ret = false;

            return ret;
        }

        public bool EthernetValuesEquals(CEthernetValues[] other)
        {
            bool ret = true;

            // Lengths must match; two empty arrays compare equal.
            if (other == null || EthernetValues.Length != other.Length)
                return false;

            for (int ii = 0; ii < other.Length; ii++)
            {
                ret = EthernetValues[ii].Equals(other[ii]);
                if (!ret)
                    break;
            }

            return ret;
        }
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }
        public bool VoipVlanEquals(CVoipVlan other)
        {
            return VoipVlan.Equals(other);
        }

        #endregion

        /// <summary>
        /// Gets an element based on one level down (Call on exactMatch false)
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // Check current level
            CBaseObject foundObj = null;
            if (foundObj == null)
            {
                // Primary, then secondary, then VoipVlan; the first non-null result wins. This is
                // reached only when the requested path is longer than this device's own.
                for (int ii = 0; ii < _EthernetValues.Length; ii++)
                {
                    foundObj = EthernetValues[ii].GetObject(locationid);
                    if (foundObj != null)
                        break;
                }
            }

            if (foundObj == null)
                foundObj = VoipVlan.GetObject(locationid);

            return foundObj;
        }

        /// <summary>
        /// Gets an element based on one level down (Call on exactMatch false)
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // Check current level
            object foundObj = null;
            if (foundObj == null)
            {
                for (int ii = 0; ii < _EthernetValues.Length; ii++)
                {
                    foundObj = EthernetValues[ii].GetRoomObject(roomlocationid);
                    if (foundObj != null)
                        break;
                }
            }

            // Unlike GetRoomObject, this also asks LocationID before VoipVlan.
            if (foundObj == null)
                foundObj = LocationID.GetRoomObject(roomlocationid);

            if (foundObj == null)
                foundObj = VoipVlan.GetRoomObject(roomlocationid);

            return foundObj;
        }

        /// <summary>
        /// Manual add-in object initializer
        /// </summary>
        public void ExtInitializer()
        {
        }
    }
}
