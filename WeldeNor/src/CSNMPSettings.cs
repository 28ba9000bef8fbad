using System;
using System.Xml.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
namespace WeldeNor
{
// Start of Class Code Generation for CSNMPSettings

public class CSNMPSettings: CBaseObject, INotifyPropertyChanged
{
/// <summary>
/// ..ctor will invoke the SetDefaultValues method to set each internal
/// member variable of the object to it's default state. This method is
/// marked as virtual so override this method for the objects class
/// that is inheriting from this class. The ..ctor should not have any logic
/// so it does not need to override in the inherited class. Rather, override
/// the SetDefauleValues in the client code, and this will be called in the
/// ..ctor of the inherited class.
/// </summary>
public CSNMPSettings()
{
    // The fields start empty so that SetDefaultValues, which may be overridden, never meets nulls
    // while comparing new values against them.
    PrivateCommunity = string.Empty;
    PublicCommunity = string.Empty;
    ManagerIP = string.Empty;
    // This is a virtual call in the constructor, so a subclass override runs before that
    // subclass's own constructor body.
    SetDefaultValues();
}
/// <summary>
/// Copy constructor will call through it's base CBaseObject and then stop at
/// the basemost base class to copy all the member variables.
/// </summary>
public CSNMPSettings(CSNMPSettings snmpsettings): this()
{
    // this() runs first, so the copy starts from the defaults and SetValues then overwrites them.
    // A null or wrong-typed source leaves the defaults in place.
    SetValues(snmpsettings);
}
/// <summary>
/// Will call the ToXml routine for encoding this object into the given
/// XML root node.
/// </summary>
public CSNMPSettings(ref XElement rootNode, string name = ""): this()
{
    // Despite the name, this constructor writes a default object into rootNode; it does not read
    // from it.
    ToXml(ref rootNode, name);
}
public override Constants.EDataType DataType
{
    get
    {
        return Constants.EDataType.SNMPSettings;
    }
}
// Start of Parameters
/// <summary>
/// Public property access for PrivateCommunity parameter.
/// defaultvalue = ""
/// MinValue            = 0
/// MaxValue            = 32
/// Increment           = 1
/// PropertyID          = 351
/// </summary>
private string _PrivateCommunity;
public virtual string PrivateCommunity
{
    get
    {
        return _PrivateCommunity;
    }
    set
    {
        // The change notification fires whenever the incoming value differs, even if validation
        // then rejects it. A listener may therefore be told of a change while the getter still
        // returns the old value.
        if (value != _PrivateCommunity) 
        {
            string tmpValue = value;
            if(IsValidPrivateCommunity(tmpValue)) 
            {
                _PrivateCommunity = tmpValue;
            }
            OnPropertyChanged("PrivateCommunity");
        }
    }
}
public static uint PrivateCommunityMax
{
    get
    {
        return 32;
    }
}
public static uint PrivateCommunityMin
{
    get
    {
        return 0;
    }
}
public static string PrivateCommunityDefault
{
    get
    {
        return "";
    }
}
public static uint PrivateCommunityIncrement
{
    get
    {
        return 1;
    }
}
public static byte PrivateCommunityPrecision
{
    get
    {
        return  1;
    }
}
public static bool PrivateCommunityReadOnly
{
    get
    {
        return false;
    }
}
public static uint PrivateCommunityArrayCount
{
    get
    {
        return 0;
    }
}
public static string PrivateCommunityDescription
{
    get
    {
        return "PrivateCommunity will set the write community string.";
    }
}
public static uint PrivateCommunityPropertyID
{
    get
    {
        return 351;
    }
}
/// <summary>
/// Public property access for PublicCommunity parameter.
/// defaultvalue = ""
/// MinValue            = 0
/// MaxValue            = 32
/// Increment           = 1
/// PropertyID          = 352
/// </summary>
private string _PublicCommunity;
public virtual string PublicCommunity
{
    get
    {
        return _PublicCommunity;
    }
    set
    {
        // Works like PrivateCommunity: a null or an over-long value still raises the notification,
        // but the stored value stays unchanged.
        if (value != _PublicCommunity) 
        {
            string tmpValue = value;
            if(IsValidPublicCommunity(tmpValue)) 
            {
                _PublicCommunity = tmpValue;
            }
            OnPropertyChanged("PublicCommunity");
        }
    }
}
public static uint PublicCommunityMax
{
    get
    {
        return 32;
    }
}
public static uint PublicCommunityMin
{
    get
    {
        return 0;
    }
}
public static string PublicCommunityDefault
{
    get
    {
        return "";
    }
}
public static uint PublicCommunityIncrement
{
    get
    {
        return 1;
    }
}
public static byte PublicCommunityPrecision
{
    get
    {
        return  1;
    }
}
public static bool PublicCommunityReadOnly
{
    get
    {
        return false;
    }
}
public static uint PublicCommunityArrayCount
{
    get
    {
        return 0;
    }
}
public static string PublicCommunityDescription
{
    get
    {
        return "PublicCommunity will set the read community string.";
    }
}
public static uint PublicCommunityPropertyID
{
    get
    {
        return 352;
    }
}
/// <summary>
/// Public property access for ManagerPort parameter.
/// defaultvalue = 0
/// MinValue            = 0
/// MaxValue            = 65535
/// Increment           = 1
/// PropertyID          = 356
/// </summary>
private int _ManagerPort;
public virtual int ManagerPort
{
    get
    {
        return _ManagerPort;
    }
    set
    {
        if (value != _ManagerPort) 
        {
            int tmpValue = value;
            // Out-of-range ports are clamped rather than rejected. For example, 70000 is stored as
            // 65535 and -5 is stored as 0, so IsValidManagerPort never sees a value outside the
            // limits.
            if(tmpValue > ManagerPortMax) 
            {
                tmpValue = ManagerPortMax;
            }
            if(tmpValue < ManagerPortMin) 
            {
                tmpValue = ManagerPortMin;
            }
            if(IsValidManagerPort(tmpValue)) 
            {
                _ManagerPort = tmpValue;
            }
            OnPropertyChanged("ManagerPort");
        }
    }
}
public static int ManagerPortMax
{
    get
    {
        return 65535;
    }
}
public static int ManagerPortMin
{
    get
    {
        return 0;
    }
}
public static int ManagerPortDefault
{
    get
    {
        return 0;
    }
}
public static int ManagerPortIncrement
{
    get
    {
        return 1;
    }
}
public static byte ManagerPortPrecision
{
    get
    {
        return  1;
    }
}
public static bool ManagerPortReadOnly
{
    get
    {
        return false;
    }
}
public static uint ManagerPortArrayCount
{
    get
    {
        return 0;
    }
}
public static string ManagerPortDescription
{
    get
    {
        return "ManagerPort will set the SNMP port for SNMP communication.";
    }
}
public static uint ManagerPortPropertyID
{
    get
    {
        return 356;
    }
}
/// <summary>
/// Public property access for ManagerIP parameter.
/// defaultvalue = ""
/// MinValue            = 0
/// MaxValue            = 20
/// Increment           = 1
/// PropertyID          = 357
/// </summary>
private string _ManagerIP;
public virtual string ManagerIP
{
    get
    {
        return _ManagerIP;
    }
    set
    {
        // Works like the community strings: the notification is raised even when a value over 20
        // characters is refused.
        if (value != _ManagerIP) 
        {
            string tmpValue = value;
            if(IsValidManagerIP(tmpValue)) 
            {
                _ManagerIP = tmpValue;
            }
            OnPropertyChanged("ManagerIP");
        }
    }
}
public static uint ManagerIPMax
{
    get
    {
        return 20;
    }
}
public static uint ManagerIPMin
{
    get
    {
        return 0;
    }
}
public static string ManagerIPDefault
{
    get
    {
        return "";
    }
}
public static uint ManagerIPIncrement
{
    get
    {
        return 1;
    }
}
public static byte ManagerIPPrecision
{
    get
    {
        return  1;
    }
}
public static bool ManagerIPReadOnly
{
    get
    {
        return false;
    }
}
public static uint ManagerIPArrayCount
{
    get
    {
        return 0;
    }
}
public static string ManagerIPDescription
{
    get
    {
        return "This will set the manager IP address. The format will be 203.0.113.101.";
    }
}
public static uint ManagerIPPropertyID
{
    get
    {
        return 357;
    }
}
private CLocationID _StackLocationID = new CLocationID();
public CLocationID StackLocationID
{
    get
    {
        return _StackLocationID;
    }
    set
    {
		_StackLocationID = value;
		OnPropertyChanged("StackLocationID");
    } 
}
#region ValueTypeMethods
/// <summary>
/// Will set all the values inside this object back to the factory default values.
/// </summary>
public override void SetDefaultValues()
{
    // Call the base class first which will proceed down the inheritance 
    // tree to the base class and work it's way up.
    base.SetDefaultValues();
    // now set this classes specific data.
    PrivateCommunity = "";
    PublicCommunity = "";
    ManagerPort = 0;
    ManagerIP = "";
    // StackLocationID is reset in place, so any outside holder of the same CLocationID instance
    // sees the reset too.
    StackLocationID.SetDefaultValues();
}
/// <summary>
/// Will set all the values of the CSNMPSettings object based on the other object's values.
/// The other object must be completely filled out with values. 
/// </summary>
public override void SetValues(CBaseObject obj)
{
    if (obj == null) return;
    // An object of another type is ignored silently, and nothing is copied, including base values.
    CSNMPSettings other = obj as CSNMPSettings;
    if (other == null) return;
    base.SetValues(other);
    PrivateCommunity = other.PrivateCommunity; 
    PublicCommunity = other.PublicCommunity; 
    ManagerPort = other.ManagerPort; 
    ManagerIP = other.ManagerIP; 
    // The location is copied into the existing instance, not by replacing the reference, so the
    // two objects never share one CLocationID.
    StackLocationID.SetValues(other.StackLocationID); 
}
/// <summary>
/// Public Equals method used to compare the original object to another object.
/// </summary>
public override bool Equals(object other)
{
    // Check for different references
    CSNMPSettings other_2 = other as CSNMPSettings;
    if (other_2 == null) return false;
    // Check for equality of each value.
    return (base.Equals(other) &&
        PrivateCommunity == other_2.PrivateCommunity && 
        PublicCommunity == other_2.PublicCommunity && 
        ManagerPort == other_2.ManagerPort && 
        ManagerIP == other_2.ManagerIP && 
        StackLocationID.Equals(other_2.StackLocationID) && 
        true);
}
/// <summary>
/// Will return the hash code of the base object.
/// </summary>
public override int GetHashCode()
{
    // The hash comes from the base only. Equal objects still give equal hashes as long as the base
    // hash follows base.Equals.
    return base.GetHashCode();
}
/// <summary>
/// Will check the data in the object. True will be returned if the base
/// object and all of the values of this object are valid.
/// </summary>
public override bool IsValid()
{
    // First perform the base method.
    return (base.IsValid() && // Call the base method before anything else.
        IsValidPrivateCommunity(PrivateCommunity) && 
        IsValidPublicCommunity(PublicCommunity) && 
        IsValidManagerPort(ManagerPort) && 
        IsValidManagerIP(ManagerIP));
}
#endregion ValueTypeMethods
#region MappingMethods
/// <summary>
///  By passing a well formed CLocationID object used for mapping a single object
/// inside an array over to the associated object pointed to by this unique mapping
/// address.
/// </summary>
public override CBaseObject GetObject(CLocationID locationid)
{
    return GetObjectFromChild(locationid);
}
/// <summary>
///  Will use a given CLocationID to locate the associated object, and then set 
/// that object with the valid values in the second parameter for obj.
/// </summary>
public override bool SetObject(CLocationID locationid, CBaseObject obj)
{
    bool bSuccess = false;
    if (locationid == null)
    {
        return false;
    }
    // Lookup goes through StackLocationID's own mapping, so a null result means the location is
    // not known below this object.
    var tmpobj = GetObject(locationid);
    if (tmpobj != null)
    {
        tmpobj.SetValues(obj);
        bSuccess = true;
    }
    return bSuccess;
}
/// <summary>
///  This object owns no room objects, therefore no object is set and false is returned.
/// </summary>
public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
{
    bool bSuccess = false;
    if (roomlocationid == null)
    {
        return false;
    }
    return bSuccess;
}
/// <summary>
///  Will get the requested property for the mapping array by property id. If the property 
///  is not located, null will be returned.
/// </summary>
public override dynamic GetValue(CLocationID locationid, uint propertyid)
{
    dynamic propertyvalue = null;
    var tmpobj = GetObject(locationid);
    if (tmpobj != null)
    {
        // Check for the propertyid now.
        if (tmpobj is CSNMPSettings)
        { // Proceed with processing
            switch(propertyid)
            {
            case 351: // PrivateCommunityPropertyID
                propertyvalue = this.PrivateCommunity;
                break;
            case 352: // PublicCommunityPropertyID
                propertyvalue = this.PublicCommunity;
                break;
            case 356: // ManagerPortPropertyID
                propertyvalue = this.ManagerPort;
                break;
            case 357: // ManagerIPPropertyID
                propertyvalue = this.ManagerIP;
                break;
            }
        }
        else
        {
            propertyvalue = tmpobj.GetValue(locationid, propertyid);
        }
    }
    return propertyvalue;
}
/// <summary>
/// Will retrieve the value matching the requested room location and property id.
/// If the property is not located, null will be returned.
/// </summary>
public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid)
{
    dynamic resultvalue = null;
    // GetRoomObject always returns null here, so this method always returns null.
    var tmpobj = GetRoomObject(roomlocationid);
    if (tmpobj != null)
    {
        // Check for the propertyid now.
        if (tmpobj is CSNMPSettings)
        { // Proceed with processing
            switch(propertyid)
            {
            case 351: // PrivateCommunityPropertyID
                resultvalue = this.PrivateCommunity;
                break;
            case 352: // PublicCommunityPropertyID
                resultvalue = this.PublicCommunity;
                break;
            case 356: // ManagerPortPropertyID
                resultvalue = this.ManagerPort;
                break;
            case 357: // ManagerIPPropertyID
                resultvalue = this.ManagerIP;
                break;
            }
        }
        else
        {
            resultvalue = tmpobj.GetRoomValue(roomlocationid, propertyid);
        }
    }
    return resultvalue;
}
/// <summary>
/// Will retrieve the value matching the requested stack location and property id.
/// If the property is not located, null will be returned.
/// </summary>
public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid)
{
    dynamic resultvalue = null;
    // GetStackObject only returns this object, on an exact StackLocationID match, so the else
    // branch never runs.
    var tmpobj = GetStackObject(stacklocationid);
    if (tmpobj != null)
    {
        // Check for the propertyid now.
        if (tmpobj is CSNMPSettings)
        { // Proceed with processing
            switch(propertyid)
            {
            case 351: // PrivateCommunityPropertyID
                resultvalue = this.PrivateCommunity;
                break;
            case 352: // PublicCommunityPropertyID
                resultvalue = this.PublicCommunity;
                break;
            case 356: // ManagerPortPropertyID
                resultvalue = this.ManagerPort;
                break;
            case 357: // ManagerIPPropertyID
                resultvalue = this.ManagerIP;
                break;
            }
        }
        else
        {
            resultvalue = tmpobj.GetStackValue(stacklocationid, propertyid);
        }
    }
    return resultvalue;
}
/// <summary>
/// Will set the value matching the requested by using mapping ids.
/// </summary>
public override bool SetValue(CLocationID locationid, uint propertyid, object value)
{
    bool bSuccess = false;
    var tmpobj = GetObject(locationid);
    if (tmpobj != null)
    {
        // Check for the object type now
        if (tmpobj is CSNMPSettings)
        { // Proceed with processing
            switch(propertyid)
            {
            case 351: // PrivateCommunityPropertyID
                // The en-US culture fixes number formatting, so a value read back from XML or
                // another host converts the same way. Success is reported even when the setter
                // refuses the value.
                this.PrivateCommunity = Convert.ToString(value, new System.Globalization.CultureInfo("en-US",true));
                bSuccess = true;
                break;
            case 352: // PublicCommunityPropertyID
                this.PublicCommunity = Convert.ToString(value, new System.Globalization.CultureInfo("en-US",true));
                bSuccess = true;
                break;
            case 356: // ManagerPortPropertyID
                // Convert.ToInt32 throws on text that is not a number or on values outside int.
                // The exception is not caught here and reaches the caller.
                this.ManagerPort = Convert.ToInt32(value, new System.Globalization.CultureInfo("en-US",true));
                bSuccess = true;
                break;
            case 357: // ManagerIPPropertyID
                this.ManagerIP = Convert.ToString(value, new System.Globalization.CultureInfo("en-US",true));
                bSuccess = true;
                break;
            default:
                // Ids not known here are passed to the base class, so base properties stay
                // settable through the same path.
                bSuccess = base.SetValue(locationid, propertyid, value);
                break;
            }
        }
        else
        {
            bSuccess = tmpobj.SetValue(locationid, propertyid, value);
        }
    }
    return bSuccess;
}
/// <summary>
/// Will set the value matching the requested by using mapping ids.
/// </summary>
public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
{
    bool bSuccess = false;
    // GetRoomObject always returns null here, so this always returns false.
    var tmpobj = GetRoomObject(roomlocationid);
    if (tmpobj != null)
    {
        // Check for the object type now
        if (tmpobj is CSNMPSettings)
        { // Proceed with processing
            switch(propertyid)
            {
            case 351: // PrivateCommunityPropertyID
                this.PrivateCommunity = Convert.ToString(value, new System.Globalization.CultureInfo("en-US",true));
                bSuccess = true;
                break;
            case 352: // PublicCommunityPropertyID
                this.PublicCommunity = Convert.ToString(value, new System.Globalization.CultureInfo("en-US",true));
                bSuccess = true;
                break;
            case 356: // ManagerPortPropertyID
                this.ManagerPort = Convert.ToInt32(value, new System.Globalization.CultureInfo("en-US",true));
                bSuccess = true;
                break;
            case 357: // ManagerIPPropertyID
                this.ManagerIP = Convert.ToString(value, new System.Globalization.CultureInfo("en-US",true));
                bSuccess = true;
                break;
            default:
                bSuccess = base.SetRoomValue(roomlocationid, propertyid, value);
                break;
            }
        }
        else
        {
            bSuccess = tmpobj.SetRoomValue(roomlocationid, propertyid, value);
        }
    }
    return bSuccess;
}
/// <summary>
/// Will set the value matching the requested by using mapping ids.
/// </summary>
public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
{
    bool bSuccess = false;
    // Only an exact stack location match reaches the switch, and otherwise false is returned.
    var tmpobj = GetStackObject(stacklocationid);
    if (tmpobj != null)
    {
        // Check for the object type now
        if (tmpobj is CSNMPSettings)
        { // Proceed with processing
            switch(propertyid)
            {
            case 351: // PrivateCommunityPropertyID
                this.PrivateCommunity = Convert.ToString(value, new System.Globalization.CultureInfo("en-US",true));
                bSuccess = true;
                break;
            case 352: // PublicCommunityPropertyID
                this.PublicCommunity = Convert.ToString(value, new System.Globalization.CultureInfo("en-US",true));
                bSuccess = true;
                break;
            case 356: // ManagerPortPropertyID
                this.ManagerPort = Convert.ToInt32(value, new System.Globalization.CultureInfo("en-US",true));
                bSuccess = true;
                break;
            case 357: // ManagerIPPropertyID
                this.ManagerIP = Convert.ToString(value, new System.Globalization.CultureInfo("en-US",true));
                bSuccess = true;
                break;
            default:
                bSuccess = base.SetStackValue(stacklocationid, propertyid, value);
                break;
            }
        }
        else
        {
            bSuccess = tmpobj.SetStackValue(stacklocationid, propertyid, value);
        }
    }
    return bSuccess;
}
/// <summary>
///  Will clone the entire object and all children by creating a new 
/// object of the same type and calling the SetValues on this object.
/// </summary>
public override CBaseObject Clone()
{
    return new CSNMPSettings(this);
}
/// <summary>
/// This object owns no room objects, therefore null is always returned.
/// </summary>
public override CBaseObject GetRoomObject(CLocationID locationid)
{
    return null;
}
/// <summary>
///  This object owns no room objects, therefore no room object is set and false is returned.
/// </summary>
public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
{
    bool bSuccess = false;
    // A null object gives false early, but the result is false either way, because this object
    // owns no rooms.
    if (obj == null)
    {
        return false;
    }
    return bSuccess;
}
/// <summary>
///  Will have the StackLocationID remove the room object rmlocationid located in the
/// parentlocationid position. If successful true will be returned, or else false.
/// </summary>
public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
{ // Call the parent StackLocationID overload first
    return StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
}
/// <summary>
///  Will append the node of this object to the given room location nodes.
/// </summary>
public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
{
    if ( nodes == null)
    {
        return;
    }
    if (addNode)
    { // add the childrooms Objects
        // Concat and ToArray produce a new sequence that is thrown away, so neither nodes nor this
        // object changes.
        var NewNodes = nodes.Concat(new CIDNode[]{new CIDNode { ObjectID = this.ObjectIndex, Type = (UInt32)this.DataType } }); // Concat doesn't perform an actual add, it returns an IEnumerable.
        NewNodes.ToArray();
    }
}
/// <summary>
///  When an object is created, the managemanet class must set the IDNode array
/// for this location the base object has not loaded the stack yet it cannot provide
/// that information through the StackLocationID. This function helps rectify this issue.
/// </summary>
public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
{
    if ( nodes == null)
    {
        return;
    }
    if (addNode)
    { // add the childrooms Objects
        var tempnode = new CIDNode{ ObjectID = this.ObjectIndex, Type = (UInt32)Constants.EDataType.SNMPSettings };
        // The stack node is appended last. For example, a path of 3 nodes becomes 4, with this
        // object's index as the final step.
        CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
        for(int i = 0; i < nodes.Length; i++)
        {
            newnodes[i] = nodes[i];
        }
        newnodes[newnodes.Length - 1] = tempnode;
        // The whole IDNode array is replaced, so earlier nodes in StackLocationID are discarded.
        StackLocationID.IDNode = newnodes;
    }
}
public override CBaseObject GetStackObject(CLocationID locationid)
{
CBaseObject resultobj = null;
    // Only an exact match with this object's own StackLocationID resolves; there are no children
    // to search.
    if (StackLocationID.Equals(locationid))
    {
        resultobj = this;
    }
    return resultobj;
}
/// <summary>
///  Will use a given CLocationID to locate the associated object, and then set 
/// that object with the valid values in the second parameter for obj.
/// </summary>
public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
{
    bool bSuccess = false;
    if (stacklocationid == null)
    {
        return false;
    }
    // Check to see if the stacklocationid is for this object before anything else.
    if (StackLocationID.Equals(stacklocationid))
    {  // This object matches the id so we need to set all this objects values with obj's values.
        // SetValues ignores an obj of another type, yet true is still returned.
        this.SetValues(obj);
        bSuccess = true;
    }
    else
    { // It must be for a child object, and we need to get the child to do the work.
        var tmpobj = GetStackObject(stacklocationid);
        if (tmpobj != null)
        {
            tmpobj.SetValues(obj);
            bSuccess = true;
        }
    }
    return bSuccess;
}
/// <summary>
///  Will remove the object registered at the locationid, along with all it's 
/// child objects from their internal owned container objects. 
/// </summary>
public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
{
    if (locationid == null)
    {
        return;
    }
    // Since this is the lowest ownership object that has the same stack, this
    // object is the only object owned by the parent CStack so the child object
    // removal is not necessary.
    base.RemoveObjectAndChildren(locationid, exactMatch);
    // The location is replaced, not reset in place, so holders of the old instance keep the old
    // path.
    if (StackLocationID.Equals(locationid))
    {
        StackLocationID = new CLocationID();
    }
}
#endregion MappingMethods
#region PropertyMethods
/// <summary>
/// Will invoke the associated property with the given string name property, and property value. With 
/// this method there is no need to know what object type is being assgined to the second parameter because
/// we know the name of the property, and therefore that property type.
/// </summary>
public override bool SetObjectProperty(string name, Object obj)
{
    bool retval = true;
    switch (name)
    {
        case "PrivateCommunity":
            // The casts throw InvalidCastException on a mismatched type, for example a long given
            // for ManagerPort.
            this.PrivateCommunity = (string)obj;
            break;
        case "PublicCommunity":
            this.PublicCommunity = (string)obj;
            break;
        case "ManagerPort":
            this.ManagerPort = (int)obj;
            break;
        case "ManagerIP":
            this.ManagerIP = (string)obj;
            break;
        case "StackLocationID":
            this.StackLocationID = (CLocationID)obj;
            break;
        default:
            retval = base.SetObjectProperty(name, obj);
            break;
    }
    return retval;
}
/// <summary>
/// Will retrieve the requested property value by it's given name. 
/// </summary>
public override object GetObjectProperty(string name)
{
    switch (name)
    {
        case "PrivateCommunity":
            return PrivateCommunity;
        case "PublicCommunity":
            return PublicCommunity;
        case "ManagerPort":
            return ManagerPort;
        case "ManagerIP":
            return ManagerIP;
        case "StackLocationID":
            return StackLocationID;
        default:
            return base.GetObjectProperty(name);
    }
}
#endregion PropertyMethods
#region XmlProcessingMethods
/// <summary>
/// Encodes this object into a new XElement node, and adds that node
/// to the given root node of the XML tree.
/// </summary>
public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
{
    if(rootNode == null) {
        return false;
    }
    bool bSuccess = false;
    try
    {
        // A named node becomes "<name>_SNMPSettings". FromXml does not check the element's own
        // name, so either form can be read back.
        var root = new XElement((string.IsNullOrEmpty(name)) ? "SNMPSettings" : name + "_SNMPSettings");
        root.SetAttributeValue("XmlArrayIndex", index);
        // The base writes its data into root first; on failure, nothing is added to rootNode.
        bSuccess = base.ToXml(ref root);
        if(!bSuccess) {
            return bSuccess;
        }
        root.SetAttributeValue("PrivateCommunity", this.PrivateCommunity); // Must use properties here.
        root.SetAttributeValue("PublicCommunity", this.PublicCommunity); // Must use properties here.
        root.SetAttributeValue("ManagerPort", this.ManagerPort); // Must use properties here.
        root.SetAttributeValue("ManagerIP", this.ManagerIP); // Must use properties here.
        // Attributes kept from FromXml are written back unchanged, so data from other versions
        // survives a round trip. They come after the known attributes, so an unknown one with the
        // same name would overwrite a known one.
        foreach(var attribute in _UnknownAttributes) // Don't use properties here
        {
            root.SetAttributeValue(attribute.Name, attribute.Value);
        }
        if(StackLocationID != null) 
        {
            bSuccess = StackLocationID.ToXml(ref root, "StackLocationID");
            if(!bSuccess) {
                return bSuccess;
            }
        }
        foreach(var node in _UnknownNodes) // Don't use properties here
        {
            root.Add(node);
        }
        // root is attached only after every part has encoded, so a failure leaves rootNode
        // unchanged.
        rootNode.Add(root);
    }
    catch(ArgumentException)
    {
        bSuccess = false;
    }
    return bSuccess;
}
/// <summary>
/// Will decode the given XML root node into the values of this object and of
/// the objects it owns. Attributes and nodes that are not known are kept.
/// </summary>
public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
{
Constants.InitPropertyTypeMapping(); // initializes and singleton based dictionary for the property mapping.
    if (rootNode == null) 
    {
        return false;
    }
    // Create the return value and assume success.
    bool bSuccess = true;
    // Leftovers from an earlier load are cleared, so unknown parts are never duplicated across
    // repeated loads.
    _UnknownAttributes.Clear();
    _UnknownNodes.Clear();
    if(!sendNotifications)
    { // Don't send notifications, it will be sent by the client
        // Notifications stay off while loading and are turned back on at the end. An early return
        // on a child failure leaves them off.
        _SendNotification = false;
    }
    foreach(XAttribute attrib in rootNode.Attributes())
    {
        switch(attrib.Name.LocalName)
        {
            case "PrivateCommunity":
                // Blank attributes are skipped, so an empty community string keeps its current
                // value instead of being cleared. The IsNullOrEmpty test is covered by
                // IsNullOrWhiteSpace.
                if(!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value)) 
                {
                    PrivateCommunity  = Convert.ToString(attrib.Value, new System.Globalization.CultureInfo("en-US",true));
                }
                break;
            case "PublicCommunity":
                if(!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value)) 
                {
                    PublicCommunity  = Convert.ToString(attrib.Value, new System.Globalization.CultureInfo("en-US",true));
                }
                break;
            case "ManagerPort":
                if(!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value)) 
                {
                    // A non-numeric or out-of-range port throws, and the exception is not caught,
                    // so loading stops with only some values set.
                    ManagerPort  = Convert.ToInt32(attrib.Value, new System.Globalization.CultureInfo("en-US",true));
                }
                break;
            case "ManagerIP":
                if(!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value)) 
                {
                    ManagerIP  = Convert.ToString(attrib.Value, new System.Globalization.CultureInfo("en-US",true));
                }
                break;
            case "XmlArrayIndex":
                if(!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                {
                    // The index is parsed but not stored. Bad text still throws here.
                    var index  = Convert.ToUInt32(attrib.Value, new System.Globalization.CultureInfo("en-US",true));
                }
                break;
            default:
                _UnknownAttributes.Add(attrib);
                break;
        }
    }
    foreach(XElement node in rootNode.Elements())
    {
        switch(node.Name.LocalName)
        {
            case "BaseObject":
            case "BaseObject_BaseObject":
                // Both the plain and the prefixed element names are accepted, matching the naming
                // scheme that ToXml uses.
                bSuccess = base.FromXml(node, "", isCopy, sendNotifications);
                if(!bSuccess) {
                    return bSuccess;
                }
                break;
            case "StackLocationID":
            case "StackLocationID_LocationID":
                bSuccess = this.StackLocationID.FromXml(node, "", isCopy, sendNotifications);
                if(!bSuccess) {
                    return bSuccess;
                }
                break;
            default:
                _UnknownNodes.Add(node);
                break;
        }
    }
    if(!sendNotifications)
    { // Don't send notifications, it will be sent by the client
        _SendNotification = true;
        // A single notification covering the whole object replaces the per-property ones held back
        // during the load.
        OnPropertyChanged("CSNMPSettings"); // Send the notification that all properties have changed in the FromXml, this object
    }
    return bSuccess;
}
/// <summary>
/// Will clear all nodes that are not known to this object. All ToXml and FromXml functions will
/// fill up the _UnknownAttributes when processing this object. This allows future versions to be
/// compatible with previous
/// </summary>
public override void ClearExtraNodes()
{
    _UnknownNodes.Clear();
    _UnknownAttributes.Clear();
    StackLocationID.ClearExtraNodes();
} 
#endregion XmlProcessingMethods
#region ValidationMethods
/// <summary>
/// Will check the value for valid limits only. Returns true if the value is valid within limits.
/// </summary>
protected static bool IsValidPrivateCommunity(string privatecommunity)
{
    bool bSuccess = true;
    // A null, or a string longer than 32 characters, fails the check, and the setter then keeps
    // the old value. Because the length can never be below 0, only the upper limit and null can
    // reject a value. For example, a 33-character string is refused.
    if( privatecommunity == null || privatecommunity.Length < CSNMPSettings.PrivateCommunityMin || privatecommunity.Length > CSNMPSettings.PrivateCommunityMax)
    {
        #pragma warning disable 0162 // Suppress the unreachable code warnings
        bSuccess = false;
        #pragma warning restore 0162 // Restore the unreachable code warning settings to default.
    }
    return bSuccess;
}
/// <summary>
/// Will check the value for valid limits only. Returns true if the value is valid within limits.
/// </summary>
protected static bool IsValidPublicCommunity(string publiccommunity)
{
    bool bSuccess = true;
    if( publiccommunity == null || publiccommunity.Length < CSNMPSettings.PublicCommunityMin || publiccommunity.Length > CSNMPSettings.PublicCommunityMax)
    {
        #pragma warning disable 0162 // Suppress the unreachable code warnings
        bSuccess = false;
        #pragma warning restore 0162 // Restore the unreachable code warning settings to default.
    }
    return bSuccess;
}
/// <summary>
/// Will check the value for valid limits only. Returns true if the value is valid within limits.
/// </summary>
protected static bool IsValidManagerPort(int managerport)
{
    bool bSuccess = true;
    if( managerport < CSNMPSettings.ManagerPortMin || managerport > CSNMPSettings.ManagerPortMax)
    {
        #pragma warning disable 0162 // Suppress the unreachable code warnings
        bSuccess = false;
        #pragma warning restore 0162 // Restore the unreachable code warning settings to default.
    }
    else if (managerport % CSNMPSettings.ManagerPortIncrement != 0 && managerport != CSNMPSettings.ManagerPortMax)
    {
        #pragma warning disable 0162 // Suppress the unreachable code warnings
        bSuccess = false;
        #pragma warning restore 0162 // Restore the unreachable code warning settings to default.
    }
    return bSuccess;
}
/// <summary>
/// Will check the value for valid limits only. Returns true if the value is valid within limits.
/// </summary>
protected static bool IsValidManagerIP(string managerip)
{
    bool bSuccess = true;
    // The 20-character limit counts characters only. The text is not checked for being a
    // well-formed address.
    if( managerip == null || managerip.Length < CSNMPSettings.ManagerIPMin || managerip.Length > CSNMPSettings.ManagerIPMax)
    {
        #pragma warning disable 0162 // Suppress the unreachable code warnings
        bSuccess = false;
        #pragma warning restore 0162 // Restore the unreachable code warning settings to default.
    }
    return bSuccess;
}
#endregion ValidationMethods
#region HelperMethodsRegion
/// <summary>
/// Helper method will return true if the stacklocation and the other are equal, else 
/// false will be returned.
/// </summary>
public bool StackLocationIDEquals(CLocationID other)
{
    return StackLocationID.Equals(other);
}

protected override CBaseObject GetObjectFromChild(CLocationID locationid)
{
    CBaseObject retobj = null;
    // retobj is always null at this point, so the child lookup always runs.
    if(retobj == null)
    {
        retobj = StackLocationID.GetObject(locationid);
    }
    return retobj;
}

protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
{
    dynamic retobj = null;
    if(retobj == null)
    {
        retobj = StackLocationID.GetRoomObject(roomlocationid);
    }
    return retobj;
}
#endregion HelperMethodsRegion
}
// End of Class Code Generation for CSNMPSettings
}
