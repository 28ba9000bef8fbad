/*
 * Models a virtual reference node. It holds a name, an array of FVDimension children, its own,
 * room and output location IDs, and an array of exclusion channel location IDs. Lookups by
 * location, room location or stack location test this node first and then walk down into the
 * children. Value reads and writes go either to this node's Name or to whatever child the lookup
 * finds. ToXml and FromXml round-trip the state as attributes and child elements, and unrecognized
 * attributes and nodes are kept so they are written back out. Each array has a count field that
 * the setters, the resize path and the removal path keep equal to the array's length.
 */
using System;
using System.Linq;

using DataModels;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;

namespace WeldeNor
{
    /// <summary>
    /// Every public setter below calls OnPropertyChanged with its own property name, so bindings
    /// see each replacement.
    /// </summary>
    public class CVirtualReference : CBaseObject, INotifyPropertyChanged
    {
        private string _Name;
        /// <summary>
        /// Stored by reference; the FVDimensions setter never lets this become null, so the loops
        /// below can walk it without a null check.
        /// </summary>
        private CFVDimension[] _FVDimensions;
        /// <summary>
        /// Mirrors _FVDimensions.Length. It is written to XML as the _FVDimensionsCount attribute,
        /// and FromXml reads it before it sizes the array.
        /// </summary>
        private UInt32 _FVDimensionsCount;

        /// <summary>
        /// Created when the object is built, so SetDefaultValues and SetValues can update the
        /// location IDs in place instead of replacing them.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        private CLocationID _RoomLocationID = new CLocationID();
        private CLocationID _OutputLocationID = new CLocationID();
        /// <summary>
        /// Filtered and resized in place by SetRoomObjectByParent and RemoveObjectAndChildren; the
        /// matching count below follows the length.
        /// </summary>
        private CLocationID[] _ExclusionChannelLocationIDs;
        private UInt32 _ExclusionChannelLocationIDsCount;


        /// <summary>
        /// Starts both arrays empty, so the Length checks and foreach loops work on a fresh object.
        /// SetDefaultValues then also resets the base state and the three location IDs.
        /// </summary>
        public CVirtualReference()
        {
            
            Name = string.Empty;
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            _ExclusionChannelLocationIDsCount = 0;
            ExclusionChannelLocationIDs = new CLocationID[_ExclusionChannelLocationIDsCount];
            SetDefaultValues();
        }

        /// <summary>
        /// Builds a default object and then copies the source through SetValues, which rebuilds
        /// both arrays with new element instances.
        /// </summary>
        public CVirtualReference(CVirtualReference virtualreference) : this()
        {
            SetValues(virtualreference);
        }

        /// <summary>
        /// The ref parameter is only read; the element's attributes and children are loaded through
        /// FromXml with notifications enabled.
        /// </summary>
        public CVirtualReference(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }

        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.VirtualReference;
            }
        }

        /// <summary>
        /// A differing value is stored only if IsValidName accepts it, meaning non-null and at most
        /// 64 characters; the notification is raised whenever the value differs.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (value != _Name)
                {
                    string newvalue = value;

                    if (IsValidName(newvalue)) _Name = newvalue;

                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// A null assignment is ignored. Any other array is stored as given, not copied, and the
        /// count is reset to its length so ToXml writes the right number of elements.
        /// </summary>
        public CFVDimension[] FVDimensions
        {
            get
            {
                return _FVDimensions;
            }
            set
            {
                if (value == null) return;

                _FVDimensions = value;
                _FVDimensionsCount = (UInt32)value.Length;

                OnPropertyChanged(nameof(FVDimensions));
            }
        }
        /// <summary>
        /// Replaces the instance that GetObject, SetLocationNodes and SetRoomLocationNodes read
        /// nodes from.
        /// </summary>
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                _LocationID = value;
                OnPropertyChanged(nameof(LocationID));
            }
        }

        public CLocationID RoomLocationID
        {
            get
            {
                return _RoomLocationID;
            }
            set
            {
                _RoomLocationID = value;

                OnPropertyChanged(nameof(RoomLocationID));
            }
        }

        public CLocationID OutputLocationID
        {
            get
            {
                return _OutputLocationID;
            }
            set
            {
                _OutputLocationID = value;
                OnPropertyChanged(nameof(OutputLocationID));
            }
        }

        /// <summary>
        /// Same contract as FVDimensions: null is ignored and the count follows the new array's
        /// length.
        /// </summary>
        public CLocationID[] ExclusionChannelLocationIDs
        {
            get
            {
                return _ExclusionChannelLocationIDs;
            }
            set
            {
                if (value == null) return;

                _ExclusionChannelLocationIDs = value;
                _ExclusionChannelLocationIDsCount = (UInt32)value.Length;

                OnPropertyChanged(nameof(ExclusionChannelLocationIDs));
            }
        }

        #region ReadWrite static properties

        /// <summary>
        /// Static metadata describing the Name property. NameMax of 64 is the same limit
        /// IsValidName enforces.
        /// </summary>
        public static UInt32 NameMax
        {
            get { return 64; }
        }

        public static UInt32 NameMin
        {
            get { return 0; }
        }

        public static string NameDefault
        {
            get { return ""; }
        }

        public static UInt32 NameIncrement
        {
            get { return 1; }
        }

        public static byte NamePrecision
        {
            get { return 1; }
        }

        public static bool NameReadOnly
        {
            get { return false; }
        }

        public static UInt32 NameArrayCount
        {
            get { return 0; }
        }

        public static string NameDescription
        {
            get { return "Name is the user defined name that will be given to an object."; }
        }

        /// <summary>
        /// The property id that GetValue, SetValue and their room and stack forms compare against
        /// to address Name on this object.
        /// </summary>
        public static UInt32 NamePropertyID
        {
            get { return 0; }
        }


        #endregion

        /// <summary>
        /// Resets the base first, then replaces both arrays with empty ones through the setters
        /// (counts become 0), and resets the three location IDs in place so outside references to
        /// them stay attached.
        /// </summary>
        public override void SetDefaultValues()
        {
            

            base.SetDefaultValues();

            Name = "";
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            // With the count set to zero this loop has no iterations; it initializes and indexes
            // each element only when the array has a nonzero length.
            for (int i = 0; i < _FVDimensions.Length; i++) // Set all default values for each child in the array
            {
                FVDimensions[i] = new CFVDimension();
                FVDimensions[i].SetDefaultValues();
                FVDimensions[i].ObjectIndex = (UInt32)i;
            }
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
            OutputLocationID.SetDefaultValues();
            _ExclusionChannelLocationIDsCount = 0;
            ExclusionChannelLocationIDs = new CLocationID[_ExclusionChannelLocationIDsCount];
            for (int i = 0; i < _ExclusionChannelLocationIDs.Length; i++) // Set all default values for each child in the array
            {
                ExclusionChannelLocationIDs[i] = new CLocationID();
                ExclusionChannelLocationIDs[i].SetDefaultValues();
                ExclusionChannelLocationIDs[i].ObjectIndex = (UInt32)i;
            }
        }

        /// <summary>
        /// Does nothing when obj is null or not a CVirtualReference. Arrays are replaced by new
        /// arrays of newly constructed elements, while the location IDs are copied into the
        /// existing instances.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            

            if (obj == null || !(obj is CVirtualReference))
                return;

            CVirtualReference temp = (CVirtualReference)obj;
            // Base state is copied before the fields of this class.
            base.SetValues(temp);
            Name = temp.Name;
            // Assigning through the setter updates _FVDimensionsCount to the source length before
            // the loop fills the slots.
            FVDimensions = new CFVDimension[temp.FVDimensions.Length];
            for (int i = 0; i < FVDimensions.Length; i++) // Set all default values for each child in the array
            {
                FVDimensions[i] = new CFVDimension(temp.FVDimensions[i]);
            }
            LocationID.SetValues(temp.LocationID);
            RoomLocationID.SetValues(temp.RoomLocationID);
            OutputLocationID.SetValues(temp.OutputLocationID);
            // Each exclusion ID is rebuilt with the CLocationID copy constructor, so the two
            // objects do not share these elements.
            ExclusionChannelLocationIDs = new CLocationID[temp.ExclusionChannelLocationIDs.Length];
            for (int i = 0; i < ExclusionChannelLocationIDs.Length; i++) // Set all default values for each child in the array
            {
                ExclusionChannelLocationIDs[i] = new CLocationID(temp.ExclusionChannelLocationIDs[i]);
            }
        }

        /// <summary>
        /// Compares base state, Name, FVDimensions, the three location IDs and the exclusion IDs in
        /// that order, returning false at the first difference. Arrays must match element by
        /// element in the same order.
        /// </summary>
        public override bool Equals(object other)
        {
            
            CVirtualReference ovirtualreference = other as CVirtualReference;

            if (ovirtualreference == null)
                return false;
            
            bool basobj = base.Equals(other);
            if (!basobj) return false; // just return if not equal; don't bother preforming next calculations

            bool name = this.Name == ovirtualreference.Name;
            if (!name) return false; // just return if not equal; don't bother preforming next calculations
           
            bool vchan = this.FVDimensionsEquals(ovirtualreference._FVDimensions);
            if (!vchan) return false; // just return if not equal; don't bother preforming next calculations

            bool lid = this.LocationID.Equals(ovirtualreference.LocationID);
            if (!lid) return false; // just return if not equal; don't bother preforming next calculations

            bool rlid = this.RoomLocationID.Equals(ovirtualreference.RoomLocationID);
            if (!rlid) return false; // just return if not equal; don't bother preforming next calculations

            bool olid = this.OutputLocationID.Equals(ovirtualreference.OutputLocationID);
            if (!olid) return false; // just return if not equal; don't bother preforming next calculations

            bool ecels = this.ExclusionChannelLocationIDsEquals(ovirtualreference._ExclusionChannelLocationIDs);
            if (!ecels) return false; // just return if not equal; don't bother preforming next calculations

            return true;
        }

        /// <summary>
        /// Only base state feeds the hash; the fields compared in Equals above do not change it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Beyond the base checks, only Name is validated here; arrays and location IDs are not
        /// examined.
        /// </summary>
        public override bool IsValid()
        {
            bool valid = base.IsValid();
            if (!valid) return false; // base comparison was not valid don't bother running other calculations - return early false

            valid = IsValidName(Name);
            if (!valid) return false; // Property comparison was not valid don't bother running other calculations - return early false

            return true; // Base and property values were valid; return true

        }

        /// <summary>
        /// When addNode is true, LocationID's path becomes the parent's nodes plus one node for
        /// this object, built from ObjectIndex and the VirtualReference type. For example, parent
        /// nodes [A,B] give [A,B,N]. With addNode false nothing changes. Children are not updated
        /// here.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            if (addNode)
            {
                CIDNode nd = new CIDNode { ObjectID = ObjectIndex, Type = (UInt32)Constants.EDataType.VirtualReference };

                // A new array one longer than the input is filled by copying, so the caller's
                // nodes array is left untouched.
                CIDNode[] nnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    nnodes[i] = nodes[i];
                }
                nnodes[nnodes.Length - 1] = nd;

                LocationID.IDNode = nnodes;
            }
        }

        /// <summary>
        /// Matches by path prefix. If the own path is [A,B], a request for [A,B] returns this
        /// object, [A,B,C] is passed to GetObjectFromChild, and [A,X] or a shorter path such as [A]
        /// returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject tempobj = null;
            if (locationid == null) return tempobj;


            CLocationID lid = LocationID;
            // A request shorter than the own path can never match this object or anything below
            // it.
            if (lid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool found = true;
                for (UInt16 i = 0; i < lid.IDNode.Length; i++)
                {
                    if (!lid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    if (locationid.IDNode.Length > lid.IDNode.Length)
                    {
                        tempobj = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        tempobj = this;
                    }
                }
            }

            return tempobj;
        }

        /// <summary>
        /// On an exact LocationID match, obj is copied into this object; otherwise the target is
        /// resolved with GetObject and copied into. The result is true whenever a target is found,
        /// even if that target's SetValues ignores obj.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool set = false;
            if (locationid == null) return false;


            if (LocationID.Equals(locationid))
            {
                SetValues(obj);
                set = true;
            }
            else
            {
                CBaseObject child = GetObject(locationid);
                if (child != null)
                {
                    child.SetValues(obj);
                    set = true;
                }
            }
            return set;
        }

        /// <summary>
        /// Same pattern as SetObject, but matching on RoomLocationID and resolving descendants
        /// through GetRoomObject.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var set = false;
            if (roomlocationid == null) return false;


            if (RoomLocationID.Equals(roomlocationid))
            {
                SetValues(obj);
                set = true;
            }
            else
            {
                var rmChild = GetRoomObject(roomlocationid);
                if (rmChild != null)
                {
                    rmChild.SetValues(obj);
                    set = true;
                }
            }
            return set;
        }

        /// <summary>
        /// The dynamic target lets GetValue bind to the runtime type of the resolved child. When
        /// the resolved object is a CVirtualReference, only NamePropertyID yields a value; any
        /// other id returns null and is not passed to the base.
        /// </summary>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object val = null;

            dynamic tmp = GetObject(locationid);
            if (tmp != null)
            {
                if (tmp is CVirtualReference)
                {
                    if (propertyid == NamePropertyID)
                        val = Name;

                }
                else
                    val = tmp.GetValue(locationid, propertyid);

            }

            return val;
        }

        /// <summary>
        /// Room-path form of GetValue: resolves the target with GetRoomObject and forwards room
        /// lookups to it.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            object val = null;
            dynamic tmp = GetRoomObject(roomlocationid);
            if (tmp != null)
            {
                if (tmp is CVirtualReference)
                {
                    if (propertyid == NamePropertyID)
                        val = Name;
                }
                else
                    val = tmp.GetRoomValue(roomlocationid, propertyid);

            }

            return val;
        }

        /// <summary>
        /// Stack-path form: resolution goes through GetStackObject, which searches only FVDimension
        /// children.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            object val = null;

            dynamic tmp = GetStackObject(stacklocationid);
            if (tmp != null)
            {
                if (tmp is CVirtualReference)
                {
                    if (propertyid == NamePropertyID)
                        val = Name;
                }
                else
                    val = tmp.GetStackValue(stacklocationid, propertyid);

            }

            return val;
        }

        /// <summary>
        /// Name is written with Convert.ToString under the en-US culture, so a value of 1.5 becomes
        /// "1.5" on every machine. Other property ids on this object go to the base, and ids on
        /// children go to the child.
        /// </summary>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool set = false;
            dynamic tmp = GetObject(locationid);
            if (tmp != null)
            {
                if (tmp is CVirtualReference)
                {
                    if (propertyid == NamePropertyID)
                    {
                        // Assigning through Name applies the 64-character check, yet set is
                        // reported as true even when the setter rejects the string.
                        Name = Convert.ToString(value, new CultureInfo("en-US")); set = true;
                    }
                    else
                        set = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    set = tmp.SetValue(locationid, propertyid, value);
                }
            }

            return set;
        }

        /// <summary>
        /// Room-path form of SetValue with the same Name handling and fall-through to the base.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, object value)
        {
            bool set = false;
            dynamic tmp = GetRoomObject(roomlocationid);
            if (tmp != null)
            {
                if (tmp is CVirtualReference)
                {
                    if (propertyid == NamePropertyID)
                    {
                        Name = Convert.ToString(value, new CultureInfo("en-US")); set = true;
                    }
                    else
                        set = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    set = tmp.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return set;
        }
       
        /// <summary>
        /// Stack-path form of SetValue; the target is found through GetStackObject.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, object value)
        {
            bool set = false;
            dynamic tmp = GetStackObject(stacklocationid);
            if (tmp != null)
            {
                if (tmp is CVirtualReference)
                {
                    if (propertyid == NamePropertyID)
                    {
                        Name = Convert.ToString(value, new CultureInfo("en-US")); set = true;
                    }
                    else
                        set = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    set = tmp.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return set;
        }

        /// <summary>
        /// Uses the copy constructor, so the clone gets new array element instances from SetValues.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CVirtualReference(this);
        }

        /// <summary>
        /// Tests an exact RoomLocationID match, then asks each FVDimension in array order; the
        /// first non-null result is returned. The other location IDs are not searched here.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject retobj = null;

            if (RoomLocationID.Equals(locationid))
            {
                retobj = this;
            }
            if (retobj == null)
            {
                foreach (CFVDimension child in _FVDimensions)
                {
                    retobj = child.GetRoomObject(locationid);
                    if (retobj != null)
                        break;
                }
            }
            return retobj;
        }

        /// <summary>
        /// If parentlocationid is this object's room ID, a copy of obj is appended to the array
        /// that matches its DataType. Otherwise each FVDimension is offered obj until one accepts
        /// it. Data types other than FVDimension and LocationID return false at this level.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retflag = false;
            if (obj == null) return false; // likely nothing important will be set; just return

            if (RoomLocationID.Equals(parentlocationid))
            {

                // retflag is still false on entry, so these two type checks behave as exclusive
                // branches.
                if (!retflag && obj.DataType == Constants.EDataType.FVDimension)
                {
                    // Array.Resize allocates a new array holding the existing references plus one
                    // null slot. For example, length 2 becomes 3 and the copy goes to index 2. The
                    // field is written directly, so the count is updated by hand below and no
                    // notification is raised.
                    Array.Resize<CFVDimension>(ref _FVDimensions, _FVDimensions.Length + 1);
                    _FVDimensions[_FVDimensions.Length - 1] = new CFVDimension((CFVDimension)obj);
                    // Passes this object's room path so the appended copy gets a room path rooted
                    // beneath this object.
                    _FVDimensions[_FVDimensions.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    _FVDimensionsCount = (UInt32)_FVDimensions.Length;
                    retflag = true;
                }

                if (!retflag && obj.DataType == Constants.EDataType.LocationID)    // is this object a child of this object 
                { // receiving a child object by a parent will also insert the appropriate 
                  // nodes related to this object into the child's list of nodes
                    Array.Resize<CLocationID>(ref _ExclusionChannelLocationIDs, _ExclusionChannelLocationIDs.Length + 1);
                    _ExclusionChannelLocationIDs[_ExclusionChannelLocationIDs.Length - 1] = new CLocationID((CLocationID)obj);
                    _ExclusionChannelLocationIDs[_ExclusionChannelLocationIDs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    _ExclusionChannelLocationIDsCount = (UInt32)_ExclusionChannelLocationIDs.Length;
                    retflag = true;
                }

                
            }
            else
            {

                if (!retflag)
                {
                    foreach (CFVDimension child in _FVDimensions)
                    {
                        retflag = child.SetRoomObjectByParent(parentlocationid, obj);
                        // Re-syncs the count after each child call even though only the child's
                        // own arrays can change.
                        _FVDimensionsCount = (UInt32)_FVDimensions.Length;
                        if (retflag) break; // successfully set the object quit out of loop
                    }
                }
            }
            return retflag;
        }

        /// <summary>
        /// If this object is the parent, every FVDimension whose RoomLocationID equals rmlocationid
        /// is dropped, so duplicates all go at once, and the count is updated. Otherwise the
        /// request goes to each child until one reports removal. Exclusion IDs are not touched by
        /// this path.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool retflag = false;

            if (RoomLocationID.Equals(parentlocationid))
            {
                // The Any test keeps the array untouched and the result false when nothing
                // matches.
                if (_FVDimensions.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _FVDimensions = _FVDimensions.Where(x => !x.RoomLocationID.Equals(rmlocationid)).Select(y => y).ToArray();
                    _FVDimensionsCount = (UInt32)_FVDimensions.Length;
                    retflag = true;
                }
            }
            else
            {
                if (!retflag)
                {
                    foreach (CFVDimension child in _FVDimensions)
                    {
                        retflag = child.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (retflag) break; // successfully set the object quit out of loop
                    }
                }

            }
            return retflag;
        }

        /// <summary>
        /// Given nodes [R1,R2] and a LocationID path [A,B,C]: addParentNode gives [R1,R2,A,B,C],
        /// addNode alone gives [R1,R2,C], and neither gives [R1,R2]. The addNode branch requires
        /// LocationID.IDNode to hold at least one node. The result is pushed to every non-null
        /// child with both flags true.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            

            if (nodes == null) return;

            CIDNode[] bnodes = nodes; // default assignment
            if (addParentNode)
            {
                bnodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else
            {
                if (addNode)
                {
                    bnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
                }
            }
            RoomLocationID.IDNode = bnodes;

            foreach (CFVDimension child in _FVDimensions)
            {
                if (child != null)
                    child.SetRoomLocationNodes(bnodes, true, true);
            }
        }

        /// <summary>
        /// This class keeps no stack location of its own, so the nodes and flag are forwarded
        /// unchanged to every non-null FVDimension.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            foreach (CFVDimension child in _FVDimensions)
            {
                if (child != null)
                    child.SetStackLocationNodes(nodes, addNode);
            }
        }

        /// <summary>
        /// Only FVDimension children are searched, in array order, and the first non-null result
        /// wins.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject retobj = null;
            

            if (retobj == null)
            {
                foreach (CFVDimension child in _FVDimensions)
                {
                    retobj = child.GetStackObject(locationid);
                    if (retobj != null)
                        break;
                }
            }
            return retobj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retflag = false;

            if (stacklocationid == null) return false;


            return retflag;
        }
        /// <summary>
        /// Lets the base handle its own state, then recurses into every FVDimension, then clears
        /// any of this object's references that equal locationid.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;

            base.RemoveObjectAndChildren(locationid, exactMatch);

            bool found = false;
            for (int i = 0; i < FVDimensions.Length; i++)
            {
                FVDimensions[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (found)
            {
                FVDimensions = this.FVDimensions.Where(x => x != null).ToArray();
            }

            // A matching location ID is replaced with a new empty instance through its setter,
            // which raises a notification; other holders of the old instance keep its value.
            if (LocationID.Equals(locationid))
            {
                LocationID = new CLocationID();
            }
            if (RoomLocationID.Equals(locationid))
            {
                RoomLocationID = new CLocationID();
            }
            if (OutputLocationID.Equals(locationid))
            {
                OutputLocationID = new CLocationID();
            }
            // Matching exclusion IDs are first set to null and then compacted out in one pass. For
            // example, [X,Y,X] with X removed becomes [Y], and the setter brings the count to 1.
            found = false;
            for (int i = 0; i < ExclusionChannelLocationIDs.Length; i++)
            {
                if (ExclusionChannelLocationIDs[i].Equals(locationid))
                {
                    ExclusionChannelLocationIDs[i] = null;
                    found = true;
                }
            }
            if (found)
            {
                ExclusionChannelLocationIDs = this.ExclusionChannelLocationIDs.Where(x => x != null).ToArray();
            }
        }

        /// <summary>
        /// Known names are cast directly, so a value of the wrong type throws InvalidCastException.
        /// A null array passed in is ignored by the setter, yet still reports true. Unknown names
        /// return whatever the base reports.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool set = true;

            switch (name)
            {
                case "Name":
                    Name = (string)obj;
                    break;
                case "FVDimensions":
                    FVDimensions = (CFVDimension[])obj;
                    break;
                case "LocationID":
                    LocationID = (CLocationID)obj;
                    break;
                case "RoomLocationID":
                    RoomLocationID = (CLocationID)obj;
                    break;
                case "OutputLocationID":
                    OutputLocationID = (CLocationID)obj;
                    break;
                case "ExclusionChannelLocationIDs":
                    ExclusionChannelLocationIDs = (CLocationID[])obj;
                    break;
                default:

                    set = base.SetObjectProperty(name, obj);
                    break;
            }

            return set;
        }

        /// <summary>
        /// Returns the stored references, not copies, so changes made through them affect this
        /// object.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Name":
                    return Name;
                case "FVDimensions":
                    return FVDimensions;
                case "LocationID":
                    return LocationID;
                case "RoomLocationID":
                    return RoomLocationID;
                case "OutputLocationID":
                    return OutputLocationID;
                case "ExclusionChannelLocationIDs":
                    return ExclusionChannelLocationIDs;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Produces an element named "VirtualReference", or for example "Item_VirtualReference"
        /// when name is "Item". The element is added to rootNode only after every part is written;
        /// any failure, including an ArgumentException, returns false and leaves rootNode
        /// unchanged.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", UInt32 index = 0)
        {
            if (rootNode == null) return false;

            bool ret;
            try
            {
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "VirtualReference" : name + "_" + "VirtualReference");
                // XmlArrayIndex is what FromXml uses to put this element back into the right slot
                // of a parent's array.
                node.SetAttributeValue("XmlArrayIndex", index);

                ret = base.ToXml(ref node);
                if (!ret) return ret;
                node.SetAttributeValue("Name", Name);
                // Unrecognized attributes saved by FromXml are re-emitted; SetAttributeValue
                // overwrites any attribute already set under the same name.
                foreach (var attr in _UnknownAttributes)
                {
                    node.SetAttributeValue(attr.Name, attr.Value);
                }
                // The count is written even when it is 0 so FromXml can size the array before it
                // reads any element.
                node.SetAttributeValue("_FVDimensionsCount", _FVDimensionsCount);
                if (_FVDimensionsCount > 0)
                {
                    XElement arrnode = new XElement("FVDimensions");
                    // The loop is bounded by the count, which depends on the count matching the
                    // array length. Null slots are skipped, and each written element carries its
                    // own index i so gaps survive a reload.
                    for (UInt32 i = 0; i < _FVDimensionsCount; i++)
                    {
                        if (FVDimensions[i] != null)
                        {
                            ret = FVDimensions[i].ToXml(ref arrnode, "FVDimensions", i);
                            if (!ret) return ret;
                        }
                    }
                    node.Add(arrnode);
                }
                if (LocationID != null)
                {
                    ret = LocationID.ToXml(ref node, "LocationID");
                    if (!ret) return ret;
                }
                if (RoomLocationID != null)
                {
                    ret = RoomLocationID.ToXml(ref node, "RoomLocationID");
                    if (!ret) return ret;
                }
                if (OutputLocationID != null)
                {
                    ret = OutputLocationID.ToXml(ref node, "OutputLocationID");
                    if (!ret) return ret;
                }
                node.SetAttributeValue("_ExclusionChannelLocationIDsCount", _ExclusionChannelLocationIDsCount);
                if (_ExclusionChannelLocationIDsCount > 0)
                {
                    XElement arrnode = new XElement("ExclusionChannelLocationIDs");
                    for (UInt32 i = 0; i < _ExclusionChannelLocationIDsCount; i++)
                    {
                        if (ExclusionChannelLocationIDs[i] != null)
                        {
                            ret = ExclusionChannelLocationIDs[i].ToXml(ref arrnode, "ExclusionChannelLocationIDs", i);
                            if (!ret) return ret;
                        }
                    }
                    node.Add(arrnode);
                }

                // Unrecognized child elements from the last FromXml come after the known content.
                foreach (var elem in _UnknownNodes)
                {
                    node.Add(elem);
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
        /// Attributes are read in a first pass, so the count attributes are known before the second
        /// pass sizes the arrays from the element content. With isCopy set, Name, LocationID and
        /// RoomLocationID keep their current values. With sendNotifications false, notifications
        /// stay off until one combined notification is raised at the end.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;


            bool ret = true;
            UInt32 arrind = 0;

            // Cleared so repeated loads into the same object do not pile up stale unknown content.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            if (!sendNotifications)
                _SendNotification = false;

            foreach (var attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "Name":
                        // An empty or whitespace Name attribute leaves the current name in place.
                        if ((isCopy) || (string.IsNullOrEmpty(attr.Value)) || (string.IsNullOrWhiteSpace(attr.Value))) continue; // Do not copy Name
                        Name = Convert.ToString(attr.Value);
                        continue;

                    case "_FVDimensionsCount":
                        if ((string.IsNullOrEmpty(attr.Value)) || (string.IsNullOrWhiteSpace(attr.Value))) continue;
                        // Convert.ToUInt32 throws on non-numeric, negative or too-large text, and
                        // that exception is not caught here.
                        _FVDimensionsCount = Convert.ToUInt32(attr.Value);
                        continue;
                    case "_ExclusionChannelLocationIDsCount":
                        if ((string.IsNullOrEmpty(attr.Value)) || (string.IsNullOrWhiteSpace(attr.Value))) continue;
                        _ExclusionChannelLocationIDsCount = Convert.ToUInt32(attr.Value);
                        continue;
                    case "XmlArrayIndex":
                        if ((string.IsNullOrEmpty(attr.Value)) || (string.IsNullOrWhiteSpace(attr.Value))) continue;
                        arrind = Convert.ToUInt32(attr.Value);
                        continue;
                    default:
                        _UnknownAttributes.Add(attr);
                        continue;
                }
            }
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // Base state is read from a nested element, not from attributes on this
                        // node.
                        ret = base.FromXml(node, "", isCopy, sendNotifications); if (!ret) return ret;
                        break;
                    case "Name":
                        if ((isCopy) || (string.IsNullOrEmpty(node.Value)) || (string.IsNullOrWhiteSpace(node.Value))) continue; // Do not copy Name
                        Name = Convert.ToString(node.Value);
                        break;
                    case "FVDimensions":
                    case "FVDimensions_FVDimension":
                        // The array is reallocated only when its length differs from the count
                        // read earlier. New slots start as null and are created on demand below.
                        // For example, with a count of 3 and items indexed 0 and 2, slot 1 stays
                        // null.
                        if (FVDimensions.Length != _FVDimensionsCount) FVDimensions = new CFVDimension[_FVDimensionsCount];

                        foreach (XElement xvFVDimensions in node.Elements())
                        {
                            if (xvFVDimensions.Name.LocalName == "FVDimensions" || xvFVDimensions.Name.LocalName == "FVDimensions_FVDimension")
                            {
                                // Every array item must carry an XmlArrayIndex attribute. Indexes
                                // at or beyond the array length are skipped, not grown into.
                                arrind = Convert.ToUInt32(xvFVDimensions.Attributes("XmlArrayIndex").FirstOrDefault().Value);
                                if (arrind >= FVDimensions.Length) continue;

                                if (FVDimensions[arrind] == null) FVDimensions[arrind] = new CFVDimension();
                                ret = FVDimensions[arrind].FromXml(xvFVDimensions, "", isCopy, sendNotifications); if (!ret) return ret;
                            }
                            else
                            {
                                // Unexpected elements inside the array wrapper are kept so ToXml
                                // writes them back.
                                _UnknownNodes.Add(xvFVDimensions);
                            }
                        }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        if (isCopy) continue; // Do not copy Location ID
                        ret = LocationID.FromXml(node, "", isCopy, sendNotifications); if (!ret) return ret;
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (isCopy) continue;  // Do not copy RoomLocation ID
                        ret = RoomLocationID.FromXml(node, "", isCopy, sendNotifications); if (!ret) return ret;
                        break;
                    case "OutputLocationID":
                    case "OutputLocationID_LocationID":
                        // Unlike the other two location IDs, OutputLocationID is loaded even when
                        // isCopy is set.
                        ret = OutputLocationID.FromXml(node, "", isCopy, sendNotifications); if (!ret) return ret;
                        break;
                    case "ExclusionChannelLocationIDs":
                    case "ExclusionChannelLocationIDs_LocationID":
                        // Same sizing and index rules as FVDimensions, applied to the exclusion
                        // IDs.
                        if (ExclusionChannelLocationIDs.Length != _ExclusionChannelLocationIDsCount) ExclusionChannelLocationIDs = new CLocationID[_ExclusionChannelLocationIDsCount];

                        foreach (XElement xvExclusionChannelLocationIDs in node.Elements())
                        {
                            if (xvExclusionChannelLocationIDs.Name.LocalName == "ExclusionChannelLocationIDs" || xvExclusionChannelLocationIDs.Name.LocalName == "ExclusionChannelLocationIDs_LocationID")
                            {
                                arrind = Convert.ToUInt32(xvExclusionChannelLocationIDs.Attributes("XmlArrayIndex").FirstOrDefault().Value);
                                if (arrind >= ExclusionChannelLocationIDs.Length) continue;

                                if (ExclusionChannelLocationIDs[arrind] == null) ExclusionChannelLocationIDs[arrind] = new CLocationID();
                                ret = ExclusionChannelLocationIDs[arrind].FromXml(xvExclusionChannelLocationIDs, "", isCopy, sendNotifications); if (!ret) return ret;
                            }
                            else
                            {
                                _UnknownNodes.Add(xvExclusionChannelLocationIDs);
                            }
                        }
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            // Restores notifications and raises one change named after the class so listeners
            // refresh after a silent load.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CVirtualReference));
            }
            return ret;
        }

        /// <summary>
        /// Clears unknown content on this object and its three location IDs. FVDimension children
        /// and exclusion IDs keep theirs.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
            OutputLocationID.ClearExtraNodes();
        }

        #region "Protected Methods"

        /// <summary>
        /// Accepts any non-null string up to 64 characters, including the empty string; a
        /// 65-character name is rejected.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool result = true;

            if (name == null || name.Length < 0 || name.Length > 64) result = false;

            return result;
        }

        private void SetFVDimensionsArray()
        {
            _FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (int i = 0; i < _FVDimensionsCount; i++)
            {
                _FVDimensions[i] = new CFVDimension();
            }
        }

        private void SetExclusionChannelLocationIDsArray()
        {
            _ExclusionChannelLocationIDs = new CLocationID[_ExclusionChannelLocationIDsCount];
            for (int i = 0; i < _ExclusionChannelLocationIDsCount; i++)
            {
                _ExclusionChannelLocationIDs[i] = new CLocationID();
            }
        }
        #endregion

        /// <summary>
        /// Returns false for null or a different length. Otherwise it compares element by element
        /// in order, so two empty arrays are equal and the same elements in another order are not.
        /// </summary>
        public bool FVDimensionsEquals(CFVDimension[] other)
        {
            bool tmpBool = true;

            if (other == null || this.FVDimensions.Length != other.Length) return false;

            for (int i = 0; i < other.Length; i++)
            {
                tmpBool = FVDimensions[i].Equals(other[i]);
                if (tmpBool == false) break;
            }

            return tmpBool;
        }

        public bool LocationIDEquals(CLocationID other)
        {
           

            return LocationID.Equals(other);
        }

        public bool RoomLocationIDEquals(CLocationID other)
        {
           

            return RoomLocationID.Equals(other);
        }

        public bool OutputLocationIDEquals(CLocationID other)
        {
           

            return OutputLocationID.Equals(other);
        }

        /// <summary>
        /// Same order-sensitive comparison as FVDimensionsEquals, applied to the exclusion IDs.
        /// </summary>
        public bool ExclusionChannelLocationIDsEquals(CLocationID[] other)
        {
            bool tmpBool = true;

            if (other == null || this.ExclusionChannelLocationIDs.Length != other.Length) return false;

            for (int i = 0; i < other.Length; i++)
            {
                tmpBool = ExclusionChannelLocationIDs[i].Equals(other[i]);
                if (tmpBool == false) break;
            }

            return tmpBool;
        }

        #region private methods
        /// <summary>
        /// Called by GetObject once the path is known to lie below this object. It searches
        /// FVDimensions, then RoomLocationID, OutputLocationID and the exclusion IDs, and returns
        /// the first non-null match. LocationID is left out because GetObject has already matched
        /// it.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject tempobj = null;

            if (tempobj == null)
            {
                for (int i = 0; i < _FVDimensions.Length; i++)
                {
                    tempobj = FVDimensions[i].GetObject(locationid);
                    if (tempobj != null) break;
                }
            }
            if (tempobj == null)
            {
                tempobj = RoomLocationID.GetObject(locationid);
            }
            if (tempobj == null)
            {
                tempobj = OutputLocationID.GetObject(locationid);
            }
            if (tempobj == null)
            {

                for (int i = 0; i < _ExclusionChannelLocationIDs.Length; i++)
                {
                    tempobj = ExclusionChannelLocationIDs[i].GetObject(locationid);
                    if (tempobj != null) break;
                }
            }
            return tempobj;
        }

        /// <summary>
        /// Room-path counterpart of GetObjectFromChild. It searches FVDimensions, LocationID,
        /// OutputLocationID and then the exclusion IDs, and returns the first non-null result typed
        /// as object.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object tempobj = null;

            if (tempobj == null)
            {
                for (int i = 0; i < _FVDimensions.Length; i++)
                {
                    tempobj = FVDimensions[i].GetRoomObject(roomlocationid);
                    if (tempobj != null) break;
                }
            }
            if (tempobj == null)
            {
                tempobj = LocationID.GetRoomObject(roomlocationid);
            }
            if (tempobj == null)
            {
                tempobj = OutputLocationID.GetRoomObject(roomlocationid);
            }
            if (tempobj == null)
            {

                for (int i = 0; i < _ExclusionChannelLocationIDs.Length; i++)
                {
                    tempobj = ExclusionChannelLocationIDs[i].GetRoomObject(roomlocationid);
                    if (tempobj != null) break;
                }
            }
            return tempobj;
        }

        #endregion
    }
}
