/*
 * Holds one camera's settings as a node in a tree of configuration objects: two location paths, a
 * preset array that starts with 13 slots, a last-run room path, and growable arrays of FV
 * dimensions and truth configs. Lookups and edits name their target with a CLocationID path. The
 * camera matches that path against its own and otherwise hands the request to its children in a
 * fixed order, and the first child that answers wins. Location paths are assigned top-down,
 * SetLocationNodes before SetRoomLocationNodes. ToXml and FromXml round-trip the camera through
 * LINQ to XML and carry unrecognized attributes and elements along.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using WeldeNor;


namespace WeldeNor
{
    /// <summary>
    /// Setters and a few mutating methods announce changes through OnPropertyChanged with the
    /// property name. Replacing a nested object is announced, but the camera itself announces
    /// nothing when the inside of a nested object or an array element changes.
    /// </summary>
    public class CCamera : CBaseObject, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backing array for FVDimensions. It starts empty rather than null, because GetRoomObject,
        /// SetRoomLocationNodes, RemoveRoomObject and the other child walks read its Length or
        /// enumerate it without a null check.
        /// </summary>
        CFVDimension[] _FVDimensions;
        /// <summary>
        /// Mirrors _FVDimensions.Length and is kept in step by the setter, SetRoomObjectByParent
        /// and RemoveRoomObject. ToXml writes it as an attribute and indexes FVDimensions up to it,
        /// so it must not exceed the array length. FromXml reads it first and sizes the array from
        /// it.
        /// </summary>
        uint _FVDimensionsCount;
        /// <summary>
        /// Backing array for TruthConfig, handled like _FVDimensions: non-null from construction
        /// on, grown by SetRoomObjectByParent, filtered by RemoveRoomObject and rebuilt by
        /// SetValues and FromXml.
        /// </summary>
        CTruthConfig[] _TruthConfig;
        /// <summary>
        /// Mirrors _TruthConfig.Length. It is serialized as the _TruthConfigCount attribute, used
        /// as the loop bound in ToXml and used as the expected size in FromXml.
        /// </summary>
        uint _TruthConfigCount;

        /// <summary>
        /// Field initializers run before this body, so _CameraPreset already has 13 null slots
        /// here, and each is filled before SetDefaultValues calls into every one of them. The two
        /// variable arrays are assigned zero-length arrays through their setters, because the
        /// setters ignore null and would otherwise leave the fields null.
        /// </summary>
        public CCamera() : base()
        {
            CameraPreset[0] = new CCameraPreset();
            CameraPreset[1] = new CCameraPreset();
            CameraPreset[2] = new CCameraPreset();
            CameraPreset[3] = new CCameraPreset();
            CameraPreset[4] = new CCameraPreset();
            CameraPreset[5] = new CCameraPreset();
            CameraPreset[6] = new CCameraPreset();
            CameraPreset[7] = new CCameraPreset();
            CameraPreset[8] = new CCameraPreset();
            CameraPreset[9] = new CCameraPreset();
            CameraPreset[10] = new CCameraPreset();
            CameraPreset[11] = new CCameraPreset();
            CameraPreset[12] = new CCameraPreset();
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            _TruthConfigCount = 0;
            TruthConfig = new CTruthConfig[_TruthConfigCount];
            // Runs last, so the presets receive ObjectIndex 0 to 12 and the nested location IDs
            // are reset.
            SetDefaultValues();
        }


        /// <summary>
        /// Makes a deep copy. this() first builds a complete default camera, so every preset slot
        /// exists when SetValues copies into it slot by slot. Clone relies on this constructor.
        /// </summary>
        public CCamera(CCamera camera)
            : this()
        {
            SetValues(camera);
        }


        public CCamera(ref System.Xml.Linq.XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }

        /// <summary>
        /// Gives the object kind at run time. SetRoomObjectByParent below switches on the same
        /// property of incoming objects, and the value matches the Type that SetLocationNodes
        /// stamps on this camera's own path node.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.Camera; } }
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Path of ID nodes that names this camera in the object tree. GetObject treats it as a
        /// prefix of any path that points at the camera or at something below it. The setter stores
        /// the given instance itself, so the caller and the camera share it afterwards.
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
                OnPropertyChanged("LocationID");
            }
        }

        private CLocationID _RoomLocationID = new CLocationID();
        /// <summary>
        /// Path used by the room-based lookups: GetRoomObject, SetRoomObject, SetRoomObjectByParent
        /// and RemoveRoomObject. SetRoomLocationNodes builds it from the parent's room path plus
        /// the last node of LocationID. Like LocationID, the setter shares the given instance.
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
        /// Starts with 13 slots. SetValues, SetRoomObjectByParent and FromXml can grow it, and
        /// RemoveRoomObject can shrink it. SetValues, Equals, ToXml and ClearExtraNodes index slots
        /// 0 to 12 directly, so at least 13 entries must exist, and SetValues and ClearExtraNodes
        /// also need those entries to be non-null.
        /// </summary>
        private CCameraPreset[] _CameraPreset = new CCameraPreset[13];
        public CCameraPreset[] CameraPreset
        {
            get
            {
                return _CameraPreset;
            }
            // The setter copies the given references into a fresh array of the current length
            // instead of keeping the caller's array, so later changes to that array don't reach
            // the camera. The presets themselves are shared, not cloned. A shorter value leaves
            // the tail null: 5 entries copied into 13 slots leave slots 5 to 12 null. A longer
            // value makes Array.CopyTo throw ArgumentException. Null is ignored and raises no
            // notification.
            set
            {
                if (value == null)
                    return;
                _CameraPreset = new CCameraPreset[_CameraPreset.Length];
                value.CopyTo(_CameraPreset, 0);
                OnPropertyChanged("CameraPreset");
            }
        }

        private CLocationID _LastRanPresetRoomLocationID = new CLocationID();
        /// <summary>
        /// Another location path. SetValues copies it and ToXml serializes it.
        /// RemoveObjectAndChildren resets it to an empty CLocationID when it equals the removed
        /// path, and GetObjectFromChild and GetRoomObjectFromChild search it. The setter shares the
        /// given instance.
        /// </summary>
        public CLocationID LastRanPresetRoomLocationID
        {
            get
            {
                return _LastRanPresetRoomLocationID;
            }
            set
            {
                _LastRanPresetRoomLocationID = value;
                OnPropertyChanged("LastRanPresetRoomLocationID");
            }
        }

        public CFVDimension[] FVDimensions
        {
            get
            {
                return _FVDimensions;
            }
            // Unlike CameraPreset, this setter keeps the caller's array itself and recomputes
            // _FVDimensionsCount from its length, so later writes into that array show up here.
            // Null is ignored: the array and count stay unchanged and no notification is raised.
            set
            {
                if (value == null)
                    return;
                _FVDimensions = value;
                _FVDimensionsCount = (uint)value.Length;
                OnPropertyChanged("FVDimensions");
            }
        }

        public CTruthConfig[] TruthConfig
        {
            get
            {
                return _TruthConfig;
            }
            // Same contract as FVDimensions: the setter stores the given array and sets
            // _TruthConfigCount to its length, and it ignores null.
            set
            {
                if (value == null)
                    return;
                _TruthConfig = value;
                _TruthConfigCount = (uint)value.Length;
                OnPropertyChanged("TruthConfig");
            }
        }

        /// <summary>
        /// Resets the nested location IDs in place, so anyone holding those instances sees the
        /// reset. For slots 0 to 12 it recreates a missing preset, resets it and sets its
        /// ObjectIndex to the slot number. Presets at index 13 and above are left as they are.
        /// Dimensions and truth configs are replaced by zero-length arrays, which drops every
        /// element.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
            // The null checks cover slots that the CameraPreset setter leaves null when it is
            // given a shorter array, so later index-based code finds an object in each of the
            // first 13 slots.
            if (_CameraPreset[0] == null)
                _CameraPreset[0] = new CCameraPreset();
            _CameraPreset[0].SetDefaultValues();
            _CameraPreset[0].ObjectIndex = 0;
            if (_CameraPreset[1] == null)
                _CameraPreset[1] = new CCameraPreset();
            _CameraPreset[1].SetDefaultValues();
            _CameraPreset[1].ObjectIndex = 1;
            if (_CameraPreset[2] == null)
                _CameraPreset[2] = new CCameraPreset();
            _CameraPreset[2].SetDefaultValues();
            _CameraPreset[2].ObjectIndex = 2;
            if (_CameraPreset[3] == null)
                _CameraPreset[3] = new CCameraPreset();
            _CameraPreset[3].SetDefaultValues();
            _CameraPreset[3].ObjectIndex = 3;
            if (_CameraPreset[4] == null)
                _CameraPreset[4] = new CCameraPreset();
            _CameraPreset[4].SetDefaultValues();
            _CameraPreset[4].ObjectIndex = 4;
            if (_CameraPreset[5] == null)
                _CameraPreset[5] = new CCameraPreset();
            _CameraPreset[5].SetDefaultValues();
            _CameraPreset[5].ObjectIndex = 5;
            if (_CameraPreset[6] == null)
                _CameraPreset[6] = new CCameraPreset();
            _CameraPreset[6].SetDefaultValues();
            _CameraPreset[6].ObjectIndex = 6;
            if (_CameraPreset[7] == null)
                _CameraPreset[7] = new CCameraPreset();
            _CameraPreset[7].SetDefaultValues();
            _CameraPreset[7].ObjectIndex = 7;
            if (_CameraPreset[8] == null)
                _CameraPreset[8] = new CCameraPreset();
            _CameraPreset[8].SetDefaultValues();
            _CameraPreset[8].ObjectIndex = 8;
            if (_CameraPreset[9] == null)
                _CameraPreset[9] = new CCameraPreset();
            _CameraPreset[9].SetDefaultValues();
            _CameraPreset[9].ObjectIndex = 9;
            if (_CameraPreset[10] == null)
                _CameraPreset[10] = new CCameraPreset();
            _CameraPreset[10].SetDefaultValues();
            _CameraPreset[10].ObjectIndex = 10;
            if (_CameraPreset[11] == null)
                _CameraPreset[11] = new CCameraPreset();
            _CameraPreset[11].SetDefaultValues();
            _CameraPreset[11].ObjectIndex = 11;
            if (_CameraPreset[12] == null)
                _CameraPreset[12] = new CCameraPreset();
            _CameraPreset[12].SetDefaultValues();
            _CameraPreset[12].ObjectIndex = 12;
            LastRanPresetRoomLocationID.SetDefaultValues();
            // Zeroed before the setter runs. The setter then sets it again from the new array's
            // length, which is also 0.
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (uint i = 0; i < _FVDimensions.Length; i++)
            {
                FVDimensions[i] = new CFVDimension();
                FVDimensions[i].SetDefaultValues();
                FVDimensions[i].ObjectIndex = i;
            }
            _TruthConfigCount = 0;
            TruthConfig = new CTruthConfig[_TruthConfigCount];
            for (uint i = 0; i < _TruthConfig.Length; i++)
            {
                TruthConfig[i] = new CTruthConfig();
                TruthConfig[i].SetDefaultValues();
                TruthConfig[i].ObjectIndex = i;
            }
        }

        /// <summary>
        /// Copies another camera into this one, and a null or non-camera argument returns without
        /// change or error. Location IDs and presets are updated in place through their own
        /// SetValues, so references to them stay valid. Dimensions and truth configs are rebuilt as
        /// new arrays of copies, so the old elements no longer belong to this camera. The preset
        /// array never shrinks: if this camera has more presets than the source, the extra ones
        /// keep their values.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
                return;
            CCamera Camera = obj as CCamera;
            if (Camera == null)
                return;
            base.SetValues(Camera);
            LocationID.SetValues(Camera.LocationID);
            RoomLocationID.SetValues(Camera.RoomLocationID);
            // Both cameras need non-null presets at indices 0 to 12; a preset the source has
            // beyond this camera's slots gets a new slot.
            CameraPreset[0].SetValues(Camera.CameraPreset[0]);
            CameraPreset[1].SetValues(Camera.CameraPreset[1]);
            CameraPreset[2].SetValues(Camera.CameraPreset[2]);
            CameraPreset[3].SetValues(Camera.CameraPreset[3]);
            CameraPreset[4].SetValues(Camera.CameraPreset[4]);
            CameraPreset[5].SetValues(Camera.CameraPreset[5]);
            CameraPreset[6].SetValues(Camera.CameraPreset[6]);
            CameraPreset[7].SetValues(Camera.CameraPreset[7]);
            CameraPreset[8].SetValues(Camera.CameraPreset[8]);
            CameraPreset[9].SetValues(Camera.CameraPreset[9]);
            CameraPreset[10].SetValues(Camera.CameraPreset[10]);
            CameraPreset[11].SetValues(Camera.CameraPreset[11]);
            CameraPreset[12].SetValues(Camera.CameraPreset[12]);
            // Worked example with a source of 15 presets and a camera of 13. At i = 13 the array
            // is resized to 14 and slot 13 gets a new preset; at i = 14 it grows to 15. Each new
            // slot then takes the source's values. The check compares i with the current length,
            // which grows by one per pass.
            for (int i = 13; i < Camera.CameraPreset.Length; i++)
            {
                if (i == _CameraPreset.Length)
                {
                    Array.Resize(ref _CameraPreset, i + 1);
                    _CameraPreset[i] = new CCameraPreset();
                }
                CameraPreset[i].SetValues(Camera.CameraPreset[i]);
            }
            LastRanPresetRoomLocationID.SetValues(Camera.LastRanPresetRoomLocationID);
            // Assigning through the setters updates the counts and raises the FVDimensions and
            // TruthConfig notifications. Each element comes from its copy constructor, so the two
            // cameras share no elements.
            FVDimensions = new CFVDimension[Camera.FVDimensions.Length];
            for (int i = 0; i < FVDimensions.Length; i++)
            {
                FVDimensions[i] = new CFVDimension(Camera.FVDimensions[i]);
            }
            TruthConfig = new CTruthConfig[Camera.TruthConfig.Length];
            for (int i = 0; i < TruthConfig.Length; i++)
            {
                TruthConfig[i] = new CTruthConfig(Camera.TruthConfig[i]);
            }
        }


        /// <summary>
        /// Requires a CCamera and a true base.Equals. It then compares the nested location IDs,
        /// presets 0 to 12, and both variable arrays element by element. Presets at index 13 and
        /// above are not compared.
        /// </summary>
        public override bool Equals(object other)
        {
            CCamera o = other as CCamera;
            if (o == null)
                return false;
            return base.Equals(other) && LocationID.Equals(o.LocationID) && RoomLocationID.Equals(o.RoomLocationID) && CameraPreset[0].Equals(o.CameraPreset[0]) && CameraPreset[1].Equals(o.CameraPreset[1]) && CameraPreset[2].Equals(o.CameraPreset[2]) && CameraPreset[3].Equals(o.CameraPreset[3]) && CameraPreset[4].Equals(o.CameraPreset[4]) && CameraPreset[5].Equals(o.CameraPreset[5]) && CameraPreset[6].Equals(o.CameraPreset[6]) && CameraPreset[7].Equals(o.CameraPreset[7]) && CameraPreset[8].Equals(o.CameraPreset[8]) && CameraPreset[9].Equals(o.CameraPreset[9]) && CameraPreset[10].Equals(o.CameraPreset[10]) && CameraPreset[11].Equals(o.CameraPreset[11]) && CameraPreset[12].Equals(o.CameraPreset[12]) && LastRanPresetRoomLocationID.Equals(o.LastRanPresetRoomLocationID) && FVDimensionsEquals(o._FVDimensions) && TruthConfigEquals(o._TruthConfig);
        }


        /// <summary>
        /// Equals only returns true when base.Equals does. Hashing with the base implementation
        /// therefore gives equal cameras equal hash codes, as long as the base keeps its own Equals
        /// and GetHashCode consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        /// <summary>
        /// Adds no camera-specific checks; the result is whatever the base class decides.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid();
        }

        /// <summary>
        /// Builds this camera's LocationID from the parent's path and pushes it down to every
        /// preset. With addNode true, the new path is the parent nodes plus one node for this
        /// camera, whose ObjectID is ObjectIndex and whose Type is Camera; a parent path of two
        /// nodes gives a three-node path. With addNode false, LocationID keeps its current nodes
        /// and only the presets are updated. Dimensions and truth configs are not visited here.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            //if requested, add current node to the node array
            if (addNode)
            {
                CIDNode tempnode = new CIDNode
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.Camera
                };
                // A new array one longer than nodes is filled by hand, so the parent's array is
                // never modified or shared. The camera's own node always goes in the last slot.
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newnodes[i] = nodes[i];
                }
                newnodes[newnodes.Length - 1] = tempnode;
                LocationID.IDNode = newnodes;
            }
            // Every preset receives the camera's full path with addNode true.
            foreach (CCameraPreset item in _CameraPreset)
                item.SetLocationNodes(LocationID.IDNode, true);
        }

        /// <summary>
        /// Resolves a full location path to this camera or to an object below it, and the camera's
        /// own path must be a prefix of the request. Example with own path [A,C]: the request [A,C]
        /// returns this camera, [A,C,P] goes to GetObjectFromChild, and [A,D,P] or the shorter [A]
        /// returns null. A null request returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject returnValue = null;
            if (locationid == null)
                return returnValue;
            CLocationID objectLocation = LocationID; 
            // A request shorter than the camera's own path cannot point at the camera or below it,
            // so it is rejected before any node is compared.
            if (objectLocation.IDNode.Length <= locationid.IDNode.Length)
            {
                bool partIsTheSame = true;
                for (ushort i = 0; i < objectLocation.IDNode.Length; i++)
                {
                    if (!objectLocation.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        partIsTheSame = false;
                        break;
                    }
                }
                if (partIsTheSame)
                {
                    if (locationid.IDNode.Length > objectLocation.IDNode.Length)
                    {
                        returnValue = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        returnValue = this;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Copies obj into whatever the path resolves to. A path equal to LocationID copies into
        /// the camera itself. Any other path is resolved with GetObject, so it must lie under this
        /// camera. True only means a target was found: for the camera itself, SetValues ignores an
        /// obj that is not a CCamera, and true is still returned.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool returnValue = false;
            if (locationid == null)
                return returnValue;
            if (LocationID.Equals(locationid))
            {
                SetValues(obj);
                returnValue = true;
            }
            else
            {
                CBaseObject resultObj = GetObject(locationid);
                if (resultObj != null)
                {
                    resultObj.SetValues(obj);
                    returnValue = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Room-path counterpart of SetObject. An exact match on RoomLocationID copies into the
        /// camera, and anything else is resolved through GetRoomObject, which searches every child
        /// instead of requiring a prefix match.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool returnValue = false;
            if (roomlocationid == null)
                return returnValue;
            if (RoomLocationID.Equals(roomlocationid))
            {
                SetValues(obj);
                returnValue = true;
            }
            else
            {
                CBaseObject resultObj = GetRoomObject(roomlocationid);
                if (resultObj != null)
                {
                    resultObj.SetValues(obj);
                    returnValue = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Reads a property of a descendant only. The target is held as dynamic, so the call binds
        /// at run time to the GetValue of the object's actual type. Null is returned when the path
        /// resolves to the camera itself or to nothing.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnValue = null;
            dynamic obj = GetObject(locationid);
            if (obj != null && !(obj is CCamera))
            {
                returnValue = obj.GetValue(locationid, propertyid);
            }
            return returnValue;
        }

        /// <summary>
        /// Same pattern as GetValue for room paths: the path is resolved with GetRoomObject, and
        /// the result is null when it names the camera itself or nothing.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object returnValue = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null && !(obj is CCamera))
            {
                returnValue = obj.GetRoomValue(roomlocationid, propertyid);
            }
            return returnValue;
        }

        /// <summary>
        /// Same pattern for stack paths. GetStackObject only searches children, so the CCamera
        /// check matters only if a child returns a camera.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object returnValue = null;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null && !(obj is CCamera))
            {
                returnValue = obj.GetStackValue(stacklocationid, propertyid);
            }
            return returnValue;
        }

        /// <summary>
        /// Writes a property by id at the resolved path. When the path is the camera itself, the
        /// base implementation handles the property id; otherwise the call goes dynamically to the
        /// resolved descendant. Returns false when nothing matches.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool returnValue = false;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CCamera)
                {
                    returnValue = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    returnValue = obj.SetValue(locationid, propertyid, value);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Room-path version of SetValue, resolved through GetRoomObject.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool returnValue = false;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CCamera)
                {
                    returnValue = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    returnValue = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Stack-path version of SetValue. GetStackObject only searches children, so the base
        /// branch runs only when a child returns a CCamera.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool returnValue = false;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CCamera)
                {
                    returnValue = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    returnValue = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns a deep copy built by the copy constructor.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CCamera(this);
        }

        /// <summary>
        /// Resolves a room path. An exact match on RoomLocationID returns the camera. Otherwise
        /// presets, then dimensions, then truth configs are asked in that order, and the first
        /// non-null answer wins, so with overlapping paths the earlier collection takes precedence.
        /// Unlike GetObject there is no prefix test, so every child is asked until one answers.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject returnValue = null;
            if (RoomLocationID.Equals(locationid))
            {
                returnValue = this;
            }
            if (returnValue == null)
            {
                foreach (CCameraPreset item in _CameraPreset)
                {
                    returnValue = item.GetRoomObject(locationid);
                    if (returnValue != null)
                        break;
                }
            }
            if (returnValue == null)
            {
                foreach (CFVDimension item in _FVDimensions)
                {
                    returnValue = item.GetRoomObject(locationid);
                    if (returnValue != null)
                        break;
                }
            }
            if (returnValue == null)
            {
                foreach (CTruthConfig item in _TruthConfig)
                {
                    returnValue = item.GetRoomObject(locationid);
                    if (returnValue != null)
                        break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Adds a copy of obj under the object whose room path equals parentlocationid; a null obj
        /// returns false at once. When that object is this camera, obj's DataType picks the array,
        /// the array grows by one at the end, the copy's room nodes are set from this camera's
        /// RoomLocationID, and true is returned; any other DataType returns false. Otherwise each
        /// child is offered the request in preset, dimension, truth config order until one accepts.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool returnValue = false;
            if (obj == null)
                return false;
            if (RoomLocationID.Equals(parentlocationid))
            {
                switch (obj.DataType)
                {
                    case Constants.EDataType.CameraPreset:

                        // Array.Resize replaces _CameraPreset with a longer array. A caller still
                        // holding the array returned earlier by the getter keeps the old, shorter
                        // one.
                        Array.Resize(ref _CameraPreset, _CameraPreset.Length + 1);
                        _CameraPreset[_CameraPreset.Length - 1] = new CCameraPreset((CCameraPreset)obj);
                        _CameraPreset[_CameraPreset.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                        returnValue = true;
                        break;
                    case Constants.EDataType.FVDimension:

                        Array.Resize(ref _FVDimensions, _FVDimensions.Length + 1);
                        _FVDimensions[_FVDimensions.Length - 1] = new CFVDimension((CFVDimension)obj);
                        _FVDimensions[_FVDimensions.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                        _FVDimensionsCount = (uint)_FVDimensions.Length;
                        returnValue = true;
                        break;
                    case Constants.EDataType.TruthConfig:

                        Array.Resize(ref _TruthConfig, _TruthConfig.Length + 1);
                        _TruthConfig[_TruthConfig.Length - 1] = new CTruthConfig((CTruthConfig)obj);
                        _TruthConfig[_TruthConfig.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                        _TruthConfigCount = (uint)_TruthConfig.Length;
                        returnValue = true;
                        break;
                }
            }
            else
            {
                if (!returnValue)
                {
                    foreach (CCameraPreset item in _CameraPreset)
                    {
                        returnValue = item.SetRoomObjectByParent(parentlocationid, obj);
                        if (returnValue)
                            break;
                    }

                }
                if (!returnValue)
                {
                    foreach (CFVDimension item in _FVDimensions)
                    {
                        returnValue = item.SetRoomObjectByParent(parentlocationid, obj);
                        _FVDimensionsCount = (uint)_FVDimensions.Length;
                        if (returnValue)
                            break;
                    }

                }
                if (!returnValue)
                {
                    foreach (CTruthConfig item in _TruthConfig)
                    {
                        returnValue = item.SetRoomObjectByParent(parentlocationid, obj);
                        _TruthConfigCount = (uint)_TruthConfig.Length;
                        if (returnValue)
                            break;
                    }

                }
            }
            return returnValue;
        }

        /// <summary>
        /// Removes children whose room path equals rmlocationid from the object whose room path
        /// equals parentlocationid. When that object is this camera, all three arrays are filtered
        /// and every matching entry is removed, not just the first; true means at least one was
        /// removed. Otherwise children are asked in order, and the first one that reports a removal
        /// ends the search.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool returnValue = false;
            if (RoomLocationID.Equals(parentlocationid))
            {
                if (_CameraPreset.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Where keeps the order of the remaining presets, so every preset after a
                    // removed one moves down a slot. Their ObjectIndex values are not renumbered
                    // here, and the array can drop below the 13 slots that other methods index
                    // directly.
                    _CameraPreset = _CameraPreset
                    .Where(x => (!x.RoomLocationID.Equals(rmlocationid)))
                    .Select(y => y)
                    .ToArray();
                    returnValue = true;
                }
                if (_FVDimensions.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _FVDimensions = _FVDimensions
                    .Where(x => (!x.RoomLocationID.Equals(rmlocationid)))
                    .Select(y => y)
                    .ToArray();
                    // The count follows the new length, so ToXml writes the right number of
                    // elements.
                    _FVDimensionsCount = (uint)_FVDimensions.Length;
                    returnValue = true;
                }
                if (_TruthConfig.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _TruthConfig = _TruthConfig
                    .Where(x => (!x.RoomLocationID.Equals(rmlocationid)))
                    .Select(y => y)
                    .ToArray();
                    _TruthConfigCount = (uint)_TruthConfig.Length;
                    returnValue = true;
                }
            }
            else
            {
                if (!returnValue)
                {
                    foreach (CCameraPreset item in _CameraPreset)
                    {
                        returnValue = item.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (returnValue)
                            break;
                    }

                }
                if (!returnValue)
                {
                    foreach (CFVDimension item in _FVDimensions)
                    {
                        returnValue = item.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (returnValue)
                            break;
                    }

                }
                if (!returnValue)
                {
                    foreach (CTruthConfig item in _TruthConfig)
                    {
                        returnValue = item.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (returnValue)
                            break;
                    }

                }
            }
            return returnValue;
        }

        /// <summary>
        /// Sets RoomLocationID and passes it on to every child. With addNode true, the room path is
        /// the given nodes plus the last node of LocationID, so LocationID must already hold at
        /// least one node, as SetLocationNodes provides; nodes [R] with LocationID [A,C] give
        /// [R,C]. With addNode false, the given nodes are used unchanged. addParentNode is not read
        /// here, and children always receive true for both flags.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] roomnodes = nodes;
            if (addNode)
            {
                // Append and ToArray produce a new array and leave the caller's nodes untouched.
                // In the addNode false case, the caller's array itself is stored.
                roomnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1])
                            .ToArray();
            }
            RoomLocationID.IDNode = roomnodes;
            foreach (CCameraPreset item in _CameraPreset)
            {
                if (item != null)
                    item.SetRoomLocationNodes(roomnodes, true, true);
            }
            foreach (CFVDimension item in _FVDimensions)
            {
                if (item != null)
                    item.SetRoomLocationNodes(roomnodes, true, true);
            }
            foreach (CTruthConfig item in _TruthConfig)
            {
                if (item != null)
                    item.SetRoomLocationNodes(roomnodes, true, true);
            }
        }

        /// <summary>
        /// The camera keeps no stack path of its own. The nodes and addNode go unchanged to every
        /// non-null child in all three collections.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            foreach (CCameraPreset item in _CameraPreset)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (CFVDimension item in _FVDimensions)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (CTruthConfig item in _TruthConfig)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
        }

        /// <summary>
        /// The camera has no stack path, so it never answers for itself. Presets, then dimensions,
        /// then truth configs are asked, and the first non-null result is returned, or null if none
        /// answers.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject returnValue = null;
            if (returnValue == null)
            {
                foreach (CCameraPreset item in _CameraPreset)
                {
                    returnValue = item.GetStackObject(locationid);
                    if (returnValue != null)
                        break;
                }
            }
            if (returnValue == null)
            {
                foreach (CFVDimension item in _FVDimensions)
                {
                    returnValue = item.GetStackObject(locationid);
                    if (returnValue != null)
                        break;
                }
            }
            if (returnValue == null)
            {
                foreach (CTruthConfig item in _TruthConfig)
                {
                    returnValue = item.GetStackObject(locationid);
                    if (returnValue != null)
                        break;
                }
            }
            return returnValue;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool returnValue = false;
            if (stacklocationid == null)
                return returnValue;
            return returnValue;
        }


        /// <summary>
        /// Clears whatever in this camera matches locationid; a null locationid returns at once,
        /// before the base class is called. Own location paths that equal it are replaced with
        /// fresh CLocationID objects through the setters, which notifies listeners.
        /// LastRanPresetRoomLocationID is reset on an exact match, and each dimension and truth
        /// config receives the same request for its own descendants.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {

            if (locationid == null)
                return;
            base.RemoveObjectAndChildren(locationid, exactMatch);

            if (LocationID.Equals(locationid))
                LocationID = new CLocationID();
            if (RoomLocationID.Equals(locationid))
                RoomLocationID = new CLocationID();


            bool isArrayElementRemoved = false;
            // Presets are removed either on an exact location match or, when exactMatch is false,
            // when they share every node of the shorter path with the request.
            // Otherwise the request is passed into the preset.
            for (int i = 0; i < CameraPreset.Length; i++)
            {
                if (CameraPreset[i].LocationID.Equals(locationid))
                {
                    CameraPreset[i] = null;
                    isArrayElementRemoved = true;
                }
                else
                {
                    bool partIsTheSame = true;
                    // The comparison covers the whole shorter length. Example: preset [A,B,P1],
                    // request [A,B,X] compares A, B and then P1 against X, so they do not match.
                    for (int idx = 0; idx < (Math.Min(CameraPreset[i].LocationID.IDNode.Length, locationid.IDNode.Length)); idx++)
                    {
                        if (!CameraPreset[i].LocationID.IDNode[idx].Equals(locationid.IDNode[idx]))
                        {
                            partIsTheSame = false;
                            break;
                        }
                    }
                    // Example with exactMatch false: preset [A,B,P1] and request [A,B] agree on
                    // both compared nodes, so the preset is replaced. The request [A,B,P1,Q]
                    // agrees on all three compared nodes and also removes the whole preset. With
                    // exactMatch true, only an equal path removes a preset, and every other
                    // request is passed into the preset.
                    if (partIsTheSame && !exactMatch)
                    {
                        CameraPreset[i] = null;
                        isArrayElementRemoved = true;
                    }
                    else
                    {
                        CameraPreset[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            if (isArrayElementRemoved)
            {
                // Nulled slots are refilled afterwards, so indices stay stable while the loop runs;
                // each gets a fresh default preset with the slot's index.
                for (int i = 0; i < _CameraPreset.Length; i++) if (_CameraPreset[i] == null) _CameraPreset[i] = new CCameraPreset { ObjectIndex = (uint)i };
                // Raised once, after refilling, so listeners never see null slots.
                OnPropertyChanged("CameraPreset");
            }
            if (LastRanPresetRoomLocationID.Equals(locationid))
                LastRanPresetRoomLocationID = new CLocationID();

            isArrayElementRemoved = false;
            // Each dimension receives the request and handles its own contents; the camera's array
            // keeps all of its elements.
            for (int i = 0; i < FVDimensions.Length; i++)
            {
                FVDimensions[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (isArrayElementRemoved)
            {
                FVDimensions = FVDimensions.Where(x => x != null).ToArray();
            }
            isArrayElementRemoved = false;
            for (int i = 0; i < TruthConfig.Length; i++)
            {
                TruthConfig[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (isArrayElementRemoved)
            {
                TruthConfig = TruthConfig.Where(x => x != null).ToArray();
            }
        }

        /// <summary>
        /// Name-based setter over the camera's own properties. Values go through the typed setters,
        /// so CameraPreset is copied into the existing length and null arrays are ignored, yet
        /// known names still return true. A value of the wrong type throws InvalidCastException at
        /// the cast. Unknown names go to the base class, and its result is returned.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool returnValue = true;
            switch (name)
            {
                case "LocationID":
                    LocationID = (CLocationID)(obj);
                    break;
                case "RoomLocationID":
                    RoomLocationID = (CLocationID)(obj);
                    break;
                case "CameraPreset":
                    CameraPreset = (CCameraPreset[])(obj);
                    break;
                case "LastRanPresetRoomLocationID":
                    LastRanPresetRoomLocationID = (CLocationID)(obj);
                    break;
                case "FVDimensions":
                    FVDimensions = (CFVDimension[])(obj);
                    break;
                case "TruthConfig":
                    TruthConfig = (CTruthConfig[])(obj);
                    break;
                default:
                    returnValue = base.SetObjectProperty(name, obj);
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Name-based getter that returns the live objects, including the camera's own arrays.
        /// Changing their elements changes the camera directly and raises no notification.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "LocationID":
                    return LocationID;
                case "RoomLocationID":
                    return RoomLocationID;
                case "CameraPreset":
                    return CameraPreset;
                case "LastRanPresetRoomLocationID":
                    return LastRanPresetRoomLocationID;
                case "FVDimensions":
                    return FVDimensions;
                case "TruthConfig":
                    return TruthConfig;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Serializes the camera as a new child of rootNode named Camera, or name_Camera when a
        /// name is given (the name Cam gives Cam_Camera), with index as its XmlArrayIndex
        /// attribute. Base data comes first, then preserved unknown attributes, the location paths,
        /// presets, FV dimensions, truth configs and finally the preserved unknown elements. A
        /// failing child returns false before the element is attached, so rootNode stays unchanged;
        /// an ArgumentException from LINQ to XML also becomes false.
        /// </summary>
        public override bool ToXml(ref System.Xml.Linq.XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                // rootNode is null.
                return false;
            }

            bool returnValue;

            try
            {
                XElement xmlNode = new XElement((string.IsNullOrEmpty(name) ? "Camera" : name + "_" + "Camera"));
                xmlNode.SetAttributeValue("XmlArrayIndex", index);

                returnValue = base.ToXml(ref xmlNode);
                if (!returnValue)
                {
                    // Error in BaseObject.ToXml.
                    return returnValue;
                }

                // Unknown attributes collected by FromXml are written back, so a round trip keeps
                // them. SetAttributeValue replaces any attribute of the same name that is already
                // set.
                foreach (XAttribute item in _UnknownAttributes)
                {
                    xmlNode.SetAttributeValue(item.Name, item.Value);
                }


                if (LocationID != null)
                {
                    returnValue = LocationID.ToXml(ref xmlNode, "LocationID");
                    if (!returnValue)
                    {
                        // Error in LocationID.ToXml.
                        return returnValue;
                    }
                }
                if (RoomLocationID != null)
                {
                    returnValue = RoomLocationID.ToXml(ref xmlNode, "RoomLocationID");
                    if (!returnValue)
                    {
                        // Error in RoomLocationID.ToXml.
                        return returnValue;
                    }
                }
                // Null preset slots are skipped. Each written preset carries its slot as
                // XmlArrayIndex, and FromXml uses it to place the preset, so slot positions
                // survive even with gaps.
                if (CameraPreset[0] != null)
                {
                    returnValue = CameraPreset[0].ToXml(ref xmlNode, "CameraPreset", 0);
                    if (!returnValue)
                    {
                        // Error in CameraPreset.ToXml.
                        return returnValue;
                    }
                }
                if (CameraPreset[1] != null)
                {
                    returnValue = CameraPreset[1].ToXml(ref xmlNode, "CameraPreset", 1);
                    if (!returnValue)
                    {
                        // Error in CameraPreset.ToXml.
                        return returnValue;
                    }
                }
                if (CameraPreset[2] != null)
                {
                    returnValue = CameraPreset[2].ToXml(ref xmlNode, "CameraPreset", 2);
                    if (!returnValue)
                    {
                        // Error in CameraPreset.ToXml.
                        return returnValue;
                    }
                }
                if (CameraPreset[3] != null)
                {
                    returnValue = CameraPreset[3].ToXml(ref xmlNode, "CameraPreset", 3);
                    if (!returnValue)
                    {
                        // Error in CameraPreset.ToXml.
                        return returnValue;
                    }
                }
                if (CameraPreset[4] != null)
                {
                    returnValue = CameraPreset[4].ToXml(ref xmlNode, "CameraPreset", 4);
                    if (!returnValue)
                    {
                        // Error in CameraPreset.ToXml.
                        return returnValue;
                    }
                }
                if (CameraPreset[5] != null)
                {
                    returnValue = CameraPreset[5].ToXml(ref xmlNode, "CameraPreset", 5);
                    if (!returnValue)
                    {
                        // Error in CameraPreset.ToXml.
                        return returnValue;
                    }
                }
                if (CameraPreset[6] != null)
                {
                    returnValue = CameraPreset[6].ToXml(ref xmlNode, "CameraPreset", 6);
                    if (!returnValue)
                    {
                        // Error in CameraPreset.ToXml.
                        return returnValue;
                    }
                }
                if (CameraPreset[7] != null)
                {
                    returnValue = CameraPreset[7].ToXml(ref xmlNode, "CameraPreset", 7);
                    if (!returnValue)
                    {
                        // Error in CameraPreset.ToXml.
                        return returnValue;
                    }
                }
                if (CameraPreset[8] != null)
                {
                    returnValue = CameraPreset[8].ToXml(ref xmlNode, "CameraPreset", 8);
                    if (!returnValue)
                    {
                        // Error in CameraPreset.ToXml.
                        return returnValue;
                    }
                }
                if (CameraPreset[9] != null)
                {
                    returnValue = CameraPreset[9].ToXml(ref xmlNode, "CameraPreset", 9);
                    if (!returnValue)
                    {
                        // Error in CameraPreset.ToXml.
                        return returnValue;
                    }
                }
                if (CameraPreset[10] != null)
                {
                    returnValue = CameraPreset[10].ToXml(ref xmlNode, "CameraPreset", 10);
                    if (!returnValue)
                    {
                        // Error in CameraPreset.ToXml.
                        return returnValue;
                    }
                }
                if (CameraPreset[11] != null)
                {
                    returnValue = CameraPreset[11].ToXml(ref xmlNode, "CameraPreset", 11);
                    if (!returnValue)
                    {
                        // Error in CameraPreset.ToXml.
                        return returnValue;
                    }
                }
                if (CameraPreset[12] != null)
                {
                    returnValue = CameraPreset[12].ToXml(ref xmlNode, "CameraPreset", 12);
                    if (!returnValue)
                    {
                        // Error in CameraPreset.ToXml.
                        return returnValue;
                    }
                }
                // Presets added beyond the first 13 are written the same way, each with its own
                // slot index.
                for (uint i = 13; i < CameraPreset.Length; i++)
                {
                    if (CameraPreset[i] != null)
                    {
                        returnValue = CameraPreset[i].ToXml(ref xmlNode, "CameraPreset", i);
                        if (!returnValue)
                        {
                            // Error in CameraPreset.ToXml.
                            return returnValue;
                        }
                    }
                }
                if (LastRanPresetRoomLocationID != null)
                {
                    returnValue = LastRanPresetRoomLocationID.ToXml(ref xmlNode, "LastRanPresetRoomLocationID");
                    if (!returnValue)
                    {
                        // Error in LastRanPresetRoomLocationID.ToXml.
                        return returnValue;
                    }
                }
                // The count goes on the camera element as an attribute. FromXml reads all
                // attributes before any child element, so the count is known when the FVDimensions
                // container is reached and the array can be sized from it.
                xmlNode.SetAttributeValue("_FVDimensionsCount", _FVDimensionsCount);
                if (_FVDimensionsCount > 0)
                {
                    // The elements are collected in a separate container, which is added to
                    // xmlNode only after all of them succeed. With a count of 0, no container is
                    // written at all. The loop runs to the count rather than to the array length,
                    // so the two must be equal.
                    XElement xmlArray = new XElement("FVDimensions");
                    for (uint i = 0; i < _FVDimensionsCount; i++)
                    {
                        if (FVDimensions[i] != null)
                        {
                            returnValue = FVDimensions[i].ToXml(ref xmlArray, "FVDimensions", i);
                            if (!returnValue)
                            {
                                // Error in FVDimensions.ToXml.
                                return returnValue;
                            }
                        }
                    }

                    xmlNode.Add(xmlArray);
                }
                // Written the same way as the dimension count; FromXml needs it before the
                // TruthConfig container is read.
                xmlNode.SetAttributeValue("_TruthConfigCount", _TruthConfigCount);
                if (_TruthConfigCount > 0)
                {
                    XElement xmlArray = new XElement("TruthConfig");
                    for (uint i = 0; i < _TruthConfigCount; i++)
                    {
                        if (TruthConfig[i] != null)
                        {
                            returnValue = TruthConfig[i].ToXml(ref xmlArray, "TruthConfig", i);
                            if (!returnValue)
                            {
                                // Error in TruthConfig.ToXml.
                                return returnValue;
                            }
                        }
                    }

                    xmlNode.Add(xmlArray);
                }

                // Preserved unknown elements go last, so on a round trip they move after the known
                // children. They still belong to the document they were read from, and LINQ to XML
                // adds a copy of an element that already has a parent.
                foreach (XElement item in _UnknownNodes)
                {
                    xmlNode.Add(item);
                }

                rootNode.Add(xmlNode);
            }
            catch (System.ArgumentException)
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Loads the camera from rootNode in two passes: first the attributes, then the child
        /// elements, matched by local name in either the bare or the suffixed form, such as
        /// LocationID_LocationID. Preserved unknown content is cleared first, so repeated loads
        /// don't pile it up. The load stops at the first child that fails and returns false,
        /// keeping whatever earlier children already loaded. With isCopy true, the camera keeps its
        /// own LocationID and RoomLocationID.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                // rootNode is null.
                return false;
            }

            bool returnValue = true;
            uint index = 0;

            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // Blank count or index attributes are skipped and leave the current value. Any
            // attribute not listed is kept for ToXml to write back. Convert.ToUInt32 with the
            // en-US culture throws FormatException or OverflowException on text that is not a
            // non-negative number, and the exception is not caught here.
            foreach (XAttribute item in rootNode.Attributes())
            {
                switch (item.Name.LocalName)
                {
                    case "_FVDimensionsCount":
                        if (string.IsNullOrEmpty(item.Value) || string.IsNullOrWhiteSpace(item.Value))
                            continue;
                        _FVDimensionsCount = Convert.ToUInt32(item.Value, new System.Globalization.CultureInfo("en-US"));

                        continue;
                    case "_TruthConfigCount":
                        if (string.IsNullOrEmpty(item.Value) || string.IsNullOrWhiteSpace(item.Value))
                            continue;
                        _TruthConfigCount = Convert.ToUInt32(item.Value, new System.Globalization.CultureInfo("en-US"));

                        continue;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(item.Value) || string.IsNullOrWhiteSpace(item.Value))
                            continue;
                        index = Convert.ToUInt32(item.Value, new System.Globalization.CultureInfo("en-US"));

                        continue;
                    default:
                        _UnknownAttributes.Add(item);
                        break;
                }
            }

            foreach (XElement item in rootNode.Elements())
            {
                switch (item.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        returnValue = base.FromXml(item, "", isCopy, sendNotifications);
                        if (!returnValue)
                            return returnValue;

                        continue;
                    case "LocationID":
                    case "LocationID_LocationID":
                        if (isCopy)
                            continue;
                        returnValue = LocationID.FromXml(item, "", isCopy, sendNotifications);
                        if (!returnValue)
                            return returnValue;

                        continue;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (isCopy)
                            continue;
                        returnValue = RoomLocationID.FromXml(item, "", isCopy, sendNotifications);
                        if (!returnValue)
                            return returnValue;

                        continue;
                    case "CameraPreset":
                    case "CameraPreset_CameraPreset":
                        // Presets are placed by their XmlArrayIndex attribute. The index just past
                        // the end (a preset SetRoomObjectByParent added) grows the array by one; a
                        // higher index, or one pointing at a null slot, fails the load.
                        index = Convert.ToUInt32(item.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        // Example with 13 presets: index 13 grows the array to 14 before loading,
                        // and index 14 then grows it to 15. Index 15 on the 13-slot array returns
                        // false.
                        if (index == _CameraPreset.Length)
                        {
                            Array.Resize(ref _CameraPreset, _CameraPreset.Length + 1);
                            _CameraPreset[_CameraPreset.Length - 1] = new CCameraPreset();
                        }
                        if (index >= CameraPreset.Length || CameraPreset[index] == null)
                            return false;
                        returnValue = CameraPreset[index].FromXml(item, "", isCopy, sendNotifications);
                        if (!returnValue)
                            return returnValue;

                        continue;
                    case "LastRanPresetRoomLocationID":
                    case "LastRanPresetRoomLocationID_LocationID":
                        // Loaded even when isCopy is true, unlike the two location paths above.
                        returnValue = LastRanPresetRoomLocationID.FromXml(item, "", isCopy, sendNotifications);
                        if (!returnValue)
                            return returnValue;

                        continue;
                    case "FVDimensions":
                    case "FVDimensions_FVDimension":
                        {
                            // The count attribute may not exceed the number of child elements, so
                            // a count of 3 with 2 children returns false. A fresh array of null
                            // slots replaces the old one only when the length differs. When the
                            // length already matches, existing elements are loaded in place, and
                            // slots the XML does not mention keep their old contents.
                            if (_FVDimensionsCount > item.Elements().Count())
                                return false;
                            if (FVDimensions.Length != _FVDimensionsCount)
                                FVDimensions = new CFVDimension[_FVDimensionsCount];
                            foreach (XElement obj in item.Elements())
                            {
                                switch (obj.Name.LocalName)
                                {
                                    case "FVDimensions":
                                    case "FVDimensions_FVDimension":
                                        index = Convert.ToUInt32(obj.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                                        // XmlArrayIndex decides the slot, so child order in the
                                        // XML does not matter. An index at or past the count
                                        // returns false, and an empty slot gets a new dimension
                                        // before loading.
                                        if (index >= FVDimensions.Length)
                                            return false;
                                        if (FVDimensions[index] == null)
                                            FVDimensions[index] = new CFVDimension();
                                        returnValue = FVDimensions[index].FromXml(obj, "", isCopy, sendNotifications);
                                        if (!returnValue)
                                            return returnValue;

                                        break;
                                    default:
                                        // Only the unknown child is kept, so ToXml writes the list
                                        // once.
                                        _UnknownNodes.Add(obj);
                                        break;
                                }
                            }
                            continue;
                        }
                    case "TruthConfig":
                    case "TruthConfig_TruthConfig":
                        {
                            // Same rules as the FVDimensions container: the count is checked
                            // against the child elements, the array is replaced only on a length
                            // change, and children are placed by XmlArrayIndex.
                            if (_TruthConfigCount > item.Elements().Count())
                                return false;
                            if (TruthConfig.Length != _TruthConfigCount)
                                TruthConfig = new CTruthConfig[_TruthConfigCount];
                            foreach (XElement obj in item.Elements())
                            {
                                switch (obj.Name.LocalName)
                                {
                                    case "TruthConfig":
                                    case "TruthConfig_TruthConfig":
                                        index = Convert.ToUInt32(obj.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                                        if (index >= TruthConfig.Length)
                                            return false;
                                        if (TruthConfig[index] == null)
                                            TruthConfig[index] = new CTruthConfig();
                                        returnValue = TruthConfig[index].FromXml(obj, "", isCopy, sendNotifications);
                                        if (!returnValue)
                                            return returnValue;

                                        break;
                                    default:
                                        _UnknownNodes.Add(obj);
                                        break;
                                }
                            }
                            continue;
                        }
                    // Any other element is kept whole, and ToXml writes it back after the known
                    // children.
                    default:
                        _UnknownNodes.Add(item);
                        break;
                }
            }
            // When notifications were suppressed for the load, they are turned back on and a
            // single change named CCamera is raised.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CCamera");
            }
            return returnValue;
        }

        /// <summary>
        /// Drops the unknown attributes and elements kept from FromXml on the camera, on its
        /// location paths and on presets 0 to 12, so the next ToXml writes only known content for
        /// them.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
            CameraPreset[0].ClearExtraNodes();
            CameraPreset[1].ClearExtraNodes();
            CameraPreset[2].ClearExtraNodes();
            CameraPreset[3].ClearExtraNodes();
            CameraPreset[4].ClearExtraNodes();
            CameraPreset[5].ClearExtraNodes();
            CameraPreset[6].ClearExtraNodes();
            CameraPreset[7].ClearExtraNodes();
            CameraPreset[8].ClearExtraNodes();
            CameraPreset[9].ClearExtraNodes();
            CameraPreset[10].ClearExtraNodes();
            CameraPreset[11].ClearExtraNodes();
            CameraPreset[12].ClearExtraNodes();
            LastRanPresetRoomLocationID.ClearExtraNodes();
        }

        /// <summary>
        /// Rebuilds _FVDimensions from _FVDimensionsCount with default elements. It writes the
        /// field directly, so no change notification is raised and the count is left as it was.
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
        /// Truth config counterpart: sizes _TruthConfig from _TruthConfigCount and fills it with
        /// default objects, with no notification.
        /// </summary>
        private void SetTruthConfigArray()
        {
            _TruthConfig = new CTruthConfig[_TruthConfigCount];
            for (int i = 0; i < _TruthConfigCount; i++)
            {
                _TruthConfig[i] = new CTruthConfig();
            }
        }

        /// <summary>
        /// These helpers each compare a single property. The array versions require equal lengths
        /// and then compare element by element in order.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }

        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }

        /// <summary>
        /// Lengths are checked first, so arrays of 13 and 14 presets differ before any element is
        /// compared. The loop stops at the first unequal pair, and the same elements in another
        /// order compare unequal. Unlike Equals, this covers every preset slot.
        /// </summary>
        public bool CameraPresetEquals(CCameraPreset[] other)
        {
            bool returnValue = true;
            if (other == null || CameraPreset.Length != other.Length)
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                returnValue = CameraPreset[i].Equals(other[i]);
                if (!returnValue)
                    break;
            }
            return returnValue;
        }

        public bool LastRanPresetRoomLocationIDEquals(CLocationID other)
        {
            return LastRanPresetRoomLocationID.Equals(other);
        }

        /// <summary>
        /// Equals calls this with the other camera's backing array. It follows the same
        /// length-then-element-by-element rule as CameraPresetEquals.
        /// </summary>
        public bool FVDimensionsEquals(CFVDimension[] other)
        {
            bool returnValue = true;
            if (other == null || FVDimensions.Length != other.Length)
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                returnValue = FVDimensions[i].Equals(other[i]);
                if (!returnValue)
                    break;
            }
            return returnValue;
        }

        public bool TruthConfigEquals(CTruthConfig[] other)
        {
            bool returnValue = true;
            if (other == null || TruthConfig.Length != other.Length)
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                returnValue = TruthConfig[i].Equals(other[i]);
                if (!returnValue)
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// GetObject calls this once the camera's own path is a strict prefix of the request. It
        /// asks RoomLocationID, every preset, LastRanPresetRoomLocationID, each dimension and each
        /// truth config in that order and returns the first non-null result, or null. LocationID
        /// itself is not asked, because the camera has already matched it.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject returnValue = null;

            if (returnValue == null)
            {
                returnValue = RoomLocationID.GetObject(locationid);
            }
            if (returnValue == null)
            {
                for (int i = 0; i < _CameraPreset.Length; i++)
                {
                    returnValue = CameraPreset[i].GetObject(locationid);
                    if (returnValue != null)
                        break;
                }
            }
            if (returnValue == null)
            {
                returnValue = LastRanPresetRoomLocationID.GetObject(locationid);
            }
            if (returnValue == null)
            {
                for (int i = 0; i < _FVDimensions.Length; i++)
                {
                    returnValue = FVDimensions[i].GetObject(locationid);
                    if (returnValue != null)
                        break;
                }
            }
            if (returnValue == null)
            {
                for (int i = 0; i < _TruthConfig.Length; i++)
                {
                    returnValue = TruthConfig[i].GetObject(locationid);
                    if (returnValue != null)
                        break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Room counterpart of GetObjectFromChild with the same search order, except that
        /// LocationID is asked in place of RoomLocationID and each child is queried with
        /// GetRoomObject.
        /// </summary>
        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            dynamic returnValue = null;

            if (returnValue == null)
            {
                returnValue = LocationID.GetRoomObject(roomlocationid);
            }
            if (returnValue == null)
            {
                for (int i = 0; i < _CameraPreset.Length; i++)
                {
                    returnValue = CameraPreset[i].GetRoomObject(roomlocationid);
                    if (returnValue != null)
                        break;
                }
            }
            if (returnValue == null)
            {
                returnValue = LastRanPresetRoomLocationID.GetRoomObject(roomlocationid);
            }
            if (returnValue == null)
            {
                for (int i = 0; i < _FVDimensions.Length; i++)
                {
                    returnValue = FVDimensions[i].GetRoomObject(roomlocationid);
                    if (returnValue != null)
                        break;
                }
            }
            if (returnValue == null)
            {
                for (int i = 0; i < _TruthConfig.Length; i++)
                {
                    returnValue = TruthConfig[i].GetRoomObject(roomlocationid);
                    if (returnValue != null)
                        break;
                }
            }
            return returnValue;
        }
    }
}
