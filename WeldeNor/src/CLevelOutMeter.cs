/*
 * Models a meter that adds no data of its own to CMeter but reports itself as the LevelOutMeter
 * data type and sets MeterType to 10 when it initialises. Lookups and value reads or writes pass
 * to the base class only when the addressed location resolves to a CLevelOutMeter. Stack
 * operations find nothing here, and object replacement always returns false. XML output wraps the
 * base meter's XML in its own element. XML input hands Meter child elements to the base class and
 * keeps unrecognised attributes and elements so ToXml can write them back.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace WeldeNor
{
    // This structure holds Level-0 LevelOutMeter
    public class CLevelOutMeter : CMeter, INotifyPropertyChanged
    {
        public CLevelOutMeter() : base()
        {
            // this() runs defaults and then ExtInitializer, so every constructor starts from an
            // initialised base meter.
            SetDefaultValues();
            ExtInitializer();
        }
        /// <summary>
        /// ExtInitializer runs again after SetValues so that copied values cannot leave MeterType
        /// at anything but 10.
        /// </summary>
        public CLevelOutMeter(CLevelOutMeter leveloutmeter) : this() { SetValues(leveloutmeter); ExtInitializer(); }
        /// <summary>
        /// After default construction, this writes the object's XML as a new child of rootNode; it
        /// does not read from it.
        /// </summary>
        public CLevelOutMeter(ref XElement rootNode, string name = "")
            : this() { ToXml(ref rootNode, name); }

        //******************
        // Type
        public override Constants.EDataType DataType { get { return Constants.EDataType.LevelOutMeter; } }
        //******************
        //Set Defaults
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }
        //******************
        public override void SetValues(CBaseObject obj)
        {
            // Any object that is not a CLevelOutMeter, including null, is ignored and leaves every
            // value unchanged.
            if (!(obj is CLevelOutMeter objectCasted)) { return; }
            base.SetValues(objectCasted);
        }
        //******************	
        public override bool Equals(object other)
        {
            // Equality requires the other object to be a CLevelOutMeter, and the base comparison
            // decides the rest; GetHashCode stays with the base to match it.
            return other is CLevelOutMeter && base.Equals(other);
        }
        //******************
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        // Test for validity of current selected values
        public override bool IsValid()
        {
            return base.IsValid();
        }
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // With addNode false, the incoming nodes are not stored; the base receives the
            // existing LocationID path.
            if (nodes == null) { return; }
            if (addNode)
            {
                CIDNode SelfNode = new() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.LevelOutMeter };
                CIDNode[] nnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++) nnodes[i] = nodes[i];
                // The self node goes last, so a two-node parent path becomes three nodes ending
                // with this meter.
                nnodes[nnodes.Length - 1] = SelfNode;
                LocationID.IDNode = nnodes;
            }
            // addNode is false here so the base class does not append a second node to the path
            // just built.
            base.SetLocationNodes(LocationID.IDNode, false);
        }
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject retObj = null;
            if (locationid == null) { return retObj; }
            CLocationID currentLocationID = LocationID;
            // Prefix match: own path of length 3, request of length 3 with the same nodes returns
            // this; request of length 4 sharing those 3 goes to GetObjectFromChild; a shorter or
            // differing request returns null.
            if (currentLocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool nodesAreEqual = true;
                for (ushort i = 0; i < currentLocationID.IDNode.Length; i++)
                {
                    if (!currentLocationID.IDNode[i].Equals(locationid.IDNode[i])) { nodesAreEqual = false; break; }
                }
                if (nodesAreEqual)
                {
                    if (locationid.IDNode.Length > currentLocationID.IDNode.Length) { retObj = GetObjectFromChild(locationid); } else { retObj = this; }
                }
            }
            return retObj;
        }
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retVal = false;
            if (locationid == null) { return false; }
            // Returns false in every case, so no object can be replaced at a location through this
            // meter.
            return retVal;
        }
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (roomlocationid == null) { return false; }
            // Returns false in every case, the same as SetObject.
            return retVal;
        }
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retVal = null;
            CBaseObject retObj = GetObject(locationid);
            // The base still receives the original locationid, so this check only gates access and
            // leaves the property lookup to CMeter.
            if (retObj != null && retObj is CLevelOutMeter) { retVal = base.GetValue(locationid, propertyid); }
            return retVal;
        }
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retVal = null;
            CBaseObject retObj = GetRoomObject(roomlocationid);
            if (retObj != null && retObj is CLevelOutMeter) { retVal = base.GetRoomValue(roomlocationid, propertyid); }
            return retVal;
        }
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retVal = null;
            CBaseObject retObj = GetStackObject(stacklocationid);
            // GetStackObject here returns null, so this gives null unless a subclass overrides
            // that lookup.
            if (retObj != null && retObj is CLevelOutMeter) { retVal = base.GetStackValue(stacklocationid, propertyid); }
            return retVal;
        }
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;
            CBaseObject retObj = GetObject(locationid);
            // Writes succeed only when the address resolves to a CLevelOutMeter and the base
            // accepts the value.
            if (retObj != null && retObj is CLevelOutMeter) { retVal = base.SetValue(locationid, propertyid, value); }
            return retVal;
        }
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retVal = false;
            CBaseObject retObj = GetRoomObject(roomlocationid);
            if (retObj != null && retObj is CLevelOutMeter) { retVal = base.SetRoomValue(roomlocationid, propertyid, value); }
            return retVal;
        }
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retVal = false;
            CBaseObject retObj = GetStackObject(stacklocationid);
            // With GetStackObject as defined here, this returns false.
            if (retObj != null && retObj is CLevelOutMeter) { retVal = base.SetStackValue(stacklocationid, propertyid, value); }
            return retVal;
        }
        public override CBaseObject Clone()
        {
            return new CLevelOutMeter(this);
        }
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (obj == null) { return false; }
            bool parentNodesAreEqual = RoomLocationID.Equals(parentlocationid);
            if (!parentNodesAreEqual) { return false; }
            // Returns false in every case: for a null object, for a different parent, and when the
            // parent matches.
            return retVal;
        }
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid) {
            return false;
        }
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) { return; }
            CIDNode[] nnodes = nodes;
            if (addNode)
            {
                // Uses the last node of LocationID, which SetLocationNodes sets to this meter, so
                // that path must already hold at least one node or the index throws.
                nnodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }
            // Both flags are false because the self node has already been appended here.
            base.SetRoomLocationNodes(nnodes, false, false);
        }
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Stack location paths are not recorded for this meter.
            return;
        }
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (stacklocationid == null) { return false; }
            return retVal;
        }
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) { return; }
            // Null is filtered before the base call; exactMatch passes through unchanged.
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

        //******************
        // To Xml:
        //******************
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) { return false; }
            bool retVal;
            try
            {
                // An empty name gives the plain LevelOutMeter element name; a name "Out1" gives
                // "Out1_" followed by that name.
                XElement levelOutMeterNode = new(string.IsNullOrEmpty(name) ? XmlReferenceNames.LevelOutMeter : name + ("_" + XmlReferenceNames.LevelOutMeter));
                //
                levelOutMeterNode.SetAttributeValue(XmlReferenceNames.XmlArrayIndex, index);
                // The base writes meter content into the new element, not into rootNode, so a base
                // failure returns before anything is attached.
                retVal = base.ToXml(ref levelOutMeterNode, "");
                if (retVal == false) { return retVal; }
                // Add None Schema Attributes
                foreach (XAttribute att in _UnknownAttributes)
                {
                    // Unrecognised attributes kept by FromXml are written back, so unknown content
                    // survives a load and save.
                    levelOutMeterNode.SetAttributeValue(att.Name, att.Value);
                }
                // Add None Schema Elements
                foreach (XElement el in _UnknownNodes)
                {
                    levelOutMeterNode.Add(el);
                }
                // The element is attached only after all content is written, so a failure leaves
                // rootNode untouched.
                rootNode.Add(levelOutMeterNode);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is caught, which covers invalid XML names or values;
                // other exceptions propagate.
                retVal = false;
            }
            return retVal;
        }
        //******************
        // From Xml:
        //******************
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is set up before the null check, so it runs even when no
            // XML is given.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) { return false; }
            bool retVal = true;
            // Both collections are emptied first so that repeated loads do not collect unknown
            // content twice.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // Attributes:
            foreach (XAttribute att in rootNode.Attributes())
            {
                switch (att.Name.LocalName)
                {
                    // *** XML Array Index:
                    case XmlReferenceNames.XmlArrayIndex:
                        {
                            if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
                            {
                                // Non-numeric or out-of-range text makes Convert.ToUInt32 throw
                                // FormatException or OverflowException, and nothing here catches
                                // either.
                                Convert.ToUInt32(att.Value, new CultureInfo("en-US"));
                            }
                            break;
                        }
                    // *** Other Att:
                    default:
                        {
                            _UnknownAttributes.Add(att);
                            break;
                        }
                }
            }
            // Sub Nodes:
            foreach (XElement xnode in rootNode.Elements())
            {
                switch (xnode.Name.LocalName)
                {
                    // Meter
                    case XmlReferenceNames.Meter:
                    case XmlReferenceNames.Meter_Meter:
                        {
                            // Every Meter or Meter_Meter child is loaded in turn into the base
                            // meter, with notifications passed through.
                            retVal = base.FromXml(xnode, "", isCopy, sendNotifications);
                            // A failed base load returns at once, so later child elements are
                            // neither loaded nor kept as unknown.
                            if (!retVal) { return retVal; }
                            break;
                        }
                    // *** Other Nodes:
                    default:
                        {
                            _UnknownNodes.Add(xnode);
                            break;
                        }
                }
            }
            //
            if (sendNotifications == false)
            {
                // A caller that turned off notifications for the load gets them turned back on and
                // receives one change event named after the class.
                _SendNotification = true;
                OnPropertyChanged(nameof(CLevelOutMeter));
            }
            return retVal;
        }
        public override void ClearExtraNodes()
        {
            // Once these are cleared, ToXml writes only the content the base meter knows.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }
        //
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject retObj = null;
            // Child resolution is left entirely to the base meter.
            retObj = base.GetObjectFromChild(locationid);
            return retObj;
        }
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retObj = null;
            retObj = base.GetRoomObjectFromChild(roomlocationid);
            return retObj;
        }
        public override void ExtInitializer()
        {
            // MeterType is set before base.ExtInitializer so the base initialisation already sees
            // the value 10.
            MeterType = 10;
            base.ExtInitializer();
        }
    }
}
