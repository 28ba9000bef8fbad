/*
 * Models one output processing block as a channel that owns four filter slots plus a compressor,
 * graphic equalizer, limiter, delay and post-gain meter, and holds two byte settings, Polarity and
 * MicLineSwitch, each limited to 0 to 2. A request addressed by a location, room location or stack
 * location path first resolves to an object. The block answers its own two property IDs itself and
 * passes every other request down to the child the path matched. GetObject can match only after
 * SetLocationNodes has stored this block's path. Defaults, copying, equality, XML output and
 * clearing extra nodes all visit the children in the same order: filters 0 to 3, then compressor,
 * equalizer, limiter, delay and meter.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using System.Collections.ObjectModel;

namespace WeldeNor
{
    /// <summary>
    /// Most methods below use each filter slot and each child without a null check. The constructor
    /// fills all four slots, and RemoveObjectAndChildren refills any slot it clears, so the slots
    /// hold an object after either runs.
    /// </summary>
    public class COutputProcBlock : CChannel, IDisposable, IHaveFilters, IHaveCompressor, IHaveGraphicEqualizer, IHaveLimiter
    {
        #region Data Members
        /// <summary>
        /// Backing value for Polarity. The setter keeps it in the range 0 to 2.
        /// </summary>
        private byte _Polarity;
        private byte _MicLineSwitch;
        /// <summary>
        /// The array always has four slots. The Filter setter copies into a new array of this same
        /// length, so this length sets how many filters the block has.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4] {null, null, null, null};
        /// <summary>
        /// The five other children are created when the field is initialized, before any
        /// constructor body runs. SetDefaultValues, SetValues and the lookups can therefore call
        /// them directly.
        /// </summary>
        private CCompressor _Compressor = new CCompressor();
        private CGraphicEqualizer _GraphicEqualizer = new CGraphicEqualizer();
        private CLimiter _Limiter = new CLimiter();
        private CZalviroDelay _ZalviroDelay = new CZalviroDelay();
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();
        #endregion

        #region Constructors
        /// <summary>
        /// The four slots are filled before SetDefaultValues runs. ExtInitializer runs last because
        /// it builds the Filters collection from these array entries.
        /// </summary>
        public COutputProcBlock()
        {
            Filter[0] = new CFilter();
	Filter[1] = new CFilter();
	Filter[2] = new CFilter();
	Filter[3] = new CFilter();
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// The chained default constructor creates every child first. SetValues then copies the
        /// source's values into those children without taking the source's references, so the copy
        /// keeps its own child instances.
        /// </summary>
        public COutputProcBlock(COutputProcBlock outputprocblock) : this()
        {
            SetValues(outputprocblock);
            // ExtInitializer runs again after the copy. This rebuilds the Filters collection from
            // the current array and sets PostGainMeter.MeterType as the final step.
            ExtInitializer();
        }

        public COutputProcBlock(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name, 0);
        }
        #endregion

        #region Constants
        /// <summary>
        /// The same enum value is cast to uint and used as the Type of this block's own node in
        /// SetLocationNodes.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get { return (Constants.EDataType.OutputProcBlock); }
        }
        #endregion

        #region Properties & Property Accessors
        public virtual byte Polarity
        {
            get { return (_Polarity); }
            set
            {
                // Assigning the value already stored does nothing and raises no notification.
                if (value != _Polarity)
                {
                    // The value is clamped to PolarityMax. For example, 7 becomes 2, while 0, 1
                    // and 2 pass unchanged, so the validity check that follows sees only 0 to 2.
                    byte val = (value <= 2) ? value : (byte)2;
                    val = (val >= 0) ? val : (byte)0;
                    if (IsValidPolarity(val))
                        _Polarity = val;

                    // The notification is raised for any input that differed from the stored
                    // value, including a clamped one. For example, setting 9 when 2 is stored
                    // stores 2 again and still notifies.
                    OnPropertyChanged("Polarity");
                }
            }
        }
        /// <summary>
        /// MicLineSwitch follows the same pattern as Polarity. It has the same 0 to 2 range, and
        /// its ID 442 is the one GetValue and SetValue switch on.
        /// </summary>
        public virtual byte MicLineSwitch
        {
            get { return (_MicLineSwitch); }
            set
            {
                if (value != _MicLineSwitch)
                {
                    // The value is clamped to MicLineSwitchMax. For example, 200 is stored as 2.
                    byte val = (value <= 2) ? value : (byte)2;
                    val = (val >= 0) ? val : (byte)0;
                    if (IsValidMicLineSwitch(val))
                        _MicLineSwitch = val;

                    OnPropertyChanged("MicLineSwitch");
                }
            }
        }
        /// <summary>
        /// The getter returns the live array, so writes through it change the block directly.
        /// </summary>
        public CFilter[] Filter
        {
            get { return (_Filter); }
            set
            {
                // A null value is ignored and raises no notification. Otherwise the input is
                // copied into a new array of the current length, and the caller's array is not
                // kept. CopyTo throws if the input has more than four elements. A shorter input
                // leaves the remaining slots null.
                if (value != null)
                {
                    _Filter = new CFilter[_Filter.Length];
                    value.CopyTo(_Filter, 0);

                    OnPropertyChanged("Filter");
                }
            }
        }
        /// <summary>
        /// This setter and the next four replace the child reference as given, with no null or
        /// equality check, and they notify on every assignment. RemoveObjectAndChildren uses these
        /// setters when it swaps in a fresh child.
        /// </summary>
        public CCompressor Compressor
        {
            get { return (_Compressor); }
            set
            {
                _Compressor = value;

                OnPropertyChanged("Compressor");
            }
        }
        public CGraphicEqualizer GraphicEqualizer
        {
            get { return (_GraphicEqualizer); }
            set
            {
                _GraphicEqualizer = value;

                OnPropertyChanged("GraphicEqualizer");
            }
        }
        public CLimiter Limiter
        {
            get { return (_Limiter); }
            set
            {
                _Limiter = value;

                OnPropertyChanged("Limiter");
            }
        }
        public CZalviroDelay ZalviroDelay
        {
            get { return (_ZalviroDelay); }
            set
            {
                _ZalviroDelay = value;

                OnPropertyChanged("ZalviroDelay");
            }
        }
        public CPostGainMeter PostGainMeter
        {
            get { return (_PostGainMeter); }
            set
            {
                _PostGainMeter = value;

                OnPropertyChanged("PostGainMeter");
            }
        }
        #endregion

        #region Property Support
        // Property PolarityMax
        public static byte PolarityMax { get { return 2; } }

        // Property PolarityMin
        public static byte PolarityMin { get { return 0; } }

        // Property PolarityDefault
        public static byte PolarityDefault { get { return 0; } }

        // Property PolarityIncrement
        public static byte PolarityIncrement { get { return 1; } }

        // Property PolarityPrecision
        public static byte PolarityPrecision { get { return 1; } }

        // Property PolarityReadOnly
        public static bool PolarityReadOnly { get { return false; } }

        // Property PolarityArrayCount
        public static uint PolarityArrayCount { get { return 0; } }

        // Property PolarityDescription
        public static string PolarityDescription { get { return "Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only)."; } }

        // Property PolarityPropertyID
        public static uint PolarityPropertyID { get { return 95; } }

        // Property MicLineSwitchMax
        public static byte MicLineSwitchMax { get { return 2; } }

        // Property MicLineSwitchMin
        public static byte MicLineSwitchMin { get { return 0; } }

        // Property MicLineSwitchDefault
        public static byte MicLineSwitchDefault { get { return 0; } }

        // Property MicLineSwitchIncrement
        public static byte MicLineSwitchIncrement { get { return 1; } }

        // Property MicLineSwitchPrecision
        public static byte MicLineSwitchPrecision { get { return 1; } }

        // Property MicLineSwitchReadOnly
        public static bool MicLineSwitchReadOnly { get { return false; } }

        // Property MicLineSwitchArrayCount
        public static uint MicLineSwitchArrayCount { get { return 0; } }

        // Property MicLineSwitchDescription
        public static string MicLineSwitchDescription { get { return "Same as outputGR  0 = line  1 = mic  2 = toggle"; } }

        // Property MicLineSwitchPropertyID
        public static uint MicLineSwitchPropertyID { get { return 442; } }
        #endregion

        #region Public Methods
        // Set values to defaults
        public override void SetDefaultValues()
        {
            // The base channel is reset first. The two settings go through their setters, so a
            // non-zero value reset to 0 raises a notification.
            base.SetDefaultValues();
            Polarity = 0;
            MicLineSwitch = 0;
            // A missing filter is created here so it can be reset. Each filter's ObjectIndex is
            // assigned after its defaults, so the filter ends up with its slot number, 0 to 3.
            if (_Filter[0] == null) _Filter[0] = new CFilter(); // init object before setting defaults
            _Filter[0].SetDefaultValues();
	_Filter[0].ObjectIndex = 0;
            if (_Filter[1] == null) _Filter[1] = new CFilter(); // init object before setting defaults
            _Filter[1].SetDefaultValues();
	_Filter[1].ObjectIndex = 1;
            if (_Filter[2] == null) _Filter[2] = new CFilter(); // init object before setting defaults
            _Filter[2].SetDefaultValues();
	_Filter[2].ObjectIndex = 2;
            if (_Filter[3] == null) _Filter[3] = new CFilter(); // init object before setting defaults
            _Filter[3].SetDefaultValues();
	_Filter[3].ObjectIndex = 3;
            // The other children are reset in place, and their references stay the same.
            Compressor.SetDefaultValues();
            GraphicEqualizer.SetDefaultValues();
            Limiter.SetDefaultValues();
            ZalviroDelay.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
        }

        // Set all values
        public override void SetValues(CBaseObject obj)
        {
            // Input that is null or not a COutputProcBlock is ignored, and nothing changes.
            COutputProcBlock tmp = obj as COutputProcBlock;
            if (tmp == null)
                return;

            base.SetValues(tmp);
            // The settings are copied through the setters, so clamping, validation and
            // notifications apply as they would to any caller.
            Polarity = tmp.Polarity;
            MicLineSwitch = tmp.MicLineSwitch;
            // Values are copied slot by slot into the existing filters. Both this block and the
            // source must hold a filter in each of the four slots.
            Filter[0].SetValues(tmp.Filter[0]);
	Filter[1].SetValues(tmp.Filter[1]);
	Filter[2].SetValues(tmp.Filter[2]);
	Filter[3].SetValues(tmp.Filter[3]);
            Compressor.SetValues(tmp.Compressor);
            GraphicEqualizer.SetValues(tmp.GraphicEqualizer);
            Limiter.SetValues(tmp.Limiter);
            ZalviroDelay.SetValues(tmp.ZalviroDelay);
            PostGainMeter.SetValues(tmp.PostGainMeter);
        }

        /// <summary>
        /// The objects are equal only if the base channel, both settings and every child compare
        /// equal. Filters are compared by slot, so the same four filters in a different order are
        /// not equal.
        /// </summary>
        public override bool Equals(object other)
        {
            COutputProcBlock tmp = other as COutputProcBlock;
            return ((tmp != null) &&
                    base.Equals(other) &&
                    (this.Polarity == tmp.Polarity) &&
                    (this.MicLineSwitch == tmp.MicLineSwitch) &&
                    (this.Filter[0].Equals(tmp.Filter[0])) &&
                    	(this.Filter[1].Equals(tmp.Filter[1])) &&
                    	(this.Filter[2].Equals(tmp.Filter[2])) &&
                    	(this.Filter[3].Equals(tmp.Filter[3])) &&
                    (this.Compressor.Equals(tmp.Compressor)) &&
                    (this.GraphicEqualizer.Equals(tmp.GraphicEqualizer)) &&
                    (this.Limiter.Equals(tmp.Limiter)) &&
                    (this.ZalviroDelay.Equals(tmp.ZalviroDelay)) &&
                    (this.PostGainMeter.Equals(tmp.PostGainMeter)));
        }

        /// <summary>
        /// Only the base class feeds the hash. The settings and children compared in Equals do not
        /// change it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The parts are joined with AND, so every part must be valid to report the whole block
        /// valid.
        /// </summary>
        public override bool IsValid()
        {
            // Beyond the base check, only the block's own two settings are tested here. The
            // filters and other children are not asked whether they are valid.
            return ((base.IsValid()) &&
                   (IsValidPolarity(Polarity)) &&
                   (IsValidMicLineSwitch(MicLineSwitch)));
        }

        /// <summary>
        /// With addNode, the parent's path gets this block's own node appended. For example, parent
        /// [A,B] becomes [A,B,self], where self carries ObjectIndex and the OutputProcBlock type.
        /// Without addNode, the stored path is used as it is, and nodes is only checked for null.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            if (addNode)
            {
                CIDNode idnode = new CIDNode { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.OutputProcBlock };
                // The new array is one longer than the parent's path. The parent's nodes are
                // copied in order, and the last slot holds this block's node.
                CIDNode[] tmpNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    tmpNodes[i] = nodes[i];
                tmpNodes[tmpNodes.Length - 1] = idnode;
                LocationID.IDNode = tmpNodes;
            }
            // The base receives false because the path already ends in this block's node and must
            // not grow again. Each child receives true so it appends its own node under this
            // block.
            base.SetLocationNodes(LocationID.IDNode, false);
            foreach(CFilter f in _Filter)
            	f.SetLocationNodes(LocationID.IDNode, true);
            Compressor.SetLocationNodes(LocationID.IDNode, true);
            GraphicEqualizer.SetLocationNodes(LocationID.IDNode, true);
            Limiter.SetLocationNodes(LocationID.IDNode, true);
            ZalviroDelay.SetLocationNodes(LocationID.IDNode, true);
            PostGainMeter.SetLocationNodes(LocationID.IDNode, true);
        }

        /// <summary>
        /// A match needs this block's path to be a prefix of the requested path. For example, with
        /// own path [a,b], a request for [a,b] returns this block, [a,b,c] searches the children,
        /// and [a,x] or [a] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (locationid == null)
                return (obj);

            if (LocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool found = true;
                for(ushort i=0; i < LocationID.IDNode.Length; i++)
                    if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        found = false;
                        break;
                    }
                if (found)
                {
                    // A longer path points below this block, so the search moves on to the base's
                    // children, then the filters, then the other children.
                    if (locationid.IDNode.Length > LocationID.IDNode.Length)
                        obj = GetObjectFromChild(locationid);
                    else
                        obj = this;
                }
            }
            return (obj);
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool ret = false;

            if (locationid == null)
                return false;
            return (ret);
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool ret = false;

            if (roomlocationid == null)
                return false;

            return (ret);
        }
        #region Object Get/Set Value Methods
        /// <summary>
        /// The path is resolved first. IDs 95 and 442 match PolarityPropertyID and
        /// MicLineSwitchPropertyID. Other IDs go to the base class. If a child matched, the same
        /// path and ID are forwarded to that child. A null path or a path with no match yields
        /// null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;
            // The variable is dynamic, so the call on obj binds at run time to the type the lookup
            // actually returned.
            dynamic obj = GetObject(locationid);
            if(obj != null)
            {
                if(obj is COutputProcBlock)
                {
                    switch(propertyid)
                    {
                        case 95:
                            value = Polarity;
                            break;
                        case 442:
                            value = MicLineSwitch;
                            break;
                        default:
                            value = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else
                    value = obj.GetValue(locationid, propertyid);
            }
            return value;
        }

        /// <summary>
        /// This follows the same pattern as GetValue, but the object is resolved by room path
        /// through GetRoomObject.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if(obj != null)
            {
                if(obj is COutputProcBlock)
                {
                    switch(propertyid)
                    {
                        case 95:
                            value = Polarity;
                            break;
                        case 442:
                            value = MicLineSwitch;
                            break;
                        default:
                            value = base.GetRoomValue(roomlocationid, propertyid);
                            break;
                    }
                }
                else
                    value = obj.GetRoomValue(roomlocationid, propertyid);
            }
            return value;
        }

        /// <summary>
        /// This follows the same pattern as GetValue, but the object is resolved by stack path
        /// through GetStackObject.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object value = null;
            dynamic obj = GetStackObject(stacklocationid);
            if(obj != null)
            {
                if(obj is COutputProcBlock)
                {
                    switch(propertyid)
                    {
                        case 95:
                            value = Polarity;
                            break;
                        case 442:
                            value = MicLineSwitch;
                            break;
                        default:
                            value = base.GetStackValue(stacklocationid, propertyid);
                            break;
                    }
                }
                else
                    value = obj.GetStackValue(stacklocationid, propertyid);
            }
            return value;
        }

        /// <summary>
        /// The value goes through Convert.ToByte with the en-US culture, so a boxed number or a
        /// string such as "1" both work. A non-numeric string or a number above 255 makes Convert
        /// throw. The setter then clamps, so "5" stores 2 and still returns true.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool ret = false;

            dynamic obj = GetObject(locationid);
            if(obj != null)
            {
                if(obj is COutputProcBlock)
                {
                    switch(propertyid)
                    {
                        case 95:
                            Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 442:
                            MicLineSwitch = Convert.ToByte(value, new CultureInfo("en-US"));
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

        /// <summary>
        /// This is the room-path form of SetValue. It uses the same conversion, clamping and return
        /// rules, and the target is found through GetRoomObject.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool ret = false;

            dynamic obj = GetRoomObject(roomlocationid);
            if(obj != null)
            {
                if(obj is COutputProcBlock)
                {
                    switch(propertyid)
                    {
                        case 95:
                            Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 442:
                            MicLineSwitch = Convert.ToByte(value, new CultureInfo("en-US"));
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

        /// <summary>
        /// This is the stack-path form of SetValue. It uses the same conversion, clamping and
        /// return rules, and the target is found through GetStackObject.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool ret = false;

            dynamic obj = GetStackObject(stacklocationid);
            if(obj != null)
            {
                if(obj is COutputProcBlock)
                {
                    switch(propertyid)
                    {
                        case 95:
                            Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 442:
                            MicLineSwitch = Convert.ToByte(value, new CultureInfo("en-US"));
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
        #endregion
        /// <summary>
        /// The copy constructor is used, so the clone has its own child instances holding copied
        /// values.
        /// </summary>
        public override CBaseObject Clone()
        {
            return (new COutputProcBlock(this));
        }

        /// <summary>
        /// A room path equal to this block's own room path returns the block. Otherwise the filters
        /// are asked in slot order, then the remaining children, and the first non-null result
        /// wins.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (RoomLocationID.Equals(locationid))
                obj = this;
            else {
                if (obj == null)
                {
                    foreach (CFilter f in _Filter)
                    {
        	            obj = f.GetRoomObject(locationid);
                        if (obj != null)
                            break;
                    }
                }
                if (obj==null)
                    obj = Compressor.GetRoomObject(locationid);
                if (obj==null)
                    obj = GraphicEqualizer.GetRoomObject(locationid);
                if (obj==null)
                    obj = Limiter.GetRoomObject(locationid);
                if (obj==null)
                    obj = ZalviroDelay.GetRoomObject(locationid);
                if (obj==null)
                    obj = PostGainMeter.GetRoomObject(locationid);
            }
            return (obj);
        }

        /// <summary>
        /// A null object is refused. Otherwise it is offered to each child in order until one
        /// accepts it. The block itself never takes the object.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool ret = false;

            if (obj == null)
                return false;

            if (!ret)
                foreach (CFilter f in _Filter)
                {
                    ret = f.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret)
                        break;
                }
            if (!ret)
                ret = Compressor.SetRoomObjectByParent(parentlocationid, obj);
            if (!ret)
                ret = GraphicEqualizer.SetRoomObjectByParent(parentlocationid, obj);
            if (!ret)
                ret = Limiter.SetRoomObjectByParent(parentlocationid, obj);
            if (!ret)
                ret = ZalviroDelay.SetRoomObjectByParent(parentlocationid, obj);
            if (!ret)
                ret = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            return (ret);
        }

        /// <summary>
        /// The value returned is true when any child reported a removal; a later child is asked
        /// only if no earlier child did.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool ret = false;

            foreach (CFilter f in _Filter)
            {
        	    ret = f.RemoveRoomObject(parentlocationid, rmlocationid);
                if (ret)
                    break;
            }
            ret = ret || Compressor.RemoveRoomObject(parentlocationid, rmlocationid);
            ret = ret || GraphicEqualizer.RemoveRoomObject(parentlocationid, rmlocationid);
            ret = ret || Limiter.RemoveRoomObject(parentlocationid, rmlocationid);
            ret = ret || ZalviroDelay.RemoveRoomObject(parentlocationid, rmlocationid);
            ret = ret || PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            return (ret);
        }

        /// <summary>
        /// There are three modes. With addParentNode, the whole location path is appended; for
        /// example, [r] and [a,b,self] give [r,a,b,self]. With addNode, only the last location node
        /// is appended, giving [r,self]. With neither flag, nodes is used unchanged. The first two
        /// modes need LocationID to hold at least one node.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] tmpNodes = nodes;
            if (addParentNode)
            {
                tmpNodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                tmpNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }
            // The base gets false because tmpNodes already includes this block's contribution.
            base.SetRoomLocationNodes(tmpNodes, false);
            foreach(CFilter f in _Filter) {
            	if (f != null) {
            		// Filters are called with addParentNode set, while the other children get only
            		// addNode. The two kinds of child therefore extend the room path in different
            		// ways.
            		f.SetRoomLocationNodes(tmpNodes, true, true);
            	}
            }
            Compressor.SetRoomLocationNodes(tmpNodes, true);
            GraphicEqualizer.SetRoomLocationNodes(tmpNodes, true);
            Limiter.SetRoomLocationNodes(tmpNodes, true);
            ZalviroDelay.SetRoomLocationNodes(tmpNodes, true);
            PostGainMeter.SetRoomLocationNodes(tmpNodes, true);
        }

        /// <summary>
        /// The block adds no node of its own here and does not call the base. The same nodes and
        /// flag go straight to each child.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            foreach(CFilter f in _Filter) {
            	if (f != null) {
            		f.SetStackLocationNodes(nodes, addNode);
            	}
            }
            Compressor.SetStackLocationNodes(nodes, addNode);
            GraphicEqualizer.SetStackLocationNodes(nodes, addNode);
            Limiter.SetStackLocationNodes(nodes, addNode);
            ZalviroDelay.SetStackLocationNodes(nodes, addNode);
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Only the children are searched, so this method never returns the block itself. Filters
        /// come first in slot order, then the other children, and the first non-null result wins.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
            {
                foreach (CFilter f in _Filter)
                {
                    obj = f.GetStackObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            if (obj == null)
                obj = Compressor.GetStackObject(locationid);
            if (obj == null)
                obj = GraphicEqualizer.GetStackObject(locationid);
            if (obj == null)
                obj = Limiter.GetStackObject(locationid);
            if (obj == null)
                obj = ZalviroDelay.GetStackObject(locationid);
            if (obj == null)
                obj = PostGainMeter.GetStackObject(locationid);
            return (obj);
        }

        // SetStackObject not implemented
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool ret = false;
            if (stacklocationid == null)
                return false;
            return (ret);
        }

        /// <summary>
        /// The base removes its own matches first. Next, each filter slot is cleared, or asked to
        /// remove the target beneath itself. Finally, the other children are replaced or recursed
        /// into. A null path returns without any change.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

	base.RemoveObjectAndChildren(locationid, exactMatch);
	bool removed = false;
            for (int i = 0; i < Filter.Length; i++)
            {
                if (Filter[i].LocationID.Equals(locationid))
                {
                    // The slot is refilled after the loop, because SetLocationNodes,
                    // GetStackObject, GetObjectFromChild, SetValues, Equals and ClearExtraNodes
                    // all dereference each slot.
                    Filter[i] = null;
                    removed = true;
                    continue;
                }
                bool same = true;
                // Every node of the shorter path is compared. Example: a filter at [a,b,c] and a
                // target [a,b,x] do not match; a target [a,b] does, and without exactMatch that
                // filter is then dropped.
                for(int j = 0; j < Math.Min(Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                {
                    if (!Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        same = false;
                        break;
                    }
                }
                if (same && !exactMatch)	// ok, remove it without an exact match, sub locations are removed too
                {
                    Filter[i] = null;
                    removed = true;
                }
                else
                    Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            // A removed slot gets a fresh default filter with the slot's index, so the array keeps
            // its slots and none is left null.
            if (removed)
            {
                for (int i = 0; i < _Filter.Length; i++)
                    if (_Filter[i] == null)
                        _Filter[i] = new CFilter { ObjectIndex = (uint)i };
                OnPropertyChanged("Filter");
            }
            // Unlike the filters, these children are replaced only when their path matches
            // exactly. A prefix match is passed to the child's own RemoveObjectAndChildren. A
            // replacement goes through the property setter, so it raises a notification.
            if (Compressor.LocationID.Equals(locationid))
                Compressor = new CCompressor();
            else
                Compressor.RemoveObjectAndChildren(locationid, exactMatch);
            if (GraphicEqualizer.LocationID.Equals(locationid))
                GraphicEqualizer = new CGraphicEqualizer();
            else
                GraphicEqualizer.RemoveObjectAndChildren(locationid, exactMatch);
            if (Limiter.LocationID.Equals(locationid))
                Limiter = new CLimiter();
            else
                Limiter.RemoveObjectAndChildren(locationid, exactMatch);
            if (ZalviroDelay.LocationID.Equals(locationid))
                ZalviroDelay = new CZalviroDelay();
            else
                ZalviroDelay.RemoveObjectAndChildren(locationid, exactMatch);
            if (PostGainMeter.LocationID.Equals(locationid))
                PostGainMeter = new CPostGainMeter();
            else
                PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// Casts are direct, so the boxed type must match exactly. For example, a boxed int passed
        /// for "Polarity" throws InvalidCastException instead of converting. Known names return
        /// true, and unknown names return whatever the base class reports.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool ret = true;
            switch (name)
            {
                case "Polarity":
                    Polarity = (byte)obj;
                    break;
                case "MicLineSwitch":
                    MicLineSwitch = (byte)obj;
                    break;
                case "Filter":
                    Filter = (CFilter[])obj;
                    break;
                case "Compressor":
                    Compressor = (CCompressor)obj;
                    break;
                case "GraphicEqualizer":
                    GraphicEqualizer = (CGraphicEqualizer)obj;
                    break;
                case "Limiter":
                    Limiter = (CLimiter)obj;
                    break;
                case "ZalviroDelay":
                    ZalviroDelay = (CZalviroDelay)obj;
                    break;
                case "PostGainMeter":
                    PostGainMeter = (CPostGainMeter)obj;
                    break;
                default:
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// The live array and child references are returned, not copies.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Polarity":
                    return Polarity;
                case "MicLineSwitch":
                    return MicLineSwitch;
                case "Filter":
                    return Filter;
                case "Compressor":
                    return Compressor;
                case "GraphicEqualizer":
                    return GraphicEqualizer;
                case "Limiter":
                    return Limiter;
                case "ZalviroDelay":
                    return ZalviroDelay;
                case "PostGainMeter":
                    return PostGainMeter;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if(rootNode == null)
                return (false);

            bool ret = true;
            try
            {
                // The element is named "OutputProcBlock" when no name is given, or name plus
                // "_OutputProcBlock" when one is, so "Out" gives "Out_OutputProcBlock".
                var nodeName = string.IsNullOrEmpty(name) ? "OutputProcBlock" : name + "_OutputProcBlock";
                var node = new XElement(nodeName);
                node.SetAttributeValue("XmlArrayIndex", index);
                // The base writes into the new node first. If it fails, the method returns false
                // before anything is added to rootNode.
                ret = base.ToXml(ref node);
                if(!ret)
                    return(ret);

                node.SetAttributeValue("Polarity", Polarity);
                node.SetAttributeValue("MicLineSwitch", MicLineSwitch);
                // Attributes left over from the last FromXml are written back next to the known
                // ones, so a read followed by a write keeps them.
                foreach (XAttribute attr in _UnknownAttributes)
                    node.SetAttributeValue(attr.Name, attr.Value);

                if(Filter[0] != null) {
                    // Each filter is written with its slot number as the index. FromXml reads this
                    // XmlArrayIndex back to choose the slot.
                    ret = Filter[0].ToXml(ref node, "Filter", 0);
                    if(!ret)
                        return(ret);
                }
                if(Filter[1] != null) {
                    ret = Filter[1].ToXml(ref node, "Filter", 1);
                    if(!ret)
                        return(ret);
                }
                if(Filter[2] != null) {
                    ret = Filter[2].ToXml(ref node, "Filter", 2);
                    if(!ret)
                        return(ret);
                }
                if(Filter[3] != null) {
                    ret = Filter[3].ToXml(ref node, "Filter", 3);
                    if(!ret)
                        return(ret);
                }
                if(Compressor != null) {
                    ret = Compressor.ToXml(ref node, "Compressor", 0);
                    if(!ret)
                        return(ret);
                }
                if(GraphicEqualizer != null) {
                    ret = GraphicEqualizer.ToXml(ref node, "GraphicEqualizer", 0);
                    if(!ret)
                        return(ret);
                }
                if(Limiter != null) {
                    ret = Limiter.ToXml(ref node, "Limiter", 0);
                    if(!ret)
                        return(ret);
                }
                if(ZalviroDelay != null) {
                    ret = ZalviroDelay.ToXml(ref node, "ZalviroDelay", 0);
                    if(!ret)
                        return(ret);
                }
                if(PostGainMeter != null) {
                    ret = PostGainMeter.ToXml(ref node, "PostGainMeter", 0);
                    if(!ret)
                        return(ret);
                }

                // Unrecognized child elements kept from FromXml are appended after the known
                // children.
                foreach(var unkNode in _UnknownNodes)
                {
                    node.Add(unkNode);
                }
                // The node is attached only after every part has been written. A failure or an
                // ArgumentException on the way leaves rootNode unchanged and returns false.
                rootNode.Add(node);
            }
            catch(ArgumentException )
            {
        	    ret = false;
            }
            return (ret);
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Extras kept from any earlier read are cleared below, so only this element's unknown
            // attributes and nodes are retained. When notifications are off, the flag is turned
            // back on at the end and a single "COutputProcBlock" notification is raised.
            Constants.InitPropertyTypeMapping();

            if(rootNode == null)
                return(false);
            bool ret = true;
            uint index = 0;

            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
        	if (!sendNotifications)
        		_SendNotification = false;

            foreach(XAttribute attr in rootNode.Attributes())
            {
                switch(attr.Name.LocalName)
                {
                    case "Polarity":
                        // A blank value leaves the current setting unchanged. A numeric value
                        // passes through the setter, so "5" is stored as 2. A non-numeric value or
                        // one above 255 throws out of this method.
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            Polarity = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "MicLineSwitch":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            MicLineSwitch = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;
                    case ("XmlArrayIndex"):
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                            index = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Unrecognized attributes are kept so ToXml can write them out again.
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }
            foreach(XElement node in rootNode.Elements())
            {
                switch(node.Name.LocalName)
                {
                    case "Channel":
                    case "Channel_Channel":
                        // Both element names carry the base channel's data, which the base class
                        // reads. A failure stops the read and returns false.
                        ret = base.FromXml(node, "", isCopy, sendNotifications);
                        if(!ret)
                            return(ret);
                        break;
                    case "Filter":
                    case "Filter_Filter":
                        // The filter slot comes from the child's own XmlArrayIndex attribute, not
                        // from its position in the document. A missing attribute makes
                        // FirstOrDefault return null and the Value access throw. An index of 4 or
                        // more also throws here.
                        index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        ret = Filter[index].FromXml(node, "", isCopy, sendNotifications);
                        if(!ret)
                            return(ret);
                        break;
                    case "Compressor":
                    case "Compressor_Compressor":
                        // Each child reads into its existing instance, so references held
                        // elsewhere stay valid after the load.
                        ret = Compressor.FromXml(node, "", isCopy, sendNotifications);
                        if(!ret)
                            return(ret);
                        break;
                    case "GraphicEqualizer":
                    case "GraphicEqualizer_GraphicEqualizer":
                        ret = GraphicEqualizer.FromXml(node, "", isCopy, sendNotifications);
                        if(!ret)
                            return(ret);
                        break;
                    case "Limiter":
                    case "Limiter_Limiter":
                        ret = Limiter.FromXml(node, "", isCopy, sendNotifications);
                        if(!ret)
                            return(ret);
                        break;
                    case "ZalviroDelay":
                    case "ZalviroDelay_ZalviroDelay":
                        ret = ZalviroDelay.FromXml(node, "", isCopy, sendNotifications);
                        if(!ret)
                            return(ret);
                        break;
                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        ret = PostGainMeter.FromXml(node, "", isCopy, sendNotifications);
                        if(!ret)
                            return(ret);
                        break;
                    default:
                        // Unrecognized elements are kept in the order they appear, for ToXml to
                        // append later.
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("COutputProcBlock");
            }
            return(ret);
        }

        /// <summary>
        /// Unknown XML retained on this block and on every child is dropped. A following ToXml then
        /// writes only the data these classes understand.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            Filter[0].ClearExtraNodes();
            Filter[1].ClearExtraNodes();
            Filter[2].ClearExtraNodes();
            Filter[3].ClearExtraNodes();
            Compressor.ClearExtraNodes();
            GraphicEqualizer.ClearExtraNodes();
            Limiter.ClearExtraNodes();
            ZalviroDelay.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Returns true for 0, 1 and 2 and false for 3 and above. The setter clamps to 2 before
        /// calling this.
        /// </summary>
        protected static bool IsValidPolarity(byte polarity)
        {
            bool ret = true;
            if( (polarity < 0) || (polarity > 2))
            {
                ret = false;
            }
            else if( (polarity % 1 != 0) && polarity != 2)
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Returns true for 0, 1 and 2 and false for 3 and above, matching the clamp in the
        /// MicLineSwitch setter.
        /// </summary>
        protected static bool IsValidMicLineSwitch(byte miclineswitch)
        {
            bool ret = true;
            if( (miclineswitch < 0) || (miclineswitch > 2))
            {
                ret = false;
            }
            else if( (miclineswitch % 1 != 0) && miclineswitch != 2)
            {
                ret = false;
            }
            return ret;
        }

		/// <summary>
		/// A null array or one whose length is not four gives false. Otherwise slots are compared
		/// in order, and the loop stops at the first mismatch; for example, a mismatch in slot 1
		/// returns false without checking slots 2 and 3.
		/// </summary>
		public bool FilterEquals(CFilter[] other)
		{
		    bool same = true;
		        
		    if(other == null || this.Filter.Length != other.Length)
		        return(false);
		        
		    for(int i=0;i<other.Length;i++)
		    {
		        same = this.Filter[i].Equals(other[i]);
		        if (!same)
		            break;
		    }
		    return(same);
		}

		/// <summary>
		/// This and the next four methods pass the comparison to the held child's Equals, with the
		/// argument unchanged.
		/// </summary>
		public bool CompressorEquals(CCompressor other)
		{
		    bool same = this.Compressor.Equals(other);
		        
		    return(same);
		}

		public bool GraphicEqualizerEquals(CGraphicEqualizer other)
		{
		    bool same = this.GraphicEqualizer.Equals(other);
		        
		    return(same);
		}

		public bool LimiterEquals(CLimiter other)
		{
		    bool same = this.Limiter.Equals(other);
		        
		    return(same);
		}

		public bool ZalviroDelayEquals(CZalviroDelay other)
		{
		    bool same = this.ZalviroDelay.Equals(other);
		        
		    return(same);
		}

		public bool PostGainMeterEquals(CPostGainMeter other)
		{
		    bool same = this.PostGainMeter.Equals(other);
		        
		    return(same);
		}
		
        /// <summary>
        /// GetObject calls this only when the requested path is longer than the block's own. The
        /// base class searches first, then the filters in slot order, then the other children, and
        /// the first non-null result wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            
            obj = base.GetObjectFromChild(locationid);
            if (obj != null)
            	return (obj);
            	
            if (obj == null)
            {
                for(int i=0; i < _Filter.Length; i++)
                {
                    obj = Filter[i].GetObject(locationid);
                    if(obj != null)
                        break;
                }
            }
            if (obj == null)
                obj = Compressor.GetObject(locationid);
            if (obj == null)
                obj = GraphicEqualizer.GetObject(locationid);
            if (obj == null)
                obj = Limiter.GetObject(locationid);
            if (obj == null)
                obj = ZalviroDelay.GetObject(locationid);
            if (obj == null)
                obj = PostGainMeter.GetObject(locationid);
            return (obj);
        }

        /// <summary>
        /// This is the room-path counterpart of GetObjectFromChild. It searches in the same order,
        /// stops at the first match, and returns the result as object.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
            
            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null)
            	return (obj);
            	
            if (obj == null)
            {
                for(int i=0; i < _Filter.Length; i++)
                {
                    obj = Filter[i].GetRoomObject(roomlocationid);
                    if(obj != null)
                        break;
                }
            }
            if (obj == null)
                obj = Compressor.GetRoomObject(roomlocationid);
            if (obj == null)
                obj = GraphicEqualizer.GetRoomObject(roomlocationid);
            if (obj == null)
                obj = Limiter.GetRoomObject(roomlocationid);
            if (obj == null)
                obj = ZalviroDelay.GetRoomObject(roomlocationid);
            if (obj == null)
                obj = PostGainMeter.GetRoomObject(roomlocationid);
            return (obj);
        }
        #endregion

        public override string ToString()
        {
            // An unnamed block falls back to the base text. A named one lists each node as
            // ObjectID|Type followed by a space, first the location path and then the room path.
            // For example, "Out1", path [3|7] and an empty room path give "Out1 (3|7 ) ()".
            string s = Name;
            if (string.IsNullOrEmpty(s))
                s = base.ToString();
            else {
                s += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                    s += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                s += ")";
                s += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                    s += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                s += ")";
            }
            return (s);
        }

        public override void ExtInitializer()
        {
            // The collection holds the same filter instances as the array, so edits to a filter
            // through either one change that filter. The collection is rebuilt each time this
            // runs.
            Filters = new ObservableCollection<CFilter>();
            foreach (var filter in Filter) Filters.Add(filter);
            PostGainMeter.MeterType = 0x02;
            base.ExtInitializer();
        }

        /// <summary>
        /// Only ExtInitializer assigns this collection, through the private setter.
        /// </summary>
        [DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters { get; private set; }
        #region IDisposable
        /// <summary>
        /// Dispose calls the virtual overload with true, then tells the garbage collector to skip
        /// finalization for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion
    }
}
