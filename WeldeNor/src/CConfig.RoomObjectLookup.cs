/*
 * Resolves a location ID to the room object that claims it. It tests the configuration itself
 * first, then asks the elements of each child collection in a fixed sequence. Each element's own
 * GetRoomObject is called with the same ID, and the first non-null answer is kept. A single local,
 * obj, carries the result from stage to stage: each stage runs only while obj is still null, and
 * each loop breaks on its first hit, so later collections are skipped once a match is found. Null
 * comes back when nothing claims the ID.
 */
using System;
using System.ComponentModel;

namespace WeldeNor
{
    public partial class CConfig : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Overrides the base lookup so the configuration answers both for itself and for
        /// everything held in its collections. The work done grows with the total number of
        /// elements. A miss is the slowest case, because every collection is walked to its end
        /// before null is returned.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            // Null here means "not found yet". Every guard below tests this, so obj must start as
            // null and become non-null only once an object claims the ID.
            CBaseObject obj = null;

            // The configuration's own ID is tested before any child. If a child reported a match
            // for the same ID, the configuration would still be the object returned.
            if (RoomLocationID.Equals(locationid))
            {
                // Once obj is set here, every guarded block below is false, so no child collection
                // is enumerated at all for this ID.
                obj = this;
            }

            // Each guard skips its whole collection once an earlier stage has matched. That makes
            // the written sequence of blocks a priority order: the first block whose collection
            // holds a claiming element decides the result.
            if (null == obj)
            {
                // An empty collection runs no iterations and leaves obj at null, so the search
                // moves straight on to the next block. Each collection field must be non-null
                // here, because foreach over a null reference throws.
                foreach (CMicrophone mic in _Microphones)
                {
                    // The result of every call is assigned on purpose. A non-matching element
                    // returns null, which keeps obj null and lets the loop go on; only a claiming
                    // element leaves obj set.
                    obj = mic.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        // Breaking stops at the first element that claims the ID. If two elements
                        // in one collection claim it, the one that comes earlier in enumeration
                        // order is returned.
                        break;
                    }
                }
            }

            if (null == obj)
            {
                // Loop variable names such as trx, ttx, bmact, group, mic and aec are reused in
                // later blocks. This is legal because each foreach variable is scoped to its own
                // loop, and the reuse does not link those loops in any way.
                foreach (CTelcoReceive trx in _TelcoReceives)
                {
                    obj = trx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CTelcoTransmit ttx in _TelcoTransmits)
                {
                    obj = ttx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CVoipTransmit htx in _VoipTransmits)
                {
                    obj = htx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                // The _UsbTransmits and _UsbReceives collections are searched at different points
                // in the sequence, with faders, processing blocks and other stages between them. A
                // transmit element's answer therefore outranks a receive element's answer for the
                // same ID.
                foreach (CKUsbTransmit ktx in _UsbTransmits)
                {
                    obj = ktx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CProcBlock spb in _ProcBlocks)
                {
                    obj = spb.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                // A worked case of the priority: if a fader and an output both returned non-null
                // for some ID, the fader is returned. _Faders is searched before _Outputs, so obj
                // is already set and the guard on the outputs block is false.
                foreach (CFader fader in _Faders)
                {
                    obj = fader.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CKUsbReceive krx in _UsbReceives)
                {
                    obj = krx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CVoipReceive hrx in _VoipReceives)
                {
                    obj = hrx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (COutput output in _Outputs)
                {
                    obj = output.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                // The _TUsbTransmits and _TUsbReceives collections have their own blocks, separate
                // from _UsbTransmits and _UsbReceives, and sit at a different place in the
                // sequence. Moving any block changes which object wins when several claim one ID.
                foreach (CUsbTransmit utx in _TUsbTransmits)
                {
                    obj = utx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CUsbReceive urx in _TUsbReceives)
                {
                    obj = urx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CGatingGroup group in _GatingGroups)
                {
                    obj = group.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CSpeakerOutput spkr in _SpeakerOutputs)
                {
                    obj = spkr.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                // _BMA2Microphones and _KBMA2Microphones are searched one after the other as
                // separate stages, so their elements are never compared against each other. An
                // element of the first simply shadows one of the second that claims the same ID.
                foreach (CBMA2Microphone bma2 in _BMA2Microphones)
                {
                    obj = bma2.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CKBMA2Microphone kbma2 in _KBMA2Microphones)
                {
                    obj = kbma2.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CAuxReceive aurx in _AuxReceive)
                {
                    obj = aurx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CAuxTransmit autx in _AuxTransmit)
                {
                    obj = autx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CHuddleMicrophone hmic in _HuddleMicrophone)
                {
                    obj = hmic.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CHuddleOutput houtput in _HuddleOutput)
                {
                    obj = houtput.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CHuddleLineInput hline in _HuddleLineInput)
                {
                    obj = hline.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CHuddleSpeakerOutput hspk in _HuddleSpeakerOutput)
                {
                    obj = hspk.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CCrosspoint crosspoint in _Crosspoints)
                {
                    obj = crosspoint.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CHuddleProcBlock hproc in _HuddleProcBlock)
                {
                    obj = hproc.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                // _BMACTHMicrophones is searched here, while _BMACTMicrophones is searched much
                // later. Both use a variable named bmact, but they are different collections with
                // different element types.
                foreach (CBMACTHMicrophone bmact in _BMACTHMicrophones)
                {
                    obj = bmact.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CBMACTHSpeakerOutput bmactspk in _BMACTHSpeakerOutputs)
                {
                    obj = bmactspk.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CFVLine fvLine in _FVLines)
                {
                    obj = fvLine.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                // This is the second group-like stage; _GatingGroups was searched earlier. For an
                // ID claimed in both, the gating group is returned and this loop never runs.
                foreach (CGroup group in _Groups)
                {
                    obj = group.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CAnalogIO analogIO in _AnalogIOs)
                {
                    obj = analogIO.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CDanteInput dInput in _DanteInputs)
                {
                    obj = dInput.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CHDMIInput hInput in _HDMIInputs)
                {
                    obj = hInput.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CHDMIOutput hOutput in _HDMIOutputs)
                {
                    obj = hOutput.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CAECBlock aec in _AECBlocks)
                {
                    obj = aec.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                // _OutputProcBlocks comes after _ProcBlocks, _HuddleProcBlock and _AECBlocks in
                // the sequence, so an output processing block is reached only if none of those
                // earlier stages claimed the ID.
                foreach (COutputProcBlock proc in _OutputProcBlocks)
                {
                    obj = proc.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CZalviroProcBlock heberproc in _ZalviroProcBlocks)
                {
                    obj = heberproc.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CDanteOutput dOutput in _DanteOutputs)
                {
                    obj = dOutput.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CStandardMicrophone stdmic in _StandardMicrophones)
                {
                    obj = stdmic.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CVirtualReference vms in _VirturalReferences)
                {
                    obj = vms.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CD20Microphone d20mic in _D20Microphones)
                {
                    obj = d20mic.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj) 
            {
                foreach (CUsbReceiveExp exrx in _UsbExpReceives)
                {
                    obj = exrx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CUsbTransmitExp extx in _UsbExpTransmits)
                {
                    obj = extx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                // Bluetooth receive and transmit each have two collections. _TBluetoothReceives
                // and _TBluetoothTransmits hold CBluetooth elements and are searched first.
                // _BluetoothReceives and _BluetoothTransmits hold CKBluetooth elements and follow.
                // Each of the four has its own guarded block.
                foreach (CBluetoothReceive trx in _TBluetoothReceives)
                {
                    obj = trx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CBluetoothTransmit ttx in _TBluetoothTransmits)
                {
                    obj = ttx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CKBluetoothReceive krx in _BluetoothReceives)
                {
                    obj = krx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CKBluetoothTransmit ktx in _BluetoothTransmits)
                {
                    obj = ktx.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CBMACTMicrophone bmact in _BMACTMicrophones)
                {
                    obj = bmact.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CBMACTSpeakerOutput bmacts in _BMACTSpeakers)
                {
                    obj = bmacts.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }
            // The remaining blocks follow the same three steps: skip if matched, ask each element,
            // stop at the first non-null answer. A new collection needs another guarded block
            // before the return, placed by the priority it should have relative to the others.
            if (null == obj)
            {
                foreach (CMixerBlock mix in _MixerBlocks)
                {
                    obj = mix.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CComponentBox box in _ComponentBoxes)
                {
                    obj = box.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CBMA360Microphone bma360 in _BMA360Microphones)
                {
                    obj = bma360.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CBMA360SpeakerOutput bma360spk in _BMA360Speakers)
                {
                    obj = bma360spk.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CCTKBeamFormingMicrophone bfmic in _CTKBeamformingMicrophones)
                {
                    obj = bfmic.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CCTKSpeakerOutput spkrspec in _CTKSpeakerOutput)
                {
                    obj = spkrspec.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CVoiceLift vlift in _VoiceLifts)
                {
                    obj = vlift.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                // Each foreach declares its element type explicitly, so C# casts every element to
                // that type as it enumerates. The declared type must match what the collection
                // actually holds, or the cast throws before GetRoomObject is reached.
                foreach (CBMA360DanteMicrophone mic in _BMA360DanteMicrophones)
                {
                    obj = mic.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CBMA360DanteSpeakerOutput mic in _BMA360DanteSpeakers)
                {
                    obj = mic.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                // These late stages are reached only after every earlier collection has been fully
                // enumerated without a match. This matters for lookups that are made often for IDs
                // held here.
                foreach (CSignalGenerator base_obj in _SignalGenerators)
                {
                    obj = base_obj.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                foreach (CCamera cam in _Camera)
                {
                    obj = cam.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            if (null == obj)
            {
                // This is the last stage. If this loop also finds nothing, or the collection is
                // empty, obj is still null when control reaches the return.
                foreach (CBMA360DAECReference aec in _BMA360DAECReference)
                {
                    obj = aec.GetRoomObject(locationid);
                    if (null != obj)
                    {
                        break;
                    }
                }
            }

            // The result is either this, the first non-null child answer in block order, or null.
            // Callers must handle null for an ID that no object claims.
            return obj;
        }
    }
}
