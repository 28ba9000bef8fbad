/*
 * Holds a location as an ordered path of CIDNode entries, each pairing an ObjectID with a Type.
 * Equality compares the base object and then the nodes one by one in order, and hashing builds a
 * string from the same nodes, so equal paths hash alike. Object and room lookups ask each node in
 * path order and take the first non-null answer. The value getters and setters resolve a target
 * object first and then forward the call to it through dynamic dispatch. XML output writes the
 * path as one compact "id,type|id,type" attribute; XML input accepts that attribute or nested
 * IDNode elements.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// The class also serves as an IEqualityComparer for its own type, so any instance can be
    /// handed to a hash-based collection as its comparer; the comparer methods never read the
    /// instance's own path.
    /// </summary>
    [DebuggerDisplay("{ToString()}")]
    public class CLocationID : CBaseObject, System.ComponentModel.INotifyPropertyChanged, IEqualityComparer<CLocationID>
    {

        #region Constructors

        /// <summary>
        /// Starts with an empty path; SetDefaultValues then resets the base state and builds the
        /// empty array again.
        /// </summary>
        public CLocationID()
        {
            _IDNodeCount = 0;
            IDNode = new CIDNode[_IDNodeCount];
            SetDefaultValues();
        }

        /// <summary>
        /// Copies the path deeply: each node goes through the CIDNode copy constructor, so the new
        /// location shares no array or node objects with the source.
        /// </summary>
        public CLocationID(CLocationID locationid) : this()
        {
            SetValues(locationid);
        }

        /// <summary>
        /// The result of FromXml is not checked, so input that fails partway leaves an object
        /// holding whatever was read before the failure.
        /// </summary>
        public CLocationID(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }

        #endregion

        public override Constants.EDataType DataType => Constants.EDataType.LocationID;

        private CIDNode[] _IDNode;
        /// <summary>
        /// Normally equals the array length, because the IDNode setter keeps the two in step.
        /// FromXml can also set it on its own from the "_IDNodeCount" attribute, and there it caps
        /// how many nested IDNode elements are read.
        /// </summary>
        private uint _IDNodeCount;
        public CIDNode[] IDNode
        {
            get => _IDNode;
            // A null assignment is ignored, so after construction _IDNode is never null and the
            // loops below can run over it without a check.
            set { if (value == null) return; _IDNode = value; _IDNodeCount = (uint)value.Length; OnPropertyChanged("IDNode"); }
        }

        #region Methods

        /// <summary>
        /// With a count of 0 the loop body never runs, so the defaults always come out as an empty
        /// path.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _IDNodeCount = 0;
            IDNode = new CIDNode[_IDNodeCount];
            for (int i = 0; i < _IDNode.Length; i++)
            {
                IDNode[i] = new CIDNode();
                IDNode[i].SetDefaultValues();
                IDNode[i].ObjectIndex = (uint)i;
            }
        }

        /// <summary>
        /// Does nothing for null or for any object that is not a CLocationID. Otherwise it replaces
        /// the path with deep copies of the source's nodes.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
                return;

            if (obj is not CLocationID otherObj)
                return;

            base.SetValues(otherObj);
            IDNode = new CIDNode[otherObj.IDNode.Length];
            for (int i = 0; i < IDNode.Length; i++)
            {
                IDNode[i] = new CIDNode(otherObj.IDNode[i]);
            }
        }

        /// <summary>
        /// Node order matters: a path [A, B] is not equal to [B, A], and paths of different lengths
        /// are never equal.
        /// </summary>
        public override bool Equals(object other)
        {
            CLocationID temp =  other as CLocationID;
            return temp != null && base.Equals(other) && IDNodeEquals(temp._IDNode);
        }

        /// <summary>
        /// Hashes the node path, so locations that are Equal hash alike (as dictionary keys do).
        /// </summary>
        public override int GetHashCode() => (int)GetHashCodeCustom();

        public override bool IsValid() => base.IsValid();

        /// <summary>
        /// Delegates to GetObjectFromChild, which returns the first non-null result found by
        /// walking the nodes.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid) => GetObjectFromChild(locationid);

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool returnValue = false;

            if (locationid == null)
                return returnValue;

            return returnValue;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool returnValue = false;

            if (roomlocationid == null)
                return returnValue;

            return returnValue;
        }

        /// <summary>
        /// If the resolved object is itself a CLocationID, the result is null. Any other object
        /// receives the call through dynamic dispatch, so its runtime type must provide a matching
        /// GetValue, or the runtime binder throws.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnValue = null;
            dynamic obj = GetObject(locationid);

            if (obj != null && obj is not CLocationID)
            {
                returnValue = obj.GetValue(locationid, propertyid);
            }
            return returnValue;
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object returnValue = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null && obj is not CLocationID)
            {
                returnValue = obj.GetRoomValue(roomlocationid, propertyid);
            }
            return returnValue;
        }

        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object returnValue = null;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null && obj is not CLocationID)
            {
                returnValue = obj.GetStackValue(stacklocationid, propertyid);
            }
            return returnValue;
        }

        /// <summary>
        /// When resolution returns another CLocationID, the value is set through the base
        /// implementation on this object instead of being forwarded. If nothing resolves, the
        /// result is false.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool returnValue = false;

            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CLocationID)
                {
                    returnValue = base.SetValue(locationid, propertyid, value);
                }
                else
                    returnValue = obj.SetValue(locationid, propertyid, value);
            }
            return returnValue;
        }

        /// <summary>
        /// Same pattern as SetValue, with the target resolved through the room lookup.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool returnValue = false;

            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CLocationID)
                {
                    returnValue = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                    returnValue = obj.SetRoomValue(roomlocationid, propertyid, value);
            }
            return returnValue;
        }

        /// <summary>
        /// Same pattern as SetValue, with the target resolved through the stack lookup.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool returnValue = false;
            dynamic obj = GetStackObject(stacklocationid);

            if (obj != null)
            {
                if (obj is CLocationID)
                {
                    returnValue = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                    returnValue = obj.SetStackValue(stacklocationid, propertyid, value);
            }
            return returnValue;
        }

        public override CBaseObject Clone() => new CLocationID(this);

        /// <summary>
        /// Nodes are asked in path order, and the search stops at the first non-null object. An
        /// empty path yields null.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject retVal = null;
            if (retVal == null)
            {
                foreach (var node in _IDNode)
                {
                    retVal = node.GetRoomObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// A null object returns false at once. Otherwise the first node that accepts the object
        /// ends the search, and later nodes are not asked.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool returnvalue = false;
            if (obj == null)
                return false;

            if (!returnvalue)
            {
                foreach (var node in _IDNode)
                {
                    returnvalue = node.SetRoomObjectByParent(parentlocationid, obj);
                    if (returnvalue)
                        break;
                }
            }
            return returnvalue;
        }

        /// <summary>
        /// Stops at the first node that reports a removal, so at most one node removes anything.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            var retVal = false;
            foreach (var node in _IDNode)
            {
                retVal = node.RemoveRoomObject(parentlocationid, rmlocationid);
                if (retVal)
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// With addNode, a new array is built with Concat and ToArray, leaving the caller's array
        /// untouched. For example, nodes [P] become [P, {ObjectID = this.ObjectIndex, Type =
        /// LocationID}].
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            var newNodes = nodes;
            if(addNode)
            {
                newNodes = nodes.Concat(new CIDNode[] { new CIDNode() { ObjectID = this.ObjectIndex, Type = (uint)DataType } }).ToArray();
            }
            foreach (var childnode in _IDNode)
            {
                childnode?.SetRoomLocationNodes(newNodes, addParentNode: true); //we know that this object has already been added to the nodes so we can always add it's parent
            }
        }

        /// <summary>
        /// Passes the same nodes and addNode flag to each non-null node; this object adds no entry
        /// of its own.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            foreach (var node in _IDNode)
            {
                node?.SetStackLocationNodes(nodes, addNode);
            }
        }

        /// <summary>
        /// Same first-match search as GetRoomObject, over the stack lookup.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject retVal = null;
            if (retVal == null)
            {
                foreach (var node in _IDNode)
                {
                    retVal = node.GetStackObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            return retVal;
        }
        
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool returnValue = false;

            if (stacklocationid == null)
                return returnValue;

            return returnValue;
        }

        /// <summary>
        /// The base removal runs first, and then every node gets the same request. The nodes are
        /// called without a null check, so every path entry must be non-null here.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

            base.RemoveObjectAndChildren(locationid, exactMatch);
            bool removeNode = false;
            for (int i = 0; i < IDNode.Length; i++)
            {
                IDNode[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if(removeNode)
            {
                IDNode = IDNode.Where(x => x != null).ToArray();
            }
        }

        /// <summary>
        /// For "IDNode", obj is cast to CIDNode[], so a value of another type throws
        /// InvalidCastException. A null value is ignored by the setter, but the method still
        /// returns true.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool retVal = true;
            switch (name)
            {
                case "IDNode":
                    IDNode = (CIDNode[])obj;
                    break;
                default:
                    retVal = base.SetObjectProperty(name, obj);
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the live array, not a copy, so changes a caller makes to its entries change this
        /// path.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            object retVal = null;
            switch (name)
            {
                case "IDNode":
                    retVal = IDNode;
                    break;
                default:
                    retVal = base.GetObjectProperty(name);
                    break;
            }

            return retVal;
        }

        #region XML

        /// <summary>
        /// Function converts this object to XML and appends to parent
        /// </summary>
        /// <param name="rootNode">parent node to append this node</param>
        /// <returns>returns false on failure</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            bool retVal = true;
            if (rootNode == null)
                return false;

            try
            {
                // With an empty name the element is "LocationID"; otherwise the name becomes a
                // prefix, as in "Foo_LocationID".
                XElement element = new XElement(string.IsNullOrEmpty(name) ? "LocationID" : name + "_LocationID");
                element.SetAttributeValue("XmlArrayIndex", index);

                // Only ObjectID and Type are written for each node. For example, nodes (5,3) and
                // (7,9) give "5,3|7,9", and an empty path gives an empty attribute. No base object
                // data is written.
                string nodeString = string.Empty;
                for (int i = 0; i < IDNode.Length; i++)
                {
                    nodeString += $"{IDNode[i].ObjectID},{IDNode[i].Type}";
                    if (i < IDNode.Length - 1)
                        nodeString += "|";
                }
                element.SetAttributeValue("nodeString", nodeString);

                rootNode.Add(element);
            }
            catch (ArgumentException)
            {
                retVal = false;
            }
            return retVal;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is initialized before any parsing begins.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool retVal = true;
            uint xmlArrayIndex = 0;
            // Clearing these lists first keeps unknown entries from an earlier parse from carrying
            // over.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            foreach (var attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "nodeString":
                        // An empty attribute leaves IDNode unchanged rather than clearing the
                        // path.
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            break;

                        // RemoveEmptyEntries makes "5,3||7,9" yield two nodes. Each entry must
                        // contain a comma and two numbers: otherwise an IndexOutOfRangeException
                        // or FormatException escapes this method uncaught. Numbers are always
                        // parsed with the en-US culture, whatever the current culture is.
                        var nodes = attr.Value.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        this.IDNode = new CIDNode[nodes.Length];
                        for (int i = 0; i < nodes.Length; i++)
                        {
                            var node = nodes[i].Split(new char[] { ',' });
                            this.IDNode[i] = new CIDNode() { ObjectID = Convert.ToUInt32(node[0], new System.Globalization.CultureInfo("en-US")), Type = Convert.ToUInt32(node[1], new System.Globalization.CultureInfo("en-US")) };
                        }
                        break;
                    // This sets the count without resizing the array. Because the nodeString
                    // setter also sets the count, whichever of the two attributes comes later in
                    // the element wins.
                    case "_IDNodeCount":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            break;

                        _IDNodeCount = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            break;

                        xmlArrayIndex = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(attr);
                        break;

                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // A failed base parse returns at once and skips the remaining elements.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        retVal = base.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!retVal)
                            return retVal;
                        break;
                    case "IDNode":
                    case "IDNode_IDNode":
                        // The array length is the smaller of the stored count and the number of
                        // children. For example, a count of 3 with 5 children gives 3 slots, and
                        // any child whose XmlArrayIndex is 3 or more makes FromXml return false.
                        // The array is replaced only when its length differs, and the setter then
                        // brings the count in line.
                        uint childElementCount = (uint)node.Elements().Count();
                        uint idNodeCount = Math.Min(_IDNodeCount, childElementCount);
                        if (IDNode.Length != idNodeCount)
                            IDNode = new CIDNode[idNodeCount];
                        foreach (XElement childNode in node.Elements())
                        {
                            var name2 = childNode.Name.LocalName;
                            if (name2 == "IDNode" || name2 == "IDNode_IDNode")
                            {
                                // A child with no XmlArrayIndex attribute makes FirstOrDefault
                                // return null, and reading Value then throws
                                // NullReferenceException.
                                var xmlArrayIndex2 = Convert.ToUInt32(childNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                                if (xmlArrayIndex2 >= IDNode.Length)
                                    return false;
                                if (IDNode[xmlArrayIndex2] == null)
                                    IDNode[xmlArrayIndex2] = new CIDNode();

                                retVal = IDNode[xmlArrayIndex2].FromXml(childNode, isCopy: isCopy, sendNotifications: sendNotifications);
                                if (!retVal)
                                    return retVal;
                            }
                            else
                                _UnknownNodes.Add(node);
                        }
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // When per-property notifications were suppressed, sending is switched back on and one
            // "CLocationID" change is raised. With notifications on, no summary event is raised
            // here.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CLocationID");
            }
            return retVal;
        }

        /// <summary>
        /// Function clears unknown nodes from the _UnknownNodes list
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }

        #endregion

        /// <summary>
        /// Builds _IDNodeCount fresh nodes straight into the field, bypassing the setter, so no
        /// change notification is raised.
        /// </summary>
        private void SetIDNodeArray()
        {
            _IDNode = new CIDNode[_IDNodeCount];
            for (uint i = 0; i < _IDNodeCount; i++)
            {
                _IDNode[i] = new CIDNode();
            }
        }

        /// <summary>
        /// Lengths are compared first, then each pair in order, stopping at the first mismatch. Two
        /// empty paths are equal, and a null entry in this path throws.
        /// </summary>
        public bool IDNodeEquals(CIDNode[] other)
        {
            bool result = true;
            if (other == null || IDNode.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                result = IDNode[i].Equals(other[i]);
                if (!result)
                {
                    break;
                }
            }
            return result;
        }

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject retVal = null;

            if (retVal == null)
            {
                for (int i = 0; i < _IDNode.Length; i++)
                {
                    retVal = IDNode[i].GetObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same first-match walk as GetObjectFromChild, over the room lookup.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retVal = null;

            if (retVal == null)
            {
                for (int i = 0; i < _IDNode.Length; i++)
                {
                    retVal = IDNode[i].GetRoomObject(roomlocationid);
                    if (retVal != null)
                        break;
                }
            }
            return retVal;
        }

        #endregion

        #region Equality Operators

        /// <summary>
        /// The "is null" tests avoid calling this operator recursively; null only equals null.
        /// </summary>
        public static bool operator ==(CLocationID lhs, CLocationID rhs)
        {
            if (lhs is null)
            {
                if (rhs is null)
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(CLocationID lhs, CLocationID rhs) => !(lhs == rhs);

        #endregion

        /// <summary>
        /// Function converts this Location ID to the hashcode UInt64.  Used for .Net Hashset type
        /// </summary>
        /// <returns></returns>
        public ulong GetHashCodeCustom()
        {
            // Builds a string of each node's type name, "|" and ObjectID, with nothing between
            // nodes: for example, types X and Y with ids 5 and 12 give "X|5Y|12". The string hash
            // may differ between runs of the process, so the value should only be kept in memory.
            // Casting through uint means the upper 32 bits of the result are always zero.
            if (IDNode == null) 
                return (ulong)this.GetHashCode();

            StringBuilder strB = new StringBuilder();
            foreach (CIDNode node in IDNode)
            {
                strB.Append($"{(Constants.EDataType)node.Type}|{node.ObjectID}");
            }
            return (uint)strB.ToString().GetHashCode();
        }

        #region IEqualityComparer

        public CLocationID CloneLocation() => Clone() as CLocationID;


        /// <summary>
        /// Returns false whenever x is not a CLocationID; otherwise the instance Equals decides.
        /// </summary>
        public bool Equals(object x, object y) => x is CLocationID id? id.Equals(y) : false;


        public int GetHashCode(object obj)
        {
            if (obj is CLocationID id)
            {
                return (int)id.GetHashCodeCustom();
            }

            return base.GetHashCode();
        }

        /// <summary>
        /// Delegates to the == operator, so two nulls count as equal.
        /// </summary>
        public bool Equals([AllowNull] CLocationID x, [AllowNull] CLocationID y) => x == y;

        /// <summary>
        /// A null argument throws NullReferenceException when GetHashCodeCustom is called.
        /// </summary>
        public int GetHashCode([DisallowNull] CLocationID obj) => (int)obj.GetHashCodeCustom();

        #endregion


        /// <summary>
        /// Every node is followed by " | ", including the last one. An empty path falls back to the
        /// base text.
        /// </summary>
        public override string ToString()
        {
            if (IDNode.Length > 0)
            {
                string locationString = string.Empty;
                foreach (var node in IDNode)
                {
                    locationString += $"{node} | ";
                }
                return locationString;
            }

            return base.ToString();

        }

        /// <summary>
        /// Function will be used to evaluate a given locationid to see if it is the parent of me (ie: mip is the parent of pump, pump is the parent of part and so on)
        /// </summary>
        /// <param name="child">Possible Child</param>
        /// <returns>true if i am the parent of this child</returns>
        public bool IsParentOf(CLocationID child)
        {
            // The test is a strict prefix check: the child must be longer than this path and match
            // it node by node. For example, [A,B] is the parent of [A,B,C] but not of [A,B] or
            // [A,C,D]. An empty path is the parent of any non-empty child, because the loop then
            // never runs.
            if (child is not null && child.IDNode is not null && child.IDNode.Length > 0 && child._IDNode.Length > IDNode.Length)
            {
                bool isParent = true;
                for (int index = 0; index < IDNode.Length; index++)
                {
                    if(!IDNode[index].Equals(child.IDNode[index]))
                    {
                        isParent = false;
                        break;
                    }
                }
                if (isParent)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the Type of the last node as an EDataType; an empty path gives LocationID.
        /// </summary>
        public Constants.EDataType GetParentDataType()
        {
            if (IDNode != null && IDNode.Length > 0)
                return (Constants.EDataType)IDNode.Last().Type;
            
            return Constants.EDataType.LocationID;
        }
    }

}
