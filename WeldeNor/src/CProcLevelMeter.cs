using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;

namespace WeldeNor
{
    public class CProcLevelMeter : CMeter, INotifyPropertyChanged
    {
        #region Constructors and Destructors
        /// <summary>
        /// CProcLevelMeter
        /// 
        /// </summary>
        public CProcLevelMeter()
        {
            // Defaults are set before ExtInitializer, so MeterType is set last and is not
            // overwritten by the defaults.
            SetDefaultValues();

            ExtInitializer();
        }

        /// <summary>
        /// CProcLevelMeter
        /// 
        /// </summary>
        /// <param CProcLevelMeter="CProcLevelMeter"></param>

        public CProcLevelMeter(CProcLevelMeter proclevelmeter)
            : this()
        {
            // ExtInitializer runs again after the copy, so MeterType ends as 11 even when
            // SetValues copied a different value from the source.
            SetValues(proclevelmeter);

            ExtInitializer();
        }

        /// <summary>
        /// CProcLevelMeter
        /// Create a object and write it into the given XML node
        /// </summary>
        /// <param rootNode="rootNode"></param>
        /// <param name="name"></param>
        public CProcLevelMeter(ref XElement rootNode, string name = "")
            : this()
        {
            // The new object is written into rootNode with its default values at index 0.
            ToXml(ref rootNode, name,0);
        }

        #endregion

        #region Public Property


        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.ProcLevelMeter;
            }
        }


        #endregion

        #region Public Methods


        /// <summary>
        /// SetDefaultValues
        /// 
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }

        /// <summary>
        /// SetValues
        /// Set values of current object using an existing object
        /// </summary>
        /// <param obj="Object"></param>
        public override void SetValues(CBaseObject obj)
        {
            // A source that is not a CProcLevelMeter is ignored, and the object keeps its current
            // values.
            if (obj == null || obj as CProcLevelMeter == null)
                return;

            base.SetValues(obj);

        }

        /// <summary>
        /// Equals
        /// Compare two object for equality
        /// </summary>
        /// <param other="other"></param>
        public override bool Equals(Object other)
        {
            // Equality requires the same meter type as well as equal base data. GetHashCode stays
            // on the base value, which is consistent because equal objects have equal base data.
            return other is CProcLevelMeter && base.Equals(other);
        }

        /// <summary>
        /// GetHashCode
        /// Retruns hascode for current object
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        /// <summary>
        /// IsValid
        /// Check to see if CProcLevelMeter object has valid values.
        /// </summary>
        public override bool IsValid()
        {
            if (!base.IsValid())
                return false;

            return true;
        }

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            // With addNode set, this object's node is appended to the parent's path. For example,
            // parent nodes [A,B] give [A,B,self]. The base is then told not to add it again.
            if (addNode)
            {
                // Type 1195 marks this object's node in the location path. Its ObjectID is this
                // object's ObjectIndex.
                CIDNode ObjectNode = new() { ObjectID = this.ObjectIndex, Type = (uint)Constants.EDataType.ProcLevelMeter };

                //Add ObjectNodes to the existing node list first

                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];    //Reserve one more node for this object

                for (int i = 0; i < nodes.Length; i++)
                    newNodes[i] = nodes[i];

                //Add the current ObjectNode at the bottom of the list
                newNodes[^1] = ObjectNode;

                //Create a new CLocationID using the current location ID and newly added node at the end
                LocationID.IDNode = newNodes;
            }

            //Call base class version
            base.SetLocationNodes(LocationID.IDNode, false);
        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject retObj = null;

            if (locationid == null)
                return retObj;

            CLocationID myLocationId = this.LocationID;

            //Check to ensure the incoming locationid is a valid sub level of ours 
            if (myLocationId.IDNode.Length <= locationid.IDNode.Length)
            {
                //Compare root nodes
                bool success = true;
                for (ushort i = 0; i < myLocationId.IDNode.Length; i++)
                {
                    if (!myLocationId.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        success = false;
                        break;
                    }
                }

                //The current locationid is lower in hierarchy, so find the child objects
                if (success)
                {
                    if (locationid.IDNode.Length > myLocationId.IDNode.Length)
                    {
                        retObj = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        retObj = this;
                    }
                }

            }

            return retObj;
        }


        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool success = false;

            if (locationid == null)
                return false;

            return success;
        }


        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool success = false;

            if (roomlocationid == null)
                return false;

            return success;
        }

        public override Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object retObj = null;
            Object obj = this.GetObject(locationid);
            // Value reads and writes go through to the base only when the location resolves to a
            // CProcLevelMeter. Otherwise reads return null and writes return false.
            if (obj != null && obj is CProcLevelMeter)
            {
                retObj = base.GetValue(locationid, propertyid);
            }
            return retObj;
        }

        public override Object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            Object retObj = null;
            Object obj = this.GetRoomObject(roomlocationid);
            if (obj != null && obj is CProcLevelMeter)
            {
                retObj = base.GetRoomValue(roomlocationid, propertyid);
            }
            return retObj;
        }

        public override Object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            Object retObj = null;
            // GetStackObject always returns null here, so the stack get and set methods never
            // reach the base and always return null or false.
            Object obj = this.GetStackObject(stacklocationid);
            if (obj != null && obj is CProcLevelMeter)
            {
                retObj = base.GetStackValue(stacklocationid, propertyid);
            }
            return retObj;
        }

        public override bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            bool retObj = false;
            Object obj = this.GetObject(locationid);
            if (obj != null && obj is CProcLevelMeter)
            {
                retObj = base.SetValue(locationid, propertyid, value);
            }
            return retObj;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, Object value)
        {
            bool retObj = false;
            Object obj = this.GetRoomObject(roomlocationid);
            if (obj != null && obj is CProcLevelMeter)
            {
                retObj = base.SetRoomValue(roomlocationid, propertyid, value);
            }
            return retObj;
        }

        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, Object value)
        {
            bool retObj = false;
            Object obj = this.GetStackObject(stacklocationid);
            if (obj != null && obj is CProcLevelMeter)
            {
                retObj = base.SetStackValue(stacklocationid, propertyid, value);
            }
            return retObj;
        }

        /// <summary>
        /// Clone
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CProcLevelMeter(this);
        }

        /// <summary>
        /// GetRoomObject
        /// </summary>
        /// <param name="locationid"></param>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }

        /// <summary>
        /// SetRoomObjectByParent
        /// </summary>
        /// <param name="parentlocationid"></param>
        /// <param name="obj"></param>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool success = false;

            if (obj == null)
                return false;

            RoomLocationID.Equals(parentlocationid);

            return success;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return false;
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] tnodes = nodes;

            // The room path reuses the last node of LocationID, so SetLocationNodes must have run
            // first. On an empty IDNode this index throws.
            if (addNode)
            {
                //Add ObjectNodes to the existing node list first
                tnodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }

            //Call base class version
            base.SetRoomLocationNodes(tnodes, false, false);
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        /// <summary>
        /// GetStackObject
        /// </summary>
        /// <param name="locationid"></param>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool success = false;

            if (stacklocationid == null)
                return false;

            return success;
        }

        /// <summary>
        /// RemoveObjectAndChildren
        /// </summary>
        /// <param name="locationid"></param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }
            base.RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// Set object properties
        /// </summary>
        /// <param name="name"></param>
        /// <param name="obj"></param>
        public override bool SetObjectProperty(string name, Object obj)
        {
            return base.SetObjectProperty(name, obj);
        }

        /// <summary>
        /// Get object properties
        /// </summary>
        /// <param name="name"></param>
        public override Object GetObjectProperty(string name)
        {
            return base.GetObjectProperty(name);
        }

        /// <summary>
        /// ToXml
        /// Send an XML of current object to enable sending them as a updates/response
        /// </summary>
        /// <param name="rootNode">Xml node that holds current object's settings</param>
        /// <param name="NodeInfo">Extra information related to the current node, if any</param>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool success = false;
            try
            {

                // The element name is "ProcLevelMeter", or "<name>_ProcLevelMeter" when a name is
                // given. For example, name "A" gives "A_ProcLevelMeter".
                XElement xmlObjectNode = new XElement(String.IsNullOrEmpty(name) ? "ProcLevelMeter" : name + "_ProcLevelMeter");
                xmlObjectNode.SetAttributeValue("XmlArrayIndex", index);

                //-------------------------------------------
                //Set object parameters
                //-------------------------------------------
                success = base.ToXml(ref xmlObjectNode);
                // On a base failure, nothing is added to rootNode, so a partly written element
                // never appears in the output.
                if (success == false)
                {
                    return success;
                }

                //-------------------------------------------
                // Add extra XML attributes
                //-------------------------------------------
                foreach (var itAtt in _UnknownAttributes)
                {
                    // Kept attributes are written after the base attributes. SetAttributeValue
                    // replaces an attribute with the same name, so a kept attribute overrides a
                    // base one of that name.
                    xmlObjectNode.SetAttributeValue(itAtt.Name, itAtt.Value);
                }
                //-------------------------------------------
                // Add extra XML child nodes
                //-------------------------------------------
                foreach (var _item in _UnknownNodes)
                {
                    // Adding kept elements that still belong to the source tree makes LINQ to XML
                    // copy them, so the source document is left as it was.
                    xmlObjectNode.Add(_item);
                }
                //-------------------------------------------
                // Create a root node to hold all current object properties
                //-------------------------------------------
                rootNode.Add(xmlObjectNode);
            }
            catch (ArgumentException) { success = false; }

            return success;
        }

        /// <summary>
        /// FromXml
        /// Desreialize XML and tranform into current object properties
        /// </summary>
        /// <param name="rootNode">Xml node that holds current object's settings</param>
        /// <param name="NodeInfo">Extra information related to the current node, if any</param>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Ensure that mappings are prepared
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool success = true;

            // Unknown data from a previous load is dropped first, so loading twice does not write
            // the extras out twice.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            //Check and read the index associated with his object, this is used when sending multliple objects 
            //of same type within an XML block
            foreach (var itAtt in rootNode.Attributes())
            {
                // Only the XmlArrayIndex attribute is parsed here, and its parsed value is
                // discarded. Every other attribute is kept so ToXml can write it back out
                // unchanged.
                if (itAtt.Name.LocalName == "XmlArrayIndex")
                {
                    // Blank or whitespace values are skipped. A value that is not an unsigned
                    // 32-bit number makes Convert.ToUInt32 throw, and FromXml does not catch it.
                    if (!string.IsNullOrEmpty(itAtt.Value) && !string.IsNullOrWhiteSpace(itAtt.Value))
                        System.Convert.ToUInt32(itAtt.Value, new CultureInfo("en-US"));
                }
                else
                {
                    _UnknownAttributes.Add(itAtt);
                }
            }

            foreach (var _node in rootNode.Elements())
            {
                // Only child elements are read; text and comment nodes are skipped.
                string nodeName = _node.Name.LocalName;
                // The meter base data can come under either name, because CMeter may have been
                // written with or without a name prefix. Any other child element is kept as an
                // unknown node.
                if (nodeName == "Meter" || nodeName == "Meter_Meter")
                {
                    success = base.FromXml(_node, "", isCopy, sendNotifications);
                    // If the base fails to read its data, FromXml stops at once. Children after
                    // the failing one are then neither read nor kept.
                    if (!success)
                    {
                        return success;
                    }
                }
                else
                {
                    _UnknownNodes.Add(_node);
                }
            }


            // Notifications go out here only when the caller asked for none, and doing so switches
            // _SendNotification on. With sendNotifications set to true, this class raises no
            // change event itself.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CProcLevelMeter");
            }

            return success;
        }

        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

        }
        #endregion

        #region Protected Methods

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject retObj = null;

            retObj = base.GetObjectFromChild(locationid);

            return retObj;
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retObj = null;

            retObj = base.GetRoomObjectFromChild(roomlocationid);

            return retObj;
        }
        #endregion

        #region Extension Methods

        /// <summary>
        /// ExtInitializer
        /// </summary>
        public override void ExtInitializer()
        {
            // MeterType 11 identifies this meter kind to the base class. It is set before
            // base.ExtInitializer runs so that the base sees it.
            MeterType = 11;
            //Call base class ExtInitializer
            base.ExtInitializer();
        }
        #endregion
    }
}
