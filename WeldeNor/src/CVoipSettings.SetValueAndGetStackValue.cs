/*
 * Routes numbered property writes and stack-side property reads for VoIP settings, such as DNS,
 * registrar, proxy, RTP, codec, timer and auto-configuration values. Each method first resolves a
 * target from a location id: GetObject for writes and GetStackObject for reads. If nothing is
 * found, the call ends with false or null. When the target is a CVoipSettings, a switch keyed on
 * CVoipSettingsProperty converts or fetches the matching property. Otherwise the same call is
 * passed on through dynamic dispatch to the resolved object, so each object answers for its own
 * ids. Both switches list the same ids in the same order, so a new property needs a case in each.
 */
using System;
using System.ComponentModel;
using System.Globalization;

#pragma warning disable CA1806, CA1805, CS8602, CS1591

namespace WeldeNor
{
	public partial class CVoipSettings : CBaseObject, INotifyPropertyChanged
	{
		#region Function
		/// <summary>
		/// Writes one setting picked by propertyid and returns true once the value has been
		/// converted and assigned, or once a delegate or the base class reports success. It returns
		/// false when no object matches locationid. Conversion errors are not caught here, so they
		/// reach the caller as exceptions.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			// Stays false unless a branch below finishes, so a missing target gives false rather
			// than an exception.
			bool flag = false;

			// Typed dynamic so the else branch can call SetValue on whatever type was resolved.
			// That call binds at run time, so a target without a matching SetValue fails only when
			// it is reached.
			dynamic _object = GetObject(locationid);

			// A null lookup skips all work and falls through to return false.
			if (_object != null)
			{
				// The is test also matches subclasses of CVoipSettings. Every case in the switch
				// assigns to the properties of this instance.
				if (_object is CVoipSettings)
				{
					// Each case converts value with the Convert class and a fixed en-US culture.
					// Parsing therefore does not follow the machine's current culture. A new
					// CultureInfo is built on every call.
					switch (propertyid)
					{
						// Convert.ToString returns an empty string for a null value, so a null
						// clears the text instead of throwing.
						case (uint)CVoipSettingsProperty.FQDN: FQDN = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						// The byte range is 0 to 255. A value of 300 makes Convert.ToByte throw an
						// OverflowException, and a string such as "abc" throws a FormatException.
						// Either one leaves the method before flag is set.
						case (uint)CVoipSettingsProperty.MaxDNSServers: MaxDNSServers = Convert.ToByte(value, new CultureInfo("en-US")); flag = true; break;

						// The UInt16 range is 0 to 65535. For example, "53" becomes 53, and 70000
						// throws an OverflowException.
						case (uint)CVoipSettingsProperty.DNSServerPort: DNSServerPort = Convert.ToUInt16(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.MaxDNSDomains: MaxDNSDomains = Convert.ToByte(value, new CultureInfo("en-US")); flag = true; break;

						// For example, the string "5060" becomes 5060u. A negative input such as
						// "-1" throws an OverflowException, because the target type is unsigned.
						case (uint)CVoipSettingsProperty.StackTcpPort: StackTcpPort = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.StackUdpPort: StackUdpPort = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.UserDomain: UserDomain = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.RegistarAddress: RegistarAddress = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.RegistarPort: RegistarPort = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.OutboundProxyAddress: OutboundProxyAddress = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.OutboundProxyPort: OutboundProxyPort = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.TransportType: TransportType = Convert.ToByte(value, new CultureInfo("en-US")); flag = true; break;

						// Convert.ToBoolean accepts a bool, the strings "True" or "false" in any
						// letter case, or a number, where any nonzero value gives true. The string
						// "1" throws a FormatException, and a null value gives false.
						case (uint)CVoipSettingsProperty.ObpEnable: ObpEnable = Convert.ToBoolean(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.StackTlsPort: StackTlsPort = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DtmfRelay: DtmfRelay = Convert.ToByte(value, new CultureInfo("en-US")); flag = true; break;

						// RtpStartPort and RtpRange are set by separate calls. No check here ties
						// one to the other or to the other port settings.
						case (uint)CVoipSettingsProperty.RtpStartPort: RtpStartPort = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.RtpRange: RtpRange = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.SipDscpPacketTagging: SipDscpPacketTagging = Convert.ToByte(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.RtpDscpPacketTagging: RtpDscpPacketTagging = Convert.ToByte(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.RtpVLanPriority: RtpVLanPriority = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						// Both expiry values arrive as whole numbers. A string such as "3600.5"
						// fails to parse as UInt32 and throws.
						case (uint)CVoipSettingsProperty.RegistrationExpire_inSec: RegistrationExpire_inSec = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.UnRegistrationExpire_inSec: UnRegistrationExpire_inSec = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DialToneDuration_inMSec: DialToneDuration_inMSec = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.SessionTimerRefreshByUpdate: SessionTimerRefreshByUpdate = Convert.ToBoolean(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.SessionTimerMinimumAllowed: SessionTimerMinimumAllowed = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.SessionTimerSessionExpires: SessionTimerSessionExpires = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DigitMapShortTimer: DigitMapShortTimer = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DigitMapLongTimer: DigitMapLongTimer = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DigitMapStartTimeout: DigitMapStartTimeout = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						// DebugLevel has the same byte limits as the other byte settings, so an
						// input above 255 throws instead of being clamped.
						case (uint)CVoipSettingsProperty.DebugLevel: DebugLevel = Convert.ToByte(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.Secondary_Enable: Secondary_Enable = Convert.ToBoolean(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DialPlan: DialPlan = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.CodecULawPriority: CodecULawPriority = Convert.ToByte(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.CodecALawPriority: CodecALawPriority = Convert.ToByte(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.Codec722Priority: Codec722Priority = Convert.ToByte(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DtmfRelayDynamicPayload: DtmfRelayDynamicPayload = Convert.ToUInt16(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.CurrentVLanIPAddress: CurrentVLanIPAddress = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						// EnableSRTCP is converted to a byte, not a bool. Passing true stores 1
						// and false stores 0.
						case (uint)CVoipSettingsProperty.EnableSRTCP: EnableSRTCP = Convert.ToByte(value, new CultureInfo("en-US")); flag = true; break;

						// The five DNS server and five domain slots are separate properties, each
						// with its own id. Nothing here enforces the limits in MaxDNSServers or
						// MaxDNSDomains.
						case (uint)CVoipSettingsProperty.DNSServer1: DNSServer1 = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DNSServer2: DNSServer2 = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DNSServer3: DNSServer3 = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DNSServer4: DNSServer4 = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DNSServer5: DNSServer5 = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DNSDomain1: DNSDomain1 = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DNSDomain2: DNSDomain2 = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DNSDomain3: DNSDomain3 = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DNSDomain4: DNSDomain4 = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.DNSDomain5: DNSDomain5 = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						// The Secondary cases mirror the primary stack, registrar and proxy cases
						// above, with the same conversions. Secondary_Enable is set through its
						// own id.
						case (uint)CVoipSettingsProperty.SecondaryStackTcpPort: SecondaryStackTcpPort = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.SecondaryStackUdpPort: SecondaryStackUdpPort = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.SecondaryUserDomain: SecondaryUserDomain = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.SecondaryRegistarAddress: SecondaryRegistarAddress = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.SecondaryRegistarPort: SecondaryRegistarPort = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.SecondaryOutboundProxyAddress: SecondaryOutboundProxyAddress = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.SecondaryOutboundProxyPort: SecondaryOutboundProxyPort = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.SecondaryTransportType: SecondaryTransportType = Convert.ToByte(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.SecondaryObpEnable: SecondaryObpEnable = Convert.ToBoolean(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.SecondaryStackTlsPort: SecondaryStackTlsPort = Convert.ToUInt32(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.AutoConfigOption: AutoConfigOption = Convert.ToByte(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.VoipAutoConfigEnable: VoipAutoConfigEnable = Convert.ToBoolean(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.VoipAutoConfigOnBoot: VoipAutoConfigOnBoot = Convert.ToBoolean(value, new CultureInfo("en-US")); flag = true; break;

						// The password is stored as the converted string, with no transformation
						// at this point.
						case (uint)CVoipSettingsProperty.VoipAutoConfigPassword: VoipAutoConfigPassword = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.VoipAutoConfigUserName: VoipAutoConfigUserName = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.VoipAutoConfigUrl: VoipAutoConfigUrl = Convert.ToString(value, new CultureInfo("en-US")); flag = true; break;

						case (uint)CVoipSettingsProperty.EnableTls: EnableTls = Convert.ToBoolean(value, new CultureInfo("en-US")); flag = true; break;

						// Ids not listed above are handed to CBaseObject.SetValue, and its result
						// becomes the return value. This lets shared base properties be written
						// through the same entry point.
						default: flag = base.SetValue(locationid, propertyid, value); break;
					}
				}
				else
				{
					// The target is some other object type, so the whole request goes to it
					// unchanged. Its SetValue decides the result, which may include handing the
					// request further down.
					flag = _object.SetValue(locationid, propertyid, value);
				}
			}

			// Returns true only if a case, the base class or the delegate reported success.
			return flag;
		}


		/// <summary>
		/// Reads one setting picked by propertyid from the object found by GetStackObject and
		/// returns it boxed as object. It returns null when no object matches stacklocationid.
		/// </summary>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			// Starts as null. That value is returned when no target is found and when no case
			// matches.
			object value = null;

			// GetStackObject is used here, not the GetObject lookup in SetValue, so reads and
			// writes for the same id may resolve through different lookups.
			dynamic _object = GetStackObject(stacklocationid);

			if (_object != null)
			{
				// As in SetValue, a CVoipSettings target of any subtype is read from this
				// instance's properties.
				if (_object is CVoipSettings)
				{
					switch (propertyid)
					{
						// Value-type properties are boxed as their own types. A caller must unbox
						// to the exact type or pass the result through Convert.
						case (uint)CVoipSettingsProperty.FQDN: value = FQDN; break;

						case (uint)CVoipSettingsProperty.MaxDNSServers: value = MaxDNSServers; break;

						case (uint)CVoipSettingsProperty.DNSServerPort: value = DNSServerPort; break;

						case (uint)CVoipSettingsProperty.MaxDNSDomains: value = MaxDNSDomains; break;

						case (uint)CVoipSettingsProperty.StackTcpPort: value = StackTcpPort; break;

						case (uint)CVoipSettingsProperty.StackUdpPort: value = StackUdpPort; break;

						case (uint)CVoipSettingsProperty.UserDomain: value = UserDomain; break;

						case (uint)CVoipSettingsProperty.RegistarAddress: value = RegistarAddress; break;

						case (uint)CVoipSettingsProperty.RegistarPort: value = RegistarPort; break;

						case (uint)CVoipSettingsProperty.OutboundProxyAddress: value = OutboundProxyAddress; break;

						case (uint)CVoipSettingsProperty.OutboundProxyPort: value = OutboundProxyPort; break;

						// TransportType comes back as whatever type the property holds, without
						// the byte conversion applied on write.
						case (uint)CVoipSettingsProperty.TransportType: value = TransportType; break;

						case (uint)CVoipSettingsProperty.ObpEnable: value = ObpEnable; break;

						case (uint)CVoipSettingsProperty.StackTlsPort: value = StackTlsPort; break;

						case (uint)CVoipSettingsProperty.DtmfRelay: value = DtmfRelay; break;

						case (uint)CVoipSettingsProperty.RtpStartPort: value = RtpStartPort; break;

						case (uint)CVoipSettingsProperty.RtpRange: value = RtpRange; break;

						case (uint)CVoipSettingsProperty.SipDscpPacketTagging: value = SipDscpPacketTagging; break;

						case (uint)CVoipSettingsProperty.RtpDscpPacketTagging: value = RtpDscpPacketTagging; break;

						case (uint)CVoipSettingsProperty.RtpVLanPriority: value = RtpVLanPriority; break;

						case (uint)CVoipSettingsProperty.RegistrationExpire_inSec: value = RegistrationExpire_inSec; break;

						case (uint)CVoipSettingsProperty.UnRegistrationExpire_inSec: value = UnRegistrationExpire_inSec; break;

						case (uint)CVoipSettingsProperty.DialToneDuration_inMSec: value = DialToneDuration_inMSec; break;

						case (uint)CVoipSettingsProperty.SessionTimerRefreshByUpdate: value = SessionTimerRefreshByUpdate; break;

						case (uint)CVoipSettingsProperty.SessionTimerMinimumAllowed: value = SessionTimerMinimumAllowed; break;

						case (uint)CVoipSettingsProperty.SessionTimerSessionExpires: value = SessionTimerSessionExpires; break;

						case (uint)CVoipSettingsProperty.DigitMapShortTimer: value = DigitMapShortTimer; break;

						case (uint)CVoipSettingsProperty.DigitMapLongTimer: value = DigitMapLongTimer; break;

						case (uint)CVoipSettingsProperty.DigitMapStartTimeout: value = DigitMapStartTimeout; break;

						case (uint)CVoipSettingsProperty.DebugLevel: value = DebugLevel; break;

						// Secondary_Enable is read through its own id. The Secondary address and
						// port cases below return their values whatever this flag holds.
						case (uint)CVoipSettingsProperty.Secondary_Enable: value = Secondary_Enable; break;

						case (uint)CVoipSettingsProperty.DialPlan: value = DialPlan; break;

						case (uint)CVoipSettingsProperty.CodecULawPriority: value = CodecULawPriority; break;

						case (uint)CVoipSettingsProperty.CodecALawPriority: value = CodecALawPriority; break;

						case (uint)CVoipSettingsProperty.Codec722Priority: value = Codec722Priority; break;

						case (uint)CVoipSettingsProperty.DtmfRelayDynamicPayload: value = DtmfRelayDynamicPayload; break;

						case (uint)CVoipSettingsProperty.CurrentVLanIPAddress: value = CurrentVLanIPAddress; break;

						case (uint)CVoipSettingsProperty.EnableSRTCP: value = EnableSRTCP; break;

						case (uint)CVoipSettingsProperty.DNSServer1: value = DNSServer1; break;

						case (uint)CVoipSettingsProperty.DNSServer2: value = DNSServer2; break;

						case (uint)CVoipSettingsProperty.DNSServer3: value = DNSServer3; break;

						case (uint)CVoipSettingsProperty.DNSServer4: value = DNSServer4; break;

						case (uint)CVoipSettingsProperty.DNSServer5: value = DNSServer5; break;

						case (uint)CVoipSettingsProperty.DNSDomain1: value = DNSDomain1; break;

						case (uint)CVoipSettingsProperty.DNSDomain2: value = DNSDomain2; break;

						case (uint)CVoipSettingsProperty.DNSDomain3: value = DNSDomain3; break;

						case (uint)CVoipSettingsProperty.DNSDomain4: value = DNSDomain4; break;

						case (uint)CVoipSettingsProperty.DNSDomain5: value = DNSDomain5; break;

						case (uint)CVoipSettingsProperty.SecondaryStackTcpPort: value = SecondaryStackTcpPort; break;

						case (uint)CVoipSettingsProperty.SecondaryStackUdpPort: value = SecondaryStackUdpPort; break;

						case (uint)CVoipSettingsProperty.SecondaryUserDomain: value = SecondaryUserDomain; break;

						case (uint)CVoipSettingsProperty.SecondaryRegistarAddress: value = SecondaryRegistarAddress; break;

						case (uint)CVoipSettingsProperty.SecondaryRegistarPort: value = SecondaryRegistarPort; break;

						case (uint)CVoipSettingsProperty.SecondaryOutboundProxyAddress: value = SecondaryOutboundProxyAddress; break;

						case (uint)CVoipSettingsProperty.SecondaryOutboundProxyPort: value = SecondaryOutboundProxyPort; break;

						case (uint)CVoipSettingsProperty.SecondaryTransportType: value = SecondaryTransportType; break;

						case (uint)CVoipSettingsProperty.SecondaryObpEnable: value = SecondaryObpEnable; break;

						case (uint)CVoipSettingsProperty.SecondaryStackTlsPort: value = SecondaryStackTlsPort; break;

						case (uint)CVoipSettingsProperty.AutoConfigOption: value = AutoConfigOption; break;

						case (uint)CVoipSettingsProperty.VoipAutoConfigEnable: value = VoipAutoConfigEnable; break;

						case (uint)CVoipSettingsProperty.VoipAutoConfigOnBoot: value = VoipAutoConfigOnBoot; break;

						// The password is returned just as it is stored, with no masking in this
						// method.
						case (uint)CVoipSettingsProperty.VoipAutoConfigPassword: value = VoipAutoConfigPassword; break;

						case (uint)CVoipSettingsProperty.VoipAutoConfigUserName: value = VoipAutoConfigUserName; break;

						case (uint)CVoipSettingsProperty.VoipAutoConfigUrl: value = VoipAutoConfigUrl; break;

						// There is no default case and no base-class fallback here, unlike
						// SetValue. An id missing from this list returns null.
						case (uint)CVoipSettingsProperty.EnableTls: value = EnableTls; break;


					}
				}
				else
				{
					// For other object types, the read goes to the resolved object's own
					// GetStackValue. Its return value, including null, is passed back as is.
					value = _object.GetStackValue(stacklocationid, propertyid);
				}
			}

			// The result may be null for three reasons: the target was not found, the id was not
			// matched, or the stored property itself is null.
			return value;
		}
		#endregion
	}
}
