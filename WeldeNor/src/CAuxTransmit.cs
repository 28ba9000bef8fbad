/*
 * Extends CChannel with a Gain clamped to -65..20 in steps of 0.5 and one owned CLevelOutMeter,
 * and exposes both through several address schemes. Objects are found by comparing location paths
 * (arrays of CIDNode): GetObject checks that this object's path is a prefix of the requested one
 * and hands deeper paths to the base children and then the meter, while room and stack lookups
 * lean on the meter. The generic Get/Set*Value methods resolve the target first, answer the Gain
 * property id here and pass any other id to the base or to the resolved object. SetLocationNodes
 * has to run before SetRoomLocationNodes, which reads this object's own path, and both push the
 * resulting paths down into the meter. ToXml and FromXml write and read an element with a Gain
 * attribute plus Channel and LevelOutMeter children, keeping unrecognized attributes and elements
 * so they are written back.
 */
using System;
using System.Xml.Linq;
using System.Globalization;
using System.Linq;

namespace WeldeNor;

public class CAuxTransmit : CChannel, IOutput
{
    /// <summary>
    /// Backing value for Gain; written only through the Gain setter, so it stays within
    /// GainMin..GainMax.
    /// </summary>
    private decimal _Gain;
    /// <summary>
    /// Replaced, not nulled, by RemoveObjectAndChildren; most members dereference it without a null
    /// check.
    /// </summary>
    private CLevelOutMeter _LevelOutMeter = new();

    public CAuxTransmit()
    {
        // Defaults are applied before ExtInitializer, so LevelOutMeter.SetDefaultValues cannot
        // undo the meter's MeterType of 10.
        SetDefaultValues();
        ExtInitializer();
    }

    public CAuxTransmit(CAuxTransmit auxtransmit) : this()
    {
        // this() has already applied defaults and ExtInitializer; SetValues copies the source, and
        // ExtInitializer runs again so the meter ends with MeterType 10 whatever the copy left.
        SetValues(auxtransmit);
        ExtInitializer();
    }

    public CAuxTransmit(ref XElement rootNode, string name="") : this()
    {
        // Writes rather than reads: after this() sets defaults, ToXml appends a default-valued
        // element (name_AuxTransmit when a name is given) to rootNode.
        ToXml(ref rootNode, name);
    }
    #region Properties

    public override Constants.EDataType DataType => Constants.EDataType.AuxTransmit;

    public override decimal Gain
    {
        get => _Gain;
        set
        {
            // Compared with the raw value before clamping: setting 25 when Gain is already 20
            // still clamps, stores 20 and raises a change notification.
            if (value == _Gain)
            {
                return;
            }
            var finalValue = value;

            //Bind value to range
            if (finalValue > GainMax)
            {
                // 25 becomes 20 here and -70 becomes -65 below.
                finalValue = GainMax;
            }
            if (finalValue < GainMin)
            {
                finalValue = GainMin;
            }

            
            // A clamped value can still fail the 0.5 step rule: 3.25 gives 3250 milli-units, 3250
            // % 500 = 250, so _Gain keeps its old value while the notification still fires.
            if (IsValidGain(finalValue))
            {
                _Gain = finalValue;
            }
            //else: do not change the value, which will cause the display to be reverted to last state

            OnPropertyChanged("Gain");
        }
    }

    /// <summary>
    /// Replaces the meter reference outright; SetValues instead copies into the existing meter.
    /// </summary>
    public CLevelOutMeter LevelOutMeter
    {
        get => _LevelOutMeter;
        set
        {
            _LevelOutMeter = value;
            OnPropertyChanged(nameof(LevelOutMeter));
        }
    }

    #endregion

    #region Static Values

    /// <summary>
    /// 20000 with scale 3 is 20.000, the upper clamp bound.
    /// </summary>
    public static decimal GainMax => new(20000, 0, 0, false, 3);

    /// <summary>
    /// -65.000, the lower clamp bound.
    /// </summary>
    public static decimal GainMin => new(65000, 0, 0, true, 3);

    public static decimal GainDefault => new(-24);

    /// <summary>
    /// 0.500; IsValidGain enforces this step as a literal 500 milli-units rather than reading this
    /// property.
    /// </summary>
    public static decimal GainIncrement => new(500, 0, 0, false, 3);

    public static byte GainPrecision => 2;

    public static bool GainReadOnly => false;

    public static uint GainArrayCount => 0;

    public static string GainDescription => "Gain will control the volume level of the audio within the object.";

    /// <summary>
    /// Same id as the case 66344 in the Get/Set*Value switches.
    /// </summary>
    public static uint GainPropertyID => 66344;

    #endregion
    #region Initializers
    /// <summary>
    /// Base defaults first, then Gain = -24 through the setter (-24000 milli-units is a multiple of
    /// 500, so it is accepted), then the meter's own defaults.
    /// </summary>
    public override void SetDefaultValues()
    {
        base.SetDefaultValues();
        Gain = GainDefault;
        LevelOutMeter.SetDefaultValues();
    }

    /// <summary>
    /// Objects of any other type are ignored silently. Gain goes through the setter, so the source
    /// value is checked again; the meter is copied into the existing instance, not shared.
    /// </summary>
    public override void SetValues(CBaseObject obj)
    {
        if (obj is not CAuxTransmit auxTransmit)
        {
            return;
        }
        base.SetValues(auxTransmit);
        Gain = auxTransmit.Gain;
        LevelOutMeter.SetValues(auxTransmit.LevelOutMeter);
    }

    #endregion
    #region Overrides

    public override bool Equals(object other)
    {
        return other is CAuxTransmit transmit && 
               base.Equals(other) && 
               Gain == transmit.Gain &&
               LevelOutMeter.Equals(transmit.LevelOutMeter);
    }

    public override int GetHashCode()
    {
        // Hashes only the base part; objects equal under Equals share that base state, so their
        // hashes agree.
        return base.GetHashCode();
    }

    public override bool IsValid()
    {
        return base.IsValid() && IsValidGain(Gain);
    }

    /// <summary>
    /// nodes is the parent's path. With addNode the stored path becomes that path plus a node for
    /// this object: [A,B] turns into [A,B,self]. With addNode false the argument is not used and
    /// the stored path is reapplied. base receives false so it does not append again; the meter
    /// receives the full path to build its own.
    /// </summary>
    public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null)
        {
            return;
        }
        
        if (addNode)
        {
            var idNode = new CIDNode
            {
                ObjectID = ObjectIndex,
                Type = (uint)Constants.EDataType.AuxTransmit
            };

            var idNodes = new CIDNode[nodes.Length + 1];
            for (var i = 0; i < nodes.Length; ++i)
            {
                idNodes[i] = nodes[i];
            }

            idNodes[^1] = idNode;
            LocationID.IDNode = idNodes;
        }
        base.SetLocationNodes(LocationID.IDNode, false);
        LevelOutMeter.SetLocationNodes(LocationID.IDNode);
    }

    /// <summary>
    /// Prefix match on paths: with this object at [A,B,C], a request for [A,B,C] returns this,
    /// [A,B,C,D] goes to GetObjectFromChild, and [A,B] or [A,X,C] returns null.
    /// </summary>
    public override CBaseObject GetObject(CLocationID locationid)
    {
        CBaseObject retObj = null;
        if (locationid == null)
        {
            return retObj;
        }

        var myLocation = LocationID;

        if (myLocation.IDNode.Length > locationid.IDNode.Length)
        {
            return retObj;
        }

        var isMatch = true;
        for (ushort i = 0; i < myLocation.IDNode.Length; ++i)
        {
            if (!myLocation.IDNode[i].Equals(locationid.IDNode[i]))
            {
                isMatch = false;
                break;
            }
        }

        if (isMatch)
        {
            retObj = 
                locationid.IDNode.Length > myLocation.IDNode.Length ? GetObjectFromChild(locationid) : this;
        }
        return retObj;
    }

    /// <summary>
    /// Returns false for every input; nothing is replaced through this override.
    /// </summary>
    public override bool SetObject(CLocationID locationid, CBaseObject obj)
    {
        var retVal = false;
        if (locationid == null)
        {
            return false;
        }

        return retVal;
    }

    /// <summary>
    /// Returns false for every input, like SetObject.
    /// </summary>
    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
        var retVal = false;
        if (roomlocationid == null)
        {
            return false;
        }

        return retVal;
    }

    /// <summary>
    /// When the resolved target is a CAuxTransmit, id 66344 reads this instance's Gain and every
    /// other id falls to the base; any other target answers for itself. An unresolved address
    /// yields null.
    /// </summary>
    public override object GetValue(CLocationID locationid, uint propertyid)
    {
        object retVal = null;

        var obj = GetObject(locationid);

        if (obj != null)
        {
            if (obj is CAuxTransmit)
            {
                switch (propertyid)
                {
                    case 66344:
                        retVal = Gain;
                        break;
                    default:
                        retVal = base.GetValue(locationid, propertyid);
                        break;
                }
            }
            else
            {
                retVal = obj.GetValue(locationid, propertyid);
            }
        }

        return retVal;
    }

    /// <summary>
    /// Same dispatch as GetValue, resolved by room address through GetRoomObject.
    /// </summary>
    public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
        object retVal = null;
        var obj = GetRoomObject(roomlocationid);
        if (obj != null)
        {
            if (obj is CAuxTransmit)
            {
                switch (propertyid)
                {
                    case 66344:
                        retVal = Gain;
                        break;
                    default:
                        retVal = base.GetRoomValue(roomlocationid, propertyid);
                        break;
                }
            }
            else
            {
                retVal = obj.GetRoomValue(roomlocationid, propertyid);
            }
        }

        return retVal;
    }

    /// <summary>
    /// Same dispatch by stack address; GetStackObject consults only the meter, so this object's own
    /// stack location is not matched here.
    /// </summary>
    public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
        object retVal = null;
        var obj = GetStackObject(stacklocationid);
        if (obj != null)
        {
            if (obj is CAuxTransmit)
            {
                switch (propertyid)
                {
                    case 66344:
                        retVal = Gain;
                        break;
                    default:
                        retVal = base.GetStackValue(stacklocationid, propertyid);
                        break;
                }
            }
            else
            {
                retVal = obj.GetStackValue(stacklocationid, propertyid);
            }
        }

        return retVal;
    }

    /// <summary>
    /// The value is parsed with en-US rules, so the string "1.5" works under any current culture,
    /// and non-numeric text throws. true is returned once the setter ran, even if it kept the old
    /// Gain because the value was off the 0.5 grid.
    /// </summary>
    public override bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
        var retVal = false;
        var obj = GetObject(locationid);
        if (obj != null)
        {
            if (obj is CAuxTransmit)
            {
                switch (propertyid)
                {
                    case 66344:
                        Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        retVal = true;
                        break;
                    default:
                        retVal = base.SetValue(locationid, propertyid, value);
                        break;
                }
            }
            else
            {
                retVal = obj.SetValue(locationid, propertyid, value);
            }
        }

        return retVal;
    }

    /// <summary>
    /// Same as SetValue, resolved by room address.
    /// </summary>
    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
    {
        var retVal = false;
        var obj = GetRoomObject(roomlocationid);
        if (obj != null)
        {
            if (obj is CAuxTransmit)
            {
                switch (propertyid)
                {
                    case 66344:
                        Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        retVal = true;
                        break;
                    default:
                        retVal = base.SetRoomValue(roomlocationid, propertyid, value);
                        break;
                }
            }
            else
            {
                retVal = obj.SetRoomValue(roomlocationid, propertyid, value);
            }
        }

        return retVal;
    }

    /// <summary>
    /// Same as SetValue, resolved by stack address through the meter.
    /// </summary>
    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
    {
        var retVal = false;
        var obj = GetStackObject(stacklocationid);
        if (obj != null)
        {
            if (obj is CAuxTransmit)
            {
                switch (propertyid)
                {
                    case 66344:
                        Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        retVal = true;
                        break;
                    default:
                        retVal = base.SetStackValue(stacklocationid, propertyid, value);
                        break;
                }
            }
            else
            {
                retVal = obj.SetStackValue(stacklocationid, propertyid, value);
            }
        }

        return retVal;
    }

    public override CBaseObject Clone()
    {
        // Goes through the copy constructor, so the clone gets its own meter with copied values
        // and MeterType 10.
        return new CAuxTransmit(this);
    }

    /// <summary>
    /// Matches only this object's exact room address; anything else is asked of the meter, and null
    /// comes back if neither matches.
    /// </summary>
    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
        CBaseObject retObj = null;

        if (RoomLocationID.Equals(locationid))
        {
            retObj = this;
        }
        retObj ??= LevelOutMeter.GetRoomObject(locationid);

        return retObj;
    }

    /// <summary>
    /// A null obj is refused; otherwise placement is delegated to the meter, since retVal is still
    /// false at the check.
    /// </summary>
    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
        var retVal = false;
        if (obj == null)
        {
            return false;
        }
        if(!retVal)
        {
            retVal = LevelOutMeter.SetRoomObjectByParent(parentlocationid,obj);
        }
        return retVal;
    }


    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    {
        // Room removal is handled only by the meter.
        return LevelOutMeter.RemoveRoomObject(parentlocationid, rmlocationid);
    }

    /// <summary>
    /// nodes is the room path above this object. addParentNode appends this object's whole location
    /// path ([R] with [A,B,C] gives [R,A,B,C]); otherwise addNode appends only its last node
    /// ([R,C]); with both false nodes is used as is. The addNode branch needs a non-empty
    /// LocationID, since [^1] on an empty array throws.
    /// </summary>
    public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
    {
        if (nodes == null)
        {
            return;
        }
        var currentNode = nodes;
        if (addParentNode)
        {
            currentNode = nodes.Concat(LocationID.IDNode).ToArray();
        }
        else if (addNode)
        {
            currentNode = nodes.Append(LocationID.IDNode[^1]).ToArray();
        }
        base.SetRoomLocationNodes(currentNode, false);
        LevelOutMeter.SetRoomLocationNodes(currentNode);
            
    }

    /// <summary>
    /// Only forwards to the meter; base is not called and this object's own stack path is not set
    /// here.
    /// </summary>
    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null)
        {
            return;
        }
        LevelOutMeter.SetStackLocationNodes(nodes, addNode);
    }


    public override CBaseObject GetStackObject(CLocationID locationid)
    {
        CBaseObject retObj = null;
        retObj ??= LevelOutMeter.GetStackObject(locationid);
        return retObj;
    }

    /// <summary>
    /// Returns false for every input; stack placement is not handled at this level.
    /// </summary>
    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
        var retVal = false;
        if (stacklocationid == null)
        {
            return false;
        }
        return retVal;
    }

    /// <summary>
    /// Base children are removed first. If the address is exactly the meter's, the meter is
    /// replaced with a fresh instance so later calls can still dereference it; otherwise removal is
    /// passed down into the meter.
    /// </summary>
    public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch=false)
    {
        if (locationid == null)
        {
            return;
        }
        base.RemoveObjectAndChildren(locationid,exactMatch);
        if(LevelOutMeter.LocationID.Equals(locationid))
        {
            LevelOutMeter = new CLevelOutMeter();
            return;
        }
        LevelOutMeter.RemoveObjectAndChildren(locationid,exactMatch);
    }

    /// <summary>
    /// Direct casts: a value of another type, such as a boxed int for "Gain", throws
    /// InvalidCastException instead of converting. Gain still goes through the setter's clamp and
    /// step check; unknown names return the base's result.
    /// </summary>
    public override bool SetObjectProperty(string name, object obj)
    {
        var retVal = true;
        switch (name)
        {
            case "Gain":
                Gain = (decimal)obj;
                break;
            case "LevelOutMeter":
                LevelOutMeter = (CLevelOutMeter)obj;
                break;
            default:
                retVal = base.SetObjectProperty(name,obj);
                break;
        }
        return retVal;
    }

    public override object GetObjectProperty(string name)
    {
        return name switch
        {
            "Gain" => Gain,
            "LevelOutMeter" => LevelOutMeter,
            _ => base.GetObjectProperty(name),
        };
    }

    /// <summary>
    /// The element is built completely before it is added, so rootNode is left untouched whenever
    /// the base or the meter fails or an ArgumentException is caught.
    /// </summary>
    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
        if (rootNode == null)
        {
            return false;
        }
        var retVal = false;
        try
        {
            // With name "Out" the element is Out_AuxTransmit, otherwise AuxTransmit; FromXml does
            // not check the element name.
            var newNode = new XElement(!string.IsNullOrEmpty(name) ? name + "_AuxTransmit" : "AuxTransmit");

            newNode.SetAttributeValue("XmlArrayIndex", index);

            if (!(retVal = base.ToXml(ref newNode)))
            { //Falls through if false
                return retVal;
            }

                     
            // LINQ to XML formats the decimal invariantly, which matches the en-US parse in
            // FromXml.
            newNode.SetAttributeValue("Gain", Gain);

            // Attributes FromXml did not recognize are written back, so unknown content survives a
            // load and save.
            foreach (var attribute in _UnknownAttributes)
            {
                newNode.SetAttributeValue(attribute.Name, attribute.Value);
            }

            if (LevelOutMeter != null)
            {
                if (!(retVal = LevelOutMeter.ToXml(ref newNode, "LevelOutMeter")))
                { //Falls through if false
                    return retVal;
                }
            }


            // Unrecognized child elements kept by FromXml are re-added after the known children.
            foreach (var xElement in _UnknownNodes)
            {
                newNode.Add(xElement);
            }
            rootNode.Add(newNode);
        }
        catch (ArgumentException)
        {
            retVal = false;
        }
        return retVal;
    }

    /// <summary>
    /// Loads into the current object: Gain from its attribute, base state from a Channel or
    /// Channel_Channel child and the meter from a LevelOutMeter or LevelOutMeter_LevelOutMeter
    /// child; everything else is kept for ToXml.
    /// </summary>
    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    {
        Constants.InitPropertyTypeMapping();

        if (rootNode == null)
        {
            return false;
        }
        var retVal = true;
        // Cleared first so repeated loads don't pile up old unknown content.
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();
        // With sendNotifications false, per-property notifications are held back during the load,
        // and the flag is restored on each return below.
        if (!sendNotifications)
        {
            _SendNotification = false;
        }
        foreach (var attribute in rootNode.Attributes())
        {
            switch (attribute.Name.LocalName)
            {
                case "Gain":
                    // Empty or whitespace Gain text leaves the current Gain unchanged.
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                    {
                        Gain = Convert.ToDecimal(attribute.Value, new CultureInfo("en-US"));
                    }

                    break;
                // Recognized so it is not kept as an unknown attribute, which would otherwise
                // overwrite the fresh index ToXml writes.
                case "XmlArrayIndex":
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                    {
                        Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                    }

                    break;
                default:
                    _UnknownAttributes.Add(attribute);
                    break;
            }
        }

        foreach (var currentNode in rootNode.Elements())
        {
            var element = currentNode;
            switch (element.Name.LocalName)
            {
                case "Channel":
                case "Channel_Channel":
                    // A failed child load stops the loop at once, leaving later elements unread
                    // and earlier values already applied.
                    if (!(retVal = base.FromXml(element, "", isCopy, sendNotifications)))
                    { //Falls through if false
                        if (!sendNotifications)
                        {
                            _SendNotification = true;
                        }
                        return retVal;
                    }
                    break;
                case "LevelOutMeter":
                case "LevelOutMeter_LevelOutMeter":
                    // Loaded into the existing meter instance rather than a new one.
                    if (!(retVal = LevelOutMeter.FromXml(element, "", isCopy, sendNotifications)))
                    { //Falls through if false
                        if (!sendNotifications)
                        {
                            _SendNotification = true;
                        }
                        return retVal;
                    }

                    break;
                default:// unsupported nodes
                    _UnknownNodes.Add(element);
                    break;
            }
        }

        if (!sendNotifications)
        {
            _SendNotification = true;
            // One notification stands in for those suppressed during the load.
            OnPropertyChanged(nameof(CAuxTransmit));
        }
        return retVal;
    }

    /// <summary>
    /// Drops retained unknown XML here and in the meter, so the next ToXml writes only known
    /// content.
    /// </summary>
    public override void ClearExtraNodes()
    {
        _UnknownNodes.Clear();
        _UnknownAttributes.Clear();
        LevelOutMeter.ClearExtraNodes();
    }

    #endregion
    #region Private Implmentation
    /// <summary>
    /// Works in integer milli-units: the value must lie in -65000..20000 and be a multiple of 500.
    /// -24.5 gives -24500 and passes; 20.25 gives 20250 and fails the range. Convert.ToInt64
    /// rounds, so a fraction below a milli-unit (3.5004 gives 3500) passes and is stored as given.
    /// </summary>
    protected static bool IsValidGain(decimal gain)
    {
        var retVal = true;
        if (Convert.ToInt64(gain * 1000) < Convert.ToInt64(GainMin * 1000) || Convert.ToInt64(gain * 1000) > Convert.ToInt64(GainMax * 1000))
        {
            retVal = false;
        }
        else if (Convert.ToInt64(gain * 1000) % Convert.ToInt64(500) != 0 && gain != 20)
        {
            retVal = false;
        }
        return retVal;
    }

    public bool LevelOutMeterEquals(CLevelOutMeter other)
    {
        return LevelOutMeter.Equals(other);
    }


    /// <summary>
    /// Base children are searched first; the meter is asked only when none of them matches.
    /// </summary>
    protected override CBaseObject GetObjectFromChild(CLocationID locationid)
    {
        CBaseObject retObj = null;
        retObj = base.GetObjectFromChild(locationid);
        if (retObj != null)
        {
            return retObj;
        }
        retObj ??= LevelOutMeter.GetObject(locationid);
        return retObj;
    }
    /// <summary>
    /// Same order for room addresses: base children first, then the meter.
    /// </summary>
    protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
    {            
        object retObj = null;
        retObj = base.GetRoomObjectFromChild(roomlocationid);
        if (retObj != null)
        {
            return retObj;
        }
        retObj ??= LevelOutMeter.GetRoomObject(roomlocationid);
        return retObj;
    }
    #endregion

    /// <summary>
    /// With a Name, appends the location and room paths as ObjectID|Type pairs: "Aux" at [1|5, 2|7]
    /// with room [3|9] gives "Aux (1|5 2|7 ) (3|9 )". Without a Name the base text is returned.
    /// </summary>
    public override string ToString()
    {
        var name = Name;
        if (string.IsNullOrEmpty(name))
        {
            name = base.ToString();
        }
        else
        {
            name += " (";
            for (var i = 0; i < LocationID.IDNode.Length; ++i)
            {
                name += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
            }

            name += ")";
            name += " (";
            for (var i = 0; i < RoomLocationID.IDNode.Length; ++i)
            {
                name += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
            }
            name += ")";
        }

        return name;
    }

    #region Extension Points
    /// <summary>
    /// Place custom initializer code here.
    /// </summary>
    public override void ExtInitializer()
    {
        // Runs after defaults and, in the copy constructor, after SetValues, so this MeterType
        // wins over both.
        LevelOutMeter.MeterType = 10;
    }
    #endregion
}
