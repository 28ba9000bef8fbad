/*
 * Models a feedback notch in a tree of location-addressed objects: it holds a FixedNode flag, an
 * owned CFilter child and two CLocationID paths, one for the main tree and one for the room tree.
 * Give the object its main path with SetLocationNodes first, which also pushes the extended path
 * down to the Filter; SetRoomLocationNodes then reuses the last node of that path. Lookups by
 * location, room location or stack location match this object or descend into its children, mainly
 * the Filter. The generic GetValue/SetValue family first finds the target object, then either
 * handles FixedNode by its numeric property ID or forwards the call. State is copied, compared,
 * reset and serialized to and from XML member by member, and unrecognized XML attributes and
 * elements are kept so they can be written back out.
 */
using System;
using System.Linq;

namespace WeldeNor {
    public class CFeedbackNotch : CBaseObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// The values for this property.
        /// </summary>
        private bool _FixedNode;
        
        /// <summary>
        /// Owned child object; it receives this object's path in SetLocationNodes and
        /// SetRoomLocationNodes, and most lookups that do not match this object are forwarded to
        /// it.
        /// </summary>
        private CFilter _Filter = new CFilter();
        
        /// <summary>
        /// Path of this object in the main tree; GetObject matches it as a prefix of the requested
        /// path, and SetLocationNodes sets it to the parent's path plus one node for this object.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        
        /// <summary>
        /// Path of this object in the room tree; it is set by SetRoomLocationNodes and matched
        /// exactly by GetRoomObject and SetRoomObject.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();
        
        /// <summary>
        /// The Constructor for the CFeedbackNotch class
        /// </summary>
        public CFeedbackNotch() : 
                base() {
            // Starts the instance from FixedNode false and default-valued Filter and location IDs,
            // so the copy and XML constructors below only overwrite what their source holds.
            this.SetDefaultValues();
        }
        
        /// <summary>
        /// The copy constructor for the CFeedbackNotch class
        /// </summary>
        public CFeedbackNotch(CFeedbackNotch feedbacknotch) : 
                this() {
            // Runs after this() has applied the defaults; SetValues copies into the existing
            // Filter and location objects instead of sharing the source's instances, which is what
            // makes Clone a deep copy. A null source leaves all defaults in place.
            this.SetValues(feedbacknotch);
        }
        
        /// <summary>
        /// Constructor builds the CFeedbackNotch from the XML element
        /// </summary>
        /// <param name="rootNode">the XML element struct which holds the values to be parsed</param>
        /// <param name="name">the name of the element if a custom element is being parsed</param>
        public CFeedbackNotch(ref System.Xml.Linq.XElement rootNode, string name = "") : 
                this() {
            // The element is read by FromXml with its default flags, so location IDs are read too
            // and change notifications stay on.
            this.FromXml(rootNode, name);
        }
        
        /// <summary>
        /// Gets the enumerated data type of this object
        /// </summary>
        public override Constants.EDataType DataType {
            get {
                return Constants.EDataType.FeedbackNotch;
            }
        }
        
        /// <summary>
        /// Will State whether the node is fixed (true) or dynamic (false)
        /// </summary>
        public virtual bool FixedNode {
            get {
                return this._FixedNode;
            }
            set {
                // Assigning the current value returns early and raises no PropertyChanged event; a
                // different value is checked, stored and then announced.
                if ((value == this._FixedNode)) {
                    return;
                }
                bool tempValue = value;
                if (IsValidFixedNode(tempValue)) {
                    this._FixedNode = tempValue;
                }
                this.OnPropertyChanged("FixedNode");
            }
        }
        
        public CFilter Filter {
            get {
                return this._Filter;
            }
            set {
                this._Filter = value;
                this.OnPropertyChanged("Filter");
            }
        }
        
        public CLocationID LocationID {
            get {
                return this._LocationID;
            }
            set {
                this._LocationID = value;
                this.OnPropertyChanged("LocationID");
            }
        }
        
        public CLocationID RoomLocationID {
            get {
                return this._RoomLocationID;
            }
            set {
                this._RoomLocationID = value;
                this.OnPropertyChanged("RoomLocationID");
            }
        }
        
        /// <summary>
        /// Gets the maximum value for the property
        /// </summary>
        public static bool FixedNodeMax {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the minimum value for the property
        /// </summary>
        public static bool FixedNodeMin {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Gets the default value for the property
        /// </summary>
        public static bool FixedNodeDefault {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Determines if the value of the property is continuous on its range
        /// </summary>
        public static bool FixedNodeIncrement {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the decimal precision of the property values
        /// </summary>
        public static byte FixedNodePrecision {
            get {
                return 1;
            }
        }
        
        /// <summary>
        /// Gets whether the property value is read only
        /// </summary>
        public static bool FixedNodeReadOnly {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Gets the array count of the property
        /// </summary>
        public static uint FixedNodeArrayCount {
            get {
                return 0;
            }
        }
        
        /// <summary>
        /// Gets the description of what the property does or how it influences the object
        /// </summary>
        public static string FixedNodeDescription {
            get {
                return "FixedNode will state whether the node is fixed (true) or dynamic (false)";
            }
        }
        
        /// <summary>
        /// Gets the ID of the property
        /// </summary>
        public static uint FixedNodePropertyID {
            // Numeric key that GetValue, GetRoomValue, GetStackValue and their Set counterparts
            // compare the propertyid argument against to select FixedNode.
            get {
                return 220;
            }
        }
        
        /// <summary>
        /// Sets all default values for the object - all properties will be set to their default value according to their definition
        /// </summary>
        public override void SetDefaultValues() {
            // The child objects are reset in place rather than replaced, so references other code
            // holds to Filter or the location IDs stay attached to this object.
            base.SetDefaultValues();
            // Going through the property raises PropertyChanged only if FixedNode was true before.
            this.FixedNode = false;
            this.Filter.SetDefaultValues();
            this.LocationID.SetDefaultValues();
            this.RoomLocationID.SetDefaultValues();
        }
        
        /// <summary>
        /// Set the values for the obj to the current object
        /// </summary>
        /// <param name="obj">object to copy from</param>
        public override void SetValues(CBaseObject obj) {
            // A null argument or one of another runtime type returns without changing anything and
            // without reporting it.
            if ((obj == null)) {
                return;
            }
            CFeedbackNotch temp = (obj as CFeedbackNotch);
            if ((temp == null)) {
                return;
            }
            // Base state is copied before this class's members, the same order used by the
            // constructors and SetDefaultValues.
            base.SetValues(temp);
            this.FixedNode = temp.FixedNode;
            this.Filter.SetValues(temp.Filter);
            this.LocationID.SetValues(temp.LocationID);
            this.RoomLocationID.SetValues(temp.RoomLocationID);
        }
        
        /// <summary>
        /// Verifies the other object is the same as the current one
        /// </summary>
        /// <param name="other">object to compare to</param>
        /// <returns>true/false if they are equal</returns>
        public override bool Equals(object other) {
            // The type test comes first, so any object that is not a CFeedbackNotch, null
            // included, compares unequal before base.Equals is called.
            CFeedbackNotch temp = (other as CFeedbackNotch);
            if ((temp == null)) {
                return false;
            }
            if ((base.Equals(other) == false)) {
                return false;
            }
            if ((this.FixedNode != temp.FixedNode)) {
                return false;
            }
            // The three child comparisons are delegated to their own Equals, so two notches are
            // equal only if their whole Filter subtree and both paths are equal.
            if ((this.Filter.Equals(temp.Filter) == false)) {
                return false;
            }
            if ((this.LocationID.Equals(temp.LocationID) == false)) {
                return false;
            }
            if ((this.RoomLocationID.Equals(temp.RoomLocationID) == false)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Gets the hash for the object - used when storing in dictionaries to optimize indexing
        /// </summary>
        /// <returns>the hash value of the object</returns>
        public override int GetHashCode() {
            // The hash is taken from base state only; objects equal under Equals above also pass
            // base.Equals, so equal notches still hash alike while differing FixedNode or children
            // may share a hash.
            return base.GetHashCode();
        }
        
        /// <summary>
        /// Determines if the object is valid
        /// </summary>
        /// <returns>true/false if it is valid</returns>
        public override bool IsValid() {
            // Base validity is checked first and short-circuits; the Filter and the location IDs
            // are not checked here.
            if ((base.IsValid() == false)) {
                return false;
            }
            return IsValidFixedNode(this.FixedNode);
        }
        
        /// <summary>
        /// Sets the Location Nodes for the object based on the nodes provided
        /// </summary>
        /// <param name="nodes">List of nodes to add to the LocationID</param>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true) {
            // Null leaves both this path and the Filter's path untouched.
            if ((nodes == null)) {
                return;
            }
            // With addNode true the new path is the parent nodes plus one node built from this
            // object's ObjectIndex and its data type; for example, two parent nodes give a
            // three-element array whose last entry identifies this notch. The array is rebuilt, so
            // the caller's array is not changed.
            if ((addNode == true)) {
                CIDNode tempNode = new CIDNode();
                tempNode.ObjectID = this.ObjectIndex;
                tempNode.Type = (uint)Constants.EDataType.FeedbackNotch;
                CIDNode[] tempArray = new CIDNode[(nodes.Length + 1)];
                for (int i = 0; (i < nodes.Length); i = (i + 1)) {
                    tempArray[i] = nodes[i];
                }
                tempArray[(tempArray.Length - 1)] = tempNode;
                this.LocationID.IDNode = tempArray;
            }
            // Runs in both cases, so with addNode false the Filter still gets this object's
            // current path and appends its own node to it.
            this.Filter.SetLocationNodes(this.LocationID.IDNode, true);
        }
        
        /// <summary>
        /// Matches when this object's path is a prefix of the requested one. With this path [A,B],
        /// the request [A,B] returns this, [A,B,C] is handed to GetObjectFromChild, and [A] or
        /// [A,X] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid) {
            CBaseObject temp = null;
            if ((locationid == null)) {
                return temp;
            }
            CLocationID tempLocID = this.LocationID;
            // The length test keeps the loop from indexing past the end of the shorter requested
            // path.
            if ((tempLocID.IDNode.Length <= locationid.IDNode.Length)) {
                bool isequal = true;
                for (ushort i = 0; (i < tempLocID.IDNode.Length); i = ((ushort)((i + 1)))) {
                    if ((tempLocID.IDNode[i].Equals(locationid.IDNode[i]) == false)) {
                        isequal = false;
                        break;
                    }
                }
                if ((isequal == true)) {
                    if ((locationid.IDNode.Length > tempLocID.IDNode.Length)) {
                        temp = this.GetObjectFromChild(locationid);
                    }
                    else {
                        temp = this;
                    }
                }
            }
            return temp;
        }
        
        /// <summary>
        /// Returns true once a target is found, whatever SetValues then does with obj; a target
        /// object of another type ignores it, as SetValues above shows.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj) {
            bool ret = false;
            if ((locationid == null)) {
                return false;
            }
            // An exact match copies into this object; otherwise GetObject resolves the path by
            // prefix so a descendant can be the target.
            if ((this.LocationID.Equals(locationid) == true)) {
                this.SetValues(obj);
                ret = true;
            }
            else {
                CBaseObject temp = this.GetObject(locationid);
                if ((temp != null)) {
                    temp.SetValues(obj);
                    ret = true;
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Same as SetObject, but an exact match is tested against RoomLocationID and the search
        /// goes through GetRoomObject.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj) {
            bool ret = false;
            if ((roomlocationid == null)) {
                return false;
            }
            if ((this.RoomLocationID.Equals(roomlocationid) == true)) {
                this.SetValues(obj);
                ret = true;
            }
            else {
                CBaseObject temp = this.GetRoomObject(roomlocationid);
                if ((temp != null)) {
                    temp.SetValues(obj);
                    ret = true;
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Gets the value of the specified property for the object with the specified locationid
        /// </summary>
        /// <param name="locationid">LocationID of the object the property is in</param>
        /// <param name="propertyid">ID of the property to retrieve the value from</param>
        /// <returns>the value of the property, null if it doesn't exist</returns>
        public override object GetValue(CLocationID locationid, uint propertyid) {
            object ret = null;
            // Declared dynamic so the forwarded GetValue call on a child is dispatched at run time
            // on the found object's actual type.
            dynamic tempObject = this.GetObject(locationid);
            if ((tempObject != null)) {
                if ((tempObject is CFeedbackNotch)) {
                    // On this object only FixedNode is answered; any other property ID returns
                    // null without asking the base class.
                    if ((propertyid == FixedNodePropertyID)) {
                        ret = this.FixedNode;
                    }
                }
                else {
                    ret = tempObject.GetValue(locationid, propertyid);
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Room-tree version of GetValue; the target comes from GetRoomObject, which matches
        /// RoomLocationID exactly before searching the Filter.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid) {
            object ret = null;
            dynamic tempObject = this.GetRoomObject(roomlocationid);
            if ((tempObject != null)) {
                if ((tempObject is CFeedbackNotch)) {
                    if ((propertyid == FixedNodePropertyID)) {
                        ret = this.FixedNode;
                    }
                }
                else {
                    ret = tempObject.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Stack-tree version of GetValue; GetStackObject below only searches the Filter, never
        /// this object itself.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid) {
            object ret = null;
            dynamic tempObject = this.GetStackObject(stacklocationid);
            if ((tempObject != null)) {
                if ((tempObject is CFeedbackNotch)) {
                    if ((propertyid == FixedNodePropertyID)) {
                        ret = this.FixedNode;
                    }
                }
                else {
                    ret = tempObject.GetStackValue(stacklocationid, propertyid);
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Sets the value of the specified property for the object with the specified locationid
        /// </summary>
        /// <param name="locationid">LocationID of the object the property is in</param>
        /// <param name="propertyid">ID of the property to set the value of</param>
        /// <param name="value">value to set the property to</param>
        /// <returns>true/false if the value has been set</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value) {
            bool ret = false;
            dynamic tempObject = this.GetObject(locationid);
            if ((tempObject != null)) {
                if ((tempObject is CFeedbackNotch)) {
                    if ((propertyid == FixedNodePropertyID)) {
                        // Convert.ToBoolean accepts a bool, a nonzero or zero number, or the
                        // strings "True"/"False" in any case; other strings throw FormatException
                        // and other types can throw InvalidCastException, which are not caught
                        // here.
                        this.FixedNode = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                        ret = true;
                    }
                    else {
                        // Property IDs other than FixedNode fall through to the base class, which
                        // may own further properties of this object.
                        ret = base.SetValue(locationid, propertyid, value);
                    }
                }
                else {
                    ret = tempObject.SetValue(locationid, propertyid, value);
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Room-tree version of SetValue with the same conversion rules and the same fallback to
        /// base for other property IDs.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value) {
            bool ret = false;
            dynamic tempObject = this.GetRoomObject(roomlocationid);
            if ((tempObject != null)) {
                if ((tempObject is CFeedbackNotch)) {
                    if ((propertyid == FixedNodePropertyID)) {
                        this.FixedNode = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                        ret = true;
                    }
                    else {
                        ret = base.SetRoomValue(roomlocationid, propertyid, value);
                    }
                }
                else {
                    ret = tempObject.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Stack-tree version of SetValue; the target is found through GetStackObject, so the
        /// search runs through the Filter.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value) {
            bool ret = false;
            dynamic tempObject = this.GetStackObject(stacklocationid);
            if ((tempObject != null)) {
                if ((tempObject is CFeedbackNotch)) {
                    if ((propertyid == FixedNodePropertyID)) {
                        this.FixedNode = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                        ret = true;
                    }
                    else {
                        ret = base.SetStackValue(stacklocationid, propertyid, value);
                    }
                }
                else {
                    ret = tempObject.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Creates a deep copy of the CBaseObject
        /// </summary>
        /// <returns>returns this objects type reference</returns>
        public override CBaseObject Clone() {
            // Goes through the copy constructor: defaults are set first, then every member is
            // copied into freshly created child objects.
            return new CFeedbackNotch(this);
        }
        
        /// <summary>
        /// Only an exact RoomLocationID match returns this object; any other path, including a
        /// longer one below it, is searched in the Filter.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid) {
            CBaseObject temp = null;
            if (this.RoomLocationID.Equals(locationid)) {
                temp = this;
            }
            if ((temp == null)) {
                temp = this.Filter.GetRoomObject(locationid);
            }
            return temp;
        }
        
        /// <summary>
        /// A call whose parent path equals this object's RoomLocationID does nothing here and
        /// returns false; other paths are passed to the Filter.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj) {
            bool ret = false;
            if ((obj == null)) {
                return false;
            }
            if ((this.RoomLocationID.Equals(parentlocationid) == false)) {
                if ((ret == false)) {
                    ret = this.Filter.SetRoomObjectByParent(parentlocationid, obj);
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Removal is forwarded to the Filter only when the parent path is not this object's own
        /// RoomLocationID; in that case the method returns false.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid) {
            bool ret = false;
            if ((this.RoomLocationID.Equals(parentlocationid) == false)) {
                if ((ret == false)) {
                    ret = this.Filter.RemoveRoomObject(parentlocationid, rmlocationid);
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Needs LocationID to hold at least one node, since its last node is read; an empty path
        /// throws IndexOutOfRangeException. The usual order is SetLocationNodes first, then this
        /// method.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false) {
            if ((nodes == null)) {
                return;
            }
            CIDNode[] tempparentnodes = nodes;
            if ((addNode == true)) {
                CIDNode tempthisnode = this.LocationID.IDNode[(this.LocationID.IDNode.Length - 1)];
                // With addNode true the room path is the given nodes plus this object's own last
                // main-tree node; for example, room nodes [R] and LocationID [A,B] give
                // RoomLocationID [R,B].
                tempparentnodes = nodes.Append(tempthisnode).ToArray();
            }
            this.RoomLocationID.IDNode = tempparentnodes;
            // The Filter gets the extended path with addNode true and addParentNode false, so it
            // appends its own node in the same way.
            this.Filter.SetRoomLocationNodes(tempparentnodes, true, false);
        }
        
        /// <summary>
        /// This object keeps no stack path; the nodes and the addNode flag are passed unchanged to
        /// the Filter.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true) {
            if ((nodes == null)) {
                return;
            }
            this.Filter.SetStackLocationNodes(nodes, addNode);
        }
        
        public override CBaseObject GetStackObject(CLocationID locationid) {
            CBaseObject ret = null;
            if ((ret == null)) {
                ret = this.Filter.GetStackObject(locationid);
            }
            return ret;
        }
        
        /// <summary>
        /// Checks only for a null path and returns false in every case, without forwarding obj.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj) {
            bool ret = false;
            if ((stacklocationid == null)) {
                return false;
            }
            return ret;
        }
        
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false) {
            if ((locationid == null)) {
                return;
            }
            // Base cleanup runs first, then the Filter, then this object's own paths.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            // If the path names the Filter itself, the whole child is replaced by a new default
            // CFilter instead of being asked to remove itself; otherwise the Filter searches its
            // own subtree.
            if (this.Filter.LocationID.Equals(locationid)) {
                this.Filter = new CFilter();
            }
            else {
                this.Filter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            // A matching path resets this object's location to a new, default CLocationID, so
            // later lookups by the old path no longer reach it.
            if (this.LocationID.Equals(locationid)) {
                this.LocationID = new CLocationID();
            }
            if (this.RoomLocationID.Equals(locationid)) {
                this.RoomLocationID = new CLocationID();
            }
        }
        
        /// <summary>
        /// Name-based setter for the four members declared here; a value of the wrong type throws
        /// InvalidCastException from the cast, and any other name is passed to the base class,
        /// whose result is returned.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj) {
            bool ret = true;
            switch (name) {
                case "FixedNode":
                    // A null obj makes this unboxing cast throw NullReferenceException; the three
                    // reference-type cases below accept null and store it.
                    this.FixedNode = ((bool)(obj));
                    break;
                case "Filter":
                    this.Filter = ((CFilter)(obj));
                    break;
                case "LocationID":
                    this.LocationID = ((CLocationID)(obj));
                    break;
                case "RoomLocationID":
                    this.RoomLocationID = ((CLocationID)(obj));
                    break;
                default:
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }
            return ret;
        }
        
        /// <summary>
        /// Name-based getter that pairs with SetObjectProperty; names not declared here are looked
        /// up by the base class.
        /// </summary>
        public override object GetObjectProperty(string name) {
            switch (name) {
                case "FixedNode":
                    return this.FixedNode;
                case "Filter":
                    return this.Filter;
                case "LocationID":
                    return this.LocationID;
                case "RoomLocationID":
                    return this.RoomLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }
        
        /// <summary>
        /// Returns the CFeedbackNotch as an XML representation
        /// </summary>
        /// <param name="rootNode">base node to add the values to</param>
        /// <param name="name">name of the root node if a custom one is desired.</param>
        /// <returns>true/false if the conversion was successful</returns>
        public override bool ToXml(ref System.Xml.Linq.XElement rootNode, string name = "", uint index = 0) {
            // A null target returns false before anything is built.
            if ((rootNode == null)) {
                return false;
            }
            bool ret = false;
            try {
                // The element is named FeedbackNotch, or prefixed with the custom name, so name
                // "Notch" gives "Notch_FeedbackNotch".
                System.Xml.Linq.XElement thisNode = new System.Xml.Linq.XElement((string.IsNullOrEmpty(name) ? "FeedbackNotch" : (name + "_FeedbackNotch")));
                thisNode.SetAttributeValue("XmlArrayIndex", index);
                // Base state is written into the new element under its default name before this
                // class's own values, and a failure there stops the whole write.
                ret = base.ToXml(ref thisNode, "", 0);
                if ((ret == false)) {
                    return ret;
                }
                thisNode.SetAttributeValue("FixedNode", this.FixedNode);
                // Attributes that FromXml did not recognize are written back, so values it does
                // not understand survive a read-write round trip.
                foreach (System.Xml.Linq.XAttribute attrib in this._UnknownAttributes) {
                    thisNode.SetAttributeValue(attrib.Name, attrib.Value);
                }
                // Children are written in the order Filter, LocationID, RoomLocationID; a failing
                // child stops the write before anything is added to rootNode.
                if ((this.Filter != null)) {
                    ret = this.Filter.ToXml(ref thisNode, "Filter", 0);
                    if ((ret == false)) {
                        return ret;
                    }
                }
                if ((this.LocationID != null)) {
                    ret = this.LocationID.ToXml(ref thisNode, "LocationID", 0);
                    if ((ret == false)) {
                        return ret;
                    }
                }
                if ((this.RoomLocationID != null)) {
                    ret = this.RoomLocationID.ToXml(ref thisNode, "RoomLocationID", 0);
                    if ((ret == false)) {
                        return ret;
                    }
                }
                // Child elements that FromXml did not recognize are appended after the known ones.
                foreach (System.Xml.Linq.XElement nodes in this._UnknownNodes) {
                    thisNode.Add(nodes);
                }
                // The element is attached to the caller's root only after every step has
                // succeeded, so a failed write leaves rootNode unchanged.
                rootNode.Add(thisNode);
            }
            catch (ArgumentException _) {
                // XElement and SetAttributeValue throw ArgumentException (or a subclass) for
                // invalid names or values; such errors are turned into a false result, and any
                // other exception propagates.
                ret = false;
            }
            return ret;
        }
        
        /// <summary>
        /// Populates the CFeedbackNotch instance to the specified XML node values
        /// </summary>
        /// <param name="rootNode">Base node to add the parsed values to</param>
        /// <param name="name">name of the root node if a custom one is desired.</param>
        /// <param name="isCopy">Whether or not to copy the LocationIDs as well. Useful when wanting to clone with a different locationid</param>
        /// <returns>true/false if the method succeeded</returns>
        public override bool FromXml(System.Xml.Linq.XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true) {
            Constants.InitPropertyTypeMapping();
            if ((rootNode == null)) {
                return false;
            }
            bool ret = true;
            // Clearing first stops unknown attributes and nodes from piling up when the same
            // instance is read more than once.
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();
            // With notifications off, the per-property events raised while parsing are held back,
            // and one event for the whole object is raised at the end.
            if ((sendNotifications == false)) {
                this._SendNotification = false;
            }
            foreach (System.Xml.Linq.XAttribute attrib in rootNode.Attributes()) {
                switch (attrib.Name.LocalName) {
                    case "FixedNode":
                        // An empty or whitespace value is skipped, so FixedNode keeps its current
                        // value instead of failing to convert.
                        if ((string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))) {
                            break;
                        }
                        this.FixedNode = Convert.ToBoolean(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if ((string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))) {
                            break;
                        }
                        // The index is parsed only to check its format, so a non-numeric value
                        // throws FormatException; the number is not stored.
                        Convert.ToUInt32(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    default:
                        this._UnknownAttributes.Add(attrib);
                        break;
                }
            }
            // Elements are matched by local name, so an XML namespace does not change which member
            // reads them; each child accepts both its plain and its prefixed element name.
            foreach (System.Xml.Linq.XElement node in rootNode.Elements()) {
                switch (node.Name.LocalName) {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        ret = base.FromXml(node, "", isCopy, sendNotifications);
                        if ((ret == false)) {
                            return ret;
                        }
                        break;
                    case "Filter":
                    case "Filter_Filter":
                        ret = this.Filter.FromXml(node, "", isCopy, sendNotifications);
                        if ((ret == false)) {
                            return ret;
                        }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // When reading a copy the stored paths are skipped, so the object keeps
                        // the LocationID and RoomLocationID it already has.
                        if ((isCopy == true)) {
                            break;
                        }
                        ret = this.LocationID.FromXml(node, "", isCopy, sendNotifications);
                        if ((ret == false)) {
                            return ret;
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if ((isCopy == true)) {
                            break;
                        }
                        ret = this.RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if ((ret == false)) {
                            return ret;
                        }
                        break;
                    default:
                        this._UnknownNodes.Add(node);
                        break;
                }
            }
            // Turns notifications back on and raises one change event naming the class after all
            // values have been read.
            if ((sendNotifications == false)) {
                this._SendNotification = true;
                this.OnPropertyChanged("CFeedbackNotch");
            }
            return ret;
        }
        
        /// <summary>
        /// Clears the unhandled XML nodes that are preserved when a FromXml method is called
        /// </summary>
        public override void ClearExtraNodes() {
            // Recurses into the three child objects so a later ToXml writes only the known
            // members.
            this._UnknownNodes.Clear();
            this._UnknownAttributes.Clear();
            this.Filter.ClearExtraNodes();
            this.LocationID.ClearExtraNodes();
            this.RoomLocationID.ClearExtraNodes();
        }
        
        /// <summary>
        /// Checks a FixedNode value before the setter stores it and is also called by IsValid.
        /// </summary>
        protected static bool IsValidFixedNode(bool fixednode) {
            bool valid = true;
            if ((fixednode == false)) {
                if ((fixednode == true)) {
                    valid = false;
                }
            }
            return valid;
        }
        
        /// <summary>
        /// Compares only the Filter subtree, using the same Equals as the full object comparison.
        /// </summary>
        public bool FilterEquals(CFilter other) {
            return Filter.Equals(other);
        }
        
        public bool LocationIDEquals(CLocationID other) {
            return LocationID.Equals(other);
        }
        
        public bool RoomLocationIDEquals(CLocationID other) {
            return RoomLocationID.Equals(other);
        }
        
        /// <summary>
        /// Used by GetObject once this path is a proper prefix of the request; the Filter is
        /// searched first, and the RoomLocationID object is asked only if the Filter finds nothing.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid) {
            CBaseObject ret = null;
            if ((ret == null)) {
                ret = this.Filter.GetObject(locationid);
            }
            if ((ret == null)) {
                ret = this.RoomLocationID.GetObject(locationid);
            }
            return ret;
        }
        
        /// <summary>
        /// Room-tree counterpart of GetObjectFromChild: the Filter is searched first, then
        /// LocationID. The result is dynamic, matching the callers that dispatch on the found type
        /// at run time.
        /// </summary>
        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid) {
            dynamic ret = null;
            if ((ret == null)) {
                ret = this.Filter.GetRoomObject(roomlocationid);
            }
            if ((ret == null)) {
                ret = this.LocationID.GetRoomObject(roomlocationid);
            }
            return ret;
        }
    }
}
