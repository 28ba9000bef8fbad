/*
 * Exposes the VoIP settings in two ways: as values looked up by name, and as one XML element added
 * under a caller's node. GetObjectProperty matches a name string against a fixed list and returns
 * the value of that setting as an object. ToXml builds a fresh element and lets the base class
 * write into it first. It then sets one attribute per scalar setting, copies back the attributes
 * and child elements kept in _UnknownAttributes and _UnknownNodes, and adds StackLocationID and
 * the Certificates slots as nested elements. The finished element joins the root only after every
 * step succeeds.
 */
using System;
using System.Xml.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Principal;

namespace WeldeNor
{
    public partial class CVoipSettings : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Looks up a setting by its exact name, so "FQDN" returns the FQDN value while "fqdn" does
        /// not match. Value-type results come back boxed, so callers must cast them back. Adding a
        /// setting means adding a case here and, if it should be written out, a matching line in
        /// ToXml.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            // The string switch compares names case-sensitively. The case labels are the same
            // strings ToXml uses for attribute or child element names, so a name read from the XML
            // output can be passed straight back in here.
            switch (name)
            {
                case "FQDN":
                    return (FQDN);
                case "MaxDNSServers":
                    return (MaxDNSServers);
                case "DNSServerPort":
                    return (DNSServerPort);
                case "MaxDNSDomains":
                    return (MaxDNSDomains);
                case "StackTcpPort":
                    return (StackTcpPort);
                case "StackUdpPort":
                    return (StackUdpPort);
                case "UserDomain":
                    return (UserDomain);
                case "RegistarAddress":
                    return (RegistarAddress);
                case "RegistarPort":
                    return (RegistarPort);
                case "OutboundProxyAddress":
                    return (OutboundProxyAddress);
                case "OutboundProxyPort":
                    return (OutboundProxyPort);
                case "TransportType":
                    return (TransportType);
                case "ObpEnable":
                    return (ObpEnable);
                case "StackTlsPort":
                    return (StackTlsPort);
                case "DtmfRelay":
                    return (DtmfRelay);
                case "RtpStartPort":
                    return (RtpStartPort);
                case "RtpRange":
                    return (RtpRange);
                case "SipDscpPacketTagging":
                    return (SipDscpPacketTagging);
                case "RtpDscpPacketTagging":
                    return (RtpDscpPacketTagging);
                case "RtpVLanPriority":
                    return (RtpVLanPriority);
                case "RegistrationExpire_inSec":
                    return (RegistrationExpire_inSec);
                case "UnRegistrationExpire_inSec":
                    return (UnRegistrationExpire_inSec);
                case "DialToneDuration_inMSec":
                    return (DialToneDuration_inMSec);
                case "SessionTimerRefreshByUpdate":
                    return (SessionTimerRefreshByUpdate);
                case "SessionTimerMinimumAllowed":
                    return (SessionTimerMinimumAllowed);
                case "SessionTimerSessionExpires":
                    return (SessionTimerSessionExpires);
                case "DigitMapShortTimer":
                    return (DigitMapShortTimer);
                case "DigitMapLongTimer":
                    return (DigitMapLongTimer);
                case "DigitMapStartTimeout":
                    return (DigitMapStartTimeout);
                case "DebugLevel":
                    return (DebugLevel);
                case "Secondary_Enable":
                    return (Secondary_Enable);
                case "DialPlan":
                    return (DialPlan);
                case "CodecULawPriority":
                    return (CodecULawPriority);
                case "CodecALawPriority":
                    return (CodecALawPriority);
                case "Codec722Priority":
                    return (Codec722Priority);
                case "DtmfRelayDynamicPayload":
                    return (DtmfRelayDynamicPayload);
                case "CurrentVLanIPAddress":
                    return (CurrentVLanIPAddress);
                case "EnableSRTCP":
                    return (EnableSRTCP);
                case "DNSServer1":
                    return (DNSServer1);
                case "DNSServer2":
                    return (DNSServer2);
                case "DNSServer3":
                    return (DNSServer3);
                case "DNSServer4":
                    return (DNSServer4);
                case "DNSServer5":
                    return (DNSServer5);
                case "DNSDomain1":
                    return (DNSDomain1);
                case "DNSDomain2":
                    return (DNSDomain2);
                case "DNSDomain3":
                    return (DNSDomain3);
                case "DNSDomain4":
                    return (DNSDomain4);
                case "DNSDomain5":
                    return (DNSDomain5);
                case "SecondaryStackTcpPort":
                    return (SecondaryStackTcpPort);
                case "SecondaryStackUdpPort":
                    return (SecondaryStackUdpPort);
                case "SecondaryUserDomain":
                    return (SecondaryUserDomain);
                case "SecondaryRegistarAddress":
                    return (SecondaryRegistarAddress);
                case "SecondaryRegistarPort":
                    return (SecondaryRegistarPort);
                case "SecondaryOutboundProxyAddress":
                    return (SecondaryOutboundProxyAddress);
                case "SecondaryOutboundProxyPort":
                    return (SecondaryOutboundProxyPort);
                case "SecondaryTransportType":
                    return (SecondaryTransportType);
                case "SecondaryObpEnable":
                    return (SecondaryObpEnable);
                case "SecondaryStackTlsPort":
                    return (SecondaryStackTlsPort);
                case "AutoConfigOption":
                    return (AutoConfigOption);
                case "VoipAutoConfigEnable":
                    return (VoipAutoConfigEnable);
                case "VoipAutoConfigOnBoot":
                    return (VoipAutoConfigOnBoot);
                case "VoipAutoConfigPassword":
                    return (VoipAutoConfigPassword);
                case "VoipAutoConfigUserName":
                    return (VoipAutoConfigUserName);
                case "VoipAutoConfigUrl":
                    return (VoipAutoConfigUrl);
                case "EnableTls":
                    return (EnableTls);
                case "StackLocationID":
                    return (StackLocationID);
                // This returns the whole Certificates collection, not one entry; ToXml is the code
                // that walks its slots one by one.
                case "Certificates":
                    return (Certificates);
                default:                    
                    // Any name not listed above goes to the base class, so settings the base class
                    // defines are still reachable through this one override.
                    return (base.GetObjectProperty(name));
            }
        }
                
        
        
        /// <summary>
        /// Adds one element for these settings under rootNode and returns true, or returns false
        /// without touching rootNode. rootNode is passed by ref but is only added to, never
        /// replaced. name becomes a prefix on the element name, and index is recorded as an
        /// attribute.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null root gives false right away, before anything is built.
            if (rootNode == null)
            {
                return(false);
            }
            
            // Each path through the method assigns success before it returns: a base or child
            // result, false from the catch, or the last child result when the end is reached.
            bool            success;


            try
            {
                XElement       xe;
                // An empty or null name gives an element called "VoipSettings"; a name of "Line2"
                // gives "Line2_VoipSettings".
                xe = new XElement(string.IsNullOrEmpty(name) ? "VoipSettings" : name + "_VoipSettings");
                // The index is written even when it is the default 0, so every element produced
                // here carries an XmlArrayIndex attribute.
                xe.SetAttributeValue("XmlArrayIndex", index);            
            
                // The base class writes into the new element before any setting here is added.
                // Since SetAttributeValue replaces an attribute with the same name, a setting
                // below overwrites any base attribute it shares a name with.
                success = base.ToXml(ref xe);
                if(!success)
                {
                    // The new element has not been added to rootNode yet, so a base failure leaves
                    // the caller's tree unchanged.
                    return(success);
                }              
            
                // SetAttributeValue formats each value the way LINQ to XML does, so a bool is
                // written as lowercase true or false and numbers are written without culture
                // formatting. A null value removes the attribute instead of writing an empty one,
                // so a null string setting produces no attribute at all.
                xe.SetAttributeValue("FQDN", FQDN);
                 
                xe.SetAttributeValue("MaxDNSServers", MaxDNSServers);
                 
                xe.SetAttributeValue("DNSServerPort", DNSServerPort);
                 
                xe.SetAttributeValue("MaxDNSDomains", MaxDNSDomains);
                 
                xe.SetAttributeValue("StackTcpPort", StackTcpPort);
                 
                xe.SetAttributeValue("StackUdpPort", StackUdpPort);
                 
                xe.SetAttributeValue("UserDomain", UserDomain);
                 
                xe.SetAttributeValue("RegistarAddress", RegistarAddress);
                 
                xe.SetAttributeValue("RegistarPort", RegistarPort);
                 
                xe.SetAttributeValue("OutboundProxyAddress", OutboundProxyAddress);
                 
                xe.SetAttributeValue("OutboundProxyPort", OutboundProxyPort);
                 
                xe.SetAttributeValue("TransportType", TransportType);
                 
                xe.SetAttributeValue("ObpEnable", ObpEnable);
                 
                xe.SetAttributeValue("StackTlsPort", StackTlsPort);
                 
                xe.SetAttributeValue("DtmfRelay", DtmfRelay);
                 
                xe.SetAttributeValue("RtpStartPort", RtpStartPort);
                 
                xe.SetAttributeValue("RtpRange", RtpRange);
                 
                xe.SetAttributeValue("SipDscpPacketTagging", SipDscpPacketTagging);
                 
                xe.SetAttributeValue("RtpDscpPacketTagging", RtpDscpPacketTagging);
                 
                xe.SetAttributeValue("RtpVLanPriority", RtpVLanPriority);
                 
                xe.SetAttributeValue("RegistrationExpire_inSec", RegistrationExpire_inSec);
                 
                xe.SetAttributeValue("UnRegistrationExpire_inSec", UnRegistrationExpire_inSec);
                 
                xe.SetAttributeValue("DialToneDuration_inMSec", DialToneDuration_inMSec);
                 
                xe.SetAttributeValue("SessionTimerRefreshByUpdate", SessionTimerRefreshByUpdate);
                 
                xe.SetAttributeValue("SessionTimerMinimumAllowed", SessionTimerMinimumAllowed);
                 
                xe.SetAttributeValue("SessionTimerSessionExpires", SessionTimerSessionExpires);
                 
                xe.SetAttributeValue("DigitMapShortTimer", DigitMapShortTimer);
                 
                xe.SetAttributeValue("DigitMapLongTimer", DigitMapLongTimer);
                 
                xe.SetAttributeValue("DigitMapStartTimeout", DigitMapStartTimeout);
                 
                xe.SetAttributeValue("DebugLevel", DebugLevel);
                 
                xe.SetAttributeValue("Secondary_Enable", Secondary_Enable);
                 
                xe.SetAttributeValue("DialPlan", DialPlan);
                 
                xe.SetAttributeValue("CodecULawPriority", CodecULawPriority);
                 
                xe.SetAttributeValue("CodecALawPriority", CodecALawPriority);
                 
                xe.SetAttributeValue("Codec722Priority", Codec722Priority);
                 
                xe.SetAttributeValue("DtmfRelayDynamicPayload", DtmfRelayDynamicPayload);
                 
                xe.SetAttributeValue("CurrentVLanIPAddress", CurrentVLanIPAddress);
                 
                xe.SetAttributeValue("EnableSRTCP", EnableSRTCP);
                 
                xe.SetAttributeValue("DNSServer1", DNSServer1);
                 
                xe.SetAttributeValue("DNSServer2", DNSServer2);
                 
                xe.SetAttributeValue("DNSServer3", DNSServer3);
                 
                xe.SetAttributeValue("DNSServer4", DNSServer4);
                 
                xe.SetAttributeValue("DNSServer5", DNSServer5);
                 
                xe.SetAttributeValue("DNSDomain1", DNSDomain1);
                 
                xe.SetAttributeValue("DNSDomain2", DNSDomain2);
                 
                xe.SetAttributeValue("DNSDomain3", DNSDomain3);
                 
                xe.SetAttributeValue("DNSDomain4", DNSDomain4);
                 
                xe.SetAttributeValue("DNSDomain5", DNSDomain5);
                 
                xe.SetAttributeValue("SecondaryStackTcpPort", SecondaryStackTcpPort);
                 
                xe.SetAttributeValue("SecondaryStackUdpPort", SecondaryStackUdpPort);
                 
                xe.SetAttributeValue("SecondaryUserDomain", SecondaryUserDomain);
                 
                xe.SetAttributeValue("SecondaryRegistarAddress", SecondaryRegistarAddress);
                 
                xe.SetAttributeValue("SecondaryRegistarPort", SecondaryRegistarPort);
                 
                xe.SetAttributeValue("SecondaryOutboundProxyAddress", SecondaryOutboundProxyAddress);
                 
                xe.SetAttributeValue("SecondaryOutboundProxyPort", SecondaryOutboundProxyPort);
                 
                xe.SetAttributeValue("SecondaryTransportType", SecondaryTransportType);
                 
                xe.SetAttributeValue("SecondaryObpEnable", SecondaryObpEnable);
                 
                xe.SetAttributeValue("SecondaryStackTlsPort", SecondaryStackTlsPort);
                 
                xe.SetAttributeValue("AutoConfigOption", AutoConfigOption);
                 
                xe.SetAttributeValue("VoipAutoConfigEnable", VoipAutoConfigEnable);
                 
                xe.SetAttributeValue("VoipAutoConfigOnBoot", VoipAutoConfigOnBoot);
                 
                xe.SetAttributeValue("VoipAutoConfigPassword", VoipAutoConfigPassword);
                 
                xe.SetAttributeValue("VoipAutoConfigUserName", VoipAutoConfigUserName);
                 
                xe.SetAttributeValue("VoipAutoConfigUrl", VoipAutoConfigUrl);
                 
                xe.SetAttributeValue("EnableTls", EnableTls);
                
                // Attributes kept from earlier input are written back after the known settings.
                // Because SetAttributeValue replaces by name, a stored attribute with the same
                // name as a known setting would override the value written above.
                foreach (XAttribute xa in _UnknownAttributes)
                {
                    xe.SetAttributeValue(xa.Name, xa.Value);
                }
                
                //add any objects
                if (StackLocationID != null)
                {
                    // StackLocationID is written only when present, as a child element named from
                    // "StackLocationID" with the default index of 0. If it fails, the partly built
                    // element is dropped and rootNode stays unchanged.
                    success = StackLocationID.ToXml(ref xe, "StackLocationID");
                    if(!success)
                    {
                        return(success);
                    }    
                }
                
                // Slots 0 through 6 are each checked separately, so an empty slot is skipped and
                // writing goes on with the next one instead of stopping.
                if (Certificates[0] != null)
                {
                    // The slot number is passed as the index, not a running count. With slots 0
                    // and 2 filled and slot 1 null, the two calls receive 0 and 2, so the gap
                    // stays visible in the output.
                    success = Certificates[0].ToXml(ref xe, "Certificates", 0);
                    if(!success)
                    {
                        // Earlier certificate elements were added only to the unattached element,
                        // so returning here still leaves the caller's tree exactly as it was.
                        return(success);
                    }    
                }
                
                if (Certificates[1] != null)
                {
                    success = Certificates[1].ToXml(ref xe, "Certificates", 1);
                    if(!success)
                    {
                        return(success);
                    }    
                }
                
                if (Certificates[2] != null)
                {
                    success = Certificates[2].ToXml(ref xe, "Certificates", 2);
                    if(!success)
                    {
                        return(success);
                    }    
                }
                
                if (Certificates[3] != null)
                {
                    success = Certificates[3].ToXml(ref xe, "Certificates", 3);
                    if(!success)
                    {
                        return(success);
                    }    
                }
                
                if (Certificates[4] != null)
                {
                    success = Certificates[4].ToXml(ref xe, "Certificates", 4);
                    if(!success)
                    {
                        return(success);
                    }    
                }
                
                if (Certificates[5] != null)
                {
                    success = Certificates[5].ToXml(ref xe, "Certificates", 5);
                    if(!success)
                    {
                        return(success);
                    }    
                }
                
                if (Certificates[6] != null)
                {
                    success = Certificates[6].ToXml(ref xe, "Certificates", 6);
                    if(!success)
                    {
                        return(success);
                    }    
                }
                
                // Stored unknown child elements go after all known children. This loop is the last
                // step before the element is attached to rootNode, so anything that throws up to
                // this point means rootNode never receives it. LINQ to XML adds a copy of an
                // element that already has a parent, rather than moving it.
                foreach (XElement xb in _UnknownNodes)
                {
                    xe.Add(xb);
                }
                //now add new element it to the passed root
                rootNode.Add(xe);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is turned into a false result; other exceptions still
                // reach the caller. Either way, if the throw came before the element was attached,
                // rootNode gets nothing.
                success = false;
            }

            // Reaching this point after the try block returns true only if the last child write
            // succeeded; when no child was written, the value is still the base class result.
            return(success);
        }
    }    
}
