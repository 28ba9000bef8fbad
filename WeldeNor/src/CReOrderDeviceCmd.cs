/*
 * Represents a reorder-device command that carries a success flag, a message, an offset, an
 * increment flag, a boomerang flag and a location ID. Each property setter checks the value,
 * stores it if valid and raises a change notification. The object can be copied, cloned and
 * compared for equality. It round-trips to XML, with the scalar values as attributes and the
 * location as a child element. Attributes and elements it does not recognise are kept during
 * reading and written back on output.
 */
#nullable disable
// ReSharper disable RedundantNameQualifier
namespace WeldeNor
{
  /// <summary>
  /// Implements ICmd, whose PayloadType reports ReOrderDeviceCmd so the command can be told apart
  /// from other command types.
  /// </summary>
  public class CReOrderDeviceCmd : CBaseObject, ICmd, System.ComponentModel.INotifyPropertyChanged
  {
    #region private member variables
    /// <summary>
    /// Created up front so the constructor's SetDefaultValues and SetValues can reset or copy into
    /// it in place; the LocationID setter can later replace it, and only ToXml checks it for null.
    /// </summary>
    private CLocationID _LocationID = new CLocationID();
    private bool _SuccessStatus;
    private string _Message;
    private ushort _Offset;
    private bool _IsIncrement;
    private bool _Boomeranged;
    #endregion

    #region constructors
    /// <summary>
    /// SetDefaultValues is virtual, so an override in a subclass runs here before that subclass's
    /// own constructor body.
    /// </summary>
    public CReOrderDeviceCmd() {
      Message = string.Empty;
      SetDefaultValues();
    }

    /// <summary>
    /// Resets to defaults first, then copies every value; LocationID is copied into this object's
    /// own instance rather than sharing the source's reference.
    /// </summary>
    public CReOrderDeviceCmd(CReOrderDeviceCmd reorderdevicecmd)
      : this()
    {
      SetValues(reorderdevicecmd);
    }
    public CReOrderDeviceCmd(ref System.Xml.Linq.XElement rootNode, string name = "")
      : this()
    {
      ToXml(ref rootNode, name, 0);
    }
    #endregion // constructors

    #region public properties
    public virtual bool SuccessStatus {
      get { return _SuccessStatus; }
      set {
        // The notification fires whenever the incoming value differs, even if the validator
        // rejects it and the stored value stays unchanged.
        if (value != _SuccessStatus) {
          bool validValue = value;
          if (IsValidSuccessStatus(validValue))
            _SuccessStatus = validValue;
          OnPropertyChanged("SuccessStatus");
        }
      }
    }
    public virtual string Message {
      get { return _Message; }
      set {
        if (value != _Message) {
          string validValue = value;
          // Null and strings longer than 256 characters are rejected, so assigning a 300-character
          // string leaves Message as it was but still notifies.
          if (IsValidMessage(validValue))
            _Message = validValue;
          OnPropertyChanged("Message");
        }
      }
    }
    public virtual ushort Offset {
      get { return _Offset; }
      set {
        if (value != _Offset) {
          ushort validValue = value;
          if (validValue > 65535)
            validValue = 65535;
          // Zero is raised to 1 before validation, so setting Offset to 0 while it holds 5 stores
          // 1.
          if (validValue < 1)
            validValue = 1;
          if (IsValidOffset(validValue))
            _Offset = validValue;
          OnPropertyChanged("Offset");
        }
      }
    }
    public virtual bool IsIncrement {
      get { return _IsIncrement; }
      set {
        if (value != _IsIncrement) {
          bool validValue = value;
          if (IsValidIsIncrement(validValue))
            _IsIncrement = validValue;
          OnPropertyChanged("IsIncrement");
        }
      }
    }
    public virtual bool Boomeranged {
      get { return _Boomeranged; }
      set {
        if (value != _Boomeranged) {
          bool validValue = value;
          if (IsValidBoomeranged(validValue))
            _Boomeranged = validValue;
          OnPropertyChanged("Boomeranged");
        }
      }
    }
    /// <summary>
    /// Unlike the other properties, this replaces the reference with no validation or change check
    /// and always notifies.
    /// </summary>
    public CLocationID LocationID
    {
      get => _LocationID;
      set
      {
        _LocationID = value;
        OnPropertyChanged("LocationID");
      }
    }
    #endregion

    #region overridden methods
    /// <summary>
    /// Base defaults come first; Offset starts at 1 and IsIncrement at true, and the location is
    /// reset in place rather than replaced.
    /// </summary>
    public override void SetDefaultValues()
    {
      base.SetDefaultValues();
      SuccessStatus = default;
      Message = "";
      Offset = 1;
      IsIncrement = true;
      Boomeranged = default;
      LocationID.SetDefaultValues();
    }
    /// <summary>
    /// Objects of any other type are ignored without error; values go through the setters, so
    /// validation and notifications apply to the copy.
    /// </summary>
    public override void SetValues(CBaseObject obj)
    {
      if (!(obj is CReOrderDeviceCmd reorderdevicecmd))
        return;
      base.SetValues(reorderdevicecmd);
      SuccessStatus = reorderdevicecmd.SuccessStatus;
      Message = reorderdevicecmd.Message;
      Offset = reorderdevicecmd.Offset;
      IsIncrement = reorderdevicecmd.IsIncrement;
      Boomeranged = reorderdevicecmd.Boomeranged;
      LocationID.SetValues(reorderdevicecmd.LocationID);
    }
    public override bool Equals(object other)
    {
      return other is CReOrderDeviceCmd o
             && base.Equals(other)
             && SuccessStatus == o.SuccessStatus
             && Message == o.Message
             && Offset == o.Offset
             && IsIncrement == o.IsIncrement
             && Boomeranged == o.Boomeranged
             && LocationID.Equals(o.LocationID);
    }
    /// <summary>
    /// The hash comes only from the base part, so changing this class's properties does not change
    /// the hash code.
    /// </summary>
    public override int GetHashCode() => base.GetHashCode();
    public override bool IsValid() {
      return base.IsValid()
             || IsValidSuccessStatus(SuccessStatus)
             || IsValidMessage(Message)
             || IsValidOffset(Offset)
             || IsValidIsIncrement(IsIncrement)
             || IsValidBoomeranged(Boomeranged);
    }
    /// <summary>
    /// Uses the copy constructor, so the clone gets its own LocationID instance holding the same
    /// values.
    /// </summary>
    public ICmd Clone() => new CReOrderDeviceCmd(this);
    public Constants.EPayloadType PayloadType
    {
      get => Constants.EPayloadType.ReOrderDeviceCmd;
    }
    public override bool ToXml(ref System.Xml.Linq.XElement rootNode, string name = "", uint index = 0)
    {
      if (rootNode == null) return false;

      bool result;
      try
      {
        // An empty name gives the element "ReOrderDeviceCmd"; the name "Cmd" gives
        // "Cmd_ReOrderDeviceCmd".
        var node = new System.Xml.Linq.XElement((string.IsNullOrEmpty(name) ? "ReOrderDeviceCmd" : name + "_ReOrderDeviceCmd"));
        node.SetAttributeValue("XmlArrayIndex", index);
        result = base.ToXml(ref node);
        if (!result) return result;
        node.SetAttributeValue("SuccessStatus", SuccessStatus);
        node.SetAttributeValue("Message", Message);
        node.SetAttributeValue("Offset", Offset);
        node.SetAttributeValue("IsIncrement", IsIncrement);
        node.SetAttributeValue("Boomeranged", Boomeranged);
        // Attributes and elements left unrecognised by the last FromXml are written back, so
        // content this class does not model survives a read-write round trip.
        foreach (var attribute in _UnknownAttributes) node.SetAttributeValue(attribute.Name, attribute.Value);
        if (LocationID != null)
        {
          result = LocationID.ToXml(ref node, "LocationID");
          if (!result) return result;
        }
        foreach (var xlement in _UnknownNodes) node.Add(xlement);
        // The node is attached only after base content, attributes and location all succeed, so an
        // early false return leaves rootNode unchanged.
        rootNode.Add(node);
      }
      catch (System.ArgumentException)
      {
        result = false;
      }
      return result;
    }
    /// <summary>
    /// Attributes are read before child elements, so values in a base element are applied after
    /// this class's own attributes. Parsing uses en-US rules, and a malformed or out-of-range value
    /// makes Convert throw, because this method does not catch it.
    /// </summary>
    public override bool FromXml(System.Xml.Linq.XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true) {
      Constants.InitPropertyTypeMapping();
      if (rootNode == null) return false;
      var result = true;

      // Cleared so that unknown items from an earlier read are not written out again.
      _UnknownAttributes.Clear();
      _UnknownNodes.Clear();
      if (!sendNotifications)
        _SendNotification = false;
      foreach (var attribute in rootNode.Attributes())
        switch (attribute.Name.LocalName)
        {
          case "SuccessStatus":
            // A blank or whitespace-only value keeps the property's current value.
            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) 
              break;
            SuccessStatus = System.Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
            break;
          case "Message":
            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) 
              break;
            Message = System.Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US"));
            break;
          case "Offset":
            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) 
              break;
            // An attribute of "0" parses to 0, and the setter then raises it to 1; "70000" makes
            // ToUInt16 throw an OverflowException.
            Offset = System.Convert.ToUInt16(attribute.Value, new System.Globalization.CultureInfo("en-US"));
            break;
          case "IsIncrement":
            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) 
              break;
            IsIncrement = System.Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
            break;
          case "Boomeranged":
            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) 
              break;
            Boomeranged = System.Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
            break;
          case "XmlArrayIndex":
            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) 
              break;
            System.Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
            break;
          default:
            _UnknownAttributes.Add(attribute);
            break;
        }
      foreach (System.Xml.Linq.XElement xlement in rootNode.Elements())
        switch (xlement.Name.LocalName)
        {
          case "":
          case "_":
            result = base.FromXml(xlement, "", isCopy, sendNotifications);
            // Restores the notification flag before returning so a failed read does not leave the
            // object silenced; properties assigned before the failure keep their new values.
            if (!result) { if (!sendNotifications) _SendNotification = true; return result; }
            break;
          case "LocationID":
          case "LocationID_LocationID":
            // When reading as a copy, the location element is skipped and the current location is
            // kept.
            if (isCopy)
              break;
            result = LocationID.FromXml(xlement, "", isCopy, sendNotifications);
            if (!result) { if (!sendNotifications) _SendNotification = true; return result; }
            break;
          case "BaseObject":
          case "BaseObject_BaseObject":
            result = base.FromXml(xlement, "", isCopy, sendNotifications);
            if (!result) { if (!sendNotifications) _SendNotification = true; return result; }
            break;
          default:
            _UnknownNodes.Add(xlement);
            break;
        }

      if (!sendNotifications) {
        _SendNotification = true;
        // When per-property notifications were suppressed, one notification named after the class
        // is raised once reading finishes.
        OnPropertyChanged(nameof(CReOrderDeviceCmd));
      }
      return result;
    }
    #endregion // overridden methods

    #region validation methods
    /// <summary>
    /// Returns true for both inputs, so the setter always stores a changed value; the two other
    /// boolean validators below follow the same pattern.
    /// </summary>
    protected static bool IsValidSuccessStatus(bool successstatus)
    {
      var result = true;
      if (!successstatus)
        if (successstatus) result = false;
      return result;
    }
    protected static bool IsValidMessage(string message)
    {
      var result = true;
      // A message of exactly 256 characters is accepted; null or 257 or more characters is
      // rejected.
      if (message == null || message.Length < 0 || message.Length > 256)
        result = false;
      return result;
    }
    protected static bool IsValidOffset(ushort offset)
    {
      var result = true;
      // Accepts values from 1 to 65535; the Offset setter raises 0 to 1 first, so only 0 passed
      // directly to this check fails.
      if (offset < 1 || offset > 65535)
        result = false;
      else if ((offset - 1) % 1 != 0 && offset != 65535)
        result = false;
      return result;
    }
    protected static bool IsValidIsIncrement(bool isincrement)
    {
      var result = true;
      if (!isincrement)
        if (isincrement) result = false;
      return result;
    }
    protected static bool IsValidBoomeranged(bool boomeranged)
    {
      var result = true;
      if (!boomeranged)
        if (boomeranged) result = false;
      return result;
    }
    #endregion // validation methods

    /// <summary>
    /// Compares through CLocationID.Equals on this object's current LocationID.
    /// </summary>
    public bool LocationIDEquals(CLocationID other) => LocationID.Equals(other);
  }
} // WeldeNor
