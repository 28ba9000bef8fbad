/*
 * Provides static metadata for the DNS, secondary-stack, auto-configuration and TLS settings of
 * CVoipSettings: range, default, step, precision, read-only flag, array count, description text
 * and numeric property ID. It also holds the two instance methods that reset or copy the whole
 * settings object. SetDefaultValues calls the base reset, assigns a literal to every setting, then
 * resets StackLocationID and the seven certificate slots, creating any slot that is null.
 * SetValues copies every setting from another CVoipSettings after the base copy and then delegates
 * to the nested objects. The reset literals are written separately from the static ...Default
 * members.
 */
using WeldeNor;
using System;

namespace WeldeNor
{
    public partial class CVoipSettings : CBaseObject, System.ComponentModel.INotifyPropertyChanged 
    {
        /// DNSServer2;Array Members
        /// DNSServer2;
        public static uint DNSServer2ArrayCount { get { return (uint)(0); } }

        /// DNSServer2;
        public static string DNSServer2Description { get { return "DNSServer2 is the NAPTR DNS Server 2."; } }

        /// DNSServer2;
        public static uint DNSServer2PropertyID { get { return (uint)(426); } }

        /// DNSServer3;Properties
        /// DNSServer3;
        public static uint DNSServer3Max { get { return (uint)(256); } }
        /// DNSServer3;
        public static uint DNSServer3Min { get { return (uint)(0); } }
        /// DNSServer3;
        public static string DNSServer3Default { get { return ""; } }
        /// DNSServer3;
        public static uint DNSServer3Increment { get { return (uint)(1); } }
        /// DNSServer3;
        public static byte DNSServer3Precision { get { return (byte)(1); } }
        /// DNSServer3;
        public static bool DNSServer3ReadOnly { get { return false; } }
        /// DNSServer3;Array Members
        /// DNSServer3;
        public static uint DNSServer3ArrayCount { get { return (uint)(0); } }

        /// DNSServer3;
        public static string DNSServer3Description { get { return "DNSServer3 is the NAPTR DNS Server 3."; } }

        /// DNSServer3;
        public static uint DNSServer3PropertyID { get { return (uint)(427); } }

        /// DNSServer4;Properties
        /// DNSServer4;
        public static uint DNSServer4Max { get { return (uint)(256); } }
        /// DNSServer4;
        public static uint DNSServer4Min { get { return (uint)(0); } }
        /// DNSServer4;
        public static string DNSServer4Default { get { return ""; } }
        /// DNSServer4;
        public static uint DNSServer4Increment { get { return (uint)(1); } }
        /// DNSServer4;
        public static byte DNSServer4Precision { get { return (byte)(1); } }
        /// DNSServer4;
        public static bool DNSServer4ReadOnly { get { return false; } }
        /// DNSServer4;Array Members
        /// DNSServer4;
        public static uint DNSServer4ArrayCount { get { return (uint)(0); } }

        /// DNSServer4;
        public static string DNSServer4Description { get { return "DNSServer4 is the NAPTR DNS Server 4."; } }

        /// DNSServer4;
        public static uint DNSServer4PropertyID { get { return (uint)(428); } }

        /// DNSServer5;Properties
        /// DNSServer5;
        public static uint DNSServer5Max { get { return (uint)(256); } }
        /// DNSServer5;
        public static uint DNSServer5Min { get { return (uint)(0); } }
        /// DNSServer5;
        public static string DNSServer5Default { get { return ""; } }
        /// DNSServer5;
        public static uint DNSServer5Increment { get { return (uint)(1); } }
        /// DNSServer5;
        public static byte DNSServer5Precision { get { return (byte)(1); } }
        /// DNSServer5;
        public static bool DNSServer5ReadOnly { get { return false; } }
        /// DNSServer5;Array Members
        /// DNSServer5;
        public static uint DNSServer5ArrayCount { get { return (uint)(0); } }

        /// DNSServer5;
        public static string DNSServer5Description { get { return "DNSServer5 is the NAPTR DNS Server 5."; } }

        /// DNSServer5;
        public static uint DNSServer5PropertyID { get { return (uint)(429); } }

        /// DNSDomain1;Properties
        /// DNSDomain1;
        public static uint DNSDomain1Max { get { return (uint)(256); } }
        /// DNSDomain1;
        public static uint DNSDomain1Min { get { return (uint)(0); } }
        /// DNSDomain1;
        public static string DNSDomain1Default { get { return ""; } }
        /// DNSDomain1;
        public static uint DNSDomain1Increment { get { return (uint)(1); } }
        /// DNSDomain1;
        public static byte DNSDomain1Precision { get { return (byte)(1); } }
        /// DNSDomain1;
        public static bool DNSDomain1ReadOnly { get { return false; } }
        /// DNSDomain1;Array Members
        /// DNSDomain1;
        public static uint DNSDomain1ArrayCount { get { return (uint)(0); } }

        /// DNSDomain1;
        public static string DNSDomain1Description { get { return "DNSDomain1 is the NAPTR DNS Domain 1."; } }

        /// DNSDomain1;
        public static uint DNSDomain1PropertyID { get { return (uint)(430); } }

        /// DNSDomain2;Properties
        /// DNSDomain2;
        public static uint DNSDomain2Max { get { return (uint)(256); } }
        /// DNSDomain2;
        public static uint DNSDomain2Min { get { return (uint)(0); } }
        /// DNSDomain2;
        public static string DNSDomain2Default { get { return ""; } }
        /// DNSDomain2;
        public static uint DNSDomain2Increment { get { return (uint)(1); } }
        /// DNSDomain2;
        public static byte DNSDomain2Precision { get { return (byte)(1); } }
        /// DNSDomain2;
        public static bool DNSDomain2ReadOnly { get { return false; } }
        /// DNSDomain2;Array Members
        /// DNSDomain2;
        public static uint DNSDomain2ArrayCount { get { return (uint)(0); } }

        /// DNSDomain2;
        public static string DNSDomain2Description { get { return "DNSDomain2 is the NAPTR DNS Domain 2."; } }

        /// DNSDomain2;
        public static uint DNSDomain2PropertyID { get { return (uint)(431); } }

        /// DNSDomain3;Properties
        /// DNSDomain3;
        public static uint DNSDomain3Max { get { return (uint)(256); } }
        /// DNSDomain3;
        public static uint DNSDomain3Min { get { return (uint)(0); } }
        /// DNSDomain3;
        public static string DNSDomain3Default { get { return ""; } }
        /// DNSDomain3;
        public static uint DNSDomain3Increment { get { return (uint)(1); } }
        /// DNSDomain3;
        public static byte DNSDomain3Precision { get { return (byte)(1); } }
        /// DNSDomain3;
        public static bool DNSDomain3ReadOnly { get { return false; } }
        /// DNSDomain3;Array Members
        /// DNSDomain3;
        public static uint DNSDomain3ArrayCount { get { return (uint)(0); } }

        /// DNSDomain3;
        public static string DNSDomain3Description { get { return "DNSDomain3 is the NAPTR DNS Domain 3."; } }

        /// DNSDomain3;
        public static uint DNSDomain3PropertyID { get { return (uint)(432); } }

        /// DNSDomain4;Properties
        /// DNSDomain4;
        public static uint DNSDomain4Max { get { return (uint)(256); } }
        /// DNSDomain4;
        public static uint DNSDomain4Min { get { return (uint)(0); } }
        /// DNSDomain4;
        public static string DNSDomain4Default { get { return ""; } }
        /// DNSDomain4;
        public static uint DNSDomain4Increment { get { return (uint)(1); } }
        /// DNSDomain4;
        public static byte DNSDomain4Precision { get { return (byte)(1); } }
        /// DNSDomain4;
        public static bool DNSDomain4ReadOnly { get { return false; } }
        /// DNSDomain4;Array Members
        /// DNSDomain4;
        public static uint DNSDomain4ArrayCount { get { return (uint)(0); } }

        /// DNSDomain4;
        public static string DNSDomain4Description { get { return "DNSDomain4 is the NAPTR DNS Domain 4."; } }

        /// DNSDomain4;
        public static uint DNSDomain4PropertyID { get { return (uint)(433); } }

        /// DNSDomain5;Properties
        /// DNSDomain5;
        public static uint DNSDomain5Max { get { return (uint)(256); } }
        /// DNSDomain5;
        public static uint DNSDomain5Min { get { return (uint)(0); } }
        /// DNSDomain5;
        public static string DNSDomain5Default { get { return ""; } }
        /// DNSDomain5;
        public static uint DNSDomain5Increment { get { return (uint)(1); } }
        /// DNSDomain5;
        public static byte DNSDomain5Precision { get { return (byte)(1); } }
        /// DNSDomain5;
        public static bool DNSDomain5ReadOnly { get { return false; } }
        /// DNSDomain5;Array Members
        /// DNSDomain5;
        public static uint DNSDomain5ArrayCount { get { return (uint)(0); } }

        /// DNSDomain5;
        public static string DNSDomain5Description { get { return "DNSDomain5 is the NAPTR DNS Domain 5."; } }

        /// DNSDomain5;
        public static uint DNSDomain5PropertyID { get { return (uint)(434); } }

        /// SecondaryStackTcpPort;Properties
        /// SecondaryStackTcpPort;
        public static uint SecondaryStackTcpPortMax { get { return (uint)(65535); } }
        /// SecondaryStackTcpPort;
        public static uint SecondaryStackTcpPortMin { get { return (uint)(1025); } }
        /// SecondaryStackTcpPort;
        public static uint SecondaryStackTcpPortDefault { get { return (uint)(5060); } }
        /// SecondaryStackTcpPort;
        public static uint SecondaryStackTcpPortIncrement { get { return (uint)(1); } }
        /// SecondaryStackTcpPort;
        public static byte SecondaryStackTcpPortPrecision { get { return (byte)(1); } }
        /// SecondaryStackTcpPort;
        public static bool SecondaryStackTcpPortReadOnly { get { return false; } }
        /// SecondaryStackTcpPort;Array Members
        /// SecondaryStackTcpPort;
        public static uint SecondaryStackTcpPortArrayCount { get { return (uint)(0); } }

        /// SecondaryStackTcpPort;
        public static string SecondaryStackTcpPortDescription { get { return "TCP Port Number"; } }

        /// SecondaryStackTcpPort;
        public static uint SecondaryStackTcpPortPropertyID { get { return (uint)(498); } }

        /// SecondaryStackUdpPort;Properties
        /// SecondaryStackUdpPort;
        public static uint SecondaryStackUdpPortMax { get { return (uint)(65535); } }
        /// SecondaryStackUdpPort;
        public static uint SecondaryStackUdpPortMin { get { return (uint)(1025); } }
        /// SecondaryStackUdpPort;
        public static uint SecondaryStackUdpPortDefault { get { return (uint)(5060); } }
        /// SecondaryStackUdpPort;
        public static uint SecondaryStackUdpPortIncrement { get { return (uint)(1); } }
        /// SecondaryStackUdpPort;
        public static byte SecondaryStackUdpPortPrecision { get { return (byte)(1); } }
        /// SecondaryStackUdpPort;
        public static bool SecondaryStackUdpPortReadOnly { get { return false; } }
        /// SecondaryStackUdpPort;Array Members
        /// SecondaryStackUdpPort;
        public static uint SecondaryStackUdpPortArrayCount { get { return (uint)(0); } }

        /// SecondaryStackUdpPort;
        public static string SecondaryStackUdpPortDescription { get { return "UDP Port Number"; } }

        /// SecondaryStackUdpPort;
        public static uint SecondaryStackUdpPortPropertyID { get { return (uint)(499); } }

        /// SecondaryUserDomain;Properties
        /// SecondaryUserDomain;
        public static uint SecondaryUserDomainMax { get { return (uint)(50); } }
        /// SecondaryUserDomain;
        public static uint SecondaryUserDomainMin { get { return (uint)(0); } }
        /// SecondaryUserDomain;
        public static string SecondaryUserDomainDefault { get { return ""; } }
        /// SecondaryUserDomain;
        public static uint SecondaryUserDomainIncrement { get { return (uint)(0); } }
        /// SecondaryUserDomain;
        public static byte SecondaryUserDomainPrecision { get { return (byte)(1); } }
        /// SecondaryUserDomain;
        public static bool SecondaryUserDomainReadOnly { get { return false; } }
        /// SecondaryUserDomain;Array Members
        /// SecondaryUserDomain;
        public static uint SecondaryUserDomainArrayCount { get { return (uint)(0); } }

        /// SecondaryUserDomain;
        public static string SecondaryUserDomainDescription { get { return "User Domain Name"; } }

        /// SecondaryUserDomain;
        public static uint SecondaryUserDomainPropertyID { get { return (uint)(500); } }

        /// SecondaryRegistarAddress;Properties
        /// SecondaryRegistarAddress;
        public static uint SecondaryRegistarAddressMax { get { return (uint)(50); } }
        /// SecondaryRegistarAddress;
        public static uint SecondaryRegistarAddressMin { get { return (uint)(0); } }
        /// SecondaryRegistarAddress;
        public static string SecondaryRegistarAddressDefault { get { return ""; } }
        /// SecondaryRegistarAddress;
        public static uint SecondaryRegistarAddressIncrement { get { return (uint)(0); } }
        /// SecondaryRegistarAddress;
        public static byte SecondaryRegistarAddressPrecision { get { return (byte)(1); } }
        /// SecondaryRegistarAddress;
        public static bool SecondaryRegistarAddressReadOnly { get { return false; } }
        /// SecondaryRegistarAddress;Array Members
        /// SecondaryRegistarAddress;
        public static uint SecondaryRegistarAddressArrayCount { get { return (uint)(0); } }

        /// SecondaryRegistarAddress;
        public static string SecondaryRegistarAddressDescription { get { return "Registrar Address"; } }

        /// SecondaryRegistarAddress;
        public static uint SecondaryRegistarAddressPropertyID { get { return (uint)(501); } }

        /// SecondaryRegistarPort;Properties
        /// SecondaryRegistarPort;
        public static uint SecondaryRegistarPortMax { get { return (uint)(65535); } }
        /// SecondaryRegistarPort;
        public static uint SecondaryRegistarPortMin { get { return (uint)(1025); } }
        /// SecondaryRegistarPort;
        public static uint SecondaryRegistarPortDefault { get { return (uint)(5060); } }
        /// SecondaryRegistarPort;
        public static uint SecondaryRegistarPortIncrement { get { return (uint)(1); } }
        /// SecondaryRegistarPort;
        public static byte SecondaryRegistarPortPrecision { get { return (byte)(1); } }
        /// SecondaryRegistarPort;
        public static bool SecondaryRegistarPortReadOnly { get { return false; } }
        /// SecondaryRegistarPort;Array Members
        /// SecondaryRegistarPort;
        public static uint SecondaryRegistarPortArrayCount { get { return (uint)(0); } }

        /// SecondaryRegistarPort;
        public static string SecondaryRegistarPortDescription { get { return "Registrar Port"; } }

        /// SecondaryRegistarPort;
        public static uint SecondaryRegistarPortPropertyID { get { return (uint)(502); } }

        /// SecondaryOutboundProxyAddress;Properties
        /// SecondaryOutboundProxyAddress;
        public static uint SecondaryOutboundProxyAddressMax { get { return (uint)(50); } }
        /// SecondaryOutboundProxyAddress;
        public static uint SecondaryOutboundProxyAddressMin { get { return (uint)(0); } }
        /// SecondaryOutboundProxyAddress;
        public static string SecondaryOutboundProxyAddressDefault { get { return ""; } }
        /// SecondaryOutboundProxyAddress;
        public static uint SecondaryOutboundProxyAddressIncrement { get { return (uint)(0); } }
        /// SecondaryOutboundProxyAddress;
        public static byte SecondaryOutboundProxyAddressPrecision { get { return (byte)(1); } }
        /// SecondaryOutboundProxyAddress;
        public static bool SecondaryOutboundProxyAddressReadOnly { get { return false; } }
        /// SecondaryOutboundProxyAddress;Array Members
        /// SecondaryOutboundProxyAddress;
        public static uint SecondaryOutboundProxyAddressArrayCount { get { return (uint)(0); } }

        /// SecondaryOutboundProxyAddress;
        public static string SecondaryOutboundProxyAddressDescription { get { return "Outbound Proxy Address"; } }

        /// SecondaryOutboundProxyAddress;
        public static uint SecondaryOutboundProxyAddressPropertyID { get { return (uint)(503); } }

        /// SecondaryOutboundProxyPort;Properties
        /// SecondaryOutboundProxyPort;
        public static uint SecondaryOutboundProxyPortMax { get { return (uint)(65535); } }
        /// SecondaryOutboundProxyPort;
        public static uint SecondaryOutboundProxyPortMin { get { return (uint)(1025); } }
        /// SecondaryOutboundProxyPort;
        public static uint SecondaryOutboundProxyPortDefault { get { return (uint)(5060); } }
        /// SecondaryOutboundProxyPort;
        public static uint SecondaryOutboundProxyPortIncrement { get { return (uint)(1); } }
        /// SecondaryOutboundProxyPort;
        public static byte SecondaryOutboundProxyPortPrecision { get { return (byte)(1); } }
        /// SecondaryOutboundProxyPort;
        public static bool SecondaryOutboundProxyPortReadOnly { get { return false; } }
        /// SecondaryOutboundProxyPort;Array Members
        /// SecondaryOutboundProxyPort;
        public static uint SecondaryOutboundProxyPortArrayCount { get { return (uint)(0); } }

        /// SecondaryOutboundProxyPort;
        public static string SecondaryOutboundProxyPortDescription { get { return "Outbound Proxy Port"; } }

        /// SecondaryOutboundProxyPort;
        public static uint SecondaryOutboundProxyPortPropertyID { get { return (uint)(504); } }

        /// SecondaryTransportType;Properties
        /// SecondaryTransportType;
        public static byte SecondaryTransportTypeMax { get { return (byte)(3); } }
        /// SecondaryTransportType;
        public static byte SecondaryTransportTypeMin { get { return (byte)(0); } }
        /// SecondaryTransportType;
        public static byte SecondaryTransportTypeDefault { get { return (byte)(0); } }
        /// SecondaryTransportType;
        public static byte SecondaryTransportTypeIncrement { get { return (byte)(1); } }
        /// SecondaryTransportType;
        public static byte SecondaryTransportTypePrecision { get { return (byte)(1); } }
        /// SecondaryTransportType;
        public static bool SecondaryTransportTypeReadOnly { get { return false; } }
        /// SecondaryTransportType;Array Members
        /// SecondaryTransportType;
        public static uint SecondaryTransportTypeArrayCount { get { return (uint)(0); } }

        /// SecondaryTransportType;
        public static string SecondaryTransportTypeDescription { get { return "UDP=0, TCP=1, TLS= 2, NAPTR=3"; } }

        /// SecondaryTransportType;
        public static uint SecondaryTransportTypePropertyID { get { return (uint)(505); } }

        /// SecondaryObpEnable;Properties
        /// SecondaryObpEnable;
        public static bool SecondaryObpEnableMax { get { return true; } }
        /// SecondaryObpEnable;
        public static bool SecondaryObpEnableMin { get { return false; } }
        /// SecondaryObpEnable;
        public static bool SecondaryObpEnableDefault { get { return false; } }
        /// SecondaryObpEnable;
        public static bool SecondaryObpEnableIncrement { get { return true; } }
        /// SecondaryObpEnable;
        public static byte SecondaryObpEnablePrecision { get { return (byte)(1); } }
        /// SecondaryObpEnable;
        public static bool SecondaryObpEnableReadOnly { get { return false; } }
        /// SecondaryObpEnable;Array Members
        /// SecondaryObpEnable;
        public static uint SecondaryObpEnableArrayCount { get { return (uint)(0); } }

        /// SecondaryObpEnable;
        public static string SecondaryObpEnableDescription { get { return "OBP Enable"; } }

        /// SecondaryObpEnable;
        public static uint SecondaryObpEnablePropertyID { get { return (uint)(506); } }

        /// SecondaryStackTlsPort;Properties
        /// SecondaryStackTlsPort;
        public static uint SecondaryStackTlsPortMax { get { return (uint)(65535); } }
        /// SecondaryStackTlsPort;
        public static uint SecondaryStackTlsPortMin { get { return (uint)(1025); } }
        /// SecondaryStackTlsPort;
        public static uint SecondaryStackTlsPortDefault { get { return (uint)(5061); } }
        /// SecondaryStackTlsPort;
        public static uint SecondaryStackTlsPortIncrement { get { return (uint)(1); } }
        /// SecondaryStackTlsPort;
        public static byte SecondaryStackTlsPortPrecision { get { return (byte)(1); } }
        /// SecondaryStackTlsPort;
        public static bool SecondaryStackTlsPortReadOnly { get { return false; } }
        /// SecondaryStackTlsPort;Array Members
        /// SecondaryStackTlsPort;
        public static uint SecondaryStackTlsPortArrayCount { get { return (uint)(0); } }

        /// SecondaryStackTlsPort;
        public static string SecondaryStackTlsPortDescription { get { return "TLS Port Number"; } }

        /// SecondaryStackTlsPort;
        public static uint SecondaryStackTlsPortPropertyID { get { return (uint)(507); } }

        /// AutoConfigOption;Properties
        /// AutoConfigOption;
        public static byte AutoConfigOptionMax { get { return (byte)(67); } }
        /// AutoConfigOption;
        public static byte AutoConfigOptionMin { get { return (byte)(0); } }
        /// AutoConfigOption;
        public static byte AutoConfigOptionDefault { get { return (byte)(0); } }
        /// AutoConfigOption;
        public static byte AutoConfigOptionIncrement { get { return (byte)(1); } }
        /// AutoConfigOption;
        public static byte AutoConfigOptionPrecision { get { return (byte)(1); } }
        /// AutoConfigOption;
        public static bool AutoConfigOptionReadOnly { get { return false; } }
        /// AutoConfigOption;Array Members
        /// AutoConfigOption;
        public static uint AutoConfigOptionArrayCount { get { return (uint)(0); } }

        /// AutoConfigOption;
        public static string AutoConfigOptionDescription { get { return "AutoConfigOption will state the option of how to do auto config. Valid values are 0, 66, 67"; } }

        /// AutoConfigOption;
        public static uint AutoConfigOptionPropertyID { get { return (uint)(515); } }

        /// VoipAutoConfigEnable;Properties
        /// VoipAutoConfigEnable;
        public static bool VoipAutoConfigEnableMax { get { return true; } }
        /// VoipAutoConfigEnable;
        public static bool VoipAutoConfigEnableMin { get { return false; } }
        /// VoipAutoConfigEnable;
        public static bool VoipAutoConfigEnableDefault { get { return false; } }
        /// VoipAutoConfigEnable;
        public static bool VoipAutoConfigEnableIncrement { get { return true; } }
        /// VoipAutoConfigEnable;
        public static byte VoipAutoConfigEnablePrecision { get { return (byte)(1); } }
        /// VoipAutoConfigEnable;
        public static bool VoipAutoConfigEnableReadOnly { get { return false; } }
        /// VoipAutoConfigEnable;Array Members
        /// VoipAutoConfigEnable;
        public static uint VoipAutoConfigEnableArrayCount { get { return (uint)(0); } }

        /// VoipAutoConfigEnable;
        public static string VoipAutoConfigEnableDescription { get { return "VoipAutoConfigEnable will enable the voip auto configuration"; } }

        /// VoipAutoConfigEnable;
        public static uint VoipAutoConfigEnablePropertyID { get { return (uint)(518); } }

        /// VoipAutoConfigOnBoot;Properties
        /// VoipAutoConfigOnBoot;
        public static bool VoipAutoConfigOnBootMax { get { return true; } }
        /// VoipAutoConfigOnBoot;
        public static bool VoipAutoConfigOnBootMin { get { return false; } }
        /// VoipAutoConfigOnBoot;
        public static bool VoipAutoConfigOnBootDefault { get { return false; } }
        /// VoipAutoConfigOnBoot;
        public static bool VoipAutoConfigOnBootIncrement { get { return true; } }
        /// VoipAutoConfigOnBoot;
        public static byte VoipAutoConfigOnBootPrecision { get { return (byte)(1); } }
        /// VoipAutoConfigOnBoot;
        public static bool VoipAutoConfigOnBootReadOnly { get { return false; } }
        /// VoipAutoConfigOnBoot;Array Members
        /// VoipAutoConfigOnBoot;
        public static uint VoipAutoConfigOnBootArrayCount { get { return (uint)(0); } }

        /// VoipAutoConfigOnBoot;
        public static string VoipAutoConfigOnBootDescription { get { return "VoipAutoConfigOnBoot will tell the box to run auto config on boot up."; } }

        /// VoipAutoConfigOnBoot;
        public static uint VoipAutoConfigOnBootPropertyID { get { return (uint)(521); } }

        /// VoipAutoConfigPassword;Properties
        /// VoipAutoConfigPassword;
        public static uint VoipAutoConfigPasswordMax { get { return (uint)(256); } }
        /// VoipAutoConfigPassword;
        public static uint VoipAutoConfigPasswordMin { get { return (uint)(0); } }
        /// VoipAutoConfigPassword;
        public static string VoipAutoConfigPasswordDefault { get { return ""; } }
        /// VoipAutoConfigPassword;
        public static uint VoipAutoConfigPasswordIncrement { get { return (uint)(1); } }
        /// VoipAutoConfigPassword;
        public static byte VoipAutoConfigPasswordPrecision { get { return (byte)(1); } }
        /// VoipAutoConfigPassword;
        public static bool VoipAutoConfigPasswordReadOnly { get { return false; } }
        /// VoipAutoConfigPassword;Array Members
        /// VoipAutoConfigPassword;
        public static uint VoipAutoConfigPasswordArrayCount { get { return (uint)(0); } }

        /// VoipAutoConfigPassword;
        public static string VoipAutoConfigPasswordDescription { get { return "VoipAutoConfigPassword stores the password for the auto config settings"; } }

        /// VoipAutoConfigPassword;
        public static uint VoipAutoConfigPasswordPropertyID { get { return (uint)(520); } }

        /// VoipAutoConfigUserName;Properties
        /// VoipAutoConfigUserName;
        public static uint VoipAutoConfigUserNameMax { get { return (uint)(256); } }
        /// VoipAutoConfigUserName;
        public static uint VoipAutoConfigUserNameMin { get { return (uint)(0); } }
        /// VoipAutoConfigUserName;
        public static string VoipAutoConfigUserNameDefault { get { return ""; } }
        /// VoipAutoConfigUserName;
        public static uint VoipAutoConfigUserNameIncrement { get { return (uint)(1); } }
        /// VoipAutoConfigUserName;
        public static byte VoipAutoConfigUserNamePrecision { get { return (byte)(1); } }
        /// VoipAutoConfigUserName;
        public static bool VoipAutoConfigUserNameReadOnly { get { return false; } }
        /// VoipAutoConfigUserName;Array Members
        /// VoipAutoConfigUserName;
        public static uint VoipAutoConfigUserNameArrayCount { get { return (uint)(0); } }

        /// VoipAutoConfigUserName;
        public static string VoipAutoConfigUserNameDescription { get { return "VoipAutoConfigUserName stores the user name for the auto config settings"; } }

        /// VoipAutoConfigUserName;
        public static uint VoipAutoConfigUserNamePropertyID { get { return (uint)(519); } }

        /// VoipAutoConfigUrl;Properties
        /// VoipAutoConfigUrl;
        public static uint VoipAutoConfigUrlMax { get { return (uint)(80); } }
        /// VoipAutoConfigUrl;
        public static uint VoipAutoConfigUrlMin { get { return (uint)(0); } }
        /// VoipAutoConfigUrl;
        public static string VoipAutoConfigUrlDefault { get { return ""; } }
        /// VoipAutoConfigUrl;
        public static uint VoipAutoConfigUrlIncrement { get { return (uint)(1); } }
        /// VoipAutoConfigUrl;
        public static byte VoipAutoConfigUrlPrecision { get { return (byte)(1); } }
        /// VoipAutoConfigUrl;
        public static bool VoipAutoConfigUrlReadOnly { get { return false; } }
        /// VoipAutoConfigUrl;Array Members
        /// VoipAutoConfigUrl;
        public static uint VoipAutoConfigUrlArrayCount { get { return (uint)(0); } }

        /// VoipAutoConfigUrl;
        public static string VoipAutoConfigUrlDescription { get { return "VoipAutoConfigUrl will set the fully qualified domain name."; } }

        /// VoipAutoConfigUrl;
        public static uint VoipAutoConfigUrlPropertyID { get { return (uint)(525); } }

        /// EnableTls;Properties
        /// EnableTls;
        public static bool EnableTlsMax { get { return true; } }
        /// EnableTls;
        public static bool EnableTlsMin { get { return false; } }
        /// EnableTls;
        public static bool EnableTlsDefault { get { return false; } }
        /// EnableTls;
        public static bool EnableTlsIncrement { get { return true; } }
        /// EnableTls;
        public static byte EnableTlsPrecision { get { return (byte)(1); } }
        /// EnableTls;
        public static bool EnableTlsReadOnly { get { return false; } }
        /// EnableTls;Array Members
        /// EnableTls;
        public static uint EnableTlsArrayCount { get { return (uint)(0); } }

        /// EnableTls;
        public static string EnableTlsDescription { get { return "EnableTls will state whether or not to Enable the TLS certificates."; } }

        /// EnableTls;
        public static uint EnableTlsPropertyID { get { return (uint)(66355); } }

        /// <summary>
        /// Returns the object to its default state in a fixed order: the base class first, then
        /// every scalar and string setting, then the nested StackLocationID, then certificate slots
        /// 0 to 6. The values are literals rather than reads of the static ...Default members. For
        /// settings that have both, such as SecondaryStackTlsPort (5061 in both places) or
        /// SecondaryRegistarPort (5060), keeping them equal takes an edit in both places. Every
        /// string setting here resets to the empty string, not null, so code reading one right
        /// after a reset gets a non-null value.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Runs before any assignment below, so the base class resets its own members first. If
            // a line further down writes a member that the base also touches, the value from this
            // method is the one that remains. Moving this call to the end of the method would
            // reverse that, letting the base reset win for any member written at both levels.
            base.SetDefaultValues();

            /// FQDN;
            this.FQDN = "";

            /// MaxDNSServers;
            this.MaxDNSServers = 0;

            /// DNSServerPort;
            this.DNSServerPort = 0;

            /// MaxDNSDomains;
            this.MaxDNSDomains = 0;

            /// StackTcpPort;
            this.StackTcpPort = 5060;

            /// StackUdpPort;
            this.StackUdpPort = 5060;

            /// UserDomain;
            this.UserDomain = "";

            /// RegistarAddress;
            this.RegistarAddress = "";

            /// RegistarPort;
            this.RegistarPort = 5060;

            /// OutboundProxyAddress;
            this.OutboundProxyAddress = "";

            /// OutboundProxyPort;
            this.OutboundProxyPort = 5060;

            /// TransportType;
            this.TransportType = 0;

            /// ObpEnable;
            this.ObpEnable = false;

            /// StackTlsPort;
            this.StackTlsPort = 5061;

            /// DtmfRelay;
            this.DtmfRelay = 3;

            /// RtpStartPort;
            this.RtpStartPort = 30000;

            /// RtpRange;
            this.RtpRange = 200;

            /// SipDscpPacketTagging;
            this.SipDscpPacketTagging = 24;

            /// RtpDscpPacketTagging;
            this.RtpDscpPacketTagging = 46;

            /// RtpVLanPriority;
            this.RtpVLanPriority = 0;

            /// RegistrationExpire_inSec;
            this.RegistrationExpire_inSec = 3600;

            /// UnRegistrationExpire_inSec;
            this.UnRegistrationExpire_inSec = 2000;

            /// DialToneDuration_inMSec;
            this.DialToneDuration_inMSec = 60000;

            /// SessionTimerRefreshByUpdate;
            this.SessionTimerRefreshByUpdate = false;

            /// SessionTimerMinimumAllowed;
            this.SessionTimerMinimumAllowed = 90;

            /// SessionTimerSessionExpires;
            this.SessionTimerSessionExpires = 1800;

            /// DigitMapShortTimer;
            this.DigitMapShortTimer = 10;

            /// DigitMapLongTimer;
            this.DigitMapLongTimer = 50;

            /// DigitMapStartTimeout;
            this.DigitMapStartTimeout = 1500;

            /// DebugLevel;
            this.DebugLevel = 0;

            /// Secondary_Enable;
            this.Secondary_Enable = false;

            /// DialPlan;
            this.DialPlan = "";

            /// CodecULawPriority;
            this.CodecULawPriority = 1;

            /// CodecALawPriority;
            this.CodecALawPriority = 2;

            /// Codec722Priority;
            this.Codec722Priority = 3;

            /// DtmfRelayDynamicPayload;
            this.DtmfRelayDynamicPayload = 101;

            /// CurrentVLanIPAddress;
            this.CurrentVLanIPAddress = "";

            /// EnableSRTCP;
            this.EnableSRTCP = 0;

            /// DNSServer1;
            this.DNSServer1 = "";

            /// DNSServer2;
            this.DNSServer2 = "";

            /// DNSServer3;
            this.DNSServer3 = "";

            /// DNSServer4;
            this.DNSServer4 = "";

            /// DNSServer5;
            this.DNSServer5 = "";

            /// DNSDomain1;
            this.DNSDomain1 = "";

            /// DNSDomain2;
            this.DNSDomain2 = "";

            /// DNSDomain3;
            this.DNSDomain3 = "";

            /// DNSDomain4;
            this.DNSDomain4 = "";

            /// DNSDomain5;
            this.DNSDomain5 = "";

            /// SecondaryStackTcpPort;
            this.SecondaryStackTcpPort = 5060;

            /// SecondaryStackUdpPort;
            this.SecondaryStackUdpPort = 5060;

            /// SecondaryUserDomain;
            this.SecondaryUserDomain = "";

            /// SecondaryRegistarAddress;
            this.SecondaryRegistarAddress = "";

            /// SecondaryRegistarPort;
            this.SecondaryRegistarPort = 5060;

            /// SecondaryOutboundProxyAddress;
            this.SecondaryOutboundProxyAddress = "";

            /// SecondaryOutboundProxyPort;
            this.SecondaryOutboundProxyPort = 5060;

            /// SecondaryTransportType;
            this.SecondaryTransportType = 0;

            /// SecondaryObpEnable;
            this.SecondaryObpEnable = false;

            /// SecondaryStackTlsPort;
            this.SecondaryStackTlsPort = 5061;

            /// AutoConfigOption;
            this.AutoConfigOption = 0;

            /// VoipAutoConfigEnable;
            this.VoipAutoConfigEnable = false;

            /// VoipAutoConfigOnBoot;
            this.VoipAutoConfigOnBoot = false;

            /// VoipAutoConfigPassword;
            this.VoipAutoConfigPassword = "";

            /// VoipAutoConfigUserName;
            this.VoipAutoConfigUserName = "";

            /// VoipAutoConfigUrl;
            this.VoipAutoConfigUrl = "";

            /// EnableTls;
            this.EnableTls = false;

            {
                // StackLocationID is neither checked for null nor created here, unlike the
                // certificate slots below. It must therefore already reference an object when
                // SetDefaultValues runs, or this call throws NullReferenceException. The existing
                // instance is reset in place rather than replaced, so any other code holding the
                // same reference sees the default values as well.
                StackLocationID.SetDefaultValues();

            }

            {
                // The certificate array is dereferenced directly, so it must exist with at least
                // seven elements; a null array, or one shorter than the highest index used below,
                // makes the indexing throw. An empty slot gets a fresh CCertificate. After this
                // method every slot from 0 to 6 therefore holds an object, which SetValues relies
                // on because it indexes the certificates with no null check.
                if (_Certificates[0] == null)
                    _Certificates[0] = new CCertificate();
                // Resets the certificate whether it was just created on the line above or was
                // already present. A reused instance keeps its identity, so references to it held
                // elsewhere stay valid and now see the default contents rather than its previous
                // data.
                _Certificates[0].SetDefaultValues();
                // Set after the certificate's own reset, so slot 0 ends with ObjectIndex 0
                // whatever that reset does. If CCertificate.SetDefaultValues assigns ObjectIndex,
                // putting this line before the reset would leave the reset's value in place
                // instead of the slot position.
                _Certificates[0].ObjectIndex = 0;
            }

            {
                // Same pattern as slot 0, written out per index rather than looped: check, create
                // if null, reset, then stamp the index. Because each slot is its own block, adding
                // an eighth certificate needs a new block here and a matching copy line in
                // SetValues. The array must also be long enough for the new index.
                if (_Certificates[1] == null)
                    _Certificates[1] = new CCertificate();
                // If slot 1 already held a certificate with custom contents, this call returns
                // those contents to CCertificate's defaults, but the same object stays in
                // _Certificates[1]. Nothing here replaces an existing instance.
                _Certificates[1].SetDefaultValues();
                // ObjectIndex follows the array position, so slot 1 gets 1. An instance that sits
                // in this slot with some other index value is renumbered to 1 here.
                _Certificates[1].ObjectIndex = 1;
            }

            {
                // Slot 2 is filled lazily like the others. Only a null entry is replaced, so this
                // method never swaps a certificate already in the slot for a new object; it only
                // creates one where none exists.
                if (_Certificates[2] == null)
                    _Certificates[2] = new CCertificate();
                // Resets slot 2's contents. The values it receives are decided inside
                // CCertificate.SetDefaultValues, not in this class, so changing certificate
                // defaults means editing that class rather than these blocks.
                _Certificates[2].SetDefaultValues();
                // Stamps 2 after the reset, keeping each slot's ObjectIndex equal to its array
                // position, the same rule as every other block in this method.
                _Certificates[2].ObjectIndex = 2;
            }

            {
                // Slot 3 follows the same create-if-null step. Without it, a null slot would make
                // the next line throw NullReferenceException and stop the reset partway, leaving
                // slots 4 to 6 untouched.
                if (_Certificates[3] == null)
                    _Certificates[3] = new CCertificate();
                // Reset of slot 3; a newly created certificate and a reused one end in the same
                // default state, so callers cannot tell which case occurred from the contents
                // alone.
                _Certificates[3].SetDefaultValues();
                // Slot 3 receives index 3. Traced over the blocks so far, the slots now hold
                // ObjectIndex values 0, 1, 2, 3 in array order.
                _Certificates[3].ObjectIndex = 3;
            }

            {
                // Slot 4 is checked on its own, so a null slot 4 does not depend on slots 0 to 3
                // having been null or not; each slot is decided separately.
                if (_Certificates[4] == null)
                    _Certificates[4] = new CCertificate();
                // Reset of slot 4 to CCertificate's defaults, keeping the existing object if there
                // was one.
                _Certificates[4].SetDefaultValues();
                // Slot 4 gets ObjectIndex 4, stamped after the reset as in every block here.
                _Certificates[4].ObjectIndex = 4;
            }

            {
                // Slot 5 uses the same null test; any non-null value, even one holding stale data
                // from an earlier copy, is kept and reset in place rather than recreated.
                if (_Certificates[5] == null)
                    _Certificates[5] = new CCertificate();
                // Returns slot 5's contents to defaults. This is where values brought in by an
                // earlier SetValues call are discarded for this slot.
                _Certificates[5].SetDefaultValues();
                // Slot 5 gets ObjectIndex 5.
                _Certificates[5].ObjectIndex = 5;
            }

            {
                // The last slot handled. Index 6 is the highest touched, so the reset covers
                // exactly seven certificates, 0 through 6, matching the seven copy lines in
                // SetValues. Any array element from 7 upward would be left untouched by this
                // method.
                if (_Certificates[6] == null)
                    _Certificates[6] = new CCertificate();
                // Final certificate reset. Once it returns, the only work left in the method is
                // stamping this slot's index.
                _Certificates[6].SetDefaultValues();
                // After this line, all seven slots hold objects whose ObjectIndex values run 0, 1,
                // 2, 3, 4, 5, 6 in array order, and every scalar and string setting holds its
                // literal default.
                _Certificates[6].ObjectIndex = 6;
            }

        }

        /// <summary>
        /// Copies the full instance state of another settings object into this one while keeping
        /// this object's identity and its existing nested StackLocationID and certificate
        /// instances. The order is the type guard, the base copy, each scalar and string setting,
        /// then the nested objects. Only instance settings are copied; the static metadata belongs
        /// to the type and needs no copy. Strings are assigned by reference, which is harmless
        /// because .NET strings are immutable: a later change on either object replaces its
        /// reference rather than altering shared text.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            // The 'as' test yields null both for a null argument and for an object of an unrelated
            // type. Either case returns at once, leaving this object unchanged, raising no
            // exception and skipping even the base copy. An instance of a class derived from
            // CVoipSettings passes the test and is copied through its CVoipSettings members only.
            if ((obj == null) || ((obj as CVoipSettings) == null))
                return;

            // The guard above ensures this cast cannot throw InvalidCastException, so the direct
            // cast and the 'as' test agree on which objects reach this point.
            CVoipSettings src = (CVoipSettings)obj;
            // The base copy runs before this class's fields, the same order SetDefaultValues uses.
            // If a member is written at both levels, it ends with the value assigned below rather
            // than the base's.
            base.SetValues(src);
            /// FQDN;
            this.FQDN = src.FQDN;

            /// MaxDNSServers;
            this.MaxDNSServers = src.MaxDNSServers;

            /// DNSServerPort;
            this.DNSServerPort = src.DNSServerPort;

            /// MaxDNSDomains;
            this.MaxDNSDomains = src.MaxDNSDomains;

            /// StackTcpPort;
            this.StackTcpPort = src.StackTcpPort;

            /// StackUdpPort;
            this.StackUdpPort = src.StackUdpPort;

            /// UserDomain;
            this.UserDomain = src.UserDomain;

            /// RegistarAddress;
            this.RegistarAddress = src.RegistarAddress;

            /// RegistarPort;
            this.RegistarPort = src.RegistarPort;

            /// OutboundProxyAddress;
            this.OutboundProxyAddress = src.OutboundProxyAddress;

            /// OutboundProxyPort;
            this.OutboundProxyPort = src.OutboundProxyPort;

            /// TransportType;
            this.TransportType = src.TransportType;

            /// ObpEnable;
            this.ObpEnable = src.ObpEnable;

            /// StackTlsPort;
            this.StackTlsPort = src.StackTlsPort;

            /// DtmfRelay;
            this.DtmfRelay = src.DtmfRelay;

            /// RtpStartPort;
            this.RtpStartPort = src.RtpStartPort;

            /// RtpRange;
            this.RtpRange = src.RtpRange;

            /// SipDscpPacketTagging;
            this.SipDscpPacketTagging = src.SipDscpPacketTagging;

            /// RtpDscpPacketTagging;
            this.RtpDscpPacketTagging = src.RtpDscpPacketTagging;

            /// RtpVLanPriority;
            this.RtpVLanPriority = src.RtpVLanPriority;

            /// RegistrationExpire_inSec;
            this.RegistrationExpire_inSec = src.RegistrationExpire_inSec;

            /// UnRegistrationExpire_inSec;
            this.UnRegistrationExpire_inSec = src.UnRegistrationExpire_inSec;

            /// DialToneDuration_inMSec;
            this.DialToneDuration_inMSec = src.DialToneDuration_inMSec;

            /// SessionTimerRefreshByUpdate;
            this.SessionTimerRefreshByUpdate = src.SessionTimerRefreshByUpdate;

            /// SessionTimerMinimumAllowed;
            this.SessionTimerMinimumAllowed = src.SessionTimerMinimumAllowed;

            /// SessionTimerSessionExpires;
            this.SessionTimerSessionExpires = src.SessionTimerSessionExpires;

            /// DigitMapShortTimer;
            this.DigitMapShortTimer = src.DigitMapShortTimer;

            /// DigitMapLongTimer;
            this.DigitMapLongTimer = src.DigitMapLongTimer;

            /// DigitMapStartTimeout;
            this.DigitMapStartTimeout = src.DigitMapStartTimeout;

            /// DebugLevel;
            this.DebugLevel = src.DebugLevel;

            /// Secondary_Enable;
            this.Secondary_Enable = src.Secondary_Enable;

            /// DialPlan;
            this.DialPlan = src.DialPlan;

            /// CodecULawPriority;
            this.CodecULawPriority = src.CodecULawPriority;

            /// CodecALawPriority;
            this.CodecALawPriority = src.CodecALawPriority;

            /// Codec722Priority;
            this.Codec722Priority = src.Codec722Priority;

            /// DtmfRelayDynamicPayload;
            this.DtmfRelayDynamicPayload = src.DtmfRelayDynamicPayload;

            /// CurrentVLanIPAddress;
            this.CurrentVLanIPAddress = src.CurrentVLanIPAddress;

            /// EnableSRTCP;
            this.EnableSRTCP = src.EnableSRTCP;

            /// DNSServer1;
            this.DNSServer1 = src.DNSServer1;

            /// DNSServer2;
            this.DNSServer2 = src.DNSServer2;

            /// DNSServer3;
            this.DNSServer3 = src.DNSServer3;

            /// DNSServer4;
            this.DNSServer4 = src.DNSServer4;

            /// DNSServer5;
            this.DNSServer5 = src.DNSServer5;

            /// DNSDomain1;
            this.DNSDomain1 = src.DNSDomain1;

            /// DNSDomain2;
            this.DNSDomain2 = src.DNSDomain2;

            /// DNSDomain3;
            this.DNSDomain3 = src.DNSDomain3;

            /// DNSDomain4;
            this.DNSDomain4 = src.DNSDomain4;

            /// DNSDomain5;
            this.DNSDomain5 = src.DNSDomain5;

            /// SecondaryStackTcpPort;
            this.SecondaryStackTcpPort = src.SecondaryStackTcpPort;

            /// SecondaryStackUdpPort;
            this.SecondaryStackUdpPort = src.SecondaryStackUdpPort;

            /// SecondaryUserDomain;
            this.SecondaryUserDomain = src.SecondaryUserDomain;

            /// SecondaryRegistarAddress;
            this.SecondaryRegistarAddress = src.SecondaryRegistarAddress;

            /// SecondaryRegistarPort;
            this.SecondaryRegistarPort = src.SecondaryRegistarPort;

            /// SecondaryOutboundProxyAddress;
            this.SecondaryOutboundProxyAddress = src.SecondaryOutboundProxyAddress;

            /// SecondaryOutboundProxyPort;
            this.SecondaryOutboundProxyPort = src.SecondaryOutboundProxyPort;

            /// SecondaryTransportType;
            this.SecondaryTransportType = src.SecondaryTransportType;

            /// SecondaryObpEnable;
            this.SecondaryObpEnable = src.SecondaryObpEnable;

            /// SecondaryStackTlsPort;
            this.SecondaryStackTlsPort = src.SecondaryStackTlsPort;

            /// AutoConfigOption;
            this.AutoConfigOption = src.AutoConfigOption;

            /// VoipAutoConfigEnable;
            this.VoipAutoConfigEnable = src.VoipAutoConfigEnable;

            /// VoipAutoConfigOnBoot;
            this.VoipAutoConfigOnBoot = src.VoipAutoConfigOnBoot;

            /// VoipAutoConfigPassword;
            this.VoipAutoConfigPassword = src.VoipAutoConfigPassword;

            /// VoipAutoConfigUserName;
            this.VoipAutoConfigUserName = src.VoipAutoConfigUserName;

            /// VoipAutoConfigUrl;
            this.VoipAutoConfigUrl = src.VoipAutoConfigUrl;

            /// EnableTls;
            this.EnableTls = src.EnableTls;
            // StackLocationID is filled through its own SetValues instead of by assigning src's
            // reference, so this object keeps a separate instance from src. This object's
            // StackLocationID is dereferenced directly with no create-if-null step, so it must
            // already exist or this line throws NullReferenceException.
            StackLocationID.SetValues(src.StackLocationID);
            // Certificate slots are reached here through Certificates, whereas SetDefaultValues
            // uses the _Certificates field. Nothing in this method creates a missing slot, so this
            // object's slot 0 must already hold an object, for example after an earlier
            // SetDefaultValues call; otherwise NullReferenceException is thrown. The copy goes
            // into the existing instance, so ObjectIndex changes only if CCertificate.SetValues
            // copies it.
            Certificates[0].SetValues(src.Certificates[0]);
            // Slot 1 copies from src's slot 1. Slots are paired strictly by position, so a
            // certificate at index 1 in src always lands in this object's index 1.
            Certificates[1].SetValues(src.Certificates[1]);
            // Slot 2, same positional pairing. An exception in any earlier copy line would leave
            // this and later slots holding their old contents.
            Certificates[2].SetValues(src.Certificates[2]);
            // Slot 3 copies into the existing certificate object, leaving any outside references
            // to this object's slot 3 still valid.
            Certificates[3].SetValues(src.Certificates[3]);
            // Slot 4 relies on the same precondition as the other slots: this object's certificate
            // array must reach index 4 and hold an object there.
            Certificates[4].SetValues(src.Certificates[4]);
            // Slot 5 is copied like the others. After a SetDefaultValues call, a copy here
            // overwrites the defaults that were placed in this slot.
            Certificates[5].SetValues(src.Certificates[5]);
            // Slot 6 is the last copied. The count of seven is fixed in code, the same as in the
            // reset blocks, so even if src held more certificates only slots 0 through 6 would be
            // copied.
            Certificates[6].SetValues(src.Certificates[6]);
        }

    }

}
