using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /**********************************************************************************
    * 	VIRTUAL TABLE - COMMSWITCH DESCRIPTION
    *	Supports passing commands over multiple paths, such as lamp room
    *	Ethernet to xPort/Modbus.
    ********************************************************************************/
    public class CVTable : CBaseObject, INotifyPropertyChanged
    {
        private ushort _Port;
        private CVTableDevice[] _VTableDevice;
        /// <summary>
        /// Kept equal to _VTableDevice.Length by the VTableDevice setter; ToXml writes it out as
        /// "_VTableDeviceCount".
        /// </summary>
        private uint _VTableDeviceCount;

        public CVTable()
        {
            _VTableDeviceCount = 0;
            VTableDevice = new CVTableDevice[_VTableDeviceCount];
            SetDefaultValues();
        }

        public CVTable(CVTable vtable) : this()
        {
            SetValues(vtable);
        }

        // additional constructor for xml processing
        public CVTable(ref XElement rootNode, string name = "") : this()
        {
            // This writes the default-valued table into rootNode as a new child element; it does
            // not read anything from rootNode.
            ToXml(ref rootNode, name, 0);
        }

        public override Constants.EDataType DataType => Constants.EDataType.VTable;

        public virtual ushort Port
        {
            get => _Port;
            set
            {
                // Assigning the current value does nothing: no clamping, no array rebuild and no
                // notification.
                if (value != _Port)
                {
                    ushort val = value;

                    if (val > PortMax)
                        val = PortMax;

                    if (val < PortMin)
                        val = PortMin;

                    if (IsValidPort(val))
                    {
                        _Port = val;

                        // Any real change of Port replaces every routed device with a new, empty
                        // CVTableDevice, sized by _VTableDeviceCount. Callers that copy or load
                        // devices therefore assign Port before filling the array.
                        SetVTableDeviceArray();
                    }

                    OnPropertyChanged("Port");
                }
            }
        }
        public CVTableDevice[] VTableDevice
        {
            get { return _VTableDevice; }

            set
            {
                if (value == null) return;

                _VTableDevice = value;
                _VTableDeviceCount = (uint)value.Length;

                OnPropertyChanged("VTableDevice");
            }
        }

        // metadata

        public static ushort PortMax => 65535;

        public static ushort PortMin => 0;
        public static ushort PortDefault => 0;

        public static ushort PortIncrement => 1;
        public static byte PortPrecision => 1;

        public static bool PortReadOnly => false;
        public static uint PortArrayCount => 0;

        public static string PortDescription => "Port will set the ethernet port for ethernet communication.";

        public static uint PortPropertyID => 3;

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Port is reset before the array so that the rebuild from a Port change is replaced by
            // the empty array below.
            Port = 0;
            _VTableDeviceCount = 0;
            VTableDevice = new CVTableDevice[_VTableDeviceCount];
            // Each default device would get its array position as ObjectIndex; with the count just
            // set to 0 this loop does nothing.
            for (var i = 0; i < _VTableDevice.Length; i++)
            {
                VTableDevice[i] = new CVTableDevice();
                VTableDevice[i].SetDefaultValues();
                VTableDevice[i].ObjectIndex = (uint)i;
            }
        }
        public override void SetValues(CBaseObject obj)
        {
            // Anything that is not a CVTable, including null, is ignored and leaves this object
            // unchanged.
            if (obj == null || !(obj is CVTable vtable))
                return;

            // Port is copied before the device array because the Port setter rebuilds the array;
            // copying devices first would see them replaced. Each device goes through its copy
            // constructor, so the two tables share no device objects.
            base.SetValues(vtable);

            // scalar
            Port = vtable.Port;
            // arrays
            VTableDevice = new CVTableDevice[vtable.VTableDevice.Length];
            for (var i = 0; i < VTableDevice.Length; i++)
                VTableDevice[i] = new CVTableDevice(vtable.VTableDevice[i]);
        }
        public override bool Equals(object other)
        {
            if (!(other is CVTable o))
                return false;

            // Devices are compared position by position, so the same devices in a different order
            // are not equal.
            return base.Equals(other)
                   && Port == o.Port         
                   && VTableDeviceEquals(o._VTableDevice);
        }
        /// <summary>
        /// The hash uses only base state, so tables differing only in Port or devices can share a
        /// hash code, which Equals allows.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();
        public override bool IsValid()
        {
            bool isValid = base.IsValid() && IsValidPort(Port);

            return isValid;
        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            return GetObjectFromChild(locationid);
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var isSet = false;
            if (locationid == null) return false;
          
            return isSet;
        }
        // used to find and set parent objects without knowing what the type is
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var isSet = false;
            if (roomlocationid == null) return false;
            return isSet;
        }
        
        // extract a value from the object given the location and property id
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object ret = null;
            // try to get the object top level object
            // if null then required object is child
            var obj = GetObject(locationid);

            // get the top level object's property
            if (obj != null)
            {
                if (obj is CVTable)
                {
                    // Only Port (property ID 3) is answered at this level; any other ID returns
                    // null.
                    if (propertyid == PortPropertyID)
                        ret = Port;
                }
                else // else it is a child object so call it's method
                    ret = ((dynamic)obj).GetValue(locationid, propertyid); 
            }

            return ret;
        }

        // extract a value from the object given the location and property id
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object ret = null;
            // try to get the object top level object
            // if null then required object is child
            var obj = GetRoomObject(roomlocationid);

            // get the top level object's property
            if (obj != null)
            {
                if (obj is CVTable)
                {
                    if (propertyid == PortPropertyID)
                        ret = Port;
                }
                else
                    ret = ((dynamic)obj).GetRoomValue(roomlocationid, propertyid);
            }

            return ret;
        }

        // extract a value from the object given the location and property id
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object ret = null;
            // try to get the object top level object
            // if null then required object is child
            var obj = GetStackObject(stacklocationid);

            // get the top level object's property
            if (obj != null)
            {
                if (obj is CVTable)
                {
                    if (propertyid == PortPropertyID)
                        ret = Port;
                }
                else
                    ret = ((dynamic)obj).GetStackValue(stacklocationid, propertyid);
            }

            return ret;
        }

        // used to find and set parent objects without knowing what the type is
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            var isSet = false;
            // try to get the object top level object
            // if null then required object is child
            var obj = GetObject(locationid);

            // get the top level object's property
            if (obj != null)
            {
                if (obj is CVTable)
                {
                    if (propertyid == PortPropertyID)
                    {
                        // Any IConvertible value is accepted and strings are parsed with en-US
                        // rules, so "8080" gives 8080. A value outside 0..65535, such as 70000,
                        // throws OverflowException instead of being clamped.
                        Port = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        isSet = true;
                    }
                    else
                        isSet = base.SetValue(locationid, propertyid, value);
                }
                else
                    isSet = obj.SetValue(locationid, propertyid, value);
            }

            return isSet;
        }
        // used to find and set properties in the desired room object without knowing what the type is
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            var isSet = false;
            // try to get the room that has a set location
            var rObj = GetRoomObject(roomlocationid);

            // get the top level object's property
            if (rObj != null)
            {
                if (rObj is CVTable)
                {
                    if (propertyid == PortPropertyID)
                    {
                        Port = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        isSet = true;
                    }
                    else
                        isSet = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else // there is a child object
                    isSet = rObj.SetRoomValue(roomlocationid, propertyid, value); // set the value
            }

            return isSet;
        }

        // used to find and set parent objects without knowing what the type is
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            var isSet = false;
            // try to get the object top level object
            // if null then required object is child
            var obj = GetStackObject(stacklocationid);

            // get the top level object's property
            if (obj != null)
            {
                if (obj is CVTable)
                {
                    if (propertyid == PortPropertyID)
                    {
                        Port = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        isSet = true;
                    }
                    else
                        isSet = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else // there is a child object
                    isSet = obj.SetStackValue(stacklocationid, propertyid, value); // set the value
            }

            return isSet;
        }

        /// <summary>
        /// A deep copy, since the copy constructor copies each device.
        /// </summary>
        public override CBaseObject Clone() => new CVTable(this);
        // this is the same as GetObject except it is used for project/vtable room property lookups
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            // check if any child have the same location
            if (obj == null)
                foreach (CVTableDevice d in _VTableDevice)
                {
                    obj = d.GetRoomObject(locationid);
                    if (obj != null)
                        break;
                }

            return obj;
        }

        // this is the same as SetObject but it set's a room's parent object by parent node
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var isSet = false;
            if (obj == null) return false;

            // set the child 
            if (!isSet)
                foreach (CVTableDevice d in _VTableDevice)
                {
                    // Stops at the first device that accepts the object, so it is set in at most
                    // one place.
                    isSet = d.SetRoomObjectByParent(parentlocationid, obj);
                    if (isSet) break;
                }


            return isSet;
        }

        // removes the object with the given room node
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            var isRemoved = false;
            // pass down to children
            foreach (var d in _VTableDevice)
            {
                // Stops after the first device that reports a removal, so at most one object is
                // removed.
                isRemoved = d.RemoveRoomObject(parentlocationid, rmlocationid);
                if (isRemoved) break;
            }

            return isRemoved;
        }



        // this method will go through an object and add the node or set
        // the room level nodes.  This is to be used for properly setting up
        // rooms so passing the object model using room property will work for   
        // rooms that are sent to the rooms database.
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true,
            bool addParentNode = false)
        {
            if (nodes == null) return;

            CIDNode[] newNodes = nodes;
            // Concat builds a new array, so the caller's nodes are left unchanged. The added node
            // names this table by ObjectIndex and DataType so each child's room path includes it.
            if (addNode)
                newNodes = nodes.Concat(new[] { new CIDNode { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();

            // call this method on all children
            foreach (var vd in _VTableDevice)
                vd?.SetRoomLocationNodes(newNodes, true, true);
        }

        // this method will go through an object and add the node or set
        // the room level nodes.  This is to be used for properly setting up
        // rooms so passing the object model using room property will work for   
        // rooms that are sent to the rooms database.
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            // call this method on all children
            foreach (var vd in _VTableDevice)
                vd?.SetStackLocationNodes(nodes, addNode);
        }

        // this is the same as GetObject except it is used for project/vtable stack property lookups
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            // check if any child have the same location
            if (obj == null)
                foreach (CVTableDevice d in _VTableDevice)
                {
                    obj = d.GetStackObject(locationid);
                    if (obj != null)
                        break;
                }

            return obj;
        }

        // this is the same as SetObject but it set's a stack objects room/device object
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var isSet = false;
            if (stacklocationid == null) return false;

            return isSet;
        }

        // removes the object with the given nodes
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;

            // base class objectid's table does not have a table to remove objects.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // Every device is asked with no early stop, so matches in several devices are all
            // removed.
            for (var i = 0; i < VTableDevice.Length; i++)
                VTableDevice[i].RemoveObjectAndChildren(locationid, exactMatch);
        }

        public override bool SetObjectProperty(string name, object obj)
        {
            var ret = true;
            switch (name)
            {
                default:
                    ret = base.SetObjectProperty(name, obj);
                    break;

                case "Port":
                    // Unlike SetValue, this is a direct unboxing cast: obj must be a boxed ushort,
                    // so a boxed int such as 8080 throws InvalidCastException.
                    Port = (ushort)obj;
                    break;
                case "VTableDevice":
                    // A null array is ignored by the setter, but the method still returns true.
                    VTableDevice = (CVTableDevice[])obj;
                    break;
            }

            return ret;
        }

        public override object GetObjectProperty(string name)
        {
            object ret = null;

            switch (name)
            {
                default:
                    ret = base.GetObjectProperty(name);
                    break;
                case "Port":
                    ret = Port;
                    break;
                case "VTableDevice":
                    ret = VTableDevice;
                    break;
            }

            return ret;
        }

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;
            bool isValid;
            try
            {
                // With a name the element becomes name + "_VTable", e.g. "Comm_VTable"; otherwise
                // it is "VTable".
                XElement objNode = new XElement(string.IsNullOrEmpty(name) ? "VTable" : name + "_VTable");
                // The index lets a reader place this element by position in its parent list, the
                // same way FromXml places devices.
                objNode.SetAttributeValue("XmlArrayIndex", index);

                // base class properties
                // root node has to be created first since base class assumes a new element is created
                isValid = base.ToXml(ref objNode);
                if (!isValid)
                    return isValid;

                // set current objects properties
                objNode.SetAttributeValue("Port", Port);


                // unknown attribute
                foreach (XAttribute attrib in _UnknownAttributes)
                    objNode.SetAttributeValue(attrib.Name, attrib.Value);

                // this has to be last so the objects that need to be serialized go here
                objNode.SetAttributeValue("_VTableDeviceCount", _VTableDeviceCount);
                if (_VTableDeviceCount > 0)
                {
                    var objVTableDeviceList = new XElement("VTableDevice");
                    for (uint i = 0; i < _VTableDeviceCount; i++)
                    {
                        if (VTableDevice[i] != null)
                        {
                            // Each device is written with its own array index, which FromXml uses
                            // to place it; null entries are skipped and leave a gap in the
                            // indices.
                            isValid = VTableDevice[i].ToXml(ref objVTableDeviceList, "VTableDevice", i);
                            if (!isValid) return isValid;

                        }
                    }

                    // don't forget to add list to the root node
                    objNode.Add(objVTableDeviceList);
                }


                // unknown nodes
                // this has to be last because they will be created here
                // since they were not created from the object pointers
                foreach (XElement node in _UnknownNodes)
                    objNode.Add(node);

                // The element is attached only after every part was written, so a failed write
                // leaves rootNode unchanged.
                rootNode.Add(objNode);
            }
            catch (ArgumentException)
            {
                isValid = false;
            }

            return isValid;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, 
            bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;

            bool isValid = true;
            uint objectIndex = 0;
            // Unknown items are cleared first so loading into the same object twice does not
            // duplicate them on the next save.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // Notifications are paused while the properties are loaded and replaced by one
            // "CVTable" change at the end.
            if (!sendNotifications) _SendNotification = false;

            // This for loop only reads scalar properties
            // since nodes are not guaranteed to be in order this must be done first
            foreach (XAttribute attrib in rootNode.Attributes())
            {
                switch (attrib.Name.LocalName)
                {
                    // Setting Port here may rebuild the device array through the setter. The
                    // elements loop below runs after all attributes and refills the array, so
                    // loaded devices are not lost.
                    case "Port":
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                            Port = Convert.ToUInt16(attrib.Value, new CultureInfo("en-US"));
                        break;

                    // The count goes to the field, not through the setter, so until a VTableDevice
                    // node is read the array length can differ from this count.
                    case "_VTableDeviceCount":
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                            _VTableDeviceCount = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;

                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                            objectIndex = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;

                    // unknown attribute to be added back out during serializing
                    default:
                        _UnknownAttributes.Add(attrib);
                        break;
                }
            }

            // This loop is to pull out all elements
            // all array elements must be built prior to calling the child serializer
            // for proper assignment.  This means that the element node must
            // be found and the given array elements counted.
            //
            // Note: The childern of an element node will always be in the proper order
            // so the pointers can access the objects by index
            foreach (XElement node in rootNode.Elements())
            {
                var name1 = node.Name.LocalName;

                switch (name1)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        isValid = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!isValid)
                            return isValid;
                        break;
                    case "VTableDevice":
                    case "VTableDevice_VTableDevice":
                        // array sanity check
                        if (_VTableDeviceCount > (uint)node.Elements().Count())
                            return false;
                        // Reallocating drops previously held devices. When the length already
                        // matches, existing devices are kept and loaded in place.
                        if (VTableDevice.Length != _VTableDeviceCount)
                            VTableDevice = new CVTableDevice[_VTableDeviceCount];

                        // pull in objects
                        foreach (XElement obj in node.Elements())
                        {
                            switch (obj.Name.LocalName)    
                            {
                                // child to find array elements in
                                case "VTableDevice":
                                case "VTableDevice_VTableDevice":
                                    // Children are placed by their XmlArrayIndex attribute, not by
                                    // document order, so every child element needs that attribute;
                                    // index 2 goes to slot 2 even if it is read first.
                                    objectIndex = Convert.ToUInt32(obj.Attributes("XmlArrayIndex")
                                                                       .FirstOrDefault()
                                                                       .Value, new CultureInfo("en-US"));
                                    if (objectIndex >= (uint)VTableDevice.Length)
                                        return false;
                                    if (VTableDevice[objectIndex] == null)
                                        VTableDevice[objectIndex] = new CVTableDevice();
                                    isValid = VTableDevice[objectIndex].FromXml(obj, "", isCopy, sendNotifications);
                                    if (!isValid) return isValid;
                                    break;

                                default:
                                    _UnknownNodes.Add(node);
                                    break;
                            }
                        }
                        break;
                    default:
                        // Unrecognized nodes are kept and written back by ToXml, so a save after a
                        // load keeps elements this class does not read.
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // we are done processing all objects restore the notification
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CVTable");
            }

            return isValid;
        }

        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }

        // validation methods

        // ethernet ports are 16 unsigned, no decimal
        protected static bool IsValidPort(ushort port)
        {
            var isValid = true;
            if (port < 0 || port > 65535)
                isValid = false;
            else if (port % 1 != 0 && port != 65535)
                isValid = false;
            return isValid;
        }

        private void SetVTableDeviceArray()
        {
            // The field is written directly, so no "VTableDevice" change is raised. The new
            // devices get neither SetDefaultValues nor an ObjectIndex, unlike those built in
            // SetDefaultValues.
            _VTableDevice = new CVTableDevice[_VTableDeviceCount];
            for (uint i = 0; i < _VTableDeviceCount; i++)
                _VTableDevice[i] = new CVTableDevice();
        }

        public bool VTableDeviceEquals(CVTableDevice[] other)
        {
            bool isEqual = true;
            // A null array or a length mismatch counts as unequal; two empty arrays are equal.
            if (other == null || VTableDevice.Length != other.Length)
            {
                return false;
            }
            for (var i = 0; i < other.Length; i++)
            {
                isEqual = VTableDevice[i].Equals(other[i]);
                if (!isEqual)
                    break;
            }
            return isEqual;
        }

        // searches the children for the object with the given location
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject ret = null;

            if (ret == null)
            {
                for (int i = 0; i < _VTableDevice.Length; i++)
                {
                    ret = VTableDevice[i].GetObject(locationid);
                    if (ret != null)
                        break;
                }
            }

            return ret;
        }

        // this is the same as GetObject except it is used for project/vtable room property lookups
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            if (obj == null)
            {
                for (int i = 0; i < _VTableDevice.Length; i++)
                {
                    obj = VTableDevice[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
                }
            }

            return obj;

        }
    } // class CVTable
} // namespace
