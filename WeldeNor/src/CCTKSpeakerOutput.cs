/*
 * Represents a speaker output channel with a polarity, a gain, a filter array of at least four
 * slots and a post-gain meter. Setters clamp and validate a value before storing it and raise
 * PropertyChanged. Lookups by location path first match this object's ID path as a prefix, then
 * search the filters in slot order and the meter last. Property IDs 95 and 66347 select Polarity
 * and Gain, and other IDs go to the base class. ToXml and FromXml carry the same fields, keep
 * unrecognized attributes and elements for round-tripping, and grow the filter array for slots
 * past index 3.
 */
using WeldeNor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    public partial class CCTKSpeakerOutput : CChannelBase, IChannel, INotifyPropertyChanged, IOutput
    {
        /// <summary>
        /// Stored polarity; the setter keeps it within 0..2.
        /// </summary>
        private byte _Polarity;
        /// <summary>
        /// Stored gain, kept by the setter within -65..20 and on a 0.5 step.
        /// </summary>
        private decimal _Gain;
        /// <summary>
        /// Fixed at four slots by the constructors and SetDefaultValues, but SetRoomObjectByParent
        /// grows it.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4];
        /// <summary>
        /// Created here, before the constructor body runs, because SetDefaultValues calls
        /// PostGainMeter.SetDefaultValues without creating a meter.
        /// </summary>
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();

        /// <summary>
        /// Order matters: slots 0..3 are filled first, SetDefaultValues then resets them and
        /// assigns ObjectIndex 0..3, and only after that does ExtInitializer copy the slots into
        /// the Filters collection.
        /// </summary>
        public CCTKSpeakerOutput()
        {
            Filter[0] = new CFilter();
            Filter[1] = new CFilter();
            Filter[2] = new CFilter();
            Filter[3] = new CFilter();
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// The chained default constructor supplies four fresh filters and a meter. SetValues
        /// copies values into those instances and grows the array for any extra source slots.
        /// ExtInitializer then runs again so that Filters matches the possibly longer array.
        /// </summary>
        public CCTKSpeakerOutput(CCTKSpeakerOutput ctkspeakeroutput) : this()
        {
            SetValues(ctkspeakeroutput);
            ExtInitializer();
        }

        /// <summary>
        /// Serializes the freshly defaulted object into rootNode as a new child element named after
        /// name; it does not read from rootNode, which is the job of FromXml.
        /// </summary>
        public CCTKSpeakerOutput(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name, 0);
        }

        /// <summary>
        /// Same enum value that SetLocationNodes writes as the Type of this object's own ID node.
        /// </summary>
        public override Constants.EDataType DataType => Constants.EDataType.CTKSpeakerOutput;

        /// <summary>
        /// Example: setting 7 clamps to PolarityMax and stores 2; setting the value already stored
        /// returns before any notification.
        /// </summary>
        public virtual byte Polarity
        {
            get => _Polarity;
            set
            {
                // Set value, limit it if it's beyond the limits.
                if (value == _Polarity) return;
                byte tmpPolarity = value;
                if (tmpPolarity > PolarityMax) tmpPolarity = PolarityMax;
                if (tmpPolarity < PolarityMin) tmpPolarity = PolarityMin;
                if (IsValidPolarity(tmpPolarity)) _Polarity = tmpPolarity;
                // Raised for any input that differs from the stored value, even when clamping
                // yields the value already stored, e.g. stored 2 and set to 9.
                OnPropertyChanged("Polarity");
            }
        }
        
        /// <summary>
        /// Values are clamped to -65..20 and then stored only if IsValidGain accepts the 0.5 step.
        /// For example, 25 becomes 20 and is stored, while 1.3 fails the step test and leaves the
        /// old gain in place.
        /// </summary>
        public override decimal Gain
        {
            get => _Gain;
            set
            {
                // Set value, limit it if it's beyond the limits.
                if (value == _Gain) return;
                decimal tmpGain = value;
                if (tmpGain > GainMax) tmpGain = GainMax;
                if (tmpGain < GainMin) tmpGain = GainMin;
                if (IsValidGain(tmpGain)) _Gain = tmpGain;
                // Raised even when the step test rejected the value and _Gain is unchanged.
                OnPropertyChanged("Gain");
            }
        }
        
        /// <summary>
        /// The getter hands out the live array, so writes into its elements bypass notification.
        /// </summary>
        public CFilter[] Filter
        {
            get => _Filter;
                    set
            {
                if (value == null) return;
                // The array keeps its current length: a longer source makes CopyTo throw
                // ArgumentException, and a shorter one leaves the trailing slots null. Elements
                // are copied as references, not cloned.
                _Filter = new CFilter[_Filter.Length];
                value.CopyTo(_Filter, 0);
                OnPropertyChanged("Filter");
            }
        }
        
        /// <summary>
        /// Stores the given reference as it is and notifies.
        /// </summary>
        public CPostGainMeter PostGainMeter
        {
            get => _PostGainMeter;
                    set
            {
                _PostGainMeter = value;
                OnPropertyChanged("PostGainMeter");
            }
        }
        
        /// <summary>
        /// Static metadata for Polarity: range 0..2 in steps of 1, default 0. PolarityPropertyID 95
        /// is the ID that the Get/Set value methods switch on.
        /// </summary>
        public static byte PolarityMax => 2;
        
        public static byte PolarityMin => 0;
        
        public static byte PolarityDefault => 0;
        
        public static byte PolarityIncrement => 1;
        
        public static byte PolarityPrecision => 1;
        
        public static bool PolarityReadOnly => false;
        
        public static uint PolarityArrayCount => 0;
        
        public static string PolarityDescription => "Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only).";
        
        public static uint PolarityPropertyID => 95;
        
        /// <summary>
        /// Gain limits are written in thousandths: 20000/1000 = 20 and -65000/1000 = -65, with a
        /// step of 500/1000 = 0.5. IsValidGain repeats these figures as literals.
        /// </summary>
        public static decimal GainMax => 20000m / 1000;
        
        public static decimal GainMin => -65000m / 1000;
        
        /// <summary>
        /// SetDefaultValues assigns the same -12 as a literal.
        /// </summary>
        public static decimal GainDefault => -12m;
        
        public static decimal GainIncrement => 500m / 1000;
        
        public static byte GainPrecision => 2;
        
        public static bool GainReadOnly => false;
        
        public static uint GainArrayCount => 0;
        
        public static string GainDescription => "Gain will control the volume level of the audio within the object.";
        
        /// <summary>
        /// Matches the 66347 case label used in GetValue, SetValue and their room and stack
        /// variants.
        /// </summary>
        public static uint GainPropertyID => 66347;
        

        /// <summary>
        /// Base defaults are applied first, and Polarity and Gain go through their setters, so they
        /// notify when they change. Only slots 0..3 are recreated if null, reset and given an
        /// ObjectIndex equal to their slot; extra slots added by SetRoomObjectByParent or FromXml
        /// keep their values.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Polarity = 0;
            Gain = -12m;
            if (_Filter[0] == null) _Filter[0] = new CFilter();
            _Filter[0].SetDefaultValues();
            _Filter[0].ObjectIndex = 0;
            if (_Filter[1] == null) _Filter[1] = new CFilter();
            _Filter[1].SetDefaultValues();
            _Filter[1].ObjectIndex = 1;
            if (_Filter[2] == null) _Filter[2] = new CFilter();
            _Filter[2].SetDefaultValues();
            _Filter[2].ObjectIndex = 2;
            if (_Filter[3] == null) _Filter[3] = new CFilter();
            _Filter[3].SetDefaultValues();
            _Filter[3].ObjectIndex = 3;
            PostGainMeter.SetDefaultValues();
        }

        /// <summary>
        /// Null or an object of another type is ignored with no change. Filters and the meter are
        /// copied into this object's own instances, so references held elsewhere, such as in the
        /// Filters collection, still point at the live filters.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            // Invalid comparison
            if (obj == null) return;
            // Invalid cast
            if (!(obj is CCTKSpeakerOutput value)) return;
            // Value set
            base.SetValues(value);
            Polarity = value.Polarity;
            Gain = value.Gain;
            Filter[0].SetValues(value.Filter[0]);
            Filter[1].SetValues(value.Filter[1]);
            Filter[2].SetValues(value.Filter[2]);
            Filter[3].SetValues(value.Filter[3]);
            // Extra source slots grow this array one slot at a time. A source of length 6 against
            // this length 4 resizes to 5 at i = 4 and to 6 at i = 5, each new slot getting a fresh
            // CFilter. If this array is longer than the source, the surplus slots keep their
            // contents.
            for (int i = 4; i < value.Filter.Length; i++)
            {
                if (i == _Filter.Length)
                {
                    Array.Resize(ref _Filter, i + 1);
                    _Filter[i] = new CFilter();
                }
                Filter[i].SetValues(value.Filter[i]);
            }
            PostGainMeter.SetValues(value.PostGainMeter);
        }

        /// <summary>
        /// Only filter slots 0..3 are compared, so two objects that differ only in extra filters
        /// are equal here; FilterEquals checks every slot and the lengths.
        /// </summary>
        public override bool Equals(object other)
        {
            var o = other as CCTKSpeakerOutput;
            bool returnVal = (o != null);
            if (returnVal) returnVal &= base.Equals(other);
            if (returnVal) returnVal &= (Polarity == o.Polarity);
            if (returnVal) returnVal &= (Gain == o.Gain);
            if (returnVal) returnVal &= Filter[0].Equals(o.Filter[0]);
            if (returnVal) returnVal &= Filter[1].Equals(o.Filter[1]);
            if (returnVal) returnVal &= Filter[2].Equals(o.Filter[2]);
            if (returnVal) returnVal &= Filter[3].Equals(o.Filter[3]);
            if (returnVal) returnVal &= PostGainMeter.Equals(o.PostGainMeter);
            return returnVal;
        }

        /// <summary>
        /// The hash comes from the base class alone; Polarity, Gain, the filters and the meter
        /// don't feed it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Only base state, the 0..2 polarity range and the gain range and 0.5 step are checked;
        /// the filters and meter aren't validated here.
        /// </summary>
        public override bool IsValid()
        {
            bool valid = base.IsValid();
            return valid && IsValidPolarity(Polarity) && IsValidGain(Gain);
        }

        /// <summary>
        /// With addNode, this object's path becomes the given nodes plus its own node; e.g. nodes
        /// [A, B] and ObjectIndex 2 give [A, B, (2, CTKSpeakerOutput)]. Without addNode, the given
        /// nodes are used only for the null check and the existing path is reused. The base gets
        /// addNode false so it doesn't append again, and each filter and the meter then receive the
        /// finished path.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // If nodes are null, don't do anything
            if (nodes == null) return;
            // Since we are adding nodes to the existing list, we need to make sure we don't add duplicates
            // across the array of objects.
            if (addNode)
            {
                CIDNode node = new CIDNode()
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.CTKSpeakerOutput
                };
                // A new array is built instead of changing nodes, so the caller's array isn't
                // modified.
                var tmpNodes = new CIDNode[nodes.Length + 1];
                for (int iTmpNodes = 0; iTmpNodes < nodes.Length; iTmpNodes++)
                {
                    tmpNodes[iTmpNodes] = nodes[iTmpNodes];
                }
                tmpNodes[^1] = node;
                LocationID.IDNode = tmpNodes;
            }
            base.SetLocationNodes(LocationID.IDNode, false);
            // Runs over every slot, including slots beyond index 3.
            foreach (CFilter channel in _Filter)
            {
                channel.SetLocationNodes(LocationID.IDNode);
            }
            PostGainMeter.SetLocationNodes(LocationID.IDNode);
        }

        /// <summary>
        /// The request must start with this object's full path. Example with own path [A, B]: [A,
        /// B] returns this and [A, B, C] goes to GetObjectFromChild. [A] is too short and [A, X, C]
        /// mismatches, so both give null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // Return value
            CBaseObject tmpReturn = null;
            // Null location
            if (locationid == null) return tmpReturn;

            // Check the node length first, if it's longer, we won't be able to find the
            // object
            var tmpID = LocationID;
            if (tmpID.IDNode.Length <= locationid.IDNode.Length)
            {
                // Make sure we're on the right object
                bool equals = true;
                for (ushort i = 0; i < tmpID.IDNode.Length; i++)
                {
                    if (tmpID.IDNode[i].Equals(locationid.IDNode[i]))
                        continue;
                    equals = false;
                    break;
                }
                // Search this object
                if (equals)
                {
                    // Short circuit on equality
                    if (locationid.IDNode.Length > tmpID.IDNode.Length)
                        tmpReturn = GetObjectFromChild(locationid);
                    else
                        tmpReturn = this;
                }
            }
            return tmpReturn;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // Assume we don't have the object
            bool tmpReturn = false;
            // Null location id
            if (locationid == null) return false;
            return tmpReturn;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            // Assume we don't have the object
            bool tmpReturn = false;
            // Null location id
            if (roomlocationid == null) return false;
            return tmpReturn;
        }

        /// <summary>
        /// The target is found by GetObject. If it is this object, IDs 95 and 66347 read Polarity
        /// and Gain and other IDs go to the base. Any other target is asked again through dynamic
        /// dispatch with the same location, so the child resolves the path itself. Null means no
        /// object matched.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object tmpReturn = null;
            dynamic tmpObj = GetObject(locationid);
            if (tmpObj != null)
            {
                switch (tmpObj)
                {
                    case CCTKSpeakerOutput output:
                        switch (propertyid)
                        {
                            case 95:
                                tmpReturn = Polarity;
                                break;
                            case 66347:
                                tmpReturn = Gain;
                                break;
                            default:
                                tmpReturn = base.GetValue(locationid, propertyid);
                                break;
                        }
                        break;
                    default:
                        tmpReturn = tmpObj.GetValue(locationid, propertyid);
                        break;
                }
            }
            return tmpReturn;
        }

        /// <summary>
        /// Same dispatch as GetValue, but the target is found by room path through GetRoomObject,
        /// which matches this object on RoomLocationID equality.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object tmpReturn = null;
            dynamic tmpObj = GetRoomObject(roomlocationid);
            if (tmpObj != null)
            {
                switch (tmpObj)
                {
                    case CCTKSpeakerOutput output:
                        switch (propertyid)
                        {
                            case 95:
                                tmpReturn = Polarity;
                                break;
                            case 66347:
                                tmpReturn = Gain;
                                break;
                            default:
                                tmpReturn = base.GetRoomValue(roomlocationid, propertyid);
                                break;
                        }
                        break;
                    default:
                        tmpReturn = tmpObj.GetRoomValue(roomlocationid, propertyid);
                        break;
                }
            }

            return tmpReturn;
        }

        /// <summary>
        /// Same dispatch, with the target found through GetStackObject, which searches only the
        /// filters and then the meter.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object tmpReturn = null;
            dynamic tmpObj = GetStackObject(stacklocationid);
            if (tmpObj != null)
            {
                switch (tmpObj)
                {
                    case CCTKSpeakerOutput output:
                        switch (propertyid)
                        {
                            case 95:
                                tmpReturn = Polarity;
                                break;
                            case 66347:
                                tmpReturn = Gain;
                                break;
                            default:
                                tmpReturn = base.GetStackValue(stacklocationid, propertyid);
                                break;
                        }
                        break;
                    default:
                        tmpReturn = tmpObj.GetStackValue(stacklocationid, propertyid);
                        break;
                }
            }
            return tmpReturn;
        }

        /// <summary>
        /// Values are converted with the en-US culture, so "0.5" parses as one half whatever the
        /// thread culture. Conversion happens before clamping, so an input of 300 for Polarity
        /// throws OverflowException instead of being clamped to 2. True is returned once the setter
        /// has run, even if the gain step test rejected the value.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool tmpReturn = false;
            dynamic tmpObj = GetObject(locationid);
            if (tmpObj != null)
            {
                switch (tmpObj)
                {
                    case CCTKSpeakerOutput output:
                        switch (propertyid)
                        {
                            case 95:
                                Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                                tmpReturn = true;
                                break;
                            case 66347:
                                Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                                tmpReturn = true;
                                break;
                            default:
                                tmpReturn = base.SetValue(locationid, propertyid, value);
                                break;
                        }
                        break;
                    default:
                        tmpReturn = tmpObj.SetValue(locationid, propertyid, value);
                        break;
                }
            }
            return tmpReturn;
        }

        /// <summary>
        /// Same rules as SetValue, with the target found by room path.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool tmpReturn = false;
            dynamic tmpObj = GetRoomObject(roomlocationid);
            if (tmpObj != null)
            {
                switch (tmpObj)
                {
                    case CCTKSpeakerOutput output:
                        switch (propertyid)
                        {
                            case 95:
                                Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                                tmpReturn = true;
                                break;
                            case 66347:
                                Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                                tmpReturn = true;
                                break;
                            default:
                                tmpReturn = base.SetRoomValue(roomlocationid, propertyid, value);
                                break;
                        }
                        break;
                    default:
                        tmpReturn = tmpObj.SetRoomValue(roomlocationid, propertyid, value);
                        break;
                }
            }
            return tmpReturn;
        }

        /// <summary>
        /// Same rules as SetValue, with the target found through GetStackObject.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool tmpReturn = false;
            dynamic tmpObj = GetStackObject(stacklocationid);
            if (tmpObj != null)
            {
                switch (tmpObj)
                {
                    case CCTKSpeakerOutput output:
                        switch (propertyid)
                        {
                            case 95:
                                Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                                tmpReturn = true;
                                break;
                            case 66347:
                                Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                                tmpReturn = true;
                                break;
                            default:
                                tmpReturn = base.SetStackValue(stacklocationid, propertyid, value);
                                break;
                        }
                        break;
                    default:
                        tmpReturn = tmpObj.SetStackValue(stacklocationid, propertyid, value);
                        break;
                }
            }
            return tmpReturn;
        }

        /// <summary>
        /// Deep copy through the copy constructor: the new object owns fresh filter and meter
        /// instances that hold copied values.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CCTKSpeakerOutput(this);
        }

        /// <summary>
        /// An exact match on RoomLocationID returns this. Otherwise the first filter in slot order
        /// that resolves the path wins, and the meter is tried last.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject tmpReturn = null;
            if (RoomLocationID.Equals(locationid))
            {
                tmpReturn = this;
            }
            else
            {
                if (tmpReturn == null)
                    foreach (CFilter channel in _Filter)
                    {
                        tmpReturn = channel.GetRoomObject(locationid);
                        if (tmpReturn != null) break;
                    }
                if (tmpReturn == null) tmpReturn = PostGainMeter.GetRoomObject(locationid);
            }
            return tmpReturn;
        }

        /// <summary>
        /// When the parent is this object and obj is a filter, a copy of obj is appended as a new
        /// last slot and given a room path built from this object's room path. Any other data type
        /// under this parent returns false. For other parents the request goes to the filters in
        /// order and then to the meter, stopping at the first that accepts it.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            // Assume we don't have the object
            bool tmpReturn = false;
            // Null object
            if (obj == null) return false;

            if (RoomLocationID.Equals(parentlocationid))
            {
                if (!tmpReturn && obj.DataType == Constants.EDataType.Filter)
                {
                    Array.Resize(ref _Filter, _Filter.Length + 1);
                    _Filter[^1] = new CFilter((CFilter)obj);
                    _Filter[^1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    tmpReturn = true;
                }
            }
            else
            {
                if (!tmpReturn)
                    foreach (CFilter channel in _Filter)
                    {
                        tmpReturn = channel.SetRoomObjectByParent(parentlocationid, obj);
                        if (tmpReturn) break;
                    }

                if (!tmpReturn) tmpReturn = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            return tmpReturn;
        }

        /// <summary>
        /// Filters are tried in order until one reports a removal, but the meter is always asked as
        /// well, and only the meter's result is returned.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            foreach (CFilter channel in _Filter)
            {
                if (channel.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }

            return PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Example with given nodes [R] and location path [A, B, C]: addParentNode gives [R, A, B,
        /// C], addNode alone gives [R, C], and neither leaves [R]. The addNode branch reads the
        /// last node of LocationID, so SetLocationNodes must have set a non-empty path first. The
        /// base receives the result without further appending; the filters get it with both flags
        /// true and the meter with its own defaults.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // If nodes are null, don't do anything
            if (nodes == null) return;

            // If we want to add the parent node, concatenate the current node to
            // the end of the nodes array
            var newRmNodes = nodes;
            if (addParentNode)
            {
                newRmNodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            // Otherwise, if we are adding a node, append our ID node to the end of the
            // array
            else if (addNode) newRmNodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            base.SetRoomLocationNodes(newRmNodes, false, false);
            foreach (CFilter channel in _Filter)
            {
                channel?.SetRoomLocationNodes(newRmNodes, true, true);
            }
            PostGainMeter.SetRoomLocationNodes(newRmNodes);
        }

        /// <summary>
        /// The given nodes go unchanged to every filter and the meter; this object's own stack path
        /// isn't set here.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // If nodes are null, don't do anything
            if (nodes == null) return;

            foreach (CFilter channel in _Filter)
            {
                channel?.SetStackLocationNodes(nodes, addNode);
            }
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Unlike GetRoomObject, nothing here compares against this object's own ID. The first
        /// filter in slot order that resolves the path wins, and the meter is tried after the
        /// filters.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject tmpReturn = null;
            if (tmpReturn == null)
                foreach (CFilter channel in _Filter)
                {
                    tmpReturn = channel.GetStackObject(locationid);
                    if (tmpReturn != null) break;
                }

            // Otherwise, continue searching on each sub-object
            if (tmpReturn == null) tmpReturn = PostGainMeter.GetStackObject(locationid);
            return tmpReturn;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            // Assume we don't have the object
            bool tmpReturn = false;
            // Null location id
            if (stacklocationid == null) return false;
            return tmpReturn;
        }

        /// <summary>
        /// Example with a filter at [A, B, F]: a request for [A, B, F] clears that slot. With
        /// exactMatch false, [A, B] and [A, B, F, X] share the compared prefix and also clear the
        /// whole slot, while exactMatch true passes [A, B, F, X] down to the filter. Cleared slots
        /// are refilled afterwards, so the array keeps its length.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // Don't do anything if the object is null
            if (locationid == null) return;
            // Remove based on base class definition, or if this object is a direct child
            base.RemoveObjectAndChildren(locationid, exactMatch);
            // Direct child removal requires moving everything in the list down
            // Determines what happens when objects are resized, and makes sure indexes are
            // properly updated
            bool moveAfterRemove = false;
            for (int i = 0; i < Filter.Length; i++)
            {
                // Direct child comparison
                if (Filter[i].LocationID.Equals(locationid))
                {
                    // The slot is only emptied here; it is refilled with a default filter after
                    // the loop.
                    Filter[i] = null;
                    moveAfterRemove = true;
                }
                else
                {
                    // Make sure we're on the right object
                    var indexedObj = Filter[i];
                    bool equals = true;
                    // Every node of the shorter path is compared. With exactMatch
                    // false, a shared prefix removes the whole filter, not only a descendant of
                    // it.
                    int tmpMinNodeLength = (indexedObj.LocationID.IDNode.Length > locationid.IDNode.Length
                            ? locationid.IDNode.Length
                            : indexedObj.LocationID.IDNode.Length);
                    for (int j = 0; j < tmpMinNodeLength; j++)
                    {
                        if (indexedObj.LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                            continue;
                        equals = false;
                        break;
                    }

                    // If the nodes match, then the objects are on the right tree, but
                    // we are removing the object, so set it to null
                    if (equals && !exactMatch)
                    {
                        Filter[i] = null;
                        moveAfterRemove = true;
                    }
                    // Otherwise they aren't the same, but we must search by calling
                    // remove object and children
                    else indexedObj.RemoveObjectAndChildren(locationid, exactMatch);
                }
            }

            // A removed slot gets a fresh default filter with the slot's index, so slots 0..3,
            // which later code indexes, stay filled.
            if (moveAfterRemove) { for (int i = 0; i < _Filter.Length; i++) if (_Filter[i] == null) _Filter[i] = new CFilter { ObjectIndex = (uint)i }; OnPropertyChanged("Filter"); }
            // Check to see if we're removing ourselves from the object one level up
            // If so, construct a blank object, otherwise search children for the object
            // to remove and children.
            if (PostGainMeter.LocationID.Equals(locationid))
                PostGainMeter = new CPostGainMeter();
            else PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// Casts are direct, so the boxed type must match exactly; a boxed int for "Polarity"
        /// throws InvalidCastException. Each of the four known names returns true even if the
        /// setter clamped or rejected the value.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Variable to hold converted value
            bool tmpReturn = true;
            // Switch on name
            switch (name)
            {
                case "Polarity":
                    Polarity = (byte)obj;
                    break;
                case "Gain":
                    Gain = (decimal)obj;
                    break;
                case "Filter":
                    // Goes through the Filter setter, so the array keeps its current length.
                    Filter = (CFilter[])obj;
                    break;
                case "PostGainMeter":
                    PostGainMeter = (CPostGainMeter)obj;
                    break;
                default:
                    tmpReturn = base.SetObjectProperty(name, obj);
                    break;
            }
            return tmpReturn;
        }

        /// <summary>
        /// "Filter" returns the live array, not a copy.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            // Switch on name
            switch (name)
            {
                case "Polarity":
                    return Polarity;
                case "Gain":
                    return Gain;
                case "Filter":
                    return Filter;
                case "PostGainMeter":
                    return PostGainMeter;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// The element is named CTKSpeakerOutput, or name plus "_CTKSpeakerOutput" (name "Out"
        /// gives Out_CTKSpeakerOutput), and it carries index as XmlArrayIndex. It is added to
        /// rootNode only after every part has succeeded, so a failing base or child write returns
        /// false and leaves rootNode untouched. An ArgumentException during the build also yields
        /// false.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool success;
            try
            {
                XElement tmpLocalNode = new XElement((string.IsNullOrEmpty(name) ? "CTKSpeakerOutput" : name + "_CTKSpeakerOutput"));
                tmpLocalNode.SetAttributeValue("XmlArrayIndex", index);
                success = base.ToXml(ref tmpLocalNode);
                if (!success) return success;
                tmpLocalNode.SetAttributeValue("Polarity", Polarity);
                tmpLocalNode.SetAttributeValue("Gain", Gain);
                // Copy over any stripped attributes
                foreach (XAttribute elem in _UnknownAttributes)
                {
                    tmpLocalNode.SetAttributeValue(elem.Name, elem.Value);
                }
                // Each filter is written with the prefix Filter and its slot number as index;
                // FromXml places each Filter child back by its XmlArrayIndex attribute.
                if (Filter[0] != null)
                {
                    success = Filter[0].ToXml(ref tmpLocalNode, "Filter", 0);
                    if (!success) return success;
                }
                if (Filter[1] != null)
                {
                    success = Filter[1].ToXml(ref tmpLocalNode, "Filter", 1);
                    if (!success) return success;
                }
                if (Filter[2] != null)
                {
                    success = Filter[2].ToXml(ref tmpLocalNode, "Filter", 2);
                    if (!success) return success;
                }
                if (Filter[3] != null)
                {
                    success = Filter[3].ToXml(ref tmpLocalNode, "Filter", 3);
                    if (!success) return success;
                }
                // FromXml can grow the array by only one slot per child, so extra slots are
                // written in ascending order.
                for (uint i = 4; i < Filter.Length; i++)
                {
                    if (Filter[i] != null)
                    {
                        success = Filter[i].ToXml(ref tmpLocalNode, "Filter", i);
                        if (!success) return success;
                    }
                }
                if (PostGainMeter != null)
                {
                    success = PostGainMeter.ToXml(ref tmpLocalNode, "PostGainMeter");
                    if (!success) return success;
                }
                // Copy over any stripped nodes
                foreach (XElement elem in _UnknownNodes)
                {
                    tmpLocalNode.Add(elem);
                }
                rootNode.Add(tmpLocalNode);
            }
            catch (ArgumentException)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Blank attribute values are skipped. Polarity and Gain go through their setters, so "9"
        /// is stored as 2 after clamping, while unparsable or out-of-range text throws from
        /// Convert. Unrecognized attributes and elements are kept for ToXml to write back. With
        /// sendNotifications false, _SendNotification is cleared for the load and set again at the
        /// end, followed by one "CCTKSpeakerOutput" notification.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            bool success = true;
            uint tmpXmlArrayIndex = 0;
            // Clear unknown xml nodes, as they will be repopulated when the object is
            // deserialized
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // Disable notifications temporarily
            if (!sendNotifications)
            {
                _SendNotification = false;
            }
            // Loop over each attribute in the object
            var tmpAttribEnum = rootNode.Attributes();
            foreach (XAttribute ele in tmpAttribEnum)
            {
                switch (ele.Name.LocalName)
                {
                    case "Polarity":
                        if (string.IsNullOrEmpty(ele.Value) || string.IsNullOrWhiteSpace(ele.Value)) continue;
                        Polarity = Convert.ToByte(ele.Value, new CultureInfo("en-US"));
                        break;
                    case "Gain":
                        if (string.IsNullOrEmpty(ele.Value) || string.IsNullOrWhiteSpace(ele.Value)) continue;
                        Gain = Convert.ToDecimal(ele.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(ele.Value) || string.IsNullOrWhiteSpace(ele.Value)) continue;
                        tmpXmlArrayIndex = Convert.ToUInt32(ele.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(ele);
                        break;
                }
            }
            // Loop over each child node
            var tmpNodeEnum = rootNode.Elements();
            foreach (XNode ele in tmpNodeEnum)
            {
                //Return on failure
                XElement tmpElement = (XElement)ele;
                switch (tmpElement.Name.LocalName)
                {
                    case "ChannelBase":
                    case "ChannelBase_ChannelBase":
                        // The base part is read with an empty name, whichever of the two element
                        // names was found.
                        success = base.FromXml(tmpElement, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "Filter":
                    case "Filter_Filter":
                        // The filter slot comes from the child's own XmlArrayIndex. A missing
                        // attribute throws; the index just past the last slot (a filter that
                        // SetRoomObjectByParent added) gets a new slot, and any higher one throws.
                        tmpXmlArrayIndex = Convert.ToUInt32(
                                tmpElement.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        if (tmpXmlArrayIndex == _Filter.Length)
                        {
                            Array.Resize(ref _Filter, _Filter.Length + 1);
                            _Filter[^1] = new CFilter();
                        }
                        // An index below the current length loads into the existing filter
                        // instance rather than replacing it.
                        success = Filter[tmpXmlArrayIndex].FromXml(tmpElement, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        // Loaded into the existing meter instance.
                        success = PostGainMeter.FromXml(tmpElement, "", isCopy, sendNotifications);
                        if (!success) return success;
                        break;
                    default:
                        _UnknownNodes.Add(tmpElement);
                        break;
                }
            }
            // Re-enable notifications if disabled
            if (!sendNotifications)
            {
                _SendNotification = true;
                // Send notification
                OnPropertyChanged("CCTKSpeakerOutput");
            }

            return success;
        }

        /// <summary>
        /// Only slots 0..3 have their preserved XML cleared; extra slots keep theirs.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            Filter[0].ClearExtraNodes();
            Filter[1].ClearExtraNodes();
            Filter[2].ClearExtraNodes();
            Filter[3].ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
        }
        /// <summary>
        /// Accepts 0, 1 and 2; byte % 1 is 0 for every byte, so only the range test decides.
        /// </summary>
        protected static bool IsValidPolarity(byte polarity)
        {
            bool tmpReturn = true;
            // Validate against limits
            if ((polarity < 0) || (polarity > 2 /*PolarityMax*/))
            {
                tmpReturn = false;
            }
            else if ((polarity % 1 != 0) && (polarity != 2))
            {
                tmpReturn = false;
            }

            return tmpReturn;
        }

        /// <summary>
        /// Works in thousandths rounded to whole numbers by Convert.ToInt64. 12.5 gives 12500,
        /// which lies inside -65000..20000 and is a multiple of 500, so it is valid; 12.3 gives
        /// 12300 with remainder 300, so it is invalid. The rounding lets 1.0004 pass as 1000, and
        /// the setter then stores 1.0004.
        /// </summary>
        protected static bool IsValidGain(decimal gain)
        {
            bool tmpReturn = true;
            // Validate against limits
            if ((Convert.ToInt64(gain * 1000) < Convert.ToInt64(-65000000m / 1000)) ||
                    (Convert.ToInt64(gain * 1000) > Convert.ToInt64(20000000m / 1000)))
            {
                tmpReturn = false;
            }
            else if ((Convert.ToInt64(gain * 1000) % Convert.ToInt64(500000m / 1000) != 0) &&
                     (gain != 20000m / 1000))
            {
                tmpReturn = false;
            }

            return tmpReturn;
        }

        /// <summary>
        /// Unlike Equals, compares every slot and requires equal lengths; a null array gives false.
        /// </summary>
        public bool FilterEquals(CFilter[] other)
        {
            bool tmpReturn = true;
            if ((other == null) || (Filter.Length != other.Length))
                return false;
            for (int i = 0; i < other.Length; i++)
            {
                tmpReturn = Filter[i].Equals(other[i]);
                if (!tmpReturn) break;
            }
            return tmpReturn;
        }

        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }

        /// <summary>
        /// GetObject calls this for paths longer than this object's own. The base is tried first,
        /// then the filters in slot order, then the meter, and the first non-null result wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // Assume we don't have the object, call base class to check if this is
            // the right object and it's property
            // If there is an array of value types, this will use those indexers to
            // attempt to find the right object
            CBaseObject tmpReturn = base.GetObjectFromChild(locationid);
            // Cleanup if we're found it
            if (tmpReturn != null) return tmpReturn;
            if (tmpReturn == null)
                for (int i = 0; i < _Filter.Length; i++)
                {
                    tmpReturn = Filter[i].GetObject(locationid);
                    if (tmpReturn != null) break;
                }


            // Otherwise, continue searching on each sub-object
            if (tmpReturn == null) tmpReturn = PostGainMeter.GetObject(locationid);
            return tmpReturn;
        }

        /// <summary>
        /// Same search order as GetObjectFromChild, using each child's room lookup.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object tmpReturn = base.GetRoomObjectFromChild(roomlocationid);
            if (tmpReturn != null) return tmpReturn;
            if (tmpReturn == null)
                for (int i = 0; i < _Filter.Length; i++)
                {
                    tmpReturn = Filter[i].GetRoomObject(roomlocationid);
                    if (tmpReturn != null) break;
                }

            // Otherwise, continue searching on each sub-object
            if (tmpReturn == null) tmpReturn = PostGainMeter.GetRoomObject(roomlocationid);
            return tmpReturn;
        }

        /// <summary>
        /// Example: Name "Out" with location nodes (0, T1), (2, T2) and room node (4, T3) gives
        /// "Out (0|T1 2|T2 ) (4|T3 )", each node written as ObjectID|Type followed by a space. An
        /// empty Name falls back to the base text.
        /// </summary>
        public override string ToString()
        {
            string tmpReturn = Name;
            if (string.IsNullOrEmpty(tmpReturn))
            {
                tmpReturn = base.ToString();
            }
            else
            {
                tmpReturn += " (";
                for (int iterator = 0; iterator < LocationID.IDNode.Length; iterator++)
                {
                    tmpReturn += $"{LocationID.IDNode[iterator].ObjectID}|{LocationID.IDNode[iterator].Type} ";
                }

                tmpReturn += ")";
                tmpReturn += " (";
                for (int iterator = 0; iterator < RoomLocationID.IDNode.Length; iterator++)
                {
                    tmpReturn += $"{RoomLocationID.IDNode[iterator].ObjectID}|{RoomLocationID.IDNode[iterator].Type} ";
                }

                tmpReturn += ")";
            }
            return tmpReturn;
        }
    }
}
