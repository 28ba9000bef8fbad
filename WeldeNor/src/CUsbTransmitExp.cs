/*
 * Adds a USB transmit type on top of CUsbTransmit, with its own data-type tag, its own node in a
 * location path, and its own XML wrapper element; most overrides hand straight to the base.
 * SetLocationNodes appends this object's node to a parent path, and GetObject then uses that path
 * to decide whether a query targets this object, a child, or neither. The per-property Get/Set
 * accessors call the base only after that lookup succeeds. FromXml keeps the attributes and child
 * elements it does not recognise, and ToXml writes them back, so a load followed by a save keeps
 * foreign content.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	public class CUsbTransmitExp : CUsbTransmit, IOutput, INotifyPropertyChanged
	{
		public CUsbTransmitExp() : base()
		{

            //Construction:Entry
            SetDefaultValues();

            //Construction:Exit
            ExtInitializer();
		}

	    /// <summary>
	    /// this() runs SetDefaultValues and ExtInitializer first, then SetValues copies the source,
	    /// and ExtInitializer runs a second time on the copied state.
	    /// </summary>
	    public CUsbTransmitExp(CUsbTransmitExp usbtransmitexp) : this()
	    {

            //Construction:Entry
            SetValues(usbtransmitexp);

            //Construction:Exit
            ExtInitializer();
	    }

        /// <summary>
        /// Creates a default instance and appends its serialized element to rootNode under the
        /// given name prefix.
        /// </summary>
        public CUsbTransmitExp(ref XElement rootNode, string name = "") : this()
        {

            //Xml Constructor:Entry
            ToXml(ref rootNode, name);
        }

        #region CBaseObject Members

        #region Public Members

        public override Constants.EDataType DataType
        {
			get  { return Constants.EDataType.UsbTransmitExp; }
        }

        public override void SetDefaultValues()
		{
            //SetDefaultValues:Entry
            base.SetDefaultValues();


		}

        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            // A non-null object of another type is ignored silently, so nothing is copied.
            CUsbTransmitExp data = obj as CUsbTransmitExp;
            if (data == null) return;

            //SetValues:Entry
            base.SetValues(data);


        }

        public override bool Equals(object other)
		{
            //IsEqual:Entry
            bool retval = false;
            // Equality needs both the exact subtype check and base equality, so a plain
            // CUsbTransmit with the same values is not equal; GetHashCode stays with the base to
            // match.
            if (other is CUsbTransmitExp)
{retval = base.Equals(other);
}
return retval;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

        public override bool IsValid()
        {
            //IsValid:Entry
            return base.IsValid();
        }

        #region Location Methods

        public override void SetLocationNodes(
            CIDNode[] nodes,
            bool addNode=true)
        {
            //SetLocationNodes:Entry
            if (nodes == null) return;

			// Example: parent nodes [P1,P2] become [P1,P2,self], where self holds ObjectIndex and
			// the UsbTransmitExp type. With addNode false the existing LocationID is reused, and
			// nodes only passes the null check.
			if(addNode)
			{
			   var node = new CIDNode
			   {
			   	   ObjectID = this.ObjectIndex,
			 	   Type = (uint)Constants.EDataType.UsbTransmitExp
			   };
			   var idNodes = new CIDNode[nodes.Length+1];
			   for(int i = 0; i < nodes.Length; i++)
			       idNodes[i] = nodes[i];
			   idNodes[idNodes.Length-1]=node;
			   LocationID.IDNode = idNodes;
			}
			// The base gets the finished path with addNode false, so it does not append a second
			// node.
			base.SetLocationNodes(this.LocationID.IDNode, false);
        }

        public override CBaseObject GetObject
            (CLocationID locationid)
        {
            //GetObject:Entry
            CBaseObject retval = null;
            if (locationid == null) return retval;

		    CLocationID idLoc = this.LocationID;
		    // Prefix match: with own path [A,B], a query of [A,B] returns this, [A,B,C] goes to
		    // GetObjectFromChild, and [A] or [A,X] returns null. A null IDNode on either side
		    // would throw here.
		    if(idLoc.IDNode.Length <= locationid.IDNode.Length)
			{
				bool isMatch = true;
                int i=0;
                for(i=0; i < idLoc.IDNode.Length; i++)
			    {
				   if(!idLoc.IDNode[i].Equals(locationid.IDNode[i]))
				   {
				   	  isMatch = false;
					  break;
				   }
			    }
                if(isMatch)
				{
				   if(locationid.IDNode.Length > idLoc.IDNode.Length)
				   {
				   	  retval = GetObjectFromChild(locationid);
				   }
				   else
				      retval = this;
				}					
            }
            return retval;
		}
        /// <summary>
        /// Only the null check runs, so every call returns false and nothing is stored.
        /// </summary>
        public override bool SetObject(
            CLocationID locationid, 
            CBaseObject obj)
        {
            //SetObject:Entry
            bool retval = false;
            if (locationid == null) return retval;


            return retval;
        }

        public override bool SetRoomObject(
            CLocationID roomlocationid, 
            CBaseObject obj)
        {
            //SetRoomObject:Entry
            bool retval = false;
            if (roomlocationid == null) return retval;


            return retval;
        }

        public override object GetValue(
			CLocationID locationid,
			uint propertyid)
		{
            //GetValue:Entry
            object retval = null;
			
			// The base value is read only when the path resolves to this object or to a child that
			// is also a CUsbTransmitExp; otherwise the result is null.
			var obj = GetObject(locationid);			
			if(obj != null && obj is CUsbTransmitExp)
			   retval=base.GetValue(locationid, propertyid);
			
            return retval;
		}

        public override object GetRoomValue(
			CLocationID roomlocationid,
			uint propertyid)
		{
            //GetRoomValue:Entry
            object retval = null;
			
			var obj = GetRoomObject(roomlocationid);			
			if(obj != null && obj is CUsbTransmitExp)
			   retval=base.GetRoomValue(roomlocationid, propertyid);
			
            return retval;
		}

        public override object GetStackValue(
			CLocationID stacklocationid,
			uint propertyid)
		{
            //GetStackValue:Entry
            object retval = null;
			
			// GetStackObject in this class returns null, so this method returns null unless a
			// subclass overrides that lookup.
			var obj = GetStackObject(stacklocationid);			
			if(obj != null && obj is CUsbTransmitExp)
			   retval=base.GetStackValue(stacklocationid, propertyid);
			
            return retval;
		}


        public override bool SetValue(
			CLocationID locationid,
			uint propertyid,
			object value)
		{
            //SetValue:Entry
            bool retval = false;

			// Writes go through the same path check as reads; a path that does not resolve leaves
			// the object unchanged and returns false.
			var obj = GetObject(locationid);			
			if(obj != null && obj is CUsbTransmitExp)
			   retval=base.SetValue(locationid, propertyid, value);

            return retval;
		}

        public override bool SetRoomValue(
			CLocationID roomlocationid,
			uint propertyid,
			object value)
		{
            //SetRoomValue:Entry
            bool retval = false;

			var obj = GetRoomObject(roomlocationid);			
			if(obj != null && obj is CUsbTransmitExp)
			   retval=base.SetRoomValue(roomlocationid, propertyid, value);

            return retval;
		}

        public override bool SetStackValue(
			CLocationID stacklocationid,
			uint propertyid,
			object value)
		{
            //SetStackValue:Entry
            bool retval = false;

			// With GetStackObject returning null here, SetStackValue returns false.
			var obj = GetStackObject(stacklocationid);			
			if(obj != null && obj is CUsbTransmitExp)
			   retval=base.SetStackValue(stacklocationid, propertyid, value);

            return retval;
		}

        #endregion

        

        #endregion

		#region ICloneable Members

		/// <summary>
		/// Clone uses the copy constructor, so the clone gets the base values through SetValues.
		/// The unknown XML attributes and nodes are not copied by SetValues in this class.
		/// </summary>
		public override CBaseObject Clone()
		{
            //Clone:Entry
            return new CUsbTransmitExp(this);
		}

		#endregion

        #endregion

        #region ICDSRoom Members

        #region Public Members

        public override CBaseObject GetRoomObject(
            CLocationID locationid)
        {
            //GetRoomObject:Entry
            return base.GetRoomObject(locationid);
        }

        /// <summary>
        /// Beyond the null check nothing is stored, so the result is false.
        /// </summary>
        public override bool SetRoomObjectByParent(
            CLocationID parentlocationid, 
            CBaseObject obj)
        {
            //SetRoomObjectByParent:Entry
            bool retval = false;
            if (obj == null) return retval;
    
            return retval;
        }

        public override bool RemoveRoomObject(
            CLocationID parentlocationid,
            CLocationID rmlocationid)
        {
            //RemoveRoomObject:Entry
            return false;
        }

        public override void SetRoomLocationNodes(
            CIDNode[] nodes, 
            bool addNode = true,
            bool addParentNode = false)
        {
            //SetRoomLocationNodes:Entry
            if (nodes == null) return;

            // Example with own path [A,B] and nodes [R]: addParentNode gives [R,A,B], addNode
            // gives [R,B], and neither flag passes [R] unchanged. The addNode path needs a
            // non-empty IDNode, or indexing Length-1 throws.
            var rmNodes = nodes;

            if(addParentNode)
            {
                rmNodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else
            {
                if (addNode)
                    rmNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }
            

            // The base gets the built path with addNode false, so it does not extend it again.
            base.SetRoomLocationNodes(rmNodes, false);
        }

        #endregion

        #endregion

        #region ICDSStack Members

		#region Public Members

        /// <summary>
        /// The body is empty, so stack location nodes are never recorded by this class.
        /// </summary>
        public override void SetStackLocationNodes(
            CIDNode[] nodes, 
            bool addNode = true)
        {
           //SetStackLocationNodes:Entry
            

        }

		public override CBaseObject GetStackObject(
            CLocationID locationid)
        {
            //GetStackObject:Entry
            CBaseObject retval = null;
          
            return retval;
        }

        public override bool SetStackObject(
            CLocationID stacklocationid, 
            CBaseObject obj)
        {
                //SetStackObject:Entry
                bool retval = false;
            if (stacklocationid == null) return retval;
            
            return retval;
        }

    
        #endregion
		#endregion
        #region ICDSContainer Members

		#region Public Members

        public override void RemoveObjectAndChildren(
            CLocationID locationid,
            bool exactMatch = false)
		{
            //RemoveObjectAndChildren:Entry
            if (locationid == null) return;

			// A null locationid returns before the base call, so the base never sees null.
			base.RemoveObjectAndChildren(locationid, exactMatch);

            //RemoveObjectAndChildren:Exit
		}

        #endregion

		#endregion

        #region Properties/Methods Members

        public override bool SetObjectProperty(string name, object obj)
        {
            //Enter

            return base.SetObjectProperty(name, obj);
        }

        public override object GetObjectProperty(string name)
        {
            //Enter

            return base.GetObjectProperty(name);
        }
        #endregion


		#region IXMLSerialization Members

        #region Public Members

		public override bool ToXml(
			ref XElement rootNode,
			string name = "",
		    uint index = 0)
		{
            //ToXml:Entry
            if (rootNode == null) return false;

			bool retval = false;
			try
			{		
				// An empty name gives "UsbTransmitExp", and "Main" gives "Main_UsbTransmitExp";
				// the attribute XmlArrayIndex records the position passed in as index.
				var node = new XElement(String.IsNullOrEmpty(name)
                    ? "UsbTransmitExp"
                    : $"{name}_UsbTransmitExp");
				node.SetAttributeValue("XmlArrayIndex", index);

				// The base content goes inside the new element. If the base returns false, the
				// method returns before the element is added, so rootNode stays unchanged.
				retval=base.ToXml(ref node, "");
				
				if(!retval)
				   return retval;

				// Content that an earlier FromXml did not recognise is copied back, so a
				// load-then-save round trip keeps it.
				foreach (var attr in _UnknownAttributes)
				{
					node.SetAttributeValue(attr.Name, attr.Value);
				}

				foreach (var element in _UnknownNodes)
				{
					node.Add(element);
				}

				rootNode.Add(node);
				
			}
            catch (ArgumentException)
			{
				retval = false;
			}
			return retval;
		}

		public override bool FromXml(
			XElement rootNode,
			string name="",
            bool isCopy = false,
            bool sendNotifications = true)
		{
            // The property type mapping is set up first, before the null check, so it runs even
            // when rootNode is null.
            Constants.InitPropertyTypeMapping();

            //FromXml:Entry
            if (rootNode == null) return false;

			var retval = true;

            // Clearing first stops a second load from piling its unknown content on top of the
            // first.
            _UnknownAttributes.Clear();
			_UnknownNodes.Clear();


			// A fixed en-US culture makes number parsing independent of the machine's locale.
			CultureInfo _Culture = new CultureInfo("en-US");
			
			foreach (var attr in rootNode.Attributes())
			{
				switch (attr.Name.LocalName)
				{
					// XmlArrayIndex is used up here, so it is not stored as unknown and ToXml does
					// not write it twice.
					case "XmlArrayIndex":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
						{
							Convert.ToUInt32(attr.Value, _Culture);
						}
						break;
					default:
						_UnknownAttributes.Add(attr);
						break;
				}
			}



			foreach (var element in rootNode.Elements())
			{
                XElement node = element;

                string name2 = node.Name.LocalName;

                switch (name2)
					{
						// Both the plain and the prefixed base element names are accepted. A base
						// failure returns at once and skips the later elements.
						case ("UsbTransmit"):
						case ("UsbTransmit_UsbTransmit"):
							retval=base.FromXml(node, "", isCopy, sendNotifications);
							if(!retval)
							   return retval;
							break;
						default:
							this._UnknownNodes.Add(node);
							break;
						
					}
			}

            // When the caller passed false, _SendNotification is set to true and one change event
            // named after this class is raised once all elements are read.
            if(!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CUsbTransmitExp));
            }

            return retval;
		}

        /// <summary>
        /// After this call ToXml writes only the base content and its own wrapper.
        /// </summary>
        public override void ClearExtraNodes()
        {
            //ClearExtraNodes:Entry
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            //ClearExtraNodes:Exit
        }
		#endregion

        #region Protected Members

        protected override CBaseObject GetObjectFromChild(
            CLocationID locationid)
        {
            //GetObjectFromChild:Entry
            CBaseObject obj = null;

            // Resolving a child path is left to the base, which is reached by GetObject when a
            // query is longer than this object's path.
            obj = base.GetObjectFromChild(locationid);

			//GetObjectFromChild:Exit
            return obj;
        }


		protected override object GetRoomObjectFromChild(
            CLocationID roomlocationid)
        {
            //GetRoomObjectFromChild:Entry
            object obj = null;

            obj = base.GetRoomObjectFromChild(roomlocationid);

			//GetRoomObjectFromChild:Exit
            return obj;
        }

        #endregion

		#endregion

	}
}
