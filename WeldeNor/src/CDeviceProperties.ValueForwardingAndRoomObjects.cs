/*
 * Routes room-location and stack-location value changes, room-object lookups, room-object
 * attachment and room-object removal across the per-device-type collections that a
 * device-properties object holds. GetRoomObject asks the devices of each collection in a fixed
 * order and returns the first object found. SetRoomValue uses that result to decide whether to
 * forward a change to a device or apply it through the base class. SetRoomObjectByParent and
 * RemoveRoomObject walk the same 32 collections in the same order and stop at the first device
 * that reports success; RemoveRoomObject also asks StackLocationID partway through. Because the
 * first answer wins everywhere, the order of the collection blocks sets precedence when more than
 * one device could answer for a location, and each collection field must be non-null, since a
 * foreach over a null collection throws.
 */
using System.Text.Json.Serialization;



namespace WeldeNor
{
    public partial class CDeviceProperties: CBaseObject
    { 

        /// <summary>
        /// Finds the object that holds roomlocationid through GetRoomObject and hands it the
        /// change, so the caller never needs to know which device owns the location. The return
        /// value is false when no holder is found. Otherwise it is whatever the single chosen
        /// SetRoomValue call reports, so true means one holder accepted the change and says nothing
        /// about other devices.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retval = false;
            // The lookup asks devices one by one across every collection until one answers, so the
            // holder is the first match in collection order, not necessarily the only object that
            // knows the location.
            var holder = GetRoomObject(roomlocationid);

            // With no holder, propertyid and value are ignored and the method returns false
            // without calling anything.
            if (holder != null)
            {
                // When the holder is this object, the change goes to the base implementation.
                // Calling holder.SetRoomValue here would re-enter this override, search again, find
                // this object again and recurse without end.
                if (holder is CDeviceProperties)
                    retval = base.SetRoomValue(roomlocationid, propertyid, value); // virtual... 
                else
                    retval = holder.SetRoomValue(roomlocationid, propertyid, value);
            }
             
            // The test on the holder checks its type, so any CDeviceProperties returned by the
            // lookup takes the base path on this object. At most one SetRoomValue call is made per
            // request, so a change is never applied to two holders.
            return retval;
        }

        /// <summary>
        /// Stack counterpart of SetRoomValue: GetStackObject chooses the holder for
        /// stacklocationid, and the change is either applied by the base class or forwarded to that
        /// holder. False is returned when no holder is found; otherwise the result is that of the
        /// one call made.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retval = false;
            // Which object answers here depends entirely on GetStackObject; this method only
            // decides between the base path and forwarding.
            var holder = GetStackObject(stacklocationid);

            if (holder != null)
            {
                // Same reason as in SetRoomValue: if this object holds the stack location itself,
                // the base class applies the change. Calling holder.SetStackValue here would recurse
                // back into this method.
                if (holder is CDeviceProperties)
                    retval = base.SetStackValue (stacklocationid, propertyid, value);
                else
                    retval = holder.SetStackValue(stacklocationid, propertyid, value);
            }

            // As in SetRoomValue, a null holder leaves retval false and propertyid and value
            // unused.
            return retval;
        }
        /// <summary>
        /// Returns a new CDeviceProperties built from this instance by the constructor that takes
        /// an instance, so a caller holding only a CBaseObject reference still gets an object of
        /// this derived type.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CDeviceProperties(this);
        }

        /// <summary>
        /// Looks up the object that holds locationid by asking every device in each collection, one
        /// collection after another, and returns the first non-null answer. Each block runs only
        /// while item is still null, so once a device answers, every remaining collection is
        /// skipped without a single call. An empty collection makes no call and leaves item null,
        /// so the search moves on. If all 32 collections are empty or none answers, the result is
        /// null.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject item = null;

            // item was just set to null, so this first collection is always searched. The same
            // null test guards every later block, so a found object is never overwritten.
            if (item == null)
            {

                // _KBMA2DeviceProps is asked first, so its devices take precedence over every
                // other collection for any location.
                foreach (CKBMA2DeviceProps cdt in _KBMA2DeviceProps)
                {
                    // Each device answers for its own locations: it returns the object that holds
                    // locationid or null, and this method takes that answer as is, with no further
                    // check.
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        // Leaving on the first answer means later devices in the same collection
                        // are not asked; if two devices could both answer, the one earlier in the
                        // collection wins.
                        break;
                    }
                }
            }

            // Example: for a location held by the second device in _BMA2DeviceProps, every device
            // in _KBMA2DeviceProps returns null. This loop then asks the first BMA2 device, which
            // returns null, and the second, which returns an object, and breaks. The 30 blocks
            // after this one each find item non-null and are skipped.
            if (item == null)
            {
                foreach (CBMA2DeviceProps cdt in _BMA2DeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);
                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {
                // _BMA360DeviceProps is searched here, long before _BMA360DanteDeviceProps, which
                // comes last, so a location answered by devices in both is resolved here.
                foreach (CBMA360DeviceProps cdt in _BMA360DeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);
                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {
                foreach (CBMACTDeviceProps cdt in _BMACTDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);
                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {
                foreach (CBMACTHDeviceProps cdt in _BMACTHDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);
                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {
                foreach (CD20DeviceProps cdt in _D20DeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);
                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {
                foreach (CGPIOExpanderDeviceProps cdt in _GPIOExpanderDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);
                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {
                foreach (CUSBExpanderDeviceProps cdt in _USBExpanderDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);
                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {
                // _TBluetoothDeviceProps holds CBluetoothDeviceProps and is a separate collection
                // from _BluetoothDevProps, whose elements are CKBluetoothDeviceProps; this one is
                // searched much earlier, so it takes precedence.
                foreach (CBluetoothDeviceProps cdt in _TBluetoothDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);
                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CHuddleDeviceProps cdt in _HuddleDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CZalviroDeviceProps cdt in _ZalviroDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                // From here the Timp collections are searched: Timp120 and Timp012 first, then the
                // Timp128 variants, then the Timp48 variants, with _Timp128TDDeviceProps placed
                // after all of them.
                foreach (CTimp120DeviceProps cdt in _Timp120DeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp012DeviceProps cdt in _Timp012DeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp128DeviceProps cdt in _Timp128DeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp128DDeviceProps cdt in _Timp128DDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp128TDeviceProps cdt in _Timp128TDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp128VDeviceProps cdt in _Timp128VDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp128VDDeviceProps cdt in _Timp128VDDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp128VTDeviceProps cdt in _Timp128VTDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp128VTDDeviceProps cdt in _Timp128VTDDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp128SRDeviceProps cdt in _Timp128SRDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp128SRDDeviceProps cdt in _Timp128SRDDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp48TDeviceProps cdt in _Timp48TDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp48VDeviceProps cdt in _Timp48VDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp48VTDeviceProps cdt in _Timp48VTDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CTimp48VTDDeviceProps cdt in _Timp48VTDDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }
            if (item == null)
            {

                // _Timp128TDDeviceProps is searched after every Timp48 collection rather than next
                // to the other Timp128 variants, so a Timp48 device that answers for the same
                // location is returned instead of a Timp128TD device.
                foreach (CTimp128TDDeviceProps cdt in _Timp128TDDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                // _USBExpanderDevProps holds CKUSBExpanderDeviceProps and is separate from
                // _USBExpanderDeviceProps, which was searched earlier; both collections are asked,
                // in that order.
                foreach (CKUSBExpanderDeviceProps cdt in _USBExpanderDevProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CKBluetoothDeviceProps cdt in _BluetoothDevProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CCTKBeamForm2DeviceProps cdt in _CTKBeamForm2DevProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                foreach (CKanabDeviceProps cdt in _KanabDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            if (item == null)
            {

                // Last collection searched: if no device here answers either, item is still null
                // when the method returns.
                foreach (CBMA360DanteDeviceProps cdt in _BMA360DanteDeviceProps)
                {
                    item = cdt.GetRoomObject(locationid);

                    if (item != null)
                    {
                        break;
                    }
                }
            }

            // Null means no device in any collection claimed the location, and SetRoomValue then
            // returns false. This lookup does not consult StackLocationID, unlike
            // RemoveRoomObject.
            return item;
        }


        /// <summary>
        /// Offers obj to each device in turn as a child of parentlocationid and stops at the first
        /// device that reports it took it, walking the collections in the same order as
        /// GetRoomObject. The result is true only when some device accepted obj. False means every
        /// device in every collection declined, or all collections were empty.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retval = false;

            // A null obj is rejected here, before any device is asked, so no device ever receives
            // null.
            if (obj == null)
                return false;

            // retval is still false here, so the first collection is always offered obj; every
            // later block runs only while no device has accepted it.
            if (retval == false)
            {
                foreach (CKBMA2DeviceProps cdt in _KBMA2DeviceProps)
                {
                    // Each device decides whether parentlocationid belongs to it; this method only
                    // relays obj and reads the returned flag.
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        // Leaving here means later devices in this collection are not offered obj,
                        // and the false tests on the later blocks skip all remaining collections,
                        // so at most one device accepts a given obj.
                        break;
                    }
                }
            }

            if (retval == false)
            {
                foreach (CBMA2DeviceProps cdt in _BMA2DeviceProps)
                {
                    // Example: if the only device that recognises parentlocationid is the first in
                    // _BMA2DeviceProps, every KBMA2 device returns false. This call then returns
                    // true and breaks, and the 30 later collections are never offered obj.
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);
                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {
                foreach (CBMA360DeviceProps cdt in _BMA360DeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);
                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {
                foreach (CBMACTDeviceProps cdt in _BMACTDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);
                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {
                foreach (CBMACTHDeviceProps cdt in _BMACTHDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);
                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {
                foreach (CD20DeviceProps cdt in _D20DeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);
                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {
                foreach (CGPIOExpanderDeviceProps cdt in _GPIOExpanderDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);
                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {
                foreach (CUSBExpanderDeviceProps cdt in _USBExpanderDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);
                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {
                foreach (CBluetoothDeviceProps cdt in _TBluetoothDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);
                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {
                // Unlike RemoveRoomObject, no StackLocationID step comes between the Huddle and
                // Zalviro collections here, so only device collections can accept obj.
                foreach (CHuddleDeviceProps cdt in _HuddleDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {
                foreach (CZalviroDeviceProps cdt in _ZalviroDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CTimp120DeviceProps cdt in _Timp120DeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {
                foreach (CTimp012DeviceProps cdt in _Timp012DeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                // The Timp128 variants follow in the same order as in GetRoomObject, so precedence
                // between devices is the same for lookup and attachment.
                foreach (CTimp128DeviceProps cdt in _Timp128DeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {
                foreach (CTimp128DDeviceProps cdt in _Timp128DDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CTimp128TDeviceProps cdt in _Timp128TDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CTimp128VDeviceProps cdt in _Timp128VDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CTimp128VDDeviceProps cdt in _Timp128VDDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CTimp128VTDeviceProps cdt in _Timp128VTDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CTimp128VTDDeviceProps cdt in _Timp128VTDDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CTimp128SRDeviceProps cdt in _Timp128SRDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CTimp128SRDDeviceProps cdt in _Timp128SRDDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CTimp48TDeviceProps cdt in _Timp48TDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CTimp48VDeviceProps cdt in _Timp48VDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CTimp48VTDeviceProps cdt in _Timp48VTDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CTimp48VTDDeviceProps cdt in _Timp48VTDDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }
            if (retval == false)
            {

                // As in GetRoomObject, _Timp128TDDeviceProps is offered obj only after every
                // Timp48 collection has declined.
                foreach (CTimp128TDDeviceProps cdt in _Timp128TDDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                // The CKUSBExpanderDeviceProps and CKBluetoothDeviceProps collections are offered
                // obj only after all Timp collections, and well after their
                // CUSBExpanderDeviceProps and CBluetoothDeviceProps counterparts.
                foreach (CKUSBExpanderDeviceProps cdt in _USBExpanderDevProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CKBluetoothDeviceProps cdt in _BluetoothDevProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CCTKBeamForm2DeviceProps cdt in _CTKBeamForm2DevProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {

                foreach (CKanabDeviceProps cdt in _KanabDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }

            if (retval == false)
            {
                // Last collection: if its devices also return false, retval stays false and the
                // method reports that obj was not placed.
                foreach (CBMA360DanteDeviceProps cdt in _BMA360DanteDeviceProps)
                {
                    retval = cdt.SetRoomObjectByParent(parentlocationid, obj);

                    if (retval == true)
                    {
                        break;
                    }
                }
            }
            // False here has two causes the caller cannot tell apart: a null obj, or no device
            // accepting it.
            return retval;
        }

        /// <summary>
        /// Asks every device collection, plus StackLocationID, to remove the room object
        /// rmlocationid from under parentlocationid, in the same collection order as GetRoomObject,
        /// with StackLocationID asked between the Huddle and Zalviro collections. Unlike the other
        /// two search methods, each collection is reached by its own unguarded loop, so the
        /// stopping rule rests on retval alone. The result is false when all calls returned false
        /// or every collection was empty.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool retval = false;

            // Once a device reports a removal, retval stays true and no later call is made.
            foreach (CKBMA2DeviceProps cdt in _KBMA2DeviceProps)
            {
                // The first loop assigns the device's result directly; retval is still false
                // before it, so no earlier removal can be lost.
                retval = cdt.RemoveRoomObject(parentlocationid, rmlocationid);
                
                // Only this collection's loop ends here; the later ones make no call once retval is
                // true.
                if (retval == true)
                {
                   break;
                }
            }

            foreach (CBMA2DeviceProps cdt in _BMA2DeviceProps)
            {
                // From here each call sits behind retval ||, so a call is not evaluated once a
                // removal has been reported. The loop enters its first element, leaves retval true
                // and breaks at once, and an empty collection makes no call either way.
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);
                if (retval == true)
                {
                   break;
                }
            }

            foreach (CBMA360DeviceProps cdt in _BMA360DeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);
                if (retval == true)
                {
                   break;
                }
            }

            foreach (CBMACTDeviceProps cdt in _BMACTDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);
                if (retval == true)
                {
                   break;
                }
            }

            foreach (CBMACTHDeviceProps cdt in _BMACTHDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);
                if (retval == true)
                {
                   break;
                }
            }

            foreach (CD20DeviceProps cdt in _D20DeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);
                if (retval == true)
                {
                   break;
                }
            }

            foreach (CGPIOExpanderDeviceProps cdt in _GPIOExpanderDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);
                if (retval == true)
                {
                   break;
                }
            }

            foreach (CUSBExpanderDeviceProps cdt in _USBExpanderDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);
                if (retval == true)
                {
                   break;
                }
            }

            foreach (CBluetoothDeviceProps cdt in _TBluetoothDeviceProps)
            {
                // The CBluetoothDeviceProps devices are asked here, well before the
                // CKBluetoothDeviceProps devices in _BluetoothDevProps.
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);
                if (retval == true)
                {
                   break;
                }
            }

            foreach (CHuddleDeviceProps cdt in _HuddleDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            // The stack location object is also asked to remove the room object, unless a removal
            // was already reported.
            retval = retval || StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            // Because StackLocationID is asked before this collection, a removal it reports means
            // no Zalviro device or any later device is asked; the same holds for a removal by any
            // device in the collections above.
            foreach (CZalviroDeviceProps cdt in _ZalviroDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp120DeviceProps cdt in _Timp120DeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp012DeviceProps cdt in _Timp012DeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp128DeviceProps cdt in _Timp128DeviceProps)
            {
                // Example: if the first device in _Timp128DeviceProps reports a removal, retval
                // becomes true and this loop breaks. Each later loop then makes no removal call,
                // so the method returns true after asking every earlier device and StackLocationID
                // once each.
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp128DDeviceProps cdt in _Timp128DDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp128TDeviceProps cdt in _Timp128TDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp128VDeviceProps cdt in _Timp128VDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp128VDDeviceProps cdt in _Timp128VDDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp128VTDeviceProps cdt in _Timp128VTDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp128VTDDeviceProps cdt in _Timp128VTDDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp128SRDeviceProps cdt in _Timp128SRDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp128SRDDeviceProps cdt in _Timp128SRDDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp48TDeviceProps cdt in _Timp48TDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp48VDeviceProps cdt in _Timp48VDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp48VTDeviceProps cdt in _Timp48VTDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CTimp48VTDDeviceProps cdt in _Timp48VTDDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }
            foreach (CTimp128TDDeviceProps cdt in _Timp128TDDeviceProps)
            {
                // _Timp128TDDeviceProps comes after the Timp48 collections here too, matching the
                // order of the other two search methods.
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }
            foreach (CKUSBExpanderDeviceProps cdt in _USBExpanderDevProps)
            {
                // CKUSBExpanderDeviceProps devices are asked here, apart from the
                // CUSBExpanderDeviceProps devices asked earlier in the method.
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }
            foreach (CKBluetoothDeviceProps cdt in _BluetoothDevProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CCTKBeamForm2DeviceProps cdt in _CTKBeamForm2DevProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CKanabDeviceProps cdt in _KanabDeviceProps)
            {
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }

            foreach (CBMA360DanteDeviceProps cdt in _BMA360DanteDeviceProps)
            {
                // Last call site: if no device here reports a removal, retval keeps the false it
                // has held since the start of the method.
                retval = retval || cdt.RemoveRoomObject(parentlocationid, rmlocationid);

                if (retval == true)
                {
                    break;
                }
            }
            // The value returned is true when any call reported a removal.
            return retval;
        }
    }
}
