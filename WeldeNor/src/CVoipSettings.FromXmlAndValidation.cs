/*
 * Reads a VoIP settings object from an XML element and checks candidate values against fixed
 * ranges. FromXml walks the root's attributes first, converting each recognised one with en-US
 * culture into its property. It then walks the child elements in document order, handing the base
 * object, the stack location and each certificate slot to their own FromXml. Unrecognised
 * attributes and elements are kept in _UnknownAttributes and _UnknownNodes, which ClearExtraNodes
 * later empties across the whole object tree. During a quiet load the _SendNotification flag is
 * off, and it is turned back on before one summary change event is raised.
 */
using System;
using System.Globalization;

using System;
using System.Net;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;
using ICSharpCode.SharpZipLib.Zip.Compression;
using WeldeNor;

namespace WeldeNor
{
	public partial class CVoipSettings : CBaseObject , INotifyPropertyChanged
		{
		/// <summary>
		/// Loads the VoIP settings from rootNode's attributes and child elements. Returns false for
		/// a null rootNode or when a child object fails to load.
		/// </summary>
		public override bool FromXml(System.Xml.Linq.XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			
			// initialize property type mapping
			Constants.InitPropertyTypeMapping();
			
			// A null rootNode returns false before anything is cleared, so the previous unknown
			// attributes and elements stay as they were.
			if (rootNode == null) return false;

			// retVal turns false only when a child FromXml fails, and the method returns at once
			// in that case. A node with attributes only, or with no recognised child elements,
			// therefore comes back true.
			bool retVal = true;
            // Starts at 0. It is set by a root XmlArrayIndex attribute and set again by each
            // certificate element before that element's slot is picked.
            uint tempXmlArrayIndex = 0;

			// Clear leftovers from an earlier load, so a reused object keeps only the unknown
			// attributes and elements of this rootNode.
			_UnknownAttributes.Clear();
			// Clearing happens after the null check and before the try block. A load that throws
			// part way keeps only the unknown items gathered from this node up to the point of
			// failure.
			_UnknownNodes.Clear();
			
			// Turning off notifications here means the many property setters below do not each
			// fire a change event during one load.
			if (!sendNotifications)
				_SendNotification = false;
			
			// No catch follows. A FormatException or OverflowException from any Convert call, or
			// an exception from a child FromXml, leaves the method. The finally block still
			// restores _SendNotification so the object does not stay silent.
			try
			{
			
			
			// get all the attributes in this Xml node
			foreach(XAttribute attr in rootNode.Attributes())
			{
				// Matching uses LocalName, so an attribute is recognised whatever namespace prefix
				// it carries.
				switch (attr.Name.LocalName)
				{
						
					// Convert.ToString on a string returns that same string, so text values are
					// stored exactly as written, with no trimming. For example, " host" keeps its
					// leading space.
					case "FQDN":
						// Blank or whitespace-only attributes are skipped, so the property keeps
						// its current value instead of being cleared. The same rule applies to
						// every case below.
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							FQDN = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					// Convert.ToByte only enforces the byte range here, so "5" and "6" both load.
					// "300" throws OverflowException and "abc" throws FormatException, and each
					// leaves FromXml through the finally block.
					case "MaxDNSServers":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							MaxDNSServers = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					// ToUInt16 accepts 0 to 65535. "70000" overflows and throws.
					case "DNSServerPort":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DNSServerPort = Convert.ToUInt16(attr.Value, new CultureInfo("en-US"));
						break;
					case "MaxDNSDomains":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							MaxDNSDomains = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					// ToUInt32 rejects negative text such as "-1" with OverflowException. Any
					// value from 0 to 4294967295 loads, including ports below 1025 that
					// IsValidStackTcpPort refuses, because FromXml does not call the validators.
					case "StackTcpPort":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							StackTcpPort = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "StackUdpPort":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							StackUdpPort = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "UserDomain":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							UserDomain = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "RegistarAddress":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							RegistarAddress = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "RegistarPort":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							RegistarPort = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "OutboundProxyAddress":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							OutboundProxyAddress = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "OutboundProxyPort":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							OutboundProxyPort = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "TransportType":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							TransportType = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					// Convert.ToBoolean accepts "true" or "false" in any letter case, with
					// surrounding spaces, so "True" loads. "1" or "yes" throws FormatException.
					// Every other boolean attribute follows the same rule.
					case "ObpEnable":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							ObpEnable = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;
					case "StackTlsPort":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							StackTlsPort = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "DtmfRelay":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DtmfRelay = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					case "RtpStartPort":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							RtpStartPort = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "RtpRange":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							RtpRange = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "SipDscpPacketTagging":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SipDscpPacketTagging = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					case "RtpDscpPacketTagging":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							RtpDscpPacketTagging = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					case "RtpVLanPriority":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							RtpVLanPriority = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					// The expiry is stored as a plain uint of seconds. A value such as 6000 loads
					// here even though IsValidRegistrationExpire_inSec rejects it.
					case "RegistrationExpire_inSec":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							RegistrationExpire_inSec = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "UnRegistrationExpire_inSec":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							UnRegistrationExpire_inSec = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					// The duration is read as plain milliseconds. "1505" loads here even though
					// the validator's 10 ms step rule rejects it.
					case "DialToneDuration_inMSec":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DialToneDuration_inMSec = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "SessionTimerRefreshByUpdate":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SessionTimerRefreshByUpdate = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;
					case "SessionTimerMinimumAllowed":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SessionTimerMinimumAllowed = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "SessionTimerSessionExpires":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SessionTimerSessionExpires = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "DigitMapShortTimer":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DigitMapShortTimer = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "DigitMapLongTimer":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DigitMapLongTimer = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "DigitMapStartTimeout":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DigitMapStartTimeout = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "DebugLevel":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DebugLevel = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					case "Secondary_Enable":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							Secondary_Enable = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;
					case "DialPlan":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DialPlan = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "CodecULawPriority":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							CodecULawPriority = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					case "CodecALawPriority":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							CodecALawPriority = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					case "Codec722Priority":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							Codec722Priority = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					case "DtmfRelayDynamicPayload":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DtmfRelayDynamicPayload = Convert.ToUInt16(attr.Value, new CultureInfo("en-US"));
						break;
					// The address is stored as text, and nothing here parses it as an IP address,
					// so a malformed string loads without error.
					case "CurrentVLanIPAddress":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							CurrentVLanIPAddress = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "EnableSRTCP":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							EnableSRTCP = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					// Each DNSServer attribute fills its own property regardless of MaxDNSServers.
					// With MaxDNSServers "2" and all five server attributes present, all five
					// properties are still set.
					case "DNSServer1":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DNSServer1 = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "DNSServer2":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DNSServer2 = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "DNSServer3":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DNSServer3 = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "DNSServer4":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DNSServer4 = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "DNSServer5":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DNSServer5 = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "DNSDomain1":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DNSDomain1 = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "DNSDomain2":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DNSDomain2 = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "DNSDomain3":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DNSDomain3 = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "DNSDomain4":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DNSDomain4 = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "DNSDomain5":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							DNSDomain5 = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					// The secondary attributes fill a separate set of properties, using the same
					// conversions as their primary counterparts.
					case "SecondaryStackTcpPort":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SecondaryStackTcpPort = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "SecondaryStackUdpPort":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SecondaryStackUdpPort = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "SecondaryUserDomain":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SecondaryUserDomain = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "SecondaryRegistarAddress":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SecondaryRegistarAddress = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "SecondaryRegistarPort":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SecondaryRegistarPort = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "SecondaryOutboundProxyAddress":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SecondaryOutboundProxyAddress = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "SecondaryOutboundProxyPort":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SecondaryOutboundProxyPort = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "SecondaryTransportType":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SecondaryTransportType = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					case "SecondaryObpEnable":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SecondaryObpEnable = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;
					case "SecondaryStackTlsPort":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							SecondaryStackTlsPort = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					case "AutoConfigOption":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							AutoConfigOption = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
						break;
					case "VoipAutoConfigEnable":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							VoipAutoConfigEnable = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;
					case "VoipAutoConfigOnBoot":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							VoipAutoConfigOnBoot = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;
					// The password text is copied into the property as written, like every other
					// string attribute.
					case "VoipAutoConfigPassword":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							VoipAutoConfigPassword = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "VoipAutoConfigUserName":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							VoipAutoConfigUserName = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "VoipAutoConfigUrl":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							VoipAutoConfigUrl = Convert.ToString(attr.Value, new CultureInfo("en-US"));
						break;
					case "EnableTls":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
							EnableTls = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
						break;
				// A root XmlArrayIndex goes into tempXmlArrayIndex rather than a property. Because
				// matching is by LocalName, two such attributes in different namespaces both land
				// here, and the later one in document order wins.
				case "XmlArrayIndex":
						if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
					    tempXmlArrayIndex = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
						break;
					// Attributes() also returns namespace declarations such as xmlns or xmlns:p.
					// Unless a declaration's local name happens to equal a case label, it lands
					// here and is kept as unknown.
					default:
						// Unrecognised attributes are kept rather than dropped, so they are not
						// lost when the object is written out again.
						_UnknownAttributes.Add(attr);
						break;
				}
			}
			
			// get all the elements in this Xml node
			foreach(XElement node in rootNode.Elements())
			{
				// Elements() returns direct children only. Deeper elements are left to the child
				// objects' own FromXml.
				switch (node.Name.LocalName)
				{
					
				// Both element names carry the base object's data. The base part is parsed when
				// its element is reached, in document order among the other child elements.
				case "BaseObject":
				case "BaseObject_BaseObject":
					// The base receives an empty name and the caller's isCopy and
					// sendNotifications flags, so its own change events follow the caller's
					// choice.
					retVal = base.FromXml(node, "", isCopy, sendNotifications);
					// A failing child stops the load at once and returns false. Elements after it
					// are not read.
					if (!retVal) return retVal;
					break;
				case "StackLocationID":
				case "StackLocationID_LocationID":
					// StackLocationID is an existing object filled in place. Nothing is rolled
					// back on a false result: attributes and earlier children already applied stay
					// applied.
					retVal = StackLocationID.FromXml(node, "", isCopy, sendNotifications);
					if (!retVal) return retVal;
					break;
				case "Certificates":
				case "Certificates_Certificate":
				    // Certificate elements carry their own XmlArrayIndex attribute, which picks
				    // the certificate slot to fill. This replaces any index read from the root's
				    // attributes, so each certificate element goes into its own slot.
				    tempXmlArrayIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));					
	        		// The index is cast to int and picks an existing certificate, which is filled
	        		// in place. Each certificate element must carry an XmlArrayIndex attribute
	        		// with no namespace. Without it, FirstOrDefault yields null and reading Value
	        		// throws. An index outside the list throws before FromXml is called.
	        		retVal = Certificates[(int)tempXmlArrayIndex].FromXml(node, "",isCopy, sendNotifications);
					if (!retVal) return retVal;
					break;
					default:
						// Unrecognised child elements are kept for the same reason as unknown
						// attributes.
						_UnknownNodes.Add(node);
						break;
				}
			}
			
			}
			finally
			{
				// This runs on normal exit, on exceptions and on the early returns for a failed
				// child. Those early returns skip the summary event below, so a failed quiet load
				// switches notifications back on without announcing any change.
				if (!sendNotifications)
					_SendNotification = true;
			}
			
			// While loading with notifications off, no per-property change events are raised. Once
			// parsing is done, they are switched back on and a single "CVoipSettings" change is
			// raised for the whole load.
			if (!sendNotifications)
			{
				// Setting the flag here keeps notifications on for the OnPropertyChanged call that
				// follows.
				_SendNotification = true;
				// The event name is the class name rather than a property name, so listeners see
				// one change for the whole object instead of one per attribute.
				OnPropertyChanged("CVoipSettings");
			}
			
			// Reaching this line means every child returned true. Bad attribute text shows up as
			// an exception, not as false.
			return retVal;
		}

		/// <summary>
		/// Drops the unknown attributes and elements kept by FromXml, at this level and in every
		/// child object. The certificate list is expected to hold at least seven entries, slots 0
		/// to 6.
		/// </summary>
		public override void ClearExtraNodes()
		{
			// Only the kept unknown items are removed. Loaded property values are untouched.
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			StackLocationID.ClearExtraNodes();
			// Slots are cleared by fixed index. Entries past index 6 keep their unknown items, and
			// a list shorter than seven throws when the first absent index is reached.
			Certificates[0].ClearExtraNodes();
			Certificates[1].ClearExtraNodes();
			Certificates[2].ClearExtraNodes();
			Certificates[3].ClearExtraNodes();
			Certificates[4].ClearExtraNodes();
			Certificates[5].ClearExtraNodes();
			Certificates[6].ClearExtraNodes();
		}

		
			// Valid Value Ranges
			
			
			protected static bool IsValidFQDN(string fqdn)
			{
				  // retval starts true and only a failed check turns it false. Every validator
				  // below follows this shape.
				  bool retval = true;
				  
			// A null value fails but an empty string passes. Up to 80 characters are allowed.
			if (fqdn == null || fqdn.Length < 0 || fqdn.Length > 80)
			{
				// For example, an 81-character name fails and an 80-character one passes.
				retval = false;
			}
				
				
				  return retval;
			}

			
			/// <summary>
			/// For example, 0 and 5 pass and 6 fails. The value arrives as a byte, so it can never
			/// be below 0.
			/// </summary>
			protected static bool IsValidMaxDNSServers(byte maxdnsservers)
			{
				  bool retval = true;
				  // Allowed range is 0 to 5. This matches the five DNSServer1 to DNSServer5
				  // attributes.
				  if (maxdnsservers < 0 || maxdnsservers > 5)
			{
				retval = false;
			}
			else if (maxdnsservers % 1 != 0)
			{
				if (maxdnsservers != 5)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			protected static bool IsValidDNSServerPort(ushort dnsserverport)
			{
				  bool retval = true;
				  // The bounds cover the whole ushort range, so every DNS server port value
				  // passes.
				  if (dnsserverport < 0 || dnsserverport > 65535)
			{
				retval = false;
			}
			else if (dnsserverport % 1 != 0)
			{
				if (dnsserverport != 65535)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// For example, 0 and 5 pass and 6 fails, the same as IsValidMaxDNSServers.
			/// </summary>
			protected static bool IsValidMaxDNSDomains(byte maxdnsdomains)
			{
				  bool retval = true;
				  // Allowed range is 0 to 5. This matches the five DNSDomain1 to DNSDomain5
				  // attributes.
				  if (maxdnsdomains < 0 || maxdnsdomains > 5)
			{
				retval = false;
			}
			else if (maxdnsdomains % 1 != 0)
			{
				if (maxdnsdomains != 5)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// For example, 1024 fails, 1025 and 65535 pass, and 65536 fails even though a uint can
			/// hold it.
			/// </summary>
			protected static bool IsValidStackTcpPort(uint stacktcpport)
			{
				  bool retval = true;
				  // Ports must be 1025 to 65535 inclusive, which leaves out 0 to 1024. The same
				  // bounds apply to the UDP, TLS, registrar, outbound proxy and RTP start ports.
				  if (stacktcpport < 1025 || stacktcpport > 65535)
			{
				retval = false;
			}
			else if ((stacktcpport - 1025) % 1 != 0)
			{
				if (stacktcpport != 65535)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// Uses the same 1025 to 65535 window as IsValidStackTcpPort, so 5060 passes and 80
			/// fails.
			/// </summary>
			protected static bool IsValidStackUdpPort(uint stackudpport)
			{
				  bool retval = true;
				  if (stackudpport < 1025 || stackudpport > 65535)
			{
				retval = false;
			}
			else if ((stackudpport - 1025) % 1 != 0)
			{
				if (stackudpport != 65535)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// For example, a 50-character domain passes and a 51-character one fails.
			/// </summary>
			protected static bool IsValidUserDomain(string userdomain)
			{
				  bool retval = true;
				  
			// A null value fails but an empty string passes. Up to 50 characters are allowed. The
			// registrar address and outbound proxy address use the same limit.
			if (userdomain == null || userdomain.Length < 0 || userdomain.Length > 50)
			{
				retval = false;
			}
				
				
				  return retval;
			}

			
			/// <summary>
			/// Applies the same null and 50-character rule as IsValidUserDomain.
			/// </summary>
			protected static bool IsValidRegistarAddress(string registaraddress)
			{
				  bool retval = true;
				  
			if (registaraddress == null || registaraddress.Length < 0 || registaraddress.Length > 50)
			{
				retval = false;
			}
				
				
				  return retval;
			}

			
			/// <summary>
			/// Uses the same 1025 to 65535 window as the stack ports.
			/// </summary>
			protected static bool IsValidRegistarPort(uint registarport)
			{
				  bool retval = true;
				  if (registarport < 1025 || registarport > 65535)
			{
				retval = false;
			}
			else if ((registarport - 1025) % 1 != 0)
			{
				if (registarport != 65535)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// Applies the same null and 50-character rule as the registrar address.
			/// </summary>
			protected static bool IsValidOutboundProxyAddress(string outboundproxyaddress)
			{
				  bool retval = true;
				  
			if (outboundproxyaddress == null || outboundproxyaddress.Length < 0 || outboundproxyaddress.Length > 50)
			{
				retval = false;
			}
				
				
				  return retval;
			}

			
			/// <summary>
			/// Uses the same 1025 to 65535 window, so 1024 fails and 8080 passes.
			/// </summary>
			protected static bool IsValidOutboundProxyPort(uint outboundproxyport)
			{
				  bool retval = true;
				  if (outboundproxyport < 1025 || outboundproxyport > 65535)
			{
				retval = false;
			}
			else if ((outboundproxyport - 1025) % 1 != 0)
			{
				if (outboundproxyport != 65535)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// For example, 3 passes and 4 fails.
			/// </summary>
			protected static bool IsValidTransportType(byte transporttype)
			{
				  bool retval = true;
				  // Only the values 0 to 3 are accepted.
				  if (transporttype < 0 || transporttype > 3)
			{
				retval = false;
			}
			else if (transporttype % 1 != 0)
			{
				if (transporttype != 3)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// Every input returns true. The inner test is reached only when obpenable is false,
			/// and there true == obpenable does not hold.
			/// </summary>
			protected static bool IsValidObpEnable(bool obpenable)
			{
				  bool retval = true;
				  
			if (false == obpenable )
			{
				if (true == obpenable )
				{
					retval = false;
				}
			}
				
				
				  return retval;
			}

			
			/// <summary>
			/// Uses the same 1025 to 65535 window as the other stack ports.
			/// </summary>
			protected static bool IsValidStackTlsPort(uint stacktlsport)
			{
				  bool retval = true;
				  if (stacktlsport < 1025 || stacktlsport > 65535)
			{
				retval = false;
			}
			else if ((stacktlsport - 1025) % 1 != 0)
			{
				if (stacktlsport != 65535)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// For example, 0 and 3 pass and 4 fails.
			/// </summary>
			protected static bool IsValidDtmfRelay(byte dtmfrelay)
			{
				  bool retval = true;
				  // Only the values 0 to 3 are accepted.
				  if (dtmfrelay < 0 || dtmfrelay > 3)
			{
				retval = false;
			}
			else if (dtmfrelay % 1 != 0)
			{
				if (dtmfrelay != 3)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// The start port is checked alone against the 1025 to 65535 window, without adding
			/// RtpRange. So 65530 passes here even with a range of 100.
			/// </summary>
			protected static bool IsValidRtpStartPort(uint rtpstartport)
			{
				  bool retval = true;
				  if (rtpstartport < 1025 || rtpstartport > 65535)
			{
				retval = false;
			}
			else if ((rtpstartport - 1025) % 1 != 0)
			{
				if (rtpstartport != 65535)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			protected static bool IsValidRtpRange(uint rtprange)
			{
				  bool retval = true;
				  // Allowed range is 10 to 5000 ports. With RtpStartPort 10000 and RtpRange 100,
				  // the span would be 10000 to 10099.
				  if (rtprange < 10 || rtprange > 5000)
			{
				retval = false;
			}
			else if ((rtprange - 10) % 1 != 0)
			{
				if (rtprange != 5000)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// For example, 46 passes and 64 fails.
			/// </summary>
			protected static bool IsValidSipDscpPacketTagging(byte sipdscppackettagging)
			{
				  bool retval = true;
				  // A DSCP value is a 6-bit field, so 0 to 63 covers every code point.
				  if (sipdscppackettagging < 0 || sipdscppackettagging > 63)
			{
				retval = false;
			}
			else if (sipdscppackettagging % 1 != 0)
			{
				if (sipdscppackettagging != 63)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// Uses the same 0 to 63 bounds as the SIP tagging check.
			/// </summary>
			protected static bool IsValidRtpDscpPacketTagging(byte rtpdscppackettagging)
			{
				  bool retval = true;
				  if (rtpdscppackettagging < 0 || rtpdscppackettagging > 63)
			{
				retval = false;
			}
			else if (rtpdscppackettagging % 1 != 0)
			{
				if (rtpdscppackettagging != 63)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// For example, 5 passes and 8 fails.
			/// </summary>
			protected static bool IsValidRtpVLanPriority(uint rtpvlanpriority)
			{
				  bool retval = true;
				  // A VLAN priority is the 3-bit 802.1Q priority field, so only 0 to 7 are
				  // allowed.
				  if (rtpvlanpriority < 0 || rtpvlanpriority > 7)
			{
				retval = false;
			}
			else if (rtpvlanpriority % 1 != 0)
			{
				if (rtpvlanpriority != 7)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// For example, 3600 passes and 5001 fails.
			/// </summary>
			protected static bool IsValidRegistrationExpire_inSec(uint registrationexpire_insec)
			{
				  bool retval = true;
				  // Allowed range is 0 to 5000 seconds. Zero is included.
				  if (registrationexpire_insec < 0 || registrationexpire_insec > 5000)
			{
				retval = false;
			}
			else if (registrationexpire_insec % 1 != 0)
			{
				if (registrationexpire_insec != 5000)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// For example, 499 fails, and 500 and 10000 pass.
			/// </summary>
			protected static bool IsValidUnRegistrationExpire_inSec(uint unregistrationexpire_insec)
			{
				  bool retval = true;
				  // Allowed range is 500 to 10000 seconds. Values below 500 fail, unlike the
				  // registration expiry, which allows 0.
				  if (unregistrationexpire_insec < 500 || unregistrationexpire_insec > 10000)
			{
				retval = false;
			}
			else if ((unregistrationexpire_insec - 500) % 1 != 0)
			{
				if (unregistrationexpire_insec != 10000)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// For example, 120000 passes as the upper bound and 120010 fails.
			/// </summary>
			protected static bool IsValidDialToneDuration_inMSec(uint dialtoneduration_inmsec)
			{
				  bool retval = true;
				  // Allowed range is 0 to 120000 ms, in steps of 10 ms. For example, 1500 passes
				  // and 1505 fails.
				  if (dialtoneduration_inmsec < 0 || dialtoneduration_inmsec > 120000)
			{
				retval = false;
			}
			else if (dialtoneduration_inmsec % 10 != 0)
			{
				if (dialtoneduration_inmsec != 120000)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// As with IsValidObpEnable, both true and false return true.
			/// </summary>
			protected static bool IsValidSessionTimerRefreshByUpdate(bool sessiontimerrefreshbyupdate)
			{
				  bool retval = true;
				  
			if (false == sessiontimerrefreshbyupdate )
			{
				if (true == sessiontimerrefreshbyupdate )
				{
					retval = false;
				}
			}
				
				
				  return retval;
			}

			
			/// <summary>
			/// For example, 1800 passes and 262141 fails.
			/// </summary>
			protected static bool IsValidSessionTimerMinimumAllowed(uint sessiontimerminimumallowed)
			{
				  bool retval = true;
				  // Allowed range is 0 to 262140. The session expiry uses the same bounds.
				  if (sessiontimerminimumallowed < 0 || sessiontimerminimumallowed > 262140)
			{
				retval = false;
			}
			else if (sessiontimerminimumallowed % 1 != 0)
			{
				if (sessiontimerminimumallowed != 262140)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

			
			/// <summary>
			/// For example, 262140 passes and 262141 fails, the same bounds as the minimum-allowed
			/// check.
			/// </summary>
			protected static bool IsValidSessionTimerSessionExpires(uint sessiontimersessionexpires)
			{
				  bool retval = true;
				  if (sessiontimersessionexpires < 0 || sessiontimersessionexpires > 262140)
			{
				retval = false;
			}
			else if (sessiontimersessionexpires % 1 != 0)
			{
				if (sessiontimersessionexpires != 262140)
				{
					retval = false;
				}
			}
			
				
				
				  return retval;
			}

}
}
