/*
 * A meter subtype with no fields of its own: it marks itself with the ERLEMeter data type and
 * MeterType 7, and hands nearly all state, validation and property access to CMeter. Location
 * paths are built by adding this object's own node to the parent path. Value get and set calls go
 * to the base class only after the location resolves to a CERLEMeter. XML is written as a wrapper
 * element around the base meter content, and attributes and elements it does not recognise are
 * kept so that a load followed by a save keeps them. Stack operations and object replacement do
 * nothing and report null or false.
 */
using System;
using System.Linq;

namespace WeldeNor
{
    public class CERLEMeter : CMeter, System.ComponentModel.INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Defaults are set first, then ExtInitializer runs, so MeterType is 7 on top of the base
        /// defaults.
        /// </summary>
        public CERLEMeter()
        {
            this.SetDefaultValues();
            this.ExtInitializer();
        }

        /// <summary>
        /// Runs the default setup through this(), copies base state from the source, then calls
        /// ExtInitializer again so MeterType is reapplied after the copy.
        /// </summary>
        public CERLEMeter(CERLEMeter erlemeter) : this()
        {
            this.SetValues(erlemeter);
            this.ExtInitializer();
        }

        /// <summary>
        /// After the default setup, this writes the new object into rootNode as a child element
        /// named "ERLEMeter", or name + "_ERLEMeter" when a name is given.
        /// </summary>
        public CERLEMeter(ref System.Xml.Linq.XElement rootNode, String name = "")
            : this()
        {
            this.ToXml(ref rootNode, name); // initialize with specified name
        }

        #endregion

        #region Polymorphic operations

        public override Constants.EDataType DataType { get { return Constants.EDataType.ERLEMeter; } }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }

        /// <summary>
        /// The as-cast yields null for null or for any other type, so such input is ignored without
        /// an error and nothing is copied.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            CERLEMeter erlemeter = obj as CERLEMeter;
            if (erlemeter == null) { return; }
            base.SetValues((CBaseObject)erlemeter);
        }

        /// <summary>
        /// The type check comes first, so a plain CMeter with the same values is never equal.
        /// GetHashCode below uses the same base state, which keeps it consistent with this check.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CERLEMeter && base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override Boolean IsValid()
        {
            return base.IsValid();
        }

        /// <summary>
        /// With addNode, the parent path is copied into an array one slot longer and this object's
        /// node goes last. Example: a parent path [A, B] becomes [A, B, N], where N has ObjectID =
        /// ObjectIndex and Type ERLEMeter. Without addNode, the nodes argument is unused and the
        /// existing LocationID path is passed on.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, Boolean addNode = true)
        {
            if (nodes == null) { return; }

            if(addNode)
            {
                CIDNode _curNode = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.ERLEMeter };

                CIDNode[] destination = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    destination[i] = nodes[i];
                }
                destination[destination.Length - 1] = _curNode;

                this.LocationID.IDNode = destination;
            }
            
            // addNode is false here so the base class does not add another node to a path that is
            // already complete.
            base.SetLocationNodes(this.LocationID.IDNode, false);
        }

        /// <summary>
        /// Resolves a location by prefix. Example with this path [A, B]: a request for [A, B]
        /// returns this, [A, B, C] goes to GetObjectFromChild, and [A, X] or [A] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject result = null;
            if (locationid == null) { return result; }

            CLocationID thislocid = this.LocationID;
            CIDNode[] thislocation = thislocid.IDNode;
            CIDNode[] clocation = locationid.IDNode;
            if (thislocation.Length > clocation.Length) { return result; }

            Boolean equal = true;
            for (ushort i = 0; i < thislocation.Length; i++)
            {
                if (!thislocation[i].Equals(clocation[i])) { equal = false; break; }
            }

            if (!equal) { return result; }

            // if this point is reached, the child object location matches one in this object's collection
            if (locationid.IDNode.Length > thislocid.IDNode.Length)
            {
                result = GetObjectFromChild(locationid);
            }
            else  // this.LocationID.equals(locationid) - does not apply to room object
            {
                result = this;
            }

            return result;
        }

        /// <summary>
        /// No object is ever stored here. The result is false for null and non-null locations
        /// alike.
        /// </summary>
        public override Boolean SetObject(CLocationID locationid, CBaseObject obj)
        {
            Boolean result = false;
            if (locationid == null) { return false; }
            return result;
        }

        public override Boolean SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            Boolean result = false;
            if (roomlocationid == null) { return false; }
            return result;
        }

        /// <summary>
        /// Forwards to CMeter only when the location resolves to a CERLEMeter, whether this object
        /// or a child of that type; otherwise the result is null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;

            object obj = this.GetObject(locationid);
            if (obj != null && obj is CERLEMeter)
            {
                value = base.GetValue(locationid, propertyid);
            }

            return value;
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;

            object obj = this.GetRoomObject(roomlocationid);
            if (obj != null && obj is CERLEMeter)
            {
                value = base.GetRoomValue(roomlocationid, propertyid);
            }

            return value;
        }

        /// <summary>
        /// GetStackObject in this class returns null, so this yields null unless a subclass
        /// overrides it.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object value = null;

            object obj = this.GetStackObject(stacklocationid);
            if (obj != null && obj is CERLEMeter)
            {
                value = base.GetStackValue(stacklocationid, propertyid);
            }

            return value;
        }

        /// <summary>
        /// Uses the same guard as GetValue and returns false when the location does not resolve to
        /// a CERLEMeter.
        /// </summary>
        public override Boolean SetValue(CLocationID locationid, uint propertyid, object value)
        {
            Boolean result = false;

            object obj = this.GetObject(locationid);
            if (obj != null && obj is CERLEMeter)
            {
                result = base.SetValue(locationid, propertyid, value);
            }

            return result;
        }

        public override Boolean SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            Boolean result = false;

            object obj = this.GetRoomObject(roomlocationid);
            if (obj != null && obj is CERLEMeter)
            {
                result = base.SetRoomValue(roomlocationid, propertyid, value);
            }

            return result;
        }

        public override Boolean SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            Boolean result = false;

            object obj = this.GetStackObject(stacklocationid);
            if (obj != null && obj is CERLEMeter)
            {
                result = base.SetStackValue(stacklocationid, propertyid, value);
            }

            return result;
        }
        #endregion

        #region Abstract operations

        /// <summary>
        /// Cloning goes through the copy constructor, so the clone also passes through SetValues
        /// and ExtInitializer.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CERLEMeter(this);
        }

        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }

        /// <summary>
        /// Returns false for every input, with or without a null object.
        /// </summary>
        public override Boolean SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            Boolean result = false;
            if (obj == null) { return false; }

            CLocationID childlocationid = this.RoomLocationID;

            childlocationid.Equals(parentlocationid);
            return result;
        }

        public override Boolean RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return false;
        }

        /// <summary>
        /// When addNode is true, the last node of this object's LocationID is added to the given
        /// room path, so LocationID must already hold at least one node. Otherwise Last() throws
        /// InvalidOperationException. Example: room path [R1, R2] becomes [R1, R2, N].
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, Boolean addNode = true, Boolean addParentNode = false)
        {
            if (nodes == null) { return; }

            CIDNode[] newnodes = nodes;
            if (addNode)
            {
                CIDNode[] destination = nodes;
                // LINQ Append builds a new sequence, so the caller's array is left unmodified.
                newnodes = destination.Append(this.LocationID.IDNode.Last()).ToArray();
            }

            base.SetRoomLocationNodes(newnodes, false);
        }

        /// <summary>
        /// Stack paths are never set for this type.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, Boolean addNode = true)
        {
            return;
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }

        public override Boolean SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            Boolean result = false;
            if (stacklocationid == null) { return false; }
            return result;
        }

        /// <summary>
        /// Null locations stop here before reaching the base removal.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, Boolean exactMatch = false)
        {
            if (locationid == null) { return; }
            base.RemoveObjectAndChildren(locationid, exactMatch);
        }

        public override Boolean SetObjectProperty(string name, object obj)
        {

            return base.SetObjectProperty(name, obj);
        }

        public override object GetObjectProperty(string name)
        {
            return base.GetObjectProperty(name);
        }


        #endregion

        #region XML operations

        /// <summary>
        /// Builds the element, lets CMeter fill it, then adds the preserved unknown attributes and
        /// elements. The element is attached to rootNode only at the end, so a failed base write or
        /// an ArgumentException leaves rootNode unchanged and returns false.
        /// </summary>
        public override Boolean ToXml(ref System.Xml.Linq.XElement rootNode, String name = "", uint index = 0)
        {

            if (rootNode == null) { return false; }
            Boolean result;
            try
            {
                System.Xml.Linq.XElement root = string.IsNullOrEmpty(name) ? new System.Xml.Linq.XElement("ERLEMeter") : new System.Xml.Linq.XElement(name + "_ERLEMeter");
                // The index is stored as an attribute so FromXml can recognise it and keep it out
                // of the unknown attributes.
                root.SetAttributeValue("XmlArrayIndex", index);

                result = base.ToXml(ref root); // initialize with default name of class
                if (!result) { return result; }

                foreach (System.Xml.Linq.XAttribute attr in this._UnknownAttributes)
                {
                    // SetAttributeValue replaces an attribute of the same name, so a preserved
                    // unknown attribute overwrites any value the base class wrote under that name.
                    root.SetAttributeValue(attr.Name, attr.Value);
                }

                foreach (System.Xml.Linq.XElement node in this._UnknownNodes)
                {
                    root.Add(node);
                }

                // add root node to calling parents child nodes
                rootNode.Add(root);
            }
            catch (ArgumentException)
            {
                result = false;
            }
            return result;
        }

        public override Boolean FromXml(System.Xml.Linq.XElement rootNode, String name = "", Boolean isCopy = false, Boolean sendNotifications = true)
        {
            // The property type mapping is set up before any parsing, even when rootNode turns out
            // to be null.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) { return false; }
            Boolean result = true;

            
            // Cleared first so repeated loads into the same object do not pile up old unknown
            // content.
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();

            foreach (System.Xml.Linq.XAttribute attr in rootNode.Attributes())
            {
                if (attr.Name.LocalName == "XmlArrayIndex")
                {
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        // The value is parsed with en-US culture. Convert.ToUInt32 throws
                        // FormatException or OverflowException for text that is not a valid
                        // unsigned number, and nothing here catches it.
                        uint arrayindex = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    }
                }
                else { this._UnknownAttributes.Add(attr); }

            } // end foreach(XAttribute attr in rootNode.Attributes())

            // recursively complete the copy of the object's property values from xml
            foreach (System.Xml.Linq.XElement node in rootNode.Elements())
            {
                String nodename = node.Name.LocalName;
                // Both element names are handed to CMeter with an empty name, one at a time in
                // document order. The first failure ends the load with false, and other elements
                // are kept as unknown nodes for ToXml.
                if (nodename == "Meter" || nodename == "Meter_Meter")
                {
                    result = base.FromXml(node, "", isCopy, sendNotifications);
                    if (!result) { return result; }
                }
                else { this._UnknownNodes.Add(node); }
            }

            // When per-property notifications were turned off for the load, notifications are
            // switched on and one change event for the whole object is raised.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CERLEMeter");
            }

            return result;
        }

        /// <summary>
        /// After this, ToXml writes only the content the base class produces.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }


        #endregion

        #region Extensible Callbacks

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject result = null;

            result = base.GetObjectFromChild(locationid);
            return result;

        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object result = null;

            result = base.GetRoomObjectFromChild(roomlocationid);
            return result;
        }

        #endregion

        #region Extended Initializer

        /// <summary>
        /// MeterType 7 is assigned before the base initializer runs.
        /// </summary>
        public override void ExtInitializer()
        {
            this.MeterType = 7;

            base.ExtInitializer();
        }

        #endregion
    }

}
