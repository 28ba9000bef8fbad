/*
 * Models a channel that extends CChannelBase with two bounded decimal gain limits, MinGain and
 * MaxGain, and connects them to the base class's generic access paths. Each gain setter clamps a
 * value to the range -65 to 20 and stores it only if it lies on a 0.5 step. Copying, numeric
 * property IDs 198 and 199 (through the location, room and stack accessors), name-based property
 * access and XML loading all assign through those setters. Location lookups treat this object's
 * LocationID path as a prefix of the requested path. XML loading keeps unrecognised attributes and
 * child elements so that ToXml can write them back.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// This class represents a CChannel object.
    /// </summary>
    public class CChannel : CChannelBase, IChannel, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for MinGain. It holds decimal zero until SetDefaultValues runs, so the
        /// setter's inequality check lets the -65 default through.
        /// </summary>
        private decimal _MinGain;
        private decimal _MaxGain;

        /// <summary>
        /// The base constructor runs first, then the gain defaults are applied, so a new channel
        /// starts at MinGain -65 and MaxGain 20.
        /// </summary>
        public CChannel()
            : base()
        {
            SetDefaultValues();
        }

        //Must implement the parent constructor - BASE
        public CChannel(CChannel channel)
             : this()
        {
            // this() applies the defaults first. SetValues then copies the base state and both
            // gains from the source through the validating setters.
            SetValues(channel);
        }

        public CChannel(ref XElement rootNode, string name = "")
          : this()
        {
            // Attributes missing from rootNode keep the defaults set by this(), because FromXml
            // only assigns the values it finds.
            FromXml(rootNode, name);
        }

        public override Constants.EDataType DataType
        {
            get
            {
                // SetLocationNodes writes the same Channel tag as the Type of the node it appends,
                // so location paths mark channels with this value.
                return Constants.EDataType.Channel;
            }
        }
         
        [MacroEnabled(EMacroControlType.Spin)]
        [System.ComponentModel.DisplayName("GainMin")]
        public virtual decimal MinGain
        {
            // The setter ignores a value equal to the current one. Otherwise it clamps the value
            // into [MinGainMin, MinGainMax] and stores it only if IsValidMinGain accepts it. For
            // example, 25 is clamped to 20 and stored, -70 becomes -65 and is stored, and 1.3
            // stays in range but fails the 0.5-step check, so the old value is kept.
            get
            {
                return this._MinGain;
            }
            set
            {
                if (value != this._MinGain)
                {
                    decimal temp_value = value;

                    if (temp_value > MinGainMax)
                        temp_value = MinGainMax;

                    if (temp_value < MinGainMin)
                        temp_value = MinGainMin;

                    if (IsValidMinGain(temp_value) == true)
                        this._MinGain = temp_value;
                    OnPropertyChanged("MinGain");
                }
            }
        }
        [MacroEnabled(EMacroControlType.Spin)]
        [System.ComponentModel.DisplayName("GainMax")]
        public virtual decimal MaxGain
        {
            // Uses the same clamp-then-validate flow as MinGain against the MaxGain bounds. For
            // example, 20.5 is clamped to 20, which is accepted because the maximum is exempt from
            // the step check. MaxGain is not compared with MinGain.
            get
            {
                return this._MaxGain;
            }
            set
            {
                if (value != this._MaxGain)
                {
                    decimal temp_value = value;

                    if (temp_value > MaxGainMax)
                        temp_value = MaxGainMax;

                    if (temp_value < MaxGainMin)
                        temp_value = MaxGainMin;

                    if (IsValidMaxGain(temp_value) == true)
                        this._MaxGain = temp_value;
                    OnPropertyChanged("MaxGain");
                }
            }
        }

        /// <summary>
        /// 20.000 (scale 3). This is the upper clamp in the MinGain setter and the top of the range
        /// in IsValidMinGain.
        /// </summary>
        public static decimal MinGainMax { get { return new decimal(20000, 0, 0, false, 3); } }

        /// <summary>
        /// -65.000. This is both the lower clamp and, through MinGainDefault, the starting value.
        /// </summary>
        public static decimal MinGainMin { get { return new decimal(65000, 0, 0, true, 3); } }

        public static decimal MinGainDefault { get { return new decimal(65000, 0, 0, true, 3); } }

        /// <summary>
        /// 0.5. IsValidMinGain requires whole multiples of this, except for MinGainMax itself.
        /// </summary>
        public static decimal MinGainIncrement { get { return new decimal(500, 0, 0, false, 3); } }

        /// <summary>
        /// This value is metadata only and is not used by the clamping or validation in this class.
        /// </summary>
        public static byte MinGainPrecision { get { return 2; } }

        public static bool MinGainReadOnly { get { return false; } }

        public static uint MinGainArrayCount { get { return 0; } }

        public static string MinGainDescription { get { return "User specified minimum gain"; } }

        /// <summary>
        /// Matches case 198 in GetValue, SetValue and their room and stack variants.
        /// </summary>
        public static uint MinGainPropertyID { get { return 198; } }

        /// <summary>
        /// MaxGain shares MinGain's bounds and step, so both gains accept -65 to 20 in 0.5 steps.
        /// </summary>
        public static decimal MaxGainMax { get { return new decimal(20000, 0, 0, false, 3); } }

        public static decimal MaxGainMin { get { return new decimal(65000, 0, 0, true, 3); } }

        /// <summary>
        /// Equal to MaxGainMax, so a default channel spans the full range from -65 to 20.
        /// </summary>
        public static decimal MaxGainDefault { get { return 20; } }

        public static decimal MaxGainIncrement { get { return new decimal(500, 0, 0, false, 3); } }

        public static byte MaxGainPrecision { get { return 2; } }

        public static bool MaxGainReadOnly { get { return false; } }

        public static uint MaxGainArrayCount { get { return 0; } }

        public static string MaxGainDescription { get { return "User specified max gain"; } }

        public static uint MaxGainPropertyID { get { return 199; } }

        public override void SetDefaultValues()
        {
            // The base defaults are set before the gains. Both gain assignments go through the
            // setters and pass validation.
            base.SetDefaultValues();
            this.MinGain = MinGainDefault;
            this.MaxGain = MaxGainDefault;
        }

        public override void SetValues(CBaseObject obj)
        {
            // A non-CChannel argument is ignored completely, including the base values.
            if (obj as CChannel != null)
            {
                CChannel temp_Channel = (CChannel)obj;
                    base.SetValues(temp_Channel);
                    this.MinGain = Convert.ToDecimal(temp_Channel.MinGain);
                    this.MaxGain = Convert.ToDecimal(temp_Channel.MaxGain);
            }
        }

        public override bool Equals(Object other)
        {
            CChannel objToCompare = other as CChannel;
            // A null or non-CChannel argument makes equal false, and the && chain then skips the
            // later dereferences of objToCompare.
            bool equal = (objToCompare != null);
            equal = equal && base.Equals(other);
            equal = equal && (this.MinGain == objToCompare.MinGain);
            equal = equal && (this.MaxGain == objToCompare.MaxGain);
            return equal;
        }

        public override int GetHashCode()
        {
            // Uses only the base hash. Equal channels still hash alike because Equals also
            // requires base.Equals.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // True only if the base state is valid and both current gains lie in range and on the
            // 0.5 step.
            return (base.IsValid() == true) && (IsValidMinGain(this.MinGain) == true) && (IsValidMaxGain(this.MaxGain) == true);
        }

        /// <summary>
        /// A null array returns early, and the base method is then not called either.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            // Copies the parent path and appends this channel's node. A parent path of two nodes
            // becomes three, with ObjectIndex and the Channel type last. With addNode false, the
            // nodes argument is ignored and the existing LocationID path is reused.
            if (addNode == true)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = this.ObjectIndex;
                node.Type = (uint)Constants.EDataType.Channel;

                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = node;

                this.LocationID.IDNode = newNodes;
            }

            // addNode false stops the base from appending a second node to a path that already
            // ends with this channel.
            base.SetLocationNodes(this.LocationID.IDNode, false);
        }

        /// <summary>
        /// Returns this when the request equals this path, and asks GetObjectFromChild when this
        /// path is a strict prefix of the request. For example, if this path is [A,B], then [A,B]
        /// returns this, [A,B,C] is delegated, and [A,X] or [A] return null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject objToReturn = null;

            if (locationid == null)
                return objToReturn;

            CLocationID localLocation = this.LocationID;
            if (localLocation.IDNode.Length <= locationid.IDNode.Length)
            {
                bool match = true;

                for (ushort i = 0; i < localLocation.IDNode.Length; i++)
                {
                    if (localLocation.IDNode[(int)i].Equals(locationid.IDNode[(int)i]) == false)
                    {
                        match = false;
                        break;
                    }
                }

                if (match == true)
                {
                    if (locationid.IDNode.Length > localLocation.IDNode.Length)
                    {
                        objToReturn = this.GetObjectFromChild(locationid);
                    }
                    else
                    {
                        objToReturn = this;
                    }
                }
            }

            return objToReturn;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool result = false;

            if (locationid == null)
                return false;

            return result;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool result = false;
            if (roomlocationid == null)
                return false;
            return result;
        }

        /// <summary>
        /// Returns null unless locationid resolves to a CChannel. IDs 198 and 199 return the gains,
        /// and any other ID is answered by the base.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object valueToReturn = null;

            dynamic obj = GetObject(locationid);

            if (obj != null && obj is CChannel)
            {
                switch (propertyid)
                {
                    case 198:
                        valueToReturn = this.MinGain;
                        break;
                    case 199:
                        valueToReturn = this.MaxGain;
                        break;
                    default:
                        valueToReturn = base.GetValue(locationid, propertyid);
                        break;
                }
            }

            return valueToReturn;
        }

        /// <summary>
        /// GetRoomObject matches only an exact RoomLocationID, so a room path to a descendant
        /// yields null here.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object valueToReturn = null;

            dynamic obj = GetRoomObject(roomlocationid);

            if (obj != null && obj is CChannel) 
            {
                switch (propertyid)
                {
                    case 198:
                        valueToReturn = this.MinGain;
                        break;
                    case 199:
                        valueToReturn = this.MaxGain;
                        break;
                    default:
                        valueToReturn = base.GetRoomValue(roomlocationid, propertyid);
                        break;
                }
            }

            return valueToReturn;
        }
         
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object valueToReturn = null;

            // Same dispatch as GetValue, keyed on the stack object lookup.
            dynamic obj = GetStackObject(stacklocationid); 

            if (obj != null && obj is CChannel) 
            {
                switch (propertyid)
                {
                    case 198:
                        valueToReturn = this.MinGain;
                        break;
                    case 199:
                        valueToReturn = this.MaxGain;
                        break;
                    default:
                        valueToReturn = base.GetStackValue(stacklocationid, propertyid);
                        break;
                }
            }

            return valueToReturn;
        }

        /// <summary>
        /// Values are converted with en-US culture, so a string "-12.5" parses as -12.5 on any
        /// machine. A string that is not numeric makes Convert throw. The result reports that the
        /// ID was handled by this class.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool result = false;

            dynamic obj = GetObject(locationid);

            if (obj != null && obj is CChannel)
            {
                switch (propertyid)
                {
                    case 198:
                        this.MinGain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 199:
                        this.MaxGain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    default:
                        result = base.SetValue(locationid, propertyid, value);
                        break;
                }
            }

            return result;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool result = false;

            // Mirrors SetValue, but resolves the target only by an exact room location match.
            dynamic obj = GetRoomObject(roomlocationid);

            if (obj != null && obj is CChannel)
            {
                switch (propertyid)
                {
                    case 198:
                        this.MinGain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 199:
                        this.MaxGain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    default:
                        result = base.SetRoomValue(roomlocationid, propertyid, value);
                        break;
                }
            }

            return result;
        }

        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool result = false;

            // Mirrors SetValue, keyed on the stack object lookup.
            dynamic obj = GetStackObject(stacklocationid);

            if (obj != null && obj is CChannel)
            {
                switch (propertyid)
                {
                    case 198:
                        this.MinGain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    case 199:
                        this.MaxGain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                        result = true;
                        break;
                    default:
                        result = base.SetStackValue(stacklocationid, propertyid, value);
                        break;
                }
            }

            return result;
        }

        public override CBaseObject Clone()
        {
            // Goes through the copy constructor, so the clone gets defaults first and then this
            // channel's base state and gains.
            return new CChannel(this);
        }

        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject objToReturn = null;

            // Only an exact match on the room path returns this. Unlike GetObject, there is no
            // prefix or child lookup.
            if (this.RoomLocationID.Equals(locationid) == true)
            {
                objToReturn = this;
            }
            return objToReturn;
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool result = false;

            if (obj == null)
                return false;

            if (this.RoomLocationID.Equals(parentlocationid) == true)
            {

            }
            return result;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return false;
        }

        /// <summary>
        /// Returns early for null without calling the base.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] newRoomNodes = nodes;

            // addParentNode takes precedence over addNode. For room nodes [R] and LocationID
            // [A,B,C], addParentNode gives [R,A,B,C], addNode alone gives [R,C], and neither
            // leaves [R]. The addNode branch reads the last LocationID node, so the LocationID
            // path must not be empty.
            if (addParentNode == true)
            {
                newRoomNodes = nodes.Concat(this.LocationID.IDNode).ToArray();
            }
            else if (addNode == true)
            {
                newRoomNodes = nodes.Append(this.LocationID.IDNode[this.LocationID.IDNode.Length - 1]).ToArray();
            }

            // addNode false keeps the base from extending the already-built path.
            base.SetRoomLocationNodes(newRoomNodes, false);
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool result = false;
            if (stacklocationid == null)
                return false;
            return result;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // Returns early for null without calling the base.
            if (locationid == null)
                return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
        }

        /// <summary>
        /// Requires a boxed decimal for the two gain names, so a boxed int or a string throws
        /// InvalidCastException. Known names return true after the setter runs, and other names are
        /// handled by the base.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool valueToReturn = true;

            switch (name)
            {
                case "MinGain":
                    this.MinGain = (decimal)obj;
                    break;
                case "MaxGain":
                    this.MaxGain = (decimal)obj;
                    break;
                default:
                    valueToReturn = base.SetObjectProperty(name, obj);
                    break;
            }

            return valueToReturn;
        }

        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "MinGain":
                    return this.MinGain;
                case "MaxGain":
                    return this.MaxGain;
                default:
                    // Names other than the two gains are answered by the base.
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Builds the child element fully before adding it, so on any failure rootNode is left
        /// without a partial Channel element.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            XName nodeName = "Channel";
            Boolean success = false;
            if (rootNode == null)
                return false;

            // A name of "Left" produces an element named "Left_Channel".
            if (!String.IsNullOrEmpty(name))
                nodeName = name + "_Channel";

            try
            {
                XElement cChannelNode = new XElement(nodeName);
                { cChannelNode.SetAttributeValue("XmlArrayIndex", index); }

                // The base content is written into the new element first. If it fails, the method
                // returns before anything is attached to rootNode.
                success = base.ToXml(ref cChannelNode);
                if (!success)
                    return success;

                cChannelNode.SetAttributeValue("MinGain", this.MinGain);
                cChannelNode.SetAttributeValue("MaxGain", this.MaxGain);

                // Re-emits attributes and elements that FromXml did not recognise, so unknown
                // content survives a load-save round trip.
                foreach (var attr in _UnknownAttributes)
                    cChannelNode.SetAttributeValue(attr.Name, attr.Value);

                foreach (var element in _UnknownNodes)
                    cChannelNode.Add(element);

                rootNode.Add(cChannelNode);

            }
            catch (ArgumentException)
            {
                // Reports an ArgumentException raised before rootNode.Add as failure instead of
                // letting it propagate.
                success = false;
            }

            return success;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs before the null check, so it is called even when rootNode is null.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            bool success = true;
            // Clearing the lists makes each load replace the preserved unknown content from the
            // previous load.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            if (!sendNotifications)
            {
                // Suppresses the per-property notifications from the setters below. Every later
                // exit point turns them back on.
                this._SendNotification = false;
            }

            //Attributes
            foreach (var attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "MinGain":
                        // Empty or whitespace-only values are skipped, leaving the current gain.
                        // Other values go through the setter, so out-of-range values are clamped
                        // and off-step values are discarded.
                        if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                        {
                            this.MinGain = Convert.ToDecimal(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "MaxGain":
                        if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                        {
                            this.MaxGain = Convert.ToDecimal(attr.Value, new CultureInfo("en-US"));
                        }
                        break;

                    case "XmlArrayIndex":
                        if (!String.IsNullOrEmpty(attr.Value) && !String.IsNullOrWhiteSpace(attr.Value))
                        {
                            // The index is parsed and then discarded. The element's array position
                            // is not stored on the channel.
                            var _ = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        }
                        break;

                    default:
                        // Unrecognised attributes are kept for ToXml to write back.
                        this._UnknownAttributes.Add(attr);
                        break;
                }
            }

            //Nodes
            foreach (var node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // Both element names are accepted for the base part. Any failure there aborts
                    // the rest of the load.
                    case "ChannelBase":
                    case "ChannelBase_ChannelBase":
                        success = base.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!success)
                        {
                            // Notifications are restored before the early return, so a failed load
                            // does not leave them disabled.
                            if (!sendNotifications)
                                this._SendNotification = true;
                            return success;
                        }
                        break;
                    default:
                        // Unrecognised child elements are kept for ToXml to write back.
                        this._UnknownNodes.Add(node);
                        break;
                }
            }

            if (!sendNotifications)
            {
                // Notifications are switched back on and a single "CChannel" change is raised in
                // place of the suppressed per-property ones.
                this._SendNotification = true;
                OnPropertyChanged("CChannel");
            }

            return success;
        }

        public override void ClearExtraNodes()
        {
            // After this call, ToXml writes only the known attributes and the base content.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }

        protected static bool IsValidMinGain(decimal mingain)
        {
            bool valid = true;

            // Compares in thousandths as Int64. For example, -65 becomes -65000 and 20 becomes
            // 20000. Convert.ToInt64 rounds to the nearest integer, so digits beyond three
            // decimals are rounded off before the check.
            if (Convert.ToInt64(mingain * 1000) < Convert.ToInt64(CChannel.MinGainMin * 1000) ||
                Convert.ToInt64(mingain * 1000) > Convert.ToInt64(CChannel.MinGainMax * 1000))
                valid = false;
            else if (Convert.ToInt64(mingain * 1000) % Convert.ToInt64(CChannel.MinGainIncrement * 1000) != 0 && mingain != CChannel.MinGainMax)
                valid = false;

            return valid;
        }

        protected static bool IsValidMaxGain(decimal maxgain)
        {
            bool valid = true;

            // Same thousandths check as IsValidMinGain. 20 gives 20000, which is in range and on
            // the 500 step.
            if (Convert.ToInt64(maxgain * 1000) < Convert.ToInt64(CChannel.MaxGainMin * 1000) ||
                Convert.ToInt64(maxgain * 1000) > Convert.ToInt64(CChannel.MaxGainMax * 1000))
                valid = false;
            else if (Convert.ToInt64(maxgain * 1000) % Convert.ToInt64(CChannel.MaxGainIncrement * 1000) != 0 && maxgain != CChannel.MaxGainMax)
                valid = false;

            return valid;
        }

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject objToReturn = null;

            // The channel adds no lookup of its own, so child resolution is entirely the base's.
            objToReturn = base.GetObjectFromChild(locationid);

            return objToReturn;
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object objToReturn = null;

            // Room child resolution is likewise left entirely to the base.
            objToReturn = base.GetRoomObjectFromChild(roomlocationid);

            return objToReturn;
        }

        public override string ToString()
        {
            // An empty or null Name falls back to the base text.
            string strToReturn = this.Name;

            if (String.IsNullOrEmpty(strToReturn))
            {
                strToReturn = base.ToString();
            }
            else
            {
                // Appends each location node as "ObjectID|Type ", then the room path in a second
                // group. For example, name "Ch1" with location nodes (1,4) and (3,9) and an empty
                // room path gives "Ch1 (1|4 3|9 ) ()".
                strToReturn += " (";
                for (int i = 0; i < this.LocationID.IDNode.Length; i++)
                {
                    strToReturn += this.LocationID.IDNode[i].ObjectID + "|" + this.LocationID.IDNode[i].Type + " ";
                }
                strToReturn += ")";

                strToReturn += " (";
                for (int i = 0; i < this.RoomLocationID.IDNode.Length; i++)
                {
                    strToReturn += this.RoomLocationID.IDNode[i].ObjectID + "|" + this.RoomLocationID.IDNode[i].Type + " ";
                }
                strToReturn += ")";
            }
            return strToReturn;
        }
    }
}
