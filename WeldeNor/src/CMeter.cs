using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel; // Needed for INotifyPropertyChanged
using System.Globalization; // Needed for CultureInfo.

namespace WeldeNor
{
    public class CMeter : CBaseObject, INotifyPropertyChanged
    {
        #region private members
        private byte _MeterType;
        private decimal _Level;
        private CLocationID _LocationID = new CLocationID();
        private CLocationID _RoomLocationID = new CLocationID();
        #endregion //private members

        #region constructors
        public CMeter()
            : base()
        {
            // Initialize the object to it's default values.
            SetDefaultValues();

            // Call the overridable property ExtInitializer().
            ExtInitializer();
        }
        /// <summary>
        /// ExtInitializer runs twice on this path, once inside this() and once here, so overrides
        /// must be safe to run more than once.
        /// </summary>
        public CMeter(CMeter meter)
           : this()
        {
            // Set the object to the other object's values.
            SetValues(meter);
            // Call the overridable property ExtInitializer().
            ExtInitializer();
        }
        public CMeter(ref XElement rootNode, string name = "")
            : this()
        {
            // Elements of the object may fail to XML Deserialize, but the object is still returned.
            this.FromXml(rootNode, name);

            // NOTE: Not calling ExtInitializer() here.
        }
        #endregion //constructors

        #region public properties
        public override Constants.EDataType DataType { get { return Constants.EDataType.Meter; } }
        public virtual byte MeterType
        {
            get { return _MeterType; }
            set
            {
                // As with Level, an unchanged value returns here with no notification, and a
                // clamped or invalid value still notifies even when _MeterType does not change.
                if (value == _MeterType) { return; }

                byte tempValue = value;
                if (tempValue > MeterTypeMax)
                {
                    tempValue = MeterTypeMax;
                }
                if (tempValue < MeterTypeMin)
                {
                    tempValue = MeterTypeMin;
                }

                if (IsValidMeterType(tempValue))
                {
                    _MeterType = tempValue;
                }

                OnPropertyChanged("MeterType");
            }
        }
        public virtual decimal Level
        {
            get { return _Level; }
            set
            {
                // Setting Level to its current value returns before the clamp, so no change
                // notification is raised. A value that gets clamped to the current value still
                // raises one.
                if (value == _Level) { return; }

                decimal tempValue = value;
                if (tempValue > LevelMax) { tempValue = LevelMax; }
                if (tempValue < LevelMin) { tempValue = LevelMin; }

                // If the clamped value is off the 0.5 increment, _Level keeps its old value but
                // the change notification below is still raised. For example, 10.3 is in range but
                // 10300 % 500 = 300, so it is dropped unless it equals LevelMax.
                if (IsValidLevel(tempValue))
                { _Level = tempValue; }

                OnPropertyChanged("Level");
            }
        }

        /// <summary>
        /// This is a place where possible meters may exist.
        /// LocationID may be null because the meter may not be in the system.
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
        /// <summary>
        /// This is the room where this possible meter will exist.
        /// RoomID may be null because the meter may not be in the system.
        /// </summary>
        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }

        // Property Helpers
        public static byte MeterTypeMax { get { return 13; } }
        public static byte MeterTypeMin { get { return 0; } }
        public static byte MeterTypeDefault { get { return 0; } }
        public static byte MeterTypeIncrement { get { return 1; } }
        public static byte MeterTypePrecision { get { return 1; } }
        public static bool MeterTypeReadOnly { get { return false; } }
        public static uint MeterTypeArrayCount { get { return 0; } }
        public static string MeterTypeDescription
        {
            get
            {
                return "MeterType will set the type of meter that is being sent/requested. " +
                "0 = Input level, 2 = Something else, TODO: Finish this description";
            }
        }
        public static uint MeterTypePropertyID { get { return 150; } }

        public static decimal LevelMax { get { return 99.000m; } }
        public static decimal LevelMin { get { return -127.000m; } }
        public static decimal LevelDefault { get { return 0.000m; } }
        public static decimal LevelIncrement { get { return 0.500m; } }
        public static byte LevelPrecision { get { return 1; } }
        public static bool LevelReadOnly { get { return false; } }
        public static uint LevelArrayCount { get { return 0; } }
        public static string LevelDescription
        {
            get
            {
                return "Level is the level of a meter.";
            }
        }
        public static uint LevelPropertyID { get { return 191; } }

        #endregion //public properties

        #region public methods
        /// <summary>
        /// Sets the object to it's default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Call the base class.
            base.SetDefaultValues();

            // Set the default values for this class.
            this.MeterType = MeterTypeDefault;
            this.Level = LevelDefault;
            this.LocationID.SetDefaultValues();
            this.RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Sets this object's values to the values of the specified object.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            CMeter meter = obj as CMeter;

            // Do not throw exceptions.
            if (meter == null)
            {
                // Do Nothing!
                return;
            }

            // Call the base class.
            base.SetValues(meter);

            // Set the object to the other object's values using the property, so that it will indicate
            // that the value has been changed.
            MeterType = meter.MeterType;
            Level = meter.Level;

            this.LocationID.SetValues(meter.LocationID);
            this.RoomLocationID.SetValues(meter.RoomLocationID);
        }

        /// <summary>
        /// Checks if the objects are equal.
        /// </summary>
        public override bool Equals(object other)
        {
            CMeter meter = other as CMeter;

            // Check if null.
            if (meter == null) { return false; }

            // Equality needs the base fields, both scalar values and both location ids to match.
            // Calling LocationID.Equals throws if this object's LocationID has been set to null.
            return (base.Equals(other) && // Do not use the overridden Equals
                this.MeterType == meter.MeterType &&
                this.Level == meter.Level &&
                this.LocationID.Equals(meter.LocationID) &&
                this.RoomLocationID.Equals(meter.RoomLocationID));
        }

        /// <summary>
        /// The hash comes only from the base object, so meters that differ only in MeterType, Level
        /// or the location ids share a hash. This is consistent with Equals, because equal objects
        /// must also be equal at the base level.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // The parts are joined with AND, so this returns true only when all three checks
            // pass.
            return (base.IsValid() &&
                IsValidMeterType(this.MeterType) &&
                IsValidLevel(this.Level));
        }

        /// <summary>
        /// Sets the location node for this object to nodes.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Validate nodes.
            if (nodes == null) { return; }

            // When addNode is false, LocationID is left unchanged and the given nodes are ignored.
            if (addNode)
            {
                // Create a CIDNode which represents this object.
                CIDNode idNodeObj = new CIDNode
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.Meter
                };

                // The new array keeps the incoming nodes in order and adds one node for this meter
                // at the end. This becomes the full path of LocationID. For example, 2 parent
                // nodes give a path of 3 nodes.
                CIDNode[] childNodes = new CIDNode[nodes.Length + 1]; // Make the array one bigger.

                for (int idx = 0; idx < nodes.Length; idx++)
                {
                    // Copy all the existing nodes to the new nodes.
                    childNodes[idx] = nodes![idx];
                }

                // Add the idNode to the nodes object.
                childNodes[childNodes.Length - 1] = idNodeObj;

                LocationID.IDNode = childNodes;
            }
        }

        /// <summary>
        /// Returns the object (or child object) matching the specified LocationID.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject findObject = null;

            if (locationid == null) { return findObject; }

            // A location id can match only when this meter's id path is no longer than the
            // requested one. Every node of this meter's path must equal the node at the same
            // position in the request, so this is a prefix match.
            if (LocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool matches = true;

                // At least "this" object contains the specified object. 
                for (ushort idx = 0; idx < LocationID.IDNode.Length; idx++)
                {
                    if (!LocationID.IDNode[idx].Equals(locationid.IDNode[idx])) { matches = false; break; }
                }

                if (matches)
                {
                    // A longer request means this meter is a prefix of it, so the lookup is handed
                    // to GetObjectFromChild, which searches RoomLocationID.
                    if (locationid.IDNode.Length > LocationID.IDNode.Length)
                    {
                        // Handle this in a child class.
                        findObject = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        // locationid.IDNode.Length = LocationID.IDNode.Length
                        // Return this object.
                        findObject = this;
                    }
                }
            }

            return findObject;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool foundLoc = false;

            if (locationid == null) { return false; }

            // An exact match copies obj into this meter. Otherwise the lookup through GetObject
            // may find a child and copy into that object instead.
            if (this.LocationID.Equals(locationid))
            {
                this.SetValues(obj);
                foundLoc = true;
            }
            else
            {
                CBaseObject findObject = GetObject(locationid);

                // Update the specified object.
                if (findObject != null)
                {
                    findObject.SetValues(obj);
                    foundLoc = true;
                }
            }

            return foundLoc;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool foundLoc = false;

            if (roomlocationid == null) { return false; }

            if (this.RoomLocationID.Equals(roomlocationid))
            {
                // Set the values here.
                this.SetValues(obj);
                foundLoc = true;
            }
            else
            {
                // Get the object from here.
                CBaseObject findObject = GetRoomObject(roomlocationid);

                // Update the specified object.
                if (findObject != null)
                {
                    findObject.SetValues(obj);
                    foundLoc = true;
                }
            }

            return foundLoc;
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = null;
            object findObject = GetObject(locationid);

            // Found the child object.
            if (findObject != null)
            {
                // Return this value.
                if (findObject is CMeter)
                {
                    switch (propertyid)
                    {
                        case 150: obj = MeterType; break;
                        case 191: obj = Level; break;
                    }
                }
                else
                {
                    obj = ((dynamic)findObject).GetValue(locationid, propertyid);
                }
            }
            return (obj);
        }
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object obj = null;
            object findObject = GetRoomObject(roomlocationid);

            // Found the child object.
            if (findObject != null)
            {
                // Return this value.
                if (findObject is CMeter)
                {
                    switch (propertyid)
                    {
                        case 150: obj = MeterType; break;
                        case 191: obj = Level; break;
                    }
                }
                else
                {
                    obj = ((dynamic)findObject).GetRoomValue(roomlocationid, propertyid);
                }
            }
            return (obj);
        }
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object obj = null;
            object findObject = GetStackObject(stacklocationid);

            // Found the child object.
            if (findObject != null)
            {
                // Return this value.
                if (findObject is CMeter)
                {
                    switch (propertyid)
                    {
                        case 150: obj = MeterType; break;
                        case 191: obj = Level; break;
                    }
                }
                else
                {
                    obj = ((dynamic)findObject).GetStackValue(stacklocationid, propertyid);
                }
            }
            return (obj);
        }


        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool valueSet = false;
            object findObject = GetObject(locationid);

            // Found the child object.
            if (findObject != null)
            {
                if (findObject is CMeter)
                {
                    // Set this value.
                    switch (propertyid)
                    {
                        // Values are parsed with the en-US culture, so a decimal string must use
                        // '.' as its separator. Convert throws when a string cannot be parsed or a
                        // number is outside the byte range. After parsing, the value goes through
                        // the clamping setter.
                        case 150: MeterType = Convert.ToByte(value, new CultureInfo("en-US")); valueSet = true; break;
                        case 191: Level = Convert.ToDecimal(value, new CultureInfo("en-US")); valueSet = true; break;
                        // An id not handled here is passed to the base class, so shared properties
                        // can still be set by id.
                        default: { valueSet = base.SetValue(locationid, propertyid, value); } break;
                    }
                }
                else
                {
                    valueSet = ((dynamic)findObject).SetValue(locationid, propertyid, value);
                }
            }
            return (valueSet);
        }
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool valueSet = false;
            object findObject = GetRoomObject(roomlocationid);

            // Found the child object.
            if (findObject != null)
            {
                // Set this value.
                if (findObject is CMeter)
                {
                    switch (propertyid)
                    {
                        case 150: MeterType = Convert.ToByte(value, new CultureInfo("en-US")); valueSet = true; break;
                        case 191: Level = Convert.ToDecimal(value, new CultureInfo("en-US")); valueSet = true; break;
                        default: { valueSet = base.SetRoomValue(roomlocationid, propertyid, value); } break;
                    }
                }
                else
                {
                    valueSet = ((dynamic)findObject).SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return (valueSet);
        }
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool valueSet = false;
            object findObject = GetStackObject(stacklocationid);

            // Found the child object.
            if (findObject != null)
            {
                // Set this value.
                if (findObject is CMeter)
                {
                    switch (propertyid)
                    {
                        case 150: MeterType = Convert.ToByte(value, new CultureInfo("en-US")); valueSet = true; break;
                        case 191: Level = Convert.ToDecimal(value, new CultureInfo("en-US")); valueSet = true; break;
                        default: { valueSet = base.SetStackValue(stacklocationid, propertyid, value); } break;
                    }
                }
                else
                {
                    valueSet = ((dynamic)findObject).SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return (valueSet);
        }

        /// <summary>
        /// Makes a deep copy of this object.
        /// </summary>
        public override CBaseObject Clone()
        {
            return (new CMeter(this));
        }

        /// <summary>
        /// Returns the room object (or child object) matching the specified LocationID.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject findObject = null;

            // Only an exact match on RoomLocationID returns this meter. Room lookups never search
            // child objects.
            if (this.RoomLocationID.Equals(locationid))
            {
                findObject = this;
            }

            return findObject;
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool foundObj = false;
            if (obj == null) { return false; }

            return foundObj;
        }

        /// <summary>
        /// Removes a meter from a room.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool foundLoc = false;

            return foundLoc;
        }




        /// <summary>
        /// Sets the room location node for this object to nodes.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // Validate nodes.
            if (nodes == null) { return; }

            CIDNode[]? childNodes = nodes;

            if (addNode)
            {
                // The room path is the given nodes plus the last node of LocationID.
                // SetLocationNodes must therefore run first. With an empty LocationID path this
                // line throws.
                childNodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }

            // When addNode is false, the given array is used as the room path as it is, with
            // nothing copied.
            RoomLocationID.IDNode = childNodes;
        }
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }
        /// <summary>
        /// Returns the stack object (or child object) matching the specified
        /// LocationID.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool foundLoc = false;

            if (stacklocationid == null) { return false; }

            return foundLoc;
        }

        /// <summary>
        /// Removes the object matching the specified LocationID.
        /// If the LocationID is blank, or exactMatch is false, then all child objects matching the specified LocationID will be removed.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // Do not process if there is an error.
            if (locationid == null) { return; }

            // Call the base class.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // See if this object is to be deleted.
            if (this.LocationID.Equals(locationid))
            {
                // Just make a new one.
                this.LocationID = new CLocationID();
            }
            if(this.RoomLocationID.Equals(locationid))
            {
                this.RoomLocationID = new CLocationID();
            }
        }

        /// <summary>
        /// Sets the specified property to the specified object.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool foundProperty = true;

            switch (name)
            {
                // These are direct casts rather than conversions, so obj must already be a boxed
                // byte or decimal. An int here throws InvalidCastException.
                case "MeterType": MeterType = (byte)obj; break;
                case "Level": Level = (decimal)obj; break;
                // Passing null here makes LocationID null, which later calls such as Equals and
                // GetObject then dereference.
                case "LocationID": LocationID = (CLocationID)obj; break;
                case "RoomLocationID": RoomLocationID = (CLocationID)obj; break;
                default: { foundProperty = base.SetObjectProperty(name, obj); } break;
            }

            return foundProperty;
        }

        /// <summary>
        /// Gets the specified property.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "MeterType": return (MeterType);
                case "Level": return (Level);
                case "LocationID": return (LocationID);
                case "RoomLocationID": return (RoomLocationID);
                default: { return (base.GetObjectProperty(name)); }
            }
        }

        /// <summary>
        /// Puts the object into an XML node.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // Do not process if there is an error.
            if (rootNode == null) { return false; }

            bool success;

            try
            {
                // Create the node.
                XElement xNode = new XElement(string.IsNullOrEmpty(name) ? "Meter" : name + "_Meter", new XAttribute("XmlArrayIndex", index));

                // Call the base class.
                success = (base.ToXml(ref xNode)); if (!success) { return success; }

                xNode.SetAttributeValue("MeterType", MeterType);
                xNode.SetAttributeValue("Level", Level);

                // Copy the stored Unknown Attributes into the Xml Node.
                foreach (XAttribute attr in _UnknownAttributes)
                {
                    xNode.SetAttributeValue(attr.Name, attr.Value);
                }

                // Add the location objects.
                if (LocationID != null)
                {
                    success = LocationID.ToXml(ref xNode, "LocationID"); if (!success) { return success; }
                }
                if (RoomLocationID != null)
                {
                    success = RoomLocationID.ToXml(ref xNode, "RoomLocationID"); if (!success) { return success; }
                }

                // Copy the stored unknown nodes into the Xml Node.
                foreach (XElement xnode in _UnknownNodes)
                {
                    xNode.Add(xnode);
                }


                // Add the node that was passed in.
                rootNode.Add(xNode);
            }
            catch (ArgumentException)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Gets the object's values from an XML node.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is set up before the null check, so it runs even when
            // rootNode is null.
            Constants.InitPropertyTypeMapping();

            // Do not process if there is an error.
            if (rootNode == null) { return false; }

            bool success = true;

            // Clear the stored unknown attributes.
            _UnknownAttributes.Clear();
            // Clear the stored unknown nodes.
            _UnknownNodes.Clear();

            if (!sendNotifications)
            {
                // Turn off the notifications and enqueue the one to be sent.
                this._SendNotification = false;
            }

            // Get the Attributes out of the node.
            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    // Empty and whitespace-only attributes are skipped, so the current value is
                    // kept. Text that cannot be parsed throws FormatException, which this method
                    // does not catch.
                    case "MeterType": if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value)) { MeterType = Convert.ToByte(attr.Value, new CultureInfo("en-US")); } break;
                    case "Level": if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value)) { Level = Convert.ToDecimal(attr.Value, new CultureInfo("en-US")); } break;
                    // XmlArrayIndex is parsed but the result is discarded, which keeps it out of
                    // the unknown attributes.
                    case "XmlArrayIndex": if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value)) { Convert.ToUInt32(attr.Value, new CultureInfo("en-US")); } break;
                    default: { _UnknownAttributes.Add(attr); } break;
                }
            }

            // Get the nodes out of the node.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // A failed child read returns false at once. In that case
                        // _SendNotification stays false if notifications were turned off, because
                        // the re-enable step below is skipped.
                        success = base.FromXml(node, "", isCopy, sendNotifications); if (!success) { return success; }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // When isCopy is true, the location ids are left unchanged, so a copy
                        // keeps its own place in the tree.
                        if (isCopy == false)
                        {
                            success = LocationID.FromXml(node, "", isCopy, sendNotifications); if (!success) { return success; }
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (isCopy == false)
                        {
                            success = RoomLocationID.FromXml(node, "", isCopy, sendNotifications); if (!success) { return success; }
                        }
                        break;
                    default: { _UnknownNodes.Add(node); } break;
                }
            }

            // When notifications were held back, a single "CMeter" change notification is raised
            // here in place of the per-property ones.
            if (!sendNotifications)
            {
                // Turn on the notifications and send the specified notification.
                this._SendNotification = true;
                this.OnPropertyChanged("CMeter");
            }

            return success;
        }

        public override void ClearExtraNodes()
        {
            this._UnknownNodes.Clear();
            this._UnknownAttributes.Clear();

            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
        }
        #endregion //public methods

        #region private methods
        protected static bool IsValidMeterType(byte metertype)
        {
            bool valid = true;

            // Check against class properties.
            if ((metertype < MeterTypeMin) ||
                (metertype > MeterTypeMax))
            {
                valid = false;
            }
            else
            {
                // Verify that it complies with the Increment.
                if ((metertype % MeterTypeIncrement != 0) &&
                    !(metertype == MeterTypeMax)) // Min and Max value are mutually exclusive.
                {
                    valid = false;
                }
            }

            return valid;
        }

        protected static bool IsValidLevel(decimal level)
        {
            bool valid = true;

            // Check against class properties, using milli values.
            if ((Convert.ToInt64(level * 1000) < Convert.ToInt64(LevelMin * 1000)) ||
                (Convert.ToInt64(level * 1000) > Convert.ToInt64(LevelMax * 1000)))
            {
                valid = false;
            }
            else
            {
                // Verify that it complies with the Increment.
                if ((Convert.ToInt64(level * 1000) % Convert.ToInt64(LevelIncrement * 1000) != 0) && 
                    !(level == LevelMax)) // Min and Max value are mutually exclusive.
                {
                    valid = false;
                }
            }

            return valid;
        }
        #endregion //private methods

        #region extra methods
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }

        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }
        #endregion //extra methods

        #region protected methods
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject findObject = null;

            if (findObject == null)
            {
                // Child lookups search the room location id's tree. Lookups in the room direction
                // below search the normal location id.
                findObject = RoomLocationID.GetObject(locationid);
            }
            return findObject;
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object findObject = null;

            if (findObject == null)
            {
                findObject = LocationID.GetRoomObject(roomlocationid);
            }
            return findObject;
        }
        #endregion //protected methods

        #region constructors
        /// <summary>
        /// These constructors do not chain to this(), so SetDefaultValues is not called. The fields
        /// keep their initialisers: both location ids are new and Level is 0. The meter type is
        /// still clamped by the setter.
        /// </summary>
        public CMeter(CLocationID locationID, EMeterType meterType)
        {
            LocationID = locationID;
            MeterType = (byte)meterType;
            ExtInitializer();
        }
        public CMeter(EMeterType meterType)
        {
            MeterType = (byte)meterType;
            ExtInitializer();
        }
        #endregion //constructors

        #region overridable methods
        /// <summary>
        /// ExtInitializer
        /// 
        /// Overridable method that is called after the object has been initialized.
        /// </summary>
        public virtual void ExtInitializer()
        {
        }
        #endregion //overridable methods
    }
}
