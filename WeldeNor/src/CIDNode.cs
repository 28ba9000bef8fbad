/*
 * Models a node that pairs a 32-bit object identifier with a numeric type code and plugs into the
 * CBaseObject hierarchy for copying, comparison, property access by name or numeric ID, and XML
 * round-tripping. Both properties go through setters that clamp and validate before storing and
 * then raise a change notification. FromXml reads the two attributes and hands any BaseObject
 * child element to the base class, and ToXml writes base data first and then the node's own
 * attributes. Attributes and child elements that FromXml does not recognise are kept and written
 * back by ToXml, so data this class does not understand survives a load and save cycle.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// The debugger shows Type cast to the EDataType enum, so a raw code such as 3 appears as its
    /// enum member name if one exists, or as the number otherwise.
    /// </summary>
    [DebuggerDisplay("ID = {ObjectID}, Type = {(Constants.EDataType)Type}")]
    public class CIDNode : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Calls SetDefaultValues so that both base state and this node's two properties start from
        /// their defaults.
        /// </summary>
        public CIDNode() : base()
        {
            // Set defaults
            SetDefaultValues();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so defaults are applied before the source
        /// node's values are copied over them.
        /// </summary>
        public CIDNode(CIDNode idnode) : this()
        { 
            SetValues(idnode);
        }

        public CIDNode(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        public override Constants.EDataType DataType => Constants.EDataType.IDNode;

        private uint _ObjectID;
        /// <summary>
        /// The setter returns early on an unchanged value, so no notification fires in that case.
        /// On a change, PropertyChanged is raised even when validation leaves the stored value
        /// untouched.
        /// </summary>
        public virtual uint ObjectID
        {
            get => _ObjectID;
            set
            {
                if (value == _ObjectID) return;
                uint local = value;
                if (local > uint.MaxValue) local = uint.MaxValue;
                if (local < 0) local = 0;
                if (IsValidObjectID(local)) _ObjectID = local;
                OnPropertyChanged("ObjectID");
            }
        }

        /// <summary>
        /// These static members describe ObjectID as metadata: its full uint range, default 0, step
        /// 1, and property ID 143, which is the key GetValue and SetValue switch on.
        /// </summary>
        public static uint ObjectIDMax => 4294967295U;
        public static uint ObjectIDMin => 0U;
        public static uint ObjectIDDefault => 0U;
        public static uint ObjectIDIncrement => 1U;
        public static byte ObjectIDPrecision => 1;
        public static bool ObjectIDReadOnly => false;
        public static uint ObjectIDArrayCount => 0U;
        public static string ObjectIDDescription => "ObjectID is an identifier that will be used in identifying where an object exists within the grand scheme of things.";
        public static uint ObjectIDPropertyID => 143;
        
        private uint _Type;
        /// <summary>
        /// Values above 655350 are clamped before validation, so assigning 700000 stores 655350
        /// rather than being rejected.
        /// </summary>
        public virtual uint Type
        {
            get => _Type;
            set
            {
                if (value == _Type) return;
                uint local = value;
                if (local > 655350) local = 655350;
                if (local < 0) local = 0;
                if (IsValidType(local)) _Type = local;
                OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// These are the Type metadata counterparts: range 0 to 655350, default 0, and property ID
        /// 146, which GetValue and SetValue switch on.
        /// </summary>
        public static uint TypeMax => 655350U;
        public static uint TypeMin => 0U;
        public static uint TypeDefault => 0U;
        public static uint TypeIncrement => 1U;
        public static byte TypePrecision => 1;
        public static bool TypeReadOnly => false;
        public static uint TypeArrayCount => 0U;
        public static string TypeDescription => "Type will store the type of an object.";
        public static uint TypePropertyID => 146;
       
        /// <summary>
        /// Resets the base first and then assigns both properties through their setters, so each
        /// raises a change only if it was not already 0.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            ObjectID = 0;
            Type = 0;
        }

        /// <summary>
        /// Returns without copying anything, not even base fields, when obj is null or not a
        /// CIDNode.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (!(obj is CIDNode val)) return;
            base.SetValues(val);
            ObjectID = val.ObjectID;
            Type = val.Type;
        }

        /// <summary>
        /// Equality requires a CIDNode with equal base state and matching ObjectID and Type.
        /// </summary>
        public override bool Equals(object other)
        {
            var val = other as CIDNode;
            return val != null && base.Equals(other) && ObjectID == val.ObjectID && Type == val.Type;
        }

        /// <summary>
        /// The hash comes from the base only, so nodes that differ just in ObjectID or Type may
        /// share a hash. That is permitted, because equal nodes still hash alike as long as the
        /// base keeps Equals and GetHashCode consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Valid only when the base is valid and both stored values pass their range checks.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid() && IsValidObjectID(ObjectID) && IsValidType(Type);
        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            return GetObjectFromChild(locationid);
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var retVal = false;
            if (locationid == null) return retVal;
            return retVal;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var retVal = false;
            if (roomlocationid == null) return retVal;
            return retVal;
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retVal = null;
            if (GetObject(locationid) is CIDNode val)
                switch (propertyid)
                {
                    case 143:
                        retVal = ObjectID;
                        break;
                    case 146:
                        retVal = Type;
                        break;
                }
            return retVal;
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retVal = null;
            if (GetRoomObject(roomlocationid) is CIDNode val)
                switch (propertyid)
                {
                    case 143:
                        retVal = ObjectID;
                        break;
                    case 146:
                        retVal = Type;
                        break;
                }
            return retVal;
        }

        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retVal = null;
            if (GetStackObject(stacklocationid) is CIDNode val)
                switch (propertyid)
                {
                    case 143:
                        retVal = ObjectID;
                        break;
                    case 146:
                        retVal = Type;
                        break;
                }
            return retVal;
        }

        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            var retVal = false;
            if (GetObject(locationid) is CIDNode val)
            {
                switch (propertyid)
                {
                    case 143:
                        ObjectID = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        retVal = true;
                        break;
                    case 146:
                        Type = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        retVal = true;
                        break;
                    default:
                        retVal = base.SetValue(locationid, propertyid, value);
                        break;
                }
            }
            return retVal;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            var retVal = false;
            if (GetRoomObject(roomlocationid) is CIDNode val)
            {
                switch (propertyid)
                {
                    case 143:
                        ObjectID = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        retVal = true;
                        break;
                    case 146:
                        Type = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        retVal = true;
                        break;
                    default:
                        retVal = base.SetRoomValue(roomlocationid, propertyid, value);
                        break;
                }
            }
            return retVal;
        }

        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            var retVal = false;
            if (GetStackObject(stacklocationid) is CIDNode val)
            {
                switch (propertyid)
                {
                    case 143:
                        ObjectID = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        retVal = true;
                        break;
                    case 146:
                        Type = Convert.ToUInt32(value, new CultureInfo("en-US"));
                        retVal = true;
                        break;
                    default:
                        retVal = base.SetStackValue(stacklocationid, propertyid, value);
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Produces the copy through the copy constructor, so the clone starts from defaults and
        /// then receives SetValues from this node.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CIDNode(this);
        }

        /// <summary>
        /// Adds no lookup of its own and passes straight to the base implementation.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var retVal = false;
            if (obj == null) return retVal;
            return retVal;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return false;
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;
            if (addNode)
                nodes.Concat(new[] { new CIDNode { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        /// <summary>
        /// This node has no stack children, so a stack lookup always yields null. Because of that,
        /// GetStackValue and SetStackValue never get past their type check.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }
        
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var retVal = false;
            if (stacklocationid == null) return retVal;
            return retVal;
        }

        /// <summary>
        /// A null location returns before the base is called; any other location is handled
        /// entirely by the base.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// obj must be a boxed uint for the two known names, because the cast unboxes exactly: a
        /// boxed int throws InvalidCastException. Unknown names fall through to the base, whose
        /// result is returned.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            var retVal = true;
            switch (name)
            {
                case "ObjectID":
                    ObjectID = (uint)obj;
                    break;
                case "Type":
                    Type = (uint)obj;
                    break;
                default:
                    retVal = base.SetObjectProperty(name, obj);
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the property boxed as uint for the two known names and defers to the base for
        /// any other name.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            return name switch
            {
                "ObjectID" => ObjectID,
                "Type" => Type,
                _ => base.GetObjectProperty(name)
            };
        }

        /// <summary>
        /// Returns false when rootNode is null, when the base fails to write, or when an
        /// ArgumentException is thrown. In all three cases nothing is added to rootNode.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0U)
        {
            if (rootNode == null) return false;
            try
            {
                // The element is named "IDNode", or prefixed with the given name, so "Parent"
                // gives "Parent_IDNode".
                var xelement = new XElement(string.IsNullOrEmpty(name) ? "IDNode" : name + "_IDNode");
                xelement.SetAttributeValue("XmlArrayIndex", index);
                // The base writes its data into the new element first; if that fails, the element
                // is dropped without being attached.
                var flag = base.ToXml(ref xelement);
                if (!flag) return flag;
                xelement.SetAttributeValue("ObjectID", ObjectID);
                xelement.SetAttributeValue("Type", Type);
                // Re-emits attributes and child elements kept by FromXml, so content unknown to
                // this class is preserved when saving.
                foreach (var attribute in _UnknownAttributes) xelement.SetAttributeValue(attribute.Name, attribute.Value);
                foreach (var n in _UnknownNodes) xelement.Add(n);
                rootNode.Add(xelement);
            }
            catch (ArgumentException)
            {
                return false;
            }
            return true;   
        }
        
        /// <summary>
        /// Convert.ToUInt32 throws for text that is not a number or is out of range. For example,
        /// "-1" raises OverflowException, and it is not caught here.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
            var retVal = true;
            // The unknown lists are cleared before reading, so a reused instance does not carry
            // leftovers from an earlier load into the next ToXml.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With sendNotifications false, per-property notifications are suppressed during the
            // load and replaced by a single "CIDNode" change at the end.
            if (!sendNotifications) _SendNotification = false;
            foreach (var attribute in rootNode.Attributes())
            {
                var localName = attribute.Name.LocalName;
                switch (localName)
                {
                    case "ObjectID":
                        // Blank or whitespace-only values are skipped, leaving the current
                        // ObjectID unchanged instead of failing the parse.
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        ObjectID = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Type":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        Type = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Attributes not named here, including any the base class writes onto this
                        // element, are stored for ToXml to write back.
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            foreach (var xelement in rootNode.Elements())
            {
                var localName = xelement.Name.LocalName;
                switch (localName)
                {
                    // Both element names are handed to the base loader, which matches the
                    // "BaseObject" and "BaseObject_BaseObject" forms of the base element.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        retVal = base.FromXml(xelement, "", isCopy, sendNotifications);
                        if (!retVal)
                        {
                            // Restores notifications before the early return, so a failed base
                            // load does not leave the node silenced.
                            if (!sendNotifications) _SendNotification = true;
                            return retVal;
                        }
                        break;
                    default:
                        // Unrecognised child elements are kept, so ToXml can re-add them
                        // unchanged.
                        _UnknownNodes.Add(xelement);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CIDNode");
            }
            return retVal;
        }

        /// <summary>
        /// After this call, the next ToXml writes only the attributes and elements this class knows
        /// about.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }

        /// <summary>
        /// Performs the range check behind the ObjectID setter and IsValid, comparing against the
        /// same bounds as ObjectIDMin and ObjectIDMax.
        /// </summary>
        protected static bool IsValidObjectID(uint objectid)
        {
            var retVal = true;
            if (objectid < 0 || objectid > 4294967295U)
                retVal = false;
            else if (objectid % 1U != 0 && objectid != 4294967295U) retVal = false;
            return retVal;
        }
        
        /// <summary>
        /// Performs the range check behind the Type setter and IsValid, using the 0 to 655350
        /// bounds of TypeMin and TypeMax.
        /// </summary>
        protected static bool IsValidType(uint type)
        {
            var retVal = true;
            if (type < 0 || type > 655350U)
                retVal = false;
            else if (type % 1U != 0 && type != 655350U) retVal = false;
            return retVal;
        }

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            return null;
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            return null;
        }

        /// <summary>
        /// Formats as the type name followed by the ID, so Type 3 with ObjectID 42 prints the enum
        /// member for 3, or "3" if none exists, then "42".
        /// </summary>
        public override string ToString()
        {
            return $"{(Constants.EDataType)Type} {ObjectID}";
        }
    }
}
