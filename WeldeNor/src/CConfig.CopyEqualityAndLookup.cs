/*
 * Deep-copies, compares and addresses a configuration object made of a few scalar settings and
 * several dozen arrays of child objects. SetValues and Equals walk the same scalar fields and the
 * same list of collections in the same order, so a collection added to one of them has to be added
 * to the other as well. Location IDs resolve to a target through GetObject or GetRoomObject.
 * SetObject and SetRoomObject then copy values into that target through its SetValues. GetValue
 * and GetRoomValue answer three of the config's own properties themselves and forward every other
 * request to the resolved target.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;

namespace WeldeNor
{
    public partial class CConfig : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Makes this config a deep copy of obj: base values and scalars are assigned, each child
        /// array is rebuilt, and RoomLocationID is updated in place.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            // A null obj or one that is not a CConfig makes the method return at once with nothing
            // changed, not even the base class values.
            CConfig config = obj as CConfig;
            if (config == null)
                return;
            // The base class values are copied before this class's own fields.
            base.SetValues(config);
            // Name, IsActive and NextOrphanID are plain assignments, so they are taken over
            // directly from the source.
            this.Name = config.Name;
            this.IsActive = config.IsActive;
            this.NextOrphanID = config.NextOrphanID;
            // Every collection below follows the same pattern: it allocates a new array of the
            // source's length and fills it with copies made by the element type's copy
            // constructor. This config therefore never shares element objects with the source. The
            // old arrays are replaced rather than edited, so code still holding an old array keeps
            // seeing the old elements. For example, a source with 3 microphones yields a new array
            // of 3 fresh copies, and an empty source array yields an empty array whose loop body
            // never runs.
            this.Microphones = new CMicrophone[config.Microphones.Length];
            // Reading Length on a source array that is null throws a NullReferenceException. The
            // collections handled before that point stay copied, and those after it keep their old
            // contents.
            for (int index = 0; index < this.Microphones.Length; ++index)
                this.Microphones[index] = new CMicrophone(config.Microphones[index]);
            this.TelcoReceives = new CTelcoReceive[config.TelcoReceives.Length];
            for (int index = 0; index < this.TelcoReceives.Length; ++index)
                this.TelcoReceives[index] = new CTelcoReceive(config.TelcoReceives[index]);
            this.TelcoTransmits = new CTelcoTransmit[config.TelcoTransmits.Length];
            for (int index = 0; index < this.TelcoTransmits.Length; ++index)
                this.TelcoTransmits[index] = new CTelcoTransmit(config.TelcoTransmits[index]);
            this.VoipTransmits = new CVoipTransmit[config.VoipTransmits.Length];
            for (int index = 0; index < this.VoipTransmits.Length; ++index)
                this.VoipTransmits[index] = new CVoipTransmit(config.VoipTransmits[index]);
            this.UsbTransmits = new CKUsbTransmit[config.UsbTransmits.Length];
            for (int index = 0; index < this.UsbTransmits.Length; ++index)
                this.UsbTransmits[index] = new CKUsbTransmit(config.UsbTransmits[index]);
            this.ProcBlocks = new CProcBlock[config.ProcBlocks.Length];
            for (int index = 0; index < this.ProcBlocks.Length; ++index)
                this.ProcBlocks[index] = new CProcBlock(config.ProcBlocks[index]);
            this.Faders = new CFader[config.Faders.Length];
            for (int index = 0; index < this.Faders.Length; ++index)
                this.Faders[index] = new CFader(config.Faders[index]);
            this.UsbReceives = new CKUsbReceive[config.UsbReceives.Length];
            for (int index = 0; index < this.UsbReceives.Length; ++index)
                this.UsbReceives[index] = new CKUsbReceive(config.UsbReceives[index]);
            this.VoipReceives = new CVoipReceive[config.VoipReceives.Length];
            for (int index = 0; index < this.VoipReceives.Length; ++index)
                this.VoipReceives[index] = new CVoipReceive(config.VoipReceives[index]);
            this.Outputs = new COutput[config.Outputs.Length];
            for (int index = 0; index < this.Outputs.Length; ++index)
                this.Outputs[index] = new COutput(config.Outputs[index]);
            this.TUsbTransmits = new CUsbTransmit[config.TUsbTransmits.Length];
            for (int index = 0; index < this.TUsbTransmits.Length; ++index)
                this.TUsbTransmits[index] = new CUsbTransmit(config.TUsbTransmits[index]);
            this.TUsbReceives = new CUsbReceive[config.TUsbReceives.Length];
            for (int index = 0; index < this.TUsbReceives.Length; ++index)
                this.TUsbReceives[index] = new CUsbReceive(config.TUsbReceives[index]);
            this.GatingGroups = new CGatingGroup[config.GatingGroups.Length];
            for (int index = 0; index < this.GatingGroups.Length; ++index)
                this.GatingGroups[index] = new CGatingGroup(config.GatingGroups[index]);
            this.SpeakerOutputs = new CSpeakerOutput[config.SpeakerOutputs.Length];
            for (int index = 0; index < this.SpeakerOutputs.Length; ++index)
                this.SpeakerOutputs[index] = new CSpeakerOutput(config.SpeakerOutputs[index]);
            this.BMA2Microphones = new CBMA2Microphone[config.BMA2Microphones.Length];
            for (int index = 0; index < this.BMA2Microphones.Length; ++index)
                this.BMA2Microphones[index] = new CBMA2Microphone(config.BMA2Microphones[index]);
            this.KBMA2Microphones = new CKBMA2Microphone[config.KBMA2Microphones.Length];
            for (int index = 0; index < this.KBMA2Microphones.Length; ++index)
                this.KBMA2Microphones[index] = new CKBMA2Microphone(config.KBMA2Microphones[index]);
            this.AuxReceive = new CAuxReceive[config.AuxReceive.Length];
            for (int index = 0; index < this.AuxReceive.Length; ++index)
                this.AuxReceive[index] = new CAuxReceive(config.AuxReceive[index]);
            this.AuxTransmit = new CAuxTransmit[config.AuxTransmit.Length];
            for (int index = 0; index < this.AuxTransmit.Length; ++index)
                this.AuxTransmit[index] = new CAuxTransmit(config.AuxTransmit[index]);
            this.HuddleMicrophone = new CHuddleMicrophone[config.HuddleMicrophone.Length];
            for (int index = 0; index < this.HuddleMicrophone.Length; ++index)
                this.HuddleMicrophone[index] = new CHuddleMicrophone(config.HuddleMicrophone[index]);
            this.HuddleOutput = new CHuddleOutput[config.HuddleOutput.Length];
            for (int index = 0; index < this.HuddleOutput.Length; ++index)
                this.HuddleOutput[index] = new CHuddleOutput(config.HuddleOutput[index]);
            this.HuddleLineInput = new CHuddleLineInput[config.HuddleLineInput.Length];
            for (int index = 0; index < this.HuddleLineInput.Length; ++index)
                this.HuddleLineInput[index] = new CHuddleLineInput(config.HuddleLineInput[index]);
            this.HuddleSpeakerOutput = new CHuddleSpeakerOutput[config.HuddleSpeakerOutput.Length];
            for (int index = 0; index < this.HuddleSpeakerOutput.Length; ++index)
                this.HuddleSpeakerOutput[index] = new CHuddleSpeakerOutput(config.HuddleSpeakerOutput[index]);
            this.Crosspoints = new CCrosspoint[config.Crosspoints.Length];
            for (int index = 0; index < this.Crosspoints.Length; ++index)
                this.Crosspoints[index] = new CCrosspoint(config.Crosspoints[index]);
            this.HuddleProcBlock = new CHuddleProcBlock[config.HuddleProcBlock.Length];
            for (int index = 0; index < this.HuddleProcBlock.Length; ++index)
                this.HuddleProcBlock[index] = new CHuddleProcBlock(config.HuddleProcBlock[index]);
            this.BMACTHMicrophones = new CBMACTHMicrophone[config.BMACTHMicrophones.Length];
            for (int index = 0; index < this.BMACTHMicrophones.Length; ++index)
                this.BMACTHMicrophones[index] = new CBMACTHMicrophone(config.BMACTHMicrophones[index]);
            this.BMACTHSpeakerOutputs = new CBMACTHSpeakerOutput[config.BMACTHSpeakerOutputs.Length];
            for (int index = 0; index < this.BMACTHSpeakerOutputs.Length; ++index)
                this.BMACTHSpeakerOutputs[index] = new CBMACTHSpeakerOutput(config.BMACTHSpeakerOutputs[index]);
            this.FVLines = new CFVLine[config.FVLines.Length];
            for (int index = 0; index < this.FVLines.Length; ++index)
                this.FVLines[index] = new CFVLine(config.FVLines[index]);
            // RoomLocationID is not replaced like the arrays. Its own SetValues copies the
            // source's value into the existing object, so this config's RoomLocationID must
            // already be set, and references to it stay valid.
            this.RoomLocationID.SetValues(config.RoomLocationID);
            // From here on the collections are copied with the same allocate-and-copy loop as
            // before RoomLocationID.
            this.Groups = new CGroup[config.Groups.Length];
            for (int index = 0; index < this.Groups.Length; ++index)
                this.Groups[index] = new CGroup(config.Groups[index]);
            this.AnalogIOs = new CAnalogIO[config.AnalogIOs.Length];
            for (int index = 0; index < this.AnalogIOs.Length; ++index)
                this.AnalogIOs[index] = new CAnalogIO(config.AnalogIOs[index]);
            this.DanteInputs = new CDanteInput[config.DanteInputs.Length];
            for (int index = 0; index < this.DanteInputs.Length; ++index)
                this.DanteInputs[index] = new CDanteInput(config.DanteInputs[index]);
            this.HDMIInputs = new CHDMIInput[config.HDMIInputs.Length];
            for (int index = 0; index < this.HDMIInputs.Length; ++index)
                this.HDMIInputs[index] = new CHDMIInput(config.HDMIInputs[index]);
            this.HDMIOutputs = new CHDMIOutput[config.HDMIOutputs.Length];
            for (int index = 0; index < this.HDMIOutputs.Length; ++index)
                this.HDMIOutputs[index] = new CHDMIOutput(config.HDMIOutputs[index]);
            this.AECBlocks = new CAECBlock[config.AECBlocks.Length];
            for (int index = 0; index < this.AECBlocks.Length; ++index)
                this.AECBlocks[index] = new CAECBlock(config.AECBlocks[index]);
            this.OutputProcBlocks = new COutputProcBlock[config.OutputProcBlocks.Length];
            for (int index = 0; index < this.OutputProcBlocks.Length; ++index)
                this.OutputProcBlocks[index] = new COutputProcBlock(config.OutputProcBlocks[index]);
            this.ZalviroProcBlocks = new CZalviroProcBlock[config.ZalviroProcBlocks.Length];
            for (int index = 0; index < this.ZalviroProcBlocks.Length; ++index)
                this.ZalviroProcBlocks[index] = new CZalviroProcBlock(config.ZalviroProcBlocks[index]);
            this.DanteOutputs = new CDanteOutput[config.DanteOutputs.Length];
            for (int index = 0; index < this.DanteOutputs.Length; ++index)
                this.DanteOutputs[index] = new CDanteOutput(config.DanteOutputs[index]);
            this.StandardMicrophones = new CStandardMicrophone[config.StandardMicrophones.Length];
            for (int index = 0; index < this.StandardMicrophones.Length; ++index)
                this.StandardMicrophones[index] = new CStandardMicrophone(config.StandardMicrophones[index]);
            this.VirturalReferences = new CVirtualReference[config.VirturalReferences.Length];
            for (int index = 0; index < this.VirturalReferences.Length; ++index)
                this.VirturalReferences[index] = new CVirtualReference(config.VirturalReferences[index]);
            this.D20Microphones = new CD20Microphone[config.D20Microphones.Length];
            for (int index = 0; index < this.D20Microphones.Length; ++index)
                this.D20Microphones[index] = new CD20Microphone(config.D20Microphones[index]);
            this.UsbExpReceives = new CUsbReceiveExp[config.UsbExpReceives.Length];
            for (int index = 0; index < this.UsbExpReceives.Length; ++index)
                this.UsbExpReceives[index] = new CUsbReceiveExp(config.UsbExpReceives[index]);
            this.UsbExpTransmits = new CUsbTransmitExp[config.UsbExpTransmits.Length];
            for (int index = 0; index < this.UsbExpTransmits.Length; ++index)
                this.UsbExpTransmits[index] = new CUsbTransmitExp(config.UsbExpTransmits[index]);
            this.TBluetoothReceives = new CBluetoothReceive[config.TBluetoothReceives.Length];
            for (int index = 0; index < this.TBluetoothReceives.Length; ++index)
                this.TBluetoothReceives[index] = new CBluetoothReceive(config.TBluetoothReceives[index]);
            this.TBluetoothTransmits = new CBluetoothTransmit[config.TBluetoothTransmits.Length];
            for (int index = 0; index < this.TBluetoothTransmits.Length; ++index)
                this.TBluetoothTransmits[index] = new CBluetoothTransmit(config.TBluetoothTransmits[index]);
            this.BluetoothReceives = new CKBluetoothReceive[config.BluetoothReceives.Length];
            for (int index = 0; index < this.BluetoothReceives.Length; ++index)
                this.BluetoothReceives[index] = new CKBluetoothReceive(config.BluetoothReceives[index]);
            this.BluetoothTransmits = new CKBluetoothTransmit[config.BluetoothTransmits.Length];
            for (int index = 0; index < this.BluetoothTransmits.Length; ++index)
                this.BluetoothTransmits[index] = new CKBluetoothTransmit(config.BluetoothTransmits[index]);
            this.BMACTMicrophones = new CBMACTMicrophone[config.BMACTMicrophones.Length];
            for (int index = 0; index < this.BMACTMicrophones.Length; ++index)
                this.BMACTMicrophones[index] = new CBMACTMicrophone(config.BMACTMicrophones[index]);
            this.BMACTSpeakers = new CBMACTSpeakerOutput[config.BMACTSpeakers.Length];
            for (int index = 0; index < this.BMACTSpeakers.Length; ++index)
                this.BMACTSpeakers[index] = new CBMACTSpeakerOutput(config.BMACTSpeakers[index]);
            this.MixerBlocks = new CMixerBlock[config.MixerBlocks.Length];
            for (int index = 0; index < this.MixerBlocks.Length; ++index)
                this.MixerBlocks[index] = new CMixerBlock(config.MixerBlocks[index]);
            this.ComponentBoxes = new CComponentBox[config.ComponentBoxes.Length];
            for (int index = 0; index < this.ComponentBoxes.Length; ++index)
                this.ComponentBoxes[index] = new CComponentBox(config.ComponentBoxes[index]);
            this.BMA360Microphones = new CBMA360Microphone[config.BMA360Microphones.Length];
            for (int index = 0; index < this.BMA360Microphones.Length; ++index)
                this.BMA360Microphones[index] = new CBMA360Microphone(config.BMA360Microphones[index]);
            this.BMA360Speakers = new CBMA360SpeakerOutput[config.BMA360Speakers.Length];
            for (int index = 0; index < this.BMA360Speakers.Length; ++index)
                this.BMA360Speakers[index] = new CBMA360SpeakerOutput(config.BMA360Speakers[index]);
            this.CTKBeamformingMicrophones = new CCTKBeamFormingMicrophone[config.CTKBeamformingMicrophones.Length];
            for (int index = 0; index < this.CTKBeamformingMicrophones.Length; ++index)
                this.CTKBeamformingMicrophones[index] = new CCTKBeamFormingMicrophone(config.CTKBeamformingMicrophones[index]);
            this.CTKSpeakerOutput = new CCTKSpeakerOutput[config.CTKSpeakerOutput.Length];
            for (int index = 0; index < this.CTKSpeakerOutput.Length; ++index)
                this.CTKSpeakerOutput[index] = new CCTKSpeakerOutput(config.CTKSpeakerOutput[index]);
            this.VoiceLifts = new CVoiceLift[config.VoiceLifts.Length];
            for (int index = 0; index < this.VoiceLifts.Length; ++index)
                this.VoiceLifts[index] = new CVoiceLift(config.VoiceLifts[index]);
            this.BMA360DanteMicrophones = new CBMA360DanteMicrophone[config.BMA360DanteMicrophones.Length];
            for (int index = 0; index < this.BMA360DanteMicrophones.Length; ++index)
                this.BMA360DanteMicrophones[index] = new CBMA360DanteMicrophone(config.BMA360DanteMicrophones[index]);
            this.BMA360DanteSpeakers = new CBMA360DanteSpeakerOutput[config.BMA360DanteSpeakers.Length];
            for (int index = 0; index < this.BMA360DanteSpeakers.Length; ++index)
                this.BMA360DanteSpeakers[index] = new CBMA360DanteSpeakerOutput(config.BMA360DanteSpeakers[index]);
            this.SignalGenerators = new CSignalGenerator[config.SignalGenerators.Length];
            for (int index = 0; index < this.SignalGenerators.Length; ++index)
                this.SignalGenerators[index] = new CSignalGenerator(config.SignalGenerators[index]);
            this.Camera = new CCamera[config.Camera.Length];
            for (int index = 0; index < this.Camera.Length; ++index)
                this.Camera[index] = new CCamera(config.Camera[index]);
            // This is the last collection copied. Its position matches the last check in Equals,
            // and a new collection would be added after it in both places.
            this.BMA360DAECReference = new CBMA360DAECReference[config.BMA360DAECReference.Length];
            for (int index = 0; index < this.BMA360DAECReference.Length; ++index)
                this.BMA360DAECReference[index] = new CBMA360DAECReference(config.BMA360DAECReference[index]);
        }

        /// <summary>
        /// Two configs are equal when the base class agrees, the three scalars match,
        /// RoomLocationID matches, and every collection helper reports a match.
        /// </summary>
        public override bool Equals(object other)
        {
            CConfig config = other as CConfig;
            // The checks short-circuit, so the first mismatch returns false without evaluating the
            // rest. Each collection helper runs on this instance and receives the other config's
            // backing field for the same collection, not its public property. A null or
            // non-CConfig argument fails the first test.
            if (config == null || !base.Equals(other) || this.Name != config.Name || this.IsActive != config.IsActive || this.NextOrphanID != config.NextOrphanID || !this.MicrophonesEquals(config._Microphones) || !this.TelcoReceivesEquals(config._TelcoReceives) || !this.TelcoTransmitsEquals(config._TelcoTransmits) || !this.VoipTransmitsEquals(config._VoipTransmits) || !this.UsbTransmitsEquals(config._UsbTransmits) || !this.ProcBlocksEquals(config._ProcBlocks) || !this.FadersEquals(config._Faders) || !this.UsbReceivesEquals(config._UsbReceives) || !this.VoipReceivesEquals(config._VoipReceives) || !this.OutputsEquals(config._Outputs) || !this.TUsbTransmitsEquals(config._TUsbTransmits) || !this.TUsbReceivesEquals(config._TUsbReceives) || !this.GatingGroupsEquals(config._GatingGroups) || !this.SpeakerOutputsEquals(config._SpeakerOutputs) || !this.BMA2MicrophonesEquals(config._BMA2Microphones) || !this.KBMA2MicrophonesEquals(config._KBMA2Microphones) || !this.AuxReceiveEquals(config._AuxReceive) || !this.AuxTransmitEquals(config._AuxTransmit) || !this.HuddleMicrophoneEquals(config._HuddleMicrophone) || !this.HuddleOutputEquals(config._HuddleOutput) || !this.HuddleLineInputEquals(config._HuddleLineInput) || !this.HuddleSpeakerOutputEquals(config._HuddleSpeakerOutput) || !this.CrosspointsEquals(config._Crosspoints) || !this.HuddleProcBlockEquals(config._HuddleProcBlock) || !this.BMACTHMicrophonesEquals(config._BMACTHMicrophones) || !this.BMACTHSpeakerOutputsEquals(config._BMACTHSpeakerOutputs) || !this.FVLinesEquals(config._FVLines) || !this.RoomLocationID.Equals(config.RoomLocationID) || !this.GroupsEquals(config._Groups) || !this.AnalogIOsEquals(config._AnalogIOs) || !this.DanteInputsEquals(config._DanteInputs) || !this.HDMIInputsEquals(config._HDMIInputs) || !this.HDMIOutputsEquals(config._HDMIOutputs) || !this.AECBlocksEquals(config._AECBlocks) || !this.OutputProcBlocksEquals(config._OutputProcBlocks) || !this.ZalviroProcBlocksEquals(config._ZalviroProcBlocks) || !this.DanteOutputsEquals(config._DanteOutputs) || !this.StandardMicrophonesEquals(config._StandardMicrophones) || !this.VirturalReferencesEquals(config._VirturalReferences) || !this.D20MicrophonesEquals(config._D20Microphones) || !this.UsbExpReceivesEquals(config._UsbExpReceives) || !this.UsbExpTransmitsEquals(config._UsbExpTransmits) || !this.TBluetoothReceivesEquals(config._TBluetoothReceives) || !this.TBluetoothTransmitsEquals(config._TBluetoothTransmits) || !this.BluetoothReceivesEquals(config._BluetoothReceives) || !this.BluetoothTransmitsEquals(config._BluetoothTransmits) || !this.BMACTMicrophonesEquals(config._BMACTMicrophones) || !this.BMACTSpeakersEquals(config._BMACTSpeakers) || !this.MixerBlocksEquals(config._MixerBlocks) || !this.ComponentBoxesEquals(config._ComponentBoxes) || !this.BMA360MicrophonesEquals(config._BMA360Microphones) || !this.BMA360SpeakersEquals(config._BMA360Speakers) || !this.CTKBeamformingMicrophonesEquals(config._CTKBeamformingMicrophones) || !this.CTKSpeakerOutputEquals(config._CTKSpeakerOutput) || !this.VoiceLiftsEquals(config._VoiceLifts) || !this.BMA360DanteMicrophonesEquals(config._BMA360DanteMicrophones) || !this.BMA360DanteSpeakersEquals(config._BMA360DanteSpeakers) || !this.SignalGeneratorsEquals(config._SignalGenerators) || !this.CameraEquals(config._Camera) || !this.BMA360DAECReferenceEquals(config._BMA360DAECReference))
                return false;
            // This line is reached only when every comparison above has passed.
            return true;
        }

        /// <summary>
        /// The hash comes from the base class alone, so Name, the scalars and the collections play
        /// no part in it.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();

        public override bool IsValid() => base.IsValid() || IsValidName(this.Name) || IsValidIsActive(this.IsActive) || IsValidNextOrphanID(this.NextOrphanID);

        /// <summary>
        /// The object at locationid below this one: the same lookup as GetObject.
        /// </summary>
        public CBaseObject GetLocalObject(CLocationID locationid)
        {
            // Resolution is delegated to GetObject, so both methods always return the same object
            // for the same location.
            return GetObject(locationid);
        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            // This config does no matching of its own. The child lookup decides which object, if
            // any, the location refers to.
            return this.GetObjectFromChild(locationid);
        }

        /// <summary>
        /// Finds the object at locationid and copies obj's values into it in place. The return
        /// value says whether a target was found, not whether any values changed.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // A null location reports false before any lookup is attempted.
            if (locationid == null)
                return false;
            bool result = false;
            // When the location resolves to nothing, the method returns false and obj is ignored.
            CBaseObject target = this.GetObject(locationid);
            if (target != null)
            {
                // The target keeps its identity and only takes over values. When the target is a
                // CConfig and obj is not, CConfig.SetValues returns without changes, yet this
                // method still reports true.
                target.SetValues(obj);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Same idea as SetObject, but the location is a room location. A match on this config's
        /// own RoomLocationID updates this config itself.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool result = false;
            // A null room location gives false. The result variable declared above is unused on
            // this path.
            if (roomlocationid == null)
                return false;
            // The own-room test comes first, so a location equal to RoomLocationID is never passed
            // to GetRoomObject.
            if (this.RoomLocationID.Equals(roomlocationid))
            {
                // Copying into this config replaces all of its child arrays and scalars, provided
                // obj is a CConfig. Otherwise nothing changes, but true is still returned.
                this.SetValues(obj);
                result = true;
            }
            else
            {
                // Any other room location is resolved through GetRoomObject, and its result is
                // updated in place when one is found.
                CBaseObject roomObject = this.GetRoomObject(roomlocationid);
                if (roomObject != null)
                {
                    roomObject.SetValues(obj);
                    result = true;
                }
            }
            // The result is true only when a target was found and its SetValues was called.
            return result;
        }

        /// <summary>
        /// When the location resolves to this config itself, only three property IDs are answered
        /// here: 255 gives IsActive, 541 gives NextOrphanID and 0 gives Name. Any other ID on the
        /// config goes to the base class. Locations that resolve to a child are passed on to that child.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;
            // The target is typed dynamic, so the forwarded GetValue call further down is bound at
            // run time against the target's actual type.
            dynamic target = this.GetObject(locationid);
            if (target != null)
            {
                // Only a target that is a CConfig is answered here, and the values returned come
                // from this instance's own properties. Any other target receives the same location
                // and property ID and answers for itself.
                if (target is CConfig)
                {
                    // Each property ID is compared against a named constant, and a match returns
                    // at once, bypassing the base class.
                    if (propertyid == IsActivePropertyID)
                        return this.IsActive;
                    if (propertyid == NextOrphanIDPropertyID)
                        return this.NextOrphanID;
                    if (propertyid == NamePropertyID)
                        return this.Name;
                    // On the config, property IDs other than the three handled above fall through
                    // to the base class with the unchanged location.
                    value = base.GetValue(locationid, propertyid);
                }
                else
                    value = target.GetValue(locationid, propertyid);
            }
            // The result is null when the location finds no object, or when neither this config
            // nor its base class handles the property ID.
            return value;
        }

        /// <summary>
        /// Mirrors GetValue, but resolves the target through GetRoomObject and forwards to
        /// GetRoomValue instead.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;
            // Because the target is dynamic, the call to GetRoomValue on a child is bound at run
            // time to that child's actual type.
            dynamic target = this.GetRoomObject(roomlocationid);
            if (target != null)
            {
                // A target that is a CConfig has its three own properties read from this instance.
                // Every other target handles the request itself.
                if (target is CConfig)
                {
                    if (propertyid == IsActivePropertyID)
                        return this.IsActive;
                    if (propertyid == NextOrphanIDPropertyID)
                        return this.NextOrphanID;
                    if (propertyid == NamePropertyID)
                        return this.Name;
                    // Other property IDs on the config are handed to the base class's room lookup
                    // with the same room location.
                    value = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                    value = target.GetRoomValue(roomlocationid, propertyid);
            }
            // The result is null when no room object is found or when neither this config nor its
            // base class handles the property ID.
            return value;
        }
    }
}
