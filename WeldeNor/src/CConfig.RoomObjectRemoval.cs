/*
 * Removes the room objects that carry a given room location id, either from this configuration's
 * own object arrays or from inside one of the objects it holds. When the parent id matches this
 * configuration's room id, every object array is filtered, and each array that loses members is
 * replaced by a new, shorter array. Its paired count field is then set to the new length. When the
 * parent id does not match, the same two ids are passed to each held object's own
 * RemoveRoomObject, array by array in a fixed order, until one reports success. Each count field
 * is kept equal to its array's length here, so any new object array needs both a filter block and
 * a delegation block in this method.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace WeldeNor
{
    /// <summary>
    /// A class for transmitting the Config data between the Device and Client.
    /// </summary>
    public partial class CConfig : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns true when at least one object was removed and false otherwise. parentlocationid
        /// picks which container does the removal, and rmlocationid picks the objects removed. Only
        /// one of the two branches below runs. So a matching configuration never asks its held
        /// objects, and a non-matching one never touches its own arrays.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Starts false. In the matching branch it is only ever set to true, so it ends true
            // exactly when some array lost a member. In the other branch it takes the return value
            // of each delegated call.
            bool result = false;

            // The branch is chosen by CLocationID.Equals, and RoomLocationID must not be null or
            // this call throws. Example: if this configuration's room id equals parentlocationid,
            // objects in room rmlocationid are dropped from its own arrays; if not, the request is
            // passed on.
            if (RoomLocationID.Equals(parentlocationid))
            {
                // Any is checked first so that an array with no matching member keeps its existing
                // instance and its count. Only arrays that actually lose members are rebuilt. Any
                // throws on a null source, so every array field must be non-null, even if empty,
                // before this method is called.
                if (_Microphones.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Where keeps only members whose room id differs from rmlocationid, and the
                    // identity Select leaves them unchanged. ToArray then builds a new array that
                    // replaces the field, so code still holding the old array keeps seeing the
                    // removed members. Example: ids A, B, A with rmlocationid A leave an array
                    // holding only B.
                    _Microphones = _Microphones.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    // The count is refreshed from the rebuilt array so the two agree; in the
                    // example above it becomes 1. The length is cast because the count fields are
                    // unsigned.
                    _MicrophonesCount = (uint)_Microphones.Length;
                    // Setting result does not end the method. The remaining arrays are still
                    // filtered, so objects sharing this room id are removed from every array that
                    // holds them, not just the first.
                    result = true;
                }

                // The same filter-and-recount step repeats for each array in turn. In this branch
                // the order has no effect on the outcome, because every array is processed
                // whatever the earlier ones did.
                if (_TelcoReceives.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _TelcoReceives = _TelcoReceives.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    // If every member had this room id, the array becomes empty and the count 0.
                    // The field is set to an empty array, never to null, so later calls to this
                    // method can still run Any on it.
                    _TelcoReceivesCount = (uint)_TelcoReceives.Length;
                    result = true;
                }

                if (_TelcoTransmits.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _TelcoTransmits = _TelcoTransmits.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    // Example: three telco transmits, two of them in room rmlocationid, leave one
                    // member and a count of 1. result becomes true even if no earlier array had a
                    // match.
                    _TelcoTransmitsCount = (uint)_TelcoTransmits.Length;
                    result = true;
                }

                if (_VoipTransmits.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Arrays of different object types are filtered the same way because each
                    // block only compares RoomLocationID. The type of a member plays no part in
                    // whether it is kept.
                    _VoipTransmits = _VoipTransmits.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _VoipTransmitsCount = (uint)_VoipTransmits.Length;
                    result = true;
                }

                if (_UsbTransmits.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Equals is called once per member in Any and again per member in Where. It
                    // has to give the same answer both times for the rebuilt array and the true
                    // result to agree.
                    _UsbTransmits = _UsbTransmits.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _UsbTransmitsCount = (uint)_UsbTransmits.Length;
                    result = true;
                }

                if (_ProcBlocks.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // A block reads and writes only its own array and count. Adding, removing or
                    // reordering blocks changes which arrays are filtered, but not how any other
                    // array is handled.
                    _ProcBlocks = _ProcBlocks.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _ProcBlocksCount = (uint)_ProcBlocks.Length;
                    result = true;
                }

                // A member whose RoomLocationID is null would make Equals throw here. So every
                // object held in these arrays has to carry a room id for this method to run.
                if (_Faders.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _Faders = _Faders.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _FadersCount = (uint)_Faders.Length;
                    result = true;
                }

                if (_UsbReceives.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // An array with no matching member is skipped entirely. After this block its
                    // count field still holds whatever value it had before the call, so this
                    // method does not repair a count that was already out of step.
                    _UsbReceives = _UsbReceives.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _UsbReceivesCount = (uint)_UsbReceives.Length;
                    result = true;
                }

                if (_VoipReceives.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _VoipReceives = _VoipReceives.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _VoipReceivesCount = (uint)_VoipReceives.Length;
                    result = true;
                }

                if (_Outputs.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Duplicates in one array are all removed, because Where drops every member
                    // that matches, not just the first one found.
                    _Outputs = _Outputs.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _OutputsCount = (uint)_Outputs.Length;
                    result = true;
                }

                if (_TUsbTransmits.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Each array that changes costs a new allocation through ToArray. Arrays
                    // without a match allocate nothing, because Any stops the block before Where
                    // runs.
                    _TUsbTransmits = _TUsbTransmits.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _TUsbTransmitsCount = (uint)_TUsbTransmits.Length;
                    result = true;
                }

                if (_TUsbReceives.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _TUsbReceives = _TUsbReceives.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _TUsbReceivesCount = (uint)_TUsbReceives.Length;
                    result = true;
                }

                if (_GatingGroups.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Gating groups are filtered by the room id they carry themselves. Nothing
                    // here looks at which other objects a group refers to, so related entries in
                    // other arrays are left as they are.
                    _GatingGroups = _GatingGroups.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _GatingGroupsCount = (uint)_GatingGroups.Length;
                    result = true;
                }

                if (_SpeakerOutputs.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _SpeakerOutputs = _SpeakerOutputs.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _SpeakerOutputsCount = (uint)_SpeakerOutputs.Length;
                    result = true;
                }

                if (_BMA2Microphones.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _BMA2Microphones = _BMA2Microphones.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _BMA2MicrophonesCount = (uint)_BMA2Microphones.Length;
                    result = true;
                }

                if (_KBMA2Microphones.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _KBMA2Microphones = _KBMA2Microphones.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _KBMA2MicrophonesCount = (uint)_KBMA2Microphones.Length;
                    result = true;
                }

                if (_AuxReceive.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Fields with singular names such as _AuxReceive are arrays like the rest.
                    // They go through the same Any, Where and count steps and may hold any number
                    // of members.
                    _AuxReceive = _AuxReceive.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _AuxReceiveCount = (uint)_AuxReceive.Length;
                    result = true;
                }

                if (_AuxTransmit.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _AuxTransmit = _AuxTransmit.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _AuxTransmitCount = (uint)_AuxTransmit.Length;
                    result = true;
                }

                if (_HuddleMicrophone.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Example: if _HuddleMicrophone holds members in rooms X and Y and
                    // rmlocationid is Y, only the X member remains and _HuddleMicrophoneCount
                    // becomes 1.
                    _HuddleMicrophone = _HuddleMicrophone.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _HuddleMicrophoneCount = (uint)_HuddleMicrophone.Length;
                    result = true;
                }

                if (_HuddleOutput.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _HuddleOutput = _HuddleOutput.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _HuddleOutputCount = (uint)_HuddleOutput.Length;
                    result = true;
                }

                if (_HuddleLineInput.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _HuddleLineInput = _HuddleLineInput.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _HuddleLineInputCount = (uint)_HuddleLineInput.Length;
                    result = true;
                }

                if (_HuddleSpeakerOutput.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _HuddleSpeakerOutput = _HuddleSpeakerOutput.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _HuddleSpeakerOutputCount = (uint)_HuddleSpeakerOutput.Length;
                    result = true;
                }

                if (_Crosspoints.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Crosspoints are removed only when their own RoomLocationID matches. What a
                    // crosspoint connects is not inspected, so a crosspoint whose room id differs
                    // stays even if objects it relates to were removed above.
                    _Crosspoints = _Crosspoints.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _CrosspointsCount = (uint)_Crosspoints.Length;
                    result = true;
                }

                if (_HuddleProcBlock.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _HuddleProcBlock = _HuddleProcBlock.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _HuddleProcBlockCount = (uint)_HuddleProcBlock.Length;
                    result = true;
                }

                if (_BMACTHMicrophones.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _BMACTHMicrophones = _BMACTHMicrophones.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _BMACTHMicrophonesCount = (uint)_BMACTHMicrophones.Length;
                    result = true;
                }

                if (_BMACTHSpeakerOutputs.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _BMACTHSpeakerOutputs = _BMACTHSpeakerOutputs.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _BMACTHSpeakerOutputsCount = (uint)_BMACTHSpeakerOutputs.Length;
                    result = true;
                }

                if (_FVLines.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _FVLines = _FVLines.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _FVLinesCount = (uint)_FVLines.Length;
                    result = true;
                }

                if (_Groups.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Groups follow the same rule as every other array. A group is removed for its
                    // own room id, not because of the room ids of anything it contains.
                    _Groups = _Groups.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _GroupsCount = (uint)_Groups.Length;
                    result = true;
                }

                if (_AnalogIOs.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _AnalogIOs = _AnalogIOs.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _AnalogIOsCount = (uint)_AnalogIOs.Length;
                    result = true;
                }

                if (_DanteInputs.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _DanteInputs = _DanteInputs.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _DanteInputsCount = (uint)_DanteInputs.Length;
                    result = true;
                }

                if (_HDMIInputs.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Input and output arrays are filtered independently. Removing a room's HDMI
                    // inputs here does not by itself remove its HDMI outputs; that happens only
                    // because the next block checks them too.
                    _HDMIInputs = _HDMIInputs.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _HDMIInputsCount = (uint)_HDMIInputs.Length;
                    result = true;
                }

                if (_HDMIOutputs.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _HDMIOutputs = _HDMIOutputs.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _HDMIOutputsCount = (uint)_HDMIOutputs.Length;
                    result = true;
                }

                if (_AECBlocks.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _AECBlocks = _AECBlocks.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _AECBlocksCount = (uint)_AECBlocks.Length;
                    result = true;
                }

                if (_OutputProcBlocks.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _OutputProcBlocks = _OutputProcBlocks.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _OutputProcBlocksCount = (uint)_OutputProcBlocks.Length;
                    result = true;
                }

                if (_ZalviroProcBlocks.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _ZalviroProcBlocks = _ZalviroProcBlocks.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _ZalviroProcBlocksCount = (uint)_ZalviroProcBlocks.Length;
                    result = true;
                }

                if (_DanteOutputs.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _DanteOutputs = _DanteOutputs.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _DanteOutputsCount = (uint)_DanteOutputs.Length;
                    result = true;
                }

                if (_StandardMicrophones.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _StandardMicrophones = _StandardMicrophones.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _StandardMicrophonesCount = (uint)_StandardMicrophones.Length;
                    result = true;
                }

                if (_VirturalReferences.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _VirturalReferences = _VirturalReferences.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _VirturalReferencesCount = (uint)_VirturalReferences.Length;
                    result = true;
                }

                if (_D20Microphones.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // Example: if _D20Microphones holds two members and neither is in room
                    // rmlocationid, Any returns false. The array and _D20MicrophonesCount are left
                    // exactly as they were.
                    _D20Microphones = _D20Microphones.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _D20MicrophonesCount = (uint)_D20Microphones.Length;
                    result = true;
                }

                if (_UsbExpReceives.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _UsbExpReceives = _UsbExpReceives.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _UsbExpReceivesCount = (uint)_UsbExpReceives.Length;
                    result = true;
                }

                if (_UsbExpTransmits.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _UsbExpTransmits = _UsbExpTransmits.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _UsbExpTransmitsCount = (uint)_UsbExpTransmits.Length;
                    result = true;
                }

                if (_TBluetoothReceives.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _TBluetoothReceives = _TBluetoothReceives.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _TBluetoothReceivesCount = (uint)_TBluetoothReceives.Length;
                    result = true;
                }

                if (_TBluetoothTransmits.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _TBluetoothTransmits = _TBluetoothTransmits.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _TBluetoothTransmitsCount = (uint)_TBluetoothTransmits.Length;
                    result = true;
                }

                if (_BluetoothReceives.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _BluetoothReceives = _BluetoothReceives.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _BluetoothReceivesCount = (uint)_BluetoothReceives.Length;
                    result = true;
                }

                if (_BluetoothTransmits.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _BluetoothTransmits = _BluetoothTransmits.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _BluetoothTransmitsCount = (uint)_BluetoothTransmits.Length;
                    result = true;
                }

                if (_BMACTMicrophones.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _BMACTMicrophones = _BMACTMicrophones.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _BMACTMicrophonesCount = (uint)_BMACTMicrophones.Length;
                    result = true;
                }

                if (_BMACTSpeakers.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // The processing is the same for speaker arrays as for microphone arrays.
                    // Removing a room's microphones and its speakers needs no separate call,
                    // because one call filters both.
                    _BMACTSpeakers = _BMACTSpeakers.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _BMACTSpeakersCount = (uint)_BMACTSpeakers.Length;
                    result = true;
                }

                if (_MixerBlocks.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _MixerBlocks = _MixerBlocks.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _MixerBlocksCount = (uint)_MixerBlocks.Length;
                    result = true;
                }

                if (_ComponentBoxes.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _ComponentBoxes = _ComponentBoxes.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _ComponentBoxesCount = (uint)_ComponentBoxes.Length;
                    result = true;
                }

                if (_BMA360Microphones.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _BMA360Microphones = _BMA360Microphones.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _BMA360MicrophonesCount = (uint)_BMA360Microphones.Length;
                    result = true;
                }

                if (_BMA360Speakers.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _BMA360Speakers = _BMA360Speakers.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _BMA360SpeakersCount = (uint)_BMA360Speakers.Length;
                    result = true;
                }

                if (_CTKBeamformingMicrophones.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _CTKBeamformingMicrophones = _CTKBeamformingMicrophones.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _CTKBeamformingMicrophonesCount = (uint)_CTKBeamformingMicrophones.Length;
                    result = true;
                }

                if (_CTKSpeakerOutput.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _CTKSpeakerOutput = _CTKSpeakerOutput.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _CTKSpeakerOutputCount = (uint)_CTKSpeakerOutput.Length;
                    result = true;
                }

                if (_VoiceLifts.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _VoiceLifts = _VoiceLifts.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _VoiceLiftsCount = (uint)_VoiceLifts.Length;
                    result = true;
                }

                if (_BMA360DanteMicrophones.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _BMA360DanteMicrophones = _BMA360DanteMicrophones.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _BMA360DanteMicrophonesCount = (uint)_BMA360DanteMicrophones.Length;
                    result = true;
                }

                if (_BMA360DanteSpeakers.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _BMA360DanteSpeakers = _BMA360DanteSpeakers.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _BMA360DanteSpeakersCount = (uint)_BMA360DanteSpeakers.Length;
                    result = true;
                }

                if (_SignalGenerators.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _SignalGenerators = _SignalGenerators.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _SignalGeneratorsCount = (uint)_SignalGenerators.Length;
                    result = true;
                }

                if (_Camera.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    // _Camera is singular in name but holds an array. Its count field is updated
                    // just like the others when a camera with this room id is removed.
                    _Camera = _Camera.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _CameraCount = (uint)_Camera.Length;
                    result = true;
                }

                // This is the last array filtered; afterwards result tells whether any array above
                // lost a member. A matching configuration with no object in that room returns
                // false without asking any held object.
                if (_BMA360DAECReference.Any(x => x.RoomLocationID.Equals(rmlocationid)))
                {
                    _BMA360DAECReference = _BMA360DAECReference.Where(x => x.RoomLocationID.Equals(rmlocationid) == false).Select(y => y).ToArray();
                    _BMA360DAECReferenceCount = (uint)_BMA360DAECReference.Length;
                    result = true;
                }
            }

            else
            {
                // result is still false on entry to this branch, so this first check always
                // passes. Each later check skips its array once an earlier call has reported
                // success.
                if (!result)
                {
                    // Looping over an empty array does nothing and leaves result false. A null
                    // array would throw here, so the same non-null rule applies as in the
                    // filtering branch.
                    foreach (var obj in _Microphones)
                    {
                        // Each held object receives the same two ids unchanged; what it does with
                        // them is decided by its own RemoveRoomObject. result takes that call's
                        // return value directly.
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        // Breaking on the first true means only one held object handles the
                        // request. Example: a success from the second microphone stops the scan
                        // before the third microphone and before every later array.
                        if (result) { break; }
                    }
                }

                // Arrays are asked in the same order as in the filtering branch. That order
                // decides which object handles the request when more than one could accept it.
                if (!result)
                {
                    foreach (var obj in _TelcoReceives)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _TelcoTransmits)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _VoipTransmits)
                    {
                        // A false return sets result back to false and the loop moves on to the
                        // next object. So a false from one object never hides a true from a later
                        // one.
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _UsbTransmits)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _ProcBlocks)
                    {
                        // This branch never changes this configuration's own arrays or counts. Any
                        // change happens inside the held objects, and only the boolean result
                        // reaches this level.
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _Faders)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _UsbReceives)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _VoipReceives)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _Outputs)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _TUsbTransmits)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _TUsbReceives)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _GatingGroups)
                    {
                        // If a held object's RemoveRoomObject throws, the exception leaves this
                        // method. The remaining objects and arrays are not asked, and changes
                        // already made by earlier calls stay in place.
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _SpeakerOutputs)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _BMA2Microphones)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _KBMA2Microphones)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _AuxReceive)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _AuxTransmit)
                    {
                        // Once any earlier array has produced a success, this block and all later
                        // ones are skipped without even starting their loops.
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _HuddleMicrophone)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _HuddleOutput)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _HuddleLineInput)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _HuddleSpeakerOutput)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _Crosspoints)
                    {
                        // Crosspoints are offered the request like every other held object, in
                        // their fixed place after the huddle speaker outputs and before the huddle
                        // processing block.
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _HuddleProcBlock)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _BMACTHMicrophones)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _BMACTHSpeakerOutputs)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _FVLines)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _Groups)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _AnalogIOs)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _DanteInputs)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _HDMIInputs)
                    {
                        // The order of these blocks is part of the behaviour. Moving a block
                        // earlier gives its objects priority whenever several objects could accept
                        // the same parentlocationid.
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _HDMIOutputs)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _AECBlocks)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _OutputProcBlocks)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _ZalviroProcBlocks)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _DanteOutputs)
                    {
                        // Example: if no earlier array accepted the request and the first Dante
                        // output returns true, the loop breaks. Every array from the standard
                        // microphones onward is then skipped.
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _StandardMicrophones)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _VirturalReferences)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _D20Microphones)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _UsbExpReceives)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _UsbExpTransmits)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _TBluetoothReceives)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _TBluetoothTransmits)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _BluetoothReceives)
                    {
                        // Every held object in every array may be asked before a false result is
                        // returned. The cost of a failed search therefore grows with the total
                        // number of held objects.
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _BluetoothTransmits)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _BMACTMicrophones)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _BMACTSpeakers)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _MixerBlocks)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _ComponentBoxes)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _BMA360Microphones)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _BMA360Speakers)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _CTKBeamformingMicrophones)
                    {
                        // Only the held object's return value is used here. Whether it changed its
                        // own count fields or arrays is not checked at this level.
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _CTKSpeakerOutput)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _VoiceLifts)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _BMA360DanteMicrophones)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _BMA360DanteSpeakers)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _SignalGenerators)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    foreach (var obj in _Camera)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

                if (!result)
                {
                    // This is the last array asked. If no held object accepted the request, result
                    // is still false, and the method reports that no held object reported a
                    // removal.
                    foreach (var obj in _BMA360DAECReference)
                    {
                        result = obj.RemoveRoomObject(parentlocationid, rmlocationid);
                        if (result) { break; }
                    }
                }

            }

            // A true result means either this configuration's own arrays changed or one held
            // object reported a removal. Callers cannot tell which from the return value alone.
            return result;
        }
    }
}
