/*
 * Holds the state of an allocate-camera command and converts it to and from XML. The state is a
 * name, a success flag and message, two further flags, two location IDs and two arrays of child
 * objects. Property setters run simple validators, store accepted values and raise
 * PropertyChanged, and the array setters also keep the stored counts equal to the array lengths.
 * ToXml writes scalars as attributes and nested objects and arrays as child elements, then replays
 * any attributes and elements the last read did not recognise. FromXml reads every attribute
 * before any child element, so the array counts are known before the lists are parsed, and it can
 * hold back per-property notifications until the end.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace WeldeNor
{
    /// <summary>
    /// Implements ICmd through Clone and PayloadType; the default, copy, equality and XML methods
    /// override CBaseObject and each also runs the base version.
    /// </summary>
    public class CAllocateCameraCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        private string _Name;
        private bool _SuccessStatus;
        private string _Message;
        private bool _Boomeranged;
        private bool _IsLornedexCamera;
        /// <summary>
        /// Created up front so SetDefaultValues, SetValues and FromXml can write into it in place
        /// without a null check; the property setter can still replace it with null, and ToXml then
        /// skips it.
        /// </summary>
        private CLocationID _DeviceLocationID = new CLocationID();
        private CLocationID _GatingGroupStackLocationID = new CLocationID();
        /// <summary>
        /// Backing array for FVDimensions; the count beside it is kept equal to its length by the
        /// setter and by FromXml, and ToXml loops up to the count rather than the length.
        /// </summary>
        private CFVDimension[] _FVDimensions;
        private uint _FVDimensionsCount;
        /// <summary>
        /// Backing array for CameraPreset, paired with _CameraPresetCount in the same way as the
        /// FVDimensions pair.
        /// </summary>
        private CCameraPreset[] _CameraPreset;
        private uint _CameraPresetCount;
    
        /// <summary>
        /// Strings start empty and arrays start zero-length, so later code that reads Length or
        /// compares values meets no null; SetDefaultValues then applies the defaults through the
        /// setters.
        /// </summary>
        public CAllocateCameraCmd(): base()
        {
            Name = string.Empty;
            Message = string.Empty;
            _FVDimensionsCount = (uint)(0);
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            _CameraPresetCount = (uint)(0);
            CameraPreset = new CCameraPreset[_CameraPresetCount];
            this.SetDefaultValues();
        }
    
        /// <summary>
        /// Copy constructor used by Clone: it starts from defaults, then SetValues copies every
        /// field from the source.
        /// </summary>
        public CAllocateCameraCmd(CAllocateCameraCmd allocatecameracmd) : this()
        {
            SetValues(allocatecameracmd);
        }
    
        public CAllocateCameraCmd(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }
    
        /// <summary>
        /// Names of up to 64 characters are stored; a null or longer value leaves the old name in
        /// place, yet PropertyChanged is still raised. Assigning the current value returns before
        /// any event.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _Name;
            }
    
            set
            {
                if (value == _Name)
                    return;
                string name = value;
                if (IsValidName(name))
                    _Name = name;
                OnPropertyChanged("Name");
            }
        }
    
        /// <summary>
        /// IsValidSuccessStatus accepts both values, so every real change is stored; an unchanged
        /// value returns early with no event.
        /// </summary>
        public virtual bool SuccessStatus
        {
            get
            {
                return _SuccessStatus;
            }
    
            set
            {
                if (value == _SuccessStatus)
                    return;
                bool successstatus = value;
                if (IsValidSuccessStatus(successstatus))
                    _SuccessStatus = successstatus;
                OnPropertyChanged("SuccessStatus");
            }
        }
    
        /// <summary>
        /// Same rule as Name with a limit of 256 characters: a null or longer message keeps the
        /// previous text but still raises the event.
        /// </summary>
        public virtual string Message
        {
            get
            {
                return _Message;
            }
    
            set
            {
                if (value == _Message)
                    return;
                string message = value;
                if (IsValidMessage(message))
                    _Message = message;
                OnPropertyChanged("Message");
            }
        }
    
        /// <summary>
        /// Its validator accepts both states; only an unchanged value is ignored.
        /// </summary>
        public virtual bool Boomeranged
        {
            get
            {
                return _Boomeranged;
            }
    
            set
            {
                if (value == _Boomeranged)
                    return;
                bool boomeranged = value;
                if (IsValidBoomeranged(boomeranged))
                    _Boomeranged = boomeranged;
                OnPropertyChanged("Boomeranged");
            }
        }
    
        public virtual bool IsLornedexCamera
        {
            get
            {
                return _IsLornedexCamera;
            }
    
            set
            {
                if (value == _IsLornedexCamera)
                    return;
                bool islornedexcamera = value;
                if (IsValidIsLornedexCamera(islornedexcamera))
                    _IsLornedexCamera = islornedexcamera;
                OnPropertyChanged("IsLornedexCamera");
            }
        }
    
        /// <summary>
        /// The setter stores whatever reference it gets, null included, and raises PropertyChanged
        /// even when the same instance is assigned again.
        /// </summary>
        public CLocationID DeviceLocationID
        {
            get
            {
                return _DeviceLocationID;
            }
    
            set
            {
                _DeviceLocationID = value;
                OnPropertyChanged("DeviceLocationID");
            }
        }
    
        public CLocationID GatingGroupStackLocationID
        {
            get
            {
                return _GatingGroupStackLocationID;
            }
    
            set
            {
                _GatingGroupStackLocationID = value;
                OnPropertyChanged("GatingGroupStackLocationID");
            }
        }
    
        /// <summary>
        /// A null assignment is ignored with no event; otherwise the count follows the new length,
        /// so assigning a 3-element array sets _FVDimensionsCount to 3. Elements are not checked,
        /// so the array may hold null slots.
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
                _FVDimensionsCount = (uint)_FVDimensions.Length;
                OnPropertyChanged("FVDimensions");
            }
        }
    
        /// <summary>
        /// Same contract as FVDimensions: null is ignored and _CameraPresetCount follows the new
        /// array's length.
        /// </summary>
        public CCameraPreset[] CameraPreset
        {
            get
            {
                return _CameraPreset;
            }
    
            set
            {
                if (value == null)
                    return;
                _CameraPreset = value;
                _CameraPresetCount = (uint)_CameraPreset.Length;
                OnPropertyChanged("CameraPreset");
            }
        }
    
        /// <summary>
        /// Resets every field through its setter or the nested object's own SetDefaultValues, so
        /// the two location IDs keep their instance identity.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Name = @"";
            SuccessStatus = false;
            Message = @"";
            Boomeranged = false;
            // This is the one flag whose default is true. A freshly built command therefore
            // reports IsLornedexCamera until it is told otherwise.
            IsLornedexCamera = true;
            DeviceLocationID.SetDefaultValues();
            GatingGroupStackLocationID.SetDefaultValues();
            // With the count at 0 both loops below run no times and the arrays stay empty; for a
            // larger count each slot would get a defaulted object whose ObjectIndex equals its
            // position.
            _FVDimensionsCount = 0;
            FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (int index = 0; index < _FVDimensions.Length; index++)
            {
                FVDimensions[index] = new CFVDimension();
                FVDimensions[index].SetDefaultValues();
                FVDimensions[index].ObjectIndex = (uint)index;
            }
            _CameraPresetCount = 0;
            CameraPreset = new CCameraPreset[_CameraPresetCount];
            for (int index = 0; index < _CameraPreset.Length; index++)
            {
                CameraPreset[index] = new CCameraPreset();
                CameraPreset[index].SetDefaultValues();
                CameraPreset[index].ObjectIndex = (uint)index;
            }
        }
    
        /// <summary>
        /// Copies from another CAllocateCameraCmd; any other type, or null, leaves this object
        /// unchanged. Scalars go through the setters, so the same validation and notifications
        /// apply.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            CAllocateCameraCmd allocatecameracmd = obj as CAllocateCameraCmd;
            if (allocatecameracmd == null)
                return;
            base.SetValues(allocatecameracmd);
            Name = allocatecameracmd.Name;
            SuccessStatus = allocatecameracmd.SuccessStatus;
            Message = allocatecameracmd.Message;
            Boomeranged = allocatecameracmd.Boomeranged;
            IsLornedexCamera = allocatecameracmd.IsLornedexCamera;
            // The location IDs are copied into the existing instances instead of taking the
            // source's references.
            DeviceLocationID.SetValues(allocatecameracmd.DeviceLocationID);
            GatingGroupStackLocationID.SetValues(allocatecameracmd.GatingGroupStackLocationID);
            // Fresh arrays are built and each element is constructed from the matching source
            // element, so this object never holds the source's array instances; the setters also
            // update the counts.
            FVDimensions = new CFVDimension[allocatecameracmd.FVDimensions.Length];
            for (int index = 0; index < FVDimensions.Length; index++)
            {
                FVDimensions[index] = new CFVDimension(allocatecameracmd.FVDimensions[index]);
            }
            CameraPreset = new CCameraPreset[allocatecameracmd.CameraPreset.Length];
            for (int index = 0; index < CameraPreset.Length; index++)
            {
                CameraPreset[index] = new CCameraPreset(allocatecameracmd.CameraPreset[index]);
            }
        }
    
        /// <summary>
        /// Equal only to another CAllocateCameraCmd whose base state, scalars, both location IDs
        /// and both arrays match; the arrays are compared element by element through
        /// FVDimensionsEquals and CameraPresetEquals.
        /// </summary>
        public override bool Equals(object other)
        {
            CAllocateCameraCmd otherT = other as CAllocateCameraCmd;
            return
                otherT != null &&
                base.Equals(other) &&
                Name == otherT.Name &&
                SuccessStatus == otherT.SuccessStatus &&
                Message == otherT.Message &&
                Boomeranged == otherT.Boomeranged &&
                IsLornedexCamera == otherT.IsLornedexCamera &&
                DeviceLocationID.Equals(otherT.DeviceLocationID) &&
                GatingGroupStackLocationID.Equals(otherT.GatingGroupStackLocationID) &&
                FVDimensionsEquals(otherT._FVDimensions) &&
                CameraPresetEquals(otherT._CameraPreset);
        }
    
        /// <summary>
        /// Only the base state feeds the hash, so commands that differ only in this class's fields
        /// share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    
        /// <summary>
        /// Shows the name, falling back to the base text when the name is null or empty.
        /// </summary>
        public override string ToString()
        {
            string s1 = Name;
            if (string.IsNullOrEmpty(s1))
            {
                s1 = base.ToString();
            }
            return s1;
        }
    
        public override bool IsValid()
        {
            return (((((base.IsValid() || IsValidName(Name)) || IsValidSuccessStatus(SuccessStatus)) || IsValidMessage(Message)) || IsValidBoomeranged(Boomeranged)) || IsValidIsLornedexCamera(IsLornedexCamera));
        }
    
        /// <summary>
        /// Returns an independent command built by the copy constructor, typed as ICmd.
        /// </summary>
        public ICmd Clone()
        {
            return new CAllocateCameraCmd(this);
        }
    
        /// <summary>
        /// Fixed tag for this command type, the same for every instance.
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.AllocateCameraCmd; }
        }
    
        /// <summary>
        /// Builds one element and appends it to rootNode only after every part has been written, so
        /// an early false return leaves rootNode untouched. The element is named AllocateCameraCmd,
        /// or prefixed by name and an underscore: name "Cam" gives "Cam_AllocateCameraCmd". An
        /// ArgumentException from the XML API is caught and reported as false.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;
            bool flag;
            try
            {
                XElement el = new XElement(string.IsNullOrEmpty(name) ? @"AllocateCameraCmd" : name + @"_" + @"AllocateCameraCmd");
                // index records the element's position when it is written as part of a list; a
                // standalone command gets 0.
                el.SetAttributeValue((XName)@"XmlArrayIndex", index);
                flag = base.ToXml(ref el);
                if (!flag)
                    return flag;
                el.SetAttributeValue((XName)@"Name", Name);
                el.SetAttributeValue((XName)@"SuccessStatus", SuccessStatus);
                el.SetAttributeValue((XName)@"Message", Message);
                el.SetAttributeValue((XName)@"Boomeranged", Boomeranged);
                el.SetAttributeValue((XName)@"IsLornedexCamera", IsLornedexCamera);
                // Attributes that the last FromXml did not recognise are written back, so a
                // read-then-write round trip keeps them.
                foreach (XAttribute attribute in _UnknownAttributes)
                {
                    el.SetAttributeValue(attribute.Name, attribute.Value);
                }
                if (DeviceLocationID != null)
                {
                    flag = DeviceLocationID.ToXml(ref el, @"DeviceLocationID");
                    if (!flag)
                        return flag;
                }
                if (GatingGroupStackLocationID != null)
                {
                    flag = GatingGroupStackLocationID.ToXml(ref el, @"GatingGroupStackLocationID");
                    if (!flag)
                        return flag;
                }
                // The count is written even when it is zero, while the list element is added only
                // for a positive count; FromXml uses the count to size the array before reading
                // the list.
                el.SetAttributeValue((XName)@"_FVDimensionsCount", _FVDimensionsCount);
                if (_FVDimensionsCount > 0)
                {
                    XElement lel = new XElement(@"FVDimensions");
                    for (uint i = 0; i < _FVDimensionsCount; i++)
                    {
                        // Null slots are skipped, so the written list can have fewer entries than
                        // the count; each written entry carries its slot as XmlArrayIndex.
                        if (FVDimensions[i] != null)
                        {
                            flag = FVDimensions[i].ToXml(ref lel, @"FVDimensions", i);
                            if (!flag)
                                return flag;
                        }
                    }
                    el.Add(lel);
                }
                el.SetAttributeValue((XName)@"_CameraPresetCount", _CameraPresetCount);
                if (_CameraPresetCount > 0)
                {
                    XElement lel = new XElement(@"CameraPreset");
                    for (uint i = 0; i < _CameraPresetCount; i++)
                    {
                        if (CameraPreset[i] != null)
                        {
                            flag = CameraPreset[i].ToXml(ref lel, @"CameraPreset", i);
                            if (!flag)
                                return flag;
                        }
                    }
                    el.Add(lel);
                }
                // Unrecognised child elements from the last read are appended after the known
                // ones.
                foreach (XElement el1 in _UnknownNodes)
                {
                    el.Add(el1);
                }
                rootNode.Add(el);
            }
            catch (ArgumentException)
            {
                flag = false;
            }
            return flag;
        }
    
        /// <summary>
        /// Reads attributes first and child elements second; the order matters because the count
        /// attributes size the arrays that the list elements fill. Blank attributes are skipped and
        /// the current value is kept. When sendNotifications is false, per-property events are held
        /// back and a single CAllocateCameraCmd event is raised at the end.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;
            bool flag = true;
            uint xmlArrayIndex = 0;
            // Leftovers from an earlier read are dropped, so ToXml only replays those found on
            // this element.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            if (!sendNotifications)
                _SendNotification = false;
            foreach (XAttribute attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case @"Name":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        Name = System.Convert.ToString(attribute.Value, new CultureInfo(@"en-US"));
                        break;
                    case @"SuccessStatus":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        // Values are parsed with a fixed en-US culture, so the result does not
                        // depend on the machine's locale; text that Convert cannot parse throws
                        // instead of returning false.
                        SuccessStatus = System.Convert.ToBoolean(attribute.Value, new CultureInfo(@"en-US"));
                        break;
                    case @"Message":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        Message = System.Convert.ToString(attribute.Value, new CultureInfo(@"en-US"));
                        break;
                    case @"Boomeranged":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        Boomeranged = System.Convert.ToBoolean(attribute.Value, new CultureInfo(@"en-US"));
                        break;
                    case @"IsLornedexCamera":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        IsLornedexCamera = System.Convert.ToBoolean(attribute.Value, new CultureInfo(@"en-US"));
                        break;
                    case @"_FVDimensionsCount":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        _FVDimensionsCount = System.Convert.ToUInt32(attribute.Value, new CultureInfo(@"en-US"));
                        // A count of 0 writes no list, so the array is sized here to drop old entries.
                        if (FVDimensions.Length != _FVDimensionsCount)
                            FVDimensions = new CFVDimension[_FVDimensionsCount];
                        break;
                    case @"_CameraPresetCount":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        _CameraPresetCount = System.Convert.ToUInt32(attribute.Value, new CultureInfo(@"en-US"));
                        if (CameraPreset.Length != _CameraPresetCount)
                            CameraPreset = new CCameraPreset[_CameraPresetCount];
                        break;
                    case @"XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        xmlArrayIndex = System.Convert.ToUInt32(attribute.Value, new CultureInfo(@"en-US"));
                        break;
                    // Any attribute not named above is kept for ToXml to write back.
                    default:
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            foreach (XNode node in rootNode.Nodes())
            {
                if (node is XElement)
                {
                    XElement xElement = (XElement)node;
                    switch (xElement.Name.LocalName)
                    {
                        // The base part may appear under several names, an empty one included, and
                        // is handed to CBaseObject.FromXml; a false result ends the read at once.
                        case @"":
                        case @"_":
                        case @"BaseObject_BaseObject":
                        case @"BaseObject":
                            flag = base.FromXml(xElement, "", isCopy, sendNotifications);
                            if (!flag)
                                return flag;
                            break;
                        // Each location ID is read into its existing instance; both the bare name
                        // and the name with a type suffix are accepted.
                        case @"DeviceLocationID_LocationID":
                        case @"DeviceLocationID":
                            flag = DeviceLocationID.FromXml(xElement, "", isCopy, sendNotifications);
                            if (!flag)
                                return flag;
                            break;
                        case @"GatingGroupStackLocationID_LocationID":
                        case @"GatingGroupStackLocationID":
                            flag = GatingGroupStackLocationID.FromXml(xElement, "", isCopy, sendNotifications);
                            if (!flag)
                                return flag;
                            break;
                        case @"FVDimensions_FVDimension":
                        case @"FVDimensions":
                            // The list must hold at least as many child elements as the count
                            // promises: a count of 3 with two children returns false. Extra
                            // children pass this check, but any whose index is not below the array
                            // length make the read fail.
                            if (_FVDimensionsCount > (uint)xElement.Elements().Count())
                                return false;
                            // Keeps the array length equal to the count before slots are filled by
                            // index.
                            if (FVDimensions.Length != _FVDimensionsCount)
                                FVDimensions = new CFVDimension[_FVDimensionsCount];
                            foreach (XNode subnode in xElement.Nodes())
                            {
                                if (subnode is XElement)
                                {
                                    XElement subelement = (XElement)subnode;
                                    switch (subelement.Name.LocalName)
                                    {
                                        case @"FVDimensions":
                                        case @"FVDimensions_FVDimension":
                                            // Each entry is placed by its own XmlArrayIndex, not
                                            // by document order, so entries written with gaps for
                                            // null slots land back in their slots; an index of 5
                                            // in a 3-slot array returns false.
                                            xmlArrayIndex = System.Convert.ToUInt32(subelement.Attributes(@"XmlArrayIndex").FirstOrDefault().Value, new CultureInfo(@"en-US"));
                                            if (xmlArrayIndex >= FVDimensions.Length)
                                                return false;
                                            // An empty slot gets a new element, and a filled slot
                                            // is read into in place.
                                            if (FVDimensions[xmlArrayIndex] == null)
                                                FVDimensions[xmlArrayIndex] = new CFVDimension();
                                            flag = FVDimensions[xmlArrayIndex].FromXml(subelement, "", isCopy, sendNotifications);
                                            if (!flag)
                                                return flag;
                                            break;
                                        default:
                                            _UnknownNodes.Add(xElement);
                                            break;
                                    }
                                }
                            }
                            break;
                        case @"CameraPreset_CameraPreset":
                        case @"CameraPreset":
                            // Same count check, resizing and index placement as for FVDimensions,
                            // applied to the camera preset list.
                            if (_CameraPresetCount > (uint)xElement.Elements().Count())
                                return false;
                            if (CameraPreset.Length != _CameraPresetCount)
                                CameraPreset = new CCameraPreset[_CameraPresetCount];
                            foreach (XNode subnode in xElement.Nodes())
                            {
                                if (subnode is XElement)
                                {
                                    XElement subelement = (XElement)subnode;
                                    switch (subelement.Name.LocalName)
                                    {
                                        case @"CameraPreset":
                                        case @"CameraPreset_CameraPreset":
                                            xmlArrayIndex = System.Convert.ToUInt32(subelement.Attributes(@"XmlArrayIndex").FirstOrDefault().Value, new CultureInfo(@"en-US"));
                                            if (xmlArrayIndex >= CameraPreset.Length)
                                                return false;
                                            if (CameraPreset[xmlArrayIndex] == null)
                                                CameraPreset[xmlArrayIndex] = new CCameraPreset();
                                            flag = CameraPreset[xmlArrayIndex].FromXml(subelement, "", isCopy, sendNotifications);
                                            if (!flag)
                                                return flag;
                                            break;
                                        default:
                                            _UnknownNodes.Add(xElement);
                                            break;
                                    }
                                }
                            }
                            break;
                        default:
                            _UnknownNodes.Add(xElement);
                            break;
                    }
                }
            }
            // Turns notifications back on and raises one event for the whole object instead of one
            // per property.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CAllocateCameraCmd");
            }
            return flag;
        }
    
        /// <summary>
        /// Accepts any non-null string of at most 64 characters, the empty string included; the
        /// Name setter consults it before storing.
        /// </summary>
        protected static bool IsValidName(string name)
        {
            bool retVal = true;
            if (name == null || name.Length < 0 || name.Length > 64)
            {
                retVal = false;
            }
            return retVal;
        }
    
        /// <summary>
        /// Returns true for both true and false.
        /// </summary>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool retVal = true;
            if (successstatus == false)
            {
                if (successstatus)
                {
                    retVal = false;
                }
            }
            return retVal;
        }
    
        /// <summary>
        /// Accepts any non-null string of at most 256 characters, the empty string included.
        /// </summary>
        protected static bool IsValidMessage(string message)
        {
            bool retVal = true;
            if (message == null || message.Length < 0 || message.Length > 256)
            {
                retVal = false;
            }
            return retVal;
        }
    
        /// <summary>
        /// Returns true for both true and false.
        /// </summary>
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool retVal = true;
            if (boomeranged == false)
            {
                if (boomeranged)
                {
                    retVal = false;
                }
            }
            return retVal;
        }
    
        /// <summary>
        /// Returns true for both true and false.
        /// </summary>
        protected static bool IsValidIsLornedexCamera(bool islornedexcamera)
        {
            bool retVal = true;
            if (islornedexcamera == false)
            {
                if (islornedexcamera)
                {
                    retVal = false;
                }
            }
            return retVal;
        }
    
        /// <summary>
        /// Replaces the backing array with one new object per slot, writing the field directly, so
        /// no PropertyChanged is raised and the count stays as it is.
        /// </summary>
        private void SetFVDimensionsArray()
        {
            _FVDimensions = new CFVDimension[_FVDimensionsCount];
            for (uint i = 0; i < _FVDimensionsCount; ++i)
            {
                _FVDimensions[i] = new CFVDimension();
            }
        }
    
        /// <summary>
        /// Same as SetFVDimensionsArray for the camera preset array and its count.
        /// </summary>
        private void SetCameraPresetArray()
        {
            _CameraPreset = new CCameraPreset[_CameraPresetCount];
            for (uint i = 0; i < _CameraPresetCount; ++i)
            {
                _CameraPreset[i] = new CCameraPreset();
            }
        }
    
        /// <summary>
        /// Delegates to CLocationID.Equals on the current device location.
        /// </summary>
        public bool DeviceLocationIDEquals(CLocationID other)
        {
            return DeviceLocationID.Equals(other);
        }
    
        public bool GatingGroupStackLocationIDEquals(CLocationID other)
        {
            return GatingGroupStackLocationID.Equals(other);
        }
    
        /// <summary>
        /// Arrays match when they have the same length and each pair of elements is equal in order;
        /// the loop stops at the first mismatch. A null argument gives false, and two empty arrays
        /// give true.
        /// </summary>
        public bool FVDimensionsEquals(CFVDimension[] other)
        {
            bool retVal = true;
            if (other == null || FVDimensions.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                retVal = FVDimensions[i].Equals(other[i]);
                if (retVal == false)
                {
                    break;
                }
            }
            return retVal;
        }
    
        /// <summary>
        /// Same element-by-element comparison for the camera preset arrays.
        /// </summary>
        public bool CameraPresetEquals(CCameraPreset[] other)
        {
            bool retVal = true;
            if (other == null || CameraPreset.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                retVal = CameraPreset[i].Equals(other[i]);
                if (retVal == false)
                {
                    break;
                }
            }
            return retVal;
        }
    }
}
