/*
 * Holds one configuration as a name, an activation flag, an orphan-ID counter, a room location and
 * many typed arrays of child objects, each array paired with a uint count field. Each array
 * property setter ignores null, stores the array it is given, sets the matching count to the
 * array's length and then raises a change notification through OnPropertyChanged, so the count
 * follows the array last accepted. The parameterless constructor puts an empty array in each child
 * slot before calling SetDefaultValues. The copy and XML constructors chain to it and only then
 * call SetValues or FromXml, so both start from that empty, defaulted state.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.ComponentModel;

namespace WeldeNor
{
    /// <summary>
    /// <para>meta: docs DSP Server-to-DTPs Parameters<\para>
    /// <para>meta: ui-label Configuration<\para>
    /// <para>[Configuration]<\para>
    /// </summary>
    public partial class CConfig : CBaseObject, INotifyPropertyChanged
    {
        #region <Child Object Parameters>
        /// <summary>
        /// Backing field for Name; it changes only when IsValidName accepts the new value, and it
        /// is null until the constructor assigns the empty string.
        /// </summary>
        private string _Name;
        /// <summary>
        /// Backing field for IsActive; it holds false, the bool default, until the setter or a
        /// later load stores something else.
        /// </summary>
        private bool _IsActive;
        /// <summary>
        /// Backing field for NextOrphanID; it is zero, the uint default, before the constructor
        /// runs SetDefaultValues.
        /// </summary>
        private uint _NextOrphanID;
        /// <summary>
        /// Each child kind is kept as an array plus a separate uint count. The property setter
        /// writes both together, so after any accepted assignment _MicrophonesCount equals
        /// _Microphones.Length.
        /// </summary>
        private CMicrophone[] _Microphones;
        private uint _MicrophonesCount;
        private CTelcoReceive[] _TelcoReceives;
        private uint _TelcoReceivesCount;
        private CTelcoTransmit[] _TelcoTransmits;
        private uint _TelcoTransmitsCount;
        private CVoipTransmit[] _VoipTransmits;
        private uint _VoipTransmitsCount;
        /// <summary>
        /// Holds CKUsbTransmit elements. The CUsbTransmit list is the separate _TUsbTransmits field
        /// further down, with its own count.
        /// </summary>
        private CKUsbTransmit[] _UsbTransmits;
        private uint _UsbTransmitsCount;
        private CProcBlock[] _ProcBlocks;
        private uint _ProcBlocksCount;
        private CFader[] _Faders;
        private uint _FadersCount;
        private CKUsbReceive[] _UsbReceives;
        private uint _UsbReceivesCount;
        private CVoipReceive[] _VoipReceives;
        private uint _VoipReceivesCount;
        private COutput[] _Outputs;
        private uint _OutputsCount;
        /// <summary>
        /// Holds CUsbTransmit elements, unlike _UsbTransmits, which holds CKUsbTransmit. The two
        /// lists never share storage or counts.
        /// </summary>
        private CUsbTransmit[] _TUsbTransmits;
        private uint _TUsbTransmitsCount;
        private CUsbReceive[] _TUsbReceives;
        private uint _TUsbReceivesCount;
        private CGatingGroup[] _GatingGroups;
        private uint _GatingGroupsCount;
        private CSpeakerOutput[] _SpeakerOutputs;
        private uint _SpeakerOutputsCount;
        /// <summary>
        /// This field and _KBMA2Microphones below hold different element types, CBMA2Microphone and
        /// CKBMA2Microphone, and each is replaced and counted on its own.
        /// </summary>
        private CBMA2Microphone[] _BMA2Microphones;
        private uint _BMA2MicrophonesCount;
        private CKBMA2Microphone[] _KBMA2Microphones;
        private uint _KBMA2MicrophonesCount;
        private CAuxReceive[] _AuxReceive;
        private uint _AuxReceiveCount;
        private CAuxTransmit[] _AuxTransmit;
        private uint _AuxTransmitCount;
        private CHuddleMicrophone[] _HuddleMicrophone;
        private uint _HuddleMicrophoneCount;
        private CHuddleOutput[] _HuddleOutput;
        private uint _HuddleOutputCount;
        private CHuddleLineInput[] _HuddleLineInput;
        private uint _HuddleLineInputCount;
        private CHuddleSpeakerOutput[] _HuddleSpeakerOutput;
        private uint _HuddleSpeakerOutputCount;
        private CCrosspoint[] _Crosspoints;
        private uint _CrosspointsCount;
        private CHuddleProcBlock[] _HuddleProcBlock;
        private uint _HuddleProcBlockCount;
        private CBMACTHMicrophone[] _BMACTHMicrophones;
        private uint _BMACTHMicrophonesCount;
        private CBMACTHSpeakerOutput[] _BMACTHSpeakerOutputs;
        private uint _BMACTHSpeakerOutputsCount;
        private CFVLine[] _FVLines;
        private uint _FVLinesCount;
        private CGroup[] _Groups;
        private uint _GroupsCount;
        private CAnalogIO[] _AnalogIOs;
        private uint _AnalogIOsCount;
        private CDanteInput[] _DanteInputs;
        private uint _DanteInputsCount;
        private CHDMIInput[] _HDMIInputs;
        private uint _HDMIInputsCount;
        private CHDMIOutput[] _HDMIOutputs;
        private uint _HDMIOutputsCount;
        private CAECBlock[] _AECBlocks;
        private uint _AECBlocksCount;
        private COutputProcBlock[] _OutputProcBlocks;
        private uint _OutputProcBlocksCount;
        private CZalviroProcBlock[] _ZalviroProcBlocks;
        private uint _ZalviroProcBlocksCount;
        private CDanteOutput[] _DanteOutputs;
        private uint _DanteOutputsCount;
        private CStandardMicrophone[] _StandardMicrophones;
        private uint _StandardMicrophonesCount;
        /// <summary>
        /// The field and its property are spelled VirturalReferences, but the element type is
        /// CVirtualReference; match the spelling exactly when adding code that refers to either.
        /// </summary>
        private CVirtualReference[] _VirturalReferences;
        private uint _VirturalReferencesCount;
        private CD20Microphone[] _D20Microphones;
        private uint _D20MicrophonesCount;
        private CUsbReceiveExp[] _UsbExpReceives;
        private uint _UsbExpReceivesCount;
        private CUsbTransmitExp[] _UsbExpTransmits;
        private uint _UsbExpTransmitsCount;
        /// <summary>
        /// _TBluetoothReceives holds CBluetoothReceive, while _BluetoothReceives below holds
        /// CKBluetoothReceive. Keep the T and K prefixes straight when pairing a property with its
        /// element type.
        /// </summary>
        private CBluetoothReceive[] _TBluetoothReceives;
        private uint _TBluetoothReceivesCount;
        private CBluetoothTransmit[] _TBluetoothTransmits;
        private uint _TBluetoothTransmitsCount;
        private CKBluetoothReceive[] _BluetoothReceives;
        private uint _BluetoothReceivesCount;
        private CKBluetoothTransmit[] _BluetoothTransmits;
        private uint _BluetoothTransmitsCount;
        /// <summary>
        /// Differs by one letter from _BMACTHMicrophones above, and its element type,
        /// CBMACTMicrophone, is also distinct from CBMACTHMicrophone.
        /// </summary>
        private CBMACTMicrophone[] _BMACTMicrophones;
        private uint _BMACTMicrophonesCount;
        private CBMACTSpeakerOutput[] _BMACTSpeakers;
        private uint _BMACTSpeakersCount;
        private CMixerBlock[] _MixerBlocks;
        private uint _MixerBlocksCount;
        private CComponentBox[] _ComponentBoxes;
        private uint _ComponentBoxesCount;
        private CBMA360Microphone[] _BMA360Microphones;
        private uint _BMA360MicrophonesCount;
        private CBMA360SpeakerOutput[] _BMA360Speakers;
        private uint _BMA360SpeakersCount;
        private CCTKBeamFormingMicrophone[] _CTKBeamformingMicrophones;
        private uint _CTKBeamformingMicrophonesCount;
        private CCTKSpeakerOutput[] _CTKSpeakerOutput;
        private uint _CTKSpeakerOutputCount;
        private CVoiceLift[] _VoiceLifts;
        private uint _VoiceLiftsCount;
        private CBMA360DanteMicrophone[] _BMA360DanteMicrophones;
        private uint _BMA360DanteMicrophonesCount;
		/// <summary>
		/// This array and the ones after it are reset in the constructor by zeroing their count
		/// fields directly, and only then assigning an empty array through their properties.
		/// </summary>
		private CBMA360DanteSpeakerOutput[] _BMA360DanteSpeakers;
        private uint _BMA360DanteSpeakersCount;
		private CSignalGenerator[] _SignalGenerators;
        private uint _SignalGeneratorsCount;
		private CCamera[] _Camera;
        private uint _CameraCount;
		private CBMA360DAECReference[] _BMA360DAECReference;
        private uint _BMA360DAECReferenceCount;
        /// <summary>
        /// Unlike the child arrays, the room location is created by the field initializer. That
        /// happens before any constructor body runs, so each constructor starts with a non-null
        /// CLocationID here.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();
        #endregion

        #region <Constructors>

        /// <summary>
        /// Gives every child array a known non-null, empty state through the property setters, so
        /// each count becomes zero and each assignment raises its notification. SetDefaultValues
        /// runs last, once all the arrays exist.
        /// </summary>
        public CConfig()
        {
            // Goes through the Name setter. The field is still null, so the equality check fails,
            // and the empty string is stored only if IsValidName accepts it.
            Name = string.Empty;
            // An empty array passes the setter's null check, so for example _MicrophonesCount
            // becomes 0 and a Microphones notification is raised; assigning null here would leave
            // the field null.
            Microphones = new CMicrophone[0];
            TelcoReceives = new CTelcoReceive[0];
            TelcoTransmits = new CTelcoTransmit[0];
            VoipTransmits = new CVoipTransmit[0];
            UsbTransmits = new CKUsbTransmit[0];
            ProcBlocks = new CProcBlock[0];
            Faders = new CFader[0];
            UsbReceives = new CKUsbReceive[0];
            VoipReceives = new CVoipReceive[0];
            Outputs = new COutput[0];
            TUsbTransmits = new CUsbTransmit[0];
            TUsbReceives = new CUsbReceive[0];
            GatingGroups = new CGatingGroup[0];
            SpeakerOutputs = new CSpeakerOutput[0];
            BMA2Microphones = new CBMA2Microphone[0];
            KBMA2Microphones = new CKBMA2Microphone[0];
            AuxReceive = new CAuxReceive[0];
            AuxTransmit = new CAuxTransmit[0];
            HuddleMicrophone = new CHuddleMicrophone[0];
            HuddleOutput = new CHuddleOutput[0];
            HuddleLineInput = new CHuddleLineInput[0];
            HuddleSpeakerOutput = new CHuddleSpeakerOutput[0];
            Crosspoints = new CCrosspoint[0];
            HuddleProcBlock = new CHuddleProcBlock[0];
            BMACTHMicrophones = new CBMACTHMicrophone[0];
            BMACTHSpeakerOutputs = new CBMACTHSpeakerOutput[0];
            FVLines = new CFVLine[0];
            Groups = new CGroup[0];
            AnalogIOs = new CAnalogIO[0];
            DanteInputs = new CDanteInput[0];
            HDMIInputs = new CHDMIInput[0];
            HDMIOutputs = new CHDMIOutput[0];
            AECBlocks = new CAECBlock[0];
            OutputProcBlocks = new COutputProcBlock[0];
            ZalviroProcBlocks = new CZalviroProcBlock[0];
            DanteOutputs = new CDanteOutput[0];
            StandardMicrophones = new CStandardMicrophone[0];
            VirturalReferences = new CVirtualReference[0];
            D20Microphones = new CD20Microphone[0];
            UsbExpReceives = new CUsbReceiveExp[0];
            UsbExpTransmits = new CUsbTransmitExp[0];
            TBluetoothReceives = new CBluetoothReceive[0];
            TBluetoothTransmits = new CBluetoothTransmit[0];
            BluetoothReceives = new CKBluetoothReceive[0];
            BluetoothTransmits = new CKBluetoothTransmit[0];
            BMACTMicrophones = new CBMACTMicrophone[0];
            BMACTSpeakers = new CBMACTSpeakerOutput[0];
            MixerBlocks = new CMixerBlock[0];
            ComponentBoxes = new CComponentBox[0];
            BMA360Microphones = new CBMA360Microphone[0];
            BMA360Speakers = new CBMA360SpeakerOutput[0];
            CTKBeamformingMicrophones = new CCTKBeamFormingMicrophone[0];
            CTKSpeakerOutput = new CCTKSpeakerOutput[0];
            VoiceLifts = new CVoiceLift[0];
            _BMA360DanteMicrophonesCount = 0;
            BMA360DanteMicrophones = new CBMA360DanteMicrophone[0];
            _BMA360DanteSpeakersCount = 0;
            BMA360DanteSpeakers = new CBMA360DanteSpeakerOutput[0];
            _SignalGeneratorsCount = 0;
            SignalGenerators = new CSignalGenerator[0];
            _CameraCount = 0;
            Camera = new CCamera[0];
            _BMA360DAECReferenceCount = 0;
            BMA360DAECReference = new CBMA360DAECReference[0];
            // Called after every array and the name are assigned, so any defaults it applies start
            // from non-null empty arrays.
            SetDefaultValues();
        }

        /// <summary>
        /// The chained this() first builds empty arrays and defaults, and SetValues then overwrites
        /// them from config. What SetValues copies, and how, decides how far this object depends on
        /// config afterwards.
        /// </summary>
        public CConfig(CConfig config) : this()
        {
            SetValues(config);
        }

        /// <summary>
        /// Runs after the parameterless constructor, so the XML step starts from empty arrays and
        /// default values.
        /// </summary>
        public CConfig(ref XElement rootNode, string name = "") : this()
        {
            // rootNode is taken by ref, but it is neither reassigned here nor passed on by ref, so
            // the caller's variable still refers to the same element afterwards. The name
            // argument, an empty string when omitted, goes to FromXml unchanged.
            FromXml(rootNode, name);
        }
        #endregion

        #region <Parameter Accessors>

        /// <summary>
        /// Returns the constant Config tag whatever the object's state, overriding the member
        /// declared on CBaseObject.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.Config; } }

        /// <summary>
        /// <para>meta: docs Formatting the Name is an important first step to follow a universal naming scheme.<\para>
        /// <para>meta: ui-label Name<\para>
        /// </summary>
        public virtual string Name
        {
			get { return _Name; }
			set { 
				// Returning early on an equal value means reassigning the current name raises no
				// PropertyChanged. The comparison is ordinal string equality, so "Room" and "room"
				// count as different.
				if (value == _Name) { return; }
                string validatedValue = value;
                // If IsValidName rejects the value, _Name keeps its previous value, yet the
                // notification below is still raised, so listeners must read Name back rather than
                // assume the new text was stored.
                if (IsValidName(validatedValue)) { _Name = validatedValue; }
                OnPropertyChanged("Name");
			}
        }
        
        /// <summary>
        /// <para>meta: docs Indicates whether the sound processor has been licensed.<\para>
        /// <para>meta: ui-label Is Active<\para>
        /// </summary>
        public virtual bool IsActive
        {
			get { return _IsActive; }
			set { 
				// Setting true when the flag is already true returns at once. Setting false when
				// it is true goes on to IsValidIsActive and then raises IsActive whether or not
				// the value was accepted.
				if (value == _IsActive) { return; }
                bool validatedValue = value;
                if (IsValidIsActive(validatedValue)) { _IsActive = validatedValue; }
                OnPropertyChanged("IsActive");
			}
        }
        
        /// <summary>
        /// <para>meta: docs Next orphan ID<\para>
        /// </summary>
        public virtual uint NextOrphanID
        {
			get { return _NextOrphanID; }
			set { 
				// Like the other scalar setters, an unchanged value returns before validation and
				// before any notification.
				if (value == _NextOrphanID) { return; }
                uint validatedValue = value;
                if(validatedValue > UInt32.MaxValue) {validatedValue = UInt32.MaxValue;}
                if(validatedValue < 0) {validatedValue = 0;}
                
                // Only IsValidNextOrphanID decides whether the value is stored, and the
                // notification below is raised either way; a rejected 5 leaves the old ID in place
                // but still reports a NextOrphanID change.
                if (IsValidNextOrphanID(validatedValue)) { _NextOrphanID = validatedValue; }
                OnPropertyChanged("NextOrphanID");
			}
        }
        #endregion
        
        #region <Child Object Array Accessors>

        /// <summary>
        /// Every child-array property in this region follows the same rule: null is ignored without
        /// a notification, and any non-null array, empty included, replaces the field and resets
        /// the count. Example: assigning three microphones sets the count to 3, and assigning null
        /// afterwards leaves the array and the count at 3.
        /// </summary>
        public CMicrophone[] Microphones 
        { 
			get { return _Microphones; }
			set { 
				if (value == null) { return; }
				// The caller's array reference is stored, not a copy, so element changes made
				// later through that reference show up here without any notification.
				_Microphones = value;
                // Length is never negative, so the cast to uint keeps its value, for example 3
                // becomes 3u.
                _MicrophonesCount = (uint)value.Length;
                // There is no equality check on arrays, so assigning the very same array again
                // still raises a Microphones notification.
                OnPropertyChanged("Microphones");
			}
        }
        public CTelcoReceive[] TelcoReceives 
        { 
			get { return _TelcoReceives; }
			set { 
				if (value == null) { return; }
				_TelcoReceives = value;
                _TelcoReceivesCount = (uint)value.Length;
                OnPropertyChanged("TelcoReceives");
			}
        }
        public CTelcoTransmit[] TelcoTransmits 
        { 
			get { return _TelcoTransmits; }
			set { 
				if (value == null) { return; }
				_TelcoTransmits = value;
                _TelcoTransmitsCount = (uint)value.Length;
                OnPropertyChanged("TelcoTransmits");
			}
        }
        public CVoipTransmit[] VoipTransmits 
        { 
			get { return _VoipTransmits; }
			set { 
				if (value == null) { return; }
				_VoipTransmits = value;
                _VoipTransmitsCount = (uint)value.Length;
                OnPropertyChanged("VoipTransmits");
			}
        }
        /// <summary>
        /// The property named UsbTransmits exposes the CKUsbTransmit array; the CUsbTransmit array
        /// is TUsbTransmits further down.
        /// </summary>
        public CKUsbTransmit[] UsbTransmits 
        { 
			get { return _UsbTransmits; }
			set { 
				if (value == null) { return; }
				_UsbTransmits = value;
                _UsbTransmitsCount = (uint)value.Length;
                OnPropertyChanged("UsbTransmits");
			}
        }
        public CProcBlock[] ProcBlocks 
        { 
			get { return _ProcBlocks; }
			set { 
				if (value == null) { return; }
				_ProcBlocks = value;
                _ProcBlocksCount = (uint)value.Length;
                OnPropertyChanged("ProcBlocks");
			}
        }
        public CFader[] Faders 
        { 
			get { return _Faders; }
			set { 
				if (value == null) { return; }
				_Faders = value;
                _FadersCount = (uint)value.Length;
                OnPropertyChanged("Faders");
			}
        }
        public CKUsbReceive[] UsbReceives 
        { 
			get { return _UsbReceives; }
			set { 
				if (value == null) { return; }
				_UsbReceives = value;
                _UsbReceivesCount = (uint)value.Length;
                OnPropertyChanged("UsbReceives");
			}
        }
        public CVoipReceive[] VoipReceives 
        { 
			get { return _VoipReceives; }
			set { 
				if (value == null) { return; }
				_VoipReceives = value;
                _VoipReceivesCount = (uint)value.Length;
                OnPropertyChanged("VoipReceives");
			}
        }
        public COutput[] Outputs 
        { 
			get { return _Outputs; }
			set { 
				if (value == null) { return; }
				_Outputs = value;
                _OutputsCount = (uint)value.Length;
                OnPropertyChanged("Outputs");
			}
        }
        /// <summary>
        /// This is the counterpart of UsbTransmits with element type CUsbTransmit; it replaces only
        /// its own field and count and raises only its own name.
        /// </summary>
        public CUsbTransmit[] TUsbTransmits 
        { 
			get { return _TUsbTransmits; }
			set { 
				if (value == null) { return; }
				_TUsbTransmits = value;
                _TUsbTransmitsCount = (uint)value.Length;
                OnPropertyChanged("TUsbTransmits");
			}
        }
        public CUsbReceive[] TUsbReceives 
        { 
			get { return _TUsbReceives; }
			set { 
				if (value == null) { return; }
				_TUsbReceives = value;
                _TUsbReceivesCount = (uint)value.Length;
                OnPropertyChanged("TUsbReceives");
			}
        }
        public CGatingGroup[] GatingGroups 
        { 
			get { return _GatingGroups; }
			set { 
				if (value == null) { return; }
				_GatingGroups = value;
                _GatingGroupsCount = (uint)value.Length;
                OnPropertyChanged("GatingGroups");
			}
        }
        public CSpeakerOutput[] SpeakerOutputs 
        { 
			get { return _SpeakerOutputs; }
			set { 
				if (value == null) { return; }
				_SpeakerOutputs = value;
                _SpeakerOutputsCount = (uint)value.Length;
                OnPropertyChanged("SpeakerOutputs");
			}
        }
        public CBMA2Microphone[] BMA2Microphones 
        { 
			get { return _BMA2Microphones; }
			set { 
				if (value == null) { return; }
				_BMA2Microphones = value;
                _BMA2MicrophonesCount = (uint)value.Length;
                OnPropertyChanged("BMA2Microphones");
			}
        }
        public CKBMA2Microphone[] KBMA2Microphones 
        { 
			get { return _KBMA2Microphones; }
			set { 
				if (value == null) { return; }
				_KBMA2Microphones = value;
                _KBMA2MicrophonesCount = (uint)value.Length;
                OnPropertyChanged("KBMA2Microphones");
			}
        }
        /// <summary>
        /// AuxReceive and AuxTransmit use singular names for arrays, and their notification strings
        /// match those singular property names.
        /// </summary>
        public CAuxReceive[] AuxReceive 
        { 
			get { return _AuxReceive; }
			set { 
				if (value == null) { return; }
				_AuxReceive = value;
                _AuxReceiveCount = (uint)value.Length;
                OnPropertyChanged("AuxReceive");
			}
        }
        public CAuxTransmit[] AuxTransmit 
        { 
			get { return _AuxTransmit; }
			set { 
				if (value == null) { return; }
				_AuxTransmit = value;
                _AuxTransmitCount = (uint)value.Length;
                OnPropertyChanged("AuxTransmit");
			}
        }
        /// <summary>
        /// The Huddle properties follow the same replace-and-count rule. Assigning a new
        /// HuddleMicrophone array leaves HuddleOutput, HuddleLineInput and the other Huddle arrays
        /// untouched.
        /// </summary>
        public CHuddleMicrophone[] HuddleMicrophone 
        { 
			get { return _HuddleMicrophone; }
			set { 
				if (value == null) { return; }
				_HuddleMicrophone = value;
                _HuddleMicrophoneCount = (uint)value.Length;
                OnPropertyChanged("HuddleMicrophone");
			}
        }
        public CHuddleOutput[] HuddleOutput 
        { 
			get { return _HuddleOutput; }
			set { 
				if (value == null) { return; }
				_HuddleOutput = value;
                _HuddleOutputCount = (uint)value.Length;
                OnPropertyChanged("HuddleOutput");
			}
        }
        public CHuddleLineInput[] HuddleLineInput 
        { 
			get { return _HuddleLineInput; }
			set { 
				if (value == null) { return; }
				_HuddleLineInput = value;
                _HuddleLineInputCount = (uint)value.Length;
                OnPropertyChanged("HuddleLineInput");
			}
        }
        public CHuddleSpeakerOutput[] HuddleSpeakerOutput 
        { 
			get { return _HuddleSpeakerOutput; }
			set { 
				if (value == null) { return; }
				_HuddleSpeakerOutput = value;
                _HuddleSpeakerOutputCount = (uint)value.Length;
                OnPropertyChanged("HuddleSpeakerOutput");
			}
        }
        /// <summary>
        /// Changes happen only as whole-array replacements through this setter. Editing one
        /// crosspoint in place changes neither the count nor raises a Crosspoints notification.
        /// </summary>
        public CCrosspoint[] Crosspoints 
        { 
			get { return _Crosspoints; }
			set { 
				if (value == null) { return; }
				_Crosspoints = value;
                _CrosspointsCount = (uint)value.Length;
                OnPropertyChanged("Crosspoints");
			}
        }
        public CHuddleProcBlock[] HuddleProcBlock 
        { 
			get { return _HuddleProcBlock; }
			set { 
				if (value == null) { return; }
				_HuddleProcBlock = value;
                _HuddleProcBlockCount = (uint)value.Length;
                OnPropertyChanged("HuddleProcBlock");
			}
        }
        public CBMACTHMicrophone[] BMACTHMicrophones 
        { 
			get { return _BMACTHMicrophones; }
			set { 
				if (value == null) { return; }
				_BMACTHMicrophones = value;
                _BMACTHMicrophonesCount = (uint)value.Length;
                OnPropertyChanged("BMACTHMicrophones");
			}
        }
        public CBMACTHSpeakerOutput[] BMACTHSpeakerOutputs 
        { 
			get { return _BMACTHSpeakerOutputs; }
			set { 
				if (value == null) { return; }
				_BMACTHSpeakerOutputs = value;
                _BMACTHSpeakerOutputsCount = (uint)value.Length;
                OnPropertyChanged("BMACTHSpeakerOutputs");
			}
        }
        public CFVLine[] FVLines 
        { 
			get { return _FVLines; }
			set { 
				if (value == null) { return; }
				_FVLines = value;
                _FVLinesCount = (uint)value.Length;
                OnPropertyChanged("FVLines");
			}
        }

        /// <summary>
        /// <para>[id=RoomLocationID], The Dynamic Parameter ID (DPID) is the collection of child object IDs that identify the effective path to a particular parameter or member object.<\para>
        /// <para>meta: ui-label Room Location<\para>
        /// <para>meta: docs DPID. dpid<\para>
        /// <para>meta: docs Room Location ID: The Dynamic Parameter ID (DPID) is the collection of child object IDs that identify the effective path to a particular parameter or member object.<\para>
        /// </summary>
        public CLocationID RoomLocationID
        {
			// Unlike the array setters, this setter has no null check and no equality check. Null
			// is stored as given, and assigning the same CLocationID again still raises
			// RoomLocationID.
			get { return _RoomLocationID; }
			set { 
				_RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
			}
        }
        /// <summary>
        /// Assigning a shorter array, say two groups after five, drops the other three references
        /// from this object at once and sets the count to 2.
        /// </summary>
        public CGroup[] Groups 
        { 
			get { return _Groups; }
			set { 
				if (value == null) { return; }
				_Groups = value;
                _GroupsCount = (uint)value.Length;
                OnPropertyChanged("Groups");
			}
        }
        public CAnalogIO[] AnalogIOs 
        { 
			get { return _AnalogIOs; }
			set { 
				if (value == null) { return; }
				_AnalogIOs = value;
                _AnalogIOsCount = (uint)value.Length;
                OnPropertyChanged("AnalogIOs");
			}
        }
        public CDanteInput[] DanteInputs 
        { 
			get { return _DanteInputs; }
			set { 
				if (value == null) { return; }
				_DanteInputs = value;
                _DanteInputsCount = (uint)value.Length;
                OnPropertyChanged("DanteInputs");
			}
        }
        /// <summary>
        /// Inputs and outputs of the same kind are separate properties here, as with HDMIInputs and
        /// HDMIOutputs below, so each side keeps its own count.
        /// </summary>
        public CHDMIInput[] HDMIInputs 
        { 
			get { return _HDMIInputs; }
			set { 
				if (value == null) { return; }
				_HDMIInputs = value;
                _HDMIInputsCount = (uint)value.Length;
                OnPropertyChanged("HDMIInputs");
			}
        }
        public CHDMIOutput[] HDMIOutputs 
        { 
			get { return _HDMIOutputs; }
			set { 
				if (value == null) { return; }
				_HDMIOutputs = value;
                _HDMIOutputsCount = (uint)value.Length;
                OnPropertyChanged("HDMIOutputs");
			}
        }
        public CAECBlock[] AECBlocks 
        { 
			get { return _AECBlocks; }
			set { 
				if (value == null) { return; }
				_AECBlocks = value;
                _AECBlocksCount = (uint)value.Length;
                OnPropertyChanged("AECBlocks");
			}
        }
        public COutputProcBlock[] OutputProcBlocks 
        { 
			get { return _OutputProcBlocks; }
			set { 
				if (value == null) { return; }
				_OutputProcBlocks = value;
                _OutputProcBlocksCount = (uint)value.Length;
                OnPropertyChanged("OutputProcBlocks");
			}
        }
        public CZalviroProcBlock[] ZalviroProcBlocks 
        { 
			get { return _ZalviroProcBlocks; }
			set { 
				if (value == null) { return; }
				_ZalviroProcBlocks = value;
                _ZalviroProcBlocksCount = (uint)value.Length;
                OnPropertyChanged("ZalviroProcBlocks");
			}
        }
        public CDanteOutput[] DanteOutputs 
        { 
			get { return _DanteOutputs; }
			set { 
				if (value == null) { return; }
				_DanteOutputs = value;
                _DanteOutputsCount = (uint)value.Length;
                OnPropertyChanged("DanteOutputs");
			}
        }
        /// <summary>
        /// This list is separate from Microphones, D20Microphones and the BMA microphone arrays.
        /// Each microphone kind has its own array, count and notification, so replacing one kind
        /// leaves the others' counts unchanged.
        /// </summary>
        public CStandardMicrophone[] StandardMicrophones 
        { 
			get { return _StandardMicrophones; }
			set { 
				if (value == null) { return; }
				_StandardMicrophones = value;
                _StandardMicrophonesCount = (uint)value.Length;
                OnPropertyChanged("StandardMicrophones");
			}
        }
        public CVirtualReference[] VirturalReferences 
        { 
			get { return _VirturalReferences; }
			set { 
				if (value == null) { return; }
				_VirturalReferences = value;
                _VirturalReferencesCount = (uint)value.Length;
                // The notification name is the literal string VirturalReferences, spelled like the
                // property, so a listener comparing PropertyName has to use that exact spelling.
                OnPropertyChanged("VirturalReferences");
			}
        }
        public CD20Microphone[] D20Microphones 
        { 
			get { return _D20Microphones; }
			set { 
				if (value == null) { return; }
				_D20Microphones = value;
                _D20MicrophonesCount = (uint)value.Length;
                OnPropertyChanged("D20Microphones");
			}
        }
        public CUsbReceiveExp[] UsbExpReceives 
        { 
			get { return _UsbExpReceives; }
			set { 
				if (value == null) { return; }
				_UsbExpReceives = value;
                _UsbExpReceivesCount = (uint)value.Length;
                OnPropertyChanged("UsbExpReceives");
			}
        }
        public CUsbTransmitExp[] UsbExpTransmits 
        { 
			get { return _UsbExpTransmits; }
			set { 
				if (value == null) { return; }
				_UsbExpTransmits = value;
                _UsbExpTransmitsCount = (uint)value.Length;
                OnPropertyChanged("UsbExpTransmits");
			}
        }
        /// <summary>
        /// TBluetoothReceives holds CBluetoothReceive elements, while BluetoothReceives below holds
        /// CKBluetoothReceive. The transmit pair follows the same pattern.
        /// </summary>
        public CBluetoothReceive[] TBluetoothReceives 
        { 
			get { return _TBluetoothReceives; }
			set { 
				if (value == null) { return; }
				_TBluetoothReceives = value;
                _TBluetoothReceivesCount = (uint)value.Length;
                OnPropertyChanged("TBluetoothReceives");
			}
        }
        public CBluetoothTransmit[] TBluetoothTransmits 
        { 
			get { return _TBluetoothTransmits; }
			set { 
				if (value == null) { return; }
				_TBluetoothTransmits = value;
                _TBluetoothTransmitsCount = (uint)value.Length;
                OnPropertyChanged("TBluetoothTransmits");
			}
        }
        public CKBluetoothReceive[] BluetoothReceives 
        { 
			get { return _BluetoothReceives; }
			set { 
				if (value == null) { return; }
				_BluetoothReceives = value;
                _BluetoothReceivesCount = (uint)value.Length;
                OnPropertyChanged("BluetoothReceives");
			}
        }
        public CKBluetoothTransmit[] BluetoothTransmits 
        { 
			get { return _BluetoothTransmits; }
			set { 
				if (value == null) { return; }
				_BluetoothTransmits = value;
                _BluetoothTransmitsCount = (uint)value.Length;
                OnPropertyChanged("BluetoothTransmits");
			}
        }
        /// <summary>
        /// This is not BMACTHMicrophones above; the names differ by one letter and the element
        /// types differ too.
        /// </summary>
        public CBMACTMicrophone[] BMACTMicrophones 
        { 
			get { return _BMACTMicrophones; }
			set { 
				if (value == null) { return; }
				_BMACTMicrophones = value;
                _BMACTMicrophonesCount = (uint)value.Length;
                OnPropertyChanged("BMACTMicrophones");
			}
        }
        public CBMACTSpeakerOutput[] BMACTSpeakers 
        { 
			get { return _BMACTSpeakers; }
			set { 
				if (value == null) { return; }
				_BMACTSpeakers = value;
                _BMACTSpeakersCount = (uint)value.Length;
                OnPropertyChanged("BMACTSpeakers");
			}
        }
        public CMixerBlock[] MixerBlocks 
        { 
			get { return _MixerBlocks; }
			set { 
				if (value == null) { return; }
				_MixerBlocks = value;
                _MixerBlocksCount = (uint)value.Length;
                OnPropertyChanged("MixerBlocks");
			}
        }
        /// <summary>
        /// An empty CComponentBox[0] gives a count of 0 and still raises ComponentBoxes, which is
        /// how the constructor clears this slot.
        /// </summary>
        public CComponentBox[] ComponentBoxes 
        { 
			get { return _ComponentBoxes; }
			set { 
				if (value == null) { return; }
				_ComponentBoxes = value;
                _ComponentBoxesCount = (uint)value.Length;
                OnPropertyChanged("ComponentBoxes");
			}
        }
        public CBMA360Microphone[] BMA360Microphones 
        { 
			get { return _BMA360Microphones; }
			set { 
				if (value == null) { return; }
				_BMA360Microphones = value;
                _BMA360MicrophonesCount = (uint)value.Length;
                OnPropertyChanged("BMA360Microphones");
			}
        }
        /// <summary>
        /// The property name BMA360Speakers differs from its element type, CBMA360SpeakerOutput, so
        /// look up the type from the declaration rather than the name.
        /// </summary>
        public CBMA360SpeakerOutput[] BMA360Speakers 
        { 
			get { return _BMA360Speakers; }
			set { 
				if (value == null) { return; }
				_BMA360Speakers = value;
                _BMA360SpeakersCount = (uint)value.Length;
                OnPropertyChanged("BMA360Speakers");
			}
        }
        public CCTKBeamFormingMicrophone[] CTKBeamformingMicrophones 
        { 
			get { return _CTKBeamformingMicrophones; }
			set { 
				if (value == null) { return; }
				_CTKBeamformingMicrophones = value;
                _CTKBeamformingMicrophonesCount = (uint)value.Length;
                OnPropertyChanged("CTKBeamformingMicrophones");
			}
        }
        public CCTKSpeakerOutput[] CTKSpeakerOutput 
        { 
			get { return _CTKSpeakerOutput; }
			set { 
				if (value == null) { return; }
				_CTKSpeakerOutput = value;
                _CTKSpeakerOutputCount = (uint)value.Length;
                OnPropertyChanged("CTKSpeakerOutput");
			}
        }
        /// <summary>
        /// This is the last array property in this region and keeps the same rule: a CVoiceLift[0]
        /// gives _VoiceLiftsCount 0 and raises VoiceLifts, while null is ignored silently.
        /// </summary>
        public CVoiceLift[] VoiceLifts 
        { 
			get { return _VoiceLifts; }
			set { 
				if (value == null) { return; }
				_VoiceLifts = value;
                _VoiceLiftsCount = (uint)value.Length;
                OnPropertyChanged("VoiceLifts");
			}
        }
        #endregion
	}
}
