/*
 * Models a delay block with two settings, an Enable value from 0 to 2 and a DelayTime from 0 to 10
 * in steps of 0.5, plus two location paths that place it in a device tree and a room tree. Setters
 * clamp and validate input before storing it and then raise PropertyChanged, and the static Max,
 * Min, Increment and ID members describe each setting to callers. Generic access works by
 * location: GetObject treats LocationID as a prefix, and the GetValue and SetValue family resolves
 * the target first and then dispatches on the numeric property IDs 178 and 66302. SetLocationNodes
 * must run before SetRoomLocationNodes, because the room path reuses the last node of LocationID.
 * ToXml and FromXml round-trip the object as one element and keep unrecognized attributes and
 * child elements so they are written back out.
 */
using ICSharpCode.SharpZipLib.Core;
using System;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
using System.ComponentModel;

namespace WeldeNor
{
    [DisplayName("Delay")]
    [MacroEnabled(EMacroControlType.Object)]
    public class CMicDelay : CBaseObject, INotifyPropertyChanged
    {
        // The value of the property.
        private byte _Enable;

        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Enable")]

        [DisplayType(typeof(EBoolean))]
        public virtual byte Enable
        {
            get { return this._Enable; }
            set 
            {
                // Writing the current value returns before any notification, so repeated writes of
                // the same value raise no PropertyChanged.
                if (value == this._Enable)
                {
                    return; // no change         
                }

                byte temp = value;
                // Values above 2 are clamped rather than rejected, so setting 5 stores 2.
                if (temp > 2)
                {
                    temp = 2;
                }

                if (temp < 0)
                {
                    temp = 0;
                }

                // The clamped value is checked again by IsValidEnable, and PropertyChanged below
                // is raised whether or not the value was stored.
                if (IsValidEnable(temp))
                {
                    this._Enable = temp;
                }

                OnPropertyChanged("Enable");
            }
        }

        /// <summary>
        /// EnableMax and EnableMin match the literal bounds used in the setter and in
        /// IsValidEnable, which do not read these properties, so a range change has to be made in
        /// all three places.
        /// </summary>
        public static byte EnableMax
        {
            get { return 2; }
        }
        public static byte EnableMin
        {
            get { return 0; }
        }
        public static byte EnableDefault
        {
            get { return 0; }
        }
        public static byte EnableIncrement
        {
            get { return 1; }
        }

        public static byte EnablePrecision
        {
            get { return 1; }
        }

        public static bool EnableReadOnly
        {
            get { return false; }
        }

        public static uint EnableArrayCount
        {
            get { return 0; }
        }

        public static string EnableDescription
        {
            get { return "Enable will state whether or not to Enable the item."; }
        }

        /// <summary>
        /// This ID is matched as case 178 in GetValue, SetValue and their room and stack forms, so
        /// changing it here alone breaks those lookups.
        /// </summary>
        public static uint EnablePropertyID
        {
            get { return 178; }
        }

        // The value of the property.
        private decimal _DelayTime;

        public virtual decimal DelayTime
        {
            get { return this._DelayTime; }
            set 
            {
                // As with Enable, writing an equal value exits early without raising a
                // notification.
                if (value == this._DelayTime)
                {
                    return; // no change         
                }

                decimal temp = value;
                // Out-of-range input is clamped before the step check, so 12 becomes 10.000 and -1
                // becomes 0.000.
                if (temp > 10.000M)
                {
                    temp = 10.000M;
                }

                if (temp < 0.000M)
                {
                    temp = 0.000M;
                }

                // A clamped value can still fail the step check: 3.2 gives 3200 % 500 = 200, so
                // the field keeps its old value, yet PropertyChanged is still raised below.
                if (IsValidDelayTime(temp))
                {
                    this._DelayTime = temp;
                }

                OnPropertyChanged("DelayTime");
            }
        }

        /// <summary>
        /// IsValidDelayTime reads Max, Min and Increment, while the setter repeats the 10.000 and
        /// 0.000 literals, so both places must be kept in step.
        /// </summary>
        public static decimal DelayTimeMax
        {
            get { return 10.000M; }
        }
        public static decimal DelayTimeMin
        {
            get { return 0.000M; }
        }
        public static decimal DelayTimeDefault
        {
            get { return 0.000M; }
        }
        public static decimal DelayTimeIncrement
        {
            get { return 0.500M; }
        }

        public static byte DelayTimePrecision
        {
            get { return 1; }
        }

        public static bool DelayTimeReadOnly
        {
            get { return false; }
        }

        public static uint DelayTimeArrayCount
        {
            get { return 0; }
        }

        public static string DelayTimeDescription
        {
            get { return "DelayTiming will set the amount of time in ms to delay the audio stream."; }
        }

        /// <summary>
        /// This ID is matched as case 66302 in the GetValue and SetValue dispatch methods and their
        /// room and stack forms.
        /// </summary>
        public static uint DelayTimePropertyID
        {
            get { return 66302; }
        }

        /// <summary>
        /// This is the object's path in the device tree. SetLocationNodes fills it, and GetObject
        /// matches requests against it as a prefix.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        public CLocationID LocationID
        {
            get
            {
                return this._LocationID;
            }
            set
            {
                // The setter replaces the reference, unlike SetValues, which passes the source
                // into the existing instance.
                this._LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }

        /// <summary>
        /// This is the path in the room tree, built by SetRoomLocationNodes from a room path plus
        /// the last node of LocationID.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();

        public CLocationID RoomLocationID
        {
            get
            {
                return this._RoomLocationID;
            }
            set
            {
                this._RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }

        #region Constructors
        /// <summary>
        /// Defaults are applied through the property setters, so they are clamped and validated the
        /// same way as later writes.
        /// </summary>
        public CMicDelay() : base ()
        {
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// The chained this() applies defaults first, then SetValues copies from micdelay; a null
        /// argument leaves the defaults in place.
        /// </summary>
        public CMicDelay(CMicDelay micdelay) : this()
        {
			SetValues(micdelay);
            ExtInitializer();
        }

         // Constructor
        public CMicDelay(ref XElement rootNode, string name = "") : this()
        {
            // If this function succeeds, the operation was successful.
            ToXml(ref rootNode, name);
        }
        #endregion

        #region Default values
        /// <summary>
        /// Base defaults are set first. The location paths are reset in place rather than replaced,
        /// so any outside references to them stay attached.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Enable = 0;
            DelayTime = 0.000M;
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }
        #endregion

        #region Control methods
        /// <summary>
        /// Null or a different type is ignored silently and leaves this object unchanged. The
        /// location paths are filled through the existing instances' SetValues instead of taking
        /// the source's references.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
            {
                return;
            }

            CMicDelay temp = obj as CMicDelay;
            if (temp == null)
            {
                return; // no match found, its not equal (or type cast failed.. which would mean type isn't match)
            }

            base.SetValues(temp);
            this.Enable = temp.Enable;
            this.DelayTime = temp.DelayTime;
            this.LocationID.SetValues(temp.LocationID);
            this.RoomLocationID.SetValues(temp.RoomLocationID);
        }

        /// <summary>
        /// Equality requires a CMicDelay, base equality, matching Enable and DelayTime, and
        /// matching location paths.
        /// </summary>
        public override bool Equals(object other)
        {
        	CMicDelay temp = other as CMicDelay;
        	if (temp == null)
        	{
        		return false;
        	}

        	if (!base.Equals(other))
        	{
        		return false;
        	}

            if (this.Enable != temp.Enable)
            {
                return false;
            }

            if (this.DelayTime != temp.DelayTime)
            {
                return false;
            }

            if (!(this.LocationID.Equals(temp.LocationID)))
            {
                return false;
            }

            if (!(this.RoomLocationID.Equals(temp.RoomLocationID)))
            {
                return false;
            }

        	return true;
        }

        /// <summary>
        /// The hash comes from the base part only; the fields compared in Equals do not feed into
        /// it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// After base validation, the stored values are rechecked with the same static validators
        /// the setters use.
        /// </summary>
        public override bool IsValid()
        {
        	if (!base.IsValid())
        	{
        		return false;
        	}

            if (!CMicDelay.IsValidEnable(Enable))
            {
                return false;
            }
            if (!CMicDelay.IsValidDelayTime(DelayTime))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds LocationID by copying the parent path in nodes and appending one node for this
        /// object, carrying ObjectIndex and the MicDelay data type. For example, a two-node parent
        /// path yields a three-node LocationID. With addNode false, LocationID is left as it was.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            if (addNode)
            {
                CIDNode thisNode = new CIDNode();
                thisNode.ObjectID = this.ObjectIndex;
                thisNode.Type = (uint)Constants.EDataType.MicDelay;

                CIDNode[] tempNodes = new CIDNode[nodes.Length + 1];
                for (int x = 0; x < nodes.Length; x++)
                {
                    tempNodes[x] = nodes[x];
                }

                tempNodes[tempNodes.Length - 1] = thisNode;
                this.LocationID.IDNode = tempNodes;
            }

        }

        #endregion

        #region Location methods
        /// <summary>
        /// LocationID acts as a prefix. If this object's path is [A,B], a request for [A,B] returns
        /// this, [A,B,C] is handed to GetObjectFromChild, and [A] or [A,X] return null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject tempObject = null;
            if (locationid == null)
            {
                return tempObject;
            }

            CLocationID localLocationID = this.LocationID;
            // A request shorter than this path cannot point at this object or anything below it.
            // The check also keeps the loop below from indexing past the end of the request's
            // nodes.
            if (localLocationID.IDNode.Length > locationid.IDNode.Length)
            {
                return tempObject; // if this device object is a child of the locationid then don't check further
            }

            bool found = true;
            for (UInt16 i = 0; i < localLocationID.IDNode.Length; i++)
            {
                if (!(localLocationID.IDNode[i].Equals(locationid.IDNode[i])))
                {
                    found = false;    
                    break;
                }
            }

            if (!found)
            {
                return tempObject;
            }

            if (locationid.IDNode.Length > localLocationID.IDNode.Length)
            {
                tempObject = GetObjectFromChild(locationid);
            }
            else
            {
                tempObject = (CBaseObject)this;
            }

            return tempObject;
        }

        
        /// <summary>
        /// An exact match copies obj into this object; otherwise the target is resolved with
        /// GetObject. The method returns false when no target is found, and still returns true when
        /// the target's SetValues ignores an obj of another type.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
        	bool result = false;
            if (locationid == null)
            {
                return result;
            }

            if (this.LocationID.Equals(locationid))
            {
                SetValues(obj);
                result = true;
            }
            else
            {
                CBaseObject tempObject = GetObject(locationid);
                if (tempObject != null)
                {
                    tempObject.SetValues(obj);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the same pattern as SetObject, but matches against RoomLocationID and resolves
        /// through GetRoomObject.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool result = false;
            if (roomlocationid == null)
            {
                return result;
            }

            if (this.RoomLocationID.Equals(roomlocationid))
            {
                SetValues(obj);
                result = true;
            }
            else
            {
                CBaseObject tempObject = GetRoomObject(roomlocationid);
                if (tempObject != null)
                {
                    tempObject.SetValues(obj);
                    result = true;
                }
            }

            return result;
        }

        
        /// <summary>
        /// Resolves the location first. When the result is a CMicDelay, the value is read from this
        /// instance's own fields by property ID, and unknown IDs give null. Any other object type
        /// answers through its own GetValue via dynamic dispatch.
        /// </summary>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object returnValue = null;

            dynamic tempobj = GetObject(locationid);
            if (tempobj != null)
            {
                if (tempobj is CMicDelay)
                {
                    switch (propertyid)
                    {
                        case 178:
                            returnValue = Enable;
                            break;
                        case 66302:
                            returnValue = DelayTime;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    returnValue = tempobj.GetValue(locationid, propertyid);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Room-tree form of GetValue. It resolves through GetRoomObject, which here matches only
        /// this object's exact RoomLocationID.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            object returnValue = null;

            dynamic tempobj = GetRoomObject(roomlocationid);
            if (tempobj != null)
            {
                if (tempobj is CMicDelay)
                {
                    switch (propertyid)
                    {
                        case 178:
                            returnValue = Enable;
                            break;
                        case 66302:
                            returnValue = DelayTime;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    returnValue = tempobj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Stack-tree form of GetValue. GetStackObject in this class returns null, so on this class
        /// the result is null.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            object returnValue = null;

            dynamic tempobj = GetStackObject(stacklocationid);
            if (tempobj != null)
            {
                if (tempobj is CMicDelay)
                {
                    switch (propertyid)
                    {
                        case 178:
                            returnValue = Enable;
                            break;
                        case 66302:
                            returnValue = DelayTime;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    returnValue = tempobj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return returnValue;
        }

        
        /// <summary>
        /// Values are converted with en-US culture, so a string such as "7.5" needs a dot as
        /// decimal separator. Unparsable text throws FormatException, and numbers outside the byte
        /// range, such as 300 for Enable, throw OverflowException. Converted values then pass
        /// through the clamping setters. Unknown IDs fall through to base.SetValue, unlike
        /// GetValue, which returns null for them.
        /// </summary>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool returnValue = false;

            dynamic tempobj = GetObject(locationid);
            if (tempobj != null)
            {
                if (tempobj is CMicDelay)
                {
                    switch (propertyid)
                    {
                        case 178:
                            Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 66302:
                            DelayTime = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        default:
                            returnValue = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = tempobj.SetValue(locationid, propertyid, value);
                }
            }


            return returnValue;
        }

        /// <summary>
        /// Room-tree form of SetValue, with the same conversions and the same fallback to the base
        /// for unknown IDs.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, object value)
        {
            bool returnValue = false;

            dynamic tempobj = GetRoomObject(roomlocationid);
            if (tempobj != null)
            {
                if (tempobj is CMicDelay)
                {
                    switch (propertyid)
                    {
                        case 178:
                            Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 66302:
                            DelayTime = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        default:
                            returnValue = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = tempobj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Because GetStackObject in this class returns null, this returns false on this class.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, object value)
        {
            bool returnValue = false;

            dynamic tempobj = GetStackObject(stacklocationid);
            if (tempobj != null)
            {
                if (tempobj is CMicDelay)
                {
                    switch (propertyid)
                    {
                        case 178:
                            Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 66302:
                            DelayTime = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        default:
                            returnValue = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = tempobj.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Cloning goes through the copy constructor, so the copy keeps its own location instances,
        /// filled by SetValues.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CMicDelay(this);
        }

        /// <summary>
        /// Only an exact RoomLocationID match returns this object; no prefix or child search is
        /// made here.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject returnObject = null;
            if (this.RoomLocationID.Equals(locationid))
            {
                returnObject = (CBaseObject)this;
            }

            return returnObject;
        }

        /// <summary>
        /// Returns false whatever the inputs.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool returnValue = false;

            if (obj == null)
            {
                return false;
            }

            if (this.RoomLocationID.Equals(parentlocationid))
            {
            }

            return returnValue;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool returnValue = false;

            if (this.RoomLocationID.Equals(parentlocationid))
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Builds RoomLocationID from the room path, appending the last node of LocationID so the
        /// object carries the same identity node in both trees. SetLocationNodes must already have
        /// given LocationID at least one node. With addNode false, nodes is used as it is.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            CIDNode[] tempNodes = nodes;
            if (addNode)
            {
                tempNodes = nodes.Append(this.LocationID.IDNode[this.LocationID.IDNode.Length - 1]).ToArray();
            }

            this.RoomLocationID.IDNode = tempNodes;
        }

        /// <summary>
        /// This type keeps no stack path.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }


        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool returnObject = false;

            if (stacklocationid == null)
            {
                return false;
            }

            return returnObject;
        }

        /// <summary>
        /// Base removal runs first. Then each location path that equals locationid is replaced with
        /// a fresh CLocationID through its setter, which raises PropertyChanged. exactMatch is used
        /// only by the base.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }

            base.RemoveObjectAndChildren(locationid, exactMatch);

            if (this.LocationID.Equals(locationid))
            {
                this.LocationID = new CLocationID();
            }

            if (this.RoomLocationID.Equals(locationid))
            {
                this.RoomLocationID = new CLocationID();
            }
        }
        #endregion

        #region Get Set property methods
        /// <summary>
        /// Uses direct casts, so obj must already be the exact type; a boxed int for Enable throws
        /// InvalidCastException, unlike SetValue, which converts. Enable and DelayTime still pass
        /// through the clamping setters, while the location entries replace the references.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool result = true;
            switch (name)
            {
                case "Enable" :
                    Enable = (byte)obj;
                break;
                case "DelayTime" :
                    DelayTime = (decimal)obj;
                break;
                case "LocationID":
                    this.LocationID = (CLocationID)obj;
                break;
                case "RoomLocationID":
                    this.RoomLocationID = (CLocationID)obj;
                break;
                default:
                    result = base.SetObjectProperty(name, obj);
                break;
            }

            return result;
        }

        /// <summary>
        /// Name-based counterpart to SetObjectProperty; names not listed here are answered by the
        /// base.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Enable" :
                    return Enable;
                case "DelayTime" :
                    return DelayTime;
                case "LocationID" :
                    return this.LocationID;
                case "RoomLocationID" :
                    return this.RoomLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }
        #endregion

        #region Xml Serialization
        /// <param name="rootNode">The root node.</param>
        /// <returns>Bool</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", UInt32 index = 0)
        {
            // If this function succeeds, the operation was successful.
            // If this function fails in the middle, you will end up with corrupted data.
            bool result;

            if (rootNode == null)
            {
                return false;
            }

            try
            {
                // The element is named MicDelay, or name_MicDelay when a name is given, so the
                // name "Left" gives "Left_MicDelay".
                XElement tempXmlElement = new XElement(string.IsNullOrEmpty(name) ? "MicDelay" : name + "_MicDelay");

                tempXmlElement.SetAttributeValue("XmlArrayIndex", index);

                // Serialize the base object portion.
                result = base.ToXml(ref tempXmlElement);
                // Every part is written into tempXmlElement, which is attached to rootNode only at
                // the end, so an early false return leaves no partial element under rootNode.
                if (!result)
                {
                    return result;
                }

                tempXmlElement.SetAttributeValue("Enable", Enable);
                tempXmlElement.SetAttributeValue("DelayTime", DelayTime);
                // Attributes and child elements that FromXml did not recognize are written back,
                // so data this class does not model survives a load and save.
                foreach (XAttribute attr in _UnknownAttributes)
                {
                    tempXmlElement.SetAttributeValue(attr.Name, attr.Value);
                }

                if (LocationID  != null)
                {
                    result = LocationID.ToXml(ref tempXmlElement, "LocationID");
                    if (!result)
                    {
                        return result;
                    }
                }

                if (RoomLocationID != null)
                {
                    result = RoomLocationID.ToXml(ref tempXmlElement, "RoomLocationID");
                    if (!result)
                    {
                        return result;
                    }
                }

                foreach (XElement node in _UnknownNodes)
                {
                    tempXmlElement.Add(node);
                }

                rootNode.Add(tempXmlElement);
            }
            catch (ArgumentException)
            {
                // An ArgumentException raised while building the XML is reported as false instead
                // of propagating.
                result = false;            
            }

            return result;
        }

        /// <param name="rootNode">The new XML to copy data from.</param>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            
            if (rootNode == null)
            {
                return false;
            }

            // If this function succeeds, the operation was successful.
            // If this function fails in the middle, you will end up with corrupted data.
            bool result = true;

            // Unknown content kept from an earlier load is dropped so it is not collected twice.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With sendNotifications false, setter notifications are suppressed during the load
            // and one CMicDelay notification is raised at the end instead.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }

            foreach (XAttribute tempAttribute in rootNode.Attributes())
            {
                switch (tempAttribute.Name.LocalName)
                {
                    case "Enable" :
                        // Blank attributes are skipped and the current value kept. Non-blank text
                        // is parsed with en-US culture and passed through the clamping setter, so
                        // DelayTime="12" loads as 10.000.
                        if (string.IsNullOrEmpty(tempAttribute.Value) || string.IsNullOrWhiteSpace(tempAttribute.Value))
                        {
                                break;
                        }
                        Enable = Convert.ToByte(tempAttribute.Value, new CultureInfo("en-US"));  
                        break;
                    case "DelayTime" :
                        if (string.IsNullOrEmpty(tempAttribute.Value) || string.IsNullOrWhiteSpace(tempAttribute.Value))
                        {
                                break;
                        }
                        DelayTime = Convert.ToDecimal(tempAttribute.Value, new CultureInfo("en-US"));  
                        break;
                    // XmlArrayIndex, which ToXml writes, is recognized here so it is not kept
                    // among the unknown attributes and written out a second time.
                    case "XmlArrayIndex" :
                        if (string.IsNullOrEmpty(tempAttribute.Value) || string.IsNullOrWhiteSpace(tempAttribute.Value))
                        {
                                break;
                        }
                        Convert.ToUInt32(tempAttribute.Value, new CultureInfo("en-US"));  
                        break;
                    default:
                        _UnknownAttributes.Add(tempAttribute);
                        break;
                }
            }
            // Child elements are read after all attributes. Both bare and type-suffixed names are
            // accepted, and the first failing child ends the load with false.
            foreach (XElement childNode in rootNode.Elements())
            {
                switch (childNode.Name.LocalName)
                {
                    case "BaseObject" : 
                    case "BaseObject_BaseObject" :
                        result = base.FromXml(childNode, "", isCopy, sendNotifications);
                        if (!result)
                        {
                            return result;
                        }
                        break;
                    case "LocationID" : 
                    case "LocationID_LocationID" :
                        // A copy load skips both location paths, so the target keeps its own place
                        // in the trees while taking the other values.
                        if (isCopy)
                        {
                            break;
                        }

                        result = this.LocationID.FromXml(childNode, "", isCopy, sendNotifications);
                        if (!result)
                        {
                            return result;
                        }
                    break;
                    case "RoomLocationID" : 
                    case "RoomLocationID_LocationID" :
                        if (isCopy)
                        {
                            break;
                        }

                        result = this.RoomLocationID.FromXml(childNode, "", isCopy, sendNotifications);
                        if (!result)
                        {
                            return result;
                        }
                    break;
                    default:
                        _UnknownNodes.Add(childNode);
                        break;
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CMicDelay");
            }

            return result;
        }

        /// <summary>
        /// Drops kept unknown content here and in both location paths, so the next ToXml writes
        /// only the modeled data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            this.LocationID.ClearExtraNodes();
            this.RoomLocationID.ClearExtraNodes();
        }


        #endregion

        #region Validation Check methods
        /// <summary>
        /// Accepts 0, 1 and 2.
        /// </summary>
        protected static bool IsValidEnable(byte enable)
        {
            bool result = true;

            if ((enable < 0) || (enable > 2))
            {
                result = false;
            }
            else
            if ((enable % 1 != 0) && (enable != 2))
            {
                result = false;
            }

            return result;
        }

        protected static bool IsValidDelayTime(decimal delaytime)
        {
            bool result = true;

            // The comparisons work on thousandths as Int64. For example, 2.5 becomes 2500, and
            // 2500 % 500 = 0 passes. Convert.ToInt64 rounds to the nearest whole number, so 2.5004
            // also becomes 2500 and passes the step test.
            if ((Convert.ToInt64(delaytime * 1000) < Convert.ToInt64(CMicDelay.DelayTimeMin * 1000)) || (Convert.ToInt64(delaytime * 1000) > Convert.ToInt64(CMicDelay.DelayTimeMax * 1000)))
            {
                result = false;
            }
            else
            if ((Convert.ToInt64(delaytime * 1000) % Convert.ToInt64(CMicDelay.DelayTimeIncrement * 1000) != 0) && (delaytime != CMicDelay.DelayTimeMax))
            {
                result = false;
            }

            return result;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            return this.LocationID.Equals(other);
        }

        public bool RoomLocationIDEquals(CLocationID other)
        {
            return this.RoomLocationID.Equals(other);
        }

        #endregion

        #region Protected Child Get Objects
        /// <summary>
        /// Requests longer than LocationID, which GetObject passes down, are resolved through
        /// RoomLocationID.GetObject.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject returnObject = null;

            if (returnObject == null)
            {
                returnObject = this.RoomLocationID.GetObject(locationid);
            }

            return returnObject;
        }
        /// <summary>
        /// Room-tree child lookups are handed to LocationID.GetRoomObject.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object returnObject = null;

            if (returnObject == null)
            {
                returnObject = this.LocationID.GetRoomObject(roomlocationid);
            }

            return returnObject;
        }
        #endregion
        #region Overriden Properties
        /// <summary>
        /// The same data type value is stamped into this object's node by SetLocationNodes.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.MicDelay;} 
        }
        #endregion
        #region Extended Code
        /// <summary>
        /// Constructor initializer separate from the default code generators.  Safer not to uses this, 
        /// in case you regenerate the code.
        /// </summary>
        public void ExtInitializer()
        {
        }
        #endregion
    }
}
