using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// A meter placed before the gain stage. It only accepts reads, writes and lookups for location
    /// ids that resolve to this object, and passes everything else to CMeter.
    /// </summary>
    public class CPreGainMeter : CMeter, INotifyPropertyChanged
    {
        //Constructor
        public CPreGainMeter()
            : base()
        {
            //Set default values
            SetDefaultValues();
            // This runs after the defaults are set so that MeterType is assigned after
            // SetDefaultValues, and so it keeps this value.
            ExtInitializer();
        }

        //Copy Contructor
        public CPreGainMeter(CPreGainMeter pregainmeter)
            : this()
        {
            //Copy values
            SetValues(pregainmeter);
            // This runs again after SetValues, so the copied values cannot replace MeterType.
            ExtInitializer();
        }

        //Xml Constructor
        public CPreGainMeter(ref XElement rootNode, string name = "")
            : this()
        {
            // The node is created under rootNode using the given name, and rootNode is passed by
            // reference.
            ToXml(ref rootNode, name);
        }

        #region Properties

        //The objects datatype
        public override Constants.EDataType DataType
        {
            get
            {
                // Always reports the pre-gain meter type, whatever type the base meter reports.
                return Constants.EDataType.PreGainMeter;
            }
        }

        #endregion

        //Set the objects values to its default value
        public override void SetDefaultValues()
        {
            //Set parent classes' default values
            base.SetDefaultValues();
        }

        //Set this objects values based on the given object
        public override void SetValues(CBaseObject obj)
        {
            // A null source leaves every value as it is.
            if(obj == null)
            {
                return;
            }

            //check that object passed is not null
            //and is of the same type as this one
            var meterObj = obj as CPreGainMeter;
            // A source of another type is ignored without raising an error, which leaves this
            // object unchanged.
            if (meterObj != null)
                base.SetValues(meterObj);
        }

        //Validates if this object equals the passed object
        public override bool Equals(object other)
        {
            //Check that object passed is a CPreGainMeter and that
            //Base returns true
            return other is CPreGainMeter ? base.Equals(other) : false;
        }

        //Generate a hash for this object
        public override int GetHashCode()
        {
            // The hash comes from the base only, which matches Equals because Equals adds just a
            // type check.
            return base.GetHashCode();
        }

        //Validate this object
        public override bool IsValid()
        {
            return base.IsValid();
        }

        //Set the locationid of an object
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            //Check that nodes passed is not null
            if (nodes == null)
                return;

            //addNode is used to indicate if the object's id
            //will be added to the nodes array.
            if (addNode)
            {
                //copy nodes with room for another extra element
                //to add this object's id and set it with
                //this object's id and header

                //this object's id node
                CIDNode objectIDNode = new CIDNode();
                objectIDNode.ObjectID = ObjectIndex;
                // This type code goes into the node that identifies this meter within a location
                // id, so location ids built from it depend on this value staying fixed.
                objectIDNode.Type = (uint)Constants.EDataType.PreGainMeter;

                //Create new node array
                var newNodes = new CIDNode[nodes.Length + 1];

                //Add all the nodes from the passed array
                for (var nodeIDIter = 0; nodeIDIter < nodes.Length; ++nodeIDIter)
                {
                    newNodes[nodeIDIter] = nodes[nodeIDIter];
                }

                //Set last element to this object's id node
                newNodes[newNodes.Length - 1] = objectIDNode;

                //Set object's locationid
                LocationID.IDNode = newNodes;
            }

            //Set parent locationid
            //
            //call the base class to set
            //for every child else return.
            // addNode must be alwais false or
            //setalocationnode will set repeated nodes.
            base.SetLocationNodes(LocationID.IDNode, false);
        }

        //Get object from this object given a location id
        public override CBaseObject GetObject(CLocationID locationid)
        {
            //Check that a location id is passed
            CBaseObject obj = null;
            // A null id returns null instead of raising an error.
            if (locationid == null)
                return obj;

            //Get this object's id
            var thisid = LocationID;

            //decide if this object is parent or not
            if (thisid.IDNode.Length <= locationid.IDNode.Length)
            {
                //Validate parent
                var isParent = true;
                for (ushort nodeIDIt = 0; nodeIDIt < thisid.IDNode.Length; ++nodeIDIt)
                {
                    // Both arrays are indexed here only up to this object's length, which the
                    // length check above keeps within the location id's length.
                    if (!thisid.IDNode[nodeIDIt].Equals(locationid.IDNode[nodeIDIt]))
                    {
                        isParent = false;
                        break;
                    }
                }

                //If this is parent
                if (isParent)
                {
                    //If the locationid is greater than this id
                    if (locationid.IDNode.Length > thisid.IDNode.Length)
                    {
                        //Get child object
                        obj = GetObjectFromChild(locationid);
                    }
                    //The passed object is this object
                    else
                    {
                        // An id of equal length whose nodes all match is this object itself.
                        obj = this;
                    }
                }
            }

            return obj;
        }

        //Set a specific object
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            //Check that passed id is not null
            bool result = false;
            if (locationid == null)
                return false;
            return result;
        }

        //Set an object inside a room
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            //Check that passed room id is not null
            bool result = false;
            if (roomlocationid == null)
                return false;

            return result;
        }

        //Get a specific value
        public override dynamic GetValue(CLocationID locationid, UInt32 propertyid)
        {
            //Create dynamic value
            dynamic value = null;

            //Check that a location id is passed
            var obj = GetObject(locationid);

            //if objecy
            //and is this object
            if (obj != null && obj is CPreGainMeter )
            {
                // Reads are passed on only when the id resolves to this meter or to one of its
                // children; any other id gives null.
                value = base.GetValue(locationid, propertyid);
            }

            return value;
        }

        public override dynamic GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            //Create dynamic value
            dynamic value = null;

            //Check that a location id is passed
            var obj = GetRoomObject(roomlocationid);

            //if room object
            //and is this object
            if (obj != null && obj is CPreGainMeter)
            {
                // Room reads use the room lookup, so an id that resolves to nothing gives null.
                value = base.GetRoomValue(roomlocationid, propertyid);
            }

            return value;
        }

        public override dynamic GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            //Create dynamic value
            dynamic value = null;

            //Check that a location id is passed
            var obj = GetStackObject(stacklocationid);

            //if stack object
            //and is this object
            if (obj != null && obj is CPreGainMeter)
            {
                // This meter has no stack, so GetStackObject returns null and this branch never
                // runs; stack reads always give null.
                value = base.GetStackValue(stacklocationid, propertyid);
            }

            return value;
        }

        //Set a specific value
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, dynamic value)
        {
            bool result = false;

            //Check that a location id is passed
            var obj = GetObject(locationid);

            //if object
            //and is this object
            if (obj != null && obj is CPreGainMeter)
            {
                // A write is passed to the base only when the id resolves within this meter;
                // otherwise the result is false.
                result = base.SetValue(locationid, propertyid, (object)value);
            }

            return result;
        }

        //Set a specific value in a room object
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, dynamic value)
        {
            bool result = false;

            //Check that a location id is passed
            var obj = GetRoomObject(roomlocationid);

            //if object
            //and is this object
            if (obj != null && obj is CPreGainMeter)
            {
                result = base.SetRoomValue(roomlocationid, propertyid, (object)value);
            }

            return result;
        }

        //Set a specific value in a stack object
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, dynamic value)
        {
            bool result = false;

            //Check that a location id is passed
            var obj = GetStackObject(stacklocationid);

            //if object
            //and is this object
            if (obj != null && obj is CPreGainMeter)
            {
                // This branch never runs because GetStackObject always returns null, so stack
                // writes always give false.
                result = base.SetStackValue(stacklocationid, propertyid, (object)value);
            }

            return result;
        }

        //Clone this object
        public override CBaseObject Clone()
        {
            // The copy constructor copies values through SetValues and then applies this meter
            // type again.
            return new CPreGainMeter(this);
        }

        //Get a specific room object
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }

        //Set a room object inside this object by knowing the parent id
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            //Check that passed object is not null
            bool result = false;
            if (obj == null)
                return false;

            //Compare this object's id with passed room's id
            var thisidequalsparentid = RoomLocationID.Equals(parentlocationid);

            return result;
        }

        //Remove a room object and its children
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return false;
        }

        //Set the locationid of a room given a parent nodes
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            //Check that nodes passed is not null
            if (nodes == null)
                return;

            // When addNode is false, the given nodes are passed on unchanged.
            var newRoomNodes = nodes;
            //addNode is used to indicate if the object's id
            //will be added to the nodes array.
            if (addNode)
            {
                // Only the last node of this object's location id is added to the room path, so
                // the room id ends with this meter's own node rather than a copy of the whole
                // object path.
                newRoomNodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
            }

            //Set parent locationid
            //
            //call the base class to set
            //for every child else return.
            // addNode must be alwais false or
            //setalocationnode will set repeated nodes.
            base.SetRoomLocationNodes(newRoomNodes, false);
        }

        //Set the locationid of a stack given a parent nodes
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        //Get a specific stack object
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            //Meter does not have a stack associated
            return null;
        }

        //Set a specific stack object
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            //Check that passed id is not null
            bool result = false;
            if (stacklocationid == null)
                return false;

            return result;
        }

        //Remove an object and all its children
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            //Check that passed id is not null
            if (locationid == null)
                return;

            //Remove object and childre
            base.RemoveObjectAndChildren(locationid, exactMatch);
        }

        //Set an object's property using the property's name
        public override bool SetObjectProperty(string name, object obj)
        {
            return base.SetObjectProperty(name, obj);
        }

        //Get an object's property using the property's name
        public override dynamic GetObjectProperty(string name)
        {
            return base.GetObjectProperty(name);
        }

        //Serializes this object into xml
        public override bool ToXml(ref XElement rootNode, string name = "", UInt32 index = 0)
        {
            //Check that passed parameter is not null
            if (rootNode == null)
                return false;

            try
            {
                //Create node and name it
                var node =
                    new XElement(string.IsNullOrEmpty(name) ? "PreGainMeter" : name + "_PreGainMeter");
                // The index is written as an attribute so that FromXml can tell it apart and keep
                // it out of the unknown attributes.
                node.SetAttributeValue("XmlArrayIndex", index);
                //Convert this object to xml
                var result = base.ToXml(ref node);
                if (!result)
                    return result;

                //Add unknown attributes to xml
                foreach (XAttribute attribute in _UnknownAttributes)
                {
                    // Attributes kept from the last FromXml are written back, so content this
                    // class does not know survives a round trip.
                    node.SetAttributeValue(attribute.Name, attribute.Value);
                }

                //Add unknown nodes to xml
                foreach (XElement element in _UnknownNodes)
                {
                    // Unknown child elements are written back after the known content.
                    node.Add(element);
                }

                //Add the node to the root xml
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                // An argument error while building the node, such as a name that is not a valid
                // XML name, gives false, and rootNode is not changed.
                return false;
            }

            return true;
        }

        //Deserializes Xml nodes into this instance
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            //Initialize the property type mappings
            Constants.InitPropertyTypeMapping();

            //Check that parameter Xml node 
            //is not null
            if (rootNode == null)
                return false;

            var result = true;
            //Clear unknown xml nodes and attributes
            _UnknownAttributes.Clear();

            // Both collections are cleared first, so unknown content read earlier is not kept or
            // written twice.
            _UnknownNodes.Clear();

            //Iterate through all root's
            //attributes
            foreach (XAttribute attribute in rootNode.Attributes())
            {
                // XmlArrayIndex belongs to the serializer and not to the unknown attributes, so it
                // is handled here and skipped.
                if (attribute.Name.LocalName == "XmlArrayIndex")
                {
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                        Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                    continue;
                }
                _UnknownAttributes.Add(attribute);
            }

            //Iterate through all Xml
            //nodes to deserialize instance into
            //this object
            foreach (XElement node in rootNode.Elements())
            {
                //Validate which xml node is
                switch (node.Name.LocalName)
                {
                    case "Meter":
                    // The base meter element can appear with or without the name prefix that ToXml
                    // adds.
                    case "Meter_Meter":
                        {
                            result = base.FromXml(node, "", isCopy, sendNotifications);
                            // A failure in the base meter stops reading at once, and elements
                            // after it are not read.
                            if (!result)
                                return result;
                        } break;

                    //If the xml node is none of
                    //the expected, add it to
                    //unknown nodes collection
                    default:
                        {
                            // Any element that is not recognised is stored, so ToXml can write it
                            // back in the same place within the node.
                            _UnknownNodes.Add(node);
                        } break;
                }
            }

            //Check if will send notifications
            if (!sendNotifications)
            {
                //Send notification of property changed
                _SendNotification = true;
                // The change is announced for the whole object, named by the class, rather than
                // for each property.
                OnPropertyChanged("CPreGainMeter");
            }

            return result;
        }

        //Clear unknown nodes and attributes
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }

        //Get object from child's locationid given this objets id
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            obj = base.GetObjectFromChild(locationid);

            return obj;
        }

        //Get room object from child's room locationid given this objets id
        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            dynamic obj = null;

            obj = base.GetRoomObjectFromChild(roomlocationid);

            return obj;
        }

        public override void ExtInitializer()
        {
            // The value is set before the base initializer runs, so that code sees this meter
            // type.
            MeterType = 1;
            base.ExtInitializer();
        }
    }
}
