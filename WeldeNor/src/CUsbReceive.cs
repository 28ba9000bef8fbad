using System;
using System.Xml.Linq;
using System.Linq;
using System.ComponentModel;
using System.Dynamic;
using System.Globalization;

namespace WeldeNor
{
    /// <summary>
    /// Channel model for a USB receive input that owns one CLevelInMeter child. Lookups, value
    /// access and XML handling cover this object first and then that meter.
    /// </summary>
    public class CUsbReceive : CChannel, IChannel, INotifyPropertyChanged, IInput, System.IDisposable 
    {
        private CLevelInMeter _LevelInMeter = new CLevelInMeter();
       
        /// <summary>
        /// Defaults are applied before ExtInitializer, so MeterType 9 is set after
        /// LevelInMeter.SetDefaultValues and is not overwritten by it.
        /// </summary>
        public CUsbReceive() : base()
        {
            SetDefaultValues();
            ExtInitializer();
        }
        
        /// <summary>
        /// this() has already applied defaults and ExtInitializer. ExtInitializer runs again after
        /// SetValues so the meter keeps MeterType 9 even if SetValues set another type from the
        /// source.
        /// </summary>
        public CUsbReceive(CUsbReceive usbreceive) : this()
        {
            SetValues(usbreceive);
			ExtInitializer();
        }

        public CUsbReceive(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }
		
        public override Constants.EDataType DataType { get {return Constants.EDataType.UsbReceive; } }
        
        public CLevelInMeter LevelInMeter
        {
            get { return _LevelInMeter; }
            set { _LevelInMeter = value; OnPropertyChanged("LevelInMeter"); }
        }
        
        public override void SetDefaultValues()
        {
			base.SetDefaultValues();
            LevelInMeter.SetDefaultValues();
        } 
        
        public override void SetValues(CBaseObject obj)
        {
            // Null or non-CUsbReceive input is ignored without error, and all current values stay
            // as they are.
            if(obj == null || !(obj is CUsbReceive ))
                return;
            base.SetValues(obj);
            CUsbReceive rhs = ((CUsbReceive)obj);
            
            // The existing meter instance is kept; only its values are set from rhs.
            LevelInMeter.SetValues(rhs.LevelInMeter);
        }
        
        public override bool Equals(object other)
        {
            CUsbReceive value = other as CUsbReceive;
            // Instances are equal only when the base channel data and the meter are both equal, so
            // an object of another type is never equal to this.
            return value != null && base.Equals(other) && LevelInMeter.Equals(value.LevelInMeter); 
        }
        
        public override int GetHashCode()
        {
            // The meter is left out of the hash. Equal instances also pass base.Equals, so they
            // still share a hash code.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid();
        }
        
        /// <summary>
        /// Update this objects location node array by adding the passed array of nodes to it. Usually the calling class has an ID
        /// which needs to be provided to access. ie RTU has id 15 = {15} and firmware has id 27 = {15}
        /// </summary>
        /// <param name="location"></param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            // With addNode false, nodes is only null-checked and the existing LocationID path is
            // reused. For example, parent path {A,B} becomes {A,B,self} only when addNode is true.
            if (addNode)
            {
                CIDNode cidnode1 = new CIDNode();
                cidnode1.ObjectID = ObjectIndex;
                // 1019 is the node type this class appends for itself.
                cidnode1.Type = (uint)Constants.EDataType.UsbReceive;

                CIDNode[] allnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    allnodes[i] = nodes[i];
                }
                allnodes[allnodes.Length - 1] = cidnode1;
                LocationID.IDNode = allnodes;
            }
            // false stops the base from appending a second node. The meter then receives the full
            // path and appends its own node.
            base.SetLocationNodes(LocationID.IDNode, false);

            LevelInMeter.SetLocationNodes(LocationID.IDNode);
        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject foundobject = null;
            
            // null checks
            if (locationid == null)
                return foundobject;

            CLocationID loc = LocationID;
            
            // Check if the location id is this class and then if its a child
            
            // Check if the passed Location ID is larger or equal to ours and traverses the same path
            // then it can be assumed that the passed ID is for a child of this element
            if(loc.IDNode.Length <= locationid.IDNode.Length)
            {
                bool pathmatch = true;
                for(ushort a = 0; a < loc.IDNode.Length; a++)
                {
                    if(loc.IDNode[a].Equals(locationid.IDNode[a]) == false)
                    {
                        pathmatch = false;
                        break;
                    }
                }
                
                // Path is the same continue checking the child elements
                if(pathmatch == true)
                {
                    // Check if the passed location is longer, assumes its for a child
                    if (locationid.IDNode.Length > loc.IDNode.Length)
                    {
                        foundobject = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        foundobject = this;
                    }
                }
            }
            
            return foundobject;
        }
        
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retvalue = false;
            // null checks
            if (locationid == null)
                return false;


            return retvalue;
        }
        
        
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retvalue = false;
            // null checks
            if (roomlocationid == null)
                return false;
            
            return retvalue;
        }
        
        
        
        /// <summary>
        /// Retrieves the value of a specificed property. 
        /// </summary>
        /// <param name="location"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public override dynamic GetValue(CLocationID locationid, uint propertyid)
        {
            dynamic retvalue = null;
            
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                // When the found object is this, the base resolves the property. Otherwise the
                // call is bound at runtime on the child, which must have a matching GetValue.
                if(obj is CUsbReceive)
                {
                    retvalue = base.GetValue(locationid, propertyid);
                }
                else
                {
                    retvalue = obj.GetValue(locationid, propertyid);
                }
            }
            return retvalue;
        }
        
        /// <summary>
        /// Retrieves the room value of a specificed property. This retrieves all object with a specific ID.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            dynamic retvalue = null;
            
            // Room lookup uses exact equality with RoomLocationID, not the prefix match that
            // GetObject uses.
            dynamic rmobject = GetRoomObject(roomlocationid);
            if (rmobject != null)
            {
                if(rmobject is CUsbReceive)
                {
                    retvalue = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    retvalue = rmobject.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return retvalue;
        }
        
        /// <summary>
        /// Retrieves the value of a specific stack level element. 
        /// </summary>
        /// <param name="location"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            dynamic retvalue = null;
            
            dynamic stackobject = GetStackObject(stacklocationid);
            if (stackobject != null)
            {
                if(stackobject is CUsbReceive)
                {
                    retvalue = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    retvalue = stackobject.GetStackValue(stacklocationid, propertyid);

                }
            }
            return retvalue;
        }
        
        /// <summary>
        /// Sets the value of a specificed property.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, dynamic value)
        {
            bool retvalue = false;
            
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if(obj is CUsbReceive)
                {
                    retvalue = base.SetValue(locationid, propertyid, (object)value);
                }
                else
                {
                    retvalue = obj.SetValue(locationid, propertyid, value);
                }
            }
            return retvalue;
        }
        
        /// <summary>
        /// Sets the value of a specificed property for a room object.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, dynamic value)
        {
            bool retvalue = false;
            
            dynamic rmobject = GetRoomObject(roomlocationid);
            if (rmobject != null)
            {
                if(rmobject is CUsbReceive)
                {
                    retvalue = base.SetRoomValue(roomlocationid, propertyid, (object)value);
                }
                else
                {
                    retvalue = rmobject.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return retvalue;
        }
        
        /// <summary>
        /// Sets the value of a specific stack level element.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, dynamic value)
        {
            bool retvalue = false;
            
            dynamic stackobject = GetStackObject(stacklocationid);
            if (stackobject != null)
            {
                if(stackobject is CUsbReceive)
                {
                    retvalue = base.SetStackValue(stacklocationid, propertyid, (object)value);
                }
                else
                {
                    retvalue = stackobject.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return retvalue;
        }

        public override CBaseObject Clone()
        {
            return new CUsbReceive(this);
        }

        /// <summary>
        /// Returns a object based off the location id. If this class matches then it returns itself or it will use
        /// the location id to find the appropriate member and return it. If there is not match then it will return nil
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            // Exact room-path match only. Any other id is passed to the meter, which returns null
            // if nothing matches.
            if (RoomLocationID.Equals(locationid))
            {
                obj = this;
            }
            else if(obj == null)
            {
                obj = LevelInMeter.GetRoomObject(locationid);
            }

            return obj;
        }
        
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retvalue = false;
            
            if(obj == null)
            {
                return false;
            }
            
            if(retvalue == false)
            {
                retvalue = LevelInMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            
            return retvalue;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return LevelInMeter.RemoveRoomObject( parentlocationid, rmlocationid);
        }
        
        /// <summary>
        /// Update this objects location node array by adding the passed array of nodes to it. Usually the calling class has an ID
        /// which needs to be provided to access. ie RTU has id 15 = {15} and firmware has id 27 = {15}
        /// </summary>
        /// <param name="location"></param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            
            CIDNode[] returnnodes = nodes; 
            // addParentNode takes priority over addNode. With nodes {R} and LocationID {A,B,C},
            // addParentNode gives {R,A,B,C}, addNode gives {R,C}, and neither gives {R}.
            if(addParentNode)
            {
                returnnodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                // LocationID must already hold at least one node here; an empty path throws
                // IndexOutOfRangeException.
                returnnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length-1]).ToArray();
            }

            // The path is passed to the base already built, so false/false stops it from extending
            // the path again.
            base.SetRoomLocationNodes(returnnodes, false, false);
            LevelInMeter.SetRoomLocationNodes(returnnodes);
        }
        
        
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            
            // Stack nodes are set only on the meter, and this object's own stack path is not
            // changed.
            LevelInMeter.SetStackLocationNodes(nodes, addNode);
        }
        
        
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
            {
                // Only the meter is searched. This object is never returned as a stack object.
                obj = LevelInMeter.GetStackObject(locationid);
            }
            
            return obj;
        }
        
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retvalue = false;
            // null checks
            if (stacklocationid == null)
                return false;

            return retvalue;
        }
        
        
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // null checks
            if (locationid == null)
                return;
            
            // does not work on itself
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // LevelInMeter
            if (LevelInMeter.LocationID.Equals(locationid))
            {
                // The replacement goes through the property setter, so a LevelInMeter change
                // notification is raised.
                LevelInMeter = new CLevelInMeter();
            }
            else
            {
                LevelInMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Dynamically sets the property. To be used when only the name of the property is known.
        /// Propert parsing. Will call any parent with the objects setpropertyvalue until object is found.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool retvalue = true;
            
            switch(name)
            {
                case "LevelInMeter":
                    // The cast throws InvalidCastException for anything other than a
                    // CLevelInMeter.
                    LevelInMeter = (CLevelInMeter)obj;
                    break;
                default:
                    // Names not handled here are resolved by the base, and the base result is
                    // returned.
                    retvalue = base.SetObjectProperty(name, obj);
                    break;
            } 
            
            return retvalue;
        }
        
        /// <summary>
        /// Dynamically gets the property. To be used when only the name of the property is known.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override dynamic GetObjectProperty(string name)
        {
            switch(name)
            {
                case "LevelInMeter":
                    return LevelInMeter;
            } 
            
            return base.GetObjectProperty(name);
        } 

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;
            
            bool retValue;
            try
            {
                // An empty name gives "UsbReceive". A name of "In1" gives "In1_UsbReceive".
                // FromXml accepts both the plain and the prefixed forms of its child tags.
                XElement root = new XElement(string.IsNullOrEmpty(name) ? "UsbReceive" : name + "_UsbReceive");
                root.SetAttributeValue("XmlArrayIndex", index);
                retValue = base.ToXml(ref root, "", 0);
                // root is added to rootNode only after every step succeeds, so a false return
                // leaves rootNode unchanged.
                if(!retValue) return retValue;
                
                // Unknown attributes are written after the base data, so any with the same name
                // replace what the base wrote on root.
                foreach (var attribute in _UnknownAttributes)
                {
                    root.SetAttributeValue(attribute.Name, attribute.Value);
                }

                if (!(LevelInMeter is null))
                {
                    retValue = LevelInMeter.ToXml(ref root, "LevelInMeter");
                    if(!retValue) return retValue;
                }

                // Unknown elements are written last, after the known children, so content that is
                // not understood survives a load and save round trip.
                foreach (var element in _UnknownNodes)
                {
                    root.Add(element);
                }
                rootNode.Add(root);
            }
            catch (ArgumentException)
            {
                retValue = false;
            }

            return retValue;
        }
        
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            //  make sure all base classes values are initialized
            Constants.InitPropertyTypeMapping();
            
            if (rootNode == null)
                return false;
                        
            bool retValue = true;
            // The lists are cleared first so that repeated loads into the same object do not
            // collect duplicates.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            foreach (XAttribute attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                        {
                            // The index is parsed but not stored. A non-numeric or out-of-range
                            // value still throws FormatException or OverflowException here.
                            uint xmlarrayindex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US")); //not used, for debugging only  
                        }
                    break;
                    default:
                        _UnknownAttributes.Add(attribute);
                    break;
                }
            }
            
            // Only child elements are read; text and comment nodes are skipped.
            foreach (XElement element in rootNode.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "Channel":
                    case "Channel_Channel":
                        retValue = base.FromXml( element, "", isCopy, sendNotifications);
                        // A failing child stops the load at once. Later children are not read, and
                        // the unknown lists are left partly filled.
                        if(!retValue) return retValue;
                        break;
                    // If no meter element is present, the meter keeps its current values; they are
                    // not reset to defaults.
                    case "LevelInMeter":
                    case "LevelInMeter_LevelInMeter":
                        retValue = LevelInMeter.FromXml( element, "", isCopy, sendNotifications);
                        if(!retValue) return retValue;
                        break;
                    default:
                        _UnknownNodes.Add(element);
                    break;
                }
            }
            
            // When notifications were disabled for the load, they are turned back on and one
            // notification for the whole object is raised.
            if(!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CUsbReceive");
            }

            return retValue;
        }

        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            // Cleared recursively so the meter drops its own preserved unknown XML as well.
            LevelInMeter.ClearExtraNodes();
        }

        public bool LevelInMeterEquals(CLevelInMeter other)
        {
            return LevelInMeter.Equals(other);
        }

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject retobject = null;
            
            // Children known to the base are searched first. The meter is checked only when the
            // base finds nothing.
            retobject = base.GetObjectFromChild(locationid);
            if(retobject != null)
            {
                return retobject;
            }

            if (retobject == null)
            {
                retobject = LevelInMeter.GetObject(locationid);
            }
            
            return retobject;
        }
        
        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            dynamic retobject = null;
            
            retobject = base.GetRoomObjectFromChild(roomlocationid);
            if(retobject != null)
            {
                return retobject;
            }

            if (retobject == null)
            {
                retobject = LevelInMeter.GetRoomObject(roomlocationid);
            }
            
            return retobject;
        }
        
        public override string ToString()
        {
            string tempname = Name;
            if (string.IsNullOrEmpty(tempname))
            {
                tempname = base.ToString();
            }
            else
            {
                // The output looks like "Name (id|type id|type ) (id|type )", with the location
                // path first and the room path second. For example: "In1 (3|1019 ) ()".
                tempname += " (";
                for (int a = 0; a < LocationID.IDNode.Length; a++)
                {
                    tempname += $"{LocationID.IDNode[a].ObjectID}|{LocationID.IDNode[a].Type} ";

                }
                tempname += ")";
                tempname += " (";
                for (int a = 0; a < RoomLocationID.IDNode.Length; a++)
                {
                    tempname += $"{RoomLocationID.IDNode[a].ObjectID}|{RoomLocationID.IDNode[a].Type} ";
                }
                tempname += ")";
            }
            
            return tempname;
        }
        
        public override void ExtInitializer()
        {
            LevelInMeter.MeterType = 9;
            base.ExtInitializer();
        }
        
        public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}  

		protected virtual void Dispose(bool disposing)
		{
		}

	}


}
