/*
 * Static limit data for each setting of CVoipSettings: every setting has one group of read-only
 * static properties giving its upper and lower bound, default, step, precision, read-only flag,
 * array count, description and numeric property identifier. Each getter returns a literal, so the
 * values hold no state, need no instance and can be read in any order. The groups all use the same
 * suffixes, so code can find any piece of a setting's limits by adding Max, Min, Default,
 * Increment, Precision, ReadOnly, ArrayCount, Description or PropertyID to the setting name.
 * Within a group, Max, Min and Default share the setting's own value type (byte, ushort, uint or
 * bool), except for text settings, whose Default is a string.
 */
using WeldeNor;
using System.ComponentModel;
								
namespace WeldeNor
{
														
	public partial class CVoipSettings :
		CBaseObject,
		INotifyPropertyChanged
	{
		#region Constants

		/// <summary>
		/// The FQDN group declares Increment, Precision, ReadOnly, ArrayCount, Description and
		/// PropertyID, but no Max, Min or Default, so no range or default can be read for FQDN from
		/// these members.
		/// </summary>
		public static uint FQDNIncrement { get { return 1; } }
		public static byte FQDNPrecision { get { return 1; } }
		public static bool FQDNReadOnly { get { return false; } }
		public static uint FQDNArrayCount { get { return 0; } }
		public static string FQDNDescription { get { return "FQDN will set the fully qualified domain name."; } } 
		/// <summary>
		/// PropertyID 25 is far below the other identifiers in this file, which start at 297. The
		/// identifiers are not contiguous: 299 and 417 do not appear. A new setting's ID therefore
		/// cannot be derived by adding one to a neighbour, and no two groups here share an ID.
		/// </summary>
		public static uint FQDNPropertyID { get { return 25 ; } }
		/// <summary>
		/// MaxDNSServers is a byte count from 0 to 5 with default 0. With a step of 1, each whole
		/// number in the range is allowed, six values in all (5 - 0 + 1).
		/// </summary>
		public static byte MaxDNSServersMax { get { return 5; } }
		public static byte MaxDNSServersMin { get { return 0; } }
		public static byte MaxDNSServersDefault { get { return 0; } }
		public static byte MaxDNSServersIncrement { get { return 1; } }
		public static byte MaxDNSServersPrecision { get { return 1; } }
		public static bool MaxDNSServersReadOnly { get { return false; } }
		public static uint MaxDNSServersArrayCount { get { return 0; } }
		public static string MaxDNSServersDescription { get { return "MaxDNSServers will state how many DNS server addresses to use."; } } 
		public static uint MaxDNSServersPropertyID { get { return 297 ; } }
		/// <summary>
		/// DNSServerPort is a ushort, whose own range is 0 to 65535, so Min and Max equal the
		/// type's full range and any ushort lies within them. Unlike the stack, registrar and proxy
		/// ports below, its Min and Default are both 0.
		/// </summary>
		public static ushort DNSServerPortMax { get { return 65535; } }
		public static ushort DNSServerPortMin { get { return 0; } }
		public static ushort DNSServerPortDefault { get { return 0; } }
		public static ushort DNSServerPortIncrement { get { return 1; } }
		public static byte DNSServerPortPrecision { get { return 1; } }
		public static bool DNSServerPortReadOnly { get { return false; } }
		public static uint DNSServerPortArrayCount { get { return 0; } }
		public static string DNSServerPortDescription { get { return "DNSServerPort will state on which port to look for DNS Servers."; } } 
		public static uint DNSServerPortPropertyID { get { return 298 ; } }
		/// <summary>
		/// MaxDNSDomains has the same shape as MaxDNSServers: a byte from 0 to 5, default 0, step
		/// 1. Its ID 300 follows DNSServerPort's 298, skipping 299.
		/// </summary>
		public static byte MaxDNSDomainsMax { get { return 5; } }
		public static byte MaxDNSDomainsMin { get { return 0; } }
		public static byte MaxDNSDomainsDefault { get { return 0; } }
		public static byte MaxDNSDomainsIncrement { get { return 1; } }
		public static byte MaxDNSDomainsPrecision { get { return 1; } }
		public static bool MaxDNSDomainsReadOnly { get { return false; } }
		public static uint MaxDNSDomainsArrayCount { get { return 0; } }
		public static string MaxDNSDomainsDescription { get { return "MaxDNSDomains will state how many DNS Domains to use."; } } 
		public static uint MaxDNSDomainsPropertyID { get { return 300 ; } }
		/// <summary>
		/// The stack, registrar and proxy port groups are uint with Min 1025 and Max 65535. A uint
		/// can hold far larger numbers, so Max is the only bound keeping a value within 16 bits,
		/// and a value such as 1024 fails Min. The default 5060 lies inside the range: 1025 &lt;=
		/// 5060 &lt;= 65535.
		/// </summary>
		public static uint StackTcpPortMax { get { return 65535; } }
		public static uint StackTcpPortMin { get { return 1025; } }
		public static uint StackTcpPortDefault { get { return 5060; } }
		public static uint StackTcpPortIncrement { get { return 1; } }
		public static byte StackTcpPortPrecision { get { return 1; } }
		public static bool StackTcpPortReadOnly { get { return false; } }
		public static uint StackTcpPortArrayCount { get { return 0; } }
		public static string StackTcpPortDescription { get { return "TCP Port Number"; } } 
		public static uint StackTcpPortPropertyID { get { return 390 ; } }
		/// <summary>
		/// StackUdpPort repeats StackTcpPort's bounds, step and default of 5060, so the two
		/// defaults are equal. Only the description and the ID 391 differ.
		/// </summary>
		public static uint StackUdpPortMax { get { return 65535; } }
		public static uint StackUdpPortMin { get { return 1025; } }
		public static uint StackUdpPortDefault { get { return 5060; } }
		public static uint StackUdpPortIncrement { get { return 1; } }
		public static byte StackUdpPortPrecision { get { return 1; } }
		public static bool StackUdpPortReadOnly { get { return false; } }
		public static uint StackUdpPortArrayCount { get { return 0; } }
		public static string StackUdpPortDescription { get { return "UDP Port Number"; } } 
		public static uint StackUdpPortPropertyID { get { return 391 ; } }
		/// <summary>
		/// In text groups such as UserDomain, Max and Min are uint while Default is a string, so
		/// the bounds cannot be compared with the value itself. This group's Increment is 0, not 1.
		/// </summary>
		public static uint UserDomainMax { get { return 50; } }
		public static uint UserDomainMin { get { return 0; } }
		public static string UserDomainDefault { get { return ""; } }
		public static uint UserDomainIncrement { get { return 0; } }
		public static byte UserDomainPrecision { get { return 1; } }
		public static bool UserDomainReadOnly { get { return false; } }
		public static uint UserDomainArrayCount { get { return 0; } }
		public static string UserDomainDescription { get { return "User Domain Name"; } } 
		public static uint UserDomainPropertyID { get { return 392 ; } }
		/// <summary>
		/// RegistarAddress has the same shape as UserDomain: uint bounds 0 and 50, a string
		/// default, step 0 and precision 1.
		/// </summary>
		public static uint RegistarAddressMax { get { return 50; } }
		public static uint RegistarAddressMin { get { return 0; } }
		public static string RegistarAddressDefault { get { return ""; } }
		public static uint RegistarAddressIncrement { get { return 0; } }
		public static byte RegistarAddressPrecision { get { return 1; } }
		public static bool RegistarAddressReadOnly { get { return false; } }
		public static uint RegistarAddressArrayCount { get { return 0; } }
		public static string RegistarAddressDescription { get { return "Registrar Address"; } } 
		public static uint RegistarAddressPropertyID { get { return 393 ; } }
		/// <summary>
		/// RegistarPort shares the 1025 to 65535 range, the step of 1 and the 5060 default of the
		/// stack TCP and UDP ports.
		/// </summary>
		public static uint RegistarPortMax { get { return 65535; } }
		public static uint RegistarPortMin { get { return 1025; } }
		public static uint RegistarPortDefault { get { return 5060; } }
		public static uint RegistarPortIncrement { get { return 1; } }
		public static byte RegistarPortPrecision { get { return 1; } }
		public static bool RegistarPortReadOnly { get { return false; } }
		public static uint RegistarPortArrayCount { get { return 0; } }
		public static string RegistarPortDescription { get { return "Registrar Port"; } } 
		public static uint RegistarPortPropertyID { get { return 394 ; } }
		/// <summary>
		/// OutboundProxyAddress repeats the text-group pattern of RegistarAddress, with bounds 0
		/// and 50, a string default and step 0.
		/// </summary>
		public static uint OutboundProxyAddressMax { get { return 50; } }
		public static uint OutboundProxyAddressMin { get { return 0; } }
		public static string OutboundProxyAddressDefault { get { return ""; } }
		public static uint OutboundProxyAddressIncrement { get { return 0; } }
		public static byte OutboundProxyAddressPrecision { get { return 1; } }
		public static bool OutboundProxyAddressReadOnly { get { return false; } }
		public static uint OutboundProxyAddressArrayCount { get { return 0; } }
		public static string OutboundProxyAddressDescription { get { return "Outbound Proxy Address"; } } 
		public static uint OutboundProxyAddressPropertyID { get { return 395 ; } }
		/// <summary>
		/// OutboundProxyPort repeats RegistarPort's uint range of 1025 to 65535 and its default of
		/// 5060.
		/// </summary>
		public static uint OutboundProxyPortMax { get { return 65535; } }
		public static uint OutboundProxyPortMin { get { return 1025; } }
		public static uint OutboundProxyPortDefault { get { return 5060; } }
		public static uint OutboundProxyPortIncrement { get { return 1; } }
		public static byte OutboundProxyPortPrecision { get { return 1; } }
		public static bool OutboundProxyPortReadOnly { get { return false; } }
		public static uint OutboundProxyPortArrayCount { get { return 0; } }
		public static string OutboundProxyPortDescription { get { return "Outbound Proxy Port"; } } 
		public static uint OutboundProxyPortPropertyID { get { return 396 ; } }
		/// <summary>
		/// TransportType is a byte code. Its description lists four values, UDP=0 through NAPTR=3,
		/// and these match Min 0 and Max 3 exactly. With step 1, each code from 0 to 3 is one of
		/// the named transports, and Default 0 is UDP by that list.
		/// </summary>
		public static byte TransportTypeMax { get { return 3; } }
		public static byte TransportTypeMin { get { return 0; } }
		public static byte TransportTypeDefault { get { return 0; } }
		public static byte TransportTypeIncrement { get { return 1; } }
		public static byte TransportTypePrecision { get { return 1; } }
		public static bool TransportTypeReadOnly { get { return false; } }
		public static uint TransportTypeArrayCount { get { return 0; } }
		public static string TransportTypeDescription { get { return "UDP=0, TCP=1, TLS= 2, NAPTR=3"; } } 
		public static uint TransportTypePropertyID { get { return 397 ; } }
		/// <summary>
		/// Boolean groups such as ObpEnable set Max true and Min false, which spans both values of
		/// bool, so any bool is in range. Default is false, and Increment is itself a bool, true in
		/// this group.
		/// </summary>
		public static bool ObpEnableMax { get { return true; } }
		public static bool ObpEnableMin { get { return false; } }
		public static bool ObpEnableDefault { get { return false; } }
		public static bool ObpEnableIncrement { get { return true; } }
		public static byte ObpEnablePrecision { get { return 1; } }
		public static bool ObpEnableReadOnly { get { return false; } }
		public static uint ObpEnableArrayCount { get { return 0; } }
		public static string ObpEnableDescription { get { return "OBP Enable"; } } 
		public static uint ObpEnablePropertyID { get { return 398 ; } }
		/// <summary>
		/// StackTlsPort shares the stack port range of 1025 to 65535. Its default is 5061, one
		/// above the 5060 default of the TCP and UDP stack ports, so the TLS default never equals
		/// theirs.
		/// </summary>
		public static uint StackTlsPortMax { get { return 65535; } }
		public static uint StackTlsPortMin { get { return 1025; } }
		public static uint StackTlsPortDefault { get { return 5061; } }
		public static uint StackTlsPortIncrement { get { return 1; } }
		public static byte StackTlsPortPrecision { get { return 1; } }
		public static bool StackTlsPortReadOnly { get { return false; } }
		public static uint StackTlsPortArrayCount { get { return 0; } }
		public static string StackTlsPortDescription { get { return "TLS Port Number"; } } 
		public static uint StackTlsPortPropertyID { get { return 399 ; } }
		/// <summary>
		/// DtmfRelay is a byte from 0 to 3 with default 3. The description names codes 1 to 3, with
		/// 3 labelled RFC2833.
		/// </summary>
		public static byte DtmfRelayMax { get { return 3; } }
		public static byte DtmfRelayMin { get { return 0; } }
		public static byte DtmfRelayDefault { get { return 3; } }
		public static byte DtmfRelayIncrement { get { return 1; } }
		public static byte DtmfRelayPrecision { get { return 1; } }
		public static bool DtmfRelayReadOnly { get { return false; } }
		public static uint DtmfRelayArrayCount { get { return 0; } }
		public static string DtmfRelayDescription { get { return " SIPINFO=1, INBAND=2, RFC2833=3"; } } 
		public static uint DtmfRelayPropertyID { get { return 400 ; } }
		/// <summary>
		/// RtpStartPort uses the same uint range of 1025 to 65535 as the SIP ports, with default
		/// 30000 and step 1.
		/// </summary>
		public static uint RtpStartPortMax { get { return 65535; } }
		public static uint RtpStartPortMin { get { return 1025; } }
		public static uint RtpStartPortDefault { get { return 30000; } }
		public static uint RtpStartPortIncrement { get { return 1; } }
		public static byte RtpStartPortPrecision { get { return 1; } }
		public static bool RtpStartPortReadOnly { get { return false; } }
		public static uint RtpStartPortArrayCount { get { return 0; } }
		public static string RtpStartPortDescription { get { return "RTP Starting Port"; } } 
		public static uint RtpStartPortPropertyID { get { return 401 ; } }
		/// <summary>
		/// RtpRange runs from 10 to 5000 with default 200 and step 1. Nothing in these members ties
		/// its bounds to RtpStartPort; each group's limits stand alone.
		/// </summary>
		public static uint RtpRangeMax { get { return 5000; } }
		public static uint RtpRangeMin { get { return 10; } }
		public static uint RtpRangeDefault { get { return 200; } }
		public static uint RtpRangeIncrement { get { return 1; } }
		public static byte RtpRangePrecision { get { return 1; } }
		public static bool RtpRangeReadOnly { get { return false; } }
		public static uint RtpRangeArrayCount { get { return 0; } }
		public static string RtpRangeDescription { get { return "RTP Range"; } } 
		public static uint RtpRangePropertyID { get { return 402 ; } }
		/// <summary>
		/// SipDscpPacketTagging is a byte, yet it is limited to 0 to 63, the span of a six-bit
		/// field (2^6 - 1 = 63). Values from 64 to 255 fit the type but fail Max. The default is
		/// 24.
		/// </summary>
		public static byte SipDscpPacketTaggingMax { get { return 63; } }
		public static byte SipDscpPacketTaggingMin { get { return 0; } }
		public static byte SipDscpPacketTaggingDefault { get { return 24; } }
		public static byte SipDscpPacketTaggingIncrement { get { return 1; } }
		public static byte SipDscpPacketTaggingPrecision { get { return 1; } }
		public static bool SipDscpPacketTaggingReadOnly { get { return false; } }
		public static uint SipDscpPacketTaggingArrayCount { get { return 0; } }
		public static string SipDscpPacketTaggingDescription { get { return "Sip DSCP Packet Tagging"; } } 
		public static uint SipDscpPacketTaggingPropertyID { get { return 403 ; } }
		/// <summary>
		/// RtpDscpPacketTagging uses the same 0 to 63 range with default 46, so the SIP and RTP
		/// default tags differ (24 against 46).
		/// </summary>
		public static byte RtpDscpPacketTaggingMax { get { return 63; } }
		public static byte RtpDscpPacketTaggingMin { get { return 0; } }
		public static byte RtpDscpPacketTaggingDefault { get { return 46; } }
		public static byte RtpDscpPacketTaggingIncrement { get { return 1; } }
		public static byte RtpDscpPacketTaggingPrecision { get { return 1; } }
		public static bool RtpDscpPacketTaggingReadOnly { get { return false; } }
		public static uint RtpDscpPacketTaggingArrayCount { get { return 0; } }
		public static string RtpDscpPacketTaggingDescription { get { return "Rtp DSCP Packet Tagging"; } } 
		public static uint RtpDscpPacketTaggingPropertyID { get { return 404 ; } }
		/// <summary>
		/// RtpVLanPriority is a uint limited to 0 to 7, the span of three bits (2^3 - 1 = 7), with
		/// default 0 and step 1.
		/// </summary>
		public static uint RtpVLanPriorityMax { get { return 7; } }
		public static uint RtpVLanPriorityMin { get { return 0; } }
		public static uint RtpVLanPriorityDefault { get { return 0; } }
		public static uint RtpVLanPriorityIncrement { get { return 1; } }
		public static byte RtpVLanPriorityPrecision { get { return 1; } }
		public static bool RtpVLanPriorityReadOnly { get { return false; } }
		public static uint RtpVLanPriorityArrayCount { get { return 0; } }
		public static string RtpVLanPriorityDescription { get { return "Rtp Vlan Priority"; } } 
		public static uint RtpVLanPriorityPropertyID { get { return 405 ; } }
		/// <summary>
		/// RegistrationExpire_inSec runs from 0 to 5000 with default 3600 and step 1. The default
		/// lies inside the range with 1400 to spare below Max.
		/// </summary>
		public static uint RegistrationExpire_inSecMax { get { return 5000; } }
		public static uint RegistrationExpire_inSecMin { get { return 0; } }
		public static uint RegistrationExpire_inSecDefault { get { return 3600; } }
		public static uint RegistrationExpire_inSecIncrement { get { return 1; } }
		public static byte RegistrationExpire_inSecPrecision { get { return 1; } }
		public static bool RegistrationExpire_inSecReadOnly { get { return false; } }
		public static uint RegistrationExpire_inSecArrayCount { get { return 0; } }
		public static string RegistrationExpire_inSecDescription { get { return "Registration Expiration"; } } 
		public static uint RegistrationExpire_inSecPropertyID { get { return 406 ; } }
		/// <summary>
		/// UnRegistrationExpire_inSec runs from 500 to 10000 with default 2000. Unlike the
		/// registration group, its Min is above zero, so 0 fails its lower bound.
		/// </summary>
		public static uint UnRegistrationExpire_inSecMax { get { return 10000; } }
		public static uint UnRegistrationExpire_inSecMin { get { return 500; } }
		public static uint UnRegistrationExpire_inSecDefault { get { return 2000; } }
		public static uint UnRegistrationExpire_inSecIncrement { get { return 1; } }
		public static byte UnRegistrationExpire_inSecPrecision { get { return 1; } }
		public static bool UnRegistrationExpire_inSecReadOnly { get { return false; } }
		public static uint UnRegistrationExpire_inSecArrayCount { get { return 0; } }
		public static string UnRegistrationExpire_inSecDescription { get { return "Un-registration expires"; } } 
		public static uint UnRegistrationExpire_inSecPropertyID { get { return 407 ; } }
		/// <summary>
		/// DialToneDuration_inMSec steps by 10 over 0 to 120000. The default 60000 is 6000 steps
		/// from Min (60000 / 10), and Max is 12000 steps, so both fall on the step grid. A value
		/// such as 60005 lies within the bounds but off that grid.
		/// </summary>
		public static uint DialToneDuration_inMSecMax { get { return 120000; } }
		public static uint DialToneDuration_inMSecMin { get { return 0; } }
		public static uint DialToneDuration_inMSecDefault { get { return 60000; } }
		public static uint DialToneDuration_inMSecIncrement { get { return 10; } }
		public static byte DialToneDuration_inMSecPrecision { get { return 1; } }
		public static bool DialToneDuration_inMSecReadOnly { get { return false; } }
		public static uint DialToneDuration_inMSecArrayCount { get { return 0; } }
		public static string DialToneDuration_inMSecDescription { get { return "Dial Tone Duration"; } } 
		public static uint DialToneDuration_inMSecPropertyID { get { return 408 ; } }
		/// <summary>
		/// SessionTimerRefreshByUpdate is another bool group. Like ObpEnable, its Max is true, its
		/// Min false, its Default false and its Increment true.
		/// </summary>
		public static bool SessionTimerRefreshByUpdateMax { get { return true; } }
		public static bool SessionTimerRefreshByUpdateMin { get { return false; } }
		public static bool SessionTimerRefreshByUpdateDefault { get { return false; } }
		public static bool SessionTimerRefreshByUpdateIncrement { get { return true; } }
		public static byte SessionTimerRefreshByUpdatePrecision { get { return 1; } }
		public static bool SessionTimerRefreshByUpdateReadOnly { get { return false; } }
		public static uint SessionTimerRefreshByUpdateArrayCount { get { return 0; } }
		public static string SessionTimerRefreshByUpdateDescription { get { return "Refresh Time on Update"; } } 
		public static uint SessionTimerRefreshByUpdatePropertyID { get { return 409 ; } }
		/// <summary>
		/// SessionTimerMinimumAllowed and SessionTimerSessionExpires share Min 0 and Max 262140.
		/// Their defaults are 90 and 1800, so by default the session expiry is twenty times the
		/// minimum (90 x 20 = 1800).
		/// </summary>
		public static uint SessionTimerMinimumAllowedMax { get { return 262140; } }
		public static uint SessionTimerMinimumAllowedMin { get { return 0; } }
		public static uint SessionTimerMinimumAllowedDefault { get { return 90; } }
		public static uint SessionTimerMinimumAllowedIncrement { get { return 1; } }
		public static byte SessionTimerMinimumAllowedPrecision { get { return 1; } }
		public static bool SessionTimerMinimumAllowedReadOnly { get { return false; } }
		public static uint SessionTimerMinimumAllowedArrayCount { get { return 0; } }
		public static string SessionTimerMinimumAllowedDescription { get { return "Minimum Time before a session expires"; } } 
		public static uint SessionTimerMinimumAllowedPropertyID { get { return 410 ; } }
		/// <summary>
		/// The bounds of this group and of SessionTimerMinimumAllowed are independent; neither
		/// group refers to the other. The limits alone therefore allow a SessionExpires value below
		/// the minimum group's value.
		/// </summary>
		public static uint SessionTimerSessionExpiresMax { get { return 262140; } }
		public static uint SessionTimerSessionExpiresMin { get { return 0; } }
		public static uint SessionTimerSessionExpiresDefault { get { return 1800; } }
		public static uint SessionTimerSessionExpiresIncrement { get { return 1; } }
		public static byte SessionTimerSessionExpiresPrecision { get { return 1; } }
		public static bool SessionTimerSessionExpiresReadOnly { get { return false; } }
		public static uint SessionTimerSessionExpiresArrayCount { get { return 0; } }
		public static string SessionTimerSessionExpiresDescription { get { return "Session Timer Minimum Allowed"; } } 
		public static uint SessionTimerSessionExpiresPropertyID { get { return 411 ; } }
		/// <summary>
		/// DigitMapShortTimer runs from 5 to 50 with default 10 and step 1.
		/// </summary>
		public static uint DigitMapShortTimerMax { get { return 50; } }
		public static uint DigitMapShortTimerMin { get { return 5; } }
		public static uint DigitMapShortTimerDefault { get { return 10; } }
		public static uint DigitMapShortTimerIncrement { get { return 1; } }
		public static byte DigitMapShortTimerPrecision { get { return 1; } }
		public static bool DigitMapShortTimerReadOnly { get { return false; } }
		public static uint DigitMapShortTimerArrayCount { get { return 0; } }
		public static string DigitMapShortTimerDescription { get { return "Digit Map Short Timer"; } } 
		public static uint DigitMapShortTimerPropertyID { get { return 412 ; } }
		/// <summary>
		/// DigitMapLongTimer runs from 10 to 100 with default 50. The short and long ranges overlap
		/// from 10 to 50, so a value in that band passes both groups' bounds. The defaults keep
		/// long above short (50 &gt; 10).
		/// </summary>
		public static uint DigitMapLongTimerMax { get { return 100; } }
		public static uint DigitMapLongTimerMin { get { return 10; } }
		public static uint DigitMapLongTimerDefault { get { return 50; } }
		public static uint DigitMapLongTimerIncrement { get { return 1; } }
		public static byte DigitMapLongTimerPrecision { get { return 1; } }
		public static bool DigitMapLongTimerReadOnly { get { return false; } }
		public static uint DigitMapLongTimerArrayCount { get { return 0; } }
		public static string DigitMapLongTimerDescription { get { return "Digit Map Long Timer"; } } 
		public static uint DigitMapLongTimerPropertyID { get { return 413 ; } }
		/// <summary>
		/// DigitMapStartTimeout runs from 100 to 5000 with default 1500 and step 1, so 0 and values
		/// below 100 fail Min.
		/// </summary>
		public static uint DigitMapStartTimeoutMax { get { return 5000; } }
		public static uint DigitMapStartTimeoutMin { get { return 100; } }
		public static uint DigitMapStartTimeoutDefault { get { return 1500; } }
		public static uint DigitMapStartTimeoutIncrement { get { return 1; } }
		public static byte DigitMapStartTimeoutPrecision { get { return 1; } }
		public static bool DigitMapStartTimeoutReadOnly { get { return false; } }
		public static uint DigitMapStartTimeoutArrayCount { get { return 0; } }
		public static string DigitMapStartTimeoutDescription { get { return "Digit Map Start Timeout"; } } 
		public static uint DigitMapStartTimeoutPropertyID { get { return 414 ; } }
		/// <summary>
		/// DebugLevel is a byte from 0 to 4. Its description names all five codes, and Default 0 is
		/// DISABLE by that list.
		/// </summary>
		public static byte DebugLevelMax { get { return 4; } }
		public static byte DebugLevelMin { get { return 0; } }
		public static byte DebugLevelDefault { get { return 0; } }
		public static byte DebugLevelIncrement { get { return 1; } }
		public static byte DebugLevelPrecision { get { return 1; } }
		public static bool DebugLevelReadOnly { get { return false; } }
		public static uint DebugLevelArrayCount { get { return 0; } }
		public static string DebugLevelDescription { get { return "DISABLE=0, DEBUG=1, INFO=2, CRITICAL=3, ERROR=4"; } } 
		public static uint DebugLevelPropertyID { get { return 415 ; } }
		/// <summary>
		/// Secondary_Enable is a bool group like ObpEnable, but its Increment is false rather than
		/// true.
		/// </summary>
		public static bool Secondary_EnableMax { get { return true; } }
		public static bool Secondary_EnableMin { get { return false; } }
		public static bool Secondary_EnableDefault { get { return false; } }
		public static bool Secondary_EnableIncrement { get { return false; } }
		public static byte Secondary_EnablePrecision { get { return 1; } }
		public static bool Secondary_EnableReadOnly { get { return false; } }
		public static uint Secondary_EnableArrayCount { get { return 0; } }
		public static string Secondary_EnableDescription { get { return "Secondary Proxy Enable"; } } 
		public static uint Secondary_EnablePropertyID { get { return 416 ; } }
		/// <summary>
		/// DialPlan is a text group with Max 1000, the largest bound among the text groups here;
		/// the others use 20, 50 or 256. Its ID 418 follows Secondary_Enable's 416, with 417 not
		/// used in this file.
		/// </summary>
		public static uint DialPlanMax { get { return 1000; } }
		public static uint DialPlanMin { get { return 0; } }
		public static string DialPlanDefault { get { return ""; } }
		public static uint DialPlanIncrement { get { return 0; } }
		public static byte DialPlanPrecision { get { return 1; } }
		public static bool DialPlanReadOnly { get { return false; } }
		public static uint DialPlanArrayCount { get { return 0; } }
		public static string DialPlanDescription { get { return "Dial Plan - temporary this may get replaced"; } } 
		public static uint DialPlanPropertyID { get { return 418 ; } }
		/// <summary>
		/// The three codec priority groups share the byte range 0 to 3 and a step of 1. Their
		/// defaults of 1, 2 and 3 are distinct, so by default no two codecs hold the same priority,
		/// and 0 is left unused.
		/// </summary>
		public static byte CodecULawPriorityMax { get { return 3; } }
		public static byte CodecULawPriorityMin { get { return 0; } }
		public static byte CodecULawPriorityDefault { get { return 1; } }
		public static byte CodecULawPriorityIncrement { get { return 1; } }
		public static byte CodecULawPriorityPrecision { get { return 1; } }
		public static bool CodecULawPriorityReadOnly { get { return false; } }
		public static uint CodecULawPriorityArrayCount { get { return 0; } }
		public static string CodecULawPriorityDescription { get { return "Codec G711.Ulaw priority"; } } 
		public static uint CodecULawPriorityPropertyID { get { return 419 ; } }
		public static byte CodecALawPriorityMax { get { return 3; } }
		public static byte CodecALawPriorityMin { get { return 0; } }
		public static byte CodecALawPriorityDefault { get { return 2; } }
		public static byte CodecALawPriorityIncrement { get { return 1; } }
		public static byte CodecALawPriorityPrecision { get { return 1; } }
		public static bool CodecALawPriorityReadOnly { get { return false; } }
		public static uint CodecALawPriorityArrayCount { get { return 0; } }
		public static string CodecALawPriorityDescription { get { return "Codec G.711 ALaw priority"; } } 
		public static uint CodecALawPriorityPropertyID { get { return 420 ; } }
		public static byte Codec722PriorityMax { get { return 3; } }
		public static byte Codec722PriorityMin { get { return 0; } }
		public static byte Codec722PriorityDefault { get { return 3; } }
		public static byte Codec722PriorityIncrement { get { return 1; } }
		public static byte Codec722PriorityPrecision { get { return 1; } }
		public static bool Codec722PriorityReadOnly { get { return false; } }
		public static uint Codec722PriorityArrayCount { get { return 0; } }
		public static string Codec722PriorityDescription { get { return "Codec G.722 Priority value"; } } 
		public static uint Codec722PriorityPropertyID { get { return 421 ; } }
		/// <summary>
		/// DtmfRelayDynamicPayload is a ushort limited to 96 to 127, the dynamic payload-type range
		/// of RTP, which gives 32 allowed values (127 - 96 + 1). The default is 101.
		/// </summary>
		public static ushort DtmfRelayDynamicPayloadMax { get { return 127; } }
		public static ushort DtmfRelayDynamicPayloadMin { get { return 96; } }
		public static ushort DtmfRelayDynamicPayloadDefault { get { return 101; } }
		public static ushort DtmfRelayDynamicPayloadIncrement { get { return 1; } }
		public static byte DtmfRelayDynamicPayloadPrecision { get { return 1; } }
		public static bool DtmfRelayDynamicPayloadReadOnly { get { return false; } }
		public static uint DtmfRelayDynamicPayloadArrayCount { get { return 0; } }
		public static string DtmfRelayDynamicPayloadDescription { get { return "Only Used when DTMF is set"; } } 
		public static uint DtmfRelayDynamicPayloadPropertyID { get { return 422 ; } }
		/// <summary>
		/// CurrentVLanIPAddress is a text group with Max 20. Its Increment is 1, where UserDomain,
		/// RegistarAddress, OutboundProxyAddress and DialPlan use 0. The description gives a
		/// dotted-quad example of the expected format.
		/// </summary>
		public static uint CurrentVLanIPAddressMax { get { return 20; } }
		public static uint CurrentVLanIPAddressMin { get { return 0; } }
		public static string CurrentVLanIPAddressDefault { get { return ""; } }
		public static uint CurrentVLanIPAddressIncrement { get { return 1; } }
		public static byte CurrentVLanIPAddressPrecision { get { return 1; } }
		public static bool CurrentVLanIPAddressReadOnly { get { return false; } }
		public static uint CurrentVLanIPAddressArrayCount { get { return 0; } }
		public static string CurrentVLanIPAddressDescription { get { return "The format will be 203.0.113.101."; } } 
		public static uint CurrentVLanIPAddressPropertyID { get { return 423 ; } }
		/// <summary>
		/// EnableSRTCP is a byte from 0 to 2. The description reserves 2 as a toggle for commands
		/// only, yet Max 2 admits it, so the bounds alone do not keep 2 out of a stored value.
		/// </summary>
		public static byte EnableSRTCPMax { get { return 2; } }
		public static byte EnableSRTCPMin { get { return 0; } }
		public static byte EnableSRTCPDefault { get { return 0; } }
		public static byte EnableSRTCPIncrement { get { return 1; } }
		public static byte EnableSRTCPPrecision { get { return 1; } }
		public static bool EnableSRTCPReadOnly { get { return false; } }
		public static uint EnableSRTCPArrayCount { get { return 0; } }
		public static string EnableSRTCPDescription { get { return "0 = off, 1 = on, 2 = toggle (used in commands only). Enable or Disable SRTP/SRTCP"; } } 
		public static uint EnableSRTCPPropertyID { get { return 424 ; } }
		/// <summary>
		/// DNSServer1 is a text group with Max 256, step 1 and a string default. Its ID is 425, the
		/// highest in this file.
		/// </summary>
		public static uint DNSServer1Max { get { return 256; } }
		public static uint DNSServer1Min { get { return 0; } }
		public static string DNSServer1Default { get { return ""; } }
		public static uint DNSServer1Increment { get { return 1; } }
		public static byte DNSServer1Precision { get { return 1; } }
		public static bool DNSServer1ReadOnly { get { return false; } }
		public static uint DNSServer1ArrayCount { get { return 0; } }
		public static string DNSServer1Description { get { return "DNSServer1 is the NAPTR DNS Server 1."; } } 
		public static uint DNSServer1PropertyID { get { return 425 ; } }
		/// <summary>
		/// DNSServer2 repeats DNSServer1's uint bounds of 0 and 256, its string default, its step
		/// and its precision.
		/// </summary>
		public static uint DNSServer2Max { get { return 256; } }
		public static uint DNSServer2Min { get { return 0; } }
		public static string DNSServer2Default { get { return ""; } }
		public static uint DNSServer2Increment { get { return 1; } }
		public static byte DNSServer2Precision { get { return 1; } }
		public static bool DNSServer2ReadOnly { get { return false; } }

		#endregion
	}

																		} // namespace WeldeNor
