/*
 * Holds one audio channel's settings (a name, a gain in dB, a presence level and a mute flag), a
 * list of CFVDimension children and two location paths, and gives several ways to reach them. Path
 * lookups (GetObject, GetRoomObject, GetStackObject) find this channel or descend into the
 * children. The GetValue/SetValue families then read or write a property picked by its numeric ID,
 * while SetObjectProperty and GetObjectProperty pick one by name. Writes to Name, Gain,
 * PresenceValue and Mute go through their setters, which clamp, validate and raise change
 * notifications. ToXml builds a complete element before attaching it, and FromXml reads attributes
 * before child elements because the stored count sizes the child array.
 */
namespace WeldeNor {
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.ComponentModel;
    using System.Globalization;
    
    
    /// <summary>
    /// Relies on the base class for OnPropertyChanged, ObjectIndex, _SendNotification and the
    /// unknown-XML collections, none of which are declared here.
    /// </summary>
    public class CChannelBase : CBaseObject, INotifyPropertyChanged, IChannel {
        
        private string _Name;
        
        private decimal _Gain;
        
        private byte _PresenceValue;
        
        private byte _Mute;
        
        /// <summary>
        /// Child list. _FVDimensionsCount is refreshed whenever the array is replaced through the
        /// property setter or resized here. ToXml uses the count, not Length, as its loop bound, so
        /// the two must agree before serialising.
        /// </summary>
        private CFVDimension[] _FVDimensions;
        
        private uint _FVDimensionsCount;
        
        /// <summary>
        /// Created when the object is built, so SetValues, Equals and SetDefaultValues can call
        /// into it without null checks. The setter can still replace it, and
        /// RemoveObjectAndChildren swaps in a fresh instance.
        /// </summary>
        protected CLocationID _LocationID = new CLocationID();
        
        /// <summary>
        /// Path of this channel in the room tree. SetRoomLocationNodes builds it from a parent's
        /// path plus the last node of this channel's LocationID.
        /// </summary>
        protected CLocationID _RoomLocationID = new CLocationID();
        
        /// <summary>
        /// Starts with an empty name and a zero-length child array before SetDefaultValues, so the
        /// setters and the defaults loop have a non-null array to work on.
        /// </summary>
        public CChannelBase() {
            this.Name = "";
            this._FVDimensionsCount = ((uint)(0));
            this.FVDimensions = new CFVDimension[this._FVDimensionsCount];
            this.SetDefaultValues();
        }
        
        /// <summary>
        /// Copy constructor: defaults first, then SetValues copies the scalars through the setters,
        /// builds each child with its own copy constructor, and copies both location IDs into this
        /// object's own instances.
        /// </summary>
        public CChannelBase(CChannelBase channelbase) : 
                this() {
            this.SetValues(channelbase);
        }
        
        /// <summary>
        /// Calls ToXml, so the freshly defaulted channel is appended to rootNode as a ChannelBase
        /// element with index 0. Nothing is read from the node.
        /// </summary>
        public CChannelBase(ref XElement rootNode, string name = "") : 
                this() {
            this.ToXml(ref rootNode, name, ((uint)(0)));
        }
        
        /// <summary>
        /// Returns the same enum value that SetLocationNodes writes into this channel's location
        /// node.
        /// </summary>
        public override Constants.EDataType DataType {
            get {
                return Constants.EDataType.ChannelBase;
            }
        }
        
        public virtual string Name {
            get {
                return this._Name;
            }
            set {
                // An equal value returns early without notifying. Any other value raises the
                // notification even if the check below rejects it. Example: a 65-character string
                // fails IsValidName, _Name keeps its old value, and "Name" is still raised.
                if ((value == this._Name)) {
                    return;
                }
                string tempValue = value;
                if (IsValidName(tempValue)) {
                    this._Name = tempValue;
                }
                this.OnPropertyChanged("Name");
            }
        }
        
        [MacroEnabled(EMacroControlType.Spin)]
        [DisplayName("Gain")]
        public virtual decimal Gain {
            get {
                return this._Gain;
            }
            set {
                if ((value == this._Gain)) {
                    return;
                }
                decimal tempValue = value;
                // Out-of-range values are clamped to the -65..20 limits before validation, so 25
                // becomes 20 and is stored. In-range values off the 0.5 step are not rounded: 0.3
                // fails IsValidGain and the old gain stays, though "Gain" is still raised.
                if ((tempValue > 20.000M))
                    tempValue = 20.000M;
                else if ((tempValue < -65.000M))
                    tempValue = -65.000M;
                
                if (IsValidGain(tempValue)) {
                    this._Gain = tempValue;
                }
                this.OnPropertyChanged("Gain");
            }
        }
        
        public virtual byte PresenceValue {
            get {
                return this._PresenceValue;
            }
            set {
                if ((value == this._PresenceValue)) {
                    return;
                }
                byte tempValue = value;
                // A byte cannot be negative, so only the upper clamp acts: 5 is stored as 2.
                // IsValidPresenceValue then accepts anything from 0 to 2.
                if ((tempValue > 2))
                    tempValue = 2;
                else if ((tempValue < 0))
                    tempValue = 0;
                
                if (IsValidPresenceValue(tempValue)) {
                    this._PresenceValue = tempValue;
                }
                this.OnPropertyChanged("PresenceValue");
            }
        }
        
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Mute")]
        [DisplayType(typeof(WeldeNor.EBoolean))]
        public virtual byte Mute {
            get {
                return this._Mute;
            }
            set {
                if ((value == this._Mute)) {
                    return;
                }
                byte tempValue = value;
                // Clamped like PresenceValue, so any byte above 2 is stored as 2.
                if ((tempValue > 2))
                    tempValue = 2;
                else if ((tempValue < 0))
                    tempValue = 0;
                
                if (IsValidMute(tempValue)) {
                    this._Mute = tempValue;
                }
                this.OnPropertyChanged("Mute");
            }
        }
        
        public CFVDimension[] FVDimensions {
            get {
                return this._FVDimensions;
            }
            set {
                // A null array is ignored without notification. Otherwise the reference itself is
                // stored, not a copy, and the count is updated, so callers that keep the array
                // still share its elements with this channel.
                if ((value == null)) {
                    return;
                }
                this._FVDimensions = value;
                this._FVDimensionsCount = ((uint)(value.Length));
                this.OnPropertyChanged("FVDimensions");
            }
        }
        
        /// <summary>
        /// The setter stores the reference without a null check or copy. Members other than ToXml
        /// call into LocationID directly, so it must stay non-null.
        /// </summary>
        public CLocationID LocationID {
            get {
                return this._LocationID;
            }
            set {
                this._LocationID = value;
                this.OnPropertyChanged("LocationID");
            }
        }
        
        public CLocationID RoomLocationID {
            get {
                return this._RoomLocationID;
            }
            set {
                this._RoomLocationID = value;
                this.OnPropertyChanged("RoomLocationID");
            }
        }
        
        /// <summary>
        /// Static metadata for each property: limits, default, step, display precision, read-only
        /// flag, array count, help text and a numeric property ID. The IDs (Name 0, Gain 2,
        /// PresenceValue 193, Mute 197) are the keys switched on by GetValue, SetValue and their
        /// room and stack variants.
        /// </summary>
        public static uint NameMax {
            get {
                return 64;
            }
        }
        
        public static uint NameMin {
            get {
                return 0;
            }
        }
        
        public static string NameDefault {
            get {
                return "";
            }
        }
        
        public static uint NameIncrement {
            get {
                return 1;
            }
        }
        
        public static byte NamePrecision {
            get {
                return 1;
            }
        }
        
        public static bool NameReadOnly {
            get {
                return false;
            }
        }
        
        public static uint NameArrayCount {
            get {
                return 0;
            }
        }
        
        public static string NameDescription {
            get {
                return "Name is the user defined name that will be given to an object.";
            }
        }
        
        public static uint NamePropertyID {
            get {
                return 0;
            }
        }
        
        /// <summary>
        /// These gain limits in dB match the literals written into the Gain setter and IsValidGain,
        /// so changing them here alone does not change the enforced range.
        /// </summary>
        public static decimal GainMax {
            get {
                return 20.000M;
            }
        }
        
        public static decimal GainMin {
            get {
                return -65.000M;
            }
        }
        
        public static decimal GainDefault {
            get {
                return 0.000M;
            }
        }
        
        /// <summary>
        /// A step of 0.5 dB, the same granularity IsValidGain checks with its modulo 500 on
        /// thousandths of a dB.
        /// </summary>
        public static decimal GainIncrement {
            get {
                return 0.500M;
            }
        }
        
        public static byte GainPrecision {
            get {
                return 2;
            }
        }
        
        public static bool GainReadOnly {
            get {
                return false;
            }
        }
        
        public static uint GainArrayCount {
            get {
                return 0;
            }
        }
        
        public static string GainDescription {
            get {
                return "Gain will control the volume level of the audio within the object.";
            }
        }
        
        public static uint GainPropertyID {
            get {
                return 2;
            }
        }
        
        public static byte PresenceValueMax {
            get {
                return 2;
            }
        }
        
        public static byte PresenceValueMin {
            get {
                return 0;
            }
        }
        
        public static byte PresenceValueDefault {
            get {
                return 0;
            }
        }
        
        public static byte PresenceValueIncrement {
            get {
                return 1;
            }
        }
        
        public static byte PresenceValuePrecision {
            get {
                return 1;
            }
        }
        
        public static bool PresenceValueReadOnly {
            get {
                return false;
            }
        }
        
        public static uint PresenceValueArrayCount {
            get {
                return 0;
            }
        }
        
        public static string PresenceValueDescription {
            get {
                return "PresenceValue will hold the value of presence. 0 = no audio present; 1 = audio present; 2 = audio i" +
                    "s clipping.";
            }
        }
        
        public static uint PresenceValuePropertyID {
            get {
                return 193;
            }
        }
        
        public static byte MuteMax {
            get {
                return 2;
            }
        }
        
        public static byte MuteMin {
            get {
                return 0;
            }
        }
        
        public static byte MuteDefault {
            get {
                return 0;
            }
        }
        
        public static byte MuteIncrement {
            get {
                return 1;
            }
        }
        
        public static byte MutePrecision {
            get {
                return 1;
            }
        }
        
        public static bool MuteReadOnly {
            get {
                return false;
            }
        }
        
        public static uint MuteArrayCount {
            get {
                return 0;
            }
        }
        
        public static string MuteDescription {
            get {
                return "0 = off and 1 = on";
            }
        }
        
        public static uint MutePropertyID {
            get {
                return 197;
            }
        }
        
        /// <summary>
        /// Resets through the setters, so each value that differs raises a notification. With the
        /// count set to zero, the loop below creates no children and leaves an empty list. Location
        /// IDs are reset in place rather than replaced, so the same instances stay in use.
        /// </summary>
        public override void SetDefaultValues() {
            base.SetDefaultValues();
            this.Name = "";
            this.Gain = 0.000M;
            this.PresenceValue = 0;
            this.Mute = 0;
            this._FVDimensionsCount = ((uint)(0));
            this.FVDimensions = new CFVDimension[this._FVDimensionsCount];
            for (int i = 0; (i < this._FVDimensions.Length); i = (i + 1)) {
                this.FVDimensions[i] = new CFVDimension();
                this.FVDimensions[i].SetDefaultValues();
                this.FVDimensions[i].ObjectIndex = ((uint)(i));
            }
            this.LocationID.SetDefaultValues();
            this.RoomLocationID.SetDefaultValues();
        }
        
        public override void SetValues(CBaseObject obj) {
            // A null or differently typed argument returns without change. Because this override
            // takes any CBaseObject, callers get no signal that nothing was copied.
            CChannelBase tempCChannelBase = (obj as CChannelBase);
            if ((tempCChannelBase == null)) {
                return;
            }
            base.SetValues(((CBaseObject)(tempCChannelBase)));
            this.Name = tempCChannelBase.Name;
            this.Gain = tempCChannelBase.Gain;
            this.PresenceValue = tempCChannelBase.PresenceValue;
            this.Mute = tempCChannelBase.Mute;
            // Builds a new array and fills it with new CFVDimension instances made from the
            // source's children, so the two channels do not share child objects. The FVDimensions
            // setter also refreshes the count.
            this.FVDimensions = new CFVDimension[tempCChannelBase.FVDimensions.Length];
            for (int i = 0; (i < this.FVDimensions.Length); i = (i + 1)) {
                this.FVDimensions[i] = new CFVDimension(tempCChannelBase.FVDimensions[i]);
            }
            // Copies into the existing location objects rather than assigning the source's
            // references, so this channel keeps its own instances.
            this.LocationID.SetValues(tempCChannelBase.LocationID);
            this.RoomLocationID.SetValues(tempCChannelBase.RoomLocationID);
        }
        
        public override bool Equals(object other) {
            CChannelBase tempObj = (other as CChannelBase);
            // Requires the other object to be a CChannelBase and equal at base level, then
            // compares each property and the children element by element. Two empty child lists
            // count as equal; any length difference makes the channels unequal.
            return ((((((((((tempObj != null) 
                        && base.Equals(other)) 
                        && (this.Name == tempObj.Name)) 
                        && (this.Gain == tempObj.Gain)) 
                        && (this.PresenceValue == tempObj.PresenceValue)) 
                        && (this.Mute == tempObj.Mute)) 
                        && FVDimensionsEquals(tempObj._FVDimensions)) 
                        && this.LocationID.Equals(tempObj.LocationID)) 
                        && this.RoomLocationID.Equals(tempObj.RoomLocationID)));
        }
        
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        
        /// <summary>
        /// Children are not validated here; only the base checks and this channel's four own
        /// properties take part.
        /// </summary>
        public override bool IsValid() {
            // The checks are joined with AND, so the channel counts as valid only if every check
            // passes.
            return (((((base.IsValid() && IsValidName(this.Name)) 
                        && IsValidGain(this.Gain)) 
                        && IsValidPresenceValue(this.PresenceValue)) 
                        && IsValidMute(this.Mute)));
        }
        
        /// <summary>
        /// Builds this channel's LocationID as the parent's path plus one node holding ObjectIndex
        /// and the ChannelBase type. Example: parent nodes [P0, P1] give [P0, P1, N] with N last.
        /// The input array is copied, not modified. With addNode false nothing changes, and
        /// children's paths are not updated here.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true) {
            if ((nodes == null)) {
                return;
            }
            if (addNode) {
                CIDNode node = new CIDNode();
                CIDNode[] tempNodes = new CIDNode[(nodes.Length + 1)];
                for (int i = 0; (i < nodes.Length); i = (i + 1)) {
                    tempNodes[i] = nodes[i];
                }
                node.ObjectID = this.ObjectIndex;
                node.Type = (uint)Constants.EDataType.ChannelBase;
                tempNodes[(tempNodes.Length - 1)] = node;
                this.LocationID.IDNode = tempNodes;
            }
        }
        
        public override CBaseObject GetObject(CLocationID locationid) {
            CBaseObject obj = null;
            if ((locationid == null)) {
                return obj;
            }
            CLocationID tempLocationID = this.LocationID;
            // Prefix match on the path: this channel's nodes must equal the first nodes of the
            // query. Example: with own path [A,B], the query [A,B] returns this, [A,B,C] searches
            // children via GetObjectFromChild, and [A,X] or a shorter [A] returns null.
            if ((tempLocationID.IDNode.Length <= locationid.IDNode.Length)) {
                bool check = true;
                for (ushort i = 0; (i 
                            < tempLocationID.IDNode.Length); i = ((ushort)((i + 1)))) {
                    if ((tempLocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)) {
                        check = false;
                        break;
                    }
                }
                if (check) {
                    if ((locationid.IDNode.Length > tempLocationID.IDNode.Length)) {
                        obj = this.GetObjectFromChild(locationid);
                    }
                    else {
                        obj = this;
                    }
                }
            }
            return obj;
        }
        
        /// <summary>
        /// An exact path match copies obj's values onto this channel; otherwise the prefix search
        /// finds a descendant to copy onto. When this channel is the target, SetValues ignores an
        /// obj that is not a CChannelBase, yet true is still returned.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj) {
            bool retVal = false;
            if ((locationid == null)) {
                return false;
            }
            if (this.LocationID.Equals(locationid)) {
                this.SetValues(obj);
                retVal = true;
            }
            else {
                CBaseObject tempObj = this.GetObject(locationid);
                if ((tempObj != null)) {
                    tempObj.SetValues(obj);
                    retVal = true;
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Same as SetObject but matched on RoomLocationID. The descendant search uses
        /// GetRoomObject, which needs an exact room path match rather than a prefix.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj) {
            bool retVal = false;
            if ((roomlocationid == null)) {
                return false;
            }
            if (this.RoomLocationID.Equals(roomlocationid)) {
                this.SetValues(obj);
                retVal = true;
            }
            else {
                CBaseObject tempObj = this.GetRoomObject(roomlocationid);
                if ((tempObj != null)) {
                    tempObj.SetValues(obj);
                    retVal = true;
                }
            }
            return retVal;
        }
        
        public override object GetValue(CLocationID locationid, uint propertyid) {
            object retVal = null;
            // The resolved object is held as dynamic, so the fallback call binds at run time to
            // that object's own GetValue. When it is a CChannelBase, the switch reads this
            // channel's properties. An unlisted ID yields null here, with no call to the base
            // class, unlike SetValue.
            dynamic obj = this.GetObject(locationid);
            if ((obj != null)) {
                if ((obj is CChannelBase)) {
                    switch (propertyid) {
                        case 0:
                            retVal = this.Name;
                            break;
                        case 2:
                            retVal = this.Gain;
                            break;
                        case 193:
                            retVal = this.PresenceValue;
                            break;
                        case 197:
                            retVal = this.Mute;
                            break;
                    }
                }
                else {
                    retVal = obj.GetValue(locationid, propertyid);
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Room-path twin of GetValue. It resolves through GetRoomObject, which tries an exact
        /// RoomLocationID match on this channel before searching the children.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid) {
            object retVal = null;
            dynamic obj = this.GetRoomObject(roomlocationid);
            if ((obj != null)) {
                if ((obj is CChannelBase)) {
                    switch (propertyid) {
                        case 0:
                            retVal = this.Name;
                            break;
                        case 2:
                            retVal = this.Gain;
                            break;
                        case 193:
                            retVal = this.PresenceValue;
                            break;
                        case 197:
                            retVal = this.Mute;
                            break;
                    }
                }
                else {
                    retVal = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Stack-path twin of GetValue. GetStackObject only searches the children, so the lookup
        /// never returns this channel itself.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid) {
            object retVal = null;
            dynamic obj = this.GetStackObject(stacklocationid);
            if ((obj != null)) {
                if ((obj is CChannelBase)) {
                    switch (propertyid) {
                        case 0:
                            retVal = this.Name;
                            break;
                        case 2:
                            retVal = this.Gain;
                            break;
                        case 193:
                            retVal = this.PresenceValue;
                            break;
                        case 197:
                            retVal = this.Mute;
                            break;
                    }
                }
                else {
                    retVal = obj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Values are converted with the en-US culture, so text such as "-12.5" parses with a dot
        /// whatever the machine settings. Each listed ID returns true once converted, even if the
        /// setter then clamps or rejects the value: "0.3" for Gain returns true but leaves Gain
        /// unchanged. Conversion failures throw from Convert rather than returning false, and
        /// unlisted IDs go to the base class.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value) {
            bool retVal = false;
            dynamic obj = this.GetObject(locationid);
            if ((obj != null)) {
                if ((obj is CChannelBase)) {
                    switch (propertyid) {
                        case 0:
                            this.Name = Convert.ToString(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 2:
                            this.Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 193:
                            this.PresenceValue = Convert.ToByte(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 197:
                            this.Mute = Convert.ToByte(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        default:
                            retVal = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else {
                    retVal = obj.SetValue(locationid, propertyid, value);
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Room variant of SetValue with the same conversion and return rules. It resolves the
        /// target through GetRoomObject.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value) {
            bool retVal = false;
            dynamic obj = this.GetRoomObject(roomlocationid);
            if ((obj != null)) {
                if ((obj is CChannelBase)) {
                    switch (propertyid) {
                        case 0:
                            this.Name = Convert.ToString(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 2:
                            this.Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 193:
                            this.PresenceValue = Convert.ToByte(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 197:
                            this.Mute = Convert.ToByte(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        default:
                            retVal = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else {
                    retVal = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Stack variant of SetValue. The target comes from the children's stack lookup; unlisted
        /// IDs fall to the base class.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value) {
            bool retVal = false;
            dynamic obj = this.GetStackObject(stacklocationid);
            if ((obj != null)) {
                if ((obj is CChannelBase)) {
                    switch (propertyid) {
                        case 0:
                            this.Name = Convert.ToString(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 2:
                            this.Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 193:
                            this.PresenceValue = Convert.ToByte(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 197:
                            this.Mute = Convert.ToByte(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        default:
                            retVal = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else {
                    retVal = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Copies through the copy constructor, so the clone gets its own children and location
        /// instances.
        /// </summary>
        public override CBaseObject Clone() {
            return new CChannelBase(this);
        }
        
        /// <summary>
        /// Exact RoomLocationID equality selects this channel. Otherwise the first child whose own
        /// room lookup succeeds wins, and null means nothing below matched.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid) {
            CBaseObject obj = null;
            if (this.RoomLocationID.Equals(locationid)) {
                obj = this;
            }
            if ((obj == null)) {
                foreach (CFVDimension item in this._FVDimensions) {
                    obj = item.GetRoomObject(locationid);
                    if ((obj != null)) {
                        break;
                    }
                }
            }
            return obj;
        }
        
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj) {
            bool retVal = false;
            if ((obj == null)) {
                return false;
            }
            // When this channel is the named parent and obj is a CFVDimension, a new child built
            // from obj is appended and given a room path under this channel. A matching parent
            // with any other object type returns false without searching further. Otherwise each
            // child is tried in turn and the first success stops the search.
            if (this.RoomLocationID.Equals(parentlocationid)) {
                if (((retVal == false) 
                            && (obj.DataType == Constants.EDataType.FVDimension))) {
                    // Array.Resize allocates a new array and the field is written directly, so no
                    // FVDimensions notification is raised and any outside reference to the old
                    // array no longer sees the list.
                    Array.Resize(ref this._FVDimensions, (this._FVDimensions.Length + 1));
                    // Stores a new instance built from obj rather than obj itself.
                    this._FVDimensions[(this._FVDimensions.Length - 1)] = new CFVDimension(((CFVDimension)(obj)));
                    this._FVDimensions[(this._FVDimensions.Length - 1)].SetRoomLocationNodes(this.RoomLocationID.IDNode, true, true);
                    this._FVDimensionsCount = ((uint)(this._FVDimensions.Length));
                    retVal = true;
                }
            }
            else if ((retVal == false)) {
                foreach (CFVDimension item in this._FVDimensions) {
                    retVal = item.SetRoomObjectByParent(parentlocationid, obj);
                    this._FVDimensionsCount = ((uint)(this._FVDimensions.Length));
                    if (retVal) {
                        break;
                    }
                }
            }
            return retVal;
        }
        
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid) {
            bool retVal = false;
            if (this.RoomLocationID.Equals(parentlocationid)) {
                // Removes every direct child whose RoomLocationID equals rmlocationid, duplicates
                // included, by rebuilding the array with Where. The field is assigned directly, so
                // no notification is raised. If this is the parent but no child matches, false is
                // returned without searching deeper.
                if (this._FVDimensions.Any(x => x.RoomLocationID.Equals(rmlocationid))) {
                    this._FVDimensions = this._FVDimensions.Where(x => ((x.RoomLocationID.Equals(rmlocationid) == false))).Select(y => y).ToArray();
                    this._FVDimensionsCount = ((uint)(this._FVDimensions.Length));
                    retVal = true;
                }
            }
            else if ((retVal == false)) {
                // When this channel is not the parent, children are asked in turn until one
                // reports a removal.
                foreach (CFVDimension item in this._FVDimensions) {
                    retVal = item.RemoveRoomObject(parentlocationid, rmlocationid);
                    if (retVal) {
                        break;
                    }
                }
            }
            return retVal;
        }
        
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false) {
            if ((nodes == null)) {
                return;
            }
            CIDNode[] tempNodes = nodes;
            if (addNode) {
                // With addNode true, the room path becomes the given nodes plus the last node of
                // this channel's LocationID, which must be non-empty or indexing at Length - 1
                // throws. Example: nodes [R0] with LocationID [A,B] give room path [R0, B]. Append
                // builds a new sequence, so nodes is left unchanged.
                tempNodes = nodes.Append(this.LocationID.IDNode[(this.LocationID.IDNode.Length - 1)]).ToArray();
            }
            this.RoomLocationID.IDNode = tempNodes;
            // The resulting path is pushed to every non-null child with addNode set, so each child
            // extends this channel's room path.
            foreach (CFVDimension item in this._FVDimensions) {
                if ((item != null)) {
                    item.SetRoomLocationNodes(tempNodes, true, true);
                }
            }
        }
        
        /// <summary>
        /// Only forwards to the children; this channel keeps no stack path of its own.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true) {
            if ((nodes == null)) {
                return;
            }
            foreach (CFVDimension item in this._FVDimensions) {
                if ((item != null)) {
                    item.SetStackLocationNodes(nodes, addNode);
                }
            }
        }
        
        public override CBaseObject GetStackObject(CLocationID locationid) {
            CBaseObject obj = null;
            if ((obj == null)) {
                // Returns the first non-null result from the children in array order; an empty
                // child list gives null.
                foreach (CFVDimension item in this._FVDimensions) {
                    obj = item.GetStackObject(locationid);
                    if ((obj != null)) {
                        break;
                    }
                }
            }
            return obj;
        }
        
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj) {
            bool retVal = false;
            if ((stacklocationid == null)) {
                return false;
            }
            return retVal;
        }
        
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false) {
            if ((locationid == null)) {
                return;
            }
            // Base removal runs first, then every child, then this channel's own IDs are replaced
            // by fresh empty instances if they equal locationid. The replacements go through the
            // setters, so they raise LocationID and RoomLocationID notifications.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            bool isArrayNull = false;
            for (int i = 0; (i < this.FVDimensions.Length); i = (i + 1)) {
                this.FVDimensions[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (isArrayNull) {
                this.FVDimensions = this.FVDimensions.Where(x => ((x != null))).ToArray();
            }
            if (this.LocationID.Equals(locationid)) {
                this.LocationID = new CLocationID();
            }
            if (this.RoomLocationID.Equals(locationid)) {
                this.RoomLocationID = new CLocationID();
            }
        }
        
        /// <summary>
        /// Casts are direct, so the runtime type must match exactly: a boxed int for "Gain" throws
        /// InvalidCastException, because unboxing to decimal needs a boxed decimal. Known names
        /// return true even when a setter rejects or ignores the value (a null FVDimensions array
        /// is ignored). Other names go to the base class.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj) {
            bool retVal = true;
            switch (name) {
                case "Name":
                    this.Name = ((string)(obj));
                    break;
                case "Gain":
                    this.Gain = ((decimal)(obj));
                    break;
                case "PresenceValue":
                    this.PresenceValue = ((byte)(obj));
                    break;
                case "Mute":
                    this.Mute = ((byte)(obj));
                    break;
                case "FVDimensions":
                    this.FVDimensions = ((CFVDimension[])(obj));
                    break;
                case "LocationID":
                    this.LocationID = ((CLocationID)(obj));
                    break;
                case "RoomLocationID":
                    this.RoomLocationID = ((CLocationID)(obj));
                    break;
                default:
                    retVal = base.SetObjectProperty(name, obj);
                    break;
            }
            return retVal;
        }
        
        /// <summary>
        /// Returns live references for the array and location IDs, not copies, so changes made
        /// through them affect this channel.
        /// </summary>
        public override object GetObjectProperty(string name) {
            switch (name) {
                case "Name":
                    return this.Name;
                case "Gain":
                    return this.Gain;
                case "PresenceValue":
                    return this.PresenceValue;
                case "Mute":
                    return this.Mute;
                case "FVDimensions":
                    return this.FVDimensions;
                case "LocationID":
                    return this.LocationID;
                case "RoomLocationID":
                    return this.RoomLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }
        
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0) {
            if ((rootNode == null)) {
                return false;
            }
            bool result;
            try {
                // The element is named ChannelBase, or name_ChannelBase when a name is given, and
                // carries XmlArrayIndex so an enclosing list can place it. Base content is written
                // into it first, then this channel's attributes, preserved unknown attributes, the
                // child count, the children, both location IDs and preserved unknown nodes.
                XElement cChannelBaseNode = new XElement((string.IsNullOrEmpty(name) ? "ChannelBase" : (name + "_ChannelBase")));
                cChannelBaseNode.SetAttributeValue("XmlArrayIndex", index);
                result = base.ToXml(ref cChannelBaseNode, "");
                if ((result == false)) {
                    return result;
                }
                cChannelBaseNode.SetAttributeValue("Name", this.Name);
                cChannelBaseNode.SetAttributeValue("Gain", this.Gain);
                cChannelBaseNode.SetAttributeValue("PresenceValue", this.PresenceValue);
                cChannelBaseNode.SetAttributeValue("Mute", this.Mute);
                // Attributes that FromXml did not recognise are written back, so a load followed
                // by a save keeps them.
                foreach (XAttribute item in this._UnknownAttributes) {
                    cChannelBaseNode.SetAttributeValue(item.Name, item.Value);
                }
                // The count is written even when zero so FromXml can size the array. The
                // FVDimensions wrapper is added only when the count is above zero. The loop is
                // bounded by the count, so the count must not exceed the array length.
                cChannelBaseNode.SetAttributeValue("_FVDimensionsCount", this._FVDimensionsCount);
                if ((this._FVDimensionsCount > 0)) {
                    XElement FVDimensionsNode = new XElement("FVDimensions");
                    for (uint i = 0; (i < this._FVDimensionsCount); i = (i + 1)) {
                        // A null slot is skipped, while each other child keeps its own index i, so
                        // FromXml can put it back at the same position.
                        if ((this.FVDimensions[((int)(i))] != null)) {
                            result = this.FVDimensions[((int)(i))].ToXml(ref FVDimensionsNode, "FVDimensions", i);
                            if ((result == false)) {
                                return result;
                            }
                        }
                    }
                    cChannelBaseNode.Add(FVDimensionsNode);
                }
                if ((this.LocationID != null)) {
                    result = this.LocationID.ToXml(ref cChannelBaseNode, "LocationID");
                    if ((result == false)) {
                        return result;
                    }
                }
                if ((this.RoomLocationID != null)) {
                    result = this.RoomLocationID.ToXml(ref cChannelBaseNode, "RoomLocationID");
                    if ((result == false)) {
                        return result;
                    }
                }
                foreach (XElement item in this._UnknownNodes) {
                    cChannelBaseNode.Add(item);
                }
                // rootNode receives the element only after every step has succeeded, so a false
                // result leaves rootNode unchanged.
                rootNode.Add(cChannelBaseNode);
            }
            catch (ArgumentException ) {
                // Any ArgumentException, including ArgumentNullException, thrown while building
                // the element becomes a false result; other exceptions propagate.
                result = false;
            }
            return result;
        }
        
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true) {
            Constants.InitPropertyTypeMapping();
            if ((rootNode == null)) {
                return false;
            }
            bool result = true;
            uint arrayIndex = 0;
            // Preserved unknowns from an earlier load are discarded, so only this node's extras
            // are kept for the next ToXml.
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();
            // With sendNotifications false, setters stay silent during the load and one
            // "CChannelBase" notification is raised at the end instead.
            if ((sendNotifications == false)) {
                this._SendNotification = false;
            }
            // Attributes are read before child elements because _FVDimensionsCount must be known
            // before the FVDimensions element sizes the array. Blank or whitespace values are
            // skipped and keep the current value, while malformed numbers throw from Convert
            // instead of returning false.
            foreach (XAttribute item in rootNode.Attributes()) {
                switch (item.Name.LocalName) {
                    case "Name":
                        // A copy keeps its existing name; only a non-copy load overwrites it.
                        if ((isCopy || string.IsNullOrEmpty(item.Value) || string.IsNullOrWhiteSpace(item.Value))) {
                            break;
                        }
                        this.Name = Convert.ToString(item.Value, new CultureInfo("en-US"));
                        break;
                    case "Gain":
                        if ((string.IsNullOrEmpty(item.Value) || string.IsNullOrWhiteSpace(item.Value))) {
                            break;
                        }
                        this.Gain = Convert.ToDecimal(item.Value, new CultureInfo("en-US"));
                        break;
                    case "PresenceValue":
                        if ((string.IsNullOrEmpty(item.Value) || string.IsNullOrWhiteSpace(item.Value))) {
                            break;
                        }
                        this.PresenceValue = Convert.ToByte(item.Value, new CultureInfo("en-US"));
                        break;
                    case "Mute":
                        if ((string.IsNullOrEmpty(item.Value) || string.IsNullOrWhiteSpace(item.Value))) {
                            break;
                        }
                        this.Mute = Convert.ToByte(item.Value, new CultureInfo("en-US"));
                        break;
                    case "_FVDimensionsCount":
                        if ((string.IsNullOrEmpty(item.Value) || string.IsNullOrWhiteSpace(item.Value))) {
                            break;
                        }
                        // Written straight into the field without notification. It only caps the
                        // array size chosen below and resizes nothing by itself.
                        this._FVDimensionsCount = Convert.ToUInt32(item.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if ((string.IsNullOrEmpty(item.Value) || string.IsNullOrWhiteSpace(item.Value))) {
                            break;
                        }
                        arrayIndex = Convert.ToUInt32(item.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Unrecognised attributes are kept for ToXml to write back.
                        this._UnknownAttributes.Add(item);
                        break;
                }
            }
            foreach (XElement item in rootNode.Elements()) {
                switch (item.Name.LocalName) {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // Base data may sit under either element name, and a failed base load
                        // stops the whole load with false.
                        result = base.FromXml(item, "", isCopy, sendNotifications);
                        if ((result == false)) {
                            return result;
                        }
                        break;
                    case "FVDimensions":
                    case "FVDimensions_FVDimension":
                        // The array length is the smaller of the stored count and the number of
                        // child elements, and the array is reallocated only when the length
                        // differs, so existing children are otherwise updated in place. Example:
                        // count 3 with two child elements gives length 2, and a child carrying
                        // XmlArrayIndex 2 then makes the load return false. A fresh object whose
                        // XML lacks the count attribute keeps count 0, so any child element fails.
                        long fvDimensionsLength = Math.Min(((long)(this._FVDimensionsCount)), ((long)(item.Elements().Count())));
                        if ((this.FVDimensions.Length != fvDimensionsLength)) {
                            this.FVDimensions = new CFVDimension[fvDimensionsLength];
                        }
                        foreach (XElement element in item.Elements()) {
                            if (((element.Name.LocalName == "FVDimensions") 
                                        || (element.Name.LocalName == "FVDimensions_FVDimension"))) {
                                arrayIndex = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                if ((arrayIndex >= this.FVDimensions.Length)) {
                                    return false;
                                }
                                // Empty slots are filled with fresh children before loading, so
                                // indexes may arrive in any order.
                                if ((this.FVDimensions[((int)(arrayIndex))] == null)) {
                                    this.FVDimensions[((int)(arrayIndex))] = new CFVDimension();
                                }
                                result = this.FVDimensions[((int)(arrayIndex))].FromXml(element, "", isCopy, sendNotifications);
                                if ((result == false)) {
                                    return result;
                                }
                            }
                            else {
                                // Foreign elements inside the wrapper join the unknown nodes,
                                // which ToXml writes back at channel level rather than inside the
                                // wrapper.
                                this._UnknownNodes.Add(element);
                            }
                        }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // A copy keeps its own location paths; only a non-copy load reads them.
                        if (isCopy) {
                            break;
                        }
                        result = this.LocationID.FromXml(item, "", isCopy, sendNotifications);
                        if ((result == false)) {
                            return result;
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (isCopy) {
                            break;
                        }
                        result = this.RoomLocationID.FromXml(item, "", isCopy, sendNotifications);
                        if ((result == false)) {
                            return result;
                        }
                        break;
                    default:
                        this._UnknownNodes.Add(item);
                        break;
                }
            }
            // Notifications are switched back on and a single "CChannelBase" change is raised, so
            // listeners refresh once after a silent load.
            if ((sendNotifications == false)) {
                this._SendNotification = true;
                this.OnPropertyChanged("CChannelBase");
            }
            return result;
        }
        
        /// <summary>
        /// Clears preserved unknown XML on this channel and on both location IDs, but not on the
        /// children.
        /// </summary>
        public override void ClearExtraNodes() {
            this._UnknownNodes.Clear();
            this._UnknownAttributes.Clear();
            this.LocationID.ClearExtraNodes();
            this.RoomLocationID.ClearExtraNodes();
        }
        
        /// <summary>
        /// Validates a string of at most 64 characters.
        /// </summary>
        protected static bool IsValidName(string name) {
            // Null and anything longer than 64 characters fail. The empty string passes, in line
            // with NameMin of 0 and the empty default.
            bool isValid = true;
            if (((name == null) 
                        || ((name.Length < 0) 
                        || (name.Length > 64)))) {
                isValid = false;
            }
            return isValid;
        }
        
        /// <summary>
        /// Validates a decimal (((-65.000 dB) to (20.000 dB))) in steps of 0.500 dB.
        /// </summary>
        protected static bool IsValidGain(decimal gain) {
            // Works in thousandths of a dB: Convert.ToInt64 rounds gain * 1000 to a whole number,
            // which must lie in -65000..20000 and be a multiple of 500. Example: -12.5 gives
            // -12500, which is valid; 1.25 gives 1250, remainder 250, invalid. Because of the
            // rounding, 0.5004 gives 500 and passes, and the setter then stores 0.5004 as is.
            bool isValid = true;
            if (((Convert.ToInt64((gain * 1000)) < Convert.ToInt64((-65000.000M))) 
                        || (Convert.ToInt64((gain * 1000)) > Convert.ToInt64(20000.000M)))) {
                isValid = false;
            }
            else if (((Convert.ToInt64((gain * 1000)) % (500)) != 0) 
                        && (gain != 20)) {
                isValid = false;
            }
            return isValid;
        }
        
        /// <summary>
        /// Validates a byte ((valid/consistent range = (0) to (2))).
        /// </summary>
        protected static bool IsValidPresenceValue(byte presencevalue) {
            // For a byte only the upper bound can fail, so exactly 0, 1 and 2 pass.
            bool isValid = true;
            if (((presencevalue < 0) 
                        || (presencevalue > 2))) {
                isValid = false;
            }
            else if (((presencevalue % 1) != 0) 
                        && (presencevalue != 2)) {
                isValid = false;
            }
            return isValid;
        }
        
        /// <summary>
        /// Validates a byte ((valid/consistent range = (0) to (2))).
        /// </summary>
        protected static bool IsValidMute(byte mute) {
            // Same outcome as IsValidPresenceValue: 0, 1 and 2 pass, and anything above fails.
            bool isValid = true;
            if (((mute < 0) 
                        || (mute > 2))) {
                isValid = false;
            }
            else if ((((mute % 1) != 0) 
                        && (mute != 2))) {
                isValid = false;
            }
            return isValid;
        }
        
        /// <summary>
        /// Rebuilds the array with _FVDimensionsCount fresh children, writing the field directly,
        /// so no notification is raised and the count stays as it was.
        /// </summary>
        private void SetFVDimensionsArray() {
            this._FVDimensions = new CFVDimension[this._FVDimensionsCount];
            for (int i = 0; (i < this._FVDimensionsCount); i = (i + 1)) {
                this._FVDimensions[i] = new CFVDimension();
            }
        }
        
        /// <summary>
        /// Null or a length mismatch counts as unequal, and two empty arrays count as equal.
        /// Elements are compared pairwise with CFVDimension.Equals, stopping at the first
        /// difference.
        /// </summary>
        public bool FVDimensionsEquals(CFVDimension[] other) {
            bool retVal = true;
            if (((other == null) 
                        || (this.FVDimensions.Length != other.Length))) {
                return false;
            }
            for (int i = 0; (i < other.Length); i = (i + 1)) {
                retVal = this.FVDimensions[i].Equals(other[i]);
                if ((retVal == false)) {
                    break;
                }
            }
            return retVal;
        }
        
        public bool LocationIDEquals(CLocationID other) {
            return this.LocationID.Equals(other);
        }
        
        public bool RoomLocationIDEquals(CLocationID other) {
            return this.RoomLocationID.Equals(other);
        }
        
        /// <summary>
        /// GetObject calls this once this channel's path is a strict prefix of the query. Children
        /// are searched in order, then the RoomLocationID object gets a chance to resolve the path.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid) {
            CBaseObject obj = null;
            if ((obj == null)) {
                for (int i = 0; (i 
                            < this._FVDimensions.Length); i = (i + 1)) {
                    obj = this.FVDimensions[i].GetObject(locationid);
                    if ((obj != null)) {
                        break;
                    }
                }
            }
            if ((obj == null)) {
                obj = this.RoomLocationID.GetObject(locationid);
            }
            return obj;
        }
        
        /// <summary>
        /// Room-side counterpart: the children's GetRoomObject comes first, then
        /// LocationID.GetRoomObject, and the first non-null result is returned.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid) {
            object obj = null;
            if ((obj == null)) {
                for (int i = 0; (i 
                            < this._FVDimensions.Length); i = (i + 1)) {
                    obj = this.FVDimensions[i].GetRoomObject(roomlocationid);
                    if ((obj != null)) {
                        break;
                    }
                }
            }
            if ((obj == null)) {
                obj = this.LocationID.GetRoomObject(roomlocationid);
            }
            return obj;
        }
        
        /// <summary>
        /// Extended Method for default initializer.
        /// </summary>
        public virtual void ExtInitializer() {
        }
        
        /// <summary>
        /// Null on the left equals only null on the right. Otherwise Equals decides, and it needs
        /// rhs to be a CChannelBase, so any other IChannel implementation compares unequal.
        /// </summary>
        public static bool operator ==(CChannelBase lhs, IChannel rhs) {
            // check for null on left side
            if (object.ReferenceEquals(lhs, null)) {
                // check for both null 
                if (object.ReferenceEquals(rhs, null)) {
                    return true;
                }
                return false;
            }
            return lhs.Equals(((object)(rhs)));
        }
        
        /// <summary>
        /// Defined as the negation of ==, so the two operators always agree.
        /// </summary>
        public static bool operator !=(CChannelBase lhs, IChannel rhs) {
            return !((lhs == rhs));
        }
    }
}
