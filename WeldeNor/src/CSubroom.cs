/*
 * Models one subroom as a node in a tree of configuration objects. It holds six scalar settings
 * that raise change notifications, plus three child arrays (macros, function value dimensions,
 * configurations) and a room location ID. Lookups by location ID, room location ID or stack
 * location ID walk the children depth-first in a fixed order (macros, then dimensions, then
 * configurations) and return the first hit. Value get and set calls dispatch on numeric property
 * IDs or on property names. ToXml and FromXml round-trip the object, writing a count attribute
 * beside each array and carrying unknown attributes and child elements through unchanged.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace WeldeNor
{
    /// <summary>
    /// CSubroom
    /// </summary>
    public class CSubroom : CBaseObject, INotifyPropertyChanged
    {
        // Members
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        private string _Name;

        /// <summary>
        /// IsActive will state whether or not the item is in an active state
        /// </summary>
        private bool _IsActive;

        /// <summary>
        /// Hide a channel (that is not deallocated) in the GUI.  Will also cause FW to disable it.  Also used by Subroom to show available or not available
        /// </summary>
        private bool _IsAvailable;

        /// <summary>
        /// Is this the subroom that includes all partitions
        /// </summary>
        private bool _IsBaseSubroom;

        /// <summary>
        /// Default audio configuration ID for the subroom
        /// </summary>
        private uint _DefaultConfigID;

        /// <summary>
        /// Is this an atomic subroom (no dividers pass through it)
        /// </summary>
        private bool _IsAtomicSubroom;

        /// <summary>
        /// Macros is a list of macros associated with the subroom
        /// </summary>
        private CMacro[] _Macros;
        /// <summary>
        /// Count of entries in _Macros. The Macros setter, SetRoomObjectByParent and
        /// RemoveRoomObject set it from the array length. FromXml first loads it from the
        /// "_MacrosCount" attribute and then uses it to cap the array it builds. ToXml uses it as
        /// the loop bound and writes it back out.
        /// </summary>
        private uint _MacrosCount;
        
        /// <summary>
        /// FVDimensions is a list dimensions for the Function Value Engine 
        /// </summary>
        private CFVDimension[] _FVDimensions;
        /// <summary>
        /// Count companion of _FVDimensions, kept in step the same way as _MacrosCount; ToXml reads
        /// it as the number of dimension entries to write.
        /// </summary>
        private uint _FVDimensionsCount;
        
        /// <summary>
        /// RoomLocationID 
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();
        
        /// <summary>
        /// Configurations is a list of all the configurations associated with room items
        /// </summary>
        private CConfig[] _Configurations;
        /// <summary>
        /// Count companion of _Configurations; ToXml loops up to this value, so it has to match the
        /// array length when serializing.
        /// </summary>
        private uint _ConfigurationsCount;
        
        /// <summary>
        /// CSubroom Constructor
        /// </summary>
        public CSubroom() : base()
        {
            // Assigning through the property runs validation and raises "Name". _Name starts as
            // null, so the empty string differs from it and is stored.
            Name = string.Empty;

            _MacrosCount = 0;
            // The count is zeroed before the array is built from it, so both start at zero and the
            // setter records the same length again.
            Macros = new CMacro[_MacrosCount];

            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];

            _ConfigurationsCount = 0;
            Configurations = new CConfig[_ConfigurationsCount];

            // Applies the non-trivial defaults, such as IsAvailable = true, and resets base-class
            // state through base.SetDefaultValues; the empty arrays are rebuilt there as well.
            SetDefaultValues();
        }
        
        /// <summary>
        /// CSubroom Copy Constructor
        /// </summary>
        /// <param name="subroom"></param>
        public CSubroom(CSubroom subroom) : this()
        {
            // this() has already built a default object, so SetValues only overwrites it. Child
            // arrays are rebuilt with copy constructors, giving a copy that shares no array or
            // child instance with subroom.
            SetValues(subroom);
        }
        
        /// <summary>
        /// CSubroom Constructor that takes in an XML Node
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        public CSubroom(ref XElement rootNode, string name = "") : this()
        {
            // Runs ToXml, not FromXml: the freshly defaulted subroom is serialized and appended
            // under rootNode, with name used as the element prefix when given.
            ToXml(ref rootNode, name);
        }

        // Properties
        /// <summary>
        /// Returns CSubroom DataType
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.Subroom; } }
        
        /// <summary>
        /// Name
        /// Max            : 64
        /// Min            : 0
        /// Default        : ""
        /// Increment      : 1
        /// Precision      : 1
        /// Read Only      : False
        /// Array Count    : 0
        /// Property XID   : 0
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                // Assigning the value the field already holds returns before validation, so a
                // no-op assignment raises no notification.
                if (value == _Name)
                {
                    return;
                }

                string newVal = value;

                // IsValidName rejects null and strings longer than 64 characters, and in that case
                // _Name keeps its old value while the notification below still fires. For example,
                // a 65-character string leaves the name unchanged, but listeners are told "Name"
                // changed.
                if (IsValidName(newVal))
                {
                    _Name = newVal;
                }

                OnPropertyChanged("Name");
            }
        }   // Property XID = 0
        /// <summary>
        /// IsActive
        /// Max            : True
        /// Min            : False
        /// Default        : False
        /// Increment      : True
        /// Precision      : 1
        /// Read Only      : False
        /// Array Count    : 0
        /// Property XID   : 255
        /// </summary>
        public virtual bool IsActive
        {
            get { return _IsActive; }
            set
            {
                // Same pattern as Name: an equal value returns early; otherwise the value passes
                // its IsValid check before being stored, and "IsActive" is raised either way. The
                // other scalar setters below follow this pattern.
                if (value == _IsActive)
                {
                    return;
                }

                bool newVal = value;

                if (IsValidIsActive(newVal))
                {
                    _IsActive = newVal;
                }

                OnPropertyChanged("IsActive");
            }
        }   // Property XID = 255
        /// <summary>
        /// IsAvailable
        /// Max            : True
        /// Min            : False
        /// Default        : True
        /// Increment      : True
        /// Precision      : 1
        /// Read Only      : False
        /// Array Count    : 0
        /// Property XID   : 256
        /// </summary>
        public virtual bool IsAvailable
        {
            get { return _IsAvailable; }
            set
            {
                if (value == _IsAvailable)
                {
                    return;
                }

                bool newVal = value;

                if (IsValidIsAvailable(newVal))
                {
                    _IsAvailable = newVal;
                }

                OnPropertyChanged("IsAvailable");
            }
        }   // Property XID = 256
        /// <summary>
        /// IsBaseSubroom
        /// Max            : True
        /// Min            : False
        /// Default        : False
        /// Increment      : True
        /// Precision      : 1
        /// Read Only      : False
        /// Array Count    : 0
        /// Property XID   : 358
        /// </summary>
        public virtual bool IsBaseSubroom
        {
            get { return _IsBaseSubroom; }
            set
            {
                if (value == _IsBaseSubroom)
                {
                    return;
                }

                bool newVal = value;

                if (IsValidIsBaseSubroom(newVal))
                {
                    _IsBaseSubroom = newVal;
                }

                OnPropertyChanged("IsBaseSubroom");
            }
        }   // Property XID = 358
        /// <summary>
        /// DefaultConfigID
        /// Max            : 4294967295
        /// Min            : 0
        /// Default        : 0
        /// Increment      : 1
        /// Precision      : 1
        /// Read Only      : False
        /// Array Count    : 0
        /// Property XID   : 359
        /// </summary>
        public virtual uint DefaultConfigID
        {
            get { return _DefaultConfigID; }
            set
            {
                // An unchanged ID returns early without notification; a new ID is stored only when
                // IsValidDefaultConfigID accepts it.
                if (value == _DefaultConfigID)
                {
                    return;
                }

                uint newVal = value;

                if (newVal  > uint.MaxValue)
                {
                    newVal = uint.MaxValue;
                }
                if (newVal  < 0)
                {
                    newVal = (uint)0;
                }

                if (IsValidDefaultConfigID(newVal))
                {
                    _DefaultConfigID = newVal;
                }

                OnPropertyChanged("DefaultConfigID");
            }
        }   // Property XID = 359
        /// <summary>
        /// IsAtomicSubroom
        /// Max            : True
        /// Min            : False
        /// Default        : False
        /// Increment      : True
        /// Precision      : 1
        /// Read Only      : False
        /// Array Count    : 0
        /// Property XID   : 360
        /// </summary>
        public virtual bool IsAtomicSubroom
        {
            get { return _IsAtomicSubroom; }
            set
            {
                if (value == _IsAtomicSubroom)
                {
                    return;
                }

                bool newVal = value;

                if (IsValidIsAtomicSubroom(newVal))
                {
                    _IsAtomicSubroom = newVal;
                }

                OnPropertyChanged("IsAtomicSubroom");
            }
        }   // Property XID = 360
        /// <summary>
        /// Macros
        /// </summary>
        public CMacro[] Macros
        {
            get { return _Macros; }
            set 
            {
                // A null array is ignored, so this setter can't make _Macros null, and the loops
                // elsewhere iterate it without a null check.
                if (value == null)
                {
                    return;
                }

                // The given array is kept by reference, not copied, so later writes to the
                // caller's array show up here; the count is then taken from its length so that
                // ToXml writes every slot.
                _Macros = value;
                _MacrosCount = (uint)(value.Length);

                OnPropertyChanged("Macros");
            }
        }
        /// <summary>
        /// FVDimensions
        /// </summary>
        public CFVDimension[] FVDimensions
        {
            get { return _FVDimensions; }
            set 
            {
                if (value == null)
                {
                    return;
                }

                // Same rule as Macros: the array is held by reference and its length becomes the
                // count used by ToXml.
                _FVDimensions = value;
                _FVDimensionsCount = (uint)(value.Length);

                OnPropertyChanged("FVDimensions");
            }
        }
        /// <summary>
        /// RoomLocationID
        /// </summary>
        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            set 
            {
                // Unlike the array setters, this one has no null guard and replaces the instance
                // rather than copying into it.
                _RoomLocationID = value;

                OnPropertyChanged("RoomLocationID");
            }
        }             
        /// <summary>
        /// Configurations
        /// </summary>
        public CConfig[] Configurations
        {
            get { return _Configurations; }
            set 
            {
                if (value == null)
                {
                    return;
                }

                // Held by reference like the other arrays; _ConfigurationsCount follows its
                // length.
                _Configurations = value;
                _ConfigurationsCount = (uint)(value.Length);

                OnPropertyChanged("Configurations");
            }
        }
        
        // Static Properties
        
        /// <summary>
        /// Name Max            : 64
        /// </summary>
        public static uint NameMax { get { return 64; } }
        /// <summary>
        /// Name Min            : 0
        /// </summary>
        public static uint NameMin { get { return 0; } }
        /// <summary>
        /// Name Default        : ""
        /// </summary>
        public static string NameDefault { get { return ""; } }
        /// <summary>
        /// Name Increment      : 1
        /// </summary>
        public static uint NameIncrement { get { return 1; } }
        /// <summary>
        /// Name Precision      :
        /// </summary>
        public static byte NamePrecision { get { return 1; } }
        /// <summary>
        /// Name Read Only      : False
        /// </summary>
        public static bool NameReadOnly { get { return false; } }
        /// <summary>
        /// Name Array Count    : 0
        /// </summary>
        public static uint NameArrayCount { get { return 0; } }
        /// <summary>
        /// Name Description    : Name is the user defined name that will be given to an object.
        /// </summary>
        public static string NameDescription { get { return "Name is the user defined name that will be given to an object."; } }
        /// <summary>
        /// Name Property XID  : 0
        /// </summary>
        public static uint NamePropertyID { get { return 0; } }
        /// <summary>
        /// IsActive Max            : True
        /// </summary>
        public static bool IsActiveMax { get { return true; } }
        /// <summary>
        /// IsActive Min            : False
        /// </summary>
        public static bool IsActiveMin { get { return false; } }
        /// <summary>
        /// IsActive Default        : False
        /// </summary>
        public static bool IsActiveDefault { get { return false; } }
        /// <summary>
        /// IsActive Increment      : True
        /// </summary>
        public static bool IsActiveIncrement { get { return true; } }
        /// <summary>
        /// IsActive Precision      :
        /// </summary>
        public static byte IsActivePrecision { get { return 1; } }
        /// <summary>
        /// IsActive Read Only      : False
        /// </summary>
        public static bool IsActiveReadOnly { get { return false; } }
        /// <summary>
        /// IsActive Array Count    : 0
        /// </summary>
        public static uint IsActiveArrayCount { get { return 0; } }
        /// <summary>
        /// IsActive Description    : IsActive will state whether or not the item is in an active state
        /// </summary>
        public static string IsActiveDescription { get { return "IsActive will state whether or not the item is in an active state"; } }
        /// <summary>
        /// IsActive Property XID  : 255
        /// </summary>
        public static uint IsActivePropertyID { get { return 255; } }
        /// <summary>
        /// IsAvailable Max            : True
        /// </summary>
        public static bool IsAvailableMax { get { return true; } }
        /// <summary>
        /// IsAvailable Min            : False
        /// </summary>
        public static bool IsAvailableMin { get { return false; } }
        /// <summary>
        /// IsAvailable Default        : True
        /// </summary>
        public static bool IsAvailableDefault { get { return true; } }
        /// <summary>
        /// IsAvailable Increment      : True
        /// </summary>
        public static bool IsAvailableIncrement { get { return true; } }
        /// <summary>
        /// IsAvailable Precision      :
        /// </summary>
        public static byte IsAvailablePrecision { get { return 1; } }
        /// <summary>
        /// IsAvailable Read Only      : False
        /// </summary>
        public static bool IsAvailableReadOnly { get { return false; } }
        /// <summary>
        /// IsAvailable Array Count    : 0
        /// </summary>
        public static uint IsAvailableArrayCount { get { return 0; } }
        /// <summary>
        /// IsAvailable Description    : Hide a channel (that is not deallocated) in the GUI.  Will also cause FW to disable it.  Also used by Subroom to show available or not available
        /// </summary>
        public static string IsAvailableDescription { get { return "Hide a channel (that is not deallocated) in the GUI.  Will also cause FW to disable it.  Also used by Subroom to show available or not available"; } }
        /// <summary>
        /// IsAvailable Property XID  : 256
        /// </summary>
        public static uint IsAvailablePropertyID { get { return 256; } }
        /// <summary>
        /// IsBaseSubroom Max            : True
        /// </summary>
        public static bool IsBaseSubroomMax { get { return true; } }
        /// <summary>
        /// IsBaseSubroom Min            : False
        /// </summary>
        public static bool IsBaseSubroomMin { get { return false; } }
        /// <summary>
        /// IsBaseSubroom Default        : False
        /// </summary>
        public static bool IsBaseSubroomDefault { get { return false; } }
        /// <summary>
        /// IsBaseSubroom Increment      : True
        /// </summary>
        public static bool IsBaseSubroomIncrement { get { return true; } }
        /// <summary>
        /// IsBaseSubroom Precision      :
        /// </summary>
        public static byte IsBaseSubroomPrecision { get { return 1; } }
        /// <summary>
        /// IsBaseSubroom Read Only      : False
        /// </summary>
        public static bool IsBaseSubroomReadOnly { get { return false; } }
        /// <summary>
        /// IsBaseSubroom Array Count    : 0
        /// </summary>
        public static uint IsBaseSubroomArrayCount { get { return 0; } }
        /// <summary>
        /// IsBaseSubroom Description    : Is this the subroom that includes all partitions
        /// </summary>
        public static string IsBaseSubroomDescription { get { return "Is this the subroom that includes all partitions"; } }
        /// <summary>
        /// IsBaseSubroom Property XID  : 358
        /// </summary>
        public static uint IsBaseSubroomPropertyID { get { return 358; } }
        /// <summary>
        /// DefaultConfigID Max            : 4294967295
        /// </summary>
        public static uint DefaultConfigIDMax { get { return 4294967295; } }
        /// <summary>
        /// DefaultConfigID Min            : 0
        /// </summary>
        public static uint DefaultConfigIDMin { get { return 0; } }
        /// <summary>
        /// DefaultConfigID Default        : 0
        /// </summary>
        public static uint DefaultConfigIDDefault { get { return 0; } }
        /// <summary>
        /// DefaultConfigID Increment      : 1
        /// </summary>
        public static uint DefaultConfigIDIncrement { get { return 1; } }
        /// <summary>
        /// DefaultConfigID Precision      :
        /// </summary>
        public static byte DefaultConfigIDPrecision { get { return 1; } }
        /// <summary>
        /// DefaultConfigID Read Only      : False
        /// </summary>
        public static bool DefaultConfigIDReadOnly { get { return false; } }
        /// <summary>
        /// DefaultConfigID Array Count    : 0
        /// </summary>
        public static uint DefaultConfigIDArrayCount { get { return 0; } }
        /// <summary>
        /// DefaultConfigID Description    : Default audio configuration ID for the subroom
        /// </summary>
        public static string DefaultConfigIDDescription { get { return "Default audio configuration ID for the subroom"; } }
        /// <summary>
        /// DefaultConfigID Property XID  : 359
        /// </summary>
        public static uint DefaultConfigIDPropertyID { get { return 359; } }
        /// <summary>
        /// IsAtomicSubroom Max            : True
        /// </summary>
        public static bool IsAtomicSubroomMax { get { return true; } }
        /// <summary>
        /// IsAtomicSubroom Min            : False
        /// </summary>
        public static bool IsAtomicSubroomMin { get { return false; } }
        /// <summary>
        /// IsAtomicSubroom Default        : False
        /// </summary>
        public static bool IsAtomicSubroomDefault { get { return false; } }
        /// <summary>
        /// IsAtomicSubroom Increment      : True
        /// </summary>
        public static bool IsAtomicSubroomIncrement { get { return true; } }
        /// <summary>
        /// IsAtomicSubroom Precision      :
        /// </summary>
        public static byte IsAtomicSubroomPrecision { get { return 1; } }
        /// <summary>
        /// IsAtomicSubroom Read Only      : False
        /// </summary>
        public static bool IsAtomicSubroomReadOnly { get { return false; } }
        /// <summary>
        /// IsAtomicSubroom Array Count    : 0
        /// </summary>
        public static uint IsAtomicSubroomArrayCount { get { return 0; } }
        /// <summary>
        /// IsAtomicSubroom Description    : Is this an atomic subroom (no dividers pass through it)
        /// </summary>
        public static string IsAtomicSubroomDescription { get { return "Is this an atomic subroom (no dividers pass through it)"; } }
        /// <summary>
        /// IsAtomicSubroom Property XID  : 360
        /// </summary>
        public static uint IsAtomicSubroomPropertyID { get { return 360; } }

        // Set the default values for this class object
        public override void SetDefaultValues()
        {
            // Base-class defaults go first. The assignments below go through the property setters,
            // so each one that changes a value raises its notification.
            base.SetDefaultValues();
            Name = "";
            IsActive = false;
            // IsAvailable is the one flag whose default is true, matching IsAvailableDefault.
            IsAvailable = true;
            IsBaseSubroom = false;
            DefaultConfigID = 0;
            IsAtomicSubroom = false;
            _MacrosCount = 0;
            Macros = new CMacro[_MacrosCount];
            // With the count fixed at zero these loops run no iterations; for a non-zero count
            // they would give each element default values and an ObjectIndex equal to its
            // position.
            for (int i = 0; i < _Macros.Length; i++)
            {
                Macros[i] = new CMacro();
                Macros[i].SetDefaultValues();
                Macros[i].ObjectIndex = (uint)i;
            }
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (int i = 0; i < _FVDimensions.Length; i++)
            {
                FVDimensions[i] = new CFVDimension();
                FVDimensions[i].SetDefaultValues();
                FVDimensions[i].ObjectIndex = (uint)i;
            }
            // The location ID is reset in place, so code holding this RoomLocationID instance sees
            // the reset.
            RoomLocationID.SetDefaultValues();
            _ConfigurationsCount = 0;
            Configurations = new CConfig[_ConfigurationsCount];
            for (int i = 0; i < _Configurations.Length; i++)
            {
                Configurations[i] = new CConfig();
                Configurations[i].SetDefaultValues();
                Configurations[i].ObjectIndex = (uint)i;
            }
        }
        
        /// <summary>
        /// SetValues
        /// </summary>
        /// <param name="obj"></param>
        public override void SetValues(CBaseObject obj)
        {
            // Anything that isn't a CSubroom, including null, is ignored silently: no exception
            // and no change.
            if ((obj == null) || !(obj is CSubroom))
            {
                return;
            }

            CSubroom sub = obj as CSubroom;
            // Base state is copied before this class's own fields, once obj is known to be a
            // CSubroom.
            base.SetValues(obj);
            Name = sub.Name;
            IsActive = sub.IsActive;
            IsAvailable = sub.IsAvailable;
            IsBaseSubroom = sub.IsBaseSubroom;
            DefaultConfigID = sub.DefaultConfigID;
            IsAtomicSubroom = sub.IsAtomicSubroom;
            // A new array is allocated and each element is a new copy-constructed instance, so
            // later edits to sub's children don't reach this object.
            Macros = new CMacro[sub.Macros.Length];
            for (int i = 0; i < Macros.Length; i++)
            {
                Macros[i] = new CMacro(sub.Macros[i]);
            }
            FVDimensions = new CFVDimension[sub.FVDimensions.Length];
            for (int i = 0; i < FVDimensions.Length; i++)
            {
                FVDimensions[i] = new CFVDimension(sub.FVDimensions[i]);
            }
            // Copied into the existing RoomLocationID instance rather than replacing the
            // reference.
            RoomLocationID.SetValues(sub.RoomLocationID);
            Configurations = new CConfig[sub.Configurations.Length];
            for (int i = 0; i < Configurations.Length; i++)
            {
                Configurations[i] = new CConfig(sub.Configurations[i]);
            }
        }
        
        /// <summary>
        /// Equals - Compare object for equality
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            CSubroom otherSubroom = other as CSubroom;

            // Covers the base state, all six scalars, each child array element by element, and the
            // room location ID; the && chain stops at the first mismatch. Arrays of different
            // lengths compare unequal, as MacrosEquals shows.
            return otherSubroom != null &&
                base.Equals(other) &&
                Name == otherSubroom.Name &&
                IsActive == otherSubroom.IsActive &&
                IsAvailable == otherSubroom.IsAvailable &&
                IsBaseSubroom == otherSubroom.IsBaseSubroom &&
                DefaultConfigID == otherSubroom.DefaultConfigID &&
                IsAtomicSubroom == otherSubroom.IsAtomicSubroom &&
                this.MacrosEquals(otherSubroom._Macros) &&
                this.FVDimensionsEquals(otherSubroom._FVDimensions) &&
                this.RoomLocationID.Equals(otherSubroom.RoomLocationID) &&
                this.ConfigurationsEquals(otherSubroom._Configurations);
        }
        
        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Only base-class state feeds the hash. The fields compared in Equals here don't
            // change it, so subrooms differing only in those fields can share a hash code.
            return base.GetHashCode();
        }
        
        /// <summary>
        /// IsValid - returns true if all values of the object are valid
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
             // Checks only the base state and the six scalar properties. Child array contents and
             // RoomLocationID are not validated here, and the trailing true only closes the chain.
             return base.IsValid() &&
                 IsValidName(Name) &&
                 IsValidIsActive(IsActive) &&
                 IsValidIsAvailable(IsAvailable) &&
                 IsValidIsBaseSubroom(IsBaseSubroom) &&
                 IsValidDefaultConfigID(DefaultConfigID) &&
                 IsValidIsAtomicSubroom(IsAtomicSubroom) &&
                 true;
        }
        
        /// <summary>
        /// GetObject - Attempts to find the object with the location id provided. Will return null if it does not find the object.
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // Delegates entirely to GetObjectFromChild, with no comparison against this subroom
            // before the search starts.
            return GetObjectFromChild(locationid);
        }
        
        /// <summary>
        /// SetObject - Attempts to set the object with the locationid provided. Returns true if object is found and set, returns false if a match is not found.
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retVal = false;

            if (locationid == null)
            {
                return false;
            }

            // A null result means no match, and false is returned without touching obj.
            CBaseObject setObj = GetObject(locationid);
            
            if (setObj != null)
            {
                // The found object's values are overwritten in place through its own SetValues, so
                // existing references to it stay valid. The result is true once the object is
                // found, whatever SetValues does with obj.
                setObj.SetValues(obj);

                retVal = true;
            }

            return retVal;
        }
        
        /// <summary>
        /// SetRoomObject - Attempts to set the object with the roomlocationid provided. Returns true if object is found and set, returns false if a match is not found.
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retVal = false;

            if (roomlocationid == null)
            {
                return false;
            }
            
            // A match on this subroom's own room location copies obj into this object; only
            // otherwise are the children searched. SetValues returns early for anything that isn't
            // a CSubroom, but retVal is still set to true.
            if (RoomLocationID.Equals(roomlocationid))
            {
                this.SetValues(obj);
                retVal = true;
            }
            else
            {
                // GetRoomObject checks this subroom's location first; that check already failed
                // above, so the search here in effect covers the children.
                CBaseObject setObj = GetRoomObject(roomlocationid);

                if (setObj != null)
                {
                    setObj.SetValues(obj);

                    retVal = true;
                }
            }

            return retVal;
        }
        
        /// <summary>
        /// GetValue
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retVal = null;

            // dynamic makes the GetValue call in the else branch bind at run time to the found
            // object's own override.
            dynamic findObj = GetObject(locationid);

            if (findObj != null)
            {
                if (findObj is CSubroom)
                {
                    // When the found object is a CSubroom, the value comes from this instance's
                    // properties. Keys match the static PropertyID members: 0 Name, 255 IsActive,
                    // 256 IsAvailable, 358 IsBaseSubroom, 359 DefaultConfigID, 360
                    // IsAtomicSubroom.
                    switch (propertyid)
                    {
                        case 0:
                            retVal = Name;
                            break;
                        case 255:
                            retVal = IsActive;
                            break;
                        case 256:
                            retVal = IsAvailable;
                            break;
                        case 358:
                            retVal = IsBaseSubroom;
                            break;
                        case 359:
                            retVal = DefaultConfigID;
                            break;
                        case 360:
                            retVal = IsAtomicSubroom;
                            break;
                        // An unlisted property ID gives null; unlike SetValue there is no fallback
                        // to the base class.
                        default:
                            break;
                    }
                }
                else
                {
                    // A found object of any other type answers the query itself, receiving the
                    // same location and property ID.
                    retVal = findObj.GetValue(locationid, propertyid);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Same property switch as GetValue, but the target is found through GetRoomObject, which
        /// can also match this subroom's own RoomLocationID.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retVal = null;

            dynamic findObj = GetRoomObject(roomlocationid);

            if (findObj != null)
            {
                if (findObj is CSubroom)
                {
                    switch (propertyid)
                    {
                        case 0:
                            retVal = Name;
                            break;
                        case 255:
                            retVal = IsActive;
                            break;
                        case 256:
                            retVal = IsAvailable;
                            break;
                        case 358:
                            retVal = IsBaseSubroom;
                            break;
                        case 359:
                            retVal = DefaultConfigID;
                            break;
                        case 360:
                            retVal = IsAtomicSubroom;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    retVal = findObj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Same as GetRoomValue, but the target is located by GetStackObject, which searches only
        /// the child arrays.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retVal = null;

            dynamic findObj = GetStackObject(stacklocationid);

            if (findObj != null)
            {
                if (findObj is CSubroom)
                {
                    switch (propertyid)
                    {
                        case 0:
                            retVal = Name;
                            break;
                        case 255:
                            retVal = IsActive;
                            break;
                        case 256:
                            retVal = IsAvailable;
                            break;
                        case 358:
                            retVal = IsBaseSubroom;
                            break;
                        case 359:
                            retVal = DefaultConfigID;
                            break;
                        case 360:
                            retVal = IsAtomicSubroom;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    retVal = findObj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return retVal;
        }

        /// <summary>
        /// SetValue
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;

            // A null result from GetObject means nothing was found, and false is returned without
            // converting value.
            dynamic setObj = GetObject(locationid);

            if (setObj != null)
            {
                if (setObj is CSubroom)
                {
                    switch (propertyid)
                    {
                        case 0:
                            // Conversions use a fixed en-US culture so the result doesn't depend
                            // on the machine's settings. A true result only means the setter was
                            // called, since setters may still reject the value, as with a Name
                            // over 64 characters.
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 255:
                            IsActive = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 256:
                            IsAvailable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 358:
                            IsBaseSubroom = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 359:
                            // Convert.ToUInt32 throws on text that isn't a number and on values
                            // outside 0..4294967295, such as -1. The exception is not caught here.
                            DefaultConfigID = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 360:
                            IsAtomicSubroom = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        default:
                            // IDs this class doesn't own are passed to the base class, which may
                            // handle shared properties.
                            retVal = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // Any other found object applies the change itself through its own SetValue
                    // override.
                    retVal = setObj.SetValue(locationid, propertyid, value);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Mirrors SetValue, but finds the target with GetRoomObject, so a room location matching
        /// this subroom selects the switch below.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retVal = false;

            dynamic setObj = GetRoomObject(roomlocationid);

            if (setObj != null)
            {
                if (setObj is CSubroom)
                {
                    switch (propertyid)
                    {
                        case 0:
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 255:
                            IsActive = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 256:
                            IsAvailable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 358:
                            IsBaseSubroom = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 359:
                            DefaultConfigID = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 360:
                            IsAtomicSubroom = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        default:
                            retVal = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    retVal = setObj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Mirrors SetValue, with the target located by GetStackObject through the child arrays.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retVal = false;

            dynamic setObj = GetStackObject(stacklocationid);

            if (setObj != null)
            {
                if (setObj is CSubroom)
                {
                    switch (propertyid)
                    {
                        case 0:
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 255:
                            IsActive = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 256:
                            IsAvailable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 358:
                            IsBaseSubroom = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 359:
                            DefaultConfigID = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case 360:
                            IsAtomicSubroom = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        default:
                            retVal = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    retVal = setObj.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override CBaseObject Clone()
        {
            // Copies through the copy constructor, which rebuilds every child array, and returns
            // the result as the base type.
            return new CSubroom(this);
        }
        
        /// <summary>
        /// GetRoomObject
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject retObj = null;

            // A match on this subroom's own room location returns this. Otherwise the three child
            // arrays are searched in order, and the first non-null result wins.
            if (this.RoomLocationID.Equals(locationid))
            {
                retObj = this;
            }
            else
            {
                // retObj is still null on entry to this branch, so the macros are always searched.
                if (retObj == null)
                {
                    foreach (CMacro i in _Macros)
                    {
                        retObj = i.GetRoomObject(locationid);

                        if (retObj != null)
                        {
                            break;
                        }
                    }
                }
                if (retObj == null)
                {
                    foreach (CFVDimension i in _FVDimensions)
                    {
                        retObj = i.GetRoomObject(locationid);

                        if (retObj != null)
                        {
                            break;
                        }
                    }
                }
                if (retObj == null)
                {
                    foreach (CConfig i in _Configurations)
                    {
                        retObj = i.GetRoomObject(locationid);

                        if (retObj != null)
                        {
                            break;
                        }
                    }
                }
            }

            return retObj;
        }
        
        /// <summary>
        /// SetRoomObjectByParent - Finds the proper parent of the object to add and adds it.
        /// </summary>
        /// <param name="parentlocationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retVal = false;

            // A null obj returns false before any location comparison.
            if (obj == null)
            {
                return false;
            }
            
            // When this subroom is the named parent, obj is added here according to its type;
            // otherwise the request is forwarded to the children until one accepts it.
            if (this.RoomLocationID.Equals(parentlocationid))
            {
                // The !retVal guards make the three type checks exclusive, so obj joins at most
                // one array. An object of any other data type falls through, and false is
                // returned.
                if (!retVal && obj.DataType == Constants.EDataType.Macro)
                {
                    // The array grows by one slot, and that slot holds a copy of obj, not obj
                    // itself, so the caller's instance is not attached to the tree.
                    Array.Resize(ref _Macros, _Macros.Length + 1);

                    _Macros[_Macros.Length - 1] = new CMacro((CMacro)obj);
                    // The copy is given this subroom's full room path (RoomLocationID.IDNode), so
                    // its location is built below this subroom.
                    _Macros[_Macros.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    // Kept equal to the grown length, so ToXml writes the new entry.
                    _MacrosCount = (uint)_Macros.Length;

                    retVal = true;
                }
                if (!retVal && obj.DataType == Constants.EDataType.FVDimension)
                {
                    Array.Resize(ref _FVDimensions, _FVDimensions.Length + 1);

                    _FVDimensions[_FVDimensions.Length - 1] = new CFVDimension((CFVDimension)obj);
                    _FVDimensions[_FVDimensions.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _FVDimensionsCount = (uint)_FVDimensions.Length;

                    retVal = true;
                }
                if (!retVal && obj.DataType == Constants.EDataType.Config)
                {
                    Array.Resize(ref _Configurations, _Configurations.Length + 1);

                    _Configurations[_Configurations.Length - 1] = new CConfig((CConfig)obj);
                    _Configurations[_Configurations.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _ConfigurationsCount = (uint)_Configurations.Length;

                    retVal = true;
                }
            }
            else
            {
                // retVal is still false here, so the macros are always tried first, then
                // dimensions, then configurations.
                if (!retVal)
                {
                    foreach (CMacro i in _Macros)
                    {
                        retVal = i.SetRoomObjectByParent(parentlocationid, obj);
                        // The count is refreshed from the array length after each child call; the
                        // child call itself doesn't replace this array.
                        _MacrosCount = (uint)(_Macros.Length);
                        if (retVal)
                        {
                            break;
                        }
                    }
                }
                if (!retVal)
                {
                    foreach (CFVDimension i in _FVDimensions)
                    {
                        retVal = i.SetRoomObjectByParent(parentlocationid, obj);
                        _FVDimensionsCount = (uint)(_FVDimensions.Length);
                        if (retVal)
                        {
                            break;
                        }
                    }
                }
                if (!retVal)
                {
                    foreach (CConfig i in _Configurations)
                    {
                        retVal = i.SetRoomObjectByParent(parentlocationid, obj);
                        _ConfigurationsCount = (uint)(_Configurations.Length);
                        if (retVal)
                        {
                            break;
                        }
                    }
                }
            }

            return retVal;
        }
        
        /// <summary>
        /// RemoveRoomObject
        /// </summary>
        /// <param name="parentlocationid"></param>
        /// <param name="rmlocationid"></param>
        /// <returns></returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool retVal = false;
            
            // Removal happens here only when this subroom is the named parent; otherwise the
            // children are searched.
            if (this.RoomLocationID.Equals(parentlocationid))
            {
                // Each array is filtered separately, and every entry with a matching room location
                // is dropped, so duplicates go together and a match in more than one array is
                // removed from each. For example, three macros with the second matching leave two
                // macros and _MacrosCount = 2.
                if (_Macros.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // ToArray builds a new array, so anyone holding the old array still sees the
                    // removed entry.
                    _Macros = _Macros.Where(x => !x.RoomLocationID.Equals(rmlocationid)).Select(y => y).ToArray();
                    _MacrosCount = (uint)_Macros.Length;
                    retVal = true;
                }
                if (_FVDimensions.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _FVDimensions = _FVDimensions.Where(x => !x.RoomLocationID.Equals(rmlocationid)).Select(y => y).ToArray();
                    _FVDimensionsCount = (uint)_FVDimensions.Length;
                    retVal = true;
                }
                if (_Configurations.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _Configurations = _Configurations.Where(x => !x.RoomLocationID.Equals(rmlocationid)).Select(y => y).ToArray();
                    _ConfigurationsCount = (uint)_Configurations.Length;
                    retVal = true;
                }
            }
            else
            {
                // Children are tried in turn, and the first one that reports a removal ends the
                // search.
                if (!retVal)
                {
                    foreach (CMacro i in _Macros)
                    {
                        retVal = i.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (retVal)
                        {
                            break;
                        }
                    }
                }
                if (!retVal)
                {
                    foreach (CFVDimension i in _FVDimensions)
                    {
                        retVal = i.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (retVal)
                        {
                            break;
                        }
                    }
                }
                if (!retVal)
                {
                    foreach (CConfig i in _Configurations)
                    {
                        retVal = i.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (retVal)
                        {
                            break;
                        }
                    }
                }
            }
            
            return retVal;
        }
        
        /// <summary>
        /// SetRoomLocationIDs
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="addNode"></param>
        /// <param name="addParentNode"></param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // A null path leaves this object and its children unchanged.
            if (nodes == null)
            {
                return;
            }
            
            CIDNode[] newNodes = nodes;
            if (addNode)
            {
                // Appends a node for this subroom, built from its ObjectIndex and its DataType as
                // a number, to the parent's path. For example, a two-node parent path and
                // ObjectIndex 3 give a three-node path ending in {ObjectID 3, Type Subroom}. With
                // addNode false the path is used as given.
                newNodes = nodes.Concat(new CIDNode[] { new CIDNode() { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
            }
            
            // Stores the path array itself, so the room location refers to the same array instance
            // that is passed to the children below.
            RoomLocationID.IDNode = newNodes;
            
            // Each non-null child receives this subroom's path with addNode true, so it can append
            // its own node; null entries are skipped.
            foreach (CMacro i in _Macros)
            {
                if (i != null)
                {
                    i.SetRoomLocationNodes(newNodes, true, true);
                }
            }
            
            foreach (CFVDimension i in _FVDimensions)
            {
                if (i != null)
                {
                    i.SetRoomLocationNodes(newNodes, true, true);
                }
            }
            
            foreach (CConfig i in _Configurations)
            {
                if (i != null)
                {
                    i.SetRoomLocationNodes(newNodes, true, true);
                }
            }
        }

        /// <summary>
        /// SetStackLocationIDs
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="addNode"></param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            // The stack path isn't recorded on the subroom itself; it goes unchanged, with
            // addNode, to every non-null child.
            foreach (CMacro i in _Macros)
            {
                if (i != null)
                {
                    i.SetStackLocationNodes(nodes, addNode);
                }
            }

            foreach (CFVDimension i in _FVDimensions)
            {
                if (i != null)
                {
                    i.SetStackLocationNodes(nodes, addNode);
                }
            }

            foreach (CConfig i in _Configurations)
            {
                if (i != null)
                {
                    i.SetStackLocationNodes(nodes, addNode);
                }
            }
        }
        
        /// <summary>
        /// GetStackObject
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject retObj = null;
            
            if (retObj == null)
            {
                // There is no check of this subroom's own location: stack lookups search only the
                // child arrays, macros first, and return the first match.
                foreach (CMacro i in _Macros)
                {
                    retObj = i.GetStackObject(locationid);

                    if (retObj != null)
                    {
                        break;
                    }
                }
            }
            if (retObj == null)
            {
                foreach (CFVDimension i in _FVDimensions)
                {
                    retObj = i.GetStackObject(locationid);

                    if (retObj != null)
                    {
                        break;
                    }
                }
            }
            if (retObj == null)
            {
                foreach (CConfig i in _Configurations)
                {
                    retObj = i.GetStackObject(locationid);

                    if (retObj != null)
                    {
                        break;
                    }
                }
            }

            return retObj;
        }
        
        /// <summary>
        /// SetStackObject
        /// </summary>
        /// <param name="stacklocationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retVal = false;

            // A null stack location returns false at once.
            if (stacklocationid == null)
            {
                return false;
            }

            return retVal;
        }
        
        /// <summary>
        /// RemoveObjectAndChildren
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="exactMatch"></param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }

            // Base-class cleanup runs first, then each macro, each dimension, this subroom's room
            // location and each configuration.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            bool removeEmpty = false;

            for (int i = 0; i < Macros.Length; i++)
            {
                // Each macro handles the removal within its own subtree, using the same exactMatch
                // setting.
                Macros[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (removeEmpty)
            {
                this.Macros = this.Macros.Where(x => x != null).ToArray();
            }
            removeEmpty = false;
            for (int i = 0; i < FVDimensions.Length; i++)
            {
                FVDimensions[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (removeEmpty)
            {
                this.FVDimensions = this.FVDimensions.Where(x => x != null).ToArray();
            }
            // When this subroom's own room location is the one being removed, it is replaced with
            // a fresh CLocationID through the property, which raises "RoomLocationID".
            if(RoomLocationID.Equals(locationid))
            {
                RoomLocationID = new CLocationID();
            }
            removeEmpty = false;
            for (int i = 0; i < Configurations.Length; i++)
            {
                Configurations[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (removeEmpty)
            {
                this.Configurations = this.Configurations.Where(x => x != null).ToArray();
            }
        }
        
        /// <summary>
        /// SetObjectProperty
        /// </summary>
        /// <param name="name"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Listed names are cast directly, so a value of the wrong type throws
            // InvalidCastException; a boxed int, for instance, can't unbox to uint for
            // DefaultConfigID. Unlisted names go to the base class.
            bool retVal = true;

            switch (name)
            {
                case "Name":
                    // retVal stays true for every listed name, even when the setter rejects or
                    // ignores the value, such as a null array.
                    Name = (string)obj;
                    break;
                case "IsActive":
                    IsActive = (bool)obj;
                    break;
                case "IsAvailable":
                    IsAvailable = (bool)obj;
                    break;
                case "IsBaseSubroom":
                    IsBaseSubroom = (bool)obj;
                    break;
                case "DefaultConfigID":
                    DefaultConfigID = (uint)obj;
                    break;
                case "IsAtomicSubroom":
                    IsAtomicSubroom = (bool)obj;
                    break;
                case "Macros":
                    Macros = (CMacro[])obj;
                    break;
                case "FVDimensions":
                    FVDimensions = (CFVDimension[])obj;
                    break;
                case "RoomLocationID":
                    RoomLocationID = (CLocationID)obj;
                    break;
                case "Configurations":
                    Configurations = (CConfig[])obj;
                    break;
                default:
                    retVal = base.SetObjectProperty(name, obj);
                    break;
            }

            return retVal;
        }
        
        /// <summary>
        /// GetObjectProperty
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override object GetObjectProperty(string name)
        {
            // Returns the live arrays and location ID, not copies, so callers can change child
            // entries in place.
            switch (name)
            {
                case "Name":
                    return Name;
                case "IsActive":
                    return IsActive;
                case "IsAvailable":
                    return IsAvailable;
                case "IsBaseSubroom":
                    return IsBaseSubroom;
                case "DefaultConfigID":
                    return DefaultConfigID;
                case "IsAtomicSubroom":
                    return IsAtomicSubroom;
                case "Macros":
                    return Macros;
                case "FVDimensions":
                    return FVDimensions;
                case "RoomLocationID":
                    return RoomLocationID;
                case "Configurations":
                    return Configurations;
                default:
                    // Unlisted names are resolved by the base class.
                    return base.GetObjectProperty(name);
            }
        }
        
        /// <summary>
        /// ToXml
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null root returns false and writes nothing.
            if (rootNode == null)
            {
                return false;
            }
            
            // BB_R_V holds the running result. Each failing step returns it before nodeTag is
            // added to rootNode, so a failed write leaves rootNode untouched.
            bool BB_R_V = false;
            
            try
            {
                // The element name is "Subroom", or name + "_Subroom" when a prefix is given; for
                // example, the prefix "Subrooms" gives "Subrooms_Subroom".
                XElement nodeTag = new XElement(((string.IsNullOrEmpty(name) ? "Subroom" : name + "_Subroom")));
                // The position within the parent array is written, so a parent's FromXml can place
                // this element back at the same index.
                nodeTag.SetAttributeValue("XmlArrayIndex", index);
                
                // Base-class data goes into nodeTag first; if it fails, nothing is added to
                // rootNode.
                BB_R_V = base.ToXml(ref nodeTag);
                if (!BB_R_V)
                {
                    return BB_R_V;
                }
                
                // XAttribute formats the values itself, so booleans appear as "true" or "false",
                // which Convert.ToBoolean in FromXml reads back.
                nodeTag.SetAttributeValue("Name", Name);
                nodeTag.SetAttributeValue("IsActive", IsActive);
                nodeTag.SetAttributeValue("IsAvailable", IsAvailable);
                nodeTag.SetAttributeValue("IsBaseSubroom", IsBaseSubroom);
                nodeTag.SetAttributeValue("DefaultConfigID", DefaultConfigID);
                nodeTag.SetAttributeValue("IsAtomicSubroom", IsAtomicSubroom);
                
                // Attributes that FromXml didn't recognise are written back, so extra attributes
                // survive a load and save cycle.
                foreach (XAttribute attb in _UnknownAttributes)
                {
                    nodeTag.SetAttributeValue(attb.Name, attb.Value);
                }
                
                // The count attribute is always written, even when zero, and FromXml uses it to
                // size the array; entries are written only for a non-zero count.
                nodeTag.SetAttributeValue("_MacrosCount", _MacrosCount);
                if (_MacrosCount > 0)
                {
                    XElement arrTag = new XElement("Macros");
                    
                    // Loops to the count field rather than the array length; null slots are
                    // skipped, so their index is simply missing from the output.
                    for (uint i = 0; i < _MacrosCount; i++)
                    {
                        if (Macros[i] != null)
                        {
                            BB_R_V = Macros[i].ToXml(ref arrTag, "Macros", i);
                            if (!BB_R_V)
                            {
                                return BB_R_V;
                            }
                        }
                    }
                    // The "Macros" wrapper is attached only after every entry has been written
                    // successfully.
                    nodeTag.Add(arrTag);
                }
                nodeTag.SetAttributeValue("_FVDimensionsCount", _FVDimensionsCount);
                if (_FVDimensionsCount > 0)
                {
                    XElement arrTag = new XElement("FVDimensions");
                    
                    for (uint i = 0; i < _FVDimensionsCount; i++)
                    {
                        if (FVDimensions[i] != null)
                        {
                            BB_R_V = FVDimensions[i].ToXml(ref arrTag, "FVDimensions", i);
                            if (!BB_R_V)
                            {
                                return BB_R_V;
                            }
                        }
                    }
                    nodeTag.Add(arrTag);
                }
                // The room location is written as a child element through its own ToXml, with
                // "RoomLocationID" as its name prefix.
                if (RoomLocationID != null)
                {
                    BB_R_V = RoomLocationID.ToXml(ref nodeTag, "RoomLocationID");
                    if (!BB_R_V)
                    {
                        return BB_R_V;
                    }
                }
                nodeTag.SetAttributeValue("_ConfigurationsCount", _ConfigurationsCount);
                if (_ConfigurationsCount > 0)
                {
                    XElement arrTag = new XElement("Configurations");
                    
                    for (uint i = 0; i < _ConfigurationsCount; i++)
                    {
                        if (Configurations[i] != null)
                        {
                            BB_R_V = Configurations[i].ToXml(ref arrTag, "Configurations", i);
                            if (!BB_R_V)
                            {
                                return BB_R_V;
                            }
                        }
                    }
                    nodeTag.Add(arrTag);
                }
                
                // Child elements that FromXml didn't recognise are appended last, after the known
                // content.
                foreach (XElement elem in _UnknownNodes)
                {
                    nodeTag.Add(elem);
                }
                
                // nodeTag joins the caller's tree only here, at the end of a fully successful
                // write.
                rootNode.Add(nodeTag);
            }
            catch (ArgumentException)
            {
                // An ArgumentException during the write, such as one from an invalid XML name
                // built from the prefix, gives false instead of propagating.
                BB_R_V = false;
            }
            return BB_R_V;
        }
        
        /// <summary>
        /// FromXml
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        /// <param name="isCopy"></param>
        /// <param name="sendNotifications"></param>
        /// <returns></returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Sets up the shared property-type mapping before any parsing starts.
            Constants.InitPropertyTypeMapping();
            
            if (rootNode == null)
            {
                return false;
            }
            
            bool BB_R_V = true;
            uint UIT_Val = 0;
            // Unknown content from any earlier load is dropped, so ToXml re-emits only this
            // document's extras.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            
            // With sendNotifications false, notifications are suspended for the load and switched
            // back on at the end, followed by a single "CSubroom" notice.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }
            
            // All attributes are processed before any child element, so the three count attributes
            // are known before the arrays are sized below. Empty or whitespace values leave the
            // current value in place.
            foreach (XAttribute attb in rootNode.Attributes())
            {
                switch (attb.Name.LocalName)
                {
                    case "Name":
                        // On a copy the name is not taken from the XML, so the target keeps its
                        // own name.
                        if ((!isCopy) && (!string.IsNullOrEmpty(attb.Value)) && (!string.IsNullOrWhiteSpace(attb.Value)) )
                        {
                            // Parsing here and in the other attribute cases uses the current
                            // culture.
                            Name = Convert.ToString(attb.Value, CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name));
                        }
                        break;
                    case "IsActive":
                        if ((!string.IsNullOrEmpty(attb.Value)) && (!string.IsNullOrWhiteSpace(attb.Value)) )
                        {
                            IsActive = Convert.ToBoolean(attb.Value, CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name));
                        }
                        break;
                    case "IsAvailable":
                        if ((!string.IsNullOrEmpty(attb.Value)) && (!string.IsNullOrWhiteSpace(attb.Value)) )
                        {
                            IsAvailable = Convert.ToBoolean(attb.Value, CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name));
                        }
                        break;
                    case "IsBaseSubroom":
                        if ((!string.IsNullOrEmpty(attb.Value)) && (!string.IsNullOrWhiteSpace(attb.Value)) )
                        {
                            IsBaseSubroom = Convert.ToBoolean(attb.Value, CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name));
                        }
                        break;
                    case "DefaultConfigID":
                        if ((!string.IsNullOrEmpty(attb.Value)) && (!string.IsNullOrWhiteSpace(attb.Value)) )
                        {
                            DefaultConfigID = Convert.ToUInt32(attb.Value, CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name));
                        }
                        break;
                    case "IsAtomicSubroom":
                        if ((!string.IsNullOrEmpty(attb.Value)) && (!string.IsNullOrWhiteSpace(attb.Value)) )
                        {
                            IsAtomicSubroom = Convert.ToBoolean(attb.Value, CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name));
                        }
                        break;
                    case "_MacrosCount":
                        if ((!string.IsNullOrEmpty(attb.Value)) && (!string.IsNullOrWhiteSpace(attb.Value)) )
                        {
                            // This raw count becomes an upper bound for the array built when the
                            // "Macros" element is read; it isn't compared with the element count
                            // here.
                            _MacrosCount = Convert.ToUInt32(attb.Value, CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name));
                        }
                        break;
                    case "_FVDimensionsCount":
                        if ((!string.IsNullOrEmpty(attb.Value)) && (!string.IsNullOrWhiteSpace(attb.Value)) )
                        {
                            _FVDimensionsCount = Convert.ToUInt32(attb.Value, CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name));
                        }
                        break;
                    case "_ConfigurationsCount":
                        if ((!string.IsNullOrEmpty(attb.Value)) && (!string.IsNullOrWhiteSpace(attb.Value)) )
                        {
                            _ConfigurationsCount = Convert.ToUInt32(attb.Value, CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name));
                        }
                        break;
                    case "XmlArrayIndex":
                        if ((!string.IsNullOrEmpty(attb.Value)) && (!string.IsNullOrWhiteSpace(attb.Value)) )
                        {
                            // The subroom's own index is only held in UIT_Val, which the array
                            // branches below overwrite; it doesn't change this object.
                            UIT_Val = Convert.ToUInt32(attb.Value, CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name));
                        }
                        break;
                    default:
                        // Unrecognised attributes are kept so that ToXml can write them back.
                        _UnknownAttributes.Add(attb);
                        break;
                }
            }
            
            foreach (XElement elem in rootNode.Elements())
            {
                switch (elem.Name.LocalName)
                {
                    // Both the prefixed and the plain element name are accepted, for base data and
                    // for each array.
                    case "BaseObject_BaseObject":
                    case "BaseObject":
                        BB_R_V = base.FromXml(elem);
                        if (!BB_R_V)
                        {
                            return BB_R_V;
                        }
                        break;
                    case "Macros_Macro":
                    case "Macros":
                        // Array length is the smaller of the count attribute and the number of
                        // child elements. For example, _MacrosCount 3 with two children gives
                        // length 2, and _MacrosCount 1 with two children gives length 1.
                        uint macrosLength = Math.Min(_MacrosCount, (uint)elem.Elements().Count());
                        // The existing array is kept when its length already matches, so existing
                        // CMacro instances are updated in place. Otherwise assigning through the
                        // property also resets _MacrosCount to the new length.
                        if (Macros.Length != macrosLength)
                        {
                            Macros = new CMacro[macrosLength];
                        }
                        foreach (XElement arrElem in elem.Elements())
                        {
                            switch (arrElem.Name.LocalName)
                            {
                                case "Macros_Macro":
                                case "Macros":
                                    // Each entry's slot comes from its XmlArrayIndex attribute,
                                    // not from its position among its siblings.
                                    UIT_Val = Convert.ToUInt32(arrElem.Attributes("XmlArrayIndex").FirstOrDefault().Value);
                                    // An index beyond the sized array fails the whole load.
                                    // Continuing the example above, length 2 with an entry at
                                    // index 2 returns false.
                                    if (UIT_Val >= Macros.Length)
                                    {
                                        return false;
                                    }
                                    // A slot gets a new CMacro only when an entry names it, so
                                    // slots whose index never appears stay null.
                                    if (Macros[UIT_Val] == null)
                                    {
                                        Macros[UIT_Val] = new CMacro();
                                    }
                                    // isCopy and sendNotifications are passed down so each child
                                    // follows the same copy and notification rules.
                                    BB_R_V = Macros[UIT_Val].FromXml(arrElem, "", isCopy, sendNotifications);
                                    if (!BB_R_V)
                                    {
                                        return BB_R_V;
                                    }
                                    break;
                                default:
                                    // Only the unexpected child is kept as unknown, so the array
                                    // element is written once.
                                    _UnknownNodes.Add(arrElem);
                                    break;
                            }
                        }
                        break;
                    case "FVDimensions_FVDimension":
                    case "FVDimensions":
                        // Sized the same way as Macros: the smaller of _FVDimensionsCount and the
                        // number of child elements.
                        uint fvDimensionsLength = Math.Min(_FVDimensionsCount, (uint)elem.Elements().Count());
                        if (FVDimensions.Length != fvDimensionsLength)
                        {
                            FVDimensions = new CFVDimension[fvDimensionsLength];
                        }
                        foreach (XElement arrElem in elem.Elements())
                        {
                            switch (arrElem.Name.LocalName)
                            {
                                case "FVDimensions_FVDimension":
                                case "FVDimensions":
                                    UIT_Val = Convert.ToUInt32(arrElem.Attributes("XmlArrayIndex").FirstOrDefault().Value);
                                    if (UIT_Val >= FVDimensions.Length)
                                    {
                                        return false;
                                    }
                                    if (FVDimensions[UIT_Val] == null)
                                    {
                                        FVDimensions[UIT_Val] = new CFVDimension();
                                    }
                                    BB_R_V = FVDimensions[UIT_Val].FromXml(arrElem, "", isCopy, sendNotifications);
                                    if (!BB_R_V)
                                    {
                                        return BB_R_V;
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(arrElem);
                                    break;
                            }
                        }
                        break;
                    case "RoomLocationID_LocationID":
                    case "RoomLocationID":
                        // On a copy the room location isn't loaded, so the target keeps its own
                        // position in the tree.
                        if (!isCopy)
                        {
                            BB_R_V = RoomLocationID.FromXml(elem);
                            if (!BB_R_V)
                            {
                                return BB_R_V;
                            }
                        }
                        break;
                    case "Configurations_Config":
                    case "Configurations":
                        // Sized the same way as Macros: the smaller of _ConfigurationsCount and
                        // the number of child elements.
                        uint configurationsLength = Math.Min(_ConfigurationsCount, (uint)elem.Elements().Count());
                        if (Configurations.Length != configurationsLength)
                        {
                            Configurations = new CConfig[configurationsLength];
                        }
                        foreach (XElement arrElem in elem.Elements())
                        {
                            switch (arrElem.Name.LocalName)
                            {
                                case "Configurations_Config":
                                case "Configurations":
                                    UIT_Val = Convert.ToUInt32(arrElem.Attributes("XmlArrayIndex").FirstOrDefault().Value);
                                    if (UIT_Val >= Configurations.Length)
                                    {
                                        return false;
                                    }
                                    if (Configurations[UIT_Val] == null)
                                    {
                                        Configurations[UIT_Val] = new CConfig();
                                    }
                                    BB_R_V = Configurations[UIT_Val].FromXml(arrElem, "", isCopy, sendNotifications);
                                    if (!BB_R_V)
                                    {
                                        return BB_R_V;
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(arrElem);
                                    break;
                            }
                        }
                        break;
                    default:
                        // Unrecognised elements are kept whole so that ToXml can re-append them.
                        _UnknownNodes.Add(elem);
                        break;
                }
            }

            // Restores the notifications turned off above and announces the whole object as
            // changed once, instead of once per property.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CSubroom");
            }

            return BB_R_V;
        }
        
        /// <summary>
        /// ClearExtraNodes
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Clears only this object's unknown content and that of its RoomLocationID; entries in
            // the three child arrays are not visited.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            
            RoomLocationID.ClearExtraNodes();
        }
        
        // Validation
        /// <summary>
        /// IsValidName - Returns true if name is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidName(string name)
        {
            bool IsValid = true;

            // Accepts any non-null string of up to 64 characters, the empty string included,
            // matching NameMax; null and longer strings are rejected.
            if ((name == null) || (name.Length < 0) || (name.Length > 64))
            {
                IsValid = false;
            }
            return IsValid;
        }
        
        /// <summary>
        /// IsValidIsActive - Returns true if isactive is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidIsActive(bool isactive)
        {
            bool IsValid = true;

            if (isactive == false)
            {
                if (isactive == true)
                {
                    IsValid = false;
                }
            }
            return IsValid;
        }
        
        /// <summary>
        /// IsValidIsAvailable - Returns true if isavailable is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidIsAvailable(bool isavailable)
        {
            bool IsValid = true;

            if (isavailable == false)
            {
                if (isavailable == true)
                {
                    IsValid = false;
                }
            }
            return IsValid;
        }
        
        /// <summary>
        /// IsValidIsBaseSubroom - Returns true if isbasesubroom is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidIsBaseSubroom(bool isbasesubroom)
        {
            bool IsValid = true;

            if (isbasesubroom == false)
            {
                if (isbasesubroom == true)
                {
                    IsValid = false;
                }
            }
            return IsValid;
        }
        
        /// <summary>
        /// IsValidDefaultConfigID - Returns true if defaultconfigid is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidDefaultConfigID(uint defaultconfigid)
        {
            bool IsValid = true;

            if ((defaultconfigid < 0) || (defaultconfigid > uint.MaxValue) )
            {
                IsValid = false;
            }
            else if ((defaultconfigid % 1 != 0) && (defaultconfigid != uint.MaxValue))
            {
                IsValid = false;
            }
            return IsValid;
        }
        
        /// <summary>
        /// IsValidIsAtomicSubroom - Returns true if isatomicsubroom is valid.
        /// </summary>
        /// <returns></returns>
        protected static bool IsValidIsAtomicSubroom(bool isatomicsubroom)
        {
            bool IsValid = true;

            if (isatomicsubroom == false)
            {
                if (isatomicsubroom == true)
                {
                    IsValid = false;
                }
            }
            return IsValid;
        }
            
        /// <summary>
        /// SetMacrosArray
        /// </summary>
        private void SetMacrosArray()
        {
            // Builds a fresh array of _MacrosCount default CMacro objects, so the count has to be
            // set first; unlike the setter, this doesn't recompute the count.
            _Macros = new CMacro[_MacrosCount];
            for (int i = 0; i < _MacrosCount; i++)
            {
                _Macros[i] = new CMacro();
            }
        }
        
        /// <summary>
        /// SetFVDimensionsArray
        /// </summary>
        private void SetFVDimensionsArray()
        {
            // Same as SetMacrosArray, for dimensions sized by _FVDimensionsCount.
            _FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (int i = 0; i < _FVDimensionsCount; i++)
            {
                _FVDimensions[i] = new CFVDimension();
            }
        }
        
        /// <summary>
        /// SetConfigurationsArray
        /// </summary>
        private void SetConfigurationsArray()
        {
            // Same as SetMacrosArray, for configurations sized by _ConfigurationsCount.
            _Configurations = new CConfig[_ConfigurationsCount];
            for (int i = 0; i < _ConfigurationsCount; i++)
            {
                _Configurations[i] = new CConfig();
            }
        }
        
        /// <summary>
        /// MacrosEquals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool MacrosEquals(CMacro[] other)
        {
            bool eq = true;
            
            // A null array or a different length is unequal at once. Otherwise elements are
            // compared pairwise with Equals, and the loop stops at the first mismatch; two empty
            // arrays are equal.
            if (other == null || this.Macros.Length != other.Length)
            {
                return false;
            }
            
            for (int i = 0; i < other.Length; i++)
            {
                eq = Macros[i].Equals(other[i]);
                
                if (eq == false)
                {
                    break;
                }
            }
            
            return eq;
        }
        
        /// <summary>
        /// FVDimensionsEquals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool FVDimensionsEquals(CFVDimension[] other)
        {
            bool eq = true;
            
            if (other == null || this.FVDimensions.Length != other.Length)
            {
                return false;
            }
            
            for (int i = 0; i < other.Length; i++)
            {
                eq = FVDimensions[i].Equals(other[i]);
                
                if (eq == false)
                {
                    break;
                }
            }
            
            return eq;
        }
        
        /// <summary>
        /// RoomLocationIDEquals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool RoomLocationIDEquals(CLocationID other)
        {
            // Delegates the comparison to CLocationID.Equals.
            bool eq = RoomLocationID.Equals(other);
            
            return eq;
        }
        
        /// <summary>
        /// ConfigurationsEquals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool ConfigurationsEquals(CConfig[] other)
        {
            bool eq = true;
            
            if (other == null || this.Configurations.Length != other.Length)
            {
                return false;
            }
            
            for (int i = 0; i < other.Length; i++)
            {
                eq = Configurations[i].Equals(other[i]);
                
                if (eq == false)
                {
                    break;
                }
            }
            
            return eq;
        }
        
        /// <summary>
        /// GetObjectFromChild
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // Searches macros, then dimensions, then the room location ID, then configurations,
            // and returns the first non-null result; this order decides which object wins when
            // more than one could match.
            CBaseObject retObj = null;
            
            if (retObj == null)
            {
                for (int i = 0; i < _Macros.Length; i++)
                {
                    retObj = Macros[i].GetObject(locationid);
                    if (retObj != null)
                    {
                        break;
                    }
                }
            }
            if (retObj == null)
            {
                for (int i = 0; i < _FVDimensions.Length; i++)
                {
                    retObj = FVDimensions[i].GetObject(locationid);
                    if (retObj != null)
                    {
                        break;
                    }
                }
            }
            if (retObj == null)
            {
                // Reached only when no macro or dimension matched.
                retObj = RoomLocationID.GetObject(locationid);
            }
            if (retObj == null)
            {
                for (int i = 0; i < _Configurations.Length; i++)
                {
                    retObj = Configurations[i].GetObject(locationid);
                    if (retObj != null)
                    {
                        break;
                    }
                }
            }

            return retObj;
        }
        
        /// <summary>
        /// GetRoomObjectFromChild
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <returns></returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // Same search as GetObjectFromChild, but through each child's GetRoomObject and
            // without the RoomLocationID step; the result is typed as object.
            object retObj = null;
            
            if (retObj == null)
            {
                for (int i = 0; i < _Macros.Length; i++)
                {
                    retObj = Macros[i].GetRoomObject(roomlocationid);
                    if (retObj != null)
                    {
                        break;
                    }
                }
            }
            if (retObj == null)
            {
                for (int i = 0; i < _FVDimensions.Length; i++)
                {
                    retObj = FVDimensions[i].GetRoomObject(roomlocationid);
                    if (retObj != null)
                    {
                        break;
                    }
                }
            }
            if (retObj == null)
            {
                for (int i = 0; i < _Configurations.Length; i++)
                {
                    retObj = Configurations[i].GetRoomObject(roomlocationid);
                    if (retObj != null)
                    {
                        break;
                    }
                }
            }
            
            return retObj;
        }
        
    }
    
}
