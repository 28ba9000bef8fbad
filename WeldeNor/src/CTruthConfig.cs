/*
 * Holds a three-way state value and three location identifiers (room, camera preset room and
 * controller room) as a CBaseObject node, and takes part in the base class's lookup, property
 * get/set, copy and XML round-trip protocol. Lookups by location first resolve a target: GetObject
 * searches the three identifiers, while GetRoomObject matches only this object's own
 * RoomLocationID. The target then either answers property 66361 itself or has the call forwarded
 * to it through dynamic dispatch. TruthConfigState is changed only through its property setter, so
 * SetValue, SetObjectProperty, SetValues and FromXml all apply the same range check and toggle
 * rule. XML attributes and elements that are not recognised are kept in the unknown collections
 * and written back by ToXml.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Each setter raises OnPropertyChanged with its own property name. FromXml can instead
    /// suppress these and raise a single "CTruthConfig" notification at the end.
    /// </summary>
    public class CTruthConfig : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts at 0, the same value SetDefaultValues assigns, so the setter call made from the
        /// constructor returns early and raises no notification.
        /// </summary>
        private int _TruthConfigState = new int();
        /// <summary>
        /// Each location field starts as its own CLocationID instance. SetValues copies into these
        /// instances, while the property setters and RemoveObjectAndChildren replace them with
        /// other instances.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();
        private CLocationID _CameraPresetRoomLocationID = new CLocationID();
        private CLocationID _ControllerRoomLocationID = new CLocationID();

        /// <summary>
        /// Constructor - Creates a new instance of the <see cref="CTruthConfig" /> class.
        /// </summary>
        public CTruthConfig()
            : base()
        {
            // The copy and XML constructors chain to this one, so defaults are always in place
            // before values are copied or written.
            SetDefaultValues();
        }
        /// <summary>
        /// Constructor - Creates a new instance of the <see cref="CTruthConfig" /> class.
        /// </summary>
        public CTruthConfig(CTruthConfig truthconfig) : this()
        {
            // Goes through SetValues, so the new object keeps its own CLocationID instances and
            // only their contents are filled from truthconfig.
            SetValues(truthconfig);
        }
        /// <summary>
        /// Constructor - Creates a new instance of the <see cref="CTruthConfig" /> class.
        /// </summary>
        public CTruthConfig(ref XElement rootNode, string name = "") : this()
        {
            // Writes this freshly defaulted object into rootNode as a new child element via ToXml;
            // nothing is read from rootNode.
            ToXml(ref rootNode, name);
        }
        /// <summary>
        /// Data Type of this object
        /// </summary>
        public override Constants.EDataType DataType
        {
            // The same type tag is cast to uint by SetRoomLocationNodes for the node it appends
            // for this object.
            get { return Constants.EDataType.TruthConfig; }
        }

        public virtual int TruthConfigState
        {
            get { return _TruthConfigState; }
            set
            {
                // Assigning the current value returns here, before any notification is raised.
                if (value == _TruthConfigState)
                    return;
                // Values outside 0 to 3 leave the field unchanged, but the notification below is
                // still raised.
                if (IsValidTruthConfigState(value) == true)
                {
                    //This is special: other states can toggle around 0 and 1. But state 3: ToggleIgnore

                    if (value == 3)
                    {
                        // Value 3 is not stored; it flips the current state instead. 0 becomes 1,
                        // 1 becomes 0, and 2 becomes 1, because any non-zero state is decremented.
                        // Through this setter the field therefore only holds 0, 1 or 2.
                        if (_TruthConfigState == 0)
                            _TruthConfigState++;
                        else
                            _TruthConfigState--;
                    }
                    else
                    {
                        _TruthConfigState = value;
                    }
                }
                // Raised for both accepted and rejected values; only the equal-value case above
                // skips it.
                OnPropertyChanged("TruthConfigState");
            }
        }
        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            set
            {
                // Assigns the given instance directly, with no validation, and notifies even when
                // the same instance is assigned again. The same holds for the two identifier
                // setters below.
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }
        public CLocationID CameraPresetRoomLocationID
        {
            get { return _CameraPresetRoomLocationID; }
            set
            {
                _CameraPresetRoomLocationID = value;
                OnPropertyChanged("CameraPresetRoomLocationID");
            }
        }
        public CLocationID ControllerRoomLocationID
        {
            get { return _ControllerRoomLocationID; }
            set
            {
                _ControllerRoomLocationID = value;
                OnPropertyChanged("ControllerRoomLocationID");
            }
        }
        /// <summary>
        /// Bounds read by IsValidTruthConfigState. 3 is the top of the valid range, even though the
        /// setter treats it as a toggle command rather than a stored state.
        /// </summary>
        public static int TruthConfigStateMax { get { return 3; } }
        public static int TruthConfigStateMin { get { return 0; } }
        public static int TruthConfigStateDefault { get { return 0; } }
        public static int TruthConfigStateIncrement { get { return 1; } }
        public static byte TruthConfigStatePrecision { get { return 1; } }
        public static bool TruthConfigStateReadOnly { get { return false; } }
        public static uint TruthConfigStateArrayCount { get { return 0; } }
        public static string TruthConfigStateDescription { get { return "0 = Ignore, 1 = on, 2 = Off"; } }
        /// <summary>
        /// The property id matched by the literal 66361 cases in the Get/Set value methods below;
        /// changing it means changing those cases too.
        /// </summary>
        public static uint TruthConfigStatePropertyID { get { return 66361; } }

        /// <summary>
        /// Sets the class default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults are set first, then the state through its setter, and then each
            // location identifier is reset in place.
            base.SetDefaultValues();
            TruthConfigState = 0;
            RoomLocationID.SetDefaultValues();
            CameraPresetRoomLocationID.SetDefaultValues();
            ControllerRoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies the values of an object into this object.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
                return;
            // Objects of any other type are ignored without error, leaving this object unchanged.
            CTruthConfig cTruthConfig = obj as CTruthConfig;
            if (cTruthConfig == null)
                return;
            base.SetValues(cTruthConfig);
            // Goes through the setter, so a source state of 0, 1 or 2 is copied as is.
            TruthConfigState = cTruthConfig.TruthConfigState;
            // Copies into the existing instances, so references held elsewhere to this object's
            // identifiers stay valid and see the new contents.
            RoomLocationID.SetValues(cTruthConfig.RoomLocationID);
            CameraPresetRoomLocationID.SetValues(cTruthConfig.CameraPresetRoomLocationID);
            ControllerRoomLocationID.SetValues(cTruthConfig.ControllerRoomLocationID);
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="other">The object to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            CTruthConfig typedOther = other as CTruthConfig;
            if (typedOther == null)
                return false;
            // Equality requires base equality plus an equal state and equal values for all three
            // location identifiers.
            return base.Equals(other)
                && TruthConfigState == typedOther.TruthConfigState
                && RoomLocationID.Equals(typedOther.RoomLocationID)
                && CameraPresetRoomLocationID.Equals(typedOther.CameraPresetRoomLocationID)
                && ControllerRoomLocationID.Equals(typedOther.ControllerRoomLocationID)
                ;
        }
        public override int GetHashCode()
        {
            // The hash is taken only from the base part; the state and the identifiers compared in
            // Equals do not feed into it.
            return base.GetHashCode();
        }
        public override bool IsValid()
        {
            // Re-checks the current state against the 0 to 3 range on top of the base checks.
            return base.IsValid()
                && IsValidTruthConfigState(TruthConfigState)
                ;
        }

        /// <summary>
        /// Gets the object with the specified LocationID.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // Delegates entirely to GetObjectFromChild, so this object itself is never returned by
            // location here.
            return GetObjectFromChild(locationid);
        }
        /// <summary>
        /// Sets the object in the specified LocationID.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool bResult = false;
            // A null locationid returns false before any lookup.
            if (locationid == null)
                return false;
            CBaseObject child = GetObject(locationid);
            if (child != null)
            {
                // Copies obj into the resolved object rather than replacing it. The result is true
                // as soon as an object is found, whatever that object's SetValues accepts.
                child.SetValues(obj);
                bResult = true;
            }
            return bResult;
        }
        /// <summary>
        /// Sets specified the object in the specified room locationid.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool bResult = false;
            if (roomlocationid == null)
                return false;

            // A match on this object's own room identifier copies obj onto this object. SetValues
            // ignores obj unless it is a CTruthConfig, yet true is still returned.
            if (RoomLocationID.Equals(roomlocationid)) //ids must be specified, so no if(RoomLocationID != null) necessary, but can't be null otherwise it would enter here
            {
                SetValues(obj);
                bResult = true;
            }
            else
            {
                // In this class GetRoomObject returns this only for the same match tested above,
                // so this branch gets null and the result stays false.
                CBaseObject child = GetRoomObject(roomlocationid);
                if (child != null)
                {
                    child.SetValues(obj);
                    bResult = true;
                }
            }
            return bResult;
        }
        /// <summary>
        /// Gets the value for specified locationid and propertyid.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;
            // Declared dynamic so the forwarded GetValue call binds at run time to the actual type
            // of the resolved child.
            dynamic tmp = GetObject(locationid);
            if (tmp != null)
            {
                // When the resolved object is a CTruthConfig, only property 66361 is answered,
                // read from this instance. Any other id returns null rather than going to the
                // base.
                if (tmp is CTruthConfig)
                {
                    switch (propertyid)
                    {
                        case 66361: //"TruthConfigState"
                            value = this.TruthConfigState;
                            break;
                    }
                }
                else
                    value = tmp.GetValue(locationid, propertyid);
            }
            return value;
        }
        /// <summary>
        /// Gets the value for specified locationid and propertyid.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;
            // GetRoomObject returns this only when roomlocationid equals RoomLocationID, so in
            // this class the answer is either this object's state or null.
            dynamic tmp = GetRoomObject(roomlocationid);
            if (tmp != null)
            {
                if (tmp is CTruthConfig)
                {
                    switch (propertyid)
                    {
                        case 66361: //"TruthConfigState"
                            value = this.TruthConfigState;
                            break;
                    }
                }
                else
                    value = tmp.GetRoomValue(roomlocationid, propertyid);
            }
            return value;
        }
        /// <summary>
        /// Gets the value for specified locationid and propertyid.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object value = null;
            // GetStackObject in this class returns null, so this method returns null unless a
            // derived type overrides the stack lookup.
            dynamic tmp = GetStackObject(stacklocationid);
            if (tmp != null)
            {
                if (tmp is CTruthConfig)
                {
                    switch (propertyid)
                    {
                        case 66361: //"TruthConfigState"
                            value = this.TruthConfigState;
                            break;
                    }
                }
                else
                    value = tmp.GetStackValue(stacklocationid, propertyid);
            }
            return value;
        }
        /// <summary>
        /// Sets the value for specified locationid and propertyid.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool bResult = false;
            // Resolves the target the same way as GetValue, but unknown property ids on a
            // CTruthConfig target go to base.SetValue instead of being dropped.
            dynamic tmp = GetObject(locationid);
            if (tmp != null)
            {
                if (tmp is CTruthConfig)
                {
                    switch (propertyid)
                    {
                        case 66361: //"TruthConfigState"
                            // Parses with the en-US culture so text is read the same way on any
                            // machine. Non-numeric text throws FormatException and out-of-range
                            // text throws OverflowException. True here means the id was handled;
                            // the setter still applies its range check and the toggle for 3.
                            TruthConfigState = Convert.ToInt32(value, new CultureInfo("en-US"));
                            bResult = true;
                            break;
                        default:
                            bResult = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                    bResult = tmp.SetValue(locationid, propertyid, value);
            }
            return bResult;
        }
        /// <summary>
        /// Sets the value for specified room locationid and propertyid.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool bResult = false;
            // The room lookup resolves only to this object, so a matching roomlocationid updates
            // this state and anything else returns false.
            dynamic tmp = GetRoomObject(roomlocationid);
            if (tmp != null)
            {
                if (tmp is CTruthConfig)
                {
                    switch (propertyid)
                    {
                        case 66361: //"TruthConfigState"
                            TruthConfigState = Convert.ToInt32(value, new CultureInfo("en-US"));
                            bResult = true;
                            break;
                        default:
                            bResult = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                    bResult = tmp.SetRoomValue(roomlocationid, propertyid, value);
            }
            return bResult;
        }
        /// <summary>
        /// Sets the value for specified stack locationid and propertyid.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool bResult = false;
            // With GetStackObject returning null in this class, this method returns false unless a
            // derived type supplies stack objects.
            dynamic tmp = GetStackObject(stacklocationid);
            if (tmp != null)
            {
                if (tmp is CTruthConfig)
                {
                    switch (propertyid)
                    {
                        case 66361: //"TruthConfigState"
                            TruthConfigState = Convert.ToInt32(value, new CultureInfo("en-US"));
                            bResult = true;
                            break;
                        default:
                            bResult = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                    bResult = tmp.SetStackValue(stacklocationid, propertyid, value);
            }
            return bResult;
        }
        /// <summary>
        /// Returns a copy of the object.
        /// </summary>
        public override CBaseObject Clone()
        {
            // The copy constructor applies defaults and then copies this object's values through
            // SetValues.
            return new CTruthConfig(this);
        }
        /// <summary>
        /// Gets the object with the specified room locationid.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject result = null;
            // Only this object's own room identifier is compared; the camera preset and controller
            // identifiers are not searched here.
            if (RoomLocationID.Equals(locationid))
                result = this;
            return result;
        }
        /// <summary>
        /// Sets the room object by parent.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool bResult = false;
            if (obj == null)
                return false;
            if (RoomLocationID.Equals(parentlocationid))
            {
            }
            return bResult;
        }
        /// <summary>
        /// Removes the room object.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool bResult = false;
            if (RoomLocationID.Equals(parentlocationid))
            {
                
            }
            return bResult;
        }
        /// <summary>
        /// Sets the room locationid of the class.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            
            // With addNode set, a node for this object, made of its ObjectIndex and its DataType
            // as type, is appended. For example [A, B] becomes [A, B, self]; without addNode the
            // array is stored exactly as given.
            CIDNode[] tmp = nodes;
            if (addNode)
                tmp = nodes.Concat(new CIDNode[] { new CIDNode() { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
            // The resulting array is assigned to the existing RoomLocationID instance rather than
            // to a new identifier.
            RoomLocationID.IDNode = tmp;
        }
        /// <summary>
        /// This type keeps no stack location: setting stack nodes does nothing and the stack lookup
        /// returns null, which makes the stack value methods above return null or false.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true) { }
        public override CBaseObject GetStackObject(CLocationID locationid) { return null; }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool bResult = false;
            if (stacklocationid == null)
                return false;
            return bResult;
        }
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;
            // Base removal runs first. Afterwards, each identifier equal to locationid is replaced
            // by a fresh default CLocationID through its setter, raising one notification per
            // replaced identifier. exactMatch is only passed on to the base.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            if (RoomLocationID.Equals(locationid))
            {
                RoomLocationID = new CLocationID();
            }
            if (CameraPresetRoomLocationID.Equals(locationid))
            {
                CameraPresetRoomLocationID = new CLocationID();
            }
            if (ControllerRoomLocationID.Equals(locationid))
            {
                ControllerRoomLocationID = new CLocationID();
            }
        }
        /// <summary>
        /// Set all the properties.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Starts as true so every recognised name reports success; unknown names take the base
            // result.
            bool bResult = true;
            switch (name)
            {
                case "TruthConfigState":
                    // A direct unboxing cast, so obj must be a boxed int; a boxed long or short
                    // throws InvalidCastException. The location cases below store the given
                    // reference as is.
                    TruthConfigState = (int)(obj);
                    break;
                case "RoomLocationID":
                    RoomLocationID = (CLocationID)(obj);
                    break;
                case "CameraPresetRoomLocationID":
                    CameraPresetRoomLocationID = (CLocationID)(obj);
                    break;
                case "ControllerRoomLocationID":
                    ControllerRoomLocationID = (CLocationID)(obj);
                    break;
                default:
                    bResult = base.SetObjectProperty(name, obj);
                    break;
            }
            return bResult;
        }
        /// <summary>
        /// Get all the properties.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            // Location identifiers are returned as the live instances, so changes made through the
            // result affect this object.
            object value = null;
            switch (name)
            {
                case "TruthConfigState":
                    value = TruthConfigState;
                    break;
                case "RoomLocationID":
                    value = RoomLocationID;
                    break;
                case "CameraPresetRoomLocationID":
                    value = CameraPresetRoomLocationID;
                    break;
                case "ControllerRoomLocationID":
                    value = ControllerRoomLocationID;
                    break;
                default:
                    value = base.GetObjectProperty(name);
                    break;
            }
            return value;
        }
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;
            bool bResult;
            try
            {
                // The element is named "TruthConfig", or name + "_TruthConfig" when a name is
                // given; for example, name "Main" gives "Main_TruthConfig".
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "TruthConfig" : name + "_TruthConfig");
                node.SetAttributeValue("XmlArrayIndex", index);
                // Base content is written into the new node first. On failure the method returns
                // before node is attached, leaving rootNode unchanged.
                bResult = base.ToXml(ref node);
                if (!bResult)
                {
                    return bResult;
                }
                node.SetAttributeValue("TruthConfigState", TruthConfigState);
                // Replays the attributes kept by the last FromXml. SetAttributeValue replaces an
                // attribute of the same name rather than adding a duplicate.
                foreach (XAttribute node1 in this._UnknownAttributes)
                {
                    node.SetAttributeValue(node1.Name, node1.Value);
                }
                // Each identifier writes itself as a named child of node; the first failure stops
                // serialization while node is still unattached.
                if (RoomLocationID != null)
                {
                    bResult = RoomLocationID.ToXml(ref node, "RoomLocationID");
                    if (!bResult)
                    {
                        return bResult;
                    }
                }
                if (CameraPresetRoomLocationID != null)
                {
                    bResult = CameraPresetRoomLocationID.ToXml(ref node, "CameraPresetRoomLocationID");
                    if (!bResult)
                    {
                        return bResult;
                    }
                }
                if (ControllerRoomLocationID != null)
                {
                    bResult = ControllerRoomLocationID.ToXml(ref node, "ControllerRoomLocationID");
                    if (!bResult)
                    {
                        return bResult;
                    }
                }
                // Unknown child elements are appended after the modelled children.
                foreach (XElement node2 in this._UnknownNodes)
                {
                    node.Add(node2);
                }
                // Attached only after every step succeeded, so rootNode never receives a partial
                // element from this method.
                rootNode.Add(node);
            }
            catch (System.ArgumentException)
            {
                // An ArgumentException from any step becomes a false result; other exceptions
                // propagate to the caller.
                bResult = false;
            }
            return bResult;
        }
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs before the null check, so the mapping is initialised even when rootNode is
            // null.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool bResult = true;
            // Clears the unknown collections first so that leftovers from an earlier read are not
            // written again by ToXml.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();


            // _SendNotification is cleared for the duration of the read and set again at the end,
            // followed by one "CTruthConfig" change notification.
            if (sendNotifications == false)
            {
                _SendNotification = false;
            }

            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "TruthConfigState":
                        // Blank or whitespace-only values are skipped and the current state is
                        // kept. Any other text must parse as an en-US integer or Convert throws,
                        // and the parsed value then passes through the setter.
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            break;
                        TruthConfigState = Convert.ToInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            break;
                        // XmlArrayIndex is recognised here so it is not stored among the unknown
                        // attributes; ToXml writes its own index value.
                        UInt32 index = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Attributes stored here are written back onto the element by ToXml.
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // The base part is accepted under either element name. A failed base read
                        // returns false at once and skips the remaining elements.
                        bResult = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!bResult)
                            return bResult;
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        // When reading a copy, the room identifier in the XML is skipped and this
                        // object keeps its current RoomLocationID. The other two identifiers are
                        // read either way.
                        if (isCopy == true)
                            break;
                        bResult = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!bResult)
                            return bResult;
                        break;
                    case "CameraPresetRoomLocationID":
                    case "CameraPresetRoomLocationID_LocationID":
                        bResult = CameraPresetRoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!bResult)
                            return bResult;
                        break;
                    case "ControllerRoomLocationID":
                    case "ControllerRoomLocationID_LocationID":
                        bResult = ControllerRoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!bResult)
                            return bResult;
                        break;
                    default:
                        // Unrecognised elements are kept and re-emitted by ToXml after the
                        // modelled children.
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            if (sendNotifications == false)
            {
                _SendNotification = true;
                OnPropertyChanged("CTruthConfig");
            }
            return bResult;
        }
        /// <summary>
        /// Clears the extra nodes that are not included in our (object) model.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Drops the stored unknown XML of this object and of its three location identifiers,
            // so the next ToXml writes only modelled data.
            this._UnknownNodes.Clear();
            this._UnknownAttributes.Clear();
            RoomLocationID.ClearExtraNodes();
            CameraPresetRoomLocationID.ClearExtraNodes();
            ControllerRoomLocationID.ClearExtraNodes();
        }
        protected static bool IsValidTruthConfigState(int truthconfigstate)
        {
            bool bResult = true;
            // Accepts 0 through 3 inclusive: -1 and 4 return false, while 3 passes so that the
            // setter can treat it as a toggle.
            if ((truthconfigstate < (double)TruthConfigStateMin) || (truthconfigstate > (double)TruthConfigStateMax))
                bResult = false;
            //State can ONLY have one decimal point (byte size = 1)
            else if ((truthconfigstate % 1 != 0) && (truthconfigstate != 3))
                bResult = false;
            return bResult;
        }
        public bool RoomLocationIDEquals(CLocationID other)
        {
            // These helpers compare one identifier with other using CLocationID.Equals, the same
            // test the room lookups use.
            return RoomLocationID.Equals(other);
        }
        public bool CameraPresetRoomLocationIDEquals(CLocationID other)
        {
            return CameraPresetRoomLocationID.Equals(other);
        }
        public bool ControllerRoomLocationIDEquals(CLocationID other)
        {
            return ControllerRoomLocationID.Equals(other);
        }
        /// <summary>
        /// Gets the object with the specified location id from child property.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            // The identifiers are tried in the order room, camera preset, controller, and the
            // first non-null result wins. An id that matches in more than one of them therefore
            // resolves through the room identifier.
            if (obj == null)
                obj = RoomLocationID.GetObject(locationid);
            if (obj == null)
                obj = CameraPresetRoomLocationID.GetObject(locationid);
            if (obj == null)
                obj = ControllerRoomLocationID.GetObject(locationid);
            
            return obj;
        }
        /// <summary>
        /// Gets the object with the specified location id from child property.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // Only the camera preset and controller identifiers are searched here; the room
            // identifier is not.
            object obj = null;
            if (obj == null)
                obj = CameraPresetRoomLocationID.GetRoomObject(roomlocationid);
            if (obj == null)
                obj = ControllerRoomLocationID.GetRoomObject(roomlocationid);
            
            return obj;
        }
    }
}
