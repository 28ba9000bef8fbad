/*
 * Holds part of the configuration object: five collection properties that keep a count field in
 * step with their array, static metadata for the Name, IsActive and NextOrphanID values, and the
 * reset routine. The metadata gives each value its limits, default, step, precision, read-only
 * flag, array size, description and numeric ID as fixed results that need no instance.
 * SetDefaultValues lets the base class reset first, then clears the scalar values, then rebuilds
 * each collection it handles as an empty array. The per-collection count fields are state shared
 * by both halves: the reset writes each count before allocating from it, and the setters shown
 * here rewrite the count from the assigned array's length.
 */
using System.ComponentModel;

namespace WeldeNor
{
    public partial class CConfig : CBaseObject, INotifyPropertyChanged
    {
         /// <summary>
         /// Array of BMA360 Dante microphone objects, paired with _BMA360DanteMicrophonesCount so
         /// the count always matches the length of the array last stored through this setter.
         /// </summary>
         public CBMA360DanteMicrophone[] BMA360DanteMicrophones
         {
             get { return _BMA360DanteMicrophones; }
             set
             {
                 // A null assignment is ignored without notice: the previous array, its count and
                 // listeners all stay as they were, so this property never becomes null through
                 // its setter.
                 if (value == null) return;
                 _BMA360DanteMicrophones = value;
                 // The count is taken from the new array, e.g. storing a three-element array sets
                 // the count to 3; the cast is from the non-negative int Length, so it cannot
                 // wrap.
                 _BMA360DanteMicrophonesCount = (uint)value.Length;
                 // The notification is raised only after both the array and its count are stored,
                 // so a handler reading either sees the new, matching pair.
                 OnPropertyChanged("BMA360DanteMicrophones");
             }
         }

         /// <summary>
         /// Same rules as the microphone array above: null is ignored, otherwise the array is
         /// stored, _BMA360DanteSpeakersCount is set to its length and "BMA360DanteSpeakers" is
         /// announced.
         /// </summary>
         public CBMA360DanteSpeakerOutput[] BMA360DanteSpeakers
         {
             get { return _BMA360DanteSpeakers; }
             set
             {
                 if (value == null) return;
                 _BMA360DanteSpeakers = value;
                 _BMA360DanteSpeakersCount = (uint)value.Length;
                 OnPropertyChanged("BMA360DanteSpeakers");
             }
         }

         /// <summary>
         /// Signal generator objects; storing a new array resets _SignalGeneratorsCount to its
         /// length, e.g. an empty array gives a count of 0, and raises "SignalGenerators".
         /// </summary>
         public CSignalGenerator[] SignalGenerators
         {
             get { return _SignalGenerators; }
             set
             {
                 if (value == null) return;
                 _SignalGenerators = value;
                 _SignalGeneratorsCount = (uint)value.Length;
                 OnPropertyChanged("SignalGenerators");
             }
         }

         /// <summary>
         /// Despite the singular name this holds an array of camera objects, and _CameraCount
         /// follows its length the same way as the other collections here.
         /// </summary>
         public CCamera[] Camera
         {
             get { return _Camera; }
             set
             {
                 if (value == null) return;
                 _Camera = value;
                 _CameraCount = (uint)value.Length;
                 OnPropertyChanged("Camera");
             }
         }

         /// <summary>
         /// Last of the five guarded collection setters; the string passed to OnPropertyChanged
         /// matches the property name exactly, which listeners filtering by name rely on.
         /// </summary>
         public CBMA360DAECReference[] BMA360DAECReference
         {
             get { return _BMA360DAECReference; }
             set
             {
                 if (value == null) return;
                 _BMA360DAECReference = value;
                 _BMA360DAECReferenceCount = (uint)value.Length;
                 OnPropertyChanged("BMA360DAECReference");
             }
         }

         /// <summary>
         /// Name metadata: upper bound 64 and lower bound 0, with step 1 and precision 1; these are
         /// constant getters, so every caller sees the same values.
         /// </summary>
         public static uint NameMax { get { return 64; } }
         public static uint NameMin { get { return 0; } }
         /// <summary>
         /// The empty default here is the same value SetDefaultValues assigns to Name, so the two
         /// must be kept in agreement if either changes.
         /// </summary>
         public static string NameDefault { get { return @""; } }
         public static uint NameIncrement { get { return 1; } }
         public static byte NamePrecision { get { return 1; } }
         public static bool NameReadOnly { get { return false; } }
         /// <summary>
         /// The array count is 0 for all three described values, each of which SetDefaultValues
         /// assigns as a single value rather than as an array.
         /// </summary>
         public static uint NameArrayCount { get { return 0; } }
         public static string NameDescription { get { return @"Name is the user defined name that will be given to an object."; } }
         /// <summary>
         /// Each described value carries its own fixed ID (0x0 here, 0xff for IsActive, 0x21d for
         /// NextOrphanID); they are distinct, so they can tell the properties apart.
         /// </summary>
         public static uint NamePropertyID { get { return 0x0; } }
         /// <summary>
         /// IsActive metadata spans the two boolean values, with false as the default, matching the
         /// false that SetDefaultValues stores.
         /// </summary>
         public static bool IsActiveMax { get { return true; } }
         public static bool IsActiveMin { get { return false; } }
         public static bool IsActiveDefault { get { return false; } }
         public static bool IsActiveIncrement { get { return true; } }
         public static byte IsActivePrecision { get { return 1; } }
         public static bool IsActiveReadOnly { get { return false; } }
         public static uint IsActiveArrayCount { get { return 0; } }
         public static string IsActiveDescription { get { return @"IsActive will state whether or not the item is in an active state"; } }
         public static uint IsActivePropertyID { get { return 0xff; } }
         /// <summary>
         /// The maximum 4294967295 equals uint.MaxValue, so NextOrphanID may take any uint value;
         /// its default of 0 matches the reset below.
         /// </summary>
         public static uint NextOrphanIDMax { get { return 4294967295; } }
         public static uint NextOrphanIDMin { get { return 0; } }
         public static uint NextOrphanIDDefault { get { return 0; } }
         public static uint NextOrphanIDIncrement { get { return 1; } }
         public static byte NextOrphanIDPrecision { get { return 1; } }
         public static bool NextOrphanIDReadOnly { get { return false; } }
         public static uint NextOrphanIDArrayCount { get { return 0; } }
         public static string NextOrphanIDDescription { get { return @"NextOrphanID hold the value of the next available ID to use for orphaned objects"; } }
         public static uint NextOrphanIDPropertyID { get { return 0x21d; } }

        /// <summary>
        /// Puts the configuration back into its default state: base reset, scalar defaults, then
        /// each collection rebuilt empty and RoomLocationID reset in place.
        /// </summary>
        public override void SetDefaultValues()
        {
            // The base reset runs first, so any member it also sets is overwritten by the
            // assignments that follow here.
            base.SetDefaultValues();
            // These three values repeat the Default metadata above: empty name, inactive, and next
            // orphan ID 0.
            Name = @"";
            IsActive = false;
            NextOrphanID = 0;
            // Each collection follows the same pattern: set the count field, allocate the array
            // with that many slots, then fill every slot; with the count at 0 the result is an
            // empty, non-null array.
            _MicrophonesCount = 0;
            Microphones = new CMicrophone[_MicrophonesCount];
            // With a count of 0 this loop body never runs; if the count were 2, it would create
            // two fresh objects with ObjectIndex 0 and 1.
            for (int i0 = 0; i0 < Microphones.Length; i0++)
            {
                Microphones[i0] = new CMicrophone();
                // The element is reset before its index is assigned, so the position number
                // written next survives whatever its own reset stores.
                Microphones[i0].SetDefaultValues();
                // ObjectIndex records the element's position in its array, so index and slot agree
                // right after the rebuild.
                Microphones[i0].ObjectIndex = (uint)i0;
            }
            _TelcoReceivesCount = 0;
            TelcoReceives = new CTelcoReceive[_TelcoReceivesCount];
            for (int i0 = 0; i0 < TelcoReceives.Length; i0++)
            {
                TelcoReceives[i0] = new CTelcoReceive();
                TelcoReceives[i0].SetDefaultValues();
                TelcoReceives[i0].ObjectIndex = (uint)i0;
            }
            _TelcoTransmitsCount = 0;
            TelcoTransmits = new CTelcoTransmit[_TelcoTransmitsCount];
            for (int i0 = 0; i0 < TelcoTransmits.Length; i0++)
            {
                TelcoTransmits[i0] = new CTelcoTransmit();
                TelcoTransmits[i0].SetDefaultValues();
                TelcoTransmits[i0].ObjectIndex = (uint)i0;
            }
            _VoipTransmitsCount = 0;
            VoipTransmits = new CVoipTransmit[_VoipTransmitsCount];
            for (int i0 = 0; i0 < VoipTransmits.Length; i0++)
            {
                VoipTransmits[i0] = new CVoipTransmit();
                VoipTransmits[i0].SetDefaultValues();
                VoipTransmits[i0].ObjectIndex = (uint)i0;
            }
            _UsbTransmitsCount = 0;
            // UsbTransmits is filled with CKUsbTransmit objects, while TUsbTransmits further down
            // is filled with CUsbTransmit objects; the two collections use different element
            // types.
            UsbTransmits = new CKUsbTransmit[_UsbTransmitsCount];
            for (int i0 = 0; i0 < UsbTransmits.Length; i0++)
            {
                UsbTransmits[i0] = new CKUsbTransmit();
                UsbTransmits[i0].SetDefaultValues();
                UsbTransmits[i0].ObjectIndex = (uint)i0;
            }
            _ProcBlocksCount = 0;
            ProcBlocks = new CProcBlock[_ProcBlocksCount];
            for (int i0 = 0; i0 < ProcBlocks.Length; i0++)
            {
                ProcBlocks[i0] = new CProcBlock();
                ProcBlocks[i0].SetDefaultValues();
                ProcBlocks[i0].ObjectIndex = (uint)i0;
            }
            _FadersCount = 0;
            Faders = new CFader[_FadersCount];
            for (int i0 = 0; i0 < Faders.Length; i0++)
            {
                Faders[i0] = new CFader();
                Faders[i0].SetDefaultValues();
                Faders[i0].ObjectIndex = (uint)i0;
            }
            _UsbReceivesCount = 0;
            // Likewise UsbReceives holds CKUsbReceive objects and TUsbReceives below holds
            // CUsbReceive objects.
            UsbReceives = new CKUsbReceive[_UsbReceivesCount];
            for (int i0 = 0; i0 < UsbReceives.Length; i0++)
            {
                UsbReceives[i0] = new CKUsbReceive();
                UsbReceives[i0].SetDefaultValues();
                UsbReceives[i0].ObjectIndex = (uint)i0;
            }
            _VoipReceivesCount = 0;
            VoipReceives = new CVoipReceive[_VoipReceivesCount];
            for (int i0 = 0; i0 < VoipReceives.Length; i0++)
            {
                VoipReceives[i0] = new CVoipReceive();
                VoipReceives[i0].SetDefaultValues();
                VoipReceives[i0].ObjectIndex = (uint)i0;
            }
            _OutputsCount = 0;
            Outputs = new COutput[_OutputsCount];
            for (int i0 = 0; i0 < Outputs.Length; i0++)
            {
                Outputs[i0] = new COutput();
                Outputs[i0].SetDefaultValues();
                Outputs[i0].ObjectIndex = (uint)i0;
            }
            _TUsbTransmitsCount = 0;
            // TUsbTransmits uses the CUsbTransmit element type, unlike UsbTransmits above.
            TUsbTransmits = new CUsbTransmit[_TUsbTransmitsCount];
            for (int i0 = 0; i0 < TUsbTransmits.Length; i0++)
            {
                TUsbTransmits[i0] = new CUsbTransmit();
                TUsbTransmits[i0].SetDefaultValues();
                TUsbTransmits[i0].ObjectIndex = (uint)i0;
            }
            _TUsbReceivesCount = 0;
            TUsbReceives = new CUsbReceive[_TUsbReceivesCount];
            for (int i0 = 0; i0 < TUsbReceives.Length; i0++)
            {
                TUsbReceives[i0] = new CUsbReceive();
                TUsbReceives[i0].SetDefaultValues();
                TUsbReceives[i0].ObjectIndex = (uint)i0;
            }
            _GatingGroupsCount = 0;
            GatingGroups = new CGatingGroup[_GatingGroupsCount];
            for (int i0 = 0; i0 < GatingGroups.Length; i0++)
            {
                GatingGroups[i0] = new CGatingGroup();
                GatingGroups[i0].SetDefaultValues();
                GatingGroups[i0].ObjectIndex = (uint)i0;
            }
            _SpeakerOutputsCount = 0;
            SpeakerOutputs = new CSpeakerOutput[_SpeakerOutputsCount];
            for (int i0 = 0; i0 < SpeakerOutputs.Length; i0++)
            {
                SpeakerOutputs[i0] = new CSpeakerOutput();
                SpeakerOutputs[i0].SetDefaultValues();
                SpeakerOutputs[i0].ObjectIndex = (uint)i0;
            }
            _BMA2MicrophonesCount = 0;
            BMA2Microphones = new CBMA2Microphone[_BMA2MicrophonesCount];
            for (int i0 = 0; i0 < BMA2Microphones.Length; i0++)
            {
                BMA2Microphones[i0] = new CBMA2Microphone();
                BMA2Microphones[i0].SetDefaultValues();
                BMA2Microphones[i0].ObjectIndex = (uint)i0;
            }
            _KBMA2MicrophonesCount = 0;
            KBMA2Microphones = new CKBMA2Microphone[_KBMA2MicrophonesCount];
            for (int i0 = 0; i0 < KBMA2Microphones.Length; i0++)
            {
                KBMA2Microphones[i0] = new CKBMA2Microphone();
                KBMA2Microphones[i0].SetDefaultValues();
                KBMA2Microphones[i0].ObjectIndex = (uint)i0;
            }
            _AuxReceiveCount = 0;
            AuxReceive = new CAuxReceive[_AuxReceiveCount];
            for (int i0 = 0; i0 < AuxReceive.Length; i0++)
            {
                AuxReceive[i0] = new CAuxReceive();
                AuxReceive[i0].SetDefaultValues();
                AuxReceive[i0].ObjectIndex = (uint)i0;
            }
            _AuxTransmitCount = 0;
            AuxTransmit = new CAuxTransmit[_AuxTransmitCount];
            for (int i0 = 0; i0 < AuxTransmit.Length; i0++)
            {
                AuxTransmit[i0] = new CAuxTransmit();
                AuxTransmit[i0].SetDefaultValues();
                AuxTransmit[i0].ObjectIndex = (uint)i0;
            }
            _HuddleMicrophoneCount = 0;
            HuddleMicrophone = new CHuddleMicrophone[_HuddleMicrophoneCount];
            for (int i0 = 0; i0 < HuddleMicrophone.Length; i0++)
            {
                HuddleMicrophone[i0] = new CHuddleMicrophone();
                HuddleMicrophone[i0].SetDefaultValues();
                HuddleMicrophone[i0].ObjectIndex = (uint)i0;
            }
            _HuddleOutputCount = 0;
            HuddleOutput = new CHuddleOutput[_HuddleOutputCount];
            for (int i0 = 0; i0 < HuddleOutput.Length; i0++)
            {
                HuddleOutput[i0] = new CHuddleOutput();
                HuddleOutput[i0].SetDefaultValues();
                HuddleOutput[i0].ObjectIndex = (uint)i0;
            }
            _HuddleLineInputCount = 0;
            HuddleLineInput = new CHuddleLineInput[_HuddleLineInputCount];
            for (int i0 = 0; i0 < HuddleLineInput.Length; i0++)
            {
                HuddleLineInput[i0] = new CHuddleLineInput();
                HuddleLineInput[i0].SetDefaultValues();
                HuddleLineInput[i0].ObjectIndex = (uint)i0;
            }
            _HuddleSpeakerOutputCount = 0;
            HuddleSpeakerOutput = new CHuddleSpeakerOutput[_HuddleSpeakerOutputCount];
            for (int i0 = 0; i0 < HuddleSpeakerOutput.Length; i0++)
            {
                HuddleSpeakerOutput[i0] = new CHuddleSpeakerOutput();
                HuddleSpeakerOutput[i0].SetDefaultValues();
                HuddleSpeakerOutput[i0].ObjectIndex = (uint)i0;
            }
            _CrosspointsCount = 0;
            Crosspoints = new CCrosspoint[_CrosspointsCount];
            for (int i0 = 0; i0 < Crosspoints.Length; i0++)
            {
                Crosspoints[i0] = new CCrosspoint();
                Crosspoints[i0].SetDefaultValues();
                Crosspoints[i0].ObjectIndex = (uint)i0;
            }
            _HuddleProcBlockCount = 0;
            HuddleProcBlock = new CHuddleProcBlock[_HuddleProcBlockCount];
            for (int i0 = 0; i0 < HuddleProcBlock.Length; i0++)
            {
                HuddleProcBlock[i0] = new CHuddleProcBlock();
                HuddleProcBlock[i0].SetDefaultValues();
                HuddleProcBlock[i0].ObjectIndex = (uint)i0;
            }
            _BMACTHMicrophonesCount = 0;
            BMACTHMicrophones = new CBMACTHMicrophone[_BMACTHMicrophonesCount];
            for (int i0 = 0; i0 < BMACTHMicrophones.Length; i0++)
            {
                BMACTHMicrophones[i0] = new CBMACTHMicrophone();
                BMACTHMicrophones[i0].SetDefaultValues();
                BMACTHMicrophones[i0].ObjectIndex = (uint)i0;
            }
            _BMACTHSpeakerOutputsCount = 0;
            BMACTHSpeakerOutputs = new CBMACTHSpeakerOutput[_BMACTHSpeakerOutputsCount];
            for (int i0 = 0; i0 < BMACTHSpeakerOutputs.Length; i0++)
            {
                BMACTHSpeakerOutputs[i0] = new CBMACTHSpeakerOutput();
                BMACTHSpeakerOutputs[i0].SetDefaultValues();
                BMACTHSpeakerOutputs[i0].ObjectIndex = (uint)i0;
            }
            _FVLinesCount = 0;
            FVLines = new CFVLine[_FVLinesCount];
            for (int i0 = 0; i0 < FVLines.Length; i0++)
            {
                FVLines[i0] = new CFVLine();
                FVLines[i0].SetDefaultValues();
                FVLines[i0].ObjectIndex = (uint)i0;
            }
            // RoomLocationID is not replaced but reset in place, so it must already refer to an
            // object when this runs, or the call throws NullReferenceException.
            RoomLocationID.SetDefaultValues();
            _GroupsCount = 0;
            Groups = new CGroup[_GroupsCount];
            for (int i0 = 0; i0 < Groups.Length; i0++)
            {
                Groups[i0] = new CGroup();
                Groups[i0].SetDefaultValues();
                Groups[i0].ObjectIndex = (uint)i0;
            }
            _AnalogIOsCount = 0;
            AnalogIOs = new CAnalogIO[_AnalogIOsCount];
            for (int i0 = 0; i0 < AnalogIOs.Length; i0++)
            {
                AnalogIOs[i0] = new CAnalogIO();
                AnalogIOs[i0].SetDefaultValues();
                AnalogIOs[i0].ObjectIndex = (uint)i0;
            }
            _DanteInputsCount = 0;
            DanteInputs = new CDanteInput[_DanteInputsCount];
            for (int i0 = 0; i0 < DanteInputs.Length; i0++)
            {
                DanteInputs[i0] = new CDanteInput();
                DanteInputs[i0].SetDefaultValues();
                DanteInputs[i0].ObjectIndex = (uint)i0;
            }
            _HDMIInputsCount = 0;
            HDMIInputs = new CHDMIInput[_HDMIInputsCount];
            for (int i0 = 0; i0 < HDMIInputs.Length; i0++)
            {
                HDMIInputs[i0] = new CHDMIInput();
                HDMIInputs[i0].SetDefaultValues();
                HDMIInputs[i0].ObjectIndex = (uint)i0;
            }
            _HDMIOutputsCount = 0;
            HDMIOutputs = new CHDMIOutput[_HDMIOutputsCount];
            for (int i0 = 0; i0 < HDMIOutputs.Length; i0++)
            {
                HDMIOutputs[i0] = new CHDMIOutput();
                HDMIOutputs[i0].SetDefaultValues();
                HDMIOutputs[i0].ObjectIndex = (uint)i0;
            }
            _AECBlocksCount = 0;
            AECBlocks = new CAECBlock[_AECBlocksCount];
            for (int i0 = 0; i0 < AECBlocks.Length; i0++)
            {
                AECBlocks[i0] = new CAECBlock();
                AECBlocks[i0].SetDefaultValues();
                AECBlocks[i0].ObjectIndex = (uint)i0;
            }
            _OutputProcBlocksCount = 0;
            OutputProcBlocks = new COutputProcBlock[_OutputProcBlocksCount];
            for (int i0 = 0; i0 < OutputProcBlocks.Length; i0++)
            {
                OutputProcBlocks[i0] = new COutputProcBlock();
                OutputProcBlocks[i0].SetDefaultValues();
                OutputProcBlocks[i0].ObjectIndex = (uint)i0;
            }
            _ZalviroProcBlocksCount = 0;
            ZalviroProcBlocks = new CZalviroProcBlock[_ZalviroProcBlocksCount];
            for (int i0 = 0; i0 < ZalviroProcBlocks.Length; i0++)
            {
                ZalviroProcBlocks[i0] = new CZalviroProcBlock();
                ZalviroProcBlocks[i0].SetDefaultValues();
                ZalviroProcBlocks[i0].ObjectIndex = (uint)i0;
            }
            _DanteOutputsCount = 0;
            DanteOutputs = new CDanteOutput[_DanteOutputsCount];
            for (int i0 = 0; i0 < DanteOutputs.Length; i0++)
            {
                DanteOutputs[i0] = new CDanteOutput();
                DanteOutputs[i0].SetDefaultValues();
                DanteOutputs[i0].ObjectIndex = (uint)i0;
            }
            _StandardMicrophonesCount = 0;
            StandardMicrophones = new CStandardMicrophone[_StandardMicrophonesCount];
            for (int i0 = 0; i0 < StandardMicrophones.Length; i0++)
            {
                StandardMicrophones[i0] = new CStandardMicrophone();
                StandardMicrophones[i0].SetDefaultValues();
                StandardMicrophones[i0].ObjectIndex = (uint)i0;
            }
            _VirturalReferencesCount = 0;
            // The property keeps the spelling VirturalReferences, while its elements are of type
            // CVirtualReference.
            VirturalReferences = new CVirtualReference[_VirturalReferencesCount];
            for (int i0 = 0; i0 < VirturalReferences.Length; i0++)
            {
                VirturalReferences[i0] = new CVirtualReference();
                VirturalReferences[i0].SetDefaultValues();
                VirturalReferences[i0].ObjectIndex = (uint)i0;
            }
            _D20MicrophonesCount = 0;
            D20Microphones = new CD20Microphone[_D20MicrophonesCount];
            for (int i0 = 0; i0 < D20Microphones.Length; i0++)
            {
                D20Microphones[i0] = new CD20Microphone();
                D20Microphones[i0].SetDefaultValues();
                D20Microphones[i0].ObjectIndex = (uint)i0;
            }
            _UsbExpReceivesCount = 0;
            // The expansion USB collections invert the type naming: UsbExpReceives holds
            // CUsbReceiveExp and UsbExpTransmits holds CUsbTransmitExp.
            UsbExpReceives = new CUsbReceiveExp[_UsbExpReceivesCount];
            for (int i0 = 0; i0 < UsbExpReceives.Length; i0++)
            {
                UsbExpReceives[i0] = new CUsbReceiveExp();
                UsbExpReceives[i0].SetDefaultValues();
                UsbExpReceives[i0].ObjectIndex = (uint)i0;
            }
            _UsbExpTransmitsCount = 0;
            UsbExpTransmits = new CUsbTransmitExp[_UsbExpTransmitsCount];
            for (int i0 = 0; i0 < UsbExpTransmits.Length; i0++)
            {
                UsbExpTransmits[i0] = new CUsbTransmitExp();
                UsbExpTransmits[i0].SetDefaultValues();
                UsbExpTransmits[i0].ObjectIndex = (uint)i0;
            }
            _TBluetoothReceivesCount = 0;
            // TBluetoothReceives holds CBluetoothReceive objects, while BluetoothReceives below
            // holds CKBluetoothReceive objects, mirroring the USB pairs.
            TBluetoothReceives = new CBluetoothReceive[_TBluetoothReceivesCount];
            for (int i0 = 0; i0 < TBluetoothReceives.Length; i0++)
            {
                TBluetoothReceives[i0] = new CBluetoothReceive();
                TBluetoothReceives[i0].SetDefaultValues();
                TBluetoothReceives[i0].ObjectIndex = (uint)i0;
            }
            _TBluetoothTransmitsCount = 0;
            TBluetoothTransmits = new CBluetoothTransmit[_TBluetoothTransmitsCount];
            for (int i0 = 0; i0 < TBluetoothTransmits.Length; i0++)
            {
                TBluetoothTransmits[i0] = new CBluetoothTransmit();
                TBluetoothTransmits[i0].SetDefaultValues();
                TBluetoothTransmits[i0].ObjectIndex = (uint)i0;
            }
            _BluetoothReceivesCount = 0;
            // BluetoothReceives and BluetoothTransmits use the CK element types.
            BluetoothReceives = new CKBluetoothReceive[_BluetoothReceivesCount];
            for (int i0 = 0; i0 < BluetoothReceives.Length; i0++)
            {
                BluetoothReceives[i0] = new CKBluetoothReceive();
                BluetoothReceives[i0].SetDefaultValues();
                BluetoothReceives[i0].ObjectIndex = (uint)i0;
            }
            _BluetoothTransmitsCount = 0;
            BluetoothTransmits = new CKBluetoothTransmit[_BluetoothTransmitsCount];
            for (int i0 = 0; i0 < BluetoothTransmits.Length; i0++)
            {
                BluetoothTransmits[i0] = new CKBluetoothTransmit();
                BluetoothTransmits[i0].SetDefaultValues();
                BluetoothTransmits[i0].ObjectIndex = (uint)i0;
            }
            _BMACTMicrophonesCount = 0;
            BMACTMicrophones = new CBMACTMicrophone[_BMACTMicrophonesCount];
            for (int i0 = 0; i0 < BMACTMicrophones.Length; i0++)
            {
                BMACTMicrophones[i0] = new CBMACTMicrophone();
                BMACTMicrophones[i0].SetDefaultValues();
                BMACTMicrophones[i0].ObjectIndex = (uint)i0;
            }
            _BMACTSpeakersCount = 0;
            BMACTSpeakers = new CBMACTSpeakerOutput[_BMACTSpeakersCount];
            for (int i0 = 0; i0 < BMACTSpeakers.Length; i0++)
            {
                BMACTSpeakers[i0] = new CBMACTSpeakerOutput();
                BMACTSpeakers[i0].SetDefaultValues();
                BMACTSpeakers[i0].ObjectIndex = (uint)i0;
            }
            _MixerBlocksCount = 0;
            MixerBlocks = new CMixerBlock[_MixerBlocksCount];
            for (int i0 = 0; i0 < MixerBlocks.Length; i0++)
            {
                MixerBlocks[i0] = new CMixerBlock();
                MixerBlocks[i0].SetDefaultValues();
                MixerBlocks[i0].ObjectIndex = (uint)i0;
            }
            _ComponentBoxesCount = 0;
            ComponentBoxes = new CComponentBox[_ComponentBoxesCount];
            for (int i0 = 0; i0 < ComponentBoxes.Length; i0++)
            {
                ComponentBoxes[i0] = new CComponentBox();
                ComponentBoxes[i0].SetDefaultValues();
                ComponentBoxes[i0].ObjectIndex = (uint)i0;
            }
            _BMA360MicrophonesCount = 0;
            BMA360Microphones = new CBMA360Microphone[_BMA360MicrophonesCount];
            for (int i0 = 0; i0 < BMA360Microphones.Length; i0++)
            {
                BMA360Microphones[i0] = new CBMA360Microphone();
                BMA360Microphones[i0].SetDefaultValues();
                BMA360Microphones[i0].ObjectIndex = (uint)i0;
            }
            _BMA360SpeakersCount = 0;
            BMA360Speakers = new CBMA360SpeakerOutput[_BMA360SpeakersCount];
            for (int i0 = 0; i0 < BMA360Speakers.Length; i0++)
            {
                BMA360Speakers[i0] = new CBMA360SpeakerOutput();
                BMA360Speakers[i0].SetDefaultValues();
                BMA360Speakers[i0].ObjectIndex = (uint)i0;
            }
            _CTKBeamformingMicrophonesCount = 0;
            CTKBeamformingMicrophones = new CCTKBeamFormingMicrophone[_CTKBeamformingMicrophonesCount];
            for (int i0 = 0; i0 < CTKBeamformingMicrophones.Length; i0++)
            {
                CTKBeamformingMicrophones[i0] = new CCTKBeamFormingMicrophone();
                CTKBeamformingMicrophones[i0].SetDefaultValues();
                CTKBeamformingMicrophones[i0].ObjectIndex = (uint)i0;
            }
            _CTKSpeakerOutputCount = 0;
            CTKSpeakerOutput = new CCTKSpeakerOutput[_CTKSpeakerOutputCount];
            for (int i0 = 0; i0 < CTKSpeakerOutput.Length; i0++)
            {
                CTKSpeakerOutput[i0] = new CCTKSpeakerOutput();
                CTKSpeakerOutput[i0].SetDefaultValues();
                CTKSpeakerOutput[i0].ObjectIndex = (uint)i0;
            }
            _VoiceLiftsCount = 0;
            VoiceLifts = new CVoiceLift[_VoiceLiftsCount];
            for (int i0 = 0; i0 < VoiceLifts.Length; i0++)
            {
                VoiceLifts[i0] = new CVoiceLift();
                VoiceLifts[i0].SetDefaultValues();
                VoiceLifts[i0].ObjectIndex = (uint)i0;
            }
            // From here on the arrays are assigned through the guarded setters shown above, so
            // each assignment rewrites its count from the new length (0 again) and raises a
            // property-changed notification during every reset.
            _BMA360DanteMicrophonesCount = 0;
            BMA360DanteMicrophones = new CBMA360DanteMicrophone[_BMA360DanteMicrophonesCount];
            for (int i0 = 0; i0 < BMA360DanteMicrophones.Length; i0++)
            {
                BMA360DanteMicrophones[i0] = new CBMA360DanteMicrophone();
                BMA360DanteMicrophones[i0].SetDefaultValues();
                BMA360DanteMicrophones[i0].ObjectIndex = (uint)i0;
            }
            _BMA360DanteSpeakersCount = 0;
            BMA360DanteSpeakers = new CBMA360DanteSpeakerOutput[_BMA360DanteSpeakersCount];
            for (int i0 = 0; i0 < BMA360DanteSpeakers.Length; i0++)
            {
                BMA360DanteSpeakers[i0] = new CBMA360DanteSpeakerOutput();
                BMA360DanteSpeakers[i0].SetDefaultValues();
                BMA360DanteSpeakers[i0].ObjectIndex = (uint)i0;
            }
            _SignalGeneratorsCount = 0;
            SignalGenerators = new CSignalGenerator[_SignalGeneratorsCount];
            for (int i0 = 0; i0 < SignalGenerators.Length; i0++)
            {
                SignalGenerators[i0] = new CSignalGenerator();
                SignalGenerators[i0].SetDefaultValues();
                SignalGenerators[i0].ObjectIndex = (uint)i0;
            }
            _CameraCount = 0;
            // The Camera setter stores the empty array, sets _CameraCount to 0 and announces
            // "Camera", like the other guarded collections.
            Camera = new CCamera[_CameraCount];
            for (int i0 = 0; i0 < Camera.Length; i0++)
            {
                Camera[i0] = new CCamera();
                Camera[i0].SetDefaultValues();
                Camera[i0].ObjectIndex = (uint)i0;
            }
            _BMA360DAECReferenceCount = 0;
            // Last collection rebuilt; once it is done, every collection handled in this method is
            // an empty array with a count of 0.
            BMA360DAECReference = new CBMA360DAECReference[_BMA360DAECReferenceCount];
            for (int i0 = 0; i0 < BMA360DAECReference.Length; i0++)
            {
                BMA360DAECReference[i0] = new CBMA360DAECReference();
                BMA360DAECReference[i0].SetDefaultValues();
                BMA360DAECReference[i0].ObjectIndex = (uint)i0;
            }
        }
    }
}
