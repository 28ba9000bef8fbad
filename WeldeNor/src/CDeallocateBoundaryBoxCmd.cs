/*
 * A command payload, reported as the DeallocateBoundaryBoxCmd payload type, that holds a success
 * flag, a message of at most 256 characters, a boomerang flag, a room CLocationID and a
 * CComponentBox. It reads and writes itself as XML. The default constructor resets every value
 * through SetDefaultValues, and the copy and XML constructors build on it before calling SetValues
 * or FromXml. RoomLocationID and ComponentBox are created with the object and used without null
 * checks by SetDefaultValues, SetValues, Equals and FromXml; ToXml alone skips a null one. FromXml
 * reads the room location only when isCopy is false, and it saves unrecognized attributes and
 * children so ToXml can write them back.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using System.ComponentModel;

namespace WeldeNor
{
   public class CDeallocateBoundaryBoxCmd : CBaseObject, ICmd, INotifyPropertyChanged
   {
      private bool _SuccessStatus = false;
      private string _Message;
      private bool _Boomeranged = false;
      private CLocationID _RoomLocationID = new CLocationID();
      private CComponentBox _ComponentBox = new CComponentBox();

      public CDeallocateBoundaryBoxCmd()
         : base()
      {
         // Because _Message starts as null, this empty string is stored through the setter.
         // SetDefaultValues then assigns "" again without any effect.
         Message = string.Empty;
         SetDefaultValues();
      }

      public CDeallocateBoundaryBoxCmd(CDeallocateBoundaryBoxCmd deallocateboundaryboxcmd)
         : this()
      {
         // A null or wrong-typed argument leaves the defaults set by this() in place.
         SetValues(deallocateboundaryboxcmd);
      }

      public CDeallocateBoundaryBoxCmd(ref XElement rootNode, string name = "") : this()
      {
         // The outcome of FromXml is ignored. A bad child element stops the read midway without
         // telling the caller.
         FromXml(rootNode, name);
      }
      public virtual bool SuccessStatus
      {
         get { return _SuccessStatus; }
         set
         {
            // Nothing happens for an equal value. A different value is always stored, since
            // IsValidSuccessStatus returns true, and is always announced.
            if (value != _SuccessStatus)
            {
               bool tmp = value;
               if (IsValidSuccessStatus(tmp))
               {
                  _SuccessStatus = tmp;
               }
               OnPropertyChanged("SuccessStatus");
            }
         }
      }
      public virtual string Message
      {
         get { return _Message; }
         set
         {
            if (value != _Message)
            {
               string tmp = value;
               // A rejected Message (null, or longer than 256 characters) is not stored, but
               // PropertyChanged is raised anyway.
               if (IsValidMessage(tmp))
               {
                  _Message = tmp;
               }
               OnPropertyChanged("Message");
            }
         }
      }
      public virtual bool Boomeranged
      {
         get { return _Boomeranged; }
         set
         {
            if (value != _Boomeranged)
            {
               bool tmp = value;
               if (IsValidBoomeranged(tmp))
               {
                  _Boomeranged = tmp;
               }
               OnPropertyChanged("Boomeranged");
            }
         }
      }
      public CLocationID RoomLocationID
      {
         get { return this._RoomLocationID; }
         set
         {
            // Null is accepted and announced. A null room location then makes SetDefaultValues,
            // SetValues, Equals and FromXml throw NullReferenceException.
            this._RoomLocationID = value;
            OnPropertyChanged("RoomLocationID");
         }
      }
      public CComponentBox ComponentBox
      {
         get { return this._ComponentBox; }
         set
         {
            // The same applies to the box: null is stored, but later unchecked calls on it throw
            // NullReferenceException.
            this._ComponentBox = value;
            OnPropertyChanged("ComponentBox");
         }
      }
      public override void SetDefaultValues()
      {
         base.SetDefaultValues();
         SuccessStatus = false;
         Message = "";
         Boomeranged = false;
         // The location and box are reset in place, so outside references to them stay valid.
         RoomLocationID.SetDefaultValues();
         ComponentBox.SetDefaultValues();

      }
      public override void SetValues(CBaseObject obj)
      {
         // Null and objects of any other type leave this object unchanged.
         if (obj == null || (obj as CDeallocateBoundaryBoxCmd) == null)
         {
            return;
         }
         CDeallocateBoundaryBoxCmd tmp = obj as CDeallocateBoundaryBoxCmd;
         base.SetValues(tmp);
         SuccessStatus = tmp.SuccessStatus;
         Message = tmp.Message;
         Boomeranged = tmp.Boomeranged;
         // The source's location and box are passed to this object's own instances through
         // SetValues, so no references are shared between the two commands.
         RoomLocationID.SetValues(tmp.RoomLocationID);
         ComponentBox.SetValues(tmp.ComponentBox);

      }
      public override bool Equals(object other)
      {
         CDeallocateBoundaryBoxCmd tmp = other as CDeallocateBoundaryBoxCmd;
         // The location and box are compared through their own Equals, called on this object's
         // instances.
         return (tmp != null) &&  base.Equals(other)
            && SuccessStatus == tmp.SuccessStatus
            && Message == tmp.Message
            && Boomeranged == tmp.Boomeranged
            && RoomLocationID.Equals(tmp.RoomLocationID)
            && ComponentBox.Equals(tmp.ComponentBox)
            ;
      }
      public override int GetHashCode()
      {
         // The hash uses only the base part. None of the five properties declared here affects it.
         return base.GetHashCode();
      }

      public override bool IsValid()
      {
         // RoomLocationID and ComponentBox are not validated here. Among the fields declared here,
         // only Message can fail.
         return (base.IsValid()) &&
            IsValidSuccessStatus(SuccessStatus) &&
            IsValidMessage(Message) &&
            IsValidBoomeranged(Boomeranged) &&

            true;
      }

      public ICmd Clone()
      {
         // The copy constructor gives the clone its own location and box objects filled from this
         // one.
         return new CDeallocateBoundaryBoxCmd(this);
      }

      public Constants.EPayloadType PayloadType
      {
         get { return Constants.EPayloadType.DeallocateBoundaryBoxCmd; }
      }

      public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
      {
         if (rootNode == null)
         {
            return false;
         }
         XElement xCDeallocateBoundaryBoxCmd = null;
         bool bRet;
         try
         {
            // For example, name "Box" yields "Box_DeallocateBoundaryBoxCmd", and an empty name
            // yields "DeallocateBoundaryBoxCmd".
            xCDeallocateBoundaryBoxCmd = new XElement(string.IsNullOrEmpty(name) ? "DeallocateBoundaryBoxCmd" : name + "_" + "DeallocateBoundaryBoxCmd");
            xCDeallocateBoundaryBoxCmd.SetAttributeValue("XmlArrayIndex", index);
            // The base writes into the new element first. A failure returns before anything is
            // attached.
            bRet = base.ToXml(ref xCDeallocateBoundaryBoxCmd);
            if (!bRet)
            {
               return bRet;
            }

            xCDeallocateBoundaryBoxCmd.SetAttributeValue("SuccessStatus", SuccessStatus);
            xCDeallocateBoundaryBoxCmd.SetAttributeValue("Message", Message);
            xCDeallocateBoundaryBoxCmd.SetAttributeValue("Boomeranged", Boomeranged);
            // Saved unknown attributes are written after SuccessStatus, Message and Boomeranged.
            foreach (XAttribute attr in _UnknownAttributes)
            {
               xCDeallocateBoundaryBoxCmd.SetAttributeValue(attr.Name, attr.Value);
            }

            if (RoomLocationID != null)
            {
               // The room location is written before the box. Either failing returns false with
               // rootNode untouched.
               bRet = RoomLocationID.ToXml(ref xCDeallocateBoundaryBoxCmd, "RoomLocationID");
               if (!bRet)
               {
                  return bRet;
               }
            }

            if (ComponentBox != null)
            {
               bRet = ComponentBox.ToXml(ref xCDeallocateBoundaryBoxCmd, "ComponentBox");
               if (!bRet)
               {
                  return bRet;
               }
            }

            // Unknown children come after the known ones, so a round trip keeps them but may
            // reorder them.
            foreach (var elem in _UnknownNodes)
            {
               xCDeallocateBoundaryBoxCmd.Add(elem);
            }
            // The element is attached last, so rootNode never receives a partly built element.
            rootNode.Add(xCDeallocateBoundaryBoxCmd);

         }
         catch (ArgumentException)
         {
            // An ArgumentException turns into a false result, and the element is never added to
            // rootNode.
            bRet = false;
         }

         return bRet;
      }
      public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
      {
         // This initialisation happens even for a null rootNode, because it precedes the check.
         Constants.InitPropertyTypeMapping();
         if (rootNode == null)
         {
            return false;
         }
         bool bRet = true;
         // Clearing prevents unknown items from earlier reads from being written out twice.
         _UnknownAttributes.Clear();
         _UnknownNodes.Clear();
         // When sendNotifications is false, _SendNotification stays off during the read. At the
         // end it is turned back on and one event named after the class is raised.
         if (!sendNotifications)
         {
            _SendNotification = false;
         }

         foreach (XAttribute tmpAttribute in rootNode.Attributes())
         {
            switch (tmpAttribute.Name.LocalName)
            {
               case "SuccessStatus":
                  // Blank text keeps the current flag. Text other than True or False, in any case,
                  // throws FormatException, which this method does not catch.
                  if (!string.IsNullOrEmpty(tmpAttribute.Value) && !string.IsNullOrWhiteSpace(tmpAttribute.Value))
                  {
                     SuccessStatus = Convert.ToBoolean(tmpAttribute.Value, new CultureInfo("en-US"));
                  }
                  break;
               case "Message":
                  // A whitespace-only value leaves Message as it is. A value over 256 characters
                  // reaches the setter and is refused there.
                  if (!string.IsNullOrEmpty(tmpAttribute.Value) && !string.IsNullOrWhiteSpace(tmpAttribute.Value))
                  {
                     Message = Convert.ToString(tmpAttribute.Value, new CultureInfo("en-US"));
                  }
                  break;
               case "Boomeranged":
                  if (!string.IsNullOrEmpty(tmpAttribute.Value) && !string.IsNullOrWhiteSpace(tmpAttribute.Value))
                  {
                     Boomeranged = Convert.ToBoolean(tmpAttribute.Value, new CultureInfo("en-US"));
                  }
                  break;
               case "XmlArrayIndex":
                  // Matching this name keeps the index from being saved as unknown. ToXml writes a
                  // fresh index from its argument.
                  if (!string.IsNullOrEmpty(tmpAttribute.Value) && !string.IsNullOrWhiteSpace(tmpAttribute.Value))
                  {
                     Convert.ToUInt32(tmpAttribute.Value, new CultureInfo("en-US"));
                  }
                  break;
               default:
                  // Save unrecognized attributes so that they can be round-tripped.
                  _UnknownAttributes.Add(tmpAttribute);
                  break;
            }
         }
         foreach (XElement tmpNode in rootNode.Elements())
         {
            switch (tmpNode.Name.LocalName)
            {
               case "_":
               case "":
                  // These names and the BaseObject names feed the base part. A false result
                  // returns immediately, with earlier values already applied.
                  bRet = base.FromXml(tmpNode, "", isCopy, sendNotifications);
                  if (!bRet)
                  {
                     return bRet;
                  }
                  break;
               case "RoomLocationID":
               case "RoomLocationID_LocationID":
                  // With isCopy true, the room location element is skipped. RoomLocationID keeps
                  // its present value, and the element is not saved in _UnknownNodes, so ToXml
                  // later writes the present value.
                  if (!isCopy)
                  {
                     bRet = RoomLocationID.FromXml(tmpNode, "", isCopy, sendNotifications);
                     if (!bRet)
                     {
                        return bRet;
                     }
                  }
                  break;
               case "ComponentBox":
               case "ComponentBox_ComponentBox":
                  // ComponentBox is read in every mode, including copies, into the existing
                  // instance.
                  bRet = ComponentBox.FromXml(tmpNode, "", isCopy, sendNotifications);
                  if (!bRet)
                  {
                     return bRet;
                  }
                  break;
               case "BaseObject":
               case "BaseObject_BaseObject":
                  bRet = base.FromXml(tmpNode, "", isCopy, sendNotifications);
                  if (!bRet)
                  {
                     return bRet;
                  }
                  break;
               default:
                  // Save unrecognized nodes so that they can be round-tripped.
                  _UnknownNodes.Add(tmpNode);
                  break;
            }
         }
         if (!sendNotifications)
         {
            _SendNotification = true;
            OnPropertyChanged("CDeallocateBoundaryBoxCmd");
         }

         return bRet;
      }

      protected static bool IsValidSuccessStatus(bool successstatus)
      {
         return true;
      }

      protected static bool IsValidMessage(string message)
      {
         bool bRet = true;
         // Null fails, a 256-character message passes and a 257-character message fails.
         if (message == null || message.Length < 0 || message.Length > 256)
         {
            bRet = false;
         }
         return bRet;
      }

      protected static bool IsValidBoomeranged(bool boomeranged)
      {
         return true;
      }

      public bool RoomLocationIDEquals(CLocationID other)
      {
         // This compares by calling CLocationID.Equals on this object's room location.
         return RoomLocationID.Equals(other);
      }
      public bool ComponentBoxEquals(CComponentBox other)
      {
         // This compares by calling CComponentBox.Equals on this object's box.
         return ComponentBox.Equals(other);
      }
   }
}
