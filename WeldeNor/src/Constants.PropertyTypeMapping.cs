/*
 * Builds a lookup from numeric property IDs to one-byte type codes and stores it in the class's
 * static PropertyTypeMapping field. The one method returns at once if that field is already set.
 * Otherwise it creates an empty dictionary, assigns it to the field, and fills it with several
 * hundred Add calls. Some keys are uint literals and the rest are named constants of the same
 * class. The field stays null until the method has run, so code that reads the table must call it
 * first. The stored byte values run from 0 to 11, and many IDs share the same code.
 */
using System.Collections.Generic;

namespace WeldeNor
{
    public static partial class Constants
    {
        /// <summary>
        /// Fills the shared table that maps property IDs to type codes. After one successful run,
        /// calling it again changes nothing, so it can safely sit at the start of any code path
        /// that reads the table. A lookup returns only the byte stored for a key. The trailing
        /// notes on the lines below are ordinary comments and never reach the table.
        /// </summary>
        public static void InitPropertyTypeMapping()
        {
            // A non-null field means some earlier assignment already put a dictionary there. The
            // test does not check that the table is complete. Whatever dictionary the field holds
            // is kept as it stands, and none of the Add calls below run.
            if (PropertyTypeMapping != null)
            {
                return;
            }

            // The field is assigned before any entry is added. Dictionary.Add throws
            // ArgumentException when its key is already present. So if any two keys below share a
            // value, the method stops at the second of them and the field is left holding a partly
            // filled table. Every later call then returns early at the null test, so the missing
            // entries are never added.
            PropertyTypeMapping = new Dictionary<uint, byte>();

            // Keys are uint and values are byte, so each entry gives one ID its type code. Worked
            // lookup: PropertyTypeMapping[0u] yields 0 and PropertyTypeMapping[3u] yields 6. An ID
            // absent from the table makes the indexer throw KeyNotFoundException, while
            // TryGetValue returns false for it.
            PropertyTypeMapping.Add(0u, 0);
            PropertyTypeMapping.Add(1u, 1);
            // Neighbouring IDs need not share a code: 2u gets 4 and 3u gets 6, while 4u goes back
            // to 0. Each code is given to many IDs, so the table cannot be reversed to recover an
            // ID from its code.
            PropertyTypeMapping.Add(2u, 4);
            PropertyTypeMapping.Add(3u, 6);
            PropertyTypeMapping.Add(4u, 0);
            PropertyTypeMapping.Add(5u, 4);
            PropertyTypeMapping.Add(6u, 4);
            PropertyTypeMapping.Add(7u, 6);
            // 8u and 9u, like 12u and 13u further on, take code 1. Entries with the same code
            // return the same byte, whatever their names suggest.
            PropertyTypeMapping.Add(8u, 1);
            PropertyTypeMapping.Add(9u, 1);
            PropertyTypeMapping.Add(10u, 4);
            PropertyTypeMapping.Add(11u, 4);
            PropertyTypeMapping.Add(12u, 1);
            PropertyTypeMapping.Add(13u, 1);
            // From here on, named constants of this class supply most keys, interleaved with uint
            // literals. Their values are not restated in this method. Changing a constant moves
            // its entry to a different ID. Giving it a value already used by a literal such as
            // 15u, or by another constant, makes one of the two Add calls throw.
            PropertyTypeMapping.Add(AmbientLevelPropertyID, 4); //float
            PropertyTypeMapping.Add(15u, 1);
            PropertyTypeMapping.Add(16u, 1);
            PropertyTypeMapping.Add(17u, 1);
            // The type notes after each Add, such as boolean here, are plain comments. Only the
            // byte 1 goes into the table, so editing a note changes nothing at run time, while
            // editing the byte changes what lookups for this ID return.
            PropertyTypeMapping.Add(NoiseCancellationLevelPropertyID, 1); //boolean
            PropertyTypeMapping.Add(TelcoAdaptModePropertyID, 1); //boolean
            PropertyTypeMapping.Add(20u, 1);
            PropertyTypeMapping.Add(RingerSelectionPropertyID, 1); //boolean
            PropertyTypeMapping.Add(AutoDisconnectPropertyID, 1); //boolean
            // Code 6 first appears here. A lookup for this ID returns 6, exactly as it does for
            // every later entry given 6, regardless of the note beside each one.
            PropertyTypeMapping.Add(HookFlashDurationPropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(24u, 1);
            // Code 0 is given both to entries noted as string, like this one, and to the bare
            // literals 0u and 4u. A lookup returns the same 0 for all of them.
            PropertyTypeMapping.Add(FQDNPropertyID, 0); //string
            PropertyTypeMapping.Add(26u, 1);
            PropertyTypeMapping.Add(RingOnTimePropertyID, 1); //boolean
            PropertyTypeMapping.Add(28u, 1);
            // This entry gets 4 beside a uint32 note, while AmbientLevelPropertyID got 4 beside a
            // float note. Both return the same byte, so nothing in the table tells the two apart.
            PropertyTypeMapping.Add(FrequencyPropertyID, 4); //uint32
            PropertyTypeMapping.Add(30u, 4);
            PropertyTypeMapping.Add(BandwidthPropertyID, 4); //uint32
            PropertyTypeMapping.Add(32u, 1);
            PropertyTypeMapping.Add(CompressorRatioPropertyID, 1); //boolean
            // Code 6 paired with a uint16_t note, the same pairing that repeats on several of the
            // timer entries that follow.
            PropertyTypeMapping.Add(ReleasePropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(DelayTimePropertyID, 4); //uint32
            PropertyTypeMapping.Add(IPAddressPropertyID, 0); //string
            PropertyTypeMapping.Add(SipNoAnswerTimeoutPropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(SipRetransTimerPropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(RTPRTCPLogPropertyID, 1); //boolean
            PropertyTypeMapping.Add(SipRetranTimer4PropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(SipSRTPEnablePropertyID, 1); //boolean
            PropertyTypeMapping.Add(SipSRTPCipherPropertyID, 1); //boolean
            PropertyTypeMapping.Add(SipSRTPMacPropertyID, 1); //boolean
            PropertyTypeMapping.Add(SipSRTPKdrPropertyID, 1); //boolean
            // 45u sits among the SRTP and DTMF named entries. If any named constant in this list
            // also equals 45, the second of the two Add calls to run throws and the rest of the
            // fill is skipped.
            PropertyTypeMapping.Add(45u, 1);
            PropertyTypeMapping.Add(DTMFRelayEnablePropertyID, 1); //boolean
            PropertyTypeMapping.Add(DTMFPayloadPropertyID, 1); //boolean
            PropertyTypeMapping.Add(CodecPriorityPropertyID, 1); //boolean
            PropertyTypeMapping.Add(VADThresholdPropertyID, 4); //float
            PropertyTypeMapping.Add(50u, 1);
            PropertyTypeMapping.Add(VADNoiseMatchingPropertyID, 1); //boolean
            // Code 7 first appears here with a uint64_t note. Later entries given 7 carry int32,
            // uint32_t and long long notes, and every one of them reads back as 7.
            PropertyTypeMapping.Add(SipSessionTimerPropertyID, 7); //uint64_t
            PropertyTypeMapping.Add(SipMinSETimerPropertyID, 7); //uint64_t
            PropertyTypeMapping.Add(SipRegistrationTimerPropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(SipPortTypePropertyID, 1); //boolean
            PropertyTypeMapping.Add(SipAuthenticationUserPropertyID, 0); //string
            PropertyTypeMapping.Add(SipAuthenticationPasswordPropertyID, 0); //string
            PropertyTypeMapping.Add(SipTransportMethodPropertyID, 1); //boolean
            PropertyTypeMapping.Add(SipPrivateCertPropertyID, 0); //string
            // 60u takes code 0, the same as the certificate entries on either side of it. As a
            // literal key, it is fixed no matter how the neighbouring constants change.
            PropertyTypeMapping.Add(60u, 0);
            PropertyTypeMapping.Add(SipCACertsPropertyID, 0); //string
            PropertyTypeMapping.Add(NumCACertsPropertyID, 1); //boolean
            PropertyTypeMapping.Add(ProxyStatusPropertyID, 1); //boolean
            PropertyTypeMapping.Add(64u, 1);
            PropertyTypeMapping.Add(DialTimeoutPropertyID, 1); //boolean
            PropertyTypeMapping.Add(InterDigitShortTimerPropertyID, 1); //boolean
            PropertyTypeMapping.Add(InterDigitLongTimerPropertyID, 1); //boolean
            PropertyTypeMapping.Add(DialPlanStringPropertyID, 0); //string
            PropertyTypeMapping.Add(DialPlanRuleStringPropertyID, 0); //string
            PropertyTypeMapping.Add(ExtensionLengthPropertyID, 1); //bool
            PropertyTypeMapping.Add(LocalMinDigitsPropertyID, 1); //bool
            PropertyTypeMapping.Add(LocalMaxDigitsPropertyID, 1); //bool
            PropertyTypeMapping.Add(LongDistMinDigitsPropertyID, 1); //bool
            PropertyTypeMapping.Add(LongDistMaxDigitsPropertyID, 1); //bool
            PropertyTypeMapping.Add(InternationalMinDigitsPropertyID, 1); //bool
            PropertyTypeMapping.Add(InternationalMaxDigitsPropertyID, 1); //bool
            // Like the bare literals near the top, these two entries carry no note. Their type is
            // known only through the byte.
            PropertyTypeMapping.Add(EnetProvPropertyID, 1);
            PropertyTypeMapping.Add(EnetTFTPIPPropertyID, 0);
            PropertyTypeMapping.Add(DomainNamePropertyID, 0); //string
            PropertyTypeMapping.Add(80u, 1);
            PropertyTypeMapping.Add(AmplitudePropertyID, 4); //float
            PropertyTypeMapping.Add(SweepRatePropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(83u, 1);

            PropertyTypeMapping.Add(AdaptiveVolumeRatioPropertyID, 1); //boolean
            PropertyTypeMapping.Add(FeedbackModePropertyID, 1); //boolean
            PropertyTypeMapping.Add(NumberFixedFeedbackNodesPropertyID, 1); //boolean
            PropertyTypeMapping.Add(FeedbackBandwidthPropertyID, 1); //boolean
            PropertyTypeMapping.Add(FeedbackDepthPropertyID, 1); //boolean
            PropertyTypeMapping.Add(NoiseGateModePropertyID, 1); //boolean
            // 90u, and 100u a little further down, are bare literals with code 1. Like every
            // literal key, each must differ from all named constant values.
            PropertyTypeMapping.Add(90u, 1);
            PropertyTypeMapping.Add(NoiseGateFilterPropertyID, 1); //boolean
            PropertyTypeMapping.Add(SoundMaskModePropertyID, 1); //boolean
            PropertyTypeMapping.Add(SoundMaskTimerPropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(EqFilterPropertyID, 4); //float
            PropertyTypeMapping.Add(PolarityPropertyID, 1); //boolean
            PropertyTypeMapping.Add(ImpedancePropertyID, 1); //boolean
            PropertyTypeMapping.Add(EchoCancelModePropertyID, 1); //boolean
            PropertyTypeMapping.Add(BFModePropertyID, 1); //boolean
            PropertyTypeMapping.Add(BFZoneEnabledPropertyID, 1); //bool
            PropertyTypeMapping.Add(100u, 1);
            PropertyTypeMapping.Add(NotchUsePropertyID, 1); //bool
            // Code 8 first appears here. It is used again for the stream ID and map entries, noted
            // UInt64, and for OperationModePropertyID, noted uint8. The byte, not the note,
            // decides which entries a lookup treats alike.
            PropertyTypeMapping.Add(TimePropertyID, 8); //uint64_t
            PropertyTypeMapping.Add(NumberPropertyID, 1); //boolean
            PropertyTypeMapping.Add(VLanPriorityPropertyID, 1); //Boolean
            PropertyTypeMapping.Add(VLanIDPropertyID, 6); //uint16 as it's an enumerated value
            PropertyTypeMapping.Add(QosPrecedencePropertyID, 1); //Boolean, enumerated
            // Code 1 here sits beside a uint16 note, and BaudRatePropertyID below gets 1 beside
            // uint32. Lookups return 1 for both, the same as for the Boolean-noted neighbours.
            PropertyTypeMapping.Add(QosCustomDSCPPropertyID, 1); //uint16
            PropertyTypeMapping.Add(SerialNumberPropertyID, 0); //string
            PropertyTypeMapping.Add(BaudRatePropertyID, 1); //uint32
            PropertyTypeMapping.Add(FlowControlPropertyID, 1); //Boolean
            PropertyTypeMapping.Add(CountryCodePropertyID, 1); //uint8
            PropertyTypeMapping.Add(ErrorLogMaskPropertyID, 7); //uint64
            PropertyTypeMapping.Add(TimeZonePropertyID, 0); //string <= UINT8_MAX
            PropertyTypeMapping.Add(SNMPUserIdPropertyID, 1); //uint8
            PropertyTypeMapping.Add(SNMPUserAuthorizationKeyPropertyID, 1); //uint8
            PropertyTypeMapping.Add(SNMPPrivacyKeyPropertyID, 1); //uint8
            PropertyTypeMapping.Add(MacAddressPropertyID, 0); //string <= UINT8_MAX
            PropertyTypeMapping.Add(ChannelIDPropertyID, 6); //uint16
            // A length entry with code 7 is placed directly before its data entry with code 9. The
            // certificate entries near the end of the method use the same pair of codes but add
            // the data first. Add order does not affect lookups.
            PropertyTypeMapping.Add(BinaryBlobDataLengthPropertyID, 7); //uint64
            // Code 9 is given only to this entry, SystemLogPropertyID and
            // CertificateCertificateDataPropertyID.
            PropertyTypeMapping.Add(BinaryBlobDataPropertyID, 9); //binary blob data
            PropertyTypeMapping.Add(AdaptiveVolumeReferenceChannelPropertyID, 1); //uint8
            PropertyTypeMapping.Add(AdaptiveVolumeReferenceObjectPropertyID, 1); //Boolean, enumerated
            PropertyTypeMapping.Add(LastMicPropertyID, 7);
            PropertyTypeMapping.Add(MaxMicsPropertyID, 1);
            PropertyTypeMapping.Add(GatingGroupModePropertyID, 1); //Boolean, enumerated
            PropertyTypeMapping.Add(VirtualReferenceOutputPropertyID, 1); //Boolean, enumerated
            // 128u is another bare literal. Keys are uint, so values past the byte range, such as
            // 256u further down, are valid keys. Only the stored codes are limited to 0 through
            // 255.
            PropertyTypeMapping.Add(128u, 1);
            PropertyTypeMapping.Add(PersistencePropertyID, 1); //Boolean, enumerated
            PropertyTypeMapping.Add(ConductorPriorityPropertyID, 1); //Boolean, enumerated
            PropertyTypeMapping.Add(BundleNumberPropertyID, 6); //UInt16
            PropertyTypeMapping.Add(BundleTypePropertyID, 1); //Boolean, enumerated
            PropertyTypeMapping.Add(BundleBitDepthPropertyID, 1); //Boolean, enumerated
            PropertyTypeMapping.Add(BundleLatencyPropertyID, 1); //Boolean, enumerated
            PropertyTypeMapping.Add(BundleMaxUnicastPropertyID, 1); //Boolean, enumerated
            // Stream ID and map get 8, while the stream state and status entries get 7. Entries in
            // the same group can therefore return different codes.
            PropertyTypeMapping.Add(StreamIDPropertyID, 8); //UInt64
            PropertyTypeMapping.Add(StreamMapPropertyID, 8); //UInt64
            PropertyTypeMapping.Add(StreamStatePropertyID, 7); //long long
            PropertyTypeMapping.Add(NumberTalkersPropertyID, 1); //unit8
            PropertyTypeMapping.Add(NumberListenersPropertyID, 1); //uint8
            PropertyTypeMapping.Add(LinkedPropertyID, 1); //Boolean dpl.Linked does returns IsLinked()
            PropertyTypeMapping.Add(StreamStatusPropertyID, 7);
            // Object ID, status, total size and type all get 7, as does StreamStatusPropertyID
            // just above.
            PropertyTypeMapping.Add(ObjectIDPropertyID, 7);
            PropertyTypeMapping.Add(StatusPropertyID, 7);
            PropertyTypeMapping.Add(TotalSizePropertyID, 7);
            PropertyTypeMapping.Add(TypePropertyID, 7);
            // Code 10 first appears here. Many entries noted bool receive 10, while others noted
            // bool, such as RedundantPropertyID and EchoPropertyID, receive 1. A shared note
            // therefore does not mean a shared code.
            PropertyTypeMapping.Add(HasValidDataPropertyID, 10);
            PropertyTypeMapping.Add(SuccessStatusPropertyID, 10);
            PropertyTypeMapping.Add(MeterGranularityPropertyID, 1); //uint8
            PropertyTypeMapping.Add(MeterTypePropertyID, 1); //uint8
            PropertyTypeMapping.Add(WidthPropertyID, 4);
            PropertyTypeMapping.Add(HeightPropertyID, 4);
            PropertyTypeMapping.Add(ObjectIndexPropertyID, 7); //Defined as Integer in hope of an Index type in future.
            PropertyTypeMapping.Add(IDPropertyID, 7);
            PropertyTypeMapping.Add(XPropertyID, 4);
            PropertyTypeMapping.Add(YPropertyID, 4);
            PropertyTypeMapping.Add(BaseObjectPropertyID, 10);
            PropertyTypeMapping.Add(PropertyIDPropertyID, 7);
            PropertyTypeMapping.Add(PropertyTypeIDPropertyID, 1);
            PropertyTypeMapping.Add(SystemLogPropertyID, 9);
            PropertyTypeMapping.Add(IsSystemRoomPropertyID, 10); //bool
            PropertyTypeMapping.Add(IsSelectedPropertyID, 10); //bool
            PropertyTypeMapping.Add(IsChannelOwnerPropertyID, 10); //bool
            PropertyTypeMapping.Add(AttenuationPropertyID, 4); //float
            PropertyTypeMapping.Add(VersionPropertyID, 0); //string
            PropertyTypeMapping.Add(BinaryFilenamePropertyID, 0); //string
            PropertyTypeMapping.Add(RedundantPropertyID, 1); //bool
            // QueryPropertyID, like ClearAssignmentPropertyID below, is noted true and receives
            // 10. SafetyMutePropertyID and EnablePropertyID, also noted true, receive 1.
            PropertyTypeMapping.Add(QueryPropertyID, 10); //true
            PropertyTypeMapping.Add(OutputConnectorPropertyID, 1); //uint8
            PropertyTypeMapping.Add(OutputPinNumberPropertyID, 1); //uint8
            PropertyTypeMapping.Add(OutputPinStatePropertyID, 1); //bool
            PropertyTypeMapping.Add(CommandTypePropertyID, 1); //uint8
            PropertyTypeMapping.Add(SystemLogLengthPropertyID, 7); //int32
            PropertyTypeMapping.Add(ToDevicePropertyID, 10); //bool
            PropertyTypeMapping.Add(FileTypePropertyID, 1); //bool
            PropertyTypeMapping.Add(SafetyMutePropertyID, 1); //true
            PropertyTypeMapping.Add(EnablePropertyID, 1); //true
            PropertyTypeMapping.Add(UseAttenuationPropertyID, 10); //bool
            // DataBits, StopBits and Parity are noted uint32 but get code 1, which is also the
            // code of the bool-noted EchoPropertyID that follows.
            PropertyTypeMapping.Add(DataBitsPropertyID, 1); //uint32
            PropertyTypeMapping.Add(StopBitsPropertyID, 1); //uint32
            PropertyTypeMapping.Add(ParityPropertyID, 1); //uint32
            PropertyTypeMapping.Add(EchoPropertyID, 1); //bool
            PropertyTypeMapping.Add(IsEnabledPropertyID, 10); //bool
            PropertyTypeMapping.Add(ExpansionCardTypePropertyID, 1); //uint8
            PropertyTypeMapping.Add(LinkStatusPropertyID, 6); //uint16
            PropertyTypeMapping.Add(CompressorGroupPropertyID, 1); //uint8
            PropertyTypeMapping.Add(EqEnablePropertyID, 1); //uint8
            PropertyTypeMapping.Add(ChannelCountPropertyID, 6); //uint16
            PropertyTypeMapping.Add(FilterSlopePropertyID, 1); //uint16
            PropertyTypeMapping.Add(LevelPropertyID, 4); //float
            PropertyTypeMapping.Add(ChannelPresencePropertyID, 1); //uint8
            PropertyTypeMapping.Add(PresenceValuePropertyID, 1); //uint8
            PropertyTypeMapping.Add(NOMPropertyID, 10); //bool
            PropertyTypeMapping.Add(MutePropertyID, 1); //true
            PropertyTypeMapping.Add(MinGainPropertyID, 4); //float
            PropertyTypeMapping.Add(MaxGainPropertyID, 4); //float
            // 200u is a bare literal with code 7 among named entries. Like every literal key, it
            // must stay distinct from all constant values.
            PropertyTypeMapping.Add(200u, 7);
            PropertyTypeMapping.Add(LastAudioConfigIDPropertyID, 7); //uint64
            PropertyTypeMapping.Add(FamilyIDPropertyID, 0);
            // Code 6 sits beside an int32 note here, as it does for the partition, preset and room
            // ID entries below. GroupIDPropertyID and DefaultConfigIDPropertyID, also noted int32,
            // get 7 instead.
            PropertyTypeMapping.Add(DeviceTypePropertyID, 6); //int32
            PropertyTypeMapping.Add(PinStatePropertyID, 1); //uint8 state
            PropertyTypeMapping.Add(DividerStatePropertyID, 0);

            // Gets code 0, the same as the partition and preset name entries around it.
            PropertyTypeMapping.Add(MessagePropertyID, 0);//no value
            PropertyTypeMapping.Add(PartitionNamePropertyID, 0);
            PropertyTypeMapping.Add(PartitionIDPropertyID, 6); //int32
            PropertyTypeMapping.Add(PresetNamePropertyID, 0);
            PropertyTypeMapping.Add(PresetIDPropertyID, 6); //int32
            PropertyTypeMapping.Add(RoomNamePropertyID, 0);
            PropertyTypeMapping.Add(RoomIDPropertyID, 6); //int32
            PropertyTypeMapping.Add(DividerGpioOverridePropertyID, 10);
            PropertyTypeMapping.Add(DiscoveryLevelPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(LedBlinkModePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(PartitionActivePropertyID, 1); //bool
            PropertyTypeMapping.Add(StackChangedEventPropertyID, 1); //bool
            PropertyTypeMapping.Add(FixedNodePropertyID, 10); //bool
            PropertyTypeMapping.Add(FeedbackCommandPropertyID, 1); //uint8_t 
            PropertyTypeMapping.Add(GroupNamePropertyID, 0); //string
            PropertyTypeMapping.Add(GroupIDPropertyID, 7); //int32
            PropertyTypeMapping.Add(GroupTypePropertyID, 7); //int32
            PropertyTypeMapping.Add(FeedbackSetupCompletePropertyID, 1); //bool
            PropertyTypeMapping.Add(UseMutePropertyID, 10); //bool
            PropertyTypeMapping.Add(DirectedIPPropertyID, 10); //bool
            // Code 4 beside a uint16_t note. Lookups return 4 here just as they do for the
            // float-noted level and gain entries.
            PropertyTypeMapping.Add(RampRatePropertyID, 4); //uint16_t
            PropertyTypeMapping.Add(ObjectDataLengthPropertyID, 7); //uint64_t
            PropertyTypeMapping.Add(USBDevicePropertyID, 10); //bool
            PropertyTypeMapping.Add(CoarseGainPropertyID, 1); //uint8
            PropertyTypeMapping.Add(ChannelSourceIDPropertyID, 7); //int32
            PropertyTypeMapping.Add(AutoAnswerEnablePropertyID, 1); //bool
            PropertyTypeMapping.Add(LocateLEDPropertyID, 10); //bool
            PropertyTypeMapping.Add(SignalStrengthPropertyID, 1); //uint8
            PropertyTypeMapping.Add(ClearAssignmentPropertyID, 10); //true
            PropertyTypeMapping.Add(PLinkOrderPropertyID, 1); //uint8
            PropertyTypeMapping.Add(CommitChangeTypePropertyID, 1); //uint8
            PropertyTypeMapping.Add(IPMaskPropertyID, 0); //string
            PropertyTypeMapping.Add(AmpDSPVersionPropertyID, 0); //string
            PropertyTypeMapping.Add(FpgaVersionPropertyID, 0); //string
            PropertyTypeMapping.Add(HostDSPVersionPropertyID, 0); //string
            PropertyTypeMapping.Add(SatDSPVersionPropertyID, 0); //string
            PropertyTypeMapping.Add(VirtualDIDPropertyID, 0); //string
            PropertyTypeMapping.Add(ProductIDPropertyID, 6); //uint16_t dpl.ProductName() casts Product enumerated which is converted to/from a series of enumerated fixed string returns.
            PropertyTypeMapping.Add(DIDPropertyID, 7); //uint64_t
            PropertyTypeMapping.Add(CurrentIPAddressPropertyID, 0); //string
            PropertyTypeMapping.Add(TelnetPortPropertyID, 6); //uint16_t
            // 250u, and then 255u and 256u a few entries down, are literal keys with codes 6, 10
            // and 10.
            PropertyTypeMapping.Add(250u, 6);
            PropertyTypeMapping.Add(LongDistancePlinkPropertyID, 10); //bool
            PropertyTypeMapping.Add(RFBandModePropertyID, 1); //uint8
            PropertyTypeMapping.Add(HighChannelCLinkCountPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(RedirectUSBMacPropertyID, 10); //bool
            PropertyTypeMapping.Add(255u, 10);
            PropertyTypeMapping.Add(256u, 10);
            PropertyTypeMapping.Add(HasBluetoothExpanderPropertyID, 10); //bool          
            PropertyTypeMapping.Add(LocateTimeoutPropertyID, 7); //uint64_t
            PropertyTypeMapping.Add(RoomRVersionPropertyID, 1);
            PropertyTypeMapping.Add(ChannelTypePropertyID, 6);
            PropertyTypeMapping.Add(DescriptionPropertyID, 0);
            PropertyTypeMapping.Add(RoutableTypePropertyID, 6);
            PropertyTypeMapping.Add(AddToListPropertyID, 10); //bool

            // Code 7 beside a uint8_t note, whereas CoarseGainPropertyID and most other
            // uint8-noted entries get 1. The note alone does not predict the byte.
            PropertyTypeMapping.Add(SubroomIDPropertyID, 7); //uint8_t
            PropertyTypeMapping.Add(ControlGroupPropertyID, 10); //bool
            PropertyTypeMapping.Add(MuteColorPropertyID, 1); //uint8
            PropertyTypeMapping.Add(UnmuteColorPropertyID, 1); //uint8
            PropertyTypeMapping.Add(PoeSwitchPositionPropertyID, 1); //uint8
            PropertyTypeMapping.Add(CTSpeakerEnablePropertyID, 10); //bool
            PropertyTypeMapping.Add(MuteBrightnessPropertyID, 1); //uint8
            PropertyTypeMapping.Add(UnMuteBrightnessPropertyID, 1); //uint8
            PropertyTypeMapping.Add(MuteLedBlinkModePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(CTBFModePropertyID, 1); //uint8
            PropertyTypeMapping.Add(PoeSwitchErrorPropertyID, 10); //bool
            PropertyTypeMapping.Add(PoeInjectorErrorPropertyID, 10); //bool
            PropertyTypeMapping.Add(FlowIDPropertyID, 0); //string
            PropertyTypeMapping.Add(PoeInjectorPowerPropertyID, 1); //uint8
            PropertyTypeMapping.Add(FixedStatePropertyID, 10); //bool
            PropertyTypeMapping.Add(ExpandedPropertyID, 10); //bool

            // Code 8 beside a uint8 note, the same byte given to the stream ID and map entries
            // noted UInt64.
            PropertyTypeMapping.Add(OperationModePropertyID, 8); //uint8 casted enumerated (OpMode) 
            PropertyTypeMapping.Add(RegistrationStatusPropertyID, 1); //uint8
            PropertyTypeMapping.Add(LineInputPropertyID, 10); //bool
            // These two timeouts, noted uint64_t, receive 6, while other uint64_t-noted entries
            // such as LocateTimeoutPropertyID receive 7.
            PropertyTypeMapping.Add(OutOfRangeTimeoutPropertyID, 6); //uint64_t
            PropertyTypeMapping.Add(NoAudioTimeoutPropertyID, 6); //uint64_t
            PropertyTypeMapping.Add(OutOfRangeEnablePropertyID, 10); //bool
            PropertyTypeMapping.Add(NoAudioEnablePropertyID, 10); //bool
            PropertyTypeMapping.Add(DisablePropertyID, 10); //bool
            PropertyTypeMapping.Add(UpgradePropertyID, 10); //bool
            PropertyTypeMapping.Add(HideRoutePropertyID, 10); //bool
            PropertyTypeMapping.Add(IsPLinkPropertyID, 10); //bool            
            PropertyTypeMapping.Add(OpacityPropertyID, 4); //float
            PropertyTypeMapping.Add(ColorPropertyID, 0); //string
            PropertyTypeMapping.Add(ResetPropertyID, 10); //bool
            // These readings get code 0 with no note, as do PowerSupplyTempPropertyID and
            // TemperaturePropertyID further down.
            PropertyTypeMapping.Add(CpuTempPropertyID, 0);
            PropertyTypeMapping.Add(FanSpeedPropertyID, 0);
            PropertyTypeMapping.Add(DNSServersPropertyID, 0); //string
            PropertyTypeMapping.Add(MaxDNSServersPropertyID, 1); //uint8
            PropertyTypeMapping.Add(DNSServerPortPropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(DNSDomainsPropertyID, 0); //string
            PropertyTypeMapping.Add(MaxDNSDomainsPropertyID, 1); //uint8
            PropertyTypeMapping.Add(DelayEnablePropertyID, 1); //uint8

            // Gets 0, the same code as SipAuthenticationPasswordPropertyID and the other password
            // entries.
            PropertyTypeMapping.Add(PasswordPropertyID, 0); //string
            // Code 2 first appears here beside a uint16 note. Later entries given 2 are noted
            // int16_t, and all return the same byte.
            PropertyTypeMapping.Add(CrosspointTypePropertyID, 2); //uint16
            PropertyTypeMapping.Add(PercentPropertyID, 1); //uint8
            PropertyTypeMapping.Add(PropertyIndexPropertyID, 6); //uint16

            PropertyTypeMapping.Add(UseDaylightSavingsPropertyID, 10); //bool
            PropertyTypeMapping.Add(DevicePathPropertyID, 0); //string
            PropertyTypeMapping.Add(EchoCancelEnablePropertyID, 1); //true 
            // Code 11 appears only on this entry. It is the largest value in the table, so the
            // stored bytes range from 0 to 11.
            PropertyTypeMapping.Add(ObjectDataPropertyID, 11); //nullptr
            PropertyTypeMapping.Add(DatePropertyID, 0); //string
            PropertyTypeMapping.Add(NetworkAddressPropertyID, 0); //string
            PropertyTypeMapping.Add(RegistrationMessagePropertyID, 0); //string

            PropertyTypeMapping.Add(EnableFTPPropertyID, 10); //bool
            PropertyTypeMapping.Add(NetworkTypePropertyID, 1); //bool

            PropertyTypeMapping.Add(CoveragePatternPropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(CoverageSizePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(CeilingHeightPropertyID, 4); //float
            PropertyTypeMapping.Add(BeamRotationPropertyID, 2); //int16_t
            PropertyTypeMapping.Add(MeasurementUnitsPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(BuzzCutPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(AuditRanPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(BeamPatternPropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(RefGainPropertyID, 2); //int16_t
            PropertyTypeMapping.Add(BridgePropertyID, 10); //bool
            PropertyTypeMapping.Add(TelnetEnablePropertyID, 10); //bool 
            PropertyTypeMapping.Add(SSHEnablePropertyID, 10);  //bool
            PropertyTypeMapping.Add(PushToTalkEnablePropertyID, 10); //bool
            PropertyTypeMapping.Add(PushToTalkThresholdPropertyID, 4); //float
            PropertyTypeMapping.Add(PhantomPowerEnablePropertyID, 10); //bool

            PropertyTypeMapping.Add(AgcAlcModePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(DanteCustEvtListenPortPropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(DanteCustEvtDestinationPortPropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(DanteCustEvtMulticastIPAddressPropertyID, 0); //string 

            // VoipModePropertyID gets 7 with no note, and VoipLanPortPropertyID gets 1.
            PropertyTypeMapping.Add(VoipModePropertyID, 7); 
            PropertyTypeMapping.Add(VoipLanPortPropertyID, 1);
            PropertyTypeMapping.Add(VoipSipLogEnablePropertyID, 10);
            PropertyTypeMapping.Add(PowerSupplyTempPropertyID, 0);
            PropertyTypeMapping.Add(GPIOPinTypePropertyID, 6);


            PropertyTypeMapping.Add(PAAdaptiveModeEnablePropertyID, 10); //bool
            PropertyTypeMapping.Add(AdaptiveAmbientEnablePropertyID, 10); //bool
            PropertyTypeMapping.Add(ChairmanOverrideEnablePropertyID, 10); //bool
            PropertyTypeMapping.Add(ClearEffectEnablePropertyID, 10); //bool
            PropertyTypeMapping.Add(ReceiveBoostEnablePropertyID, 10); //bool

            PropertyTypeMapping.Add(AutomaticLevelControlEnablePropertyID, 1); //uint8_t
            // Code 4 beside a uint8_t note, while the level-control enable just above uses 1.
            PropertyTypeMapping.Add(ReceiveBoostLevelPropertyID, 4); //uint8_t

            PropertyTypeMapping.Add(PrivateCommunityPropertyID, 0); //string
            PropertyTypeMapping.Add(PublicCommunityPropertyID, 0); //string
            PropertyTypeMapping.Add(UserNamePropertyID, 0); //string
            PropertyTypeMapping.Add(AuthenticationEnablePropertyID, 10); //bool
            PropertyTypeMapping.Add(PrivacyEnablePropertyID, 1); //uint8_t
            // Code 3 is used here and, besides this, only on the last entry of the method.
            PropertyTypeMapping.Add(ManagerPortPropertyID, 3); //uint16
            PropertyTypeMapping.Add(ManagerIPPropertyID, 0); //string

            PropertyTypeMapping.Add(IsBaseSubroomPropertyID, 10);
            PropertyTypeMapping.Add(DefaultConfigIDPropertyID, 7); //int32
            PropertyTypeMapping.Add(IsAtomicSubroomPropertyID, 10);//bool 

            PropertyTypeMapping.Add(DividerOpenOnHighPropertyID, 10);

            PropertyTypeMapping.Add(AuthorPropertyID, 0);
            PropertyTypeMapping.Add(MajorVersionPropertyID, 0);
            PropertyTypeMapping.Add(MinorVersionPropertyID, 0);


            PropertyTypeMapping.Add(UseNetworkTimePropertyID, 10); //bool 
            PropertyTypeMapping.Add(NTPServer1PropertyID, 0); //string
            PropertyTypeMapping.Add(NTPServer2PropertyID, 0); //string

            PropertyTypeMapping.Add(EmailGroupPropertyID, 0);
            PropertyTypeMapping.Add(EmailRoutePropertyID, 0);
            PropertyTypeMapping.Add(UAEnablePropertyID, 10);

            PropertyTypeMapping.Add(DisplayNamePropertyID, 0); //string
            PropertyTypeMapping.Add(ActiveRingtonePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(PrimaryTransportTypePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(DTMFLevelPropertyID, 4); //float
            PropertyTypeMapping.Add(RingerEnablePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(RingerLevelPropertyID, 4); //float
            PropertyTypeMapping.Add(AudibleConnectEnablePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(AudibleConnectLevelPropertyID, 4); //float
            PropertyTypeMapping.Add(LocalNumberPropertyID, 0); //string
            PropertyTypeMapping.Add(DialToneLevelPropertyID, 4); //float
            PropertyTypeMapping.Add(PairNamePropertyID, 0); //string
            PropertyTypeMapping.Add(PairedDeviceNamePropertyID, 0); //string
            PropertyTypeMapping.Add(PairedMacAddressPropertyID, 0); //string

            PropertyTypeMapping.Add(UseVoIPVLANPropertyID, 10); //bool
            PropertyTypeMapping.Add(LLDPEnablePropertyID, 10); //bool
            // Noted Boolean and given 1, as VLanPriorityPropertyID is. RtpVLanPriorityPropertyID
            // below gets 7.
            PropertyTypeMapping.Add(SipVlanPriorityPropertyID, 1); //Boolean
            PropertyTypeMapping.Add(StackTcpPortPropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(StackUdpPortPropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(UserDomainPropertyID, 0); //string
            PropertyTypeMapping.Add(RegistarAddressPropertyID, 0); //string
            PropertyTypeMapping.Add(RegistarPortPropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(OutboundProxyAddressPropertyID, 0); //string
            PropertyTypeMapping.Add(OutboundProxyPortPropertyID, 7); //uint32_t
            // Noted char[10] but given 1. SecondaryTransportTypePropertyID later repeats both the
            // byte and the note.
            PropertyTypeMapping.Add(TransportTypePropertyID, 1); //char[10]
            PropertyTypeMapping.Add(ObpEnablePropertyID, 10); //bool
            PropertyTypeMapping.Add(StackTlsPortPropertyID, 7); //uint32_t

            PropertyTypeMapping.Add(DtmfRelayPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(RtpStartPortPropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(RtpRangePropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(SipDscpPacketTaggingPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(RtpDscpPacketTaggingPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(RtpVLanPriorityPropertyID, 7); //uint32_t

            // Each timer in this group, noted uint32_t, receives 7, the same as the port entries
            // above.
            PropertyTypeMapping.Add(RegistrationExpire_inSecPropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(UnRegistrationExpire_inSecPropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(DialToneDuration_inMSecPropertyID, 7); //uint32_t

            PropertyTypeMapping.Add(SessionTimerRefreshByUpdatePropertyID, 10); //bool
            PropertyTypeMapping.Add(SessionTimerMinimumAllowedPropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(SessionTimerSessionExpiresPropertyID, 7); //uint32_t

            PropertyTypeMapping.Add(DigitMapShortTimerPropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(DigitMapLongTimerPropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(DigitMapStartTimeoutPropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(DebugLevelPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(Secondary_EnablePropertyID, 10); //bool

            PropertyTypeMapping.Add(DialPlanPropertyID, 0); //string
            PropertyTypeMapping.Add(CodecULawPriorityPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(CodecALawPriorityPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(Codec722PriorityPropertyID, 1); //uint8_t

            // Code 6 beside a uint16_t note, whereas DTMFPayloadPropertyID near the start of the
            // table gets 1.
            PropertyTypeMapping.Add(DtmfRelayDynamicPayloadPropertyID, 6); //uint16_t

            PropertyTypeMapping.Add(CurrentVLanIPAddressPropertyID, 0); //string
            PropertyTypeMapping.Add(EnableSRTCPPropertyID, 1); //bool

            // Each of the five DNS server and five DNS domain entries has its own key with code 0,
            // as does DNSServersPropertyID earlier. Adding another one requires its constant to be
            // unique among all keys.
            PropertyTypeMapping.Add(DNSServer1PropertyID, 0); //string
            PropertyTypeMapping.Add(DNSServer2PropertyID, 0); //string
            PropertyTypeMapping.Add(DNSServer3PropertyID, 0); //string
            PropertyTypeMapping.Add(DNSServer4PropertyID, 0); //string
            PropertyTypeMapping.Add(DNSServer5PropertyID, 0); //string
            PropertyTypeMapping.Add(DNSDomain1PropertyID, 0); //string
            PropertyTypeMapping.Add(DNSDomain2PropertyID, 0); //string
            PropertyTypeMapping.Add(DNSDomain3PropertyID, 0); //string
            PropertyTypeMapping.Add(DNSDomain4PropertyID, 0); //string
            PropertyTypeMapping.Add(DNSDomain5PropertyID, 0); //string

            PropertyTypeMapping.Add(FeedbackEnablePropertyID, 10); //bool
            PropertyTypeMapping.Add(FeedbackRingEnablePropertyID, 10); //bool
            PropertyTypeMapping.Add(FeedbackGainPropertyID, 4); //float
            PropertyTypeMapping.Add(FeedbackElimGainLevelPropertyID, 4); //float
            // Node counts noted int16_t get code 2, the same byte as BeamRotationPropertyID and
            // RefGainPropertyID.
            PropertyTypeMapping.Add(FeedbackElimNodesPropertyID, 2); //int16_t
            PropertyTypeMapping.Add(FixedNodeCountPropertyID, 2); //int16_t
            PropertyTypeMapping.Add(DynamicNodeCountPropertyID, 2); //int16_t
            PropertyTypeMapping.Add(MicLineSwitchPropertyID, 1); //bool
            PropertyTypeMapping.Add(EnableSoftClipPropertyID, 1); //bool


            PropertyTypeMapping.Add(EndTimePropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(StartTimePropertyID, 6); //uint16_t
            // Noted int16_t but given 1, unlike the int16_t-noted entries above that get 2.
            PropertyTypeMapping.Add(NumberOccurrencesPropertyID, 1); //int16_t
            PropertyTypeMapping.Add(RepeatCountPropertyID, 1); //int16_t
            PropertyTypeMapping.Add(StartDatePropertyID, 0); //string
            PropertyTypeMapping.Add(EndDatePropertyID, 0); //string
            PropertyTypeMapping.Add(EventTypePropertyID, 6); //uint16_t
            PropertyTypeMapping.Add(WeekdayRecurrencePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(MonthlyRecurrenceTypePropertyID, 6); //uint16_t
            // Noted int8_t and given 10, the code that many bool-noted entries also receive.
            PropertyTypeMapping.Add(HasExpirationTimePropertyID, 10); //int8_t
            PropertyTypeMapping.Add(WeeklyRecurrencePropertyID, 1); //uint8_t

            PropertyTypeMapping.Add(PropertyValuePropertyID, 0); //string
            PropertyTypeMapping.Add(NotePropertyID, 0); //string

            PropertyTypeMapping.Add(HDEchoCancelEnablePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(BeamConfigurationPropertyID, 2); //int16_t
            PropertyTypeMapping.Add(OnlinePLinkOrderPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(TransmitterOutputLevelPropertyID, 2); //int16_t
            PropertyTypeMapping.Add(TransmitterOutputMutePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(TourModePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(TourModeKeyPropertyID, 0); //string

            // Across this group, the mode, mute and timeout entries get 1 and the output level
            // gets 2.
            PropertyTypeMapping.Add(OLEDDisplayModePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(MixedOutputLevelPropertyID, 2); //int16_t
            PropertyTypeMapping.Add(MixedOutputMutePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(LEDModePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(OLEDTimeoutPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(RedundancyModePropertyID, 10); //bool
            
            // Each of the four pin state entries gets 10, whereas PinStatePropertyID earlier is
            // given 1.
            PropertyTypeMapping.Add(GPIOInputPin1StatePropertyID, 10); //bool
            PropertyTypeMapping.Add(GPIOInputPin2StatePropertyID, 10); //bool
            PropertyTypeMapping.Add(GPIOOutputPin1StatePropertyID, 10); //bool
            PropertyTypeMapping.Add(GPIOOutputPin2StatePropertyID, 10); //bool

            // Each of these twelve entries gets code 1.
            PropertyTypeMapping.Add(PowerSwitchModePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(LowCutPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(RFStandbyModePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(MuteModePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(TransmitRFPowerPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(TransmitterTypePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(HandheldTXControlsLockPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(BodyPackTXControlsLockPropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(PodiumButtonModePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(BoundaryButtonModePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(UnMuteLedBlinkModePropertyID, 1); //uint8_t
            PropertyTypeMapping.Add(FirstMicPriorityEnablePropertyID, 1); //uint8_t

            // These carry no notes. XmlStringPropertyID gets 0, NextRoomIndexPropertyID gets 7,
            // and the two working IDs get 6.
            PropertyTypeMapping.Add(XmlStringPropertyID, 0);
            PropertyTypeMapping.Add(NextRoomIndexPropertyID, 7);
            PropertyTypeMapping.Add(WorkingSubroomIDPropertyID, 6);
            PropertyTypeMapping.Add(WorkingConfigIDPropertyID, 6);


            //Here down are testing, but potentially permanent, definitions
            PropertyTypeMapping.Add(SetHighPassPropertyID, 1);
            // Entries after the testing note are added exactly like the earlier ones. Nothing in
            // the table marks them as different, so lookups cannot tell them apart from the rest.
            PropertyTypeMapping.Add(SetLowPassPropertyID, 1);
            PropertyTypeMapping.Add(SetHumFilterPropertyID, 1);
            PropertyTypeMapping.Add(SensitivityPropertyID, 1);
            PropertyTypeMapping.Add(HoldTimePropertyID, 6);

            PropertyTypeMapping.Add(MuteOffCommandPropertyID, 0);
            PropertyTypeMapping.Add(MuteOnCommandPropertyID, 0);

            // Secondary Values
            PropertyTypeMapping.Add(SecondaryStackTcpPortPropertyID, 7); //uint32_t
            // The secondary entries repeat the codes of their counterparts above: 7 for ports, 0
            // for addresses, 1 for transport type and 10 for the enable. The key constants still
            // have to differ from the counterparts' values.
            PropertyTypeMapping.Add(SecondaryStackUdpPortPropertyID, 7); //uint32_t
            // 500u is a bare literal with code 0 inside the secondary group. It must not equal any
            // named constant in this list.
            PropertyTypeMapping.Add(500u, 0);
            PropertyTypeMapping.Add(SecondaryRegistarAddressPropertyID, 0); //string
            PropertyTypeMapping.Add(SecondaryRegistarPortPropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(SecondaryOutboundProxyAddressPropertyID, 0); //string
            PropertyTypeMapping.Add(SecondaryOutboundProxyPortPropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(SecondaryTransportTypePropertyID, 1); //char[10]
            PropertyTypeMapping.Add(SecondaryObpEnablePropertyID, 10); //bool
            PropertyTypeMapping.Add(SecondaryStackTlsPortPropertyID, 7); //uint32_t
            PropertyTypeMapping.Add(PropertyNamePropertyID, 0);
            PropertyTypeMapping.Add(TemperaturePropertyID, 0);
            PropertyTypeMapping.Add(ChannelModePropertyID, 1);

            // Gets 7, the same byte as VoipModePropertyID earlier.
            PropertyTypeMapping.Add(VoipSetupTypePropertyID, 7);

            PropertyTypeMapping.Add(UseSMTPPropertyID, 10);
            PropertyTypeMapping.Add(RouteTypePropertyID, 1);

            PropertyTypeMapping.Add(AutoConfigOptionPropertyID, 1);

            PropertyTypeMapping.Add(MaxActiveBeamsPropertyID, 1);
            PropertyTypeMapping.Add(LastBeamOnPropertyID, 10);
            PropertyTypeMapping.Add(VoipAutoConfigEnablePropertyID, 10);
            PropertyTypeMapping.Add(VoipAutoConfigUserNamePropertyID, 0);
            PropertyTypeMapping.Add(VoipAutoConfigPasswordPropertyID, 0);
            PropertyTypeMapping.Add(VoipAutoConfigOnBootPropertyID, 10);
            PropertyTypeMapping.Add(FileContentsPropertyID, 0);
            PropertyTypeMapping.Add(OnlineCLinkOrderPropertyID, 1);

            PropertyTypeMapping.Add(StatusMessagePropertyID, 0);
            PropertyTypeMapping.Add(VoipAutoConfigUrlPropertyID, 0);

            PropertyTypeMapping.Add(DotOneXAuthTypePropertyID, 1);

            PropertyTypeMapping.Add(IsInputPropertyID, 10);

            PropertyTypeMapping.Add(HopsPropertyID, 1);
            PropertyTypeMapping.Add(NetworkPortPropertyID, 1);
            PropertyTypeMapping.Add(MaxSecondsPropertyID, 1);
            // Epoch Properties

            PropertyTypeMapping.Add(CiscoMuteSyncPropertyID, 10);
            // Entries under the epoch note use codes 10, 1 and 0, and the group after them uses 6,
            // 10, 2 and 7. Grouping by comment has no effect on how entries are stored.
            PropertyTypeMapping.Add(PEAPVersionPropertyID, 1);
            PropertyTypeMapping.Add(InnerAuthenticationPropertyID, 1);
            PropertyTypeMapping.Add(AnonymousIdentityPropertyID, 0);
            PropertyTypeMapping.Add(IdentityPropertyID, 0);

            PropertyTypeMapping.Add(OffsetPropertyID, 6);
            PropertyTypeMapping.Add(IsIncrementPropertyID, 10);
            PropertyTypeMapping.Add(CountPropertyID, 2);
            PropertyTypeMapping.Add(BulkOpModePropertyID, 6);
            PropertyTypeMapping.Add(IsOrphanPropertyID, 10);
            PropertyTypeMapping.Add(NextOrphanIDPropertyID, 7);

            // Ch4Ch4
            PropertyTypeMapping.Add(ReferenceUsedPropertyID, 10);
            // Codes 10, 4, 1 and 7 appear in this group. RoomWidthPropertyID and
            // RoomLengthPropertyID both get 4, and the two custom beam counts at the end get 7.
            PropertyTypeMapping.Add(BoomerangedPropertyID, 10);
            PropertyTypeMapping.Add(RoomWidthPropertyID, 4);
            PropertyTypeMapping.Add(RoomLengthPropertyID, 4);
            PropertyTypeMapping.Add(PoeStatusPropertyID, 1);
            PropertyTypeMapping.Add(UsingTvForSpeakersPropertyID, 10);
            PropertyTypeMapping.Add(DefaultClosedPropertyID, 10);
            PropertyTypeMapping.Add(UseTimeoutPropertyID, 10);
            PropertyTypeMapping.Add(TalkerHeightPropertyID, 1);
            PropertyTypeMapping.Add(BeamWidthPropertyID, 1);
            PropertyTypeMapping.Add(CustomBeamPropertyID, 10);
            PropertyTypeMapping.Add(UsbAudioMuteSyncPropertyID, 10);
            PropertyTypeMapping.Add(DuckerChairmanEnablePropertyID, 1);
            PropertyTypeMapping.Add(DuckerAttenuationPropertyID, 4);
            PropertyTypeMapping.Add(CancelPropertyID, 10);
            PropertyTypeMapping.Add(EnabledCustomBeamsPropertyID, 7);
            PropertyTypeMapping.Add(AllocatedCustomBeamsPropertyID, 7);

            // D20
            PropertyTypeMapping.Add(HostNamePropertyID, 0);
            // This group reuses codes already seen: 0 for address-style entries, 10 for the DHCP
            // enable, 4 for gains, thresholds and delay times, 6 for the attack time and 1 for the
            // gate ratio.
            PropertyTypeMapping.Add(EnableVoIPAutoConfigOnBootPropertyID, 10);
            PropertyTypeMapping.Add(AGCGainPropertyID, 4);
            PropertyTypeMapping.Add(FilterFilterSubTypePropertyID, 1);
            PropertyTypeMapping.Add(CompressorGainPropertyID, 4);
            PropertyTypeMapping.Add(CompressorThresholdPropertyID, 4);
            PropertyTypeMapping.Add(CompressorGateRatioPropertyID, 1);
            PropertyTypeMapping.Add(CompressorAttackPropertyID, 6);
            PropertyTypeMapping.Add(CompressorDelayTimePropertyID, 4);
            PropertyTypeMapping.Add(EthernetValuesDNSAddress1PropertyID, 0);
            PropertyTypeMapping.Add(EthernetValuesDNSAddress2PropertyID, 0);
            PropertyTypeMapping.Add(EthernetValuesGatewayPropertyID, 0);
            PropertyTypeMapping.Add(EthernetValuesSubnetMaskPropertyID, 0);
            PropertyTypeMapping.Add(EthernetValuesDHCPEnablePropertyID, 10);
            PropertyTypeMapping.Add(EthernetValuesCurrentIPPropertyID, 0);
            PropertyTypeMapping.Add(SignalGeneratorAmplitudePropertyID, 4);
            PropertyTypeMapping.Add(D20SlotChannelIDPropertyID, 1);
            PropertyTypeMapping.Add(DelayDelayTimePropertyID, 4);
            PropertyTypeMapping.Add(LimiterThresholdPropertyID, 4);

            // Version Data
            PropertyTypeMapping.Add(VersionMajorPropertyID, 1);
            // Major, minor and revision get 1 and the build gets 7. A lookup therefore returns a
            // different code for the build than for the other three parts.
            PropertyTypeMapping.Add(VersionMinorPropertyID, 1);
            PropertyTypeMapping.Add(VersionRevisionPropertyID, 1);
            PropertyTypeMapping.Add(VersionBuildPropertyID, 7);


            // These two enables get 1, while many other enable entries in the table get 10.
            PropertyTypeMapping.Add(KBMA2MicrophoneAutomaticLevelControlEnablePropertyID, 1);
            PropertyTypeMapping.Add(NoiseCancellationEnablePropertyID, 1);
            PropertyTypeMapping.Add(AuxTransmitGainPropertyID, 4);

            // manager
            PropertyTypeMapping.Add(MacroDescriptionPropertyID, 0);

            // Gain, threshold, gate ratio and attack get 4, 4, 1 and 6, the same codes as
            // CompressorGainPropertyID through CompressorAttackPropertyID above.
            PropertyTypeMapping.Add(HuddleCompressorGainPropertyID, 4);
            PropertyTypeMapping.Add(HuddleCompressorThresholdPropertyID, 4);
            PropertyTypeMapping.Add(HuddleCompressorGateRatioPropertyID, 1);
            PropertyTypeMapping.Add(HuddleCompressorAttackPropertyID, 6);

            // C1
            PropertyTypeMapping.Add(C1TemplateDeviceTypesPropertyID, 7);

            // The three secondary interface entries appear twice, once plain and once with a
            // prefix, and each set gets 0, 0 and 6. The two sets need distinct constant values, or
            // the later Add throws.
            PropertyTypeMapping.Add(ZalviroDelayDelayTimePropertyID, 4);
            PropertyTypeMapping.Add(DantePropsSecondaryIPAddressPropertyID, 0);
            PropertyTypeMapping.Add(DantePropsSecondaryMacAddressPropertyID, 0);
            PropertyTypeMapping.Add(DantePropsSecondaryLinkStatusPropertyID, 6);
            PropertyTypeMapping.Add(ZalviroDantePropsSecondaryIPAddressPropertyID, 0);
            PropertyTypeMapping.Add(ZalviroDantePropsSecondaryMacAddressPropertyID, 0);
            PropertyTypeMapping.Add(ZalviroDantePropsSecondaryLinkStatusPropertyID, 6);

            //Voip
            PropertyTypeMapping.Add(VoipPhoneSecondaryUserNamePropertyID, 0);
            // Username and password get 0 and transport type gets 1, the same codes as
            // UserNamePropertyID, PasswordPropertyID and TransportTypePropertyID. The TLS enable
            // gets 10.
            PropertyTypeMapping.Add(VoipPhoneSecondaryPasswordPropertyID, 0);
            PropertyTypeMapping.Add(VoipPhoneSecondaryTransportTypePropertyID, 1);
            PropertyTypeMapping.Add(VoipSettingsEnableTlsPropertyID, 10);
            
            // Gets 1, as the similarly named BFZoneEnabledPropertyID near the top does. They are
            // separate keys and must hold different values.
            PropertyTypeMapping.Add(BFZoneEnablePropertyID, 1);
            PropertyTypeMapping.Add(BFZoneIsActiveLivePropertyID, 10);
            PropertyTypeMapping.Add(BFZoneXPropertyID, 4);
            PropertyTypeMapping.Add(BFZoneYPropertyID, 4);



            // D20
            PropertyTypeMapping.Add(D20DevicePropsNamePropertyID, 0);
            // Gets 4, the same code as AGCGainPropertyID and the other gain entries.
            PropertyTypeMapping.Add(D20MicrophoneGainPropertyID, 4);
            

            // Binary file for BMA360
            PropertyTypeMapping.Add(CertificateCertificateDataPropertyID, 9);
            PropertyTypeMapping.Add(CertificateCertificateDataLengthPropertyID, 7);



            // The two off-attenuation entries and the delay entry get 4, as AttenuationPropertyID
            // and DelayTimePropertyID do.
            PropertyTypeMapping.Add(BMA360DanteMicrophoneOffAttenuationPropertyID, 4);
            PropertyTypeMapping.Add(MicDelayDelayTimePropertyID, 4);
            PropertyTypeMapping.Add(BMA360MicrophoneOffAttenuationPropertyID, 4);




            // This level-control enable gets 1, as
            // KBMA2MicrophoneAutomaticLevelControlEnablePropertyID and
            // AutomaticLevelControlEnablePropertyID do. The speaker gain gets 4.
            PropertyTypeMapping.Add(CTKBeamFormingMicrophoneAutomaticLevelControlEnablePropertyID, 1);
            PropertyTypeMapping.Add(CTKSpeakerOutputGainPropertyID, 4);
            // Item state gets 1 and item ID gets 0, so this ID lookup returns 0 rather than the 7
            // given to IDPropertyID.
            PropertyTypeMapping.Add(CheckListItemItemStatePropertyID, 1);
            PropertyTypeMapping.Add(CheckListItemItemIDPropertyID, 0);

            PropertyTypeMapping.Add(ZoneAttenuationPropertyID, 4);
            PropertyTypeMapping.Add(ZoneEnablePropertyID, 1);

            PropertyTypeMapping.Add(DotOneXPrivateKeyPasswordPropertyID, 0);
            // The camera entries use 0 for the preset string, 1 for the mode, 6 for the delay and
            // port, 10 for the camera flag and 7 for the ID.
            PropertyTypeMapping.Add(CameraPresetHexStringPropertyID, 0);
            PropertyTypeMapping.Add(CameraPropsViscaModePropertyID, 1);
            PropertyTypeMapping.Add(CameraPropsDelayPropertyID, 6);
            PropertyTypeMapping.Add(CameraPropsIsLornedexCameraPropertyID, 10);
            PropertyTypeMapping.Add(CameraPropsViscaIDPropertyID, 7);
            PropertyTypeMapping.Add(CameraPropsPortPropertyID, 6);

            // The final entry has code 3, the same byte as ManagerPortPropertyID. A finished table
            // is never refilled. An entry added to this method therefore reaches a running process
            // only if the method runs while the field is still null.
            PropertyTypeMapping.Add(TruthConfigTruthConfigStatePropertyID, 3);
        }

    }
}
