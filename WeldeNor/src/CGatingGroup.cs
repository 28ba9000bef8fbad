/*
 * Holds one gating group's configuration, made of a name, mic-gating settings, ducker settings and
 * a NOM flag, together with child FVDimension objects and several location IDs. It exposes all of
 * this through the shared CBaseObject interface. Scalar setters clamp or validate their input and
 * raise PropertyChanged, and the generic accessors map numeric property IDs or property names onto
 * those same setters. Lookups by location go from this object down into the FVDimension children,
 * using separate room and stack paths that SetRoomLocationNodes and SetStackLocationNodes stamp
 * onto each child. ToXml and FromXml round-trip the whole tree, keeping unrecognised attributes
 * and elements so they are written back out.
 */
using static WeldeNor.Constants;
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Linq;

namespace WeldeNor
{
    /// <summary>
    /// The DataContract namespace is part of the serialized identity, so changing it would stop
    /// DataContractSerializer from reading data written under the current namespace.
    /// </summary>
    [DataContract(Namespace = "http://lanterex.com/schemas/DMS/Configuration/2018")]
    public class CGatingGroup : CBaseObject, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Name, written only when IsValidName accepts the value, so after
        /// construction it is non-null and at most 64 characters long.
        /// </summary>
        private string _Name;
        /// <summary>
        /// Holds whatever uint the LastMic setter receives, because the setter's range is the full
        /// uint range.
        /// </summary>
        private uint _LastMic;
        private byte _MaxMics;
        /// <summary>
        /// Holds 0, 1 or 2 once set through the property, because the setter caps larger values at
        /// 2.
        /// </summary>
        private byte _FirstMicPriorityEnable;
        /// <summary>
        /// Holds 0 or 1 once set through the property, because the setter caps larger values at 1.
        /// </summary>
        private byte _DuckerChairmanEnable;
        /// <summary>
        /// Kept between -60 and -12 inclusive by the clamp in the property setter.
        /// </summary>
        private decimal _DuckerAttenuation;
        private bool _NOM;
        /// <summary>
        /// Never null after construction: the constructor installs an empty array and the
        /// FVDimensions setter ignores null, so loops over this field need no null check.
        /// </summary>
        private CFVDimension[] _FVDimensions;
        /// <summary>
        /// Mirrors _FVDimensions.Length. The property setter, SetRoomObjectByParent and
        /// RemoveRoomObject refresh it, and ToXml uses it as the loop bound when writing children.
        /// FromXml writes the count read from the XML attribute into it before the array itself is
        /// rebuilt.
        /// </summary>
        private uint _FVDimensionsCount;
        /// <summary>
        /// Path of this group in the room hierarchy. SetRoomLocationNodes rewrites its IDNode, and
        /// room lookups and room-targeted writes compare against it.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();
        /// <summary>
        /// Path of this group in the stack hierarchy. SetStackLocationNodes rewrites its IDNode,
        /// and GetStackObject and SetStackObject compare against it.
        /// </summary>
        private CLocationID _StackLocationID = new CLocationID();
        /// <summary>
        /// Follows the same never-null rule as _FVDimensions: it starts empty and the property
        /// setter ignores null.
        /// </summary>
        private CLocationID[] _MicLocationIDs;
        /// <summary>
        /// Mirrors _MicLocationIDs.Length. It is kept in step by the MicLocationIDs setter and
        /// SetRoomObjectByParent, and it is read by ToXml.
        /// </summary>
        private uint _MicLocationIDsCount;
        private CLocationID _LastMicRoomLocationID = new CLocationID();

        /// <summary>
        /// The arrays are created empty before SetDefaultValues runs, so no code that walks them
        /// during defaulting meets a null array.
        /// </summary>
        public CGatingGroup()
        {
            Name = string.Empty;
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            _MicLocationIDsCount = 0;
            MicLocationIDs = new CLocationID[_MicLocationIDsCount];

            SetDefaultValues();
        }
        /// <summary>
        /// Copy constructor: it starts from defaults, then SetValues overwrites every field from
        /// the source, building new arrays instead of sharing the source's arrays.
        /// </summary>
        public CGatingGroup(CGatingGroup gatinggroup) : this()
        {
            SetValues(gatinggroup);
        }
        public CGatingGroup(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        /// <summary>
        /// Reported as GatingGroup; SetRoomLocationNodes stores this value as the Type of the node
        /// it appends for this group.
        /// </summary>
        public override EDataType DataType
        {
            get { return EDataType.GatingGroup; }
        }

        #region Property Attributes

        [DataMember]
        [Logable]
        public virtual string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // != binds tighter than ==, so this reads (value != _Name) == true. Assigning the
                // current value does nothing and raises no PropertyChanged.
                if (value != _Name == true)
                {
                    string name = value;

                    // A null or over-long name is dropped: the field keeps its old value, yet
                    // PropertyChanged is still raised below.
                    if (IsValidName(name) == true)
                    {
                        _Name = name;
                    }

                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Static metadata describing Name's limits, default and property ID. NameMax matches the
        /// 64-character limit that IsValidName enforces.
        /// </summary>
        public static uint NameMax { get { return 64; } }
        public static uint NameMin { get { return 0; } }
        public static string NameDefault { get { return ""; } }
        public static uint NameIncrement { get { return 1; } }
        public static byte NamePrecision { get { return 1; } }
        public static bool NameReadOnly { get { return false; } }
        public static uint NameArrayCount { get { return 0; } }
        public static string NameDescription { get { return @"Name is the user defined name that will be given to an object."; } }
        /// <summary>
        /// 0 is the ID that GetValue, GetRoomValue, GetStackValue and the SetValue family use for
        /// Name.
        /// </summary>
        public static uint NamePropertyID { get { return 0; } }

        [DataMember]
        [Logable]
        public virtual uint LastMic
        {
            get
            {
                return _LastMic;
            }
            set
            {
                // Same change test as Name: an unchanged value returns without notification.
                if (value != _LastMic == true)
                {
                    uint lastmic = value;

                    if (lastmic > uint.MaxValue) lastmic = uint.MaxValue;
                    if (lastmic < 0) lastmic = 0;
                    if (IsValidLastMic(lastmic) == true)
                    {
                        _LastMic = lastmic;
                    }

                    OnPropertyChanged("LastMic");
                }
            }
        }
        public static uint LastMicMax { get { return uint.MaxValue; } }
        public static uint LastMicMin { get { return 0; } }
        public static uint LastMicDefault { get { return 0; } }
        public static uint LastMicIncrement { get { return 1; } }
        public static byte LastMicPrecision { get { return 1; } }
        public static bool LastMicReadOnly { get { return false; } }
        public static uint LastMicArrayCount { get { return 0; } }
        public static string LastMicDescription { get { return @"LastMic selects last Mic on mode"; } }
        /// <summary>
        /// The switch cases in the Get and Set value methods use this same number, 124, for
        /// LastMic, so the two must be changed together.
        /// </summary>
        public static uint LastMicPropertyID { get { return 124; } }

        [DataMember]
        [Logable]
        public virtual byte MaxMics
        {
            get
            {
                return _MaxMics;
            }
            set
            {
                if (value != _MaxMics == true)
                {
                    byte maxmics = value;

                    if (maxmics > 255) maxmics = 255;
                    if (maxmics < 0) maxmics = 0;
                    if (IsValidMaxMics(maxmics) == true)
                    {
                        _MaxMics = maxmics;
                    }

                    OnPropertyChanged("MaxMics");
                }
            }
        }
        public static byte MaxMicsMax { get { return 255; } }
        public static byte MaxMicsMin { get { return 0; } }
        /// <summary>
        /// SetDefaultValues writes this default of 4 through the setter.
        /// </summary>
        public static byte MaxMicsDefault { get { return 4; } }
        public static byte MaxMicsIncrement { get { return 1; } }
        public static byte MaxMicsPrecision { get { return 1; } }
        public static bool MaxMicsReadOnly { get { return false; } }
        public static uint MaxMicsArrayCount { get { return 0; } }
        public static string MaxMicsDescription { get { return @"MaxMics selects the maximum number of microphones"; } }
        /// <summary>
        /// 125 is the ID that the value-access switches use for MaxMics.
        /// </summary>
        public static uint MaxMicsPropertyID { get { return 125; } }

        [DataMember]
        [Logable]
        public virtual byte FirstMicPriorityEnable
        {
            get
            {
                return _FirstMicPriorityEnable;
            }
            set
            {
                if (value != _FirstMicPriorityEnable == true)
                {
                    byte firstmicpriorityenable = value;

                    // Values above 2 are capped rather than refused, so 7 is stored as 2.
                    if (firstmicpriorityenable > 2) firstmicpriorityenable = 2;
                    if (firstmicpriorityenable < 0) firstmicpriorityenable = 0;
                    if (IsValidFirstMicPriorityEnable(firstmicpriorityenable) == true)
                    {
                        _FirstMicPriorityEnable = firstmicpriorityenable;
                    }

                    OnPropertyChanged("FirstMicPriorityEnable");
                }
            }
        }
        public static byte FirstMicPriorityEnableMax { get { return 2; } }
        public static byte FirstMicPriorityEnableMin { get { return 0; } }
        /// <summary>
        /// SetDefaultValues writes this default of 1, so a new group starts with the value the
        /// description calls on.
        /// </summary>
        public static byte FirstMicPriorityEnableDefault { get { return 1; } }
        public static byte FirstMicPriorityEnableIncrement { get { return 1; } }
        public static byte FirstMicPriorityEnablePrecision { get { return 1; } }
        public static bool FirstMicPriorityEnableReadOnly { get { return false; } }
        public static uint FirstMicPriorityEnableArrayCount { get { return 0; } }
        public static string FirstMicPriorityEnableDescription { get { return @"FirstMicPriorityEnable will turn on or off the first mic priority. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } }
        /// <summary>
        /// 486 is the ID used for FirstMicPriorityEnable in every value-access switch.
        /// </summary>
        public static uint FirstMicPriorityEnablePropertyID { get { return 486; } }

        [DataMember]
        [Logable]
        public virtual byte DuckerChairmanEnable
        {
            get
            {
                return _DuckerChairmanEnable;
            }
            set
            {
                if (value != _DuckerChairmanEnable == true)
                {
                    byte duckerchairmanenable = value;

                    // Any value above 1 becomes 1, so 5 sets the flag instead of being refused.
                    if (duckerchairmanenable > 1) duckerchairmanenable = 1;
                    if (duckerchairmanenable < 0) duckerchairmanenable = 0;
                    if (IsValidDuckerChairmanEnable(duckerchairmanenable) == true)
                    {
                        _DuckerChairmanEnable = duckerchairmanenable;
                    }

                    OnPropertyChanged("DuckerChairmanEnable");
                }
            }
        }
        public static byte DuckerChairmanEnableMax { get { return 1; } }
        public static byte DuckerChairmanEnableMin { get { return 0; } }
        public static byte DuckerChairmanEnableDefault { get { return 0; } }
        public static byte DuckerChairmanEnableIncrement { get { return 1; } }
        public static byte DuckerChairmanEnablePrecision { get { return 1; } }
        public static bool DuckerChairmanEnableReadOnly { get { return false; } }
        public static uint DuckerChairmanEnableArrayCount { get { return 0; } }
        public static string DuckerChairmanEnableDescription { get { return @"DuckerChairmanEnable will turn on/off the ducker functionality"; } }
        public static uint DuckerChairmanEnablePropertyID { get { return 554; } }

        [DataMember]
        [Logable]
        public virtual decimal DuckerAttenuation
        {
            get
            {
                return _DuckerAttenuation;
            }
            set
            {
                if (value != _DuckerAttenuation == true)
                {
                    decimal duckerattenuation = value;

                    // Out-of-range levels are clamped, not refused: 0 becomes -12.000 and -75
                    // becomes -60.000, so the stored value always lies inside the range
                    // IsValidDuckerAttenuation accepts.
                    if (duckerattenuation > -12.000m) duckerattenuation = -12.000m;
                    if (duckerattenuation < -60.000m) duckerattenuation = -60.000m;
                    if (IsValidDuckerAttenuation(duckerattenuation) == true)
                    {
                        _DuckerAttenuation = duckerattenuation;
                    }

                    OnPropertyChanged("DuckerAttenuation");
                }
            }
        }
        public static decimal DuckerAttenuationMax { get { return -12.000m; } }
        public static decimal DuckerAttenuationMin { get { return -60.000m; } }
        /// <summary>
        /// The default of -40 already lies between the bounds, so SetDefaultValues stores it
        /// unchanged.
        /// </summary>
        public static decimal DuckerAttenuationDefault { get { return -40; } }
        public static decimal DuckerAttenuationIncrement { get { return 1.000m; } }
        public static byte DuckerAttenuationPrecision { get { return 1; } }
        public static bool DuckerAttenuationReadOnly { get { return false; } }
        public static uint DuckerAttenuationArrayCount { get { return 0; } }
        public static string DuckerAttenuationDescription { get { return @"DuckerAttenuation will control the level of the ducker."; } }
        /// <summary>
        /// 555 is the ID used for DuckerAttenuation in the value-access switches.
        /// </summary>
        public static uint DuckerAttenuationPropertyID { get { return 555; } }

        [DataMember]
        [Logable]
        public virtual bool NOM
        {
            get
            {
                return _NOM;
            }
            set
            {
                if (value != _NOM == true)
                {
                    bool nom = value;

                    if (IsValidNOM(nom) == true)
                    {
                        _NOM = nom;
                    }

                    OnPropertyChanged("NOM");
                }
            }
        }
        public static bool NOMMax { get { return true; } }
        public static bool NOMMin { get { return false; } }
        /// <summary>
        /// A new group starts with NOM set to true, which SetDefaultValues applies through the
        /// setter.
        /// </summary>
        public static bool NOMDefault { get { return true; } }
        public static bool NOMIncrement { get { return true; } }
        public static byte NOMPrecision { get { return 1; } }
        public static bool NOMReadOnly { get { return false; } }
        public static uint NOMArrayCount { get { return 0; } }
        public static string NOMDescription { get { return @"NOM"; } }
        /// <summary>
        /// 194 is the ID used for NOM in the value-access switches.
        /// </summary>
        public static uint NOMPropertyID { get { return 194; } }

        [DataMember]
        [Logable]
        public CFVDimension[] FVDimensions
        {
            get { return _FVDimensions; }
            // A null assignment is ignored without notification. Otherwise the count field is
            // brought back in step with the new array's length before PropertyChanged fires. The
            // array is stored as given, not copied.
            set { if (value != null) { _FVDimensions = value; _FVDimensionsCount = (uint)value.Length; OnPropertyChanged("FVDimensions"); } }
        }
        [DataMember]
        [Logable]
        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            // Unlike the array setters, this one accepts null and raises PropertyChanged on every
            // assignment, even when the same instance is assigned again.
            set { _RoomLocationID = value; OnPropertyChanged("RoomLocationID"); }
        }
        [DataMember]
        [Logable]
        public CLocationID StackLocationID
        {
            get { return _StackLocationID; }
            set { _StackLocationID = value; OnPropertyChanged("StackLocationID"); }
        }
        [DataMember]
        [Logable]
        public CLocationID[] MicLocationIDs
        {
            get { return _MicLocationIDs; }
            // Same rules as the FVDimensions setter: null is ignored, the array is kept by
            // reference, and the count follows its length.
            set { if (value != null) { _MicLocationIDs = value; _MicLocationIDsCount = (uint)value.Length; OnPropertyChanged("MicLocationIDs"); } }
        }
        [DataMember]
        [Logable]
        public CLocationID LastMicRoomLocationID
        {
            get { return _LastMicRoomLocationID; }
            set { _LastMicRoomLocationID = value; OnPropertyChanged("LastMicRoomLocationID"); }
        }
        #endregion



        public override void SetDefaultValues()
        {
            // Base defaults are applied first, then each scalar goes through its setter, so
            // clamping and change notification apply as they do for any other assignment.
            base.SetDefaultValues();
            Name = NameDefault;
            LastMic = LastMicDefault;
            MaxMics = MaxMicsDefault;
            FirstMicPriorityEnable = FirstMicPriorityEnableDefault;
            DuckerChairmanEnable = DuckerChairmanEnableDefault;
            DuckerAttenuation = DuckerAttenuationDefault;
            NOM = NOMDefault;
            // The count is reset to 0 before the array is rebuilt, so the loop that would fill and
            // index default children runs zero times and the group ends with no FVDimensions.
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (int i = 0; i < _FVDimensions.Length; i++) { FVDimensions[i] = new CFVDimension(); FVDimensions[i].SetDefaultValues(); FVDimensions[i].ObjectIndex = (uint)i; }
            // The single location IDs are reset in place rather than replaced, so this group keeps
            // the same CLocationID instances.
            RoomLocationID.SetDefaultValues();
            StackLocationID.SetDefaultValues();
            // Same reset as the FVDimensions above: the mic list ends empty and its filling loop
            // runs zero times.
            _MicLocationIDsCount = 0;
            MicLocationIDs = new CLocationID[_MicLocationIDsCount];
            for (int i = 0; i < _MicLocationIDs.Length; i++) { MicLocationIDs[i] = new CLocationID(); MicLocationIDs[i].SetDefaultValues(); MicLocationIDs[i].ObjectIndex = (uint)i; }
            LastMicRoomLocationID.SetDefaultValues();
        }
        public override void SetValues(CBaseObject obj)
        {
            // Silently ignores null or any object of another type, leaving every field unchanged.
            if (obj == null || !(obj is CGatingGroup)) return;
            CGatingGroup gatinggroup = (CGatingGroup)obj;

            // Base fields are copied first, then each scalar through its setter, so the source's
            // values pass the same clamps and validity checks.
            base.SetValues(gatinggroup);
            Name = gatinggroup.Name;
            LastMic = gatinggroup.LastMic;
            MaxMics = gatinggroup.MaxMics;
            FirstMicPriorityEnable = gatinggroup.FirstMicPriorityEnable;
            DuckerChairmanEnable = gatinggroup.DuckerChairmanEnable;
            DuckerAttenuation = gatinggroup.DuckerAttenuation;
            NOM = gatinggroup.NOM;
            // Each source element is passed to the CFVDimension copy constructor and placed in a
            // fresh array, so replacing a slot in this array later does not touch the source's
            // array.
            FVDimensions = new CFVDimension[gatinggroup.FVDimensions.Length]; for (int i = 0; i < FVDimensions.Length; i++) { FVDimensions[i] = new CFVDimension(gatinggroup.FVDimensions[i]); }
            // The source value is copied into the existing instance via SetValues instead of
            // assigning the source's reference.
            RoomLocationID.SetValues(gatinggroup.RoomLocationID);
            StackLocationID.SetValues(gatinggroup.StackLocationID);
            // Mic location IDs are rebuilt the same way, one new CLocationID per source entry and
            // in the same order.
            MicLocationIDs = new CLocationID[gatinggroup.MicLocationIDs.Length]; for (int i = 0; i < MicLocationIDs.Length; i++) { MicLocationIDs[i] = new CLocationID(gatinggroup.MicLocationIDs[i]); }
            LastMicRoomLocationID.SetValues(gatinggroup.LastMicRoomLocationID);
        }
        /// <summary>
        /// Compares every stored field in declaration order, and the &amp;&amp; chain skips the
        /// remaining checks once one differs. Array comparisons are positional, so the same
        /// FVDimensions in a different order make two groups unequal.
        /// </summary>
        public override bool Equals(object other)
        {
            CGatingGroup otherGatingGroup = other as CGatingGroup;
            if (otherGatingGroup == null) return false;
            bool e = true;

            e = e && base.Equals(other);
            e = e && Name == otherGatingGroup.Name;
            e = e && LastMic == otherGatingGroup.LastMic;
            e = e && MaxMics == otherGatingGroup.MaxMics;
            e = e && FirstMicPriorityEnable == otherGatingGroup.FirstMicPriorityEnable;
            e = e && DuckerChairmanEnable == otherGatingGroup.DuckerChairmanEnable;
            e = e && DuckerAttenuation == otherGatingGroup.DuckerAttenuation;
            e = e && NOM == otherGatingGroup.NOM;
            // The other object's backing fields are passed directly; they are the same arrays its
            // properties return.
            e = e && FVDimensionsEquals(otherGatingGroup._FVDimensions);
            e = e && RoomLocationIDEquals(otherGatingGroup.RoomLocationID);
            e = e && StackLocationIDEquals(otherGatingGroup.StackLocationID);
            e = e && MicLocationIDsEquals(otherGatingGroup._MicLocationIDs);
            e = e && LastMicRoomLocationIDEquals(otherGatingGroup.LastMicRoomLocationID);

            return e;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool IsValid()
        {
            return base.IsValid() ||
            IsValidName(Name) ||
            IsValidLastMic(LastMic) ||
            IsValidMaxMics(MaxMics) ||
            IsValidFirstMicPriorityEnable(FirstMicPriorityEnable) ||
            IsValidDuckerChairmanEnable(DuckerChairmanEnable) ||
            IsValidDuckerAttenuation(DuckerAttenuation) ||
            IsValidNOM(NOM);
        }

        /// <summary>
        /// Delegates straight to the child search, which looks only at contained objects and never
        /// returns this group itself.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            return GetObjectFromChild(locationid);
        }
        /// <summary>
        /// Copies obj into whatever GetObject finds, and that object's own SetValues decides
        /// whether the type fits. Returns false when locationid is null or nothing matches.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool result = false;
            if (locationid == null) return false;

            CBaseObject current = GetObject(locationid);
            if (current != null) { current.SetValues(obj); result = true; }
            return result;
        }
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool result = false;
            if (roomlocationid == null) return false;
            // A match on this group's own room path copies obj into the group itself; otherwise
            // the path is looked up among descendants by GetRoomObject.
            if (RoomLocationID.Equals(roomlocationid)) { SetValues(obj); result = true; }
            else
            {
                CBaseObject current = GetRoomObject(roomlocationid);
                if (current != null) { current.SetValues(obj); result = true; }
            }
            return result;
        }

        /// <summary>
        /// Finds the target with GetObject and asks it for the value. For a CGatingGroup target,
        /// the switch maps property IDs to this object's fields. An ID that is not listed yields
        /// null, as does a location that no contained object matches.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object result = null;
            dynamic o = GetObject(locationid);
            if (o != null)
            {
                if (o is CGatingGroup)
                {
                    // The case labels repeat the PropertyID values declared above: 0, 124, 125,
                    // 486, 554, 555 and 194.
                    switch (propertyid)
                    {
                        case 0:
                            result = Name;
                            break;
                        case 124:
                            result = LastMic;
                            break;
                        case 125:
                            result = MaxMics;
                            break;
                        case 486:
                            result = FirstMicPriorityEnable;
                            break;
                        case 554:
                            result = DuckerChairmanEnable;
                            break;
                        case 555:
                            result = DuckerAttenuation;
                            break;
                        case 194:
                            result = NOM;
                            break;
                    }
                }
                else
                {
                    // Because o is dynamic, the call is bound at run time, so it reaches the found
                    // object's own GetValue override.
                    result = o.GetValue(locationid, propertyid);
                }
            }
            return result;

        }
        /// <summary>
        /// Same lookup-and-switch pattern as GetValue, but resolved by room path through
        /// GetRoomObject, which can return this group itself when its RoomLocationID matches.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object result = null;
            dynamic o = GetRoomObject(roomlocationid);
            if (o != null)
            {
                if (o is CGatingGroup)
                {
                    switch (propertyid)
                    {
                        case 0:
                            result = Name;
                            break;
                        case 124:
                            result = LastMic;
                            break;
                        case 125:
                            result = MaxMics;
                            break;
                        case 486:
                            result = FirstMicPriorityEnable;
                            break;
                        case 554:
                            result = DuckerChairmanEnable;
                            break;
                        case 555:
                            result = DuckerAttenuation;
                            break;
                        case 194:
                            result = NOM;
                            break;
                    }
                }
                else
                {
                    result = o.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return result;

        }
        /// <summary>
        /// Stack-path version of the same pattern: GetStackObject returns this group on an exact
        /// StackLocationID match, and otherwise returns a matching FVDimension descendant, which
        /// receives the call.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object result = null;
            dynamic o = GetStackObject(stacklocationid);
            if (o != null)
            {
                if (o is CGatingGroup)
                {
                    switch (propertyid)
                    {
                        case 0:
                            result = Name;
                            break;
                        case 124:
                            result = LastMic;
                            break;
                        case 125:
                            result = MaxMics;
                            break;
                        case 486:
                            result = FirstMicPriorityEnable;
                            break;
                        case 554:
                            result = DuckerChairmanEnable;
                            break;
                        case 555:
                            result = DuckerAttenuation;
                            break;
                        case 194:
                            result = NOM;
                            break;
                    }
                }
                else
                {
                    result = o.GetStackValue(stacklocationid, propertyid);
                }
            }
            return result;

        }
        /// <summary>
        /// Converts the boxed value with en-US culture before assigning it through the matching
        /// setter, so clamping and validation still apply. For example, "-75" for ID 555 parses to
        /// -75 and is stored as -60.000. Unknown IDs fall through to the base class.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool result = false;
            dynamic o = GetObject(locationid);
            if (o != null)
            {
                if (o is CGatingGroup)
                {
                    switch (propertyid)
                    {
                        case 0:
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 124:
                            LastMic = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 125:
                            // Convert.ToByte throws OverflowException for numbers outside 0 to
                            // 255, so a request such as 300 fails before the setter could cap it.
                            MaxMics = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 486:
                            FirstMicPriorityEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 554:
                            DuckerChairmanEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 555:
                            // en-US parsing means a dot is the decimal separator, so "-40.5" reads
                            // as -40.5 regardless of the machine's culture.
                            DuckerAttenuation = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 194:
                            // For strings, Convert.ToBoolean accepts "True" or "False" in any
                            // letter case and throws on anything else, including "1".
                            NOM = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        default:
                            result = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    result = o.SetValue(locationid, propertyid, value);
                }
            }
            return result;

        }
        /// <summary>
        /// Mirrors SetValue but targets the object found by room path. When that object is this
        /// group, the switch writes here; otherwise the call is forwarded to the found object.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool result = false;
            dynamic o = GetRoomObject(roomlocationid);
            if (o != null)
            {
                if (o is CGatingGroup)
                {
                    switch (propertyid)
                    {
                        case 0:
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 124:
                            LastMic = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 125:
                            MaxMics = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 486:
                            FirstMicPriorityEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 554:
                            DuckerChairmanEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 555:
                            DuckerAttenuation = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 194:
                            NOM = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        default:
                            result = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    result = o.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return result;

        }
        /// <summary>
        /// Mirrors SetValue but targets the object found by stack path, with the same conversion
        /// rules and the same base fallback for unknown IDs.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool result = false;
            dynamic o = GetStackObject(stacklocationid);
            if (o != null)
            {
                if (o is CGatingGroup)
                {
                    switch (propertyid)
                    {
                        case 0:
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 124:
                            LastMic = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 125:
                            MaxMics = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 486:
                            FirstMicPriorityEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 554:
                            DuckerChairmanEnable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 555:
                            DuckerAttenuation = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 194:
                            NOM = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        default:
                            result = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    result = o.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return result;

        }

        /// <summary>
        /// Returns a new object built by the copy constructor, with its own arrays and its own
        /// location ID instances.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CGatingGroup(this);
        }

        /// <summary>
        /// Returns this group when its own room path matches; otherwise it returns the first
        /// FVDimension subtree that reports a match. Children are searched in array order, depth
        /// first.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject result = null;
            if (RoomLocationID.Equals(locationid))
            {
                result = this;
            }
            if (result == null)
            {
                foreach (var parsedObj in FVDimensions)
                {
                    result = parsedObj.GetRoomObject(locationid);
                    if (result != null)
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds a copy of obj as a child of the object whose room path equals parentlocationid.
        /// When that object is this group, an FVDimension is appended to FVDimensions and a
        /// LocationID to MicLocationIDs, and any other type is refused. Otherwise each FVDimension
        /// is offered the request in turn until one accepts it.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool result = false;

            if (obj != null)
            {
                if (RoomLocationID.Equals(parentlocationid))
                {
                    if (result == false)
                    {
                        if (obj.DataType == EDataType.FVDimension)
                        {
                            // The array grows by one, so FVDimensions.Length - 1 is the new slot.
                            // With two children, the resize gives three and the copy lands at
                            // index 2.
                            Array.Resize(ref _FVDimensions, FVDimensions.Length + 1);
                            _FVDimensions[FVDimensions.Length - 1] = new CFVDimension((CFVDimension)obj);
                            // Stamps the new child's room path as this group's path plus the
                            // child's own node, so later room lookups can find it.
                            _FVDimensions[FVDimensions.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                            _FVDimensionsCount = (uint)FVDimensions.Length;
                            result = true;
                        }
                    }
                    if (result == false)
                    {
                        if (obj.DataType == EDataType.LocationID)
                        {
                            // Mic location IDs follow the same grow-by-one pattern, stored as
                            // copies of obj with their room path derived from this group's path.
                            Array.Resize(ref _MicLocationIDs, MicLocationIDs.Length + 1);
                            _MicLocationIDs[MicLocationIDs.Length - 1] = new CLocationID((CLocationID)obj);
                            _MicLocationIDs[MicLocationIDs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                            _MicLocationIDsCount = (uint)MicLocationIDs.Length;
                            result = true;
                        }
                    }
                }
                else
                {
                    if (result == false)
                    {
                        // Each child is tried in order, and the first one that accepts ends the
                        // loop.
                        foreach (var parsedObj in _FVDimensions)
                        {
                            result = parsedObj.SetRoomObjectByParent(parentlocationid, obj);
                            _FVDimensionsCount = (uint)FVDimensions.Length;
                            if (result == true)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// When this group is the parent, every FVDimension whose room path equals rmlocationid is
        /// filtered out and the count is brought back in step. Otherwise the request is passed down
        /// until a child reports success. Mic location IDs are not changed here.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool result = false;

            if (RoomLocationID.Equals(parentlocationid))
            {
                if (FVDimensions.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Where keeps every non-matching child in its original order, so removing the
                    // middle of [a, b, c] leaves [a, c].
                    _FVDimensions = FVDimensions.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).ToArray();
                    _FVDimensionsCount = (uint)_FVDimensions.Length;
                    result = true;
                }
            }
            else
            {
                if (result == false)
                {
                    // Children are asked in array order, and the loop stops at the first one that
                    // removes something.
                    foreach (var obj in _FVDimensions)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result == true)
                        {
                            break;
                        }
                    }
                }
            }
            return result;
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] extendedNodes = nodes;

            // Check if it should add itself to the nodes.
            if (addNode == true)
            {
                // Concat produces a new array, so the caller's nodes array is not modified. A
                // parent path [A, B] becomes [A, B, G] here while the caller still holds [A, B].
                extendedNodes = nodes.Concat(new[] { new CIDNode() { ObjectID = this.ObjectIndex, Type = (uint)DataType } }).ToArray();
            }

            // Stored even when addNode is false, in which case the group takes the parent's path
            // unchanged.
            RoomLocationID.IDNode = extendedNodes;

            // propagate parent node changes to children
            foreach (var obj in _FVDimensions)
            {
                // Children are told to add their own node, so each child's path ends one level
                // deeper than this group's.
                if (obj != null) obj.SetRoomLocationNodes(extendedNodes, true, true);
            }
        }



        /// <summary>
        /// The appended node carries the GatingGroup type. When addNode is false, StackLocationID
        /// is left as it is, but the children are still refreshed from its current path.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            // Copies the parent path and adds this group's node last. With a three-node parent,
            // the new path has four entries: indexes 0 to 2 are copied and index 3 holds the group
            // node.
            if (addNode == true)
            {
                CIDNode node = new CIDNode() { ObjectID = this.ObjectIndex, Type = (uint)EDataType.GatingGroup };
                CIDNode[] idNode = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    idNode[i] = nodes[i];
                }
                idNode[idNode.Length - 1] = node;
                StackLocationID.IDNode = idNode;
            }

            // update child nodes to reflect change(s) in this node
            foreach (var obj in _FVDimensions)
            {
                // The optional addNode argument is left at its default, so each child appends its
                // own node to this group's stack path.
                if (obj != null) obj.SetStackLocationNodes(StackLocationID.IDNode);
            }

        }

        /// <summary>
        /// Stack-path version of GetRoomObject: it returns this group on an exact match, and
        /// otherwise the first FVDimension subtree that finds one.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject result = null;
            if (StackLocationID.Equals(locationid))
            {
                result = this;
            }
            if (result == null)
            {
                foreach (var idObj in _FVDimensions)
                {
                    result = idObj.GetStackObject(locationid);
                    if (result != null)
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Same shape as SetRoomObject, keyed on the stack path: an own match copies obj into this
        /// group, and any other match copies into the found descendant.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool result = false;
            if (stacklocationid == null) return false;

            if (StackLocationID.Equals(stacklocationid))
            {
                SetValues(obj); result = true;
            }
            else
            {
                CBaseObject current = GetStackObject(stacklocationid);
                if (current != null) { current.SetValues(obj); result = true; }
            }
            return result;
        }

        /// <summary>
        /// Clears references to locationid held in this subtree. Base cleanup runs first, then each
        /// FVDimension recurses, then matching single location IDs are replaced by fresh empty ones
        /// and matching mic IDs are dropped from the array.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;

            // A null locationid has already returned above, so base and children receive a
            // non-null path.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            bool removeChild = false;
            for (int i = 0; i < FVDimensions.Length; i++)
            {
                FVDimensions[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (removeChild == true) FVDimensions = FVDimensions.Where(x => x != null).ToArray();
            // A matching path is replaced with a new empty CLocationID rather than null, so the
            // later Equals and GetObject calls on it still have an object to work on.
            if (RoomLocationID.Equals(locationid)) RoomLocationID = new CLocationID();
            if (StackLocationID.Equals(locationid)) StackLocationID = new CLocationID();
            removeChild = false;
            for (int i = 0; i < MicLocationIDs.Length; i++)
            {
                // Matches are first nulled and flagged, then compacted below. So [m0, m1, m2] with
                // m1 matching becomes [m0, m2], and the count follows through the setter.
                if (MicLocationIDs[i].Equals(locationid)) { MicLocationIDs[i] = null; removeChild = true; }
            }
            if (removeChild == true) MicLocationIDs = MicLocationIDs.Where(x => x != null).ToArray();
            if (LastMicRoomLocationID.Equals(locationid)) LastMicRoomLocationID = new CLocationID();
        }

        /// <summary>
        /// Assigns by property name through the normal setters. Each cast is an unboxing or
        /// reference cast, so the boxed value must already have the exact type: an int boxed for
        /// "LastMic" throws InvalidCastException. Returns true for every name handled here; other
        /// names go to the base class.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool result = true;

            switch (name)
            {
                case "Name":
                    Name = (string)obj;
                    break;
                case "LastMic":
                    LastMic = (uint)obj;
                    break;
                case "MaxMics":
                    MaxMics = (byte)obj;
                    break;
                case "FirstMicPriorityEnable":
                    FirstMicPriorityEnable = (byte)obj;
                    break;
                case "DuckerChairmanEnable":
                    DuckerChairmanEnable = (byte)obj;
                    break;
                case "DuckerAttenuation":
                    DuckerAttenuation = (decimal)obj;
                    break;
                case "NOM":
                    NOM = (bool)obj;
                    break;
                case "FVDimensions":
                    FVDimensions = (CFVDimension[])obj;
                    break;
                case "RoomLocationID":
                    RoomLocationID = (CLocationID)obj;
                    break;
                case "StackLocationID":
                    StackLocationID = (CLocationID)obj;
                    break;
                case "MicLocationIDs":
                    MicLocationIDs = (CLocationID[])obj;
                    break;
                case "LastMicRoomLocationID":
                    LastMicRoomLocationID = (CLocationID)obj;
                    break;
                default:
                    result = base.SetObjectProperty(name, obj);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Name-keyed counterpart of SetObjectProperty. Arrays and location IDs are returned by
        /// reference, so changes made to them through the result act on this group's data.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Name":
                    return Name;
                case "LastMic":
                    return LastMic;
                case "MaxMics":
                    return MaxMics;
                case "FirstMicPriorityEnable":
                    return FirstMicPriorityEnable;
                case "DuckerChairmanEnable":
                    return DuckerChairmanEnable;
                case "DuckerAttenuation":
                    return DuckerAttenuation;
                case "NOM":
                    return NOM;
                case "FVDimensions":
                    return FVDimensions;
                case "RoomLocationID":
                    return RoomLocationID;
                case "StackLocationID":
                    return StackLocationID;
                case "MicLocationIDs":
                    return MicLocationIDs;
                case "LastMicRoomLocationID":
                    return LastMicRoomLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        #region Serialization
        /// <summary>
        /// Appends one element for this group to rootNode. Scalars become attributes, FVDimensions
        /// and MicLocationIDs become list elements holding indexed items, and the three single
        /// location IDs become child elements. The element is added to rootNode only after every
        /// part has succeeded, so a false return leaves rootNode unchanged.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;
            bool doWork;
            try
            {
                // With a name, the element is called name + "_GatingGroup". FromXml does not check
                // the root element's name, so either form reads back.
                XElement rootElement = new XElement(string.IsNullOrEmpty(name) ? "GatingGroup" : name + "_GatingGroup");
                // XmlArrayIndex tells a parent reading a list which slot this element belongs in.
                rootElement.SetAttributeValue("XmlArrayIndex", index);
                // Base data is written into the new element before this class's attributes, and a
                // false result from it returns at once.
                doWork = base.ToXml(ref rootElement);
                if (doWork == false)
                    return doWork;
                rootElement.SetAttributeValue("Name", Name);
                rootElement.SetAttributeValue("LastMic", LastMic);
                rootElement.SetAttributeValue("MaxMics", MaxMics);
                rootElement.SetAttributeValue("FirstMicPriorityEnable", FirstMicPriorityEnable);
                rootElement.SetAttributeValue("DuckerChairmanEnable", DuckerChairmanEnable);
                // XAttribute formats decimals with invariant culture, so -40 is written as "-40"
                // and reads back unchanged under the en-US parsing in FromXml.
                rootElement.SetAttributeValue("DuckerAttenuation", DuckerAttenuation);
                // NOM is written as "true" or "false", and Convert.ToBoolean in FromXml accepts
                // both.
                rootElement.SetAttributeValue("NOM", NOM);
                // Attributes that FromXml did not recognise are written back, so a read-write
                // cycle keeps them.
                foreach (XAttribute attribute in _UnknownAttributes)
                {
                    rootElement.SetAttributeValue(attribute.Name, attribute.Value);
                }
                // The count is always written, even when it is 0, because FromXml needs it to size
                // the array when reading the list back.
                rootElement.SetAttributeValue("_FVDimensionsCount", _FVDimensionsCount);
                if (_FVDimensionsCount > 0)
                {
                    XElement FVDimensionsListElement = new XElement("FVDimensions");
                    // A null slot writes nothing, and the items after it still carry their own
                    // array index rather than a renumbered one.
                    for (uint i = 0; i < _FVDimensionsCount; i++)
                    {
                        if (FVDimensions[i] != null)
                        {
                            doWork = FVDimensions[i].ToXml(ref FVDimensionsListElement, "FVDimensions", i);
                            if (doWork == false)
                                return doWork;
                        }
                    }
                    // The list element is attached only after all of its items have been written.
                    rootElement.Add(FVDimensionsListElement);
                }
                if (RoomLocationID != null)
                {
                    // Passed the name "RoomLocationID", which FromXml matches along with the
                    // "RoomLocationID_LocationID" form.
                    doWork = RoomLocationID.ToXml(ref rootElement, "RoomLocationID");
                    if (doWork == false)
                        return doWork;
                }
                if (StackLocationID != null)
                {
                    doWork = StackLocationID.ToXml(ref rootElement, "StackLocationID");
                    if (doWork == false)
                        return doWork;
                }
                // Mic location IDs use the same count-attribute-plus-indexed-list layout as
                // FVDimensions.
                rootElement.SetAttributeValue("_MicLocationIDsCount", _MicLocationIDsCount);
                if (_MicLocationIDsCount > 0)
                {
                    XElement MicLocationIDsListElement = new XElement("MicLocationIDs");
                    for (uint i = 0; i < _MicLocationIDsCount; i++)
                    {
                        if (MicLocationIDs[i] != null)
                        {
                            doWork = MicLocationIDs[i].ToXml(ref MicLocationIDsListElement, "MicLocationIDs", i);
                            if (doWork == false)
                                return doWork;
                        }
                    }
                    rootElement.Add(MicLocationIDsListElement);
                }
                if (LastMicRoomLocationID != null)
                {
                    doWork = LastMicRoomLocationID.ToXml(ref rootElement, "LastMicRoomLocationID");
                    if (doWork == false)
                        return doWork;
                }
                // Child elements that FromXml did not recognise are appended last, after all known
                // children.
                foreach (XElement element in _UnknownNodes)
                {
                    rootElement.Add(element);
                }

                rootNode.Add(rootElement);
            }
            catch (ArgumentException)
            {
                // An ArgumentException thrown while building the element is reported as false
                // instead of propagating; other exception types still escape.
                doWork = false;
            }

            return doWork;
        }
        /// <summary>
        /// Reads this group back from an element produced by ToXml. Attributes are processed before
        /// child elements, so both count attributes are known by the time the lists are sized.
        /// Unrecognised attributes and elements are collected for ToXml to write back. With isCopy
        /// true, the Name attribute and the RoomLocationID element are skipped, so the target keeps
        /// its own name and room path.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
            bool doWork = true;
            uint xmlArrayIndex = 0;
            // Cleared first so that leftovers from an earlier read are not written out again.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // _SendNotification is switched off for the read and switched back on afterwards, both
            // at the end of the try block and in the finally block.
            if (sendNotifications == false)
            {
                _SendNotification = false;
            }
            try
            {

            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "Name":
                        // Empty or whitespace values are skipped, so the current value stays;
                        // copies also skip the name entirely.
                        if (isCopy == false && string.IsNullOrEmpty(attribute.Value) == false && string.IsNullOrWhiteSpace(attribute.Value) == false)
                        {
                            this.Name = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "LastMic":
                        if (string.IsNullOrEmpty(attribute.Value) == false && string.IsNullOrWhiteSpace(attribute.Value) == false)
                        {
                            // A value that is not a number makes Convert throw FormatException,
                            // which is not caught here; the finally block still restores
                            // notifications.
                            this.LastMic = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "MaxMics":
                        if (string.IsNullOrEmpty(attribute.Value) == false && string.IsNullOrWhiteSpace(attribute.Value) == false)
                        {
                            // "300" makes Convert.ToByte throw OverflowException rather than being
                            // capped by the setter.
                            this.MaxMics = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "FirstMicPriorityEnable":
                        if (string.IsNullOrEmpty(attribute.Value) == false && string.IsNullOrWhiteSpace(attribute.Value) == false)
                        {
                            this.FirstMicPriorityEnable = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "DuckerChairmanEnable":
                        if (string.IsNullOrEmpty(attribute.Value) == false && string.IsNullOrWhiteSpace(attribute.Value) == false)
                        {
                            this.DuckerChairmanEnable = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "DuckerAttenuation":
                        if (string.IsNullOrEmpty(attribute.Value) == false && string.IsNullOrWhiteSpace(attribute.Value) == false)
                        {
                            // The value is parsed with en-US culture and then clamped by the
                            // setter, so "-5" is stored as -12.000.
                            this.DuckerAttenuation = Convert.ToDecimal(attribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "NOM":
                        if (string.IsNullOrEmpty(attribute.Value) == false && string.IsNullOrWhiteSpace(attribute.Value) == false)
                        {
                            this.NOM = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "_FVDimensionsCount":
                        if (string.IsNullOrEmpty(attribute.Value) == false && string.IsNullOrWhiteSpace(attribute.Value) == false)
                        {
                            // Only the declared count is stored here; the array is resized when
                            // the matching list element is read.
                            this._FVDimensionsCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "_MicLocationIDsCount":
                        if (string.IsNullOrEmpty(attribute.Value) == false && string.IsNullOrWhiteSpace(attribute.Value) == false)
                        {
                            this._MicLocationIDsCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) == false && string.IsNullOrWhiteSpace(attribute.Value) == false)
                        {
                            xmlArrayIndex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        }
                        break;
                    default:
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }

            foreach (var element in rootNode.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // Base data arrives as a child element under either name, and a failure
                        // there stops the read with false.
                        doWork = base.FromXml(element, "", isCopy, sendNotifications);
                        if (doWork == false)
                            return doWork;
                        break;
                    case "FVDimensions":
                    case "FVDimensions_FVDimension":
                        // The array size is the smaller of the declared count and the number of
                        // items present: a count of 3 with 2 items gives 2 slots. With a count of
                        // 0, any item makes the read return false.
                        uint fvDimensionsCount = Math.Min(_FVDimensionsCount, (uint)element.Elements().Count());
                        // An array that already has the right length is reused, so existing
                        // children are updated in place through their own FromXml.
                        if (FVDimensions.Length != fvDimensionsCount)
                        {
                            FVDimensions = new CFVDimension[fvDimensionsCount];
                        }
                        foreach (var item in element.Elements())
                        {
                            switch (item.Name.LocalName)
                            {
                                case "FVDimensions":
                                case "FVDimensions_FVDimension":
                                    // Each item's XmlArrayIndex chooses its slot, so items may
                                    // appear in any order. An index at or beyond the array length
                                    // ends the read with false.
                                    xmlArrayIndex = Convert.ToUInt32(item.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (xmlArrayIndex >= FVDimensions.Length)
                                        return false;
                                    // Slots of a newly created array are null, so they get a
                                    // default CFVDimension before reading.
                                    if (FVDimensions[xmlArrayIndex] == null) FVDimensions[xmlArrayIndex] = new CFVDimension();
                                    doWork = FVDimensions[xmlArrayIndex].FromXml(item, "", isCopy, sendNotifications);
                                    if (doWork == false)
                                        return doWork;
                                    break;
                                default:
                                    _UnknownNodes.Add(element);
                                    break;
                            }
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        // continue moves straight to the next child element, leaving the room path
                        // of a copy untouched.
                        if (isCopy == true) continue;
                        doWork = RoomLocationID.FromXml(element, "", isCopy, sendNotifications);
                        if (doWork == false)
                            return doWork;
                        break;
                    case "StackLocationID":
                    case "StackLocationID_LocationID":
                        doWork = StackLocationID.FromXml(element, "", isCopy, sendNotifications);
                        if (doWork == false)
                            return doWork;
                        break;
                    case "MicLocationIDs":
                    case "MicLocationIDs_LocationID":
                        // Mic location IDs are sized and filled the same way as FVDimensions,
                        // using the smaller of the declared count and the items present.
                        uint micLocationIDsCount = Math.Min(_MicLocationIDsCount, (uint)element.Elements().Count());
                        if (MicLocationIDs.Length != micLocationIDsCount)
                        {
                            MicLocationIDs = new CLocationID[micLocationIDsCount];
                        }
                        foreach (var item in element.Elements())
                        {
                            switch (item.Name.LocalName)
                            {
                                case "MicLocationIDs":
                                case "MicLocationIDs_LocationID":
                                    xmlArrayIndex = Convert.ToUInt32(item.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (xmlArrayIndex >= MicLocationIDs.Length)
                                        return false;
                                    // Null slots in a freshly sized array get a default
                                    // CLocationID before the item is read into them.
                                    if (MicLocationIDs[xmlArrayIndex] == null) MicLocationIDs[xmlArrayIndex] = new CLocationID();
                                    doWork = MicLocationIDs[xmlArrayIndex].FromXml(item, "", isCopy, sendNotifications);
                                    if (doWork == false)
                                        return doWork;
                                    break;
                                default:
                                    _UnknownNodes.Add(element);
                                    break;
                            }
                        }
                        break;
                    case "LastMicRoomLocationID":
                    case "LastMicRoomLocationID_LocationID":
                        doWork = LastMicRoomLocationID.FromXml(element, "", isCopy, sendNotifications);
                        if (doWork == false)
                            return doWork;
                        break;
                    default:
                        _UnknownNodes.Add(element);
                        break;
                }
            }

            // Reached only when every part has succeeded. Early false returns skip this
            // notification, but the finally block still re-enables notifications.
            if (sendNotifications == false)
            {
                _SendNotification = true;
                OnPropertyChanged("CGatingGroup");
            }

            return doWork;
            }
            finally
            {
                // Runs on every exit, including thrown parse errors, so a read that turned
                // notifications off never leaves them off.
                if (sendNotifications == false) _SendNotification = true;
            }
        }

        /// <summary>
        /// Drops the preserved unknown attributes and elements here and in the three single
        /// location IDs, so the next ToXml writes only recognised data for those objects.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            RoomLocationID.ClearExtraNodes();
            StackLocationID.ClearExtraNodes();
            LastMicRoomLocationID.ClearExtraNodes();
        }
        #endregion

        #region Property Validation
        /// <summary>
        /// Accepts any non-null string of up to 64 characters: a 64-character name passes and a
        /// 65-character one fails. The empty string passes, which the constructor and NameDefault
        /// rely on.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool doWork = true;
            if (name == null || name.Length < 0 || name.Length > 64) { doWork = false; }
            return doWork;
        }
        protected static bool IsValidLastMic(uint lastmic)
        {
            bool doWork = true;
            if (lastmic < 0 || lastmic > uint.MaxValue) { doWork = false; }
            else if (lastmic % 1 != 0 && lastmic != uint.MaxValue) { doWork = false; }
            return doWork;
        }
        protected static bool IsValidMaxMics(byte maxmics)
        {
            bool doWork = true;
            if (maxmics < 0 || maxmics > 255) { doWork = false; }
            else if (maxmics % 1 != 0 && maxmics != 255) { doWork = false; }
            return doWork;
        }
        /// <summary>
        /// Accepts 0, 1 and 2 only; 3 fails.
        /// </summary>
        protected static bool IsValidFirstMicPriorityEnable(byte firstmicpriorityenable)
        {
            bool doWork = true;
            if (firstmicpriorityenable < 0 || firstmicpriorityenable > 2) { doWork = false; }
            else if (firstmicpriorityenable % 1 != 0 && firstmicpriorityenable != 2) { doWork = false; }
            return doWork;
        }
        /// <summary>
        /// Accepts 0 and 1 only.
        /// </summary>
        protected static bool IsValidDuckerChairmanEnable(byte duckerchairmanenable)
        {
            bool doWork = true;
            if (duckerchairmanenable < 0 || duckerchairmanenable > 1) { doWork = false; }
            else if (duckerchairmanenable % 1 != 0 && duckerchairmanenable != 1) { doWork = false; }
            return doWork;
        }
        /// <summary>
        /// Accepts -60 to -12 inclusive, so -12.5 passes and -11.9 fails.
        /// </summary>
        protected static bool IsValidDuckerAttenuation(decimal duckerattenuation)
        {
            bool doWork = true;
            if (duckerattenuation < -60.000m || duckerattenuation > -12.000m) { doWork = false; }
            else if (((int)duckerattenuation - -60) % 1 != 0 && (int)duckerattenuation != -12.000m) { doWork = false; }
            return doWork;
        }
        protected static bool IsValidNOM(bool nom)
        {
            bool doWork = true;
            if (!nom) { if (nom) { doWork = false; } }
            return doWork;
        }
        #endregion

        #region Property Array Initialization
        /// <summary>
        /// Rebuilds the backing array from _FVDimensionsCount with a default CFVDimension in each
        /// slot. It writes the field directly, so no PropertyChanged is raised and the count is not
        /// recomputed.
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
        /// Same as SetFVDimensionsArray for mic location IDs: the array is sized from the count and
        /// every slot gets a new CLocationID.
        /// </summary>
        private void SetMicLocationIDsArray()
        {
            _MicLocationIDs = new CLocationID[_MicLocationIDsCount];
            for (int i = 0; i < _MicLocationIDsCount; i++)
            {
                _MicLocationIDs[i] = new CLocationID();
            }
        }
        #endregion

        #region Property Equals
        /// <summary>
        /// Positional comparison: null or a different length is unequal, two empty arrays are
        /// equal, and the loop stops at the first mismatch. Each element's own Equals decides,
        /// called on this object's element.
        /// </summary>
        public bool FVDimensionsEquals(CFVDimension[] other)
        {
            bool result = true;
            if (other == null || FVDimensions.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                result = FVDimensions[i].Equals(other[i]);
                if (!result) break;
            }
            return result;
        }
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }
        public bool StackLocationIDEquals(CLocationID other)
        {
            return StackLocationID.Equals(other);
        }
        /// <summary>
        /// Same positional rules as FVDimensionsEquals, applied to the mic location IDs.
        /// </summary>
        public bool MicLocationIDsEquals(CLocationID[] other)
        {
            bool result = true;
            if (other == null || MicLocationIDs.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                result = MicLocationIDs[i].Equals(other[i]);
                if (!result) break;
            }
            return result;
        }
        public bool LastMicRoomLocationIDEquals(CLocationID other)
        {
            return LastMicRoomLocationID.Equals(other);
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Searches contained objects in a fixed order and returns the first hit: each FVDimension,
        /// RoomLocationID, StackLocationID, each mic location ID, then LastMicRoomLocationID.
        /// Because FVDimensions come first, a path matched both inside a dimension and by a
        /// location ID resolves to the dimension's result.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject result = null;
            if (result == null)
            {
                for (int i = 0; i < _FVDimensions.Length; i++)
                {
                    result = FVDimensions[i].GetObject(locationid);
                    if (result != null)
                        break;
                }
            }
            if (result == null) result = RoomLocationID.GetObject(locationid);
            if (result == null) result = StackLocationID.GetObject(locationid);
            if (result == null)
            {
                for (int i = 0; i < _MicLocationIDs.Length; i++)
                {
                    result = MicLocationIDs[i].GetObject(locationid);
                    if (result != null)
                        break;
                }
            }
            if (result == null) result = LastMicRoomLocationID.GetObject(locationid);
            return result;
        }
        /// <summary>
        /// Room-path search over contained objects, in this order: FVDimensions, StackLocationID,
        /// mic location IDs, then LastMicRoomLocationID. It returns the first non-null result,
        /// typed as object rather than CBaseObject.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object result = null;
            if (result == null)
            {
                for (int i = 0; i < _FVDimensions.Length; i++)
                {
                    result = FVDimensions[i].GetRoomObject(roomlocationid);
                    if (result != null)
                        break;
                }
            }
            if (result == null) result = StackLocationID.GetRoomObject(roomlocationid);
            if (result == null)
            {
                for (int i = 0; i < _MicLocationIDs.Length; i++)
                {
                    result = MicLocationIDs[i].GetRoomObject(roomlocationid);
                    if (result != null)
                        break;
                }
            }
            if (result == null) result = LastMicRoomLocationID.GetRoomObject(roomlocationid);
            return result;
        }
        #endregion

    }
}
