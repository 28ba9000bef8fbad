/*
 * Searches a device's children for an object by location ID. The base class is asked first. If it
 * finds nothing, each child group is tried in field order: the AuxReceive slots, AuxTransmit, the
 * microphones, the outputs, the line input, the speaker outputs, the processing blocks, and then
 * the BMACTH and Bluetooth lists. GetObjectFromChild asks each child's GetObject, and
 * GetRoomObjectFromChild asks each child's GetRoomObject. In both, the first non-null answer is
 * returned and no later child is asked.
 */
using System.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Huddle Device Props, part of the partial class of CHuddleDeviceProps.
    /// </summary>
    public partial class CHuddleDeviceProps
    {
        /// <summary>
        /// Get a child object using the given location ID.
        /// </summary>
        /// <param name="locationid">The location ID of the object to get.</param>
        /// <returns>The found object or null.</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject foundObject = null;

            // A match found by the base class wins over every child, so the children are searched
            // only when this returns null.
            foundObject = base.GetObjectFromChild(locationid);

            if (null != foundObject)
            {
                return foundObject;
            }

            // The loop condition also tests foundObject, so each loop stops at the first child
            // that answers, and every later loop and if is skipped. With a match in AuxReceive
            // slot 0, no other child is asked. The bound comes from the field while the index goes
            // through the property, and both are the same array.
            for (int i = 0; i < _AuxReceive.Length && null == foundObject; i++)
            {
                foundObject = AuxReceive[i].GetObject(locationid);
            }

            if (null == foundObject)
            {
                // Single children are asked only when nothing has been found yet, which keeps the
                // first-match order across groups.
                foundObject = AuxTransmit.GetObject(locationid);
            }

            for (int i = 0; i < _HuddleMicrophone.Length && null == foundObject; i++)
            {
                foundObject = HuddleMicrophone[i].GetObject(locationid);
            }

            for (int i = 0; i < _HuddleOutput.Length && null == foundObject; i++)
            {
                foundObject = HuddleOutput[i].GetObject(locationid);
            }

            if (null == foundObject)
            {
                foundObject = HuddleLineInput.GetObject(locationid);
            }

            for (int i = 0; i < _HuddleSpeakerOutput.Length && null == foundObject; i++)
            {
                foundObject = HuddleSpeakerOutput[i].GetObject(locationid);
            }

            for (int i = 0; i < _HuddleProcBlock.Length && null == foundObject; i++)
            {
                foundObject = HuddleProcBlock[i].GetObject(locationid);
            }

            for (int i = 0; i < _BMACTHDeviceProps.Length && null == foundObject; i++)
            {
                foundObject = BMACTHDeviceProps[i].GetObject(locationid);
            }

            for (int i = 0; i < _BluetoothDeviceProps.Length && null == foundObject; i++)
            {
                foundObject = BluetoothDeviceProps[i].GetObject(locationid);
            }


            // Null when neither the base class nor any child holds the ID.
            return foundObject;
        }

        /// <summary>
        /// Get a room object from the given room location ID.
        /// </summary>
        /// <param name="roomlocationid">The location ID to get the object.</param>
        /// <returns>The found object or null.</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object foundObject = null;

            // Same order and first-match rule as GetObjectFromChild, but each child is asked
            // through GetRoomObject with the room location ID.
            foundObject = base.GetRoomObjectFromChild(roomlocationid);


            if (null != foundObject)
            {
                return foundObject;
            }

            for (int i = 0; i < _AuxReceive.Length && null == foundObject; i++)
            {
                foundObject = AuxReceive[i].GetRoomObject(roomlocationid);
            }

            if (null == foundObject)
            {
                foundObject = AuxTransmit.GetRoomObject(roomlocationid);
            }

            for (int i = 0; i < _HuddleMicrophone.Length && null == foundObject; i++)
            {
                foundObject = HuddleMicrophone[i].GetRoomObject(roomlocationid);
            }

            for (int i = 0; i < _HuddleOutput.Length && null == foundObject; i++)
            {
                foundObject = HuddleOutput[i].GetRoomObject(roomlocationid);
            }

            if (null == foundObject)
            {
                foundObject = HuddleLineInput.GetRoomObject(roomlocationid);
            }

            for (int i = 0; i < _HuddleSpeakerOutput.Length && null == foundObject; i++)
            {
                foundObject = HuddleSpeakerOutput[i].GetRoomObject(roomlocationid);
            }

            for (int i = 0; i < _HuddleProcBlock.Length && null == foundObject; i++)
            {
                foundObject = HuddleProcBlock[i].GetRoomObject(roomlocationid);
            }

            for (int i = 0; i < _BMACTHDeviceProps.Length && null == foundObject; i++)
            {
                foundObject = BMACTHDeviceProps[i].GetRoomObject(roomlocationid);
            }

            for (int i = 0; i < _BluetoothDeviceProps.Length && null == foundObject; i++)
            {
                foundObject = BluetoothDeviceProps[i].GetRoomObject(roomlocationid);
            }

            return foundObject;
        }

    }
} // END namespace WeldeNor
