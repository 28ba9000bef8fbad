/*
 * Models one checklist entry holding a name, a small numeric state and an ID, plus an array of
 * nested entries of the same type, so entries form a tree. Property access by numeric ID or by
 * name goes through lookups that walk the nested entries depth-first and apply the change to
 * whichever item is found. ToXml and FromXml write and read the tree as nested XML elements, and
 * keep the attributes and elements they do not recognise so that a later write returns them. The
 * nested array and its stored count must stay in step, and the CheckListItem setter and FromXml
 * are the places that update both.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Each instance is both a node and the owner of its child nodes. Most location-based overrides
    /// below do no work of their own and forward the request into the children.
    /// </summary>
    public class CCheckListItem : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts from an empty name and ID and a zero-length child array before SetDefaultValues
        /// runs. The setters called there compare against fields that are already set, and later
        /// code can read the child array without a null check.
        /// </summary>
        public CCheckListItem()
        {
            Name = string.Empty;
            ItemID = string.Empty;
            _CheckListItemCount = 0;
            CheckListItem = new CCheckListItem[_CheckListItemCount];
            SetDefaultValues();
        }

        /// <summary>
        /// Builds a deep copy. After the default constructor runs, SetValues copies the fields and
        /// copies every child recursively through this same constructor.
        /// </summary>
        public CCheckListItem(CCheckListItem checklistitem):this()
        {
            SetValues(checklistitem);
        }

        public CCheckListItem(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        #region Properties

        public override Constants.EDataType DataType => Constants.EDataType.CheckListItem;

        private string _Name;
        /// <summary>
        /// The setter keeps the old value when IsValidName rejects the new one (null, or longer
        /// than 64 characters), but it still raises the change notification. An unchanged value
        /// returns before any notification.
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                if (value == _Name) return;
                var newValue = value;
                if (IsValidName(newValue))
                {
                    _Name = newValue;
                }
                OnPropertyChanged("Name");
            }
        }

        private byte _ItemState;
        /// <summary>
        /// Writing 3 does not store 3; it toggles the current state. Traced: from 0 it becomes 1,
        /// from 1 it becomes 0, and from 2 it becomes 1. Values 0 to 2 are stored as given and
        /// values above 3 are ignored. A notification is raised whenever the written value differs
        /// from the stored one.
        /// </summary>
        public virtual byte ItemState
        {
            get { return _ItemState; }
            set
            {
                if (value == _ItemState) return;
                if (IsValidItemState(value))
                {
                    if (value == 3)
                    {
                        if(_ItemState == 0)     //previous is false then increment 
                        {
                            _ItemState++;
                        }
                        else                    // previous is true then decerement
                        {
                            _ItemState--;
                        }
                    }
                    else
                    {
                        _ItemState = value;
                    }
                }
                OnPropertyChanged("ItemState");
            }
        }

        private string _ItemID;
        /// <summary>
        /// Same rule as Name: null or more than 64 characters leaves the stored ID unchanged,
        /// though listeners are still notified.
        /// </summary>
        public virtual string ItemID
        {
            get { return _ItemID; }
            set
            {
                if (value == _ItemID) return;
                var newValue = value;
                if (IsValidItemID(newValue))
                {
                    _ItemID = newValue;
                }
                OnPropertyChanged("ItemID");
            }
        }
        /// <summary>
        /// Nested entries of this item. A slot may be null after FromXml resizes the array, and
        /// ToXml skips such gaps.
        /// </summary>
        private CCheckListItem[] _CheckListItem;
        /// <summary>
        /// Element count that is written to and read from XML as the _CheckListItemCount attribute.
        /// The CheckListItem setter keeps it equal to the array length.
        /// </summary>
        private uint _CheckListItemCount = 0;
        /// <summary>
        /// A null assignment is ignored without notification, so the existing array stays in place.
        /// Any other array replaces the children and resets the count to its length.
        /// </summary>
        public CCheckListItem[] CheckListItem
        {
            get { return _CheckListItem; }
            set
            {
                if (value == null) return;
                _CheckListItem = value;
                _CheckListItemCount = (uint)value.Length;
                OnPropertyChanged("CheckListItem");
            }
        }

        #region Constant Getters
        /// <summary>
        /// Metadata for the editable properties: limits, defaults and the numeric property IDs that
        /// GetValue and SetValue switch on (0, 66353 and 66354). The validators below read their
        /// Min and Max limits from here.
        /// </summary>
        public static uint NameMax => 64;
        public static uint NameMin => 0;
        public static string NameDefault => "";
        public static uint NameIncrement => 1;
        public static byte NamePrecision => 1;
        public static bool NameReadOnly => false;
        public static uint NameArrayCount => 0;
        public static string NameDescription => "Name is the user defined name that will be given to an object.";
        public static uint NamePropertyID => 0;
        
        public static byte ItemStateMax => 3;
        public static byte ItemStateMin => 0;
        public static byte ItemStateDefault => 0;
        public static byte ItemStateIncrement => 1;
        public static byte ItemStatePrecision => 1;
        public static bool ItemStateReadOnly => false;
        public static uint ItemStateArrayCount => 0;
        public static string ItemStateDescription => "This property can be used to represent three state of an item on integer bases i.e 0-false,1-true,2-null";
        public static uint ItemStatePropertyID => 66353;
        
        public static uint ItemIDMax => 64;
        public static uint ItemIDMin => 0;
        public static string ItemIDDefault => "1";
        public static uint ItemIDIncrement => 1;
        public static byte ItemIDPrecision => 1;
        public static bool ItemIDReadOnly => false;
        public static uint ItemIDArrayCount => 0;
        public static string ItemIDDescription => "ItemID is used to find a particular item in the grand scheme";
        public static uint ItemIDPropertyID => 66354;
        
        #endregion

        #endregion

        #region BasicFunctions

        /// <summary>
        /// Resets the fields through their setters, so each real change raises a notification, and
        /// replaces the children with an empty array.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Name = "";
            ItemState = 0;
            ItemID = "";
            _CheckListItemCount = 0;
            CheckListItem = new CCheckListItem[_CheckListItemCount];
            for (var i = 0;i< _CheckListItem.Length; i++)
            {
                 CheckListItem[i] = new CCheckListItem();
                 CheckListItem[i].SetDefaultValues();
                 CheckListItem[i].ObjectIndex = (uint)i;
            }
        }

        /// <summary>
        /// Ignores null and objects of any other type. Each child is rebuilt with the copy
        /// constructor into a new array, so the two trees share no nested entry objects afterwards.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if(obj == null) return;
            if (!(obj is CCheckListItem other)) return;
            base.SetValues(other);
            Name = other.Name;
            ItemState = other.ItemState;
            ItemID = other.ItemID;
            CheckListItem = new CCheckListItem[other.CheckListItem.Length];
            for (var i = 0; i< CheckListItem.Length; i++)
            {
                CheckListItem[i] = new CCheckListItem(other.CheckListItem[i]);
            }
        }

        /// <summary>
        /// Two items are equal only when the base state, all three fields and every child are
        /// equal. Children are compared pairwise, in order and recursively, through
        /// CheckListItemEquals.
        /// </summary>
        public override bool Equals(object other)
        {
            var o = other as CCheckListItem;
            if (o == null) return false;
            return base.Equals(other) && Name == o.Name && ItemState == o.ItemState && ItemID == o.ItemID && CheckListItemEquals(o._CheckListItem);
        }

        /// <summary>
        /// Takes the hash from the base alone. Because Equals also requires base equality, equal
        /// items get the same hash as long as the base hash follows base equality.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid() || IsValidName(Name) || IsValidItemState(ItemState) || IsValidItemID(ItemID);
        }

        /// <summary>
        /// Lookup by location searches only the nested entries, through GetObjectFromChild.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            return GetObjectFromChild(locationid);
        }
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var ret = false;
            if (locationid == null) return false;
            return ret;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var ret = false;
            if (roomlocationid == null) return false;
            return ret;
        }

        /// <summary>
        /// Resolves the location to an object first. If it is a CCheckListItem, the property ID
        /// selects Name (0), ItemState (66353) or ItemID (66354), and any other ID gives null. If
        /// it is some other type, that object answers the request itself. An unresolved location
        /// also gives null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object ret = null;
            var baseobject = GetObject(locationid);
            if(baseobject != null)
            {
                if (baseobject is CCheckListItem cbaseobject)
                {
                    switch (propertyid)
                    {
 		                case 0:
                        {
                            ret = cbaseobject.Name;
                            break;
                        }
 		                case 66353:
                        {
                            ret = cbaseobject.ItemState;
                            break;
                        }
 		                case 66354:
                        {
                            ret = cbaseobject.ItemID;
                            break;
                        }
  
                        default:
                        {
                            break;
                        }
                    }
                }
                else
                {
                    ret = baseobject.GetValue(locationid, propertyid); 
                }

            }
            return ret;
        }   

        /// <summary>
        /// Same dispatch as GetValue, but the target is found among room objects through
        /// GetRoomObject.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object ret = null;
            var baseobject = GetRoomObject(roomlocationid);
            if(baseobject != null)
            {
                if (baseobject is CCheckListItem cbaseobject)
                {
                    switch (propertyid)
                    {
                        case 0:
                        {
                            ret = cbaseobject.Name;
                            break;
                        }
 		                case 66353:
                        {
                            ret = cbaseobject.ItemState;
                            break;
                        }
 		                case 66354:
                        {
                            ret = cbaseobject.ItemID;
                            break;
                        }
  
                        default:
                        {
                            break;
                        }
                    }
                }
                else
                {
                    ret = baseobject.GetRoomValue(roomlocationid, propertyid); 
                }
            }
            return ret;
        }   

        /// <summary>
        /// Same dispatch as GetValue, with the target found through GetStackObject.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object ret = null;
            var baseobject = GetStackObject(stacklocationid);
            if(baseobject != null)
            {
                if (baseobject is CCheckListItem cbaseobject)
                {
                    switch (propertyid)
                    {
                        case 0:
                        {
                            ret = cbaseobject.Name;
                            break;
                        }
 		                case 66353:
                        {
                            ret = cbaseobject.ItemState;
                            break;
                        }
 		                case 66354:
                        {
                            ret = cbaseobject.ItemID;
                            break;
                        }
  
                        default:
                        {
                            break;
                        }
                    }
                }
                else
                {
                    ret = baseobject.GetStackValue(stacklocationid, propertyid); 
                }
            }
            return ret;
        }   

        /// <summary>
        /// Converts the incoming value with en-US culture before assigning it. A string such as "2"
        /// sets ItemState to 2, while a value that does not fit a byte, such as 300, makes
        /// Convert.ToByte throw OverflowException. The method returns true once the assignment
        /// runs, even if the setter kept the old value. Unknown IDs go to the base implementation.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            var ret = false;
            var baseobject = GetObject(locationid);
            if (baseobject != null)
            {
                if (baseobject is CCheckListItem cbaseobject)
                { 
                    switch (propertyid)
                    {
 		                case 0:
                        {
                            cbaseobject.Name = (Convert.ToString(value, new CultureInfo("en-US")));
                            ret = true;
                            break;
                        }
 		                case 66353:
                        {
                            cbaseobject.ItemState = (Convert.ToByte(value, new CultureInfo("en-US")));
                            ret = true;
                            break;
                        }
 		                case 66354:
                        {
                            cbaseobject.ItemID = (Convert.ToString(value, new CultureInfo("en-US")));
                            ret = true;
                            break;
                        }
  
                        default:
                        {
                            ret = base.SetValue(locationid, propertyid, value);
                            break;
                        }
                    }
                }
                else
                {
                    ret = baseobject.SetValue(locationid, propertyid, value);
                }
            }
            return ret;
        } 

        /// <summary>
        /// Room variant of SetValue: the target comes from GetRoomObject, and unknown IDs go to
        /// base.SetRoomValue.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            var ret = false;
            var baseobject = GetRoomObject(roomlocationid);
            if (baseobject != null)
            {
                if (baseobject is CCheckListItem cbaseobject)
                { 
                    switch (propertyid)
                    {
 		                case 0:
                        {
                            cbaseobject.Name = (Convert.ToString(value, new CultureInfo("en-US")));
                            ret = true;
                            break;
                        }
 		                case 66353:
                        {
                            cbaseobject.ItemState = (Convert.ToByte(value, new CultureInfo("en-US")));
                            ret = true;
                            break;
                        }
 		                case 66354:
                        {
                            cbaseobject.ItemID = (Convert.ToString(value, new CultureInfo("en-US")));
                            ret = true;
                            break;
                        }
  
                        default:
                        {
                            ret = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                        }
                    }
                }
                else
                {
                    ret = baseobject.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return ret;
        }

        /// <summary>
        /// Stack variant of SetValue, resolving through GetStackObject and falling back to
        /// base.SetStackValue.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            var ret = false;
            var baseobject = GetStackObject(stacklocationid);
            if (baseobject != null)
            {
                if (baseobject is CCheckListItem cbaseobject)
                { 
                    switch (propertyid)
                    {
 		                case 0:
                        {
                            cbaseobject.Name = (Convert.ToString(value, new CultureInfo("en-US")));
                            ret = true;
                            break;
                        }
 		                case 66353:
                        {
                            cbaseobject.ItemState = (Convert.ToByte(value, new CultureInfo("en-US")));
                            ret = true;
                            break;
                        }
 		                case 66354:
                        {
                            cbaseobject.ItemID = (Convert.ToString(value, new CultureInfo("en-US")));
                            ret = true;
                            break;
                        }
  
                        default:
                        {
                            ret = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                        }
                    }
                }
                else
                {
                    ret = baseobject.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return ret;
        }   

         /// <summary>
         /// Clones through the copy constructor, so the clone owns its own copies of all nested
         /// entries.
         /// </summary>
         public override CBaseObject Clone()
        {
            return new CCheckListItem(this);
        }

        /// <summary>
        /// Asks each child in array order and stops at the first non-null answer, so when several
        /// children match, the earliest one wins. With no children the result is null.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject ret = null;
            if (ret == null)
            {
                foreach (var currentobject in _CheckListItem)
                {
                    ret = currentobject.GetRoomObject(locationid);
                    if (ret != null) break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Offers the object to each child in turn until one accepts it. A null object or an empty
        /// child list gives false.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var ret = false;
            if (obj == null) return false;
            if (!ret)
            {
                foreach (var currentobject in _CheckListItem)
                {
                    ret = currentobject.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret) break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Stops after the first child that reports a removal, so at most one subtree handles a
        /// given request from here.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            var ret = false;
            foreach (var currentobject in _CheckListItem)
            {
                ret = currentobject.RemoveRoomObject(parentlocationid, rmlocationid);
                if (ret) break;
            }
            return ret;
        }
        
        /// <summary>
        /// Builds the location path for the children. With addNode set, the path gains a node for
        /// this item made from its ObjectIndex and DataType; for example, path [A] becomes [A,
        /// this] for every child. Children are always called with addNode true, so each level
        /// appends itself before passing the path further down. Null children are skipped.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;
            var tempNodes = nodes;
            if (addNode)
            {
                tempNodes = nodes.Concat(new[] { new CIDNode() { ObjectID = this.ObjectIndex, Type = (uint)this.DataType } }).ToArray();
            }
            foreach (var currentobject in _CheckListItem)
            {
                if (currentobject == null) continue;
                currentobject.SetRoomLocationNodes(tempNodes, true, true);
            }
        }

        /// <summary>
        /// Unlike the room version, the path is handed to the children unchanged, together with the
        /// caller's addNode flag.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;
            foreach (var currentobject in _CheckListItem)
            {
                if (currentobject == null) continue;
                currentobject.SetStackLocationNodes(nodes, addNode);
            }
        }
        /// <summary>
        /// Same first-match search as GetRoomObject, over the stack location space.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject ret = null;
            if (ret == null)
            {
                foreach (var currentobject in _CheckListItem)
                {
                    ret = currentobject.GetStackObject(locationid);
                    if (ret != null) break;
                }
            }
            return ret;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var ret = false;
            if (stacklocationid == null) return false;
            return ret;
        }

        /// <summary>
        /// The base handles this item first, and then each child runs the same removal on its own
        /// subtree. Entries are used here without a null check.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
 		    
 		    for (var index = 0; index < CheckListItem.Length; index++)
            {
                CheckListItem[index].RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Sets a property by name using direct casts, so the value must already have the exact
        /// type: a boxed int passed for ItemState throws InvalidCastException instead of
        /// converting. Unknown names go to the base, and the four names handled here return true.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            var ret = true;
            switch (name)
            {
                case "Name":
                    Name = ((string)obj);
                    break;
                case "ItemState":
                    ItemState = ((byte)obj);
                    break;
                case "ItemID":
                    ItemID = ((string)obj);
                    break;
                case "CheckListItem":
                    CheckListItem = ((CCheckListItem[])obj);
                    break;
                default:
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Reads a property by name; names not handled here are answered by the base class.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Name":
                    return Name;
                case "ItemState":
                    return ItemState;
                case "ItemID":
                    return ItemID;
                case "CheckListItem":
                    return CheckListItem;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Builds the element completely before adding it to rootNode. On any failure (the base
        /// write, a child write, or an ArgumentException from the XML API), rootNode is left
        /// untouched and false is returned. The element is named CheckListItem, or the given name
        /// followed by _CheckListItem, and carries its position in the parent's array as
        /// XmlArrayIndex.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;
            var ret = false;
            try
            {
 		        var node = new XElement(string.IsNullOrEmpty(name) ? "CheckListItem" : name + "_CheckListItem");
                
                node.SetAttributeValue("XmlArrayIndex", index);
                ret = base.ToXml(ref node);
                if (!ret) return ret;
                node.SetAttributeValue("Name", Name);
                node.SetAttributeValue("ItemState", ItemState);
                node.SetAttributeValue("ItemID", ItemID);
                // Attributes and elements that FromXml collected as unknown are written back, so
                // data this class does not model survives a round trip.
                foreach (var attribute in _UnknownAttributes)
                {
                    node.SetAttributeValue(attribute.Name, attribute.Value);
                }
                // The count is written as an attribute so that FromXml can size the array and
                // check that enough child elements are present.
                node.SetAttributeValue("_CheckListItemCount", _CheckListItemCount);
                if (_CheckListItemCount > 0)
                {
                    // Children sit inside one wrapper element. Each is written under the name
                    // CheckListItem, which produces elements called CheckListItem_CheckListItem
                    // that carry their array index. Null entries are skipped, but the other
                    // entries keep their indices, so FromXml puts them back in the same slots.
                    var childNode = new XElement("CheckListItem");
                    for (uint i = 0; i < _CheckListItemCount; i++)
                    {
                        if (CheckListItem[i] == null) continue;
                        ret = CheckListItem[i].ToXml(ref childNode, "CheckListItem", i);
                        if (!ret) return ret;
                    }
                    node.Add(childNode);
                }
                foreach (var unknownnode in _UnknownNodes)
                {
                    node.Add(unknownnode);
                }
                rootNode.Add(node);

          }
          catch (ArgumentException)
          {
              ret = false;
          }
            return ret;
        }

        /// <summary>
        /// The property-type mapping is initialised before anything is read. All attributes are
        /// processed before any child element, so the stored count is known by the time the
        /// children wrapper is reached. When sendNotifications is false, per-property notifications
        /// are suppressed and one combined notification is raised at the end.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
            var ret = true;
            uint index = 0;
            // Unknowns from an earlier read are dropped, so the next ToXml writes only what this
            // element carried.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            if (!sendNotifications)
            {
                _SendNotification = false;
            }
            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
 		            case "Name":
                    {
                        // When reading as a copy, the name is not taken from the XML and the item
                        // keeps its current name. Blank values are skipped for every attribute.
                        if (isCopy || string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        Name = (Convert.ToString(attribute.Value, new CultureInfo("en-US")));
                        break;
                    }
 		            case "ItemState":
                    {
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        ItemState = (Convert.ToByte(attribute.Value, new CultureInfo("en-US")));
                        break;
                    }
 		            case "ItemID":
                    {
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        ItemID = (Convert.ToString(attribute.Value, new CultureInfo("en-US")));
                        break;
                    }
 		            case "_CheckListItemCount":
                    {
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        _CheckListItemCount =(Convert.ToUInt32(attribute.Value, new CultureInfo("en-US")));
                        // A count of zero empties the array here, because no wrapper element will
                        // follow to resize it.
                        if (_CheckListItemCount == 0) CheckListItem = new CCheckListItem[0];
                        break;
                    }
                    case "XmlArrayIndex":
                    {
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
                        // This is the item's own position in its parent's array. The children loop
                        // below reuses the same variable for each grandchild.
                        index = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    }
                    default:
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            foreach (XElement childnode in rootNode.Elements())
            {
                switch (childnode.Name.LocalName)
                {
 		            case "BaseObject":
 		            case "BaseObject_BaseObject":
                    {
                        ret = base.FromXml(childnode, "", isCopy, sendNotifications);
                        if(!ret) return ret;
                        break;
                    }
 		            case "CheckListItem":
 		            case "CheckListItem_CheckListItem":
                    {
                        // Fewer nested elements than the stored count is an error: a count of 3
                        // with only 2 nested elements returns false. More elements are accepted as
                        // long as every entry's index fits the array.
                        if (_CheckListItemCount > (uint)childnode.Elements().Count()) return false;
                        // Resizing replaces the array and leaves null slots for the loop below to
                        // fill. When the length already matches, the existing children are
                        // reloaded in place.
                        if(CheckListItem.Length != _CheckListItemCount)CheckListItem = new CCheckListItem[_CheckListItemCount];
                        foreach (XElement grandChild in childnode.Elements())
                        {
                            var name2 = grandChild.Name.LocalName;
                            if (name2 == "CheckListItem" || name2 == "CheckListItem_CheckListItem")
                            {
                                // Each entry is placed by its own XmlArrayIndex rather than by its
                                // order in the document, so entries may appear in any order. An
                                // index at or beyond the array length aborts with false.
                                index = Convert.ToUInt32(grandChild.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                if (index >= CheckListItem.Length) return false;
                                if (CheckListItem[index] == null)CheckListItem[index] = new CCheckListItem();
                                ret = CheckListItem[index].FromXml(grandChild, "", isCopy, sendNotifications); 
                                if(!ret) return ret;
                            }
                            else
                            {
                                // Elements inside the wrapper with other names are kept and
                                // written back later.
                                _UnknownNodes.Add(grandChild);
                            }
                        }
                        break;
                    }
                    default:
                        _UnknownNodes.Add(childnode);
                        break;
                }
            }
            // Re-enables notifications and reports the whole object as changed once, after all
            // properties have been loaded.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CCheckListItem");
            }
            return ret;
        }
        
        /// <summary>
        /// Discards the preserved unknown XML, so the next ToXml writes only the modelled data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }
        
        /// <summary>
        /// Accepts lengths from NameMin to NameMax inclusive (0 to 64). Null is rejected, so the
        /// empty string is valid and a 65-character name is not.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            var ret = true;
            if(name == null || name.Length < NameMin || name.Length > NameMax)
            {
                ret = false;
            }
            return ret;
        }
 		
        /// <summary>
        /// Accepts 0 to 3. With an increment of 1 the remainder test is always zero, so every value
        /// in range passes; the setter then treats 3 as its toggle.
        /// </summary>
        protected static bool IsValidItemState(byte itemstate)
        {
            var ret = true;
            if (itemstate < ItemStateMin || itemstate > ItemStateMax)
            {
                ret = false;
            }
            else if (itemstate % ItemStateIncrement != 0 && itemstate != ItemStateMax)
            {
                ret = false;
            }
            return ret;
        }
 		
        /// <summary>
        /// Same length rule as IsValidName, using the ItemID limits of 0 to 64 characters.
        /// </summary>
        protected static bool IsValidItemID(string itemid)
        {
            var ret = true;
            if(itemid == null || itemid.Length < ItemIDMin || itemid.Length > ItemIDMax)
            {
                ret = false;
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// Fills the backing array with new default entries directly, bypassing the setter. No
        /// change notification is raised and the count is left as it was.
        /// </summary>
        private void SetCheckListItemArray()
        {
            _CheckListItem = new CCheckListItem[_CheckListItemCount];
            for (var i = 0; i < _CheckListItemCount; i++)
            {
                _CheckListItem[i] = new CCheckListItem();
            }
        }
        /// <summary>
        /// Returns false for null or a different length. Otherwise it compares entries pairwise in
        /// order and stops at the first mismatch, so two empty arrays are equal. Entries on this
        /// side are used without a null check.
        /// </summary>
        public bool CheckListItemEquals(CCheckListItem[] other)
        {
            var ret = true;
            if(other == null || CheckListItem.Length != other.Length)
            {
                    return false;
            }
            for (var i = 0; i< other.Length; i++)
            {
                ret = CheckListItem[i].Equals(other[i]);
                if (!ret) break;
            }
            return ret;
        }

        #region ChangeNotification

	    #endregion
        
        #region Helpers
        
        #endregion

         #region Children
        #region Accessors

        /// <summary>
        /// Calls each child's GetObject in array order. A child's GetObject also searches its own
        /// children, so the search runs depth-first through the whole subtree and the first match
        /// wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject ret = null;
            if (ret == null)
            {
	            for (var i = 0; i < _CheckListItem.Length; i++)
	            {
					ret = CheckListItem[i].GetObject(locationid);
		            if (ret != null) break;
	            }
            }
            return ret;
        }

        /// <summary>
        /// Room counterpart of GetObjectFromChild, returning the first non-null GetRoomObject
        /// result from the children.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object ret = null;
            if (ret == null)
            {
	            for (var i = 0; i < _CheckListItem.Length; i++)
	            {
					ret = CheckListItem[i].GetRoomObject(roomlocationid);
		            if (ret != null) break;
	            }
            }
            return ret;
        }
        #endregion
        #endregion
    }
}
