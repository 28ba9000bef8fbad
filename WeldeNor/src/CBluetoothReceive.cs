using System;
using System.Xml.Linq;
using System.Globalization;
using System.Linq;

/// <summary>
/// Represents a BluetoothReceive in a DMS System.
/// </summary>
namespace WeldeNor
{
    /// <summary>
    /// Represents a Bluetooth Receive Driver
    /// </summary>
    public class CBluetoothReceive : CChannel, IInput
    {
        /// <summary>
        /// Instance variables for the Bluetooth Receive Driver
        /// </summary>
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();

        #region Constructors

        public CBluetoothReceive()
        {
            SetDefaultValues();
            // Runs after SetDefaultValues, so the meter type it sets is the value left after
            // defaults.
            ExtInitializer();
        }

        /// <summary>
        /// Copy Constructor - performs a deep copy
        /// </summary>
        /// <param name="bluetoothreceive"></param>
        public CBluetoothReceive(CBluetoothReceive bluetoothreceive)
            : this()
        {
            SetValues(bluetoothreceive);
            // this() already applied defaults. ExtInitializer runs again after copying, so the
            // meter type set there is the value that stands.
            ExtInitializer();
        }

        /// <summary>
        /// Parameterized Constructor
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        public CBluetoothReceive(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The data type of this object
        /// </summary>
        public override Constants.EDataType DataType => Constants.EDataType.BluetoothReceive;

        public CPostGainMeter PostGainMeter
        {
            get => _PostGainMeter;
            set
            { _PostGainMeter = value; OnPropertyChanged(nameof(PostGainMeter)); }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Sets the default values for all the properties of this object.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
        }

        /// <summary>
        /// Sets the property values of this object from another object.
        /// </summary>
        /// <param name="obj">The other object with new values.</param>
        public override void SetValues(CBaseObject obj)
        {
            // A null argument or an object of another type is ignored and nothing changes.
            if (obj == null || !(obj is CBluetoothReceive))
                return;

            CBluetoothReceive bluetoothreceive = (CBluetoothReceive)obj;

            base.SetValues(bluetoothreceive);
            PostGainMeter.SetValues(bluetoothreceive.PostGainMeter);
        }

        /// <summary>
        /// Check to see if the values of this object are equal to another object.
        /// </summary>
        /// <param name="other">The other object for comparison</param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            CBluetoothReceive otherObj = other as CBluetoothReceive;

            // Equal only when the base values and the meter both match.
            return (otherObj != null) &&
                   base.Equals(other) &&
                   (this.PostGainMeter.Equals(otherObj.PostGainMeter));
        }

        public override int GetHashCode()
        {
            // The hash uses base state only. Objects that are Equal still share a hash, and
            // objects that differ only in the meter collide.
            return base.GetHashCode();
        }

        /// <summary>
        /// Identifies whether a CBluetoothReceive object is valid or not
        /// </summary>
        /// <returns>true if valid and false if not</returns>
        public override bool IsValid()
        {
            return base.IsValid();
        }

        /// <summary>
        /// Sets the location node in the object model
        /// <param name="nodes">The array of nodes that contains the object id</param>
        /// <param name="addNode">Identifies whether a _LocationID.IDNode should be added</param>
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // With null nodes, neither this object's path nor the meter's is touched.
            if (nodes == null)
                return;

            if (addNode)
            {
                CIDNode idNode = new CIDNode();
                idNode.ObjectID = ObjectIndex;
                // The appended node pairs this object's index with a fixed type code. GetObject
                // and ToString later read it back from LocationID.
                idNode.Type = (uint)Constants.EDataType.BluetoothReceive;

                // Create special array for the Postgagin Meter
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                // The incoming array is copied, not changed. This object's node goes last, so
                // three incoming nodes give a path of four.
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = idNode;
                LocationID.IDNode = newNodes;
            }

            // addNode is false here because the path already ends in this object's node. The meter
            // then receives that full path to build its own from.
            base.SetLocationNodes(LocationID.IDNode, addNode: false);
            PostGainMeter.SetLocationNodes(LocationID.IDNode);
        }
        
        /// <summary>
        /// Convenience method goes through the properties of this object and all its 
        /// subchildren.  If there is a match it is returned.
        /// </summary>
        /// <param name="locationid">The object with either specific locationid or 0 (Object does not exist yet)</param>
        /// <returns></returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null)
                return obj;

            // Prefix match on the location path. If the own path has 3 nodes and the request has
            // 5, the first 3 are compared. On a match the longer request is looked up in the
            // children, and an equal-length request returns this object. A shorter request returns
            // null.
            if (_LocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool match = true;
                for (ushort p = 0; p < _LocationID.IDNode.Length; p++)
                {
                    if (!_LocationID.IDNode[p].Equals(locationid.IDNode[p]))
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    // If the object is deeper, try getting it from a child
                    if (locationid.IDNode.Length > _LocationID.IDNode.Length)
                    {
                        obj = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        // This line gets executed if a new object is created
                        obj = this;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Convenience method goes through the properties of this object and all its subchildren.  
        /// It attempts to call 'parent' SetOject method in order to replace the object with the same 
        /// location identifier.  If not, it returns false and does nothing else.  It should not 
        /// be called directly.
        /// </summary>
        /// <param name="locationid">The locationid of the object to be replaced (matches for rooms also)</param>
        /// <param name="obj">The object to be added</param>
        /// <returns>True if successful</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool success = false;
            if (locationid == null)
                return false;

            return success;
        }

        /// <summary>
        /// Convenience method goes through the rooms of this object and all its subchildren.
        /// It attempts to call the 'parent' SetOject method in order to replace the object with the same 
        /// location identifier.  If not, it returns false and does nothing else. It should not be called directly.
        /// </summary>
        /// <param name="roomlocationid">The locationid of the room to be replaced (matches for rooms also)</param>
        /// <param name="obj">The object to be added</param>
        /// <returns>True if successful</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool success = false;
            if (roomlocationid == null)
                return false;

            return success;
        }
        
        /// <summary>
        /// Gets the associated value of this object...May need to be overridden by subclass
        /// </summary>
        /// <param name="locationid">the object's locationid</param>
        /// <param name="propertyid">the property id defining the value</param>
        /// <returns>The value of the property</returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object val = null;
            // When the match is this object, the base implementation handles the property. Any
            // other match, such as the meter, is asked directly with the same path and its own
            // override is bound at run time.
            dynamic obj = GetObject(locationid);
            if (obj != null) // Object is of this type
            {
                if (obj is CBluetoothReceive)
                {
                    val = base.GetValue(locationid, propertyid);
                }
                else // Try the object itself
                {
                    val = obj.GetValue(locationid, propertyid);
                }
            }

            return val;
        }

        /// <summary>
        /// Gets the associated room value of this object...May need to be overridden by subclass
        /// </summary>
        /// <param name="roomlocationid">The room locationid</param>
        /// <param name="propertyid">The property id defining the value</param>
        /// <returns>The room value</returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object val = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null) // Object is of this type
            {
                if (obj is CBluetoothReceive)
                {
                    val = base.GetRoomValue(roomlocationid, propertyid);
                }
                else // Try the object itself
                {
                    val = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return val;
        }

        /// <summary>
        /// Gets the associated stack value of this object...May need to be overridden by subclass
        /// </summary>
        /// <param name="stacklocationid">The stack locationid</param>
        /// <param name="propertyid">The property id defining the value</param>
        /// <returns>The room value</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object val = null;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null) // Object is of this type
            {
                if (obj is CBluetoothReceive)
                {
                    val = base.GetStackValue(stacklocationid, propertyid);
                }
                else // Try the object itself
                {
                    val = obj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return val;
        }

        /// <summary>
        /// Sets the associated value of this object...May need to be overridden by subclass
        /// </summary>
        /// <param name="locationid">the locationid of the object</param>
        /// <param name="propertyid">the property id defining the value</param>
        /// <param name="value">The value of the property</param>
        /// <returns>True if values are set</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool success = false;

            dynamic obj = GetObject(locationid);
            if (obj != null) // Object is of this type
            {
                if (obj is CBluetoothReceive)
                {
                    success = base.SetValue(locationid, propertyid, value);
                }
                else // Try the object itself
                    success = (bool)obj.SetValue(locationid, propertyid, value);
            }

            return success;
        }

        /// <summary>
        /// Sets the associated room value of this object...May need to be overridden by subclass
        /// </summary>
        /// <param name="roomlocationid">The id of the room</param>
        /// <param name="propertyid">The property id defining the value</param>
        /// <param name="value">The value to be set</param>
        /// <returns>True if successful</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool success = false;

            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null) // Object is of this type
            {
                if (obj is CBluetoothReceive)
                {
                    success = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else // Try the object itself
                    success = (bool)obj.SetRoomValue(roomlocationid, propertyid, value);
            }

            return success;
        }

        /// <summary>
        /// Sets the associated stack value of this object...May need to be overridden by subclass
        /// </summary>
        /// <param name="stacklocationid">The id of the stack</param>
        /// <param name="propertyid">The property id defining the value</param>
        /// <param name="value">The value to be set</param>
        /// <returns>True if successful</returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool success = false;

            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null) // Object is of this type
            {
                if (obj is CBluetoothReceive)
                {
                    success = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else // Try the object itself
                    success = (bool)obj.SetStackValue(stacklocationid, propertyid, value);
            }

            return success;
        }

        /// <summary>
        /// Clone method that returns another instance of this object.
        /// </summary>
        /// <returns></returns>
        public override CBaseObject Clone()
        {
            return new CBluetoothReceive(this);
        }
        
        /// <summary>
        /// Convenience method goes through the room properties of this object and all its 
        /// subchildren.  If there is a match it is returned.
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            // This object is checked before the meter, and the first match wins.
            if (_RoomLocationID.Equals(locationid))
                obj = this;

            if (obj == null)
                obj = PostGainMeter.GetRoomObject(locationid);

            return obj;
        }

        /// <summary>
        /// Convenience method goes through the properties of this object and all its 
        /// subchildren.  If the parent location id matches, it tries to set 
        /// the room object for the corresponding parentID.nodes.locationid object.
        /// </summary>
        /// <param name="parentlocationid">Location ID of parent of the object</param>
        /// <param name="obj">The object to be set</param>
        /// <returns>true if successful</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool success = false;
            // A null object is rejected here; otherwise the request is handed to the meter.
            if (obj == null)
                return false;

            if (!success)
                success = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);

            return success;
        }

        /// <summary>
        /// Convenience method goes through the properties of this object and all its 
        /// subchildren.  If the parent location id matches, it will try to remove the 
        /// corresponding roomlocationid object.
        /// </summary>
        /// <param name="parentlocationid">Location ID of the parent</param>
        /// <param name="rmlocationid">Location ID of the room to be removed</param>
        /// <returns>true if successful</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Sets the room location nodes in the object model.  Should not call directly 
        /// except through the parent object.
        /// <param name="nodes">The array of nodes that contains the object id</param>
        /// <param name="addNode">Identifies whether a _LocationID.IDNode should be added</param>
        /// <param name="addParentNode">Identifies nodes need to be concatenated at the head of the array list</param>
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] newNodes = nodes;
            // addParentNode wins over addNode. With incoming [A,B] and own location path [X,Y,Z],
            // addParentNode gives [A,B,X,Y,Z] and addNode gives [A,B,Z]. With neither flag set,
            // the incoming nodes are used unchanged. The addNode branch needs the own location
            // path to hold at least one node, so SetLocationNodes must have run first.
            if (addParentNode)
            {
                // Concatenate the incoming nodes from the head of the node array list.
                newNodes = nodes.Concat(_LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                // Create special array for the Postgagin Meter
                newNodes = nodes.Append(_LocationID.IDNode[_LocationID.IDNode.Length - 1]).ToArray();
            }
            
            // The base gets the finished path with both flags off so it does not extend it again.
            // The meter gets addNode true so it can add its own node below this one.
            base.SetRoomLocationNodes(newNodes, addNode: false, addParentNode: false);
            PostGainMeter.SetRoomLocationNodes(newNodes, true, false);
        }
        
        /// <summary>
        /// Sets the stack location nodes in the object model
        /// <param name="nodes">The array of nodes that contains the object id</param>
        /// <param name="addNode">Passed on to the post gain meter</param>
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            // Stack nodes go to the meter unchanged; this object keeps no stack path of its own
            // here.
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Convenience method goes through the stack properties of this object and all its 
        /// subchildren.  If there is a match it is returned.
        /// </summary>
        /// <param name="locationid">The locationid to check</param>
        /// <returns></returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // Only the meter is searched, and this object is never returned for a stack path. So
            // GetStackValue and SetStackValue always resolve through the meter or give null/false.
            CBaseObject obj = null;

            if (obj == null)
                obj = PostGainMeter.GetStackObject(locationid);

            return obj;
        }

        /// <summary>
        /// Convenience method goes through the properties of this object and all its 
        /// subchildren.  It attempts to call 'parent' SetStackObject method in order 
        /// to set the object with the same stack location identifier.  If not, it 
        /// returns false and does nothing else.  It should not be called directly.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid of the object to be replaced </param>
        /// <param name="obj">The object to be added</param>
        /// <returns>True if successful</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool success = false;
            if (stacklocationid == null)
                return false;


            return success;
        }

        /// <summary>
        /// Convenience method goes through the properties of this object and all its subchildren.  
        /// If there is a match it is removed.  This should not be called directly.  The root parent 
        /// should remove its children.
        /// </summary>
        /// <param name="locationid">The object the with locationid </param>
        /// <param name="exactMatch">Identifies that the object Ids must exactly match</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;


            // The base removes its matches first, before the meter is examined.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // An exact match on the meter's own path replaces it with a fresh default meter
            // through the setter, which raises PropertyChanged. Any other path is passed down so
            // the meter can remove its own children.
            if (PostGainMeter.LocationID.Equals(locationid))
                PostGainMeter = new CPostGainMeter();
            else
                PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// Sets an object in this object given its name.
        /// </summary>
        /// <param name="name">The name of the object</param>
        /// <param name="obj">The object to set</param>
        /// <returns>true if successful</returns>
        public override bool SetObjectProperty(String name, object obj)
        {
            bool success = true;
            if (name == "PostGainMeter")
            {
                // Any non-meter object throws InvalidCastException, and null is stored as is. This
                // name always reports success.
                PostGainMeter = (CPostGainMeter)obj;
            }
            else
                success = base.SetObjectProperty(name, obj);

            return success;
        }

        /// <summary>
        /// Gets an object in this object given its name.
        /// </summary>
        /// <param name="name">The name of the object</param>
        /// <returns>The property object</returns>
        public override object GetObjectProperty(String name)
        {
            if (name == "PostGainMeter")
            {
                return PostGainMeter;
            }

            return base.GetObjectProperty(name);
        }

        /// <summary>
        /// Converts the properties of this object to an XElement for saving
        /// </summary>
        /// <param name="rootNode">The rootnode is checked for null and appended to</param>
        /// <param name="name">The name of the object</param>
        /// <param name="index">The index in the ObservableCollection of objects</param>
        /// <returns>True if successful</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode is null) return false;

            bool success;
            try
            {
                // Element name is "BluetoothReceive", or "<name>_BluetoothReceive" when a name is
                // given; "Input" gives "Input_BluetoothReceive".
                var newnode = new XElement(string.IsNullOrEmpty(name) ? "BluetoothReceive" : name + "_BluetoothReceive");
                newnode.SetAttributeValue("XmlArrayIndex", index);

                // Base content is written into the new element, not into rootNode. On failure
                // nothing has been added to rootNode yet.
                success = base.ToXml(ref newnode, name: "", index: 0);
                if (!success) return success;

                // Attributes and elements that were not recognised on load are written back. This
                // keeps them through a load/save round trip.
                foreach (var attrib in _UnknownAttributes)
                    newnode.SetAttributeValue(attrib.Name, attrib.Value);

                // A null meter is skipped when saving, but FromXml, ClearExtraNodes and the lookup
                // methods call it without a check.
                if(PostGainMeter != null)
                {
                    success = PostGainMeter.ToXml(ref newnode, "PostGainMeter");
                    if (!success) return success;
                }

                // Unknown elements are added last, so the order is base content, then meter, then
                // unknown elements.
                foreach (var node in _UnknownNodes)
                    newnode.Add(node);

                // rootNode is changed only after every child has been written. The
                // ArgumentException path below also leaves it untouched.
                rootNode.Add(newnode);
            }
            catch (ArgumentException)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Parses the properties of an XmlNode and sets the properties of this object.
        /// </summary>
        /// <param name="rootNode">The rootnode is checked for null, but not appended permanently</param>
        /// <param name="name">The name of the object</param>
        /// <param name="isCopy">This is part of a copy object operation</param>
        /// <param name="sendNotifications">Indicates notifications must be sent out</param>
        /// <returns>True if successful</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is initialised before the null check, so it runs even when
            // rootNode is null.
            Constants.InitPropertyTypeMapping();
            if (rootNode is null) return false;

            bool success = true;

            // Cleared first so that loading twice does not accumulate leftovers from the previous
            // document.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            foreach (var attrib in rootNode.Attributes())
            {
                
                switch (attrib.Name.LocalName)
                {
                    case "XmlArrayIndex":
                        // IsNullOrWhiteSpace already covers empty, so blank values are skipped.
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                        {
                            // The index is only checked to be an unsigned 32-bit number in en-US
                            // format, and the result is not kept. Text that fails to parse throws
                            // out of FromXml, because nothing here catches it.
                            Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        }
                        break;

                    default:
                        _UnknownAttributes.Add(attrib);
                        break;
                }
            }

            // Only element children are read; text and comment nodes are skipped.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // Both the plain and the name-prefixed element forms are accepted for the
                    // channel data.
                    case "Channel":
                    case "Channel_Channel":
                        success = base.FromXml(node, "", isCopy, sendNotifications);
                        // The first failing child stops the load. Later children are left unread
                        // and the unknown lists stay partly filled.
                        if (!success) return success;
                        break;
                    // Accepts "PostGainMeter" and "PostGainMeter_PostGainMeter".
                    case nameof(PostGainMeter):
                    case nameof(PostGainMeter)+"_"+nameof(PostGainMeter):
                        
                        success = PostGainMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    default:
                        // Unrecognised elements are kept so ToXml can write them back.
                        var dup = node;
                        _UnknownNodes.Add(dup);
                        break;
                }
            }

            // When notifications were held back during the load, they are switched back on and a
            // single change event is raised under the class name.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CBluetoothReceive));
            }

            return success;
        }

        /// <summary>
        /// Clears the unknown nodes and attributes of this object and its children
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Clear all unknown child nodes
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            PostGainMeter.ClearExtraNodes();
        }

        /// <summary>
        /// Check to see if the values of this PostGainMeter object are equal to another object.
        /// </summary>
        /// <param name="other">The other object for comparison</param>
        /// <returns></returns>
        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }

        /// <summary>
        /// Goes through the properties of this object's subchildren.  If there is a match it is returned.
        /// </summary>
        /// <param name="locationid">The object with either specific locationid or 0 (Object does not exist yet)</param>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            
            // Base children are searched before the meter; the meter is consulted only when the
            // base finds nothing.
            obj = base.GetObjectFromChild(locationid);

            if (obj != null)
                return obj;

            if (obj == null)
                obj = PostGainMeter.GetObject(locationid);

            return obj;
        }

        /// <summary>
        /// Goes through the properties of this object's subchildren.  If there is a match it is returned.
        /// </summary>
        /// <param name="roomlocationid">The room object with room locationid</param>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
            
            // Same order as GetObjectFromChild: base children first, then the meter.
            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null)
                return obj;

            if (obj == null)
                obj = PostGainMeter.GetRoomObject(roomlocationid);

            return obj;
        }

        /// <summary>
        /// Returns the Name of this object when ToString() is called.
        /// Used for Text in TreeView and ListView controls.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string s;

            s = this.Name;

            // Without a name, the base text is used and no paths are shown.
            if (string.IsNullOrEmpty(s))
            {
                s = base.ToString();
            }
            else
            {
                s += " (";
                // Name "BT1" with path [(2,10),(5,7)] gives "BT1 (2|10 5|7 ) (" followed by the
                // room path and ")".
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    s += LocationID.IDNode[i].ObjectID + "|" + LocationID.IDNode[i].Type + " ";
                }

                s += ")";
                s += " (";

                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    s += RoomLocationID.IDNode[i].ObjectID + "|" + RoomLocationID.IDNode[i].Type + " ";
                }

                s += ")";
            }

            return s;
        }

        #endregion

        #region Initializers

        public override void ExtInitializer()
        {
            // Applied by every constructor, after defaults and after copying.
            PostGainMeter.MeterType = 2;
        }
        #endregion
    }
}
