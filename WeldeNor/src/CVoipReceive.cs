/*
 * Models a VoIP receive channel that extends the shared channel data with one owned level-in meter
 * and keeps the meter in step with every channel operation. Lookups by location, room or stack
 * path check this object first and otherwise pass down to the meter, with dynamic dispatch
 * forwarding property reads and writes to whichever object matched. Location paths must be
 * assigned before path lookups work, because GetObject compares against the LocationID built by
 * SetLocationNodes. XML save and load handle the base channel content and the meter, and keep
 * unrecognised attributes and child elements so they are written back out.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Every override first runs the channel behaviour from the base class and then applies the
    /// same step to LevelInMeter, so the meter is treated as part of this object.
    /// </summary>
    public class CVoipReceive : CChannel
    {
        /// <summary>
        /// The field is created at declaration, so the constructors and SetDefaultValues can reset
        /// it without a null check; copying changes the existing instance rather than replacing it.
        /// </summary>
        private CLevelInMeter _LevelInMeter = new(); //Channel.LevelInMeter object used for receiving the voip stream

        //**********
        #region Class Constructors and Deconstructors
        public CVoipReceive()
        {
            SetDefaultValues();
            // Runs after the defaults are set, so the meter's type is not left at its default
            // value.
            ExtInitializer();
        }

        public CVoipReceive(CVoipReceive voipreceive) : this()
        {
            SetValues(voipreceive);
            // Runs again after SetValues, so the meter type is 9 whatever the source's meter held.
            ExtInitializer();
        }

        public CVoipReceive(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name, 0);
        }
        #endregion


        //**********
        #region Class properties and variable
        public override Constants.EDataType DataType => Constants.EDataType.VoipReceive;

        public CLevelInMeter LevelInMeter
        {
            get => _LevelInMeter;
            // Replacing the meter raises PropertyChanged, which RemoveObjectAndChildren and
            // SetObjectProperty rely on; the new meter gets no location nodes or meter type here.
            set
            {
                _LevelInMeter = value;
                OnPropertyChanged("LevelInMeter");
            }
        }
        #endregion

        //**********
        #region Class functions

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            LevelInMeter.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            // An object of any other type is ignored without error, leaving this instance
            // unchanged.
            if (obj is not CVoipReceive)
                return;

            CVoipReceive recObj = (CVoipReceive)obj;

            base.SetValues(recObj);

            // Copies into the existing meter, so references held to this.LevelInMeter stay valid.
            LevelInMeter.SetValues(recObj.LevelInMeter);
        }

        public override bool Equals(object? other)
        {
            // Both the base channel fields and the meter must match, and non-VoipReceive objects
            // are never equal.
            return other is CVoipReceive castObj ? base.Equals(other) && LevelInMeter.Equals(castObj.LevelInMeter) : false;
        }

        public override int GetHashCode()
        {
            // Uses only the base part, so two objects that differ only in their meter share a
            // hash; equal objects still hash alike.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid();
        }

        //Sets the LocationNodes for the class and all child-objects
        public override void SetLocationNodes(CIDNode[]? nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            // Builds this object's own path as the parent path plus one node for itself, e.g.
            // parent [A,B] becomes [A,B,self]. With addNode false the existing LocationID path is
            // reused unchanged.
            if (addNode)
            {
                CIDNode node = new CIDNode { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.VoipReceive };

                CIDNode[] tmpNodes = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                    tmpNodes[i] = nodes[i];

                tmpNodes[^1] = node;

                LocationID.IDNode = tmpNodes;
            }

            // Passing false keeps the base from appending a second node for this object.
            base.SetLocationNodes(LocationID.IDNode, false);

            // The meter receives the full path and appends its own node by default, so its path is
            // one level deeper.
            LevelInMeter.SetLocationNodes(LocationID.IDNode);
        }

        //Support for Deep Object
        public override CBaseObject? GetObject(CLocationID locationid)
        {
            CBaseObject? retObj = null;

            //Input Has To Be Set.
            if (locationid == null)
                return retObj;

            CLocationID id = LocationID;

            // A request can only point at this object or below it if it is at least as long as
            // this object's path.
            if (id.IDNode.Length <= locationid.IDNode.Length)
            {
                bool found = true;
                ushort depth = 0;
                while (depth < id.IDNode.Length)
                {
                    if (!id.IDNode[depth].Equals(locationid.IDNode[depth]))
                    {
                        found = false;
                        break;
                    }
                    depth++;
                }

                if (found)
                {
                    // A match on this object's whole path returns this object when the lengths are
                    // equal, and otherwise searches the children. For example, own path [A,B] with
                    // request [A,B] gives this, [A,B,C] searches the children, and [A,X] returns
                    // null.
                    if (locationid.IDNode.Length > id.IDNode.Length)
                        retObj = GetObjectFromChild(locationid);
                    else
                        retObj = this;
                }
            }

            return retObj;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retVal = false;
            //Input Has To Be Set.
            if (locationid == null)
                return false;

            return retVal;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retVal = false;
            //Input Has To Be Set.
            if (roomlocationid == null)
                return false;

            return retVal;
        }

        //This routine will return a Property-Value (object) based on the provided locationid / propertyid
        public override object? GetValue(CLocationID locationid, uint propertyid)
        {
            object? retObj = null;

            // Resolves the target first; when it is this object the base reads its own property,
            // and otherwise the child's GetValue is called at runtime with the same id and
            // property.
            dynamic retObjTmp = GetObject(locationid)!;
            if(retObjTmp != null)
            {
                if(retObjTmp is CVoipReceive)
                    retObj = base.GetValue(locationid, propertyid);
                else
                    retObj = retObjTmp.GetValue(locationid, propertyid);    //Calls For DeepObject
            }

            return retObj;
        }

        //This routine will return a Property-Value (object) based on the provided locationid / propertyid
        public override object? GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object? retObj = null;
            // Follows the GetValue pattern but resolves through the room path.
            dynamic retObjTmp = GetRoomObject(roomlocationid)!;
            if (retObjTmp != null)
            {
                if (retObjTmp is CVoipReceive)
                    retObj =  base.GetRoomValue(roomlocationid, propertyid);
                else
                    retObj = retObjTmp.GetRoomValue(roomlocationid, propertyid);    //Calls For DeepObject
            }


            return retObj;
        }

        //This routine will return a Property-Value (object) based on the provided locationid / propertyid
        public override object? GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object? retObj = null;
            // Follows the GetValue pattern but resolves through the stack path, which only the
            // meter can match.
            dynamic retObjTmp = GetStackObject(stacklocationid)!;
            if (retObjTmp != null)
            {
                if (retObjTmp is CVoipReceive)
                    retObj =  base.GetStackValue(stacklocationid, propertyid);
                else
                    retObj = retObjTmp.GetStackValue(stacklocationid, propertyid);    //Calls For DeepObject
            }

            return retObj;
        }

        //This routine will set a Property-Value (object) based on the provided locationid / propertyid
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;
            dynamic retObj = GetObject(locationid)!;
            if (retObj != null)
            {
                if (retObj is CVoipReceive)
                    retVal =  base.SetValue(locationid, propertyid, value);
                else
                    retVal = (bool)retObj.SetValue(locationid, propertyid, value);    //Calls For DeepObject
            }

            return retVal;
        }

        //This routine will set a Property-Value (object) based on the provided locationid / propertyid
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retVal = false;
            dynamic retObj = GetRoomObject(roomlocationid)!;
            if (retObj != null)
            {
                if (retObj is CVoipReceive)
                    retVal =  base.SetRoomValue(roomlocationid, propertyid, value);
                else
                    retVal = (bool)retObj.SetRoomValue(roomlocationid, propertyid, value);    //Calls For DeepObject
            }

            return retVal;
        }

        //This routine will set a Property-Value (object) based on the provided locationid / propertyid
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retVal = false;
            dynamic retObj = GetStackObject(stacklocationid)!;
            if (retObj != null)
            {
                if (retObj is CVoipReceive)
                    retVal = base.SetStackValue(stacklocationid, propertyid, value);
                else
                    retVal = (bool)retObj.SetStackValue(stacklocationid, propertyid, value);    //Calls For DeepObject
            }

            return retVal;
        }

        public override CBaseObject Clone()
        {
            return new CVoipReceive(this);
        }

        public override CBaseObject? GetRoomObject(CLocationID locationid)
        {
            CBaseObject? retObj = null;

            // Matches on the room path only; if it differs, the search goes to the meter.
            if (RoomLocationID.Equals(locationid))
                retObj = this;
            else if (retObj == null)
                retObj = LevelInMeter.GetRoomObject(locationid);


            return retObj;
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retVal = false;

            if (obj == null)
                return false;

            // Room objects are only attached below the meter, so the result is whatever the meter
            // reports.
            if (!retVal)
                retVal = LevelInMeter.SetRoomObjectByParent(parentlocationid, obj);

            return retVal;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool retVal = false;

            retVal = LevelInMeter.RemoveRoomObject(parentlocationid, rmlocationid);

            return retVal;
        }

        public override void SetRoomLocationNodes(CIDNode[]? nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] tmp = nodes;
            // Given nodes [R] and own LocationID [A,B], addParentNode gives [R,A,B] and addNode
            // gives [R,B]. Both forms require a LocationID path, and addNode reads its last entry,
            // so it must not be empty.
            if (addParentNode)
                tmp = nodes.Concat(LocationID.IDNode).ToArray();
            else if (addNode)
                tmp = nodes.Append(LocationID.IDNode[^1]).ToArray();

            // The node is already added, so the base and the meter must not add it again; the
            // meter is still called with its default flags.
            base.SetRoomLocationNodes(tmp, false);

            LevelInMeter.SetRoomLocationNodes(tmp);
        }

        public override void SetStackLocationNodes(CIDNode[]? nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            // The stack path is passed to the meter unchanged; this object keeps no stack path of
            // its own here.
            LevelInMeter.SetStackLocationNodes(nodes, addNode);
        }

        public override CBaseObject? GetStackObject(CLocationID locationid)
        {
            CBaseObject? retObj = null;

            // Only the meter can answer a stack lookup; this object never matches one itself.
            if (retObj == null)
                retObj = LevelInMeter.GetStackObject(locationid);

            return retObj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retVal = false;

            if (stacklocationid == null)
                return false;

            return retVal;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

            base.RemoveObjectAndChildren(locationid, exactMatch);

            // If the id names the meter itself, a fresh meter replaces it through the setter, and
            // otherwise the removal is passed down to it.
            if(LevelInMeter.LocationID.Equals(locationid))
                LevelInMeter = new CLevelInMeter();
            else
                LevelInMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }

        public override bool SetObjectProperty(string name, object obj)
        {
            bool isValid = true;

            switch (name)
            {
                case "LevelInMeter":
                    // The cast throws InvalidCastException if the value is not a CLevelInMeter;
                    // names not handled here go to the base.
                    LevelInMeter = (CLevelInMeter)obj;
                    break;

                default:
                    isValid = base.SetObjectProperty(name, obj);
                    break;
            }

            return isValid;
        }

        public override object? GetObjectProperty(string name)
        {
            switch (name)
            {
                // Returns the live meter instance, not a copy.
                case "LevelInMeter": return LevelInMeter;


                default: return base.GetObjectProperty(name);
            }
        }

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool retVal;

            try
            {
                // The element is named "VoipReceive", or "Rx_VoipReceive" when name is "Rx".
                XElement node = new((string.IsNullOrEmpty(name) ? "VoipReceive" : name + "_VoipReceive"));

                node.SetAttributeValue("XmlArrayIndex", index);

                // Writes in this order: base content, preserved attributes, the meter, then
                // preserved child elements. Any failure returns early, before the element is
                // attached to rootNode.
                retVal = base.ToXml(ref node);
                if (!retVal)
                    return retVal;

                foreach (XAttribute att in _UnknownAttributes)
                    node.SetAttributeValue(att.Name, att.Value);

                if (LevelInMeter != null)
                {
                    retVal = LevelInMeter.ToXml(ref node, "LevelInMeter");
                    if(!retVal)
                        return retVal;
                }

                foreach (XElement e in _UnknownNodes)
                    node.Add(e);

                // The element is attached only after every part has been written, so a failed save
                // leaves rootNode without a partial element.
                rootNode.Add(node);
            }  
            catch (ArgumentException)
            {
                retVal = false;
            }

            return retVal;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs before the null check, so the type mapping is set up even when the call then
            // returns false.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool retVal = true;

            // Clearing first stops repeated loads from collecting duplicate unknown content.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            foreach (XAttribute att in rootNode.Attributes())
            {
                if (att.Name.LocalName == "XmlArrayIndex")
                {
                    if (!string.IsNullOrEmpty(att.Value) && !string.IsNullOrWhiteSpace(att.Value))
                        _ = Convert.ToUInt32(att.Value, new System.Globalization.CultureInfo("en-US"));
                }
                else
                    _UnknownAttributes.Add(att);
            }

            // Only child elements are read; text and comment nodes are skipped.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {

                    case "Channel":
                    // Accepts both the plain and the prefixed element name, matching the name
                    // formats written by ToXml.
                    case "Channel_Channel":
                        retVal = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal)
                            return retVal;
                        break;

                    case "LevelInMeter":
                    case "LevelInMeter_LevelInMeter":
                        // Loads into the existing meter; a failure stops the load with earlier
                        // elements already applied.
                        retVal = LevelInMeter.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal)
                            return retVal;
                        break;


                    default:
                        // Unrecognised elements are kept and written back out by ToXml.
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            if (!sendNotifications)
            {
                // When notifications were held back during loading, they are turned back on and
                // one change for the whole object is raised.
                _SendNotification = true;

                OnPropertyChanged("CVoipReceive");
            }

            return retVal;
        }

        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear(); ;

            // Clears preserved XML content here and in the meter, so a later save writes only
            // known data.
            LevelInMeter.ClearExtraNodes();
        }

        public bool LevelInMeterEquals(CLevelInMeter other) => LevelInMeter.Equals(other);

        protected override CBaseObject? GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject? retObj = null;

            // Base children are searched before the meter, so a base match takes priority.
            retObj = base.GetObjectFromChild(locationid);
            if (retObj != null)
                return retObj;

            if (retObj == null)
                retObj = LevelInMeter.GetObject(locationid);

            return retObj;
        }

        protected override object? GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object? retObj = null;

            // Follows the same order as GetObjectFromChild but resolves room paths.
            retObj = base.GetRoomObjectFromChild(roomlocationid);
            if (retObj != null)
                return retObj;

            if (retObj == null)
                retObj = LevelInMeter.GetRoomObject(roomlocationid);

            return retObj;
        }


        public override string ToString()
        {
            string output = Name;

            // An empty name falls back to the base text; otherwise both paths are listed as
            // ObjectID|Type pairs.
            if (string.IsNullOrEmpty(output))
                output = base.ToString();
            else
            {
                //First Internal Index/TypeNumber
                output = output + " (";
                // For Name "Rx" with path [(3,7),(1,12)] this yields "Rx (3|7 1|12 )", with a
                // space before each closing bracket.
                for (int idx = 0; idx < LocationID.IDNode.Length; idx++)
                    output = output + LocationID.IDNode[idx].ObjectID + "|" + LocationID.IDNode[idx].Type + " ";
                output = output + ")";

                //Seconds Room Index/TypeNumber
                output = output + " (";
                for (int idx = 0; idx < RoomLocationID.IDNode.Length; idx++)
                    output = output + RoomLocationID.IDNode[idx].ObjectID + "|" + RoomLocationID.IDNode[idx].Type + " ";
                output = output + ")";
            }

            return output;
        }

        public override void ExtInitializer()
        {
            // Also called from both constructors, so every instance they create starts with this
            // meter type.
            LevelInMeter.MeterType = 9;
        }
        #endregion
    }
}
