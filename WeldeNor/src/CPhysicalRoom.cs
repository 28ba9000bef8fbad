/*
 * Models a physical room as a node in a location tree: it holds four scalar settings, a room
 * location ID, and two child arrays of subrooms and dividers, and it serializes all of them to and
 * from XML. Lookups and updates by location ID, whether plain, room-based or stack-based, check
 * this room first where the method allows it. They then recurse into the subrooms and then the
 * dividers, and the first child that answers wins. Property IDs from the static metadata block key
 * the GetValue and SetValue switches. FromXml reads all attributes before any element, because the
 * child counts it reads must be known before the child arrays are sized.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Linq;
using System.Globalization;

namespace WeldeNor
{
    /// <summary>
    /// A room object that the generic object API addresses by numeric property ID, by property name
    /// or by location ID, and that raises change notifications through the base notification path.
    /// </summary>
    public class CPhysicalRoom : CBaseObject, INotifyPropertyChanged
    {

        private string _Name;
        private bool _IsSystemRoom;
        /// <summary>
        /// Holds a value that only the WorkingSubroomID setter writes, so it always stays within
        /// the ushort range 0..65535.
        /// </summary>
        private ushort _WorkingSubroomID;
        private ushort _WorkingConfigID;
        /// <summary>
        /// Created eagerly so that lookups, equality and XML writing can call into the location ID
        /// without a null check; SetValues copies into this instance instead of replacing it.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();
        /// <summary>
        /// The count fields below mirror these arrays' lengths and are resynchronized whenever a
        /// setter, resize or filter replaces an array.
        /// </summary>
        private CSubroom[] _Subrooms;
        /// <summary>
        /// Written to XML as the _SubroomsCount attribute; ToXml indexes Subrooms up to this value,
        /// so it must never exceed the array length.
        /// </summary>
        private uint _SubroomsCount;
        private CDivider[] _Dividers;
        /// <summary>
        /// Read back from the _DividersCount attribute before any Dividers element is parsed, and
        /// then used to size the Dividers array.
        /// </summary>
        private uint _DividersCount;

        /// <summary>
        /// Creates empty child arrays before SetDefaultValues runs, so the child loops and lookups
        /// never meet a null array even on a fresh object.
        /// </summary>
        public CPhysicalRoom() : base()
        {
            Name = string.Empty;
            _SubroomsCount = 0;
            Subrooms = new CSubroom[_SubroomsCount];
            _DividersCount = 0;
            Dividers = new CDivider[_DividersCount];
            SetDefaultValues();
        }

        /// <summary>
        /// Builds a deep copy: the default constructor first gives clean state, then SetValues
        /// clones every child through its own copy constructor.
        /// </summary>
        public CPhysicalRoom(CPhysicalRoom physicalroom) : this()
        {
            SetValues(physicalroom);
        }

        public CPhysicalRoom(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name, 0);
        }

        /// <summary>
        /// Used as the node Type when this room appends itself to a location path in
        /// SetRoomLocationNodes, and used by parents to tell a room apart from other object kinds.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.PhysicalRoom;
            }
        }

        /// <summary>
        /// Setting the same value returns early with no notification. A value that IsValidName
        /// rejects leaves _Name unchanged, yet the change notification is still raised.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (value == _Name)
                {
                    return;
                }

                string localValue = value;
                // For example, a null string or a 65-character string fails validation, so the
                // previous name stays in place.
                if (IsValidName(localValue))
                {
                    _Name = localValue;
                }
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// NameMin and NameMax give the 0..64 character range that IsValidName enforces.
        /// </summary>
        public static uint NameMax
        {
            get
            {
                return 64;
            }
        }

        public static uint NameMin
        {
            get
            {
                return 0;
            }
        }

        public static string NameDefault
        {
            get
            {
                return "";
            }
        }

        public static uint NameIncrement
        {
            get
            {
                return 1;
            }
        }

        public static byte NamePrecision
        {
            get
            {
                return 0x01;
            }
        }

        public static bool NameReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint NameArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string NameDescription
        {
            get
            {
                return "Name is the user defined name that will be given to an object.";
            }
        }

        /// <summary>
        /// These PropertyID values are the keys that GetValue, SetValue and their room and stack
        /// variants switch on; changing one here also means changing the matching case labels.
        /// </summary>
        public static uint NamePropertyID
        {
            get
            {
                return 0x0000;
            }
        }

        /// <summary>
        /// Follows the same pattern as Name: an equal value returns early, and any other value is
        /// stored if it validates, then announced.
        /// </summary>
        public virtual bool IsSystemRoom
        {
            get
            {
                return _IsSystemRoom;
            }
            set
            {
                if (value == _IsSystemRoom)
                {
                    return;
                }

                bool localValue = value;
                if (IsValidIsSystemRoom(localValue))
                {
                    _IsSystemRoom = localValue;
                }
                OnPropertyChanged("IsSystemRoom");
            }
        }

        public static bool IsSystemRoomMax
        {
            get
            {
                return true;
            }
        }

        public static bool IsSystemRoomMin
        {
            get
            {
                return false;
            }
        }

        public static bool IsSystemRoomDefault
        {
            get
            {
                return false;
            }
        }

        public static bool IsSystemRoomIncrement
        {
            get
            {
                return true;
            }
        }

        public static byte IsSystemRoomPrecision
        {
            get
            {
                return 0x01;
            }
        }

        public static bool IsSystemRoomReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint IsSystemRoomArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string IsSystemRoomDescription
        {
            get
            {
                return "IsSystemRoom will state whether the room is a system room or a physical room.";
            }
        }

        /// <summary>
        /// 0x00a1 is the case label that the value accessors use to read or write IsSystemRoom.
        /// </summary>
        public static uint IsSystemRoomPropertyID
        {
            get
            {
                return 0x00a1;
            }
        }

        /// <summary>
        /// The clamping and validation accept every ushort, so any new value is stored and then
        /// announced, while an equal value returns early with no notification.
        /// </summary>
        public virtual ushort WorkingSubroomID
        {
            get
            {
                return _WorkingSubroomID;
            }
            set
            {
                if (value == _WorkingSubroomID)
                {
                    return;
                }

                ushort localValue = value;
                if (localValue > 65535)
                {
                    localValue = 65535;
                }
                if (localValue < 0)
                {
                    localValue = 0;
                }
                if (IsValidWorkingSubroomID(localValue))
                {
                    _WorkingSubroomID = localValue;
                }
                OnPropertyChanged("WorkingSubroomID");
            }
        }

        /// <summary>
        /// Max 65535 and Min 0 describe the full ushort range, which Convert.ToUInt16 in the
        /// setters and FromXml also enforces by throwing on overflow.
        /// </summary>
        public static ushort WorkingSubroomIDMax
        {
            get
            {
                return 65535;
            }
        }

        public static ushort WorkingSubroomIDMin
        {
            get
            {
                return 0;
            }
        }

        public static ushort WorkingSubroomIDDefault
        {
            get
            {
                return 0;
            }
        }

        public static ushort WorkingSubroomIDIncrement
        {
            get
            {
                return 1;
            }
        }

        public static byte WorkingSubroomIDPrecision
        {
            get
            {
                return 0x01;
            }
        }

        public static bool WorkingSubroomIDReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint WorkingSubroomIDArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string WorkingSubroomIDDescription
        {
            get
            {
                return "WorkingSubroomID will state which subroom is actively being worked on.";
            }
        }

        /// <summary>
        /// 0x01e9 selects WorkingSubroomID in the value accessor switches.
        /// </summary>
        public static uint WorkingSubroomIDPropertyID
        {
            get
            {
                return 0x01e9;
            }
        }

        /// <summary>
        /// Follows the same store-then-notify pattern as WorkingSubroomID, and any ushort value
        /// passes validation.
        /// </summary>
        public virtual ushort WorkingConfigID
        {
            get
            {
                return _WorkingConfigID;
            }
            set
            {
                if (value == _WorkingConfigID)
                {
                    return;
                }

                ushort localValue = value;
                if (localValue > 65535)
                {
                    localValue = 65535;
                }
                if (localValue < 0)
                {
                    localValue = 0;
                }
                if (IsValidWorkingConfigID(localValue))
                {
                    _WorkingConfigID = localValue;
                }
                OnPropertyChanged("WorkingConfigID");
            }
        }

        public static ushort WorkingConfigIDMax
        {
            get
            {
                return 65535;
            }
        }

        public static ushort WorkingConfigIDMin
        {
            get
            {
                return 0;
            }
        }

        public static ushort WorkingConfigIDDefault
        {
            get
            {
                return 0;
            }
        }

        public static ushort WorkingConfigIDIncrement
        {
            get
            {
                return 1;
            }
        }

        public static byte WorkingConfigIDPrecision
        {
            get
            {
                return 0x01;
            }
        }

        public static bool WorkingConfigIDReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint WorkingConfigIDArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string WorkingConfigIDDescription
        {
            get
            {
                return "WorkingConfigID will state which config is currently being worked on.";
            }
        }

        /// <summary>
        /// 0x01ea selects WorkingConfigID in the value accessor switches.
        /// </summary>
        public static uint WorkingConfigIDPropertyID
        {
            get
            {
                return 0x01ea;
            }
        }

        /// <summary>
        /// Replaces the reference without a null check, unlike the child array setters. The
        /// path-based methods call into this object directly, so assigning null makes them throw.
        /// </summary>
        public CLocationID RoomLocationID
        {
            get
            {
                return _RoomLocationID;
            }
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }

        /// <summary>
        /// Assigning an array adopts it by reference with no copy and recomputes the count from its
        /// length; null is ignored, so the field can never become null through this setter.
        /// </summary>
        public CSubroom[] Subrooms
        {
            get
            {
                return _Subrooms;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                _Subrooms = value;
                // Keeping the count in step here is what lets ToXml loop to _SubroomsCount without
                // running past the array.
                _SubroomsCount = Convert.ToUInt32(value.Length);
                OnPropertyChanged("Subrooms");
            }
        }

        /// <summary>
        /// Works like Subrooms: a null assignment is ignored, and a new array is adopted and its
        /// length cached in _DividersCount.
        /// </summary>
        public CDivider[] Dividers
        {
            get
            {
                return _Dividers;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                _Dividers = value;
                _DividersCount = Convert.ToUInt32(value.Length);
                OnPropertyChanged("Dividers");
            }
        }

        /// <summary>
        /// Resets the base state first, then every scalar property through its setter, so each
        /// reset raises a notification if the value actually changed.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Name = "";
            IsSystemRoom = false;
            WorkingSubroomID = 0;
            WorkingConfigID = 0;
            // Resets the existing location ID in place, so outside references to it stay valid.
            RoomLocationID.SetDefaultValues();
            // With the count set to zero, both arrays become empty and the per-child
            // initialization loops run zero times, so defaults leave the room with no children.
            _SubroomsCount = 0;
            Subrooms = new CSubroom[_SubroomsCount];
            for (int i = 0;i < _Subrooms.Length;++i)
            {
                Subrooms[i] = new CSubroom();
                Subrooms[i].SetDefaultValues();
                Subrooms[i].ObjectIndex = Convert.ToUInt32(i);
            }
            _DividersCount = 0;
            Dividers = new CDivider[_DividersCount];
            for (int i = 0;i < _Dividers.Length;++i)
            {
                Dividers[i] = new CDivider();
                Dividers[i].SetDefaultValues();
                Dividers[i].ObjectIndex = Convert.ToUInt32(i);
            }
        }

        /// <summary>
        /// Returns silently for null or for any object that is not a CPhysicalRoom, so callers
        /// cannot tell a copy that happened from one that did not.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || !(obj is CPhysicalRoom))
            {
                return;
            }
            CPhysicalRoom physicalroom = obj as CPhysicalRoom;
            // The base state is copied first. Each scalar then goes through its setter, so
            // validation and notifications apply as they would on direct assignment.
            base.SetValues(physicalroom);
            Name = physicalroom.Name;
            IsSystemRoom = physicalroom.IsSystemRoom;
            WorkingSubroomID = physicalroom.WorkingSubroomID;
            WorkingConfigID = physicalroom.WorkingConfigID;
            RoomLocationID.SetValues(physicalroom.RoomLocationID);
            // Both arrays are rebuilt from copy-constructed children, so the source and this room
            // share no child instances afterwards. A null child in the source is passed straight
            // into the copy constructor.
            Subrooms = new CSubroom[physicalroom.Subrooms.Length];
            for (int i = 0;i < Subrooms.Length;++i)
            {
                Subrooms[i] = new CSubroom(physicalroom.Subrooms[i]);
            }
            Dividers = new CDivider[physicalroom.Dividers.Length];
            for (int i = 0;i < Dividers.Length;++i)
            {
                Dividers[i] = new CDivider(physicalroom.Dividers[i]);
            }
        }

        /// <summary>
        /// Compares the base state, the scalars, the location ID and every child in order. Two
        /// rooms whose children are the same but in a different order are unequal.
        /// </summary>
        public override bool Equals(object other)
        {
            CPhysicalRoom otherObj = other as CPhysicalRoom;
            return (otherObj != null
                && base.Equals(other)
                && Name == otherObj.Name
                && IsSystemRoom == otherObj.IsSystemRoom
                && WorkingSubroomID == otherObj.WorkingSubroomID
                && WorkingConfigID == otherObj.WorkingConfigID
                && RoomLocationID.Equals(otherObj.RoomLocationID)
                && SubroomsEquals(otherObj._Subrooms)
                && DividersEquals(otherObj._Dividers)
            );
        }

        /// <summary>
        /// Only the base hash is used. Because Equals also requires base.Equals, two rooms that are
        /// equal here already agree on everything the base hash reads.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return (base.IsValid()
                || IsValidName(Name)
                || IsValidIsSystemRoom(IsSystemRoom)
                || IsValidWorkingSubroomID(WorkingSubroomID)
                || IsValidWorkingConfigID(WorkingConfigID)
            );
        }

        /// <summary>
        /// Resolves a location ID to an object through GetObjectFromChild, which gives the location
        /// ID object the first chance before searching subrooms and then dividers.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            return GetObjectFromChild(locationid);
        }

        /// <summary>
        /// Overwrites the resolved object's values in place instead of swapping the reference. A
        /// null ID, or an ID that resolves to nothing, returns false.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool success = false;
            if (locationid == null)
            {
                return success;
            }
            CBaseObject currentObj = GetObject(locationid);
            if (currentObj != null)
            {
                currentObj.SetValues(obj);
                success = true;
            }
            return success;
        }

        /// <summary>
        /// When the ID names this room, the whole room is overwritten through SetValues. Success
        /// only means that a target was found, because SetValues returns quietly for objects of
        /// another type.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool success = false;
            if (roomlocationid == null)
            {
                return success;
            }
            if (RoomLocationID.Equals(roomlocationid))
            {
                SetValues(obj);
                success = true;
            }
            else
            {
                // Any other ID is searched depth-first through the subrooms and then the dividers
                // by GetRoomObject, and the match is overwritten in place.
                CBaseObject currentObj = GetRoomObject(roomlocationid);
                if (currentObj != null)
                {
                    currentObj.SetValues(obj);
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// currentObj is dynamic, so a child's own GetValue override is picked at run time. When
        /// the resolved object is a room, the value comes from this instance's four fields, and a
        /// property ID with no case returns null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnValue = null;
            dynamic currentObj = GetObject(locationid);
            if (currentObj is CPhysicalRoom)
            {
                switch (propertyid)
                {
                    case 0x0000:
                        {
                            returnValue = Name;
                            break;
                        }
                    case 0x00a1:
                        {
                            returnValue = IsSystemRoom;
                            break;
                        }
                    case 0x01e9:
                        {
                            returnValue = WorkingSubroomID;
                            break;
                        }
                    case 0x01ea:
                        {
                            returnValue = WorkingConfigID;
                            break;
                        }
                }
            }
            else if (currentObj != null)
            {
                // Delegates to the resolved object, which looks the property up with the same
                // location ID and property ID.
                returnValue = currentObj.GetValue(locationid, propertyid);
            }
            return returnValue;
        }

        /// <summary>
        /// Works like GetValue, but resolves the target by room location ID through GetRoomObject,
        /// which can return this room when the ID matches its own.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object returnValue = null;
            dynamic currentObj = GetRoomObject(roomlocationid);
            if (currentObj is CPhysicalRoom)
            {
                switch (propertyid)
                {
                    case 0x0000:
                        {
                            returnValue = Name;
                            break;
                        }
                    case 0x00a1:
                        {
                            returnValue = IsSystemRoom;
                            break;
                        }
                    case 0x01e9:
                        {
                            returnValue = WorkingSubroomID;
                            break;
                        }
                    case 0x01ea:
                        {
                            returnValue = WorkingConfigID;
                            break;
                        }
                }
            }
            else if (currentObj != null)
            {
                returnValue = currentObj.GetRoomValue(roomlocationid, propertyid);
            }
            return returnValue;
        }

        /// <summary>
        /// Works like GetValue, but resolves through GetStackObject, which searches only the
        /// children and never returns this room itself.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object returnValue = null;
            dynamic currentObj = GetStackObject(stacklocationid);
            if (currentObj is CPhysicalRoom)
            {
                switch (propertyid)
                {
                    case 0x0000:
                        {
                            returnValue = Name;
                            break;
                        }
                    case 0x00a1:
                        {
                            returnValue = IsSystemRoom;
                            break;
                        }
                    case 0x01e9:
                        {
                            returnValue = WorkingSubroomID;
                            break;
                        }
                    case 0x01ea:
                        {
                            returnValue = WorkingConfigID;
                            break;
                        }
                }
            }
            else if (currentObj != null)
            {
                returnValue = currentObj.GetStackValue(stacklocationid, propertyid);
            }
            return returnValue;
        }

        /// <summary>
        /// Converts the incoming value with the en-US culture before using the property setter. For
        /// example, the string "12" becomes 12, while "70000" makes Convert.ToUInt16 throw an
        /// OverflowException that is not caught here.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool success = false;
            dynamic currentObj = GetObject(locationid);
            if (currentObj is CPhysicalRoom)
            {
                switch (propertyid)
                {
                    case 0x0000:
                        {
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        }
                    case 0x00a1:
                        {
                            // Convert.ToBoolean on a string accepts only "True" or "False", in any
                            // letter case, so an input such as "1" throws a FormatException.
                            IsSystemRoom = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        }
                    case 0x01e9:
                        {
                            WorkingSubroomID = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        }
                    case 0x01ea:
                        {
                            WorkingConfigID = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        }
                    // Property IDs this class does not own are passed to the base class, so
                    // inherited properties can be set through the same path.
                    default:
                        {
                            success = base.SetValue(locationid, propertyid, value);
                            break;
                        }
                }
            }
            else if (currentObj != null)
            {
                success = currentObj.SetValue(locationid, propertyid, value);
            }
            return success;
        }

        /// <summary>
        /// Works like SetValue, but the target comes from GetRoomObject, so an ID equal to this
        /// room's own RoomLocationID writes to this room.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool success = false;
            dynamic currentObj = GetRoomObject(roomlocationid);
            if (currentObj is CPhysicalRoom)
            {
                switch (propertyid)
                {
                    case 0x0000:
                        {
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        }
                    case 0x00a1:
                        {
                            IsSystemRoom = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        }
                    case 0x01e9:
                        {
                            WorkingSubroomID = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        }
                    case 0x01ea:
                        {
                            WorkingConfigID = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        }
                    default:
                        {
                            success = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                        }
                }
            }
            else if (currentObj != null)
            {
                success = currentObj.SetRoomValue(roomlocationid, propertyid, value);
            }
            return success;
        }

        /// <summary>
        /// Works like SetValue, but the target is resolved through GetStackObject among the
        /// children only.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool success = false;
            dynamic currentObj = GetStackObject(stacklocationid);
            if (currentObj is CPhysicalRoom)
            {
                switch (propertyid)
                {
                    case 0x0000:
                        {
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        }
                    case 0x00a1:
                        {
                            IsSystemRoom = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        }
                    case 0x01e9:
                        {
                            WorkingSubroomID = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        }
                    case 0x01ea:
                        {
                            WorkingConfigID = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            success = true;
                            break;
                        }
                    default:
                        {
                            success = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                        }
                }
            }
            else if (currentObj != null)
            {
                success = currentObj.SetStackValue(stacklocationid, propertyid, value);
            }
            return success;
        }

        /// <summary>
        /// Returns a deep copy made by the copy constructor, with no child instances shared with
        /// this room.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CPhysicalRoom(this);
        }

        /// <summary>
        /// Returns this room when the ID equals its own RoomLocationID. Otherwise it asks each
        /// subroom and then each divider, and stops at the first non-null answer, so the subrooms
        /// take precedence.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject retObj = null;
            if (RoomLocationID.Equals(locationid))
            {
                retObj = this;
            }
            else
            {
                if (retObj == null)
                {
                    foreach (CSubroom subroom in _Subrooms)
                    {
                        retObj = subroom.GetRoomObject(locationid);
                        if (retObj != null)
                        {
                            break;
                        }
                    }
                }
                if (retObj == null)
                {
                    foreach (CDivider divider in _Dividers)
                    {
                        retObj = divider.GetRoomObject(locationid);
                        if (retObj != null)
                        {
                            break;
                        }
                    }
                }
            }
            return retObj;
        }

        /// <summary>
        /// Appends a copy of obj under the room whose RoomLocationID equals parentlocationid. Only
        /// subroom and divider objects can be attached directly to this room; any other type, or a
        /// null obj, yields false.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool success = false;
            if (obj == null)
            {
                return false;
            }
            if (RoomLocationID.Equals(parentlocationid))
            {
                // The success guard lets at most one branch attach the object, even though the two
                // type checks cannot both match.
                if (!success && obj.DataType == Constants.EDataType.Subroom)
                {
                    Array.Resize(ref _Subrooms, _Subrooms.Length + 1);
                    // Array.Resize allocates a new, longer array, and the copy constructor gives
                    // the parent its own instance, separate from the caller's obj.
                    _Subrooms[_Subrooms.Length - 1] = new CSubroom((obj as CSubroom));
                    // The new child's location path is built from this room's path with the
                    // child's own node appended, which makes it reachable by GetRoomObject right
                    // away.
                    _Subrooms[_Subrooms.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    _SubroomsCount = Convert.ToUInt32(_Subrooms.Length);
                    success = true;
                }
                if (!success && obj.DataType == Constants.EDataType.Divider)
                {
                    Array.Resize(ref _Dividers, _Dividers.Length + 1);
                    _Dividers[_Dividers.Length - 1] = new CDivider((obj as CDivider));
                    _Dividers[_Dividers.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    _DividersCount = Convert.ToUInt32(_Dividers.Length);
                    success = true;
                }
            }
            else
            {
                // If the parent is not this room, each subroom and then each divider is offered
                // the object until one reports success. The recount after each attempt keeps the
                // cached counts in step with the array lengths.
                if (!success)
                {
                    foreach (CSubroom subroom in _Subrooms)
                    {
                        success = subroom.SetRoomObjectByParent(parentlocationid, obj);
                        _SubroomsCount = Convert.ToUInt32(_Subrooms.Length);
                        if (success)
                        {
                            break;
                        }
                    }
                }
                if (!success)
                {
                    foreach (CDivider divider in _Dividers)
                    {
                        success = divider.SetRoomObjectByParent(parentlocationid, obj);
                        _DividersCount = Convert.ToUInt32(_Dividers.Length);
                        if (success)
                        {
                            break;
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// If this room is the parent, every subroom or divider whose RoomLocationID equals
        /// rmlocationid is filtered out. Duplicates are all removed, and success is true if either
        /// array lost an entry.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool success = false;
            if (RoomLocationID.Equals(parentlocationid))
            {
                if (_Subrooms.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Where builds a new array, so outside references to the old Subrooms array
                    // still see the removed children. The Select projection leaves each element
                    // unchanged.
                    _Subrooms = _Subrooms.Where(x => !x.RoomLocationID.Equals(rmlocationid)).Select(y => y).ToArray();
                    _SubroomsCount = Convert.ToUInt32(_Subrooms.Length);
                    success = true;
                }
                if (_Dividers.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _Dividers = _Dividers.Where(x => !x.RoomLocationID.Equals(rmlocationid)).Select(y => y).ToArray();
                    _DividersCount = Convert.ToUInt32(_Dividers.Length);
                    success = true;
                }
            }
            else
            {
                // Otherwise the request goes down to the children, and the first child that
                // reports a removal ends the search.
                if (!success)
                {
                    foreach (CSubroom subroom in _Subrooms)
                    {
                        success = subroom.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (success)
                        {
                            break;
                        }
                    }
                }
                if (!success)
                {
                    foreach (CDivider divider in _Dividers)
                    {
                        success = divider.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (success)
                        {
                            break;
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Builds this room's location path and pushes it down to the children. For example, with
        /// nodes [A] and addNode true, the room gets [A, R], where R is its own index and type, and
        /// each child receives [A, R] and appends its own node.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }
            CIDNode[] localNodes = nodes;
            if (addNode)
            {
                localNodes = nodes.Concat(new CIDNode[] { new CIDNode() { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
            }
            // The new path replaces the location ID's node array, so children must be updated
            // after it, as the loops below do; otherwise their paths would not start with this
            // room's path.
            RoomLocationID.IDNode = localNodes;
            foreach (CSubroom subroom in _Subrooms)
            {
                if (subroom != null)
                {
                    subroom.SetRoomLocationNodes(localNodes, true, true);
                }
            }
            foreach (CDivider divider in _Dividers)
            {
                if (divider != null)
                {
                    divider.SetRoomLocationNodes(localNodes, true, true);
                }
            }
        }

        /// <summary>
        /// This room keeps no stack path of its own. The incoming nodes and the addNode flag pass
        /// unchanged to every non-null child.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            foreach (CSubroom subroom in _Subrooms)
            {
                if (subroom != null)
                {
                    subroom.SetStackLocationNodes(nodes, addNode);
                }
            }
            foreach (CDivider divider in _Dividers)
            {
                if (divider != null)
                {
                    divider.SetStackLocationNodes(nodes, addNode);
                }
            }
        }

        /// <summary>
        /// Searches only the subrooms and then the dividers, returning the first non-null result,
        /// so a stack ID never resolves to the room itself here.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject retObj = null;
            if (retObj == null)
            {
                foreach (CSubroom subroom in _Subrooms)
                {
                    retObj = subroom.GetStackObject(locationid);
                    if (retObj != null)
                    {
                        break;
                    }
                }
            }
            if (retObj == null)
            {
                foreach (CDivider divider in _Dividers)
                {
                    retObj = divider.GetStackObject(locationid);
                    if (retObj != null)
                    {
                        break;
                    }
                }
            }
            return retObj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool success = false;
            if (stacklocationid == null)
            {
                return success;
            }
            return success;
        }

        /// <summary>
        /// Runs the base removal first. It then clears this room's RoomLocationID if it matches,
        /// and recurses into every subroom and divider with the same ID and exactMatch flag.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            base.RemoveObjectAndChildren(locationid, exactMatch);
            if(RoomLocationID.Equals(locationid))
            {
                // A fresh location ID replaces the matching one, so later room-path lookups for
                // that ID no longer return this room.
                RoomLocationID = new CLocationID();
            }
            bool hasInvalidChild = false;
            for (int i = 0; i < Subrooms.Length; i++)
            {
               Subrooms[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (hasInvalidChild)
            {
                Subrooms = Subrooms.Where(x => x != null).ToArray();
            }
            hasInvalidChild = false;
            for (int i = 0; i < Dividers.Length; i++)
            {
                Dividers[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (hasInvalidChild)
            {
                Dividers = Dividers.Where(x => x != null).ToArray();
            }
        }

        /// <summary>
        /// Uses direct casts, so the object must already have the exact type: a boxed int passed
        /// for WorkingSubroomID throws an InvalidCastException when unboxed as ushort. Unknown
        /// names go to the base class, and the result is what the base returns there.
        /// </summary>
        public override bool SetObjectProperty(string name, Object obj)
        {
            bool success = true;
            switch (name)
            {
                case "Name":
                    {
                        Name = (string)obj;
                        break;
                    }
                case "IsSystemRoom":
                    {
                        IsSystemRoom = (bool)obj;
                        break;
                    }
                case "WorkingSubroomID":
                    {
                        WorkingSubroomID = (ushort)obj;
                        break;
                    }
                case "WorkingConfigID":
                    {
                        WorkingConfigID = (ushort)obj;
                        break;
                    }
                case "RoomLocationID":
                    {
                        RoomLocationID = (CLocationID)obj;
                        break;
                    }
                case "Subrooms":
                    {
                        // Goes through the Subrooms setter, so null is ignored while the cached
                        // count still follows the new array.
                        Subrooms = (CSubroom[])obj;
                        break;
                    }
                case "Dividers":
                    {
                        Dividers = (CDivider[])obj;
                        break;
                    }
                default:
                    {
                        success = base.SetObjectProperty(name, obj);
                        break;
                    }
            }
            return success;
        }

        /// <summary>
        /// The named counterpart of SetObjectProperty. It returns the live child arrays and
        /// location ID, not copies, and lets the base class handle names it does not know.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Name":
                    {
                        return Name;
                    }
                case "IsSystemRoom":
                    {
                        return IsSystemRoom;
                    }
                case "WorkingSubroomID":
                    {
                        return WorkingSubroomID;
                    }
                case "WorkingConfigID":
                    {
                        return WorkingConfigID;
                    }
                case "RoomLocationID":
                    {
                        return RoomLocationID;
                    }
                case "Subrooms":
                    {
                        return Subrooms;
                    }
                case "Dividers":
                    {
                        return Dividers;
                    }
                default:
                    {
                        return base.GetObjectProperty(name);
                    }
            }
        }

        /// <summary>
        /// Appends one element for this room to rootNode. The element is named "PhysicalRoom", or
        /// name + "_PhysicalRoom" when a name is given. It is added only after the base state, the
        /// attributes, the location ID and every child have been written, so a failure part-way
        /// never attaches a partial room.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }
            bool success;
            try
            {
                XElement currentNode = new XElement((string.IsNullOrEmpty(name) ? "PhysicalRoom" : name + "_PhysicalRoom"));
                currentNode.SetAttributeValue("XmlArrayIndex", index);
                // The base class writes into the room's own element rather than into rootNode, so
                // inherited state becomes part of the same element.
                success = base.ToXml(ref currentNode, "", 0);
                if (!success)
                {
                    return success;
                }
                currentNode.SetAttributeValue("Name", Name);
                currentNode.SetAttributeValue("IsSystemRoom", IsSystemRoom);
                currentNode.SetAttributeValue("WorkingSubroomID", WorkingSubroomID);
                currentNode.SetAttributeValue("WorkingConfigID", WorkingConfigID);
                // Attributes that FromXml did not recognize are written back, so unknown data
                // survives a load-then-save round trip.
                foreach (XAttribute attr in this._UnknownAttributes)
                {
                    currentNode.SetAttributeValue(attr.Name, attr.Value);
                }
                if(RoomLocationID != null)
                {
                    success = RoomLocationID.ToXml(ref currentNode, "RoomLocationID", 0);
                    if (!success)
                    {
                        return success;
                    }
                }
                // The count is always written, zero included, because FromXml uses it to size the
                // array before reading any children.
                currentNode.SetAttributeValue("_SubroomsCount", _SubroomsCount);
                if (_SubroomsCount > 0)
                {
                    XElement subroomsNode = new XElement("Subrooms");
                    // Each child carries its position i as XmlArrayIndex. FromXml places children
                    // by that index, so a null slot skipped here leaves a gap at the same position
                    // after reloading.
                    for (uint i = 0; i < _SubroomsCount; i++)
                    {
                        if (Subrooms[i] != null)
                        {
                            success = Subrooms[i].ToXml(ref subroomsNode, "Subrooms" , i);
                            if (!success)
                            {
                                return success;
                            }
                        }
                    }
                    currentNode.Add(subroomsNode);
                }
                currentNode.SetAttributeValue("_DividersCount", _DividersCount);
                if (_DividersCount > 0)
                {
                    XElement dividersNode = new XElement("Dividers");
                    for (uint i = 0; i < _DividersCount; i++)
                    {
                        if (Dividers[i] != null)
                        {
                            success = Dividers[i].ToXml(ref dividersNode, "Dividers" , i);
                            if (!success)
                            {
                                return success;
                            }
                        }
                    }
                    currentNode.Add(dividersNode);
                }
                foreach (XElement node in _UnknownNodes)
                {
                    currentNode.Add(node);
                }
                rootNode.Add(currentNode);
            }
            catch (ArgumentException)
            {
                // An ArgumentException from building an element or attribute, for example because
                // of an invalid name, is turned into a false result, and no element is added to
                // rootNode.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Restores this room from the element produced by ToXml. With isCopy set, Name and
        /// RoomLocationID are left as they are, so a copied room keeps its own identity and place.
        /// Recognized data goes through the setters, and anything unrecognized is kept for the next
        /// save.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            bool success = true;
            uint tempIndex = 0;
            // Unknown items are cleared before reading, so those from an earlier load do not pile
            // up across repeated calls.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // When notifications are turned off, the per-property events are suppressed, and one
            // aggregate "CPhysicalRoom" notification is sent at the end instead.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }
            try
            {
            // All attributes are read before any element. The element handlers depend on
            // _SubroomsCount and _DividersCount already holding their values from the attribute
            // pass.
            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "Name":
                        {
                            // A blank or whitespace value leaves the current value in place
                            // instead of clearing it, and the same rule applies to every attribute
                            // below.
                            if (!isCopy && !string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            {
                                Name = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    case "IsSystemRoom":
                        {
                            if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            {
                                IsSystemRoom = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    case "WorkingSubroomID":
                        {
                            if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            {
                                WorkingSubroomID = Convert.ToUInt16(attr.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    case "WorkingConfigID":
                        {
                            if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            {
                                WorkingConfigID = Convert.ToUInt16(attr.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    case "_SubroomsCount":
                        {
                            if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            {
                                _SubroomsCount = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                                // A zero count replaces the array with an empty one right away,
                                // because no Subrooms element is written when the count is zero.
                                if (_SubroomsCount == 0)
                                {
                                    Subrooms = new CSubroom[0];
                                }
                            }
                            break;
                        }
                    case "_DividersCount":
                        {
                            if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            {
                                _DividersCount = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    case "XmlArrayIndex":
                        {
                            if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            {
                                tempIndex = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    default:
                        {
                            _UnknownAttributes.Add(attr);
                            break;
                        }
                }
            }
            // Element order within the room does not matter, because each handler works on its own
            // part of the state.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject_BaseObject":
                    case "BaseObject":
                        {
                            success = base.FromXml(node, "", isCopy, sendNotifications);
                            if (!success)
                            {
                                return success;
                            }
                            break;
                        }
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        {
                            // During a copy the stored location ID is skipped, so the target room
                            // stays at its own location.
                            if (isCopy)
                            {
                                break;
                            }
                            success = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                            if (!success)
                            {
                                return success;
                            }
                            break;
                        }
                    case "Subrooms_Subroom":
                    case "Subrooms":
                        {
                            // An array that already has the stored length is reused, so existing
                            // subroom instances are updated in place. Otherwise a new array is
                            // allocated, with null slots filled as their children appear.
                            if (Subrooms.LongLength != _SubroomsCount)
                            {
                                // The file must hold at least as many child elements as the stored
                                // count. For example, a count of 3 with only two children makes
                                // the load fail.
                                if (_SubroomsCount > node.Elements().LongCount())
                                {
                                    return false;
                                }
                                Subrooms = new CSubroom[_SubroomsCount];
                            }
                            foreach (XElement parentNode in node.Elements())
                            {
                                if (parentNode.Name.LocalName == "Subrooms" || parentNode.Name.LocalName == "Subrooms_Subroom")
                                {
                                    // Each child element must carry an XmlArrayIndex attribute.
                                    // Its value chooses the slot, so document order does not need
                                    // to match array order.
                                    tempIndex = Convert.ToUInt32(parentNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    // An index of 3 into an array of length 3 fails the whole load
                                    // rather than growing the array.
                                    if (tempIndex >= Subrooms.LongLength)
                                    {
                                        return false;
                                    }
                                    if (Subrooms[tempIndex] == null)
                                    {
                                        Subrooms[tempIndex] = new CSubroom();
                                    }
                                    // A failing child ends the load right away; children read
                                    // before it keep the values they were given.
                                    success = Subrooms[tempIndex].FromXml(parentNode, "", isCopy, sendNotifications);
                                    if (!success)
                                    {
                                        return success;
                                    }
                                }
                                else
                                {
                                    // Elements inside the container that are not subrooms are kept
                                    // as unknown nodes so they can be written out again.
                                    _UnknownNodes.Add(parentNode);
                                }
                            }
                            break;
                        }
                    case "Dividers_Divider":
                    case "Dividers":
                        {
                            // Dividers follow the same sizing, index and failure rules as
                            // Subrooms, driven by _DividersCount from the attribute pass.
                            if (Dividers.LongLength != _DividersCount)
                            {
                                if (_DividersCount > node.Elements().LongCount())
                                {
                                    return false;
                                }
                                Dividers = new CDivider[_DividersCount];
                            }
                            foreach (XElement parentNode in node.Elements())
                            {
                                if (parentNode.Name.LocalName == "Dividers" || parentNode.Name.LocalName == "Dividers_Divider")
                                {
                                    tempIndex = Convert.ToUInt32(parentNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (tempIndex >= Dividers.LongLength)
                                    {
                                        return false;
                                    }
                                    if (Dividers[tempIndex] == null)
                                    {
                                        Dividers[tempIndex] = new CDivider();
                                    }
                                    success = Dividers[tempIndex].FromXml(parentNode, "", isCopy, sendNotifications);
                                    if (!success)
                                    {
                                        return success;
                                    }
                                }
                                else
                                {
                                    _UnknownNodes.Add(parentNode);
                                }
                            }
                            break;
                        }
                    default:
                        {
                            _UnknownNodes.Add(node);
                            break;
                        }
                }
            }
            // Only a load that reaches this point sends the aggregate notification. An early
            // failure still re-enables notifications through the finally block, but it sends
            // nothing.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CPhysicalRoom");
            }
            return success;
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions, so a failed load
                // never leaves notifications switched off.
                if (!sendNotifications)
                {
                    _SendNotification = true;
                }
            }
        }

        /// <summary>
        /// Clears preserved unknown data for this room and its location ID only; the subrooms and
        /// dividers keep theirs.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            RoomLocationID.ClearExtraNodes();
        }

        /// <summary>
        /// Accepts any non-null string of 0 to 64 characters, matching NameMin and NameMax. An
        /// empty string is valid, and 65 characters is not.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool isValid = true;
            if (name == null || name.Length < 0 || name.Length > 64)
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Accepts both true and false, so IsSystemRoom assignments always pass validation.
        /// </summary>
        protected static bool IsValidIsSystemRoom(bool issystemroom)
        {
            bool isValid = true;
            if (!issystemroom)
            {
                if (issystemroom)
                {
                    isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// With a ushort argument, every value from 0 to 65535 passes these range and step checks.
        /// </summary>
        protected static bool IsValidWorkingSubroomID(ushort workingsubroomid)
        {
            bool isValid = true;
            if (workingsubroomid < 0 || workingsubroomid > 65535)
            {
                isValid = false;
            }
            else if (workingsubroomid % 1 != 0 && workingsubroomid != 65535)
            {
                isValid = false;
            }
            return isValid;
        }

        protected static bool IsValidWorkingConfigID(ushort workingconfigid)
        {
            bool isValid = true;
            if (workingconfigid < 0 || workingconfigid > 65535)
            {
                isValid = false;
            }
            else if (workingconfigid % 1 != 0 && workingconfigid != 65535)
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Allocates an array of _SubroomsCount default subrooms and writes the field directly,
        /// with no setter and so no notification.
        /// </summary>
        private void SetSubroomsArray()
        {
            _Subrooms = new CSubroom[_SubroomsCount];
            for (int i = 0; i < _SubroomsCount; i++)
            {
                _Subrooms[i] = new CSubroom();
            }
        }

        /// <summary>
        /// The divider counterpart: it fills a new array of _DividersCount default dividers,
        /// bypassing the Dividers setter.
        /// </summary>
        private void SetDividersArray()
        {
            _Dividers = new CDivider[_DividersCount];
            for (int i = 0; i < _DividersCount; i++)
            {
                _Dividers[i] = new CDivider();
            }
        }

        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }


        /// <summary>
        /// Arrays of different length, or a null other, are unequal. Two empty arrays are equal,
        /// and elements are compared pairwise at the same index.
        /// </summary>
        public bool SubroomsEquals(CSubroom[] other)
        {
            bool isEqual = true;
            if (other == null || Subrooms.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; ++i)
            {
                isEqual = Subrooms[i].Equals(other[i]);
                if (!isEqual)
                {
                    break;
                }
            }
            return isEqual;
        }

        /// <summary>
        /// Uses the same length-then-pairwise rule as SubroomsEquals, and stops at the first pair
        /// of dividers that differ.
        /// </summary>
        public bool DividersEquals(CDivider[] other)
        {
            bool isEqual = true;
            if (other == null || Dividers.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; ++i)
            {
                isEqual = Dividers[i].Equals(other[i]);
                if (!isEqual)
                {
                    break;
                }
            }
            return isEqual;
        }

        /// <summary>
        /// The location ID object gets the first chance to resolve the ID. After that, each subroom
        /// and then each divider is asked in array order, and the first non-null result is
        /// returned.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject currentObj = null;
            if (currentObj == null)
            {
                currentObj = RoomLocationID.GetObject(locationid);
            }
            if (currentObj == null)
            {
                for (int i = 0; i < _Subrooms.Length; i++)
                {
                    currentObj = Subrooms[i].GetObject(locationid);
                    if (currentObj != null)
                    {
                        break;
                    }
                }
            }
            if (currentObj == null)
            {
                for (int i = 0; i < _Dividers.Length; i++)
                {
                    currentObj = Dividers[i].GetObject(locationid);
                    if (currentObj != null)
                    {
                        break;
                    }
                }
            }
            return currentObj;
        }

        /// <summary>
        /// The room-path search restricted to children: it mirrors GetRoomObject but never matches
        /// this room itself, and it returns the first hit among the subrooms and then the dividers.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            CBaseObject currentObj = null;
            if (currentObj == null)
            {
                for (int i = 0; i < _Subrooms.Length; ++i)
                {
                    currentObj = Subrooms[i].GetRoomObject(roomlocationid);
                    if (currentObj != null)
                    {
                        break;
                    }
                }
            }
            if (currentObj == null)
            {
                for (int i = 0; i < _Dividers.Length; ++i)
                {
                    currentObj = Dividers[i].GetRoomObject(roomlocationid);
                    if (currentObj != null)
                    {
                        break;
                    }
                }
            }
            return currentObj;
        }
    }
}
