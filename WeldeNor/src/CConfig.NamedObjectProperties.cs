/*
 * Maps string keys to typed properties of the configuration object so that callers can read and
 * write members by name instead of through static property access. SetObjectProperty casts the
 * incoming object to the type expected for each key and assigns it. GetObjectProperty returns the
 * matching property as an object. Both switches handle the same set of keys, and any other key
 * goes to the CBaseObject implementation. A new property needs a case in both methods, or it can
 * be set but not read by name, or the reverse.
 */
using System;
using System.ComponentModel;

namespace WeldeNor
{
    public partial class CConfig : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Writes one property chosen by an exact, case-sensitive key. Keys handled here return
        /// true. Other keys return whatever the base class returns. A wrong runtime type for a
        /// matched key does not return false: the cast throws InvalidCastException before anything
        /// is assigned, so the property keeps its old value.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Stays true for every key matched in this switch. Only the default branch replaces
            // it, with the base class result.
            bool retVal = true;
            // A C# switch on a string compares ordinally, so "name" or "isactive" match no case
            // here and fall to the base class. A null name also matches no case constant and goes
            // to default, where it is passed on to the base unchanged.
            switch (name)
            {
                case "Name":
                    Name = (string)obj;
                    break;
                // Unboxing requires obj to be a boxed bool exactly. A null obj throws
                // NullReferenceException instead of leaving IsActive unchanged.
                case "IsActive":
                    IsActive = (bool)obj;
                    break;
                // The unbox must match UInt32 exactly. A boxed int such as 5 throws
                // InvalidCastException even though the value fits, so callers must pass 5u or an
                // explicitly converted value.
                case "NextOrphanID":
                    NextOrphanID = (UInt32)obj;
                    break;
                // Array casts on reference element types accept null, which is assigned as is.
                // Through array covariance they also accept an array whose runtime element type
                // derives from CMicrophone. An array of any unrelated type throws.
                case "Microphones":
                    Microphones = (CMicrophone[])obj;
                    break;
                case "TelcoReceives":
                    TelcoReceives = (CTelcoReceive[])obj;
                    break;
                case "TelcoTransmits":
                    TelcoTransmits = (CTelcoTransmit[])obj;
                    break;
                case "VoipTransmits":
                    VoipTransmits = (CVoipTransmit[])obj;
                    break;
                // The UsbTransmits key takes CKUsbTransmit[], while TUsbTransmits below takes
                // CUsbTransmit[]. The two keys are not interchangeable, and passing one array type
                // under the other key throws at the cast.
                case "UsbTransmits":
                    UsbTransmits = (CKUsbTransmit[])obj;
                    break;
                case "ProcBlocks":
                    ProcBlocks = (CProcBlock[])obj;
                    break;
                case "Faders":
                    Faders = (CFader[])obj;
                    break;
                case "UsbReceives":
                    UsbReceives = (CKUsbReceive[])obj;
                    break;
                case "VoipReceives":
                    VoipReceives = (CVoipReceive[])obj;
                    break;
                case "Outputs":
                    Outputs = (COutput[])obj;
                    break;
                // This pairs with UsbTransmits above: the T-prefixed key expects CUsbTransmit[]
                // rather than CKUsbTransmit[].
                case "TUsbTransmits":
                    TUsbTransmits = (CUsbTransmit[])obj;
                    break;
                case "TUsbReceives":
                    TUsbReceives = (CUsbReceive[])obj;
                    break;
                case "GatingGroups":
                    GatingGroups = (CGatingGroup[])obj;
                    break;
                case "SpeakerOutputs":
                    SpeakerOutputs = (CSpeakerOutput[])obj;
                    break;
                case "BMA2Microphones":
                    BMA2Microphones = (CBMA2Microphone[])obj;
                    break;
                case "KBMA2Microphones":
                    KBMA2Microphones = (CKBMA2Microphone[])obj;
                    break;
                case "AuxReceive":
                    AuxReceive = (CAuxReceive[])obj;
                    break;
                case "AuxTransmit":
                    AuxTransmit = (CAuxTransmit[])obj;
                    break;
                case "HuddleMicrophone":
                    HuddleMicrophone = (CHuddleMicrophone[])obj;
                    break;
                case "HuddleOutput":
                    HuddleOutput = (CHuddleOutput[])obj;
                    break;
                case "HuddleLineInput":
                    HuddleLineInput = (CHuddleLineInput[])obj;
                    break;
                case "HuddleSpeakerOutput":
                    HuddleSpeakerOutput = (CHuddleSpeakerOutput[])obj;
                    break;
                case "Crosspoints":
                    Crosspoints = (CCrosspoint[])obj;
                    break;
                case "HuddleProcBlock":
                    HuddleProcBlock = (CHuddleProcBlock[])obj;
                    break;
                case "BMACTHMicrophones":
                    BMACTHMicrophones = (CBMACTHMicrophone[])obj;
                    break;
                case "BMACTHSpeakerOutputs":
                    BMACTHSpeakerOutputs = (CBMACTHSpeakerOutput[])obj;
                    break;
                case "FVLines":
                    FVLines = (CFVLine[])obj;
                    break;
                // Apart from Name, IsActive and NextOrphanID, this is the only key in the switch
                // whose value is not cast to an array. It must be a CLocationID.
                case "RoomLocationID":
                    RoomLocationID = (CLocationID)obj;
                    break;
                case "Groups":
                    Groups = (CGroup[])obj;
                    break;
                case "AnalogIOs":
                    AnalogIOs = (CAnalogIO[])obj;
                    break;
                case "DanteInputs":
                    DanteInputs = (CDanteInput[])obj;
                    break;
                case "HDMIInputs":
                    HDMIInputs = (CHDMIInput[])obj;
                    break;
                case "HDMIOutputs":
                    HDMIOutputs = (CHDMIOutput[])obj;
                    break;
                case "AECBlocks":
                    AECBlocks = (CAECBlock[])obj;
                    break;
                case "OutputProcBlocks":
                    OutputProcBlocks = (COutputProcBlock[])obj;
                    break;
                case "ZalviroProcBlocks":
                    ZalviroProcBlocks = (CZalviroProcBlock[])obj;
                    break;
                case "DanteOutputs":
                    DanteOutputs = (CDanteOutput[])obj;
                    break;
                case "StandardMicrophones":
                    StandardMicrophones = (CStandardMicrophone[])obj;
                    break;
                // The key string must be spelled exactly as written here, "VirturalReferences",
                // for the call to reach this case. Any other spelling falls through to the base
                // class.
                case "VirturalReferences":
                    VirturalReferences = (CVirtualReference[])obj;
                    break;
                case "D20Microphones":
                    D20Microphones = (CD20Microphone[])obj;
                    break;
                case "UsbExpReceives":
                    UsbExpReceives = (CUsbReceiveExp[])obj;
                    break;
                case "UsbExpTransmits":
                    UsbExpTransmits = (CUsbTransmitExp[])obj;
                    break;
                // As with the USB pair, the T-prefixed Bluetooth keys take CBluetoothReceive[] and
                // CBluetoothTransmit[]. The unprefixed keys below take CKBluetoothReceive[] and
                // CKBluetoothTransmit[].
                case "TBluetoothReceives":
                        TBluetoothReceives = (CBluetoothReceive[])obj;
                        break;
                case "TBluetoothTransmits":
                        TBluetoothTransmits = (CBluetoothTransmit[])obj;
                        break;
                case "BluetoothReceives":
                    BluetoothReceives = (CKBluetoothReceive[])obj;
                    break;
                case "BluetoothTransmits":
                    BluetoothTransmits = (CKBluetoothTransmit[])obj;
                    break;
                case "BMACTMicrophones":
                    BMACTMicrophones = (CBMACTMicrophone[])obj;
                    break;
                case "BMACTSpeakers":
                    BMACTSpeakers = (CBMACTSpeakerOutput[])obj;
                    break;
                case "MixerBlocks":
                    MixerBlocks = (CMixerBlock[])obj;
                    break;
                case "ComponentBoxes":
                    ComponentBoxes = (CComponentBox[])obj;
                    break;
                case "BMA360Microphones":
                    BMA360Microphones = (CBMA360Microphone[])obj;
                    break;
                case "BMA360Speakers":
                    BMA360Speakers = (CBMA360SpeakerOutput[])obj;
                    break;
                case "CTKBeamformingMicrophones":
                    CTKBeamformingMicrophones = (CCTKBeamFormingMicrophone[])obj;
                    break;
                case "CTKSpeakerOutput":
                    CTKSpeakerOutput = (CCTKSpeakerOutput[])obj;
                    break;
                case "VoiceLifts":
                    VoiceLifts = (CVoiceLift[])obj;
                    break;
                case "BMA360DanteMicrophones":
                    BMA360DanteMicrophones = (CBMA360DanteMicrophone[])obj;
                    break;
                case "BMA360DanteSpeakers":
                    BMA360DanteSpeakers = (CBMA360DanteSpeakerOutput[])obj;
                    break;
                case "SignalGenerators":
                    SignalGenerators = (CSignalGenerator[])obj;
                    break;
                case "Camera":
                    Camera = (CCamera[])obj;
                    break;
                case "BMA360DAECReference":
                    BMA360DAECReference = (CBMA360DAECReference[])obj;
                    break;
                // Keys not listed above are left to CBaseObject. Its return value becomes this
                // method's result, so false here comes only from the base.
                default:
                    retVal = base.SetObjectProperty(name, obj);
                    break;


            }

            // Reached after every branch. No exception was thrown, so the value is either true
            // from a local case or the base class result.
            return retVal;
        }
    /// <summary>
    /// Reads one property by the same exact, case-sensitive keys the setter uses and returns it
    /// typed as object. Callers cast the result back themselves: for example,
    /// GetObjectProperty("Faders") must be cast to CFader[] before use. A key this class does not
    /// list is answered by CBaseObject, including a null key, which matches no case.
    /// </summary>
    public override object GetObjectProperty(string name)
        {
            // Each case returns directly, so no break statements are needed. The switch has no
            // path that reaches the end of the method without returning.
            switch (name)
            {
                case "Name":
                    return Name;
                // IsActive and NextOrphanID come back boxed as bool and UInt32. Callers must unbox
                // them to those exact types, which is the same rule SetObjectProperty applies to
                // them.
                case "IsActive":
                    return IsActive;
                case "NextOrphanID":
                    return NextOrphanID;
                // An array property that holds null is returned as null, not as an empty array.
                // Callers that index or enumerate the result need their own null check.
                case "Microphones":
                    return Microphones;
                case "TelcoReceives":
                    return TelcoReceives;
                case "TelcoTransmits":
                    return TelcoTransmits;
                case "VoipTransmits":
                    return VoipTransmits;
                case "UsbTransmits":
                    return UsbTransmits;
                case "ProcBlocks":
                    return ProcBlocks;
                case "Faders":
                    return Faders;
                case "UsbReceives":
                    return UsbReceives;
                case "VoipReceives":
                    return VoipReceives;
                case "Outputs":
                    return Outputs;
                case "TUsbTransmits":
                    return TUsbTransmits;
                case "TUsbReceives":
                    return TUsbReceives;
                case "GatingGroups":
                    return GatingGroups;
                case "SpeakerOutputs":
                    return SpeakerOutputs;
                case "BMA2Microphones":
                    return BMA2Microphones;
                case "KBMA2Microphones":
                    return KBMA2Microphones;
                case "AuxReceive":
                    return AuxReceive;
                case "AuxTransmit":
                    return AuxTransmit;
                case "HuddleMicrophone":
                    return HuddleMicrophone;
                case "HuddleOutput":
                    return HuddleOutput;
                case "HuddleLineInput":
                    return HuddleLineInput; 
                case "HuddleSpeakerOutput":
                    return HuddleSpeakerOutput;
                case "Crosspoints":
                    return Crosspoints;
                case "HuddleProcBlock":
                    return HuddleProcBlock;
                case "BMACTHMicrophones":
                    return BMACTHMicrophones;
                case "BMACTHSpeakerOutputs":
                    return BMACTHSpeakerOutputs;
                case "FVLines":
                    return FVLines;
                case "RoomLocationID":
                    return RoomLocationID;
                case "Groups":
                    return Groups;
                case "AnalogIOs":
                    return AnalogIOs;
                case "DanteInputs":
                    return DanteInputs;
                case "HDMIInputs":
                    return HDMIInputs;
                case "HDMIOutputs":
                    return HDMIOutputs;
                case "AECBlocks":
                    return AECBlocks;
                case "OutputProcBlocks":
                    return OutputProcBlocks;
                case "ZalviroProcBlocks":
                    return ZalviroProcBlocks;
                case "DanteOutputs":
                    return DanteOutputs;
                case "StandardMicrophones":
                    return StandardMicrophones;
                // This read key carries the same spelling as the setter's, so a name that writes
                // successfully also reads back here.
                case "VirturalReferences":
                    return VirturalReferences;
                case "D20Microphones":
                    return D20Microphones;
                case "UsbExpReceives":
                    return UsbExpReceives;
                case "UsbExpTransmits":
                    return UsbExpTransmits;
                case "TBluetoothReceives":
                    return TBluetoothReceives;
                case "TBluetoothTransmits":
                    return TBluetoothTransmits;
                case "BluetoothReceives":
                    return BluetoothReceives;
                case "BluetoothTransmits":
                    return BluetoothTransmits;
                case "BMACTMicrophones":
                    return BMACTMicrophones;
                case "BMACTSpeakers":
                    return BMACTSpeakers;
                case "MixerBlocks":
                    return MixerBlocks;
                case "ComponentBoxes":
                    return ComponentBoxes;
                case "BMA360Microphones":
                    return BMA360Microphones;
                case "BMA360Speakers":
                    return BMA360Speakers;
                case "CTKBeamformingMicrophones":
                    return CTKBeamformingMicrophones;
                case "CTKSpeakerOutput":
                    return CTKSpeakerOutput;
                case "VoiceLifts":
                    return VoiceLifts;
                case "BMA360DanteMicrophones":
                    return BMA360DanteMicrophones;
                case "BMA360DanteSpeakers":
                    return BMA360DanteSpeakers;
                case "SignalGenerators":
                    return SignalGenerators;
                case "Camera":
                    return Camera;
                case "BMA360DAECReference":
                    return BMA360DAECReference;
                // Unlisted keys are answered by the base class, which mirrors the default branch
                // of SetObjectProperty. Names handled below this class therefore behave the same
                // for reads and writes.
                default:
                    return base.GetObjectProperty(name);


            }
        }
    }
}
