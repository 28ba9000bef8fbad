/*
 * Models an auxiliary receive channel that adds one level-in meter child to the base channel and
 * routes lookups, value access and XML persistence between itself and that child. Location, room
 * and stack paths are node arrays: this object appends its own node to the parent's path and hands
 * the result down, so the meter's paths extend this object's. Value get and set calls first
 * resolve the target by path, then let the base channel handle properties of this object or
 * forward to the resolved child. XML reading and writing keep unrecognised attributes and elements
 * so they are written back unchanged.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

// ReSharper disable PossibleMultipleEnumeration

namespace WeldeNor;

public class CAuxReceive : CChannel, INotifyPropertyChanged, IInput
{
    /// <summary>
    /// The single child meter; it is created with the object, so code here reads it without a null
    /// check, and it is replaced only through the property setter.
    /// </summary>
    private CLevelInMeter _LevelInMeter = new();

    public CAuxReceive()
    {
        // Defaults must be set before ExtInitializer so the meter type chosen there is not
        // overwritten by the meter's own defaults.
        SetDefaultValues();
        ExtInitializer();
    }

    public CAuxReceive(CAuxReceive auxreceive) : this()
    {
        // ExtInitializer runs again after copying, so a copy's meter type is reset to 9 even if
        // the source's meter had a different one.
        SetValues(auxreceive);
        ExtInitializer();
    }

    public CAuxReceive(ref XElement rootNode, string name = "") : this()
    {
        // Builds a default instance and writes it out through ToXml as a new child element of
        // rootNode.
        ToXml(ref rootNode, name);
    }

    public override Constants.EDataType DataType => Constants.EDataType.AuxReceive;

    public CLevelInMeter LevelInMeter
    {
        get => _LevelInMeter;
        set
        {
            _LevelInMeter = value;
            OnPropertyChanged(nameof(LevelInMeter));
        }
    }


    public override void SetDefaultValues()
    {
        base.SetDefaultValues();
        LevelInMeter.SetDefaultValues();
    }

    public override void SetValues(CBaseObject obj)
    {
        // Any other type is ignored and leaves this object unchanged.
        if (obj is not CAuxReceive auxReceive) return;
        base.SetValues(auxReceive);
        LevelInMeter.SetValues(auxReceive.LevelInMeter);
    }

    public override bool Equals(object? other)
    {
        // Equality needs both the base channel state and the meter to match.
        return other is CAuxReceive auxreceive && base.Equals(other) &&
               LevelInMeter.Equals(auxreceive.LevelInMeter);
    }

    public override int GetHashCode()
    {
        // Uses only the base hash; objects that pass Equals are also base-equal, so they still
        // share a hash.
        return base.GetHashCode();
    }

    public override bool IsValid()
    {
        // Only the base checks run; the meter's state is not validated here.
        return base.IsValid();
    }

    public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        // Nodes is the parent's path: with addNode it gets this object's node appended, e.g. a
        // two-node parent path becomes a three-node path ending in this ObjectIndex and the
        // AuxReceive type.
        if (nodes == null) return;
        if (addNode)
        {
            var newNode = new CIDNode
            {
                ObjectID = ObjectIndex,
                Type = (uint)Constants.EDataType.AuxReceive
            };

            var newNodes = new CIDNode[nodes.Length + 1];
            for (var i = 0; i < nodes.Length; i++)
                newNodes[i] = nodes[i];
            newNodes[newNodes.Length - 1] = newNode;

            LocationID.IDNode = newNodes;
        }

        // False stops the base from appending a second node, while the meter gets the default true
        // and appends its own node to this object's path.
        base.SetLocationNodes(LocationID.IDNode, false);
        LevelInMeter.SetLocationNodes(LocationID.IDNode);
    }

    public override CBaseObject? GetObject(CLocationID locationid)
    {
        CBaseObject? result = null;

        if (locationid == null!) return result;
        var tmplocid = LocationID;
        // This path must be a prefix of the query: with this path [A,B], the query [A,B] returns
        // this, [A,B,C] searches the children, and [A,X] or [A] returns null.
        if (tmplocid.IDNode.Length > locationid.IDNode.Length) return result;
        var bFound = true;
        for (ushort i = 0; i < tmplocid.IDNode.Length; i++)
            if (!tmplocid.IDNode[i].Equals(locationid.IDNode[i]))
            {
                bFound = false;
                break;
            }

        if (!bFound) return result;
        if (locationid.IDNode.Length > tmplocid.IDNode.Length)
        {
            result = GetObjectFromChild(locationid);
        }
        else
        {
            result = this;
        }

        return result;
    }

    public override bool SetObject(CLocationID locationid, CBaseObject obj)
    {
        // Returns false in every case, including a null path.
        var result = false;

        if (locationid == null!) return false;


        return result;
    }

    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
        // Returns false in every case, including a null path.
        var result = false;

        if (roomlocationid == null!) return false;

        return result;
    }

    public override object? GetValue(CLocationID locationid, uint propertyid)
    {
        object? result = null;
        var namedObject = GetObject(locationid);
        if (namedObject != null)
            switch (namedObject)
            {
                case CAuxReceive _:
                    result = base.GetValue(locationid, propertyid);
                    break;
                default:
                    result = namedObject.GetValue(locationid, propertyid);
                    break;
            }

        return result;
    }

    public override object? GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
        object? result = null;
        var getRoomObject = GetRoomObject(roomlocationid);
        if (getRoomObject != null)
            switch (getRoomObject)
            {
                case CAuxReceive _:
                    result = base.GetRoomValue(roomlocationid, propertyid);
                    break;
                default:
                    result = getRoomObject.GetRoomValue(roomlocationid, propertyid);
                    break;
            }

        return result;
    }

    public override object? GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
        object? result = null;

        var getStackObject = GetStackObject(stacklocationid);
        if (getStackObject != null)
            switch (getStackObject)
            {
                case CAuxReceive _:
                    result = base.GetStackValue(stacklocationid, propertyid);
                    break;
                default:
                    result = getStackObject.GetStackValue(stacklocationid, propertyid);
                    break;
            }

        return result;
    }

    public override bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
        var result = false;
        var namedObject = GetObject(locationid);
        if (namedObject != null)
            switch (namedObject)
            {
                case CAuxReceive _:
                    result = base.SetValue(locationid, propertyid, value);
                    break;
                default:
                    result = namedObject.SetValue(locationid, propertyid, value);
                    break;
            }

        return result;
    }

    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
    {
        var result = false;
        var setRoomObject = GetRoomObject(roomlocationid);
        if (setRoomObject != null)
            switch (setRoomObject)
            {
                case CAuxReceive _:
                    result = base.SetRoomValue(roomlocationid, propertyid, value);
                    break;
                default:
                    result = setRoomObject.SetRoomValue(roomlocationid, propertyid, value);
                    break;
            }

        return result;
    }

    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
    {
        var result = false;

        var setStackObject = GetStackObject(stacklocationid);
        if (setStackObject != null)
            switch (setStackObject)
            {
                case CAuxReceive _:
                    result = base.SetStackValue(stacklocationid, propertyid, value);
                    break;
                default:
                    result = setStackObject.SetStackValue(stacklocationid, propertyid, value);
                    break;
            }

        return result;
    }

    public override CBaseObject Clone()
    {
        return new CAuxReceive(this);
    }

    public override CBaseObject? GetRoomObject(CLocationID locationid)
    {
        CBaseObject? result = null;

        // A room path that is not this object's own is searched in the meter.
        if (RoomLocationID.Equals(locationid))
            result = this;
        else
            result ??= LevelInMeter.GetRoomObject(locationid);

        return result;
    }

    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
        var result = false;

        // Result is still false here, so each non-null object is passed on to the meter.
        if (obj == null) return false;


        if (!result) result = LevelInMeter.SetRoomObjectByParent(parentlocationid, obj);

        return result;
    }

    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    {
        var result = false;
        result = LevelInMeter.RemoveRoomObject(parentlocationid, rmlocationid);

        return result;
    }

    public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
    {
        if (nodes == null) return;

        var listNode = nodes;
        // With addParentNode the whole location path is appended; otherwise only its last node,
        // this object's own, is appended. LocationID must hold at least one node on that path,
        // since the index throws on an empty array.
        if (addParentNode)
        {
            listNode = nodes.Concat(LocationID.IDNode).ToArray();
        }
        else
        {
            if (addNode)
                listNode = nodes.Append(LocationID.IDNode[^1]).ToArray();
        }

        // The base gets the finished path with addNode false so nothing is added twice; the meter
        // appends its own node by default.
        base.SetRoomLocationNodes(listNode, false);
        LevelInMeter.SetRoomLocationNodes(listNode);
    }

    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null) return;

        // This object keeps no stack path of its own; only the meter receives one.
        LevelInMeter.SetStackLocationNodes(nodes, addNode);
    }

    public override CBaseObject? GetStackObject(CLocationID locationid)
    {
        CBaseObject? result = null;
        // Only the meter is searched, so a stack path never resolves to this object itself.
        result ??= LevelInMeter.GetStackObject(locationid);

        return result;
    }

    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
        var result = false;

        // Returns false in every case, including a null path.
        if (stacklocationid == null!) return false;


        return result;
    }

    public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
    {
        if (locationid == null!) return;
        base.RemoveObjectAndChildren(locationid, exactMatch);
        // An exact match on the meter replaces it with a new instance through the setter, which
        // raises PropertyChanged; otherwise removal continues inside the meter.
        if (LevelInMeter.LocationID.Equals(locationid))
            LevelInMeter = new CLevelInMeter();
        else
            LevelInMeter.RemoveObjectAndChildren(locationid, exactMatch);
    }

    public override bool SetObjectProperty(string name, object obj)
    {
        var result = true;

        // Only the meter is handled by name here; any other name goes to the base, whose result is
        // returned.
        if (name == nameof(LevelInMeter))
            LevelInMeter = (CLevelInMeter)obj;
        else
            result = base.SetObjectProperty(name, obj);

        return result;
    }

    public override object GetObjectProperty(string name)
    {
        if (name == nameof(LevelInMeter)) return LevelInMeter;

        return base.GetObjectProperty(name);
    }

    public override bool ToXml(ref XElement rootNode, string name = "",
        uint index = 0)
    {
        if (rootNode == null) return false;
        bool result;

        try
        {
            // With name "Aux" the element is "Aux_AuxReceive"; with an empty name it is
            // "AuxReceive".
            var nodeName = string.Concat(string.IsNullOrEmpty(name) ? "" : name + "_", "AuxReceive");

            var classNode = new XElement(XName.Get(nodeName));
            classNode.SetAttributeValue("XmlArrayIndex", index);


            result = base.ToXml(ref classNode);
            // On a failure the new element is never added to rootNode, so rootNode is unchanged by
            // this call.
            if (!result) return result;
            foreach (var attribute in _UnknownAttributes)
                classNode.SetAttributeValue(attribute.Name, attribute.Value);

            if (LevelInMeter != null!)
            {
                result = LevelInMeter.ToXml(ref classNode, nameof(LevelInMeter));
                if (!result) return result;
            }


            // Unknown elements are written after the known children, so data read from a newer or
            // richer file survives a round trip.
            foreach (var node in _UnknownNodes)
                classNode.Add(node);

            rootNode.Add(classNode);
        }
        catch (ArgumentException)
        {
            // An ArgumentException from building the XML, such as an invalid name, is turned into
            // a false result instead of being thrown.
            result = false;
        }

        return result;
    }

    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    {
        Constants.InitPropertyTypeMapping();
        if (rootNode == null) return false;

        var result = true;

        // Clearing first keeps unknown items from a previous read from piling up.
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();

        foreach (var attribute in rootNode.Attributes())
            if (attribute.Name.LocalName == "XmlArrayIndex")
            {
                if (!string.IsNullOrEmpty(attribute.Value) &&
                    !string.IsNullOrWhiteSpace(attribute.Value))
                {
                    // The index is parsed with a fixed en-US culture and then discarded; text that
                    // is not a valid unsigned number still throws here.
                    _ = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                }
            }
            else
            {
                _UnknownAttributes.Add(attribute);
            }

        // Process all data type children to this node.

        foreach (XElement xNode in rootNode.Elements())
            switch (xNode.Name.LocalName)
            {
                case "Channel":
                case "Channel_Channel":
                    // Both the plain and the prefixed element name are accepted for the base
                    // channel and for the meter. The first failing child stops the read, leaving
                    // later elements unprocessed.
                    result = base.FromXml(xNode, "", isCopy, sendNotifications);
                    if (!result) return result;
                    break;
                case nameof(LevelInMeter):
                case nameof(LevelInMeter) + "_" + nameof(LevelInMeter):
                    result = LevelInMeter.FromXml(xNode, "", isCopy, sendNotifications);
                    if (!result) return result;
                    break;
                default:
                    _UnknownNodes.Add(xNode);
                    break;
            }

        if (!sendNotifications)
        {
            // When per-property notifications were suppressed during the read, one combined change
            // named "CAuxReceive" is raised at the end instead.
            _SendNotification = true;
            OnPropertyChanged("CAuxReceive");
        }

        return result;
    }

    public override void ClearExtraNodes()
    {
        _UnknownNodes.Clear();
        _UnknownAttributes.Clear();
        // The meter's own kept XML is cleared as well, so nothing unknown is written back for the
        // whole subtree.
        LevelInMeter.ClearExtraNodes();
    }

    public bool LevelInMeterEquals(CLevelInMeter other)
    {
        return LevelInMeter.Equals(other);
    }

    protected override CBaseObject? GetObjectFromChild(CLocationID locationid)
    {
        CBaseObject? result = null;

        // Base children are searched before the meter, so a match there wins.
        result = base.GetObjectFromChild(locationid);
        if (result != null) return result;

        result ??= LevelInMeter.GetObject(locationid);

        return result;
    }

    protected override object? GetRoomObjectFromChild(CLocationID roomlocationid)
    {
        object? result = null;

        result = base.GetRoomObjectFromChild(roomlocationid);
        if (result != null) return result;

        result ??= LevelInMeter.GetRoomObject(roomlocationid);

        return result;
    }

    public override string ToString()
    {
        var str = Name;
        // Without a name the base text is used. Otherwise both paths are listed as ObjectID|Type
        // pairs, e.g. "Aux1 (1|5 2|9 ) (4|9 )".
        if (string.IsNullOrEmpty(str)) return base.ToString();

        str += " (";
        for (var i = 0; i < LocationID.IDNode.Length; i++) str += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";

        str += ")";

        str += " (";
        for (var i = 0; i < RoomLocationID.IDNode.Length; i++) str += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";

        str += ")";

        return str;
    }

    public override void ExtInitializer()
    {
        // Runs from every constructor after defaults or copied values are set, so each instance
        // ends with meter type 9.
        LevelInMeter.MeterType = 9;
    }
}
