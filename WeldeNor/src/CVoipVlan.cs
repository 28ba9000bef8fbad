/*
 * Holds a VoIP VLAN configuration object: three switches, a priority clamped to 0–7 and a VLAN tag
 * ID clamped to 1–4094, plus two Ethernet port sub-objects and a location path. Each value setter
 * clamps, validates and then raises a change notification. SetValue, SetObjectProperty and FromXml
 * all write through those setters, so the same limits apply on every route. Objects are addressed
 * by paths of ID nodes: SetLocationNodes builds this object's path from its parent's and pushes it
 * down to both ports, and GetObject, SetObject, GetValue and SetValue resolve a path either to
 * this object or, for a longer path, to a port. ToXml and FromXml store the values as attributes
 * and the ports and location as child elements, and carry unrecognized attributes and elements
 * through a load and save.
 */
using System;
using System.Linq;

namespace WeldeNor
{
#pragma warning disable CS0109 // remove 'new' for hiding
    /// <summary>
    /// Relies on CBaseObject for ObjectIndex, the unknown-content lists, the notification flag and
    /// OnPropertyChanged, none of which are declared here.
    /// </summary>
    public class CVoipVlan : CBaseObject, System.ComponentModel.INotifyPropertyChanged
    {
        private bool _RedirectUSBMac = default;
        /// <summary>
        /// If the validator rejects the value, the field keeps its old value but the change event
        /// is still raised, so listeners re-read the unchanged value. Assigning the value already
        /// held returns before any event; the other setters below follow the same pattern.
        /// </summary>
        public virtual bool RedirectUSBMac { get { return _RedirectUSBMac; } set { if (value == _RedirectUSBMac) return; bool tmpval = value; if (IsValidRedirectUSBMac(tmpval)) { _RedirectUSBMac = tmpval; } OnPropertyChanged(nameof(RedirectUSBMac)); } }
        private bool _UseVoIPVLAN = default;
        public virtual bool UseVoIPVLAN { get { return _UseVoIPVLAN; } set { if (value == _UseVoIPVLAN) return; bool tmpval = value; if (IsValidUseVoIPVLAN(tmpval)) { _UseVoIPVLAN = tmpval; } OnPropertyChanged(nameof(UseVoIPVLAN)); } }
        private bool _LLDPEnable = default;
        public virtual bool LLDPEnable { get { return _LLDPEnable; } set { if (value == _LLDPEnable) return; bool tmpval = value; if (IsValidLLDPEnable(tmpval)) { _LLDPEnable = tmpval; } OnPropertyChanged(nameof(LLDPEnable)); } }
        private byte _SipVlanPriority = default;
        /// <summary>
        /// Values above 7 are clamped before validation, so assigning 9 stores 7 and raises one
        /// change event.
        /// </summary>
        public virtual byte SipVlanPriority { get { return _SipVlanPriority; } set { if (value == _SipVlanPriority) return; byte tmpval = value; if (tmpval > 7) tmpval = 7; if (tmpval < 0) tmpval = 0; if (IsValidSipVlanPriority(tmpval)) { _SipVlanPriority = tmpval; } OnPropertyChanged(nameof(SipVlanPriority)); } }
        private ushort _VLanID = default;
        /// <summary>
        /// Clamped to 1..4094 before validation: assigning 5000 stores 4094, and assigning 0 while
        /// the field holds 10 stores 1. The equality test runs before clamping, so assigning 0
        /// while the field already holds 0 leaves it at 0.
        /// </summary>
        public virtual ushort VLanID { get { return _VLanID; } set { if (value == _VLanID) return; ushort tmpval = value; if (tmpval > 4094) tmpval = 4094; if (tmpval < 1) tmpval = 1; if (IsValidVLanID(tmpval)) { _VLanID = tmpval; } OnPropertyChanged(nameof(VLanID)); } }
        /// <summary>
        /// Two slots. The setter below keeps this length, and SetDefaultValues and
        /// RemoveObjectAndChildren refill null slots, so SetValues, Equals and ClearExtraNodes
        /// index slots 0 and 1 without null checks.
        /// </summary>
        private CEthernetValues[] _EthernetValues = new CEthernetValues[2];
        /// <summary>
        /// A null assignment is ignored. Otherwise the incoming element references are copied into
        /// a new array of the current length; a shorter source leaves the trailing slots null, and
        /// a longer one makes CopyTo throw ArgumentException.
        /// </summary>
        public CEthernetValues[] EthernetValues { get { return _EthernetValues; } set { if (value == null) return; _EthernetValues = new CEthernetValues[_EthernetValues.Length]; value.CopyTo(_EthernetValues, 0); OnPropertyChanged(nameof(EthernetValues)); } }
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Unlike the value properties, this setter neither compares nor validates: it stores the
        /// reference as given and always raises the change event.
        /// </summary>
        public CLocationID LocationID { get { return _LocationID; } set { _LocationID = value; OnPropertyChanged(nameof(LocationID)); } }

        /// <summary>
        /// The two ports are created first, then SetDefaultValues resets them and stamps their slot
        /// numbers; ExtInitializer runs last, after all defaults are in place.
        /// </summary>
        public CVoipVlan()
        {                        
            EthernetValues[0] = new CEthernetValues();            
            EthernetValues[1] = new CEthernetValues();                        
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Chains to the default constructor first, so both ports exist before SetValues copies
        /// into them; ExtInitializer therefore runs twice, once inside this() and once here.
        /// </summary>
        public CVoipVlan(CVoipVlan voipvlan) : this()
        {
            SetValues(voipvlan);
            ExtInitializer();
        }

        public CVoipVlan(ref System.Xml.Linq.XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        public override Constants.EDataType DataType => Constants.EDataType.VoipVlan;

        /// <summary>
        /// Static metadata for each property: Max and Min match the clamps in the setters, and
        /// PropertyID is the key that the GetValue and SetValue switches compare against.
        /// </summary>
        public static bool RedirectUSBMacMax => true;
        public static bool RedirectUSBMacMin => false;
        public static bool RedirectUSBMacDefault => false;
        public static bool RedirectUSBMacIncrement => true;
        public static byte RedirectUSBMacPrecision => 1;
        public static bool RedirectUSBMacReadOnly => false;
        public static uint RedirectUSBMacArrayCount => 0;
        public static string RedirectUSBMacDescription => "RedirectUSBMac will tell the device to use the USB mac for the VLAN";
        public static uint RedirectUSBMacPropertyID => (uint)Constants.PropertyIdEnum.RedirectUsbMac;

        public static bool UseVoIPVLANMax => true;
        public static bool UseVoIPVLANMin => false;
        public static bool UseVoIPVLANDefault => false;
        public static bool UseVoIPVLANIncrement => true;
        public static byte UseVoIPVLANPrecision => 1;
        public static bool UseVoIPVLANReadOnly => false;
        public static uint UseVoIPVLANArrayCount => 0;
        public static string UseVoIPVLANDescription => "Use Voip V-LAN settings?";
        public static uint UseVoIPVLANPropertyID => (uint)Constants.PropertyIdEnum.UseVoipVlan;

        public static bool LLDPEnableMax => true;
        public static bool LLDPEnableMin => false;
        public static bool LLDPEnableDefault => false;
        public static bool LLDPEnableIncrement => true;
        public static byte LLDPEnablePrecision => 1;
        public static bool LLDPEnableReadOnly => false;
        public static uint LLDPEnableArrayCount => 0;
        public static string LLDPEnableDescription => "Use LLDP-MED settings?";
        public static uint LLDPEnablePropertyID => (uint)Constants.PropertyIdEnum.LLDPEnable;

        public static byte SipVlanPriorityMax => 7;
        public static byte SipVlanPriorityMin => 0;
        public static byte SipVlanPriorityDefault => 0;
        public static byte SipVlanPriorityIncrement => 1;
        public static byte SipVlanPriorityPrecision => 1;
        public static bool SipVlanPriorityReadOnly => false;
        public static uint SipVlanPriorityArrayCount => 0;
        public static string SipVlanPriorityDescription => "Priority of the Vlan";
        public static uint SipVlanPriorityPropertyID => (uint)Constants.PropertyIdEnum.VlanPriority;

        public static ushort VLanIDMax => 4094;
        public static ushort VLanIDMin => 1;
        public static ushort VLanIDDefault => 0;
        public static ushort VLanIDIncrement => 1;
        public static byte VLanIDPrecision => 1;
        public static bool VLanIDReadOnly => false;
        public static uint VLanIDArrayCount => 0;
        public static string VLanIDDescription => "VLanID sets the VLAN tag ID for all IP packets including SIP.";
        public static uint VLanIDPropertyID => (uint)Constants.PropertyIdEnum.VlanId;

        /// <summary>
        /// Base defaults are applied first, then every value goes through its setter and any
        /// missing port is recreated.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            RedirectUSBMac = false;
            UseVoIPVLAN = false;
            LLDPEnable = false;
            SipVlanPriority = 0;
            VLanID = 0;
            if (_EthernetValues[0] == null)
                _EthernetValues[0] = new CEthernetValues();
            _EthernetValues[0].SetDefaultValues();
            // The slot number is stamped after the child's own reset, so that reset cannot
            // overwrite it.
            _EthernetValues[0].ObjectIndex = 0;
            if (_EthernetValues[1] == null)
                _EthernetValues[1] = new CEthernetValues();
            _EthernetValues[1].SetDefaultValues();
            _EthernetValues[1].ObjectIndex = 1;
            // The location object is reset in place rather than replaced, so references to it held
            // elsewhere stay attached to this object.
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// A null or non-CVoipVlan argument is ignored without error. Ports and location are copied
        /// into the existing child objects rather than replaced, so references to them held
        /// elsewhere stay valid.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || !(obj is CVoipVlan val))
                return;
            base.SetValues(val);
            RedirectUSBMac = val.RedirectUSBMac;
            UseVoIPVLAN = val.UseVoIPVLAN;
            LLDPEnable = val.LLDPEnable;
            // These go through the setters, so the source's priority and ID are clamped and
            // validated again here.
            SipVlanPriority = val.SipVlanPriority;
            VLanID = val.VLanID;
            EthernetValues[0].SetValues(val.EthernetValues[0]);
            EthernetValues[1].SetValues(val.EthernetValues[1]);
            LocationID.SetValues(val.LocationID);
        }

        /// <summary>
        /// Equality is structural: base state, the five values, both ports and the location path
        /// must all match. Ports are compared slot by slot, so the same two ports in swapped slots
        /// make the objects unequal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is CVoipVlan val))
                return false;
            return base.Equals(other) && 
                RedirectUSBMac == val.RedirectUSBMac &&
                UseVoIPVLAN == val.UseVoIPVLAN &&
                LLDPEnable == val.LLDPEnable &&
                SipVlanPriority == val.SipVlanPriority &&
                VLanID == val.VLanID &&
                EthernetValues[0].Equals(val.EthernetValues[0]) &&
                EthernetValues[1].Equals(val.EthernetValues[1]) &&
                LocationID.Equals(val.LocationID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The checks are joined with AND, so the result is true only if every check passes.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid() &&
                IsValidRedirectUSBMac(RedirectUSBMac) &&
                IsValidUseVoIPVLAN(UseVoIPVLAN) &&
                IsValidLLDPEnable(LLDPEnable) &&
                IsValidSipVlanPriority(SipVlanPriority) &&
                IsValidVLanID(VLanID);
        }

        /// <summary>
        /// Example: given the parent path [P0, P1] with addNode true, the new path is [P0, P1, N],
        /// where N carries this object's ObjectIndex and the VoipVlan type. With addNode false the
        /// existing path is kept; either way both ports then receive the resulting path.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            if (addNode) { 
                CIDNode tmpnode = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.VoipVlan };
                // The nodes are copied into a new array one longer, so the caller's array is not
                // modified.
                CIDNode[] nodearray = new CIDNode[nodes.Length + 1];
                for(int n = 0; n < nodes.Length; ++n)
                {
                    nodearray[n] = nodes[n];
                }
                nodearray[nodearray.Length - 1] = tmpnode;
                LocationID.IDNode = nodearray;
            }            
            // Runs whether or not a node was added; only a null nodes argument, handled above,
            // leaves the ports untouched.
            foreach (CEthernetValues obj in _EthernetValues) {
                obj.SetLocationNodes(LocationID.IDNode);
            }            
        }

        /// <summary>
        /// Resolves a path by prefix. With this object at [A, B], the query [A, B] returns this,
        /// [A, B, C] is handed to the ports through GetObjectFromChild, and [A] or [A, X, C]
        /// returns null. A null query returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null)
                return obj;
            
            CLocationID selflocationid = LocationID;
            // A query shorter than this object's path cannot name this object or anything below
            // it, so it is rejected before any node is compared.
            if (selflocationid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool ismatch = true;
                for (ushort n = 0; n < selflocationid.IDNode.Length; ++n)
                {
                    if (!selflocationid.IDNode[n].Equals(locationid.IDNode[n]))
                    {
                        ismatch = false;
                        break;
                    }
                }
                if (ismatch)
                {
                    if (locationid.IDNode.Length > selflocationid.IDNode.Length)
                    {
                        obj = GetObjectFromChild(locationid);
                    }
                    else { 
                        obj = this;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// An exact path match copies obj into this object; otherwise the path is resolved through
        /// GetObject and the copy goes to whatever is found. The result reports only whether a
        /// target was found; null paths and unresolved paths give false.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retval = false;

            if (locationid == null) return false;
            if (LocationID.Equals(locationid))
            {
                SetValues(obj);
                retval = true;
            }
            else
            {
                CBaseObject baseobject = GetObject(locationid);
                if (baseobject != null)
                {
                    baseobject.SetValues(obj);
                    retval = true;
                }
            }

            return retval;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retval = false;

            if (roomlocationid == null) return false; 
            
            return retval;
        }

        /// <summary>
        /// dynamic dispatches at runtime to the found object's own GetValue. When the path resolves
        /// to this object, the five known property IDs are read directly and any other ID yields
        /// null; when it resolves to a port, the port answers. An unresolved path also yields null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retval = null;
            dynamic tmpObj = GetObject(locationid);
            if (tmpObj != null)
            {
                if (tmpObj is CVoipVlan)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.PropertyIdEnum.RedirectUsbMac: retval = RedirectUSBMac; break;
                        case (uint)Constants.PropertyIdEnum.UseVoipVlan: retval = UseVoIPVLAN; break;
                        case (uint)Constants.PropertyIdEnum.LLDPEnable: retval = LLDPEnable; break;
                        case (uint)Constants.PropertyIdEnum.VlanPriority: retval = SipVlanPriority; break;
                        case (uint)Constants.PropertyIdEnum.VlanId: retval = VLanID; break;
                    }
                }
                else
                {
                    retval = tmpObj.GetValue(locationid, propertyid);
                }
            }
                
            return retval;
        }

        /// <summary>
        /// Same dispatch as GetValue, but the target is found through GetRoomObject, which searches
        /// only the two ports.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retval = null;

            dynamic tmpObj = GetRoomObject(roomlocationid);
            if (tmpObj != null)
            {
                if (tmpObj is CVoipVlan)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.PropertyIdEnum.RedirectUsbMac: retval = RedirectUSBMac; break;
                        case (uint)Constants.PropertyIdEnum.UseVoipVlan: retval = UseVoIPVLAN; break;
                        case (uint)Constants.PropertyIdEnum.LLDPEnable: retval = LLDPEnable; break;
                        case (uint)Constants.PropertyIdEnum.VlanPriority: retval = SipVlanPriority; break;
                        case (uint)Constants.PropertyIdEnum.VlanId: retval = VLanID; break;
                    }
                }
                else
                {
                    retval = tmpObj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return retval;
        }

        /// <summary>
        /// Same dispatch again, with the target found through GetStackObject, which also asks only
        /// the two ports.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retval = null;

            dynamic tmpObj = GetStackObject(stacklocationid);
            if (tmpObj != null)
            {
                if (tmpObj is CVoipVlan)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.PropertyIdEnum.RedirectUsbMac: retval = RedirectUSBMac; break;
                        case (uint)Constants.PropertyIdEnum.UseVoipVlan: retval = UseVoIPVLAN; break;
                        case (uint)Constants.PropertyIdEnum.LLDPEnable: retval = LLDPEnable; break;
                        case (uint)Constants.PropertyIdEnum.VlanPriority: retval = SipVlanPriority; break;
                        case (uint)Constants.PropertyIdEnum.VlanId: retval = VLanID; break;
                    }
                }
                else
                {
                    retval = tmpObj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return retval;
        }

        /// <summary>
        /// Incoming values are converted with the en-US culture and then pass through the setters.
        /// For VlanPriority, "5" stores 5, "9" converts to 9 and is clamped to 7, and "300" makes
        /// Convert.ToByte throw OverflowException. Other property IDs go to the base class, and a
        /// path that resolves to a port is handled by that port.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retval = false;

            dynamic tmpObj = GetObject(locationid);
            if (tmpObj != null)
            {
                if (tmpObj is CVoipVlan)
                {
                    switch (propertyid)
                    {
                        // Convert.ToBoolean accepts strings such as "True" or "false" and treats
                        // any non-zero number as true; a string such as "1" throws
                        // FormatException.
                        case (uint)Constants.PropertyIdEnum.RedirectUsbMac: RedirectUSBMac = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        case (uint)Constants.PropertyIdEnum.UseVoipVlan: UseVoIPVLAN = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        case (uint)Constants.PropertyIdEnum.LLDPEnable: LLDPEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        case (uint)Constants.PropertyIdEnum.VlanPriority: SipVlanPriority = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        case (uint)Constants.PropertyIdEnum.VlanId: VLanID = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        default: retval = base.SetValue(locationid, propertyid, value); break;
                    }
                } 
                else
                {
                    retval = tmpObj.SetValue(locationid, propertyid, value);
                }
            }

            return retval;
        }

        /// <summary>
        /// Room variant of SetValue, with the same conversions and clamping; the target is looked
        /// up only among the ports through GetRoomObject.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retval = false;

            dynamic tmpObj = GetRoomObject(roomlocationid);
            if (tmpObj != null)
            {                
                if (tmpObj is CVoipVlan)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.PropertyIdEnum.RedirectUsbMac: RedirectUSBMac = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        case (uint)Constants.PropertyIdEnum.UseVoipVlan: UseVoIPVLAN = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        case (uint)Constants.PropertyIdEnum.LLDPEnable: LLDPEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        case (uint)Constants.PropertyIdEnum.VlanPriority: SipVlanPriority = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        case (uint)Constants.PropertyIdEnum.VlanId: VLanID = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        default: retval = base.SetRoomValue(roomlocationid, propertyid, value); break;
                    }
                }
                else
                {
                    retval = tmpObj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return retval;
        }

        /// <summary>
        /// Stack variant of SetValue, with the same conversions and clamping; the target is looked
        /// up only among the ports through GetStackObject.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retval = false;

            dynamic tmpObj = GetStackObject(stacklocationid);
            if (tmpObj != null)
            {
                if (tmpObj is CVoipVlan)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.PropertyIdEnum.RedirectUsbMac: RedirectUSBMac = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        case (uint)Constants.PropertyIdEnum.UseVoipVlan: UseVoIPVLAN = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        case (uint)Constants.PropertyIdEnum.LLDPEnable: LLDPEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        case (uint)Constants.PropertyIdEnum.VlanPriority: SipVlanPriority = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        case (uint)Constants.PropertyIdEnum.VlanId: VLanID = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US")); retval = true; break;
                        default: retval = base.SetStackValue(stacklocationid, propertyid, value); break;
                    }
                }
                else
                {
                    retval = tmpObj.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return retval;
        }

        /// <summary>
        /// The copy owns its own children: the copy constructor creates fresh ports and a fresh
        /// location, then copies values into them.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CVoipVlan(this);
        }

        /// <summary>
        /// The ports are searched in slot order and the first non-null answer wins, so slot 0
        /// shadows slot 1 when both match; this object itself is never returned.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject tmpObj = null;
            
            if (tmpObj == null)
            {
                foreach(CEthernetValues obj in _EthernetValues)
                {
                    tmpObj = obj.GetRoomObject(locationid);
                    if (tmpObj != null)
                        break;
                }
            }

            return tmpObj;
        }

        /// <summary>
        /// Offers obj to each port in slot order and stops at the first that accepts it; a null obj
        /// returns false without asking any port.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retval = false;

            if (obj == null)
                return false;
            
            if (!retval)
            {
                foreach (CEthernetValues values in _EthernetValues)
                {
                    retval = values.SetRoomObjectByParent(parentlocationid, obj);
                    if (retval)
                        break;
                }
            }

            return retval;
        }

        /// <summary>
        /// Each port is asked in order until one reports a removal, and the location object is then
        /// asked as well. The returned value comes from the location object's call.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {            
            foreach (CEthernetValues obj in EthernetValues)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }

            return LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Example: with parent room nodes [R0] and this object's path ending in node N, each port
        /// receives [R0, N] with both of its flags set. With addNode false the nodes pass through
        /// unchanged, and null slots are skipped.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            
            CIDNode[] tmpnodes = nodes;
            if (addNode)
            {
                // Append builds a new sequence, so the caller's array stays intact; only the last
                // node of this object's own path is added, not the whole path.
                tmpnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }
            foreach(CEthernetValues obj in _EthernetValues)
            {
                if (obj != null)
                    obj.SetRoomLocationNodes(tmpnodes, true, true);
            }
        }

        /// <summary>
        /// Unlike the room variant, no node of this object is added; the nodes and the addNode flag
        /// go to each non-null port unchanged.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            
            foreach (CEthernetValues obj in EthernetValues)
            {
                if (obj != null)
                    obj.SetStackLocationNodes(nodes, addNode);
            }
        }

        /// <summary>
        /// Searches the ports in slot order; the first non-null answer wins and this object itself
        /// is never returned.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject tmpObj = null;
            
            if (tmpObj == null)
            {
                foreach (CEthernetValues obj in _EthernetValues)
                {
                    tmpObj = obj.GetStackObject(locationid);
                    if (tmpObj != null)
                        break;
                }
            }
            
            return tmpObj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retval = false;

            if (stacklocationid == null) return false;
            return retval;
        }

        /// <summary>
        /// A port is dropped when its path equals the given path. When exactMatch is false, it is
        /// also dropped when their common prefix agrees. For example, paths of length 3 and 4
        /// compare their first 3 nodes. A dropped slot is then refilled in place with a fresh
        /// default port of the same index, so slots 0 and 1 always hold an entry.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
            
            bool isMatch = false;
            for (int n = 0; n < EthernetValues.Length; ++n)
            {
                if (EthernetValues[n].LocationID.Equals(locationid))
                {
                    // The slot is nulled here and refilled only after the loop has visited every
                    // slot.
                    EthernetValues[n] = null;
                    isMatch = true;
                }
                else
                {
                    bool ismatch = true;
                    // The bound is the minimum length, so every node of the shorter path is
                    // compared. A port whose path the request is a prefix of is removed unless
                    // exactMatch is set.
                    for (int i = 0; i < Math.Min(EthernetValues[n].LocationID.IDNode.Length, locationid.IDNode.Length); ++i)
                    {
                        if (!EthernetValues[n].LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                        {
                            ismatch = false;
                            break;
                        }
                    }
                    if (ismatch && !exactMatch)
                    {
                        EthernetValues[n] = null;
                        isMatch = true;
                    }
                    else
                    {
                        // A port that is kept gets the request passed down, so an object deeper
                        // under it can still be removed.
                        EthernetValues[n].RemoveObjectAndChildren(locationid, exactMatch);
                    }

                }
            }
            // One change event covers however many slots were replaced. The new ports get only
            // their ObjectIndex; no location path is pushed to them here, which happens only when
            // SetLocationNodes runs again.
            if (isMatch)
            {
                for (int n = 0; n < _EthernetValues.Length; ++n)
                    if (_EthernetValues[n] == null) _EthernetValues[n] = new CEthernetValues { ObjectIndex = (uint)n };
                OnPropertyChanged(nameof(EthernetValues));
            }
            // When the request names this object itself, its path object is replaced with a new
            // CLocationID; unless exactMatch is set, ports whose paths start with the request were
            // already dropped above.
            if (LocationID.Equals(locationid))
            {
                LocationID = new();
            }
        }

        /// <summary>
        /// Each cast is direct, so obj must already have the exact type: a boxed int given for
        /// SipVlanPriority throws InvalidCastException rather than converting. Values still pass
        /// through the setters, so clamping applies, and unknown names go to the base class.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj) 
        {
            bool ret = true;
            switch (name)
            {
                case "RedirectUSBMac": RedirectUSBMac = (bool)obj; break;
                case "UseVoIPVLAN": UseVoIPVLAN = (bool)obj; break;
                case "LLDPEnable": LLDPEnable = (bool)obj; break;
                case "SipVlanPriority": SipVlanPriority = (byte)obj; break;
                case "VLanID": VLanID = (ushort)obj; break;
                // The array setter copies the element references into a new two-slot array, so the
                // port objects themselves are shared with the caller's array.
                case "EthernetValues": EthernetValues = (CEthernetValues[])obj; break;
                case "LocationID": LocationID = (CLocationID)obj; break;
                default: ret = base.SetObjectProperty(name, obj); break;
            }
            return ret;
        }

        /// <summary>
        /// EthernetValues and LocationID are returned as live references, so changes made through
        /// them affect this object directly.
        /// </summary>
        public override object GetObjectProperty(string name) 
        {
            object obj = null;
            switch (name)
            {
                case "RedirectUSBMac": obj = RedirectUSBMac; break;
                case "UseVoIPVLAN": obj = UseVoIPVLAN; break;
                case "LLDPEnable": obj = LLDPEnable; break;
                case "SipVlanPriority": obj = SipVlanPriority; break;
                case "VLanID": obj = VLanID; break;
                case "EthernetValues": obj = EthernetValues; break;
                case "LocationID": obj = LocationID; break;
                default: obj = base.GetObjectProperty(name); break;
            }
            return obj;
        }

        /// <summary>
        /// The element is built separately and attached to rootNode only at the end, so an early
        /// false return or a caught ArgumentException leaves rootNode unchanged. Example: the name
        /// "Cfg" produces an element named Cfg_VoipVlan, and an empty name gives VoipVlan.
        /// </summary>
        public override bool ToXml(ref System.Xml.Linq.XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;
            bool ret = true;
            try
            {
                System.Xml.Linq.XElement tmproot = new((System.Xml.Linq.XName)(string.IsNullOrEmpty(name) ? "VoipVlan" : name + "_VoipVlan"));
                tmproot.SetAttributeValue((System.Xml.Linq.XName)"XmlArrayIndex", index);
                // Base state is written into the same element before this class's own attributes.
                ret = base.ToXml(ref tmproot, "");
                if (!ret) return ret;
                tmproot.SetAttributeValue((System.Xml.Linq.XName)nameof(RedirectUSBMac), RedirectUSBMac);
                tmproot.SetAttributeValue((System.Xml.Linq.XName)nameof(UseVoIPVLAN), UseVoIPVLAN);
                tmproot.SetAttributeValue((System.Xml.Linq.XName)nameof(LLDPEnable), LLDPEnable);
                tmproot.SetAttributeValue((System.Xml.Linq.XName)nameof(SipVlanPriority), SipVlanPriority);
                tmproot.SetAttributeValue((System.Xml.Linq.XName)nameof(VLanID), VLanID);
                
                //unknown attributes
                foreach (System.Xml.Linq.XAttribute attribute in _UnknownAttributes)
                {
                    // Attributes that FromXml did not recognize are written back here, so data
                    // this class does not model survives a load followed by a save.
                    tmproot.SetAttributeValue(attribute.Name, attribute.Value);
                }
                if (EthernetValues[0] != null)
                {
                    // Each port is written with its slot number as index; FromXml reads that index
                    // back from the child's XmlArrayIndex attribute to choose the slot.
                    ret = EthernetValues[0].ToXml(ref tmproot, "EthernetValues", 0);
                    if (!ret) return ret;
                }
                if (EthernetValues[1] != null)
                {
                    ret = EthernetValues[1].ToXml(ref tmproot, "EthernetValues", 1);
                    if (!ret) return ret;
                }
                if (LocationID != null)
                {
                    ret = LocationID.ToXml(ref tmproot, "LocationID", 0);
                    if (!ret) return ret;
                }
                
                // Unrecognized child elements kept by FromXml are appended after the known
                // children.
                foreach(System.Xml.Linq.XElement element in _UnknownNodes)
                {
                    tmproot.Add(element); 
                }
                rootNode.Add(tmproot);
            }
            catch (ArgumentException)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Attributes are parsed first and child elements second. Each recognized value goes
        /// through its setter, blank or whitespace values leave the current value untouched, and
        /// anything unrecognized is stored for ToXml to write back.
        /// </summary>
        public override bool FromXml(System.Xml.Linq.XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;
            bool retval = true;
            uint arrayindex = 0;

            // Cleared first so repeated loads into the same object do not pile up leftovers from
            // earlier documents.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With notifications off, the per-property events are suppressed during the load and
            // one combined event is raised at the end.
            if (!sendNotifications)
                _SendNotification = false;

            foreach (System.Xml.Linq.XAttribute attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case nameof(RedirectUSBMac):
                        if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            RedirectUSBMac = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case nameof(UseVoIPVLAN):
                        if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            UseVoIPVLAN = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case nameof(LLDPEnable):
                        if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            LLDPEnable = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case nameof(SipVlanPriority):
                        if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            SipVlanPriority = Convert.ToByte(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case nameof(VLanID):
                        if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            VLanID = Convert.ToUInt16(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                        {
                            arrayindex = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    default: // attributes that this version of software does not understand.
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            foreach (System.Xml.Linq.XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject_BaseObject":
                    case "BaseObject":
                        retval = base.FromXml(node,"", isCopy, sendNotifications);
                        if (!retval)
                            return retval;
                        break;
                    case "EthernetValues_EthernetValues":
                    case "EthernetValues":
                        // The slot is chosen from the child's own XmlArrayIndex attribute, which
                        // must be present and equal to 0 or 1, as ToXml writes it.
                        arrayindex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        retval = EthernetValues[arrayindex].FromXml(node,"", isCopy, sendNotifications);
                        if (!retval)
                            return retval;
                        break;
                    case nameof(LocationID):
                    case "LocationID_LocationID":
                        if (isCopy) // skip IDNode copies
                            break;
                        // Only reached when not loading a copy, so a copy keeps this object's own
                        // position path.
                        retval = LocationID.FromXml(node,"", isCopy, sendNotifications);
                        if (!retval)
                            return retval;
                        break;
                    default: // nodes this version of software does not understand
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            
            // Turns notifications back on and raises one event named "CVoipVlan" in place of the
            // suppressed per-property events.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CVoipVlan));
            }
            return retval;
        }

        /// <summary>
        /// Drops stored unknown content here, in both ports and in the location, so the next ToXml
        /// writes only modeled data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            EthernetValues[0].ClearExtraNodes();
            EthernetValues[1].ClearExtraNodes();
            LocationID.ClearExtraNodes();            
        }

        protected static bool IsValidRedirectUSBMac(bool redirectusbmac)
        {
            bool retval = true;
            if (!(redirectusbmac == true))
                if (redirectusbmac == true)
                    retval = false;
            return retval;
        }

        protected static bool IsValidUseVoIPVLAN(bool usevoipvlan)
        {
            bool retval = true;
            if (!(usevoipvlan == true))
                if (usevoipvlan == true)
                    retval = false;
            return retval;
        }

        protected static bool IsValidLLDPEnable(bool lldpenable)
        {
            bool retval = true;
            if (!(lldpenable == true))
                if (lldpenable == true)
                    retval = false;
            return retval;
        }

        /// <summary>
        /// Returns false above 7 and true for any byte from 0 to 7, so a value clamped by the
        /// setter always passes.
        /// </summary>
        protected static bool IsValidSipVlanPriority(byte sipvlanpriority)
        {
            bool retval = true;
            if (sipvlanpriority < 0 || sipvlanpriority > 7) retval = false;
                else if (sipvlanpriority % 1 != 0 && sipvlanpriority != 7) retval = false;
            return retval;
        }

        /// <summary>
        /// Returns false outside 1..4094, for example for 0 or 4095; a value clamped by the setter
        /// always passes.
        /// </summary>
        protected static bool IsValidVLanID(ushort vlanid)
        {
            bool retval = true;
            if (vlanid < 1 || vlanid > 4094) retval = false;
            else if ((vlanid - 1) % 1 != 0 && vlanid != 4094) retval = false;            
            return retval;
        }

        /// <summary>
        /// Compares slot by slot and stops at the first mismatch; a null argument, or one whose
        /// length is not 2, returns false.
        /// </summary>
        public bool EthernetValuesEquals(CEthernetValues[] other)
        {
            bool retval = true;
            if (other == null || EthernetValues.Length != other.Length) return false;
            
            for (int i = 0; i < other.Length; ++i)
            {
                retval = EthernetValues[i].Equals(other[i]);
                if (!retval)
                    break;                
            }
            return retval;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);        
        }

        /// <summary>
        /// Reached from GetObject once this object's path is a strict prefix of the query; the
        /// ports are asked in slot order and the first match wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject retobject = null;

            if (retobject == null)
            {
                for (int i = 0; i < _EthernetValues.Length; ++i)
                {
                    retobject = EthernetValues[i].GetObject(locationid);
                    if (retobject != null)
                        break;
                }
            }

            return retobject;
        }

        /// <summary>
        /// The ports are tried first, in slot order, and the location object is asked only when
        /// neither port finds the room object.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retval = null;

            if (retval == null)
            {
                for (int i = 0; i < _EthernetValues.Length; ++i)
                {
                    retval = EthernetValues[i].GetRoomObject(roomlocationid);
                    if (retval != null)
                        break;
                }
            }

            if (retval == null)
            {
                retval = LocationID.GetRoomObject(roomlocationid);
            }

            return retval;
        }

        /// <summary>
        /// Empty hook run at the end of construction, after all defaults are set; objects built by
        /// the copy constructor run it twice.
        /// </summary>
        public void ExtInitializer()
        {

        }
    }
}
#pragma warning restore CS0109 // restore 'new' warning
