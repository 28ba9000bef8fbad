/*
 * Holds a VoIP/SIP settings record: primary and secondary registrar, outbound proxy and stack
 * ports, five DNS servers and five DNS domains, RTP, DSCP and VLAN tagging, session and digit-map
 * timers, codec priorities, auto-configuration fields and seven certificate slots, and reports its
 * data type as VoipSettings. Each scalar setter follows the same path. It returns with no event
 * when the incoming value equals the stored one, clamps numbers into a fixed range, asks the
 * matching IsValid method, and stores the value only if that method agrees. It then raises
 * PropertyChanged whether or not the value was stored. Every constructor first runs the
 * parameterless one, which seeds the strings and certificates and then calls SetDefaultValues and
 * ExtInitializer; the other two then call SetValues or ToXml.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using WeldeNor;

namespace WeldeNor
{
    public partial class CVoipSettings : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the properties below. Each property setter writes its field only
        /// after clamping and after its IsValid check passes, so a rejected value leaves the
        /// previous content in place.
        /// </summary>
        private string _FQDN;
        private byte _MaxDNSServers;
        private ushort _DNSServerPort;
        private byte _MaxDNSDomains;
        private uint _StackTcpPort;
        private uint _StackUdpPort;
        private string _UserDomain;
        private string _RegistarAddress;
        private uint _RegistarPort;
        private string _OutboundProxyAddress;
        private uint _OutboundProxyPort;
        private byte _TransportType;
        private bool _ObpEnable;
        private uint _StackTlsPort;
        private byte _DtmfRelay;
        private uint _RtpStartPort;
        private uint _RtpRange;
        private byte _SipDscpPacketTagging;
        private byte _RtpDscpPacketTagging;
        private uint _RtpVLanPriority;
        /// <summary>
        /// The @ prefix makes this a verbatim identifier, so the field's name is simply
        /// _RegistrationExpire_inSec; the property below uses the same spelling.
        /// </summary>
        private uint @_RegistrationExpire_inSec;
        private uint _UnRegistrationExpire_inSec;
        private uint _DialToneDuration_inMSec;
        private bool _SessionTimerRefreshByUpdate;
        private uint _SessionTimerMinimumAllowed;
        private uint _SessionTimerSessionExpires;
        private uint _DigitMapShortTimer;
        private uint _DigitMapLongTimer;
        private uint _DigitMapStartTimeout;
        private byte _DebugLevel;
        private bool _Secondary_Enable;
        private string _DialPlan;
        private byte _CodecULawPriority;
        private byte _CodecALawPriority;
        private byte _Codec722Priority;
        private ushort _DtmfRelayDynamicPayload;
        private string _CurrentVLanIPAddress;
        private byte _EnableSRTCP;
        private string _DNSServer1;
        private string _DNSServer2;
        private string _DNSServer3;
        private string _DNSServer4;
        private string _DNSServer5;
        private string _DNSDomain1;
        private string _DNSDomain2;
        private string _DNSDomain3;
        private string _DNSDomain4;
        private string _DNSDomain5;
        private uint _SecondaryStackTcpPort;
        private uint _SecondaryStackUdpPort;
        private string _SecondaryUserDomain;
        private string _SecondaryRegistarAddress;
        private uint _SecondaryRegistarPort;
        private string _SecondaryOutboundProxyAddress;
        private uint _SecondaryOutboundProxyPort;
        private byte _SecondaryTransportType;
        private bool _SecondaryObpEnable;
        private uint _SecondaryStackTlsPort;
        private byte _AutoConfigOption;
        private bool _VoipAutoConfigEnable;
        private bool _VoipAutoConfigOnBoot;
        private string _VoipAutoConfigPassword;
        private string _VoipAutoConfigUserName;
        private string _VoipAutoConfigUrl;
        private bool _EnableTls;
        /// <summary>
        /// Created inline, so StackLocationID is non-null from construction until something assigns
        /// null through its setter, which does not check.
        /// </summary>
        CLocationID _StackLocationID = new CLocationID();
        /// <summary>
        /// Fixed at seven slots. The Certificates setter reallocates using this array's current
        /// length, so the count stays seven unless the field is replaced some other way.
        /// </summary>
        private CCertificate[] _Certificates = new CCertificate[7];

        /// <summary>
        /// Builds a baseline object. String properties are seeded first, then the seven certificate
        /// slots, and then the two initializer calls run, so those calls see non-null certificates.
        /// </summary>
        public CVoipSettings()
        {
            // These assignments go through the setters, not the fields. Because each string field
            // starts as null, the equality check never short-circuits here, so every setter runs
            // its IsValid method and raises PropertyChanged. If a validator rejects the empty
            // string, the field stays null.
            FQDN = string.Empty;
            UserDomain = string.Empty;
            RegistarAddress = string.Empty;
            OutboundProxyAddress = string.Empty;
            DialPlan = string.Empty;
            CurrentVLanIPAddress = string.Empty;
            DNSServer1 = string.Empty;
            DNSServer2 = string.Empty;
            DNSServer3 = string.Empty;
            DNSServer4 = string.Empty;
            DNSServer5 = string.Empty;
            DNSDomain1 = string.Empty;
            DNSDomain2 = string.Empty;
            DNSDomain3 = string.Empty;
            DNSDomain4 = string.Empty;
            DNSDomain5 = string.Empty;
            SecondaryUserDomain = string.Empty;
            SecondaryRegistarAddress = string.Empty;
            SecondaryOutboundProxyAddress = string.Empty;
            VoipAutoConfigPassword = string.Empty;
            VoipAutoConfigUserName = string.Empty;
            VoipAutoConfigUrl = string.Empty;
            // Each slot gets its own CCertificate instance, so no two slots share one object. Code
            // that indexes Certificates right after construction finds no null entries.
            _Certificates[0] = new CCertificate();
            _Certificates[1] = new CCertificate();
            _Certificates[2] = new CCertificate();
            _Certificates[3] = new CCertificate();
            _Certificates[4] = new CCertificate();
            _Certificates[5] = new CCertificate();
            _Certificates[6] = new CCertificate();

            // Runs after the string and certificate seeding, so whatever SetDefaultValues assigns
            // takes precedence over the empty strings set above.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Copy constructor. this() runs first, including its own SetDefaultValues and
        /// ExtInitializer calls, and only then are the source's values applied. As a result
        /// ExtInitializer runs twice for an object built this way: once inside this() and once
        /// below.
        /// </summary>
        public CVoipSettings(CVoipSettings voipsettings) : this()
        {
            // Applied after the defaults, so the source object's values override them. How far the
            // copy goes depends on SetValues.
            SetValues(voipsettings);
            // Second ExtInitializer call on this path. It runs after SetValues, so it sees the
            // copied values rather than the defaults.
            ExtInitializer();
        }

        /// <summary>
        /// XML constructor. After full default construction it hands the element, the optional name
        /// (empty by default) and a zero third argument to ToXml. Unlike the copy constructor, it
        /// does not call ExtInitializer again afterwards.
        /// </summary>
        public CVoipSettings(ref XElement rootNode, string name = "") : this()
        {
            // rootNode is passed by ref, so ToXml may replace the caller's XElement reference as
            // well as change its contents.
            ToXml(ref rootNode, name, 0u);
        }

        /// <summary>
        /// Fixed type tag for this class. It comes from Constants.EDataType and does not depend on
        /// any instance state.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.VoipSettings; }
        }


        #region Properties

        /// <summary>
        /// String settings have no clamp step. Acceptance rests entirely on the IsValid method,
        /// which receives the raw value, including null or an over-long string.
        /// </summary>
        public virtual string FQDN
        {
            get { return _FQDN; }
            set { 
                // The comparison uses string equality, so reassigning identical text raises no
                // event and calls no validator.
                if (value == _FQDN) return;
                var Value = value;
                // When validation fails the old value is kept. The caller gets no exception and no
                // return flag, so re-read the property to learn whether the assignment took
                // effect.
                if (IsValidFQDN(Value))
                {
                    _FQDN = Value;
                }
                // Raised even when the value was rejected, so listeners may get a change notice
                // while the property still returns its old value.
                OnPropertyChanged("FQDN");
            }
        }

        /// <summary>
        /// Clamped to 0..5, matching the five DNSServer properties. For example, assigning 9 stores
        /// 5 if IsValidMaxDNSServers accepts it. The setters do not tie this count to how many
        /// server strings are filled in.
        /// </summary>
        public virtual byte MaxDNSServers
        {
            get { return _MaxDNSServers; }
            set { 
                if (value == _MaxDNSServers) return;
                var Value = value;
                if (Value > 5) { Value = 5; }
                if (Value < 0) { Value = 0; }
                if (IsValidMaxDNSServers(Value))
                {
                    _MaxDNSServers = Value;
                }
                OnPropertyChanged("MaxDNSServers");
            }
        }

        /// <summary>
        /// Unlike the stack ports below, this port has no 1025 floor, so 0 and any ushort value
        /// pass the clamp step and go straight to IsValidDNSServerPort.
        /// </summary>
        public virtual ushort DNSServerPort
        {
            get { return _DNSServerPort; }
            set { 
                if (value == _DNSServerPort) return;
                var Value = value;
                if (Value > 65535) { Value = 65535; }
                if (Value < 0) { Value = 0; }
                if (IsValidDNSServerPort(Value))
                {
                    _DNSServerPort = Value;
                }
                OnPropertyChanged("DNSServerPort");
            }
        }

        public virtual byte MaxDNSDomains
        {
            get { return _MaxDNSDomains; }
            set { 
                if (value == _MaxDNSDomains) return;
                var Value = value;
                if (Value > 5) { Value = 5; }
                if (Value < 0) { Value = 0; }
                if (IsValidMaxDNSDomains(Value))
                {
                    _MaxDNSDomains = Value;
                }
                OnPropertyChanged("MaxDNSDomains");
            }
        }

        /// <summary>
        /// Stack ports are forced into 1025..65535. For example, 80 becomes 1025 and 70000 becomes
        /// 65535 before validation.
        /// </summary>
        public virtual uint StackTcpPort
        {
            get { return _StackTcpPort; }
            set { 
                // The early-return test uses the raw value, not the clamped one. Suppose the
                // stored port is 1025 and 80 is assigned: they differ, 80 clamps to 1025, the same
                // number is stored again, and PropertyChanged still fires.
                if (value == _StackTcpPort) return;
                var Value = value;
                if (Value > 65535) { Value = 65535; }
                if (Value < 1025) { Value = 1025; }
                if (IsValidStackTcpPort(Value))
                {
                    _StackTcpPort = Value;
                }
                OnPropertyChanged("StackTcpPort");
            }
        }

        /// <summary>
        /// Same 1025..65535 clamp as the TCP port. The two setters do not stop both from holding
        /// the same number.
        /// </summary>
        public virtual uint StackUdpPort
        {
            get { return _StackUdpPort; }
            set { 
                if (value == _StackUdpPort) return;
                var Value = value;
                if (Value > 65535) { Value = 65535; }
                if (Value < 1025) { Value = 1025; }
                if (IsValidStackUdpPort(Value))
                {
                    _StackUdpPort = Value;
                }
                OnPropertyChanged("StackUdpPort");
            }
        }

        /// <summary>
        /// Plain string setting with no length or format handling here. Whether empty or null text
        /// is stored is decided only by IsValidUserDomain.
        /// </summary>
        public virtual string UserDomain
        {
            get { return _UserDomain; }
            set { 
                if (value == _UserDomain) return;
                var Value = value;
                if (IsValidUserDomain(Value))
                {
                    _UserDomain = Value;
                }
                OnPropertyChanged("UserDomain");
            }
        }

        public virtual string RegistarAddress
        {
            get { return _RegistarAddress; }
            set { 
                if (value == _RegistarAddress) return;
                var Value = value;
                if (IsValidRegistarAddress(Value))
                {
                    _RegistarAddress = Value;
                }
                OnPropertyChanged("RegistarAddress");
            }
        }

        /// <summary>
        /// Registrar port uses the same 1025..65535 clamp. Assigning 0 therefore yields 1025 rather
        /// than being rejected outright, before IsValidRegistarPort sees it.
        /// </summary>
        public virtual uint RegistarPort
        {
            get { return _RegistarPort; }
            set { 
                if (value == _RegistarPort) return;
                var Value = value;
                if (Value > 65535) { Value = 65535; }
                if (Value < 1025) { Value = 1025; }
                if (IsValidRegistarPort(Value))
                {
                    _RegistarPort = Value;
                }
                OnPropertyChanged("RegistarPort");
            }
        }

        public virtual string OutboundProxyAddress
        {
            get { return _OutboundProxyAddress; }
            set { 
                if (value == _OutboundProxyAddress) return;
                var Value = value;
                if (IsValidOutboundProxyAddress(Value))
                {
                    _OutboundProxyAddress = Value;
                }
                OnPropertyChanged("OutboundProxyAddress");
            }
        }

        /// <summary>
        /// Clamped to 1025..65535 like the registrar port. Whether ObpEnable is on does not affect
        /// this setter.
        /// </summary>
        public virtual uint OutboundProxyPort
        {
            get { return _OutboundProxyPort; }
            set { 
                if (value == _OutboundProxyPort) return;
                var Value = value;
                if (Value > 65535) { Value = 65535; }
                if (Value < 1025) { Value = 1025; }
                if (IsValidOutboundProxyPort(Value))
                {
                    _OutboundProxyPort = Value;
                }
                OnPropertyChanged("OutboundProxyPort");
            }
        }

        /// <summary>
        /// Clamped to 0..3. Assigning 200 becomes 3 before validation; what each code means is
        /// defined elsewhere.
        /// </summary>
        public virtual byte TransportType
        {
            get { return _TransportType; }
            set { 
                if (value == _TransportType) return;
                var Value = value;
                if (Value > 3) { Value = 3; }
                if (Value < 0) { Value = 0; }
                if (IsValidTransportType(Value))
                {
                    _TransportType = Value;
                }
                OnPropertyChanged("TransportType");
            }
        }

        /// <summary>
        /// Boolean settings skip clamping, but they still go through the equality check, the
        /// IsValid method and the unconditional event.
        /// </summary>
        public virtual bool ObpEnable
        {
            get { return _ObpEnable; }
            set { 
                if (value == _ObpEnable) return;
                var Value = value;
                if (IsValidObpEnable(Value))
                {
                    _ObpEnable = Value;
                }
                OnPropertyChanged("ObpEnable");
            }
        }

        /// <summary>
        /// TLS stack port, clamped to 1025..65535. EnableTls is not consulted when this value is
        /// set.
        /// </summary>
        public virtual uint StackTlsPort
        {
            get { return _StackTlsPort; }
            set { 
                if (value == _StackTlsPort) return;
                var Value = value;
                if (Value > 65535) { Value = 65535; }
                if (Value < 1025) { Value = 1025; }
                if (IsValidStackTlsPort(Value))
                {
                    _StackTlsPort = Value;
                }
                OnPropertyChanged("StackTlsPort");
            }
        }

        /// <summary>
        /// Clamped to 0..3, so any larger byte collapses to 3.
        /// </summary>
        public virtual byte DtmfRelay
        {
            get { return _DtmfRelay; }
            set { 
                if (value == _DtmfRelay) return;
                var Value = value;
                if (Value > 3) { Value = 3; }
                if (Value < 0) { Value = 0; }
                if (IsValidDtmfRelay(Value))
                {
                    _DtmfRelay = Value;
                }
                OnPropertyChanged("DtmfRelay");
            }
        }

        /// <summary>
        /// RTP base port, clamped to 1025..65535. It is bounded separately from RtpRange: a start
        /// of 65000 and a range of 5000 both pass their own clamps.
        /// </summary>
        public virtual uint RtpStartPort
        {
            get { return _RtpStartPort; }
            set { 
                if (value == _RtpStartPort) return;
                var Value = value;
                if (Value > 65535) { Value = 65535; }
                if (Value < 1025) { Value = 1025; }
                if (IsValidRtpStartPort(Value))
                {
                    _RtpStartPort = Value;
                }
                OnPropertyChanged("RtpStartPort");
            }
        }

        /// <summary>
        /// Number of RTP ports, clamped to 10..5000. For example, 4 becomes 10 and 9000 becomes
        /// 5000.
        /// </summary>
        public virtual uint RtpRange
        {
            get { return _RtpRange; }
            set { 
                if (value == _RtpRange) return;
                var Value = value;
                if (Value > 5000) { Value = 5000; }
                if (Value < 10) { Value = 10; }
                if (IsValidRtpRange(Value))
                {
                    _RtpRange = Value;
                }
                OnPropertyChanged("RtpRange");
            }
        }

        /// <summary>
        /// Clamped to 0..63, the range of the 6-bit DSCP field. Assigning 100 stores 63 if it
        /// passes validation.
        /// </summary>
        public virtual byte SipDscpPacketTagging
        {
            get { return _SipDscpPacketTagging; }
            set { 
                if (value == _SipDscpPacketTagging) return;
                var Value = value;
                if (Value > 63) { Value = 63; }
                if (Value < 0) { Value = 0; }
                if (IsValidSipDscpPacketTagging(Value))
                {
                    _SipDscpPacketTagging = Value;
                }
                OnPropertyChanged("SipDscpPacketTagging");
            }
        }

        /// <summary>
        /// Same 0..63 DSCP clamp as the SIP setting. The two values are independent.
        /// </summary>
        public virtual byte RtpDscpPacketTagging
        {
            get { return _RtpDscpPacketTagging; }
            set { 
                if (value == _RtpDscpPacketTagging) return;
                var Value = value;
                if (Value > 63) { Value = 63; }
                if (Value < 0) { Value = 0; }
                if (IsValidRtpDscpPacketTagging(Value))
                {
                    _RtpDscpPacketTagging = Value;
                }
                OnPropertyChanged("RtpDscpPacketTagging");
            }
        }

        /// <summary>
        /// Clamped to 0..7, the range of the 3-bit VLAN priority field, so 10 becomes 7.
        /// </summary>
        public virtual uint RtpVLanPriority
        {
            get { return _RtpVLanPriority; }
            set { 
                if (value == _RtpVLanPriority) return;
                var Value = value;
                if (Value > 7) { Value = 7; }
                if (Value < 0) { Value = 0; }
                if (IsValidRtpVLanPriority(Value))
                {
                    _RtpVLanPriority = Value;
                }
                OnPropertyChanged("RtpVLanPriority");
            }
        }

        /// <summary>
        /// Upper bound only: anything above 5000 seconds becomes 5000, and any lower value,
        /// including 0, reaches IsValidRegistrationExpire_inSec unchanged.
        /// </summary>
        public virtual uint RegistrationExpire_inSec
        {
            get { return @_RegistrationExpire_inSec; }
            set { 
                if (value == @_RegistrationExpire_inSec) return;
                var Value = value;
                if (Value > 5000) { Value = 5000; }
                if (Value < 0) { Value = 0; }
                if (IsValidRegistrationExpire_inSec(Value))
                {
                    @_RegistrationExpire_inSec = Value;
                }
                OnPropertyChanged("RegistrationExpire_inSec");
            }
        }

        /// <summary>
        /// Clamped to 500..10000 seconds, so 100 becomes 500 and 20000 becomes 10000. Its floor is
        /// higher than the registration expiry's, which has none.
        /// </summary>
        public virtual uint UnRegistrationExpire_inSec
        {
            get { return _UnRegistrationExpire_inSec; }
            set { 
                if (value == _UnRegistrationExpire_inSec) return;
                var Value = value;
                if (Value > 10000) { Value = 10000; }
                if (Value < 500) { Value = 500; }
                if (IsValidUnRegistrationExpire_inSec(Value))
                {
                    _UnRegistrationExpire_inSec = Value;
                }
                OnPropertyChanged("UnRegistrationExpire_inSec");
            }
        }

        /// <summary>
        /// Milliseconds, capped at 120000, which is 120 seconds. There is no floor, so 0 reaches
        /// validation as-is.
        /// </summary>
        public virtual uint DialToneDuration_inMSec
        {
            get { return _DialToneDuration_inMSec; }
            set { 
                if (value == _DialToneDuration_inMSec) return;
                var Value = value;
                if (Value > 120000) { Value = 120000; }
                if (Value < 0) { Value = 0; }
                if (IsValidDialToneDuration_inMSec(Value))
                {
                    _DialToneDuration_inMSec = Value;
                }
                OnPropertyChanged("DialToneDuration_inMSec");
            }
        }

        /// <summary>
        /// Boolean switch; the same equality check, validation and event sequence applies.
        /// </summary>
        public virtual bool SessionTimerRefreshByUpdate
        {
            get { return _SessionTimerRefreshByUpdate; }
            set { 
                if (value == _SessionTimerRefreshByUpdate) return;
                var Value = value;
                if (IsValidSessionTimerRefreshByUpdate(Value))
                {
                    _SessionTimerRefreshByUpdate = Value;
                }
                OnPropertyChanged("SessionTimerRefreshByUpdate");
            }
        }

        /// <summary>
        /// Capped at 262140. The setters do not compare it with SessionTimerSessionExpires, so the
        /// minimum may be set above the expiry value.
        /// </summary>
        public virtual uint SessionTimerMinimumAllowed
        {
            get { return _SessionTimerMinimumAllowed; }
            set { 
                if (value == _SessionTimerMinimumAllowed) return;
                var Value = value;
                if (Value > 262140) { Value = 262140; }
                if (Value < 0) { Value = 0; }
                if (IsValidSessionTimerMinimumAllowed(Value))
                {
                    _SessionTimerMinimumAllowed = Value;
                }
                OnPropertyChanged("SessionTimerMinimumAllowed");
            }
        }

        /// <summary>
        /// Shares the 262140 cap with the minimum-allowed timer and is clamped independently of it.
        /// </summary>
        public virtual uint SessionTimerSessionExpires
        {
            get { return _SessionTimerSessionExpires; }
            set { 
                if (value == _SessionTimerSessionExpires) return;
                var Value = value;
                if (Value > 262140) { Value = 262140; }
                if (Value < 0) { Value = 0; }
                if (IsValidSessionTimerSessionExpires(Value))
                {
                    _SessionTimerSessionExpires = Value;
                }
                OnPropertyChanged("SessionTimerSessionExpires");
            }
        }

        /// <summary>
        /// Clamped to 5..50. The setters do not keep it below DigitMapLongTimer, so short 50 with
        /// long 10 passes both clamps.
        /// </summary>
        public virtual uint DigitMapShortTimer
        {
            get { return _DigitMapShortTimer; }
            set { 
                if (value == _DigitMapShortTimer) return;
                var Value = value;
                if (Value > 50) { Value = 50; }
                if (Value < 5) { Value = 5; }
                if (IsValidDigitMapShortTimer(Value))
                {
                    _DigitMapShortTimer = Value;
                }
                OnPropertyChanged("DigitMapShortTimer");
            }
        }

        /// <summary>
        /// Clamped to 10..100. For example, 3 becomes 10 before validation.
        /// </summary>
        public virtual uint DigitMapLongTimer
        {
            get { return _DigitMapLongTimer; }
            set { 
                if (value == _DigitMapLongTimer) return;
                var Value = value;
                if (Value > 100) { Value = 100; }
                if (Value < 10) { Value = 10; }
                if (IsValidDigitMapLongTimer(Value))
                {
                    _DigitMapLongTimer = Value;
                }
                OnPropertyChanged("DigitMapLongTimer");
            }
        }

        /// <summary>
        /// Clamped to 100..5000; values under 100, including 0, are raised to 100.
        /// </summary>
        public virtual uint DigitMapStartTimeout
        {
            get { return _DigitMapStartTimeout; }
            set { 
                if (value == _DigitMapStartTimeout) return;
                var Value = value;
                if (Value > 5000) { Value = 5000; }
                if (Value < 100) { Value = 100; }
                if (IsValidDigitMapStartTimeout(Value))
                {
                    _DigitMapStartTimeout = Value;
                }
                OnPropertyChanged("DigitMapStartTimeout");
            }
        }

        /// <summary>
        /// Clamped to 0..4, so any larger byte becomes 4.
        /// </summary>
        public virtual byte DebugLevel
        {
            get { return _DebugLevel; }
            set { 
                if (value == _DebugLevel) return;
                var Value = value;
                if (Value > 4) { Value = 4; }
                if (Value < 0) { Value = 0; }
                if (IsValidDebugLevel(Value))
                {
                    _DebugLevel = Value;
                }
                OnPropertyChanged("DebugLevel");
            }
        }

        /// <summary>
        /// Boolean switch for the secondary block. Setting it does not change or validate the
        /// Secondary* fields.
        /// </summary>
        public virtual bool Secondary_Enable
        {
            get { return _Secondary_Enable; }
            set { 
                if (value == _Secondary_Enable) return;
                var Value = value;
                if (IsValidSecondary_Enable(Value))
                {
                    _Secondary_Enable = Value;
                }
                OnPropertyChanged("Secondary_Enable");
            }
        }

        /// <summary>
        /// Free-form string with no clamp. Its structure is checked, if at all, only by
        /// IsValidDialPlan.
        /// </summary>
        public virtual string DialPlan
        {
            get { return _DialPlan; }
            set { 
                if (value == _DialPlan) return;
                var Value = value;
                if (IsValidDialPlan(Value))
                {
                    _DialPlan = Value;
                }
                OnPropertyChanged("DialPlan");
            }
        }

        /// <summary>
        /// Each codec priority is clamped to 0..3 on its own. The setters do not stop two codecs
        /// from sharing a priority value.
        /// </summary>
        public virtual byte CodecULawPriority
        {
            get { return _CodecULawPriority; }
            set { 
                if (value == _CodecULawPriority) return;
                var Value = value;
                if (Value > 3) { Value = 3; }
                if (Value < 0) { Value = 0; }
                if (IsValidCodecULawPriority(Value))
                {
                    _CodecULawPriority = Value;
                }
                OnPropertyChanged("CodecULawPriority");
            }
        }

        public virtual byte CodecALawPriority
        {
            get { return _CodecALawPriority; }
            set { 
                if (value == _CodecALawPriority) return;
                var Value = value;
                if (Value > 3) { Value = 3; }
                if (Value < 0) { Value = 0; }
                if (IsValidCodecALawPriority(Value))
                {
                    _CodecALawPriority = Value;
                }
                OnPropertyChanged("CodecALawPriority");
            }
        }

        public virtual byte Codec722Priority
        {
            get { return _Codec722Priority; }
            set { 
                if (value == _Codec722Priority) return;
                var Value = value;
                if (Value > 3) { Value = 3; }
                if (Value < 0) { Value = 0; }
                if (IsValidCodec722Priority(Value))
                {
                    _Codec722Priority = Value;
                }
                OnPropertyChanged("Codec722Priority");
            }
        }

        /// <summary>
        /// Clamped to 96..127, the RTP dynamic payload-type range. For example, 0 becomes 96 and
        /// 200 becomes 127.
        /// </summary>
        public virtual ushort DtmfRelayDynamicPayload
        {
            get { return _DtmfRelayDynamicPayload; }
            set { 
                if (value == _DtmfRelayDynamicPayload) return;
                var Value = value;
                if (Value > 127) { Value = 127; }
                if (Value < 96) { Value = 96; }
                if (IsValidDtmfRelayDynamicPayload(Value))
                {
                    _DtmfRelayDynamicPayload = Value;
                }
                OnPropertyChanged("DtmfRelayDynamicPayload");
            }
        }

        /// <summary>
        /// String setting with no clamp; acceptance is up to IsValidCurrentVLanIPAddress.
        /// </summary>
        public virtual string CurrentVLanIPAddress
        {
            get { return _CurrentVLanIPAddress; }
            set { 
                if (value == _CurrentVLanIPAddress) return;
                var Value = value;
                if (IsValidCurrentVLanIPAddress(Value))
                {
                    _CurrentVLanIPAddress = Value;
                }
                OnPropertyChanged("CurrentVLanIPAddress");
            }
        }

        /// <summary>
        /// A byte, not a bool, clamped to 0..2, so it carries up to three states; for example, 5
        /// becomes 2.
        /// </summary>
        public virtual byte EnableSRTCP
        {
            get { return _EnableSRTCP; }
            set { 
                if (value == _EnableSRTCP) return;
                var Value = value;
                if (Value > 2) { Value = 2; }
                if (Value < 0) { Value = 0; }
                if (IsValidEnableSRTCP(Value))
                {
                    _EnableSRTCP = Value;
                }
                OnPropertyChanged("EnableSRTCP");
            }
        }

        /// <summary>
        /// The five DNS server strings each have their own validator. They are filled
        /// independently, so a gap such as an empty DNSServer2 with a set DNSServer3 is not
        /// prevented here.
        /// </summary>
        public virtual string DNSServer1
        {
            get { return _DNSServer1; }
            set { 
                if (value == _DNSServer1) return;
                var Value = value;
                if (IsValidDNSServer1(Value))
                {
                    _DNSServer1 = Value;
                }
                OnPropertyChanged("DNSServer1");
            }
        }

        public virtual string DNSServer2
        {
            get { return _DNSServer2; }
            set { 
                if (value == _DNSServer2) return;
                var Value = value;
                if (IsValidDNSServer2(Value))
                {
                    _DNSServer2 = Value;
                }
                OnPropertyChanged("DNSServer2");
            }
        }

        public virtual string DNSServer3
        {
            get { return _DNSServer3; }
            set { 
                if (value == _DNSServer3) return;
                var Value = value;
                if (IsValidDNSServer3(Value))
                {
                    _DNSServer3 = Value;
                }
                OnPropertyChanged("DNSServer3");
            }
        }

        public virtual string DNSServer4
        {
            get { return _DNSServer4; }
            set { 
                if (value == _DNSServer4) return;
                var Value = value;
                if (IsValidDNSServer4(Value))
                {
                    _DNSServer4 = Value;
                }
                OnPropertyChanged("DNSServer4");
            }
        }

        public virtual string DNSServer5
        {
            get { return _DNSServer5; }
            set { 
                if (value == _DNSServer5) return;
                var Value = value;
                if (IsValidDNSServer5(Value))
                {
                    _DNSServer5 = Value;
                }
                OnPropertyChanged("DNSServer5");
            }
        }

        /// <summary>
        /// The five domain strings mirror the server slots: separate validators and no ordering or
        /// uniqueness check across them.
        /// </summary>
        public virtual string DNSDomain1
        {
            get { return _DNSDomain1; }
            set { 
                if (value == _DNSDomain1) return;
                var Value = value;
                if (IsValidDNSDomain1(Value))
                {
                    _DNSDomain1 = Value;
                }
                OnPropertyChanged("DNSDomain1");
            }
        }

        public virtual string DNSDomain2
        {
            get { return _DNSDomain2; }
            set { 
                if (value == _DNSDomain2) return;
                var Value = value;
                if (IsValidDNSDomain2(Value))
                {
                    _DNSDomain2 = Value;
                }
                OnPropertyChanged("DNSDomain2");
            }
        }

        public virtual string DNSDomain3
        {
            get { return _DNSDomain3; }
            set { 
                if (value == _DNSDomain3) return;
                var Value = value;
                if (IsValidDNSDomain3(Value))
                {
                    _DNSDomain3 = Value;
                }
                OnPropertyChanged("DNSDomain3");
            }
        }

        public virtual string DNSDomain4
        {
            get { return _DNSDomain4; }
            set { 
                if (value == _DNSDomain4) return;
                var Value = value;
                if (IsValidDNSDomain4(Value))
                {
                    _DNSDomain4 = Value;
                }
                OnPropertyChanged("DNSDomain4");
            }
        }

        public virtual string DNSDomain5
        {
            get { return _DNSDomain5; }
            set { 
                if (value == _DNSDomain5) return;
                var Value = value;
                if (IsValidDNSDomain5(Value))
                {
                    _DNSDomain5 = Value;
                }
                OnPropertyChanged("DNSDomain5");
            }
        }

        /// <summary>
        /// The Secondary* ports reuse the primary clamps (1025..65535) with their own validators.
        /// Secondary_Enable is not checked when they are set.
        /// </summary>
        public virtual uint SecondaryStackTcpPort
        {
            get { return _SecondaryStackTcpPort; }
            set { 
                if (value == _SecondaryStackTcpPort) return;
                var Value = value;
                if (Value > 65535) { Value = 65535; }
                if (Value < 1025) { Value = 1025; }
                if (IsValidSecondaryStackTcpPort(Value))
                {
                    _SecondaryStackTcpPort = Value;
                }
                OnPropertyChanged("SecondaryStackTcpPort");
            }
        }

        public virtual uint SecondaryStackUdpPort
        {
            get { return _SecondaryStackUdpPort; }
            set { 
                if (value == _SecondaryStackUdpPort) return;
                var Value = value;
                if (Value > 65535) { Value = 65535; }
                if (Value < 1025) { Value = 1025; }
                if (IsValidSecondaryStackUdpPort(Value))
                {
                    _SecondaryStackUdpPort = Value;
                }
                OnPropertyChanged("SecondaryStackUdpPort");
            }
        }

        /// <summary>
        /// Secondary counterpart of UserDomain, with no clamp and its own validator.
        /// </summary>
        public virtual string SecondaryUserDomain
        {
            get { return _SecondaryUserDomain; }
            set { 
                if (value == _SecondaryUserDomain) return;
                var Value = value;
                if (IsValidSecondaryUserDomain(Value))
                {
                    _SecondaryUserDomain = Value;
                }
                OnPropertyChanged("SecondaryUserDomain");
            }
        }

        /// <summary>
        /// Secondary registrar address, stored independently of the primary address. The two may be
        /// equal.
        /// </summary>
        public virtual string SecondaryRegistarAddress
        {
            get { return _SecondaryRegistarAddress; }
            set { 
                if (value == _SecondaryRegistarAddress) return;
                var Value = value;
                if (IsValidSecondaryRegistarAddress(Value))
                {
                    _SecondaryRegistarAddress = Value;
                }
                OnPropertyChanged("SecondaryRegistarAddress");
            }
        }

        /// <summary>
        /// Same 1025..65535 clamp as the primary registrar port.
        /// </summary>
        public virtual uint SecondaryRegistarPort
        {
            get { return _SecondaryRegistarPort; }
            set { 
                if (value == _SecondaryRegistarPort) return;
                var Value = value;
                if (Value > 65535) { Value = 65535; }
                if (Value < 1025) { Value = 1025; }
                if (IsValidSecondaryRegistarPort(Value))
                {
                    _SecondaryRegistarPort = Value;
                }
                OnPropertyChanged("SecondaryRegistarPort");
            }
        }

        /// <summary>
        /// Secondary proxy address; acceptance rests on IsValidSecondaryOutboundProxyAddress alone.
        /// </summary>
        public virtual string SecondaryOutboundProxyAddress
        {
            get { return _SecondaryOutboundProxyAddress; }
            set { 
                if (value == _SecondaryOutboundProxyAddress) return;
                var Value = value;
                if (IsValidSecondaryOutboundProxyAddress(Value))
                {
                    _SecondaryOutboundProxyAddress = Value;
                }
                OnPropertyChanged("SecondaryOutboundProxyAddress");
            }
        }

        /// <summary>
        /// Same 1025..65535 clamp as the primary proxy port.
        /// </summary>
        public virtual uint SecondaryOutboundProxyPort
        {
            get { return _SecondaryOutboundProxyPort; }
            set { 
                if (value == _SecondaryOutboundProxyPort) return;
                var Value = value;
                if (Value > 65535) { Value = 65535; }
                if (Value < 1025) { Value = 1025; }
                if (IsValidSecondaryOutboundProxyPort(Value))
                {
                    _SecondaryOutboundProxyPort = Value;
                }
                OnPropertyChanged("SecondaryOutboundProxyPort");
            }
        }

        /// <summary>
        /// Clamped to 0..3 like the primary TransportType.
        /// </summary>
        public virtual byte SecondaryTransportType
        {
            get { return _SecondaryTransportType; }
            set { 
                if (value == _SecondaryTransportType) return;
                var Value = value;
                if (Value > 3) { Value = 3; }
                if (Value < 0) { Value = 0; }
                if (IsValidSecondaryTransportType(Value))
                {
                    _SecondaryTransportType = Value;
                }
                OnPropertyChanged("SecondaryTransportType");
            }
        }

        /// <summary>
        /// Boolean for the secondary block, handled the same way as ObpEnable.
        /// </summary>
        public virtual bool SecondaryObpEnable
        {
            get { return _SecondaryObpEnable; }
            set { 
                if (value == _SecondaryObpEnable) return;
                var Value = value;
                if (IsValidSecondaryObpEnable(Value))
                {
                    _SecondaryObpEnable = Value;
                }
                OnPropertyChanged("SecondaryObpEnable");
            }
        }

        /// <summary>
        /// Same 1025..65535 clamp as the primary TLS port.
        /// </summary>
        public virtual uint SecondaryStackTlsPort
        {
            get { return _SecondaryStackTlsPort; }
            set { 
                if (value == _SecondaryStackTlsPort) return;
                var Value = value;
                if (Value > 65535) { Value = 65535; }
                if (Value < 1025) { Value = 1025; }
                if (IsValidSecondaryStackTlsPort(Value))
                {
                    _SecondaryStackTlsPort = Value;
                }
                OnPropertyChanged("SecondaryStackTlsPort");
            }
        }

        /// <summary>
        /// Clamped to 0..67, so any larger byte becomes 67 before validation.
        /// </summary>
        public virtual byte AutoConfigOption
        {
            get { return _AutoConfigOption; }
            set { 
                if (value == _AutoConfigOption) return;
                var Value = value;
                if (Value > 67) { Value = 67; }
                if (Value < 0) { Value = 0; }
                if (IsValidAutoConfigOption(Value))
                {
                    _AutoConfigOption = Value;
                }
                OnPropertyChanged("AutoConfigOption");
            }
        }

        /// <summary>
        /// Boolean auto-configuration switch. The URL, user name and password setters do not depend
        /// on it.
        /// </summary>
        public virtual bool VoipAutoConfigEnable
        {
            get { return _VoipAutoConfigEnable; }
            set { 
                if (value == _VoipAutoConfigEnable) return;
                var Value = value;
                if (IsValidVoipAutoConfigEnable(Value))
                {
                    _VoipAutoConfigEnable = Value;
                }
                OnPropertyChanged("VoipAutoConfigEnable");
            }
        }

        /// <summary>
        /// Boolean switch that goes through the same equality check, validation and event sequence.
        /// </summary>
        public virtual bool VoipAutoConfigOnBoot
        {
            get { return _VoipAutoConfigOnBoot; }
            set { 
                if (value == _VoipAutoConfigOnBoot) return;
                var Value = value;
                if (IsValidVoipAutoConfigOnBoot(Value))
                {
                    _VoipAutoConfigOnBoot = Value;
                }
                OnPropertyChanged("VoipAutoConfigOnBoot");
            }
        }

        /// <summary>
        /// String with no clamp. The getter returns the stored text unchanged, and the
        /// PropertyChanged event is raised under this property's name.
        /// </summary>
        public virtual string VoipAutoConfigPassword
        {
            get { return _VoipAutoConfigPassword; }
            set { 
                if (value == _VoipAutoConfigPassword) return;
                var Value = value;
                if (IsValidVoipAutoConfigPassword(Value))
                {
                    _VoipAutoConfigPassword = Value;
                }
                OnPropertyChanged("VoipAutoConfigPassword");
            }
        }

        /// <summary>
        /// String setting whose acceptance is left entirely to IsValidVoipAutoConfigUserName.
        /// </summary>
        public virtual string VoipAutoConfigUserName
        {
            get { return _VoipAutoConfigUserName; }
            set { 
                if (value == _VoipAutoConfigUserName) return;
                var Value = value;
                if (IsValidVoipAutoConfigUserName(Value))
                {
                    _VoipAutoConfigUserName = Value;
                }
                OnPropertyChanged("VoipAutoConfigUserName");
            }
        }

        /// <summary>
        /// URL stored as plain text. Any format check happens only inside IsValidVoipAutoConfigUrl.
        /// </summary>
        public virtual string VoipAutoConfigUrl
        {
            get { return _VoipAutoConfigUrl; }
            set { 
                if (value == _VoipAutoConfigUrl) return;
                var Value = value;
                if (IsValidVoipAutoConfigUrl(Value))
                {
                    _VoipAutoConfigUrl = Value;
                }
                OnPropertyChanged("VoipAutoConfigUrl");
            }
        }

        /// <summary>
        /// Boolean switch. Setting it does not touch the TLS ports or the certificate slots.
        /// </summary>
        public virtual bool EnableTls
        {
            get { return _EnableTls; }
            set { 
                if (value == _EnableTls) return;
                var Value = value;
                if (IsValidEnableTls(Value))
                {
                    _EnableTls = Value;
                }
                OnPropertyChanged("EnableTls");
            }
        }

        /// <summary>
        /// Unlike the scalar settings, this setter has no equality check and no validation. It
        /// accepts any reference, including null, and raises PropertyChanged every time.
        /// </summary>
        public CLocationID StackLocationID
        {
            get { return _StackLocationID; }
            set
            {
                _StackLocationID = value;
                OnPropertyChanged("StackLocationID");
            }
        }

        public CCertificate[] Certificates
        {
            // Returns the live array, not a copy, so callers can replace individual slots without
            // going through the setter or raising an event.
            get
            {
                return _Certificates;
            }
            set
            {
                // A null assignment is ignored silently, with no event, and the existing array is
                // kept.
                if (value == null) return;

                // Allocates a fresh array of the current length, normally seven, so the caller's
                // array object is never adopted. Later changes to that array's slots do not reach
                // this object.
                _Certificates = new CCertificate[_Certificates.Length];
                // Array.CopyTo throws ArgumentException if value has more elements than the new
                // array. A shorter value fills the leading slots and leaves the rest null; for
                // example, three items leave slots 3 to 6 empty.
                value.CopyTo(_Certificates, 0);
                OnPropertyChanged("Certificates");
            }
        }

        #endregion

        #region Constants

        /// <summary>
        /// Expression-bodied statics, so each access returns the same constant. FQDNMax is 80 and
        /// FQDNMin is 0; this class's FQDN setter does not read them directly.
        /// </summary>
        public static uint FQDNMax => 80;
        public static uint FQDNMin => 0;
        public static string FQDNDefault => "";

        #endregion
    }
}
