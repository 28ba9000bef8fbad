/*
 * Models a speaker output channel that holds a polarity byte, a reference-used flag, an array of
 * filters and an output level meter, and places it in a tree addressed by location ID paths.
 * SetLocationNodes, SetRoomLocationNodes and SetStackLocationNodes push ID paths down to the
 * filters and the meter. The Get/Set object and value methods walk those paths: a path ending at
 * this object is answered here by property ID, and a longer path is forwarded to the child that
 * owns it. SetValues, Clone, Equals and the XML pair copy, compare and serialize the same members.
 * The filter array starts with four slots and can grow when a copy source, a room insert or XML
 * input has more.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CBMA360DanteSpeakerOutput : CChannelBase, IChannel, INotifyPropertyChanged, IDisposable, IHaveFilters
    {
        /// <summary>
        /// Checks the range first and then the step. A value passes if it is a whole number of
        /// increments from zero or is the maximum. With an increment of 1, each of 0, 1 and 2
        /// passes (for example 1 % 1 == 0), and 3 fails the range check.
        /// </summary>
        protected static bool IsValidPolarity(byte polarity)
        {
            bool valid = true;

            if ((polarity < PolarityMin) || (polarity > PolarityMax))
            {
                valid = false;
            }
            else if ((polarity % PolarityIncrement != 0) && (polarity != PolarityMax))
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Accepts a value equal to either bound. Since the bounds are true and false, every bool
        /// passes.
        /// </summary>
        protected static bool IsValidReferenceUsed(bool referenceused)
        {
            bool valid = true;

            if ((referenceused == ReferenceUsedMax) || (referenceused == ReferenceUsedMin))
            {
                // All good
            }
            else
                valid = false;

            return valid;
        }

        /// <summary>
        /// Backing store for Polarity. It is written only through the setter's clamp and
        /// validation, so it stays within PolarityMin..PolarityMax.
        /// </summary>
        private byte _Polarity;
        public virtual Byte Polarity
        {
            get
            {
                return _Polarity;
            }
            // An unchanged value returns early without a notification. Any other value is clamped
            // into range, validated and stored, and then PropertyChanged is raised. For example, 7
            // is clamped to 2 and stored as 2.
            set
            {
                if (value == _Polarity)
                    return;

                byte val = value;
                if (val > PolarityMax)
                {
                    val = PolarityMax;
                }

                if (val < PolarityMin)
                {
                    val = PolarityMin;
                }

                if (IsValidPolarity(val))
                {
                    _Polarity = val;
                }

                OnPropertyChanged("Polarity");
            }
        }
        /// <summary>
        /// These static members describe Polarity's range, default, step and metadata. The clamp in
        /// the setter and IsValidPolarity both read them, so changing a bound changes what gets
        /// stored.
        /// </summary>
        public static byte PolarityMax { get { return 2; } }
        public static byte PolarityMin { get { return 0; } }
        public static byte PolarityDefault { get { return 0; } }
        public static byte PolarityIncrement { get { return 1; } }
        public static byte PolarityPrecision { get { return 1; } }
        public static bool PolarityReadOnly { get { return false; } }
        public static UInt32 PolarityArrayCount { get { return 0; } }
        public static string PolarityDescription { get { return "Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only)."; } }
        /// <summary>
        /// This ID must match the case 95 labels in the Get/Set value switches below, or lookups by
        /// ID will fall through to the base class.
        /// </summary>
        public static UInt32 PolarityPropertyID { get { return 95; } }

        private Boolean _ReferenceUsed;
        public virtual Boolean ReferenceUsed
        {
            get
            {
                return _ReferenceUsed;
            }
            // Same pattern as Polarity without clamping: an equal value returns with no
            // notification, and a different one is stored and announced.
            set
            {
                if (value == _ReferenceUsed)
                    return;

                bool val = value;

                if (IsValidReferenceUsed(val))
                {
                    _ReferenceUsed = val;
                }

                OnPropertyChanged("ReferenceUsed");
            }
        }
        public static Boolean ReferenceUsedMax { get { return true; } }
        public static Boolean ReferenceUsedMin { get { return false; } }
        public static Boolean ReferenceUsedDefault { get { return false; } }
        public static Boolean ReferenceUsedIncrement { get { return true; } }
        public static byte ReferenceUsedPrecision { get { return 1; } }
        public static bool ReferenceUsedReadOnly { get { return false; } }
        public static UInt32 ReferenceUsedArrayCount { get { return 0; } }
        public static string ReferenceUsedDescription { get { return "ReferenceUsed will state whether or not the standard reference for an output is being used."; } }
        /// <summary>
        /// Must stay equal to the case 542 labels in the value switches below.
        /// </summary>
        public static UInt32 ReferenceUsedPropertyID { get { return 542; } }

        /// <summary>
        /// Starts with four slots, which the constructor fills. SetValues, SetRoomObjectByParent
        /// and FromXml can grow it by one slot at a time. Code that indexes 0 to 3 directly relies
        /// on at least four slots being present.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4];
        public CFilter[] Filter
        {
            get
            {
                return _Filter;
            }
            // A null value is ignored. Otherwise a new array of the current length is allocated
            // and the caller's elements are copied in. The caller's array is not kept, but the
            // CFilter objects in it are the same references. PropertyChanged is raised on every
            // non-null set.
            set
            {
                if (value == null)
                    return;
                _Filter = new CFilter[_Filter.Length];
                value.CopyTo(_Filter, 0);
                OnPropertyChanged("Filter");
            }
        }

        private CLevelOutMeter _LevelOutMeter = new CLevelOutMeter();
        public CLevelOutMeter LevelOutMeter
        {
            get
            {
                return _LevelOutMeter;
            }
            // Stores the reference exactly as given and raises PropertyChanged on every set, even
            // when the same meter is assigned again.
            set
            {
                _LevelOutMeter = value;
                OnPropertyChanged("LevelOutMeter");
            }
        }

        /// <summary>
        /// The four filters must exist before SetDefaultValues runs, because that method resets
        /// each slot and assigns its ObjectIndex. ExtInitializer comes last because it snapshots
        /// the filled array into Filters.
        /// </summary>
        public CBMA360DanteSpeakerOutput()
        {
            Filter[0] = new CFilter();
            Filter[1] = new CFilter();
            Filter[2] = new CFilter();
            Filter[3] = new CFilter();

            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// this() has already run ExtInitializer once. Running it again after SetValues rebuilds
        /// Filters so that it includes any extra filter slots copied from the source.
        /// </summary>
        public CBMA360DanteSpeakerOutput(CBMA360DanteSpeakerOutput bma360dantespeakeroutput) : this()
        {
            SetValues(bma360dantespeakeroutput);
            ExtInitializer();
        }

        public CBMA360DanteSpeakerOutput(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        /// <summary>
        /// This data type is also written as the Type of the ID node that SetLocationNodes appends
        /// for this object.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.BMA360DanteSpeakerOutput; } }

        /// <summary>
        /// The base defaults are applied first, then this class's values. The assignments go
        /// through the setters, so a property already at its default raises no notification. Only
        /// slots 0 to 3 are recreated if null, reset and re-indexed, so any slots beyond them keep
        /// their current contents.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            Polarity = PolarityDefault;
            ReferenceUsed = ReferenceUsedDefault;
            if (_Filter[0] == null)
                _Filter[0] = new CFilter();
            _Filter[0].SetDefaultValues();
            _Filter[0].ObjectIndex = 0;
            if (_Filter[1] == null)
                _Filter[1] = new CFilter();
            _Filter[1].SetDefaultValues();
            _Filter[1].ObjectIndex = 1;
            if (_Filter[2] == null)
                _Filter[2] = new CFilter();
            _Filter[2].SetDefaultValues();
            _Filter[2].ObjectIndex = 2;
            if (_Filter[3] == null)
                _Filter[3] = new CFilter();
            _Filter[3].SetDefaultValues();
            _Filter[3].ObjectIndex = 3;
            LevelOutMeter.SetDefaultValues();
        }
        
        /// <summary>
        /// An object of another type is ignored silently and nothing is copied. Scalar properties
        /// go through their setters, so copied values are clamped and notified like any other
        /// assignment.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj is not CBMA360DanteSpeakerOutput)
                return;

            CBMA360DanteSpeakerOutput bma360dantespeakeroutput = (CBMA360DanteSpeakerOutput)obj;

            base.SetValues(bma360dantespeakeroutput);

            Polarity = bma360dantespeakeroutput.Polarity;
            ReferenceUsed = bma360dantespeakeroutput.ReferenceUsed;
            // Filter contents are copied into this object's own filters, so the copy does not
            // share filter objects with the source. This needs both objects to have at least four
            // filters; one the source has beyond this object's slots gets a new slot.
            Filter[0].SetValues(bma360dantespeakeroutput.Filter[0]);
            Filter[1].SetValues(bma360dantespeakeroutput.Filter[1]);
            Filter[2].SetValues(bma360dantespeakeroutput.Filter[2]);
            Filter[3].SetValues(bma360dantespeakeroutput.Filter[3]);
            // Copies the extra slots one at a time. If the source has 6 filters and this object
            // has 4, then i = 4 grows the array to 5 and i = 5 grows it to 6, and each new slot is
            // filled from the source.
            for (int i = 4; i < bma360dantespeakeroutput.Filter.Length; i++)
            {
                if (i == _Filter.Length)
                {
                    Array.Resize(ref _Filter, i + 1);
                    _Filter[i] = new CFilter();
                }
                Filter[i].SetValues(bma360dantespeakeroutput.Filter[i]);
            }
            // Copies values into this object's own meter instead of taking the source's reference.
            LevelOutMeter.SetValues(bma360dantespeakeroutput.LevelOutMeter);
        }

        /// <summary>
        /// Two objects are equal when the base state, both scalar properties, filters 0 to 3 and
        /// the meter all match. Filter slots past index 3 are not part of the comparison.
        /// </summary>
        public override bool Equals(object other)
        {
            CBMA360DanteSpeakerOutput otherobj = other as CBMA360DanteSpeakerOutput;

            if (otherobj == null || (!base.Equals(other))||(!this.Polarity.Equals(otherobj.Polarity))||(!this.ReferenceUsed.Equals(otherobj.ReferenceUsed))||(!this.Filter[0].Equals(otherobj.Filter[0]))||(!this.Filter[1].Equals(otherobj.Filter[1]))||(!this.Filter[2].Equals(otherobj.Filter[2]))||(!this.Filter[3].Equals(otherobj.Filter[3]))||(!this.LevelOutMeter.Equals(otherobj.LevelOutMeter)))
                return false;

            return true;
        }


        /// <summary>
        /// Uses only the base hash. Any two objects this Equals calls equal are also equal to
        /// base.Equals, so their hashes agree as long as the base keeps its own contract.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // The results are joined with AND, so the object reports valid only when every check
            // passes, and the polarity and reference checks always pass for stored values.
            return (base.IsValid() && IsValidPolarity(Polarity) && IsValidReferenceUsed(ReferenceUsed));
        }

        /// <summary>
        /// With addNode set, this object's path becomes the parent path plus one node made of its
        /// ObjectIndex and data type. For example, a parent path [A, B] becomes [A, B, self]. With
        /// addNode false, the existing LocationID is kept and the nodes argument is used only for
        /// the null check.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            if (addNode)
            {
                CIDNode node = new()
                {
                    ObjectID = this.ObjectIndex,
                    Type = (uint)Constants.EDataType.BMA360DanteSpeakerOutput
                };

                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    newnodes[i] = nodes[i];
                newnodes[^1] = node;

                this.LocationID.IDNode = newnodes;
            }

            // The base call receives false so it does not append a second node. Each filter and
            // the meter receive true so they append their own node under this path.
            base.SetLocationNodes(this.LocationID.IDNode, false);
            foreach (CFilter cFilter in _Filter)
            {
                cFilter.SetLocationNodes(this.LocationID.IDNode, true);
            }
            this.LevelOutMeter.SetLocationNodes(this.LocationID.IDNode, true);
        }

        /// <summary>
        /// Example: if this path has 3 nodes and the query has 5 whose first 3 match, the search
        /// moves to the children. If both paths have 3 matching nodes, the result is this object. A
        /// query shorter than this path, or with any node that differs, returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null)
                return obj;

            CLocationID thislocation = this.LocationID;

            // Check if there are too many nodes in the location id
            if (thislocation.IDNode.Length > locationid.IDNode.Length)
                return obj;

            // Check if my nodes match up to the nodes in the location id
            bool result = true;
            for (ushort i = 0; i < thislocation.IDNode.Length; i++)
            {
                if (thislocation.IDNode[i].Equals(locationid.IDNode[i]) == false)
                {
                    result = false;
                    break;
                }
            }
            if (!result) return obj;

            if (locationid.IDNode.Length > thislocation.IDNode.Length)
            {
                // The location id might be in a child (if there is actually a child with that ID)
                obj = GetObjectFromChild(locationid);
            }
            else
            {
                // If we are here, then the locations match up
                obj = this;
            }

            return obj;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool set = false;

            if (locationid == null)
                return false;
            
            return set;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool set = false;

            if (roomlocationid == null)
                return false;
            
            return set;
        }

        /// <summary>
        /// The location is resolved first. When it lands on this class, IDs 95 and 542 are answered
        /// from this instance and any other ID is passed to the base. When it lands on a child, the
        /// call is forwarded through dynamic dispatch, which binds the child's GetValue at run
        /// time. An unresolved location returns null.
        /// </summary>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object val = null;
            dynamic obj = this.GetObject(locationid);
            if (obj != null)
            {
                if (obj is CBMA360DanteSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            val = this.Polarity;
                            break;

                        case 542:
                            val = this.ReferenceUsed;
                            break;

                        default:
                            val = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else
                    val = obj.GetValue(locationid, propertyid);
            }

            return val;
        }

        /// <summary>
        /// Works like GetValue, but resolves the target through the room location tree used by
        /// GetRoomObject.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            object val = null;
            dynamic obj = this.GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CBMA360DanteSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            val = this.Polarity;
                            break;

                        case 542:
                            val = this.ReferenceUsed;
                            break;

                        default:
                            val = base.GetRoomValue(roomlocationid, propertyid);
                            break;
                    }
                }
                else
                    val = obj.GetRoomValue(roomlocationid, propertyid);
            }

            return val;
        }

        /// <summary>
        /// Works like GetValue, but resolves the target through GetStackObject. That method
        /// searches only the filters and the meter.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            object val = null;
            dynamic obj = this.GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CBMA360DanteSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            val = this.Polarity;
                            break;

                        case 542:
                            val = this.ReferenceUsed;
                            break;

                        default:
                            val = base.GetStackValue(stacklocationid, propertyid);
                            break;
                    }
                }
                else
                    val = obj.GetStackValue(stacklocationid, propertyid);
            }

            return val;
        }

        /// <summary>
        /// Input is converted with the en-US culture before it reaches the setter. For example, "5"
        /// becomes byte 5, the setter clamps it to 2, and the method still returns true. A string
        /// outside 0..255 makes Convert.ToByte throw OverflowException, and nothing here catches
        /// it.
        /// </summary>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool set = false;

            dynamic obj = this.GetObject(locationid);
            if (obj != null)
            {
                if (obj is CBMA360DanteSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            this.Polarity = System.Convert.ToByte(value, new CultureInfo("en-US"));
                            set = true;
                            break;

                        case 542:
                            this.ReferenceUsed = System.Convert.ToBoolean(value, new CultureInfo("en-US"));
                            set = true;
                            break;

                        default:
                            set = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                    set = obj.SetValue(locationid, propertyid, value);
            }

            return set;
        }

        /// <summary>
        /// Same conversion and dispatch as SetValue, but the target is found through the room
        /// location tree.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, object value)
        {
            bool set = false;

            dynamic obj = this.GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CBMA360DanteSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            this.Polarity = System.Convert.ToByte(value, new CultureInfo("en-US"));
                            set = true;
                            break;

                        case 542:
                            this.ReferenceUsed = System.Convert.ToBoolean(value, new CultureInfo("en-US"));
                            set = true;
                            break;

                        default:
                            set = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                    set = obj.SetRoomValue(roomlocationid, propertyid, value);
            }

            return set;
        }

        /// <summary>
        /// Same conversion and dispatch as SetValue, but the target is found through the stack
        /// lookup.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, object value)
        {
            bool set = false;

            dynamic obj = this.GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CBMA360DanteSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            this.Polarity = System.Convert.ToByte(value, new CultureInfo("en-US"));
                            set = true;
                            break;

                        case 542:
                            this.ReferenceUsed = System.Convert.ToBoolean(value, new CultureInfo("en-US"));
                            set = true;
                            break;

                        default:
                            set = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                    set = obj.SetStackValue(stacklocationid, propertyid, value);
            }

            return set;
        }

        /// <summary>
        /// Builds the copy through the copy constructor. The clone gets its own filters and meter
        /// filled with the copied values instead of sharing them.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CBMA360DanteSpeakerOutput(this);
        }


        /// <summary>
        /// Checks this object's room ID first, then each filter in index order, then the meter. The
        /// first match wins.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (this.RoomLocationID.Equals(locationid))
            {
                obj = this;
            }
            if (obj == null)
            { 
                foreach (CFilter cFilter in _Filter)
                {
                    obj = cFilter.GetRoomObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            if (obj == null)
                obj = _LevelOutMeter.GetRoomObject(locationid);

            return obj;
        }

        /// <summary>
        /// When the parent ID is this object's room ID, only a Filter is accepted. A copy of it is
        /// appended as a new last slot and given a room path under this object; any other object
        /// type leaves set false. For any other parent ID, the request is offered to each filter
        /// and then to the meter until one accepts it.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool set = false;

            if (obj == null)
                return set;

            if (this.RoomLocationID.Equals(parentlocationid))
            {
                if (set == false && obj.DataType == Constants.EDataType.Filter)
                {
                    Array.Resize(ref _Filter, _Filter.Length + 1);
                    _Filter[^1] = new CFilter((CFilter)obj);
                    _Filter[^1].SetRoomLocationNodes(this.RoomLocationID.IDNode, true, true);
                    set = true;
                }
            }
            else
            {
                if (set == false)
                {
                    foreach (CFilter cFilter in _Filter)
                    {
                        set = cFilter.SetRoomObjectByParent(parentlocationid, obj);
                        if (set)
                            break;
                    }
                }

                if (set == false)
                {
                    set = LevelOutMeter.SetRoomObjectByParent(parentlocationid, obj);
                }
            }

            return set;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Filters are asked in order, and the loop stops at the first one that reports a
            // removal.
            foreach (CFilter cFilter in _Filter)
            {
                if (cFilter.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }

            return LevelOutMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Builds this object's room path in one of three modes. For example, with nodes [R] and
        /// LocationID [A, B, C]: addParentNode gives [R, A, B, C], addNode gives [R, C], and
        /// neither gives [R]. Both adding modes read LocationID, so SetLocationNodes has to have
        /// set it beforehand.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] newnodes = nodes;

            if (addParentNode)
                newnodes = nodes.Concat(this.LocationID.IDNode).ToArray();
            else if (addNode)
                newnodes = nodes.Append(this.LocationID.IDNode[^1]).ToArray();

            // The base receives the finished path with both flags false, so it does not extend the
            // path again. Filters extend it with their full location paths, and the meter extends
            // it with its last node.
            base.SetRoomLocationNodes(newnodes, false, false);
            foreach (CFilter cFilter in _Filter)
            {
                if (cFilter != null)
                    cFilter.SetRoomLocationNodes(newnodes, true, true);
            }
            this.LevelOutMeter.SetRoomLocationNodes(newnodes, true);
        }

        /// <summary>
        /// This object's own stack path is left unchanged. The nodes and the flag are passed
        /// straight to each non-null filter and to the meter.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            foreach (CFilter cFilter in _Filter)
            {
                cFilter?.SetStackLocationNodes(nodes, addNode);
            }
            this.LevelOutMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Only the children are searched, so this method never returns this object itself. Filters
        /// are searched in index order and then the meter.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
            {
                foreach (CFilter cFilter in _Filter)
                {
                    obj = cFilter.GetStackObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            if (obj == null)
                obj = _LevelOutMeter.GetStackObject(locationid);

            return obj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool set = false;

            if (stacklocationid == null)
                return false;
            
            return set;
        }

        /// <summary>
        /// Base state is handled first. Each filter is then checked three ways: an exact location
        /// match removes it; a filter at or under the given path is removed unless exactMatch is
        /// set; otherwise the call recurses into it. For example, a path [A, B] removes a filter at
        /// [A, B, F] when exactMatch is false.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

            base.RemoveObjectAndChildren(locationid, exactMatch);

            bool removed = false;
            // Filters that match are set to null inside this loop and replaced only afterwards, so
            // indexes stay stable while the loop runs.
            for (ushort i = 0; i < this.Filter.Length; i++)
            {
                if (Filter[i].LocationID.Equals(locationid))
                {
                    Filter[i] = null;
                    removed = true;
                }
                else
                {
                    bool result = locationid.IDNode.Length <= Filter[i].LocationID.IDNode.Length;
                        // The prefix check covers every node of the given path, so only a filter at
                        // or under that path counts as a match unless exactMatch is set.
                        for (ushort j = 0; result && j < locationid.IDNode.Length; j++)
                        {
                            if (Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]) == false)
                            {
                                result = false;
                                break;
                            }
                        }
                        if (result && !exactMatch)
                        {
                            Filter[i] = null;
                            removed = true;
                        }
                        else
                        {
                            this.Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                        }
                }
            }

            if (removed)
            {
                // A removed slot gets a fresh default filter with the slot's index, so the array
                // keeps its four slots and none is left null.
                for (int i = 0; i < _Filter.Length; i++)
                    if (_Filter[i] == null) _Filter[i] = new CFilter { ObjectIndex = (uint)i };
                OnPropertyChanged("Filter");
            }

            // The meter is never left null. An exact match replaces it with a new meter, and any
            // other path is passed down to it.
            if (LevelOutMeter.LocationID.Equals(locationid))
            {
                LevelOutMeter = new CLevelOutMeter();
            }
            else
                this.LevelOutMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// Values are cast directly rather than converted. Passing a boxed int 1 for "Polarity"
        /// throws InvalidCastException, because unboxing needs the exact type. Unknown names go to
        /// the base, and its result is returned.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool set = true;

            switch (name)
            {
                case "Polarity":
                    Polarity = (byte)obj;
                    break;

                case "ReferenceUsed":
                    ReferenceUsed = (bool)obj;
                    break;

                case "Filter":
                    Filter = (CFilter[])obj;
                    break;

                case "LevelOutMeter":
                    LevelOutMeter = (CLevelOutMeter)obj;
                    break;

                default:
                    set = base.SetObjectProperty(name, obj);
                    break;
            }
            return set;
        }

        /// <summary>
        /// "Filter" returns the live array, so changes a caller makes to its slots affect this
        /// object directly.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Polarity":
                    return this.Polarity;

                case "ReferenceUsed":
                    return this.ReferenceUsed;

                case "Filter":
                    return this.Filter;

                case "LevelOutMeter":
                    return this.LevelOutMeter;

                default:
                    return base.GetObjectProperty(name);
            }
        }
        
        /// <summary>
        /// The element is named "BMA360DanteSpeakerOutput", or "name_BMA360DanteSpeakerOutput" when
        /// a name is given. It is added to rootNode only after the base, every filter and the meter
        /// have written successfully. The first failure returns false, and the partly built element
        /// is dropped.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool valid;

            try
            {
                XElement element = new(string.IsNullOrEmpty(name) ? "BMA360DanteSpeakerOutput" : name + "_" + "BMA360DanteSpeakerOutput");
                element.SetAttributeValue("XmlArrayIndex", index);
                valid = base.ToXml(ref element);
                if (!valid)
                {
                    return valid;
                }
                element.SetAttributeValue("Polarity", Polarity);
                element.SetAttributeValue("ReferenceUsed", ReferenceUsed);
                // Re-emits attributes and child nodes that FromXml did not recognize, so that a
                // load followed by a save keeps them.
                foreach (XAttribute attr in _UnknownAttributes)
                {
                    element.SetAttributeValue(attr.Name, attr.Value);
                }
                // Each filter is written with its slot index as XmlArrayIndex, so FromXml can put
                // it back in the same slot. Null slots are skipped and leave a gap in the indexes.
                if (Filter[0] != null)
                {
                    valid = Filter[0].ToXml(ref element, "Filter", 0);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (Filter[1] != null)
                {
                    valid = Filter[1].ToXml(ref element, "Filter", 1);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (Filter[2] != null)
                {
                    valid = Filter[2].ToXml(ref element, "Filter", 2);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (Filter[3] != null)
                {
                    valid = Filter[3].ToXml(ref element, "Filter", 3);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                for (uint i = 4; i < Filter.Length; i++)
                {
                    if (Filter[i] != null)
                    {
                        valid = Filter[i].ToXml(ref element, "Filter", i);
                        if (!valid)
                        {
                            return valid;
                        }
                    }
                }
                if (LevelOutMeter != null)
                {
                    valid = LevelOutMeter.ToXml(ref element, "LevelOutMeter");
                    if (!valid)
                    {
                        return valid;
                    }
                }
                foreach (XElement unknownElement in _UnknownNodes)
                {
                    element.Add(unknownElement);
                }

                rootNode.Add(element);
            }
            catch (ArgumentException)
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Reads attributes first and then child elements. Blank attribute values are skipped, and
        /// scalar values go through the setters, so a Polarity of "7" is stored as 2. Unrecognized
        /// attributes and elements are kept for ToXml. When sendNotifications is false,
        /// notifications are suppressed during the load and a single change event is raised at the
        /// end.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool valid = true;

            uint xmlArrayIndex = 0;

            // The unknown-item lists are cleared first so that loading the same object twice does
            // not duplicate them.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            if (!sendNotifications)
                _SendNotification = false;
            foreach (XAttribute atr in rootNode.Attributes())
            {
                switch (atr.Name.LocalName)
                {
                    case "Polarity":
                        if (!(string.IsNullOrEmpty(atr.Value) || string.IsNullOrWhiteSpace(atr.Value)))
                        {
                            Polarity = Convert.ToByte(atr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "ReferenceUsed":
                        if (!(string.IsNullOrEmpty(atr.Value) || string.IsNullOrWhiteSpace(atr.Value)))
                        {
                            ReferenceUsed = Convert.ToBoolean(atr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (!(string.IsNullOrEmpty(atr.Value) || string.IsNullOrWhiteSpace(atr.Value)))
                        {
                            xmlArrayIndex = Convert.ToUInt32(atr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    default:
                        _UnknownAttributes.Add(atr);
                        break;
                }
            }

            // Elements() yields element nodes only, so text and comment nodes are skipped.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "ChannelBase":
                    case "ChannelBase_ChannelBase":
                        valid = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!valid)
                        {
                            return valid;
                        }
                        break;
                    case "Filter":
                    case "Filter_Filter":
                        // The slot comes from the element's own XmlArrayIndex. With four slots, an
                        // index of 2 loads into slot 2 and an index of 4 creates a fifth slot.
                        xmlArrayIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        // A filter past the last slot (one SetRoomObjectByParent added) gets a new
                        // slot; the others are loaded into the existing filters.
                        if (xmlArrayIndex == _Filter.Length)
                        {
                            Array.Resize(ref _Filter, _Filter.Length + 1);
                            _Filter[^1] = new CFilter();
                        }
                        valid = Filter[xmlArrayIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!valid)
                        {
                            return valid;
                        }
                        break;
                    case "LevelOutMeter":
                    case "LevelOutMeter_LevelOutMeter":
                        valid = LevelOutMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!valid)
                        {
                            return valid;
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
                OnPropertyChanged("CBMA360DanteSpeakerOutput");
            }

            return valid;
        }
        
        /// <summary>
        /// Clears the preserved unknown XML on this object, on filters 0 to 3 and on the meter.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            Filter[0].ClearExtraNodes();
            Filter[1].ClearExtraNodes();
            Filter[2].ClearExtraNodes();
            Filter[3].ClearExtraNodes();
            LevelOutMeter.ClearExtraNodes();
        }
        
        /// <summary>
        /// Arrays of different length return false without comparing any elements. Otherwise
        /// elements are compared in index order, and the loop stops at the first mismatch.
        /// </summary>
        public bool FilterEquals(CFilter[] other)
        {
            bool equals = true;

            if (other == null || Filter.Length != other.Length)
                return false;

            for (int i = 0; i < other.Length; i++)
            {
                equals = Filter[i].Equals(other[i]);
                if (!equals)
                    break;
            }

            return equals;
        }

        public bool LevelOutMeterEquals(CLevelOutMeter other)
        {
            return LevelOutMeter.Equals(other);
        }

        /// <summary>
        /// Children are searched in a fixed order: the base's children, then filters by index, then
        /// the meter. The first non-null result wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            obj = base.GetObjectFromChild(locationid);
            if (obj != null)
                return obj;

            if (obj == null)
            {
                for (int i = 0; i < this._Filter.Length; i++)
                {
                    obj = Filter[i].GetObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            
            if (obj == null)
                obj = this.LevelOutMeter.GetObject(locationid);

            return obj;
        }

        /// <summary>
        /// Uses the same order as GetObjectFromChild, but with room lookups.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null)
                return obj;

            if (obj == null)
            {
                for (int i = 0; i < this._Filter.Length; i++)
                {
                    obj = Filter[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
                }
            }

            if (obj == null)
                obj = this.LevelOutMeter.GetRoomObject(roomlocationid);

            return obj;
        }

        /// <summary>
        /// Without a Name, the base text is returned. Otherwise both paths are listed as
        /// ObjectID|Type pairs. For example, Name "Out" with LocationID [(0,5), (2,7)] gives "Out
        /// (0|5 2|7 ) (" followed by the room pairs and ")".
        /// </summary>
        public override string ToString()
        {
            string s = Name;
            if (string.IsNullOrEmpty(s))
            {
                s = base.ToString();
            }
            else
            {
                s = s + " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    s = s + $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }
                s = s + ")";
                s = s + " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    s = s + $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }
                s = s + ")";
            }

            return s;
        }

        /// <summary>
        /// Holds the filter objects that were in the array when ExtInitializer last ran. Slots
        /// replaced or added later appear here only after ExtInitializer runs again.
        /// </summary>
        [DisplayName("Filters")]
        public System.Collections.ObjectModel.ObservableCollection<CFilter> Filters { get; private set; }

        /// <summary>
        /// Rebuilds Filters from the current array and sets the meter's type before the base
        /// initializer runs.
        /// </summary>
        public override void ExtInitializer()
        {
            Filters = new System.Collections.ObjectModel.ObservableCollection<CFilter>();
            foreach (CFilter filter in Filter)
            {
                Filters.Add(filter);
            }

            LevelOutMeter.MeterType = 10;

            base.ExtInitializer();
        }

        /// <summary>
        /// Uses the standard dispose pattern. Dispose(bool) does nothing in this class, and
        /// SuppressFinalize stops the finalizer from being called for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }
}
