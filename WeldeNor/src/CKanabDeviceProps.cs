/*
 * Holds the controller's name, object ID and status together with two address paths, LocationID
 * and StackLocationID, which place it in the location tree and in the stack tree. SetLocationNodes
 * and SetStackLocationNodes build those paths from the parent's nodes. GetObject, GetValue,
 * SetValue, SetObject and their stack forms all compare against these paths, so the paths must be
 * set before lookups can find this object. Property values reach the fields by numeric id through
 * GetOwnValue and SetOwnValue, or by name through GetObjectProperty and SetObjectProperty, and
 * ToXml and FromXml write and read one element while keeping unrecognised XML for the next write.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// The settings of the Kanab controller itself: its name, its device ID and its status. The
    /// devices of a Kanab system are placed below its node (see CKanab.SetLocationID).
    /// </summary>
    public class CKanabDeviceProps : CBaseObject, INotifyPropertyChanged, IDeviceProps
    {
        private string _Name;
        private uint _ObjectID;
        private uint _Status;
        /// <summary>
        /// Both paths start as non-null instances, and the rest of the class calls into them
        /// without null checks, so their setters must not be given null.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        private CLocationID _StackLocationID = new CLocationID();

        /// <summary>
        /// The Constructor for the CKanabDeviceProps class
        /// </summary>
        public CKanabDeviceProps()
            : base()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// The copy constructor for the CKanabDeviceProps class
        /// </summary>
        public CKanabDeviceProps(CKanabDeviceProps kanabdeviceprops)
            : this()
        {
            SetValues(kanabdeviceprops);
        }

        /// <summary>
        /// The same value is used as the node type that this object adds to its paths.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.KanabDeviceProps; }
        }

        /// <summary>
        /// A value longer than NameMax is not stored, but PropertyChanged is still raised.
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                // Null also fails IsValidName, so assigning null keeps the old name.
                if (value == _Name)
                {
                    return;
                }
                if (IsValidName(value))
                {
                    _Name = value;
                }
                OnPropertyChanged("Name");
            }
        }

        public virtual uint ObjectID
        {
            get { return _ObjectID; }
            set
            {
                if (value == _ObjectID)
                {
                    return;
                }
                _ObjectID = value;
                OnPropertyChanged("ObjectID");
            }
        }

        public virtual uint Status
        {
            get { return _Status; }
            set
            {
                if (value == _Status)
                {
                    return;
                }
                _Status = value;
                OnPropertyChanged("Status");
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set
            {
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }

        public CLocationID StackLocationID
        {
            get { return _StackLocationID; }
            set
            {
                _StackLocationID = value;
                OnPropertyChanged("StackLocationID");
            }
        }

        /// <summary>
        /// A name may be 256 characters long; one of 257 is rejected by IsValidName.
        /// </summary>
        public static uint NameMax { get { return 256; } }

        public static string NameDefault { get { return string.Empty; } }

        /// <summary>
        /// GetOwnValue and SetOwnValue match against these ids; each is the matching EProperty
        /// value as a uint.
        /// </summary>
        public static uint NamePropertyID { get { return (uint)Constants.EProperty.Name; } }

        public static uint ObjectIDPropertyID { get { return (uint)Constants.EProperty.ObjectID; } }

        public static uint StatusPropertyID { get { return (uint)Constants.EProperty.Status; } }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Name = NameDefault;
            ObjectID = 0;
            Status = 0;
            // Both paths are reset in place, so references held elsewhere see the cleared path.
            LocationID.SetDefaultValues();
            StackLocationID.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            CKanabDeviceProps temp = obj as CKanabDeviceProps;
            if (temp == null)
            {
                return;
            }
            base.SetValues(temp);
            Name = temp.Name;
            ObjectID = temp.ObjectID;
            Status = temp.Status;
            // Path contents are copied into this object's own instances rather than sharing the
            // other object's.
            LocationID.SetValues(temp.LocationID);
            StackLocationID.SetValues(temp.StackLocationID);
        }

        public override bool Equals(object other)
        {
            CKanabDeviceProps temp = other as CKanabDeviceProps;
            if (temp == null || !base.Equals(other))
            {
                return false;
            }
            // Paths are part of equality, so two controllers with identical settings at different
            // locations are not equal.
            return Name == temp.Name
                && ObjectID == temp.ObjectID
                && Status == temp.Status
                && LocationID.Equals(temp.LocationID)
                && StackLocationID.Equals(temp.StackLocationID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // The name fails only when it is null or longer than NameMax.
            return base.IsValid() && IsValidName(Name);
        }

        /// <summary>
        /// Appends this object's node (type KanabDeviceProps, id ObjectIndex) to the parent's path.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Null leaves the current path untouched.
            if (nodes == null)
            {
                return;
            }
            if (addNode)
            {
                // Append builds a new sequence, so the parent's array is not changed: a parent
                // path [A, B] gives a three-node path ending in this object's node. With addNode
                // false the path stays as it is.
                LocationID.IDNode = nodes.Append(new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.KanabDeviceProps }).ToArray();
            }
        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            // A query shorter than this object's own path cannot address it or anything below it.
            if (locationid == null || LocationID.IDNode.Length > locationid.IDNode.Length)
            {
                return null;
            }
            // Prefix match: every node of this object's path must equal the query's node at the
            // same position.
            for (int i = 0; i < LocationID.IDNode.Length; i++)
            {
                if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    return null;
                }
            }
            // Example: with an own path of 3 nodes, a matching 3-node query returns this, while a
            // 5-node query with the same first 3 nodes is handed to GetObjectFromChild.
            return locationid.IDNode.Length == LocationID.IDNode.Length ? this : GetObjectFromChild(locationid);
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // Only the exact path counts here; a longer path below this object is not passed on.
            if (locationid == null || !LocationID.Equals(locationid))
            {
                return false;
            }
            // SetValues replaces the name, ID, status and both paths with the given object's
            // values.
            SetValues(obj);
            return true;
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            // A path that resolves to a child yields a different object, so the result is null
            // rather than the child's value.
            return GetObject(locationid) == this ? GetOwnValue(propertyid) : null;
        }

        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            // Only an exact stack-path match gets an answer, since GetStackObject does no prefix
            // search.
            return GetStackObject(stacklocationid) == this ? GetOwnValue(propertyid) : null;
        }

        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            if (GetObject(locationid) != this)
            {
                return false;
            }
            // Own properties are tried first; an id not handled here goes to the base class.
            return SetOwnValue(propertyid, value) || base.SetValue(locationid, propertyid, value);
        }

        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            if (GetStackObject(stacklocationid) != this)
            {
                return false;
            }
            return SetOwnValue(propertyid, value) || base.SetStackValue(stacklocationid, propertyid, value);
        }

        public override CBaseObject Clone()
        {
            return new CKanabDeviceProps(this);
        }

        /// <summary>
        /// Appends this object's node to the stack path.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            if (addNode)
            {
                // Same scheme as SetLocationNodes, producing the path that the stack lookups
                // compare against.
                StackLocationID.IDNode = nodes.Append(new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.KanabDeviceProps }).ToArray();
            }
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // Exact match only; unlike GetObject, there is no descent into longer paths.
            return StackLocationID.Equals(locationid) ? this : null;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            if (stacklocationid == null || !StackLocationID.Equals(stacklocationid))
            {
                return false;
            }
            SetValues(obj);
            return true;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Both paths are handed the removal, and the method reports false in every case.
            LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            return false;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            // Only a path equal to locationid is cleared. It is replaced by a new empty
            // CLocationID rather than reset in place, so other holders of the old instance keep
            // the old path.
            if (LocationID.Equals(locationid))
            {
                LocationID = new CLocationID();
            }
            if (StackLocationID.Equals(locationid))
            {
                StackLocationID = new CLocationID();
            }
        }

        public override bool SetObjectProperty(string name, object obj)
        {
            switch (name)
            {
                case "Name":
                    // Direct casts need the exact type: a boxed int passed for ObjectID throws
                    // InvalidCastException, whereas SetOwnValue converts.
                    Name = (string)obj;
                    return true;
                case "ObjectID":
                    ObjectID = (uint)obj;
                    return true;
                case "Status":
                    Status = (uint)obj;
                    return true;
                case "LocationID":
                    LocationID = (CLocationID)obj;
                    return true;
                case "StackLocationID":
                    StackLocationID = (CLocationID)obj;
                    return true;
                default:
                    return base.SetObjectProperty(name, obj);
            }
        }

        /// <summary>
        /// The path instances themselves are returned, not copies, so changing them changes this
        /// object.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Name":
                    return Name;
                case "ObjectID":
                    return ObjectID;
                case "Status":
                    return Status;
                case "LocationID":
                    return LocationID;
                case "StackLocationID":
                    return StackLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Writes the element "KanabDeviceProps", or for example "KanabDeviceProps_KanabDeviceProps"
        /// when name is "KanabDeviceProps".
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }
            bool ret;
            try
            {
                XElement thisNode = new XElement(string.IsNullOrEmpty(name) ? "KanabDeviceProps" : name + "_KanabDeviceProps");
                thisNode.SetAttributeValue("XmlArrayIndex", index);
                // Base state is written first, into this element.
                ret = base.ToXml(ref thisNode, "", 0);
                if (!ret)
                {
                    return ret;
                }
                thisNode.SetAttributeValue("Name", Name);
                thisNode.SetAttributeValue("ObjectID", ObjectID);
                thisNode.SetAttributeValue("Status", Status);
                // Unrecognised attributes from the last FromXml go back onto this element.
                foreach (XAttribute attrib in _UnknownAttributes)
                {
                    thisNode.SetAttributeValue(attrib.Name, attrib.Value);
                }
                // && stops after a failed LocationID, so StackLocationID is then not written and
                // the method returns false.
                ret = LocationID.ToXml(ref thisNode, "LocationID", 0) && StackLocationID.ToXml(ref thisNode, "StackLocationID", 0);
                if (!ret)
                {
                    return ret;
                }
                foreach (XNode node in _UnknownNodes)
                {
                    thisNode.Add(node);
                }
                // Attached only after every part has succeeded, so a false result leaves rootNode
                // unchanged.
                rootNode.Add(thisNode);
            }
            catch (ArgumentException)
            {
                ret = false;
            }
            return ret;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            bool ret = true;
            // Cleared first so that unknown data from an earlier read does not pile up.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With notifications off, setters stay silent and one class-named notification is
            // raised at the end.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }
            foreach (XAttribute attrib in rootNode.Attributes())
            {
                switch (attrib.Name.LocalName)
                {
                    // Unlike ObjectID and Status, a blank Name is not skipped: Name="" clears the
                    // name when isCopy is false.
                    case "Name":
                        // A copy keeps its own name.
                        if (!isCopy)
                        {
                            Name = attrib.Value;
                        }
                        break;
                    case "ObjectID":
                        if (!string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            // Convert.ToUInt32 throws OverflowException for a negative or
                            // too-large number and FormatException for text; neither is caught
                            // here.
                            ObjectID = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "Status":
                        if (!string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            Status = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        break;
                    default:
                        // Kept so that ToXml can write it back.
                        _UnknownAttributes.Add(attrib);
                        break;
                }
            }
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        ret = base.FromXml(node, "", isCopy, sendNotifications);
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // With isCopy, both path elements are neither read nor kept as unknown
                        // nodes, so the object keeps its current paths.
                        if (!isCopy)
                        {
                            ret = LocationID.FromXml(node, "", isCopy, sendNotifications);
                        }
                        break;
                    case "StackLocationID":
                    case "StackLocationID_LocationID":
                        if (!isCopy)
                        {
                            ret = StackLocationID.FromXml(node, "", isCopy, sendNotifications);
                        }
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
                // The first failing child ends the read; values read earlier stay applied.
                if (!ret)
                {
                    return ret;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CKanabDeviceProps");
            }
            return ret;
        }

        public override void ClearExtraNodes()
        {
            // Drops the preserved unknown XML here and inside both paths, so the next ToXml writes
            // only known data.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            StackLocationID.ClearExtraNodes();
        }

        protected static bool IsValidName(string name)
        {
            return name != null && name.Length <= NameMax;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }

        public bool StackLocationIDEquals(CLocationID other)
        {
            return StackLocationID.Equals(other);
        }

        private object GetOwnValue(uint propertyid)
        {
            if (propertyid == NamePropertyID)
            {
                return Name;
            }
            if (propertyid == ObjectIDPropertyID)
            {
                return ObjectID;
            }
            if (propertyid == StatusPropertyID)
            {
                return Status;
            }
            // ObjectIndex can be read by id, but SetOwnValue does not handle it, so SetValue
            // passes it on to the base class.
            return propertyid == CBaseObject.ObjectIndexPropertyID ? ObjectIndex : null;
        }

        private bool SetOwnValue(uint propertyid, object value)
        {
            if (propertyid == NamePropertyID)
            {
                // Convert.ToString turns null into an empty string, so a null value clears the
                // name.
                Name = Convert.ToString(value, new CultureInfo("en-US"));
                return true;
            }
            if (propertyid == ObjectIDPropertyID)
            {
                // A null value gives 0, "12" gives 12, and a negative number throws
                // OverflowException.
                ObjectID = Convert.ToUInt32(value, new CultureInfo("en-US"));
                return true;
            }
            if (propertyid == StatusPropertyID)
            {
                Status = Convert.ToUInt32(value, new CultureInfo("en-US"));
                return true;
            }
            // False lets SetValue and SetStackValue fall back to the base class.
            return false;
        }
    }
}
