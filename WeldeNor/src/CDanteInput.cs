using System;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
using System.Data;

namespace WeldeNor
{
    /// <summary>
    /// CDanteInput class implements a Dante input channel in a DM system
    /// </summary>
    // Class inherits from CChannel class
    public class CDanteInput : CChannel, IInput
    {

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <example>newDanteInput = new CDanteInput()</example>
        public CDanteInput()
        {
            SetDefaultValues();
        }


        /// <summary>
        /// Copy constructor, Creates a new CDanteInput object, copying source's values to this object
        /// </summary>
        /// <param name="danteinput">CDanteInput, Source of the copy</param>
        /// <example>newDanteInput = new CDanteInput(danteinput)</example>
        public CDanteInput(CDanteInput danteinput) : this()
        {
            // this() has already applied the default values, so SetValues only overwrites what the
            // base copies.
            SetValues(danteinput);
        }

        /// <summary>
        /// Constructor that takes an XML node as input
        /// </summary>
        /// <param name="rootNode">XML node that the object's data is written to</param>
        /// <param name="name">The name of element (default "")</param>
        public CDanteInput(ref XElement rootNode, string name = "") : this()
        {
            // This writes the new object's default values to rootNode as a "DanteInput" element
            // with XmlArrayIndex 0. It does not read from rootNode.
            ToXml(ref rootNode, name, 0);
        }

        /// <summary>
        /// Type of this object
        /// </summary>
        /// <returns>DanteInput</returns>
        public override Constants.EDataType DataType => Constants.EDataType.DanteInput;

        /// <summary>
        /// Sets the object's default values.
        /// </summary>
        /// <example>SetDefaultValues()</example>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }

        /// <summary>
        /// Copies values from source CDanteInput object to the current object
        /// </summary>
        /// <param name="obj">The source object CDanteInput for the copy</param>
        public override void SetValues(CBaseObject obj)
        {
            // A source of any other type is ignored silently and this object keeps its current
            // values.
            if (!(obj is CDanteInput source))
            {
                return;
            }

            base.SetValues(source);
        }

        /// <summary>
        /// Check if two objects are the same
        /// </summary>
        /// <param name="other">The object to compare with</param>
        /// <returns>True if both objects are equal</returns>
        public override bool Equals(object other)
        {
            // Only another CDanteInput can be equal, even when a different channel type has the
            // same base data.
            return other is CDanteInput &&
                base.Equals(other);
        }

        /// <summary>
        /// The hash code comes from the base, matching Equals, which adds only a type check.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();
 
        /// <summary>
        /// Checks validity of the current object. Valid states can be used when supplying commands to control processor.
        /// </summary>
        /// <returns>True if valid, False if not</returns>
        public override bool IsValid()
        {
            return base.IsValid();
        }

        /// <summary>
        /// Sets this object's Unit ID IDNode array
        /// </summary>
        /// <param name="nodes">IDNode array parameter</param>
        /// <param name="addNode">True (default) adds this object's Object ID, Type to <paramref name="nodes"/>.
        /// False, assigns the parameter to the object directly.</param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes is null) { return; }

            // When addNode is false, nodes is not stored, and the base is handed the existing
            // LocationID path instead.
            if (addNode)
            {
                // The new last node identifies this object by its ObjectIndex and the DanteInput
                // type. For example, two parent nodes give a three-node path that ends with this
                // object.
                var dteinput = new CIDNode { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.DanteInput };

                var arr = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; ++i)
                    arr[i] = nodes[i];

                arr[^1] = dteinput;

                // update the location id of the object
                LocationID.IDNode = arr;
            }


            // update all the objects children recursively
            base.SetLocationNodes(LocationID.IDNode, false);
        }

        /// <summary>
        /// Return a reference to the CDanteInput contained within the Root system object with locationid.
        /// </summary>
        /// <param name="locationid">The ID of the CDanteInput object being accessed.</param>
        /// <returns>
        ///Reference to the CDanteInput contained within the Root system object with locationid, otherwise nothing.
        /// </returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject returnValue = null;

            if (locationid is null) { return returnValue; }

            var myLocationID = LocationID;

            // A match means this object's path is a prefix of locationid. For example, with own
            // path [A,B], [A,B] returns this object, [A,B,C] is passed to the children, and [A] or
            // [A,X] returns null.
            if (myLocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                var success = true;

                for (ushort idnodeIDX = 0; idnodeIDX < myLocationID.IDNode.Length; idnodeIDX++)
                {
                    if (!myLocationID.IDNode[idnodeIDX].Equals(locationid.IDNode[idnodeIDX]))
                    {
                        success = false;
                        break;
                    }
                }

                if (success)
                {
                    // A longer path addresses something below this channel, so the search goes on
                    // through the base children.
                    if (locationid.IDNode.Length > myLocationID.IDNode.Length)
                    {
                        returnValue = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        returnValue = this;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Sets an object contained within the Root system object with specific locationid.
        /// </summary>
        /// <param name="locationid">The ID of the CDanteInput that contains the object being set.</param>
        /// <param name="obj">The Actual CDanteInput object being set.</param>
        /// <returns>
        /// True if successful, false if otherwise.
        /// </returns>
        /// <remarks>
        /// This method is different from OTHER set methods in that it sets the object INSTEAD of the value.
        /// </remarks>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool returnValue = false;
            // The result is always false; no object is ever replaced below this channel.
            if (locationid is null) { return false; }
            return returnValue;

        }

        /// <summary>
        /// Sets an object contained within the Root system object with a specific roomlocationid 
        /// </summary>
        /// <param name="roomlocationid">The ID of the CDanteInput object containing the object to be set.</param>
        /// <param name="obj">The Actual CDanteInput being set.</param>
        /// <returns>
        /// True if successful, false if otherwise.
        /// </returns>
        /// <remarks>
        /// This method is different from OTHER set methods in that it sets the object INSTEAD of the value.
        /// </remarks>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool returnValue = false;

            if (roomlocationid is null) { return false; }

            return returnValue;
        }



        /// <summary>
        /// Get the Value of a property in this object with locationid and propertyid
        /// </summary>
        /// <param name="locationid">The ID of the CDanteInput object containing the property's value being retrieved</param>
        /// <param name="propertyid">The PropertyID of the property being retrieved.</param>
        /// <returns>
        /// The property's specific value if successful.
        /// NULL if otherwise.
        /// </returns>        
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnValue = null;
            var obj = GetObject(locationid);
            // The value is only read when locationid resolves to a CDanteInput in this object's
            // tree. Otherwise the result is null without the base being asked.
            if (obj != null && obj is CDanteInput l_load)
            {
                returnValue = base.GetValue(locationid, propertyid);
            }


            return returnValue;
        }

        /// <summary>
        /// Get the Value of a property in this object with locationid
        /// </summary>
        ///  <param name="roomlocationid">The ID of the CDanteInput object containing the property's value being retrieved.</param>
        /// <param name="propertyid">The PropertyID of the property being retrieved.</param>
        /// <returns>
        /// The property's specific value if successful in a form of Object. NULL if otherwise.
        /// </returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {

            object returnValue = null;
            var obj = GetRoomObject(roomlocationid);
            // Room access goes through GetRoomObject, which needs an exact room path match.
            if (obj != null && obj is CDanteInput l_load) 
            {
                returnValue = base.GetRoomValue(roomlocationid, propertyid);
            }


            return returnValue;
        }



        /// <summary>
        /// Get the Value of a property in this object with stacklocationid
        /// </summary>
        /// <param name="stacklocationid">The ID of the Stack Manager containing this object.</param>
        /// <param name="propertyid">The PropertyID of the property being retrieved.</param>
        /// <returns>
        /// The property's specific value if successful in a form of Object. NULL if otherwise.
        /// </returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object returnValue = null;
            var obj = GetStackObject(stacklocationid);
            if (obj != null && obj is CDanteInput l_load)
            {
                returnValue = base.GetStackValue(stacklocationid, propertyid);
            }


            return returnValue;


        }


        /// <summary>
        /// Set the Value of a property in this object with locationid and propertyid and a specific value.
        /// </summary>
        /// <param name="locationid">The ID of the CDanteInput object whose property's value is being set.</param>
        /// <param name="propertyid">The PropertyID of the property being retrieved.</param>
        /// <param name="value">The specific value to set.</param>
        /// <returns>
        /// True if success. False otherwise.
        /// </returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool returnValue = false;
            var obj = GetObject(locationid);
            // The base setter runs only after the path resolves to a CDanteInput. Otherwise
            // nothing is changed and false is returned.
            if (obj != null && obj is CDanteInput l_load)
            {
                returnValue = base.SetValue(locationid, propertyid, value);
            }
            return returnValue;
        }

        /// <summary>
        /// Set the Value of a property in Room Manager for this object
        /// </summary>
        /// <param name="roomlocationid">The ID of the CDanteInput object whose property's value is being set.</param>
        /// <param name="propertyid">The PropertyID of the property being retrieved.</param>
        /// <param name="value">The specific value to set.</param>
        /// <returns>
        /// True if success. False otherwise.
        /// </returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {


            bool returnValue = false;
            var obj = GetRoomObject(roomlocationid);
            if (obj != null && obj is CDanteInput l_load)
            {
                returnValue = base.SetRoomValue(roomlocationid, propertyid, value);
            }
            return returnValue;
        }

        /// <summary>
        /// Set the Value of a property in Stack Manager for this object
        /// </summary>
        /// <param name="stacklocationid">The ID of the CDanteInput object whose property's value is being set.</param>
        /// <param name="propertyid">The PropertyID of the property being retrieved.</param>
        /// <param name="value">The specific value to set.</param>
        /// <returns>
        /// True if success. False otherwise.
        /// </returns>
        public override bool SetStackValue(CLocationID stacklocationid,
            uint propertyid,
            object value)
        {
            bool returnValue = false;
            var obj = GetStackObject(stacklocationid);
            if (obj != null && obj is CDanteInput l_load)
            {
                returnValue = base.SetStackValue(stacklocationid, propertyid, value);
            }
            return returnValue;
        }

        /// <summary>
        /// Get the Object with this locationID (if this object has children)
        /// </summary>
        /// <param name="locationid">The ID of the CDanteInput object being retrieved.</param>
        /// <returns>The object found by the base class, otherwise null</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            return base.GetObjectFromChild(locationid);
        }

        /// <summary>
        /// Get the Room Object with this roomlocationID (if this object has children)
        /// </summary>
        /// <param name="roomlocationid">The ID of the CDanteInput object being retrieved.</param>
        /// <returns>The object found by the base class, otherwise null</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            return base.GetRoomObjectFromChild(roomlocationid);
        }

        /// <summary>
        /// Returns the string representative of the current object
        /// </summary>
        /// <returns>The name with its location ids, or the base representation if unnamed</returns>

        public override string ToString()
        {
            // if the channel doesnt have a name return the base
            var returnValue = Name;

            // An unnamed channel falls back to the base text. A named one lists ObjectID|Type
            // pairs for the location path and then the room path, for example "Mic 1 (3|5 7|12 ) (
            // )".
            if(string.IsNullOrEmpty(returnValue))
                returnValue = base.ToString();
            else
            {
                    // Add the location ids to the name
                returnValue += " (";
                for (ushort idnodeIDX = 0; idnodeIDX < LocationID.IDNode.Length; idnodeIDX++)
                    returnValue += LocationID.IDNode[idnodeIDX].ObjectID + "|" +
                        LocationID.IDNode[idnodeIDX].Type + " ";
                returnValue += ")";

                returnValue += " (";
                for (ushort idnodeIDX = 0; idnodeIDX < RoomLocationID.IDNode.Length; idnodeIDX++)
                    returnValue += RoomLocationID.IDNode[idnodeIDX].ObjectID + "|" +
                        RoomLocationID.IDNode[idnodeIDX].Type + " ";
                returnValue += ")";
            }

            return returnValue;
        }

        #region Room implementations

        #region Indirect room methods

        /// <summary>
        /// Clone current object
        /// </summary>
        /// <returns>A copy of the current object</returns>
        /// <remarks>Clone an object into a CBaseObject</remarks>
        public override CBaseObject Clone()
        {
            // The copy constructor runs the defaults and then SetValues, so a clone carries the
            // base channel data.
            return new CDanteInput(this);
        }

        /// <summary>
        /// Gets the object with locationid
        /// </summary>
        /// <param name="locationid">The ID of the CDanteInput being retrieved.</param>
        /// <returns>
        /// CBaseObject reference to this object if its room location matches locationid, otherwise null.
        /// </returns>
        /// <remarks>
        /// Gets the object with locationid
        /// </remarks>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject returnValue = null;

            // Room lookup needs an exact match of the whole room path. There is no prefix search
            // into children here.
            if (RoomLocationID.Equals(locationid)) 
            {
                returnValue = this;
            }

            return returnValue;
        }

        /// <summary>
        /// Sets an object contained within the object with a specific locationid.
        /// </summary>
        /// <param name="parentlocationid">The parent locationid of the object being set</param>
        /// <param name="obj">The object being set</param>
        /// <returns>
        /// True if successful, false if otherwise.
        /// </returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool returnValue = false;

            // The result is always false, whatever the parent location.
            if (obj is null) { return false; }

            return returnValue;
        }

        /// <summary>
        /// Removes object(s) with this locationID
        /// </summary>
        /// <param name="parentlocationid">The ID of the roommanger that stores this object</param>
        /// <param name="rmlocationid">locationID of the object being removed</param>
        /// <returns>False, this object has no removable room children</returns>
        /// <remarks>
        /// Removes object(s) with this locationID
        /// </remarks>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // There are no room children to remove, so this is always false.
            return false;


        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes is null)
            {
                return;
            }

            var nodeList = nodes;

            // addParentNode takes priority over addNode. With room nodes [R1,R2] and location
            // [A,B,C], it gives [R1,R2,A,B,C], while addNode alone gives [R1,R2,C].
            if (addParentNode)
            {
                // Puts the parent nodes at the beginning of the array
                nodeList = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                // LocationID.IDNode[^1] needs a non-empty location path. It should be set through
                // SetLocationNodes before the room path is built.
                nodeList = nodes
                    .Append(LocationID.IDNode[^1])
                    .ToArray();
            }

            // update all the objects children recursively
            base.SetRoomLocationNodes(nodeList, false);
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Stack location nodes are ignored, so this object's stack path is never updated from
            // here.
            return; // We don't need stack location IDs at all
        }

        #endregion

        #region Direct room member methods



        #endregion
        #endregion

        #region Stack implementations

        /// <summary>
        /// Gets the Stack Object with locationid (if this object has a stack object).
        /// </summary>
        /// <param name="locationid">The ID of the CDanteInput being retrieved.</param>
        /// <returns>Always null, this object has no stack object.</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // Since this returns null, GetStackValue and SetStackValue as written here return null
            // and false.
            return null;

        }


        /// <summary>
        /// Sets an object contained within the object with a specific locationid.
        /// </summary>
        /// <param name="stacklocationid">The stack locationid of the object being set.</param>
        /// <param name="obj">The object being set.</param>
        /// <returns>
        /// True if successful, false if otherwise.
        /// </returns>
        /// <remarks>
        /// Sets an object contained within the Stack Manager object with a specific stacklocationid.
        /// </remarks>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool returnValue = false;
            if (stacklocationid is null) { return false; }
            return returnValue;
        }

        #endregion

        /// <summary>
        /// Removes this object and all of its children
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null locationid returns without reaching the base removal.
            if (locationid is null) { return; }

            base.RemoveObjectAndChildren(locationid, exactMatch);
        }

        public override bool SetObjectProperty(string name,
                                   object obj)
        {
            return base.SetObjectProperty(name, obj);
        }

        public override object GetObjectProperty(string name)
        {
            return base.GetObjectProperty(name);
        }



        /// <summary>
        /// Save this object's data to XML
        /// </summary>
        /// <param name="rootNode">An XML node that receives the &lt;DanteInput... element</param>
        /// <param name="name">Prefix of the element name</param>
        /// <param name="index">Value of the XmlArrayIndex attribute</param>
        /// <returns>True if success, false if failed</returns>
        /// <example>ToXml(ref docTemp)</example>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            bool returnValue;
            // save to xml, the object data
            if (rootNode is null)
            {
                return false;
            }

            // append this object to the node
            try
            {
                // The element name is "DanteInput" with no prefix; with a prefix such as "Main" it
                // becomes "Main_DanteInput".
                var element = new XElement(string.IsNullOrEmpty(name) ? "DanteInput" : name + "_DanteInput");
                element.SetAttributeValue("XmlArrayIndex", index);

                // but first call save Base object
                returnValue = base.ToXml(ref element);
                // The return comes before rootNode.Add, so a failed base save never leaves a
                // partial element in the tree.
                if (!returnValue)
                {
                    return returnValue;
                }

                // adding the unknwon elements
                foreach (var a in _UnknownAttributes)
                    element.SetAttributeValue(a.Name, a.Value);
                foreach (var e in _UnknownNodes)
                    element.Add(e);

                rootNode.Add(element);
            }
            catch (ArgumentException)
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Read object's data from XML
        /// </summary>
        /// <param name="rootNode">XML node that contains the ELEMENTS of the Dante input</param>
        /// <param name="name">The xml name of the object</param>
        /// <param name="isCopy">Is this object being copied</param>
        /// <param name="sendNotifications">True: Notifies the control system about the command.</param>
        /// <returns>true if success, false if failed</returns>
        /// <example>FromXml(Page.xml)</example>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is set up before any data is read, because the base reader
            // may need it.
            Constants.InitPropertyTypeMapping();

            if (rootNode is null)
            {
                return false;
            }

            var returnValue = true;

            // Both unknown lists are emptied before reading, so loading the same object twice does
            // not duplicate the preserved content on the next save.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // loop through the attribs of the element
            foreach (var attrib in rootNode.Attributes())
            {
                var name1 = attrib.Name.LocalName;

                if (name1 == "XmlArrayIndex")
                {
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        // The index is parsed only to check it and the result is discarded. A
                        // non-numeric value makes Convert throw FormatException, which is not
                        // caught here and leaves FromXml.
                        _ = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                    }
                        
                    continue;
                }

                // Any attribute other than XmlArrayIndex is kept as is, so ToXml can write it back
                // unchanged.
                _UnknownAttributes.Add(attrib);
            }

            // loop thru the children of the element and get data
            foreach (XElement element in rootNode.Elements())
            {
                string name2;
                switch (name2 = element.Name.LocalName)
                {
                    // Both element names are handed to the base reader, so files that wrote the
                    // channel with the "Channel_" prefix and files without it load the same way.
                    case "Channel_Channel": 
                    case "Channel":
                        // the base class will read the data
                        returnValue = base.FromXml(element, "", isCopy, sendNotifications);
                        // A failed base read returns at once, so later child elements are neither
                        // read nor kept as unknown nodes.
                        if (!returnValue)
                        {
                            return returnValue;
                        }

                        break;
                    default:
                        // Unrecognised child elements are kept and re-added by ToXml, so a load
                        // followed by a save keeps content this class does not model.
                        _UnknownNodes.Add(element);
                        break;
                }
            }

            // When notifications were suppressed, re-enable them and announce the change
            if (!sendNotifications)
            {
                // Notifications are switched back on unconditionally and one change event named
                // "CDanteInput" is raised, so a caller that loaded quietly still gets a single
                // notice after the whole element has been read.
                _SendNotification = true;
                OnPropertyChanged("CDanteInput");
            }

            return returnValue;
        }

        public override void ClearExtraNodes() 
        {
            // After this, saving writes only modelled data until the next FromXml brings preserved
            // content back.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }
    }
}
