/*
 * Holds the checks and helpers behind the configuration's properties and device lists. Three
 * predicates decide whether a name, an active flag or a next orphan ID is accepted. Builders
 * recreate each device array at its stored count, and comparers test each array against another
 * item by item. The Name, IsActive and NextOrphanID setters call the matching predicate and keep
 * the old value when it returns false. The builders read the ...Count fields, which the array
 * setters keep equal to Length, and write the backing fields directly. The ...Equals methods read
 * the arrays through their properties and expect each array to be non-null with no null slot,
 * which the constructor's empty arrays and the builders provide.
 */
using System;
using System.ComponentModel;

namespace WeldeNor
{
    public partial class CConfig : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Clears the nodes and attributes kept beyond the known schema, for this object and for
        /// its RoomLocationID child. It does not touch the device arrays.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // The two collections are cleared before the child is reached. If RoomLocationID holds
            // null, which its setter allows, the last call throws, but this object's own extras
            // are already gone by then.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            // The child is reached through the property, so only the CLocationID stored at this
            // moment is cleared. An instance that was replaced earlier keeps its extras.
            RoomLocationID.ClearExtraNodes();
        }
        /// <summary>
        /// A name passes when it is non-null and at most NameMax (64) characters long; with NameMin
        /// at 0 the Length &lt; NameMin test can never be true, so an empty string passes.
        /// </summary>
        protected static bool IsValidName(string name)
		{
			bool valid = true;
			// The null test comes first and || stops at the first true operand, so Length is never
			// read on a null string. A name one character longer than NameMax fails here. The Name
			// setter then keeps the previous text but still raises its change notification.
			if (name == null || name.Length < NameMin || name.Length > NameMax)
				valid = false;
			return valid;
		}
        /// <summary>
        /// Every bool value passes, so this check never rejects anything.
        /// </summary>
        protected static bool IsValidIsActive(bool isactive)
		{
			bool valid = true;
			// A bool can only be true or false, so both inequalities never hold at once. As a
			// result, the IsActive setter stores every value that differs from the current one.
			if (isactive != false && isactive != true)
				valid = false;
			return valid;
		}
        /// <summary>
        /// Every uint passes: NextOrphanIDMin is 0 and NextOrphanIDMax is 4294967295, the whole uint
        /// range, and with an increment of 1 n % NextOrphanIDIncrement is always 0.
        /// </summary>
        protected static bool IsValidNextOrphanID(uint nextorphanid)
		{
            bool valid = true;
			// The range test runs first. The step test sits in the else branch, so it only runs
			// for values already between NextOrphanIDMin and NextOrphanIDMax inclusive.
			if (nextorphanid < NextOrphanIDMin || nextorphanid > NextOrphanIDMax)
				valid = false;
			else if ((nextorphanid % NextOrphanIDIncrement != 0) && (nextorphanid != NextOrphanIDMax))
				valid = false;

			// On false, the NextOrphanID setter leaves the stored ID unchanged yet still raises
			// its notification, so listeners can get a notification even though the value stayed
			// the same.
			return valid;
		}

		/// <summary>
		/// Each Set...Array method below replaces its array with a new one of the matching ...Count
		/// length. It fills every slot with a freshly constructed default item, so no slot is ever
		/// null afterwards. Any items held before are dropped, so set the count first and fill in
		/// values only after the call. A count of 0 gives an empty array, not null.
		/// </summary>
		private void SetMicrophonesArray()
		{
			// Allocating at the count and then filling each slot keeps the rule that Length equals
			// the count. The ...Equals methods rely on that rule when they compare lengths.
			_Microphones = new CMicrophone[_MicrophonesCount];
			// The int index is compared with a uint count, which C# does by widening both to long,
			// so the comparison cannot wrap. Example: a _MicrophonesCount of 2 runs the body for i
			// = 0 and 1 and leaves two separate default CMicrophone objects.
			for (int i = 0; i < _MicrophonesCount; i++)
				_Microphones[i] = new CMicrophone();
		}
		private void SetTelcoReceivesArray()
		{
			// Like every builder here, this writes the backing field, not the TelcoReceives
			// property. No change notification is raised, and _TelcoReceivesCount is only read,
			// never changed.
			_TelcoReceives = new CTelcoReceive[_TelcoReceivesCount];
			for (int i = 0; i < _TelcoReceivesCount; i++)
				_TelcoReceives[i] = new CTelcoReceive();
		}
		private void SetTelcoTransmitsArray()
		{
			_TelcoTransmits = new CTelcoTransmit[_TelcoTransmitsCount];
			for (int i = 0; i < _TelcoTransmitsCount; i++)
				_TelcoTransmits[i] = new CTelcoTransmit();
		}
		private void SetVoipTransmitsArray()
		{
			// Only the field is redirected. A caller that kept a reference to the old
			// _VoipTransmits array still sees the old items, and those items are not reset.
			_VoipTransmits = new CVoipTransmit[_VoipTransmitsCount];
			for (int i = 0; i < _VoipTransmitsCount; i++)
				_VoipTransmits[i] = new CVoipTransmit();
		}
		private void SetUsbTransmitsArray()
		{
			// Slots get CKUsbTransmit objects because that is the declared element type of
			// _UsbTransmits. A CUsbTransmit cannot be stored in this array.
			_UsbTransmits = new CKUsbTransmit[_UsbTransmitsCount];
			for (int i = 0; i < _UsbTransmitsCount; i++)
				_UsbTransmits[i] = new CKUsbTransmit();
		}
		private void SetProcBlocksArray()
		{
			_ProcBlocks = new CProcBlock[_ProcBlocksCount];
			for (int i = 0; i < _ProcBlocksCount; i++)
				_ProcBlocks[i] = new CProcBlock();
		}
		private void SetFadersArray()
		{
			// Example: with _FadersCount at 3 and five faders held before, the call leaves three
			// default CFader objects. The two extra items and all earlier settings are gone.
			_Faders = new CFader[_FadersCount];
			for (int i = 0; i < _FadersCount; i++)
				_Faders[i] = new CFader();
		}
		private void SetUsbReceivesArray()
		{
			_UsbReceives = new CKUsbReceive[_UsbReceivesCount];
			for (int i = 0; i < _UsbReceivesCount; i++)
				_UsbReceives[i] = new CKUsbReceive();

		}
		private void SetVoipReceivesArray()
		{
			_VoipReceives = new CVoipReceive[_VoipReceivesCount];
			for (int i = 0; i < _VoipReceivesCount; i++)
				_VoipReceives[i] = new CVoipReceive();
		}
		private void SetOutputsArray()
		{
			// The parameterless COutput constructor is the only source of each slot's state.
			// Per-slot values have to be assigned after the builder returns.
			_Outputs = new COutput[_OutputsCount];
			for (int i = 0; i < _OutputsCount; i++)
				_Outputs[i] = new COutput();
		}
		/// <summary>
		/// The T-prefixed USB arrays hold CUsbTransmit and CUsbReceive. The unprefixed UsbTransmits
		/// and UsbReceives hold CKUsbTransmit and CKUsbReceive. The compare methods are typed to
		/// match, so the two families are never compared with each other.
		/// </summary>
		private void SetTUsbTransmitsArray()
		{
			_TUsbTransmits = new CUsbTransmit[_TUsbTransmitsCount];
			for (int i = 0; i < _TUsbTransmitsCount; i++)
				_TUsbTransmits[i] = new CUsbTransmit();
		}
		private void SetTUsbReceivesArray()
		{
			_TUsbReceives = new CUsbReceive[_TUsbReceivesCount];
			for (int i = 0; i < _TUsbReceivesCount; i++)
				_TUsbReceives[i] = new CUsbReceive();
		}
		private void SetGatingGroupsArray()
		{
			// A _GatingGroupsCount of 0 skips the loop and leaves a zero-length array.
			// GatingGroupsEquals then reports true against any other empty array.
			_GatingGroups = new CGatingGroup[_GatingGroupsCount];
			for (int i = 0; i < _GatingGroupsCount; i++)
				_GatingGroups[i] = new CGatingGroup();
		}
		private void SetSpeakerOutputsArray()
		{
			_SpeakerOutputs = new CSpeakerOutput[_SpeakerOutputsCount];
			for (int i = 0; i < _SpeakerOutputsCount; i++)
				_SpeakerOutputs[i] = new CSpeakerOutput();
		}
		private void SetBMA2MicrophonesArray()
		{
			_BMA2Microphones = new CBMA2Microphone[_BMA2MicrophonesCount];
			for (int i = 0; i < _BMA2MicrophonesCount; i++)
				_BMA2Microphones[i] = new CBMA2Microphone();
		}
		private void SetKBMA2MicrophonesArray()
		{
			_KBMA2Microphones = new CKBMA2Microphone[_KBMA2MicrophonesCount];
			for (int i = 0; i < _KBMA2MicrophonesCount; i++)
				_KBMA2Microphones[i] = new CKBMA2Microphone();
		}
		/// <summary>
		/// AuxReceive uses a singular name and sits beside AuxReceiveCount. The Huddle, Camera and
		/// BMA360DAECReference arrays follow the same naming, so keep that pairing when editing.
		/// </summary>
		private void SetAuxReceiveArray()
		{
			_AuxReceive = new CAuxReceive[_AuxReceiveCount];
			for (int i = 0; i < _AuxReceiveCount; i++)
				_AuxReceive[i] = new CAuxReceive();
		}
		private void SetAuxTransmitArray()
		{
			_AuxTransmit = new CAuxTransmit[_AuxTransmitCount];
			for (int i = 0; i < _AuxTransmitCount; i++)
				_AuxTransmit[i] = new CAuxTransmit();
		}
		private void SetHuddleMicrophoneArray()
		{
			// Each slot is a default CHuddleMicrophone built with no arguments. Anything that
			// tells one slot from another must be set after this call.
			_HuddleMicrophone = new CHuddleMicrophone[_HuddleMicrophoneCount];
			for (int i = 0; i < _HuddleMicrophoneCount; i++)
				_HuddleMicrophone[i] = new CHuddleMicrophone();
		}
		private void SetHuddleOutputArray()
		{
			_HuddleOutput = new CHuddleOutput[_HuddleOutputCount];
			for (int i = 0; i < _HuddleOutputCount; i++)
				_HuddleOutput[i] = new CHuddleOutput();
		}
		private void SetHuddleLineInputArray()
		{
			_HuddleLineInput = new CHuddleLineInput[_HuddleLineInputCount];
			for (int i = 0; i < _HuddleLineInputCount; i++)
				_HuddleLineInput[i] = new CHuddleLineInput();
		}
		private void SetHuddleSpeakerOutputArray()
		{
			_HuddleSpeakerOutput = new CHuddleSpeakerOutput[_HuddleSpeakerOutputCount];
			for (int i = 0; i < _HuddleSpeakerOutputCount; i++)
				_HuddleSpeakerOutput[i] = new CHuddleSpeakerOutput();
		}
		private void SetCrosspointsArray()
		{
			// Rebuilding discards every existing CCrosspoint, so whatever values they held are
			// lost until they are assigned again.
			_Crosspoints = new CCrosspoint[_CrosspointsCount];
			for (int i = 0; i < _CrosspointsCount; i++)
				_Crosspoints[i] = new CCrosspoint();
		}
		private void SetHuddleProcBlockArray()
		{
			_HuddleProcBlock = new CHuddleProcBlock[_HuddleProcBlockCount];
			for (int i = 0; i < _HuddleProcBlockCount; i++)
				_HuddleProcBlock[i] = new CHuddleProcBlock();
		}
		private void SetBMACTHMicrophonesArray()
		{
			_BMACTHMicrophones = new CBMACTHMicrophone[_BMACTHMicrophonesCount];
			for (int i = 0; i < _BMACTHMicrophonesCount; i++)
				_BMACTHMicrophones[i] = new CBMACTHMicrophone();
		}
		private void SetBMACTHSpeakerOutputsArray()
		{
			_BMACTHSpeakerOutputs = new CBMACTHSpeakerOutput[_BMACTHSpeakerOutputsCount];
			for (int i = 0; i < _BMACTHSpeakerOutputsCount; i++)
				_BMACTHSpeakerOutputs[i] = new CBMACTHSpeakerOutput();
		}
		private void SetFVLinesArray()
		{
			_FVLines = new CFVLine[_FVLinesCount];
			for (int i = 0; i < _FVLinesCount; i++)
				_FVLines[i] = new CFVLine();
		}
		private void SetGroupsArray()
		{
			_Groups = new CGroup[_GroupsCount];
			for (int i = 0; i < _GroupsCount; i++)
				_Groups[i] = new CGroup();
		}
		private void SetAnalogIOsArray()
		{
			_AnalogIOs = new CAnalogIO[_AnalogIOsCount];
			for (int i = 0; i < _AnalogIOsCount; i++)
				_AnalogIOs[i] = new CAnalogIO();
		}
		private void SetDanteInputsArray()
		{
			_DanteInputs = new CDanteInput[_DanteInputsCount];
			for (int i = 0; i < _DanteInputsCount; i++)
				_DanteInputs[i] = new CDanteInput();
		}
		private void SetHDMIInputsArray()
		{
			_HDMIInputs = new CHDMIInput[_HDMIInputsCount];
			for (int i = 0; i < _HDMIInputsCount; i++)
				_HDMIInputs[i] = new CHDMIInput();
		}
		private void SetHDMIOutputsArray()
		{
			_HDMIOutputs = new CHDMIOutput[_HDMIOutputsCount];
			for (int i = 0; i < _HDMIOutputsCount; i++)
				_HDMIOutputs[i] = new CHDMIOutput();
		}
		private void SetAECBlocksArray()
		{
			_AECBlocks = new CAECBlock[_AECBlocksCount];
			for (int i = 0; i < _AECBlocksCount; i++)
				_AECBlocks[i] = new CAECBlock();
		}
		private void SetOutputProcBlocksArray()
		{
			_OutputProcBlocks = new COutputProcBlock[_OutputProcBlocksCount];
			for (int i = 0; i < _OutputProcBlocksCount; i++)
				_OutputProcBlocks[i] = new COutputProcBlock();
		}
		private void SetZalviroProcBlocksArray()
		{
			_ZalviroProcBlocks = new CZalviroProcBlock[_ZalviroProcBlocksCount];
			for (int i = 0; i < _ZalviroProcBlocksCount; i++)
				_ZalviroProcBlocks[i] = new CZalviroProcBlock();
		}
		private void SetDanteOutputsArray()
		{
			_DanteOutputs = new CDanteOutput[_DanteOutputsCount];
			for (int i = 0; i < _DanteOutputsCount; i++)
				_DanteOutputs[i] = new CDanteOutput();
		}
		private void SetStandardMicrophonesArray()
		{
			_StandardMicrophones = new CStandardMicrophone[_StandardMicrophonesCount];
			for (int i = 0; i < _StandardMicrophonesCount; i++)
				_StandardMicrophones[i] = new CStandardMicrophone();
		}
		/// <summary>
		/// "Virtural" is spelled this way in the field, count and method names. Renaming one means
		/// renaming all of them together, while the element type keeps CVirtualReference.
		/// </summary>
		private void SetVirturalReferencesArray()
		{
			// The element type is spelled CVirtualReference while the field and count keep the
			// other spelling. Searching for one spelling alone misses the other.
			_VirturalReferences = new CVirtualReference[_VirturalReferencesCount];
			for (int i = 0; i < _VirturalReferencesCount; i++)
				_VirturalReferences[i] = new CVirtualReference();
		}
		private void SetD20MicrophonesArray()
		{
			_D20Microphones = new CD20Microphone[_D20MicrophonesCount];
			for (int i = 0; i < _D20MicrophonesCount; i++)
				_D20Microphones[i] = new CD20Microphone();
		}
		private void SetUsbExpReceivesArray()
		{
			// The field puts Exp before Receives, but the element type puts it at the end
			// (CUsbReceiveExp). Keep both spellings when matching names.
			_UsbExpReceives = new CUsbReceiveExp[_UsbExpReceivesCount];
			for (int i = 0; i < _UsbExpReceivesCount; i++)
				_UsbExpReceives[i] = new CUsbReceiveExp();
		}
		private void SetUsbExpTransmitsArray()
		{
			_UsbExpTransmits = new CUsbTransmitExp[_UsbExpTransmitsCount];
			for (int i = 0; i < _UsbExpTransmitsCount; i++)
				_UsbExpTransmits[i] = new CUsbTransmitExp();
		}
		/// <summary>
		/// Likewise, the T-prefixed Bluetooth arrays hold CBluetoothReceive and CBluetoothTransmit.
		/// The unprefixed Bluetooth arrays hold the CK types.
		/// </summary>
		private void SetTBluetoothReceivesArray()
		{
			_TBluetoothReceives = new CBluetoothReceive[_TBluetoothReceivesCount];
			for (int i = 0; i < _TBluetoothReceivesCount; i++)
				_TBluetoothReceives[i] = new CBluetoothReceive();
		}
		private void SetTBluetoothTransmitsArray()
		{
			_TBluetoothTransmits = new CBluetoothTransmit[_TBluetoothTransmitsCount];
			for (int i = 0; i < _TBluetoothTransmitsCount; i++)
				_TBluetoothTransmits[i] = new CBluetoothTransmit();
		}
		private void SetBluetoothReceivesArray()
		{
			// The unprefixed field takes CKBluetoothReceive. A CBluetoothReceive belongs in
			// _TBluetoothReceives, which has its own count.
			_BluetoothReceives = new CKBluetoothReceive[_BluetoothReceivesCount];
			for (int i = 0; i < _BluetoothReceivesCount; i++)
				_BluetoothReceives[i] = new CKBluetoothReceive();
		}
		private void SetBluetoothTransmitsArray()
		{
			_BluetoothTransmits = new CKBluetoothTransmit[_BluetoothTransmitsCount];
			for (int i = 0; i < _BluetoothTransmitsCount; i++)
				_BluetoothTransmits[i] = new CKBluetoothTransmit();
		}
		private void SetBMACTMicrophonesArray()
		{
			_BMACTMicrophones = new CBMACTMicrophone[_BMACTMicrophonesCount];
			for (int i = 0; i < _BMACTMicrophonesCount; i++)
				_BMACTMicrophones[i] = new CBMACTMicrophone();
		}
		private void SetBMACTSpeakersArray()
		{
			// The field is named Speakers while its element type is CBMACTSpeakerOutput. The count
			// is _BMACTSpeakersCount, matching the field.
			_BMACTSpeakers = new CBMACTSpeakerOutput[_BMACTSpeakersCount];
			for (int i = 0; i < _BMACTSpeakersCount; i++)
				_BMACTSpeakers[i] = new CBMACTSpeakerOutput();
		}
		private void SetMixerBlocksArray()
		{
			_MixerBlocks = new CMixerBlock[_MixerBlocksCount];
			for (int i = 0; i < _MixerBlocksCount; i++)
				_MixerBlocks[i] = new CMixerBlock();
		}
		private void SetComponentBoxesArray()
		{
			_ComponentBoxes = new CComponentBox[_ComponentBoxesCount];
			for (int i = 0; i < _ComponentBoxesCount; i++)
				_ComponentBoxes[i] = new CComponentBox();
		}
		private void SetBMA360MicrophonesArray()
		{
			_BMA360Microphones = new CBMA360Microphone[_BMA360MicrophonesCount];
			for (int i = 0; i < _BMA360MicrophonesCount; i++)
				_BMA360Microphones[i] = new CBMA360Microphone();
		}
		private void SetBMA360SpeakersArray()
		{
			_BMA360Speakers = new CBMA360SpeakerOutput[_BMA360SpeakersCount];
			for (int i = 0; i < _BMA360SpeakersCount; i++)
				_BMA360Speakers[i] = new CBMA360SpeakerOutput();
		}
		private void SetCTKBeamformingMicrophonesArray()
		{
			// The element type capitalises BeamForming, while the field and count use Beamforming.
			// Name lookups in C# are case-sensitive, so the two spellings must be kept exactly.
			_CTKBeamformingMicrophones = new CCTKBeamFormingMicrophone[_CTKBeamformingMicrophonesCount];
			for (int i = 0; i < _CTKBeamformingMicrophonesCount; i++)
				_CTKBeamformingMicrophones[i] = new CCTKBeamFormingMicrophone();
		}
		private void SetCTKSpeakerOutputArray()
		{
			_CTKSpeakerOutput = new CCTKSpeakerOutput[_CTKSpeakerOutputCount];
			for (int i = 0; i < _CTKSpeakerOutputCount; i++)
				_CTKSpeakerOutput[i] = new CCTKSpeakerOutput();
		}
		private void SetVoiceLiftsArray()
		{
			_VoiceLifts = new CVoiceLift[_VoiceLiftsCount];
			for (int i = 0; i < _VoiceLiftsCount; i++)
				_VoiceLifts[i] = new CVoiceLift();
		}
		private void SetBMA360DanteMicrophonesArray()
		{
			_BMA360DanteMicrophones = new CBMA360DanteMicrophone[_BMA360DanteMicrophonesCount];
			for (int i = 0; i < _BMA360DanteMicrophonesCount; i++)
				_BMA360DanteMicrophones[i] = new CBMA360DanteMicrophone();
		}
		private void SetBMA360DanteSpeakersArray()
		{
			_BMA360DanteSpeakers = new CBMA360DanteSpeakerOutput[_BMA360DanteSpeakersCount];
			for (int i = 0; i < _BMA360DanteSpeakersCount; i++)
				_BMA360DanteSpeakers[i] = new CBMA360DanteSpeakerOutput();
		}
		private void SetSignalGeneratorsArray()
		{
			_SignalGenerators = new CSignalGenerator[_SignalGeneratorsCount];
			for (int i = 0; i < _SignalGeneratorsCount; i++)
				_SignalGenerators[i] = new CSignalGenerator();
		}
		private void SetCameraArray()
		{
			// The singular field _Camera still holds a whole array sized by _CameraCount, and a
			// count of 1 gives a one-element array.
			_Camera = new CCamera[_CameraCount];
			for (int i = 0; i < _CameraCount; i++)
				_Camera[i] = new CCamera();
		}
		private void SetBMA360DAECReferenceArray()
		{
			// This is the last builder. Like the others, it assumes _BMA360DAECReferenceCount
			// already holds the wanted size, because the constructor only sets that count to 0.
			_BMA360DAECReference = new CBMA360DAECReference[_BMA360DAECReferenceCount];
			for (int i = 0; i < _BMA360DAECReferenceCount; i++)
				_BMA360DAECReference[i] = new CBMA360DAECReference();
		}

		/// <summary>
		/// Compares two lists item by item in index order, using each item's own Equals. A null
		/// list or a length mismatch returns false before any item is read. Two empty lists compare
		/// equal. The first mismatch stops the loop. The same shape repeats in every ...Equals
		/// method below.
		/// </summary>
		public bool MicrophonesEquals(CMicrophone[] other)
		{
			bool equal = true;
			// The length test must come before the loop. The loop is bounded by other.Length and
			// indexes this list with the same i, so a longer other list would read past the end of
			// this one.
			if (other == null || Microphones.Length != other.Length)
				return false;
			// equal starts true, so when both lists are empty the loop never runs and the result
			// is true.
			for (int i = 0; i < other.Length; i++)
			{
				// This calls Equals on this object's item with other[i] as the argument. A null in
				// other is passed to the item's Equals, but a null in this list would throw. The
				// Set...Array builders never leave a null slot.
				equal = Microphones[i].Equals(other[i]);
				// Breaking on the first false keeps that result, because no later item can
				// overwrite equal after the loop stops. Without the break, only the last pair
				// would decide the result.
				if (!equal)
					break;
			}
			// Example: this list holds [a, b] and other holds [a, c]. The i = 0 pass sets equal to
			// true, the i = 1 pass sets it to false and breaks, so false is returned.
			return equal;
		}
		public bool TelcoReceivesEquals(CTelcoReceive[] other)
		{
			bool equal = true;
			// other is tested for null before other.Length is read. This works because ||
			// evaluates left to right and stops once the null test is true.
			if (other == null || TelcoReceives.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				// Equality means whatever CTelcoReceive.Equals defines. If that type keeps the
				// default object Equals, two separately built items with the same values compare
				// by reference and return false.
				equal = TelcoReceives[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool TelcoTransmitsEquals(CTelcoTransmit[] other)
		{
			bool equal = true;
			if (other == null || TelcoTransmits.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = TelcoTransmits[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool VoipTransmitsEquals(CVoipTransmit[] other)
		{
			bool equal = true;
			if (other == null || VoipTransmits.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = VoipTransmits[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool UsbTransmitsEquals(CKUsbTransmit[] other)
		{
			bool equal = true;
			// This list holds CKUsbTransmit items, so the argument must be another config's
			// unprefixed UsbTransmits, not its TUsbTransmits.
			if (other == null || UsbTransmits.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = UsbTransmits[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool ProcBlocksEquals(CProcBlock[] other)
		{
			bool equal = true;
			if (other == null || ProcBlocks.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = ProcBlocks[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool FadersEquals(CFader[] other)
		{
			bool equal = true;
			if (other == null || Faders.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = Faders[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool UsbReceivesEquals(CKUsbReceive[] other)
		{
			bool equal = true;
			// The null test decides first, so null returns false even when this list is empty. An
			// empty array is the only argument that pairs with an empty list for true.
			if (other == null || UsbReceives.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = UsbReceives[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool VoipReceivesEquals(CVoipReceive[] other)
		{
			bool equal = true;
			if (other == null || VoipReceives.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = VoipReceives[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool OutputsEquals(COutput[] other)
		{
			bool equal = true;
			if (other == null || Outputs.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = Outputs[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool TUsbTransmitsEquals(CUsbTransmit[] other)
		{
			bool equal = true;
			// Typed to CUsbTransmit, this compares only the T-prefixed USB list and can never
			// match a CKUsbTransmit array.
			if (other == null || TUsbTransmits.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = TUsbTransmits[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool TUsbReceivesEquals(CUsbReceive[] other)
		{
			bool equal = true;
			if (other == null || TUsbReceives.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = TUsbReceives[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool GatingGroupsEquals(CGatingGroup[] other)
		{
			bool equal = true;
			if (other == null || GatingGroups.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = GatingGroups[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool SpeakerOutputsEquals(CSpeakerOutput[] other)
		{
			bool equal = true;
			if (other == null || SpeakerOutputs.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = SpeakerOutputs[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool BMA2MicrophonesEquals(CBMA2Microphone[] other)
		{
			bool equal = true;
			if (other == null || BMA2Microphones.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = BMA2Microphones[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool KBMA2MicrophonesEquals(CKBMA2Microphone[] other)
		{
			bool equal = true;
			if (other == null || KBMA2Microphones.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = KBMA2Microphones[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool AuxReceiveEquals(CAuxReceive[] other)
		{
			bool equal = true;
			// AuxReceive is read through the property, which returns the same array the builder
			// writes, so a rebuild just before this call is seen here.
			if (other == null || AuxReceive.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = AuxReceive[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool AuxTransmitEquals(CAuxTransmit[] other)
		{
			bool equal = true;
			if (other == null || AuxTransmit.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = AuxTransmit[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool HuddleMicrophoneEquals(CHuddleMicrophone[] other)
		{
			bool equal = true;
			if (other == null || HuddleMicrophone.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = HuddleMicrophone[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool HuddleOutputEquals(CHuddleOutput[] other)
		{
			bool equal = true;
			if (other == null || HuddleOutput.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = HuddleOutput[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool HuddleLineInputEquals(CHuddleLineInput[] other)
		{
			bool equal = true;
			if (other == null || HuddleLineInput.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = HuddleLineInput[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool HuddleSpeakerOutputEquals(CHuddleSpeakerOutput[] other)
		{
			bool equal = true;
			if (other == null || HuddleSpeakerOutput.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = HuddleSpeakerOutput[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool CrosspointsEquals(CCrosspoint[] other)
		{
			bool equal = true;
			if (other == null || Crosspoints.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				// Example: lists of lengths 3 and 2 return false at the length test, and no
				// CCrosspoint.Equals is called at all.
				equal = Crosspoints[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool HuddleProcBlockEquals(CHuddleProcBlock[] other)
		{
			bool equal = true;
			if (other == null || HuddleProcBlock.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = HuddleProcBlock[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool BMACTHMicrophonesEquals(CBMACTHMicrophone[] other)
		{
			bool equal = true;
			if (other == null || BMACTHMicrophones.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = BMACTHMicrophones[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool BMACTHSpeakerOutputsEquals(CBMACTHSpeakerOutput[] other)
		{
			bool equal = true;
			if (other == null || BMACTHSpeakerOutputs.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = BMACTHSpeakerOutputs[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool FVLinesEquals(CFVLine[] other)
		{
			bool equal = true;
			if (other == null || FVLines.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = FVLines[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}

		/// <summary>
		/// This compares a single object, not a list, and leaves the null handling to
		/// CLocationID.Equals. RoomLocationID itself must be non-null or the call throws.
		/// </summary>
		public bool RoomLocationIDEquals(CLocationID other)
		{
			return RoomLocationID.Equals(other);
		}
		/// <summary>
		/// Same checks as MicrophonesEquals: null or a length mismatch is false, and order matters.
		/// The same lists in a different order are not equal.
		/// </summary>
		public bool GroupsEquals(CGroup[] other)
		{
			bool equal = true;
			if (other == null || Groups.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				// The loop pairs items by index only. Even when each item has a match somewhere in
				// the other list, a single swap gives false at the first differing index.
				equal = Groups[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool AnalogIOsEquals(CAnalogIO[] other)
		{
			bool equal = true;
			if (other == null || AnalogIOs.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = AnalogIOs[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool DanteInputsEquals(CDanteInput[] other)
		{
			bool equal = true;
			if (other == null || DanteInputs.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = DanteInputs[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool HDMIInputsEquals(CHDMIInput[] other)
		{
			bool equal = true;
			if (other == null || HDMIInputs.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = HDMIInputs[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool HDMIOutputsEquals(CHDMIOutput[] other)
		{
			bool equal = true;
			if (other == null || HDMIOutputs.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = HDMIOutputs[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool AECBlocksEquals(CAECBlock[] other)
		{
			bool equal = true;
			if (other == null || AECBlocks.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = AECBlocks[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool OutputProcBlocksEquals(COutputProcBlock[] other)
		{
			bool equal = true;
			if (other == null || OutputProcBlocks.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = OutputProcBlocks[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool ZalviroProcBlocksEquals(CZalviroProcBlock[] other)
		{
			bool equal = true;
			if (other == null || ZalviroProcBlocks.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = ZalviroProcBlocks[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool DanteOutputsEquals(CDanteOutput[] other)
		{
			bool equal = true;
			if (other == null || DanteOutputs.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = DanteOutputs[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool StandardMicrophonesEquals(CStandardMicrophone[] other)
		{
			bool equal = true;
			if (other == null || StandardMicrophones.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				equal = StandardMicrophones[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
		public bool VirturalReferencesEquals(CVirtualReference[] other)
		{
			bool equal = true;
			if (other == null || VirturalReferences.Length != other.Length)
				return false;
			for (int i = 0; i < other.Length; i++)
			{
				// The parameter is CVirtualReference[] even though the method name carries the
				// other spelling, so callers pass the same element type the builder creates.
				equal = VirturalReferences[i].Equals(other[i]);
				if (!equal)
					break;
			}
			return equal;
		}
    }
}
