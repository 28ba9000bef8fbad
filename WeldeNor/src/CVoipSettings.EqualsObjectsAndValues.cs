/*
 * Gives the VoIP settings object value equality, validation, and lookup by location and numeric
 * property id. Equals and IsValid both run the base check first, then walk the same list of
 * settings in the same order, stopping at the first mismatch or failed check. Equals also compares
 * StackLocationID and seven Certificates entries. The location methods start from GetObject, which
 * hands the search to GetObjectFromChild. SetObject pushes values into what it finds, while
 * GetValue and GetRoomValue either answer from this instance's properties through a property-id
 * switch or pass the same call on to the object they resolved.
 */
using System.ComponentModel;

namespace WeldeNor
{
    public partial class CVoipSettings : CBaseObject, INotifyPropertyChanged
    {
        #region Methods

        /// <summary>
        /// Two settings objects are equal only when the base comparison holds and every listed
        /// setting matches. The chain short-circuits, so the first differing value ends it with
        /// false.
        /// </summary>
        public override bool Equals(object other)
        {
            // The as cast gives null both for a null argument and for an object of another type,
            // so the first test below catches either case without throwing.
            var a = other as CVoipSettings;
            // Settings are compared with == one at a time, then StackLocationID and Certificates
            // entries 0 through 6 with Equals. Those last calls need StackLocationID and each of
            // those seven entries on this side to be non-null. A setting added to the class must
            // also be added here, or two objects differing only in it will compare equal.
            return a != null
                && base.Equals(other)
                && this.FQDN == a.FQDN
                && this.MaxDNSServers == a.MaxDNSServers
                && this.DNSServerPort == a.DNSServerPort
                && this.MaxDNSDomains == a.MaxDNSDomains
                && this.StackTcpPort == a.StackTcpPort
                && this.StackUdpPort == a.StackUdpPort
                && this.UserDomain == a.UserDomain
                && this.RegistarAddress == a.RegistarAddress
                && this.RegistarPort == a.RegistarPort
                && this.OutboundProxyAddress == a.OutboundProxyAddress
                && this.OutboundProxyPort == a.OutboundProxyPort
                && this.TransportType == a.TransportType
                && this.ObpEnable == a.ObpEnable
                && this.StackTlsPort == a.StackTlsPort
                && this.DtmfRelay == a.DtmfRelay
                && this.RtpStartPort == a.RtpStartPort
                && this.RtpRange == a.RtpRange
                && this.SipDscpPacketTagging == a.SipDscpPacketTagging
                && this.RtpDscpPacketTagging == a.RtpDscpPacketTagging
                && this.RtpVLanPriority == a.RtpVLanPriority
                && this.RegistrationExpire_inSec == a.RegistrationExpire_inSec
                && this.UnRegistrationExpire_inSec == a.UnRegistrationExpire_inSec
                && this.DialToneDuration_inMSec == a.DialToneDuration_inMSec
                && this.SessionTimerRefreshByUpdate == a.SessionTimerRefreshByUpdate
                && this.SessionTimerMinimumAllowed == a.SessionTimerMinimumAllowed
                && this.SessionTimerSessionExpires == a.SessionTimerSessionExpires
                && this.DigitMapShortTimer == a.DigitMapShortTimer
                && this.DigitMapLongTimer == a.DigitMapLongTimer
                && this.DigitMapStartTimeout == a.DigitMapStartTimeout
                && this.DebugLevel == a.DebugLevel
                && this.Secondary_Enable == a.Secondary_Enable
                && this.DialPlan == a.DialPlan
                && this.CodecULawPriority == a.CodecULawPriority
                && this.CodecALawPriority == a.CodecALawPriority
                && this.Codec722Priority == a.Codec722Priority
                && this.DtmfRelayDynamicPayload == a.DtmfRelayDynamicPayload
                && this.CurrentVLanIPAddress == a.CurrentVLanIPAddress
                && this.EnableSRTCP == a.EnableSRTCP
                && this.DNSServer1 == a.DNSServer1
                && this.DNSServer2 == a.DNSServer2
                && this.DNSServer3 == a.DNSServer3
                && this.DNSServer4 == a.DNSServer4
                && this.DNSServer5 == a.DNSServer5
                && this.DNSDomain1 == a.DNSDomain1
                && this.DNSDomain2 == a.DNSDomain2
                && this.DNSDomain3 == a.DNSDomain3
                && this.DNSDomain4 == a.DNSDomain4
                && this.DNSDomain5 == a.DNSDomain5
                && this.SecondaryStackTcpPort == a.SecondaryStackTcpPort
                && this.SecondaryStackUdpPort == a.SecondaryStackUdpPort
                && this.SecondaryUserDomain == a.SecondaryUserDomain
                && this.SecondaryRegistarAddress == a.SecondaryRegistarAddress
                && this.SecondaryRegistarPort == a.SecondaryRegistarPort
                && this.SecondaryOutboundProxyAddress == a.SecondaryOutboundProxyAddress
                && this.SecondaryOutboundProxyPort == a.SecondaryOutboundProxyPort
                && this.SecondaryTransportType == a.SecondaryTransportType
                && this.SecondaryObpEnable == a.SecondaryObpEnable
                && this.SecondaryStackTlsPort == a.SecondaryStackTlsPort
                && this.AutoConfigOption == a.AutoConfigOption
                && this.VoipAutoConfigEnable == a.VoipAutoConfigEnable
                && this.VoipAutoConfigOnBoot == a.VoipAutoConfigOnBoot
                && this.VoipAutoConfigPassword == a.VoipAutoConfigPassword
                && this.VoipAutoConfigUserName == a.VoipAutoConfigUserName
                && this.VoipAutoConfigUrl == a.VoipAutoConfigUrl
                && this.EnableTls == a.EnableTls
                && this.StackLocationID.Equals(a.StackLocationID)
                && this.Certificates[0].Equals(a.Certificates[0])
                && this.Certificates[1].Equals(a.Certificates[1])
                && this.Certificates[2].Equals(a.Certificates[2])
                && this.Certificates[3].Equals(a.Certificates[3])
                && this.Certificates[4].Equals(a.Certificates[4])
                && this.Certificates[5].Equals(a.Certificates[5])
                && this.Certificates[6].Equals(a.Certificates[6]);
        }

        /// <summary>
        /// Delegates to the base hash and uses none of the settings compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // Equals above returns true only when base.Equals does. So as long as the base class
            // hashes consistently with its own Equals, objects equal here also share a hash code.
            // Changing a setting leaves the hash unchanged.
            return base.GetHashCode();
        }

        /// <summary>
        /// Reports whether the object and each of its settings pass their own per-setting check.
        /// </summary>
        public override bool IsValid()
        {
            // The base check runs first, and the chain stops at the first setting whose IsValid
            // method returns false, so later checks are skipped. StackLocationID and Certificates,
            // which Equals compares, are passed to no check here.
            return base.IsValid()
                && IsValidFQDN(this.FQDN)
                && IsValidMaxDNSServers(this.MaxDNSServers)
                && IsValidDNSServerPort(this.DNSServerPort)
                && IsValidMaxDNSDomains(this.MaxDNSDomains)
                && IsValidStackTcpPort(this.StackTcpPort)
                && IsValidStackUdpPort(this.StackUdpPort)
                && IsValidUserDomain(this.UserDomain)
                && IsValidRegistarAddress(this.RegistarAddress)
                && IsValidRegistarPort(this.RegistarPort)
                && IsValidOutboundProxyAddress(this.OutboundProxyAddress)
                && IsValidOutboundProxyPort(this.OutboundProxyPort)
                && IsValidTransportType(this.TransportType)
                && IsValidObpEnable(this.ObpEnable)
                && IsValidStackTlsPort(this.StackTlsPort)
                && IsValidDtmfRelay(this.DtmfRelay)
                && IsValidRtpStartPort(this.RtpStartPort)
                && IsValidRtpRange(this.RtpRange)
                && IsValidSipDscpPacketTagging(this.SipDscpPacketTagging)
                && IsValidRtpDscpPacketTagging(this.RtpDscpPacketTagging)
                && IsValidRtpVLanPriority(this.RtpVLanPriority)
                && IsValidRegistrationExpire_inSec(this.RegistrationExpire_inSec)
                && IsValidUnRegistrationExpire_inSec(this.UnRegistrationExpire_inSec)
                && IsValidDialToneDuration_inMSec(this.DialToneDuration_inMSec)
                && IsValidSessionTimerRefreshByUpdate(this.SessionTimerRefreshByUpdate)
                && IsValidSessionTimerMinimumAllowed(this.SessionTimerMinimumAllowed)
                && IsValidSessionTimerSessionExpires(this.SessionTimerSessionExpires)
                && IsValidDigitMapShortTimer(this.DigitMapShortTimer)
                && IsValidDigitMapLongTimer(this.DigitMapLongTimer)
                && IsValidDigitMapStartTimeout(this.DigitMapStartTimeout)
                && IsValidDebugLevel(this.DebugLevel)
                && IsValidSecondary_Enable(this.Secondary_Enable)
                && IsValidDialPlan(this.DialPlan)
                && IsValidCodecULawPriority(this.CodecULawPriority)
                && IsValidCodecALawPriority(this.CodecALawPriority)
                && IsValidCodec722Priority(this.Codec722Priority)
                && IsValidDtmfRelayDynamicPayload(this.DtmfRelayDynamicPayload)
                && IsValidCurrentVLanIPAddress(this.CurrentVLanIPAddress)
                && IsValidEnableSRTCP(this.EnableSRTCP)
                && IsValidDNSServer1(this.DNSServer1)
                && IsValidDNSServer2(this.DNSServer2)
                && IsValidDNSServer3(this.DNSServer3)
                && IsValidDNSServer4(this.DNSServer4)
                && IsValidDNSServer5(this.DNSServer5)
                && IsValidDNSDomain1(this.DNSDomain1)
                && IsValidDNSDomain2(this.DNSDomain2)
                && IsValidDNSDomain3(this.DNSDomain3)
                && IsValidDNSDomain4(this.DNSDomain4)
                && IsValidDNSDomain5(this.DNSDomain5)
                && IsValidSecondaryStackTcpPort(this.SecondaryStackTcpPort)
                && IsValidSecondaryStackUdpPort(this.SecondaryStackUdpPort)
                && IsValidSecondaryUserDomain(this.SecondaryUserDomain)
                && IsValidSecondaryRegistarAddress(this.SecondaryRegistarAddress)
                && IsValidSecondaryRegistarPort(this.SecondaryRegistarPort)
                && IsValidSecondaryOutboundProxyAddress(this.SecondaryOutboundProxyAddress)
                && IsValidSecondaryOutboundProxyPort(this.SecondaryOutboundProxyPort)
                && IsValidSecondaryTransportType(this.SecondaryTransportType)
                && IsValidSecondaryObpEnable(this.SecondaryObpEnable)
                && IsValidSecondaryStackTlsPort(this.SecondaryStackTlsPort)
                && IsValidAutoConfigOption(this.AutoConfigOption)
                && IsValidVoipAutoConfigEnable(this.VoipAutoConfigEnable)
                && IsValidVoipAutoConfigOnBoot(this.VoipAutoConfigOnBoot)
                && IsValidVoipAutoConfigPassword(this.VoipAutoConfigPassword)
                && IsValidVoipAutoConfigUserName(this.VoipAutoConfigUserName)
                && IsValidVoipAutoConfigUrl(this.VoipAutoConfigUrl)
                && IsValidEnableTls(this.EnableTls)
                ;
        }
        /// <summary>
        /// Resolves a location to an object by handing it to GetObjectFromChild. SetObject and
        /// GetValue both depend on this lookup.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            return GetObjectFromChild(locationid);
        }

        /// <summary>
        /// Pushes the values of obj into whatever object the location resolves to and reports
        /// whether such an object was found.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // Stays false unless a target is found, so an unresolved location returns false with
            // nothing changed.
            var flag = false;

            // A null location is rejected before any lookup is attempted.
            if (locationid == null) { return false; }
            var xobj = GetObject(locationid);
            // A null result from GetObject means nothing resolves at that location, so the method
            // falls through and returns false.
            if (xobj != null)
            {
                // The found object is given obj through SetValues rather than being swapped out,
                // so the instance at that location stays the same.
                xobj.SetValues(obj);
                flag = true;
            }
            // True only when a target was found and SetValues was called on it.
            return flag;
        }
        /// <summary>
        /// Returns false for every input. A null location returns early, and any other location
        /// falls through with flag still false and no object touched.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var flag = false;

            // Even a non-null location gets no lookup here, so nothing past this check changes any
            // object.
            if (roomlocationid == null) { return false; }

            return flag;
        }
        /// <summary>
        /// Returns one setting, picked by numeric property id, from whatever the location resolves
        /// to. It returns null when the location resolves to nothing or the id has no case.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            // Starts as null so that every path that assigns nothing returns null.
            object value = null;
            // Declared dynamic so that, when the resolved object is some other CBaseObject type,
            // the GetValue call in the else branch binds at run time to that object's own method.
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                // When the location resolves to a CVoipSettings, the value is read from this
                // instance's properties, not from obj.
                if (obj is CVoipSettings)
                {
                    // Each case maps one fixed property id to one property; the ids are not
                    // contiguous, and their order in the switch has no effect. For example,
                    // propertyid 25 yields FQDN and 390 yields StackTcpPort, while 417, which has
                    // no case, leaves value null.
                    switch (propertyid)
                    {
                        case 25: { value = this.FQDN; break; }
                        case 297: { value = this.MaxDNSServers; break; }
                        case 298: { value = this.DNSServerPort; break; }
                        case 300: { value = this.MaxDNSDomains; break; }
                        case 390: { value = this.StackTcpPort; break; }
                        case 391: { value = this.StackUdpPort; break; }
                        case 392: { value = this.UserDomain; break; }
                        case 393: { value = this.RegistarAddress; break; }
                        case 394: { value = this.RegistarPort; break; }
                        case 395: { value = this.OutboundProxyAddress; break; }
                        case 396: { value = this.OutboundProxyPort; break; }
                        case 397: { value = this.TransportType; break; }
                        case 398: { value = this.ObpEnable; break; }
                        case 399: { value = this.StackTlsPort; break; }
                        case 400: { value = this.DtmfRelay; break; }
                        case 401: { value = this.RtpStartPort; break; }
                        case 402: { value = this.RtpRange; break; }
                        case 403: { value = this.SipDscpPacketTagging; break; }
                        case 404: { value = this.RtpDscpPacketTagging; break; }
                        case 405: { value = this.RtpVLanPriority; break; }
                        case 406: { value = this.RegistrationExpire_inSec; break; }
                        case 407: { value = this.UnRegistrationExpire_inSec; break; }
                        case 408: { value = this.DialToneDuration_inMSec; break; }
                        case 409: { value = this.SessionTimerRefreshByUpdate; break; }
                        case 410: { value = this.SessionTimerMinimumAllowed; break; }
                        case 411: { value = this.SessionTimerSessionExpires; break; }
                        case 412: { value = this.DigitMapShortTimer; break; }
                        case 413: { value = this.DigitMapLongTimer; break; }
                        case 414: { value = this.DigitMapStartTimeout; break; }
                        case 415: { value = this.DebugLevel; break; }
                        case 416: { value = this.Secondary_Enable; break; }
                        case 418: { value = this.DialPlan; break; }
                        case 419: { value = this.CodecULawPriority; break; }
                        case 420: { value = this.CodecALawPriority; break; }
                        case 421: { value = this.Codec722Priority; break; }
                        case 422: { value = this.DtmfRelayDynamicPayload; break; }
                        case 423: { value = this.CurrentVLanIPAddress; break; }
                        case 424: { value = this.EnableSRTCP; break; }
                        case 425: { value = this.DNSServer1; break; }
                        case 426: { value = this.DNSServer2; break; }
                        case 427: { value = this.DNSServer3; break; }
                        case 428: { value = this.DNSServer4; break; }
                        case 429: { value = this.DNSServer5; break; }
                        case 430: { value = this.DNSDomain1; break; }
                        case 431: { value = this.DNSDomain2; break; }
                        case 432: { value = this.DNSDomain3; break; }
                        case 433: { value = this.DNSDomain4; break; }
                        case 434: { value = this.DNSDomain5; break; }
                        case 498: { value = this.SecondaryStackTcpPort; break; }
                        case 499: { value = this.SecondaryStackUdpPort; break; }
                        case 500: { value = this.SecondaryUserDomain; break; }
                        case 501: { value = this.SecondaryRegistarAddress; break; }
                        case 502: { value = this.SecondaryRegistarPort; break; }
                        case 503: { value = this.SecondaryOutboundProxyAddress; break; }
                        case 504: { value = this.SecondaryOutboundProxyPort; break; }
                        case 505: { value = this.SecondaryTransportType; break; }
                        case 506: { value = this.SecondaryObpEnable; break; }
                        case 507: { value = this.SecondaryStackTlsPort; break; }
                        // The auto-config ids are listed out of numeric order (518, 521, 520,
                        // 519). This changes nothing, since a switch matches by value.
                        case 515: { value = this.AutoConfigOption; break; }
                        case 518: { value = this.VoipAutoConfigEnable; break; }
                        case 521: { value = this.VoipAutoConfigOnBoot; break; }
                        case 520: { value = this.VoipAutoConfigPassword; break; }
                        case 519: { value = this.VoipAutoConfigUserName; break; }
                        case 525: { value = this.VoipAutoConfigUrl; break; }
                        // This id lies far outside the range of the others and maps to EnableTls.
                        case 66355: { value = this.EnableTls; break; }
                    }
                }
                else
                {
                    // Any other object type answers for itself with the same location and id, so
                    // both the result and its type come from that object's GetValue.
                    value = obj.GetValue(locationid, propertyid);
                }
            }
            // Null comes back in three cases: the location resolved to nothing, the id matched no
            // case, or the delegated call returned null.
            return value;
        }
        /// <summary>
        /// Mirrors GetValue but resolves through GetRoomObject and, for other object types,
        /// delegates to GetRoomValue. The id-to-property table is the same, so a new setting needs
        /// a case in both switches.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;
            // Same run-time binding as in GetValue, here so that the else branch reaches the
            // resolved object's GetRoomValue.
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                // A CVoipSettings result is again answered from this instance's own properties,
                // not from obj.
                if (obj is CVoipSettings)
                {
                    // Same ids and same mapping as the GetValue switch; an id with no case, such
                    // as 417, gives null.
                    switch (propertyid)
                    {
                        case 25: { value = this.FQDN; break; }
                        case 297: { value = this.MaxDNSServers; break; }
                        case 298: { value = this.DNSServerPort; break; }
                        case 300: { value = this.MaxDNSDomains; break; }
                        case 390: { value = this.StackTcpPort; break; }
                        case 391: { value = this.StackUdpPort; break; }
                        case 392: { value = this.UserDomain; break; }
                        case 393: { value = this.RegistarAddress; break; }
                        case 394: { value = this.RegistarPort; break; }
                        case 395: { value = this.OutboundProxyAddress; break; }
                        case 396: { value = this.OutboundProxyPort; break; }
                        case 397: { value = this.TransportType; break; }
                        case 398: { value = this.ObpEnable; break; }
                        case 399: { value = this.StackTlsPort; break; }
                        case 400: { value = this.DtmfRelay; break; }
                        case 401: { value = this.RtpStartPort; break; }
                        case 402: { value = this.RtpRange; break; }
                        case 403: { value = this.SipDscpPacketTagging; break; }
                        case 404: { value = this.RtpDscpPacketTagging; break; }
                        case 405: { value = this.RtpVLanPriority; break; }
                        case 406: { value = this.RegistrationExpire_inSec; break; }
                        case 407: { value = this.UnRegistrationExpire_inSec; break; }
                        case 408: { value = this.DialToneDuration_inMSec; break; }
                        case 409: { value = this.SessionTimerRefreshByUpdate; break; }
                        case 410: { value = this.SessionTimerMinimumAllowed; break; }
                        case 411: { value = this.SessionTimerSessionExpires; break; }
                        case 412: { value = this.DigitMapShortTimer; break; }
                        case 413: { value = this.DigitMapLongTimer; break; }
                        case 414: { value = this.DigitMapStartTimeout; break; }
                        case 415: { value = this.DebugLevel; break; }
                        case 416: { value = this.Secondary_Enable; break; }
                        case 418: { value = this.DialPlan; break; }
                        case 419: { value = this.CodecULawPriority; break; }
                        case 420: { value = this.CodecALawPriority; break; }
                        case 421: { value = this.Codec722Priority; break; }
                        case 422: { value = this.DtmfRelayDynamicPayload; break; }
                        case 423: { value = this.CurrentVLanIPAddress; break; }
                        case 424: { value = this.EnableSRTCP; break; }
                        case 425: { value = this.DNSServer1; break; }
                        case 426: { value = this.DNSServer2; break; }
                        case 427: { value = this.DNSServer3; break; }
                        case 428: { value = this.DNSServer4; break; }
                        case 429: { value = this.DNSServer5; break; }
                        case 430: { value = this.DNSDomain1; break; }
                        case 431: { value = this.DNSDomain2; break; }
                        case 432: { value = this.DNSDomain3; break; }
                        case 433: { value = this.DNSDomain4; break; }
                        case 434: { value = this.DNSDomain5; break; }
                        case 498: { value = this.SecondaryStackTcpPort; break; }
                        case 499: { value = this.SecondaryStackUdpPort; break; }
                        case 500: { value = this.SecondaryUserDomain; break; }
                        case 501: { value = this.SecondaryRegistarAddress; break; }
                        case 502: { value = this.SecondaryRegistarPort; break; }
                        case 503: { value = this.SecondaryOutboundProxyAddress; break; }
                        case 504: { value = this.SecondaryOutboundProxyPort; break; }
                        case 505: { value = this.SecondaryTransportType; break; }
                        case 506: { value = this.SecondaryObpEnable; break; }
                        case 507: { value = this.SecondaryStackTlsPort; break; }
                        case 515: { value = this.AutoConfigOption; break; }
                        case 518: { value = this.VoipAutoConfigEnable; break; }
                        case 521: { value = this.VoipAutoConfigOnBoot; break; }
                        case 520: { value = this.VoipAutoConfigPassword; break; }
                        case 519: { value = this.VoipAutoConfigUserName; break; }
                        case 525: { value = this.VoipAutoConfigUrl; break; }
                        case 66355: { value = this.EnableTls; break; }
                    }
                }
                else
                {
                    // Hands the same room location and id to the resolved object's GetRoomValue.
                    value = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            // Null here means no room object was found, the id had no case, or the delegated call
            // returned null.
            return value;
        }
        #endregion
    }
}
