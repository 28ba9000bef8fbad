/*
 * Models a Dante output channel that extends the base channel with one boolean setting,
 * ReferenceUsed, identified by property ID 542. Every generic access path (location, room and
 * stack values, named SRM1 properties, XML) checks for that ID or name, handles the flag itself
 * and hands everything else to the base channel. Location paths are built by appending this
 * object's own node to its parent's path, and the room path is derived from that location path, so
 * SetLocationNodes must run before SetRoomLocationNodes. XML reading and writing keep unrecognized
 * attributes and elements so they are written back out unchanged.
 */
namespace WeldeNor
{
   #region

   using System;
   using System.ComponentModel;
   using System.Globalization;
   using System.Linq;
   using System.Xml.Linq;

   #endregion

   public partial class CDanteOutput : CChannel, IChannel, INotifyPropertyChanged, IOutput
   {
      /// <summary>
      /// Backing store for ReferenceUsed; it is only changed through the property setter, which
      /// validates and raises change notifications.
      /// </summary>
      private bool _ReferenceUsed;

      public CDanteOutput()
      {
         SetDefaultValues();
      }

      // copy constructor
      public CDanteOutput(CDanteOutput danteoutput) : this()
      {

         // The chained parameterless constructor applies defaults first, so SetValues only
         // overwrites what it copies.
         SetValues(danteoutput);

      }

      // xml constructor
      public CDanteOutput(ref XElement rootNode, string name = "") : this()
      {

         ToXml(ref rootNode, name);

      }

      /// <summary>
      /// Identifies this object as a Dante output; the same enum value is used as the Type of the
      /// node this object adds to its location path.
      /// </summary>
      public override Constants.EDataType DataType => Constants.EDataType.DanteOutput;

      public virtual bool ReferenceUsed
      {
         get => _ReferenceUsed;
         set
         {

            // An unchanged value returns early without a notification, so repeated assignments of
            // the same value stay silent.
            if (value == _ReferenceUsed) return;

            var valueCasted = value;
            if (IsValidReferenceUsed(valueCasted))
            {

               _ReferenceUsed = valueCasted;

            }

            // Raised even when validation rejects the value, so listeners may be notified without
            // the stored value changing.
            OnPropertyChanged("ReferenceUsed");
         }
      }

      /// <summary>
      /// Static descriptors for ReferenceUsed (range, default, step, precision, read-only flag,
      /// array count, description and property ID); the ID is the key the GetValue and SetValue
      /// family compares against.
      /// </summary>
      public static bool ReferenceUsedMax => true;

      public static bool ReferenceUsedMin => false;

      public static bool ReferenceUsedDefault => false;

      public static bool ReferenceUsedIncrement => true;

      public static byte ReferenceUsedPrecision => 1;

      public static bool ReferenceUsedReadOnly => false;

      public static uint ReferenceUsedArrayCount => 0;

      public static string ReferenceUsedDescription => "ReferenceUsed will state whether or not the standard reference for an output is being used.";

      public static uint ReferenceUsedPropertyID => 542;

      public override void SetDefaultValues()
      {
         base.SetDefaultValues();
         // Base defaults are applied first; since the setter skips equal values, no notification
         // fires when the flag is already false.
         ReferenceUsed = false;
      }

      public override void SetValues(CBaseObject obj)
      {
         // Any object that is not a CDanteOutput is ignored silently, leaving this instance
         // unchanged.
         if (obj is not CDanteOutput) return;

         var casted = obj as CDanteOutput;

         // The base fields are copied before the flag, so the copy constructor and Clone produce a
         // full copy.
         base.SetValues(casted);

         ReferenceUsed = casted.ReferenceUsed;
      }

      public override bool Equals(object other)
      {
         var isOtherValid = (other as CDanteOutput) != null;

         // Equality needs another CDanteOutput, equal base state and the same ReferenceUsed value.
         return isOtherValid && base.Equals(other) && ReferenceUsed == ((CDanteOutput)other).ReferenceUsed;
      }
      public override int GetHashCode()
      {
         // Only the base state is hashed, so outputs differing only in ReferenceUsed share a hash
         // code, which still agrees with Equals.
         return base.GetHashCode();
      }

      // validation functions
      public override bool IsValid()
      {
         // The object counts as valid only if both the base and ReferenceUsed pass; since a
         // bool always passes, this follows the base result.
         return base.IsValid() && IsValidReferenceUsed(ReferenceUsed);
      }
      protected static bool IsValidReferenceUsed(bool referenceused)
      {
         // A bool argument always reports bool as its type, so this returns true for every input;
         // it is shared by the setter and IsValid.
         var isValid = true;

         if (referenceused.GetType() != typeof(bool))
         {
            isValid = false;
         }

         return isValid;
      }

      // Functions
      // Location
      public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
      {

         if (nodes == null) return;

         // When addNode is set, a new array one element longer is built: the parent nodes [A,B]
         // become [A,B,self], where self carries ObjectIndex and the DanteOutput type.
         if (addNode)
         {
            var node = new CIDNode
            {
               ObjectID = ObjectIndex,
               Type = (uint)Constants.EDataType.DanteOutput
            };

            var newnodes = new CIDNode[nodes.Length + 1];
            for (var i = 0; i < nodes.Length; i++)
            {

               newnodes[i] = nodes[i];

            }

            newnodes[^1] = node;

            LocationID.IDNode = newnodes;

         }

         // The base receives the already extended path with addNode false so it does not append a
         // second node; when addNode is false the nodes argument is not used and the current
         // LocationID is passed on.
         base.SetLocationNodes(LocationID.IDNode, false);
      }

      public override CBaseObject GetObject(CLocationID locationid)
      {

         CBaseObject ret = null;

         if (locationid == null) return ret;

         var location = LocationID;

         // A request shorter than this object's path cannot name this object or any descendant of
         // it.
         if (location.IDNode.Length > locationid.IDNode.Length) return ret;

         // If this object node count is less then the locationid lets see if it's a match.
         var isMatch = true;
         // Prefix match: with this path [A,B], the request [A,B] returns this object, [A,B,C] goes
         // to the child lookup, and [A,X] returns null.
         for (ushort i = 0; i < location.IDNode.Length; i++)
         {

            if (!location.IDNode[i].Equals(locationid.IDNode[i]))
            {

               isMatch = false;
               break;

            }

         }

         // if it is let's see if it's a child node and we need to look for the correct sub object
         if (isMatch)
         {
            if (locationid.IDNode.Length > location.IDNode.Length)
            {

               ret = GetObjectFromChild(locationid);

            }
            else
            {

               // Just return this object.
               ret = this;

            }

         }

         return ret;
      }

      public override bool SetObject(CLocationID locationid, CBaseObject obj)
      {
         var ret = false;

         if (locationid == null) return false;

         return ret;
      }

      public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
      {
         var ret = false;

         if (roomlocationid == null) return false;

         return ret;
      }

      // Generic Property Getters\Setters
      public override object GetValue(CLocationID locationid, uint propertyid)
      {
         // Resolves the location first and returns null if it does not reach a CDanteOutput; ID
         // 542 yields this instance's flag, and any other ID is resolved by the base with the same
         // location.
         object ret = null;

         // Check LocationID
         var obj = GetObject(locationid);

         if (obj != null && obj is CDanteOutput)
         {

            // Check Property ID
            if (propertyid == ReferenceUsedPropertyID)
            {

               ret = ReferenceUsed;

            }
            else
            {

               ret = base.GetValue(locationid, propertyid);

            }

         }

         return ret;
      }

      public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
      {
         object ret = null;

         // Check LocationID
         var obj = GetRoomObject(roomlocationid);

         if (obj != null && obj is CDanteOutput)
         {

            // Check Property ID
            if (propertyid == ReferenceUsedPropertyID)
            {

               ret = ReferenceUsed;

            }
            else
            {

               ret = base.GetRoomValue(roomlocationid, propertyid);

            }

         }

         return ret;
      }

      public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
      {
         object ret = null;

         // Check LocationID
         var obj = GetStackObject(stacklocationid);

         if (obj != null && obj is CDanteOutput)
         {

            // Check Property ID
            if (propertyid == ReferenceUsedPropertyID)
            {

               ret = ReferenceUsed;

            }
            else
            {

               ret = base.GetStackValue(stacklocationid, propertyid);

            }

         }

         return ret;
      }

      public override bool SetValue(CLocationID locationid, uint propertyid, object value)
      {
         var ret = false;

         // Check LocationID
         var obj = GetObject(locationid);

         if (obj != null && obj is CDanteOutput)
         {

            // Check Property ID
            if (propertyid == ReferenceUsedPropertyID)
            {

               // Converted with Convert.ToBoolean: true, "True" or "false" (any case) and numbers
               // (nonzero gives true) are accepted, and null gives false; a string such as "1"
               // throws FormatException. The method reports true even when the value did not
               // change.
               ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));

               ret = true;

            }
            else
            {

               ret = base.SetValue(locationid, propertyid, value);

            }

         }

         return ret;
      }

      public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
      {
         var ret = false;

         // Check LocationID
         var obj = GetRoomObject(roomlocationid);

         if (obj != null && obj is CDanteOutput)
         {

            // Check Property ID
            if (propertyid == ReferenceUsedPropertyID)
            {

               // Same conversion and result rules as SetValue, reached through the room path.
               ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));

               ret = true;

            }
            else
            {

               ret = base.SetRoomValue(roomlocationid, propertyid, value);

            }

         }

         return ret;
      }

      public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
      {
         var ret = false;

         // Check LocationID
         var obj = GetStackObject(stacklocationid);

         if (obj != null && obj is CDanteOutput)
         {

            // Check Property ID
            if (propertyid == ReferenceUsedPropertyID)
            {

               // Same conversion and result rules as SetValue, reached through the stack lookup.
               ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));

               ret = true;

            }
            else
            {

               ret = base.SetStackValue(stacklocationid, propertyid, value);

            }

         }

         return ret;
      }

      // Copy
      public override CBaseObject Clone()
      {

         // The copy constructor applies defaults and then copies both base and ReferenceUsed
         // state.
         return new CDanteOutput(this);
      }

      // RoomFunctions
      // NOTE: RoomLocationID
      public override CBaseObject GetRoomObject(CLocationID locationid)
      {
         CBaseObject ret = null;

         // Room lookups only match this object exactly; there is no descent into children, unlike
         // GetObject.
         if (RoomLocationID.Equals(locationid))
         {

            ret = this;

         }

         return ret;
      }

      public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
      {
         var ret = false;

         if (obj == null) return false;

         return ret;
      }

      public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
      {
         return false;
      }

      public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
      {
         // A null node array is ignored and the room path keeps its current value.
         if (nodes == null) return;

         // Copy our nodes
         var childdnodes = nodes;

         // With nodes [R1] and LocationID [A,B,self], addParentNode gives [R1,A,B,self] and
         // addNode gives [R1,self]; both read LocationID, so SetLocationNodes must have run, and
         // ^1 throws on an empty path.
         if (addParentNode)
         {

            childdnodes = nodes.Concat(LocationID.IDNode).ToArray();

         }
         else if (addNode)
         {

            childdnodes = nodes.Append(LocationID.IDNode[^1]).ToArray();

         }

         // The base is told not to append a node because this method has already built the full
         // path.
         base.SetRoomLocationNodes(childdnodes, false);
      }

      // NOTE: StackLocationID
      public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true) { }

      public override CBaseObject GetStackObject(CLocationID locationid)
      {
         return null;
      }

      public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
      {
         var ret = false;

         if (stacklocationid == null) return false;

         return ret;
      }

      public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
      {

         // A null location is ignored; otherwise removal is left entirely to the base channel.
         if (locationid == null) return;

         // Base
         base.RemoveObjectAndChildren(locationid, exactMatch);
      }

      // SRM1
      public override bool SetObjectProperty(string name, object obj)
      {
         var ret = true;

         // The name must match exactly, including case; the cast throws InvalidCastException for a
         // non-bool and NullReferenceException for null, and true is returned whenever no
         // exception occurs.
         if (name == "ReferenceUsed")
         {

            ReferenceUsed = (bool)obj;

         }
         else
         {

            ret = base.SetObjectProperty(name, obj);

         }

         return ret;
      }

      public override object GetObjectProperty(string name)
      {
         // Returns the boxed flag for the exact name "ReferenceUsed"; any other name is looked up
         // by the base channel.
         if (name == "ReferenceUsed")
         {

            return ReferenceUsed;

         }

         return base.GetObjectProperty(name);
      }

      // XML
      public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
      {
         if (rootNode == null) return false;

         bool ret;

         try
         {

            // An empty name gives the element "DanteOutput"; the name "Main" gives
            // "Main_DanteOutput".
            var node = new XElement(string.IsNullOrEmpty(name) ? "DanteOutput" : name + "_DanteOutput");
            
            node.SetAttributeValue("XmlArrayIndex", index);

            // The base writes its state into the new element first; if that fails, the method
            // returns before anything is added to rootNode.
            ret = base.ToXml(ref node);

            // If base fails we fail.
            if (ret == false)
            {

               return ret;

            }

            // Process objects
            node.SetAttributeValue("ReferenceUsed", ReferenceUsed);

            // Process unknown elements
            foreach (var unknownAttribute in _UnknownAttributes)
            {

               // Attributes kept from FromXml are written back; one that shares a name with an
               // attribute already set replaces that value.
               node.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);

            }
            foreach (var unknownNode in _UnknownNodes)
            {

               node.Add(unknownNode);

            }

            // The element is attached only after every step has succeeded, so a failure leaves
            // rootNode without a partial element.
            rootNode.Add(node);
         }
         catch (ArgumentException)
         {

            // Only ArgumentException, for example from an invalid element name built from the name
            // argument, becomes a false result; other exceptions propagate.
            ret = false;

         }

         return ret;
      }
      public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
      {
         Constants.InitPropertyTypeMapping();

         if (rootNode == null) return false;

         // Assume we succeeded until we failure
         var ret = true;

         // Clear out any unknowns
         _UnknownAttributes.Clear();
         // Unknowns are cleared first so repeated loads do not pile up attributes or elements from
         // earlier documents.
         _UnknownNodes.Clear();

         if (sendNotifications == false)
         {
            // Notifications are muted during the load so that setters like ReferenceUsed do not
            // each raise an event; one summary event is raised at the end.
            _SendNotification = false;
         }

         // Search our attributes first
         foreach (var attribute in rootNode.Attributes())
         {

            var attrname = attribute.Name.LocalName;

            switch (attrname)
            {
               case "ReferenceUsed":

                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {



                  }
                  else
                  {

                     // A blank value keeps the current flag; a non-blank value other than true or
                     // false throws FormatException, which is not caught here.
                     ReferenceUsed = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));

                  }

                  break;
               case "XmlArrayIndex":
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {



                  }
                  else
                  {

                     var xmlindex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));

                  }
                  break;
               default:

                  // We don't support this attribute, just save off a list of them.
                  _UnknownAttributes.Add(attribute);

                  break;
            }

         }

         // Process our nodes
         foreach (var node in rootNode.Elements())
         {

            var nodename = node.Name.LocalName;

            if (nodename == "Channel" || nodename == "Channel_Channel")
            {

               // Base channel state is read from a "Channel" or "Channel_Channel" child element;
               // the first failure ends the load and returns false.
               ret = base.FromXml(node, "", isCopy, sendNotifications);

               if (ret)
               {

                  continue;

               }
               else
               {

                  return ret;

               }

            }
            else
            {

               // Save this off, we don't support it.
               _UnknownNodes.Add(node);

            }

         }

         if (sendNotifications == false)
         {
            _SendNotification = true;
            // Muting ends, and a single change named "CDanteOutput" tells listeners the whole
            // object may have changed.
            OnPropertyChanged("CDanteOutput");
         }

         return ret;
      }
      public override void ClearExtraNodes()
      {

         // After this call, ToXml writes only known attributes and the base state, without the
         // saved unknowns.
         _UnknownNodes.Clear();
         _UnknownAttributes.Clear();

      }

   }
}
