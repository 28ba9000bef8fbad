/*
 * Pushes location paths from a configuration object down to the child objects held in its many
 * typed collections. SetRoomLocationNodes takes the room path given from above and, by default,
 * appends a node built from this object's ObjectIndex and DataType. It stores the result in
 * RoomLocationID.IDNode and then hands that path to each non-null child with addNode set to true.
 * SetStackLocationNodes records nothing on this object and forwards the stack path and the
 * caller's addNode flag to the same children unchanged. Both methods return at once on a null path
 * and walk the collections in the same fixed order.
 */
using System.ComponentModel;
using System.Linq;
namespace WeldeNor
{
    public partial class CConfig : CBaseObject, INotifyPropertyChanged
    {
        /// <inheritdoc />
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // Unexpected
            if (nodes == null)
            {
                // A null path changes nothing, neither RoomLocationID nor any child. An empty
                // array is not caught and flows on. With addNode true the stored path becomes the
                // single node for this configuration, and with addNode false it stays empty.
                return;
            }

            // With addNode false no copy is made, so RoomLocationID.IDNode and every child are
            // given the caller's own array instance. Any writes the caller later makes to its
            // elements are visible through all of them.
            CIDNode[] CopyNodes = nodes;
            // Appending is the default, so a caller that passes only the path gets this
            // configuration added as the last node.
            if (addNode)
            {
                // Concat followed by ToArray builds a new array one entry longer than nodes and
                // leaves the caller's array as it was. Example: a two-node path with ObjectIndex 5
                // becomes a three-node path whose last node has ObjectID 5 and a Type equal to
                // DataType cast to uint.
                CopyNodes = nodes.Concat(new CIDNode[] { new CIDNode() { ObjectID = ObjectIndex, Type = (uint)DataType } }).ToArray();
            }

            // The path is stored before any child is visited. It is already in place when the
            // children run, and it stays in place even if a child call later throws.
            RoomLocationID.IDNode = CopyNodes;

            // Set down the line
            foreach (var item in _Microphones)
            {
                // Children always get addNode true, whatever this call received, so each child is
                // asked to extend the path it is handed. Example: a room path [A, B] given here
                // with addNode true is stored as [A, B, C], where C is this configuration's node,
                // and each microphone is handed [A, B, C].
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            // Null entries inside a collection are skipped, but the collection field itself must
            // not be null. A foreach over a null reference throws NullReferenceException, which
            // would stop the remaining collections from being reached.
            foreach (var item in _TelcoReceives)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            // No exception is caught here. If any child throws, the collections after it in this
            // sequence keep their previous room paths, while this object's own path has already
            // changed.
            foreach (var item in _TelcoTransmits)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            // Every child, in every collection, receives the same CopyNodes instance rather than a
            // copy of its own.
            foreach (var item in _VoipTransmits)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            // The collections are walked one after another in this fixed order, and each
            // collection in its own enumeration order. The calls return nothing that this method
            // reads, so no child's update depends on another's.
            foreach (var item in _UsbTransmits)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _ProcBlocks)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _Faders)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _UsbReceives)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _VoipReceives)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _Outputs)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _TUsbTransmits)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _TUsbReceives)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _GatingGroups)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _SpeakerOutputs)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _BMA2Microphones)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _KBMA2Microphones)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _AuxReceive)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _AuxTransmit)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _HuddleMicrophone)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _HuddleOutput)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _HuddleLineInput)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            // The flags passed to children are constants, so no caller of this method can stop the
            // children from being told to extend the path.
            foreach (var item in _HuddleSpeakerOutput)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _Crosspoints)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _HuddleProcBlock)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _BMACTHMicrophones)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _BMACTHSpeakerOutputs)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _FVLines)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _Groups)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            // Every kind of child is handled the same way: the same call, the same path and the
            // same flags, with only the collection differing.
            foreach (var item in _AnalogIOs)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _DanteInputs)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _HDMIInputs)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _HDMIOutputs)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _AECBlocks)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _OutputProcBlocks)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _ZalviroProcBlocks)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _DanteOutputs)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _StandardMicrophones)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            // An empty collection is not an error; it simply contributes no calls.
            foreach (var item in _VirturalReferences)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _D20Microphones)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _UsbExpReceives)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _UsbExpTransmits)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _TBluetoothReceives)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _TBluetoothTransmits)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _BluetoothReceives)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _BluetoothTransmits)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _BMACTMicrophones)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _BMACTSpeakers)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _MixerBlocks)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _ComponentBoxes)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _BMA360Microphones)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _BMA360Speakers)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _CTKBeamformingMicrophones)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _CTKSpeakerOutput)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _VoiceLifts)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _BMA360DanteMicrophones)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _BMA360DanteSpeakers)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _SignalGenerators)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            foreach (var item in _Camera)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
            // This is the last collection in the room walk. On a normal return, this object and
            // every non-null child in every collection have been given the path.
            foreach (var item in _BMA360DAECReference)
            {
                if (item != null)
                    item.SetRoomLocationNodes(CopyNodes, true, true);
            }
        }

        /// <inheritdoc />
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Unexpected
            if (nodes == null)
            {
                // A null stack path returns before any child is reached. An empty array is not
                // caught and is forwarded to every child as it is.
                return;
            }

            // Set down the line
            foreach (var item in _Microphones)
            {
                // Unlike the room method, no node for this configuration is appended, and the
                // caller's addNode flag is passed through untouched. A stack path therefore
                // arrives at each child exactly as this method received it.
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            // Null entries are skipped here just as in the room walk, and each collection field
            // must again be non-null for its foreach to run.
            foreach (var item in _TelcoReceives)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            // The same nodes instance goes to every child; this method never makes a copy,
            // whatever addNode is.
            foreach (var item in _TelcoTransmits)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _VoipTransmits)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            // A child that throws ends the walk and leaves later collections with their old stack
            // paths. This method has changed nothing on this object itself, so only the children
            // are left part-way updated.
            foreach (var item in _UsbTransmits)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _ProcBlocks)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _Faders)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _UsbReceives)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _VoipReceives)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _Outputs)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _TUsbTransmits)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _TUsbReceives)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _GatingGroups)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            // This body neither reads nor writes RoomLocationID or any other field of this object;
            // it only forwards to children.
            foreach (var item in _SpeakerOutputs)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _BMA2Microphones)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _KBMA2Microphones)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _AuxReceive)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _AuxTransmit)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _HuddleMicrophone)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _HuddleOutput)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _HuddleLineInput)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _HuddleSpeakerOutput)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _Crosspoints)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _HuddleProcBlock)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _BMACTHMicrophones)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _BMACTHSpeakerOutputs)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _FVLines)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _Groups)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _AnalogIOs)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _DanteInputs)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _HDMIInputs)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _HDMIOutputs)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _AECBlocks)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _OutputProcBlocks)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            // Whether addNode is true or false, the path the children receive here never includes
            // a node for this configuration.
            foreach (var item in _ZalviroProcBlocks)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _DanteOutputs)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _StandardMicrophones)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _VirturalReferences)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _D20Microphones)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _UsbExpReceives)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _UsbExpTransmits)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _TBluetoothReceives)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _TBluetoothTransmits)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _BluetoothReceives)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _BluetoothTransmits)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _BMACTMicrophones)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _BMACTSpeakers)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _MixerBlocks)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _ComponentBoxes)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _BMA360Microphones)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _BMA360Speakers)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _CTKBeamformingMicrophones)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _CTKSpeakerOutput)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _VoiceLifts)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _BMA360DanteMicrophones)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _BMA360DanteSpeakers)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _SignalGenerators)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            // Adding a new collection of children means adding a loop to both this method and
            // SetRoomLocationNodes. A collection missing from either walk would receive only one
            // of the two paths.
            foreach (var item in _Camera)
            {
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _BMA360DAECReference)
            {
                // This is the last collection in the stack walk, in the same order as the room
                // walk. On a normal return, every non-null child has been handed the path.
                if (item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
        }
    }
}
