namespace Common.Enumerations
{
    /// <summary>
    /// Result codes shared by the business layer, the device managers and the UI. The callers come
    /// from several versions and spell one meaning several ways; every spelling of one meaning has
    /// the same value, so every success compares equal to Success (0).
    /// </summary>
    public enum EErrorCode
    {
        Success = 0,
        NoError = Success,
        NO_ERROR = Success,
        SUCCESS = Success,
        ErrorNone = Success,
        EErrorCode_Ok = Success,
        EOssmeError_E_SUCCESS = Success,
        NONE = Success,
        None = Success,
        OK = Success,
        KERROR_SUCCESS = Success,

        Error = 1,
        Failure = Error,
        GeneralError = Error,

        AlreadyReceived = 2,
        AlreadyInitialized = 3,
        InvalidVersion = 4,
        VersionIsNull = 5,
        VersionHasNotBeenSet = 6,

        DeviceNotConnected = 7,
        NotConnected = DeviceNotConnected,

        DeviceTypeNotSupported = 8,
        INVALID_DEVICE_TYPE = DeviceTypeNotSupported,

        FileDoesNotExist = 9,
        FileNotFound = FileDoesNotExist,

        CannotConvertFromZippedXmlToObject = 10,
        CannotConvertFromObjectToZippedXml = 11,
        NotInitialized = 12,

        ProjectIsNotOpen = 13,
        ProjectNotOpen = ProjectIsNotOpen,
        ERROR_NO_PROJECT_OPEN = ProjectIsNotOpen,
        NO_CURRENT_PROJECT = ProjectIsNotOpen,
        EErrorCode_NoProjectOpen = ProjectIsNotOpen,

        ItemNotFound = 14,
        ERROR_OBJECT_NOT_FOUND = ItemNotFound,
        EErrorCode_ObjectNotFound = ItemNotFound,

        InvalidCommand = 15,
        NullObjectPassed = 16,
        MalformedPacket = 17,
        DeviceCommandListTooLong = 18,
        NotImplemented = 19,
        CroosspointExists = 20,
        DestinationPortBusy = 21,
        DatabaseError = 22,

        ROOM_INVALID = 23,
        EErrorCode_RoomLocationIDInvalid = ROOM_INVALID,

        GROUP_NAME_EXISTS = 24,
        CommandIsNotCancellable = 25,
        GROUP_PLACE_FAILED = 26,
        EErrorCode_ParametersValueNotChanged = 27,
        EErrorCode_DeallocationFailed = 28,
        EErrorCode_MacroDeallocationFailed = 29,
        EErrorCode_UnexpectedValue = 30,

        DeviceNotFound = 31,
        ConnectFailed = 32,
        UnableToConnectToDevice = ConnectFailed,
        ConnectFailedWrongDevice = 33,
        ConnectCanceledByUser = 34,
        AlreadyConnected = 35,
        SendPacketFailed = 36,
        SetSystemFilePushCancelled = 37,
        FirmwareCancelled = 38,
        FirmwareFileTransferFailed = 39,
        FirmwareUpdateNoUpdateFile = 40,
        FirmwareUpdateFailed = 41,
        CommandNotSupported = 42,
        InvalidCommandFormat = 43,
        TimedOut = 44
    }

    /// <summary>
    /// Why a device connection ended. OnPurpose is the user's own disconnect.
    /// </summary>
    public enum EDisconnectReason
    {
        Unknown = 0,
        UserDisconnect = 1,
        OnPurpose = UserDisconnect,
        DEVICE_MANAGER = 2,
        FirmwareUpdate = 3,
        DeviceRemoved = 4,
        DeviceRebooted = 5,
        TimedOut = 6
    }

    /// <summary>
    /// Steps of the web update check and download.
    /// </summary>
    public enum EWebUpdateStatus
    {
        NotStarted = 0,
        Idle,
        FileInformationQuery,
        NoFilesFound,
        DownloadingUpdates,
        Completed
    }

    /// <summary>
    /// Asset (de)allocation notifications; an unallocated asset is a removed one.
    /// </summary>
    public enum EAssetChangeType
    {
        AssetAdded = 0,
        AssetRemoved = 1,
        EAssetChangeType_Unallocated = AssetRemoved
    }

    /// <summary>
    /// Kinds of crosspoint change.
    /// </summary>
    public enum ECrosspointChangeType
    {
        Add = 0,
        Added = Add,
        ECrosspointChangeType_New = Add,
        Remove = 1,
        Removed = Remove,
        Update = 2,
        ECrosspointChangeType_Updated = Update,
        Revert = 3,
        Attenuation = 4,
        Mute = 5
    }

    /// <summary>
    /// Level of the device a change is about: a main device or a device inside it.
    /// </summary>
    public enum EDeviceLevel
    {
        Device = 0,
        Main = Device,
        EDeviceLevel_Device = Device,
        SubDevice = 1
    }

    /// <summary>
    /// Kinds of device change.
    /// </summary>
    public enum EDevicesChangeType
    {
        AddDevice = 0,
        Add = AddDevice,
        RemoveDevice = 1,
        MorphDevice = 2,
        EDevicesChangeType_Morphed = MorphDevice
    }

    /// <summary>
    /// Kinds of group change.
    /// </summary>
    public enum EGroupChangeType
    {
        GroupAdded = 0,
        Add = GroupAdded,
        GroupRemoved = 1,
        EGroupChangeType_Removed = GroupRemoved
    }

    /// <summary>
    /// Kind of a crosspoint, as stored in CCrosspoint.CrosspointType; 0 means none.
    /// </summary>
    public enum ECrosspointType
    {
        None = 0,
        Crosspoint,
        Gated,
        NonGated,
        PreAEC
    }

    /// <summary>
    /// The channel families the routable filter groups the routable types into.
    /// </summary>
    public enum EConcreteRoutableType
    {
        Microphone,
        Telco,
        Voip,
        Skype,
        USB,
        Dante,
        Output,
        ProcBlk,
        Fader,
        Bluetooth
    }

    /// <summary>
    /// The products the program works with.
    /// </summary>
    public enum EProduct
    {
        Unknown = 0,
        Kanab,
        CP2,
        All
    }

    /// <summary>
    /// Kinds of routable signal. The values of the names that WeldeNor.ERoutableType has are its
    /// values; every other spelling of one of those signals has the same value, and the names of
    /// no WeldeNor signal have values of their own.
    /// </summary>
    public enum ERoutableType : ulong
    {
        None = int.MaxValue,
        Microphone = 1,
        BasicMicrophone = 2,
        BeamformingMic2 = 3,
        StandardMicrophone = 20,
        ProcBlock = 8,
        LineInput = 4,
        DanteLineInput = 12,
        DialogMicrophone = 22,
        GatingGroup = 21,
        VoipTx = 16,
        VoipRx = 15,
        Fader = 9,
        DanteOutput = 13,
        Output = 5,
        SpeakerOutput = 19,
        OutputGR = 14,
        TelcoTx = 7,
        TelcoRx = 6,
        RoomInputChannel = 10,
        RoomOutputChannel = 11,
        UsbTx = 18,
        UsbRx = 17,
        SkypeTx = 24,
        SkypeRx = 23,
        XUsbTx = 26,
        XUsbRx = 25,
        HuddleMic = 27,
        HuddleOutput = 28,
        HuddleSpeakerOutput = 29,
        HuddleAuxTx = 31,
        HuddleAuxRx = 30,
        HuddleLineInput = 32,
        BluetoothTx = 34,
        BluetoothRx = 33,
        HuddleProcBlock = 35,
        CTBeamFormingMicrophone = 36,
        CTSpeaker = 38,
        MixerBlock = 39,
        CTHBeamFormingMicrophone = 40,
        CTHSpeaker = 41,
        CT2BeamFormingMicrophone = 42,
        CT2Speaker = 43,
        CT2VoiceLift = 44,
        Camera = 45,
        Dialog360SpeakerOutput = 46,
        Dialog360Microphone = 47,

        // Other spellings of the signals above
        MIC = StandardMicrophone,
        NaturalMicInput = Microphone,
        BMA2 = BeamformingMic2,
        BMA2Microphone = BeamformingMic2,
        BeamformingMIC = BeamformingMic2,
        BMACT = CTBeamFormingMicrophone,
        BMACTMicrophone = CTBeamFormingMicrophone,
        BmaMic = CTBeamFormingMicrophone,
        BMACTH = CTHBeamFormingMicrophone,
        BMACTHMic = CTHBeamFormingMicrophone,
        BMACTHMicrophone = CTHBeamFormingMicrophone,
        BMA360 = Dialog360Microphone,
        BMA360Microphone = Dialog360Microphone,
        BMACTSpeaker = CTSpeaker,
        BmaCtSpeaker = CTSpeaker,
        BMACTHSpeaker = CTHSpeaker,
        BMA360Speaker = Dialog360SpeakerOutput,
        D20Microphone = DialogMicrophone,
        Dialog20Microphone = DialogMicrophone,
        Line = LineInput,
        ProcessingBlock = ProcBlock,
        ProcBlk = ProcBlock,
        DanteInput = DanteLineInput,
        DanteIn = DanteLineInput,
        DanteRxOutput = DanteLineInput,
        DanteTxInput = DanteOutput,
        LineOutput = Output,
        MicLineOutput = Output,
        Speaker = SpeakerOutput,
        SpeakerRef = SpeakerOutput,
        TelcoReceiver = TelcoRx,
        TelcoRxOutput = TelcoRx,
        TelcoTransmitter = TelcoTx,
        TelcoTxInput = TelcoTx,
        VoipReceiver = VoipRx,
        VoIpRxOutput = VoipRx,
        VoipTransmitter = VoipTx,
        VoIpTxInput = VoipTx,
        UsbReceiver = UsbRx,
        USBRx = UsbRx,
        UsbRxOutput = UsbRx,
        UsbTransmitter = UsbTx,
        USBTx = UsbTx,
        UsbTxInput = UsbTx,
        UsbReceiverExp = XUsbRx,
        xUsbRxOutput = XUsbRx,
        UsbTransmitterExp = XUsbTx,
        xUsbTxInput = XUsbTx,
        SkypeRxOutput = SkypeRx,
        SkypeTxInput = SkypeTx,
        HuddleMicrophone = HuddleMic,
        HuddleDspMic = HuddleMic,
        HuddleLine = HuddleLineInput,
        HuddleXformer = HuddleProcBlock,
        AuxRx = HuddleAuxRx,
        AuxTx = HuddleAuxTx,
        BluetoothReceiver = BluetoothRx,
        Bluetooth_HF_HS_Rx_Output = BluetoothRx,
        BluetoothTransmitter = BluetoothTx,
        Bluetooth_HF_HS_Tx_Input = BluetoothTx,

        // Signals of no WeldeNor kind
        AStereo = 100,
        MStereo,
        U16ACommReceiver,
        U20ACommReceiver,
        ExtU16ACommA,
        ExtU16ACommB,
        PstnBuiltin,
        HMMic,
        AEC__AcousticEchoCanceller_Output,
        AEC__AcousticEchoCanceller_Reference,
        AEC__OutputNetwork,
        AnalogeAudioOut,
        AudioInputChannel,
        AwareBeamformInput,
        AwareMicToChannelInput,
        BluetoothReceivers,
        BluetoothTransmitters,
        BmaCth360Speaker,
        BmaSpeaker,
        Clone,
        CloneMaster,
        CloneSlave,
        EpiphanEthernet,
        EpiphanEthernetGroup,
        EpiphanLocal,
        EpiphanLocalGroup,
        Ethernet,
        ExternalDSPIn,
        FollowerMaster,
        FollowerSlave,
        GatedRoute,
        GatedRouteBlock,
        InsertReturn,
        InsertSend,
        MicLineIO,
        MicLineIn,
        MicParamGain,
        MixMinusGatedRoute,
        NaturalMicInputAec,
        OutputPostsendTap,
        OutputPresendTap,
        RouterOutputChannel,
        SinkFlexSink,
        SinkHybridIoInput,
        SinkInput,
        SinkMatrixOutput,
        SinkOutput,
        SourceFlexInput,
        SourceHybridIoInput,
        SourceInput,
        SourceInput2,
        SourceIpXcvrInput,
        SourceMediaIO,
        SourceNetworkInput,
        SourceVarSurroundSpeakerInput,
        StereoSinkInput,
        StereoSourceInput,
        StereoSourceInput2
    }
}
