using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
  /// <summary>
  /// Summary description for CHDMIOutput.
  /// </summary>
  public class CHDMIOutput : CChannel, IChannel, INotifyPropertyChanged, IDisposable
  {
    #region HDMIOutput Properties
    /// <summary>Identifies whether or not the standard reference for an output is being used</summary>
    private bool _ReferenceUsed;

    /// <summary>Gets signal level meter being used for this output</summary>
    private CLevelOutMeter _LevelOutMeter = new CLevelOutMeter();
    #endregion

    #region Constructors
    public CHDMIOutput()
    {
      // Defaults are set before ExtInitializer, so the meter type is applied to the meter that has
      // just been reset.
      SetDefaultValues();
      ExtInitializer();
    }

    /// <summary>Constructor to create a copy</summary>
    public CHDMIOutput(CHDMIOutput hdmioutput)
      : this()
    {
      // this() has already applied the defaults. Values are copied from the source next, and
      // ExtInitializer runs again so the meter is set back to the output type after the copy.
      SetValues(hdmioutput);
      ExtInitializer();
    }

    /// <summary>
    /// Constructor to create an object and save it within the specified XML node
    /// </summary>
    public CHDMIOutput(ref XElement rootNode, string name = "")
      : this()
    {
      // The new object holds default values, and it is those defaults that get written into
      // rootNode.
      ToXml(ref rootNode, name);
    }
    #endregion

    #region New Public Properties
    /// <summary>
    /// Gets this object's associated data type, e.g. console, screen, computer, printer, etc.
    /// </summary>
    public override Constants.EDataType DataType
    {
      get { return Constants.EDataType.HDMIOutput; }
    }

    /// <summary>
    /// Identifies whether or not the standard reference for an output is being used
    /// </summary>
    public virtual bool ReferenceUsed
    {
      get
      {
        return (_ReferenceUsed);
      }
      set
      {
        // A notification is raised only when the new value differs from the current one.
        if (value != _ReferenceUsed)
        {
          bool newReferenceUsed = value;
          if (IsValidReferenceUsed(newReferenceUsed))
          {
            _ReferenceUsed = newReferenceUsed;
          }
          OnPropertyChanged("ReferenceUsed");
        }
      }
    }

    /// <summary>
    /// Gets signal level meter being used for this output
    /// </summary>
    public CLevelOutMeter LevelOutMeter
    {
      get
      {
        return (_LevelOutMeter);
      }
      set
      {
        // No comparison or null check is made here. A notification is raised on every assignment,
        // and a null meter is accepted.
        _LevelOutMeter = value;
        OnPropertyChanged("LevelOutMeter");
      }
    }

    ///<summary>Maximum value for ReferenceUsed</summary>
    public static bool ReferenceUsedMax
    {
      get { return true; }
    }

    ///<summary>Minimum value for ReferenceUsed</summary>
    public static bool ReferenceUsedMin
    {
      get { return false; }
    }

    ///<summary>Default value for ReferenceUsed</summary>
    public static bool ReferenceUsedDefault
    {
      get { return false; }
    }

    ///<summary>Increment value for ReferenceUsed</summary>
    public static bool ReferenceUsedIncrement
    {
      get { return true; }
    }

    ///<summary>Precision value for ReferenceUsed</summary>
    public static byte ReferenceUsedPrecision
    {
      get { return 1; }
    }

    ///<summary>Is Read Only</summary>
    public static bool ReferenceUsedReadOnly
    {
      get { return false; }
    }

    ///<summary>Array Count</summary>
    public static uint ReferenceUsedArrayCount
    {
      get { return 0; }
    }

    ///<summary>Description of ReferenceUsed</summary>
    public static string ReferenceUsedDescription
    {
      get
      {
        return ("ReferenceUsed will state whether or not the standard reference for an output is being used.");
      }
    }

    ///<summary>Property ID of ReferenceUsed</summary>
    public static uint ReferenceUsedPropertyID
    {
      get { return 542; }
    }
    #endregion

    #region Public Methods
    public override void SetDefaultValues()
    {
      base.SetDefaultValues();
      ReferenceUsed = false;
      LevelOutMeter.SetDefaultValues();
    }

    public override void SetValues(CBaseObject obj)
    {
      //Return if null
      if (obj == null)
        return;

      //Try to convert object to what we expect, if you get a null pointer this is the wrong type!
      CHDMIOutput tempobject = obj as CHDMIOutput;
      // An argument of another type is ignored and leaves this object unchanged.
      if (tempobject == null)
        return;

      //Set the values
      base.SetValues(tempobject);
      // The meter values are copied into the existing meter instead of sharing the source's meter
      // instance.
      ReferenceUsed = tempobject.ReferenceUsed;
      LevelOutMeter.SetValues(tempobject.LevelOutMeter);
    }

    /// <summary>
    /// Determines whether or not this is equal to another object.
    /// </summary>
    public override bool Equals(Object other)
    {
      if (other is not CHDMIOutput objVal)
        return false;

      //Are the base class members and HDMIOutput members equal?
      bool isEqual = base.Equals(other) && ReferenceUsed == objVal.ReferenceUsed && LevelOutMeter.Equals(objVal.LevelOutMeter);

      return (isEqual);
    }

    /// <summary>
    /// Gets the hash code
    /// </summary>
    public override int GetHashCode()
    {
      // Only base members are hashed. This still agrees with Equals, because equal objects must
      // have equal base members.
      return base.GetHashCode();
    }

    /// <summary>
    /// Determines whether or not the properties of this object are valid
    /// </summary>
    /// <returns>True if valid; false otherwise</returns>
    public override bool IsValid()
    {
      return (base.IsValid() && IsValidReferenceUsed(ReferenceUsed));
    }

    public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
      if (nodes == null) return;
      if (addNode)
      {
        //Add ourself, create a new array.
        var tempnode = new CIDNode
        {
          ObjectID = ObjectIndex,
          Type = (uint)Constants.EDataType.HDMIOutput
        };
        var newNodes = new CIDNode[nodes.Length + 1];
        for (int i = 0; i < nodes.Length; i++) newNodes[i] = nodes[i];
        // This object's own node goes last, so the path reads from the outermost parent down to
        // this output.
        newNodes[newNodes.Length - 1] = tempnode;
        LocationID.IDNode = newNodes;
      }

      //Set base class nodes as well as children.
      base.SetLocationNodes(LocationID.IDNode, false);
      LevelOutMeter.SetLocationNodes(LocationID.IDNode);
    }

    public override CBaseObject GetObject(CLocationID locationid)
    {
      CBaseObject retObj = null;
      if (locationid is null)
        return retObj;

      CLocationID currLocationID = LocationID;
      // A request shorter than this object's own path can never name this object or a child, so it
      // returns null without comparing nodes.
      if (currLocationID.IDNode.Length <= locationid.IDNode.Length)
      {
        //Check if you are this object
        bool match = true;
        for (ushort i = 0; i < currLocationID.IDNode.Length; i++)
        {
          if (!currLocationID.IDNode[i].Equals(locationid.IDNode[i]))
          {
            //You failed to match
            match = false;
            break;
          }
        }

        if (match)
        {
          //We have a matching object id.
          if (locationid.IDNode.Length > currLocationID.IDNode.Length)
            retObj = GetObjectFromChild(locationid);
          else
            retObj = this;
        }
      }
      return retObj;
    }

    public override bool SetObject(CLocationID locationid, CBaseObject obj)
    {
      var retObj = false;
      if (locationid is null)
        return false;

      return retObj;
    }

    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
      var retObj = false;
      if (roomlocationid is null)
        return false;

      return retObj;
    }

    public override object GetValue(CLocationID locationid, uint propertyid)
    {
      object retObj = null;
      var obj = GetObject(locationid);
      if (obj is not null)
      {
        // When the path resolves to this object, its own property is answered here and any other
        // id goes to the base. A child that was found answers for itself.
        if (obj is CHDMIOutput)
        {
          if (propertyid == ReferenceUsedPropertyID)
            retObj = ReferenceUsed;
          else
            retObj = base.GetValue(locationid, propertyid);
        }
        else
          retObj = obj.GetValue(locationid, propertyid);
      }
      return retObj;
    }

    public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
      object retObj = null;
      var roomobject = GetRoomObject(roomlocationid);
      if (roomobject is not null)
      {
        if (roomobject is CHDMIOutput)
        {
          if (propertyid == ReferenceUsedPropertyID)
            retObj = ReferenceUsed;
          else
            retObj = base.GetRoomValue(roomlocationid, propertyid);
        }
        else
          retObj = roomobject.GetRoomValue(roomlocationid, propertyid);
      }
      return retObj;
    }

    public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
      object retObj = null;
      var stackobject = GetStackObject(stacklocationid);
      if (stackobject is not null)
      {
        if (stackobject is CHDMIOutput)
        {
          if (propertyid == ReferenceUsedPropertyID)
            retObj = ReferenceUsed;
          else
            retObj = base.GetStackValue(stacklocationid, propertyid);
        }
        else
          retObj = stackobject.GetStackValue(stacklocationid, propertyid);
      }
      return retObj;
    }

    public override bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
      var retObj = false;
      var obj = GetObject(locationid);
      if (obj is not null)
      {
        if (obj is CHDMIOutput)
        {
          if (propertyid == ReferenceUsedPropertyID)
          {
            // Convert uses en-US so strings parse the same on any machine culture. A non-zero
            // number becomes true, and a value that cannot be converted throws.
            ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));
            retObj = true;
          }
          else
            retObj = base.SetValue(locationid, propertyid, value);
        }
        else
          retObj = obj.SetValue(locationid, propertyid, value);
      }
      return retObj;
    }

    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
    {
      var retObj = false;
      var roomobject = GetRoomObject(roomlocationid);
      if (roomobject is not null)
      {
        if (roomobject is CHDMIOutput)
        {
          if (propertyid == ReferenceUsedPropertyID)
          {
            ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));
            retObj = true;
          }
          else
            retObj = base.SetRoomValue(roomlocationid, propertyid, value);
        }
        else
          retObj = roomobject.SetRoomValue(roomlocationid, propertyid, value);
      }
      return retObj;
    }

    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
    {
      var retObj = false;
      var stackobject = GetStackObject(stacklocationid);
      if (stackobject is not null)
      {
        if (stackobject is CHDMIOutput)
        {
          if (propertyid == ReferenceUsedPropertyID)
          {
            ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));
            retObj = true;
          }
          else
            retObj = base.SetStackValue(stacklocationid, propertyid, value);
        }
        else
          retObj = stackobject.SetStackValue(stacklocationid, propertyid, value);
      }
      return retObj;
    }

    public override CBaseObject Clone()
    {
      return (new CHDMIOutput(this));
    }

    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
      CBaseObject retObj = null;
      // Room lookup checks this object first and then the meter.
      if (RoomLocationID.Equals(locationid))
        retObj = this;
      if (retObj is null)
        retObj = LevelOutMeter.GetRoomObject(locationid);
      return retObj;
    }

    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
      var retObj = false;

      if (obj is null)
        return false;

      if (!retObj)
        retObj = LevelOutMeter.SetRoomObjectByParent(parentlocationid, obj);
      return retObj;
    }

    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    {
      return LevelOutMeter.RemoveRoomObject(parentlocationid, rmlocationid);
    }

    public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
    {
      if (nodes == null) return;
      CIDNode[] newNodes = nodes;
      // With addParentNode, the whole location path is joined onto the room path. Otherwise,
      // addNode appends only this object's last location node. For example, room [R] plus location
      // [A,B] gives [R,A,B] or [R,B].
      if (addParentNode)
      {
        newNodes = nodes.Concat(LocationID.IDNode).ToArray();
      }
      else if (addNode)
      {
        newNodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
      }

      //Set base class nodes as well as children.
      base.SetRoomLocationNodes(newNodes, false);
      LevelOutMeter.SetRoomLocationNodes(newNodes);
    }

    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
      if (nodes == null) return;
      //Set nodes for children, not us.
      LevelOutMeter.SetStackLocationNodes(nodes, addNode);
    }

    public override CBaseObject GetStackObject(CLocationID locationid)
    {
      CBaseObject retObj = null;
      if (retObj is null)
        retObj = LevelOutMeter.GetStackObject(locationid);
      return retObj;
    }

    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
      var retObj = false;
      if (stacklocationid is null)
        return false;

      return retObj;
    }

    public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
    {
      if (locationid is null)
        return;

      //We will call this on all, because one child might be a child of another
      base.RemoveObjectAndChildren(locationid, exactMatch);
      // When the meter itself is the target, it is replaced by a new default meter rather than set
      // to null, because other members call LevelOutMeter without a null check.
      if (LevelOutMeter.LocationID.Equals(locationid))
        LevelOutMeter = new CLevelOutMeter();
      else
        LevelOutMeter.RemoveObjectAndChildren(locationid, exactMatch);
    }

    public override bool SetObjectProperty(string name, object obj)
    {
      var retVal = true;
      switch (name)
      {
        case "ReferenceUsed":
          // This cast throws InvalidCastException for a value that is not a bool. The same applies
          // to the meter cast below.
          ReferenceUsed = (bool)obj;
          break;
        case "LevelOutMeter":
          LevelOutMeter = (CLevelOutMeter)obj;
          break;
        default:
          retVal = base.SetObjectProperty(name, obj);
          break;
      }
      return retVal;
    }

    public override object GetObjectProperty(string name)
    {
      switch (name)
      {
        case "ReferenceUsed": return ReferenceUsed;
        case "LevelOutMeter": return LevelOutMeter;
        default: return base.GetObjectProperty(name);
      }
    }

    /// <summary>
    /// This function will save this object to the specified XML element, rootNode, using the name specified for
    /// the element's attribute, name.
    /// </summary>
    /// <param name="rootNode">The root XML element to save this object within</param>
    /// <param name="name">The elements attribute name to save this object's name value as. If string is empty,
    /// then "name" will not be saved as an attribute to rootNode</param>
    /// <param name="index">If this object is within an array, it will also be saved as a XmlArrayIndex attribute</param>
    /// <returns>True if object was successfully saved to the specified XML element; false indicates a failure</returns>
    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
      if (rootNode is null) return (false);
      bool bResult;
      try
      {
        // With an empty name, the element is "HDMIOutput". With "Out1", it is "Out1_HDMIOutput".
        XElement node = new(string.IsNullOrEmpty(name) ? "HDMIOutput" : name + "_HDMIOutput");
        node.SetAttributeValue("XmlArrayIndex", index);

        //Save base class values
        bResult = base.ToXml(ref node);
        if (!bResult) return (bResult);

        //Save our unique stuff
        node.SetAttributeValue("ReferenceUsed", ReferenceUsed);
        //Save any unknown attributes we have stored.
        foreach (XAttribute attribute in _UnknownAttributes)
        {
          // Attributes kept from a previous FromXml are written back, so round-tripping keeps data
          // this class does not understand.
          node.SetAttributeValue(attribute.Name, attribute.Value);
        }
        //Save child classes
        if (LevelOutMeter is not null)
        {
          bResult = LevelOutMeter.ToXml(ref node, "LevelOutMeter");
          if (!bResult) return (bResult);
        }
        //Save any unknown nodes we have stored.
        foreach (XElement element in _UnknownNodes)
        {
          node.Add(element);
        }
        // The element is attached only after every part has been written, so an early false return
        // leaves rootNode unchanged.
        rootNode.Add(node);
      }
      catch (ArgumentException)
      {
        bResult = false;
      }
      return (bResult);
    }

    /// <summary>
    /// This function will fill in this object's property values from the specified XML node.
    /// NOTE: This function will only handle nodes that it actually knows about.  Calling functions
    /// should manage all other unknown nodes that it may have added, i.e. this function will not clear
    /// the rootNode's XML elements before performing its own work assuming that the calling function may have
    /// added nodes of its own that do not pertain to this object.  Those too will be needed to determine a complete list
    /// of unknown nodes stored.
    /// </summary>
    /// <param name="rootNode">The root XML element from which to retrieve this object's information from</param>
    /// <param name="name">The name of this objec's root element tag to check for in rootNode; empty string.  Set to
    /// null to disable this check</param>
    /// <param name="isCopy">If true, this object will have a copy of the specified rootNode's unknown XML nodes</param>
    /// <returns>True if this object was successfully filled in from the specified XML element,
    /// rootNode; false indicates a failure</returns>
    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    {
      Constants.InitPropertyTypeMapping();
      if (rootNode is null) return (false);

      bool retVal = true;
      // Unknown attributes and nodes are cleared before reading, so loading twice does not keep
      // leftovers from the earlier XML.
      _UnknownAttributes.Clear();
      _UnknownNodes.Clear();

      //Do we send change notifications?
      if (!sendNotifications)
        _SendNotification = false;

      //Read attributes
      var tempenum = rootNode.Attributes();
      foreach (XAttribute attribute in tempenum)
      {
        switch (attribute.Name.LocalName)
        {
          case "ReferenceUsed":
            // A blank attribute is skipped, so the current value stays unchanged.
            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
            // Only "True" or "False" in any letter case is accepted. Any other text throws
            // FormatException, which this method does not catch.
            ReferenceUsed = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
            break;
          case "XmlArrayIndex":
            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) continue;
            Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
            break;
          default:
            _UnknownAttributes.Add(attribute);
            break;
        }
      }

      //Read nodes
      var tempenum2 = rootNode.Elements();
      foreach (XElement node in tempenum2)
      {
        switch (node.Name.LocalName)
        {
          // Both the bare element name and the prefixed form are accepted, because ToXml writes
          // name + "_" + type when a name is given.
          case "Channel":
          case "Channel_Channel":
            // The base gets an empty name so it does not check the element name again; the switch
            // has already matched it.
            retVal = base.FromXml(node, "", isCopy, sendNotifications);
            if (!retVal) return (retVal);
            break;
          case "LevelOutMeter":
          case "LevelOutMeter_LevelOutMeter":
            retVal = LevelOutMeter.FromXml(node, "", isCopy, sendNotifications);
            if (!retVal) return (retVal);
            break;
          default:
            // Elements not recognised here are kept and written back unchanged by ToXml.
            _UnknownNodes.Add(node);
            break;
        }
      }
      if (!sendNotifications)
      {
        _SendNotification = true;
        OnPropertyChanged("CHDMIOutput");
      }
      return (retVal);
    }

    /// <summary>
    /// Clears all XML unknown nodes stored from when this object was created, recursively 
    /// within all children and siblings of this object
    /// </summary>
    public override void ClearExtraNodes()
    {
      _UnknownNodes.Clear();
      _UnknownAttributes.Clear();
      LevelOutMeter.ClearExtraNodes();
    }
    #endregion

    #region Protected Methods
    /// <summary>Determines whether or not ReferenceUsed is valid</summary>
    protected static bool IsValidReferenceUsed(bool referenceused)
    {
      var retVal = true;
      if (!referenceused)
      {
        if (referenceused)
          retVal = false;
      }
      return (retVal);
    }
    #endregion

    #region HDMIOutput Children Methods
    public bool LevelOutMeterEquals(CLevelOutMeter other)
    {
      return LevelOutMeter.Equals(other);
    }
    #endregion

    protected override CBaseObject GetObjectFromChild(CLocationID locationid)
    {
      CBaseObject retObj = null;
      retObj = base.GetObjectFromChild(locationid);
      // Base children are searched before the meter, so the first match wins.
      if (retObj != null)
        return (retObj);

      if (retObj is null)
        retObj = LevelOutMeter.GetObject(locationid);
      return (retObj);
    }

    protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
    {
      object retObj = null;
      retObj = base.GetRoomObjectFromChild(roomlocationid);
      if (retObj != null)
        return (retObj);

      if (retObj is null)
        retObj = LevelOutMeter.GetRoomObject(roomlocationid);
      return (retObj);
    }

    public override string ToString()
    {
      var retVal = Name;

      // An unnamed object falls back to the base text, with no path details.
      if (string.IsNullOrEmpty(retVal))
      {
        retVal = base.ToString();
        return retVal;
      }

      // For example, "Out1 (3|1076 ) (2|5 )" lists the location path first and then the room path
      // as ObjectID|Type pairs.
      retVal = retVal + " (";
      for (var i = 0; i < LocationID.IDNode.Length; i++)
      {
        retVal = retVal + $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
      }
      retVal = retVal + ")";
      retVal = retVal + " (";
      for (var i = 0; i < RoomLocationID.IDNode.Length; i++)
      {
        retVal = retVal + $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
      }
      retVal = retVal + ")";
      return retVal;
    }

    public override void ExtInitializer()
    {
      // The meter type is set before the base initializer runs, so the meter is always marked as
      // an output meter.
      LevelOutMeter.MeterType = (byte)EMeterType.LevelOut;
      base.ExtInitializer();
    }

    public void Dispose()
    {
      // Dispose of unmanaged resources.
      Dispose(true);
      // Suppress finalization.
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }
  } //End of class CHDMIOutput
} //End of namespace WeldeNor
