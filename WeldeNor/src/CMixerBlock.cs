/*
 * Models a mixer block as a node in a tree of CBaseObject items: a name, its own room location,
 * and five child arrays (dimensions, left and right location IDs, left and right connectors), each
 * paired with a count field that the setters keep equal to the array length. Lookups by location
 * ID walk the children in a fixed order and stop at the first hit, so generic get and set calls by
 * property ID can reach any descendant. Room paths are pushed down the tree by
 * SetRoomLocationNodes, and children are added or removed by parent location. ToXml and FromXml
 * round-trip the whole subtree, writing counts and XmlArrayIndex attributes and carrying
 * unrecognised attributes and elements through unchanged.
 */
#pragma warning disable CS0105
#pragma warning disable CS0108
#pragma warning disable CS1591
#pragma warning disable CS8632
using System.Xml.Linq;
using System;
using System.Linq;
using System.Globalization;
using System.ComponentModel;

namespace WeldeNor
{
    /// <summary>
    /// CMixerBlock class definition.
    /// </summary>
    public class CMixerBlock : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Name; only lengths between NameMin and NameMax are ever stored here
        /// through the setter.
        /// </summary>
        private string _Name;
        /// <summary>
        /// Each array below has a count field beside it; the public setters and the add and remove
        /// paths rewrite the count from the array length, and ToXml loops up to the count, so the
        /// two must stay equal.
        /// </summary>
        private CFVDimension[] _FVDimensions;
        /// <summary>
        /// Written to XML as the _FVDimensionsCount attribute and read back in FromXml before the
        /// FVDimensions element is sized.
        /// </summary>
        private uint _FVDimensionsCount;
        private CLocationID[] _LeftRoomLocationIDs;
        private uint _LeftRoomLocationIDsCount;
        private CLocationID[] _RightRoomLocationIDs;
        private uint _RightRoomLocationIDsCount;
        private CMixerBlockConnector[] _LeftMixerBlockConnector;
        private uint _LeftMixerBlockConnectorCount;
        private CMixerBlockConnector[] _RightMixerBlockConnector;
        private uint _RightMixerBlockConnectorCount;
        /// <summary>
        /// Created at declaration so it already exists when the constructor body and
        /// SetDefaultValues call RoomLocationID.SetDefaultValues; most lookups call
        /// RoomLocationID.Equals and rely on it being non-null.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();

        /// <summary>
        /// Builds an empty block: every child array starts with length zero and the name empty,
        /// then defaults and the extension hook run.
        /// </summary>
        public CMixerBlock()
        {
            Name = string.Empty;
            _FVDimensionsCount = 0;
            // Going through the property setter also syncs the count and raises a change
            // notification; the count assignment just before it is rewritten by the setter anyway.
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            _LeftRoomLocationIDsCount = 0;
            LeftRoomLocationIDs = new CLocationID[_LeftRoomLocationIDsCount];
            _RightRoomLocationIDsCount = 0;
            RightRoomLocationIDs = new CLocationID[_RightRoomLocationIDsCount];
            _LeftMixerBlockConnectorCount = 0;
            LeftMixerBlockConnector = new CMixerBlockConnector[_LeftMixerBlockConnectorCount];
            _RightMixerBlockConnectorCount = 0;
            RightMixerBlockConnector = new CMixerBlockConnector[_RightMixerBlockConnectorCount];
            // SetDefaultValues rebuilds the same empty arrays, so its per-element loops run zero
            // times here.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Copy constructor: this() first gives valid empty arrays, then SetValues replaces them
        /// with deep copies of the source's elements.
        /// </summary>
        public CMixerBlock(CMixerBlock mixerblock) : this()
        {
            SetValues(mixerblock);
            // ExtInitializer already ran inside this(), so for a copy it runs a second time after
            // the values are copied.
            ExtInitializer();
        }

        /// <summary>
        /// Starts from the empty default state built by this() and then passes the node to ToXml
        /// with index 0.
        /// </summary>
        public CMixerBlock(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name, 0);
        }

        /// <summary>
        /// Type tag used by SetRoomLocationNodes as the Type of the path node this block appends,
        /// and compared against by parents that add children by type.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.MixerBlock;
            }
        }
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _Name;
            }
            // Setting the same value is a no-op with no notification. A value that fails
            // IsValidName is dropped and _Name keeps its old value, but the change notification is
            // still raised in that case.
            set
            {
                if (value != _Name)
                {
                    string val = value;
                    if (IsValidName(val))
                    {
                        _Name = val;
                    }
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Accepts any string whose length lies in NameMin..NameMax, that is 0 to 64 characters;
        /// null fails. For example an empty string passes, while a 65-character string is rejected.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool isValid = true;
            if (name == null || name.Length < NameMin || name.Length > NameMax)
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Upper length bound read by IsValidName; a name of exactly 64 characters is still valid.
        /// </summary>
        public static uint NameMax
        {
            get
            {
                return 64;
            }
        }
        /// <summary>
        /// Lower length bound; with 0 the empty string counts as a valid name.
        /// </summary>
        public static uint NameMin
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Static metadata describing the Name property; of these, only NameMax, NameMin and
        /// NamePropertyID are read inside this class.
        /// </summary>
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
                return 1;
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
        /// Property ID 0 selects Name in GetValue, GetRoomValue, GetStackValue and the matching
        /// setters; any other ID on this block goes to the base class or returns null.
        /// </summary>
        public static uint NamePropertyID
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// FVDimensions property.
        /// </summary>
        public CFVDimension[] FVDimensions
        {
            get
            {
                return _FVDimensions;
            }
            // A null assignment is ignored entirely: the array, its count and the notification are
            // all left as they were. Otherwise the given array is stored by reference, not copied.
            set
            {
                if (value != null)
                {
                    _FVDimensions = value;
                    _FVDimensionsCount = (uint)value.Length;
                    OnPropertyChanged("FVDimensions");
                }
            }
        }
        /// <summary>
        /// RoomLocationID property.
        /// </summary>
        public CLocationID RoomLocationID
        {
            get
            {
                return _RoomLocationID;
            }
            // Unlike the array setters, this accepts null; ToXml checks for a null RoomLocationID,
            // but most other members call methods on it directly.
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }
        /// <summary>
        /// LeftRoomLocationIDs property.
        /// </summary>
        public CLocationID[] LeftRoomLocationIDs
        {
            get
            {
                return _LeftRoomLocationIDs;
            }
            // Same rule as FVDimensions: null is ignored, any other array is stored by reference
            // and its length becomes _LeftRoomLocationIDsCount.
            set
            {
                if (value != null)
                {
                    _LeftRoomLocationIDs = value;
                    _LeftRoomLocationIDsCount = (uint)value.Length;
                    OnPropertyChanged("LeftRoomLocationIDs");
                }
            }
        }
        /// <summary>
        /// RightRoomLocationIDs property.
        /// </summary>
        public CLocationID[] RightRoomLocationIDs
        {
            get
            {
                return _RightRoomLocationIDs;
            }
            set
            {
                if (value != null)
                {
                    _RightRoomLocationIDs = value;
                    _RightRoomLocationIDsCount = (uint)value.Length;
                    OnPropertyChanged("RightRoomLocationIDs");
                }
            }
        }
        /// <summary>
        /// LeftMixerBlockConnector property.
        /// </summary>
        public CMixerBlockConnector[] LeftMixerBlockConnector
        {
            get
            {
                return _LeftMixerBlockConnector;
            }
            // Null is ignored; otherwise the array is stored as given and
            // _LeftMixerBlockConnectorCount is set from its length so ToXml writes the right
            // number.
            set
            {
                if (value != null)
                {
                    _LeftMixerBlockConnector = value;
                    _LeftMixerBlockConnectorCount = (uint)value.Length;
                    OnPropertyChanged("LeftMixerBlockConnector");
                }
            }
        }
        /// <summary>
        /// RightMixerBlockConnector property.
        /// </summary>
        public CMixerBlockConnector[] RightMixerBlockConnector
        {
            get
            {
                return _RightMixerBlockConnector;
            }
            set
            {
                if (value != null)
                {
                    _RightMixerBlockConnector = value;
                    _RightMixerBlockConnectorCount = (uint)value.Length;
                    OnPropertyChanged("RightMixerBlockConnector");
                }
            }
        }

        /// <summary>
        /// Resets the base state, clears the name and replaces every child array with a new empty
        /// one; RoomLocationID is reset in place rather than replaced, so outside holders of that
        /// instance see the reset.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Name = "";
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            // With a count of zero this loop does not run; if the count were raised it would fill
            // each slot with a defaulted element whose ObjectIndex equals its position.
            for (int i = 0; i < _FVDimensions.Length; i++)
            {
                FVDimensions[i] = new CFVDimension();
                FVDimensions[i].SetDefaultValues();
                FVDimensions[i].ObjectIndex = (uint)i;
            }
            // Reset in place on the instance created at field declaration, which keeps that
            // reference.
            RoomLocationID.SetDefaultValues();
            _LeftRoomLocationIDsCount = 0;
            LeftRoomLocationIDs = new CLocationID[_LeftRoomLocationIDsCount];
            for (int i = 0; i < _LeftRoomLocationIDs.Length; i++)
            {
                LeftRoomLocationIDs[i] = new CLocationID();
                LeftRoomLocationIDs[i].SetDefaultValues();
                LeftRoomLocationIDs[i].ObjectIndex = (uint)i;
            }
            _RightRoomLocationIDsCount = 0;
            RightRoomLocationIDs = new CLocationID[_RightRoomLocationIDsCount];
            for (int i = 0; i < _RightRoomLocationIDs.Length; i++)
            {
                RightRoomLocationIDs[i] = new CLocationID();
                RightRoomLocationIDs[i].SetDefaultValues();
                RightRoomLocationIDs[i].ObjectIndex = (uint)i;
            }
            _LeftMixerBlockConnectorCount = 0;
            LeftMixerBlockConnector = new CMixerBlockConnector[_LeftMixerBlockConnectorCount];
            for (int i = 0; i < _LeftMixerBlockConnector.Length; i++)
            {
                LeftMixerBlockConnector[i] = new CMixerBlockConnector();
                LeftMixerBlockConnector[i].SetDefaultValues();
                LeftMixerBlockConnector[i].ObjectIndex = (uint)i;
            }
            _RightMixerBlockConnectorCount = 0;
            RightMixerBlockConnector = new CMixerBlockConnector[_RightMixerBlockConnectorCount];
            for (int i = 0; i < _RightMixerBlockConnector.Length; i++)
            {
                RightMixerBlockConnector[i] = new CMixerBlockConnector();
                RightMixerBlockConnector[i].SetDefaultValues();
                RightMixerBlockConnector[i].ObjectIndex = (uint)i;
            }
        }

        /// <summary>
        /// Deep-copies another CMixerBlock into this one: each child array is rebuilt with the same
        /// length and each element is created with its own copy constructor, so the two blocks
        /// share no child objects. Any other type, or null, is ignored without error.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if ((obj != null) && ((obj as CMixerBlock) != null))
            {
                CMixerBlock mixerblock = (CMixerBlock)obj;
                // Base values are copied before the local ones so the base state is in place
                // before the arrays are rebuilt.
                base.SetValues(mixerblock);
                Name = mixerblock.Name;
                // Assigning through the setter updates _FVDimensionsCount and raises a
                // notification before the slots are filled; the slots are then written directly
                // into the new array.
                FVDimensions = new CFVDimension[mixerblock.FVDimensions.Length];
                for (int i = 0; i < FVDimensions.Length; i++)
                {
                    FVDimensions[i] = new CFVDimension(mixerblock.FVDimensions[i]);
                }
                // RoomLocationID is copied into the existing instance rather than replaced, so
                // this block keeps its own location object.
                RoomLocationID.SetValues(mixerblock.RoomLocationID);
                LeftRoomLocationIDs = new CLocationID[mixerblock.LeftRoomLocationIDs.Length];
                for (int i = 0; i < LeftRoomLocationIDs.Length; i++)
                {
                    LeftRoomLocationIDs[i] = new CLocationID(mixerblock.LeftRoomLocationIDs[i]);
                }
                RightRoomLocationIDs = new CLocationID[mixerblock.RightRoomLocationIDs.Length];
                for (int i = 0; i < RightRoomLocationIDs.Length; i++)
                {
                    RightRoomLocationIDs[i] = new CLocationID(mixerblock.RightRoomLocationIDs[i]);
                }
                LeftMixerBlockConnector = new CMixerBlockConnector[mixerblock.LeftMixerBlockConnector.Length];
                for (int i = 0; i < LeftMixerBlockConnector.Length; i++)
                {
                    LeftMixerBlockConnector[i] = new CMixerBlockConnector(mixerblock.LeftMixerBlockConnector[i]);
                }
                RightMixerBlockConnector = new CMixerBlockConnector[mixerblock.RightMixerBlockConnector.Length];
                for (int i = 0; i < RightMixerBlockConnector.Length; i++)
                {
                    RightMixerBlockConnector[i] = new CMixerBlockConnector(mixerblock.RightMixerBlockConnector[i]);
                }
            }
        }

        /// <summary>
        /// Two blocks are equal only if the other is a CMixerBlock, the base parts match, the names
        /// match, and every child array has the same length with equal elements at each index.
        /// Order matters: the same connectors in a different order compare unequal.
        /// </summary>
        public override bool Equals(object other)
        {
            CMixerBlock mixerblock = other as CMixerBlock;
            return (mixerblock != null) && base.Equals(other) &&
                (Name == mixerblock.Name) &&
                FVDimensionsEquals(mixerblock._FVDimensions) &&
                RoomLocationID.Equals(mixerblock.RoomLocationID) &&
                LeftRoomLocationIDsEquals(mixerblock._LeftRoomLocationIDs) &&
                RightRoomLocationIDsEquals(mixerblock._RightRoomLocationIDs) &&
                LeftMixerBlockConnectorEquals(mixerblock._LeftMixerBlockConnector) &&
                RightMixerBlockConnectorEquals(mixerblock._RightMixerBlockConnector);
        }

        /// <summary>
        /// Uses only the base hash; since Equals also requires base.Equals, blocks that compare
        /// equal share the same base state.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Base checks run first; when they fail the name is not examined.
        /// </summary>
        public override bool IsValid()
        {
            bool isValid = base.IsValid();
            if (isValid)
            {
                return IsValidName(Name);
            }
            return isValid;
        }

        /// <summary>
        /// Searches only the children, in the order used by GetObjectFromChild, and returns the
        /// first match or null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            return GetObjectFromChild(locationid);
        }

        /// <summary>
        /// Finds the object at locationid among the children and overwrites its values with obj
        /// through that object's SetValues; returns true only when an object was found there.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool found = false;
            if (locationid == null)
            {
                return found;
            }
            CBaseObject o = GetObject(locationid);
            if (o != null)
            {
                o.SetValues(obj);
                found = true;
            }
            return found;
        }

        /// <summary>
        /// If the room location is this block's own, obj's values are copied into this block;
        /// otherwise the target is looked up by GetRoomObject and updated in place. A null room
        /// location returns false at once.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool found = false;
            if (roomlocationid == null)
            {
                return found;
            }
            if (RoomLocationID.Equals(roomlocationid))
            {
                SetValues(obj);
                found = true;
            }
            else
            {
                CBaseObject o = GetRoomObject(roomlocationid);
                if (o != null)
                {
                    o.SetValues(obj);
                    found = true;
                }
            }
            return found;
        }
        /// <summary>
        /// The located object is held as dynamic so that GetValue is dispatched on its runtime
        /// type. When it is a CMixerBlock, only NamePropertyID yields a value, taken from this
        /// instance's Name; other IDs return null. Any other type is asked for the value itself
        /// with the same location and property ID.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object val = null;
            // Return a value for this object or its children.
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CMixerBlock)
                {
                    if (propertyid == NamePropertyID)
                    {
                        val = Name;
                    }
                }
                else
                {
                    val = obj.GetValue(locationid, propertyid);
                }
            }
            return val;
        }
        /// <summary>
        /// Same shape as GetValue, but the target is found by room location through GetRoomObject,
        /// which also matches this block's own RoomLocationID.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object val = null;
            // Return a value for this object or its children.
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CMixerBlock)
                {
                    if (propertyid == NamePropertyID)
                    {
                        val = Name;
                    }
                }
                else
                {
                    val = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return val;
        }
        /// <summary>
        /// Same shape as GetValue, with the target found through GetStackObject, which searches
        /// only the children.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object val = null;
            // Return a value for this object or its children.
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CMixerBlock)
                {
                    if (propertyid == NamePropertyID)
                    {
                        val = Name;
                    }
                }
                else
                {
                    val = obj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return val;
        }
        /// <summary>
        /// Sets a value on the object found at locationid. On a CMixerBlock, property ID 0 writes
        /// Name and any other ID goes to the base class; other types handle the call themselves
        /// through dynamic dispatch.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool success = false;
            // Set a value for this object or its children.
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CMixerBlock)
                {
                    if (propertyid == NamePropertyID)
                    {
                        // The value is turned into text with the en-US culture. A null value gives
                        // an empty string, which passes IsValidName. Success reports that the
                        // property ID matched, even when the Name setter rejects a string longer
                        // than 64 characters.
                        Name = Convert.ToString(value, (new CultureInfo("en-US")));
                        success = true;
                    }
                    else
                    {
                        success = base.SetValue(locationid, propertyid, value);
                    }
                }
                else
                {
                    success = obj.SetValue(locationid, propertyid, value);
                }
            }
            return success;
        }
        /// <summary>
        /// Room-location version of SetValue; the target may be this block itself when
        /// roomlocationid equals its RoomLocationID.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool success = false;
            // Set a value for this object or its children.
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CMixerBlock)
                {
                    if (propertyid == NamePropertyID)
                    {
                        Name = Convert.ToString(value, (new CultureInfo("en-US")));
                        success = true;
                    }
                    else
                    {
                        success = base.SetRoomValue(roomlocationid, propertyid, value);
                    }
                }
                else
                {
                    success = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return success;
        }
        /// <summary>
        /// Stack-location version of SetValue; GetStackObject searches only the children.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool success = false;
            // Set a value for this object or its children.
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CMixerBlock)
                {
                    if (propertyid == NamePropertyID)
                    {
                        Name = Convert.ToString(value, (new CultureInfo("en-US")));
                        success = true;
                    }
                    else
                    {
                        success = base.SetStackValue(stacklocationid, propertyid, value);
                    }
                }
                else
                {
                    success = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return success;
        }
        /// <summary>
        /// Returns a deep copy built by the copy constructor, so the clone shares no child objects
        /// with this block.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CMixerBlock(this);
        }
        /// <summary>
        /// Returns this block when the location equals its own RoomLocationID. Otherwise it asks
        /// each FVDimension, then each left connector, then each right connector, and returns the
        /// first non-null result. The two location-ID arrays are not searched here, unlike in
        /// GetRoomObjectFromChild.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject o = null;
            if (RoomLocationID.Equals(locationid))
            {
                return this;
            }
            if (o == null)
            {
                foreach (var obj in _FVDimensions)
                {
                    o = obj.GetRoomObject(locationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            if (o == null)
            {
                foreach (var obj in _LeftMixerBlockConnector)
                {
                    o = obj.GetRoomObject(locationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            if (o == null)
            {
                foreach (var obj in _RightMixerBlockConnector)
                {
                    o = obj.GetRoomObject(locationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            return o;
        }
        /// <summary>
        /// Adds a child under the object whose room location is parentlocationid. If that is this
        /// block, a copy of obj is appended to the array picked by its DataType; otherwise the call
        /// goes down to FVDimensions and the connectors until one reports success. A null obj
        /// returns false.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool found = false;
            if (obj == null)
            {
                return found;
            }
            if (RoomLocationID.Equals(parentlocationid))
            {
                if (!found && (obj.DataType == Constants.EDataType.FVDimension))
                {
                    // The array grows by one and the copy goes in the last slot; for example,
                    // length 2 becomes 3 and the new item sits at index 2. Storing a copy means
                    // later changes to obj do not reach the stored child.
                    Array.Resize(ref _FVDimensions, _FVDimensions.Length + 1);
                    _FVDimensions[_FVDimensions.Length - 1] = new CFVDimension((CFVDimension)obj);
                    // The new child's room path is built from this block's path, so later room
                    // lookups can find it under this parent.
                    _FVDimensions[_FVDimensions.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    _FVDimensionsCount = (uint)_FVDimensions.Length;
                    found = true;
                }
                // The checks run in order and found skips every later branch once one has
                // appended, so each call appends to at most one array.
                if (!found && (obj.DataType == Constants.EDataType.LocationID))
                {
                    Array.Resize(ref _LeftRoomLocationIDs, _LeftRoomLocationIDs.Length + 1);
                    _LeftRoomLocationIDs[_LeftRoomLocationIDs.Length - 1] = new CLocationID((CLocationID)obj);
                    _LeftRoomLocationIDs[_LeftRoomLocationIDs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    _LeftRoomLocationIDsCount = (uint)_LeftRoomLocationIDs.Length;
                    found = true;
                }
                if (!found && (obj.DataType == Constants.EDataType.LocationID))
                {
                    Array.Resize(ref _RightRoomLocationIDs, _RightRoomLocationIDs.Length + 1);
                    _RightRoomLocationIDs[_RightRoomLocationIDs.Length - 1] = new CLocationID((CLocationID)obj);
                    _RightRoomLocationIDs[_RightRoomLocationIDs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    _RightRoomLocationIDsCount = (uint)_RightRoomLocationIDs.Length;
                    found = true;
                }
                if (!found && (obj.DataType == Constants.EDataType.MixerBlockConnector))
                {
                    Array.Resize(ref _LeftMixerBlockConnector, _LeftMixerBlockConnector.Length + 1);
                    _LeftMixerBlockConnector[_LeftMixerBlockConnector.Length - 1] = new CMixerBlockConnector((CMixerBlockConnector)obj);
                    _LeftMixerBlockConnector[_LeftMixerBlockConnector.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    _LeftMixerBlockConnectorCount = (uint)_LeftMixerBlockConnector.Length;
                    found = true;
                }
                if (!found && (obj.DataType == Constants.EDataType.MixerBlockConnector))
                {
                    Array.Resize(ref _RightMixerBlockConnector, _RightMixerBlockConnector.Length + 1);
                    _RightMixerBlockConnector[_RightMixerBlockConnector.Length - 1] = new CMixerBlockConnector((CMixerBlockConnector)obj);
                    _RightMixerBlockConnector[_RightMixerBlockConnector.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    _RightMixerBlockConnectorCount = (uint)_RightMixerBlockConnector.Length;
                    found = true;
                }
            }
            else
            {
                if (!found)
                {
                    foreach (var o in _FVDimensions)
                    {
                        // The count reassignment after each child call only restates the current
                        // array length, which the child call does not change.
                        found = o.SetRoomObjectByParent(parentlocationid, obj);
                        _FVDimensionsCount = (uint)_FVDimensions.Length;
                        if (found)
                        {
                            break;
                        }
                    }
                }
                if (!found)
                {
                    foreach (var o in _LeftMixerBlockConnector)
                    {
                        found = o.SetRoomObjectByParent(parentlocationid, obj);
                        _LeftMixerBlockConnectorCount = (uint)_LeftMixerBlockConnector.Length;
                        if (found)
                        {
                            break;
                        }
                    }
                }
                if (!found)
                {
                    foreach (var o in _RightMixerBlockConnector)
                    {
                        found = o.SetRoomObjectByParent(parentlocationid, obj);
                        _RightMixerBlockConnectorCount = (uint)_RightMixerBlockConnector.Length;
                        if (found)
                        {
                            break;
                        }
                    }
                }
            }
            return found;
        }
        /// <summary>
        /// When this block is the parent, every FVDimension and connector whose RoomLocationID
        /// equals rmlocationid is filtered out, and all three arrays are checked, so one call can
        /// remove matches from several of them. The location-ID arrays are not touched. Otherwise
        /// each child is asked in turn and the search stops at the first that removes something.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool rm = false;
            if (RoomLocationID.Equals(parentlocationid))
            {
                if (_FVDimensions.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // The filter rebuilds the array keeping the order of the remaining elements;
                    // the inner query yields each kept element itself, not a copy. The field is
                    // written directly, so no change notification is raised.
                    _FVDimensions = (from x in _FVDimensions
                                     where !x.RoomLocationID.Equals(rmlocationid)
                                     select (from y in new CFVDimension[] { x } select y).First()).ToArray();
                    _FVDimensionsCount = (uint)_FVDimensions.Length;
                    rm = true;
                }
                if (_LeftMixerBlockConnector.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _LeftMixerBlockConnector = (from x in _LeftMixerBlockConnector
                                                where !x.RoomLocationID.Equals(rmlocationid)
                                                select (from y in new CMixerBlockConnector[] { x } select y).First()).ToArray();
                    _LeftMixerBlockConnectorCount = (uint)_LeftMixerBlockConnector.Length;
                    rm = true;
                }
                if (_RightMixerBlockConnector.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _RightMixerBlockConnector = (from x in _RightMixerBlockConnector
                                                 where !x.RoomLocationID.Equals(rmlocationid)
                                                 select (from y in new CMixerBlockConnector[] { x } select y).First()).ToArray();
                    _RightMixerBlockConnectorCount = (uint)_RightMixerBlockConnector.Length;
                    rm = true;
                }
            }
            else
            {
                if (!rm)
                {
                    foreach (var o in _FVDimensions)
                    {
                        rm = o.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (rm)
                        {
                            break;
                        }
                    }
                }
                if (!rm)
                {
                    foreach (var o in _LeftMixerBlockConnector)
                    {
                        rm = o.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (rm)
                        {
                            break;
                        }
                    }
                }
                if (!rm)
                {
                    foreach (var o in _RightMixerBlockConnector)
                    {
                        rm = o.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (rm)
                        {
                            break;
                        }
                    }
                }
            }
            return rm;
        }
        /// <summary>
        /// Sets this block's room path and pushes it down to the dimensions and connectors. With
        /// addNode, a node holding this block's ObjectIndex and DataType is appended; for example,
        /// a parent path [P] becomes [P, (index, MixerBlock)]. Each child then receives that path
        /// and appends its own node. A null path leaves everything unchanged.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }
            CIDNode[] _nodes = nodes;
            if (addNode)
            {
                // Concat followed by ToArray builds a new array, so the caller's array is not
                // modified.
                _nodes = nodes.Concat(new CIDNode[] { new CIDNode() { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
            }
            // When addNode is false, RoomLocationID.IDNode holds the same array instance that the
            // caller passed.
            RoomLocationID.IDNode = _nodes;
            foreach (var o in _FVDimensions)
            {
                if (o != null)
                {
                    o.SetRoomLocationNodes(_nodes, true, true);
                }
            }
            foreach (var o in _LeftMixerBlockConnector)
            {
                if (o != null)
                {
                    o.SetRoomLocationNodes(_nodes, true, true);
                }
            }
            foreach (var o in _RightMixerBlockConnector)
            {
                if (o != null)
                {
                    o.SetRoomLocationNodes(_nodes, true, true);
                }
            }
        }
        /// <summary>
        /// Passes the stack path and addNode flag unchanged to every non-null dimension and
        /// connector; this block's own location is not changed, and the location-ID arrays are not
        /// visited.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            for (int i = 0; i < _FVDimensions.Length; i++)
            {
                if (_FVDimensions[i] != null)
                {
                    _FVDimensions[i].SetStackLocationNodes(nodes, addNode);
                }
            }
            for (int i = 0; i < _LeftMixerBlockConnector.Length; i++)
            {
                if (_LeftMixerBlockConnector[i] != null)
                {
                    _LeftMixerBlockConnector[i].SetStackLocationNodes(nodes, addNode);
                }
            }
            for (int i = 0; i < _RightMixerBlockConnector.Length; i++)
            {
                if (_RightMixerBlockConnector[i] != null)
                {
                    _RightMixerBlockConnector[i].SetStackLocationNodes(nodes, addNode);
                }
            }
        }
        /// <summary>
        /// Searches only the children, in the order dimensions, left connectors, right connectors,
        /// and returns the first object whose GetStackObject is not null. This block never returns
        /// itself here.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject o = null;
            if (o == null)
            {
                foreach (var obj in _FVDimensions)
                {
                    o = obj.GetStackObject(locationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            if (o == null)
            {
                foreach (var obj in _LeftMixerBlockConnector)
                {
                    o = obj.GetStackObject(locationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            if (o == null)
            {
                foreach (var obj in _RightMixerBlockConnector)
                {
                    o = obj.GetStackObject(locationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            return o;
        }
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool found = false;
            if (stacklocationid == null)
            {
                return found;
            }
            return found;
        }

        /// <summary>
        /// Removes every reference to locationid in the subtree. The base class goes first, then
        /// each dimension and connector recurses into its own children. A matching RoomLocationID
        /// is replaced by a fresh default instance, and matching entries in the location-ID arrays
        /// are nulled and then compacted away.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            base.RemoveObjectAndChildren(locationid, exactMatch);
            bool rm = false;
            for (int i = 0; i < FVDimensions.Length; i++)
            {
                FVDimensions[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (rm)
            {
                FVDimensions = (from x in FVDimensions
                                where x != null
                                select x).ToArray();
            }
            if (RoomLocationID.Equals(locationid))
            {
                // Replaced with a new default instance rather than null, so later calls that
                // invoke RoomLocationID.Equals still have an object to call.
                RoomLocationID = new CLocationID();
            }
            rm = false;
            for (int i = 0; i < LeftRoomLocationIDs.Length; i++)
            {
                // Matching entries are nulled first, so that the loop can finish over the original
                // array; the array is then rebuilt without the nulls.
                if (LeftRoomLocationIDs[i].Equals(locationid))
                {
                    LeftRoomLocationIDs[i] = null;
                    rm = true;
                }
            }
            if (rm)
            {
                // Going through the setter updates _LeftRoomLocationIDsCount to the shorter length
                // and raises a notification; for example, three IDs with one match leave two, and
                // the count becomes 2.
                LeftRoomLocationIDs = (from x in LeftRoomLocationIDs
                                       where (x != null)
                                       select x).ToArray();
            }
            rm = false;
            for (int i = 0; i < RightRoomLocationIDs.Length; i++)
            {
                if (RightRoomLocationIDs[i].Equals(locationid))
                {
                    RightRoomLocationIDs[i] = null;
                    rm = true;
                }
            }
            if (rm)
            {
                RightRoomLocationIDs = (from x in RightRoomLocationIDs
                                        where (x != null)
                                        select x).ToArray();
            }
            rm = false;
            for (int i = 0; i < LeftMixerBlockConnector.Length; i++)
            {
                LeftMixerBlockConnector[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (rm)
            {
                LeftMixerBlockConnector = (from x in LeftMixerBlockConnector
                                           where x != null
                                           select x).ToArray();
            }
            rm = false;
            for (int i = 0; i < RightMixerBlockConnector.Length; i++)
            {
                RightMixerBlockConnector[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (rm)
            {
                RightMixerBlockConnector = (from x in RightMixerBlockConnector
                                            where x != null
                                            select x).ToArray();
            }
        }
        /// <summary>
        /// Assigns a property by its name as a string. Each cast throws InvalidCastException when
        /// obj has the wrong type. A null array is ignored by its setter while success stays true,
        /// and unknown names are passed to the base class, whose result is returned.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool success = true;

            switch (name)
            {
                case "Name":
                    Name = (string)obj;
                    break;

                case "FVDimensions":
                    FVDimensions = (CFVDimension[])obj;
                    break;

                case "RoomLocationID":
                    // Stores the given instance as it is, including null, because this setter does
                    // not filter.
                    RoomLocationID = (CLocationID)obj;
                    break;

                case "LeftRoomLocationIDs":
                    LeftRoomLocationIDs = (CLocationID[])obj;
                    break;

                case "RightRoomLocationIDs":
                    RightRoomLocationIDs = (CLocationID[])obj;
                    break;

                case "LeftMixerBlockConnector":
                    LeftMixerBlockConnector = (CMixerBlockConnector[])obj;
                    break;

                case "RightMixerBlockConnector":
                    RightMixerBlockConnector = (CMixerBlockConnector[])obj;
                    break;
                default:
                    success = base.SetObjectProperty(name, obj);
                    break;
            }

            return success;
        }

        /// <summary>
        /// Reads a property by its name as a string; arrays and RoomLocationID are returned as the
        /// live instances, so changes made by the caller change this block. Unknown names go to the
        /// base class.
        /// </summary>
        public override dynamic GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Name":
                    return Name;

                case "FVDimensions":
                    return FVDimensions;

                case "RoomLocationID":
                    return RoomLocationID;

                case "LeftRoomLocationIDs":
                    return LeftRoomLocationIDs;

                case "RightRoomLocationIDs":
                    return RightRoomLocationIDs;

                case "LeftMixerBlockConnector":
                    return LeftMixerBlockConnector;

                case "RightMixerBlockConnector":
                    return RightMixerBlockConnector;

              default:
                  return base.GetObjectProperty(name);
            }
        }
        /// <summary>
        /// Serializes this block as one child element of rootNode. The element name is
        /// "MixerBlock", or name + "_MixerBlock" when a name is given, so "Main" gives
        /// "Main_MixerBlock". rootNode receives the element only after every part has been written,
        /// so a failure part-way leaves rootNode unchanged.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            bool success;
            if (rootNode == null)
            {
                return false;
            }
            try
            {
                XElement xelem = new XElement((String.IsNullOrEmpty(name) ? "MixerBlock" : name + "_MixerBlock"));
                // XmlArrayIndex records the position that FromXml on the parent uses to put this
                // block back in the same array slot.
                xelem.SetAttributeValue("XmlArrayIndex", index);
                // The base class writes into this block's own element, not into rootNode, so base
                // data ends up nested inside it.
                success = base.ToXml(ref xelem, ""); ;
                if (!success)
                {
                    return success;
                }
                xelem.SetAttributeValue("Name", Name);
                // Attributes that FromXml did not recognise are written back, so unknown data
                // survives a load and save round trip.
                foreach (var attribute in _UnknownAttributes)
                {
                    xelem.SetAttributeValue(attribute.Name, attribute.Value);
                }
                // The count attribute is written even when it is zero; the container element is
                // only added for a positive count, and FromXml then just keeps the count.
                xelem.SetAttributeValue("_FVDimensionsCount", _FVDimensionsCount);
                if (_FVDimensionsCount > 0)
                {
                    XElement xelem2 = new XElement("FVDimensions");
                    // Loops by the count field, not the array length, which is why the count must
                    // stay equal to the length. Null slots are skipped, so fewer child elements
                    // than the count can be written.
                    for (uint i = 0; i < _FVDimensionsCount; i++)
                    {
                        if (FVDimensions[i] != null)
                        {
                            // Each element is written with the container's name as its prefix and
                            // its index, which FromXml later reads from XmlArrayIndex.
                            success = FVDimensions[i].ToXml(ref xelem2, "FVDimensions", i);
                            if (!success)
                            {
                                return success;
                            }
                        }
                    }
                    xelem.Add(xelem2);
                }
                if (RoomLocationID != null)
                {
                    // Unlike the arrays, RoomLocationID is written directly inside this block's
                    // element, without a container.
                    success = RoomLocationID.ToXml(ref xelem, "RoomLocationID");
                    if (!success)
                    {
                        return success;
                    }
                }
                xelem.SetAttributeValue("_LeftRoomLocationIDsCount", _LeftRoomLocationIDsCount);
                if (_LeftRoomLocationIDsCount > 0)
                {
                    XElement xelem2 = new XElement("LeftRoomLocationIDs");
                    for (uint i = 0; i < _LeftRoomLocationIDsCount; i++)
                    {
                        if (LeftRoomLocationIDs[i] != null)
                        {
                            success = LeftRoomLocationIDs[i].ToXml(ref xelem2, "LeftRoomLocationIDs", i);
                            if (!success)
                            {
                                return success;
                            }
                        }
                    }
                    xelem.Add(xelem2);
                }
                xelem.SetAttributeValue("_RightRoomLocationIDsCount", _RightRoomLocationIDsCount);
                if (_RightRoomLocationIDsCount > 0)
                {
                    XElement xelem2 = new XElement("RightRoomLocationIDs");
                    for (uint i = 0; i < _RightRoomLocationIDsCount; i++)
                    {
                        if (RightRoomLocationIDs[i] != null)
                        {
                            success = RightRoomLocationIDs[i].ToXml(ref xelem2, "RightRoomLocationIDs", i);
                            if (!success)
                            {
                                return success;
                            }
                        }
                    }
                    xelem.Add(xelem2);
                }
                xelem.SetAttributeValue("_LeftMixerBlockConnectorCount", _LeftMixerBlockConnectorCount);
                if (_LeftMixerBlockConnectorCount > 0)
                {
                    XElement xelem2 = new XElement("LeftMixerBlockConnector");
                    for (uint i = 0; i < _LeftMixerBlockConnectorCount; i++)
                    {
                        if (LeftMixerBlockConnector[i] != null)
                        {
                            success = LeftMixerBlockConnector[i].ToXml(ref xelem2, "LeftMixerBlockConnector", i);
                            if (!success)
                            {
                                return success;
                            }
                        }
                    }
                    xelem.Add(xelem2);
                }
                xelem.SetAttributeValue("_RightMixerBlockConnectorCount", _RightMixerBlockConnectorCount);
                if (_RightMixerBlockConnectorCount > 0)
                {
                    XElement xelem2 = new XElement("RightMixerBlockConnector");
                    for (uint i = 0; i < _RightMixerBlockConnectorCount; i++)
                    {
                        if (RightMixerBlockConnector[i] != null)
                        {
                            success = RightMixerBlockConnector[i].ToXml(ref xelem2, "RightMixerBlockConnector", i);
                            if (!success)
                            {
                                return success;
                            }
                        }
                    }
                    xelem.Add(xelem2);
                }
                // Child elements kept by FromXml as unrecognised are appended last, after all
                // known content.
                foreach (var node in _UnknownNodes)
                {
                    xelem.Add(node);
                }
                rootNode.Add(xelem);
            }
            catch (ArgumentException)
            {
                // An ArgumentException raised while building the element is reported as false
                // instead of being thrown.
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Loads this block from rootNode. All attributes are read first, so the count fields are
        /// known before any array element is sized. Then each child element is dispatched by name,
        /// and unrecognised attributes and elements are kept for ToXml. With isCopy the Name
        /// attribute and the RoomLocationID element are skipped, so a copy keeps its own name and
        /// location. Returns false on the first failing part.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name= "", bool isCopy=false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            bool success = true;
            uint oi = 0;
            // Leftovers from an earlier load are cleared so that they are not written out twice.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With notifications off, the property setters called during the load raise no events;
            // a single notification is sent at the end instead.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }
            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "Name":
                        if (!isCopy)
                        {
                            // A blank or whitespace-only Name attribute is ignored, leaving the
                            // current name; a non-blank one still goes through the setter, so a
                            // name longer than 64 characters is not stored.
                            if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                            {
                                Name = Convert.ToString(attribute.Value, (new CultureInfo("en-US")));
                            }
                        }
                        break;
                    case "_FVDimensionsCount":
                        if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            // Count attributes only set the count fields here; the arrays are
                            // resized later when their container elements are read. A value that
                            // is not a valid unsigned number makes Convert throw.
                            _FVDimensionsCount = Convert.ToUInt32(attribute.Value, (new CultureInfo("en-US")));
                        }
                        break;
                    case "_LeftRoomLocationIDsCount":
                        if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            _LeftRoomLocationIDsCount = Convert.ToUInt32(attribute.Value, (new CultureInfo("en-US")));
                        }
                        break;
                    case "_RightRoomLocationIDsCount":
                        if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            _RightRoomLocationIDsCount = Convert.ToUInt32(attribute.Value, (new CultureInfo("en-US")));
                        }
                        break;
                    case "_LeftMixerBlockConnectorCount":
                        if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            _LeftMixerBlockConnectorCount = Convert.ToUInt32(attribute.Value, (new CultureInfo("en-US")));
                        }
                        break;
                    case "_RightMixerBlockConnectorCount":
                        if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            _RightMixerBlockConnectorCount = Convert.ToUInt32(attribute.Value, (new CultureInfo("en-US")));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            // Stored in oi, which the array branches below overwrite with each
                            // element's own index.
                            oi = Convert.ToUInt32(attribute.Value, (new CultureInfo("en-US")));
                        }
                        break;
                    default:
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            foreach(XNode node in rootNode.Elements())
            {
                XElement xnode = node as XElement;
                // Only child elements are read; text and comment nodes are skipped.
                switch (xnode.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        success = base.FromXml(xnode);
                        if (!success)
                        {
                            return success;
                        }
                        break;
                    case "FVDimensions":
                    case "FVDimensions_FVDimension":
                        // The declared count may not exceed the number of child elements present;
                        // for example, a count of 3 with only 2 children makes the load fail. More
                        // children than the count passes this check but is caught later by the
                        // index bound.
                        if (_FVDimensionsCount > xnode.Elements().Count())
                        {
                            return false;
                        }
                        // The array is replaced only when its length differs from the count; when
                        // it matches, the existing elements are loaded in place and keep their
                        // identity.
                        if (FVDimensions.Length != _FVDimensionsCount)
                        {
                            FVDimensions = new CFVDimension[_FVDimensionsCount];
                        }
                        foreach (XNode xn in xnode.Elements())
                        {
                            XElement xsubnode = xn as XElement;
                            switch (xsubnode.Name.LocalName)
                            {
                                case "FVDimensions":
                                case "FVDimensions_FVDimension":
                                    // Each element is placed at its own XmlArrayIndex rather than
                                    // by the order it appears in, so children may arrive in any
                                    // order.
                                    oi = Convert.ToUInt32(xsubnode.Attributes("XmlArrayIndex").FirstOrDefault().Value, (new CultureInfo("en-US")));
                                    // An index at or beyond the array length fails the load; with
                                    // length 2, index 2 is rejected.
                                    if (oi >= FVDimensions.Length)
                                    {
                                        return false;
                                    }
                                    // Empty slots are filled with a default instance before
                                    // loading; existing elements are reused.
                                    if (FVDimensions[oi] == null)
                                    {
                                        FVDimensions[oi] = new CFVDimension();
                                    }
                                    success = FVDimensions[oi].FromXml(xsubnode);
                                    if (!success)
                                    {
                                        return success;
                                    }
                                    break;
                                default:
                                    // Elements inside the container with unexpected names are
                                    // added to the same _UnknownNodes list as top-level leftovers.
                                    _UnknownNodes.Add(xsubnode);
                                    break;
                            }
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        // A copy keeps its own room location, so the element is skipped.
                        if(isCopy)
                        {
                            break;
                        }
                        success = RoomLocationID.FromXml(xnode);
                        if (!success)
                        {
                            return success;
                        }
                        break;
                    case "LeftRoomLocationIDs":
                    case "LeftRoomLocationIDs_LocationID":
                        if (_LeftRoomLocationIDsCount > xnode.Elements().Count())
                        {
                            return false;
                        }
                        if (LeftRoomLocationIDs.Length != _LeftRoomLocationIDsCount)
                        {
                            LeftRoomLocationIDs = new CLocationID[_LeftRoomLocationIDsCount];
                        }
                        foreach (XNode xn in xnode.Elements())
                        {
                            XElement xsubnode = xn as XElement;
                            switch (xsubnode.Name.LocalName)
                            {
                                case "LeftRoomLocationIDs":
                                case "LeftRoomLocationIDs_LocationID":
                                    oi = Convert.ToUInt32(xsubnode.Attributes("XmlArrayIndex").FirstOrDefault().Value, (new CultureInfo("en-US")));
                                    if (oi >= LeftRoomLocationIDs.Length)
                                    {
                                        return false;
                                    }
                                    if (LeftRoomLocationIDs[oi] == null)
                                    {
                                        LeftRoomLocationIDs[oi] = new CLocationID();
                                    }
                                    success = LeftRoomLocationIDs[oi].FromXml(xsubnode);
                                    if (!success)
                                    {
                                        return success;
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(xsubnode);
                                    break;
                            }
                        }
                        break;
                    case "RightRoomLocationIDs":
                    case "RightRoomLocationIDs_LocationID":
                        if (_RightRoomLocationIDsCount > xnode.Elements().Count())
                        {
                            return false;
                        }
                        if (RightRoomLocationIDs.Length != _RightRoomLocationIDsCount)
                        {
                            RightRoomLocationIDs = new CLocationID[_RightRoomLocationIDsCount];
                        }
                        foreach (XNode xn in xnode.Elements())
                        {
                            XElement xsubnode = xn as XElement;
                            switch (xsubnode.Name.LocalName)
                            {
                                case "RightRoomLocationIDs":
                                case "RightRoomLocationIDs_LocationID":
                                    oi = Convert.ToUInt32(xsubnode.Attributes("XmlArrayIndex").FirstOrDefault().Value, (new CultureInfo("en-US")));
                                    if (oi >= RightRoomLocationIDs.Length)
                                    {
                                        return false;
                                    }
                                    if (RightRoomLocationIDs[oi] == null)
                                    {
                                        RightRoomLocationIDs[oi] = new CLocationID();
                                    }
                                    success = RightRoomLocationIDs[oi].FromXml(xsubnode);
                                    if (!success)
                                    {
                                        return success;
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(xsubnode);
                                    break;
                            }
                        }
                        break;
                    case "LeftMixerBlockConnector":
                    case "LeftMixerBlockConnector_MixerBlockConnector":
                        if (_LeftMixerBlockConnectorCount > xnode.Elements().Count())
                        {
                            return false;
                        }
                        if (LeftMixerBlockConnector.Length != _LeftMixerBlockConnectorCount)
                        {
                            LeftMixerBlockConnector = new CMixerBlockConnector[_LeftMixerBlockConnectorCount];
                        }
                        foreach (XNode xn in xnode.Elements())
                        {
                            XElement xsubnode = xn as XElement;
                            switch (xsubnode.Name.LocalName)
                            {
                                case "LeftMixerBlockConnector":
                                case "LeftMixerBlockConnector_MixerBlockConnector":
                                    oi = Convert.ToUInt32(xsubnode.Attributes("XmlArrayIndex").FirstOrDefault().Value, (new CultureInfo("en-US")));
                                    if (oi >= LeftMixerBlockConnector.Length)
                                    {
                                        return false;
                                    }
                                    if (LeftMixerBlockConnector[oi] == null)
                                    {
                                        LeftMixerBlockConnector[oi] = new CMixerBlockConnector();
                                    }
                                    success = LeftMixerBlockConnector[oi].FromXml(xsubnode);
                                    if (!success)
                                    {
                                        return success;
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(xsubnode);
                                    break;
                            }
                        }
                        break;
                    case "RightMixerBlockConnector":
                    case "RightMixerBlockConnector_MixerBlockConnector":
                        if (_RightMixerBlockConnectorCount > xnode.Elements().Count())
                        {
                            return false;
                        }
                        if (RightMixerBlockConnector.Length != _RightMixerBlockConnectorCount)
                        {
                            RightMixerBlockConnector = new CMixerBlockConnector[_RightMixerBlockConnectorCount];
                        }
                        foreach (XNode xn in xnode.Elements())
                        {
                            XElement xsubnode = xn as XElement;
                            switch (xsubnode.Name.LocalName)
                            {
                                case "RightMixerBlockConnector":
                                case "RightMixerBlockConnector_MixerBlockConnector":
                                    oi = Convert.ToUInt32(xsubnode.Attributes("XmlArrayIndex").FirstOrDefault().Value, (new CultureInfo("en-US")));
                                    if (oi >= RightMixerBlockConnector.Length)
                                    {
                                        return false;
                                    }
                                    if (RightMixerBlockConnector[oi] == null)
                                    {
                                        RightMixerBlockConnector[oi] = new CMixerBlockConnector();
                                    }
                                    success = RightMixerBlockConnector[oi].FromXml(xsubnode);
                                    if (!success)
                                    {
                                        return success;
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(xsubnode);
                                    break;
                            }
                        }
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            // Turns notifications back on and raises one event named after the class, so listeners
            // refresh once after a load that ran silently.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(typeof(CMixerBlock).Name);
            }
            return success;
        }
        /// <summary>
        /// Drops the kept unknown attributes and elements for this block and for its
        /// RoomLocationID; elements in the child arrays keep theirs.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            RoomLocationID.ClearExtraNodes();
        }
        /// <summary>
        /// Rebuilds the array from _FVDimensionsCount, putting a fresh default element in every
        /// slot; it writes the field directly, so no notification is raised.
        /// </summary>
        private void SetFVDimensionsArray()
        {
            _FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (int i = 0; i < _FVDimensionsCount; i++)
            {
                _FVDimensions[i] = new CFVDimension();
            }
        }
        /// <summary>
        /// Same pattern as SetFVDimensionsArray: the array is sized from _LeftRoomLocationIDsCount
        /// and every slot gets a new CLocationID.
        /// </summary>
        private void SetLeftRoomLocationIDsArray()
        {
            _LeftRoomLocationIDs = new CLocationID[_LeftRoomLocationIDsCount];
            for (int i = 0; i < _LeftRoomLocationIDsCount; i++)
            {
                _LeftRoomLocationIDs[i] = new CLocationID();
            }
        }
        private void SetRightRoomLocationIDsArray()
        {
            _RightRoomLocationIDs = new CLocationID[_RightRoomLocationIDsCount];
            for (int i = 0; i < _RightRoomLocationIDsCount; i++)
            {
                _RightRoomLocationIDs[i] = new CLocationID();
            }
        }
        private void SetLeftMixerBlockConnectorArray()
        {
            _LeftMixerBlockConnector = new CMixerBlockConnector[_LeftMixerBlockConnectorCount];
            for (int i = 0; i < _LeftMixerBlockConnectorCount; i++)
            {
                _LeftMixerBlockConnector[i] = new CMixerBlockConnector();
            }
        }
        private void SetRightMixerBlockConnectorArray()
        {
            _RightMixerBlockConnector = new CMixerBlockConnector[_RightMixerBlockConnectorCount];
            for (int i = 0; i < _RightMixerBlockConnectorCount; i++)
            {
                _RightMixerBlockConnector[i] = new CMixerBlockConnector();
            }
        }
        /// <summary>
        /// Returns false for a null array or a different length; otherwise compares element by
        /// element at the same index and stops at the first mismatch. Two empty arrays compare
        /// equal, since the loop does not run.
        /// </summary>
        public bool FVDimensionsEquals(CFVDimension[] other)
        {
            bool equals = true;
            if (other == null || (FVDimensions.Length != other.Length))
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = FVDimensions[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }
        /// <summary>
        /// Delegates to CLocationID.Equals on this block's own room location.
        /// </summary>
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }
        /// <summary>
        /// Same index-by-index rule as FVDimensionsEquals, so two arrays with the same IDs in a
        /// different order are unequal.
        /// </summary>
        public bool LeftRoomLocationIDsEquals(CLocationID[] other)
        {
            bool equals = true;
            if (other == null || (LeftRoomLocationIDs.Length != other.Length))
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = LeftRoomLocationIDs[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }
        public bool RightRoomLocationIDsEquals(CLocationID[] other)
        {
            bool equals = true;
            if (other == null || (RightRoomLocationIDs.Length != other.Length))
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = RightRoomLocationIDs[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }
        /// <summary>
        /// Same rule as the other array comparisons, using CMixerBlockConnector.Equals for each
        /// pair.
        /// </summary>
        public bool LeftMixerBlockConnectorEquals(CMixerBlockConnector[] other)
        {
            bool equals = true;
            if (other == null || (LeftMixerBlockConnector.Length != other.Length))
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = LeftMixerBlockConnector[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }
        public bool RightMixerBlockConnectorEquals(CMixerBlockConnector[] other)
        {
            bool equals = true;
            if (other == null || (RightMixerBlockConnector.Length != other.Length))
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = RightMixerBlockConnector[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }

        /// <summary>
        /// Searches the children in a fixed order: dimensions, RoomLocationID, left IDs, right IDs,
        /// left connectors, right connectors. Each stage runs only while nothing has been found, so
        /// when two children match, the earlier one wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject o = null;
            if (o == null)
            {
                for (int i = 0; i < _FVDimensions.Length; i++)
                {
                    o = FVDimensions[i].GetObject(locationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            if (o == null)
            {
                o = RoomLocationID.GetObject(locationid);
            }
            if (o == null)
            {
                for (int i = 0; i < _LeftRoomLocationIDs.Length; i++)
                {
                    o = LeftRoomLocationIDs[i].GetObject(locationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            if (o == null)
            {
                for (int i = 0; i < _RightRoomLocationIDs.Length; i++)
                {
                    o = RightRoomLocationIDs[i].GetObject(locationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            if (o == null)
            {
                for (int i = 0; i < _LeftMixerBlockConnector.Length; i++)
                {
                    o = LeftMixerBlockConnector[i].GetObject(locationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            if (o == null)
            {
                for (int i = 0; i < _RightMixerBlockConnector.Length; i++)
                {
                    o = RightMixerBlockConnector[i].GetObject(locationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            return o;
        }
        /// <summary>
        /// Room-location search over the children; unlike GetRoomObject it also covers both
        /// location-ID arrays, but it does not test this block's own RoomLocationID.
        /// </summary>
        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            CBaseObject o = null;
            if (o == null)
            {
                for (int i = 0; i < _FVDimensions.Length; i++)
                {
                    o = FVDimensions[i].GetRoomObject(roomlocationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            if (o == null)
            {
                for (int i = 0; i < _LeftRoomLocationIDs.Length; i++)
                {
                    o = LeftRoomLocationIDs[i].GetRoomObject(roomlocationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            if (o == null)
            {
                for (int i = 0; i < _RightRoomLocationIDs.Length; i++)
                {
                    o = RightRoomLocationIDs[i].GetRoomObject(roomlocationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            if (o == null)
            {
                for (int i = 0; i < _LeftMixerBlockConnector.Length; i++)
                {
                    o = LeftMixerBlockConnector[i].GetRoomObject(roomlocationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            if (o == null)
            {
                for (int i = 0; i < _RightMixerBlockConnector.Length; i++)
                {
                    o = RightMixerBlockConnector[i].GetRoomObject(roomlocationid);
                    if (o != null)
                    {
                        break;
                    }
                }
            }
            return o;
        }
        /// <summary>
        /// Gives the property name as used by SetObjectProperty and GetObjectProperty; the member
        /// name is singular while the returned value is the plural property name.
        /// </summary>
        public static string LeftRoomLocationIDPropertyName
        {
            get
            {
                return "LeftRoomLocationIDs";
            }
        }
        public static string RightRoomLocationIDPropertyName
        {
            get
            {
                return "RightRoomLocationIDs";
            }
        }
        /// <summary>
        /// Empty hook called at the end of both constructors; it runs twice for a copy, because the
        /// copy constructor first chains to this().
        /// </summary>
        public void ExtInitializer()
        {

        }
    }
}
#pragma warning restore CS0108
#pragma warning restore CS0105
#pragma warning restore CS1591
#pragma warning restore CS8632
