/*
 * Routes a write of one numbered property, aimed at a room location, to the object that owns that
 * room. SetRoomValue first asks GetRoomObject for the object tied to the location. When that
 * object is a CVoipSettings, a switch converts the untyped value to the property's type using
 * en-US formatting rules and assigns it, and any id not listed goes to the base class. Any other
 * kind of room object receives the same call through dynamic dispatch. The boolean result reports
 * whether some handler recognised the id, while conversion failures surface as exceptions rather
 * than as false.
 */
#pragma warning disable 102

namespace WeldeNor
{
    using System.ComponentModel;
    using System;
    ///<summary>
    /// Code Generated Class
    ///</summary> 
    public partial class CVoipSettings : CBaseObject, INotifyPropertyChanged
    {

//********************************DMS OBJECT: CVoipSettings***************************************************
//*****************************ROOM-AWARE DMS Functions **********************************************************
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            // Stays false unless a case below matches or a delegated SetRoomValue returns true, so
            // an id nobody handles is reported as false rather than as an error.
            bool found = false;
            // The room object is typed dynamic, so the call on it in the else branch is bound at
            // run time against whatever type GetRoomObject returns; if that type has no matching
            // SetRoomValue, the runtime binder throws instead of the compiler rejecting the call.
            dynamic propertyobject = GetRoomObject(roomlocationid);
            // A null room object skips both branches, leaving found false, and nothing is written
            // anywhere.
            if (propertyobject != null)
            {
                // The test uses the runtime type of the room object: CVoipSettings or a subclass
                // takes the switch, and every other type is handed the same three arguments
                // through dynamic dispatch.
                if (propertyobject is CVoipSettings)
                {
                    // Each case pairs a numeric property id with one property, whose name appears
                    // in the trailing comment. Labels need not be in numeric order (519 to 521
                    // appear reversed) but must be unique, because the compiler rejects duplicate
                    // case labels. Every case sets found to true before its break, even when the
                    // converted value equals the current one.
                    switch (propertyid)
                    {
                        case 25: //FQDN
                            // Convert.ToString on a null value returns an empty string rather than
                            // null, so passing null stores "". The en-US provider only matters
                            // when value is a formattable type such as a number; a string value
                            // passes through unchanged.
                            FQDN = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 297: //MaxDNSServers
                            // MaxDNSServers is a byte, so it accepts only 0 to 255. A value of 256
                            // or "-1" throws OverflowException, which propagates out of this
                            // method with the property untouched. A double is rounded to the
                            // nearest even number at a midpoint, so 2.5 gives 2 and 3.5 gives 4.
                            MaxDNSServers = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 298: //DNSServerPort
                            // DNSServerPort is narrowed to 16 bits (0 to 65535). The stack and
                            // registrar ports below are converted to 32 bits instead, so they
                            // accept 70000 without error. A string such as "5,060" fails with
                            // FormatException, because integer parsing with this provider does not
                            // accept group separators.
                            DNSServerPort = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 300: //MaxDNSDomains
                            MaxDNSDomains = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 390: //StackTcpPort
                            // The string "8080" parses to 8080, and surrounding spaces are
                            // tolerated. The string "8080.0" throws FormatException, whereas a
                            // numeric 8080.0 converts cleanly.
                            StackTcpPort = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 391: //StackUdpPort
                            StackUdpPort = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 392: //UserDomain
                            UserDomain = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 393: //RegistarAddress
                            RegistarAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 394: //RegistarPort
                            RegistarPort = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 395: //OutboundProxyAddress
                            OutboundProxyAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 396: //OutboundProxyPort
                            OutboundProxyPort = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 397: //TransportType
                            TransportType = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 398: //ObpEnable
                            // Convert.ToBoolean accepts the strings "True" and "False" in any
                            // letter case, with surrounding spaces allowed, while "1" or "yes"
                            // throw FormatException. A numeric value converts to true whenever it
                            // is non-zero, so 2 becomes true, and a null value becomes false.
                            ObpEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 399: //StackTlsPort
                            StackTlsPort = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 400: //DtmfRelay
                            DtmfRelay = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 401: //RtpStartPort
                            RtpStartPort = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 402: //RtpRange
                            RtpRange = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 403: //SipDscpPacketTagging
                            SipDscpPacketTagging = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 404: //RtpDscpPacketTagging
                            RtpDscpPacketTagging = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 405: //RtpVLanPriority
                            RtpVLanPriority = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 406: //RegistrationExpire_inSec
                            // Every setting converted to UInt32 rejects negative input: -1 throws
                            // OverflowException, so it never wraps around to 4294967295.
                            RegistrationExpire_inSec = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 407: //UnRegistrationExpire_inSec
                            UnRegistrationExpire_inSec = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 408: //DialToneDuration_inMSec
                            DialToneDuration_inMSec = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 409: //SessionTimerRefreshByUpdate
                            SessionTimerRefreshByUpdate = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 410: //SessionTimerMinimumAllowed
                            SessionTimerMinimumAllowed = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 411: //SessionTimerSessionExpires
                            SessionTimerSessionExpires = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 412: //DigitMapShortTimer
                            DigitMapShortTimer = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 413: //DigitMapLongTimer
                            DigitMapLongTimer = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 414: //DigitMapStartTimeout
                            DigitMapStartTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 415: //DebugLevel
                            DebugLevel = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 416: //Secondary_Enable
                            Secondary_Enable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 418: //DialPlan
                            DialPlan = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 419: //CodecULawPriority
                            CodecULawPriority = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 420: //CodecALawPriority
                            CodecALawPriority = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 421: //Codec722Priority
                            Codec722Priority = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 422: //DtmfRelayDynamicPayload
                            // Like DNSServerPort, this value is narrowed to 16 bits, so 65536
                            // throws OverflowException rather than wrapping to 0.
                            DtmfRelayDynamicPayload = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 423: //CurrentVLanIPAddress
                            CurrentVLanIPAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 424: //EnableSRTCP
                            // Unlike the flags converted with ToBoolean, this setting is a byte. A
                            // boolean true is stored as 1 and false as 0, while the string "true"
                            // throws FormatException because byte parsing expects digits.
                            EnableSRTCP = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 425: //DNSServer1
                            DNSServer1 = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 426: //DNSServer2
                            DNSServer2 = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 427: //DNSServer3
                            DNSServer3 = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 428: //DNSServer4
                            DNSServer4 = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 429: //DNSServer5
                            DNSServer5 = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 430: //DNSDomain1
                            DNSDomain1 = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 431: //DNSDomain2
                            DNSDomain2 = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 432: //DNSDomain3
                            DNSDomain3 = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 433: //DNSDomain4
                            DNSDomain4 = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 434: //DNSDomain5
                            DNSDomain5 = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        // Ids 498 to 507 are the Secondary counterparts of ids 390 to 399, and
                        // each pair uses the same target type. For example, SecondaryRegistarPort
                        // accepts exactly the same range as RegistarPort, and
                        // SecondaryTransportType is a byte like TransportType.
                        case 498: //SecondaryStackTcpPort
                            SecondaryStackTcpPort = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 499: //SecondaryStackUdpPort
                            SecondaryStackUdpPort = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 500: //SecondaryUserDomain
                            SecondaryUserDomain = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 501: //SecondaryRegistarAddress
                            SecondaryRegistarAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 502: //SecondaryRegistarPort
                            SecondaryRegistarPort = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 503: //SecondaryOutboundProxyAddress
                            SecondaryOutboundProxyAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 504: //SecondaryOutboundProxyPort
                            SecondaryOutboundProxyPort = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 505: //SecondaryTransportType
                            SecondaryTransportType = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 506: //SecondaryObpEnable
                            SecondaryObpEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 507: //SecondaryStackTlsPort
                            SecondaryStackTlsPort = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 515: //AutoConfigOption
                            AutoConfigOption = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 518: //VoipAutoConfigEnable
                            VoipAutoConfigEnable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 521: //VoipAutoConfigOnBoot
                            VoipAutoConfigOnBoot = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 520: //VoipAutoConfigPassword
                            // Like every string case, a non-string value is stored as its en-US
                            // text form. For example, the number 1234.5 is stored as "1234.5",
                            // with a period as the decimal separator whatever the machine's
                            // culture.
                            VoipAutoConfigPassword = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 519: //VoipAutoConfigUserName
                            VoipAutoConfigUserName = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 525: //VoipAutoConfigUrl
                            VoipAutoConfigUrl = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        case 66355: //EnableTls
                            // This id lies far outside the ranges above but is dispatched the same
                            // way. The switch compares the full uint, so the id is never truncated
                            // to a smaller range.
                            EnableTls = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            found = true;
                            break;
                        default:
                            // Ids not listed here go to the base class implementation with the
                            // same location, id and value. Its result, true or false, becomes this
                            // method's return value, so an id unknown at both levels yields
                            // whatever the base reports.
                            found = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;

                    }
                }
                else found = propertyobject.SetRoomValue(roomlocationid, propertyid, value);

            }
            // Only a matched case or a delegated call sets found to true. An exception from a
            // conversion or from the dynamic call means this line is never reached, so callers
            // must handle both a false result and thrown conversion errors.
            return found;
        }
    }
}
