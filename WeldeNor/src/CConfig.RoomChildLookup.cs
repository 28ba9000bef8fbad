/*
 * Resolves a room location id to an object by asking every child collection of the configuration,
 * one after another, for its room object. GetRoomObjectFromChild overrides a base-class hook and
 * walks 59 arrays in a fixed order. It calls GetRoomObject on each element and returns the first
 * non-null answer at once, so nothing after it is queried. The order of the blocks therefore
 * decides which child wins when several could answer for the same id. When no child answers, or
 * every collection is empty, the result is null.
 */
using System.ComponentModel;

namespace WeldeNor
{
    public partial class CConfig : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// The roomlocationid is passed unchanged to each child; it is neither checked here nor
        /// cached. Every call repeats the scan, and a miss queries every element of all 59
        /// collections before returning.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // res doubles as the found flag. Each block below runs only while res is still null,
            // and res is returned as is, so null means no child answered.
            object res = null;
            // This is always true because res was just set to null, so the microphones are always
            // asked first.
            if (res == null)
            {
                // The bound comes from the underscore field and the element comes from the
                // property of the same name. For example, with three microphones where the second
                // returns an object, i takes 0 and 1 only and the third is never asked. A null
                // array here would throw NullReferenceException on Length instead of being
                // skipped.
                for (int i = 0; i < _Microphones.Length; i++)
                {
                    // Any non-null value, of whatever type the child returns, ends the whole
                    // search, because every later block is guarded by res == null.
                    res = Microphones[i].GetRoomObject(roomlocationid);
                    // break leaves only this loop. The later collections are skipped by their own
                    // res == null guards, not by this break.
                    if (res != null) break;
                }
            }
            // res is still null here only when no microphone answered, which includes the case of
            // an empty microphone array.
            if (res == null)
            {
                // Telco receives are asked second, so a microphone that answers for the same id
                // takes precedence over them.
                for (int i = 0; i < _TelcoReceives.Length; i++)
                {
                    res = TelcoReceives[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _TelcoTransmits.Length; i++)
                {
                    res = TelcoTransmits[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _VoipTransmits.Length; i++)
                {
                    res = VoipTransmits[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _UsbTransmits.Length; i++)
                {
                    res = UsbTransmits[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // Processing blocks are asked only after microphones and the telco, VoIP and USB
                // transmit channels found nothing. A channel that answers for the same id shadows
                // a processing block.
                for (int i = 0; i < _ProcBlocks.Length; i++)
                {
                    res = ProcBlocks[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // Faders come after processing blocks but before the USB and VoIP receive
                // channels, which are asked only in the two blocks that follow.
                for (int i = 0; i < _Faders.Length; i++)
                {
                    res = Faders[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _UsbReceives.Length; i++)
                {
                    res = UsbReceives[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _VoipReceives.Length; i++)
                {
                    res = VoipReceives[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // Outputs finish the first group of ten collections. Anything that matched earlier
                // has already made every remaining block a no-op.
                for (int i = 0; i < _Outputs.Length; i++)
                {
                    res = Outputs[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _TUsbTransmits.Length; i++)
                {
                    res = TUsbTransmits[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _TUsbReceives.Length; i++)
                {
                    res = TUsbReceives[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // Gating groups are asked only after all the individual channel collections above,
                // so a channel claiming the same id is returned instead of its group.
                for (int i = 0; i < _GatingGroups.Length; i++)
                {
                    res = GatingGroups[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _SpeakerOutputs.Length; i++)
                {
                    res = SpeakerOutputs[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _BMA2Microphones.Length; i++)
                {
                    res = BMA2Microphones[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _KBMA2Microphones.Length; i++)
                {
                    res = KBMA2Microphones[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _AuxReceive.Length; i++)
                {
                    res = AuxReceive[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _AuxTransmit.Length; i++)
                {
                    res = AuxTransmit[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // The Huddle collections are scattered through the list rather than kept together.
                // HuddleProcBlock, for instance, is asked only after Crosspoints, so moving a
                // block changes which object wins a shared id.
                for (int i = 0; i < _HuddleMicrophone.Length; i++)
                {
                    res = HuddleMicrophone[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _HuddleOutput.Length; i++)
                {
                    res = HuddleOutput[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _HuddleLineInput.Length; i++)
                {
                    res = HuddleLineInput[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _HuddleSpeakerOutput.Length; i++)
                {
                    res = HuddleSpeakerOutput[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // Crosspoints sit between the Huddle line and speaker collections and
                // HuddleProcBlock. Reordering these blocks changes the result whenever more than
                // one of them answers.
                for (int i = 0; i < _Crosspoints.Length; i++)
                {
                    res = Crosspoints[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _HuddleProcBlock.Length; i++)
                {
                    res = HuddleProcBlock[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _BMACTHMicrophones.Length; i++)
                {
                    res = BMACTHMicrophones[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _BMACTHSpeakerOutputs.Length; i++)
                {
                    res = BMACTHSpeakerOutputs[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _FVLines.Length; i++)
                {
                    res = FVLines[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // Groups are asked after the FV lines and before the analog I/O and Dante
                // collections. A Dante input that shares an id with a group never wins.
                for (int i = 0; i < _Groups.Length; i++)
                {
                    res = Groups[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _AnalogIOs.Length; i++)
                {
                    res = AnalogIOs[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // The Dante inputs and outputs are not adjacent: the HDMI, AEC and output
                // processing collections are searched between them.
                for (int i = 0; i < _DanteInputs.Length; i++)
                {
                    res = DanteInputs[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _HDMIInputs.Length; i++)
                {
                    res = HDMIInputs[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _HDMIOutputs.Length; i++)
                {
                    res = HDMIOutputs[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // AEC blocks are searched before the output processing blocks, so an AEC block
                // claiming the same id as an output processing block is the one returned.
                for (int i = 0; i < _AECBlocks.Length; i++)
                {
                    res = AECBlocks[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _OutputProcBlocks.Length; i++)
                {
                    res = OutputProcBlocks[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _ZalviroProcBlocks.Length; i++)
                {
                    res = ZalviroProcBlocks[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _DanteOutputs.Length; i++)
                {
                    res = DanteOutputs[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _StandardMicrophones.Length; i++)
                {
                    res = StandardMicrophones[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // The collection is used under its own spelling, VirturalReferences, both as the
                // field and as the property.
                for (int i = 0; i < _VirturalReferences.Length; i++)
                {
                    res = VirturalReferences[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _D20Microphones.Length; i++)
                {
                    res = D20Microphones[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _UsbExpReceives.Length; i++)
                {
                    res = UsbExpReceives[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _UsbExpTransmits.Length; i++)
                {
                    res = UsbExpTransmits[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // The T-prefixed Bluetooth collections are asked before the plain Bluetooth
                // receive and transmit ones, just as TUsbTransmits and TUsbReceives precede the
                // USB expansion collections.
                for (int i = 0; i < _TBluetoothReceives.Length; i++)
                {
                    res = TBluetoothReceives[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _TBluetoothTransmits.Length; i++)
                {
                    res = TBluetoothTransmits[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _BluetoothReceives.Length; i++)
                {
                    res = BluetoothReceives[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _BluetoothTransmits.Length; i++)
                {
                    res = BluetoothTransmits[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _BMACTMicrophones.Length; i++)
                {
                    res = BMACTMicrophones[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _BMACTSpeakers.Length; i++)
                {
                    res = BMACTSpeakers[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // Mixer blocks and component boxes come late in the order, so any channel or
                // processing object above that answers for the same id shadows them.
                for (int i = 0; i < _MixerBlocks.Length; i++)
                {
                    res = MixerBlocks[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _ComponentBoxes.Length; i++)
                {
                    res = ComponentBoxes[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _BMA360Microphones.Length; i++)
                {
                    res = BMA360Microphones[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _BMA360Speakers.Length; i++)
                {
                    res = BMA360Speakers[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _CTKBeamformingMicrophones.Length; i++)
                {
                    res = CTKBeamformingMicrophones[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _CTKSpeakerOutput.Length; i++)
                {
                    res = CTKSpeakerOutput[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // Voice lifts are asked after every microphone and speaker collection listed
                // above. They are reached only when none of those returned an object.
                for (int i = 0; i < _VoiceLifts.Length; i++)
                {
                    res = VoiceLifts[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _BMA360DanteMicrophones.Length; i++)
                {
                    res = BMA360DanteMicrophones[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _BMA360DanteSpeakers.Length; i++)
                {
                    res = BMA360DanteSpeakers[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                for (int i = 0; i < _SignalGenerators.Length; i++)
                {
                    res = SignalGenerators[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // Camera is the second-to-last collection, so a camera is returned only when all
                // 57 earlier collections failed to answer.
                for (int i = 0; i < _Camera.Length; i++)
                {
                    res = Camera[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            if (res == null)
            {
                // This is the last collection searched; after it res is returned whether or not
                // anything matched.
                for (int i = 0; i < _BMA360DAECReference.Length; i++)
                {
                    res = BMA360DAECReference[i].GetRoomObject(roomlocationid);
                    if (res != null) break;
                }
            }
            // Returns the first match in block order, or null after a full miss, so callers have
            // to handle a null result.
            return res;
        }
    }
}
