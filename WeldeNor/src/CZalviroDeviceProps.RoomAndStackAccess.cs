/*
 * Routes property writes, object lookups, insertions and removals for one device through its tree
 * of child blocks. Each of these is addressed by a location id. SetRoomValue and SetStackValue
 * first resolve the location to an object. When that object is of this device's class, they decode
 * a numeric property id into one of this instance's properties using en-US conversions; any other
 * object gets the call forwarded to it. GetRoomObject and SetRoomObjectByParent walk the child
 * collections and single child members in one fixed order and stop at the first child that
 * answers. RemoveRoomObject offers the removal to every collection and member in turn.
 */
using System.ComponentModel;
using System.Globalization;
using WeldeNor;
using WeldeNor.Interfaces;
using System;

namespace WeldeNor
{
    public partial class CZalviroDeviceProps : CBaseObject, INotifyPropertyChanged, IDeviceProps, IBaseDeviceProps, IPlinkDeviceProps, IDeviceNameProps, IGeneralDeviceProps, IHaveVoipProps, ISupportCamera
    {
        #region Methods

        #region Public Methods

        #region Parsing



        #endregion

        #region IHaveProps Template Methods

        /// <summary>
        /// Writes one property, chosen by numeric id, on whatever GetRoomObject finds at the given
        /// location, and reports whether the write was taken. If nothing is found at that location,
        /// nothing changes and false comes back. Conversion failures such as a format or overflow
        /// exception are not caught, so they reach the caller with bRet never returned.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, Object value)
        {
            bool bRet = false;

            // Declared dynamic so that the forwarding call in the else branch is bound at run time
            // against the actual type of the found object.
            dynamic obj = GetRoomObject(roomlocationid);

            // An unknown location gives null here, which skips all writing and leaves the result
            // false.
            if (obj != null)
            {
                // Only a type test is made here. When it passes, the switch below writes to this
                // instance's own properties.
                if (obj is CZalviroDeviceProps)
                {
                    // Each handled id converts the value to the property's type and reports true.
                    // Case order does not matter, so 545 may sit before 544. Ids not listed here
                    // fall through to the base class.
                    switch (propertyid)
                    {
                        case 0:	//Set or Get the DeviceName
                            // A fixed en-US culture makes the conversion independent of the
                            // machine's locale. A null value converts to an empty string here
                            // instead of throwing.
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 108://Set or Get the SerialNumber
                            SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 118://Set or Get the MacAddress
                            MacAddress = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 143://Set or Get the ObjectID
                            // ToUInt32 throws OverflowException for negatives or values above
                            // 4294967295; for example, -1 throws and no write happens. A null
                            // value gives 0.
                            ObjectID = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 166://Set or Get the Version
                            Version = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 247://Set or Get the ID
                            DID = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 257:
                            // A string must read "True" or "False" (case-insensitive), and a
                            // number gives true when it is nonzero. So 1 gives true, while "yes"
                            // throws FormatException.
                            HasBluetoothExpander = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 258:
                            // LocateTimeout shares the uint range rule: a string like "30" becomes
                            // 30, and "30.5" throws FormatException because it is not an integer.
                            LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 294://Set or Get the CPU Temp
                            CpuTemp = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 295://Set or Get the Fan Speed
                            FanSpeed = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;

                        case 326:
                            TelnetEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;

                        case 327:
                            SSHEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 335:
                            // Ports must fit 0 to 65535. The string "70000" throws
                            // OverflowException and the listen port keeps its old value.
                            DanteCustEvtListenPort = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 336:
                            DanteCustEvtDestinationPort = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 337:
                            // The multicast address is stored as text as given. No address format
                            // is checked at this point.
                            DanteCustEvtMulticastIPAddress = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 342:
                            PowerSupplyTemp = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 511://Set or Get the Voip setup type (enable phone or ptt). 
                            // Stored as the raw uint. The meaning of each setup type value is left
                            // to the code that reads VoipSetupType.
                            VoipSetupType = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 545:
                            // With en-US the period is the decimal separator, so "4.5" becomes
                            // 4.5m even on a machine whose locale writes 4,5. A string like "4,5"
                            // would instead treat the comma as a group separator.
                            RoomLength = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 544:
                            RoomWidth = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 546:
                            // PoeStatus is a byte, so only 0 to 255 are accepted. For example, 255
                            // is stored, while 256 throws OverflowException.
                            PoeStatus = Convert.ToByte(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 547:
                            UsingTvForSpeakers = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 559:
                            HostName = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        default:
                            // Unlisted ids on this device type go to the base class handler, which
                            // decides the result for shared properties.
                            bRet = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // The object found is some other child type, so the same id and value are
                    // handed to it. The id numbering is interpreted by that object's own
                    // SetRoomValue.
                    bRet = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            // True only when a case in the switch, the base handler or the forwarded call accepted
            // the write.
            return bRet;
        }




        /// <summary>
        /// Same id-to-property mapping as SetRoomValue, case for case, but the target is resolved
        /// through the stack tree. Unhandled ids fall back to the base stack handler. An id added
        /// to only one of the two switches will act differently depending on whether it is written
        /// by room or by stack location.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, Object value)
        {
            bool bRet = false;

            // A null result from the stack lookup means no write and a false return.
            dynamic obj = GetStackObject(stacklocationid);

            if (obj != null)
            {
                // The same type test as the room path: a match means this instance's own
                // properties are written by the switch below.
                if (obj is CZalviroDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 0:	//Set or Get the DeviceName
                            // Conversions use the fixed en-US culture for the same
                            // locale-independence reason as the room path, with the same
                            // exceptions on bad input.
                            Name = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 108://Set or Get the SerialNumber
                            SerialNumber = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 118://Set or Get the MacAddress
                            MacAddress = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 143://Set or Get the ObjectID
                            ObjectID = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 166://Set or Get the Version
                            Version = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 247://Set or Get the ID
                            DID = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 257:
                            HasBluetoothExpander = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 258:
                            LocateTimeout = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 294://Set or Get the CPU Temp
                            CpuTemp = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 295://Set or Get the Fan Speed
                            FanSpeed = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;

                        case 326:
                            TelnetEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;

                        case 327:
                            SSHEnable = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 335:
                            DanteCustEvtListenPort = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 336:
                            DanteCustEvtDestinationPort = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 337:
                            DanteCustEvtMulticastIPAddress = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 342:
                            PowerSupplyTemp = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 511://Set or Get the Voip setup type (enable phone or ptt). 
                            VoipSetupType = Convert.ToUInt32(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 545:
                            RoomLength = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 544:
                            RoomWidth = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 546:
                            PoeStatus = Convert.ToByte(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 547:
                            UsingTvForSpeakers = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        case 559:
                            HostName = Convert.ToString(value, new CultureInfo("en-US"));
                            bRet = true;
                            break;
                        default:
                            // Ids not decoded above are offered to the base class stack handler.
                            bRet = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // Other object types receive the stack write themselves, bound at run time
                    // through the dynamic reference.
                    bRet = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return bRet;
        }

        #endregion

        /// <summary>
        /// Produces a copy through the copy constructor. How deeply children are copied depends on
        /// that constructor.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CZalviroDeviceProps(this);
        }

        /// <summary>
        /// Finds the object at a room location by asking each child in a fixed order: collections
        /// first, with single members placed between them. The first non-null answer is returned,
        /// so when two children could both answer, the earlier one in this order wins. Only
        /// children are searched, and null means no child claimed the location.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject baseobj = null;


            // baseobj is still null at this point, so the fader collection is always searched
            // first.
            if (baseobj == null)
            {
                // Within a collection the loop stops at the first element that returns an object.
                // Later elements and later collections are then skipped by the null checks.
                foreach (CFader obj in _Fader)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }
            if (baseobj == null)
            {
                foreach (CEthernetValues obj in _EthernetValues)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }
            if (baseobj == null)
            {
                foreach (CAnalogDeviceProps obj in _AnalogDeviceProps)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }
            if (baseobj == null)
            {
                foreach (CHDMIDeviceProps obj in _HDMIDeviceProps)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }

            if (baseobj == null)
            {
                foreach (CAECBlock obj in _AECBlocks)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }
            if (baseobj == null)
            {
                foreach (COutputProcBlock obj in _OutputProcBlocks)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }
            if (baseobj == null)
            {
                foreach (CZalviroProcBlock obj in _ZalviroProcBlocks)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }
            // Dante and VoIP props are single members called without a null check, so they must be
            // set whenever a lookup gets this far.
            if (baseobj == null)
                baseobj = ZalviroDanteProps.GetRoomObject(locationid);
            if (baseobj == null)
                baseobj = ZalviroVoipProps.GetRoomObject(locationid);
            if (baseobj == null)
            {
                foreach (CVirtualReference obj in _VirtualReferences)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }
            if (baseobj == null)
            {
                foreach (CD20DeviceProps obj in _D20DeviceProps)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }

            if (baseobj == null)
            {
                foreach (CUSBExpanderDeviceProps obj in _USBExpanderDeviceProps)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }
            if (baseobj == null)
            {
                foreach (CBluetoothDeviceProps obj in _BluetoothDeviceProps)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }
            // The single BMA360 microphone member is asked before the BMA360 device collection. A
            // location claimed by both resolves to the microphone member.
            if (baseobj == null)
                baseobj = BMA360Microphone.GetRoomObject(locationid);
            if (baseobj == null)
            {
                foreach (CBMA360DeviceProps obj in _BMA360DeviceProps)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }
            if (baseobj == null)
            {
                foreach (CBMA360SpeakerOutput obj in _BMA360SpeakerOutput)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }
            if (baseobj == null)
            {
                foreach (CVoiceLift obj in _VoiceLift)
                {
                    baseobj = obj.GetRoomObject(locationid);
                    if (baseobj != null)
                        break;
                }
            }
            // SignalGenerator is also called directly and must be non-null whenever the search
            // reaches it.
            if (baseobj == null)
                baseobj = SignalGenerator.GetRoomObject(locationid);

            // CameraProps is the last resort. Its answer, null included, becomes the method's
            // result.
            if (baseobj == null)
                baseobj = CameraProps.GetRoomObject(locationid);

            return baseobj;
        }

        /// <summary>
        /// Offers a new object to the child that owns the given parent location, in the same order
        /// used by GetRoomObject. The first child to accept it stops the search. The return tells
        /// whether any child took the object.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool bRet = false;
            // A null object is refused at once, so no child ever receives null.
            if (obj == null)
                return false;


            // bRet starts false, so the fader collection is always tried first.
            if (!bRet)
            {
                foreach (CFader aobj in _Fader)
                {
                    // A true result means this fader accepted the object. The break and the later
                    // !bRet checks keep it from being added a second time elsewhere.
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }
            if (!bRet)
            {
                foreach (CEthernetValues aobj in _EthernetValues)
                {
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }

            if (!bRet)
            {
                foreach (CAnalogDeviceProps aobj in _AnalogDeviceProps)
                {
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }
            if (!bRet)
            {
                foreach (CHDMIDeviceProps aobj in _HDMIDeviceProps)
                {
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }
            if (!bRet)
            {
                foreach (CAECBlock aobj in _AECBlocks)
                {
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }

            if (!bRet)
            {
                foreach (COutputProcBlock aobj in _OutputProcBlocks)
                {
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }


            if (!bRet)
            {
                foreach (CZalviroProcBlock aobj in _ZalviroProcBlocks)
                {
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }

            // The single Dante and VoIP members are asked directly, so they must be non-null when
            // the search reaches them.
            if (!bRet)
                bRet = ZalviroDanteProps.SetRoomObjectByParent(parentlocationid, obj);
            if (!bRet)
                bRet = ZalviroVoipProps.SetRoomObjectByParent(parentlocationid, obj);
            if (!bRet)
            {
                foreach (CVirtualReference aobj in _VirtualReferences)
                {
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }
            if (!bRet)
            {
                foreach (CD20DeviceProps aobj in _D20DeviceProps)
                {
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }
            if (!bRet)
            {
                foreach (CUSBExpanderDeviceProps aobj in _USBExpanderDeviceProps)
                {
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }
            if (!bRet)
            {
                foreach (CBluetoothDeviceProps aobj in _BluetoothDeviceProps)
                {
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }
            // The BMA360 microphone member gets the object before any element of the BMA360 device
            // collection.
            if (!bRet)
                bRet = BMA360Microphone.SetRoomObjectByParent(parentlocationid, obj);
            if (!bRet)
            {
                foreach (CBMA360DeviceProps aobj in _BMA360DeviceProps)
                {
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }
            if (!bRet)
            {
                foreach (CBMA360SpeakerOutput aobj in _BMA360SpeakerOutput)
                {
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }
            if (!bRet)
            {
                foreach (CVoiceLift aobj in _VoiceLift)
                {
                    bRet = aobj.SetRoomObjectByParent(parentlocationid, obj);
                    if (bRet)
                        break;
                }
            }
            if (!bRet)
                bRet = SignalGenerator.SetRoomObjectByParent(parentlocationid, obj);

            // CameraProps is the final candidate. If it also declines, false is returned and the
            // object is placed nowhere.
            if (!bRet)
                bRet = CameraProps.SetRoomObjectByParent(parentlocationid, obj);

            return bRet;
        }

        /// <summary>
        /// Unlike the lookups, every collection and single member is offered the removal in
        /// sequence, whatever earlier ones reported. So a match in one child does not stop the
        /// others from being asked.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {


            foreach (CFader obj in _Fader)
            {
                // The break only ends the current collection after its first successful removal.
                // The next collection is still visited.
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            foreach (CEthernetValues obj in _EthernetValues)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            // This device's own LocationID is also asked to drop the entry. It sits between the
            // Ethernet and analog collections, and its result is ignored.
            LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (CAnalogDeviceProps obj in _AnalogDeviceProps)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            foreach (CHDMIDeviceProps obj in _HDMIDeviceProps)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            foreach (CAECBlock obj in _AECBlocks)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            foreach (COutputProcBlock obj in _OutputProcBlocks)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            foreach (CZalviroProcBlock obj in _ZalviroProcBlocks)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            // Results from the single Dante and VoIP members are not kept. Only their side effects
            // count.
            ZalviroDanteProps.RemoveRoomObject(parentlocationid, rmlocationid);
            ZalviroVoipProps.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (CVirtualReference obj in _VirtualReferences)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            foreach (CD20DeviceProps obj in _D20DeviceProps)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            foreach (CUSBExpanderDeviceProps obj in _USBExpanderDeviceProps)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            foreach (CBluetoothDeviceProps obj in _BluetoothDeviceProps)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            // The microphone member's result is discarded, just like the other direct members
            // before the final call.
            BMA360Microphone.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (CBMA360DeviceProps obj in _BMA360DeviceProps)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            foreach (CBMA360SpeakerOutput obj in _BMA360SpeakerOutput)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            foreach (CVoiceLift obj in _VoiceLift)
            {
                if (obj.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }
            // The signal generator is asked as well, but its return value does not affect the
            // result.
            SignalGenerator.RemoveRoomObject(parentlocationid, rmlocationid);
            // The value returned comes from CameraProps alone. A removal made earlier by another
            // child can still give false here if the camera props report false.
            return CameraProps.RemoveRoomObject(parentlocationid, rmlocationid);

        }
        #endregion

        #endregion // End Of Methods
    }
}
