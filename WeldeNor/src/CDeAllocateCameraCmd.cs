/*
 * A command payload, reported as the DeAllocateCameraCmd payload type, that holds a success flag,
 * a message of at most 256 characters, a boomerang flag and a device CLocationID, and converts
 * itself to and from XML. Every constructor runs the default constructor first, which resets all
 * values through SetDefaultValues. The copy and XML constructors then overwrite those defaults
 * with SetValues or FromXml. Property setters run the static IsValid* checks before storing, and
 * IsValid applies the same checks to the whole object. FromXml keeps attributes and child elements
 * it does not recognize in inherited lists, and ToXml writes them back, so a read followed by a
 * write preserves them.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using System.ComponentModel;

namespace WeldeNor
{
   public class CDeAllocateCameraCmd : CBaseObject, ICmd, INotifyPropertyChanged
   {
      private bool _SuccessStatus = false;
      private string _Message;
      private bool _Boomeranged = false;
      private CLocationID _DeviceLocationID = new CLocationID();

      public CDeAllocateCameraCmd()
         : base()
      {
         // _Message starts as null, so this empty string passes the setter's inequality check and
         // is stored. The "" that SetDefaultValues assigns next equals it, so it raises no second
         // event.
         Message = string.Empty;
         SetDefaultValues();
      }

      public CDeAllocateCameraCmd(CDeAllocateCameraCmd deallocatecameracmd)
         : this()
      {
         // this() has already reset every value before the copy. A null or wrong-typed source
         // makes SetValues return early, which leaves a default-valued object.
         SetValues(deallocatecameracmd);
      }

      public CDeAllocateCameraCmd(ref XElement rootNode, string name = "") : this()
      {
         // The bool from FromXml is dropped. A failing child element leaves the object only partly
         // read, and the caller gets no signal.
         FromXml(rootNode, name);
      }
      public virtual bool SuccessStatus
      {
         get { return _SuccessStatus; }
         set
         {
            // Assigning an equal value does nothing. A different value always raises
            // PropertyChanged, and IsValidSuccessStatus accepts both bool values, so the store
            // always happens.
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
               // IsValidMessage refuses null and strings over 256 characters. For example, a
               // 300-character string keeps the old Message, yet PropertyChanged for Message still
               // fires.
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
      public CLocationID DeviceLocationID
      {
         get { return this._DeviceLocationID; }
         set
         {
            // There is no validation and no equality check, so any value, null included, is stored
            // and announced. SetDefaultValues, SetValues, Equals, ToXml and FromXml all cope with
            // a null location.
            this._DeviceLocationID = value;
            OnPropertyChanged("DeviceLocationID");
         }
      }
      public override void SetDefaultValues()
      {
         base.SetDefaultValues();
         SuccessStatus = false;
         Message = "";
         Boomeranged = false;
         // A null location stays null here. Only FromXml recreates it, and only when a
         // DeviceLocationID element arrives.
         if (DeviceLocationID != null)
         {
            DeviceLocationID.SetDefaultValues();
         }

      }
      public override void SetValues(CBaseObject obj)
      {
         // Null and objects of any other type are ignored, and this object is left unchanged.
         if (obj == null || (obj as CDeAllocateCameraCmd) == null)
         {
            return;
         }
         CDeAllocateCameraCmd tmp = obj as CDeAllocateCameraCmd;
         base.SetValues(tmp);
         SuccessStatus = tmp.SuccessStatus;
         Message = tmp.Message;
         Boomeranged = tmp.Boomeranged;
         // The source's location goes to this object's own instance through its SetValues, so the
         // two commands never share a CLocationID reference. If this object's location is null,
         // nothing is copied.
         DeviceLocationID?.SetValues(tmp.DeviceLocationID);

      }
      public override bool Equals(object other)
      {
         CDeAllocateCameraCmd tmp = other as CDeAllocateCameraCmd;
         // object.Equals makes the location test null-safe: two null locations are equal, and null
         // against non-null is unequal.
         return (tmp != null) &&  base.Equals(other)
            && SuccessStatus == tmp.SuccessStatus
            && Message == tmp.Message
            && Boomeranged == tmp.Boomeranged
            && object.Equals(DeviceLocationID, tmp.DeviceLocationID)
            ;
      }
      public override int GetHashCode()
      {
         // None of the four properties declared in this class is mixed into the hash; only
         // base.GetHashCode is used.
         return base.GetHashCode();
      }

      public override bool IsValid()
      {
         // DeviceLocationID is not checked, and both bool checks accept anything. Apart from the
         // base, the result therefore depends only on Message being non-null and at most 256
         // characters.
         return (base.IsValid()) &&
            IsValidSuccessStatus(SuccessStatus) &&
            IsValidMessage(Message) &&
            IsValidBoomeranged(Boomeranged) &&

            true;
      }

      public ICmd Clone()
      {
         return new CDeAllocateCameraCmd(this);
      }

      public Constants.EPayloadType PayloadType
      {
         get { return Constants.EPayloadType.DeAllocateCameraCmd; }
      }

      public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
      {
         if (rootNode == null)
         {
            return false;
         }
         XElement xCDeAllocateCameraCmd = null;
         bool bRet;
         try
         {
            // The element name is the type tag, or name plus an underscore plus the tag. For
            // example, name "Cmd" gives "Cmd_DeAllocateCameraCmd".
            xCDeAllocateCameraCmd = new XElement(string.IsNullOrEmpty(name) ? "DeAllocateCameraCmd" : name + "_" + "DeAllocateCameraCmd");
            xCDeAllocateCameraCmd.SetAttributeValue("XmlArrayIndex", index);
            // The base writes its content into the new element first. If that fails, the method
            // returns before anything is attached to rootNode.
            bRet = base.ToXml(ref xCDeAllocateCameraCmd);
            if (!bRet)
            {
               return bRet;
            }

            xCDeAllocateCameraCmd.SetAttributeValue("SuccessStatus", SuccessStatus);
            xCDeAllocateCameraCmd.SetAttributeValue("Message", Message);
            xCDeAllocateCameraCmd.SetAttributeValue("Boomeranged", Boomeranged);
            foreach (XAttribute attr in _UnknownAttributes)
            {
               xCDeAllocateCameraCmd.SetAttributeValue(attr.Name, attr.Value);
            }

            if (DeviceLocationID != null)
            {
               // FromXml accepts both DeviceLocationID and DeviceLocationID_LocationID as the name
               // of this child.
               bRet = DeviceLocationID.ToXml(ref xCDeAllocateCameraCmd, "DeviceLocationID");
               if (!bRet)
               {
                  return bRet;
               }
            }

            foreach (var elem in _UnknownNodes)
            {
               xCDeAllocateCameraCmd.Add(elem);
            }
            // The element is added only after every part has been written. An early false return
            // therefore leaves rootNode without a partial element.
            rootNode.Add(xCDeAllocateCameraCmd);

         }
         catch (ArgumentException)
         {
            bRet = false;
         }

         return bRet;
      }
      public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
      {
         // This runs before the null check, so the mapping is initialised even when rootNode is
         // null.
         Constants.InitPropertyTypeMapping();
         if (rootNode == null)
         {
            return false;
         }
         bool bRet = true;
         // Clearing first stops unknown items from earlier reads piling up when one object reads
         // several elements.
         _UnknownAttributes.Clear();
         _UnknownNodes.Clear();
         // When sendNotifications is false, the inherited _SendNotification flag is cleared for
         // the read. At the end it is set again and one event named after the class is raised.
         if (!sendNotifications)
         {
            _SendNotification = false;
         }

         foreach (XAttribute tmpAttribute in rootNode.Attributes())
         {
            switch (tmpAttribute.Name.LocalName)
            {
               case "SuccessStatus":
                  // Empty or whitespace values leave the flag unchanged. Convert.ToBoolean accepts
                  // True or False in any letter case. Other text throws FormatException, which is
                  // not caught here.
                  if (!string.IsNullOrEmpty(tmpAttribute.Value) && !string.IsNullOrWhiteSpace(tmpAttribute.Value))
                  {
                     SuccessStatus = Convert.ToBoolean(tmpAttribute.Value, new CultureInfo("en-US"));
                  }
                  break;
               case "Message":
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
                  // Matching this name keeps the index out of _UnknownAttributes. ToXml writes a
                  // fresh index from its own argument.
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
               // This case and the BaseObject cases hand the child to base.FromXml. A false result
               // returns at once, and values from earlier attributes and children stay applied.
               case "":
               case "_":
                  bRet = base.FromXml(tmpNode, "", isCopy, sendNotifications);
                  if (!bRet)
                  {
                     return bRet;
                  }
                  break;
               case "DeviceLocationID":
               case "DeviceLocationID_LocationID":
                  // A null location is recreated, so this element always has an object to read
                  // into.
                  if (DeviceLocationID == null)
                  {
                     DeviceLocationID = new CLocationID();
                  }
                  bRet = DeviceLocationID.FromXml(tmpNode, "", isCopy, sendNotifications);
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
            OnPropertyChanged("CDeAllocateCameraCmd");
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
         // A 256-character string passes and a 257-character string fails.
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

      public bool DeviceLocationIDEquals(CLocationID other)
      {
         // This returns true when both locations are null.
         return object.Equals(DeviceLocationID, other);
      }
   }
}
