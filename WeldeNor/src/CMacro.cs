/*
 * Models a macro: a name, a description, an ordered array of CCommand children and a room location
 * path, as one node in a tree of CBaseObject objects addressed by CLocationID paths. Lookups by
 * location (GetObject, GetRoomObject, GetStackObject) check this macro where that applies and then
 * search the commands in array order, stopping at the first match. Values are read and written by
 * property ID: 0 is Name, 66366 is Description, and other IDs go to the base class or to the child
 * that was found. ToXml and FromXml write and read the same layout, and _CommandsCount is the
 * field that sizes the command array before the children are parsed. Unrecognised XML attributes
 * and elements are kept in the base class's unknown lists and written back out.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace WeldeNor
{
    #region Class CMacro
    /// <summary>
    /// CMacro Class (Data Model) - Used for these Properties:
    /// Name,
    /// Description,
    /// Commands,
    /// _CommandsCount,
    /// RoomLocationID
    /// </summary>
    public class CMacro : CBaseObject, INotifyPropertyChanged
    {
        #region Member Properties
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        private string _Name;
        /// <summary>
        /// Object Description
        /// </summary>
        private string _Description;
        /// <summary>
        /// Child commands in array order. The order is the XmlArrayIndex order in XML and the order
        /// in which every child search runs.
        /// </summary>
        private CCommand[] _Commands;
        /// <summary>
        /// Mirrors _Commands.Length. The Commands setter and the add and remove methods keep it in
        /// step. It is written to XML, and on load it fixes the array size before any child element
        /// is parsed.
        /// </summary>
        private uint _CommandsCount;
        /// <summary>
        /// Path of CIDNode entries that identifies this macro in the room tree.
        /// SetRoomLocationNodes builds it, and the room lookups compare against it with Equals.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();
        #endregion
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CMacro() : base()
        {
            Name = string.Empty;
            Description = string.Empty;
            _CommandsCount = 0;
            // Starts with an empty array rather than null, so the foreach loops in the lookups and
            // in serialization work on a fresh object.
            Commands = new CCommand[_CommandsCount];
            // The virtual SetDefaultValues also resets the base state and the room location, on
            // top of the resets above.
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor: starts from defaults and then deep copies the source through
        /// SetValues, so each command is rebuilt with the CCommand copy constructor.
        /// </summary>
        public CMacro(CMacro macro) : this()
        {
            SetValues(macro);
        }

        /// <summary>
        /// Starts from defaults and then loads from XML. The bool that FromXml returns is
        /// discarded, so a parse that stops early leaves whatever fields were read before it
        /// stopped.
        /// </summary>
        public CMacro(ref XElement rootNode, string name="") : this()
        {
            FromXml(rootNode, name);
        }
        #endregion
        #region Member Property Get/Set Methods

        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.Macro; }
        }
        /// <summary>
        /// A new value is stored only if IsValidName accepts it (not null, at most 64 characters).
        /// For example, a 65-character string leaves _Name unchanged, but PropertyChanged is still
        /// raised because the value differed.
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }
            set 
            {
                if (value != _Name)
                {
                    string tstr = value;
                    if (IsValidName(tstr))
                    {
                        _Name = tstr;
                    }
                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Same pattern as Name, with a limit of 2000 characters from IsValidDescription. A
        /// rejected value still raises the notification.
        /// </summary>
        public virtual string Description
        {
            get { return _Description; }
            set 
            {
                if (value != _Description)
                {
                    string tstr = value;
                    if (IsValidDescription(tstr))
                    {
                        _Description = tstr;
                    }
                    OnPropertyChanged("Description");
                }
            }
        }
        /// <summary>
        /// A null value is ignored, so this setter never makes _Commands null. The array reference
        /// is stored as given, with no copy, and the count is taken from its length.
        /// </summary>
        public CCommand[] Commands
        {
            get { return _Commands; }
            set
            {
                if (value != null)
                {
                    _Commands = value;
                    _CommandsCount = (uint)value.Length;
                    OnPropertyChanged("Commands");
                }
            }
        }
        /// <summary>
        /// Stores the value with no check and notifies every time, even when the same instance is
        /// assigned again.
        /// </summary>
        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            set { _RoomLocationID = value; OnPropertyChanged("RoomLocationID"); }
        }
        #endregion
        #region Member Property Meta Data

        /// <summary>
        /// Static metadata. The 64 and 2000 limits match IsValidName and IsValidDescription. The
        /// PropertyID values 0 and 66366 are the IDs that the GetValue and SetValue switches
        /// recognise.
        /// </summary>
        public static uint NameMax { get { return 64; } }
        public static uint NameMin { get { return 0; } }
        public static string NameDefault { get { return ""; } }
        public static uint NameIncrement { get { return 1; } }
        public static byte NamePrecision { get { return 1; } }
        public static bool NameReadOnly { get { return false; } }
        public static uint NameArrayCount { get { return 0; } }
        public static string NameDescription { get { return "Name is the user defined name that will be given to an object."; } }
        public static uint NamePropertyID { get { return 0; } }
        public static uint DescriptionMax { get { return 2000; } }
        public static uint DescriptionMin { get { return 0; } }
        public static string DescriptionDefault { get { return "0"; } }
        public static uint DescriptionIncrement { get { return 1; } }
        public static byte DescriptionPrecision { get { return 1; } }
        public static bool DescriptionReadOnly { get { return false; } }
        public static uint DescriptionArrayCount { get { return 0; } }
        public static string DescriptionDescription { get { return "Object Description"; } }
        public static uint DescriptionPropertyID { get { return 66366; } }
        #endregion
        #region Base Object Implementations
        /// <summary>
        /// With the count set to 0 the new array is empty, so the loop that would create default
        /// commands has nothing to fill. The room location is reset in place rather than replaced.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Name = @"";
            Description = @"";
            _CommandsCount = 0;
            Commands = new CCommand[_CommandsCount];
            for (int i = 0; i < _Commands.Length; i++)
            {
                Commands[i] = new CCommand();
                Commands[i].SetDefaultValues();
                Commands[i].ObjectIndex = (uint)i;
            }
            RoomLocationID.SetDefaultValues();
        }
        /// <summary>
        /// Sources that are null or not a CMacro return silently with nothing changed. Commands are
        /// deep copied one by one. RoomLocationID is copied into the existing instance through
        /// SetValues, so the reference this macro holds does not change.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            CMacro source = obj as CMacro;
            if (source == null) return;
            base.SetValues(source);
            Name = source.Name;
            Description = source.Description;
            Commands = new CCommand[source.Commands.Length];
            for (int i = 0; i < Commands.Length; i++)
            {
                Commands[i] = new CCommand(source.Commands[i]);
            }
            RoomLocationID.SetValues(source.RoomLocationID);
        }
        /// <summary>
        /// Equal only when the base fields, Name, Description, each command compared in order
        /// through CommandsEquals, and the room location all match.
        /// </summary>
        public override bool Equals(object other)
        {
            CMacro obj;
            obj = other as CMacro;
            if (obj == null)
            {
                return false;
            }
            else
            {
                return
                base.Equals(other) &&
                Name == obj.Name &&
                Description == obj.Description &&
                CommandsEquals(obj._Commands) &&
                RoomLocationID.Equals(obj.RoomLocationID);
            }
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Combines the base check with the Name and Description length rules. The commands and the
        /// room location are not checked here.
        /// </summary>
        public override bool IsValid()
        {
            bool valid = base.IsValid();
            valid &= IsValidName(Name);
            valid &= IsValidDescription(Description);
            return valid;
        }
        /// <summary>
        /// Delegates straight to GetObjectFromChild, so only the commands and the room location can
        /// match, never the macro itself.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            return GetObjectFromChild(locationid);
        }

        /// <summary>
        /// Finds the target by location and copies obj's values into it. Returns false when the
        /// location is null or nothing resolves.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool result = false;
            if (locationid == null) return result;
            var tempobj = GetObject(locationid);
            if(tempobj != null)
            {
                tempobj.SetValues(obj);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// When the room id is this macro's own, obj's values are copied into this macro. Otherwise
        /// the first command whose subtree resolves the id receives them.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {

            bool result = false;
            if (roomlocationid == null) return result;
            if(RoomLocationID.Equals(roomlocationid))
            {
                SetValues(obj);
                result = true;
            }
            else
            {
                var tempobj = GetRoomObject(roomlocationid);
                if (tempobj != null)
                {
                    tempobj.SetValues(obj);
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// obj is dynamic, so the call on a child binds at run time to that child's own GetValue.
        /// When the found object is a CMacro, this instance's Name or Description is returned. Any
        /// other property ID gives null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object target = null;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CMacro)
                {
                    switch (propertyid)
                    {
                        case 0: target = Name; break;
                        case 66366: target = Description; break;
                    }
                }
                else target = obj.GetValue(locationid, propertyid);
            }
            return target;
        }
        
        /// <summary>
        /// Same dispatch as GetValue, but resolved through room ids. GetRoomObject can return this
        /// macro itself, which then answers from its own fields.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object target = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CMacro)
                {
                    switch (propertyid)
                    {
                        case 0: target = Name; break;
                        case 66366: target = Description; break;
                    }
                }
                else target = obj.GetRoomValue(roomlocationid, propertyid);
            }
            return target;
        }
        
        /// <summary>
        /// Same dispatch through stack ids. GetStackObject only searches the commands, so the
        /// CMacro branch depends on a command returning a macro.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object target = null;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CMacro)
                {
                    switch (propertyid)
                    {
                        case 0: target = Name; break;
                        case 66366: target = Description; break;
                    }
                }
                else target = obj.GetStackValue(stacklocationid, propertyid);
            }
            return target;
        }

        /// <summary>
        /// Values are turned into strings with en-US culture. Unknown IDs on a macro fall through
        /// to the base SetValue. result becomes true once the setter has run, whether or not the
        /// length check kept the value.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool result = false;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CMacro)
                {
                    switch (propertyid)
                    {
                        case 0: Name = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case 66366: Description = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        default: result = base.SetValue(locationid, propertyid, value);break;
                    }
                }
                else result = obj.SetValue(locationid, propertyid, value);
            }
            return result;
        }

        /// <summary>
        /// Room-id version of SetValue, with the same conversion, fallback and result rules.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool result = false;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CMacro)
                {
                    switch (propertyid)
                    {
                        case 0: Name = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case 66366: Description = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        default: result = base.SetRoomValue(roomlocationid, propertyid, value);break;
                    }
                }
                else result = obj.SetRoomValue(roomlocationid, propertyid, value);
            }
            return result;
        }

        /// <summary>
        /// Stack-id version of SetValue, with the same conversion, fallback and result rules.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool result = false;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CMacro)
                {
                    switch (propertyid)
                    {
                        case 0: Name = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case 66366: Description = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        default: result = base.SetStackValue(stacklocationid, propertyid, value);break;
                    }
                }
                else result = obj.SetStackValue(stacklocationid, propertyid, value);
            }
            return result;
        }

        //Clone
        public override CBaseObject Clone()
        {
            // Uses the copy constructor, so the clone owns new CCommand instances.
            return new CMacro(this);
        }

        /// <summary>
        /// Returns this macro when the id equals its RoomLocationID, and otherwise the first
        /// command that resolves it. For example, with a path [P, M], a request for [P, M] returns
        /// this, while [P, M, C] is searched among the commands.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if(RoomLocationID.Equals(locationid))
            {
                obj = this;
            }
            else if (obj == null)
            {
                foreach (var c in _Commands)
                {
                    obj = c.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// When this macro is the parent and obj is a Command, a copy is appended and given a room
        /// path under this macro. For example, 2 commands become 3, with the copy at index 2. Other
        /// data types under this parent return false. When this macro is not the parent, the
        /// request is passed to the commands until one accepts it.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool result = false;
            if (obj == null) return false;
            if(RoomLocationID.Equals(parentlocationid))
            {
                if (result == false)
                {
                    if (obj.DataType == Constants.EDataType.Command)
                    {
                        Array.Resize(ref _Commands, _Commands.Length + 1);
                        _Commands[_Commands.Length - 1] = new CCommand((CCommand)obj);
                        _Commands[_Commands.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                        _CommandsCount = (uint)_Commands.Length;
                        result = true;
                    }
                }
            }
            else if (result == false)
            {
                foreach (var c in _Commands)
                {
                    result = c.SetRoomObjectByParent(parentlocationid, obj);
                    _CommandsCount = (uint)_Commands.Length;
                    if (result) break;
                }
            }
            return result;
        }

        /// <summary>
        /// When this macro is the parent, every command whose room id equals rmlocationid is
        /// dropped and the count is updated. It returns true if at least one was removed. Otherwise
        /// each command is tried in turn until one reports a removal.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool isRemoved = false;
            if (RoomLocationID.Equals(parentlocationid))
            {
                if (_Commands.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _Commands = _Commands.Where(x => !x.RoomLocationID.Equals(rmlocationid)).Select(y => y).ToArray();
                    _CommandsCount = (uint)_Commands.Length;
                    isRemoved = true;
                }
            }
            else if (!isRemoved)
            {
                foreach (var c in _Commands)
                {
                    isRemoved = c.RemoveRoomObject(parentlocationid, rmlocationid);
                    if (isRemoved)
                    {
                        break;
                    }
                }
            }
            return isRemoved;
        }

        /// <summary>
        /// Unless addNode is false, a node made from ObjectIndex and the Macro data type is
        /// appended to the given path. The result is pushed to every command, so each child path
        /// extends this one. For example, [P] becomes [P, M], and the children build on [P, M].
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;
            CIDNode[] roomLocation = nodes;
            if (addNode)
            {
                roomLocation = nodes.Concat(new CIDNode[] { new CIDNode { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
            }
            RoomLocationID.IDNode = roomLocation;
            foreach (var c in _Commands)
            {
                // The null-conditional call skips empty slots in the array.
                c?.SetRoomLocationNodes(roomLocation, true, true);
            }
        }

        /// <summary>
        /// A macro adds no stack node of its own. The given path is passed unchanged to each
        /// command.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;
            foreach (var c in _Commands)
            {
                c?.SetStackLocationNodes(nodes, addNode);
            }
        }

        /// <summary>
        /// Never returns this macro. Only the commands are searched, in order, and the first match
        /// is returned.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
            {
                foreach (var c in _Commands)
                {
                    obj = c.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            return obj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool result = false;
            if (stacklocationid == null) return false;
            return result;
        }

        /// <summary>
        /// The base class handles its part first, then every command handles its own subtree.
        /// Finally, if the id is this macro's room location, it is replaced with a fresh empty
        /// CLocationID.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
            bool hasRemovedItem = false;
            for (int ax = 0; ax < Commands.Length; ax++)
            {
                Commands[ax].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (hasRemovedItem)
            {
                Commands = Commands.Where(x => x != null).ToArray<CCommand>();
            }

            if(RoomLocationID.Equals(locationid))
            {
                RoomLocationID = new CLocationID();
            }
        }

        /// <summary>
        /// Sets a property by name. A value of the wrong type throws InvalidCastException from the
        /// cast. A null Commands value is ignored by the setter but still returns true. Unknown
        /// names go to the base class.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool result = true;

            switch (name)
            {
                case "Name": Name = (string)obj; break;
                case "Description": Description = (string)obj; break;
                case "Commands": Commands = (CCommand[])obj; break;
                case "RoomLocationID": RoomLocationID = (CLocationID)obj; break;
                default: result = base.SetObjectProperty(name, obj); break; 
            }
            return result;
        }

        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Name": return Name;
                case "Description": return Description;
                case "Commands":return Commands;
                case "RoomLocationID":return RoomLocationID;
                default: return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// The element is named "Macro", or name + "_Macro" when a name is given, and XmlArrayIndex
        /// records its position in a parent array. The base class writes first, and a failure there
        /// stops the method. Then come the attributes, the count, a Commands container,
        /// RoomLocationID and the preserved unknown nodes.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index=0)
        {
            if (rootNode == null)
            {
                return false;
            }
            bool result;
            try
            {
                var newNode = new XElement(string.IsNullOrEmpty(name) ? "Macro" : name + "_Macro");
                newNode.SetAttributeValue("XmlArrayIndex", index);
                result = base.ToXml(ref newNode);
                if (!result)
                {
                    return result;
                }
                newNode.SetAttributeValue("Name", Name);
                newNode.SetAttributeValue("Description", Description);
                foreach (var attr in _UnknownAttributes)
                {
                    newNode.SetAttributeValue(attr.Name, attr.Value);
                }
                // The count is written as an attribute so that FromXml knows it, and can size the
                // array, before it reaches the Commands element.
                newNode.SetAttributeValue("_CommandsCount", _CommandsCount);
                if (_CommandsCount > 0)
                {
                    var root = new XElement("Commands");
                    // The loop is bounded by _CommandsCount. Null slots are skipped, so their
                    // indexes are missing from the output.
                    for (var i = 0; i < _CommandsCount; ++i)
                    {
                        if (Commands[i] != null)
                        {
                            // The position i is passed as the child's index, and FromXml places
                            // each child back by its XmlArrayIndex attribute.
                            result = Commands[i].ToXml(ref root, "Commands", (uint)i);
                            if (!result)
                            {
                                return result;
                            }
                        }
                    }

                    newNode.Add(root);
                }
                if (RoomLocationID != null)
                {
                    result = RoomLocationID.ToXml(ref newNode, "RoomLocationID");
                    if (!result)
                    {
                        return result;
                    }
                }
                foreach (var node in _UnknownNodes)
                {
                    newNode.Add(node);
                }
                // The node is attached only after every part has succeeded, so an early false
                // return or an ArgumentException leaves rootNode untouched.
                rootNode.Add(newNode);
            }
            catch (ArgumentException)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Clears the unknown lists first, so loading twice does not pile up leftovers. With
        /// sendNotifications false, change notifications are held off during the load and a single
        /// "CMacro" change is raised at the end.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            
            if (rootNode == null)
            {
                return false;
            }
            bool result = true;
            uint arrayIndex = 0;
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
                        // For a copy, Name is skipped and keeps its current value, and
                        // RoomLocationID is skipped further down.
                        if (isCopy)
                        {
                            continue;
                        }
                        // Empty or whitespace-only attributes are skipped, which keeps the current
                        // value rather than blanking it.
                        if (string.IsNullOrEmpty(attribute.Value)) continue;
                        if (string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        Name = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Description":
                        if (string.IsNullOrEmpty(attribute.Value)) continue;
                        if (string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        Description = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "_CommandsCount":
                        if (string.IsNullOrEmpty(attribute.Value)) continue;
                        if (string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        // Text that is not numeric or does not fit a uint makes Convert.ToUInt32
                        // throw, and nothing here catches it.
                        _CommandsCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        // A count of 0 clears the array at once, because no Commands element is
                        // needed to resize it.
                        if (_CommandsCount == 0)
                        {
                            Commands = new CCommand[0];
                        }
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value)) continue;
                        if (string.IsNullOrWhiteSpace(attribute.Value)) continue;
                        arrayIndex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        result = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!result)
                        {
                            return result;
                        }
                        break;
                    case "Commands":
                    case "Commands_Command":
                        // The attribute loop has already run, so the count is known here. The
                        // element must hold at least that many children. For example, a count of 3
                        // with only 2 children returns false.
                        if (_CommandsCount > (uint)node.Elements().Count())
                        {
                            return false;
                        }
                        // The array is reallocated only when its size differs. A reused array
                        // keeps its CCommand instances, and FromXml then overwrites them.
                        if (Commands.Length != _CommandsCount)
                        {
                            Commands = new CCommand[_CommandsCount];
                        }
                        foreach (XElement childNode in node.Elements())
                        {
                            switch(childNode.Name.LocalName)
                            {
                                case "Commands":
                                case "Commands_Command":
                                    // Each child's XmlArrayIndex chooses its slot. With a count of
                                    // 2, index 2 is out of range and the load fails.
                                    arrayIndex = Convert.ToUInt32(childNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (arrayIndex >= Commands.Length)
                                    {
                                        return false;
                                    }
                                    // A new CCommand is created only for empty slots, so a slot
                                    // that already holds a command is loaded in place.
                                    if (Commands[arrayIndex] == null)
                                    {
                                        Commands[arrayIndex] = new CCommand();
                                    }
                                    result = Commands[arrayIndex].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!result)
                                    {
                                        return result;
                                    }
                                    break;
                                default:
                                    // Unrecognised children inside Commands are kept with the
                                    // macro's own unknown nodes.
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (isCopy)
                        {
                            continue;
                        }
                        // The room location is read into the existing instance. A failure there
                        // stops the load.
                        result = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!result)
                        {
                            return result;
                        }
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CMacro");
            }
            return result;
        }

        /// <summary>
        /// Clears the preserved unknown data on this macro and on its room location. The commands
        /// are not visited.
        /// </summary>
        public override void ClearExtraNodes() {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            RoomLocationID.ClearExtraNodes();
        }
        #endregion
        #region Member Methods

        /// <summary>
        /// A null name or one over 64 characters is invalid. An empty string is valid.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool val = true;
            if (name == null || name.Length < 0 || name.Length > 64)
            {
                val = false;
            }
            return val;
        }
        /// <summary>
        /// A null description or one over 2000 characters is invalid. An empty string is valid.
        /// </summary>
        protected static bool IsValidDescription(string description)
        {
            bool val = true;
            if (description == null || description.Length < 0 || description.Length > 2000)
            {
                val = false;
            }
            return val;
        }

        /// <summary>
        /// Sizes _Commands from _CommandsCount and fills every slot with a new default CCommand.
        /// </summary>
        private void SetCommandsArray()
        {
            _Commands = new CCommand[_CommandsCount];
            for (var i = 0; i < _CommandsCount; i++)
            {
                _Commands[i] = new CCommand();
            }
        }

        /// <summary>
        /// A null array or a length mismatch gives false. Otherwise the commands are compared
        /// pairwise in order, stopping at the first difference, and two empty arrays count as
        /// equal.
        /// </summary>
        public bool CommandsEquals(CCommand[] other)
        {
            bool good = true;
            if (other == null || Commands.Length != other.Length)
            {
                return false;
            }
            for (var i = 0; i < other.Length; i++)
            {
                good = Commands[i].Equals(other[i]);
                if (!good)
                {
                    break;
                }
            }
            return good;
        }
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }
        /// <summary>
        /// The commands are searched in order first, and the room location is tried only when no
        /// command resolves the id.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
            {
                for (var i = 0; i < _Commands.Length; ++i)
                {
                    obj = Commands[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if(obj == null)
            {
                obj = RoomLocationID.GetObject(locationid);
            }
            return obj;
        }

        /// <summary>
        /// Only the commands are searched here. Matching the macro's own room id is left to
        /// GetRoomObject.
        /// </summary>
        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            dynamic obj = null;
            if (obj == null)
            {
                for (var i = 0; i < _Commands.Length; ++i)
                {
                    obj = Commands[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            return obj;
        }

        #endregion
    }
    #endregion
}
