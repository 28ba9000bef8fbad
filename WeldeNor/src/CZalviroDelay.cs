/*
 * Keeps an item with an enable flag (0 to 2) and a delay time (0 to 60000 in steps of 500) inside
 * a tree of objects reached by location paths. Each property setter clamps the incoming value to
 * its range, stores it only if the matching IsValid check passes, and then raises a change notice.
 * Two CLocationID paths are kept: LocationID, found through GetObject, and RoomLocationID, found
 * through GetRoomObject. Get/Set value calls first find an object by path and then read or write a
 * property by its number. ToXml and FromXml save and load the two properties and both paths.
 * Attributes and child nodes they do not recognise are kept and written back out.
 */
namespace WeldeNor {
    using System;
    using System.Xml;
    using System.Data;
    using System.Linq;
    using System.Xml.Linq;
    using System.ComponentModel;
    using System.Globalization;

    /// <summary>
    /// Raises change notices through OnPropertyChanged, which is inherited. FromXml can mute these
    /// notices for a time by clearing _SendNotification.
    /// </summary>
    public class CZalviroDelay : CBaseObject, INotifyPropertyChanged {

        private Byte _Enable;
        private Decimal _DelayTime;
        /// <summary>
        /// These fields are set when declared, so both paths already exist before any constructor
        /// body runs. SetDefaultValues and SetValues rely on this, because they call methods on the
        /// paths rather than replacing them.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        private CLocationID _RoomLocationID = new CLocationID();

        /// <summary>
        /// The defaults go through the property setters, so the usual clamping and notices apply
        /// even here.
        /// </summary>
        public CZalviroDelay() {
            this.SetDefaultValues();
            this.ExtInitializer();
        }

        /// <summary>
        /// The chained this() already runs SetDefaultValues and ExtInitializer. The values are then
        /// copied in and ExtInitializer runs a second time. Clone uses this constructor.
        /// </summary>
        public CZalviroDelay(CZalviroDelay heberdelay): 
                this() {
            this.SetValues(heberdelay);
            this.ExtInitializer();
        }

        public CZalviroDelay(ref System.Xml.Linq.XElement rootNode, string name = ""): 
                this() {
            this.ToXml(ref rootNode, name, 0);
        }

        /// <summary>
        /// Gives this type's number. SetLocationNodes also uses it as the Type of the path node it
        /// adds.
        /// </summary>
        public override Constants.EDataType DataType {
            get {
                return Constants.EDataType.ZalviroDelay;
            }
        }

        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        public virtual Byte Enable {
            get {
                return this._Enable;
            }
            // Setting the value it already holds does nothing and raises no notice. Any other
            // value is clamped first: for example, 5 becomes EnableMax, which is 2.
            set {
                if ((value == this._Enable)) {
                    // None
                }
                else {
                    Byte BoundValue = value;
                    if ((BoundValue > EnableMax)) {
                        BoundValue = EnableMax;
                    }
                    if ((BoundValue < EnableMin)) {
                        BoundValue = EnableMin;
                    }
                    // The range check cannot fail once the value is clamped, and the increment is
                    // 1. So any clamped byte from 0 to 2 is stored.
                    if (IsValidEnable(BoundValue)) {
                        this._Enable = BoundValue;
                     }
                    // The notice is raised even when validation refused the value and the stored
                    // field did not change.
                    this.OnPropertyChanged("Enable");
                }
            }
        }
        
        public virtual Decimal DelayTime {
            get {
                return this._DelayTime;
            }
            // Values outside the range are clamped first, so 70000 becomes 60000 and -5 becomes 0.
            // Then IsValidDelayTime checks the step.
            set {
                if ((value == this._DelayTime)) {
                    // None
                }
                else {
                    Decimal BoundValue = value;
                    if ((BoundValue > DelayTimeMax)) {
                        BoundValue = DelayTimeMax;
                    }
                    if ((BoundValue < DelayTimeMin)) {
                        BoundValue = DelayTimeMin;
                    }
                    // A value inside the range but off the 500 step is not stored. For example,
                    // 750 leaves the old value in place, yet the notice below still fires.
                    if (IsValidDelayTime(BoundValue)) {
                        this._DelayTime = BoundValue;
                    }
                    this.OnPropertyChanged("DelayTime");
                }
            }
        }

        public CLocationID LocationID {
            get {
                return this._LocationID;
            }
            // Takes the caller's instance as it is, without copying it, and accepts null. ToXml
            // skips a null path, but several other methods here call members on these paths
            // without a null check.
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

        // Meta Data:
        public static Byte EnableMax {
            get {
                return 2;
            }
        }

        public static Byte EnableMin {
            get {
                return 0;
            }
        }

        public static Byte EnableDefault {
            get {
                return 0;
            }
        }

        public static Byte EnableIncrement {
            get {
                return 1;
            }
        }
        
        public static Byte EnablePrecision {
            get {
                return 1;
            }
        }

        public static System.Boolean EnableReadOnly {
            get {
                return false;
            }
        }

        public static UInt32 EnableArrayCount {
            get {
                return 0;
            }
        }

        public static System.String EnableDescription {
            get {
                return "Enable will state whether or not to Enable the item.";
            }
        }

        public static UInt32 EnablePropertyID {
            get {
                return 178;
            }
        }

        /// <summary>
        /// Together with DelayTimeMin and DelayTimeIncrement, this bounds and steps the values that
        /// the DelayTime setter and IsValidDelayTime accept.
        /// </summary>
        public static Decimal DelayTimeMax {
            get {
                return 60000.000m;
            }
        }
        
        public static Decimal DelayTimeMin {
            get {
                return 0.000m;
            }
        }
        
        public static Decimal DelayTimeDefault {
            get {
                return 0.000m;
            }
        }

        public static Decimal DelayTimeIncrement {
            get {
                return 500.000m;
            }
        }

        public static Byte DelayTimePrecision {
            get {
                return 1;
            }
        }

        public static System.Boolean DelayTimeReadOnly {
            get {
                return false;
            }
        }

        public static UInt32 DelayTimeArrayCount {
            get {
                return 0;
            }
        }

        public static System.String DelayTimeDescription {
            get {
                return "DelayTiming will set the amount of time in ms to delay the audio stream.";
            }
        }

        /// <summary>
        /// The number 65892 is the one the Get/Set value switches test for DelayTime. In the same
        /// way, 178 stands for Enable.
        /// </summary>
        public static UInt32 DelayTimePropertyID {
            get {
                return 65892;
            }
        }
        
        /// <summary>
        /// Resets each path in place through its own SetDefaultValues rather than swapping in a new
        /// CLocationID, so anyone holding a reference to a path sees the reset.
        /// </summary>
        public override void SetDefaultValues() {
            base.SetDefaultValues();
            this.Enable = EnableDefault;
            this.DelayTime = DelayTimeDefault;
            this.LocationID.SetDefaultValues();
            this.RoomLocationID.SetDefaultValues();
        }
        
        /// <summary>
        /// Does nothing, and raises no notice, when obj is null or not a CZalviroDelay. The
        /// properties go through their setters, so they are clamped again. The paths are copied
        /// into the existing instances and are not shared with the source.
        /// </summary>
        public override void SetValues(CBaseObject obj) {
            if (obj == null) {
                return;
            }
            CZalviroDelay heberdelay = (obj as CZalviroDelay);
            if (heberdelay == null) {
                return;
            }
            base.SetValues(heberdelay);
            this.Enable = heberdelay.Enable;
            this.DelayTime = heberdelay.DelayTime;
            this.LocationID.SetValues(heberdelay.LocationID);
            this.RoomLocationID.SetValues(heberdelay.RoomLocationID);
        }

        /// <summary>
        /// Needs the same runtime type relation, an equal base, equal Enable and DelayTime, and
        /// equal paths for both LocationID and RoomLocationID.
        /// </summary>
        public override System.Boolean Equals(Object other) {
            CZalviroDelay Test = (other as CZalviroDelay);
            return (Test != null 
                        && (base.Equals(other) 
                                && ((this.Enable == Test.Enable) 
                                    && ((this.DelayTime == Test.DelayTime) 
                                        && (this.LocationID.Equals(Test.LocationID) 
                                            && this.RoomLocationID.Equals(Test.RoomLocationID))))));
        }
        
        /// <summary>
        /// Builds on the base hash only. Objects that differ only in Enable, DelayTime or the paths
        /// may share a hash code, which hash codes allow.
        /// </summary>
        public override Int32 GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// The parts are joined with AND, so this returns true only when every one of them is
        /// valid.
        /// </summary>
        public override System.Boolean IsValid() {
            return (base.IsValid() 
                        && (IsValidEnable(this.Enable) 
                            && IsValidDelayTime(this.DelayTime)));
        }

        /// <summary>
        /// When addNode is true, LocationID becomes the parent path plus one trailing ZalviroDelay
        /// node with this ObjectIndex. For example, a parent path of 3 nodes gives a path of 4.
        /// When addNode is false the path is left unchanged.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, System.Boolean addNode = true) {
            // A null array leaves LocationID as it was.
            if ((nodes == null)) {
                return;
            }
            if (addNode) {
                CIDNode Node = new CIDNode() { ObjectID = this.ObjectIndex, Type = (uint)Constants.EDataType.ZalviroDelay };
                // Builds a new array, so the caller's nodes array is never changed. The elements
                // themselves are shared with the caller.
                CIDNode[] Nodes = new CIDNode[(nodes.Length + 1)];
                for (Int32 i = 0; (i < nodes.Length); i = (i + 1)) {
                    Nodes[i] = nodes[i];
                }
                Nodes[(Nodes.Length - 1)] = Node;
                this.LocationID.IDNode = Nodes;
            }
        }
        
        /// <summary>
        /// Matches by prefix. Say this path has 3 nodes. A query with 4 nodes whose first 3 are
        /// equal goes to GetObjectFromChild. A query of exactly those 3 nodes returns this. A
        /// shorter query, or any node that differs, returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid) {
            CBaseObject Ret = null;
            if ((locationid == null)) {
                return Ret;
            }
            CLocationID TestLocationID = this.LocationID;
            if ((TestLocationID.IDNode.Length <= locationid.IDNode.Length)) {
                System.Boolean IsFound = true;
                for (UInt16 j = 0; (j < TestLocationID.IDNode.Length); j = (UInt16)(j + 1)) {
                    if ((TestLocationID.IDNode[j].Equals(locationid.IDNode[j]) == false)) {
                        IsFound = false;
                        break;
                    }
                }
                if (IsFound) {
                    if ((locationid.IDNode.Length > TestLocationID.IDNode.Length)) {
                        Ret = this.GetObjectFromChild(locationid);
                    }
                    else {
                        Ret = this;
                    }
                }
            }
            return Ret;
        }

        /// <summary>
        /// Returns true once a target is found, whatever SetValues then does with obj. A null or
        /// mismatched obj is ignored there without an error.
        /// </summary>
        public override System.Boolean SetObject(CLocationID locationid, CBaseObject obj) {
            System.Boolean IsSet = false;
            if ((locationid == null)) {
                return false;
            }
            if (this.LocationID.Equals(locationid)) {
                this.SetValues(obj);
                IsSet = true;
            }
            else {
                CBaseObject TestObject = this.GetObject(locationid);
                if ((TestObject != null)) {
                    TestObject.SetValues(obj);
                    IsSet = true;
                }
            }
            return IsSet;
        }

        /// <summary>
        /// Works like SetObject, but on RoomLocationID, and GetRoomObject here only finds an exact
        /// match.
        /// </summary>
        public override System.Boolean SetRoomObject(CLocationID roomlocationid, CBaseObject obj) {
            System.Boolean IsSet = false;
            if ((roomlocationid == null)) {
                return false;
            }
            if (this.RoomLocationID.Equals(roomlocationid)) {
                this.SetValues(obj);
                IsSet = true;
            }
            else {
                CBaseObject TestObject = this.GetRoomObject(roomlocationid);
                if ((TestObject != null)) {
                    TestObject.SetValues(obj);
                    IsSet = true;
                }
            }
            return IsSet;
        }

        public override System.Object GetValue(CLocationID locationid, UInt32 propertyid) {
            System.Object Ret = null;
            // dynamic lets the non-CZalviroDelay branch call GetValue on whatever object was
            // resolved, with the binding done at run time. An unknown property number on a
            // CZalviroDelay gives null.
            dynamic TestObject = this.GetObject(locationid);
            if (TestObject != null) {
                if (TestObject is CZalviroDelay) {
                    // The cases line up with EnablePropertyID (178) and DelayTimePropertyID
                    // (65892). Any other number leaves Ret null.
                    switch (propertyid) {
                        case 178: {
                            Ret = this.Enable;
                            break;
                        }
                        case 65892: {
                            Ret = this.DelayTime;
                            break;
                        }
                    }
                }
                else {
                    Ret = TestObject.GetValue(locationid, propertyid);
                }
            }
            return Ret;
        }

        public override System.Object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid) {
            System.Object Ret = null;
            dynamic TestObject = this.GetRoomObject(roomlocationid);
            if (TestObject != null) {
                if (TestObject is CZalviroDelay) {
                    switch (propertyid) {
                        case 178: {
                            Ret = this.Enable;
                            break;
                        }
                        case 65892: {
                            Ret = this.DelayTime;
                            break;
                        }
                    }
                }
                else {
                    Ret = TestObject.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return Ret;
        }

        /// <summary>
        /// With GetStackObject as written here returning null, the lookup below finds nothing, and
        /// the method returns null.
        /// </summary>
        public override System.Object GetStackValue(CLocationID stacklocationid, UInt32 propertyid) {
            System.Object Ret = null;
            dynamic TestObject = this.GetStackObject(stacklocationid);
            if (TestObject != null) {
                if (TestObject is CZalviroDelay) {
                    switch (propertyid) {
                        case 178: {
                            Ret = this.Enable;
                            break;
                        }
                        case 65892: {
                            Ret = this.DelayTime;
                            break;
                        }
                    }
                }
                else {
                    Ret = TestObject.GetStackValue(stacklocationid, propertyid);
                }
            }
            return Ret;
        }
        
        /// <summary>
        /// Converts with a fixed en-US culture, so a string such as "1500.5" reads the same on
        /// every machine. A string that is not a number throws FormatException. A number beyond the
        /// range of Byte, such as 300 for Enable, throws OverflowException before any clamping.
        /// </summary>
        public override System.Boolean SetValue(CLocationID locationid, UInt32 propertyid, System.Object value) {
            System.Boolean IsSet = false;
            dynamic TestObject = this.GetObject(locationid);
            if (TestObject != null) {
                if (TestObject is CZalviroDelay) {
                    switch (propertyid) {
                        case 178: {
                            // After conversion the setter clamps as usual. For example, "3"
                            // becomes 3 and then 2.
                            this.Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            IsSet = true;
                            break;
                        }
                        case 65892: {
                            this.DelayTime = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            IsSet = true;
                            break;
                        }
                        // A property number not known here goes on to the base class to be handled
                        // there.
                        default: {
                            IsSet = base.SetValue(locationid, propertyid, value);
                            break;
                        }
                    }
                }
                else {
                    IsSet = TestObject.SetValue(locationid, propertyid, value);
                }
            }
            return IsSet;
        }

        /// <summary>
        /// Matches the object only by an exact RoomLocationID, through GetRoomObject. The
        /// conversions and the hand-off to the base class are the same as in SetValue.
        /// </summary>
        public override System.Boolean SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, System.Object value) {
            System.Boolean IsSet = false;
            dynamic TestObject = this.GetRoomObject(roomlocationid);
            if (TestObject != null) {
                if (TestObject is CZalviroDelay) {
                    switch (propertyid) {
                        case 178: {
                            this.Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            IsSet = true;
                            break;
                        }
                        case 65892: {
                            this.DelayTime = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            IsSet = true;
                            break;
                        }
                        default: {
                            IsSet = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                        }
                    }
                }
                else {
                    IsSet = TestObject.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return IsSet;
        }

        /// <summary>
        /// As written here, GetStackObject returns null, so this always returns false unless a
        /// derived class overrides it.
        /// </summary>
        public override System.Boolean SetStackValue(CLocationID stacklocationid, UInt32 propertyid, System.Object value) {
            System.Boolean IsSet = false;
            dynamic TestObject = this.GetStackObject(stacklocationid);
            if (TestObject != null) {
                if (TestObject is CZalviroDelay) {
                    switch (propertyid) {
                        case 178: {
                            this.Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            IsSet = true;
                            break;
                        }
                        case 65892: {
                            this.DelayTime = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            IsSet = true;
                            break;
                        }
                        default: {
                            IsSet = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                        }
                    }
                }
                else {
                    IsSet = TestObject.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return IsSet;
        }
        
        public override CBaseObject Clone() {
            return new CZalviroDelay(this);
        }
        
        /// <summary>
        /// Only an exact match on RoomLocationID counts. Unlike GetObject, there is no prefix
        /// search.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid) {
            CBaseObject Ret = null;
            if (this.RoomLocationID.Equals(locationid)) {
                Ret = this;
            }
            return Ret;
        }

        public override System.Boolean SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj) {
            System.Boolean Ret = false;
            if ((obj == null)) {
                return false;
            }
            this.RoomLocationID.Equals(parentlocationid);
            return Ret;
        }
        
        public override System.Boolean RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid) {
            System.Boolean Ret = false;
            this.RoomLocationID.Equals(parentlocationid);
            return Ret;
        }

        /// <summary>
        /// Builds the room path by appending the last node of LocationID to the nodes passed in. So
        /// SetLocationNodes must have run first: an empty LocationID path makes the index -1 and
        /// throws.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, System.Boolean addNode = true, System.Boolean addParentNode = false) {
            if ((nodes == null)) {
                return;
            }
            // When addNode is false, RoomLocationID takes the caller's array itself, not a copy,
            // so later changes to that array show up here.
            CIDNode[] Nodes = nodes;
            if (addNode) {
                // Append and ToArray make a new array, so the caller's nodes are left as they are.
                Nodes = nodes.Append(this.LocationID.IDNode[(this.LocationID.IDNode.Length - 1)]).ToArray();
            }
            this.RoomLocationID.IDNode = Nodes;
        }
        
        public override void SetStackLocationNodes(CIDNode[] nodes, System.Boolean addNode = true) {
            // None
        }

        public override CBaseObject GetStackObject(CLocationID locationid) {
            // None
            return null;
        }

        public override System.Boolean SetStackObject(CLocationID stacklocationid, CBaseObject obj) {
            System.Boolean IsSet = false;
            if ((stacklocationid == null)) {
                return false;
            }
            return IsSet;
        }
        
        /// <summary>
        /// Runs the base removal first. Then any path equal to locationid is replaced by a new,
        /// empty CLocationID, so this object no longer matches that address.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, System.Boolean exactMatch = false) {
            if ((locationid == null)) {
                return;
            }
            base.RemoveObjectAndChildren(locationid, exactMatch);
            if (this.LocationID.Equals(locationid)) {
                this.LocationID = new CLocationID();
            }
            if (this.RoomLocationID.Equals(locationid)) {
                this.RoomLocationID = new CLocationID();
            }
        }
        
        /// <summary>
        /// Each case uses a direct cast, so the boxed type must match exactly. A boxed int passed
        /// for Enable throws InvalidCastException rather than converting. The casts to CLocationID
        /// accept null.
        /// </summary>
        public override System.Boolean SetObjectProperty(System.String name, Object obj) {
            System.Boolean IsSet = true;
            switch (name) {            
                case ("Enable"): {
                    this.Enable = ((Byte)(obj));
                    break;
                }
                case ("DelayTime"): {
                    this.DelayTime = ((Decimal)(obj));
                    break;
                }
                case ("LocationID"): {
                    this.LocationID = ((CLocationID)(obj));
                    break;
                }
                case ("RoomLocationID"): {
                    this.RoomLocationID = ((CLocationID)(obj));
                    break;
                }
                default: {
                    IsSet = base.SetObjectProperty(name, obj);
                    break;
                }
            }
            return IsSet;
        }

        /// <summary>
        /// Returns the stored values as they are. The paths come back as the live instances, so
        /// changing them changes this object.
        /// </summary>
        public override System.Object GetObjectProperty(System.String name) {
            switch (name) {
                case ("Enable"): {
                    return this.Enable;
                }
                case ("DelayTime"): {
                    return this.DelayTime;
                }
                case ("LocationID"): {
                    return this.LocationID;
                }
                case ("RoomLocationID"): {
                    return this.RoomLocationID;
                }
                default: return base.GetObjectProperty(name);
            }
        }
        
        /// <summary>
        /// Adds nothing to rootNode until every step has worked. A failure from the base, from
        /// either path or from an ArgumentException therefore returns false and leaves rootNode as
        /// it was.
        /// </summary>
        public override System.Boolean ToXml(ref XElement rootNode, System.String name = "", UInt32 index = 0) {
            if ((rootNode == null)) {
                return false;
            }
            Boolean IsValidNode;
            try {
                // An unnamed node is called "ZalviroDelay" and a named one is called name +
                // "_ZalviroDelay". FromXml does not check the root's name.
                XElement Node = new XElement(string.IsNullOrEmpty(name) ? "ZalviroDelay" : name + "_ZalviroDelay");
                Node.SetAttributeValue("XmlArrayIndex", index);
                // The base writes its data into the new node first. The properties of this class
                // follow as attributes, then the two paths as child elements.
                IsValidNode = base.ToXml(ref Node, "", 0);
                if ((IsValidNode == false)) return IsValidNode;
                Node.SetAttributeValue("Enable", this.Enable);
                Node.SetAttributeValue("DelayTime", this.DelayTime);
                // Attributes and child nodes kept by FromXml are written back out. This lets items
                // this class does not read survive a load-and-save round trip.
                foreach (XAttribute attr in this._UnknownAttributes) {
                    Node.SetAttributeValue(attr.Name, attr.Value);
                }
                if ((this.LocationID != null)) {
                    IsValidNode = this.LocationID.ToXml(ref Node, "LocationID", 0);
                    if ((IsValidNode == false)) return IsValidNode;
                }
                if ((this.RoomLocationID != null)) {
                    IsValidNode = this.RoomLocationID.ToXml(ref Node, "RoomLocationID", 0);
                    if ((IsValidNode == false)) return IsValidNode;
                }
                foreach (XElement node in this._UnknownNodes) {
                    Node.Add(node);
                }
                rootNode.Add(Node);
            }
            catch (ArgumentException) {
                IsValidNode = false;
            }
            return IsValidNode;
        }

        /// <summary>
        /// Calls InitPropertyTypeMapping before anything else. Items kept from an earlier load are
        /// cleared first, so only this document's unknown items are written back out.
        /// </summary>
        public override System.Boolean FromXml(XElement rootNode, System.String name = "", System.Boolean isCopy = false, System.Boolean sendNotifications = true) {
            Constants.InitPropertyTypeMapping();
            if ((rootNode == null)) {
                return false;
            }
            Boolean IsValidNode = true;
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();
            // Per-property notifications are muted during the load. A single "CZalviroDelay" notice
            // is sent at the end, and this happens only if the load runs to completion.
            if (!sendNotifications) {
                this._SendNotification = false;
            }
            foreach (XAttribute attr in rootNode.Attributes()) {
                switch (attr.Name.LocalName) {
                    case ("Enable"): {
                        // A blank attribute keeps the current value rather than resetting it. Text
                        // that does not parse throws FormatException, and this method does not
                        // catch it.
                        if ((string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))) {
                            break;
                        }
                        // The value goes through the setter, so a saved 5 loads as 2, and a delay
                        // off the 500 step is refused.
                        this.Enable = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;
                    }
                    case ("DelayTime"): {
                        if ((string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))) {
                            break;
                        }
                        this.DelayTime = Convert.ToDecimal(attr.Value, new CultureInfo("en-US"));
                        break;
                    }
                    case ("XmlArrayIndex"): {
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) {
                            break;
                        }
                        Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    }
                    // Kept in _UnknownAttributes so ToXml can write it back unchanged.
                    default: {
                        this._UnknownAttributes.Add(attr);
                        break; // default
                    }
                }
            }
            foreach (XElement node in rootNode.Elements()) {
                switch (node.Name.LocalName) {
                    case ("BaseObject"):
                    case ("BaseObject_BaseObject"): {
                        IsValidNode = base.FromXml(node, "", isCopy, sendNotifications);
                        if ((IsValidNode == false)) return IsValidNode;
                        break;
                    }
                    case ("LocationID"):
                    case ("LocationID_LocationID"): {
                        // During a copy, both paths are left as they are, so the copy keeps its
                        // own address in the tree instead of taking the source's.
                        if (isCopy) {
                            break;
                        }
                        IsValidNode = this.LocationID.FromXml(node, "", isCopy, sendNotifications);
                        if ((IsValidNode == false)) return IsValidNode;
                        break;
                    }
                    case ("RoomLocationID"):
                    case ("RoomLocationID_LocationID"): {
                        if (isCopy) {
                            break;
                        }
                        IsValidNode = this.RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if ((IsValidNode == false)) return IsValidNode;
                        break;
                    }
                    default: {
                        this._UnknownNodes.Add(node);
                        break; // default
                    }
                }
            }
            if(sendNotifications == false) {
                this._SendNotification = true;
                this.OnPropertyChanged("CZalviroDelay");
            }
            return IsValidNode;
        }
        
        /// <summary>
        /// Clears the kept unknown items on this object and on both paths, so the next ToXml writes
        /// only the known data.
        /// </summary>
        public override void ClearExtraNodes() {
            this._UnknownNodes.Clear();
            this._UnknownAttributes.Clear();
            this.LocationID.ClearExtraNodes();
            this.RoomLocationID.ClearExtraNodes();
        }

        /// <summary>
        /// Allows 0, 1 and 2. EnableIncrement is 1, so the step test never rejects a value inside
        /// the range.
        /// </summary>
        protected static System.Boolean IsValidEnable(Byte enable) {
            Boolean IsValid = true;
            if (enable < EnableMin || enable > EnableMax) {
                IsValid = false;
            }
            else if ((enable % EnableIncrement) != 0 && enable != 2) {
                IsValid = false;
            }
            return IsValid;
        }

        /// <summary>
        /// Works in whole thousandths to avoid decimal remainders. For example, 1500 gives 1500000,
        /// and 1500000 % 500000 = 0, so it is valid. 1250 leaves 250000 and is refused.
        /// Convert.ToInt64 rounds, so 1000.0004 counts as 1000.
        /// </summary>
        protected static System.Boolean IsValidDelayTime(Decimal delaytime) {
            Boolean IsValid = true;
            if (Convert.ToInt64(delaytime * 1000) < Convert.ToInt64(DelayTimeMin * 1000) || Convert.ToInt64(delaytime * 1000) > Convert.ToInt64(DelayTimeMax * 1000)) {
                IsValid = false;
            }
            else if ((Convert.ToInt64(delaytime * 1000) % Convert.ToInt64(DelayTimeIncrement * 1000)) != 0 && delaytime != DelayTimeMax) { 
                IsValid = false;
            }
            return IsValid;
        }
        
        public System.Boolean LocationIDEquals(CLocationID other) {
            return this.LocationID.Equals(other);
        }
        
        public System.Boolean RoomLocationIDEquals(CLocationID other) {
            return this.RoomLocationID.Equals(other);
        }

        /// <summary>
        /// GetObject calls this when the query is longer than LocationID and begins with it. The
        /// rest of the lookup is handed to RoomLocationID's GetObject.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid) {
            CBaseObject Ret = null;
            if (Ret == null) {
                Ret = this.RoomLocationID.GetObject(locationid);
            }
            return Ret;
        }

        /// <summary>
        /// Hands the room lookup to LocationID's GetRoomObject.
        /// </summary>
        protected override System.Object GetRoomObjectFromChild(CLocationID roomlocationid) {
            System.Object Ret = null;
            if (Ret == null) {
                Ret = this.LocationID.GetRoomObject(roomlocationid);
            }
            return Ret;
        }
        
        public void ExtInitializer() {
            // None;
        }
    }
}
