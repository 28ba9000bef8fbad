/*
 * Names the numeric codes for device settings, channel and filter kinds, telephony, networking,
 * feedback control and resource allocation. Most enums are byte-based, so each member fits in one
 * byte. The others are based on int, ushort, uint, long or ulong, and some of these hold sentinels
 * such as -1, int.MaxValue or the two largest uint values. Several enums give one number two
 * names. The device-specific filter enums reuse EFilterType's numbers, so casting a value between
 * them keeps its meaning.
 */
namespace WeldeNor;

using System;
using System.ComponentModel;

public enum EEditMode : byte
{
	Normal		= 0,			// Online normal edit
	Runtime		= 1,			// Online runtime emit
	MacroRecord	= 2,			// Macro recording
	TemplateEditor = 3,			// Template Editor
	/// <summary>
	/// Live has the same value, 0, as Normal, so EEditMode.Live == EEditMode.Normal is true. For a
	/// value with two names, .NET does not say which name Enum.ToString returns, so text for 0 may
	/// read either Normal or Live.
	/// </summary>
	Live = Normal,			// Online edit, as the channel view names it
	Offline = 4				// No device connected
}

/// <summary>
/// Values rise in the order of the names, from 0 for disabled to 4 for critical.
/// </summary>
public enum EDebugLevel : byte
{
	DebugLevelDisabled	= 0,
	DebugLevelDebug		= 1,
	DebugLevelInfo		= 2,
	DebugLevelError		= 3,
	DebugLevelCritical	= 4
}

public enum ENetworkType : byte
{
	Ethernet	= 0,
	VoIP		= 1,
	USB			= 2,
	Wireless	= 3,
	Vlan        = 4
}

public enum ENetworkStatus : byte
{
	Up = 0,
	Down = 1
}

public enum ERedirectUSBMac : byte
{
	FrontPanelUSB = 0,
	VoipVlan = 1
}

/// <summary>
/// No member is 0, so default(EButtonMode), and an unset field of this type, is not any named mode;
/// many other enums here also start at 1.
/// </summary>
public enum EButtonMode : byte
{
	ToggleMode = 1,
	PushToTalk = 2,
	PushToMute = 3
}

public enum EMuteMode : byte
{
	HardMute = 1,
	LogicMuteGPIO = 2
}

public enum ESignalGeneratorType : byte
{
	Tone = 1,
	WhiteNoise = 2,
	PinkNoise = 3,
	Logarithmic = 4
}

public enum ESweepRepeat : byte
{
    Off = 0,
    On = 1
}

public enum EOutputMute : byte
{
	Off = 0,
	Mute = 1
}

public enum EOutputRefType : byte
{
	None = 0,
	Standard = 1,
	Custom = 2
}

public enum EOutputRefCrosspointType : byte
{
	None		= 0,
	MicRef		= 1,
	Exclusion	= 2,
}

/// <summary>
/// 255 is byte.MaxValue and is the only value this enum names; the other byte values have no name
/// here.
/// </summary>
public enum EMaxNumberMicsOnValue : byte
{
	All = 255
}

/// <summary>
/// Both sentinels sit at the top of the uint range: LastOn is uint.MaxValue and None is one below
/// it.
/// </summary>
public enum ELastPriorityMicValue : uint
{
	None = 0xFFFFFFFE,
	LastOn = 0xFFFFFFFF
}

/// <summary>
/// Each group number equals its value, and 0 means no group.
/// </summary>
public enum ECompressorGroup : byte
{
	None	= 0,
	Group1	= 1,
	Group2	= 2,
	Group3	= 3,
	Group4	= 4,
}

public enum EGatingGroupMode : byte
{
	Traditional	= 0,
	Proportional = 1
}

public enum EGateMode : byte
{
	Auto = 1,
	ManualOn = 2,
	ManualOff = 3,
	/// <summary>
	/// EGateMode_Open is a second name for ManualOn, value 2.
	/// </summary>
	EGateMode_Open = ManualOn
}

/// <summary>
/// Uses the same numbers as EFilterType.LowPass and EFilterType.HighPass, so a cast between the two
/// enums keeps the filter kind.
/// </summary>
public enum EHighOrLowPassType : byte
{
	LowPass		= 2,
	HighPass	= 3,
}

public enum EAudioPresenceValue : byte
{
	NotPresent = 0,
	Present = 1,
	Clipping = 2
}

public enum EAgcAlcMode : byte
{
	Off = 0,
	AGC = 1,
	ALC = 2
}

public enum EAutoConfigOption : byte
{
	None = 0,
	ACO66 = 66,
	ACO67 = 67
}

public enum EMeterType : byte
{
	PreGain = 1,
	PostGain = 2,
	PostProcess = 3,
	AgcGain = 4,
	Compressor = 5,
	ERL = 6,
	ERLE = 7,
	PostGate = 8,
	LevelIn = 9,
	LevelOut = 10,
	ProcLevel = 11,
	FaderLevel = 12,
	PostLimiter = 13
}



public enum EPowerSwitchMode : byte
{
	OnOff = 1,
	OnMute = 2,
	OnOn = 3
}

/// <summary>
/// Values are step indexes 0 to 8, not decibels, so dB21 is stored as 3. EGRCoarseGainValues
/// numbers its steps the same way, so a cast between the two keeps the step.
/// </summary>
public enum ECoarseGainValue : byte
{
	dB0 =	0,
	dB7 =	1,
	dB14 =	2,
	dB21 =	3,
	dB28 =	4,
	dB35 =	5,
	dB41 =	6,
	dB50 =	7,
	dB56 =	8
}

public enum EGRCoarseGainValues : byte
{
	dB0 = 0,
	dB7 = 1,
	dB14 = 2,
	dB21 = 3,
	dB28 = 4,
	dB35 = 5,
	dB41 = 6,
	dB50 = 7,
	dB56 = 8
}

/// <summary>
/// Every name here has the same number as in EFilterType: AllPass 1, LowPass 2, HighPass 3, PEQ 6
/// and Notch 11. EBeamformerFilterType, EMicFilterType, ECTSpeakerFilterType and
/// EBMA360DanteFilterType follow the same numbering, so a value cast to EFilterType keeps its kind.
/// </summary>
public enum EBasicMicFilterType : byte
{
	None = 0,
	AllPass = 1,
	LowPass = 2,
	HighPass = 3,
	Notch = 11,
	PEQ = 6
}

/// <summary>
/// Members are not listed in numeric order. LowPass 2 and HighPass 3 fill the gap between AllPass 1
/// and LowShelving 4, so the values run from 0 to 16 with no gap and no repeat.
/// </summary>
public enum EFilterType : byte
{
	None = 0,
	AllPass = 1,
	LowShelving = 4,
	HighShelving = 5,
	PEQ = 6,
	CDHorn = 7,
	Bessel = 8,
	Butterworth = 9,
	LinkwitzRiley = 10,
	Notch = 11,
	LowPass = 2,
	HighPass = 3,
	/// <summary>
	/// The crossover and band-pass types, which have numbers of their own.
	/// </summary>
	Crossover = 12,
	CrossoverLow = 13,
	CrossoverHigh = 14,
	CrossoverHighLow = 15,
	BandPass = 16,
}

/// <summary>
/// The filter types of the Kanab beamforming microphone, with the numbers of the same types in
/// EFilterType.
/// </summary>
public enum EFilter : byte
{
	/// <summary>
	/// Each cast takes the EFilterType number at compile time, so K11HighShelf is 5 and
	/// K11PeakParametric is 6, and both follow any change to those EFilterType members.
	/// </summary>
	K11HighShelf = (byte)EFilterType.HighShelving,
	K11PeakParametric = (byte)EFilterType.PEQ
}

/// <summary>
/// The operation mode of a project (CKernel.OperationMode).
/// </summary>
public enum EKernelOperation : byte
{
	Normal = 0,
	Advanced = 1
}

public enum EDecayRate : byte
{
	Slow = 1,
	Medium = 2,
	Fast = 3
}

public enum EBeamformerFilterType : byte
{
	None = 0,
	AllPass = 1,
	HighPass = 3,
	LowPass = 2,
	Notch = 11,
	PEQ = 6
}

public enum EBoolean : byte
{
	False = 0, 
	True = 1
}

public enum EMicFilterType : byte
{
	None = 0,
	AllPass = 1,
	HighPass = 3,
	LowPass = 2,
	Notch = 11,
	PEQ = 6
}

public enum ETelcoAdaptMode : byte
{
	Auto	= 0,
	Burst	= 1
}

public enum ECodec : byte
{
	G711ULaw = 0,
	G711ALaw = 1,
	G772 = 2
}

public enum ERfBandwidth : byte
{
	Wide	= 0,
	Narrow	= 1
}

public enum ETransmitterPower : byte
{
	Mw1		= 0x1,	// 1 mW
	Mw10 = 0x02 // 10 mW
}

public enum ECTSpeakerFilterType : byte
{
	None = 0,
	AllPass = 1,
	HighPass = 3,
	LowPass = 2,
	Notch = 11,
	PEQ = 6
}

public enum EBFMode : byte
{
	WideAngleMode = 2,
	StandardMode = 3,
	/// <summary>
	/// EBFM_MAX names the largest mode value, 3, which is the same as StandardMode.
	/// </summary>
	EBFM_MAX = StandardMode
}

public enum EBFMMountStyle : byte
{
	AutoSelect = 1,
	Table = 2,
	Ceiling = 3,
	Wall = 4
}

public enum EMicLineSwitchState : byte
{
	Line = 0,
	Mic = 1
}

public enum EBFMBrightness : byte
{
	Off = 0,
	High = 1,
	Medium = 2,
	Low = 3
}

public enum EBFMMuteLEDMode : byte
{
	Off = 0,
	On = 1,
	Blinking = 2
}

public enum ECTBFMMuteLEDMode : byte
{
	OnSteady = 0,
	OnBlink = 1
}

public enum ERfStandbyMode : byte
{
	Disabled	= 0,
	Enabled		= 1
}

public enum EMeasurementUnit : byte
{
	Feet	= 0,
	Meters	= 1
}

public enum ED20TransmitterLEDMode : byte
{
	Normal	= 0,
	GPIO	= 1
}

public enum EBMA360CoveragePatternShape : byte
{
	Circle     = 1,
	Rectangle  = 2,
	SemiCircle = 3,
}

/// <summary>
/// This enum is ushort-based and its values run from 1 to 12. The last two are out of size order:
/// ExtraLarge12 is 11 and ExtraLarge11 is 12.
/// </summary>
public enum EBMA360ConverageSize : ushort
{
	Small6      = 1,
	Medium6     = 2,
	Large6      = 3,
	Small8      = 4,
	Medium8     = 5,
	Large8      = 6,
	Large10     = 7,
	ExtraLarge10 = 8,
	Medium12    = 9,
	Large12     = 10,
	ExtraLarge12 = 11,
	ExtraLarge11 = 12,
}

public enum EBMA360DanteFilterType : byte
{
	None           = 0,
	HighPass       = 3,
    LowPass        = 2,
    PEQ            = 6
}

public enum EOledDisplayMode : byte
{
	BrightWhileTransmitterOn	= 0,
	BrightWhileSyncing			= 1,
	AlwaysBright				= 2
}

public enum EEchoCancelMode : byte
{
	Mono	= 0,
	Stereo	= 1
}

public enum ENonLinearProcessing : byte
{
	Off			= 0,
	Soft		= 1,
	Medium		= 2,
	Aggressive	= 3
}

public enum EDtmfRelay : byte
{
	SIPINFO = 1,
	INBAND	= 2,
	RFC2833	= 3
}

/// <summary>
/// LoopDropCallProgress, value 3, equals LoopDrop | CallProgress (1 | 2), although the enum has no
/// Flags attribute.
/// </summary>
public enum EAutoDisconnect : byte
{
	Off = 0,
	LoopDrop = 1,
	CallProgress = 2,
	LoopDropCallProgress = 3
}

/// <summary>
/// Values are indexes 0 to 7 and only the names give the durations; for example, MS256 is stored as
/// 3.
/// </summary>
public enum ERingOnTime : byte
{
	MS100	= 0,
	MS150	= 1,
	MS200	= 2,
	MS256	= 3,
	MS384	= 4,
	MS512	= 5,
	MS640	= 6,
	MS1024	= 7,
}

/// <summary>
/// For values 1 to 15, the named duration is 128 ms times the value; for example, MS896 is 7, since
/// 7 × 128 = 896. Value 0 is MS80.
/// </summary>
public enum ERingOffTime : byte
{
	MS80	= 0,
	MS128	= 1,
	MS256	= 2,
	MS384	= 3,
	MS512	= 4,
	MS640	= 5,
	MS768	= 6,
	MS896	= 7,
	MS1024	= 8,
	MS1152	= 9,
	MS1280	= 10,
	MS1408	= 11,
	MS1536	= 12,
	MS1664	= 13,
	MS1792	= 14,
	MS1920	= 15,
}
public enum ETelcoRingerSelection : byte
{
	Type1   = 1,
	Type2   = 2,
	Type3   = 3
}

public enum ETelcoRingCandence : byte
{
	Standard    = 0,
	Custom      = 1
}


/// <summary>
/// Each ring count equals its value, 0 means disabled, and value 1 has no name.
/// </summary>
public enum ETelcoAutoAnswerRing : byte
{
	Disabled	= 0,
	Ring2		= 2,
	Ring3		= 3,
	Ring4		= 4
}

/// <summary>
/// The members after Offline take the next values in turn, so Poe is 1, PoePlus1 is 2 and PoePlus2
/// is 3.
/// </summary>
public enum EPoeStatus : byte
{
	Offline = 0,
	Poe,
	PoePlus1,
	PoePlus2
}

public enum ECommStatusValue : byte
{
	Success				= 0,
	ConnectionPending	= 1,
	ConnectionFailure	= 2,
	DeviceNotFound		= 3,
	MessagePending		= 4,
	DeviceLoginFailed	= 5,
	DataReceiveFailed	= 6,
	DeviceDisconnected	= 7,
	DataSendFailed		= 8,
	UnsolicitedMessage	= 9,
	InvalidUserPass		= 10
}

public enum ECommDataType : byte
{
	Command		= 0,
	Connection	= 1,
	Firmware	= 2,
	Meter		= 3,
	Status		= 4
}

public enum ECommTestType : byte
{
	Off				= 0,
	PingTest		= 1,
	Traceroute		= 2
}

/// <summary>
/// Values are indexes, not rates; for example, Baud_115200 is stored as 4.
/// </summary>
public enum EBaudRate : byte
{
	Baud_9600	= 0,
	Baud_19200	= 1,
	Baud_38400	= 2,
	Baud_57600	= 3,
	Baud_115200	= 4
}

/// <summary>
/// No base type is given, so this enum is int-based; EBTStatus and EMacroControlType are int-based
/// for the same reason.
/// </summary>
public enum ETruthConfigState
{
	Ignore	= 0,
	On	= 1,
	Off	= 2
}

public enum EDotOneXAuthType : byte
{
	MD5 = 0,
	TLS = 1,
	TTLS = 2,
	PEAP = 3
}

public enum EInnerAuthentication : byte
{
	MSCHAPV2			= 0,
	CHAP				= 1,
	PAP					= 2,
	MD5					= 3,
	MSCHAP				= 4,
	MSCHAPV2NoEAP		= 5,
	GTC					= 6
}

/// <summary>
/// Each device family owns one bit, so families combine with the | operator; for example, Kanab |
/// Huddle is 0b0101. All sets all eight bits of the byte, including VTableDevice's 0b0010_0000 and
/// bits that no member names. The Description attributes hold display names for the family members.
/// </summary>
[Flags]
public enum EDeviceTypes : byte
{
	None			= 0,
	[Description("COLLABORATE Versa USB")]
	Kanab			= 0b0001,
	[Description("CONVERGE Pro 2")]
	Timp			= 0b0010,
	[Description("CONVERGE Huddle")]
	Huddle			= 0b0100,
	[Description("CONNECT One")]
	Zalviro			= 0b1000,
	[Description("BMA 360D")]
	BMA360Dante		= 0b0001_0000,

	All				= 0b1111_1111,
	/// <summary>
	/// The names the other parts use for the families above (Versa is the Kanab product, CP2 the
	/// Timp one), and the kind of a device found by discovery, which has a bit of its own.
	/// </summary>
	NONE = None,
	KANAB = Kanab,
	Versa = Kanab,
	CP2 = Timp,
	VTableDevice = 0b0010_0000,
	SpeakerAware = VTableDevice
}

/// <summary>
/// ProcBlock, Fader and HuddleProcBlock are the single bits 1, 2 and 4 and combine with |. None is
/// -1 rather than 0.
/// </summary>
[Flags]
public enum EDevicePoolResourceTypes : long
{
	None = -1,
	ProcBlock = 1,
	Fader = 2,
	HuddleProcBlock = 4
}

public enum EFeedbackCommand : byte
{
	RunSetup					= 1,
	StartUpdate					= 2,
	StopUpdate					= 3,
	ResetAllNodesQuery			= 4,
	ResetAllDynamicNodesQuery	= 5,
	NodeReport					= 6,
	SetupCompleteQuery			= 7,
	FeedbackGainQuery			= 8,
	TotalNodesUsedQuery			= 9,
	FixedNodeCountQuery			= 10,
	DynamicNodeCountQuery		= 11,
	/// <summary>
	/// The names the user interface sends, each the same command as the member it equals.
	/// </summary>
	EFeedbackCommand_RunSetup = RunSetup,
	EFeedbackCommand_Stop = StopUpdate,
	EFeedbackCommand_ResetFeedback = ResetAllNodesQuery,
	EFeedbackCommand_ReportState = SetupCompleteQuery,
	EFeedbackCommand_ReportElimGainLevel = FeedbackGainQuery
}

public enum EFeedbackSetupState : byte
{
	Off			= 0,
	Running		= 1,
	Complete	= 2,
	/// <summary>
	/// The names the user interface reads; a setup that stopped before completing has a number of
	/// its own.
	/// </summary>
	EFBSetup_Running = Running,
	EFBSetup_Completed = Complete,
	EFBSetup_DidNotComplete = 3
}

public enum EFeedbackDepth : byte
{
	Unlocked	= 0,
	Locked		= 1
}

public enum EFeedbackBandWidth : byte
{
	Unlocked	= 5,
	Locked		= 10
}

public enum EFeedbackMode : byte
{
	Voice = 0,
	Music = 1
}

/// <summary>
/// Each value equals the slope in decibels that its name gives; for example, dB24 is 24.
/// </summary>
public enum ENodeSlope : byte
{
	dB12 = 12,
	dB18 = 18,
	dB24 = 24,
	db48 = 48
}

/// <summary>
/// The codes run from 1 to 16 with no gap, and none is 0.
/// </summary>
public enum ECountryCode : byte
{
	US = 1,
	Europe = 2,
	Mexico = 3,
	Australia = 4,
	SouthAfrica = 5,
	Japan = 6,
	Brazil = 7,
	SouthKorea = 8,
	China = 9,
	Singapore = 10,
	Taiwan = 11,
	NewZealand = 12,
	India = 13,
	HongKong = 14,
	Malaysia = 15,
	Argentina = 16
}

public enum EPEAPVersion : byte
{
	PEAPv0 = 0,
	PEAPv1 = 1
}

public enum EBulkOpState : byte
{
	Stop	= 0,
	Start	= 1
}

/// <summary>
/// Commands are numbered with no gap from 0 (ZoomTele) to 0x10 (FocusStop).
/// </summary>
public enum ECameraCommand : byte
{
	ZoomTele				= 0,
	ZoomWide				= 0x01,
	FocusFar				= 0x02,
	FocusNear				= 0x03,
	FocusAuto				= 0x04,
	FocusQuery				= 0x05,
	PresetSet				= 0x06,
	PresetRecall			= 0x07,
	DirectionUp				= 0x08,
	DirectionDown			= 0x09,
	DirectionLeft			= 0x0A,
	DirectionRight			= 0x0B,
	FocusAutoOn				= 0x0C,
	DirectionStop			= 0x0D,
	Home					= 0x0E,
	ZoomStop				= 0x0F,
	FocusStop				= 0x10
}

/// <summary>
/// This enum is ulong-based. None is int.MaxValue (2147483647), far above the largest type code,
/// 47, so it matches no other member.
/// </summary>
public enum ERoutableType : ulong
{
    None                        = int.MaxValue,
    Microphone                  = 1,
    BasicMicrophone             = 2,
    BeamformingMic2             = 3,
    StandardMicrophone          = 20,
    ProcBlock                   = 8,
    LineInput                   = 4,
    DanteLineInput              = 12,
    DialogMicrophone            = 22,
    GatingGroup                 = 21,
    VoipTx                      = 16,
    VoipRx                      = 15,
    Fader                       = 9,
    DanteOutput                 = 13,
    Output                      = 5,
    SpeakerOutput               = 19,
    OutputGR                    = 14,
    TelcoTx                     = 7,
    TelcoRx                     = 6,
    RoomInputChannel            = 10,
    RoomOutputChannel           = 11,
    UsbTx                       = 18,
    UsbRx                       = 17,
    SkypeTx                     = 24,
    SkypeRx                     = 23,
    XUsbTx                      = 26,
    XUsbRx                      = 25,
    HuddleMic                   = 27,
    HuddleOutput                = 28,
    HuddleSpeakerOutput         = 29,
    HuddleAuxTx                 = 31,
    HuddleAuxRx                 = 30,
    HuddleLineInput             = 32,
    BluetoothTx                 = 34,
    BluetoothRx                 = 33,
    HuddleProcBlock             = 35,
    CTBeamFormingMicrophone     = 36,
    CTSpeaker                   = 38,
    MixerBlock                  = 39,
    CTHBeamFormingMicrophone    = 40,
    CTHSpeaker                  = 41,
    CT2BeamFormingMicrophone    = 42,
    CT2Speaker                  = 43,
    CT2VoiceLift                = 44,
    Camera                      = 45,
    Dialog360SpeakerOutput      = 46,
    Dialog360Microphone         = 47,
}

/// <summary>
/// This enum is long-based, with -1 for None. Values are not listed in numeric order, and two
/// numbers in the range, 20 and 30, have no member.
/// </summary>
public enum EAllocationType : long
{
    None                = -1,
    Microphone          = 1,
    BasicMicrophone     = 2,
    BMA2Microphone      = 3,
    DialogMicrophone    = 19,
    BMACTMicrophone     = 29,
    LineInput           = 4,
    DanteLineInput      = 11,
    Output              = 5,
    SpeakerOutput       = 16,
    CTSpeaker           = 31,
    CTKBeamformingMicrophone = 36,
    CTKSpeaker          = 37,
    StandardMicrophone  = 17,
    DanteOutput         = 12,
    ProcBlock           = 7,
    Fader               = 8,
    Telco               = 6,
    Usb                 = 15,
    XUsb                = 21,
    Voip                = 14,
    RoutingGroup        = 33,
    ControlGroup        = 34,
    ColoredBox          = 35,
    RoomInputChannel    = 9,
    RoomOutputChannel   = 10,
    OutputGR            = 13,
    BluetoothExpander   = 27,
    HuddleMic           = 22,
    HuddleOutput        = 23,
    HuddleSpeakerOutput = 24,
    HuddleAux           = 25,
    HuddleLineInput     = 26,
    HuddleProcBlock     = 28,
    MixerBlock          = 32,
    GatingGroup         = 18,

}

public enum EMacroControlType
{
	None	= 0,
	Text	= 1,
	Spin	= 2,
	Combo   = 3,
	Object  = 4
}

public enum ELiveValuesType : byte
{
	None				= 0,
	ChannelPropertiesValues = 1,
	MatrixValues		= 2,
	VTableValues		= 3,
	DeviceValues		= 4,
	DanteNameLabels		= 5
}


/// <summary>
/// This enum is int-based, with None at int.MaxValue. A few low values, 1 to 14, sit among
/// four-digit codes.
/// </summary>
public enum EAllocateResource
{
    None                    = int.MaxValue,
	Microphone				= 1005,
	BasicMicrophone         = 01,
    BMA2Microphone          = 1029,
    BMA360Microphone        = 1176,
	LineInput				= 2,
	Output					= 1017,
	ProcBlock				= 1012,
	Fader					= 1013,
	DanteInput				= 1073,
    DanteOutput             = 1096,
    OutputGR                = 03,
	SpeakerOutput			= 1027,
	BMA360SpeakerOutput		= 1178,
	StandardMicrophone		= 1124,
	GatingGroup				= 1024,
	D20Microphone			= 1137,
	BMACTMicrophone			= 1161,
	BMACTSpeakerOutput		= 1163,
	MixerBlock				= 1169,
	BMACTHMicrophone        = 1049,
	BMACTHSpeakerOutput     = 1051,
	VoiceLift				= 1199,
	Group					= 1065,
	HDMIInput				= 1075,
	HDMIOutput				= 1076,
    AnalogInput             = 4,
    AnalogOutput            = 5,
	ComponentBox			= 1174,
    VirtualReference        = 1125,
	Usb						= 06,
	UsbExp					= 07,
	Bluetooth               = 08,		
	VoIP					= 09,	
	/// <summary>
	/// C# has no octal literals, so a leading zero still means decimal: Telco = 010 is 10,
	/// RoomInputChannel = 011 is 11, RoomOutputChannel = 012 is 12 and Aux = 014 is 14.
	/// </summary>
	Telco					= 010,
	VoipTransmit			= 1008,
	VoipReceive				= 1016,
	TelcoTransmit			= 1007,
	TelcoReceive			= 1006,
	BluetoothReceive        = 1149,
	BluetoothTransmit       = 1150,
	UsbTransmit             = 1018,
	UsbReceive              = 1019,
	UsbTransmitExp			= 1145,
	UsbReceiveExp			= 1144,
	HuddleOutput			= 1041,
	RoomInputChannel        = 011,
    RoomOutputChannel       = 012,
	HuddleMicrophone        = 1040,
	HuddleSpeakerOutput     = 1043,
	AuxReceive              = 1038,
	AuxTransmit             = 1039,
	HuddleLineInput         = 1042,
	HuddleProcBlock         = 1047,
	AnalogIO                = 1071,
	Camera                  = 1072,
    Aux                     = 014,
	AECBlock                = 1078,
    OutputProcBlock         = 1080,
    ZalviroProcBlock          = 1083,
	SignalGenerator         = 1020,
	BMA360DanteMicrophone   = 1164,
	BMA360DanteSpeaker      = 1167,
	BMA360DAECReference      = 1088
}

/// <summary>
/// ELanPort, EVoipLanPort and ECommTestNetworkPort number the two ports the same way, Ethernet 0
/// and VoIP 1, so a cast between them keeps the port.
/// </summary>
public enum ELanPort : byte
{
	EthernetPort = 0,
	VoipPort = 1
}

public enum EVoipLanPort : byte
{
	EthernetPort = 0,
	VoipPort = 1
}

public enum ECommTestNetworkPort : byte
{
	EthernetPort = 0,
	VoipPort = 1
}

public enum EPoeSwitchPosition : byte
{
	Poe = 0,
	Plink = 1
}

public enum ERegistrationStatus : byte
{
	NotRegistered		= 0,
	Registered			= 1,
	RegisteredSecondary	= 2
}

public enum EBTStatus
{
	NotPaired,
	Paired
}

public enum ETransportType : byte
{
	UDP		= 0,
	TCP		= 1,
	TLS		= 2,
	NAPTR	= 3
}

public enum EOnOff : byte
{
	Off	= 0,
	On	= 1
}

public enum ETourMode : byte
{
	Off			= 0,
	Enabled		= 1
}

/// <summary>
/// Each color number equals its value, from 1 to 8, and no member is 0.
/// </summary>
public enum EMuteColor : byte
{
	Color1		= 1,
	Color2		= 2,
	Color3		= 3,
	Color4		= 4,
	Color5		= 5,
	Color6		= 6,
	Color7		= 7,
	Color8		= 8
}
