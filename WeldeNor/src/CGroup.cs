/*
 * Holds one group's settings (name, type, selection and display flags, subroom id), three child
 * collections (FVDimension objects, member location ids and member room location ids) and a room
 * location id that places the group in a tree of room objects. Property setters validate or clamp
 * their input and then raise a change notification. Accessors keyed by numeric property id or by
 * property name route onto those same setters. Lookups by location id search the child collections
 * in a fixed order and hand the request to the first child that answers, while the room-tree
 * methods add, remove and re-path FVDimension children under this group's RoomLocationID. ToXml
 * and FromXml write and read the same attribute and element names, and the setters and
 * append/remove paths keep each array's count field equal to its length, which the XML loops rely
 * on.
 */
using System;



using System.Net.Sockets;




using System.ComponentModel;

using System.Globalization;


using System.Xml.Linq;

using System.Linq;


using System.Runtime.InteropServices;

using System.Net.NetworkInformation;





namespace WeldeNor

{
    /// <summary>Group will contain the object data</summary>

    public class CGroup : CBaseObject, INotifyPropertyChanged, IChannel

    {

        // Define Members

        private String _Name;

        /// <summary>
        /// Backing field for Type; the setter clamps values above TypeMax before storing them here.
        /// </summary>
        private uint _Type;

        private bool _IsSelected;

        private uint _SubroomID;

        private bool _ControlGroup;

        private bool _Expanded;

        private bool _HideRoute;

        /// <summary>
        /// FVDimension children owned by this group; they are the only children searched by
        /// GetRoomObject and GetStackObject and re-pathed by SetRoomLocationNodes.
        /// </summary>
        private CFVDimension[] _FVDimensions;

        /// <summary>
        /// Mirrors _FVDimensions.Length; ToXml uses it as its loop bound and writes it as the
        /// _FVDimensionsCount attribute, and FromXml reads that attribute before the elements so it
        /// can size the array.
        /// </summary>
        private UInt32 _FVDimensionsCount;

        /// <summary>
        /// Member location ids; SetRoomObjectByParent appends to it, RemoveObjectAndChildren drops
        /// matching entries, and GetObjectFromChild searches it after RoomLocationID.
        /// </summary>
        private CLocationID[] _MemberLocationIDs;

        private UInt32 _MemberLocationIDsCount;

        /// <summary>
        /// Member room location ids, copied, compared, serialized and pruned the same way as
        /// _MemberLocationIDs.
        /// </summary>
        private CLocationID[] _MemberRoomLocationIDs;

        private UInt32 _MemberRoomLocationIDsCount;

        /// <summary>
        /// The initializer runs before any constructor body, so SetDefaultValues can reset
        /// RoomLocationID in place; SetValues and FromXml also write into this same instance rather
        /// than replacing it.
        /// </summary>
        private CLocationID _RoomLocationID = new();



        // Constructors

        public CGroup()

        {

            // An empty string has length 0, which is within 0..64, so the setter stores it in
            // place of the initial null.
            this.Name = String.Empty;

            _FVDimensionsCount = 0;

            // The array fields start out null and the array setters return early on null, so each
            // one gets an empty array here, with its count synced, before SetDefaultValues runs.
            this.FVDimensions = new CFVDimension[_FVDimensionsCount];

            _MemberLocationIDsCount = 0;

            this.MemberLocationIDs = new CLocationID[_MemberLocationIDsCount];

            _MemberRoomLocationIDsCount = 0;

            this.MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];

            SetDefaultValues();

        }



        /// <summary>
        /// Chains to the parameterless constructor so the arrays and RoomLocationID exist, then
        /// copies the source's values through SetValues.
        /// </summary>
        public CGroup(CGroup group)

            : this()

        {

            SetValues(group);

        }



        /// <summary>
        /// Starts from a default group and then calls ToXml, which appends this group's element to
        /// rootNode as a child named "Group", or name plus "_Group".
        /// </summary>
        public CGroup(ref XElement rootNode, String name = "")

            : this()

        {

            ToXml(ref rootNode, name);

        }



        // Properties

        public override Constants.EDataType DataType { get { return Constants.EDataType.Group; } }

        /// <summary>
        /// Only names that pass IsValidName (non-null, at most 64 characters) are stored. A
        /// rejected name leaves _Name unchanged, but the "Name" notification is still raised. For
        /// example, a 70-character string keeps the previous name.
        /// </summary>
        public virtual String Name

        {

            get { return _Name; }



            set

            {

                // Assigning the current value returns before validation, so a no-op set raises no
                // notification.
                if (value == _Name)

                    return;

                var newValue = value;

                if (IsValidName(newValue))

                {

                    _Name = newValue;

                }

                OnPropertyChanged("Name");

            }

        }

        /// <summary>Name is the user defined name that will be given to an object.</summary>

        public static UInt32 NameMax { get { return 64; } }

        /// <summary>
        /// NameMax above and NameMin here bound the length IsValidName accepts, from 0 to 64
        /// characters.
        /// </summary>
        public static UInt32 NameMin { get { return 0; } }

        public static String NameDefault { get { return ""; } }

        public static UInt32 NameIncrement { get { return 1; } }

        public static Byte NamePrecision { get { return 1; } }

        public static Boolean NameReadOnly { get { return false; } }

        public static UInt32 NameArrayCount { get { return 0; } }

        public static String NameDescription { get { return "Name is the user defined name that will be given to an object."; } }

        /// <summary>
        /// Matches case 0 in GetValue and SetValue and in their room and stack forms.
        /// </summary>
        public static UInt32 NamePropertyID { get { return 0; } }



        public virtual uint Type

        {

            get { return _Type; }



            set

            {

                if (value == _Type)

                    return;

                var newValue = value;

                // Values above TypeMax are clamped rather than rejected, so 700000 is stored as
                // 655350; IsValidType then accepts anything from 0 to 655350.
                if (newValue > 655350) newValue = 655350;

                if (newValue < 0) newValue = 0;

                if (IsValidType(newValue))

                {

                    _Type = newValue;

                }

                OnPropertyChanged("Type");

            }

        }

        /// <summary>Type will store the type of an object.</summary>

        public static UInt32 TypeMax { get { return 655350; } }

        public static UInt32 TypeMin { get { return 0; } }

        public static UInt32 TypeDefault { get { return 0; } }

        public static UInt32 TypeIncrement { get { return 1; } }

        public static Byte TypePrecision { get { return 1; } }

        public static Boolean TypeReadOnly { get { return false; } }

        public static UInt32 TypeArrayCount { get { return 0; } }

        public static String TypeDescription { get { return "Type will store the type of an object."; } }

        /// <summary>
        /// Matches case 146 in the property-id switches of GetValue, SetValue and their room and
        /// stack forms.
        /// </summary>
        public static UInt32 TypePropertyID { get { return 146; } }



        public virtual Boolean IsSelected

        {

            get { return _IsSelected; }



            set

            {

                if (value == _IsSelected)

                    return;

                var newValue = value;

                // IsValidIsSelected accepts both Boolean values, so any change is stored and
                // notified.
                if (IsValidIsSelected(newValue))

                {

                    _IsSelected = newValue;

                }

                OnPropertyChanged("IsSelected");

            }

        }

        /// <summary>IsSelected will tell if the object is selected</summary>

        public static Boolean IsSelectedMax { get { return true; } }

        public static Boolean IsSelectedMin { get { return false; } }

        public static Boolean IsSelectedDefault { get { return false; } }

        public static Boolean IsSelectedIncrement { get { return true; } }

        public static Byte IsSelectedPrecision { get { return 1; } }

        public static Boolean IsSelectedReadOnly { get { return false; } }

        public static UInt32 IsSelectedArrayCount { get { return 0; } }

        public static String IsSelectedDescription { get { return "IsSelected will tell if the object is selected"; } }

        /// <summary>
        /// Matches case 162 in the property-id switches.
        /// </summary>
        public static UInt32 IsSelectedPropertyID { get { return 162; } }



        public virtual uint SubroomID

        {

            get { return _SubroomID; }



            set

            {

                if (value == _SubroomID)

                    return;

                var newValue = value;

                if (newValue > UInt32.MaxValue) newValue = UInt32.MaxValue;

                if (newValue < 0) newValue = 0;

                // IsValidSubroomID accepts every UInt32, so any different value is stored and
                // notified.
                if (IsValidSubroomID(newValue))

                {

                    _SubroomID = newValue;

                }

                OnPropertyChanged("SubroomID");

            }

        }

        /// <summary>ID of a Subroom</summary>

        public static UInt32 SubroomIDMax { get { return UInt32.MaxValue; } }

        public static UInt32 SubroomIDMin { get { return 0; } }

        public static UInt32 SubroomIDDefault { get { return 0; } }

        public static UInt32 SubroomIDIncrement { get { return 1; } }

        public static Byte SubroomIDPrecision { get { return 1; } }

        public static Boolean SubroomIDReadOnly { get { return false; } }

        public static UInt32 SubroomIDArrayCount { get { return 0; } }

        public static String SubroomIDDescription { get { return "ID of a Subroom"; } }

        /// <summary>
        /// Matches case 264 in the property-id switches.
        /// </summary>
        public static UInt32 SubroomIDPropertyID { get { return 264; } }



        public virtual Boolean ControlGroup

        {

            get { return _ControlGroup; }



            set

            {

                if (value == _ControlGroup)

                    return;

                var newValue = value;

                if (IsValidControlGroup(newValue))

                {

                    _ControlGroup = newValue;

                }

                OnPropertyChanged("ControlGroup");

            }

        }

        /// <summary>ControlGroup will state whether or not a group will be used only for control.</summary>

        public static Boolean ControlGroupMax { get { return true; } }

        public static Boolean ControlGroupMin { get { return false; } }

        public static Boolean ControlGroupDefault { get { return false; } }

        public static Boolean ControlGroupIncrement { get { return true; } }

        public static Byte ControlGroupPrecision { get { return 1; } }

        public static Boolean ControlGroupReadOnly { get { return false; } }

        public static UInt32 ControlGroupArrayCount { get { return 0; } }

        public static String ControlGroupDescription { get { return "ControlGroup will state whether or not a group will be used only for control."; } }

        /// <summary>
        /// Matches case 265 in the property-id switches; ExpandedPropertyID 279 and
        /// HideRoutePropertyID 289 below play the same role for their properties.
        /// </summary>
        public static UInt32 ControlGroupPropertyID { get { return 265; } }



        public virtual Boolean Expanded

        {

            get { return _Expanded; }



            set

            {

                if (value == _Expanded)

                    return;

                var newValue = value;

                if (IsValidExpanded(newValue))

                {

                    _Expanded = newValue;

                }

                OnPropertyChanged("Expanded");

            }

        }

        /// <summary>Expanded will state whether or not the object is in an expanded state.</summary>

        public static Boolean ExpandedMax { get { return true; } }

        public static Boolean ExpandedMin { get { return false; } }

        public static Boolean ExpandedDefault { get { return false; } }

        public static Boolean ExpandedIncrement { get { return true; } }

        public static Byte ExpandedPrecision { get { return 1; } }

        public static Boolean ExpandedReadOnly { get { return false; } }

        public static UInt32 ExpandedArrayCount { get { return 0; } }

        public static String ExpandedDescription { get { return "Expanded will state whether or not the object is in an expanded state."; } }

        public static UInt32 ExpandedPropertyID { get { return 279; } }



        public virtual Boolean HideRoute

        {

            get { return _HideRoute; }



            set

            {

                if (value == _HideRoute)

                    return;

                var newValue = value;

                if (IsValidHideRoute(newValue))

                {

                    _HideRoute = newValue;

                }

                OnPropertyChanged("HideRoute");

            }

        }

        /// <summary>HideRoute will state whether or not the route is hidden. False = route is showing, True = route is hidden</summary>

        public static Boolean HideRouteMax { get { return true; } }

        public static Boolean HideRouteMin { get { return false; } }

        public static Boolean HideRouteDefault { get { return false; } }

        public static Boolean HideRouteIncrement { get { return true; } }

        public static Byte HideRoutePrecision { get { return 1; } }

        public static Boolean HideRouteReadOnly { get { return false; } }

        public static UInt32 HideRouteArrayCount { get { return 0; } }

        public static String HideRouteDescription { get { return "HideRoute will state whether or not the route is hidden. False = route is showing, True = route is hidden"; } }

        public static UInt32 HideRoutePropertyID { get { return 289; } }



        public CFVDimension[] FVDimensions

        {

            get { return _FVDimensions; }

            set

            {

                // A null assignment is ignored, which keeps the array non-null for the loops in
                // lookups, equality and XML.
                if (value == null)

                    return;

                _FVDimensions = value;

                // Keeps the count field equal to the array length. The array is stored by
                // reference, so the caller's later element edits are seen by this group.
                _FVDimensionsCount = (uint)value.Length;

                OnPropertyChanged("FVDimensions");

            }

        }



        /// <summary>
        /// Accepts any value, including null. ToXml writes the RoomLocationID element only when it
        /// is non-null, and RemoveObjectAndChildren assigns a fresh CLocationID rather than null.
        /// </summary>
        public CLocationID RoomLocationID

        {

            get { return _RoomLocationID; }

            set

            {

                _RoomLocationID = value;

                OnPropertyChanged("RoomLocationID");

            }

        }



        /// <summary>
        /// Same null-ignore and count sync as FVDimensions, for the member location ids.
        /// </summary>
        public CLocationID[] MemberLocationIDs

        {

            get { return _MemberLocationIDs; }

            set

            {

                if (value == null)

                    return;

                _MemberLocationIDs = value;

                _MemberLocationIDsCount = (uint)value.Length;

                OnPropertyChanged("MemberLocationIDs");

            }

        }



        /// <summary>
        /// Same null-ignore and count sync as FVDimensions, for the member room location ids.
        /// </summary>
        public CLocationID[] MemberRoomLocationIDs

        {

            get { return _MemberRoomLocationIDs; }

            set

            {

                if (value == null)

                    return;

                _MemberRoomLocationIDs = value;

                _MemberRoomLocationIDsCount = (uint)value.Length;

                OnPropertyChanged("MemberRoomLocationIDs");

            }

        }



        // Methods

        public override void SetDefaultValues()

        {

            // Base defaults are applied first. Each property is then reset through its setter, so
            // each one that actually changes raises its notification.
            base.SetDefaultValues();

            this.Name = "";

            this.Type = 0;

            this.IsSelected = false;

            this.SubroomID = 0;

            this.ControlGroup = false;

            this.Expanded = false;

            this.HideRoute = false;

            // The count is zeroed before the array is allocated from it, so the loop below does no
            // work. With a larger count, each slot would get a default element whose ObjectIndex
            // equals its position.
            _FVDimensionsCount = 0;

            this.FVDimensions = new CFVDimension[_FVDimensionsCount];

            for (var i = 0; i < _FVDimensions.Length; i++)

            {

                this.FVDimensions[i] = new CFVDimension();

                this.FVDimensions[i].SetDefaultValues();

                this.FVDimensions[i].ObjectIndex = (uint)i;

            }

            // RoomLocationID is reset in place, so anyone holding that instance sees the reset.
            RoomLocationID.SetDefaultValues();

            _MemberLocationIDsCount = 0;

            this.MemberLocationIDs = new CLocationID[_MemberLocationIDsCount];

            for (var i = 0; i < _MemberLocationIDs.Length; i++)

            {

                this.MemberLocationIDs[i] = new CLocationID();

                this.MemberLocationIDs[i].SetDefaultValues();

                this.MemberLocationIDs[i].ObjectIndex = (uint)i;

            }

            _MemberRoomLocationIDsCount = 0;

            this.MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];

            for (var i = 0; i < _MemberRoomLocationIDs.Length; i++)

            {

                this.MemberRoomLocationIDs[i] = new CLocationID();

                this.MemberRoomLocationIDs[i].SetDefaultValues();

                this.MemberRoomLocationIDs[i].ObjectIndex = (uint)i;

            }

        }



        public override void SetValues(CBaseObject obj)

        {

            // Anything that is not a CGroup, including null, is ignored and nothing is copied.
            if (obj is not CGroup valueObject)

                return;



            // Base fields are copied before this class's fields, matching the order used in
            // SetDefaultValues.
            base.SetValues(valueObject);

            this.Name = valueObject.Name;

            this.Type = valueObject.Type;

            this.IsSelected = valueObject.IsSelected;

            this.SubroomID = valueObject.SubroomID;

            this.ControlGroup = valueObject.ControlGroup;

            this.Expanded = valueObject.Expanded;

            this.HideRoute = valueObject.HideRoute;

            // Each array is rebuilt at the source's length, and every slot is filled by the
            // element type's copy constructor from the source slot, so the two groups never share
            // an array. For example, a source with 2 FVDimensions yields a new 2-element array,
            // and the setter sets the count to 2.
            this.FVDimensions = new CFVDimension[valueObject.FVDimensions.Length];

            for (var i = 0; i < FVDimensions.Length; i++)

            {

                this.FVDimensions[i] = new CFVDimension(valueObject.FVDimensions[i]);

            }

            // RoomLocationID is copied into the existing instance rather than replaced.
            RoomLocationID.SetValues(valueObject.RoomLocationID);

            this.MemberLocationIDs = new CLocationID[valueObject.MemberLocationIDs.Length];

            for (var i = 0; i < MemberLocationIDs.Length; i++)

            {

                this.MemberLocationIDs[i] = new CLocationID(valueObject.MemberLocationIDs[i]);

            }

            this.MemberRoomLocationIDs = new CLocationID[valueObject.MemberRoomLocationIDs.Length];

            for (var i = 0; i < MemberRoomLocationIDs.Length; i++)

            {

                this.MemberRoomLocationIDs[i] = new CLocationID(valueObject.MemberRoomLocationIDs[i]);

            }

        }



        /// <summary>
        /// True only when other is a CGroup with equal base state, equal scalar properties, an
        /// equal RoomLocationID and arrays that match element by element in the same order. The
        /// other group's arrays are read through its private fields.
        /// </summary>
        public override bool Equals(Object other)

        {

            Boolean isEqual;

            var otherGroup = other as CGroup;



            isEqual = (otherGroup != null)

                && base.Equals(other)

                && (this.Name == otherGroup.Name)

                && (this.Type == otherGroup.Type)

                && (this.IsSelected == otherGroup.IsSelected)

                && (this.SubroomID == otherGroup.SubroomID)

                && (this.ControlGroup == otherGroup.ControlGroup)

                && (this.Expanded == otherGroup.Expanded)

                && (this.HideRoute == otherGroup.HideRoute)

                && this.FVDimensionsEquals(otherGroup._FVDimensions)

                && (this.RoomLocationID.Equals(otherGroup.RoomLocationID))

                && this.MemberLocationIDsEquals(otherGroup._MemberLocationIDs)

                && this.MemberRoomLocationIDsEquals(otherGroup._MemberRoomLocationIDs)

                ;

            return isEqual;

        }



        /// <summary>
        /// Only base state feeds the hash; none of the fields added by this class are part of it.
        /// </summary>
        public override int GetHashCode()

        {

            return base.GetHashCode();

        }



        /// <summary>
        /// Combines base validity with each scalar property's check; the arrays and RoomLocationID
        /// are not checked here.
        /// </summary>
        public override Boolean IsValid()

        {

            Boolean isValid;



            isValid = base.IsValid()

                && IsValidName(Name)

                && IsValidType(Type)

                && IsValidIsSelected(IsSelected)

                && IsValidSubroomID(SubroomID)

                && IsValidControlGroup(ControlGroup)

                && IsValidExpanded(Expanded)

                && IsValidHideRoute(HideRoute)

                ;

            return isValid;

        }



        /// <summary>
        /// Searches only the children (see GetObjectFromChild); this lookup never returns the group
        /// itself.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)

        {

            return GetObjectFromChild(locationid);

        }



        /// <summary>
        /// Returns false for a null location or when no child matches. Otherwise the found object
        /// takes obj's values through its own SetValues, and the call reports true.
        /// </summary>
        public override Boolean SetObject(CLocationID locationid, CBaseObject obj)

        {

            Boolean isSet = false;



            if (locationid == null)

                return false;

            CBaseObject tempObj = GetObject(locationid);

            if (tempObj != null)

            {

                tempObj.SetValues(obj);

                isSet = true;

            }

            return isSet;

        }



        /// <summary>
        /// When roomlocationid is this group's own RoomLocationID, obj is copied into this group
        /// (only if obj is a CGroup, per SetValues). Otherwise GetRoomObject searches the
        /// FVDimension subtree, and the object it finds takes the values.
        /// </summary>
        public override Boolean SetRoomObject(CLocationID roomlocationid, CBaseObject obj)

        {

            Boolean isSet = false;



            if (roomlocationid == null)

                return false;

            if (this.RoomLocationID.Equals(roomlocationid))

            {

                SetValues(obj);

                isSet = true;

            }

            else

            {

                CBaseObject tempObj = GetRoomObject(roomlocationid);

                if (tempObj != null)

                {

                    tempObj.SetValues(obj);

                    isSet = true;

                }

            }

            return isSet;

        }



        /// <summary>
        /// Resolves locationid to a child first. When that child is a CGroup, the switch answers
        /// from this instance's properties by property id; any other child answers the request
        /// itself. Unknown ids and unresolved locations give null.
        /// </summary>
        public override Object GetValue(CLocationID locationid, UInt32 propertyid)

        {

            Object retObj = null;

            var obj = this.GetObject(locationid);

            if (obj != null)

            {

                if (obj is CGroup)

                {

                    switch (propertyid)

                    {

                        // The case values equal the static ...PropertyID properties declared with
                        // each property.
                        case 0:

                            retObj = Name;

                            break;



                        case 146:

                            retObj = Type;

                            break;



                        case 162:

                            retObj = IsSelected;

                            break;



                        case 264:

                            retObj = SubroomID;

                            break;



                        case 265:

                            retObj = ControlGroup;

                            break;



                        case 279:

                            retObj = Expanded;

                            break;



                        case 289:

                            retObj = HideRoute;

                            break;



                        default:

                            break;



                    }

                }

                else

                {

                    retObj = obj.GetValue(locationid, propertyid);

                }

            }

            return retObj;

        }



        /// <summary>
        /// Same dispatch as GetValue, but the target comes from GetRoomObject. That lookup returns
        /// this group itself when roomlocationid equals RoomLocationID.
        /// </summary>
        public override Object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)

        {

            Object retObj = null;

            var obj = this.GetRoomObject(roomlocationid);

            if (obj != null)

            {

                if (obj is CGroup)

                {

                    switch (propertyid)

                    {

                        case 0:

                            retObj = Name;

                            break;



                        case 146:

                            retObj = Type;

                            break;



                        case 162:

                            retObj = IsSelected;

                            break;



                        case 264:

                            retObj = SubroomID;

                            break;



                        case 265:

                            retObj = ControlGroup;

                            break;



                        case 279:

                            retObj = Expanded;

                            break;



                        case 289:

                            retObj = HideRoute;

                            break;



                        default:

                            break;



                    }

                }

                else

                {

                    retObj = obj.GetRoomValue(roomlocationid, propertyid);

                }

            }

            return retObj;

        }



        /// <summary>
        /// Same dispatch again, with the target found by GetStackObject, which only looks inside
        /// the FVDimension children.
        /// </summary>
        public override Object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)

        {

            Object retObj = null;

            var obj = this.GetStackObject(stacklocationid);

            if (obj != null)

            {

                if (obj is CGroup)

                {

                    switch (propertyid)

                    {

                        case 0:

                            retObj = Name;

                            break;



                        case 146:

                            retObj = Type;

                            break;



                        case 162:

                            retObj = IsSelected;

                            break;



                        case 264:

                            retObj = SubroomID;

                            break;



                        case 265:

                            retObj = ControlGroup;

                            break;



                        case 279:

                            retObj = Expanded;

                            break;



                        case 289:

                            retObj = HideRoute;

                            break;



                        default:

                            break;



                    }

                }

                else

                {

                    retObj = obj.GetStackValue(stacklocationid, propertyid);

                }

            }

            return retObj;

        }



        /// <summary>
        /// Converts value to the property's type using the en-US culture and stores it through the
        /// setter, so clamping and validation still apply. isSet reports that the id was handled,
        /// not that the value was accepted. For example, "123" with id 146 sets Type to 123.
        /// </summary>
        public override Boolean SetValue(CLocationID locationid, UInt32 propertyid, Object value)

        {

            Boolean isSet = false;

            CBaseObject obj = this.GetObject(locationid);

            if (obj != null)

            {

                if (obj is CGroup)

                {

                    switch (propertyid)

                    {

                        case 0:

                            // Convert.ToString returns an empty string for a null value, so null
                            // clears the name instead of being rejected.
                            Name = Convert.ToString(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 146:

                            // Convert.ToUInt32 throws OverflowException for negative or too-large
                            // numbers, and that exception propagates to the caller. A value such
                            // as 700000 converts without error, and the setter then clamps it to
                            // 655350.
                            Type = Convert.ToUInt32(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 162:

                            IsSelected = Convert.ToBoolean(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 264:

                            SubroomID = Convert.ToUInt32(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 265:

                            ControlGroup = Convert.ToBoolean(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 279:

                            Expanded = Convert.ToBoolean(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 289:

                            HideRoute = Convert.ToBoolean(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        default:

                            // Ids this class does not own are passed to the base with the same
                            // location and value.
                            isSet = base.SetValue(locationid, propertyid, value);

                            break;



                    }

                }

                else

                {

                    isSet = obj.SetValue(locationid, propertyid, value);

                }

            }

            return isSet;

        }



        /// <summary>
        /// Like SetValue, but the target comes from GetRoomObject. When roomlocationid is this
        /// group's RoomLocationID, the switch sets this group's own properties.
        /// </summary>
        public override Boolean SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, Object value)

        {

            Boolean isSet = false;

            var obj = this.GetRoomObject(roomlocationid);

            if (obj != null)

            {

                if (obj is CGroup)

                {

                    switch (propertyid)

                    {

                        case 0:

                            Name = Convert.ToString(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 146:

                            Type = Convert.ToUInt32(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 162:

                            IsSelected = Convert.ToBoolean(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 264:

                            SubroomID = Convert.ToUInt32(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 265:

                            ControlGroup = Convert.ToBoolean(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 279:

                            Expanded = Convert.ToBoolean(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 289:

                            HideRoute = Convert.ToBoolean(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        default:

                            isSet = base.SetRoomValue(roomlocationid, propertyid, value);

                            break;



                    }

                }

                else

                {

                    isSet = obj.SetRoomValue(roomlocationid, propertyid, value);

                }

            }

            return isSet;

        }



        /// <summary>
        /// Like SetValue, with the target taken from GetStackObject over the FVDimension children;
        /// unknown ids go to base.SetStackValue.
        /// </summary>
        public override Boolean SetStackValue(CLocationID stacklocationid, UInt32 propertyid, Object value)

        {

            Boolean isSet = false;

            var obj = this.GetStackObject(stacklocationid);

            if (obj != null)

            {

                if (obj is CGroup)

                {

                    switch (propertyid)

                    {

                        case 0:

                            Name = Convert.ToString(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 146:

                            Type = Convert.ToUInt32(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 162:

                            IsSelected = Convert.ToBoolean(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 264:

                            SubroomID = Convert.ToUInt32(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 265:

                            ControlGroup = Convert.ToBoolean(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 279:

                            Expanded = Convert.ToBoolean(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        case 289:

                            HideRoute = Convert.ToBoolean(value, new CultureInfo("en-US"));

                            isSet = true;

                            break;



                        default:

                            isSet = base.SetStackValue(stacklocationid, propertyid, value);

                            break;



                    }

                }

                else

                {

                    isSet = obj.SetStackValue(stacklocationid, propertyid, value);

                }

            }

            return isSet;

        }



        /// <summary>
        /// The copy constructor yields a new group with its own arrays and its own RoomLocationID
        /// instance carrying the same values.
        /// </summary>
        public override CBaseObject Clone()

        {

            return new CGroup(this);

        }



        /// <summary>
        /// Returns this group when locationid equals RoomLocationID, otherwise the first
        /// FVDimension subtree that resolves it, otherwise null. The member id arrays are not
        /// searched here.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)

        {

            CBaseObject tempItem = null;



            if (RoomLocationID.Equals(locationid))

            {

                tempItem = this;

            }

            if (tempItem == null)

            {

                foreach (var child in _FVDimensions)

                {

                    tempItem = child.GetRoomObject(locationid);

                    if (tempItem != null)

                        break;

                }

            }

            return tempItem;

        }



        /// <summary>
        /// Adds a copy of obj under the node whose RoomLocationID equals parentlocationid, and
        /// returns false for a null obj. If this group is the parent, an FVDimension is appended to
        /// _FVDimensions and a LocationID to the member ids. Otherwise the add is offered to each
        /// FVDimension child in turn until one accepts it.
        /// </summary>
        public override Boolean SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)

        {

            Boolean isSet = false;



            if (obj == null)

                return false;

            if (this.RoomLocationID.Equals(parentlocationid))

            {

                if (!isSet && obj.DataType == Constants.EDataType.FVDimension)

                {

                    // Array.Resize grows the field directly, bypassing the property setter, so no
                    // FVDimensions notification is raised and the count is updated by hand. For
                    // example, 2 dimensions become 3, the copy lands at index 2, and
                    // _FVDimensionsCount becomes 3.
                    Array.Resize(ref _FVDimensions, _FVDimensions.Length + 1);

                    _FVDimensions[_FVDimensions.Length - 1] = new CFVDimension((CFVDimension)obj);

                    // The new child's room path is built from this group's path plus the child's
                    // own node, which places it directly under this group.
                    _FVDimensions[_FVDimensions.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _FVDimensionsCount = (uint)_FVDimensions.Length;

                    isSet = true;

                }

                // The isSet flag from the earlier branch keeps one object from being appended to
                // more than one array.
                if (!isSet && obj.DataType == Constants.EDataType.LocationID)

                {

                    Array.Resize(ref _MemberLocationIDs, _MemberLocationIDs.Length + 1);

                    _MemberLocationIDs[_MemberLocationIDs.Length - 1] = new CLocationID((CLocationID)obj);

                    _MemberLocationIDs[_MemberLocationIDs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _MemberLocationIDsCount = (uint)_MemberLocationIDs.Length;

                    isSet = true;

                }

                if (!isSet && obj.DataType == Constants.EDataType.LocationID)

                {

                    Array.Resize(ref _MemberRoomLocationIDs, _MemberRoomLocationIDs.Length + 1);

                    _MemberRoomLocationIDs[_MemberRoomLocationIDs.Length - 1] = new CLocationID((CLocationID)obj);

                    _MemberRoomLocationIDs[_MemberRoomLocationIDs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _MemberRoomLocationIDsCount = (uint)_MemberRoomLocationIDs.Length;

                    isSet = true;

                }

            }

            else if (!isSet)

            {

                foreach (var item in _FVDimensions)

                {

                    isSet = item.SetRoomObjectByParent(parentlocationid, obj);

                    _FVDimensionsCount = (uint)_FVDimensions.Length;

                    if (isSet)

                        break;

                }

            }

            return isSet;

        }



        /// <summary>
        /// When this group is the parent, every FVDimension whose RoomLocationID equals
        /// rmlocationid is dropped, including duplicates, and the count is resynced. Otherwise the
        /// request is passed down to each FVDimension until one reports a removal. For example, 3
        /// dimensions with one match leave 2 and a count of 2.
        /// </summary>
        public override Boolean RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)

        {

            Boolean removed = false;



            if (this.RoomLocationID.Equals(parentlocationid))

            {

                if (_FVDimensions.Any(x => x.RoomLocationID.Equals(rmlocationid)))

                {

                    // The filtered array is assigned to the field directly, so no FVDimensions
                    // notification is raised.
                    _FVDimensions = _FVDimensions.Where(x => !x.RoomLocationID.Equals(rmlocationid))

                        .Select(y => y)

                        .ToArray();

                    _FVDimensionsCount = (uint)_FVDimensions.Length;

                    removed = true;

                }

            }

            else if (!removed)

            {

                foreach (var item in _FVDimensions)

                {

                    removed = item.RemoveRoomObject(parentlocationid, rmlocationid);

                    if (removed)

                        break;

                }

            }

            return removed;

        }



        /// <summary>
        /// Builds this group's room path and pushes it down to the FVDimension children; a null
        /// nodes leaves everything unchanged. With addNode, a node holding ObjectIndex and the
        /// Group data type is appended, so nodes [P] with ObjectIndex 3 give [P, {3, Group}]. The
        /// result becomes RoomLocationID.IDNode, and each non-null child appends its own node to
        /// it.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, Boolean addNode = true, Boolean addParentNode = false)

        {

            if (nodes == null)

                return;

            var updatedNode = nodes;

            if (addNode)

            {

                // Concat builds a new array, so the caller's nodes array is not modified.
                updatedNode = nodes.Concat(new[] { new CIDNode() { ObjectID = this.ObjectIndex, Type = (uint)DataType } }).ToArray();

            }

            RoomLocationID.IDNode = updatedNode;

            foreach (var child in _FVDimensions)

            {

                if (child != null)

                    child.SetRoomLocationNodes(updatedNode, true, true);

            }

        }



        /// <summary>
        /// The group adds nothing to the stack path; nodes are passed unchanged to each non-null
        /// FVDimension child.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, Boolean addNode = true)

        {

            if (nodes == null)

                return;

            foreach (var child in _FVDimensions)

            {

                if (child != null)

                    child.SetStackLocationNodes(nodes, addNode);

            }

        }



        /// <summary>
        /// Stack lookup never matches the group itself. Only the FVDimension children are asked,
        /// and the first non-null result wins.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)

        {

            CBaseObject stackitem = null;



            if (stackitem == null)

            {

                foreach (var item in _FVDimensions)

                {

                    stackitem = item.GetStackObject(locationid);

                    if (stackitem != null)

                        break;

                }

            }

            return stackitem;

        }



        public override Boolean SetStackObject(CLocationID stacklocationid, CBaseObject obj)

        {

            Boolean isSet = false;



            if (stacklocationid == null)

                return false;

            return isSet;

        }



        /// <summary>
        /// Removes references to locationid from this group and its FVDimension subtrees, and
        /// returns at once for a null locationid. The base goes first, then each FVDimension.
        /// RoomLocationID is then replaced by a fresh CLocationID if it matches, and matching
        /// member ids are dropped.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, Boolean exactMatch = false)

        {

            if (locationid == null)

                return;

            base.RemoveObjectAndChildren(locationid, exactMatch);

            var removed = false;

            for (var i = 0; i < FVDimensions.Length; i++)

            {

                FVDimensions[i].RemoveObjectAndChildren(locationid, exactMatch);

            }

            if (removed)

            {

                FVDimensions = FVDimensions.Where(x => x != null).ToArray();

            }

            if (RoomLocationID.Equals(locationid))

            {

                RoomLocationID = new CLocationID();

            }

            removed = false;

            // Matches are nulled during the loop and compacted afterwards, so the loop's indexes
            // stay valid; assigning through the setter resyncs the count. For example, [A, B, A]
            // with locationid A becomes [null, B, null], then [B] with a count of 1.
            for (var i = 0; i < MemberLocationIDs.Length; i++)

            {

                if (MemberLocationIDs[i].Equals(locationid))

                {

                    MemberLocationIDs[i] = null;

                    removed = true;

                }

            }

            if (removed)

            {

                MemberLocationIDs = MemberLocationIDs.Where(x => x != null).ToArray();

            }

            removed = false;

            for (var i = 0; i < MemberRoomLocationIDs.Length; i++)

            {

                if (MemberRoomLocationIDs[i].Equals(locationid))

                {

                    MemberRoomLocationIDs[i] = null;

                    removed = true;

                }

            }

            if (removed)

            {

                MemberRoomLocationIDs = MemberRoomLocationIDs.Where(x => x != null).ToArray();

            }

        }



        /// <summary>
        /// Sets a property by name. The cast must match the property's exact type or an
        /// InvalidCastException is thrown; a boxed Int32 for Type is one example. The setters keep
        /// their null and validation rules, unknown names go to the base, and handled names return
        /// true even when the setter rejects the value.
        /// </summary>
        public override Boolean SetObjectProperty(String name, Object obj)

        {

            var isSet = true;

            switch (name)

            {

                case "Name": Name = (String)obj; break;

                case "Type": Type = (UInt32)obj; break;

                case "IsSelected": IsSelected = (Boolean)obj; break;

                case "SubroomID": SubroomID = (UInt32)obj; break;

                case "ControlGroup": ControlGroup = (Boolean)obj; break;

                case "Expanded": Expanded = (Boolean)obj; break;

                case "HideRoute": HideRoute = (Boolean)obj; break;

                case "FVDimensions": FVDimensions = (CFVDimension[])obj; break;

                case "RoomLocationID": RoomLocationID = (CLocationID)obj; break;

                case "MemberLocationIDs": MemberLocationIDs = (CLocationID[])obj; break;

                case "MemberRoomLocationIDs": MemberRoomLocationIDs = (CLocationID[])obj; break;

                default: isSet = base.SetObjectProperty(name, obj); break;

            }

            return isSet;

        }



        /// <summary>
        /// Returns values by name. Arrays and RoomLocationID are the live instances, so a caller
        /// that edits them changes this group.
        /// </summary>
        public override Object GetObjectProperty(String name)

        {

            switch (name)

            {

                case "Name": return Name;

                case "Type": return Type;

                case "IsSelected": return IsSelected;

                case "SubroomID": return SubroomID;

                case "ControlGroup": return ControlGroup;

                case "Expanded": return Expanded;

                case "HideRoute": return HideRoute;

                case "FVDimensions": return FVDimensions;

                case "RoomLocationID": return RoomLocationID;

                case "MemberLocationIDs": return MemberLocationIDs;

                case "MemberRoomLocationIDs": return MemberRoomLocationIDs;

                default: return base.GetObjectProperty(name);

            }

        }



        /// <summary>
        /// Writes this group as one child element of rootNode and returns false for a null rootNode
        /// or when a nested write fails.
        /// </summary>
        public override Boolean ToXml(ref XElement rootNode, String name = "", UInt32 index = 0)

        {

            if (rootNode == null)

                return false;

            var succeeded = false;



            // Initial node

            try

            {

                // The element is named "Group", or name plus "_Group" when a name is given, so
                // "Main" gives "Main_Group". XmlArrayIndex records the group's slot when it is
                // written as part of an array.
                var groupElement = new XElement(String.IsNullOrEmpty(name) ? "Group" : name + "_Group");

                groupElement.SetAttributeValue("XmlArrayIndex", index);

                // Base fields go into the same element first. A base failure returns before
                // anything is added to rootNode.
                succeeded = base.ToXml(ref groupElement);

                if (!succeeded)

                    return succeeded;

                groupElement.SetAttributeValue("Name", Name);

                groupElement.SetAttributeValue("Type", Type);

                groupElement.SetAttributeValue("IsSelected", IsSelected);

                groupElement.SetAttributeValue("SubroomID", SubroomID);

                groupElement.SetAttributeValue("ControlGroup", ControlGroup);

                groupElement.SetAttributeValue("Expanded", Expanded);

                groupElement.SetAttributeValue("HideRoute", HideRoute);

                // Attributes that FromXml did not recognise are written back, so they survive a
                // load followed by a save.
                foreach (var item in _UnknownAttributes)

                {

                    groupElement.SetAttributeValue(item.Name, item.Value);

                }

                // The count attribute is written even when it is zero; FromXml reads it before the
                // elements to size the array.
                groupElement.SetAttributeValue("_FVDimensionsCount", _FVDimensionsCount);

                if (_FVDimensionsCount > 0)

                {

                    var FVDimensionsElement = new XElement("FVDimensions");

                    // The loop is bounded by the count field, which matches the array length as
                    // long as the setters and append/remove paths maintain it. Null slots are
                    // skipped, but each element written carries its own index, so FromXml can put
                    // it back in the same slot.
                    for (uint i = 0; i < _FVDimensionsCount; i++)

                    {

                        if (FVDimensions[i] == null)

                            continue;

                        succeeded = FVDimensions[i].ToXml(ref FVDimensionsElement, "FVDimensions", i);

                        if (!succeeded)

                            return succeeded;

                    }

                    groupElement.Add(FVDimensionsElement);

                }

                if (RoomLocationID != null)

                {

                    // Written through the location id's own ToXml under the name "RoomLocationID";
                    // FromXml accepts that name and the "_LocationID" suffixed form.
                    succeeded = RoomLocationID.ToXml(ref groupElement, "RoomLocationID");

                    if (!succeeded)

                        return succeeded;

                }

                groupElement.SetAttributeValue("_MemberLocationIDsCount", _MemberLocationIDsCount);

                if (_MemberLocationIDsCount > 0)

                {

                    var MemberLocationIDsElement = new XElement("MemberLocationIDs");

                    for (uint i = 0; i < _MemberLocationIDsCount; i++)

                    {

                        if (MemberLocationIDs[i] == null)

                            continue;

                        succeeded = MemberLocationIDs[i].ToXml(ref MemberLocationIDsElement, "MemberLocationIDs", i);

                        if (!succeeded)

                            return succeeded;

                    }

                    groupElement.Add(MemberLocationIDsElement);

                }

                groupElement.SetAttributeValue("_MemberRoomLocationIDsCount", _MemberRoomLocationIDsCount);

                if (_MemberRoomLocationIDsCount > 0)

                {

                    var MemberRoomLocationIDsElement = new XElement("MemberRoomLocationIDs");

                    for (uint i = 0; i < _MemberRoomLocationIDsCount; i++)

                    {

                        if (MemberRoomLocationIDs[i] == null)

                            continue;

                        succeeded = MemberRoomLocationIDs[i].ToXml(ref MemberRoomLocationIDsElement, "MemberRoomLocationIDs", i);

                        if (!succeeded)

                            return succeeded;

                    }

                    groupElement.Add(MemberRoomLocationIDsElement);

                }

                // Child elements that the last load did not recognise are appended after the known
                // ones.
                foreach (var item in _UnknownNodes)

                {

                    groupElement.Add(item);

                }

                // The group element is attached only at the end, so an early return or a caught
                // ArgumentException leaves no partial group in rootNode.
                rootNode.Add(groupElement);

            }

            catch (ArgumentException)

            {

                succeeded = false;

            }

            return succeeded;

        }



        /// <summary>
        /// Loads this group from rootNode. Attributes set the scalars and counts; child elements
        /// fill the base, the arrays and RoomLocationID; anything unrecognised is kept for ToXml.
        /// With isCopy, Name and RoomLocationID keep their current values. A nested failure returns
        /// false, while conversion errors are not caught and propagate.
        /// </summary>
        public override Boolean FromXml(XElement rootNode, String name = "", Boolean isCopy = false, Boolean sendNotifications = true)

        {

            Constants.InitPropertyTypeMapping();

            if (rootNode == null)

                return false;

            var succeeded = true;

            UInt32 index = 0;

            // Leftovers from a previous load are cleared so they are not written out twice.
            _UnknownAttributes.Clear();

            _UnknownNodes.Clear();

            if (!sendNotifications)

            {

                // With sendNotifications false, the base _SendNotification flag is cleared for the
                // whole load; it is restored in finally, and one combined notification follows.
                this._SendNotification = false;

            }

            try
            {
            foreach (var item in rootNode.Attributes())

            {

                switch (item.Name.LocalName)

                {

                    case "Name":

                        // Empty or whitespace attribute values are skipped and the property keeps
                        // its current value. Name is also skipped when loading a copy.
                        if (!isCopy && !String.IsNullOrEmpty(item.Value) && !String.IsNullOrWhiteSpace(item.Value))

                            Name = Convert.ToString(item.Value);

                        break;

                    case "Type":

                        // Convert.ToUInt32 throws on non-numeric text, and the exception leaves
                        // this method after the finally block has run.
                        if (!String.IsNullOrEmpty(item.Value) && !String.IsNullOrWhiteSpace(item.Value))

                            Type = Convert.ToUInt32(item.Value);

                        break;

                    case "IsSelected":

                        if (!String.IsNullOrEmpty(item.Value) && !String.IsNullOrWhiteSpace(item.Value))

                            IsSelected = Convert.ToBoolean(item.Value);

                        break;

                    case "SubroomID":

                        if (!String.IsNullOrEmpty(item.Value) && !String.IsNullOrWhiteSpace(item.Value))

                            SubroomID = Convert.ToUInt32(item.Value);

                        break;

                    case "ControlGroup":

                        if (!String.IsNullOrEmpty(item.Value) && !String.IsNullOrWhiteSpace(item.Value))

                            ControlGroup = Convert.ToBoolean(item.Value);

                        break;

                    case "Expanded":

                        if (!String.IsNullOrEmpty(item.Value) && !String.IsNullOrWhiteSpace(item.Value))

                            Expanded = Convert.ToBoolean(item.Value);

                        break;

                    case "HideRoute":

                        if (!String.IsNullOrEmpty(item.Value) && !String.IsNullOrWhiteSpace(item.Value))

                            HideRoute = Convert.ToBoolean(item.Value);

                        break;

                    // All attributes are processed before any element, so these counts are known
                    // when the matching container element is read.
                    case "_FVDimensionsCount":

                        if (!String.IsNullOrEmpty(item.Value) && !String.IsNullOrWhiteSpace(item.Value))

                            _FVDimensionsCount = Convert.ToUInt32(item.Value);

                        break;

                    case "_MemberLocationIDsCount":

                        if (!String.IsNullOrEmpty(item.Value) && !String.IsNullOrWhiteSpace(item.Value))

                            _MemberLocationIDsCount = Convert.ToUInt32(item.Value);

                        break;

                    case "_MemberRoomLocationIDsCount":

                        if (!String.IsNullOrEmpty(item.Value) && !String.IsNullOrWhiteSpace(item.Value))

                            _MemberRoomLocationIDsCount = Convert.ToUInt32(item.Value);

                        break;

                    case "XmlArrayIndex":

                        if (!String.IsNullOrEmpty(item.Value) && !String.IsNullOrWhiteSpace(item.Value))

                            index = Convert.ToUInt32(item.Value);

                        break;

                    default:

                        _UnknownAttributes.Add(item);

                        break;

                }

            }

            foreach (var node in rootNode.Elements())

            {

                // Only child elements are read; text and comment nodes are skipped.
                var element = node;

                switch (element.Name.LocalName)

                {

                    case "BaseObject": case "BaseObject_BaseObject":

                        // Base fields are read from the nested BaseObject element using the same
                        // isCopy flag.
                        succeeded = base.FromXml(element, "", isCopy);

                        if (!succeeded)

                            return succeeded;

                        break;

                    case "FVDimensions": case "FVDimensions_FVDimension":

                        // The count is capped by the number of child elements in the container, so
                        // a count of 5 with only 3 children gives 3.
                        _FVDimensionsCount = BoundedCount(_FVDimensionsCount, element);

                        // The array is reallocated, with every slot null, only when its length
                        // differs; otherwise the existing elements are updated in place.
                        if (FVDimensions.Length != _FVDimensionsCount)

                        {

                            this.FVDimensions = new CFVDimension[_FVDimensionsCount];

                        }

                        foreach (var elem in element.Elements())

                        {

                            var newElem = elem;

                            switch (newElem.Name.LocalName)

                            {

                                case "FVDimensions": case "FVDimensions_FVDimension":

                                    // Each child's XmlArrayIndex chooses its slot, so element
                                    // order in the file does not matter. Indexes beyond the array
                                    // are ignored, and an empty slot gets a new element before
                                    // loading.
                                    index = Convert.ToUInt32(newElem.Attributes("XmlArrayIndex").FirstOrDefault().Value);

                                    if (index >= FVDimensions.Length)

                                        break;

                                    if (FVDimensions[index] == null)

                                        this.FVDimensions[index] = new CFVDimension();

                                    succeeded = FVDimensions[index].FromXml(newElem);

                                    if (!succeeded)

                                        return succeeded;

                                    break;

                                default:

                                    _UnknownNodes.Add(elem);

                                    break;

                            }

                        }

                        break;

                    case "RoomLocationID": case "RoomLocationID_LocationID":

                        // A copy keeps its own RoomLocationID.
                        if (isCopy)

                            break;

                        // Loaded into the existing RoomLocationID instance.
                        succeeded = RoomLocationID.FromXml(element, "", isCopy);

                        if (!succeeded)

                            return succeeded;

                        break;

                    case "MemberLocationIDs": case "MemberLocationIDs_LocationID":

                        // Same bounded sizing and index-based placement as the FVDimensions
                        // container.
                        _MemberLocationIDsCount = BoundedCount(_MemberLocationIDsCount, element);

                        if (MemberLocationIDs.Length != _MemberLocationIDsCount)

                        {

                            this.MemberLocationIDs = new CLocationID[_MemberLocationIDsCount];

                        }

                        foreach (var elem in element.Elements())

                        {

                            var newElem = elem;

                            switch (newElem.Name.LocalName)

                            {

                                case "MemberLocationIDs": case "MemberLocationIDs_LocationID":

                                    index = Convert.ToUInt32(newElem.Attributes("XmlArrayIndex").FirstOrDefault().Value);

                                    if (index >= MemberLocationIDs.Length)

                                        break;

                                    if (MemberLocationIDs[index] == null)

                                        this.MemberLocationIDs[index] = new CLocationID();

                                    succeeded = MemberLocationIDs[index].FromXml(newElem);

                                    if (!succeeded)

                                        return succeeded;

                                    break;

                                default:

                                    _UnknownNodes.Add(elem);

                                    break;

                            }

                        }

                        break;

                    case "MemberRoomLocationIDs": case "MemberRoomLocationIDs_LocationID":

                        // Same bounded sizing and index-based placement as the FVDimensions
                        // container.
                        _MemberRoomLocationIDsCount = BoundedCount(_MemberRoomLocationIDsCount, element);

                        if (MemberRoomLocationIDs.Length != _MemberRoomLocationIDsCount)

                        {

                            this.MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];

                        }

                        foreach (var elem in element.Elements())

                        {

                            var newElem = elem;

                            switch (newElem.Name.LocalName)

                            {

                                case "MemberRoomLocationIDs": case "MemberRoomLocationIDs_LocationID":

                                    index = Convert.ToUInt32(newElem.Attributes("XmlArrayIndex").FirstOrDefault().Value);

                                    if (index >= MemberRoomLocationIDs.Length)

                                        break;

                                    if (MemberRoomLocationIDs[index] == null)

                                        this.MemberRoomLocationIDs[index] = new CLocationID();

                                    succeeded = MemberRoomLocationIDs[index].FromXml(newElem);

                                    if (!succeeded)

                                        return succeeded;

                                    break;

                                default:

                                    _UnknownNodes.Add(elem);

                                    break;

                            }

                        }

                        break;

                    default:

                        // Unknown top-level elements are kept so ToXml can write them back.
                        _UnknownNodes.Add(node);

                        break;

                }

            }

            }
            finally
            {
                // Runs even when a conversion throws, so the notification flag is not left
                // cleared.
                if (!sendNotifications)
                    this._SendNotification = true;
            }
            if (!sendNotifications)

            {

                this._SendNotification = true;

                // After a silent load, one "CGroup" change is raised in place of one notification
                // per property.
                OnPropertyChanged("CGroup");

            }

            return succeeded;

        }



        /// <summary>
        /// Drops the unknown XML kept by FromXml for this group and its RoomLocationID; the
        /// FVDimension and member children keep theirs.
        /// </summary>
        public override void ClearExtraNodes()

        {

            _UnknownNodes.Clear();

            _UnknownAttributes.Clear();

            RoomLocationID.ClearExtraNodes();

        }



        /// <summary>
        /// Null names and names longer than 64 characters (NameMax) fail; every other string
        /// passes.
        /// </summary>
        protected static Boolean IsValidName(String name)

        {

            var isValid = true;



            if (name == null ||

                name.Length < 0 ||

                name.Length > 64)

            {

                isValid = false;

            }

            return isValid;

        }



        /// <summary>
        /// Passes any value from 0 to 655350 (TypeMax). The Type setter clamps before calling this,
        /// so only direct callers can get false.
        /// </summary>
        protected static Boolean IsValidType(UInt32 type)

        {

            var isValid = true;

            if (type < 0 || type > 655350)

            {

                isValid = false;

            }

            else if ((type % 1 != 0) && type != 655350)

            {

                isValid = false;

            }

            return isValid;

        }



        /// <summary>
        /// Both Boolean values pass; the checks for ControlGroup, Expanded and HideRoute below
        /// behave the same way.
        /// </summary>
        protected static Boolean IsValidIsSelected(Boolean isselected)

        {

            var isValid = true;



            if (isselected == false || isselected == true) { }

            else

            {

                return false;

            }

            return isValid;

        }



        /// <summary>
        /// Every UInt32 lies within SubroomIDMin..SubroomIDMax, so any value passes.
        /// </summary>
        protected static Boolean IsValidSubroomID(UInt32 subroomid)

        {

            var isValid = true;

            if (subroomid < 0 || subroomid > UInt32.MaxValue)

            {

                isValid = false;

            }

            else if ((subroomid % 1 != 0) && subroomid != UInt32.MaxValue)

            {

                isValid = false;

            }

            return isValid;

        }



        protected static Boolean IsValidControlGroup(Boolean controlgroup)

        {

            var isValid = true;



            if (controlgroup == false || controlgroup == true) { }

            else

            {

                return false;

            }

            return isValid;

        }



        protected static Boolean IsValidExpanded(Boolean expanded)

        {

            var isValid = true;



            if (expanded == false || expanded == true) { }

            else

            {

                return false;

            }

            return isValid;

        }



        protected static Boolean IsValidHideRoute(Boolean hideroute)

        {

            var isValid = true;



            if (hideroute == false || hideroute == true) { }

            else

            {

                return false;

            }

            return isValid;

        }



        /// <summary>
        /// Returns the smaller of the stored count and the container's child-element count, so
        /// count 4 with 2 children gives 2 and count 1 with 2 children gives 1. FromXml thus never
        /// sizes an array larger than the elements present.
        /// </summary>
        private static UInt32 BoundedCount(UInt32 count, XElement element)

        {

            var available = (UInt32)element.Elements().Count();

            return count < available ? count : available;

        }



        /// <summary>
        /// Allocates _FVDimensions from the current count with a default element in each slot. It
        /// writes the field directly, so no notification is raised and the count is not recomputed.
        /// </summary>
        void SetFVDimensionsArray()

        {

            this._FVDimensions = new CFVDimension[_FVDimensionsCount];

            for (var i = 0; i < _FVDimensionsCount; i++)

            {

                this._FVDimensions[i] = new CFVDimension();

            }

        }



        /// <summary>
        /// Same as SetFVDimensionsArray, for the member location ids.
        /// </summary>
        void SetMemberLocationIDsArray()

        {

            this._MemberLocationIDs = new CLocationID[_MemberLocationIDsCount];

            for (var i = 0; i < _MemberLocationIDsCount; i++)

            {

                this._MemberLocationIDs[i] = new CLocationID();

            }

        }



        /// <summary>
        /// Same as SetFVDimensionsArray, for the member room location ids.
        /// </summary>
        void SetMemberRoomLocationIDsArray()

        {

            this._MemberRoomLocationIDs = new CLocationID[_MemberRoomLocationIDsCount];

            for (var i = 0; i < _MemberRoomLocationIDsCount; i++)

            {

                this._MemberRoomLocationIDs[i] = new CLocationID();

            }

        }



        /// <summary>
        /// Element-by-element comparison that depends on order. A null other or a length mismatch
        /// gives false, and two empty arrays are equal. For example, [A, B] against [B, A] is
        /// false.
        /// </summary>
        public Boolean FVDimensionsEquals(CFVDimension[] other)

        {

            bool isEqual = true;



            if (other == null || FVDimensions.Length != other.Length)

            {

                return false;

            }

            for (var i = 0; i < other.Length; i++)

            {

                isEqual = FVDimensions[i].Equals(other[i]);

                if (!isEqual)

                    break;

            }

            return isEqual;

        }



        /// <summary>
        /// Delegates to CLocationID.Equals; Equals above calls RoomLocationID.Equals directly
        /// instead of going through this.
        /// </summary>
        public Boolean RoomLocationIDEquals(CLocationID other)

        {

            return RoomLocationID.Equals(other);

        }



        /// <summary>
        /// Same order-sensitive comparison as FVDimensionsEquals, for the member location ids.
        /// </summary>
        public Boolean MemberLocationIDsEquals(CLocationID[] other)

        {

            bool isEqual = true;



            if (other == null || MemberLocationIDs.Length != other.Length)

            {

                return false;

            }

            for (var i = 0; i < other.Length; i++)

            {

                isEqual = MemberLocationIDs[i].Equals(other[i]);

                if (!isEqual)

                    break;

            }

            return isEqual;

        }



        /// <summary>
        /// Same order-sensitive comparison as FVDimensionsEquals, for the member room location ids.
        /// </summary>
        public Boolean MemberRoomLocationIDsEquals(CLocationID[] other)

        {

            bool isEqual = true;



            if (other == null || MemberRoomLocationIDs.Length != other.Length)

            {

                return false;

            }

            for (var i = 0; i < other.Length; i++)

            {

                isEqual = MemberRoomLocationIDs[i].Equals(other[i]);

                if (!isEqual)

                    break;

            }

            return isEqual;

        }



        /// <summary>
        /// Searches FVDimensions, then RoomLocationID, then MemberLocationIDs, then
        /// MemberRoomLocationIDs, and the first non-null result wins. A location resolved inside an
        /// FVDimension subtree therefore shadows a match in the member arrays.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)

        {

            CBaseObject retItem = null;

            if (retItem == null)

            {

                for (var i = 0; i < _FVDimensions.Length; i++)

                {

                    retItem = FVDimensions[i].GetObject(locationid);

                    if (retItem != null)

                        break;

                }

            }

            if (retItem == null)

            {

                retItem = RoomLocationID.GetObject(locationid);

            }

            if (retItem == null)

            {

                for (var i = 0; i < _MemberLocationIDs.Length; i++)

                {

                    retItem = MemberLocationIDs[i].GetObject(locationid);

                    if (retItem != null)

                        break;

                }

            }

            if (retItem == null)

            {

                for (var i = 0; i < _MemberRoomLocationIDs.Length; i++)

                {

                    retItem = MemberRoomLocationIDs[i].GetObject(locationid);

                    if (retItem != null)

                        break;

                }

            }

            return retItem;

        }



        /// <summary>
        /// Room-tree search that returns Object and covers FVDimensions, MemberLocationIDs and
        /// MemberRoomLocationIDs but not RoomLocationID; GetRoomObject above runs its own search
        /// instead.
        /// </summary>
        protected override Object GetRoomObjectFromChild(CLocationID roomlocationid)

        {

            Object retObj = null;

            if (retObj == null)

            {

                for (var i = 0; i < _FVDimensions.Length; i++)

                {

                    retObj = FVDimensions[i].GetRoomObject(roomlocationid);

                    if (retObj != null)

                        break;

                }

            }

            if (retObj == null)

            {

                for (var i = 0; i < _MemberLocationIDs.Length; i++)

                {

                    retObj = MemberLocationIDs[i].GetRoomObject(roomlocationid);

                    if (retObj != null)

                        break;

                }

            }

            if (retObj == null)

            {

                for (var i = 0; i < _MemberRoomLocationIDs.Length; i++)

                {

                    retObj = MemberRoomLocationIDs[i].GetRoomObject(roomlocationid);

                    if (retObj != null)

                        break;

                }

            }

            return retObj;

        }



        /// <summary>
        /// Returns the same instance as RoomLocationID, not a copy.
        /// </summary>
        public CLocationID LocationID { get { return RoomLocationID; } }

        /// <summary>
        /// Shows the name when one is set; a null or empty name falls back to the base text.
        /// </summary>
        public override String ToString()

        {

            if (!String.IsNullOrEmpty(Name))

                return Name;

            return base.ToString();

        }

    }

}
