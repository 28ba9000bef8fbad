/*
 * Pushes location paths from a device-properties container down to every device entry it holds,
 * and finds or updates those entries by stack location. The container keeps 32 typed collections,
 * and each of the three walking methods visits them in the same fixed order. SetRoomLocationNodes
 * and SetStackLocationNodes add one node for this object to the end of the incoming node path.
 * They then give that longer path to every non-null child as the child's parent path.
 * GetStackObject checks a CLocationID against this object's StackLocationID first and then asks
 * each child in turn, returning the first hit; SetStackObject uses that lookup to apply another
 * object's values to the match. Because the self-match compares StackLocationID, whose IDNode path
 * SetStackLocationNodes fills, a stack path has to be assigned before this object can find itself.
 */
using System;
using System.ComponentModel;
using System.Linq;
namespace WeldeNor
{
    /// <summary>
    /// This class encapsulates all the individual device props
    /// </summary>
    public partial class CDeviceProperties : CBaseObject,INotifyPropertyChanged
    {
        /// <summary>
        /// sets the DMS location of each device using the DeviceProps collection
        /// </summary>
        /// <param name="nodes">the parent nodes for this object</param> 
        /// <param name="addNode">should this object add itself to the parent nodes collection</param>
        /// <param name="addParentNode">should this object add the parent nodes collection to each child object's location collection</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // A null path returns before any child is visited, so every child keeps whatever room
            // location it already had. An empty array is not null and goes on: with addNode true
            // it produces a one-node path that holds only this object.
            if (nodes == null) return;

            // When addNode is false, the children receive the caller's own array instance, not a
            // new array, so any later change to that array is seen through every child that holds
            // it.
            CIDNode[] newNodes = nodes;
            
            // Concat followed by ToArray builds a fresh array and leaves the caller's nodes
            // unchanged. For example, two incoming nodes [A, B] give a three-node path [A, B,
            // self], where self carries this object's ObjectIndex and DataType.
            if (addNode)
                newNodes = nodes.Concat(new CIDNode[] {
                    new CIDNode() {                        
                        // The node type here comes from this object's DataType, whereas
                        // SetStackLocationNodes always tags its own node with the DeviceProperties
                        // constant instead.
                        ObjectID = ObjectIndex,
                        Type = (uint)this.DataType } }).ToArray();

            // Every child receives the same newNodes array and is called with addNode and
            // addParentNode both true. Null entries are skipped, so a collection with empty slots
            // does not throw a NullReferenceException in this walk.
            foreach (CKBMA2DeviceProps props in _KBMA2DeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CBMA2DeviceProps props in _BMA2DeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CBMA360DeviceProps props in _BMA360DeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CBMACTDeviceProps props in _BMACTDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CBMACTHDeviceProps props in _BMACTHDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CD20DeviceProps props in _D20DeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CGPIOExpanderDeviceProps props in _GPIOExpanderDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            // This collection holds CUSBExpanderDeviceProps and is separate from
            // _USBExpanderDevProps, which holds CKUSBExpanderDeviceProps and is visited near the
            // end; both get the same path.
            foreach (CUSBExpanderDeviceProps props in _USBExpanderDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            // _TBluetoothDeviceProps holds CBluetoothDeviceProps and is a different collection
            // from _BluetoothDevProps, which holds CKBluetoothDeviceProps; both are walked.
            foreach (CBluetoothDeviceProps props in _TBluetoothDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CHuddleDeviceProps props in _HuddleDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CZalviroDeviceProps props in _ZalviroDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp120DeviceProps props in _Timp120DeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp012DeviceProps props in _Timp012DeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp128DeviceProps props in _Timp128DeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp128DDeviceProps props in _Timp128DDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp128TDeviceProps props in _Timp128TDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp128VDeviceProps props in _Timp128VDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp128VDDeviceProps props in _Timp128VDDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp128VTDeviceProps props in _Timp128VTDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp128VTDDeviceProps props in _Timp128VTDDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp128SRDeviceProps props in _Timp128SRDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp128SRDDeviceProps props in _Timp128SRDDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp48TDeviceProps props in _Timp48TDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp48VDeviceProps props in _Timp48VDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp48VTDeviceProps props in _Timp48VTDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CTimp48VTDDeviceProps props in _Timp48VTDDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            // Timp128TD comes after the Timp48 group, and the other two walkers use the same
            // order. In this method the order has no effect on the result, because each child gets
            // the same array; order matters only in GetStackObject.
            foreach (CTimp128TDDeviceProps props in _Timp128TDDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CKUSBExpanderDeviceProps props in _USBExpanderDevProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CKBluetoothDeviceProps props in _BluetoothDevProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CCTKBeamForm2DeviceProps props in _CTKBeamForm2DevProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            foreach (CKanabDeviceProps props in _KanabDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }

            // This is the last collection. The method keeps no reference to newNodes on this
            // object itself, so the extended room path reaches only the children it was passed to.
            foreach (CBMA360DanteDeviceProps props in _BMA360DanteDeviceProps)
            {
                if (props != null)
                    props.SetRoomLocationNodes(newNodes, true, true);
            }
        }

        /// <summary>
        /// sets the DMS location of each device using the DeviceProps collection
        /// </summary>
        /// <param name="nodes">the parent nodes for this object</param>
        /// <param name="addNode">should this object add itself to the parent nodes collection</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null path returns before StackLocationID or any child is touched, so both the
            // stored path and the children's paths stay as they were.
            if (nodes == null) return;

            // When addNode is false, nodes is used for nothing beyond the null check: the children
            // receive the path already held in StackLocationID.IDNode, not the array the caller
            // passed in.
            if (addNode)
            {
                // The appended node always carries the DeviceProperties type, whatever this
                // object's DataType is. It is the only node in the path that identifies this
                // object.
                CIDNode newnode = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.DeviceProperties };

                // Nodes are copied by hand into an array one slot longer than nodes. For example,
                // nodes [A, B] become [A, B, self], with self at index 2, which is temp.Length -
                // 1.
                CIDNode[] temp = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    temp[i] = nodes[i];
                }

                temp[temp.Length - 1] = newnode;

                // Storing the path on StackLocationID is what lets GetStackObject match this
                // object later. The new array replaces the old reference on IDNode; the previous
                // array itself is not changed.
                StackLocationID.IDNode = temp;
            }

            // Every child receives StackLocationID.IDNode, the same array instance for all of
            // them. The call passes one argument, so the addNode value comes from the default
            // declared on the child type's own method. Null entries are skipped.
            foreach (CKBMA2DeviceProps props in _KBMA2DeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CBMA2DeviceProps props in _BMA2DeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CBMA360DeviceProps props in _BMA360DeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CBMACTDeviceProps props in _BMACTDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CBMACTHDeviceProps props in _BMACTHDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CD20DeviceProps props in _D20DeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CGPIOExpanderDeviceProps props in _GPIOExpanderDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            // This is the CUSBExpanderDeviceProps collection; the CKUSBExpanderDeviceProps entries
            // in _USBExpanderDevProps get the same path further down.
            foreach (CUSBExpanderDeviceProps props in _USBExpanderDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CBluetoothDeviceProps props in _TBluetoothDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CHuddleDeviceProps props in _HuddleDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CZalviroDeviceProps props in _ZalviroDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp120DeviceProps props in _Timp120DeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp012DeviceProps props in _Timp012DeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp128DeviceProps props in _Timp128DeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp128DDeviceProps props in _Timp128DDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp128TDeviceProps props in _Timp128TDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp128VDeviceProps props in _Timp128VDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp128VDDeviceProps props in _Timp128VDDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp128VTDeviceProps props in _Timp128VTDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp128VTDDeviceProps props in _Timp128VTDDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp128SRDeviceProps props in _Timp128SRDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp128SRDDeviceProps props in _Timp128SRDDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp48TDeviceProps props in _Timp48TDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp48VDeviceProps props in _Timp48VDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp48VTDeviceProps props in _Timp48VTDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CTimp48VTDDeviceProps props in _Timp48VTDDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            // The order matches the room walk, with Timp128TD after the Timp48 group. A change to
            // the collection list should be made in all three walkers so they stay aligned.
            foreach (CTimp128TDDeviceProps props in _Timp128TDDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CKUSBExpanderDeviceProps props in _USBExpanderDevProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CKBluetoothDeviceProps props in _BluetoothDevProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CCTKBeamForm2DeviceProps props in _CTKBeamForm2DevProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            foreach (CKanabDeviceProps props in _KanabDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }

            // This is the last collection. If addNode was false and StackLocationID.IDNode was
            // never set, every child gets whatever IDNode currently holds.
            foreach (CBMA360DanteDeviceProps props in _BMA360DanteDeviceProps)
            {
                if (props != null)
                    props.SetStackLocationNodes(StackLocationID.IDNode);
            }
        }

        /// <summary>
        /// Turns a stack location into an object. It returns this object if its StackLocationID
        /// equals locationid, otherwise the first child whose own GetStackObject returns non-null,
        /// or null when nothing matches.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject tempobj = null;

            // The self-match is checked before any child, so if a child shared this object's stack
            // location, this object would be returned and the child would never be reached.
            if (StackLocationID.Equals(locationid))
            {                
                tempobj = this;
            }
            else
            {
                // locate the object in a stack device prop collection
                if(tempobj == null)
                {
                    // Within one collection, earlier entries win. The break leaves only this inner
                    // loop; the tempobj null check on each later block then skips every remaining
                    // collection.
                    foreach (CKBMA2DeviceProps props in _KBMA2DeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if(tempobj != null)
                            break;
                    }
                }

                // Collections are tried in the same order the setters use, so when the same
                // location appears in two collections, the earlier one wins. For example, a match
                // in _KBMA2DeviceProps hides one in _BMA2DeviceProps.
                if (tempobj == null)
                {
                    foreach (CBMA2DeviceProps props in _BMA2DeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CBMA360DeviceProps props in _BMA360DeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CBMACTDeviceProps props in _BMACTDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CBMACTHDeviceProps props in _BMACTHDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CD20DeviceProps props in _D20DeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CGPIOExpanderDeviceProps props in _GPIOExpanderDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                // The CUSBExpanderDeviceProps collection is searched here, well before the
                // CKUSBExpanderDeviceProps entries in _USBExpanderDevProps, so a match in this
                // collection wins.
                if (tempobj == null)
                {
                    foreach (CUSBExpanderDeviceProps props in _USBExpanderDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CBluetoothDeviceProps props in _TBluetoothDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CHuddleDeviceProps props in _HuddleDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CZalviroDeviceProps props in _ZalviroDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp120DeviceProps props in _Timp120DeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp012DeviceProps props in _Timp012DeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp128DeviceProps props in _Timp128DeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp128DDeviceProps props in _Timp128DDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp128TDeviceProps props in _Timp128TDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp128VDeviceProps props in _Timp128VDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp128VDDeviceProps props in _Timp128VDDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp128VTDeviceProps props in _Timp128VTDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp128VTDDeviceProps props in _Timp128VTDDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp128SRDeviceProps props in _Timp128SRDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp128SRDDeviceProps props in _Timp128SRDDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp48TDeviceProps props in _Timp48TDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp48VDeviceProps props in _Timp48VDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp48VTDeviceProps props in _Timp48VTDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CTimp48VTDDeviceProps props in _Timp48VTDDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    // Timp128TD is searched after all four Timp48 collections, so a Timp48 entry
                    // with the same location would be returned first.
                    foreach (CTimp128TDDeviceProps props in _Timp128TDDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CKUSBExpanderDeviceProps props in _USBExpanderDevProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CKBluetoothDeviceProps props in _BluetoothDevProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CCTKBeamForm2DeviceProps props in _CTKBeamForm2DevProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    foreach (CKanabDeviceProps props in _KanabDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }

                if (tempobj == null)
                {
                    // The final candidate collection: if it also yields nothing, tempobj stays
                    // null after this block.
                    foreach (CBMA360DanteDeviceProps props in _BMA360DanteDeviceProps)
                    {
                        tempobj = props.GetStackObject(locationid);

                        if (tempobj != null)
                            break;
                    }
                }
            }

            // Null means neither this object nor any child could resolve locationid.
            // SetStackObject treats that as failure and returns false.
            return tempobj;
        }

        /// <summary>
        /// Applies obj's values to whichever object sits at stacklocationid and reports whether one
        /// was found. Obj itself is never added to any collection or set as a child.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retVal = false;

            // A null location fails at once, before any comparison or search takes place.
            if (stacklocationid == null) return false;

            // The self-match is tested here before the lookup. When it matches, this object
            // receives the values directly.
            if (StackLocationID.Equals(stacklocationid))
            {      
                // This object keeps its identity and takes obj's values through SetValues;
                // references that other code holds to it stay valid.
                SetValues(obj);
                retVal = true;
            }
            else
            {
                // Because the self case was handled above, the StackLocationID check inside
                // GetStackObject is false here, so any result comes from a child collection.
                CBaseObject newobj = GetStackObject(stacklocationid);

                if (newobj != null)
                {
                    // The found child, not obj, stays in its collection; the only change made to
                    // it here is the SetValues call with obj.
                    newobj.SetValues(obj);
                    retVal = true;
                }                
            }

            // Returns true when SetValues was called on some object, and false for a null location
            // or one that neither this object nor any child matched.
            return retVal;
        }
    }
}
