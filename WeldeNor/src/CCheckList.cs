/*
 * Holds a version string of at most 20 characters and an array of check list items, and lets
 * callers copy, compare, validate and look up that data by location or by property name.
 * Location-based get, set and remove calls are passed down to the items and stop at the first item
 * that answers. The private item count always follows the array length, because every assignment
 * goes through the CheckListItem setter. ToXml and FromXml write and read the count, the items by
 * their XmlArrayIndex, and any unrecognised attributes and child elements so they survive a round
 * trip. FromXml can switch off change notifications while it loads and send a single notification
 * when it finishes.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Linq;
using System.Globalization;
using Microsoft.CSharp.RuntimeBinder;

namespace WeldeNor
{
    /// <summary>
    /// A check list node in the object tree; it adds Version and the item array to the data that
    /// CBaseObject handles.
    /// </summary>
    public class CCheckList : CBaseObject, INotifyPropertyChanged
    {
        private string _Version;
        private CCheckListItem[] _CheckListItem;

        /// <summary>
        /// Mirrors _CheckListItem.Length; it is written to XML as "_CheckListItemCount" and read
        /// back before the items.
        /// </summary>
        private uint _CheckListItemCount;


        public CCheckList()
        {
            // _Version starts out null, so this assignment passes the equality check; the empty
            // string has length 0, which IsValidVersion accepts.
            Version = String.Empty;
            _CheckListItemCount = 0;
            CheckListItem = new CCheckListItem[_CheckListItemCount];
            SetDefaultValues();
        }

        public CCheckList(CCheckList checklist)
            :this()
        {
            SetValues(checklist);
        }

        /// <summary>
        /// Builds a default check list and appends its XML element to rootNode, named "CheckList"
        /// or name + "_CheckList".
        /// </summary>
        public CCheckList(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }

        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.CheckList; }
        }
        [DisplayName("Version")]
        [CategoryAttribute("Common")]
        [Description("Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'")]
        public virtual string Version
        {
            get { return _Version; }
            // Assigning the current value does nothing and raises no event. A value that fails
            // IsValidVersion, such as null or a 21-character string, leaves the old value in
            // place, but the change notification is still raised.
            set 
            {
                if (value == _Version)
                    return;

                string tmpValue = value;
                if (IsValidVersion(tmpValue))
                    _Version = tmpValue;

                OnPropertyChanged("Version");
            }
        }
        [DisplayName("CheckListItem")]
        [CategoryAttribute("Common")]
        [Description("CheckListItems is a collection of CheckListItem")]
        [ExpandableObjectConverter(typeof(DescriptionExpandableObjectConverter))]
        [ArrayPropertyInformation(MinArrayBound = "1", MaxArrayBound = "5", XmlArraySizeProperty = "_CheckListItemCount")]
        public CCheckListItem[] CheckListItem
        {
            get { return _CheckListItem; }
            // Null is ignored and raises no notification. The caller's array is stored itself
            // rather than copied, and the count is taken from its length.
            set 
            {
                if (value == null)
                    return;

                _CheckListItem = value;
                _CheckListItemCount = (uint)value.Length;

                OnPropertyChanged("CheckListItem");
            }
        }

        /// <summary>
        /// VersionMin and VersionMax are the inclusive length limits that IsValidVersion applies to
        /// the string.
        /// </summary>
        public static uint VersionMax
        {
            get { return 20; }
        }

        public static uint VersionMin
        {
            get { return 0; }
        }

        public static string VersionDefault
        {
            get { return ""; }
        }

        public static uint VersionIncrement
        {
            get { return 1; }
        }

        public static byte VersionPrecision
        {
            get { return 1; }
        }

        public static bool VersionReadOnly
        {
            get { return false; }
        }

        public static uint VersionArrayCount
        {
            get { return 0; }
        }

        public static string VersionDescription
        {
            get { return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'"; }
        }

        /// <summary>
        /// Property ID that the GetValue and SetValue families compare against to pick out Version.
        /// </summary>
        public static uint VersionPropertyID
        {
            get { return 166; }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            Version = VersionDefault;

            // Resets to an empty array; the loop below fills each slot with a default item whose
            // ObjectIndex equals its slot number.
            _CheckListItemCount = 0;
            CheckListItem = new CCheckListItem[_CheckListItemCount];
            for (int i = 0; i < _CheckListItem.Length; ++i)
            {
                CheckListItem[i] = new CCheckListItem();
                CheckListItem[i].SetDefaultValues();
                CheckListItem[i].ObjectIndex = (uint)i;
            }

        }

        /// <summary>
        /// Ignores null and any object that is not a CCheckList. Each item is rebuilt with
        /// CCheckListItem's copy constructor, so the two check lists do not share an array.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
                return;

            CCheckList checklist = obj as CCheckList;
            if (checklist == null)
                return;

            base.SetValues(checklist);

            Version = checklist.Version;
            CheckListItem = new CCheckListItem[checklist.CheckListItem.Length];
            for (int ax = 0; ax < CheckListItem.Length; ++ax)
                CheckListItem[ax] = new CCheckListItem(checklist.CheckListItem[ax]);
        }

        /// <summary>
        /// Requires equal base data, equal Version text and item-by-item equality in the same
        /// order.
        /// </summary>
        public override bool Equals(object other)
        {
            CCheckList checklist = other as CCheckList;
            if (checklist == null)
                return false;

            return base.Equals(other) &&
                this.Version == checklist.Version &&
                CheckListItemEquals(checklist._CheckListItem);
        }

        /// <summary>
        /// The hash comes from the base part only. Equals also requires the base parts to be equal,
        /// so objects that compare equal here get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Only the base data and the length of Version are checked. The items are not visited.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid() &&
                IsValidVersion(Version);
        }
        /// <summary>
        /// The search covers the items only; this object is never returned for its own location.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            return GetObjectFromChild(locationid);
        }

        /// <summary>
        /// Returns false in every case; a null location just returns earlier.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool bRC = false;
            if (locationid == null)
                return false;

            return bRC;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool bRC = false;
            if (roomlocationid == null)
                return false;

            return bRC;
        }

        /// <summary>
        /// The resolved object is a dynamic, so the call in the else branch is bound at run time to
        /// the actual type of the item found. For a CCheckList, only property 166 gives a value,
        /// which is this object's Version; any other ID yields null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object val = null;

            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                #region CCheckList
                if (obj is CCheckList)
                {
                    if (propertyid == VersionPropertyID)
                        val = Version;
                }
                #endregion
                else
                    val = obj.GetValue(locationid, propertyid);
            }

            return val;
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object val = null;

            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                #region CCheckList
                if (obj is CCheckList)
                {
                    if (propertyid == VersionPropertyID)
                        val = Version;
                }
                #endregion
                else
                    val = obj.GetRoomValue(roomlocationid, propertyid);
            }

            return val;
        }

        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object val = null;

            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                #region CCheckList
                if (obj is CCheckList)
                {
                    if (propertyid == VersionPropertyID)
                        val = Version;
                }
                #endregion
                else
                    val = obj.GetStackValue(stacklocationid, propertyid);
            }

            return val;
        }

        /// <summary>
        /// For property 166 the value is turned into text with en-US formatting and passed to the
        /// Version setter. bRC reports that the ID matched, not that the setter accepted the text.
        /// Other IDs go to the base class; objects that are not check lists handle the call
        /// themselves.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool bRC = false;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                #region CCheckList
                if (obj is CCheckList)
                {
                    if (propertyid == VersionPropertyID)
                    {
                        Version = Convert.ToString(value, new CultureInfo("en-US"));
                        bRC = true;
                    }
                    else
                        bRC = base.SetValue(locationid, propertyid, value);
                }
                #endregion
                else
                    bRC = obj.SetValue(locationid, propertyid, value);

            }

            return bRC;
        }

        /// <summary>
        /// Same dispatch as SetValue, but the target is found with GetRoomObject.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool bRC = false;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                #region CCheckList
                if (obj is CCheckList)
                {
                    if (propertyid == VersionPropertyID)
                    {
                        Version = Convert.ToString(value, new CultureInfo("en-US"));
                        bRC = true;
                    }
                    else
                        bRC = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                #endregion
                else
                    bRC = obj.SetRoomValue(roomlocationid, propertyid, value);

            }

            return bRC;
        }

        /// <summary>
        /// Same dispatch as SetValue, but the target is found with GetStackObject.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool bRC = false;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                #region CCheckList
                if (obj is CCheckList)
                {
                    if (propertyid == VersionPropertyID)
                    {
                        Version = Convert.ToString(value, new CultureInfo("en-US"));
                        bRC = true;
                    }
                    else
                        bRC = base.SetStackValue(stacklocationid, propertyid, value);
                }
                #endregion
                else
                    bRC = obj.SetStackValue(stacklocationid, propertyid, value);

            }

            return bRC;
        }

        public override CBaseObject Clone() 
        {
            return new CCheckList(this); 
        }

        /// <summary>
        /// Returns the first item's non-null answer in array order, or null when there are no items
        /// or none matches.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            //Default in the check for children
            CBaseObject obj = null;

            if (obj == null)
            {
                foreach (CCheckListItem child in _CheckListItem)
                {
                    obj = child.GetRoomObject(locationid);
                    if (obj != null)
                        return obj;
                }
            }
            return obj;
        }

        /// <summary>
        /// A null obj returns false. Otherwise each item is offered the object in turn, and the
        /// first one that accepts it ends the loop.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool bRC = false;
            if (obj == null)
                return bRC;

            //Continue with the children, if this matches any space in this room
            if (!bRC)
            {
                foreach (CCheckListItem child in _CheckListItem)
                {
                    bRC = child.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRC)
                        return bRC;
                }
            }
            return bRC;
        }

        //====================================================
        // RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        //  - Removes a RoomObject from all children
        //
        // INPUTS: parentlocationid - the parent helping to locating the object
        //              rmlocationid - the location of where to remove the object
        //
        // RETURNS: True - found and removed from the object
        //              False - did not exist in the obj anywhere
        //
        //====================================================
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Stops at the first item that reports a removal, so later items are never asked.
            bool bRC = false;
            foreach (CCheckListItem child in _CheckListItem)
            {
                bRC = child.RemoveRoomObject(parentlocationid, rmlocationid);
                if (bRC)
                    return bRC;
            }
            return bRC;
        }

        //====================================================
        // SetRoomLocationNodes(CIDNode[] nodes)
        //  - Will take the array of ID nodes and set/replace the current array of loction IDNodes
        //
        // INPUTS: nodes = an array of CIDNode types
        //
        // RETURNS: void
        //
        //====================================================
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            // Concat builds a new array, so the caller's array is left as it is. For example, two
            // incoming nodes become three, the last one being this check list's ObjectIndex and
            // DataType. Items always receive addNode and addParentNode set to true.
            CIDNode[] tmpnodes = nodes;
            if (addNode)
                tmpnodes = nodes.Concat(new CIDNode[] { new CIDNode { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();

            foreach(CCheckListItem child in _CheckListItem)
            {
                if(child != null)
                    child.SetRoomLocationNodes(tmpnodes, true, true);
            }
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            
            // Unlike SetRoomLocationNodes, this object adds no node of its own; the caller's nodes
            // and addNode flag go to each non-null item unchanged.
            foreach (CCheckListItem child in _CheckListItem)
            {
                if (child != null)
                    child.SetStackLocationNodes(nodes, addNode);
            }
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            //Default in the check for children
            CBaseObject obj = null;

            if (obj == null)
            {
                foreach (CCheckListItem child in _CheckListItem)
                {
                    obj = child.GetStackObject(locationid);
                    if (obj != null)
                        return obj;
                }
            }
            return obj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool bRC = false;
            if (stacklocationid == null)
                return false;

            return bRC;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

            // The base class is handled first, then every item gets the same location and
            // exactMatch flag.
            base.RemoveObjectAndChildren(locationid, exactMatch);


            for (int i = 0; i < CheckListItem.Length; ++i)
            {
                CheckListItem[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// The casts throw InvalidCastException when obj has the wrong type. A null array passes
        /// the cast but is ignored by the setter, and true is still returned. Unknown names go to
        /// the base class.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool bRC = true;
            switch (name)
            {
                case "Version":
                    Version = (string)obj;
                    break;
                case "CheckListItem":
                    CheckListItem = (CCheckListItem[])obj;
                    break;
                default:
                    bRC = base.SetObjectProperty(name, obj);
                    break;
            }

            return bRC;
        }

        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Version":
                    return Version;
                case "CheckListItem":
                    // Returns the live array, so changes to it affect this object without any
                    // notification.
                    return CheckListItem;
                default:
                    break;
            }

            return base.GetObjectProperty(name);
        }


        //====================================================
        // ToXml(ref XElement rootNode, string name = "")
        //  - Will serialize the check list object into an XML format
        //
        // INPUTS: rootNode - root element to add this element to
        //                  name - the name to use in front of the datatype value of CheckList
        //
        // RETURNS: true - successful, false - unsuccessful
        //
        //====================================================
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool bRC = false;

            try
            {
                // With name "Main" the element is "Main_CheckList". XmlArrayIndex records this
                // object's position when it sits in a parent array.
                XElement node = new XElement((String.IsNullOrEmpty(name)) ? "CheckList" : name + "_CheckList");
                node.SetAttributeValue("XmlArrayIndex", index);
                // The base data is written into the new element first. If that fails, nothing is
                // added to rootNode.
                bRC = base.ToXml(ref node);
                if (!bRC)
                    return bRC;
                node.SetAttributeValue("Version", Version);
                // Attributes that FromXml did not recognise are written back unchanged, so a load
                // followed by a save keeps them.
                foreach (var attrib in _UnknownAttributes)
                    node.SetAttributeValue(attrib.Name, attrib.Value);
                node.SetAttributeValue("_CheckListItemCount", _CheckListItemCount);
                if (_CheckListItemCount > 0)
                {
                    // All items go into one "CheckListItem" container, and each is written with
                    // its slot number as the index that FromXml uses to place it again. Null slots
                    // are skipped.
                    XElement childnode = new XElement("CheckListItem");
                    for (uint i = 0; i < _CheckListItemCount; ++i)
                    {
                        if(CheckListItem[i] != null)
                        {
                            bRC = CheckListItem[i].ToXml(ref childnode, "CheckListItem", i);
                            // If an item fails, the method returns before node is added, so
                            // rootNode gets no partial element.
                            if (!bRC)
                                return bRC;
                        }
                    }

                    node.Add(childnode);
                }

                foreach (var child in _UnknownNodes)
                    node.Add(child);

                // The element is attached only after every part has been written.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                bRC = false;
            }

            return bRC;
        }

        //====================================================
        // FromXml(XElement rootNode)
        //  - Will deserialize the check list object from an XML format
        //
        // INPUTS: rootNode - the root node to search from
        //
        // RETURNS: true - successful, false - unsuccessful
        //
        //====================================================
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is set up first, before the early return for a null root.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool bRC = true;
            uint index = 0;

            // Preserved extras from an earlier load are cleared so a second load does not pile
            // them up.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            if (!sendNotifications)
                _SendNotification = false;

            // The try has only a finally block, so parse errors such as FormatException or
            // OverflowException from Convert.ToUInt32 still propagate, and the notification flag
            // is restored anyway.
            try
            {

            foreach (XAttribute attrib in rootNode.Attributes())
            {
                switch (attrib.Name.LocalName)
                {
                    #region CCheckList
                    case "Version":
                        {
                            // Blank or whitespace values are skipped and the current Version kept.
                            // Other values go through the setter, so text longer than 20
                            // characters is rejected there.
                            if (!String.IsNullOrEmpty(attrib.Value) && !String.IsNullOrWhiteSpace(attrib.Value))
                                Version = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "_CheckListItemCount":
                        {
                            if (!String.IsNullOrEmpty(attrib.Value) && !String.IsNullOrWhiteSpace(attrib.Value))
                                _CheckListItemCount = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        }
                        break;
                    #endregion
                    case "XmlArrayIndex":
                        {
                            if (!String.IsNullOrEmpty(attrib.Value) && !String.IsNullOrWhiteSpace(attrib.Value))
                                index = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        }
                        break;
                    default:
                        // Unrecognised attributes are kept for ToXml to write back.
                        _UnknownAttributes.Add(attrib);
                        break;
                }
            }

            // With no items stored there is no container node, so the array is emptied here.
            if (_CheckListItemCount == 0)
                CheckListItem = new CCheckListItem[0];

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    #region CCheckList
                    case "BaseObject_BaseObject":
                    case "BaseObject":
                        {
                            // Base data arrives as a child element. Failure aborts the whole load
                            // with false.
                            bRC = base.FromXml(node, "", isCopy, sendNotifications);
                            if (!bRC)
                                return bRC;
                            else
                                continue;

                        }


                    case "CheckListItem_CheckListItem":
                    case "CheckListItem":
                        {
                            
                            // The container must hold at least as many item elements as the stored
                            // count. For example, a count of 3 with only two item elements returns
                            // false. Extra elements are allowed as long as their indexes fit.
                            int itemNodeCount = node.Elements().Count(e => e.Name.LocalName == "CheckListItem" || e.Name.LocalName == "CheckListItem_CheckListItem");
                            if (_CheckListItemCount > itemNodeCount)
                                return false;

                            // The array is only reallocated when the size differs. When the size
                            // matches, existing items are loaded in place rather than replaced.
                            if(CheckListItem.Length != _CheckListItemCount)
                                CheckListItem = new CCheckListItem[_CheckListItemCount];

                            foreach (XElement child in node.Elements())
                            {
                                if (child.Name.LocalName == "CheckListItem" || child.Name.LocalName == "CheckListItem_CheckListItem")
                                {
                                    // Each item is placed by its own XmlArrayIndex. If that
                                    // attribute is missing, FirstOrDefault returns null and
                                    // reading .Value throws.
                                    index = Convert.ToUInt32(child.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    // An index outside the array, such as 3 in a three-slot array,
                                    // fails the load. A repeated index loads into the same slot
                                    // again.
                                    if (index >= CheckListItem.Length)
                                        return false;

                                    if (CheckListItem[index] == null)
                                        CheckListItem[index] = new CCheckListItem();

                                    bRC = CheckListItem[index].FromXml(child, "", isCopy, sendNotifications);
                                    if (!bRC)
                                        return bRC;
                                    else
                                        continue;
                                }
                                else
                                    _UnknownNodes.Add(child);
                            }
                            break;
                        }
                    #endregion
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            }
            finally
            {
                // The flag is turned back on even when the load returns early or throws.
                if (!sendNotifications)
                    _SendNotification = true;
            }

            // Only a load that reaches this point sends the single "CCheckList" notification;
            // early returns inside the try skip it.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CCheckList");
            }


            return bRC;
        }

        //====================================================
        // ClearExtraNodes()
        //  - Will clear any unknown nodes and attributes
        //
        // INPUTS: none
        //
        // RETURNS: void
        //
        //====================================================
        public override void ClearExtraNodes()
        {
            // After this call, ToXml writes only the recognised attributes and elements.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }

    #region Validations

        protected static bool IsValidVersion(string version)
        {
            bool bRC = true;
            if (version == null || version.Length < VersionMin || version.Length > VersionMax)
                bRC = false;

            return bRC;
        }

        //This method is used for the XML array count changing
        private void SetCheckListItemArray()
        {
            // Writes the field directly, so the count is not recomputed and no notification is
            // raised. Every slot gets a new item.
            _CheckListItem = new CCheckListItem[_CheckListItemCount];
            for (uint i = 0; i < _CheckListItemCount; ++i)
                _CheckListItem[i] = new CCheckListItem();
        }

        public bool CheckListItemEquals(CCheckListItem[] other)
        {
            bool bRC = true;
            // Two empty arrays compare equal. Comparison stops at the first pair that differs.
            if (other == null || CheckListItem.Length != other.Length)
                return false;

            for (int i = 0; i < other.Length; ++i)
            {
                bRC = CheckListItem[i].Equals(other[i]);
                if (!bRC)
                    break;
            }

            return bRC;
        }

    #endregion
    #region Protected Methods
        /// <summary>
        /// Asks each item in array order and returns the first non-null result, or null when
        /// nothing matches.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
            {
                for(int i = 0; i < _CheckListItem.Length; ++i)
                {
                    obj = CheckListItem[i].GetObject(locationid);
                    if (obj != null)
                        return obj;
                }
            }

            return obj;
        }

        /// <summary>
        /// Same search as GetObjectFromChild, using each item's room lookup.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
            if (obj == null)
            {
                for (int i = 0; i < _CheckListItem.Length; ++i)
                {
                    obj = CheckListItem[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                        return obj;
                }
            }

            return obj;
        }
    #endregion

    }
}
