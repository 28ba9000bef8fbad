using System;
using System.Linq;

namespace WeldeNor
{
   /// <summary>
   /// Class representing a CPostProcessMeter.
   /// </summary>
   /// <remarks>Auto generated code</remarks>
   public class CPostProcessMeter : CMeter, System.ComponentModel.INotifyPropertyChanged  
   {

      #region ctor


      /// <summary>
      /// Constructor to initialize an CPostProcessMeter instance.
      /// </summary>
      public CPostProcessMeter() : base()
      {
         this.SetDefaultValues();
         this.ExtInitializer();
      }


      /// <summary>
      /// Constructor to initialize a CPostProcessMeter instance.
      /// </summary>
      /// <param name="postprocessmeter">CPostProcessMeter to copy from.</param>
      public CPostProcessMeter(CPostProcessMeter postprocessmeter) : this()
      {
         // Copying replaces the defaults that this() set. ExtInitializer then runs again, so
         // MeterType is 3 even after values are copied from the source.
         this.SetValues(postprocessmeter);
         this.ExtInitializer();
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="CPostProcessMeter"/> class
      /// that is one part of a tree. 
      /// </summary>
      /// <param name="name">name to use for the node in the xml tree./</param>
      public CPostProcessMeter(ref System.Xml.Linq.XElement rootNode, string name = "") : this()
      {
         // This writes a new default-valued node into rootNode through ToXml; it does not read
         // from it. The result of ToXml is not checked.
         ToXml(ref rootNode, name, 0);
      }

      #endregion

      public override Constants.EDataType DataType
      {
         get { return Constants.EDataType.PostProcessMeter; }
      }

      public override void SetDefaultValues()
      {
         base.SetDefaultValues();
      }

      public override void SetValues(CBaseObject obj)
      {
         if (obj == null)
            return;

         // An object of any other type is ignored without error, and nothing is copied.
         CPostProcessMeter postProcessMeter = obj as CPostProcessMeter;
         if (postProcessMeter == null)
            return;         

         base.SetValues(postProcessMeter);
      }

      public override bool Equals(System.Object other)
      {

         // Only instances of this type or a subclass can be equal. After this check, the base
         // decides equality, which keeps it consistent with the base hash code.
         if (!(other is CPostProcessMeter))
            return false;

         return base.Equals(other);
      }

      public override int GetHashCode()
      {
         return base.GetHashCode();
      }

      ///<summary>Determines whether the object is valid (data object matches id).</summary>
      public override bool IsValid()
      {
         return base.IsValid();
      }

      public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
      {
         if (nodes == null)
            return;

         //If the item type is not the first in the location id, then add the item type.
         if (addNode == true)
         {
            // The meter's own node always goes at the end of the path. It takes ObjectIndex, so
            // that must already hold the final value.
            CIDNode postProcessMeterNode = new CIDNode() { ObjectID = this.ObjectIndex, Type = (uint)Constants.EDataType.PostProcessMeter };
            // This builds a new array one longer than the input, so the caller's array is never
            // changed. An empty input gives a path made of only this meter's node.
            CIDNode[] tempArray = new CIDNode[nodes.Length + 1];

            for (int i = 0; i < nodes.Length; i++)
               tempArray[i] = nodes[i];

            tempArray[tempArray.Length - 1] = postProcessMeterNode;

            this.LocationID.IDNode = tempArray;
         }

         // Passing false stops the base from adding its own node to a path that already ends with
         // this meter's node. When addNode is false, the path already stored in LocationID is
         // passed on unchanged.
         base.SetLocationNodes(this.LocationID.IDNode, false);
      }

      /// <summary>
      /// Returns the CBaseObject object referenced by the locationid.
      /// </summary>
      /// <param name="locationid">CLocationID containing the location of the desired object.</param>
      public override CBaseObject GetObject(CLocationID locationid)
      {

         CBaseObject active = null;

         if (locationid == null)
            return active;

         //PostProcess meter only has room objects that the location id must match.
         //There are no multiple layer objects under a postprocess meter.
         //So, if a locationid is received, it is being misused if the first location of the item is not the postprocess
         //meter and if the second is not a postprocess meter object.
         CLocationID loc = this.LocationID;
         // The request must begin with this meter's whole path. For example, with an own path of 3
         // nodes, a 3-node match returns this meter and a 5-node match goes to the child lookup. A
         // shorter request returns null.
         if (loc.IDNode.Length <= locationid.IDNode.Length)
         {
            //Determine if the ids of all the objects leading to the object to set are the same.
            bool same = true;

            for (UInt16 i = 0; i < loc.IDNode.Length; ++i)
            {
               // Nodes are compared with Equals one by one. The first mismatch ends the loop and
               // the result stays null.
               if (loc.IDNode[i].Equals(locationid.IDNode[i]) == false)
               {
                  same = false;
                  break;
               }
            }

            //If all objects in the location id are the same then return the record at the end.
            if (same == true)
            {
               if (locationid.IDNode.Length > loc.IDNode.Length)
                  active = GetObjectFromChild(locationid);
               else
                  active = this;
            }
         }

         return active;
      }


      /// <summary>
      /// sets the active object in this object associated with the specified location id.
      /// </summary>
      /// <param name="locationid">CLocationID containing the location of the desired object.</param>
      /// <param name="obj">Object to use to set.  (searched for and set)</param>
      /// <returns></returns>
      public override bool SetObject(CLocationID locationid, CBaseObject obj)
      {
         bool set = false;

         if (locationid == null)
            return false;

      //Active sequence is linked from the slots.  We should never have to set it from
      //the postprocess meter.

         return set;
      }


      /// <summary>
      /// sets the active object in this object associated with the specified location id.
      /// </summary>
      /// <param name="roomlocationid">CLocationID containing the room location of the desired object.</param>
      /// <param name="obj">Object to use to set.  (searched for and set)</param>
      /// <returns></returns>
      public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
      {
         bool set = false;

         if (roomlocationid == null)
            return false;

         // This always returns false, and the object is never stored.
         return set;
      }


      /// <summary>
      /// Returns the object referenced by the locationid.
      /// </summary>
      /// <param name="locationid">CLocationID containing the location of the desired object.</param>
      public override object GetValue(CLocationID locationid, uint propertyid)
      {
         object val = null;

         dynamic active = GetObject(locationid);
         // Values are only read or written when the path resolves to this meter itself. A path
         // that resolves to a child object gives null here, not the child's value.
         if (active != null && active is CPostProcessMeter)
            val = base.GetValue(locationid, propertyid);

         return val;
      }


      /// <summary>
      /// Returns the object referenced by the locationid.
      /// </summary>
      /// <param name="roomlocationid">CLocationID containing the room location of the desired object.</param>
      public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
      {
         object val = null;

         dynamic active = GetRoomObject(roomlocationid);
         if (active != null && active is CPostProcessMeter)
            val = base.GetRoomValue(roomlocationid, propertyid);

         return val;
      }


      /// <summary>
      /// Returns the object referenced by the locationid.
      /// </summary>
      /// <param name="stacklocationid">CLocationID containing the stack location of the desired object.</param>
      public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
      {
         object val = null;

         dynamic active = GetStackObject(stacklocationid);
         // GetStackObject in this class always returns null, so this method always returns null.
         if (active != null && active is CPostProcessMeter)
            val = base.GetStackValue(stacklocationid, propertyid);

         return val;
      }


      /// <summary>
      /// Sets the object in this object referenced by the locationid to the specified value. 
      /// </summary>
      /// <param name="locationid">CLocationID containing the location of the desired object.</param>
      /// <param name="propertyid">ID of the property to get the value for.</param>
      /// <param name="value">Value to use to set.</param>
      public override bool SetValue(CLocationID locationid, uint propertyid, object value)
      {
         bool set = false;

         dynamic active = GetObject(locationid);
         if (active != null && active is CPostProcessMeter)
            set = base.SetValue(locationid, propertyid, value);

         return set;
      }


      /// <summary>
      /// Sets the object in this object referenced by the locationid to the specified value. 
      /// </summary>
      /// <param name="roomlocationid">CLocationID containing the room location of the desired object.</param>
      /// <param name="propertyid">ID of the property to get the value for.</param>
      /// <param name="value">Value to use to set.</param>
      public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
      {
         bool set = false;

         dynamic active = GetRoomObject(roomlocationid);
         if (active != null && active is CPostProcessMeter)
            set = base.SetRoomValue(roomlocationid, propertyid, value);

         return set;
      }


      /// <summary>
      /// Sets the object in this object referenced by the locationid to the specified value. 
      /// </summary>
      /// <param name="stacklocationid">CLocationID containing the stack location of the desired object.</param>
      /// <param name="propertyid">ID of the property to get the value for.</param>
      /// <param name="value">Value to use to set.</param>
      public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
      {
         bool set = false;

         dynamic active = GetStackObject(stacklocationid);
         // GetStackObject always returns null here, so this method always returns false.
         if (active != null && active is CPostProcessMeter)
            set = base.SetStackValue(stacklocationid, propertyid, value);

         return set;
      }

      /// <summary>
      /// Return a copy of the current object.
      /// </summary>
      /// <returns>Returns a CBaseObject that is a copy of the current object.</returns>
      public override CBaseObject Clone()
      {
         // Cloning goes through the copy constructor, so the defaults, copied values and MeterType
         // rule all apply.
         return new CPostProcessMeter(this);
      }

      public override CBaseObject GetRoomObject(CLocationID locationid)
      {
         return base.GetRoomObject(locationid);
      }


      //Used to add an object from a room into this object's room list (after configuration from room).
      public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
      {
         bool set = false;

         if (obj == null)
            return false;

         // The result of this comparison is not used, and the method always returns false.
         this.RoomLocationID.Equals(parentlocationid);

         return set;
      }


      //Not used
      public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
      {
         return false;
      }


      public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
      {
         if (nodes == null)
            return;

         CIDNode[] tempNodes = nodes;

         //If the item type is not the first in the location id, then add the item type.
         if (addNode == true)
         {
            // The room path reuses the last node of this meter's own location path, so
            // SetLocationNodes must have run first; an empty LocationID.IDNode would make the
            // index -1 and throw. Append builds a new array, so the caller's nodes are left
            // unchanged.
            tempNodes = nodes.Append(this.LocationID.IDNode[this.LocationID.IDNode.Length - 1]).ToArray();
         }

         base.SetRoomLocationNodes(tempNodes, false, false);
      }


      /// <summary>
      /// This meter keeps no stack path, so the call does nothing.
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
         bool set = false;

         if (stacklocationid == null)
            return false;

         // This always returns false, and the object is never stored.
         return set;
      }

      public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
      {
         if (locationid == null)
            return;

         base.RemoveObjectAndChildren(locationid, exactMatch);
      }

      public override bool SetObjectProperty(string name, object obj)
      {
         return base.SetObjectProperty(name, obj);
      }


      public override object GetObjectProperty(string name)
      {
         return base.GetObjectProperty(name);
      }


      /// <summary>Store the object in an Xml tree</summary>
      /// <param name="rootNode">Parent node in the tree to add to.</param>
      /// <param name="name">name to use for node in the tree./</param>
      /// <param name="index">Array position of the object in the parent array.</param> 
      /// <returns>bool</returns>
      public override bool ToXml(ref System.Xml.Linq.XElement rootNode, string name = "", uint index = 0)
      {

         if (rootNode == null)
            return false;

         bool success;

         try
         {
            // A node name is derived from the name, for example "Out" gives
            // "Out_PostProcessMeter". An empty or null name gives "PostProcessMeter".
            string nodeName = (string.IsNullOrEmpty(name) == true ? "PostProcessMeter" : name + "_PostProcessMeter");
            System.Xml.Linq.XElement itemNode = new System.Xml.Linq.XElement(nodeName);

            //Write the xml array position that this object is in the parent array. Overwrite setting from base class.
            itemNode.SetAttributeValue("XmlArrayIndex", index);

            // The base writes its data into itemNode, not into rootNode, so the meter's fields sit
            // inside this node.
            success = base.ToXml(ref itemNode);

            // If this fails, itemNode is dropped and rootNode is left unchanged.
            if (!success)
               return success;

            //Store unknown attributes that were read from the file.
            foreach (System.Xml.Linq.XAttribute tempAttNode in this._UnknownAttributes)
               itemNode.SetAttributeValue(tempAttNode.Name, tempAttNode.Value);

            //Store unknown nodes that were read from the file.
            foreach (System.Xml.Linq.XElement tempNode in this._UnknownNodes)
               itemNode.Add(tempNode);

            // The node is attached only after all its content is written. An ArgumentException
            // thrown earlier therefore leaves rootNode unchanged and returns false.
            rootNode.Add(itemNode);
         }
         catch (System.ArgumentException)
         {
            success = false;
         }

         return success;

      }


      /// <summary>Read data for the object from an Xml tree</summary>
      /// <param name="rootNode">Parent node in the tree to read from.</param>
      /// <param name="name">name to use to search for the node in the tree./</param>
      /// <param name="isCopy">Indicates that a copy is being done, so new ids should be generated.</param>
      /// <param name="sendNotifications">Indicates whether to send notifications or not.</param> 
      /// <returns>bool</returns>
      public override bool FromXml(System.Xml.Linq.XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
      {
         // The property type mapping is set up before the null check, so it runs even when there
         // is nothing to read.
         Constants.InitPropertyTypeMapping();

         if (rootNode == null)
            return false;

         bool success = true;
         // The unknown lists are cleared so that repeated loads into the same instance do not pile
         // up attributes and nodes, which ToXml would then write back.
         this._UnknownAttributes.Clear();
         this._UnknownNodes.Clear();

         //Read the xml array position that this object is in the parent array.
         foreach (System.Xml.Linq.XAttribute tempAttNode in rootNode.Attributes())
         {
            if (tempAttNode.Name.LocalName == "XmlArrayIndex")
            {
               // Empty or blank values are skipped, so a missing index does not throw. Other
               // values must parse as an unsigned integer in en-US format, or Convert throws.
               if (!string.IsNullOrEmpty(tempAttNode.Value) && !string.IsNullOrWhiteSpace(tempAttNode.Value))
                  Convert.ToUInt32(tempAttNode.Value, new System.Globalization.CultureInfo("en-US"));
            }
            else
               _UnknownAttributes.Add(tempAttNode);
         }

         foreach (System.Xml.Linq.XElement node in rootNode.Elements())
         {
            switch (node.Name.LocalName)
            {
               // Both the plain name and the "Meter" prefixed name written by CMeter are accepted
               // as the base part.
               case "Meter":
               case "Meter_Meter":
                  {
                     // The base reads the child node directly, with an empty name. If it fails,
                     // the load stops at once and later child nodes are neither read nor kept.
                     success = base.FromXml(node, "", isCopy, sendNotifications);
                     if (!success)
                        return success;
                  }
                  break;
               default:
                  // Any other child is kept as is, so ToXml can write it back unchanged.
                  _UnknownNodes.Add(node);
                  break;
            }
         }

         if (!sendNotifications)
         {
            //We have overridden the notification send, we need to send a notification now that the notification
            //setting has been restored.
            _SendNotification = true;
            // One summary change event is raised for the whole object in place of the per-property
            // events.
            this.OnPropertyChanged("CPostProcessMeter");
         }

         return success;
      }

      /// <summary>Clear unknown nodes and attributes, read from Xml.</summary>
      public override void ClearExtraNodes()
      {
         // Both lists are emptied so the next ToXml writes only known data.
         this._UnknownNodes.Clear();
         this._UnknownAttributes.Clear();
      }


      protected override CBaseObject GetObjectFromChild(CLocationID locationid)
      {
         CBaseObject active = null;

         active = base.GetObjectFromChild(locationid);

         return active;
      }


      protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
      {
         object active = null;

         active = base.GetRoomObjectFromChild(roomlocationid);

         return active;
      }


      public override void ExtInitializer()
      {
         // MeterType is set before the base initializer runs, so the base code already sees the
         // post-process meter type.
         MeterType = 3;
         base.ExtInitializer();
      }

   }
}
