/*
 * Models one line in an object tree: a hide-route flag, two child arrays (dimensions and elbows)
 * and five location IDs, one of which is this line's own room address. Lookups and edits addressed
 * by a location ID come in three families (plain, room and stack). Each family either answers here
 * or walks the children in a fixed order: dimensions first, then, in some searches, the location
 * IDs, then elbows. The first match wins. The two count fields mirror the array lengths and are
 * refreshed by the array setters and by structural edits. ToXml writes the line as attributes plus
 * child elements, and FromXml reads them back, capping the counts to the child elements found and
 * keeping unrecognised attributes and elements so they are written out again.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace WeldeNor
{
    /// <summary>
    /// Defines a line made of dimensions and elbows, linked to room locations
    /// </summary>
    public class CFVLine : CBaseObject, INotifyPropertyChanged
    {
        #region Private Variables
        /// <summary>
        /// Backing field for HideRoute; false after SetDefaultValues.
        /// </summary>
        private bool _HideRoute;
        /// <summary>
        /// An Array of CFVDimension objects
        /// </summary>
        private CFVDimension[] _FVDimensions;
        /// <summary>
        /// The raw count of Dimensions. Note that the actual number of Dimensions may be different.
        /// </summary>
        private uint _FVDimensionsCount;
        /// <summary>
        /// All location IDs start as fresh instances, so the methods that call them directly
        /// (SetDefaultValues, Equals, the lookup chains) have an object to work on from
        /// construction.
        /// </summary>
        private CLocationID _LeftRoomLocationID = new CLocationID();
        private CLocationID _LeftParentRoomLocationID = new CLocationID();
        private CLocationID _RightRoomLocationID = new CLocationID();
        private CLocationID _RightParentRoomLocationID = new CLocationID();
        /// <summary>
        /// This line's own address in the room tree. SetRoomLocationNodes fills its IDNode path,
        /// GetRoomObject and SetRoomObject compare incoming IDs against it, and
        /// SetRoomObjectByParent uses it as the parent prefix for new children.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();
        /// <summary>
        /// An Array of CFVLineElbow objects
        /// </summary>
        private CFVLineElbow[] _FVLineElbows;
        /// <summary>
        /// The raw count of CFVLineElbow objects. Note that the actual number of CFVLineElbows may be different.
        /// </summary>
        private uint _FVLineElbowsCount;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CFVLine() : base()
        {
            // Both arrays are assigned through their properties, so each count is derived from the
            // array length and a change notification is raised. SetDefaultValues then repeats the
            // same reset.
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            _FVLineElbowsCount = 0;
            FVLineElbows = new CFVLineElbow[_FVLineElbowsCount];

            // Runs after base() and the empty-array setup, so SetDefaultValues always finds
            // non-null arrays to rebuild.
            SetDefaultValues();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="fvline"></param>
        public CFVLine(CFVLine fvline) : this()
        {
            // this() first gives every field its default and a non-null instance, and SetValues
            // then overwrites them with deep copies of fvline's children.
            SetValues(fvline);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        public CFVLine(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }
      
        #endregion

        #region Public Properties
        /// <summary>
        /// DataType
        /// </summary>
        public override Constants.EDataType DataType
        {
            // Identifies the object kind. SetRoomLocationNodes stores it as the node Type, and
            // parent objects compare DataType values to decide which array a new child joins.
            get => Constants.EDataType.FVLine;
        }

        /// <summary>
        /// HideRoute
        /// <remarks>HideRoute will state whether or not the route is hidden. False = route is showing, True = route is hidden </remarks>
        /// </summary>
        public virtual bool HideRoute
        {
            get => _HideRoute;
            set
            {
                // An unchanged value returns before validation and raises no notification, so
                // repeated sets of the same flag are silent.
                if (value == _HideRoute)
                {
                    return;
                }

                bool nValue = value;
                if (IsValidHideRoute(nValue))
                {
                    _HideRoute = nValue;
                }
                OnPropertyChanged(nameof(HideRoute));
            }
        }

        /// <summary>
        /// FVDimensions
        /// <remarks>An Array of CFVDimension objects</remarks>
        /// </summary>
        public CFVDimension[] FVDimensions
        {
            get => _FVDimensions;
            set
            {
                // A null array is ignored, so the field and its count never become null or zero
                // through a null assignment. For example, assigning null after three dimensions
                // leaves all three in place.
                if (value == null) return;

                _FVDimensions = value;
                // The count follows the new array. For example, an array of length 4 sets
                // _FVDimensionsCount to 4, which ToXml then writes out and loops over.
                _FVDimensionsCount = (uint)value.Length;
                OnPropertyChanged(nameof(FVDimensions));
            }
        }

        /// <summary>
        /// LeftRoomLocationID
        /// </summary>
        public CLocationID LeftRoomLocationID
        {
            get => _LeftRoomLocationID;
            set
            {
                // Stores the given instance itself rather than a copy, so later edits to the
                // caller's object show here. Unlike the array setters, there is no null check.
                _LeftRoomLocationID = value;
                OnPropertyChanged(nameof(LeftRoomLocationID));
            }
        }

        /// <summary>
        /// LeftParentRoomLocationID
        /// </summary>
        public CLocationID LeftParentRoomLocationID
        {
            get => _LeftParentRoomLocationID;
            set
            {
                // Same as LeftRoomLocationID: the reference is stored as given and a change is
                // announced.
                _LeftParentRoomLocationID = value;
                OnPropertyChanged(nameof(LeftParentRoomLocationID));
            }
        }

        /// <summary>
        /// RightRoomLocationID
        /// </summary>
        public CLocationID RightRoomLocationID
        {
            get => _RightRoomLocationID;
            set
            {
                // Same pattern: the reference is stored and PropertyChanged is raised with the
                // property name.
                _RightRoomLocationID = value;
                OnPropertyChanged(nameof(RightRoomLocationID));
            }
        }

        /// <summary>
        /// RightParentRoomLocationID
        /// </summary>
        public CLocationID RightParentRoomLocationID
        {
            get => _RightParentRoomLocationID;
            set
            {
                // Same pattern as the other location setters.
                _RightParentRoomLocationID = value;
                OnPropertyChanged(nameof(RightParentRoomLocationID));
            }
        }

        /// <summary>
        /// RoomLocationID
        /// </summary>
        public CLocationID RoomLocationID
        {
            get => _RoomLocationID;
            set
            {
                // Replacing this reference does not update the children's paths. Only
                // SetRoomLocationNodes writes paths down to the dimensions and elbows.
                _RoomLocationID = value;
                OnPropertyChanged(nameof(RoomLocationID));
            }
        }

        /// <summary>
        /// FVLineElbows
        /// <remarks> An Array of CFVLineElbow objects.</remarks>
        /// </summary>
        public CFVLineElbow[] FVLineElbows
        {
            // Elbow array accessor. The setter below follows the same null-ignore and
            // count-refresh rule as FVDimensions.
            get => _FVLineElbows;
            set
            {
                if (value == null) return;

                _FVLineElbows = value;
                // For example, assigning a two-element array sets _FVLineElbowsCount to 2.
                _FVLineElbowsCount = (uint)value.Length;
                OnPropertyChanged(nameof(FVLineElbows));
            }
        }

        /// <summary>
        /// HideRouteMax
        /// </summary>
        public static bool HideRouteMax
        {
            // The HideRoute* static members below describe the flag for generic property handling:
            // it ranges from false to true, its default is false (matching SetDefaultValues) and
            // it is not read-only.
            get => true;
        }

        /// <summary>
        /// HideRouteMin
        /// </summary>
        public static bool HideRouteMin
        {
            get => false;
        }

        /// <summary>
        /// HideRouteDefault
        /// </summary>
        public static bool HideRouteDefault
        {
            get => false;
        }

        /// <summary>
        /// HideRouteIncrement
        /// </summary>
        public static bool HideRouteIncrement
        {
            get => true;
        }

        /// <summary>
        /// HideRoutePrecision
        /// </summary>
        public static byte HideRoutePrecision
        {
            get => 1;
        }

        /// <summary>
        /// HideRouteReadOnly
        /// </summary>
        public static bool HideRouteReadOnly
        {
            get => false;
        }

        /// <summary>
        /// HideRouteArrayCount
        /// </summary>
        public static uint HideRouteArrayCount
        {
            get => 0;
        }

        /// <summary>
        /// HideRouteDescription
        /// </summary>
        public static string HideRouteDescription
        {
            // The same text as the HideRoute remarks, exposed as data so it can be shown wherever
            // the property is described.
            get => "HideRoute will state whether or not the route is hidden. False = route is showing, True = route is hidden";
        }

        /// <summary>
        /// HideRoutePropertyID
        /// </summary>
        public static uint HideRoutePropertyID
        {
            // The numeric key that the GetValue, SetValue, room and stack variants compare
            // propertyid against to pick out HideRoute. Any other ID goes to the base class or to
            // a child.
            get => 289;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// SetDefaultValues
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults are applied first, then this class's fields. The arrays are reset to
            // length zero through their setters, so the fill loops below run zero times as
            // written. If the count were nonzero, each slot would receive a default child whose
            // ObjectIndex equals its slot.
            base.SetDefaultValues();

            HideRoute = false;
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (int i = 0; i < _FVDimensions.Length; i++)
            {
                FVDimensions[i] = new CFVDimension();
                FVDimensions[i].SetDefaultValues();
                FVDimensions[i].ObjectIndex = (uint)i;
            }
            // The location IDs are reset in place rather than replaced, so any outside reference
            // to these instances sees the reset values.
            LeftRoomLocationID.SetDefaultValues();
            LeftParentRoomLocationID.SetDefaultValues();
            RightRoomLocationID.SetDefaultValues();
            RightParentRoomLocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
            _FVLineElbowsCount = 0;
            FVLineElbows = new CFVLineElbow[_FVLineElbowsCount];
            // Like the dimension loop, this covers every slot of the freshly allocated elbow
            // array, giving slot i an elbow with ObjectIndex i.
            for (int i = 0; i < _FVLineElbows.Length; i++)
            {
                FVLineElbows[i] = new CFVLineElbow();
                FVLineElbows[i].SetDefaultValues();
                FVLineElbows[i].ObjectIndex = (uint)i;
            }
        }

        /// <summary>
        /// SetValues
        /// </summary>
        /// <param name="obj"></param>
        public override void SetValues(CBaseObject obj)
        {
            // Any object that is not a CFVLine is ignored without an error, and nothing is copied,
            // including base state.
            if (obj is not CFVLine pObject) return;

            base.SetValues(pObject);
            HideRoute = pObject.HideRoute;
            // Each child is rebuilt through its copy constructor into a new array, so the two
            // lines share no dimension or elbow objects. Assigning through the property also
            // updates the count.
            FVDimensions = new CFVDimension[pObject.FVDimensions.Length];
            for (int i = 0; i < FVDimensions.Length; i++)
            {
                FVDimensions[i] = new CFVDimension(pObject.FVDimensions[i]);
            }
            // The location IDs are copied into this line's existing instances instead of sharing
            // pObject's, so the references held here keep their identity.
            LeftRoomLocationID.SetValues(pObject.LeftRoomLocationID);
            LeftParentRoomLocationID.SetValues(pObject.LeftParentRoomLocationID);
            RightRoomLocationID.SetValues(pObject.RightRoomLocationID);
            RightParentRoomLocationID.SetValues(pObject.RightParentRoomLocationID);
            RoomLocationID.SetValues(pObject.RoomLocationID);
            // Elbows are deep-copied the same way as dimensions, into a new array whose length
            // matches the source.
            FVLineElbows = new CFVLineElbow[pObject.FVLineElbows.Length];
            for (int i = 0; i < FVLineElbows.Length; i++)
            {
                FVLineElbows[i] = new CFVLineElbow(pObject.FVLineElbows[i]);
            }
        }
        /// <summary>
        /// Determines if the current object equals the passed in object
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            // Compares in order: type, base state, flag, then each array element by element, then
            // the location IDs. The arrays are matched by position, so the same children in a
            // different order compare unequal, and two empty arrays compare equal.
            return other is CFVLine that
                && base.Equals(other)
                && HideRoute.Equals((object)that.HideRoute)
                && FVDimensionsEquals(that._FVDimensions)
                && LeftRoomLocationID.Equals((object)that.LeftRoomLocationID)
                && LeftParentRoomLocationID.Equals((object)that.LeftParentRoomLocationID)
                && RightRoomLocationID.Equals((object)that.RightRoomLocationID)
                && RightParentRoomLocationID.Equals((object)that.RightParentRoomLocationID)
                && RoomLocationID.Equals((object)that.RoomLocationID)
                && FVLineElbowsEquals(that._FVLineElbows);
        }

        public override int GetHashCode()
        {
            // The hash uses only base state. Lines that are equal here also pass base.Equals, so
            // the hash stays consistent with Equals as long as the base pair is consistent.
            return base.GetHashCode();
        }

        /// <summary>
        /// IsValid
        /// <para>This function determines if the object values are valid</para>
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // Combines the base check with the HideRoute check. The && short-circuits, so once the
            // base reports false, the flag is not checked.
            bool valid = base.IsValid();

            valid = valid && IsValidHideRoute(HideRoute);

            return valid;
        }

        /// <summary>
        /// GetObject
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // Searches only the children and location IDs through GetObjectFromChild. A null
            // result means nothing under this line matches locationid.
            CBaseObject objfound = GetObjectFromChild(locationid);

            return objfound;
        }

        /// <summary>
        /// SetObject
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // Returns false for a null ID or when no child matches. Otherwise the match keeps its
            // identity and receives obj's values through SetValues.
            bool setsuccessful = false;
            if (locationid == null)
            {
                return false;
            }
            var objfound = GetObject(locationid);
            if (objfound != null)
            {
                objfound.SetValues(obj);
                setsuccessful = true;
            }

            return setsuccessful;
        }

        /// <summary>
        /// SetRoomObject
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool setsuccessful = false;
            if (roomlocationid == null)
            {
                return false;
            }
            // When the ID is this line's own room address, obj's values are copied into this line.
            // Otherwise GetRoomObject searches the children.
            if (RoomLocationID.Equals(roomlocationid))
            {
                SetValues(obj);
                setsuccessful = true;
            }
            else
            {
                var objfound = GetRoomObject(roomlocationid);
                if (objfound != null)
                {
                    objfound.SetValues(obj);
                    setsuccessful = true;
                }
            }

            return setsuccessful;
        }

        /// <summary>
        /// GetValue
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object val = null;
            // The result is typed dynamic, so the child's GetValue overload is chosen at run time
            // from the found object's actual type.
            dynamic objfound = GetObject(locationid);

            if (objfound != null)
            {
                if (objfound is CFVLine)
                {
                    // A found CFVLine only answers property 289, with this line's flag. Any other
                    // ID leaves the result null.
                    if (propertyid == HideRoutePropertyID) { val = HideRoute; }
                }
                else
                {
                    val = objfound.GetValue(locationid, propertyid);
                }
            }

            return val;
        }

        /// <summary>
        /// GetRoomValue
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object val = null;
            // GetRoomObject returns this line when roomlocationid equals RoomLocationID. For
            // example, GetRoomValue(RoomLocationID, 289) returns this line's HideRoute boxed as an
            // object.
            dynamic objfound = GetRoomObject(roomlocationid);

            if (objfound != null)
            {
                if (objfound is CFVLine)
                {
                    if (propertyid == HideRoutePropertyID) { val = HideRoute; }
                }
                else
                {
                    val = objfound.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return val;
        }

        /// <summary>
        /// GetStackValue
        /// </summary>
        /// <param name="stacklocationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object val = null;

            // GetStackObject searches only the dimension and elbow children, so the request is
            // normally passed on to a child's GetStackValue.
            dynamic objfound = GetStackObject(stacklocationid);
            if (objfound != null)
            {
                if (objfound is CFVLine)
                {
                    if (propertyid == HideRoutePropertyID) { val = HideRoute; }
                }
                else
                {
                    val = objfound.GetStackValue(stacklocationid, propertyid);
                }
            }

            return val;
        }

        /// <summary>
        /// SetValue
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool valuefound = false;
            dynamic objfound = GetObject(locationid);

            if (objfound != null)
            {
                if (objfound is CFVLine)
                {
                    // Converts the value with an en-US culture. For example, the string "True" and
                    // the int 1 both give true, while a string that is not a boolean throws a
                    // FormatException from Convert. Property IDs other than 289 go to the base
                    // class.
                    if (propertyid == HideRoutePropertyID) { HideRoute = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); valuefound = true; }
                    else { valuefound = base.SetValue(locationid, propertyid, value); }
                }
                else
                {
                    valuefound = objfound.SetValue(locationid, propertyid, value);
                }
            }

            return valuefound;
        }

        /// <summary>
        /// SetRoomValue
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <param name="propertyid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool valuefound = false;
            // Room variant of SetValue. A match on this line's own room ID lands in the CFVLine
            // branch, and other IDs are set on the child that GetRoomObject finds.
            dynamic objfound = GetRoomObject(roomlocationid);

            if (objfound != null)
            {
                if (objfound is CFVLine)
                {
                    // HideRoute is converted in the same way as in SetValue. A false return means
                    // neither this class, the base class nor a child recognised propertyid.
                    if (propertyid == HideRoutePropertyID) { HideRoute = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); valuefound = true; }
                    else { valuefound = base.SetRoomValue(roomlocationid, propertyid, value); }
                }
                else
                {
                    valuefound = objfound.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return valuefound;
        }

        /// <summary>
        /// SetStackValue
        /// </summary>
        /// <param name="stacklocationid"></param>
        /// <param name="propertyid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool valuefound = false;
            // Stack variant. Only a child's GetStackObject can produce the match, and the value is
            // passed to that child's SetStackValue.
            dynamic objfound = GetStackObject(stacklocationid);

            if (objfound != null)
            {
                if (objfound is CFVLine)
                {
                    if (propertyid == HideRoutePropertyID) { HideRoute = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); valuefound = true; }
                    else { valuefound = base.SetStackValue(stacklocationid, propertyid, value); }
                }
                else
                {
                    valuefound = objfound.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return valuefound;
        }
        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override CBaseObject Clone()
        {
            // Deep copy through the copy constructor, so the clone's child arrays and location IDs
            // are new instances.
            return new CFVLine(this);
        }

        /// <summary>
        /// GetRoomObject
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject objfound = null;
            // Checks this line's own ID first, then each dimension in order, then each elbow, and
            // stops at the first non-null result. The four left and right location IDs are not
            // searched here.
            if (RoomLocationID.Equals(locationid))
            {
                objfound = this;
            }
            else
            {
                if (objfound == null)
                {
                    foreach (var fvdimension in _FVDimensions)
                    {
                        objfound = fvdimension.GetRoomObject(locationid);
                        if (objfound != null)
                        {
                            break;
                        }
                    }
                }
                if (objfound == null)
                {
                    foreach (var fvlineelbow in _FVLineElbows)
                    {
                        objfound = fvlineelbow.GetRoomObject(locationid);
                        if (objfound != null)
                        {
                            break;
                        }
                    }
                }
            }

            return objfound;
        }

        /// <summary>
        /// SetRoomObjectByParent
        /// </summary>
        /// <param name="parentlocationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            // If parentlocationid is this line's room ID, a copy of obj is appended to the array
            // matching its DataType. An obj of another type is not added, and false is returned.
            bool setsuccessful = false;
            if (obj == null)
            {
                return false;
            }
            if (RoomLocationID.Equals(parentlocationid))
            {
                if (!setsuccessful && obj.DataType == Constants.EDataType.FVDimension)
                {
                    // Array.Resize makes a longer copy. For example, two dimensions become three,
                    // with the copy of obj at index 2. Writing the field directly means no
                    // PropertyChanged is raised, so the count is updated by hand.
                    Array.Resize(ref _FVDimensions, _FVDimensions.Length + 1);
                    _FVDimensions[^1] = new CFVDimension((CFVDimension)obj);
                    // Gives the new child a room path of this line's IDNode path plus the child's
                    // own node, so later room lookups can find it.
                    _FVDimensions[^1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    _FVDimensionsCount = (uint)_FVDimensions.Length;

                    setsuccessful = true;
                }
                if (!setsuccessful && obj.DataType == Constants.EDataType.FVLineElbow)
                {
                    // Same append as for dimensions. The new elbow takes the last slot, and its
                    // path is built from this line's path.
                    Array.Resize(ref _FVLineElbows, _FVLineElbows.Length + 1);
                    _FVLineElbows[^1] = new CFVLineElbow((CFVLineElbow)obj);
                    _FVLineElbows[^1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    _FVLineElbowsCount = (uint)_FVLineElbows.Length;

                    setsuccessful = true;
                }
            }
            else
            {
                if (!setsuccessful)
                {
                    // When the parent is not this line, the request is offered to each child in
                    // turn, dimensions before elbows, until one reports success.
                    foreach (var fvdimension in _FVDimensions)
                    {
                        setsuccessful = fvdimension.SetRoomObjectByParent(parentlocationid, obj); _FVDimensionsCount = (uint)_FVDimensions.Length;
                        if (setsuccessful)
                        {
                            break;
                        }
                    }
                }
                if (!setsuccessful)
                {
                    foreach (var fvlineelbow in _FVLineElbows)
                    {
                        setsuccessful = fvlineelbow.SetRoomObjectByParent(parentlocationid, obj); _FVLineElbowsCount = (uint)_FVLineElbows.Length;
                        if (setsuccessful)
                        {
                            break;
                        }
                    }
                }
            }

            return setsuccessful;
        }

        /// <summary>
        /// RemoveRoomObject
        /// </summary>
        /// <param name="parentlocationid"></param>
        /// <param name="rmlocationid"></param>
        /// <returns></returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool removesuccessful = false;
            // When this line is the parent, both arrays are filtered, so every child whose
            // RoomLocationID equals rmlocationid is removed from either array. For example,
            // dimensions with IDs A, B, A lose both A entries.
            if (RoomLocationID.Equals(parentlocationid))
            {
                if (_FVDimensions.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Where and ToArray build a new array and assign it to the field, bypassing
                    // the setter, so the count is updated by hand and no notification is raised.
                    _FVDimensions = _FVDimensions.Where(x => !x.RoomLocationID.Equals(rmlocationid)).Select(y => y).ToArray();
                    _FVDimensionsCount = (uint)_FVDimensions.Length;

                    removesuccessful = true;
                }
                if (_FVLineElbows.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _FVLineElbows = _FVLineElbows.Where(x => !x.RoomLocationID.Equals(rmlocationid)).Select(y => y).ToArray();
                    _FVLineElbowsCount = (uint)_FVLineElbows.Length;

                    removesuccessful = true;
                }
            }
            else
            {
                if (!removesuccessful)
                {
                    // Otherwise the removal is passed down, dimensions first, then elbows,
                    // stopping at the first child that reports success.
                    foreach (var fvdimension in _FVDimensions)
                    {
                        removesuccessful = fvdimension.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (removesuccessful)
                        {
                            break;
                        }
                    }
                }
                if (!removesuccessful)
                {
                    foreach (var fvlineelbow in _FVLineElbows)
                    {
                        removesuccessful = fvlineelbow.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (removesuccessful)
                        {
                            break;
                        }
                    }
                }
            }

            return removesuccessful;
        }

        /// <summary>
        /// SetRoomLocationNodes
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="addNode"></param>
        /// <param name="addParentNode"></param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // A null path leaves this line and its children unchanged.
            if (nodes == null) return;

            CIDNode[] mynode = nodes;
            if (addNode)
            {
                // With addNode, this line's own node {ObjectIndex, DataType} is appended. For
                // example, a parent path [P] becomes [P, {ObjectIndex, FVLine}]. Concat and
                // ToArray produce a new array, so the caller's array is not modified.
                mynode = nodes.Concat(new CIDNode[] { new CIDNode() { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
            }



            RoomLocationID.IDNode = mynode;

            // Each child receives this line's full path with addNode true, so each one appends its
            // own node below it. Null slots are skipped.
            foreach (var fvdimension in _FVDimensions)
            {
                if (fvdimension == null) continue;

                fvdimension.SetRoomLocationNodes(mynode, true, true);
            }

            foreach (var fvlineelbow in _FVLineElbows)
            {
                if (fvlineelbow == null) continue;

                fvlineelbow.SetRoomLocationNodes(mynode, true, true);
            }
        }

        /// <summary>
        /// SetStackLocationNodes
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="addNode"></param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null path changes nothing. This line does not store a stack path itself: the nodes
            // and the addNode flag are passed unchanged to every non-null child.
            if (nodes == null) return;

            foreach (var fvdimension in _FVDimensions)
            {
                if (fvdimension == null) continue;

                fvdimension.SetStackLocationNodes(nodes, addNode);
            }

            foreach (var fvlineelbow in _FVLineElbows)
            {
                if (fvlineelbow == null) continue;

                fvlineelbow.SetStackLocationNodes(nodes, addNode);
            }
        }

        /// <summary>
        /// GetStackObject
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // Unlike GetRoomObject, this never returns the line itself. Only dimension children
            // are checked, then elbow children, and the first match is returned.
            CBaseObject objfound = null;



            if (objfound == null)
            {
                foreach (var fvdimension in _FVDimensions)
                {
                    objfound = fvdimension.GetStackObject(locationid);
                    if (objfound != null)
                    {
                        break;
                    }
                }
            }
            if (objfound == null)
            {
                foreach (var fvlineelbow in _FVLineElbows)
                {
                    objfound = fvlineelbow.GetStackObject(locationid);
                    if (objfound != null)
                    {
                        break;
                    }
                }
            }

            return objfound;
        }

        /// <summary>
        /// SetStackObject
        /// </summary>
        /// <param name="stacklocationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {


            bool setsuccessful = false;
            if (stacklocationid == null)
            {
                return false;
            }

            return setsuccessful;
        }

        /// <summary>
        /// RemoveObjectAndChildren
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="exactMatch"></param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            // A null ID returns before any work. The base handles its own fields first, then the
            // dimension children are visited recursively.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            for (int i = 0; i < FVDimensions.Length; i++)
            {
                FVDimensions[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            // Each location ID equal to locationid is replaced by a fresh default instance through
            // its setter, which raises a notification. exactMatch is not applied to these
            // comparisons.
            if (LeftRoomLocationID.Equals(locationid))
            {
                LeftRoomLocationID = new CLocationID();
            }
            if (LeftParentRoomLocationID.Equals(locationid))
            {
                LeftParentRoomLocationID = new CLocationID();
            }
            if (RightRoomLocationID.Equals(locationid))
            {
                RightRoomLocationID = new CLocationID();
            }
            if (RightParentRoomLocationID.Equals(locationid))
            {
                RightParentRoomLocationID = new CLocationID();
            }
            if (RoomLocationID.Equals(locationid))
            {
                RoomLocationID = new CLocationID();
            }

            // Elbows are visited last, with the same ID and exactMatch passed down.
            for (int i = 0; i < FVLineElbows.Length; i++)
            {
                FVLineElbows[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// SetObjectProperty
        /// </summary>
        /// <param name="name"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Sets a property by its name. Unknown names are passed to the base class, whose
            // result is returned. The casts throw InvalidCastException on a wrong type, unboxing
            // null into the bool throws, and a null array is ignored by the setters.
            bool valuefound = true;

            switch (name)
            {
                case nameof(HideRoute):
                    HideRoute = (bool)obj;
                    break;
                case nameof(FVDimensions):
                    FVDimensions = (CFVDimension[])obj;
                    break;
                case nameof(LeftRoomLocationID):
                    LeftRoomLocationID = (CLocationID)obj;
                    break;
                case nameof(LeftParentRoomLocationID):
                    LeftParentRoomLocationID = (CLocationID)obj;
                    break;
                case nameof(RightRoomLocationID):
                    RightRoomLocationID = (CLocationID)obj;
                    break;
                case nameof(RightParentRoomLocationID):
                    RightParentRoomLocationID = (CLocationID)obj;
                    break;
                case nameof(RoomLocationID):
                    RoomLocationID = (CLocationID)obj;
                    break;
                case nameof(FVLineElbows):
                    FVLineElbows = (CFVLineElbow[])obj;
                    break;

                default:
                    valuefound = base.SetObjectProperty(name, obj);
                    break;
            }

            return valuefound;
        }

        /// <summary>
        /// GetObjectProperty
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override object GetObjectProperty(string name)
        {
            // Returns the stored references themselves, so a caller that changes the returned
            // arrays or location IDs changes this line.
            switch (name)
            {
                case nameof(HideRoute):
                    return HideRoute;
                case nameof(FVDimensions):
                    return FVDimensions;
                case nameof(LeftRoomLocationID):
                    return LeftRoomLocationID;
                case nameof(LeftParentRoomLocationID):
                    return LeftParentRoomLocationID;
                case nameof(RightRoomLocationID):
                    return RightRoomLocationID;
                case nameof(RightParentRoomLocationID):
                    return RightParentRoomLocationID;
                case nameof(RoomLocationID):
                    return RoomLocationID;
                case nameof(FVLineElbows):
                    return FVLineElbows;

                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// ToXml
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // Returns false for a null root. All output is built in thisNode and added to rootNode
            // only at the end, so a failure part way through leaves rootNode unchanged.
            if (rootNode == null) return false;

            try
            {
                // The element name is "FVLine" when no name is given. Otherwise "_FVLine" is added
                // to the name, so for example "Lines" gives "Lines_FVLine".
                XElement thisNode = new(string.IsNullOrEmpty(name) ? "FVLine" : name + "_FVLine");
                // A parent's FromXml reads this index to put the line back in its array slot.
                thisNode.SetAttributeValue("XmlArrayIndex", index);
                bool retBool = base.ToXml(ref thisNode);
                if (!retBool)
                {
                    return retBool;
                }

                thisNode.SetAttributeValue("HideRoute", HideRoute);
                // Attributes that FromXml did not recognise are written back unchanged, so
                // unfamiliar data survives a load and save.
                foreach (var att in _UnknownAttributes)
                {
                    thisNode.SetAttributeValue(att.Name, att.Value);
                }
                // The count is written even when it is zero. The FVDimensions element is written
                // only when the count is above zero.
                thisNode.SetAttributeValue(nameof(_FVDimensionsCount), _FVDimensionsCount);
                if (_FVDimensionsCount > 0)
                {
                    XElement FVDimensionsNode = new("FVDimensions");
                    // The loop is bounded by the count, which the setter and the add and remove
                    // methods keep equal to the array length. Null slots are skipped, so their
                    // indexes do not appear in the output.
                    for (uint i = 0; i < _FVDimensionsCount; i++)
                    {
                        if (FVDimensions[i] != null)
                        {
                            // Each child is given its slot number i, which FromXml reads back from
                            // the XmlArrayIndex attribute to restore the order.
                            retBool = FVDimensions[i].ToXml(ref FVDimensionsNode, "FVDimensions", i);
                            if (!retBool)
                            {
                                return retBool;
                            }
                        }
                    }

                    thisNode.Add(FVDimensionsNode);
                }
                if (LeftRoomLocationID != null)
                {
                    // Each location ID writes its own child element named after its property, the
                    // names FromXml matches on.
                    retBool = LeftRoomLocationID.ToXml(ref thisNode, nameof(LeftRoomLocationID));
                    if (!retBool)
                    {
                        return retBool;
                    }
                }
                if (LeftParentRoomLocationID != null)
                {
                    retBool = LeftParentRoomLocationID.ToXml(ref thisNode, nameof(LeftParentRoomLocationID));
                    if (!retBool)
                    {
                        return retBool;
                    }
                }
                if (RightRoomLocationID != null)
                {
                    retBool = RightRoomLocationID.ToXml(ref thisNode, nameof(RightRoomLocationID));
                    if (!retBool)
                    {
                        return retBool;
                    }
                }
                if (RightParentRoomLocationID != null)
                {
                    retBool = RightParentRoomLocationID.ToXml(ref thisNode, nameof(RightParentRoomLocationID));
                    if (!retBool)
                    {
                        return retBool;
                    }
                }
                if (RoomLocationID != null)
                {
                    retBool = RoomLocationID.ToXml(ref thisNode, nameof(RoomLocationID));
                    if (!retBool)
                    {
                        return retBool;
                    }
                }
                // The elbow count and the elbow elements follow the same rules as the dimensions:
                // the count attribute is always written and the child element only when the count
                // is nonzero.
                thisNode.SetAttributeValue(nameof(_FVLineElbowsCount), _FVLineElbowsCount);
                if (_FVLineElbowsCount > 0)
                {
                    XElement FVLineElbowsNode = new("FVLineElbows");
                    for (uint i = 0; i < _FVLineElbowsCount; i++)
                    {
                        if (FVLineElbows[i] != null)
                        {
                            retBool = FVLineElbows[i].ToXml(ref FVLineElbowsNode, nameof(FVLineElbows), i);
                            if (!retBool)
                            {
                                return retBool;
                            }
                        }
                    }

                    thisNode.Add(FVLineElbowsNode);
                }

                // Unrecognised child elements captured by FromXml go last, after the known
                // content.
                foreach (var xel in _UnknownNodes)
                {
                    thisNode.Add(xel);
                }

                rootNode.Add(thisNode);
            }
            catch (ArgumentException)
            {
                // An ArgumentException raised by the XML API is reported as false. Other exception
                // types propagate to the caller.
                return false;
            }

            return true;
        }
        /// <summary>
        /// FromXml
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        /// <param name="isCopy"></param>
        /// <param name="sendNotifications"></param>
        /// <returns></returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;
            bool retBool = true;
            uint index = 0;
            // The unknown lists are cleared first, so loading twice does not pile up leftovers
            // from an earlier document.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            if (!sendNotifications)
            {
                // While notifications are suppressed, per-property notifications are held back
                // during the load. The finally block turns them back on even after an early return
                // or an exception.
                _SendNotification = false;
            }

            try
            {
            var rootAttributes = rootNode.Attributes();
            // Attributes are read before child elements, so the two counts are known before the
            // arrays are sized. A blank value keeps the current value.
            foreach (var xatt in rootAttributes)
            {
                switch (xatt.Name.LocalName)
                {
                    case nameof(HideRoute):
                        if (string.IsNullOrEmpty(xatt.Value) || string.IsNullOrWhiteSpace(xatt.Value)) { break; }
                        else { HideRoute = Convert.ToBoolean(xatt.Value, new System.Globalization.CultureInfo("en-US")); }
                        break;
                    case nameof(_FVDimensionsCount):
                        if (string.IsNullOrEmpty(xatt.Value) || string.IsNullOrWhiteSpace(xatt.Value)) { break; }
                        else { _FVDimensionsCount = Convert.ToUInt32(xatt.Value, new System.Globalization.CultureInfo("en-US")); }
                        break;
                    case nameof(_FVLineElbowsCount):
                        if (string.IsNullOrEmpty(xatt.Value) || string.IsNullOrWhiteSpace(xatt.Value)) { break; }
                        else { _FVLineElbowsCount = Convert.ToUInt32(xatt.Value, new System.Globalization.CultureInfo("en-US")); }
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(xatt.Value) || string.IsNullOrWhiteSpace(xatt.Value)) { break; }
                        else { index = Convert.ToUInt32(xatt.Value, new System.Globalization.CultureInfo("en-US")); }
                        break;
                    // Unrecognised attributes are kept in _UnknownAttributes so ToXml can write
                    // them out again.
                    default: _UnknownAttributes.Add(xatt); break;
                }
            }

            var rootElements = rootNode.Elements();
            foreach (var xel in rootElements)
            {
                // Only child elements are read; text and comment nodes are skipped.
                switch (xel.Name.LocalName)
                {
                    case "BaseObject_BaseObject":
                    case "BaseObject":
                        // The base class reads its state from its own child element. A failure
                        // there stops the whole load with false.
                        retBool = base.FromXml(xel, "", isCopy, sendNotifications);
                        if (!retBool) { return retBool; }
                        break;
                    case "FVDimensions_FVDimension":
                    case "FVDimensions":
                        var FVDimensionsElements = xel.Elements();
                        // Elements() is re-enumerated for Count() and again in the loop below.
                        // That is harmless because the source is the element tree itself.
                        int FVDimensionsNodeCount = FVDimensionsElements.Count();
                        // The count attribute can claim more entries than the file holds, so it is
                        // capped at the number of child elements. For example, _FVDimensionsCount="5"
                        // with three child elements gives an array of three.
                        if (_FVDimensionsCount > FVDimensionsNodeCount) { _FVDimensionsCount = (uint)FVDimensionsNodeCount; }

                        // The array is reallocated only when its length differs. At the same
                        // length the existing children are kept and loaded in place, so outside
                        // references to them stay valid.
                        if (FVDimensions.Length != _FVDimensionsCount) { FVDimensions = new CFVDimension[_FVDimensionsCount]; }

                        foreach (var item in FVDimensionsElements)
                        {
                            switch (item.Name.LocalName)
                            {
                                case "FVDimensions_FVDimension":
                                case "FVDimensions":
                                    // Children are placed by their XmlArrayIndex attribute, not by
                                    // their position in the file. An index at or past the array
                                    // length ends the load with false; for example, a count of 3
                                    // and an index of 3 fails.
                                    index = Convert.ToUInt32(item.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (index >= FVDimensions.Length) { return false; }
                                    // An empty slot, as left by a fresh allocation, gets a default
                                    // child to load into.
                                    if (FVDimensions[index] == null)
                                    {
                                        FVDimensions[index] = new CFVDimension();
                                    }
                                    retBool = FVDimensions[index].FromXml(item, "", isCopy, sendNotifications);
                                    if (!retBool) { return retBool; }
                                    break;
                                default:
                                    _UnknownNodes.Add(xel);
                                    break;
                            }
                        }
                        break;

                    case "LeftRoomLocationID_LocationID":
                    case "LeftRoomLocationID":
                        // Location IDs are loaded into the existing instances rather than
                        // replaced, so references to them held elsewhere stay current.
                        retBool = LeftRoomLocationID.FromXml(xel, "", isCopy, sendNotifications);
                        if (!retBool) { return retBool; }
                        break;
                    case "LeftParentRoomLocationID":
                    case "LeftParentRoomLocationID_LocationID":
                        retBool = LeftParentRoomLocationID.FromXml(xel, "", isCopy, sendNotifications);
                        if (!retBool) { return retBool; }
                        break;
                    case "RightRoomLocationID":
                    case "RightRoomLocationID_LocationID":
                        retBool = RightRoomLocationID.FromXml(xel, "", isCopy, sendNotifications);
                        if (!retBool) { return retBool; }
                        break;
                    case "RightParentRoomLocationID":
                    case "RightParentRoomLocationID_LocationID":
                        retBool = RightParentRoomLocationID.FromXml(xel, "", isCopy, sendNotifications);
                        if (!retBool) { return retBool; }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        // When loading as a copy, the room ID element is skipped, so the copy
                        // keeps its own room address instead of taking the source's.
                        if (isCopy) { break; }

                        retBool = RoomLocationID.FromXml(xel, "", isCopy, sendNotifications);
                        if (!retBool) { return retBool; }
                        break;
                    case "FVLineElbows_FVLineElbow":
                    case "FVLineElbows":
                        var FVLineElbowsElements = xel.Elements();
                        int FVLineElbowsNodeCount = FVLineElbowsElements.Count();
                        // Same cap as for dimensions: the declared elbow count never exceeds the
                        // number of child elements present.
                        if (_FVLineElbowsCount > FVLineElbowsNodeCount) { _FVLineElbowsCount = (uint)FVLineElbowsNodeCount; }

                        // Elbows follow the same sizing and slot rules as dimensions, including
                        // the false return for an index outside the array.
                        if (FVLineElbows.Length != _FVLineElbowsCount) { FVLineElbows = new CFVLineElbow[_FVLineElbowsCount]; }

                        foreach (var item in FVLineElbowsElements)
                        {
                            switch (item.Name.LocalName)
                            {
                                case "FVLineElbows_FVLineElbow":
                                case "FVLineElbows":
                                    index = Convert.ToUInt32(item.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (index >= FVLineElbows.Length) { return false; }
                                    if (FVLineElbows[index] == null)
                                    {
                                        FVLineElbows[index] = new CFVLineElbow();
                                    }
                                    retBool = FVLineElbows[index].FromXml(item, "", isCopy, sendNotifications);
                                    if (!retBool) { return retBool; }
                                    break;
                                default:
                                    _UnknownNodes.Add(xel);
                                    break;
                            }
                        }
                        break;

                    default:
                        // Unrecognised child elements are stored in _UnknownNodes so that ToXml
                        // writes them out again.
                        _UnknownNodes.Add(xel);
                        break;
                }
            }

            if (!sendNotifications)
            {
                // After a silent load, notifications are turned back on and a single "CFVLine"
                // change is raised in place of the held-back property notifications.
                _SendNotification = true;
                OnPropertyChanged("CFVLine");
            }

            return retBool;
            }
            finally
            {
                if (!sendNotifications)
                {
                    _SendNotification = true;
                }
            }
        }
        /// <summary>
        /// ClearExtraNodes
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Clears the unrecognised XML data held by this line and its five location IDs. The
            // dimension and elbow children are not visited.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LeftRoomLocationID.ClearExtraNodes();
            LeftParentRoomLocationID.ClearExtraNodes();
            RightRoomLocationID.ClearExtraNodes();
            RightParentRoomLocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
        }

        #endregion

        #region Private and Protected Methods

        /// <summary>
        /// Determines if the value is valid or not
        /// </summary>
        /// <param name="hideroute"></param>
        /// <returns>True/False; whether or not the value is valid</returns>
        protected static bool IsValidHideRoute(bool hideroute)
        {
            bool valid = true;

            if (!hideroute)
            {
                if (hideroute)
                {
                    valid = false;
                }
            }

            return valid;
        }

        /// <summary>
        /// SetFVDimensionsArray
        /// </summary>
        private void SetFVDimensionsArray()
        {
            // Allocates the dimension array at the current count and fills each slot with a
            // default child; for example, a count of 2 gives two new dimensions. The field is
            // written directly, so no notification is raised.
            _FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (int i = 0; i < _FVDimensionsCount; i++)
            {
                _FVDimensions[i] = new CFVDimension();
            }
        }

        /// <summary>
        /// SetFVLineElbowsArray
        /// </summary>
        private void SetFVLineElbowsArray()
        {
            // Elbow counterpart: the current count sets the array length, and each slot gets a new
            // default elbow.
            _FVLineElbows = new CFVLineElbow[_FVLineElbowsCount];
            for (int i = 0; i < _FVLineElbowsCount; i++)
            {
                _FVLineElbows[i] = new CFVLineElbow();
            }
        }

        /// <summary>
        /// FVDimensionsEquals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool FVDimensionsEquals(CFVDimension[] other)
        {
            bool retBool = true;
            // A null array or a length mismatch is unequal at once. Otherwise the elements are
            // compared by position, the loop stops at the first difference, and an empty pair
            // compares equal.
            if (other == null || FVDimensions.Length != other.Length)
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                retBool = FVDimensions[i].Equals(other[i]);
                if (!retBool) { break; }
            }

            return retBool;
        }

        /// <summary>
        /// LeftRoomLocationIDEquals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool LeftRoomLocationIDEquals(CLocationID other)
        {
            // These single-ID helpers pass the comparison to CLocationID.Equals for the named
            // field.
            return LeftRoomLocationID.Equals(other);
        }

        /// <summary>
        /// LeftParentRoomLocationIDEquals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool LeftParentRoomLocationIDEquals(CLocationID other)
        {
            return LeftParentRoomLocationID.Equals(other);
        }

        /// <summary>
        /// RightRoomLocationIDEquals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool RightRoomLocationIDEquals(CLocationID other)
        {
            return RightRoomLocationID.Equals(other);
        }

        /// <summary>
        /// RightParentRoomLocationIDEquals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool RightParentRoomLocationIDEquals(CLocationID other)
        {
            return RightParentRoomLocationID.Equals(other);
        }

        /// <summary>
        /// RoomLocationIDEquals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }

        /// <summary>
        /// FVLineElbowsEquals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool FVLineElbowsEquals(CFVLineElbow[] other)
        {
            bool retBool = true;
            // Same rule as FVDimensionsEquals: null or a different length gives false, and
            // otherwise elements are compared in order.
            if (other == null || FVLineElbows.Length != other.Length)
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                retBool = FVLineElbows[i].Equals(other[i]);
                if (!retBool) { break; }
            }

            return retBool;
        }

        /// <summary>
        /// GetObjectFromChild
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // Search order: each dimension, then the five location IDs in declaration order, then
            // each elbow. The first non-null result wins, so an earlier holder hides a later
            // duplicate.
            CBaseObject objfound = null;
            if (objfound == null)
            {
                for (int i = 0; i < _FVDimensions.Length; i++)
                {
                    objfound = FVDimensions[i].GetObject(locationid);
                    if (objfound != null)
                    {
                        break;
                    }
                }
            }
            if (objfound == null)
            {
                objfound = LeftRoomLocationID.GetObject(locationid);
            }
            if (objfound == null)
            {
                objfound = LeftParentRoomLocationID.GetObject(locationid);
            }
            if (objfound == null)
            {
                objfound = RightRoomLocationID.GetObject(locationid);
            }
            if (objfound == null)
            {
                objfound = RightParentRoomLocationID.GetObject(locationid);
            }
            if (objfound == null)
            {
                // This line's own room ID is part of this plain-location search, unlike in
                // GetRoomObjectFromChild.
                objfound = RoomLocationID.GetObject(locationid);
            }
            if (objfound == null)
            {
                for (int i = 0; i < _FVLineElbows.Length; i++)
                {
                    objfound = FVLineElbows[i].GetObject(locationid);
                    if (objfound != null)
                    {
                        break;
                    }
                }
            }

            return objfound;
        }

        /// <summary>
        /// GetRoomObjectFromChild
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <returns></returns>
        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // Same order as GetObjectFromChild, but RoomLocationID is left out of the chain. The
            // result is typed dynamic so callers can dispatch on the found object's run-time type.
            dynamic objfound = null;
            if (objfound == null)
            {
                for (int i = 0; i < _FVDimensions.Length; i++)
                {
                    objfound = FVDimensions[i].GetRoomObject(roomlocationid);
                    if (objfound != null)
                    {
                        break;
                    }
                }
            }
            if (objfound == null)
            {
                objfound = LeftRoomLocationID.GetRoomObject(roomlocationid);
            }
            if (objfound == null)
            {
                objfound = LeftParentRoomLocationID.GetRoomObject(roomlocationid);
            }
            if (objfound == null)
            {
                objfound = RightRoomLocationID.GetRoomObject(roomlocationid);
            }
            if (objfound == null)
            {
                objfound = RightParentRoomLocationID.GetRoomObject(roomlocationid);
            }
            if (objfound == null)
            {
                for (int i = 0; i < _FVLineElbows.Length; i++)
                {
                    objfound = FVLineElbows[i].GetRoomObject(roomlocationid);
                    if (objfound != null)
                    {
                        break;
                    }
                }
            }

            return objfound;
        }

        #endregion
    }
}
