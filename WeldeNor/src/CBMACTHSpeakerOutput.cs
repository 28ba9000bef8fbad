/*
 * Models one speaker output channel as a node in a tree of objects addressed by paths of ID nodes.
 * It holds a polarity value and a reference-used flag, owns four filter children and two level
 * meters, and forwards most work to them. Lookups (GetObject, GetRoomObject, GetStackObject) walk
 * down to the target by comparing paths. The Get/Set value methods then either answer this
 * object's own two properties by opcode or hand the request to the object found. Paths are built
 * top-down by SetLocationNodes and its room and stack variants, each passing its finished path to
 * the children. State round-trips through ToXml and FromXml, which keep unrecognised attributes
 * and elements so they are written back out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using static WeldeNor.Constants;

namespace WeldeNor
{
    /// <summary>
    /// A channel that owns a fixed array of four filters and two meters; it implements IHaveFilters
    /// through the Filters collection built in ExtInitializer.
    /// </summary>
    public class CBMACTHSpeakerOutput : CChannel, IDisposable, IHaveFilters
    {
        /// <summary>
        /// _Polarity is the audio signal polarity member.
        /// </summary>
        private byte _Polarity = 0;
        /// <summary>
        /// _ReferenceUsed will state whether or not the standard reference for an output is being used.
        /// </summary>
        private bool _ReferenceUsed = false;
        /// <summary>
        /// _Filter is the array of IIR filters that are applied to the audio before it is sent to the DAC.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4];
        /// <summary>
        /// _PreGainMeter is the object containing the operation level of the Audio channel connected to the HOST.
        /// </summary>
        private CPreGainMeter _PreGainMeter = new CPreGainMeter();
        /// <summary>
        /// _LevelOutMeter is the object containing the operation level of the Audio channel connected to the DAC.
        /// </summary>
        private CLevelOutMeter _LevelOutMeter = new CLevelOutMeter();

        /// <summary>
        /// The field initializer only creates an array of four null references, so each slot is
        /// filled here before SetDefaultValues and ExtInitializer touch the filters; ExtInitializer
        /// then wraps these four objects in the Filters collection.
        /// </summary>
        public CBMACTHSpeakerOutput()
            : base()
        {
            Filter[0] = new CFilter();
            Filter[1] = new CFilter();
            Filter[2] = new CFilter();
            Filter[3] = new CFilter();
            SetDefaultValues();
            this.ExtInitializer();
        }

        /// <summary>
        /// Constructor that will create a default object that is a copy of the object passed in.
        /// </summary>
        /// <param name="bmacthspeakeroutput"></param>
        public CBMACTHSpeakerOutput(CBMACTHSpeakerOutput bmacthspeakeroutput)
            : this()
        {
            // SetValues copies into the filter and meter objects created by this(), so those
            // objects are kept and only their values change. ExtInitializer then runs a second
            // time, rebuilding Filters over the same four filters and setting the meter types
            // again.
            this.SetValues(bmacthspeakeroutput);
            this.ExtInitializer();
        }

        /// <summary>
        /// Constructor that will create a default object and add its xml to the xml element passed in.
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        public CBMACTHSpeakerOutput(ref XElement rootNode, string name = "")
            : this()
        {
            // The new default object is serialized as a child of rootNode; the result of ToXml is
            // discarded here, so a failed write leaves rootNode without the new element and gives
            // no sign.
            ToXml(ref rootNode, name);
        }

        /// <summary>
        /// DataType is the const that specifies type of object.
        /// </summary>
        public override EDataType DataType
        {
            get
            {
                // The same value is written as the Type of this object's own path node in
                // SetLocationNodes.
                return EDataType.BMACTHSpeakerOutput;
            }
        }

        #region Properties

        /// <summary>
        /// Polarity is the audio signal polarity member.
        /// </summary>
        public virtual byte Polarity
        {
            get
            {
                return _Polarity;
            }

            set
            {
                // Assigning the current value returns without raising PropertyChanged, so reset
                // paths such as SetDefaultValues stay silent when nothing changes.
                if (value == _Polarity)
                    return;
                byte polarity = value;
                // Values above the range are clamped rather than rejected: setting 7 stores 2. The
                // value 2 is stored as it is; the setter does no toggling itself.
                if (polarity > 2)
                    polarity = 2;
                else if (polarity < 0)
                    polarity = 0;
                if (IsValidPolarity(polarity))
                {
                    _Polarity = polarity;

                }
                // The notification fires whenever the incoming value differed from the stored one,
                // even when clamping leads back to it, for example setting 9 while 2 is stored.
                OnPropertyChanged(nameof(Polarity));
            }
        }

        /// <summary>
        /// ReferenceUsed will state whether or not the standard reference for an output is being used.
        /// </summary>
        public virtual bool ReferenceUsed
        {
            get
            {
                return _ReferenceUsed;
            }

            set
            {
                // Same early return as Polarity: no notification when the flag is unchanged.
                if (value == _ReferenceUsed)
                    return;
                bool referenceused = value;
                if (IsValidReferenceUsed(referenceused))
                {
                    _ReferenceUsed = referenceused;

                }
                OnPropertyChanged(nameof(ReferenceUsed));
            }
        }

        /// <summary>
        /// _Filter is the array of IIR filters that are applied to the audio before it is sent to the DAC.
        /// </summary>
        public CFilter[] Filter
        {
            // Returns the live array, so writing a slot through it bypasses the setter and raises
            // no notification.
            get { return _Filter; }
            set
            {
                // A null array is ignored. Otherwise a new array of the current length is
                // allocated and the given elements are copied in by reference, so the caller's
                // array is not kept but its filter objects are shared. Array.CopyTo throws for an
                // input longer than the current length, and a shorter one leaves the trailing
                // slots null.
                if (value == null)
                    return;
                _Filter = new CFilter[_Filter.Length];
                value.CopyTo(_Filter, 0);
                OnPropertyChanged(nameof(Filter));

            }
        }
        /// <summary>
        /// _PreGainMeter is the object containing the operation level of the Audio channel connected to the HOST.
        /// </summary>
        public CPreGainMeter PreGainMeter
        {
            get { return _PreGainMeter; }
            set
            {
                // The given meter object replaces the current one by reference, with no null check
                // or copy.
                _PreGainMeter = value;
                OnPropertyChanged(nameof(PreGainMeter));
            }
        }

        /// <summary>
        /// _LevelOutMeter is the object containing the operation level of the Audio channel connected to the DAC.
        /// </summary>
        public CLevelOutMeter LevelOutMeter
        {
            get { return _LevelOutMeter; }
            set
            {
                // Same by-reference replacement as PreGainMeter, with no null check.
                _LevelOutMeter = value;
                OnPropertyChanged(nameof(LevelOutMeter));
            }
        }
        #endregion

        #region Static Members

        /// <summary>
        /// Max value for the the audio signal polarity.
        /// </summary>
        public static byte PolarityMax
        {
            // These limits match the clamp in the Polarity setter and the range accepted by
            // IsValidPolarity: 0 to 2 in steps of 1.
            get { return 2; }
        }
        /// <summary>
        /// Min value for the the audio signal polarity.
        /// </summary>
        public static byte PolarityMin
        {
            get { return 0; }
        }
        /// <summary>
        /// Default for the the audio signal polarity.
        /// </summary>
        public static byte PolarityDefault
        {
            get { return 0; }
        }
        /// <summary>
        /// Increment for the the audio signal polarity.
        /// </summary>
        public static byte PolarityIncrement
        {
            get { return 1; }
        }
        /// <summary>
        /// Precision of the the audio signal polarity.
        /// </summary>
        public static byte PolarityPrecision
        {
            get { return 1; }
        }
        /// <summary>
        /// Whether or not the the audio signal polarity is read only.
        /// </summary>
        public static bool PolarityReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Array Count of the BMACTHSpeakerOutput Polarity property.
        /// </summary>
        public static uint PolarityArrayCount
        {
            get { return (uint)(0); }
        }
        /// <summary>
        /// Description of the the audio signal polarity.
        /// </summary>
        public static string PolarityDescription
        {
            get
            {
                return "Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only).";
            }
        }

        /// <summary>
        /// Property ID of the the audio signal polarity.
        /// </summary>
        public static uint PolarityPropertyID
        {
            get { return (uint)(95); }
        }
        /// <summary>
        /// Max value for the the standard reference for an output is being used.
        /// </summary>
        public static bool ReferenceUsedMax
        {
            // For the boolean flag the bounds are simply false and true.
            get { return true; }
        }
        /// <summary>
        /// Min value for the the standard reference for an output is being used.
        /// </summary>
        public static bool ReferenceUsedMin
        {
            get { return false; }
        }
        /// <summary>
        /// Default for the the standard reference for an output is being used.
        /// </summary>
        public static bool ReferenceUsedDefault
        {
            get { return false; }
        }
        /// <summary>
        /// Increment for the the standard reference for an output is being used.
        /// </summary>
        public static bool ReferenceUsedIncrement
        {
            get { return true; }
        }
        /// <summary>
        /// Precision of the the standard reference for an output is being used.
        /// </summary>
        public static byte ReferenceUsedPrecision
        {
            get { return 1; }
        }
        /// <summary>
        /// Whether or not the the standard reference for an output is being used is read only.
        /// </summary>
        public static bool ReferenceUsedReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Array Count of the BMACTHSpeakerOutput ReferenceUsed property.
        /// </summary>
        public static uint ReferenceUsedArrayCount
        {
            get { return (uint)(0); }
        }
        /// <summary>
        /// Description of the ReferenceUsed property.
        /// </summary>
        public static string ReferenceUsedDescription
        {
            get
            {
                return "ReferenceUsed will state whether or not the standard reference for an output is being used.";
            }
        }

        /// <summary>
        /// Property ID of the the standard reference for an output is being used.
        /// </summary>
        public static uint ReferenceUsedPropertyID
        {
            get { return (uint)(542); }
        }
        #endregion

        #region Methods
        public override void SetDefaultValues()
        {
            // Base defaults are applied first, then this object's values. The property setters are
            // used, so a value already at its default raises no notification.
            base.SetDefaultValues();
            Polarity = 0;
            ReferenceUsed = false;
            // A slot can be null after a Filter assignment with a shorter array, so each is
            // recreated before it is reset. ObjectIndex is set after SetDefaultValues, so the slot
            // number 0 to 3 holds even if the filter's own reset changes it.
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

            // Meters are reset in place, not replaced, so a null meter assigned through
            // PreGainMeter or LevelOutMeter throws here.
            PreGainMeter.SetDefaultValues();
            LevelOutMeter.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            // Anything that is not a CBMACTHSpeakerOutput, including null, is ignored without
            // error.
            if (obj == null || !(obj is CBMACTHSpeakerOutput))
                return;
            CBMACTHSpeakerOutput bmacthspeakeroutput = (obj as CBMACTHSpeakerOutput);
            base.SetValues(bmacthspeakeroutput);
            // Values go through the setters, so Polarity is clamped and notifications are raised.
            // Filters and meters are copied into the existing child objects by slot, which keeps
            // the objects held in Filters.
            Polarity = bmacthspeakeroutput.Polarity;
            ReferenceUsed = bmacthspeakeroutput.ReferenceUsed;
            Filter[0].SetValues(bmacthspeakeroutput.Filter[0]);
            Filter[1].SetValues(bmacthspeakeroutput.Filter[1]);
            Filter[2].SetValues(bmacthspeakeroutput.Filter[2]);
            Filter[3].SetValues(bmacthspeakeroutput.Filter[3]);
            PreGainMeter.SetValues(bmacthspeakeroutput.PreGainMeter);
            LevelOutMeter.SetValues(bmacthspeakeroutput.LevelOutMeter);

        }

        /// <summary>
        /// Determines if this object is equal to the object passed in.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            CBMACTHSpeakerOutput bmacthspeakeroutput = other as CBMACTHSpeakerOutput;
            // Equal only when the other object is of this type, the base parts match, and both own
            // properties, all four filters by slot and both meters are equal; a null or another
            // type gives false.
            bool ret = bmacthspeakeroutput != null && base.Equals(other)
                && Polarity == bmacthspeakeroutput.Polarity
                && ReferenceUsed == bmacthspeakeroutput.ReferenceUsed
                && Filter[0].Equals(bmacthspeakeroutput.Filter[0])
                && Filter[1].Equals(bmacthspeakeroutput.Filter[1])
                && Filter[2].Equals(bmacthspeakeroutput.Filter[2])
                && Filter[3].Equals(bmacthspeakeroutput.Filter[3])
                && PreGainMeter.Equals(bmacthspeakeroutput.PreGainMeter)
                && LevelOutMeter.Equals(bmacthspeakeroutput.LevelOutMeter)
                ;
            return ret;
        }

        public override int GetHashCode()
        {
            // Only the base hash is used, so objects that are equal under Equals here still hash
            // alike.
            return base.GetHashCode();
        }


        /// <summary>
        /// Returns whether this class has valid property values or not.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // Only the base and the two own properties are checked; filters and meters are not
            // validated here.
            bool ret = base.IsValid()
                && IsValidPolarity(Polarity)
                && IsValidReferenceUsed(ReferenceUsed)
                ;
            return ret;
        }

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null path leaves this object and its children unchanged.
            if (nodes == null)
                return;
            if (addNode)
            {
                // With addNode set, this object's path is the parent's path plus one node for
                // itself, built from ObjectIndex and this type's tag. Example: a parent path of 2
                // nodes gives this object 3, and each filter and meter then appends its own node
                // to reach 4.
                CIDNode node = new CIDNode()
                {
                    ObjectID = ObjectIndex, // location id
                    Type = (uint)EDataType.BMACTHSpeakerOutput
                };
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    newnodes[i] = nodes[i];
                newnodes[newnodes.Length - 1] = node;
                // Only LocationID.IDNode is replaced; the array passed in is not modified.
                LocationID.IDNode = newnodes;
            }
            // The base is told not to add a node again, since the full path was already built
            // above.
            base.SetLocationNodes(LocationID.IDNode, false);

            // Children get this object's completed path with addNode true, so each appends its own
            // node beneath it.
            foreach (CFilter filter in _Filter)
                filter.SetLocationNodes(LocationID.IDNode, true);
            PreGainMeter.SetLocationNodes(LocationID.IDNode, true);
            LevelOutMeter.SetLocationNodes(LocationID.IDNode, true);

        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject ret = null;

            if (locationid == null)
                return ret;
            // Lookup is by path prefix. If this object's path is [A,B], then [A,B] returns this,
            // [A,B,C] is searched among the children through GetObjectFromChild, and [A] or [A,X]
            // returns null.
            CLocationID myLocationID = LocationID;

            // check if locationid is within the bounds of myLocationID
            if ((myLocationID.IDNode.Length <= locationid.IDNode.Length))
            {
                // see if locationid is within the bounds of my location id
                bool match = true;
                // The loop covers only this object's own nodes; the length test above guarantees
                // the caller's path has at least as many.
                for (ushort i = 0; i < myLocationID.IDNode.Length; i++)
                    if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                if (match)
                {
                    if (locationid.IDNode.Length > myLocationID.IDNode.Length)
                        ret = GetObjectFromChild(locationid);
                    else
                        ret = this;
                }
            }
            return ret;

        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool ret = false;
            if (locationid == null)
                return false;

            return ret;

        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool ret = false;
            if (roomlocationid == null)
                return false;

            return ret;

        }

        public override dynamic GetValue(CLocationID locationid, uint propertyid)
        {
            dynamic ret = null;
            // GetObject resolves the path first. If it names this object, the two own properties
            // are answered by opcode and any other ID goes to the base; if it names a descendant,
            // the request is sent to that object through dynamic dispatch; an unknown path gives
            // null.
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CBMACTHSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.OpCode.ProcBMACTHSpeakerOutputPolarity:
                            ret = Polarity;
                            break;
                        case (uint)Constants.OpCode.ProcBMACTHSpeakerOutputReferenceUsed:
                            ret = ReferenceUsed;
                            break;
                        default:
                            ret = base.GetValue(locationid, propertyid);
                            break;

                    }
                }
                else
                    ret = obj.GetValue(locationid, propertyid);
            }
            return ret;
        }

        public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            dynamic ret = null;
            // Same dispatch as GetValue, but the path is looked up among room paths via
            // GetRoomObject, which checks this object's own RoomLocationID first.
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CBMACTHSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.OpCode.ProcBMACTHSpeakerOutputPolarity:
                            ret = Polarity;
                            break;
                        case (uint)Constants.OpCode.ProcBMACTHSpeakerOutputReferenceUsed:
                            ret = ReferenceUsed;
                            break;
                        default:
                            ret = base.GetRoomValue(roomlocationid, propertyid);
                            break;

                    }
                }
                else
                    ret = obj.GetRoomValue(roomlocationid, propertyid);
            }
            return ret;
        }

        public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            dynamic ret = null;
            // Same dispatch as GetValue, using stack paths; GetStackObject searches only the
            // filters and meters, never this object's own path.
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CBMACTHSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.OpCode.ProcBMACTHSpeakerOutputPolarity:
                            ret = Polarity;
                            break;
                        case (uint)Constants.OpCode.ProcBMACTHSpeakerOutputReferenceUsed:
                            ret = ReferenceUsed;
                            break;
                        default:
                            ret = base.GetStackValue(stacklocationid, propertyid);
                            break;

                    }
                }
                else
                    ret = obj.GetStackValue(stacklocationid, propertyid);
            }
            return ret;
        }

        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool ret = false;
            // The target is resolved as in GetValue. For this object the value is converted with a
            // fixed en-US culture, so strings parse the same on any machine: "1" gives polarity 1
            // and "True" gives true. A failed conversion, such as "300" for a byte, throws instead
            // of returning false.
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CBMACTHSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.OpCode.ProcBMACTHSpeakerOutputPolarity:
                            Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                            // True is returned once the setter runs, even when the value was
                            // clamped, for instance a requested polarity of 3 stored as 2.
                            ret = true;
                            break;
                        case (uint)Constants.OpCode.ProcBMACTHSpeakerOutputReferenceUsed:
                            ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                    ret = obj.SetValue(locationid, propertyid, value);
            }
            return ret;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool ret = false;
            // Room-path variant of SetValue, with the same conversions and fallbacks.
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CBMACTHSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.OpCode.ProcBMACTHSpeakerOutputPolarity:
                            Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.OpCode.ProcBMACTHSpeakerOutputReferenceUsed:
                            ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                    ret = obj.SetRoomValue(roomlocationid, propertyid, value);
            }
            return ret;
        }

        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool ret = false;
            // Stack-path variant of SetValue; the target comes from GetStackObject.
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CBMACTHSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.OpCode.ProcBMACTHSpeakerOutputPolarity:
                            Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case (uint)Constants.OpCode.ProcBMACTHSpeakerOutputReferenceUsed:
                            ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                    ret = obj.SetStackValue(stacklocationid, propertyid, value);
            }
            return ret;
        }

        public override CBaseObject Clone()
        {
            // Copies through the copy constructor, so the clone gets its own filter and meter
            // objects filled by SetValues.
            return new CBMACTHSpeakerOutput(this);
        }

        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject ret = null;
            // This object's own room path is tried first, then the filters in slot order, then
            // PreGainMeter, then LevelOutMeter; the first non-null result is returned.
            if (RoomLocationID.Equals(locationid))
                ret = this;
            if (ret == null)
            {
                foreach (CFilter filter in _Filter)
                {
                    ret = filter.GetRoomObject(locationid);
                    if (ret != null)
                        break;
                }
            }
            if (ret == null)
                ret = PreGainMeter.GetRoomObject(locationid);
            if (ret == null)
                ret = LevelOutMeter.GetRoomObject(locationid);
            return ret;
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool ret = false;

            if (obj == null)
                return ret;
            if (ret == false)
            {
                // The object is offered to each filter in turn and then to the meters; the first
                // child that accepts it stops the search and true is returned.
                foreach (CFilter filter in _Filter)
                {
                    ret = filter.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret)
                        break;
                }
            }

            if (ret == false)
                ret = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (ret == false)
                ret = LevelOutMeter.SetRoomObjectByParent(parentlocationid, obj);

            return ret;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool ret = false;

            // Filters are tried in order, and the loop stops at the first one that removes
            // something. Each meter call sits to the left of ||, so both meters are still asked
            // even when a filter already succeeded.
            foreach (CFilter filter in _Filter)
            {
                if (filter.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    ret = true;
                    break;
                }
            };
            ret = PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid) || ret;
            ret = LevelOutMeter.RemoveRoomObject(parentlocationid, rmlocationid) || ret;
            return ret;
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            // With addParentNode, the whole LocationID path is appended to the given room nodes;
            // with only addNode, just the last node of LocationID, this object's own node, is
            // appended. Example: nodes [R] and LocationID [A,B,C] give [R,A,B,C] or [R,C]. Either
            // branch expects LocationID to be set already, and the second indexes its last node.
            CIDNode[] newnodes = nodes;
            if (addParentNode)
                newnodes = nodes.Concat(LocationID.IDNode).ToArray();
            else if (addNode)
                newnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            // The base receives the finished path with both flags off, so it stores it unchanged.
            base.SetRoomLocationNodes(newnodes, false, false);

            // Filters are passed both flags, so each appends its full location path, while the
            // meters append only their own last node.
            foreach (CFilter filter in _Filter)
            {
                if (filter != null)
                    filter.SetRoomLocationNodes(newnodes, true, true);

            }
            PreGainMeter.SetRoomLocationNodes(newnodes, true, false);
            LevelOutMeter.SetRoomLocationNodes(newnodes, true, false);


        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // No stack node is added for this object; the nodes and flag are passed straight to
            // each filter and meter.
            if (nodes == null)
                return;

            foreach (CFilter filter in _Filter)
            {
                if (filter != null)
                    filter.SetStackLocationNodes(nodes, addNode);

            }
            PreGainMeter.SetStackLocationNodes(nodes, addNode);
            LevelOutMeter.SetStackLocationNodes(nodes, addNode);

        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // Only children are searched, in the order filters, PreGainMeter, LevelOutMeter; this
            // object never matches a stack path itself.
            CBaseObject ret = null;
            if (ret == null)
            {
                foreach (CFilter filter in _Filter)
                {
                    ret = filter.GetStackObject(locationid);
                    if (ret != null)
                        break;
                }
            }
            if (ret == null)
                ret = PreGainMeter.GetStackObject(locationid);
            if (ret == null)
                ret = LevelOutMeter.GetStackObject(locationid);
            return ret;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool ret = false;
            if (stacklocationid == null)
                return false;

            return ret;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;
            // Base removal runs first, then the filters, then the meters.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            bool updateArray = false;
            for (int i = 0; i < Filter.Length; i++)
            {
                // An exact path match nulls the slot here; the slot is refilled after the loop.
                if (Filter[i].LocationID.Equals(locationid))
                {
                    Filter[i] = null;
                    updateArray = true;
                    continue;
                }
                else
                {
                    bool match = true;
                    // This compares every node of the shorter path. For example, filter path length
                    // 4 and target length 3 compare nodes 0 to 2. With exactMatch false, a prefix
                    // hit removes the whole filter.
                    for (int j = 0, k = Math.Min(Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < k; j++)
                    {
                        if (!Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            match = false;
                            break;
                        }
                    }
                    // With exactMatch set, a prefix hit is not enough, so the filter stays and the
                    // removal is passed down to search inside it.
                    if (match && !exactMatch)
                    {
                        Filter[i] = null;
                        updateArray = true;
                        continue;
                    }
                    else
                        Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            // A removed slot gets a fresh default filter with the slot's index, so the array keeps
            // its length and no slot is left null.
            if (updateArray)
            {
                for (int i = 0; i < _Filter.Length; i++) if (_Filter[i] == null) _Filter[i] = new CFilter { ObjectIndex = (uint)i };
                OnPropertyChanged(nameof(Filter));
            }

            // A meter whose path equals the target is swapped for a new default meter through the
            // property setter, which raises a change notification; otherwise the removal is passed
            // down to it.
            if (PreGainMeter.LocationID.Equals(locationid))
                PreGainMeter = new CPreGainMeter();
            else PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);

            if (LevelOutMeter.LocationID.Equals(locationid))
                LevelOutMeter = new CLevelOutMeter();
            else LevelOutMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// Sets a property by its name. Values are cast directly, so an object of the wrong type
        /// throws InvalidCastException. Names not handled here go to the base, whose result is
        /// returned. Filter goes through its setter, which copies the array.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool ret = true;
            switch (name)
            {
                case nameof(Polarity):
                    Polarity = (byte)obj;
                    break;
                case nameof(ReferenceUsed):
                    ReferenceUsed = (bool)obj;
                    break;
                case nameof(Filter):
                    Filter = (CFilter[])obj;
                    break;
                case nameof(PreGainMeter):
                    PreGainMeter = (CPreGainMeter)obj;
                    break;
                case nameof(LevelOutMeter):
                    LevelOutMeter = (CLevelOutMeter)obj;
                    break;

                default:
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Read counterpart of SetObjectProperty; Filter returns the live array, not a copy.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case nameof(Polarity):
                    return Polarity;
                case nameof(ReferenceUsed):
                    return ReferenceUsed;
                case nameof(Filter):
                    return Filter;
                case nameof(PreGainMeter):
                    return PreGainMeter;
                case nameof(LevelOutMeter):
                    return LevelOutMeter;
                default:
                    return base.GetObjectProperty(name);
            }
        }


        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;
            bool rc = true;
            try
            {
                // With no name, the element is BMACTHSpeakerOutput; a name of Out gives
                // Out_BMACTHSpeakerOutput. XmlArrayIndex records the position the caller passed.
                XElement myNode = new XElement(String.IsNullOrEmpty(name) ? "BMACTHSpeakerOutput" : name + "_BMACTHSpeakerOutput");
                myNode.SetAttributeValue("XmlArrayIndex", index);
                // Base channel data is written into this element first; a failure returns before
                // anything is added to rootNode.
                rc = base.ToXml(ref myNode);
                if (!rc)
                    return rc;
                myNode.SetAttributeValue(nameof(Polarity), Polarity);
                myNode.SetAttributeValue(nameof(ReferenceUsed), ReferenceUsed);
                // Attributes kept from the last FromXml are written back, so data this class does
                // not read survives a round trip.
                foreach (var node in _UnknownAttributes)
                    myNode.SetAttributeValue(node.Name, node.Value);
                // Each filter is written with its slot number as the index, which FromXml reads
                // back to pick the slot. Any failing child stops the write, and because myNode is
                // attached to rootNode only at the end, rootNode never gets a partial element.
                if (Filter[0] != null)
                {
                    rc = Filter[0].ToXml(ref myNode, "Filter", 0);
                    if (!rc)
                        return rc;
                }
                if (Filter[1] != null)
                {
                    rc = Filter[1].ToXml(ref myNode, "Filter", 1);
                    if (!rc)
                        return rc;
                }
                if (Filter[2] != null)
                {
                    rc = Filter[2].ToXml(ref myNode, "Filter", 2);
                    if (!rc)
                        return rc;
                }
                if (Filter[3] != null)
                {
                    rc = Filter[3].ToXml(ref myNode, "Filter", 3);
                    if (!rc)
                        return rc;
                }
                if (PreGainMeter != null)
                {
                    rc = PreGainMeter.ToXml(ref myNode, "PreGainMeter");
                    if (!rc)
                        return rc;
                }
                if (LevelOutMeter != null)
                {
                    rc = LevelOutMeter.ToXml(ref myNode, "LevelOutMeter");
                    if (!rc)
                        return rc;
                }
                // Child elements kept from FromXml are added again after the known children.
                foreach (var node in _UnknownNodes)
                    myNode.Add(node);
                rootNode.Add(myNode);
            }
            catch (ArgumentException)
            {
                // An ArgumentException raised while building the element is reported as false
                // instead of propagating.
                rc = false;
            }
            return rc;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is set up before any parsing.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;
            bool rc = true;
            uint index = 0;
            // Unknown data from a previous load is cleared, so repeated loads do not pile up
            // copies.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // When sendNotifications is false, the setters run silently until the end, where one
            // notification for the whole object replaces the individual ones.
            if (!sendNotifications)
                _SendNotification = false;

            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case nameof(Polarity):
                        // Empty or whitespace-only attributes are skipped and leave the current
                        // value. Other text is parsed with en-US rules, and a bad value throws. A
                        // polarity above 2 is clamped by the setter.
                        if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                            Polarity = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;

                    case nameof(ReferenceUsed):
                        if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                            ReferenceUsed = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (!(String.IsNullOrEmpty(attr.Value) || String.IsNullOrWhiteSpace(attr.Value)))
                            index = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Any other attribute is kept so ToXml can write it back.
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }
            foreach (XElement myNode in rootNode.Elements())
            {
                switch (myNode.Name.LocalName)
                {
                    // Base channel data is read from a child element under either name form.
                    case "Channel":
                    case "Channel_Channel":
                        rc = base.FromXml(myNode, "", isCopy, sendNotifications);
                        if (!rc)
                            return rc;
                        break;
                    case "Filter":
                    case nameof(Filter) + "_" + nameof(Filter):
                        // The slot comes from the child's own XmlArrayIndex, as written by ToXml:
                        // XmlArrayIndex 2 loads into Filter[2]. The data is loaded into the
                        // existing filter object rather than a new one.
                        index = Convert.ToUInt32(myNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        rc = Filter[index].FromXml(myNode, "", isCopy, sendNotifications);
                        if (!rc)
                            return rc;
                        break;
                    case "PreGainMeter":
                    case nameof(PreGainMeter) + "_" + nameof(PreGainMeter):
                        // Meters are loaded in place, so the objects held by this channel are
                        // kept.
                        rc = PreGainMeter.FromXml(myNode, "", isCopy, sendNotifications);
                        if (!rc)
                            return rc;
                        break;
                    case "LevelOutMeter":
                    case nameof(LevelOutMeter) + "_" + nameof(LevelOutMeter):
                        rc = LevelOutMeter.FromXml(myNode, "", isCopy, sendNotifications);
                        if (!rc)
                            return rc;
                        break;
                    default:
                        // Unrecognised elements are kept whole so ToXml can write them back.
                        _UnknownNodes.Add(myNode);
                        break;

                }
            }
            // Notifications are re-enabled, and a single change event named after the class is
            // raised.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CBMACTHSpeakerOutput));
            }
            return rc;

        }

        public override void ClearExtraNodes()
        {
            // Drops the kept unknown XML here and in every child, so the next ToXml writes only
            // known data.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            Filter[0].ClearExtraNodes();
            Filter[1].ClearExtraNodes();
            Filter[2].ClearExtraNodes();
            Filter[3].ClearExtraNodes();
            PreGainMeter.ClearExtraNodes();
            LevelOutMeter.ClearExtraNodes();
        }


        #endregion

        #region Implementation
        /// <summary>
        /// Returns whether the passed in audio signal polarity is valid or not.
        /// </summary>
        protected static bool IsValidPolarity(byte polarity)
        {
            // Accepts 0, 1 and 2 only. The setter clamps first, so any value it passes is always
            // in range.
            bool ret = true;
            if (polarity < 0 || polarity > 2)
                ret = false;
            else if (polarity % 1 != 0 && polarity != 2)
                ret = false;
            return ret;
        }

        /// <summary>
        /// Returns whether the passed in standard reference for an output is being used is valid or not.
        /// </summary>
        protected static bool IsValidReferenceUsed(bool referenceused)
        {
            bool ret = true;
            if (referenceused == false && referenceused != false)
                ret = false;
            return ret;
        }

        public bool FilterEquals(CFilter[] other)
        {
            bool ret = true;
            // A null array, or one whose length differs from this object's array, gives false.
            // Otherwise slots are compared in order, stopping at the first unequal pair.
            if (other == null || Filter.Length != other.Length)
                return false;
            for (int i = 0; i < other.Length; i++)
            {
                ret = Filter[i].Equals(other[i]);
                if (!ret)
                    break;
            }
            return ret;
        }

        public bool PreGainMeterEquals(CPreGainMeter other)
        {
            // Delegates to the meter's Equals, so the current meter must not be null.
            return PreGainMeter.Equals(other);
        }

        public bool LevelOutMeterEquals(CLevelOutMeter other)
        {
            return LevelOutMeter.Equals(other);
        }

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // Used by GetObject once the path is known to lead below this object. The base's
            // children are searched first, then the filters in slot order, then the two meters;
            // the first non-null result wins.
            CBaseObject ret = null;
            ret = base.GetObjectFromChild(locationid);
            if (ret != null)
                return ret;
            if (ret == null)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    ret = Filter[i].GetObject(locationid);
                    if (ret != null)
                        break;
                }
            }
            if (ret == null)
                ret = PreGainMeter.GetObject(locationid);
            if (ret == null)
                ret = LevelOutMeter.GetObject(locationid);
            return ret;
        }

        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // Room-path counterpart of GetObjectFromChild, with the same search order.
            dynamic ret = null;
            ret = base.GetRoomObjectFromChild(roomlocationid);
            if (ret != null)
                return ret;
            if (ret == null)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    ret = Filter[i].GetRoomObject(roomlocationid);
                    if (ret != null)
                        break;
                }
            }
            if (ret == null)
                ret = PreGainMeter.GetRoomObject(roomlocationid);
            if (ret == null)
                ret = LevelOutMeter.GetRoomObject(roomlocationid);
            return ret;
        }

        public override string ToString()
        {
            // With a name, the result lists each location node as ObjectID|Type, then each room
            // node the same way. Example: name Out, location nodes (1,5) and (2,7), and no room
            // nodes give "Out (1|5 2|7 ) ()". Without a name, the base text is returned.
            string ret = this.Name;
            if (string.IsNullOrEmpty(ret))
                ret = base.ToString();
            else
            {
                ret += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                    ret += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                ret += ")";
                ret += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                    ret += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                ret += ")";
            }
            return ret;
        }

        public override void ExtInitializer()
        {
            // A new collection is built on each call from the current array elements, so it holds
            // the same filter objects as Filter as they are at this call.
            Filters = new ObservableCollection<CFilter>();
            foreach (var filter in Filter)
                Filters.Add(filter); // wrap filter collection
            // Meter types are set on every call, including the second call from the copy
            // constructor, before the base initializer runs.
            PreGainMeter.MeterType = 1;
            LevelOutMeter.MeterType = 10;

            base.ExtInitializer();
        }

        /// <summary>
        /// This should not be hidden, since we are implementing a new Dispose unique to this class.
        /// </summary>
        public new void Dispose()
        {
            // Hides the base Dispose, runs the disposing path, then tells the garbage collector
            // that no finalizer call is needed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion

        #region Interface Implementation
        /// <summary>
        /// Filters is the List of IIR filters that are applied to the audio before it is sent to the DAC.
        /// </summary>
        [DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters { get; private set; }

        #endregion
    };
}
