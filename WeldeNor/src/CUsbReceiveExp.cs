using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;


namespace WeldeNor
{
    // ******* CUsbReceiveExp class: ******** //
    public class CUsbReceiveExp : CUsbReceive, IInput, INotifyPropertyChanged
    {
        #region Constructors
        
        public CUsbReceiveExp() : base()
        {
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// this() has already run ExtInitializer, but SetValues then copies the source's base
        /// values over this object. Running it again makes the values it sets win over the copied
        /// ones.
        /// </summary>
        public CUsbReceiveExp(CUsbReceiveExp usbreceiveexp) : this()
        {
            SetValues(usbreceiveexp);

            ExtInitializer();
        }

        /// <summary>
        /// Builds a default object and writes it straight away as a new child of rootNode. The
        /// return value of ToXml is dropped, so a failed write leaves rootNode unchanged without
        /// any signal.
        /// </summary>
        public CUsbReceiveExp(ref XElement rootNode, string name = "") : this()
        {
            // Write this object to the XML root node
            ToXml(ref rootNode, name);
        }
        #endregion

        #region Property
        // Gettor & Settors
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.UsbReceiveExp;
            }
        }
        #endregion

        #region ISetDefaultValues method
        // This method sets all of the class variables to defaults
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }

        // This method sets the current object to have values provided
        // in the parameter - usbreceive
        public override void SetValues(CBaseObject obj)
        {
            // Any object that is not a CUsbReceiveExp, including null, is ignored and this object
            // keeps its current values.
            var usbreceiveexp = obj as CUsbReceiveExp;
            if (usbreceiveexp == null)
            {
                return;
            }
            
            base.SetValues(usbreceiveexp);
        }
        #endregion

        #region Equals method (Check input usbreceive equal this)
        
        public override bool Equals(object other)
        {
            // Equality needs the same type. All compared state lives in the base, so GetHashCode
            // can delegate to it and equal objects still hash alike.
            if (other is not CUsbReceiveExp usbreceiveExp)
            {
                return false;
            }

            return base.Equals(usbreceiveExp);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion // Equals

        #region IsValid
        public override bool IsValid()
        {
            return base.IsValid();
        }
        #endregion

        // This method sets the LocationID of this object
        // Normally called by the parent of this object
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            // Appends this node (ObjectIndex, type UsbReceiveExp) to the parent's path. For
            // example, a parent path of 3 nodes gives this object a path of 4 nodes with itself
            // last. When addNode is false, the passed nodes are ignored and the current path is
            // kept.
            if (addNode)
            {
                CIDNode curNode = new CIDNode();
                curNode.ObjectID = ObjectIndex;
                curNode.Type = (uint)Constants.EDataType.UsbReceiveExp;

                CIDNode[] tmpNodes = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    tmpNodes[i] = nodes[i];
                }

                tmpNodes[tmpNodes.Length - 1] = curNode;
                LocationID.IDNode = tmpNodes;
            }

            // Passes false so the base does not append a second node for this object.
            base.SetLocationNodes(LocationID.IDNode, false);
        }

        #region Get
        // This method obtains the specified object given the LocationID
        // For example: usbreceive(locationid) = usbreceive.mast/room1/rm/device1
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject retval = null;
            if (locationid == null)
                return retval;


            CLocationID tmpLocationID = LocationID;

            // The request can only be this object or below it if it is at least as long as this
            // path and starts with it. For example, with an own path of 4 nodes, a matching 4-node
            // request returns this and a matching 5-node request goes to the child lookup. Any
            // shorter or diverging request returns null.
            if (tmpLocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool foundDiff = false;
                // Check whether the ID matches up to this point
                for (ushort i = 0; i < tmpLocationID.IDNode.Length; i++)
                {
                    if (!tmpLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        foundDiff = true;
                        break;
                    }
                }

                if (!foundDiff)
                {
                    // Check whether we have more nodes to traverse, if not, it is on us
                    if (locationid.IDNode.Length > tmpLocationID.IDNode.Length)
                    {
                        retval = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        retval = this;
                    }
                }
            }

            return retval;
        }


        // This method sets the value of child object or current object given the locationid
        // For example, SetObject(locationid=RM1/device1, value) sets object to RM1/device1's value
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retval = false;
            if (locationid == null)
                return false;


            return retval;
        }
        #endregion

        #region RM
        // This method gets the value of room child object if it exists
        // Example, rmlocationid =  room/device1  containerlocationid = room
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }

        // This method set the value of room child object if it exists
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retval = false;
            if (roomlocationid == null)
                return false;

            return retval;
        }

        // This method set the value of room child object with key = parent location id  
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retval = false;
            if (obj == null)
                return false;


            return retval;
        }

        // This method removes a room object based on the parent location id and room object locatin id
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return false;
        }
        #endregion // Room Object

        #region PropertyValue
        #region Get
        // This method obtains the value (object only) specified given the locationid
        // and a propertyid. This value should be the value of the current object or below the 
        // passed ID. Else the return value should be null
        // For example: packet(locationid) = packet.mast/room1/rm/device1/packet.property1
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retval = null;

            // Forwards only when the location resolves to this type; any other target gives null.
            if (GetObject(locationid) is CUsbReceiveExp)
            {
                retval = base.GetValue(locationid, propertyid);
            }

            return retval;
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retval = null;


            if (GetRoomObject(roomlocationid) is CUsbReceiveExp)
            {
                retval = base.GetRoomValue(roomlocationid, propertyid);
            }

            return retval;
        }

        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retval = null;
            // GetStackObject in this class always returns null, so this returns null here.
            // Likewise SetStackValue returns false.
            if (GetStackObject(stacklocationid) is CUsbReceiveExp)
            {
                retval = base.GetStackValue(stacklocationid, propertyid);
            }

            return retval;
        }
        #endregion

        #region Set
        // This method sets the value of the specified object or this object
        // given the locationid and propertyid
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retval = false;

            if (GetObject(locationid) is CUsbReceiveExp)
            {
                retval = base.SetValue(locationid, propertyid, value);
            }

            return retval;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retval = false;

            if (GetRoomObject(roomlocationid) is CUsbReceiveExp)
            {
                retval = base.SetRoomValue(roomlocationid, propertyid, value);
            }

            return retval;
        }

        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retval = false;

            if (GetStackObject(stacklocationid) is CUsbReceiveExp)
            {
                retval = base.SetStackValue(stacklocationid, propertyid, value);
            }

            return retval;
        }
        #endregion
        #endregion // Value

        public override CBaseObject Clone()
        {
            return new CUsbReceiveExp(this);
        }

        // This method sets the locationid of this object and all nodes contained in r/rm and stacks
        // For example, before this call, locationid = room1/device
        //              after this call, locationid = addNodes/room1/device
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] updateNodes = nodes;

            // With addParentNode, nodes are put in front of the whole existing path. For example,
            // nodes [A,B] and path [X,Y,Z] give [A,B,X,Y,Z]. Otherwise addNode keeps only this
            // object's own last node, giving [A,B,Z]. This needs a non-empty path. With both flags
            // false, nodes becomes the new path as given.
            if (addParentNode)
            {
                updateNodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else
            {
                if (addNode)
                {
                    updateNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
                }
            }
            
            // False so the base does not append this node again.
            base.SetRoomLocationNodes(updateNodes, false);
        }

        // This object has no stack nodes, so nothing is updated
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            return;
        }

        #region  Stack
        // This object has no stack child objects
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }

        // This method set the value of room child object if it exists
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retval = false;
            if (stacklocationid == null)
                return false;

            return retval;
        }

        #endregion  Stack Object

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;

            base.RemoveObjectAndChildren(locationid, exactMatch);
        }

        #region IObject Methods
        public override bool SetObjectProperty(string name, object obj)
        {
            return base.SetObjectProperty(name, obj);
        }

        public override object GetObjectProperty(string name)
        {
            return base.GetObjectProperty(name);
        }

        #endregion // IObject Methods

        #region IDOMSerializer methods

        // toXML method writes this object, together with the unknown
        // attributes and nodes read earlier, as a child element of rootNode
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // Do error checking on variables
            if (rootNode == null)
            {
                return false;
            }

            bool retval = false;

            try
            {
                XElement packetNode;
                // The element is named "UsbReceiveExp", or "<name>_UsbReceiveExp" when a name is
                // given.
                if (String.IsNullOrEmpty(name))
                {
                    packetNode = new XElement("UsbReceiveExp");
                }
                else
                {
                    packetNode = new XElement(name + "_" + "UsbReceiveExp");
                }

                packetNode.SetAttributeValue("XmlArrayIndex", index);


                // If the base write fails, packetNode is never attached, so rootNode stays
                // unchanged.
                retval = base.ToXml(ref packetNode);

                // Exit local function if base value is false
                if (retval == false)
                    return retval;

                // Write unknown attribute items
                foreach (var tmpItem in _UnknownAttributes)
                {
                    // Written after the base content. SetAttributeValue replaces any attribute of
                    // the same name.
                    packetNode.SetAttributeValue(tmpItem.Name, tmpItem.Value);
                }

                // Write unknown nodes
                foreach (var tmpItem in _UnknownNodes)
                {
                    // These elements still belong to the tree they were read from. LInQ to XML
                    // adds a copy of an element that already has a parent, so the source tree is
                    // left intact.
                    packetNode.Add(tmpItem);
                }

                // Attached only once complete, so a failure above never leaves a partial element
                // in rootNode.
                rootNode.Add(packetNode);
            }
            catch (ArgumentException)
            {
                // Error handling for xml add
                retval = false;
            }

            return retval;
        }

        // fromXml method reads the base input from XML and keeps
        // unrecognised attributes and nodes for writing them back
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping must be ready before the base reads any property.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            bool retval = true;

            // Clear the unknown element list before reading input
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // Read unknown element
            foreach (XAttribute curAttribute in rootNode.Attributes())
            {
                // XmlArrayIndex is not stored as an unknown attribute, because ToXml writes its
                // own index. The value is parsed but not kept. A non-numeric or out-of-range value
                // throws here.
                if (curAttribute.Name.LocalName == "XmlArrayIndex")
                {
                    if (string.IsNullOrEmpty(curAttribute.Value)
                        || string.IsNullOrWhiteSpace(curAttribute.Value))
                    {
                        // Do not process the empty node
                    }
                    else
                    {
                        Convert.ToUInt32(curAttribute.Value, new CultureInfo("en-US"));
                    }
                }
                else
                {
                    // Add unknown attribute item
                    _UnknownAttributes.Add(curAttribute);
                }
            }

            foreach (var curNode in rootNode.Elements())
            {
                XElement tmpElement = curNode;

                string name1 = tmpElement.Name.LocalName;

                // Both element names are read as the base input. The first failed base read
                // returns false at once, and the nodes after it are not read.
                if (name1 == "UsbReceive" || name1 == "UsbReceive_UsbReceive")
                {
                    retval = base.FromXml(tmpElement, "", isCopy, sendNotifications);
                    if (!retval)
                    {
                        return retval;
                    }

                    continue;
                }
                else
                {
                    // Add the unknown node to the list
                    _UnknownNodes.Add(tmpElement);
                }
            }

            // When per-property notifications were not sent during the read, one notification for
            // the whole object is raised here instead.
            if (sendNotifications == false)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CUsbReceiveExp));
            }

            return retval;
        }

        // This method clears the extra node & element to support deep copy
        // For a - b - b - c
        // If we do a new a(aclone) = deepclone(a)
        // All the unknow element will be added twice - for example bclone - bclone will have 4 children
        // After this method call, aclone- bclone- bclone will have 2 children

        // The usage is - fromxml - clear extra nodes - fromxml again
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }
        #endregion

        #region Protected Methods

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject retval = null;
            retval = base.GetObjectFromChild(locationid);

            return retval;
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retval = null;
            retval = base.GetRoomObjectFromChild(roomlocationid);

            return retval;
        }
        #endregion

        #region extended usbreceiveexp initializer
        public override void ExtInitializer()
        {
            // Both constructors call this method. The meter type is set before the base
            // initializer runs.
            LevelInMeter.MeterType = 9;

            base.ExtInitializer();
        }
        #endregion

    }// end of class
}// end of namespace WeldeNor
