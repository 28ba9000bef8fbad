/*
 * Routes generic writes and tree operations for a VoIP settings object that sits in a location
 * tree, with its Certificates array as child nodes. Values can be written in two ways:
 * SetStackValue takes a numeric property id and converts the value with a fixed culture, while
 * SetObjectProperty takes a property name and casts the value exactly. Both fall back to the base
 * class for keys they do not list. The location methods push path arrays down to each certificate,
 * and GetStackObject searches this object first and then the certificates depth-first.
 * SetStackValue and SetStackObject both depend on that search. GetStackObject compares against
 * StackLocationID, which SetStackLocationNodes builds, so a lookup finds this object only after a
 * matching path has been assigned.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Globalization;

namespace WeldeNor
{
    public partial class CVoipSettings : CBaseObject, INotifyPropertyChanged
    {
        #region Functions
        /// <summary>
        /// Writes one property, picked by numeric id, on the object found at stacklocationid. It
        /// returns true when a case handled the id or when the delegated call reported success. It
        /// returns false when no object sits at that location.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            // Stays false unless an object is found, so an unknown location gives false rather
            // than an exception.
            var result = false;
            // GetStackObject returns this instance on an exact StackLocationID match, or otherwise
            // the first certificate subtree that reports the location.
            var so = (object)GetStackObject(stacklocationid);
            // The dynamic cast only performs the null test; a missing location skips straight to
            // returning false.
            if ((dynamic)so != null)
            {
                // In this branch every case below assigns to this instance's own properties
                // through their setters, not through the so reference.
                if (so is CVoipSettings)
                {
                    // Each case compares propertyid against a CLocationIndex member cast to uint,
                    // then converts the value to that property's type. Conversion errors are not
                    // caught, so they propagate to the caller and the property stays unchanged.
                    switch (propertyid)
                    {
                        // The en-US culture makes string parsing independent of the machine's
                        // regional settings, so the same input gives the same result on every
                        // host.
                        case (uint)Constants.CLocationIndex.atFQDN: FQDN = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        // Convert.ToByte accepts 0 to 255; "12" becomes 12, while "300" or 300
                        // throws OverflowException before the assignment happens.
                        case (uint)Constants.CLocationIndex.atMaxDNSServers: MaxDNSServers = Convert.ToByte(value, new CultureInfo("en-US")); result = true; break;
                        // Convert.ToUInt16 accepts 0 to 65535; "5060" becomes 5060, and "70000"
                        // throws OverflowException.
                        case (uint)Constants.CLocationIndex.atDNSServerPort: DNSServerPort = Convert.ToUInt16(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atMaxDNSDomains: MaxDNSDomains = Convert.ToByte(value, new CultureInfo("en-US")); result = true; break;
                        // Convert.ToUInt32 rejects negatives, so "-1" throws OverflowException
                        // rather than wrapping to a large port number.
                        case (uint)Constants.CLocationIndex.atStackTcpPort: StackTcpPort = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atStackUdpPort: StackUdpPort = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atUserDomain: UserDomain = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atRegistarAddress: RegistarAddress = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atRegistarPort: RegistarPort = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atOutboundProxyAddress: OutboundProxyAddress = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atOutboundProxyPort: OutboundProxyPort = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atTransportType: TransportType = Convert.ToByte(value, new CultureInfo("en-US")); result = true; break;
                        // Convert.ToBoolean accepts the strings "true" or "False" in any case, and
                        // numeric values where nonzero means true. The string "1" throws
                        // FormatException, while a boxed int 1 becomes true.
                        case (uint)Constants.CLocationIndex.atObpEnable: ObpEnable = Convert.ToBoolean(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atStackTlsPort: StackTlsPort = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDtmfRelay: DtmfRelay = Convert.ToByte(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atRtpStartPort: RtpStartPort = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atRtpRange: RtpRange = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSipDscpPacketTagging: SipDscpPacketTagging = Convert.ToByte(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atRtpDscpPacketTagging: RtpDscpPacketTagging = Convert.ToByte(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atRtpVLanPriority: RtpVLanPriority = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        // Numeric ids accept both numbers and numeric strings here, because
                        // Convert handles any IConvertible value, for example a boxed long 3600 or
                        // the string "3600".
                        case (uint)Constants.CLocationIndex.atRegistrationExpire_inSec: RegistrationExpire_inSec = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atUnRegistrationExpire_inSec: UnRegistrationExpire_inSec = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDialToneDuration_inMSec: DialToneDuration_inMSec = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSessionTimerRefreshByUpdate: SessionTimerRefreshByUpdate = Convert.ToBoolean(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSessionTimerMinimumAllowed: SessionTimerMinimumAllowed = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSessionTimerSessionExpires: SessionTimerSessionExpires = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDigitMapShortTimer: DigitMapShortTimer = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDigitMapLongTimer: DigitMapLongTimer = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDigitMapStartTimeout: DigitMapStartTimeout = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDebugLevel: DebugLevel = Convert.ToByte(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSecondary_Enable: Secondary_Enable = Convert.ToBoolean(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDialPlan: DialPlan = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atCodecULawPriority: CodecULawPriority = Convert.ToByte(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atCodecALawPriority: CodecALawPriority = Convert.ToByte(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atCodec722Priority: Codec722Priority = Convert.ToByte(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDtmfRelayDynamicPayload: DtmfRelayDynamicPayload = Convert.ToUInt16(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atCurrentVLanIPAddress: CurrentVLanIPAddress = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atEnableSRTCP: EnableSRTCP = Convert.ToByte(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDNSServer1: DNSServer1 = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDNSServer2: DNSServer2 = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDNSServer3: DNSServer3 = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDNSServer4: DNSServer4 = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDNSServer5: DNSServer5 = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDNSDomain1: DNSDomain1 = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDNSDomain2: DNSDomain2 = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDNSDomain3: DNSDomain3 = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDNSDomain4: DNSDomain4 = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atDNSDomain5: DNSDomain5 = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSecondaryStackTcpPort: SecondaryStackTcpPort = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSecondaryStackUdpPort: SecondaryStackUdpPort = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSecondaryUserDomain: SecondaryUserDomain = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSecondaryRegistarAddress: SecondaryRegistarAddress = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSecondaryRegistarPort: SecondaryRegistarPort = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSecondaryOutboundProxyAddress: SecondaryOutboundProxyAddress = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSecondaryOutboundProxyPort: SecondaryOutboundProxyPort = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSecondaryTransportType: SecondaryTransportType = Convert.ToByte(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSecondaryObpEnable: SecondaryObpEnable = Convert.ToBoolean(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atSecondaryStackTlsPort: SecondaryStackTlsPort = Convert.ToUInt32(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atAutoConfigOption: AutoConfigOption = Convert.ToByte(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atVoipAutoConfigEnable: VoipAutoConfigEnable = Convert.ToBoolean(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atVoipAutoConfigOnBoot: VoipAutoConfigOnBoot = Convert.ToBoolean(value, new CultureInfo("en-US")); result = true; break;
                        // String properties take whatever Convert.ToString produces from the
                        // value, so a number passed here is stored as its en-US text form.
                        case (uint)Constants.CLocationIndex.atVoipAutoConfigPassword: VoipAutoConfigPassword = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atVoipAutoConfigUserName: VoipAutoConfigUserName = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atVoipAutoConfigUrl: VoipAutoConfigUrl = Convert.ToString(value, new CultureInfo("en-US")); result = true; break;
                        case (uint)Constants.CLocationIndex.atEnableTls:EnableTls = Convert.ToBoolean(value, new CultureInfo("en-US")); result = true; break;
                        // Any id not listed falls through to the base implementation, which
                        // decides both the write and the result.
                        default: result = base.SetStackValue(stacklocationid, propertyid, value); break;
                    }
                }
                //Not this type, let the found object set the value
                else result = (bool)((dynamic)so).SetStackValue(stacklocationid, propertyid, value);
            }
            // Stays false only when no object was found at the location or when the base or
            // delegated call reported failure.
            return result;
        }


        //Clone
        public override CBaseObject Clone()
        {
            // Copying goes through the copy constructor, so any new property must also be copied
            // there for clones to keep it.
            return new CVoipSettings(this);
        }
        /// <summary>
        /// Looks up a room-tree object by location among the certificates only; this instance
        /// itself is never returned, and the first non-null hit wins.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject roomObject = null;
            if (roomObject == null)
            {
                foreach (var item in _Certificates)
                {
                    // Each certificate searches its own subtree; the loop stops at the first one
                    // that finds the location.
                    roomObject = item.GetRoomObject(locationid);
                    if (roomObject != null) break;
                }
            }
            return roomObject;
        }
        /// <summary>
        /// Offers obj to each certificate in order so it can be attached under parentlocationid.
        /// The result is true once one of them accepts.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool b = false;
            // A null object is refused up front, so no certificate is ever asked to attach null.
            if (obj == null) return false;
            if (b == false)
            {
                foreach (var item in _Certificates)
                {
                    // Stopping at the first acceptance keeps the same object from being attached
                    // under more than one certificate.
                    b = item.SetRoomObjectByParent(parentlocationid, obj);
                    if (b == true) break;
                }
            }
            return b;
        }
        /// <summary>
        /// Removes the object at rmlocationid from the stack location node or from the first
        /// certificate that holds it. The result is true if either removal succeeded.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool b = false;
            //remove from the stack location node if found 
            b = StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (var item in _Certificates)
            {
                // Because || short-circuits, a true b skips the certificate call, and the break
                // ends the loop after at most one further call.
                b = b || item.RemoveRoomObject(parentlocationid, rmlocationid);
                if (b == true) break;
            }
            return b;
        }
        /// <summary>
        /// Passes a room-tree path down to the certificates. When addNode is set, this object's own
        /// node is appended first; the path is not stored on this object.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // A null path is ignored, leaving the certificates' room paths unchanged.
            if (nodes == null) return;
            //if we need to add this nodes then add it
            CIDNode[] locationnode = nodes;
            if (addNode)
            {
                // Concat builds a new array, so the caller's nodes stay untouched. With nodes [A,
                // B], each certificate receives [A, B, this], where this is the node built from
                // ObjectIndex and DataType.
                locationnode = nodes.Concat(new CIDNode[] { new CIDNode() { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
            }
            foreach (var item in _Certificates)
            {
                if (item != null)
                {
                    // Both flags are passed as true to every non-null certificate, whatever flags
                    // this call received.
                    item.SetRoomLocationNodes(locationnode, true, true);
                }
            }
        }
        /// <summary>
        /// Builds this object's stack path by appending its own node to the parent's nodes, stores
        /// that path in StackLocationID, and then has every non-null certificate extend it.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null parent path returns at once, so neither StackLocationID nor the certificates
            // are touched.
            if (nodes == null) return;
            if (addNode)
            {
                // The node's type is fixed to VoipSettings here, whereas SetRoomLocationNodes uses
                // DataType.
                var tmpnode = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.VoipSettings };
                // The new array is one longer than the parent path; with a 2-node parent, tmparr
                // holds 3 nodes and the last one is this object.
                var tmparr = new CIDNode[nodes.Length + 1];
                for (int n = 0; n < nodes.Length; n++)
                {
                    tmparr[n] = nodes[n];
                }
                tmparr[tmparr.Length - 1] = tmpnode;
                // The whole IDNode array is replaced, so the parent's array is never modified.
                StackLocationID.IDNode = tmparr;
            }
            foreach (var item in _Certificates)
            {
                if (item != null)
                {
                    // Certificates always get the stored path. When addNode is false, that is
                    // whatever StackLocationID held before, not the nodes argument.
                    item.SetStackLocationNodes(StackLocationID.IDNode);
                }
            }
        }
        /// <summary>
        /// Finds the object whose stack path equals locationid. This instance is checked first,
        /// then each certificate subtree in array order, and the first match is returned.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject stackObject = null;
            // Matching uses CLocationID.Equals, so the whole path has to match, not only the
            // object index.
            if (StackLocationID.Equals(locationid))
                stackObject = this;
            if (stackObject == null)
            {
                foreach (var item in _Certificates)
                {
                    // Each certificate searches recursively, and the loop stops at the first
                    // non-null result; null means nothing at that location.
                    stackObject = item.GetStackObject(locationid);
                    if (stackObject != null) break;
                }
            }
            return stackObject;
        }
        /// <summary>
        /// Copies the values of obj into the object at stacklocationid, either this one or a
        /// descendant, and reports whether a target was found.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool b = false;
            // A null location is refused before any comparison or search.
            if (stacklocationid == null) return false;
            if (StackLocationID.Equals(stacklocationid))
            {
                // The existing instance is updated in place through SetValues, so references held
                // elsewhere still point to the same object.
                SetValues(obj);
                b = true;// and set the value
            }
            else
            {
                // For other locations the target is found with GetStackObject, which also checks
                // this instance first. Because that check already failed above, only certificates
                // can match here.
                var todelObj = GetStackObject(stacklocationid);
                if (todelObj != null)
                {
                    todelObj.SetValues(obj);
                    b = true;
                }
            }
            return b;
        }
        //Remove an object and all the children
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null location does nothing, so neither the base nor the certificates are visited.
            if (locationid == null) return;
            // The base class handles its own part of the removal first, before this object checks
            // its stack path and its children.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            // its in stack area
            if (StackLocationID.Equals(locationid))
            {
                // Replacing StackLocationID with a fresh CLocationID detaches this object from the
                // removed stack path.
                StackLocationID = new CLocationID();
            }

            // check to remove all the children
            bool bUpdate = false;
            for (int n = 0; n < this.Certificates.Length; n++)
            {
                // The same location and exactMatch flag are passed to every certificate, so the
                // removal reaches the whole subtree.
                Certificates[n].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (bUpdate)
            {
                Certificates = Certificates.Where(x => x != null).ToArray();
            }
        }
        /// <summary>
        /// Sets one property by its exact name. Unlike SetStackValue, the value is unboxed or cast
        /// directly instead of converted, so the boxed type must match the property type exactly.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Starts as true, so every named case reports success; only the base fallback can
            // return false.
            var success = true;
            switch (name)
            {
                case "FQDN":
                    // A null reference is accepted for string properties and stored as null.
                    FQDN = (string)obj;
                    break;
                case "MaxDNSServers":
                    // Unboxing needs the exact type: a boxed int 12 throws InvalidCastException
                    // here even though SetStackValue would accept it, and null throws
                    // NullReferenceException.
                    MaxDNSServers = (byte)obj;
                    break;
                case "DNSServerPort":
                    DNSServerPort = (ushort)obj;
                    break;
                case "MaxDNSDomains":
                    MaxDNSDomains = (byte)obj;
                    break;
                case "StackTcpPort":
                    // Ports arrive as uint; a boxed int 5060 fails the unbox, so callers must box
                    // the value as uint.
                    StackTcpPort = (uint)obj;
                    break;
                case "StackUdpPort":
                    StackUdpPort = (uint)obj;
                    break;
                case "UserDomain":
                    UserDomain = (string)obj;
                    break;
                case "RegistarAddress":
                    RegistarAddress = (string)obj;
                    break;
                case "RegistarPort":
                    RegistarPort = (uint)obj;
                    break;
                case "OutboundProxyAddress":
                    OutboundProxyAddress = (string)obj;
                    break;
                case "OutboundProxyPort":
                    OutboundProxyPort = (uint)obj;
                    break;
                case "TransportType":
                    TransportType = (byte)obj;
                    break;
                case "ObpEnable":
                    // The bool cast also needs an actual bool; a string "true" throws
                    // InvalidCastException here.
                    ObpEnable = (bool)obj;
                    break;
                case "StackTlsPort":
                    StackTlsPort = (uint)obj;
                    break;
                case "DtmfRelay":
                    DtmfRelay = (byte)obj;
                    break;
                case "RtpStartPort":
                    RtpStartPort = (uint)obj;
                    break;
                case "RtpRange":
                    RtpRange = (uint)obj;
                    break;
                case "SipDscpPacketTagging":
                    SipDscpPacketTagging = (byte)obj;
                    break;
                case "RtpDscpPacketTagging":
                    RtpDscpPacketTagging = (byte)obj;
                    break;
                case "RtpVLanPriority":
                    RtpVLanPriority = (uint)obj;
                    break;
                case "RegistrationExpire_inSec":
                    RegistrationExpire_inSec = (uint)obj;
                    break;
                case "UnRegistrationExpire_inSec":
                    UnRegistrationExpire_inSec = (uint)obj;
                    break;
                case "DialToneDuration_inMSec":
                    DialToneDuration_inMSec = (uint)obj;
                    break;
                case "SessionTimerRefreshByUpdate":
                    SessionTimerRefreshByUpdate = (bool)obj;
                    break;
                case "SessionTimerMinimumAllowed":
                    SessionTimerMinimumAllowed = (uint)obj;
                    break;
                case "SessionTimerSessionExpires":
                    SessionTimerSessionExpires = (uint)obj;
                    break;
                case "DigitMapShortTimer":
                    DigitMapShortTimer = (uint)obj;
                    break;
                case "DigitMapLongTimer":
                    DigitMapLongTimer = (uint)obj;
                    break;
                case "DigitMapStartTimeout":
                    DigitMapStartTimeout = (uint)obj;
                    break;
                case "DebugLevel":
                    DebugLevel = (byte)obj;
                    break;
                case "Secondary_Enable":
                    Secondary_Enable = (bool)obj;
                    break;
                case "DialPlan":
                    DialPlan = (string)obj;
                    break;
                case "CodecULawPriority":
                    CodecULawPriority = (byte)obj;
                    break;
                case "CodecALawPriority":
                    CodecALawPriority = (byte)obj;
                    break;
                case "Codec722Priority":
                    Codec722Priority = (byte)obj;
                    break;
                case "DtmfRelayDynamicPayload":
                    DtmfRelayDynamicPayload = (ushort)obj;
                    break;
                case "CurrentVLanIPAddress":
                    CurrentVLanIPAddress = (string)obj;
                    break;
                case "EnableSRTCP":
                    EnableSRTCP = (byte)obj;
                    break;
                case "DNSServer1":
                    DNSServer1 = (string)obj;
                    break;
                case "DNSServer2":
                    DNSServer2 = (string)obj;
                    break;
                case "DNSServer3":
                    DNSServer3 = (string)obj;
                    break;
                case "DNSServer4":
                    DNSServer4 = (string)obj;
                    break;
                case "DNSServer5":
                    DNSServer5 = (string)obj;
                    break;
                case "DNSDomain1":
                    DNSDomain1 = (string)obj;
                    break;
                case "DNSDomain2":
                    DNSDomain2 = (string)obj;
                    break;
                case "DNSDomain3":
                    DNSDomain3 = (string)obj;
                    break;
                case "DNSDomain4":
                    DNSDomain4 = (string)obj;
                    break;
                case "DNSDomain5":
                    DNSDomain5 = (string)obj;
                    break;
                case "SecondaryStackTcpPort":
                    SecondaryStackTcpPort = (uint)obj;
                    break;
                case "SecondaryStackUdpPort":
                    SecondaryStackUdpPort = (uint)obj;
                    break;
                case "SecondaryUserDomain":
                    SecondaryUserDomain = (string)obj;
                    break;
                case "SecondaryRegistarAddress":
                    SecondaryRegistarAddress = (string)obj;
                    break;
                case "SecondaryRegistarPort":
                    SecondaryRegistarPort = (uint)obj;
                    break;
                case "SecondaryOutboundProxyAddress":
                    SecondaryOutboundProxyAddress = (string)obj;
                    break;
                case "SecondaryOutboundProxyPort":
                    SecondaryOutboundProxyPort = (uint)obj;
                    break;
                case "SecondaryTransportType":
                    SecondaryTransportType = (byte)obj;
                    break;
                case "SecondaryObpEnable":
                    SecondaryObpEnable = (bool)obj;
                    break;
                case "SecondaryStackTlsPort":
                    SecondaryStackTlsPort = (uint)obj;
                    break;
                case "AutoConfigOption":
                    AutoConfigOption = (byte)obj;
                    break;
                case "VoipAutoConfigEnable":
                    VoipAutoConfigEnable = (bool)obj;
                    break;
                case "VoipAutoConfigOnBoot":
                    VoipAutoConfigOnBoot = (bool)obj;
                    break;
                case "VoipAutoConfigPassword":
                    VoipAutoConfigPassword = (string)obj;
                    break;
                case "VoipAutoConfigUserName":
                    VoipAutoConfigUserName = (string)obj;
                    break;
                case "VoipAutoConfigUrl":
                    VoipAutoConfigUrl = (string)obj;
                    break;
                case "EnableTls":
                    EnableTls = (bool)obj;
                    break;
                case "StackLocationID":
                    // StackLocationID and Certificates can be assigned by name here but have no
                    // SetStackValue case.
                    StackLocationID = (CLocationID)obj;
                    break;
                case "Certificates":
                    // The array reference is stored as given, so later changes the caller makes to
                    // that array show up in this object's children.
                    Certificates = (CCertificate[])obj;
                    break;
                default:
                    // Names not listed go to the base class, and its result becomes the return
                    // value.
                    success = base.SetObjectProperty(name, obj);     //call base
                    break;
            }
            // The result is true for every name handled above and the base result for all others.
            return success;
        }
        #endregion
    }
}
