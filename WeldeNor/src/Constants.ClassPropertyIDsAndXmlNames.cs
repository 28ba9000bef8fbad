namespace WeldeNor
{
    public static partial class Constants
    {
        /// <summary>
        /// The kind of a property that only flags a change of its content, not a value of its own.
        /// </summary>
        public enum DmsType
        {
            PropertyChangeFlag,
        }

        /// <summary>
        /// The property IDs of CTelcoProps: the EProperty numbers of the same names.
        /// </summary>
        public enum EPropertyID
        {
            TelcoAdaptMode = (int)EProperty.TelcoAdaptMode,
            AutoAnswerRings = (int)EProperty.AutoAnswerRings,
            RingerSelection = (int)EProperty.RingerSelection,
            AutoDisconnect = (int)EProperty.AutoDisconnect,
            HookFlashDuration = (int)EProperty.HookFlashDuration,
            RingCadence = (int)EProperty.RingCadence,
            RingOnTime = (int)EProperty.RingOnTime,
            RingOffTime = (int)EProperty.RingOffTime,
            CountryCode = (int)EProperty.CountryCode,
            DTMFLevel = (int)EProperty.DTMFLevel,
            RingerEnable = (int)EProperty.RingerEnable,
            RingerLevel = (int)EProperty.RingerLevel,
            AudibleConnectEnable = (int)EProperty.AudibleConnectEnable,
            AudibleConnectLevel = (int)EProperty.AudibleConnectLevel,
            LocalNumber = (int)EProperty.LocalNumber,
            DialToneLevel = (int)EProperty.DialToneLevel,
        }

        /// <summary>
        /// The property IDs of CAGC. Gain is the AGC's own gain, EOverriddenProperty.AGCGain, the
        /// ID CAGC.GainPropertyID gives.
        /// </summary>
        public enum EPropertyIDs
        {
            Threshold = (int)EProperty.Threshold,
            Target = (int)EProperty.Target,
            Attack = (int)EProperty.Attack,
            Enable = (int)EProperty.Enable,
            Gain = (int)EOverriddenProperty.AGCGain,
        }

        /// <summary>
        /// The property IDs CVoipSettings.SetStackValue switches on: CVoipSettingsProperty with an
        /// "at" prefix.
        /// </summary>
        public enum CLocationIndex : uint
        {
            atAutoConfigOption = (uint)CVoipSettingsProperty.AutoConfigOption,
            atCodec722Priority = (uint)CVoipSettingsProperty.Codec722Priority,
            atCodecALawPriority = (uint)CVoipSettingsProperty.CodecALawPriority,
            atCodecULawPriority = (uint)CVoipSettingsProperty.CodecULawPriority,
            atCurrentVLanIPAddress = (uint)CVoipSettingsProperty.CurrentVLanIPAddress,
            atDNSDomain1 = (uint)CVoipSettingsProperty.DNSDomain1,
            atDNSDomain2 = (uint)CVoipSettingsProperty.DNSDomain2,
            atDNSDomain3 = (uint)CVoipSettingsProperty.DNSDomain3,
            atDNSDomain4 = (uint)CVoipSettingsProperty.DNSDomain4,
            atDNSDomain5 = (uint)CVoipSettingsProperty.DNSDomain5,
            atDNSServer1 = (uint)CVoipSettingsProperty.DNSServer1,
            atDNSServer2 = (uint)CVoipSettingsProperty.DNSServer2,
            atDNSServer3 = (uint)CVoipSettingsProperty.DNSServer3,
            atDNSServer4 = (uint)CVoipSettingsProperty.DNSServer4,
            atDNSServer5 = (uint)CVoipSettingsProperty.DNSServer5,
            atDNSServerPort = (uint)CVoipSettingsProperty.DNSServerPort,
            atDebugLevel = (uint)CVoipSettingsProperty.DebugLevel,
            atDialPlan = (uint)CVoipSettingsProperty.DialPlan,
            atDialToneDuration_inMSec = (uint)CVoipSettingsProperty.DialToneDuration_inMSec,
            atDigitMapLongTimer = (uint)CVoipSettingsProperty.DigitMapLongTimer,
            atDigitMapShortTimer = (uint)CVoipSettingsProperty.DigitMapShortTimer,
            atDigitMapStartTimeout = (uint)CVoipSettingsProperty.DigitMapStartTimeout,
            atDtmfRelay = (uint)CVoipSettingsProperty.DtmfRelay,
            atDtmfRelayDynamicPayload = (uint)CVoipSettingsProperty.DtmfRelayDynamicPayload,
            atEnableSRTCP = (uint)CVoipSettingsProperty.EnableSRTCP,
            atEnableTls = (uint)CVoipSettingsProperty.EnableTls,
            atFQDN = (uint)CVoipSettingsProperty.FQDN,
            atMaxDNSDomains = (uint)CVoipSettingsProperty.MaxDNSDomains,
            atMaxDNSServers = (uint)CVoipSettingsProperty.MaxDNSServers,
            atObpEnable = (uint)CVoipSettingsProperty.ObpEnable,
            atOutboundProxyAddress = (uint)CVoipSettingsProperty.OutboundProxyAddress,
            atOutboundProxyPort = (uint)CVoipSettingsProperty.OutboundProxyPort,
            atRegistarAddress = (uint)CVoipSettingsProperty.RegistarAddress,
            atRegistarPort = (uint)CVoipSettingsProperty.RegistarPort,
            atRegistrationExpire_inSec = (uint)CVoipSettingsProperty.RegistrationExpire_inSec,
            atRtpDscpPacketTagging = (uint)CVoipSettingsProperty.RtpDscpPacketTagging,
            atRtpRange = (uint)CVoipSettingsProperty.RtpRange,
            atRtpStartPort = (uint)CVoipSettingsProperty.RtpStartPort,
            atRtpVLanPriority = (uint)CVoipSettingsProperty.RtpVLanPriority,
            atSecondaryObpEnable = (uint)CVoipSettingsProperty.SecondaryObpEnable,
            atSecondaryOutboundProxyAddress = (uint)CVoipSettingsProperty.SecondaryOutboundProxyAddress,
            atSecondaryOutboundProxyPort = (uint)CVoipSettingsProperty.SecondaryOutboundProxyPort,
            atSecondaryRegistarAddress = (uint)CVoipSettingsProperty.SecondaryRegistarAddress,
            atSecondaryRegistarPort = (uint)CVoipSettingsProperty.SecondaryRegistarPort,
            atSecondaryStackTcpPort = (uint)CVoipSettingsProperty.SecondaryStackTcpPort,
            atSecondaryStackTlsPort = (uint)CVoipSettingsProperty.SecondaryStackTlsPort,
            atSecondaryStackUdpPort = (uint)CVoipSettingsProperty.SecondaryStackUdpPort,
            atSecondaryTransportType = (uint)CVoipSettingsProperty.SecondaryTransportType,
            atSecondaryUserDomain = (uint)CVoipSettingsProperty.SecondaryUserDomain,
            atSecondary_Enable = (uint)CVoipSettingsProperty.Secondary_Enable,
            atSessionTimerMinimumAllowed = (uint)CVoipSettingsProperty.SessionTimerMinimumAllowed,
            atSessionTimerRefreshByUpdate = (uint)CVoipSettingsProperty.SessionTimerRefreshByUpdate,
            atSessionTimerSessionExpires = (uint)CVoipSettingsProperty.SessionTimerSessionExpires,
            atSipDscpPacketTagging = (uint)CVoipSettingsProperty.SipDscpPacketTagging,
            atStackTcpPort = (uint)CVoipSettingsProperty.StackTcpPort,
            atStackTlsPort = (uint)CVoipSettingsProperty.StackTlsPort,
            atStackUdpPort = (uint)CVoipSettingsProperty.StackUdpPort,
            atTransportType = (uint)CVoipSettingsProperty.TransportType,
            atUnRegistrationExpire_inSec = (uint)CVoipSettingsProperty.UnRegistrationExpire_inSec,
            atUserDomain = (uint)CVoipSettingsProperty.UserDomain,
            atVoipAutoConfigEnable = (uint)CVoipSettingsProperty.VoipAutoConfigEnable,
            atVoipAutoConfigOnBoot = (uint)CVoipSettingsProperty.VoipAutoConfigOnBoot,
            atVoipAutoConfigPassword = (uint)CVoipSettingsProperty.VoipAutoConfigPassword,
            atVoipAutoConfigUrl = (uint)CVoipSettingsProperty.VoipAutoConfigUrl,
            atVoipAutoConfigUserName = (uint)CVoipSettingsProperty.VoipAutoConfigUserName,
        }

        /// <summary>
        /// The property IDs of CGPIOExpanderDeviceProps: the EProperty numbers of the same names.
        /// </summary>
        public enum EBaseObjectProps
        {
            CGPIOExpanderDeviceProps_Name = (int)EProperty.Name,
            CGPIOExpanderDeviceProps_SerialNumber = (int)EProperty.SerialNumber,
            CGPIOExpanderDeviceProps_Version = (int)EProperty.Version,
            CGPIOExpanderDeviceProps_LocateTimeout = (int)EProperty.LocateTimeout,
            CGPIOExpanderDeviceProps_PLinkOrder = (int)EProperty.PLinkOrder,
            CGPIOExpanderDeviceProps_OnlinePLinkOrder = (int)EProperty.OnlinePLinkOrder,
        }

        /// <summary>
        /// The property IDs of CVoipVlan: the EProperty numbers of its properties.
        /// </summary>
        public enum PropertyIdEnum
        {
            RedirectUsbMac = (int)EProperty.RedirectUSBMac,
            UseVoipVlan = (int)EProperty.UseVoIPVLAN,
            LLDPEnable = (int)EProperty.LLDPEnable,
            VlanPriority = (int)EProperty.SipVlanPriority,
            VlanId = (int)EProperty.VLanID,
        }

        /// <summary>
        /// The property IDs of CBMACTHSpeakerOutput: the EProperty numbers of its properties.
        /// </summary>
        public enum OpCode
        {
            ProcBMACTHSpeakerOutputPolarity = (int)EProperty.Polarity,
            ProcBMACTHSpeakerOutputReferenceUsed = (int)EProperty.ReferenceUsed,
        }

        /// <summary>
        /// The node type a discovered device carries in its location: the same number as its family
        /// in EDeviceTypes.
        /// </summary>
        public enum ENodeType
        {
            Kanab = (int)EDeviceTypes.Kanab,
        }

        /// <summary>
        /// The node types of the devices that host other devices, as the first node of a sub-device's
        /// location holds them. The Kanab controller hosts the Bluetooth, microphone and USB
        /// expander devices; the other hosts belong to device families this model has no class for,
        /// so their numbers are their own.
        /// </summary>
        public static class EDeviceType
        {
            public const uint BluetoothContainer = (uint)EDevice.Kanab;
            public const uint PlinkContainer = 60026;
            public const uint Plink2Container = 60027;
            public const uint ProSeriesPlinkContainer = 60028;
            public const uint BoosterContainer = 60029;
        }

        /// <summary>
        /// Length limits of strings and blobs; each is the number in its name.
        /// </summary>
        public const int MaxLength64 = 64;
        public const int MaxLength256 = 256;
        public const long MaxLength4294967295 = 4294967295;

        /// <summary>
        /// The culture every number is written and read in.
        /// </summary>
        public const string cEnUSCultureInfo = "en-US";

        // The XML names of CTelcoReceive: its properties are written as attributes of the same
        // name, its children as elements named after them.
        public const string cClearEffectEnable_PropertyName = "ClearEffectEnable";
        public const string cReceiveBoostEnable_PropertyName = "ReceiveBoostEnable";
        public const string cAutomaticLevelControlEnable_PropertyName = "AutomaticLevelControlEnable";
        public const string cReceiveBoostLevel_PropertyName = "ReceiveBoostLevel";
        public const string cNoiseCancellation_PropertyName = "NoiseCancellation";
        public const string cPreGainMeter_PropertyName = "PreGainMeter";
        public const string cPostGainMeter_PropertyName = "PostGainMeter";
        public const string cTelcoReceive_Node = "TelcoReceive";
        public const string cXmlArrayIndex_Node = "XmlArrayIndex";
        public const string cNoiseCancellation_Node = "NoiseCancellation";
        public const string cPreGainMeter_Node = "PreGainMeter";
        public const string cPostGainMeter_Node = "PostGainMeter";
    }
}
