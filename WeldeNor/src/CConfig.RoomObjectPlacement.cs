/*
 * Places a room object under the node whose room location ID equals a given parent ID, starting
 * from this CConfig and working down a tree of configuration objects. If this node is the parent,
 * SetRoomObjectByParent appends a newly built element to the one typed array that matches the
 * object's DataType. Otherwise it offers the object to every child in every typed array, in a
 * fixed order, and stops at the first child that accepts it. Each typed array has a count field
 * that is reset to the array's length whenever the array grows or is walked. The boolean result
 * passes back up the recursion, so each caller knows whether any node below it took the object.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;

namespace WeldeNor
{
    public partial class CConfig : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns true when this node or some node below it accepted obj, and false otherwise.
        /// When RoomLocationID equals parentlocationid, the object is appended here and no child is
        /// searched. Otherwise each child collection is searched in the order below. Example:
        /// parentlocationid is the ID of one of this node's faders, and no earlier subtree holds
        /// that ID. This node fails the match, every microphone, telco receive and so on returns
        /// false, the fader's call returns true, and true is returned.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {

            // Set to true by whichever insertion block or child call takes the object. Every later
            // block tests it first, so at most one block in this method adds or forwards obj
            // successfully. Its final value is the method's return value.
            bool Exists = false;

            // Guard Clause: If the input object is null, exit immediately.

            if (obj == null)

            {
                // A null object is rejected before anything reads obj.DataType or casts null. No
                // array or count changes and no child is visited.
                return false;
            }

            // Check if the parent location matches the current object's location ID

            if (RoomLocationID.Equals(parentlocationid))
            {

                // -----------------------------------------------------------

                // PARENT MATCHED BLOCK

                // If we are here, the 'obj' is a direct child of THIS object.

                // -----------------------------------------------------------



                // -----------------------------------------------------------

                // INSERTION IF/ELSE CHAIN

                // Find the specific collection for this object and append it.

                // -----------------------------------------------------------



                if (!Exists && obj.DataType == Constants.EDataType.Microphone)

                {

                    // Array.Resize allocates an array one slot longer, copies the existing
                    // elements in order and swaps the field to the new array. For example, three
                    // microphones become a four-slot array whose index 3 stays null until the next
                    // line fills it. Length is read first, so the field must already hold an
                    // array; an empty one is fine.
                    Array.Resize<CMicrophone>(ref _Microphones, _Microphones.Length + 1);

                    // The new slot gets a fresh CMicrophone constructed from obj, not the obj
                    // reference itself, so the caller's instance is not the one stored. The cast
                    // needs obj's runtime class to be CMicrophone. If DataType disagrees with the
                    // class, an InvalidCastException is thrown after the array has already grown,
                    // which leaves the last slot null.
                    _Microphones[_Microphones.Length - 1] = new CMicrophone((CMicrophone)obj);

                    // SetRoomLocationNodes runs only after the element is stored, so it acts on
                    // the stored instance and not on obj. It receives this node's IDNode, and both
                    // flags are passed as true, as in every insertion block.
                    _Microphones[_Microphones.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    // The count mirrors the array length; in the four-slot example it becomes 4.
                    // Length is never negative, so the uint cast keeps its value.
                    _MicrophonesCount = (uint)_Microphones.Length;

                    // Marks the object as placed. Every following type check in this chain then
                    // fails at its first test, and the method returns true.
                    Exists = true;

                }

                // The same append pattern repeats for each supported DataType. Grow the matching
                // typed array by one, build a new element of that class from obj in the last slot,
                // pass it this node's IDNode, then re-sync the count field.
                if (!Exists && obj.DataType == Constants.EDataType.TelcoReceive)

                {

                    Array.Resize<CTelcoReceive>(ref _TelcoReceives, _TelcoReceives.Length + 1);

                    _TelcoReceives[_TelcoReceives.Length - 1] = new CTelcoReceive((CTelcoReceive)obj);

                    _TelcoReceives[_TelcoReceives.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _TelcoReceivesCount = (uint)_TelcoReceives.Length;

                    Exists = true;

                }

                // A TelcoTransmit object lands in _TelcoTransmits. If an object reports this
                // DataType but its class is not CTelcoTransmit, it fails at the cast inside the
                // constructor call.
                if (!Exists && obj.DataType == Constants.EDataType.TelcoTransmit)

                {

                    Array.Resize<CTelcoTransmit>(ref _TelcoTransmits, _TelcoTransmits.Length + 1);

                    _TelcoTransmits[_TelcoTransmits.Length - 1] = new CTelcoTransmit((CTelcoTransmit)obj);

                    _TelcoTransmits[_TelcoTransmits.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _TelcoTransmitsCount = (uint)_TelcoTransmits.Length;

                    Exists = true;

                }

                // The checks run in order. Because of the !Exists guard, only the first block
                // whose DataType equals obj.DataType does any work, and every block after it is
                // skipped.
                if (!Exists && obj.DataType == Constants.EDataType.VoipTransmit)

                {

                    Array.Resize<CVoipTransmit>(ref _VoipTransmits, _VoipTransmits.Length + 1);

                    _VoipTransmits[_VoipTransmits.Length - 1] = new CVoipTransmit((CVoipTransmit)obj);

                    _VoipTransmits[_VoipTransmits.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _VoipTransmitsCount = (uint)_VoipTransmits.Length;

                    Exists = true;

                }

                // KUsbTransmit objects are stored as CKUsbTransmit in the field named
                // _UsbTransmits. The CUsbTransmit class further down has its own array,
                // _TUsbTransmits, so the two types never share storage.
                if (!Exists && obj.DataType == Constants.EDataType.KUsbTransmit)

                {

                    Array.Resize<CKUsbTransmit>(ref _UsbTransmits, _UsbTransmits.Length + 1);

                    _UsbTransmits[_UsbTransmits.Length - 1] = new CKUsbTransmit((CKUsbTransmit)obj);

                    _UsbTransmits[_UsbTransmits.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _UsbTransmitsCount = (uint)_UsbTransmits.Length;

                    Exists = true;

                }

                // When an array grows, existing elements keep their indices. An index previously
                // taken from _ProcBlocks still points at the same block after this append, but it
                // now points into the new array.
                if (!Exists && obj.DataType == Constants.EDataType.ProcBlock)

                {

                    Array.Resize<CProcBlock>(ref _ProcBlocks, _ProcBlocks.Length + 1);

                    _ProcBlocks[_ProcBlocks.Length - 1] = new CProcBlock((CProcBlock)obj);

                    _ProcBlocks[_ProcBlocks.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _ProcBlocksCount = (uint)_ProcBlocks.Length;

                    Exists = true;

                }

                // Each append copies the whole current array through Array.Resize. Adding n faders
                // one at a time therefore copies 0 + 1 + ... + (n - 1) elements; for n = 5 that is
                // 10 copies.
                if (!Exists && obj.DataType == Constants.EDataType.Fader)

                {

                    Array.Resize<CFader>(ref _Faders, _Faders.Length + 1);

                    _Faders[_Faders.Length - 1] = new CFader((CFader)obj);

                    _Faders[_Faders.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _FadersCount = (uint)_Faders.Length;

                    Exists = true;

                }

                // KUsbReceive uses the CKUsbReceive class and the field _UsbReceives. This is
                // separate from the CUsbReceive elements kept in _TUsbReceives further down.
                if (!Exists && obj.DataType == Constants.EDataType.KUsbReceive)

                {

                    Array.Resize<CKUsbReceive>(ref _UsbReceives, _UsbReceives.Length + 1);

                    _UsbReceives[_UsbReceives.Length - 1] = new CKUsbReceive((CKUsbReceive)obj);

                    _UsbReceives[_UsbReceives.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _UsbReceivesCount = (uint)_UsbReceives.Length;

                    Exists = true;

                }

                // The new voip receive always takes index Length - 1, evaluated after the resize.
                // With an empty array that index is 0, and _VoipReceivesCount becomes 1.
                if (!Exists && obj.DataType == Constants.EDataType.VoipReceive)

                {

                    Array.Resize<CVoipReceive>(ref _VoipReceives, _VoipReceives.Length + 1);

                    _VoipReceives[_VoipReceives.Length - 1] = new CVoipReceive((CVoipReceive)obj);

                    _VoipReceives[_VoipReceives.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _VoipReceivesCount = (uint)_VoipReceives.Length;

                    Exists = true;

                }

                // An Output object is stored as a new COutput. The search branch later visits that
                // stored instance when it walks _Outputs, not the instance the caller passed.
                if (!Exists && obj.DataType == Constants.EDataType.Output)

                {

                    Array.Resize<COutput>(ref _Outputs, _Outputs.Length + 1);

                    _Outputs[_Outputs.Length - 1] = new COutput((COutput)obj);

                    _Outputs[_Outputs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _OutputsCount = (uint)_Outputs.Length;

                    Exists = true;

                }

                // UsbTransmit pairs with the class CUsbTransmit, the field _TUsbTransmits and the
                // count _TUsbTransmitsCount.
                if (!Exists && obj.DataType == Constants.EDataType.UsbTransmit)

                {

                    Array.Resize<CUsbTransmit>(ref _TUsbTransmits, _TUsbTransmits.Length + 1);

                    _TUsbTransmits[_TUsbTransmits.Length - 1] = new CUsbTransmit((CUsbTransmit)obj);

                    _TUsbTransmits[_TUsbTransmits.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _TUsbTransmitsCount = (uint)_TUsbTransmits.Length;

                    Exists = true;

                }

                // UsbReceive pairs with CUsbReceive and _TUsbReceives. If this block and the
                // KUsbReceive block were crossed, the cast would fail, because each array holds
                // only its own class.
                if (!Exists && obj.DataType == Constants.EDataType.UsbReceive)

                {

                    Array.Resize<CUsbReceive>(ref _TUsbReceives, _TUsbReceives.Length + 1);

                    _TUsbReceives[_TUsbReceives.Length - 1] = new CUsbReceive((CUsbReceive)obj);

                    _TUsbReceives[_TUsbReceives.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _TUsbReceivesCount = (uint)_TUsbReceives.Length;

                    Exists = true;

                }

                // Gating groups follow the same steps. The stored group receives
                // RoomLocationID.IDNode from this node as its argument, not a value taken from
                // obj.
                if (!Exists && obj.DataType == Constants.EDataType.GatingGroup)

                {

                    Array.Resize<CGatingGroup>(ref _GatingGroups, _GatingGroups.Length + 1);

                    _GatingGroups[_GatingGroups.Length - 1] = new CGatingGroup((CGatingGroup)obj);

                    _GatingGroups[_GatingGroups.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _GatingGroupsCount = (uint)_GatingGroups.Length;

                    Exists = true;

                }

                // A SpeakerOutput object is appended to _SpeakerOutputs, and _SpeakerOutputsCount
                // becomes the new length.
                if (!Exists && obj.DataType == Constants.EDataType.SpeakerOutput)

                {

                    Array.Resize<CSpeakerOutput>(ref _SpeakerOutputs, _SpeakerOutputs.Length + 1);

                    _SpeakerOutputs[_SpeakerOutputs.Length - 1] = new CSpeakerOutput((CSpeakerOutput)obj);

                    _SpeakerOutputs[_SpeakerOutputs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _SpeakerOutputsCount = (uint)_SpeakerOutputs.Length;

                    Exists = true;

                }

                // BMA2Microphone and KBMA2Microphone are separate DataType values with separate
                // classes and arrays. Each is matched and stored in its own block.
                if (!Exists && obj.DataType == Constants.EDataType.BMA2Microphone)

                {

                    Array.Resize<CBMA2Microphone>(ref _BMA2Microphones, _BMA2Microphones.Length + 1);

                    _BMA2Microphones[_BMA2Microphones.Length - 1] = new CBMA2Microphone((CBMA2Microphone)obj);

                    _BMA2Microphones[_BMA2Microphones.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _BMA2MicrophonesCount = (uint)_BMA2Microphones.Length;

                    Exists = true;

                }

                // Whatever value _KBMA2MicrophonesCount held before, it is overwritten with the
                // array length right after the resize. It is never incremented on its own.
                if (!Exists && obj.DataType == Constants.EDataType.KBMA2Microphone)

                {

                    Array.Resize<CKBMA2Microphone>(ref _KBMA2Microphones, _KBMA2Microphones.Length + 1);

                    _KBMA2Microphones[_KBMA2Microphones.Length - 1] = new CKBMA2Microphone((CKBMA2Microphone)obj);

                    _KBMA2Microphones[_KBMA2Microphones.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _KBMA2MicrophonesCount = (uint)_KBMA2Microphones.Length;

                    Exists = true;

                }

                // The field _AuxReceive has a singular name, but it is an array like the others.
                // It grows by one for each accepted CAuxReceive.
                if (!Exists && obj.DataType == Constants.EDataType.AuxReceive)

                {

                    Array.Resize<CAuxReceive>(ref _AuxReceive, _AuxReceive.Length + 1);

                    _AuxReceive[_AuxReceive.Length - 1] = new CAuxReceive((CAuxReceive)obj);

                    _AuxReceive[_AuxReceive.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _AuxReceiveCount = (uint)_AuxReceive.Length;

                    Exists = true;

                }

                // _AuxTransmitCount is likewise taken from _AuxTransmit.Length after the element
                // is stored, so the count and the array agree when the block ends.
                if (!Exists && obj.DataType == Constants.EDataType.AuxTransmit)

                {

                    Array.Resize<CAuxTransmit>(ref _AuxTransmit, _AuxTransmit.Length + 1);

                    _AuxTransmit[_AuxTransmit.Length - 1] = new CAuxTransmit((CAuxTransmit)obj);

                    _AuxTransmit[_AuxTransmit.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _AuxTransmitCount = (uint)_AuxTransmit.Length;

                    Exists = true;

                }

                // The Huddle types (microphone, output, line input, speaker output and proc block)
                // each have their own array. This block fills _HuddleMicrophone with
                // CHuddleMicrophone elements.
                if (!Exists && obj.DataType == Constants.EDataType.HuddleMicrophone)

                {

                    Array.Resize<CHuddleMicrophone>(ref _HuddleMicrophone, _HuddleMicrophone.Length + 1);

                    _HuddleMicrophone[_HuddleMicrophone.Length - 1] = new CHuddleMicrophone((CHuddleMicrophone)obj);

                    _HuddleMicrophone[_HuddleMicrophone.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _HuddleMicrophoneCount = (uint)_HuddleMicrophone.Length;

                    Exists = true;

                }

                // A HuddleOutput object goes to _HuddleOutput. Like the other Huddle fields, the
                // name is singular even though it holds many elements.
                if (!Exists && obj.DataType == Constants.EDataType.HuddleOutput)

                {

                    Array.Resize<CHuddleOutput>(ref _HuddleOutput, _HuddleOutput.Length + 1);

                    _HuddleOutput[_HuddleOutput.Length - 1] = new CHuddleOutput((CHuddleOutput)obj);

                    _HuddleOutput[_HuddleOutput.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _HuddleOutputCount = (uint)_HuddleOutput.Length;

                    Exists = true;

                }

                // A HuddleLineInput object is appended to _HuddleLineInput, and
                // _HuddleLineInputCount is set to the new length.
                if (!Exists && obj.DataType == Constants.EDataType.HuddleLineInput)

                {

                    Array.Resize<CHuddleLineInput>(ref _HuddleLineInput, _HuddleLineInput.Length + 1);

                    _HuddleLineInput[_HuddleLineInput.Length - 1] = new CHuddleLineInput((CHuddleLineInput)obj);

                    _HuddleLineInput[_HuddleLineInput.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _HuddleLineInputCount = (uint)_HuddleLineInput.Length;

                    Exists = true;

                }

                // A HuddleSpeakerOutput object is appended to _HuddleSpeakerOutput. Its
                // constructor call needs obj to really be a CHuddleSpeakerOutput.
                if (!Exists && obj.DataType == Constants.EDataType.HuddleSpeakerOutput)

                {

                    Array.Resize<CHuddleSpeakerOutput>(ref _HuddleSpeakerOutput, _HuddleSpeakerOutput.Length + 1);

                    _HuddleSpeakerOutput[_HuddleSpeakerOutput.Length - 1] = new CHuddleSpeakerOutput((CHuddleSpeakerOutput)obj);

                    _HuddleSpeakerOutput[_HuddleSpeakerOutput.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _HuddleSpeakerOutputCount = (uint)_HuddleSpeakerOutput.Length;

                    Exists = true;

                }

                // Crosspoints are appended here like the device types. The search branch also
                // calls SetRoomObjectByParent on each crosspoint, so a crosspoint can itself be
                // the parent in a later call.
                if (!Exists && obj.DataType == Constants.EDataType.Crosspoint)

                {

                    Array.Resize<CCrosspoint>(ref _Crosspoints, _Crosspoints.Length + 1);

                    _Crosspoints[_Crosspoints.Length - 1] = new CCrosspoint((CCrosspoint)obj);

                    _Crosspoints[_Crosspoints.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _CrosspointsCount = (uint)_Crosspoints.Length;

                    Exists = true;

                }

                // A HuddleProcBlock object is stored in _HuddleProcBlock, which gets a new last
                // slot and a matching count.
                if (!Exists && obj.DataType == Constants.EDataType.HuddleProcBlock)

                {

                    Array.Resize<CHuddleProcBlock>(ref _HuddleProcBlock, _HuddleProcBlock.Length + 1);

                    _HuddleProcBlock[_HuddleProcBlock.Length - 1] = new CHuddleProcBlock((CHuddleProcBlock)obj);

                    _HuddleProcBlock[_HuddleProcBlock.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _HuddleProcBlockCount = (uint)_HuddleProcBlock.Length;

                    Exists = true;

                }

                // A BMACTHMicrophone object goes to _BMACTHMicrophones. Its paired speaker type is
                // handled in the next block with its own array.
                if (!Exists && obj.DataType == Constants.EDataType.BMACTHMicrophone)

                {

                    Array.Resize<CBMACTHMicrophone>(ref _BMACTHMicrophones, _BMACTHMicrophones.Length + 1);

                    _BMACTHMicrophones[_BMACTHMicrophones.Length - 1] = new CBMACTHMicrophone((CBMACTHMicrophone)obj);

                    _BMACTHMicrophones[_BMACTHMicrophones.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _BMACTHMicrophonesCount = (uint)_BMACTHMicrophones.Length;

                    Exists = true;

                }

                // A BMACTHSpeakerOutput object is appended to _BMACTHSpeakerOutputs, and
                // _BMACTHSpeakerOutputsCount follows the new length.
                if (!Exists && obj.DataType == Constants.EDataType.BMACTHSpeakerOutput)

                {

                    Array.Resize<CBMACTHSpeakerOutput>(ref _BMACTHSpeakerOutputs, _BMACTHSpeakerOutputs.Length + 1);

                    _BMACTHSpeakerOutputs[_BMACTHSpeakerOutputs.Length - 1] = new CBMACTHSpeakerOutput((CBMACTHSpeakerOutput)obj);

                    _BMACTHSpeakerOutputs[_BMACTHSpeakerOutputs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _BMACTHSpeakerOutputsCount = (uint)_BMACTHSpeakerOutputs.Length;

                    Exists = true;

                }

                // An FVLine object is stored as a new CFVLine at the end of _FVLines.
                if (!Exists && obj.DataType == Constants.EDataType.FVLine)

                {

                    Array.Resize<CFVLine>(ref _FVLines, _FVLines.Length + 1);

                    _FVLines[_FVLines.Length - 1] = new CFVLine((CFVLine)obj);

                    _FVLines[_FVLines.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _FVLinesCount = (uint)_FVLines.Length;

                    Exists = true;

                }

                // A Group object is stored as a new CGroup in _Groups. If obj.DataType is a value
                // none of these blocks lists, every check fails and Exists stays false. The method
                // then returns false even though the parent ID matched, and no array changes.
                if (!Exists && obj.DataType == Constants.EDataType.Group)

                {

                    Array.Resize<CGroup>(ref _Groups, _Groups.Length + 1);

                    _Groups[_Groups.Length - 1] = new CGroup((CGroup)obj);

                    _Groups[_Groups.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _GroupsCount = (uint)_Groups.Length;

                    Exists = true;

                }

                // An AnalogIO object is appended to _AnalogIOs. The array grows by exactly one
                // slot per accepted object.
                if (!Exists && obj.DataType == Constants.EDataType.AnalogIO)

                {

                    Array.Resize<CAnalogIO>(ref _AnalogIOs, _AnalogIOs.Length + 1);

                    _AnalogIOs[_AnalogIOs.Length - 1] = new CAnalogIO((CAnalogIO)obj);

                    _AnalogIOs[_AnalogIOs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _AnalogIOsCount = (uint)_AnalogIOs.Length;

                    Exists = true;

                }

                // A DanteInput object is placed at the end of _DanteInputs; its output counterpart
                // is matched further down.
                if (!Exists && obj.DataType == Constants.EDataType.DanteInput)

                {

                    Array.Resize<CDanteInput>(ref _DanteInputs, _DanteInputs.Length + 1);

                    _DanteInputs[_DanteInputs.Length - 1] = new CDanteInput((CDanteInput)obj);

                    _DanteInputs[_DanteInputs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _DanteInputsCount = (uint)_DanteInputs.Length;

                    Exists = true;

                }

                // An HDMIInput object is stored in _HDMIInputs, and _HDMIInputsCount is then reset
                // from the array length.
                if (!Exists && obj.DataType == Constants.EDataType.HDMIInput)

                {

                    Array.Resize<CHDMIInput>(ref _HDMIInputs, _HDMIInputs.Length + 1);

                    _HDMIInputs[_HDMIInputs.Length - 1] = new CHDMIInput((CHDMIInput)obj);

                    _HDMIInputs[_HDMIInputs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _HDMIInputsCount = (uint)_HDMIInputs.Length;

                    Exists = true;

                }

                // An HDMIOutput object is appended to _HDMIOutputs using the same resize,
                // construct, bind and count steps.
                if (!Exists && obj.DataType == Constants.EDataType.HDMIOutput)

                {

                    Array.Resize<CHDMIOutput>(ref _HDMIOutputs, _HDMIOutputs.Length + 1);

                    _HDMIOutputs[_HDMIOutputs.Length - 1] = new CHDMIOutput((CHDMIOutput)obj);

                    _HDMIOutputs[_HDMIOutputs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _HDMIOutputsCount = (uint)_HDMIOutputs.Length;

                    Exists = true;

                }

                // An AECBlock object is placed in _AECBlocks as a new CAECBlock built from obj.
                if (!Exists && obj.DataType == Constants.EDataType.AECBlock)

                {

                    Array.Resize<CAECBlock>(ref _AECBlocks, _AECBlocks.Length + 1);

                    _AECBlocks[_AECBlocks.Length - 1] = new CAECBlock((CAECBlock)obj);

                    _AECBlocks[_AECBlocks.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _AECBlocksCount = (uint)_AECBlocks.Length;

                    Exists = true;

                }

                // An OutputProcBlock object goes to _OutputProcBlocks. This array is kept apart
                // from _ProcBlocks and _HuddleProcBlock.
                if (!Exists && obj.DataType == Constants.EDataType.OutputProcBlock)

                {

                    Array.Resize<COutputProcBlock>(ref _OutputProcBlocks, _OutputProcBlocks.Length + 1);

                    _OutputProcBlocks[_OutputProcBlocks.Length - 1] = new COutputProcBlock((COutputProcBlock)obj);

                    _OutputProcBlocks[_OutputProcBlocks.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _OutputProcBlocksCount = (uint)_OutputProcBlocks.Length;

                    Exists = true;

                }

                // A ZalviroProcBlock object is appended to _ZalviroProcBlocks, and its count
                // follows the array length.
                if (!Exists && obj.DataType == Constants.EDataType.ZalviroProcBlock)

                {

                    Array.Resize<CZalviroProcBlock>(ref _ZalviroProcBlocks, _ZalviroProcBlocks.Length + 1);

                    _ZalviroProcBlocks[_ZalviroProcBlocks.Length - 1] = new CZalviroProcBlock((CZalviroProcBlock)obj);

                    _ZalviroProcBlocks[_ZalviroProcBlocks.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _ZalviroProcBlocksCount = (uint)_ZalviroProcBlocks.Length;

                    Exists = true;

                }

                // A DanteOutput object is appended to _DanteOutputs.
                if (!Exists && obj.DataType == Constants.EDataType.DanteOutput)

                {

                    Array.Resize<CDanteOutput>(ref _DanteOutputs, _DanteOutputs.Length + 1);

                    _DanteOutputs[_DanteOutputs.Length - 1] = new CDanteOutput((CDanteOutput)obj);

                    _DanteOutputs[_DanteOutputs.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _DanteOutputsCount = (uint)_DanteOutputs.Length;

                    Exists = true;

                }

                // A StandardMicrophone object is stored in _StandardMicrophones. Each microphone
                // type has its own array, so a CStandardMicrophone never sits in _Microphones.
                if (!Exists && obj.DataType == Constants.EDataType.StandardMicrophone)

                {

                    Array.Resize<CStandardMicrophone>(ref _StandardMicrophones, _StandardMicrophones.Length + 1);

                    _StandardMicrophones[_StandardMicrophones.Length - 1] = new CStandardMicrophone((CStandardMicrophone)obj);

                    _StandardMicrophones[_StandardMicrophones.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _StandardMicrophonesCount = (uint)_StandardMicrophones.Length;

                    Exists = true;

                }

                // VirtualReference objects are stored in the field spelled _VirturalReferences,
                // with _VirturalReferencesCount as its count. Any change here must use those exact
                // names.
                if (!Exists && obj.DataType == Constants.EDataType.VirtualReference)

                {

                    Array.Resize<CVirtualReference>(ref _VirturalReferences, _VirturalReferences.Length + 1);

                    _VirturalReferences[_VirturalReferences.Length - 1] = new CVirtualReference((CVirtualReference)obj);

                    _VirturalReferences[_VirturalReferences.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _VirturalReferencesCount = (uint)_VirturalReferences.Length;

                    Exists = true;

                }

                // A D20Microphone object is appended to _D20Microphones as a new CD20Microphone.
                if (!Exists && obj.DataType == Constants.EDataType.D20Microphone)

                {

                    Array.Resize<CD20Microphone>(ref _D20Microphones, _D20Microphones.Length + 1);

                    _D20Microphones[_D20Microphones.Length - 1] = new CD20Microphone((CD20Microphone)obj);

                    _D20Microphones[_D20Microphones.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _D20MicrophonesCount = (uint)_D20Microphones.Length;

                    Exists = true;

                }

                // UsbReceiveExp maps to the class CUsbReceiveExp and the field _UsbExpReceives.
                // The word order differs between the class name and the field name.
                if (!Exists && obj.DataType == Constants.EDataType.UsbReceiveExp)

                {

                    Array.Resize<CUsbReceiveExp>(ref _UsbExpReceives, _UsbExpReceives.Length + 1);

                    _UsbExpReceives[_UsbExpReceives.Length - 1] = new CUsbReceiveExp((CUsbReceiveExp)obj);

                    _UsbExpReceives[_UsbExpReceives.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _UsbExpReceivesCount = (uint)_UsbExpReceives.Length;

                    Exists = true;

                }

                // UsbTransmitExp maps to CUsbTransmitExp in _UsbExpTransmits, with
                // _UsbExpTransmitsCount kept equal to its length.
                if (!Exists && obj.DataType == Constants.EDataType.UsbTransmitExp)

                {

                    Array.Resize<CUsbTransmitExp>(ref _UsbExpTransmits, _UsbExpTransmits.Length + 1);

                    _UsbExpTransmits[_UsbExpTransmits.Length - 1] = new CUsbTransmitExp((CUsbTransmitExp)obj);

                    _UsbExpTransmits[_UsbExpTransmits.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _UsbExpTransmitsCount = (uint)_UsbExpTransmits.Length;

                    Exists = true;

                }

                // BluetoothReceive uses CBluetoothReceive in _TBluetoothReceives.
                // KBluetoothReceive, further down, uses CKBluetoothReceive in _BluetoothReceives.
                if (!Exists && obj.DataType == Constants.EDataType.BluetoothReceive)

                {

                    Array.Resize<CBluetoothReceive>(ref _TBluetoothReceives, _TBluetoothReceives.Length + 1);

                    _TBluetoothReceives[_TBluetoothReceives.Length - 1] = new CBluetoothReceive((CBluetoothReceive)obj);

                    _TBluetoothReceives[_TBluetoothReceives.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _TBluetoothReceivesCount = (uint)_TBluetoothReceives.Length;

                    Exists = true;

                }

                // BluetoothTransmit uses CBluetoothTransmit in _TBluetoothTransmits, following the
                // same T-prefixed field naming as the receive side.
                if (!Exists && obj.DataType == Constants.EDataType.BluetoothTransmit)

                {

                    Array.Resize<CBluetoothTransmit>(ref _TBluetoothTransmits, _TBluetoothTransmits.Length + 1);

                    _TBluetoothTransmits[_TBluetoothTransmits.Length - 1] = new CBluetoothTransmit((CBluetoothTransmit)obj);

                    _TBluetoothTransmits[_TBluetoothTransmits.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _TBluetoothTransmitsCount = (uint)_TBluetoothTransmits.Length;

                    Exists = true;

                }

                // KBluetoothReceive objects go into the unprefixed _BluetoothReceives array as
                // CKBluetoothReceive.
                if (!Exists && obj.DataType == Constants.EDataType.KBluetoothReceive)

                {

                    Array.Resize<CKBluetoothReceive>(ref _BluetoothReceives, _BluetoothReceives.Length + 1);

                    _BluetoothReceives[_BluetoothReceives.Length - 1] = new CKBluetoothReceive((CKBluetoothReceive)obj);

                    _BluetoothReceives[_BluetoothReceives.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _BluetoothReceivesCount = (uint)_BluetoothReceives.Length;

                    Exists = true;

                }

                // KBluetoothTransmit objects go into _BluetoothTransmits as CKBluetoothTransmit.
                if (!Exists && obj.DataType == Constants.EDataType.KBluetoothTransmit)

                {

                    Array.Resize<CKBluetoothTransmit>(ref _BluetoothTransmits, _BluetoothTransmits.Length + 1);

                    _BluetoothTransmits[_BluetoothTransmits.Length - 1] = new CKBluetoothTransmit((CKBluetoothTransmit)obj);

                    _BluetoothTransmits[_BluetoothTransmits.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _BluetoothTransmitsCount = (uint)_BluetoothTransmits.Length;

                    Exists = true;

                }

                // A BMACTMicrophone object is appended to _BMACTMicrophones. This is a different
                // array from the BMACTH microphone array above.
                if (!Exists && obj.DataType == Constants.EDataType.BMACTMicrophone)

                {

                    Array.Resize<CBMACTMicrophone>(ref _BMACTMicrophones, _BMACTMicrophones.Length + 1);

                    _BMACTMicrophones[_BMACTMicrophones.Length - 1] = new CBMACTMicrophone((CBMACTMicrophone)obj);

                    _BMACTMicrophones[_BMACTMicrophones.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _BMACTMicrophonesCount = (uint)_BMACTMicrophones.Length;

                    Exists = true;

                }

                // BMACTSpeakerOutput objects are kept in the field _BMACTSpeakers, whose name
                // differs from the type name.
                if (!Exists && obj.DataType == Constants.EDataType.BMACTSpeakerOutput)

                {

                    Array.Resize<CBMACTSpeakerOutput>(ref _BMACTSpeakers, _BMACTSpeakers.Length + 1);

                    _BMACTSpeakers[_BMACTSpeakers.Length - 1] = new CBMACTSpeakerOutput((CBMACTSpeakerOutput)obj);

                    _BMACTSpeakers[_BMACTSpeakers.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _BMACTSpeakersCount = (uint)_BMACTSpeakers.Length;

                    Exists = true;

                }

                // A MixerBlock object is stored as a new CMixerBlock at the end of _MixerBlocks.
                if (!Exists && obj.DataType == Constants.EDataType.MixerBlock)

                {

                    Array.Resize<CMixerBlock>(ref _MixerBlocks, _MixerBlocks.Length + 1);

                    _MixerBlocks[_MixerBlocks.Length - 1] = new CMixerBlock((CMixerBlock)obj);

                    _MixerBlocks[_MixerBlocks.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _MixerBlocksCount = (uint)_MixerBlocks.Length;

                    Exists = true;

                }

                // A ComponentBox object is appended to _ComponentBoxes. Component boxes are also
                // searched as possible parents in the branch below.
                if (!Exists && obj.DataType == Constants.EDataType.ComponentBox)

                {

                    Array.Resize<CComponentBox>(ref _ComponentBoxes, _ComponentBoxes.Length + 1);

                    _ComponentBoxes[_ComponentBoxes.Length - 1] = new CComponentBox((CComponentBox)obj);

                    _ComponentBoxes[_ComponentBoxes.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _ComponentBoxesCount = (uint)_ComponentBoxes.Length;

                    Exists = true;

                }

                // A BMA360Microphone object is placed in _BMA360Microphones. The Dante variant of
                // this type has its own block and array further down.
                if (!Exists && obj.DataType == Constants.EDataType.BMA360Microphone)

                {

                    Array.Resize<CBMA360Microphone>(ref _BMA360Microphones, _BMA360Microphones.Length + 1);

                    _BMA360Microphones[_BMA360Microphones.Length - 1] = new CBMA360Microphone((CBMA360Microphone)obj);

                    _BMA360Microphones[_BMA360Microphones.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _BMA360MicrophonesCount = (uint)_BMA360Microphones.Length;

                    Exists = true;

                }

                // BMA360SpeakerOutput objects are stored in _BMA360Speakers, and
                // _BMA360SpeakersCount tracks that array.
                if (!Exists && obj.DataType == Constants.EDataType.BMA360SpeakerOutput)

                {

                    Array.Resize<CBMA360SpeakerOutput>(ref _BMA360Speakers, _BMA360Speakers.Length + 1);

                    _BMA360Speakers[_BMA360Speakers.Length - 1] = new CBMA360SpeakerOutput((CBMA360SpeakerOutput)obj);

                    _BMA360Speakers[_BMA360Speakers.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _BMA360SpeakersCount = (uint)_BMA360Speakers.Length;

                    Exists = true;

                }

                // CTKBeamFormingMicrophone objects go to _CTKBeamformingMicrophones. The field
                // spells Beamforming with a lowercase f, unlike the class.
                if (!Exists && obj.DataType == Constants.EDataType.CTKBeamFormingMicrophone)

                {

                    Array.Resize<CCTKBeamFormingMicrophone>(ref _CTKBeamformingMicrophones, _CTKBeamformingMicrophones.Length + 1);

                    _CTKBeamformingMicrophones[_CTKBeamformingMicrophones.Length - 1] = new CCTKBeamFormingMicrophone((CCTKBeamFormingMicrophone)obj);

                    _CTKBeamformingMicrophones[_CTKBeamformingMicrophones.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _CTKBeamformingMicrophonesCount = (uint)_CTKBeamformingMicrophones.Length;

                    Exists = true;

                }

                // A CTKSpeakerOutput object is appended to the singular-named array
                // _CTKSpeakerOutput.
                if (!Exists && obj.DataType == Constants.EDataType.CTKSpeakerOutput)

                {

                    Array.Resize<CCTKSpeakerOutput>(ref _CTKSpeakerOutput, _CTKSpeakerOutput.Length + 1);

                    _CTKSpeakerOutput[_CTKSpeakerOutput.Length - 1] = new CCTKSpeakerOutput((CCTKSpeakerOutput)obj);

                    _CTKSpeakerOutput[_CTKSpeakerOutput.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _CTKSpeakerOutputCount = (uint)_CTKSpeakerOutput.Length;

                    Exists = true;

                }

                // A VoiceLift object is stored in _VoiceLifts, with its count refreshed from
                // Length.
                if (!Exists && obj.DataType == Constants.EDataType.VoiceLift)

                {

                    Array.Resize<CVoiceLift>(ref _VoiceLifts, _VoiceLifts.Length + 1);

                    _VoiceLifts[_VoiceLifts.Length - 1] = new CVoiceLift((CVoiceLift)obj);

                    _VoiceLifts[_VoiceLifts.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _VoiceLiftsCount = (uint)_VoiceLifts.Length;

                    Exists = true;

                }
                // BMA360DanteMicrophone objects get their own array, _BMA360DanteMicrophones,
                // separate from _BMA360Microphones.
                if (!Exists && obj.DataType == Constants.EDataType.BMA360DanteMicrophone)

                {

                    Array.Resize<CBMA360DanteMicrophone>(ref _BMA360DanteMicrophones, _BMA360DanteMicrophones.Length + 1);

                    _BMA360DanteMicrophones[_BMA360DanteMicrophones.Length - 1] = new CBMA360DanteMicrophone((CBMA360DanteMicrophone)obj);

                    _BMA360DanteMicrophones[_BMA360DanteMicrophones.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _BMA360DanteMicrophonesCount = (uint)_BMA360DanteMicrophones.Length;

                    Exists = true;

                }
                // BMA360DanteSpeakerOutput objects are stored in _BMA360DanteSpeakers.
                if (!Exists && obj.DataType == Constants.EDataType.BMA360DanteSpeakerOutput)

                {

                    Array.Resize<CBMA360DanteSpeakerOutput>(ref _BMA360DanteSpeakers, _BMA360DanteSpeakers.Length + 1);

                    _BMA360DanteSpeakers[_BMA360DanteSpeakers.Length - 1] = new CBMA360DanteSpeakerOutput((CBMA360DanteSpeakerOutput)obj);

                    _BMA360DanteSpeakers[_BMA360DanteSpeakers.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _BMA360DanteSpeakersCount = (uint)_BMA360DanteSpeakers.Length;

                    Exists = true;

                }
                // A SignalGenerator object is appended to _SignalGenerators using the same four
                // steps.
                if (!Exists && obj.DataType == Constants.EDataType.SignalGenerator)

                {

                    Array.Resize<CSignalGenerator>(ref _SignalGenerators, _SignalGenerators.Length + 1);

                    _SignalGenerators[_SignalGenerators.Length - 1] = new CSignalGenerator((CSignalGenerator)obj);

                    _SignalGenerators[_SignalGenerators.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _SignalGeneratorsCount = (uint)_SignalGenerators.Length;

                    Exists = true;

                }
                // A Camera object goes to the array field _Camera, whose count is _CameraCount.
                if (!Exists && obj.DataType == Constants.EDataType.Camera)

                {

                    Array.Resize<CCamera>(ref _Camera, _Camera.Length + 1);

                    _Camera[_Camera.Length - 1] = new CCamera((CCamera)obj);

                    _Camera[_Camera.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _CameraCount = (uint)_Camera.Length;

                    Exists = true;

                }

                // This is the last type in the chain. If obj has not matched by this point, Exists
                // is still false after this block, and false is returned with every array
                // untouched.
                if (!Exists && obj.DataType == Constants.EDataType.BMA360DAECReference)

                {

                    Array.Resize<CBMA360DAECReference>(ref _BMA360DAECReference, _BMA360DAECReference.Length + 1);

                    _BMA360DAECReference[_BMA360DAECReference.Length - 1] = new CBMA360DAECReference((CBMA360DAECReference)obj);

                    _BMA360DAECReference[_BMA360DAECReference.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);

                    _BMA360DAECReferenceCount = (uint)_BMA360DAECReference.Length;

                    Exists = true;

                }
            }

            else

            {

                // -----------------------------------------------------------
                // RECURSIVE SEARCH IF/ELSE CHAIN
                // Check each array. If the parent was found previously, skip.
                // Otherwise, try to insert the object into the sub-element. // -----------------------------------------------------------
                if (!Exists)
                {
                    // Children are searched depth first. The first microphone tries to place obj
                    // in its own subtree before the second one is asked, and the search moves to
                    // the next collection only when every microphone declines. This branch visits
                    // collections in the same order as the insertion chain lists their types. An
                    // empty array skips its loop, but a field holding null would throw at the
                    // foreach.
                    foreach (CMicrophone microphone in _Microphones)
                    {
                        // Exists is overwritten on every pass, so a false from an earlier child
                        // does not carry over; only a true ends the loop. obj is forwarded
                        // unchanged, and this node builds nothing in the search branch.
                        Exists = microphone.SetRoomObjectByParent(parentlocationid, obj);
                        // The count is re-synced with the array's current length after each child
                        // call, whether or not that child took obj. With an empty array the loop
                        // body never runs, so the count is not touched.
                        _MicrophonesCount = (uint)_Microphones.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            // Breaking here leaves later microphones unvisited, and the !Exists
                            // guards skip every remaining collection. The object therefore goes to
                            // the first subtree in this order that accepts it.
                            break;
                        }
                    }
                }

                // The order of these blocks fixes the search order. If the same parent ID could be
                // reached through two collections, the one listed earlier would win. For example,
                // a match under a telco receive means no telco transmit is ever asked.
                if (!Exists)
                {
                    foreach (CTelcoReceive telcoreceive in _TelcoReceives)
                    {
                        Exists = telcoreceive.SetRoomObjectByParent(parentlocationid, obj);
                        _TelcoReceivesCount = (uint)_TelcoReceives.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Reached only when no microphone or telco receive subtree accepted obj. Each
                // telco transmit receives the same parentlocationid and obj.
                if (!Exists)
                {
                    foreach (CTelcoTransmit telcotransmit in _TelcoTransmits)
                    {
                        Exists = telcotransmit.SetRoomObjectByParent(parentlocationid, obj);
                        _TelcoTransmitsCount = (uint)_TelcoTransmits.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Voip transmits are asked in array order, index 0 first. The first one that
                // returns true stops the loop.
                if (!Exists)
                {
                    foreach (CVoipTransmit voiptransmit in _VoipTransmits)
                    {
                        Exists = voiptransmit.SetRoomObjectByParent(parentlocationid, obj);
                        _VoipTransmitsCount = (uint)_VoipTransmits.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // This loop walks the CKUsbTransmit elements in _UsbTransmits. The CUsbTransmit
                // elements in _TUsbTransmits are searched later, after the outputs.
                if (!Exists)
                {
                    foreach (CKUsbTransmit usbtransmit in _UsbTransmits)
                    {
                        Exists = usbtransmit.SetRoomObjectByParent(parentlocationid, obj);
                        _UsbTransmitsCount = (uint)_UsbTransmits.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // A proc block whose call returns true ends the search here. Every collection
                // after it is then skipped, even if it is empty.
                if (!Exists)
                {
                    foreach (CProcBlock procblock in _ProcBlocks)
                    {
                        Exists = procblock.SetRoomObjectByParent(parentlocationid, obj);
                        _ProcBlocksCount = (uint)_ProcBlocks.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Worked path: the target parent is the fader at index 2, and the subtrees of
                // faders 0 and 1 lack that ID. Faders 0 and 1 return false, fader 2 returns true,
                // the loop breaks, and every block below is skipped by its guard.
                if (!Exists)
                {
                    foreach (CFader fader in _Faders)
                    {
                        Exists = fader.SetRoomObjectByParent(parentlocationid, obj);
                        _FadersCount = (uint)_Faders.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Searches the CKUsbReceive children kept in _UsbReceives, then refreshes
                // _UsbReceivesCount from the array length.
                if (!Exists)
                {
                    foreach (CKUsbReceive usbreceive in _UsbReceives)
                    {
                        Exists = usbreceive.SetRoomObjectByParent(parentlocationid, obj);
                        _UsbReceivesCount = (uint)_UsbReceives.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Voip receives are searched only after every earlier collection, including the
                // faders, has declined.
                if (!Exists)
                {
                    foreach (CVoipReceive voipreceive in _VoipReceives)
                    {
                        Exists = voipreceive.SetRoomObjectByParent(parentlocationid, obj);
                        _VoipReceivesCount = (uint)_VoipReceives.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Each output is asked in turn. A true from any one of them is returned unchanged
                // by this method.
                if (!Exists)
                {
                    foreach (COutput output in _Outputs)
                    {
                        Exists = output.SetRoomObjectByParent(parentlocationid, obj);
                        _OutputsCount = (uint)_Outputs.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // This loop covers the CUsbTransmit elements in _TUsbTransmits, the second of the
                // two USB transmit arrays.
                if (!Exists)
                {
                    foreach (CUsbTransmit usbtransmit in _TUsbTransmits)
                    {
                        Exists = usbtransmit.SetRoomObjectByParent(parentlocationid, obj);
                        _TUsbTransmitsCount = (uint)_TUsbTransmits.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // This loop covers the CUsbReceive elements in _TUsbReceives, separate from the
                // CKUsbReceive search above.
                if (!Exists)
                {
                    foreach (CUsbReceive usbreceive in _TUsbReceives)
                    {
                        Exists = usbreceive.SetRoomObjectByParent(parentlocationid, obj);
                        _TUsbReceivesCount = (uint)_TUsbReceives.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Gating groups are searched like devices. A gating group whose ID matches can
                // take obj into its own arrays.
                if (!Exists)
                {
                    foreach (CGatingGroup gatinggroup in _GatingGroups)
                    {
                        Exists = gatinggroup.SetRoomObjectByParent(parentlocationid, obj);
                        _GatingGroupsCount = (uint)_GatingGroups.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Speaker outputs are tried in index order, and _SpeakerOutputsCount is refreshed
                // after each call.
                if (!Exists)
                {
                    foreach (CSpeakerOutput speakeroutput in _SpeakerOutputs)
                    {
                        Exists = speakeroutput.SetRoomObjectByParent(parentlocationid, obj);
                        _SpeakerOutputsCount = (uint)_SpeakerOutputs.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Searches the BMA2 microphones. The K variant follows in its own loop.
                if (!Exists)
                {
                    foreach (CBMA2Microphone bMA2Microphone in _BMA2Microphones)
                    {
                        Exists = bMA2Microphone.SetRoomObjectByParent(parentlocationid, obj);
                        _BMA2MicrophonesCount = (uint)_BMA2Microphones.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // KBMA2 microphones are asked only after every BMA2 microphone has declined.
                if (!Exists)
                {
                    foreach (CKBMA2Microphone kBMA2Microphone in _KBMA2Microphones)
                    {
                        Exists = kBMA2Microphone.SetRoomObjectByParent(parentlocationid, obj);
                        _KBMA2MicrophonesCount = (uint)_KBMA2Microphones.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Walks the _AuxReceive array. Its singular name still refers to a whole array of
                // CAuxReceive children.
                if (!Exists)
                {
                    foreach (CAuxReceive auxreceive in _AuxReceive)
                    {
                        Exists = auxreceive.SetRoomObjectByParent(parentlocationid, obj);
                        _AuxReceiveCount = (uint)_AuxReceive.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Walks the _AuxTransmit array, breaking on the first child that reports success.
                if (!Exists)
                {
                    foreach (CAuxTransmit auxtransmit in _AuxTransmit)
                    {
                        Exists = auxtransmit.SetRoomObjectByParent(parentlocationid, obj);
                        _AuxTransmitCount = (uint)_AuxTransmit.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // The Huddle collections are searched one after another, starting with
                // _HuddleMicrophone.
                if (!Exists)
                {
                    foreach (CHuddleMicrophone huddlemicrophone in _HuddleMicrophone)
                    {
                        Exists = huddlemicrophone.SetRoomObjectByParent(parentlocationid, obj);
                        _HuddleMicrophoneCount = (uint)_HuddleMicrophone.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Next come the Huddle outputs, each given the same parentlocationid and obj.
                if (!Exists)
                {
                    foreach (CHuddleOutput huddleoutput in _HuddleOutput)
                    {
                        Exists = huddleoutput.SetRoomObjectByParent(parentlocationid, obj);
                        _HuddleOutputCount = (uint)_HuddleOutput.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Huddle line inputs are searched in index order.
                if (!Exists)
                {
                    foreach (CHuddleLineInput huddlelineinput in _HuddleLineInput)
                    {
                        Exists = huddlelineinput.SetRoomObjectByParent(parentlocationid, obj);
                        _HuddleLineInputCount = (uint)_HuddleLineInput.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Huddle speaker outputs are searched before the crosspoints.
                if (!Exists)
                {
                    foreach (CHuddleSpeakerOutput huddlespeakeroutput in _HuddleSpeakerOutput)
                    {
                        Exists = huddlespeakeroutput.SetRoomObjectByParent(parentlocationid, obj);
                        _HuddleSpeakerOutputCount = (uint)_HuddleSpeakerOutput.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Each crosspoint is asked as a possible parent. A crosspoint that returns true
                // ends the whole search.
                if (!Exists)
                {
                    foreach (CCrosspoint crosspoint in _Crosspoints)
                    {
                        Exists = crosspoint.SetRoomObjectByParent(parentlocationid, obj);
                        _CrosspointsCount = (uint)_Crosspoints.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // The Huddle proc block array is searched here. It sits apart from the other
                // Huddle types because of where the crosspoints fall in the order.
                if (!Exists)
                {
                    foreach (CHuddleProcBlock huddleprocblock in _HuddleProcBlock)
                    {
                        Exists = huddleprocblock.SetRoomObjectByParent(parentlocationid, obj);
                        _HuddleProcBlockCount = (uint)_HuddleProcBlock.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // BMACTH microphones are searched before their paired speaker outputs.
                if (!Exists)
                {
                    foreach (CBMACTHMicrophone bMACTHMicrophone in _BMACTHMicrophones)
                    {
                        Exists = bMACTHMicrophone.SetRoomObjectByParent(parentlocationid, obj);
                        _BMACTHMicrophonesCount = (uint)_BMACTHMicrophones.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // BMACTH speaker outputs are searched next, with their count refreshed on every
                // pass.
                if (!Exists)
                {
                    foreach (CBMACTHSpeakerOutput bMACTHSpeakerOutput in _BMACTHSpeakerOutputs)
                    {
                        Exists = bMACTHSpeakerOutput.SetRoomObjectByParent(parentlocationid, obj);
                        _BMACTHSpeakerOutputsCount = (uint)_BMACTHSpeakerOutputs.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // FV lines are tried in turn.
                if (!Exists)
                {
                    foreach (CFVLine fVLine in _FVLines)
                    {
                        Exists = fVLine.SetRoomObjectByParent(parentlocationid, obj);
                        _FVLinesCount = (uint)_FVLines.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Groups are searched like any other child. A group that holds the parent
                // somewhere in its subtree returns true through this call.
                if (!Exists)
                {
                    foreach (CGroup group in _Groups)
                    {
                        Exists = group.SetRoomObjectByParent(parentlocationid, obj);
                        _GroupsCount = (uint)_Groups.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Analog IO children are asked in array order.
                if (!Exists)
                {
                    foreach (CAnalogIO analogIO in _AnalogIOs)
                    {
                        Exists = analogIO.SetRoomObjectByParent(parentlocationid, obj);
                        _AnalogIOsCount = (uint)_AnalogIOs.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Dante inputs are searched here, well before the Dante outputs, because the block
                // order follows the insertion chain.
                if (!Exists)
                {
                    foreach (CDanteInput danteInput in _DanteInputs)
                    {
                        Exists = danteInput.SetRoomObjectByParent(parentlocationid, obj);
                        _DanteInputsCount = (uint)_DanteInputs.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // HDMI inputs are searched, then HDMI outputs in the next block.
                if (!Exists)
                {
                    foreach (CHDMIInput hDMIInput in _HDMIInputs)
                    {
                        Exists = hDMIInput.SetRoomObjectByParent(parentlocationid, obj);
                        _HDMIInputsCount = (uint)_HDMIInputs.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // HDMI outputs are tried only if every HDMI input declined.
                if (!Exists)
                {
                    foreach (CHDMIOutput hDMIOutput in _HDMIOutputs)
                    {
                        Exists = hDMIOutput.SetRoomObjectByParent(parentlocationid, obj);
                        _HDMIOutputsCount = (uint)_HDMIOutputs.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // AEC blocks are searched in index order.
                if (!Exists)
                {
                    foreach (CAECBlock aECBlock in _AECBlocks)
                    {
                        Exists = aECBlock.SetRoomObjectByParent(parentlocationid, obj);
                        _AECBlocksCount = (uint)_AECBlocks.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Output proc blocks get their own pass, separate from the earlier _ProcBlocks
                // search.
                if (!Exists)
                {
                    foreach (COutputProcBlock outputProcBlock in _OutputProcBlocks)
                    {
                        Exists = outputProcBlock.SetRoomObjectByParent(parentlocationid, obj);
                        _OutputProcBlocksCount = (uint)_OutputProcBlocks.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Zalviro proc blocks are asked next.
                if (!Exists)
                {
                    foreach (CZalviroProcBlock zalviroProcBlock in _ZalviroProcBlocks)
                    {
                        Exists = zalviroProcBlock.SetRoomObjectByParent(parentlocationid, obj);
                        _ZalviroProcBlocksCount = (uint)_ZalviroProcBlocks.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Dante outputs are searched here.
                if (!Exists)
                {
                    foreach (CDanteOutput danteOutput in _DanteOutputs)
                    {
                        Exists = danteOutput.SetRoomObjectByParent(parentlocationid, obj);
                        _DanteOutputsCount = (uint)_DanteOutputs.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Standard microphones are tried in turn, with the count re-synced after each
                // call.
                if (!Exists)
                {
                    foreach (CStandardMicrophone standardMicrophone in _StandardMicrophones)
                    {
                        Exists = standardMicrophone.SetRoomObjectByParent(parentlocationid, obj);
                        _StandardMicrophonesCount = (uint)_StandardMicrophones.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Walks the field spelled _VirturalReferences, which holds CVirtualReference
                // children.
                if (!Exists)
                {
                    foreach (CVirtualReference virtualReference in _VirturalReferences)
                    {
                        Exists = virtualReference.SetRoomObjectByParent(parentlocationid, obj);
                        _VirturalReferencesCount = (uint)_VirturalReferences.Length;

                        // If a sub-element found the parent and took the object, stop searching.

                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // D20 microphones are searched in index order.
                if (!Exists)
                {
                    foreach (CD20Microphone d20microphone in _D20Microphones)
                    {
                        Exists = d20microphone.SetRoomObjectByParent(parentlocationid, obj);
                        _D20MicrophonesCount = (uint)_D20Microphones.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Walks _UsbExpReceives, the array of CUsbReceiveExp children.
                if (!Exists)
                {
                    foreach (CUsbReceiveExp usbExpReceive in _UsbExpReceives)
                    {
                        Exists = usbExpReceive.SetRoomObjectByParent(parentlocationid, obj);
                        _UsbExpReceivesCount = (uint)_UsbExpReceives.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Walks _UsbExpTransmits, the array of CUsbTransmitExp children.
                if (!Exists)
                {
                    foreach (CUsbTransmitExp usbExpTransmit in _UsbExpTransmits)
                    {
                        Exists = usbExpTransmit.SetRoomObjectByParent(parentlocationid, obj);
                        _UsbExpTransmitsCount = (uint)_UsbExpTransmits.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // CBluetoothReceive children in _TBluetoothReceives are searched before the
                // K-prefixed Bluetooth types.
                if (!Exists)
                {
                    foreach (CBluetoothReceive bluetoothReceive in _TBluetoothReceives)
                    {
                        Exists = bluetoothReceive.SetRoomObjectByParent(parentlocationid, obj);
                        _TBluetoothReceivesCount = (uint)_TBluetoothReceives.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // CBluetoothTransmit children in _TBluetoothTransmits come next.
                if (!Exists)
                {
                    foreach (CBluetoothTransmit bluetoothTransmit in _TBluetoothTransmits)
                    {
                        Exists = bluetoothTransmit.SetRoomObjectByParent(parentlocationid, obj);
                        _TBluetoothTransmitsCount = (uint)_TBluetoothTransmits.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // CKBluetoothReceive children are stored in _BluetoothReceives and searched here.
                if (!Exists)
                {
                    foreach (CKBluetoothReceive kBluetoothReceive in _BluetoothReceives)
                    {
                        Exists = kBluetoothReceive.SetRoomObjectByParent(parentlocationid, obj);
                        _BluetoothReceivesCount = (uint)_BluetoothReceives.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // CKBluetoothTransmit children in _BluetoothTransmits are searched here.
                if (!Exists)
                {
                    foreach (CKBluetoothTransmit kBluetoothTransmit in _BluetoothTransmits)
                    {
                        Exists = kBluetoothTransmit.SetRoomObjectByParent(parentlocationid, obj);
                        _BluetoothTransmitsCount = (uint)_BluetoothTransmits.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // BMACT microphones are searched, then the BMACT speakers in the next block.
                if (!Exists)
                {
                    foreach (CBMACTMicrophone bMACTMicrophone in _BMACTMicrophones)
                    {
                        Exists = bMACTMicrophone.SetRoomObjectByParent(parentlocationid, obj);
                        _BMACTMicrophonesCount = (uint)_BMACTMicrophones.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Walks _BMACTSpeakers, whose elements are CBMACTSpeakerOutput.
                if (!Exists)
                {
                    foreach (CBMACTSpeakerOutput bMACTSpeaker in _BMACTSpeakers)
                    {
                        Exists = bMACTSpeaker.SetRoomObjectByParent(parentlocationid, obj);
                        _BMACTSpeakersCount = (uint)_BMACTSpeakers.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Mixer blocks are asked in index order.
                if (!Exists)
                {
                    foreach (CMixerBlock mixerBlock in _MixerBlocks)
                    {
                        Exists = mixerBlock.SetRoomObjectByParent(parentlocationid, obj);
                        _MixerBlocksCount = (uint)_MixerBlocks.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Component boxes are searched here. A box that accepts obj ends the search.
                if (!Exists)
                {
                    foreach (CComponentBox componentBox in _ComponentBoxes)
                    {
                        Exists = componentBox.SetRoomObjectByParent(parentlocationid, obj);
                        _ComponentBoxesCount = (uint)_ComponentBoxes.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // BMA360 microphones come before the BMA360 speakers and before the Dante BMA360
                // types.
                if (!Exists)
                {
                    foreach (CBMA360Microphone bMA360Microphone in _BMA360Microphones)
                    {
                        Exists = bMA360Microphone.SetRoomObjectByParent(parentlocationid, obj);
                        _BMA360MicrophonesCount = (uint)_BMA360Microphones.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Walks _BMA360Speakers, the array of CBMA360SpeakerOutput children.
                if (!Exists)
                {
                    foreach (CBMA360SpeakerOutput bMA360SpeakerOutput in _BMA360Speakers)
                    {
                        Exists = bMA360SpeakerOutput.SetRoomObjectByParent(parentlocationid, obj);
                        _BMA360SpeakersCount = (uint)_BMA360Speakers.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Walks _CTKBeamformingMicrophones, spelled with a lowercase f.
                if (!Exists)
                {
                    foreach (CCTKBeamFormingMicrophone cTKBeamFormingMicrophone in _CTKBeamformingMicrophones)
                    {
                        Exists = cTKBeamFormingMicrophone.SetRoomObjectByParent(parentlocationid, obj);
                        _CTKBeamformingMicrophonesCount = (uint)_CTKBeamformingMicrophones.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Walks the singular-named _CTKSpeakerOutput array.
                if (!Exists)
                {
                    foreach (CCTKSpeakerOutput cTKSpeakerOutput in _CTKSpeakerOutput)
                    {
                        Exists = cTKSpeakerOutput.SetRoomObjectByParent(parentlocationid, obj);
                        _CTKSpeakerOutputCount = (uint)_CTKSpeakerOutput.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Voice lifts are searched here.
                if (!Exists)
                {
                    foreach (CVoiceLift voiceLift in _VoiceLifts)
                    {
                        Exists = voiceLift.SetRoomObjectByParent(parentlocationid, obj);
                        _VoiceLiftsCount = (uint)_VoiceLifts.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }

                // Dante BMA360 microphones get their own pass, separate from _BMA360Microphones.
                if (!Exists)
                {
                    foreach (CBMA360DanteMicrophone bMA360DanteMicrophone in _BMA360DanteMicrophones)
                    {
                        Exists = bMA360DanteMicrophone.SetRoomObjectByParent(parentlocationid, obj);
                        _BMA360DanteMicrophonesCount = (uint)_BMA360DanteMicrophones.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }
                // Dante BMA360 speaker outputs are searched in _BMA360DanteSpeakers.
                if (!Exists)
                {
                    foreach (CBMA360DanteSpeakerOutput bMA360DanteSpeakerOutput in _BMA360DanteSpeakers)
                    {
                        Exists = bMA360DanteSpeakerOutput.SetRoomObjectByParent(parentlocationid, obj);
                        _BMA360DanteSpeakersCount = (uint)_BMA360DanteSpeakers.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }
                // Signal generators are tried in turn.
                if (!Exists)
                {
                    foreach (CSignalGenerator signalGenerator in _SignalGenerators)
                    {
                        Exists = signalGenerator.SetRoomObjectByParent(parentlocationid, obj);
                        _SignalGeneratorsCount = (uint)_SignalGenerators.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }
                // Walks the _Camera array, refreshing _CameraCount after each call.
                if (!Exists)
                {
                    foreach (CCamera camera in _Camera)
                    {
                        Exists = camera.SetRoomObjectByParent(parentlocationid, obj);
                        _CameraCount = (uint)_Camera.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }
                // This is the last collection searched. When no ID matches anywhere, every child
                // in every collection has been asked by this point, so the cost grows with the
                // total number of children. If these also return false, Exists stays false.
                if (!Exists)
                {
                    foreach (CBMA360DAECReference bMA360DAECReference in _BMA360DAECReference)
                    {
                        // The result of this last child call becomes the method's return value
                        // unless an earlier child has already returned true.
                        Exists = bMA360DAECReference.SetRoomObjectByParent(parentlocationid, obj);
                        _BMA360DAECReferenceCount = (uint)_BMA360DAECReference.Length;

                        // If a sub-element found the parent and took the object, stop searching.
                        if (Exists)
                        {
                            break;
                        }
                    }
                }
            }

            // Return whether the object was successfully inserted somewhere in this branch
            return Exists;
        }
    }
}
