/*
 * Models one limiter's settings: an Enable flag, an EnableSoftClip flag and a decimal Threshold,
 * plus two CLocationID paths that place the object in a device tree and in a room tree. Writes to
 * the three settings go through the property setters, whether they come from a property,
 * SetValues, the numeric-ID SetValue/SetRoomValue calls, SetObjectProperty or FromXml. Those
 * setters clamp to the static Min/Max, keep only values the IsValid helpers accept, and raise
 * PropertyChanged. Lookups by location treat this object's path as a prefix and hand deeper paths
 * to the location children. ToXml and FromXml round-trip the settings and carry along any
 * attributes or child elements they do not recognise.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;

namespace WeldeNor
{
    /// <summary>
    /// Change notification goes through OnPropertyChanged, and the preserved unknown XML and the
    /// _SendNotification switch live in fields that are not declared in this class.
    /// </summary>
    public class CLimiter : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// These are the raw stored settings, read and written through the properties below so that
        /// clamping, validation and notifications are not bypassed. They start at 0, which equals
        /// every default, so SetDefaultValues in the constructor raises no change event for these
        /// three.
        /// </summary>
        private byte    _Enable                      = 0;
        private byte    _EnableSoftClip              = 0;
        private Decimal _Threshold                   = 0;
        /// <summary>
        /// Both paths are created up front, so SetDefaultValues, SetValues, Equals, ToXml and
        /// ClearExtraNodes can call into them directly; callers of the public setters must keep
        /// them non-null for those methods.
        /// </summary>
        private CLocationID _LocationID              = new CLocationID();
        private CLocationID _RoomLocationID          = new CLocationID();

        /// <summary>
        /// Resets every setting to its default and then runs the extension hook; the other
        /// constructors chain here first.
        /// </summary>
        public CLimiter()
        {
            SetDefaultValues();
            ExtInitializer();
        }
        
        /// <summary>
        /// Copy constructor used by Clone. this() applies the defaults first, then SetValues copies
        /// the other limiter's settings through the setters and its paths into this object's own
        /// CLocationID instances.
        /// </summary>
        public CLimiter(CLimiter limiter) : this()
        {
            SetValues(limiter);
            // ExtInitializer has already run inside this(), so for a copy it runs a second time,
            // now after the values are copied.
            ExtInitializer();
        }
        
        /// <summary>
        /// Builds a default limiter and writes it out: ToXml appends a new Limiter or name_Limiter
        /// element to rootNode, and nothing is read from rootNode.
        /// </summary>
        public CLimiter(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }
        
        /// <summary>
        /// Type tag for this object; SetLocationNodes stamps the same Limiter value into the
        /// CIDNode it appends.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.Limiter;
            }
        }
        
        [MacroEnabled(EMacroControlType.Combo)] 
        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte Enable
        {
            get
            {
                return this._Enable;
            }
            // The equality test runs on the raw value before clamping, so writing 7 while _Enable
            // is 2 clamps to 2 and still raises PropertyChanged. The clamped value is stored only
            // if IsValidEnable accepts it, and the change event fires whether or not it was
            // stored.
            set
            {
                if (value == _Enable)
                {
                    return;
                }
                byte value1 = value;
                if (value1 > 2)
                {
                    value1 = 2;
                }
                if (value1 < 0)
                {
                    value1 = 0;
                }
                // With EnableIncrement at 1, every clamped value 0..2 passes this check; it only
                // starts to reject values if the bounds or the increment change.
                if (IsValidEnable(value1))
                {
                    _Enable = value1;
                }
                OnPropertyChanged("Enable");
            }
        }
        
        public virtual byte EnableSoftClip
        {
            get
            {
                return this._EnableSoftClip;
            }
            // This follows the same clamp, validate and notify sequence as Enable, using the
            // EnableSoftClip bounds. The description gives 2 the meaning toggle, yet this setter
            // stores 2 as a plain value.
            set
            {
                if (value == _EnableSoftClip)
                {
                    return;
                }
                byte value1 = value;
                if (value1 > 2)
                {
                    value1 = 2;
                }
                if (value1 < 0)
                {
                    value1 = 0;
                }
                if (IsValidEnableSoftClip(value1))
                {
                    _EnableSoftClip = value1;
                }
                OnPropertyChanged("EnableSoftClip");
            }
        }
        
        public virtual Decimal Threshold
        {
            get
            {
                return this._Threshold;
            }
            // The value is clamped to -65000..20000 and then kept only if IsValidThreshold accepts
            // it. Because the clamp comes first, 25000 is stored as 20000. An in-range value off
            // the 0.5 grid, such as 1.25, is dropped and the previous value stays, though
            // PropertyChanged still fires.
            set
            {
                if (value == _Threshold)
                {
                    return;
                }
                decimal value1 = value;
                if (value1 > 20000.000m)
                {
                    value1 = 20000.000m;
                }
                if (value1 < -65000.000m)
                {
                    value1 = -65000.000m;
                }
                if (IsValidThreshold(value1))
                {
                    _Threshold = value1;
                }
                OnPropertyChanged("Threshold");
            }
        }

        /// <summary>
        /// This is the path in the device tree, built by SetLocationNodes and matched as a prefix
        /// by GetObject. The setter keeps the passed reference rather than copying into the
        /// existing path, so the caller then shares that CLocationID with this object; SetValues
        /// copies instead.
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
        /// This is the path in the room tree, built by SetRoomLocationNodes and matched exactly by
        /// GetRoomObject and SetRoomObject; its setter also stores the reference as given.
        /// </summary>
        public CLocationID RoomLocationID
        {
            get
            {
                return this._RoomLocationID;
            }
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }

        /// <summary>
        /// Static metadata for Enable. Max, Min and the increment repeat the literals in the setter
        /// and in IsValidEnable, and EnablePropertyID repeats case 178 in the numeric-ID switches,
        /// so a change to one of them has to be made in every place.
        /// </summary>
        public static byte EnableMax
        {
            get
            {
                return 2;
            }
        }
        
        public static byte EnableMin
        {
            get
            {
                return 0;
            }
        }
        
        public static byte EnableDefault
        {
            get
            {
                return 0;
            }
        }
        
        public static byte EnableIncrement
        {
            get
            {
                return 1;
            }
        }
        
        public static byte EnablePrecision
        {
            get
            {
                return 1;
            }
        }
        
        public static bool EnableReadOnly
        {
            get
            {
                return false;
            }
        }
        
        public static UInt32 EnableArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static string EnableDescription
        {
            get
            {
                return "Enable will state whether or not to Enable the item.";
            }
        }
        
        public static UInt32 EnablePropertyID
        {
            get
            {
                return 178;
            }
        }
        
        /// <summary>
        /// EnableSoftClip metadata; EnableSoftClipPropertyID 443 is the case label that the
        /// numeric-ID getters and setters use for this property.
        /// </summary>
        public static byte EnableSoftClipMax
        {
            get
            {
                return 2;
            }
        }
        
        public static byte EnableSoftClipMin
        {
            get
            {
                return 0;
            }
        }
        
        public static byte EnableSoftClipDefault
        {
            get
            {
                return 0;
            }
        }
        
        public static byte EnableSoftClipIncrement
        {
            get
            {
                return 1;
            }
        }
        
        public static byte EnableSoftClipPrecision
        {
            get
            {
                return 1;
            }
        }
        
        public static bool EnableSoftClipReadOnly
        {
            get
            {
                return false;
            }
        }
        
        public static UInt32 EnableSoftClipArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static string EnableSoftClipDescription
        {
            get
            {
                return "0 = off, 1 = on, 2 = toggle (used in commands only).";
            }
        }
        
        public static UInt32 EnableSoftClipPropertyID
        {
            get
            {
                return 443;
            }
        }
        
        /// <summary>
        /// Threshold metadata. IsValidThreshold tests against these same -65000, 20000 and 0.5
        /// figures, scaled by 1000, and ThresholdPropertyID 65626 is the case label in the
        /// numeric-ID switches.
        /// </summary>
        public static decimal ThresholdMax
        {
            get
            {
                return 20000.000m;
            }
        }
        
        public static decimal ThresholdMin
        {
            get
            {
                return -65000.000m;
            }
        }
        
        public static decimal ThresholdDefault
        {
            get
            {
                return 0.000m;
            }
        }
        
        public static decimal ThresholdIncrement
        {
            get
            {
                return 0.500m;
            }
        }
        
        /// <summary>
        /// Precision 2 is only reported; nothing in this class rounds to it, and validation works
        /// in thousandths.
        /// </summary>
        public static byte ThresholdPrecision
        {
            get
            {
                return 2;
            }
        }
        
        public static bool ThresholdReadOnly
        {
            get
            {
                return false;
            }
        }
        
        public static UInt32 ThresholdArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static string ThresholdDescription
        {
            get
            {
                return "Threshold will set the level at which the object will start processing the audio.";
            }
        }
        
        public static UInt32 ThresholdPropertyID
        {
            get
            {
                return 65626;
            }
        }

        /// <summary>
        /// Base defaults come first, then the three settings through their setters. The two paths
        /// are reset in place, so anything already holding those CLocationID objects stays attached
        /// to them.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Enable = EnableDefault;
            EnableSoftClip = EnableSoftClipDefault;
            Threshold = ThresholdDefault;
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }
        
        /// <summary>
        /// Null and any object that is not a CLimiter are ignored without error. Settings go
        /// through the setters, so the copy is clamped and validated like any other write, and the
        /// paths are copied through CLocationID.SetValues into this object's own instances instead
        /// of being shared.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
            {
                return;
            }
            CLimiter other = obj as CLimiter;
            if (other == null)
            {
                return;
            }
            base.SetValues(other);
            Enable = other.Enable;
            EnableSoftClip = other.EnableSoftClip;
            Threshold = other.Threshold;
            LocationID.SetValues(other.LocationID);
            RoomLocationID.SetValues(other.RoomLocationID);
        }
        /// <summary>
        /// Only another CLimiter with equal base state, equal settings and equal paths counts as
        /// equal. Threshold is compared as a decimal value, so 1.0 and 1.00 count as equal.
        /// </summary>
        public override bool Equals(object other)
        {
            var otherLimiter = other as CLimiter;
            if (otherLimiter == null)
                return false;
            var returnValue = base.Equals(other)
                && Enable == otherLimiter.Enable
                && EnableSoftClip == otherLimiter.EnableSoftClip
                && Threshold == otherLimiter.Threshold
                && LocationID.Equals(otherLimiter.LocationID)
                && RoomLocationID.Equals(otherLimiter.RoomLocationID);
            return returnValue;
        }
        /// <summary>
        /// Only base state feeds the hash, so limiters that differ only in settings or paths share
        /// a hash code. That stays consistent with Equals as long as the base hash agrees with
        /// base.Equals.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns true as soon as any single check passes, trying base, then Enable,
        /// EnableSoftClip and Threshold in that order; it returns false only when all four fail.
        /// </summary>
        public override bool IsValid()
        {
            bool returnValue = false;

            returnValue = returnValue || base.IsValid();
            if (returnValue)
            {
                return returnValue;
            }
            returnValue = returnValue || IsValidEnable(Enable);
            if (returnValue)
            {
                return returnValue;
            }
            returnValue = returnValue || IsValidEnableSoftClip(EnableSoftClip);
            if (returnValue)
            {
                return returnValue;
            }
            returnValue = returnValue || IsValidThreshold(Threshold);
            return returnValue;
        }
        
        /// <summary>
        /// Builds LocationID as the parent path plus one node that names this object by ObjectIndex
        /// and the Limiter type. With parent nodes [A, B] the result is [A, B, this]. With null
        /// nodes or addNode false, LocationID is left as it was.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }
            if (addNode)
            {
                var node = new CIDNode()
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.Limiter
                };
                // A new array one slot longer is filled, so the caller's array itself is not
                // modified.
                var newNetworkID = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNetworkID[i] = nodes[i];
                }
                newNetworkID[newNetworkID.Length - 1] = node;
                LocationID.IDNode = newNetworkID;
            }
        }

        /// <summary>
        /// Treats LocationID as a prefix of the requested path. If every node of LocationID equals
        /// the request's node at the same index, an equal length returns this and a longer request
        /// goes to GetObjectFromChild. Example: with LocationID [A, B], a request of [A, B] gives
        /// this, [A, B, C] goes to the child, and [A, X, C] or [A] gives null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject returnValue = null;
            if (locationid == null)
            {
                return returnValue;
            }
            
            // This length check keeps locationid.IDNode[i] in bounds for every index of LocationID
            // in the loop below.
            if (LocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool valid = true;
                for (UInt16 i = 0; i < LocationID.IDNode.Length; i++)
                {
                    if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        valid = false;
                        break;
                    }
                }
                if (valid)
                {
                    if (locationid.IDNode.Length > LocationID.IDNode.Length)
                    {
                        returnValue = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        returnValue = this;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// An exact match copies obj into this limiter; otherwise the path is resolved with
        /// GetObject and the found object copies obj. True means a target was found, even if
        /// SetValues then ignored obj for not being the right type.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool returnValue = false;
            if (locationid == null)
            {
                return false;
            }
            if (LocationID.Equals(locationid))
            {
                SetValues(obj);
                returnValue = true;
            }
            else
            {
                CBaseObject baseObject = GetObject(locationid);
                if (baseObject != null)
                {
                    baseObject.SetValues(obj);
                    returnValue = true;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Room-tree counterpart of SetObject. In this class GetRoomObject matches only the exact
        /// RoomLocationID, which the first branch has already tested, so the else branch returns
        /// false unless a subclass widens GetRoomObject.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool returnValue = false;
            if (roomlocationid == null)
            {
                return false;
            }
            if (RoomLocationID.Equals(roomlocationid))
            {
                SetValues(obj);
                returnValue = true;
            }
            else
            {
                CBaseObject baseObject = GetRoomObject(roomlocationid);
                if (baseObject != null)
                {
                    baseObject.SetValues(obj);
                    returnValue = true;
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Resolves the path with GetObject. When the target is a CLimiter, the switch reads this
        /// instance's properties by numeric ID (178 Enable, 443 EnableSoftClip, 65626 Threshold),
        /// and any other ID yields null. A target of another type is asked through a dynamic call.
        /// </summary>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object returnValue = null;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if(obj is CLimiter)
                {
                    switch(propertyid)
                    {
                        case 178:
                            returnValue = Enable;
                            break;
                        case 443:
                            returnValue = EnableSoftClip;
                            break;
                        case 65626:
                            returnValue = Threshold;
                            break;
                    }
                }
                else
                {
                    returnValue = obj.GetValue(locationid, propertyid);
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Same dispatch as GetValue, except that the target is found through GetRoomObject by
        /// exact RoomLocationID.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            object returnValue = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if(obj is CLimiter)
                {
                    switch(propertyid)
                    {
                        case 178:
                            returnValue = Enable;
                            break;
                        case 443:
                            returnValue = EnableSoftClip;
                            break;
                        case 65626:
                            returnValue = Threshold;
                            break;
                    }
                }
                else
                {
                    returnValue = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return returnValue;
        }
        /// <summary>
        /// GetStackObject returns null in this class, so this returns null for every path unless a
        /// subclass overrides the stack lookup.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            object returnValue = null;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if(obj is CLimiter)
                {
                    switch(propertyid)
                    {
                        case 178:
                            returnValue = Enable;
                            break;
                        case 443:
                            returnValue = EnableSoftClip;
                            break;
                        case 65626:
                            returnValue = Threshold;
                            break;
                    }
                }
                else
                {
                    returnValue = obj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Values are converted with the en-US culture, so "12.5" parses with a dot whatever the
        /// machine culture is. A byte value outside 0..255 throws from Convert.ToByte before the
        /// clamp is reached. A matched ID returns true even if the setter then rejects the value,
        /// as with Threshold "1.25". Unmatched IDs fall through to base.SetValue.
        /// </summary>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            bool returnValue = false;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CLimiter)
                {
                    switch(propertyid)
                    {
                        case 178:
                            Enable = System.Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 443:
                            EnableSoftClip = System.Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 65626:
                            Threshold = System.Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        default:
                            returnValue = base.SetValue(locationid , propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = obj.SetValue(locationid, propertyid, value);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Room-path form of SetValue, with the same conversions and ID cases; the target must
        /// match RoomLocationID exactly.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, Object value)
        {
            bool returnValue = false;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CLimiter)
                {
                    switch(propertyid)
                    {
                        case 178:
                            Enable = System.Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 443:
                            EnableSoftClip = System.Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 65626:
                            Threshold = System.Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        default:
                            returnValue = base.SetRoomValue(roomlocationid , propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Stack-path form of SetValue. Because GetStackObject returns null here, every call
        /// returns false.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, Object value)
        {
            bool returnValue = false;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CLimiter)
                {
                    switch(propertyid)
                    {
                        case 178:
                            Enable = System.Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 443:
                            EnableSoftClip = System.Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 65626:
                            Threshold = System.Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        default:
                            returnValue = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Produces a separate limiter through the copy constructor, with its own CLocationID
        /// instances filled from this one's paths.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CLimiter(this);
        }
        /// <summary>
        /// Matches the exact path only, with no prefix walk and no delegation to children, unlike
        /// GetObject.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject returnValue = null;
            if(RoomLocationID.Equals(locationid))
            {
                returnValue = this;
            }
            return returnValue;
        }

        /// <summary>
        /// This class attaches no room children, so the result is false for every input.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool returnValue = false;
            if (obj == null)
            {
                return false;
            }
            return returnValue;
        }
        
        /// <summary>
        /// Nothing is removed here, and the result is false for every input.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return false;
        }
        
        /// <summary>
        /// Builds RoomLocationID from the room parent path plus the last node of LocationID, so the
        /// limiter is identified by the same node in both trees. Example: room nodes [R1, R2] and
        /// LocationID [A, B, L] give [R1, R2, L]. This needs at least one node in
        /// LocationID.IDNode, so SetLocationNodes has to run first. With addNode false, the
        /// caller's array is stored as it is.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }
            var newnodes = nodes;
            if (addNode)
            {
                newnodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }
            RoomLocationID.IDNode = newnodes;
         }

        /// <summary>
        /// A limiter keeps no stack path, so this does nothing, GetStackObject finds nothing, and
        /// SetStackObject reports false.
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
            bool returnValue = false;
            if (stacklocationid == null)
            {
                return false;
            }
            return returnValue;
        }

        /// <summary>
        /// After base handling, clears whichever of the two paths equals locationid by putting a
        /// fresh CLocationID in its place through the setter, which raises PropertyChanged. Only
        /// exact matches are cleared at this level; exactMatch is passed to base only.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            base.RemoveObjectAndChildren(locationid, exactMatch);
            if (LocationID.Equals(locationid))
            {
                LocationID = new CLocationID();
            }
            if (RoomLocationID.Equals(locationid))
            {
                RoomLocationID = new CLocationID();
            }
        }

        /// <summary>
        /// Sets by property name with direct casts, so obj must already have the exact type: a
        /// boxed int for "Enable" throws InvalidCastException when unboxed to byte. Values still
        /// pass through the setters, and location IDs are stored by reference. Unknown names go to
        /// base, whose result is returned.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool returnValue = true;
            switch (name)
            {
                case "Enable":
                    Enable = (byte)obj;
                    break;
                case "EnableSoftClip":
                    EnableSoftClip = (byte)obj;
                    break;
                case "Threshold":
                    Threshold = (Decimal)obj;
                    break;
                case "LocationID":
                    LocationID = (CLocationID)obj;
                    break;
                case "RoomLocationID":
                    RoomLocationID = (CLocationID)obj;
                    break;
                default:
                    returnValue = base.SetObjectProperty(name, obj);
                    break;
            }
            return returnValue;
        }
        /// <summary>
        /// Name-based read that mirrors SetObjectProperty; location IDs are returned as the live
        /// instances, not copies.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Enable":
                    return Enable;
                case "EnableSoftClip":
                    return EnableSoftClip;
                case "Threshold":
                    return Threshold;
                case "LocationID":
                    return LocationID;
                case "RoomLocationID":
                    return RoomLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }
        /// <summary>
        /// Writes this limiter as a child of rootNode named Limiter, or name_Limiter when a name is
        /// given. The element is built completely and appended only at the end. A failing step,
        /// including an ArgumentException such as one from an invalid element name, therefore
        /// leaves rootNode unchanged and returns false.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", UInt32 index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }
            bool returnValue = true;
            try
            {
                var limiterNode = new XElement(string.IsNullOrEmpty(name) ? "Limiter" : name + "_Limiter");
                limiterNode.SetAttributeValue("XmlArrayIndex", index);
                // Base state is written into the new element before the limiter's own attributes,
                // so base attributes come first.
                returnValue = base.ToXml(ref limiterNode);
                if (!returnValue)
                {
                    return returnValue;
                }

                limiterNode.SetAttributeValue("Enable", Enable);
                limiterNode.SetAttributeValue("EnableSoftClip", EnableSoftClip);
                limiterNode.SetAttributeValue("Threshold", Threshold);
                // Attributes that FromXml did not recognise are written back, so data this class
                // does not model survives a load and a save.
                foreach (var attribute in _UnknownAttributes)
                {
                    limiterNode.SetAttributeValue(attribute.Name, attribute.Value);
                }
                if (LocationID != null)
                {
                    returnValue = LocationID.ToXml(ref limiterNode, "LocationID");
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                if (RoomLocationID != null)
                {
                    returnValue = RoomLocationID.ToXml(ref limiterNode, "RoomLocationID");
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                // Child elements that FromXml did not recognise are added after the location
                // children; LinQ to XML copies an element that already has a parent.
                foreach (var node in _UnknownNodes)
                {
                    limiterNode.Add(node);
                }
                rootNode.Add(limiterNode);
            }
            catch (ArgumentException)
            {
                returnValue = false;
            }
            return returnValue;
        }
        
        /// <summary>
        /// Reads the limiter element itself: unlike in ToXml, rootNode here is not the parent.
        /// Unknown XML from any earlier load is cleared first so it does not pile up. With
        /// sendNotifications false, change events are held back during the load and a single
        /// PropertyChanged named CLimiter is raised at the end.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            bool returnValue = true;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            if (!sendNotifications)
            {
                _SendNotification = false;
            }
            // Attribute order does not matter. Each setting goes through its setter, so
            // out-of-range or off-grid values are clamped or dropped just as in a direct write,
            // and empty or blank values are skipped, leaving the current value.
            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "Enable":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        Enable = System.Convert.ToByte(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "EnableSoftClip":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        EnableSoftClip = System.Convert.ToByte(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "Threshold":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        // Because of the en-US culture, Threshold text must use a dot as the
                        // decimal separator: "-12.5" loads as -12.5.
                        Threshold = System.Convert.ToDecimal(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            break;
                        }
                        // The array index is parsed and then discarded, yet a non-numeric value
                        // still throws a FormatException out of this method.
                        System.Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    default:
                        // Any other attribute is kept as it is, for ToXml to write back.
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            // Both plain and type-suffixed element names are accepted, matching the name_Type form
            // that ToXml produces when given a name. A child that fails to load returns false at
            // once, and later children are left unread.
            foreach (var node in rootNode.Elements())
            {
                // Only child elements are read; text and comment nodes are skipped.
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        returnValue = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // With isCopy set, the source's paths are skipped, so the loaded limiter
                        // keeps its own location in both trees.
                        if (isCopy)
                        {
                            break;
                        }
                        returnValue = LocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (isCopy)
                        {
                            break;
                        }
                        returnValue = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!returnValue)
                        {
                            return returnValue;
                        }
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            // Turns notifications back on and raises one event for the whole object, since the
            // individual setters stayed silent during the load.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CLimiter));
            }
            return returnValue;
        }

        /// <summary>
        /// Drops the preserved unknown XML here and in both paths, so the next ToXml writes only
        /// data this class understands.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
         }
        
        protected static bool IsValidEnable(byte enable)
        {
            bool returnValue = true;
            // Accepts 0..2 on the EnableIncrement grid. With an increment of 1 the modulo test
            // rejects nothing, and 2 is exempt from it anyway, so 0, 1 and 2 pass while 3 fails.
            if (enable < 0 || enable > 2)
            {
                returnValue = false;
            }
            else if (enable % EnableIncrement != 0 && enable != 2)
            {
                returnValue = false;
            }
            return returnValue;
        }
        
        protected static bool IsValidEnableSoftClip(byte enablesoftclip)
        {
            bool returnValue = true;
            // Same rule as IsValidEnable, using EnableSoftClipIncrement; 0, 1 and 2 pass.
            if (enablesoftclip < 0 || enablesoftclip > 2)
            {
                returnValue = false;
            }
            else if (enablesoftclip % EnableSoftClipIncrement != 0 && enablesoftclip != 2)
            {
                returnValue = false;
            }
            return returnValue;
        }
        
        protected static bool IsValidThreshold(decimal threshold)
        {
            bool returnValue = true;
            // Compares in thousandths as Int64: -65000 maps to -65000000, 20000 to 20000000 and
            // the 0.5 step to 500. 1.25 gives 1250, and 1250 % 500 = 250, so it fails; 2.5 gives
            // 2500 with remainder 0, so it passes. Convert.ToInt64 rounds to the nearest integer,
            // so anything below a thousandth is lost: 1.0004 becomes 1000 and passes. The maximum
            // is also named as an exception to the step test.
            if (System.Convert.ToInt64(threshold * 1000) < System.Convert.ToInt64(-65000.000m * 1000) || System.Convert.ToInt64(threshold * 1000) > System.Convert.ToInt64(20000.000m * 1000))
            {
                returnValue = false;
            }
            else if (System.Convert.ToInt64(threshold * 1000) % System.Convert.ToInt64(0.500m * 1000) != 0 && threshold != 20000.000m)
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Thin wrappers over CLocationID.Equals for the two paths.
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
        /// Paths longer than LocationID are resolved through RoomLocationID.GetObject, and whatever
        /// that call returns, null included, is the result.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject returnValue = null;
            if (returnValue == null)
            {
                returnValue = RoomLocationID.GetObject(locationid);
            }
            return returnValue;
        }
        
        /// <summary>
        /// Room lookups that go below this object are handed to LocationID.GetRoomObject.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object returnValue = null;
            if (returnValue == null)
            {
                returnValue = LocationID.GetRoomObject(roomlocationid);
            }
            return returnValue;
        }

        /// PostInitializer
        /// This function should be used instead of the constructor.  This function is called by the constructor and any copy or move
        /// constructors.  Any custom initialization code that needs to run whenever an object of this type is created should be placed here.
        /// Do not remove this function or you will break copy and move constructors, as well as custom consturctors.
        public void ExtInitializer()
        {

        }
    }
}
