using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Represents a post-limiter meter, extending the base meter functionality.
    /// </summary>
    public class CPostLimiterMeter : CMeter, INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CPostLimiterMeter"/> class.
        /// </summary>
        public CPostLimiterMeter()
        {
            // Defaults are set before ExtInitializer so the meter type it assigns is not
            // overwritten by them.
            SetDefaultValues();

            ExtInitializer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CPostLimiterMeter"/> class with the specified options.
        /// </summary>
        /// <param name="postlimitermeter">The options to initialize the meter with.</param>
        public CPostLimiterMeter(CPostLimiterMeter postlimitermeter) : this()
        {
            // this() has already reset defaults, so the copy starts from a clean state;
            // ExtInitializer runs again afterwards because SetValues may have copied the meter
            // type from the source.
            SetValues(postlimitermeter);

            ExtInitializer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CPostLimiterMeter"/> class and appends its XML representation to the given element.
        /// </summary>
        /// <param name="rootNode">The root XML element.</param>
        public CPostLimiterMeter(ref XElement rootNode, string name = "") : this()
        {
            // This constructor writes a default meter into rootNode; the new object itself keeps
            // default values and reads nothing from XML.
            ToXml(ref rootNode, name);
        }

        public override Constants.EDataType DataType => Constants.EDataType.PostLimiterMeter;

        /// <summary>
        /// Sets the default values for the meter.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }

        /// <summary>
        /// Sets the values of the meter from another object.
        /// </summary>
        /// <param name="obj">The object to copy values from.</param>
        public override void SetValues(CBaseObject obj)
        {
            // Objects of any other type are ignored, so copying never mixes in values from a
            // different kind of object.
            if (obj is not CPostLimiterMeter postlimitermeter)
                return;

            base.SetValues(postlimitermeter);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>True if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(Object other)
        {
            // Requiring the same type keeps a plain meter with equal values from counting as equal
            // to a post-limiter meter.
            return other is CPostLimiterMeter && base.Equals(other);
        }

        /// <summary>
        /// Returns the hash code for the meter.
        /// </summary>
        /// <returns>The hash code for the meter.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the meter is valid.
        /// </summary>
        /// <returns>True if the meter is valid; otherwise, false.</returns>
        public override bool IsValid()
        {
            return base.IsValid();
        }

        /// <summary>
        /// Sets the location nodes for the meter.
        /// </summary>
        /// <param name="nodes">The location nodes to set.</param>
        /// <param name="addNode">True to add a node; otherwise, false.</param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            if (addNode)
            {
                // The new node names this meter by its ObjectIndex under type 1190, the type code
                // used for post-limiter meters in the address path.
                CIDNode node = new()
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.PostLimiterMeter
                };

                // The parent path is copied into a longer array rather than changed in place, so
                // the caller's array stays untouched; three parent nodes give a four-node path
                // ending with this meter.
                CIDNode[] tempnode = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                    tempnode[i] = nodes[i];

                tempnode[^1] = node;

                LocationID.IDNode = tempnode;
            }

            // The base is called with addNode false so it reuses the finished path without
            // appending another node; with addNode false here the current LocationID path is
            // passed on unchanged.
            base.SetLocationNodes(LocationID.IDNode, false);
        }

        /// <summary>
        /// Gets the object at the specified location.
        /// </summary>
        /// <param name="locationid">The location ID.</param>
        /// <returns>The object at the specified location.</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (locationid == null)
                return obj;

            CLocationID locid = LocationID;

            // An address shorter than this meter's own path cannot point at it or at anything
            // below it.
            if (locid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool found = true;
                // Every node of this meter's path must equal the matching leading node of the
                // address; a single mismatch means the address belongs to some other branch.
                for (ushort i = 0; i < locid.IDNode.Length; i++)
                {
                    if (!locid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    // A longer address with a matching prefix points below this meter and is
                    // resolved by its children; an equal length means the meter itself.
                    if(locationid.IDNode.Length > locid.IDNode.Length)
                    {
                        // child exists
                        obj = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Sets the object at the specified location.
        /// </summary>
        /// <param name="locationid">The location ID.</param>
        /// <param name="obj">The object to set.</param>
        /// <returns>True if the object was set successfully; otherwise, false.</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool ret = false;

            if (locationid == null)
                return false;

            return ret;
        }

        /// <summary>
        /// Sets the room object at the specified location.
        /// </summary>
        /// <param name="roomlocationid">The room location ID.</param>
        /// <param name="obj">The object to set.</param>
        /// <returns>True if the room object was set successfully; otherwise, false.</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool ret = false;

            if (roomlocationid == null)
                return false;

            return ret;
        }

        /// <summary>
        /// Retrieves the value associated with the specified location and property ID from the object.
        /// </summary>
        /// <param name="locationid">The location ID associated with the value.</param>
        /// <param name="propertyid">The property ID associated with the value.</param>
        /// <returns>The value associated with the location and property ID, or null if the value is not found or an error occurs.</returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object values = null;

            object obj = GetObject(locationid);

            // Reads are passed to the base only when the address resolves to a post-limiter meter,
            // so an address for another object yields null instead of a value.
            if (obj != null && obj is CPostLimiterMeter postlimitermeter)
                values = base.GetValue(locationid, propertyid);

            return values;
        }

        /// <summary>
        /// Retrieves a value from the room object at the specified location.
        /// </summary>
        /// <param name="roomlocationid">The location ID of the room object.</param>
        /// <param name="propertyid">The property ID of the value.</param>
        /// <returns>The value of the property, or null if the property is not found or the object is not a post limiter meter.</returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object values = null;

            object obj = GetRoomObject(roomlocationid);

            if (obj != null && obj is CPostLimiterMeter postlimitermeter)
                values = base.GetRoomValue(roomlocationid, propertyid);

            return values;
        }

        /// <summary>
        /// Retrieves the value associated with the specified locationid and propertyid from the object.
        /// </summary>
        /// <param name="stacklocationid">The location ID of the stack.</param>
        /// <param name="propertyid">The property ID of the value.</param>
        /// <returns>The value associated with the locationid and propertyid, or null if the value is not found or an error occurs.</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object values = null;

            object obj = GetStackObject(stacklocationid);

            // GetStackObject here always returns null, so this method always returns null.
            if (obj != null && obj is CPostLimiterMeter postlimitermeter)
                values = base.GetStackValue(stacklocationid, propertyid);

            return values;
        }

        /// <summary>
        /// Sets the value at the specified location.
        /// </summary>
        /// <param name="locationid">The ID of the location.</param>
        /// <param name="propertyid">The ID of the property.</param>
        /// <param name="value">The value to set.</param>
        /// <returns>
        /// True if the value was successfully set; otherwise, false.
        /// </returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool ret = false;

            object obj = GetObject(locationid);

            // As with reads, a write reaches the base only for an address that resolves to a
            // post-limiter meter, otherwise false is returned with no change.
            if (obj != null && obj is CPostLimiterMeter postlimitermeter)
                ret = base.SetValue(locationid, propertyid, value);

            return ret;
        }

        /// <summary>
        /// Sets the room value at the specified location.
        /// </summary>
        /// <param name="roomlocationid">The room location ID.</param>
        /// <param name="propertyid">The property ID.</param>
        /// <param name="value">The value to set.</param>
        /// <returns>True if the value was set successfully; otherwise, false.</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool ret = false;

            object obj = GetRoomObject(roomlocationid);

            if (obj != null && obj is CPostLimiterMeter postlimitermeter)
                ret = base.SetRoomValue(roomlocationid, propertyid, value);

            return ret;
        }

        /// <summary>
        /// Sets the value at the specified stack location.
        /// </summary>
        /// <param name="stacklocationid">The stack location ID.</param>
        /// <param name="propertyid">The property ID.</param>
        /// <param name="value">The value to set.</param>
        /// <returns>True if the value is set successfully; otherwise, false.</returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool ret = false;

            object obj = GetStackObject(stacklocationid);

            // GetStackObject here always returns null, so this method always returns false.
            if (obj != null && obj is CPostLimiterMeter postlimitermeter)
                ret = base.SetStackValue(stacklocationid, propertyid, value);

            return ret;
        }

        /// <summary>
        /// Creates a deep copy of the current object.
        /// </summary>
        /// <returns>A new object that is a deep copy of the current object.</returns>
        public override CBaseObject Clone()
        {
            // The copy constructor runs SetValues, so the clone holds the same settings as a
            // separate object.
            return new CPostLimiterMeter(this);
        }

        /// <summary>
        /// Gets the room object at the specified location.
        /// </summary>
        /// <param name="locationid">The location ID of the room object.</param>
        /// <returns>The room object at the specified location, or null if no object is found.</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }

        /// <summary>
        /// Sets the room object by parent location ID.
        /// </summary>
        /// <param name="parentlocationid">The parent location ID.</param>
        /// <param name="obj">The room object to set.</param>
        /// <returns>True if the room object was set successfully; otherwise, false.</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool ret = false;

            if (obj == null)
                return false;

            RoomLocationID.Equals(parentlocationid);

            return ret;
        }

        /// <summary>
        /// Removes a room object from the post limiter meter.
        /// </summary>
        /// <param name="parentlocationid">The parent location ID.</param>
        /// <param name="rmlocationid">The room object location ID to remove.</param>
        /// <returns>True if the room object is successfully removed, otherwise false.</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return false;
        }

        /// <summary>
        /// Sets the room location nodes for the post limiter meter.
        /// </summary>
        /// <param name="nodes">The array of nodes to set.</param>
        /// <param name="addNode">Flag indicating whether to add a new node.</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] tempnode = nodes;

            // The last node of this meter's own path is appended to the room path given, so
            // LocationID must already hold at least one node, which SetLocationNodes provides.
            if (addNode)
                tempnode = nodes.Append(LocationID.IDNode[^1]).ToArray();
            // addNode false keeps the base from appending a node a second time.
            base.SetRoomLocationNodes(tempnode, false);
        }

        /// <summary>
        /// Sets the stack location nodes for the post limiter meter.
        /// </summary>
        /// <param name="nodes">The array of location nodes to set.</param>
        /// <param name="addNode">Flag indicating whether to add a new node.</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        /// <summary>
        /// Gets the stack object at the specified location.
        /// </summary>
        /// <param name="locationid">The location ID.</param>
        /// <returns>The stack object at the specified location, or null if no object is found.</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// Sets the stack object at the specified stack location.
        /// </summary>
        /// <param name="stacklocationid">The stack location ID.</param>
        /// <param name="obj">The stack object to set.</param>
        /// <returns>True if the stack object was set successfully; otherwise, false.</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool ret = false;

            if (stacklocationid == null)
                return false;

            return ret;
        }

        /// <summary>
        /// Removes an object and its children from the post limiter meter object.
        /// </summary>
        /// <param name="locationid">The location ID of the object to remove.</param>
        /// <param name="exactMatch">Whether to perform an exact match or a partial match.</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

            base.RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// Sets the value of a property of the post limiter meter object.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="obj">The object to set.</param>
        /// <returns>True if the value was set successfully; otherwise, false.</returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            return base.SetObjectProperty(name, obj);
        }

        /// <summary>
        /// Gets the value of the specified object property.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <returns>The value of the property.</returns>
        public override object GetObjectProperty(string name)
        {
            return base.GetObjectProperty(name);
        }

        /// <summary>
        /// Converts the post limiter meter object to an XML element.
        /// </summary>
        /// <param name="rootNode">The root XML element to add the post limiter meter object to.</param>
        /// <param name="name">The name of the XML element.</param>
        /// <param name="index">The index of the XML element.</param>
        /// <returns>True if the conversion is successful; otherwise, false.</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool ret;
            try
            {
                // With no name the element is "PostLimiterMeter"; with a name such as "Out" it
                // becomes "Out_PostLimiterMeter", so several meters can sit under one parent with
                // distinct element names.
                XElement PostLimiterMeter = new(string.IsNullOrEmpty(name) ? "PostLimiterMeter" : name + "_PostLimiterMeter");
                PostLimiterMeter.SetAttributeValue("XmlArrayIndex", index);

                // The base meter writes its own child element into this one, which is why FromXml
                // accepts "Meter" and "Meter_Meter" as child names; on failure nothing is added to
                // rootNode.
                ret = base.ToXml(ref PostLimiterMeter, "", 0);

                if (!ret)
                    return ret;

                // Unknown attributes and elements kept by FromXml are written back after the known
                // content, so data this class does not understand survives a load and save round
                // trip.
                foreach (XAttribute attrib in _UnknownAttributes)
                    PostLimiterMeter.SetAttributeValue(attrib.Name, attrib.Value);

                foreach (XElement node in _UnknownNodes)
                    PostLimiterMeter.Add(node);

                // The element is attached to rootNode only after it is fully built, so a failure
                // part way leaves rootNode unchanged.
                rootNode.Add(PostLimiterMeter);
            }
            catch (ArgumentException)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Converts an XML element to a post-limiter meter object.
        /// </summary>
        /// <param name="rootNode">The root XML element.</param>
        /// <returns>True if the conversion is successful; otherwise, false.</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool ret = true;

            // Leftovers from an earlier load are dropped first, so unknown content is never
            // carried over from a different document.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            foreach (var attrib in rootNode.Attributes())
            {
                switch (attrib.Name.LocalName)
                {
                    case "XmlArrayIndex":
                        // The index is parsed with a fixed culture so the same text reads the same
                        // on every machine, but the result is discarded; a value that is not a
                        // valid unsigned number still throws here.
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                            _ = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(attrib);
                        break;
                }
            }

            // Only child elements are read; text and comment nodes are skipped.
            foreach (XElement childNode in rootNode.Elements())
            {
                switch (childNode.Name.LocalName)
                {
                    case "Meter":
                    case "Meter_Meter":
                        // If several meter children are present, each one is loaded in turn over
                        // the same base state, so the last one wins unless one fails first.
                        ret = base.FromXml(childNode, "", isCopy, sendNotifications);
                        break;
                    default:
                        _UnknownNodes.Add(childNode);
                        break;
                }

                // A failing child stops the load at once, leaving the object partly filled and the
                // unknown lists holding only what was seen so far.
                if (!ret) // If the function fails, return immediately
                    return ret;
            }

            // When notifications were suppressed during the load, they are switched back on here
            // and one change event for the whole object is raised in place of the per-property
            // events.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CPostLimiterMeter));
            }

            return ret;
        }

        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }

        /// <summary>
        /// Retrieves the object that the specified lid points to from the child node.
        /// </summary>
        /// <param name="locationid">The lid of the object to retrieve.</param>
        /// <returns>The object that the specified lid points to from the child node.</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            obj = base.GetObjectFromChild(locationid);

            return obj;
        }

        /// <summary>
        /// Retrieves the room object from the child node based on the specified room lid.
        /// </summary>
        /// <param name="roomlocationid">The room lid.</param>
        /// <returns>The room object if found; otherwise, null.</returns>
        protected override Object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            obj = base.GetRoomObjectFromChild(roomlocationid);

            return obj;
        }

        public override void ExtInitializer()
        {
            // The meter type is set before the base initializer runs, so the base sees 13 for this
            // kind of meter.
            MeterType = 13;
            base.ExtInitializer();
        }
    }
}
