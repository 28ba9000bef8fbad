/*
 * Represents a signal generator channel that holds frequency, generator type, enable flag, name
 * and amplitude, plus a location path, a room location path and an array of CFVDimension children.
 * Each scalar is clamped to static limits and checked by a validator before it is stored. Callers
 * address objects in a tree by CLocationID paths: GetObject matches this object's path as a prefix
 * and otherwise descends into children. The value accessors then read or write a property chosen
 * by numeric property id, and they delegate to the resolved object when it is not this type. Room
 * and stack variants do the same over RoomLocationID and the children's stack paths.
 * SetLocationNodes should run before SetRoomLocationNodes, because the room path reuses the last
 * node of LocationID, and ToXml and FromXml round-trip the object while keeping unrecognised
 * attributes and elements so they are written back.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CSignalGenerator : CBaseObject, IChannel
    {
        /// <summary>
        /// Gives Name and the FVDimensions array non-null starting values, then applies the
        /// defaults through the property setters and runs ExtInitializer; a new instance has no
        /// FVDimension children.
        /// </summary>
        public CSignalGenerator()
            : base()
        {
            Name = string.Empty;
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];

            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Copy constructor: this() first builds a default instance, then SetValues overwrites
        /// every property from the source and copies each FVDimension into a new object.
        /// ExtInitializer therefore runs twice, once inside this() and once here.
        /// </summary>
        public CSignalGenerator(CSignalGenerator signalgenerator)
            : this()
        {
            SetValues(signalgenerator);
            ExtInitializer();
        }

        /// <summary>
        /// Builds a default-valued instance, then calls ToXml, which appends that instance's XML as
        /// a new child element of rootNode, named from name as ToXml describes.
        /// </summary>
        public CSignalGenerator(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name, 0);
        }

        /// <summary>
        /// Fixed type tag. SetRoomObjectByParent checks a candidate's DataType in the same way to
        /// decide whether it may be attached as a child.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.SignalGenerator;
            }
        }

        /// <summary>
        /// Setter pattern shared by the numeric properties: clamp into FrequencyMin..FrequencyMax,
        /// then store only if IsValidFrequency accepts the clamped value. Example: 25000 is clamped
        /// to 20000 and stored, while 1000.005 is in range but off the 0.01 step, so the old value
        /// stays. PropertyChanged is raised whenever the incoming value differs from the stored
        /// one, even when nothing was stored.
        /// </summary>
        [MacroEnabled(EMacroControlType.Spin)]
        [DisplayName("Frequency")]
        public virtual decimal Frequency
        {
            get
            {
                return _Frequency;
            }
            set
            {
                if (value != _Frequency)
                {
                    decimal newValue = value;
                    if (newValue > FrequencyMax)
                        newValue = FrequencyMax;
                    if (newValue < FrequencyMin)
                        newValue = FrequencyMin;
                    if (IsValidFrequency(newValue))
                        _Frequency = newValue;
                    OnPropertyChanged("Frequency");
                }
            }
        }
        /// <summary>
        /// Same clamp-then-validate pattern with limits 1 to 5: 0 becomes 1 and 9 becomes 5, so
        /// every byte ends up stored as some value in that range.
        /// </summary>
        public virtual byte SignalGeneratorType
        {
            get
            {
                return _SignalGeneratorType;
            }
            set
            {
                if (value != _SignalGeneratorType)
                {
                    byte newValue = value;
                    if (newValue > SignalGeneratorTypeMax)
                        newValue = SignalGeneratorTypeMax;
                    if (newValue < SignalGeneratorTypeMin)
                        newValue = SignalGeneratorTypeMin;
                    if (IsValidSignalGeneratorType(newValue))
                        _SignalGeneratorType = newValue;
                    OnPropertyChanged("SignalGeneratorType");
                }
            }
        }

        /// <summary>
        /// Clamped to 0..2 before validation, so any value above 2 is stored as 2.
        /// </summary>
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte Enable
        {
            get
            {
                return _Enable;
            }
            set
            {
                if (value != _Enable)
                {
                    byte newValue = value;
                    if (newValue > EnableMax)
                        newValue = EnableMax;
                    if (newValue < EnableMin)
                        newValue = EnableMin;
                    if (IsValidEnable(newValue))
                        _Enable = newValue;
                    OnPropertyChanged("Enable");
                }
            }
        }
        /// <summary>
        /// No clamping here: a null or a string longer than NameMax (64) characters fails
        /// IsValidName and leaves the previous name, though PropertyChanged still fires.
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
                    string newValue = value;
                    if (IsValidName(newValue))
                        _Name = newValue;
                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Clamped into -60..20 before validation, so -75 is stored as -60 and 30 as 20. Fractional
        /// values inside the range, such as -3.5, are accepted.
        /// </summary>
        public virtual decimal Amplitude
        {
            get
            {
                return _Amplitude;
            }
            set
            {
                if (value != _Amplitude)
                {
                    decimal newValue = value;
                    if (newValue > AmplitudeMax)
                        newValue = AmplitudeMax;
                    if (newValue < AmplitudeMin)
                        newValue = AmplitudeMin;
                    if (IsValidAmplitude(newValue))
                        _Amplitude = newValue;
                    OnPropertyChanged("Amplitude");
                }
            }
        }

        /// <summary>
        /// Stores the reference as given, without validation or copying. SetValues instead copies
        /// into the existing instance, so an object built by the constructors keeps its own
        /// CLocationID.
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
        /// <summary>
        /// Path of this object in the room tree. GetRoomObject and SetRoomObject match against it,
        /// and SetRoomLocationNodes rebuilds it from a parent path.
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
        /// A null assignment is ignored. Otherwise the array is taken by reference and
        /// _FVDimensionsCount is resynchronised to its length; ToXml relies on that count when it
        /// writes the count attribute and iterates the children.
        /// </summary>
        public CFVDimension[] FVDimensions
        {
            get
            {
                return _FVDimensions;
            }
            set
            {
                if (value == null)
                    return;

                _FVDimensions = value;
                _FVDimensionsCount = (uint)value.Length;

                OnPropertyChanged("FVDimensions");
            }
        }

        /// <summary>
        /// Backing fields. Mutators in this class keep _FVDimensionsCount equal to
        /// _FVDimensions.Length. FromXml reads the count from the XML attribute and sizes the array
        /// to match when it reaches the FVDimensions element.
        /// </summary>
        decimal _Frequency;
        byte _SignalGeneratorType;
        byte _Enable;
        string _Name;
        decimal _Amplitude;
        CFVDimension[] _FVDimensions;
        uint _FVDimensionsCount;
        /// <summary>
        /// Location identifiers start as fresh instances, so SetDefaultValues and SetValues can
        /// call into them straight after construction.
        /// </summary>
        CLocationID _LocationID = new CLocationID();
        CLocationID _RoomLocationID = new CLocationID();

        /// <summary>
        /// Per-property metadata: each of the five properties has Max, Min, Default, Increment,
        /// Precision, ReadOnly, ArrayCount, Description and PropertyID. The setters clamp to
        /// Max/Min, the validators repeat the same bounds, and the PropertyID values are the
        /// numbers switched on in GetValue and SetValue.
        /// </summary>
        public static decimal FrequencyMax { get {return 20000.000M; } }
        public static decimal FrequencyMin { get {return 20.000M; } }
        public static decimal FrequencyDefault { get {return 1000.000M; } }
        public static decimal FrequencyIncrement { get {return 0.010M; } }
        public static byte FrequencyPrecision { get {return 2;} }
        public static bool FrequencyReadOnly { get {return false; } }
        public static uint FrequencyArrayCount { get {return 0; } }
        public static string FrequencyDescription { get {return "Frequency will set the frequency level."; } }
        public static uint FrequencyPropertyID { get {return 29; } }
        public static byte SignalGeneratorTypeMax { get {return 5; } }
        public static byte SignalGeneratorTypeMin { get {return 1; } }
        public static byte SignalGeneratorTypeDefault { get {return 1; } }
        public static byte SignalGeneratorTypeIncrement { get {return 1; } }
        public static byte SignalGeneratorTypePrecision { get {return 1;} }
        public static bool SignalGeneratorTypeReadOnly { get {return false; } }
        public static uint SignalGeneratorTypeArrayCount { get {return 0; } }
        public static string SignalGeneratorTypeDescription { get {return "SignalGeneratorType will set the type of signal to generate. 1 = tone, 2 = white noise, 3 = pink noise, 4 = Swept Sine."; } }
        public static uint SignalGeneratorTypePropertyID { get {return 80; } }
        public static byte EnableMax { get {return 2; } }
        public static byte EnableMin { get {return 0; } }
        public static byte EnableDefault { get {return 0; } }
        public static byte EnableIncrement { get {return 1; } }
        public static byte EnablePrecision { get {return 1;} }
        public static bool EnableReadOnly { get {return false; } }
        public static uint EnableArrayCount { get {return 0; } }
        public static string EnableDescription { get {return "Enable will state whether or not to Enable the item."; } }
        public static uint EnablePropertyID { get {return 178; } }
        public static uint NameMax { get {return 64; } }
        public static uint NameMin { get {return 0; } }
        public static string NameDefault { get {return ""; } }
        public static uint NameIncrement { get {return 1; } }
        public static byte NamePrecision { get {return 1;} }
        public static bool NameReadOnly { get {return false; } }
        public static uint NameArrayCount { get {return 0; } }
        public static string NameDescription { get {return "Name is the user defined name that will be given to an object."; } }
        public static uint NamePropertyID { get {return 0; } }
        public static decimal AmplitudeMax { get {return 20.000M; } }
        public static decimal AmplitudeMin { get {return -60.000M; } }
        public static decimal AmplitudeDefault { get {return 0.000M; } }
        public static decimal AmplitudeIncrement { get {return 1.000M; } }
        public static byte AmplitudePrecision { get {return 2;} }
        public static bool AmplitudeReadOnly { get {return false; } }
        public static uint AmplitudeArrayCount { get {return 0; } }
        public static string AmplitudeDescription { get {return "Amplitude is the level of the signal generator"; } }
        public static uint AmplitudePropertyID { get {return 66129; } }

        /// <summary>
        /// Resets through the property setters, so clamping, validation and PropertyChanged
        /// notifications all apply; the literals match the *Default constants. Location IDs are
        /// reset in place rather than replaced. The child array is recreated empty, so the loop
        /// below runs zero times while the count is zero.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Frequency = 1000.000M;
            SignalGeneratorType = 1;
            Enable = 0;
            Name = "";
            Amplitude = 0.000M;
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (int i = 0; i < _FVDimensions.Length; ++i)
            {
                FVDimensions[i] = new CFVDimension();
                FVDimensions[i].SetDefaultValues();
                FVDimensions[i].ObjectIndex = (uint)i;
            }
        }
        /// <summary>
        /// Does nothing unless obj is a CSignalGenerator. Scalars go through the setters, so source
        /// values are checked again. Location IDs are copied into this object's existing instances,
        /// and the child array is rebuilt with a new CFVDimension built from each source element.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            CSignalGenerator signalgenerator = obj as CSignalGenerator;
            if (signalgenerator == null)
                return;
            base.SetValues(signalgenerator);
            Frequency = signalgenerator.Frequency;
            SignalGeneratorType = signalgenerator.SignalGeneratorType;
            Enable = signalgenerator.Enable;
            Name = signalgenerator.Name;
            Amplitude = signalgenerator.Amplitude;
            LocationID.SetValues(signalgenerator.LocationID);
            RoomLocationID.SetValues(signalgenerator.RoomLocationID);
            // Sized from the source array, so the property setter also brings _FVDimensionsCount
            // up to date.
            FVDimensions = new CFVDimension[signalgenerator.FVDimensions.Length];
            for (int i = 0; i < FVDimensions.Length; ++i)
                FVDimensions[i] = new CFVDimension(signalgenerator.FVDimensions[i]);
        }
        /// <summary>
        /// other must be a CSignalGenerator (or derived type) and match on base equality, every
        /// scalar, both location IDs and the FVDimension elements in the same order. Two empty
        /// child arrays count as equal.
        /// </summary>
        public override bool Equals(object other)
        {
            CSignalGenerator signalgenerator = other as CSignalGenerator;
            return signalgenerator != null &&
                base.Equals(other) &&
                Frequency 					 == signalgenerator.Frequency &&
                SignalGeneratorType 		 == signalgenerator.SignalGeneratorType &&
                Enable 						 == signalgenerator.Enable &&
                Name 						 == signalgenerator.Name &&
                Amplitude 					 == signalgenerator.Amplitude &&
                LocationID.Equals(signalgenerator.LocationID) &&
                RoomLocationID.Equals(signalgenerator.RoomLocationID) &&
                FVDimensionsEquals(signalgenerator._FVDimensions) &&
                true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return  base.IsValid() ||
                IsValidFrequency(Frequency) ||
                IsValidSignalGeneratorType(SignalGeneratorType) ||
                IsValidEnable(Enable) ||
                IsValidName(Name) ||
                IsValidAmplitude(Amplitude);
        }

        /// <summary>
        /// Builds this object's path as the parent path plus one node made of ObjectIndex and the
        /// SignalGenerator type tag; for example, parent [A, B] gives [A, B, self]. The parent
        /// array is copied, not modified. With null nodes or addNode false, LocationID is left
        /// untouched, and children are not updated here.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            if (addNode)
            {
                CIDNode node = new CIDNode()  { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.SignalGenerator };
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; ++i)
                    newNodes[i] = nodes[i];
                newNodes[newNodes.Length - 1] = node;
                // The node array is replaced rather than extended, so calling again with the same
                // parent path gives the same result.
                LocationID.IDNode = newNodes;
            }
        }

        /// <summary>
        /// Treats LocationID as a prefix: if each node of this object's path equals the matching
        /// node of locationid, an equal-length query returns this and a longer one is resolved by
        /// GetObjectFromChild. Example: with own path [A, B], query [A, B, C] descends, and [A, X,
        /// C] or [A] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null)
                return obj;

            CLocationID myLocationID = LocationID;

            if (myLocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool isParent = true;
                for (ushort i = 0; i < myLocationID.IDNode.Length; ++i)
                if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    isParent = false;
                    break;
                }

                if (isParent)
                if (locationid.IDNode.Length > myLocationID.IDNode.Length)
                {
                    obj = GetObjectFromChild(locationid);
                }
                else
                {
                    obj = this;
                }
            }

            return obj;
        }

        /// <summary>
        /// Copies obj's values into the addressed object. On an exact LocationID match they go into
        /// this object, otherwise into whatever GetObject resolves. Returns false for a null or
        /// unresolved locationid, and the result does not show whether SetValues accepted obj's
        /// type.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool set = false;
            if (locationid != null)
            {
                if (locationid.Equals(LocationID))
                {
                    SetValues(obj);
                    set = true;
                }
                else
                {
                    CBaseObject o = GetObject(locationid);
                    if (o != null)
                    {
                        o.SetValues(obj);
                        set = true;
                    }
                }
            }
            return set;
        }

        /// <summary>
        /// Room-tree counterpart of SetObject: it matches RoomLocationID first, then falls back to
        /// GetRoomObject, which searches the FVDimension children.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool set = false;
            if (roomlocationid != null)
            {
                if (roomlocationid.Equals(RoomLocationID))
                {
                    SetValues(obj);
                    set = true;
                }
                else
                {
                    CBaseObject o = GetRoomObject(roomlocationid);
                    if (o != null)
                    {
                        o.SetValues(obj);
                        set = true;
                    }
                }
            }
            return set;
        }

        /// <summary>
        /// Resolves the target with GetObject, then uses dynamic dispatch. If the target is a
        /// CSignalGenerator, the property id picks one of this instance's five properties and an
        /// unknown id yields null. Any other target answers through its own GetValue, and a null
        /// target yields null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;
            dynamic o = GetObject(locationid);

            if (o != null)
                if (o is CSignalGenerator)
                {
                    switch (propertyid)
                    {
                        case 29: value = Frequency; break;
                        case 80: value = SignalGeneratorType; break;
                        case 178: value = Enable; break;
                        case 0: value = Name; break;
                        case 66129: value = Amplitude; break;
                    }
                }
                else
                    value = o.GetValue(locationid, propertyid);
            return value;
        }
        /// <summary>
        /// Same as GetValue but resolved through GetRoomObject, so the target is this object when
        /// the room path matches, or else an FVDimension child.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;
            dynamic o = GetRoomObject(roomlocationid);

            if (o != null)
                if (o is CSignalGenerator)
                {
                    switch (propertyid)
                    {
                        case 29: value = Frequency; break;
                        case 80: value = SignalGeneratorType; break;
                        case 178: value = Enable; break;
                        case 0: value = Name; break;
                        case 66129: value = Amplitude; break;
                    }
                }
                else
                    value = o.GetRoomValue(roomlocationid, propertyid);
            return value;
        }
        /// <summary>
        /// Resolved through GetStackObject, which looks only in the FVDimension children and never
        /// returns this object itself.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object value = null;
            dynamic o = GetStackObject(stacklocationid);

            if (o != null)
                if (o is CSignalGenerator)
                {
                    switch (propertyid)
                    {
                        case 29: value = Frequency; break;
                        case 80: value = SignalGeneratorType; break;
                        case 178: value = Enable; break;
                        case 0: value = Name; break;
                        case 66129: value = Amplitude; break;
                    }
                }
                else
                    value = o.GetStackValue(stacklocationid, propertyid);
            return value;
        }

        /// <summary>
        /// Values are converted with Convert using en-US culture, so the string "1000.5" parses as
        /// 1000.5 whatever the machine culture is; conversion exceptions propagate to the caller.
        /// The converted value then passes through the property setter and may be clamped or
        /// rejected, yet set is still true. Unknown property ids fall through to base.SetValue.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool set = false;
            dynamic o = GetObject(locationid);

            if (o != null)
                if (o is CSignalGenerator)
                {
                    switch (propertyid)
                    {
                        case 29: Frequency = Convert.ToDecimal(value, new CultureInfo("en-US")); set = true; break;
                        case 80: SignalGeneratorType = Convert.ToByte(value, new CultureInfo("en-US")); set = true; break;
                        case 178: Enable = Convert.ToByte(value, new CultureInfo("en-US")); set = true; break;
                        case 0: Name = Convert.ToString(value, new CultureInfo("en-US")); set = true; break;
                        case 66129: Amplitude = Convert.ToDecimal(value, new CultureInfo("en-US")); set = true; break;
                        default: set = base.SetValue(locationid, propertyid, value); break;
                    }
                }
                else
                    set = o.SetValue(locationid, propertyid, value);
            return set;
        }
        /// <summary>
        /// Room-path variant of SetValue with the same conversion and clamping, falling back to
        /// base.SetRoomValue for unknown ids.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool set = false;
            dynamic o = GetRoomObject(roomlocationid);

            if (o != null)
                if (o is CSignalGenerator)
                {
                    switch (propertyid)
                    {
                        case 29: Frequency = Convert.ToDecimal(value, new CultureInfo("en-US")); set = true; break;
                        case 80: SignalGeneratorType = Convert.ToByte(value, new CultureInfo("en-US")); set = true; break;
                        case 178: Enable = Convert.ToByte(value, new CultureInfo("en-US")); set = true; break;
                        case 0: Name = Convert.ToString(value, new CultureInfo("en-US")); set = true; break;
                        case 66129: Amplitude = Convert.ToDecimal(value, new CultureInfo("en-US")); set = true; break;
                        default: set = base.SetRoomValue(roomlocationid, propertyid, value); break;
                    }
                }
                else
                    set = o.SetRoomValue(roomlocationid, propertyid, value);
            return set;
        }
        /// <summary>
        /// Stack-path variant of SetValue, resolved through GetStackObject, falling back to
        /// base.SetStackValue for unknown ids.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool set = false;
            dynamic o = GetStackObject(stacklocationid);

            if (o != null)
                if (o is CSignalGenerator)
                {
                    switch (propertyid)
                    {
                        case 29: Frequency = Convert.ToDecimal(value, new CultureInfo("en-US")); set = true; break;
                        case 80: SignalGeneratorType = Convert.ToByte(value, new CultureInfo("en-US")); set = true; break;
                        case 178: Enable = Convert.ToByte(value, new CultureInfo("en-US")); set = true; break;
                        case 0: Name = Convert.ToString(value, new CultureInfo("en-US")); set = true; break;
                        case 66129: Amplitude = Convert.ToDecimal(value, new CultureInfo("en-US")); set = true; break;
                        default: set = base.SetStackValue(stacklocationid, propertyid, value); break;
                    }
                }
                else
                    set = o.SetStackValue(stacklocationid, propertyid, value);
            return set;
        }

        /// <summary>
        /// Copy through the copy constructor, which also builds new FVDimension children.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CSignalGenerator(this);
        }

        /// <summary>
        /// Returns this on an exact RoomLocationID match. Otherwise it asks each FVDimension in
        /// array order and returns the first non-null result, or null if none match.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject o = null;

            if (RoomLocationID.Equals(locationid))
                o = this;

            if (o == null)
                foreach (CFVDimension obj in _FVDimensions)
                {
                    o = obj.GetRoomObject(locationid);
                    if (o != null)
                        break;
                }

            return o;
        }
        /// <summary>
        /// When parentlocationid is this object's room path, only an FVDimension is accepted. A
        /// copy of it, not obj itself, is appended, given room nodes derived from this object's
        /// path, and counted; any other type under a matching parent is refused. For a non-matching
        /// parent, the request is offered to each child in order until one accepts. A null obj
        /// returns false.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool set = false;
            if (obj == null)
                return false;

            if (RoomLocationID.Equals(parentlocationid))
            {
                if (!set)
                if (obj.DataType == Constants.EDataType.FVDimension)
                {
                    // Grows the array by one slot and puts the copy at the new last index; for
                    // example, two children become three, with the new one at index 2.
                    Array.Resize(ref _FVDimensions, _FVDimensions.Length + 1);
                    _FVDimensions[_FVDimensions.Length - 1] = new CFVDimension((CFVDimension)obj);

                    // Uses the same arguments that SetRoomLocationNodes passes to existing
                    // children, so the new child's room path is built the same way.
                    _FVDimensions[_FVDimensions.Length-1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    _FVDimensionsCount = (uint)_FVDimensions.Length;
                    set = true;
                }
            }
            else
            if (!set)
            {
                foreach (CFVDimension o in _FVDimensions)
                {
                    set = o.SetRoomObjectByParent(parentlocationid, obj);
                    _FVDimensionsCount = (uint)_FVDimensions.Length;
                    if (set)
                        break;
                }
            }

            return set;
        }
        /// <summary>
        /// When this object is the parent, removes every FVDimension whose RoomLocationID equals
        /// rmlocationid, duplicates included, by building a new filtered array and resyncing the
        /// count; it returns false if none match. Otherwise the request goes down to each child
        /// until one reports a removal.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool removed = false;
            if (RoomLocationID.Equals(parentlocationid))
            {
                if (_FVDimensions.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _FVDimensions = _FVDimensions.Where(x => !x.RoomLocationID.Equals(rmlocationid)).Select(y => y).ToArray();
                    _FVDimensionsCount = (uint)_FVDimensions.Length;
                    removed = true;
                }
            }
            else
            if (!removed)
            {
                    foreach (CFVDimension o in _FVDimensions)
                    {
                        removed = o.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (removed)
                            break;
                    }
            }
            return removed;
        }

        /// <summary>
        /// Builds RoomLocationID as the given parent path plus the last node of LocationID, so
        /// LocationID must already have at least one node when addNode is true. Example: parent [R]
        /// and LocationID [A, B, S] give [R, S]. The new path is then pushed to every non-null
        /// child.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] newNodes = nodes;
            if (addNode)
                newNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();

            RoomLocationID.IDNode = newNodes;
            foreach (CFVDimension obj in _FVDimensions)
                if (obj != null)
                    obj.SetRoomLocationNodes(newNodes, true, true);
        }
        /// <summary>
        /// Only forwards the stack path to non-null children; this object keeps no stack location
        /// of its own.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            foreach (CFVDimension obj in _FVDimensions)
                if (obj != null)
                    obj.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Searches the FVDimension children in order and returns the first match, or null.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
                foreach (CFVDimension o in _FVDimensions)
                {
                    obj = o.GetStackObject(locationid);
                    if (obj != null)
                        break;
                }

            return obj;
        }
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool set = false;
            if (stacklocationid == null)
                return set;
            return set;
        }

        /// <summary>
        /// Lets the base class act first. Then either location ID that equals locationid is
        /// replaced with a fresh empty CLocationID. Finally the call is forwarded to every child
        /// with the same exactMatch flag, and the children stay in the array.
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

            for (int i = 0; i < FVDimensions.Length; ++i)
                FVDimensions[i].RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// Name-based setter with direct casts: the boxed value must be exactly the property's
        /// type, so a boxed int for Frequency throws InvalidCastException instead of converting.
        /// Scalars pass through the setters, while the object-valued properties are stored by
        /// reference. Returns true for names handled here, otherwise whatever the base returns.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool set = true;
            switch (name)
            {
                case "Frequency": Frequency = (decimal)(obj); break;
                case "SignalGeneratorType": SignalGeneratorType = (byte)(obj); break;
                case "Enable": Enable = (byte)(obj); break;
                case "Name": Name = (string)(obj); break;
                case "Amplitude": Amplitude = (decimal)(obj); break;
                case "LocationID": LocationID = (CLocationID)(obj); break;
                case "RoomLocationID": RoomLocationID = (CLocationID)(obj); break;
                case "FVDimensions": FVDimensions = (CFVDimension[])(obj); break;
                default: set = base.SetObjectProperty(name, obj); break;
            }
            return set;
        }
        /// <summary>
        /// Mirror of SetObjectProperty. LocationID, RoomLocationID and FVDimensions are returned by
        /// reference, so callers can change them in place.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Frequency": return Frequency;
                case "SignalGeneratorType": return SignalGeneratorType;
                case "Enable": return Enable;
                case "Name": return Name;
                case "Amplitude": return Amplitude;
                case "LocationID": return LocationID;
                case "RoomLocationID": return RoomLocationID;
                case "FVDimensions": return FVDimensions;
                default: return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Builds the whole element before attaching it, so on a false return rootNode is left
        /// unchanged. Order of writing: XmlArrayIndex, base.ToXml on the new element, the five
        /// scalar attributes, the stored unknown attributes, both location IDs, _FVDimensionsCount,
        /// an FVDimensions wrapper whose children carry their array index, then the stored unknown
        /// elements. An ArgumentException raised while building becomes false.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index= 0)
        {
            if (rootNode == null)
                return false;

            bool valid;
            try
            {
                // With a prefix, the element name is combined with it; for example, name "Main"
                // gives "Main_SignalGenerator".
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "SignalGenerator" : name + "_SignalGenerator");
                node.SetAttributeValue("XmlArrayIndex", index);
                valid = base.ToXml(ref node);
                if (!valid)
                    return valid;

                node.SetAttributeValue("Frequency", Frequency); 
                node.SetAttributeValue("SignalGeneratorType", SignalGeneratorType); 
                node.SetAttributeValue("Enable", Enable); 
                node.SetAttributeValue("Name", Name); 
                node.SetAttributeValue("Amplitude", Amplitude); 
                // Attributes that FromXml did not recognise are written back, so unknown data
                // survives a load and save.
                foreach (XAttribute unknownAttribute in _UnknownAttributes)
                    node.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
                if (LocationID != null)
                {
                    valid = LocationID.ToXml(ref node, "LocationID");
                    if (!valid)
                        return valid;
                }
                if (RoomLocationID != null)
                {
                    valid = RoomLocationID.ToXml(ref node, "RoomLocationID");
                    if (!valid)
                        return valid;
                }

                // The count is written even when zero; in that case the wrapper element is
                // omitted. Null slots are skipped.
                node.SetAttributeValue("_FVDimensionsCount", _FVDimensionsCount); 
                if (_FVDimensionsCount > 0)
                {
                    XElement childrenNode = new XElement("FVDimensions");
                    for (uint i = 0; i < _FVDimensionsCount; ++i)
                        if (FVDimensions[i] != null)
                        {
                            valid = FVDimensions[i].ToXml(ref childrenNode, "FVDimensions", i);
                            if (!valid)
                                return valid;
                        }
                    node.Add(childrenNode);
                }
                foreach (XElement unknownNode in _UnknownNodes)
                    node.Add(unknownNode);

                rootNode.Add(node);
            }
            catch (ArgumentException)
            { valid = false; }

            return valid;
        }
        /// <summary>
        /// Reads attributes first, then child elements, so the _FVDimensionsCount attribute is
        /// known before the FVDimensions element sizes the array. Blank attribute values are
        /// skipped and the current value kept. Other values are parsed with en-US culture and
        /// passed through the setters, so out-of-range numbers are clamped. With isCopy, Name and
        /// both location IDs are not loaded.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) 
                return false;

            bool valid = true;
            uint index = 0;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With sendNotifications false, PropertyChanged is suppressed while values load, and
            // one "CSignalGenerator" notification is raised at the end instead.
            if (!sendNotifications)
                this._SendNotification = false;
            foreach (XAttribute attribute in rootNode.Attributes())
                switch (attribute.Name.LocalName) {
                        case "Frequency": 
                            if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                                Frequency = Convert.ToDecimal(attribute.Value, new CultureInfo("en-US")); 
                            break;
                        case "SignalGeneratorType": 
                            if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                                SignalGeneratorType = Convert.ToByte(attribute.Value, new CultureInfo("en-US")); 
                            break;
                        case "Enable": 
                            if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                                Enable = Convert.ToByte(attribute.Value, new CultureInfo("en-US")); 
                            break;
                        case "Name": 
                            if (!isCopy)
                            if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                                Name = Convert.ToString(attribute.Value, new CultureInfo("en-US")); 
                            break;
                        case "Amplitude": 
                            if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                                Amplitude = Convert.ToDecimal(attribute.Value, new CultureInfo("en-US")); 
                            break;
                        case "_FVDimensionsCount": 
                            if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                                _FVDimensionsCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US")); 
                            break;
                        case "XmlArrayIndex":
                            if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                                index = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                            break;
                    default:
                        _UnknownAttributes.Add(attribute);
                        break;

                    }
            foreach (XElement node in rootNode.Elements())
                switch (node.Name.LocalName) {
                        case "BaseObject":
                        case "BaseObject_BaseObject":
                            // Base-class data comes from a nested BaseObject element under either
                            // name form; a failure there stops the load.
                            valid = base.FromXml(node, "", isCopy, sendNotifications);
                            if (!valid)
                                return valid;
                            break;
                        case "LocationID":
                        case "LocationID_LocationID":
                            if (!isCopy)
                            {
                            valid = LocationID.FromXml(node, "", isCopy, sendNotifications);
                            if (!valid)
                                return valid;
                            }
                            break;
                        case "RoomLocationID":
                        case "RoomLocationID_LocationID":
                            if (!isCopy)
                            {
                            valid = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                            if (!valid)
                                return valid;
                            }
                            break;
                        case "FVDimensions":
                        case "FVDimensions_FVDimension":
                            // Fails if the count attribute promises more children than the element
                            // holds, for example count 3 with two child elements. An existing
                            // array of a different length is replaced by one with count empty
                            // slots.
                            if (_FVDimensionsCount > node.Elements().Count())
                                return false;
                            if (FVDimensions.Length != _FVDimensionsCount)
                                FVDimensions = new CFVDimension[_FVDimensionsCount];
                            foreach (XElement childNode in node.Elements())
                            { 
                                switch (childNode.Name.LocalName)
                                {
                                    case "FVDimensions":
                                    case "FVDimensions_FVDimension":
                                        // Each child is placed by its own XmlArrayIndex, not by
                                        // document order. An index at or past the array length
                                        // fails the load, and an empty slot gets a new
                                        // CFVDimension before it is read.
                                        index = Convert.ToUInt32(childNode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                        if (index >= FVDimensions.Length)
                                            return false;
                                        if (FVDimensions[index] == null)
                                            FVDimensions[index] = new CFVDimension();
                                        valid = FVDimensions[index].FromXml(childNode, "", isCopy, sendNotifications);
                                        if (!valid)
                                            return valid;
                                        break;
                                    default:
                                        // Unrecognised elements inside the wrapper are kept too;
                                        // ToXml adds them directly under this object's element,
                                        // not inside the wrapper.
                                        _UnknownNodes.Add(childNode);
                                        break;
                                }
                            }
                            break;
                        default:
                            _UnknownNodes.Add(node);
                            break;
                        }
            if (!sendNotifications)
            {
                this._SendNotification = true;
                OnPropertyChanged("CSignalGenerator");
            }
            return valid;
        }
        /// <summary>
        /// Drops the unknown attributes and elements kept for round-tripping, both here and in the
        /// two location IDs, so the next ToXml writes only recognised data. FVDimension children
        /// are not cleared by this method.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
        }

        /// <summary>
        /// Works on the value times 1000 as an integer, which must lie in 20000..20000000 and be a
        /// multiple of 10, matching the 0.01 step. Example: 1000.01 gives 1000010, valid; 1000.015
        /// gives 1000015, remainder 5, invalid; 19.99 gives 19990, below range.
        /// </summary>
        protected static bool IsValidFrequency(decimal frequency)
        {
            bool valid = true;
            if ((Convert.ToInt64(frequency*1000M) < Convert.ToInt64(20000 * 1000M/1000M)) || (Convert.ToInt64(frequency*1000M) > Convert.ToInt64(20000000 * 1000M/1000M)))
            {
                valid = false;
            }
            else if (Convert.ToInt64(frequency*1000M) % Convert.ToInt64(10 * 1000M/1000M ) != 0)
            {
                if (frequency != 20000000M/1000M)
                    valid = false;
            }
            return valid;
        }
        /// <summary>
        /// Accepts 1 through 5, the same bounds as SignalGeneratorTypeMin and
        /// SignalGeneratorTypeMax.
        /// </summary>
        protected static bool IsValidSignalGeneratorType(byte signalgeneratortype)
        {
            bool valid = true;
            if ((signalgeneratortype < 1) || (signalgeneratortype > 5))
            {
                valid = false;
            }
            else if ((signalgeneratortype - 1) % 1 != 0)
            {
                if (signalgeneratortype != 5)
                    valid = false;
            }
            return valid;
        }
        /// <summary>
        /// Accepts 0 through 2, matching EnableMin and EnableMax.
        /// </summary>
        protected static bool IsValidEnable(byte enable)
        {
            bool valid = true;
            if ((enable < 0) || (enable > 2))
            {
                valid = false;
            }
            else if (enable % 1 != 0)
            {
                if (enable != 2)
                    valid = false;
            }
            return valid;
        }
        /// <summary>
        /// Rejects null and strings longer than 64 characters (NameMax). The empty string, which is
        /// the default, is valid.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool valid = true;
            if ((name == null) || (name.Length < 0) || (name.Length > 64))
            {
                valid = false;
            }
            return valid;
        }
        /// <summary>
        /// Range check against -60 and 20, matching AmplitudeMin and AmplitudeMax; fractional
        /// amplitudes inside the range pass.
        /// </summary>
        protected static bool IsValidAmplitude(decimal amplitude)
        {
            bool valid = true;
            if ((amplitude < -60000M/1000M) || (amplitude > 20000M/1000M))
            {
                valid = false;
            }
            else if (((int)amplitude - -60) % 1 != 0)
            {
                if ((int)amplitude != 20000M/1000M)
                    valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Replaces the child array with _FVDimensionsCount new default CFVDimension objects and
        /// discards the existing children; unlike the property setter, it raises no
        /// PropertyChanged.
        /// </summary>
        private void SetFVDimensionsArray()
        {
            _FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (uint i = 0; i < _FVDimensionsCount; ++i)
                _FVDimensions[i] = new CFVDimension();
        }

        /// <summary>
        /// Thin wrappers over CLocationID.Equals for the two identifiers.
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
        /// Order-sensitive element comparison: false for null or a length mismatch, true for two
        /// empty arrays, otherwise it stops at the first unequal pair. Equals passes the other
        /// object's backing array.
        /// </summary>
        public bool FVDimensionsEquals(CFVDimension[] other)
        {
            bool isEqual = true;
            if (other == null || FVDimensions.Length != other.Length)
                return false;

            for (int i = 0; i < other.Length; ++i)
            {
                isEqual = FVDimensions[i].Equals(other[i]);
                if (!isEqual)
                    break;
            }
            return isEqual;
        }

        /// <summary>
        /// GetObject calls this once the query path is known to extend this object's path. It asks
        /// RoomLocationID first, then each FVDimension in order, and returns the first non-null hit
        /// or null.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
                obj = RoomLocationID.GetObject(locationid);
            if (obj == null)
            {
                for (int i = 0; i < _FVDimensions.Length; ++i)
                {
                    obj = FVDimensions[i].GetObject(locationid);
                    if (obj != null)
                        break;
                }
            }
            return obj;
        }
        /// <summary>
        /// Room-side mirror of GetObjectFromChild: asks LocationID's GetRoomObject first, then each
        /// FVDimension, and the first non-null result wins.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object value = null;
            if (value == null)
                value = LocationID.GetRoomObject(roomlocationid);
            if (value == null)
            {
                for (int i = 0; i < _FVDimensions.Length; ++i)
                {
                    value = FVDimensions[i].GetRoomObject(roomlocationid);
                    if (value != null)
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// Hook run at the end of the parameterless and copy constructors. Its body is empty, so
        /// code added here affects every construction path, and it runs twice when an object is
        /// copied.
        /// </summary>
        public void ExtInitializer()
        {
        }
        }
}
