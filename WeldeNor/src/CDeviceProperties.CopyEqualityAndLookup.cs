/*
 * Gives the device-properties container deep copying, member-by-member equality and location-based
 * routing of reads and writes. SetValues and Equals both walk the same set of per-model device
 * arrays plus StackLocationID, after first deferring to the base class. The lookup methods resolve
 * a CLocationID to an object with GetObject, GetRoomObject or GetStackObject, then forward the get
 * or set to that object through dynamic dispatch. A location that resolves to a CDeviceProperties
 * is not forwarded to it: reads return null and SetValue hands the write to the base class
 * instead.
 */
using System;
using WeldeNor;
using System.ComponentModel;


namespace WeldeNor
{
    public partial class CDeviceProperties : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Copies obj into this instance in place. Base state is copied first, then each device
        /// array is replaced by a new array of the source's length, filled using the element type's
        /// copy constructor, so the two objects never share an array or an element instance. A null
        /// obj, or one that is not a CDeviceProperties, is ignored without error and leaves this
        /// object unchanged.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
                return;

            // The as cast gives null for any other type, so a non-CDeviceProperties argument ends
            // the copy at the next check.
            CDeviceProperties properties = obj as CDeviceProperties;
            if (properties == null)
                return;

            base.SetValues(properties);

            // Every source array must be non-null, because its Length is read without a guard. A
            // null array throws NullReferenceException after the base state and any earlier arrays
            // have already been overwritten, leaving this object partly updated. A source with 3
            // entries yields a fresh 3-element array, and an empty source yields an empty array.
            KBMA2DeviceProps = new CKBMA2DeviceProps[properties.KBMA2DeviceProps.Length];
            for (int i = 0; i < KBMA2DeviceProps.Length; i++)
                KBMA2DeviceProps[i] = new CKBMA2DeviceProps(properties.KBMA2DeviceProps[i]);

            BMA2DeviceProps = new CBMA2DeviceProps[properties.BMA2DeviceProps.Length];
            for (int i = 0; i < BMA2DeviceProps.Length; i++)
                BMA2DeviceProps[i] = new CBMA2DeviceProps(properties.BMA2DeviceProps[i]);
            BMA360DeviceProps = new CBMA360DeviceProps[properties.BMA360DeviceProps.Length];
            for (int i = 0; i < BMA360DeviceProps.Length; i++)
                BMA360DeviceProps[i] = new CBMA360DeviceProps(properties.BMA360DeviceProps[i]);
            BMACTDeviceProps = new CBMACTDeviceProps[properties.BMACTDeviceProps.Length];
            for (int i = 0; i < BMACTDeviceProps.Length; i++)
                BMACTDeviceProps[i] = new CBMACTDeviceProps(properties.BMACTDeviceProps[i]);
            BMACTHDeviceProps = new CBMACTHDeviceProps[properties.BMACTHDeviceProps.Length];
            for (int i = 0; i < BMACTHDeviceProps.Length; i++)
                BMACTHDeviceProps[i] = new CBMACTHDeviceProps(properties.BMACTHDeviceProps[i]);
            D20DeviceProps = new CD20DeviceProps[properties.D20DeviceProps.Length];
            for (int i = 0; i < D20DeviceProps.Length; i++)
                D20DeviceProps[i] = new CD20DeviceProps(properties.D20DeviceProps[i]);
            GPIOExpanderDeviceProps = new CGPIOExpanderDeviceProps[properties.GPIOExpanderDeviceProps.Length];
            for (int i = 0; i < GPIOExpanderDeviceProps.Length; i++)
                GPIOExpanderDeviceProps[i] = new CGPIOExpanderDeviceProps(properties.GPIOExpanderDeviceProps[i]);
            USBExpanderDeviceProps = new CUSBExpanderDeviceProps[properties.USBExpanderDeviceProps.Length];
            for (int i = 0; i < USBExpanderDeviceProps.Length; i++)
                USBExpanderDeviceProps[i] = new CUSBExpanderDeviceProps(properties.USBExpanderDeviceProps[i]);
            TBluetoothDeviceProps = new CBluetoothDeviceProps[properties.TBluetoothDeviceProps.Length];
            for (int i = 0; i < TBluetoothDeviceProps.Length; i++)
                TBluetoothDeviceProps[i] = new CBluetoothDeviceProps(properties.TBluetoothDeviceProps[i]);

            HuddleDeviceProps = new CHuddleDeviceProps[properties.HuddleDeviceProps.Length];
            for (int i = 0; i < HuddleDeviceProps.Length; i++)
                HuddleDeviceProps[i] = new CHuddleDeviceProps(properties.HuddleDeviceProps[i]);

            // StackLocationID is updated through its own SetValues rather than reassigned, so this
            // object keeps its existing CLocationID instance instead of taking a reference to the
            // source's.
            this.StackLocationID.SetValues(properties.StackLocationID);
            ZalviroDeviceProps = new CZalviroDeviceProps[properties.ZalviroDeviceProps.Length];
            for (int i = 0; i < ZalviroDeviceProps.Length; i++)
                ZalviroDeviceProps[i] = new CZalviroDeviceProps(properties.ZalviroDeviceProps[i]);

            Timp120DeviceProps = new CTimp120DeviceProps[properties.Timp120DeviceProps.Length];
            for (int i = 0; i < Timp120DeviceProps.Length; i++)
                Timp120DeviceProps[i] = new CTimp120DeviceProps(properties.Timp120DeviceProps[i]);

            Timp012DeviceProps = new CTimp012DeviceProps[properties.Timp012DeviceProps.Length];
            for (int i = 0; i < Timp012DeviceProps.Length; i++)
                Timp012DeviceProps[i] = new CTimp012DeviceProps(properties.Timp012DeviceProps[i]);

            Timp128DeviceProps = new CTimp128DeviceProps[properties.Timp128DeviceProps.Length];
            for (int i = 0; i < Timp128DeviceProps.Length; i++)
                Timp128DeviceProps[i] = new CTimp128DeviceProps(properties.Timp128DeviceProps[i]);

            Timp128DDeviceProps = new CTimp128DDeviceProps[properties.Timp128DDeviceProps.Length];
            for (int i = 0; i < Timp128DDeviceProps.Length; i++)
                Timp128DDeviceProps[i] = new CTimp128DDeviceProps(properties.Timp128DDeviceProps[i]);

            Timp128TDeviceProps = new CTimp128TDeviceProps[properties.Timp128TDeviceProps.Length];
            for (int i = 0; i < Timp128TDeviceProps.Length; i++)
                Timp128TDeviceProps[i] = new CTimp128TDeviceProps(properties.Timp128TDeviceProps[i]);

            Timp128VDeviceProps = new CTimp128VDeviceProps[properties.Timp128VDeviceProps.Length];
            for (int i = 0; i < Timp128VDeviceProps.Length; i++)
                Timp128VDeviceProps[i] = new CTimp128VDeviceProps(properties.Timp128VDeviceProps[i]);

            Timp128VDDeviceProps = new CTimp128VDDeviceProps[properties.Timp128VDDeviceProps.Length];
            for (int i = 0; i < Timp128VDDeviceProps.Length; i++)
                Timp128VDDeviceProps[i] = new CTimp128VDDeviceProps(properties.Timp128VDDeviceProps[i]);

            Timp128VTDeviceProps = new CTimp128VTDeviceProps[properties.Timp128VTDeviceProps.Length];
            for (int i = 0; i < Timp128VTDeviceProps.Length; i++)
                Timp128VTDeviceProps[i] = new CTimp128VTDeviceProps(properties.Timp128VTDeviceProps[i]);

            Timp128VTDDeviceProps = new CTimp128VTDDeviceProps[properties.Timp128VTDDeviceProps.Length];
            for (int i = 0; i < Timp128VTDDeviceProps.Length; i++)
                Timp128VTDDeviceProps[i] = new CTimp128VTDDeviceProps(properties.Timp128VTDDeviceProps[i]);

            Timp128SRDeviceProps = new CTimp128SRDeviceProps[properties.Timp128SRDeviceProps.Length];
            for (int i = 0; i < Timp128SRDeviceProps.Length; i++)
                Timp128SRDeviceProps[i] = new CTimp128SRDeviceProps(properties.Timp128SRDeviceProps[i]);

            Timp128SRDDeviceProps = new CTimp128SRDDeviceProps[properties.Timp128SRDDeviceProps.Length];
            for (int i = 0; i < Timp128SRDDeviceProps.Length; i++)
                Timp128SRDDeviceProps[i] = new CTimp128SRDDeviceProps(properties.Timp128SRDDeviceProps[i]);

            Timp48TDeviceProps = new CTimp48TDeviceProps[properties.Timp48TDeviceProps.Length];
            for (int i = 0; i < Timp48TDeviceProps.Length; i++)
                Timp48TDeviceProps[i] = new CTimp48TDeviceProps(properties.Timp48TDeviceProps[i]);

            Timp48VDeviceProps = new CTimp48VDeviceProps[properties.Timp48VDeviceProps.Length];
            for (int i = 0; i < Timp48VDeviceProps.Length; i++)
                Timp48VDeviceProps[i] = new CTimp48VDeviceProps(properties.Timp48VDeviceProps[i]);

            Timp48VTDeviceProps = new CTimp48VTDeviceProps[properties.Timp48VTDeviceProps.Length];
            for (int i = 0; i < Timp48VTDeviceProps.Length; i++)
                Timp48VTDeviceProps[i] = new CTimp48VTDeviceProps(properties.Timp48VTDeviceProps[i]);

            Timp48VTDDeviceProps = new CTimp48VTDDeviceProps[properties.Timp48VTDDeviceProps.Length];
            for (int i = 0; i < Timp48VTDDeviceProps.Length; i++)
                Timp48VTDDeviceProps[i] = new CTimp48VTDDeviceProps(properties.Timp48VTDDeviceProps[i]);

            Timp128TDDeviceProps = new CTimp128TDDeviceProps[properties.Timp128TDDeviceProps.Length];
            for (int i = 0; i < Timp128TDDeviceProps.Length; i++)
                Timp128TDDeviceProps[i] = new CTimp128TDDeviceProps(properties.Timp128TDDeviceProps[i]);

            // USBExpanderDevProps and BluetoothDevProps are arrays separate from
            // USBExpanderDeviceProps and TBluetoothDeviceProps above, with different element
            // types, and each of them is copied on its own.
            USBExpanderDevProps = new CKUSBExpanderDeviceProps[properties.USBExpanderDevProps.Length];
            for (int i = 0; i < USBExpanderDevProps.Length; i++)
                USBExpanderDevProps[i] = new CKUSBExpanderDeviceProps(properties.USBExpanderDevProps[i]);

            BluetoothDevProps = new CKBluetoothDeviceProps[properties.BluetoothDevProps.Length];
            for (int i = 0; i < BluetoothDevProps.Length; i++)
                BluetoothDevProps[i] = new CKBluetoothDeviceProps(properties.BluetoothDevProps[i]);

            CTKBeamForm2DevProps = new CCTKBeamForm2DeviceProps[properties.CTKBeamForm2DevProps.Length];
            for (int i = 0; i < CTKBeamForm2DevProps.Length; i++)
                CTKBeamForm2DevProps[i] = new CCTKBeamForm2DeviceProps(properties.CTKBeamForm2DevProps[i]);

            KanabDeviceProps = new CKanabDeviceProps[properties.KanabDeviceProps.Length];
            for (int i = 0; i < KanabDeviceProps.Length; i++)
                KanabDeviceProps[i] = new CKanabDeviceProps(properties.KanabDeviceProps[i]);

            BMA360DanteDeviceProps = new CBMA360DanteDeviceProps[properties.BMA360DanteDeviceProps.Length];
            for (int i = 0; i < BMA360DanteDeviceProps.Length; i++)
                BMA360DanteDeviceProps[i] = new CBMA360DanteDeviceProps(properties.BMA360DanteDeviceProps[i]);
        }

        /// <summary>
        /// Returns true only when other is a CDeviceProperties whose base state, StackLocationID
        /// and every device array match. Because &amp;&amp; short-circuits, the first mismatch
        /// stops the evaluation, and none of the later helpers run. The per-array helpers receive
        /// the other object's backing fields directly, not its properties.
        /// </summary>
        public override bool Equals(object other)
        {
            CDeviceProperties otherObject = other as CDeviceProperties;

            return
                (otherObject != null)
                && base.Equals(other)
                && KBMA2DevicePropsEquals(otherObject._KBMA2DeviceProps)
                && BMA2DevicePropsEquals(otherObject._BMA2DeviceProps)
                && BMA360DevicePropsEquals(otherObject._BMA360DeviceProps)
                && BMACTDevicePropsEquals(otherObject._BMACTDeviceProps)
                && BMACTHDevicePropsEquals(otherObject._BMACTHDeviceProps)
                && D20DevicePropsEquals(otherObject._D20DeviceProps)
                && GPIOExpanderDevicePropsEquals(otherObject._GPIOExpanderDeviceProps)
                && USBExpanderDevicePropsEquals(otherObject._USBExpanderDeviceProps)
                && TBluetoothDevicePropsEquals(otherObject._TBluetoothDeviceProps)
                && HuddleDevicePropsEquals(otherObject._HuddleDeviceProps)
                && StackLocationID.Equals(otherObject.StackLocationID)
                && ZalviroDevicePropsEquals(otherObject._ZalviroDeviceProps)
                && Timp120DevicePropsEquals(otherObject._Timp120DeviceProps)
                && Timp012DevicePropsEquals(otherObject._Timp012DeviceProps)
                && Timp128DevicePropsEquals(otherObject._Timp128DeviceProps)
                && Timp128DDevicePropsEquals(otherObject._Timp128DDeviceProps)
                && Timp128TDevicePropsEquals(otherObject._Timp128TDeviceProps)
                && Timp128VDevicePropsEquals(otherObject._Timp128VDeviceProps)
                && Timp128VDDevicePropsEquals(otherObject._Timp128VDDeviceProps)
                && Timp128VTDevicePropsEquals(otherObject._Timp128VTDeviceProps)
                && Timp128VTDDevicePropsEquals(otherObject._Timp128VTDDeviceProps)
                && Timp128SRDevicePropsEquals(otherObject._Timp128SRDeviceProps)
                && Timp128SRDDevicePropsEquals(otherObject._Timp128SRDDeviceProps)
                && Timp48TDevicePropsEquals(otherObject._Timp48TDeviceProps)
                && Timp48VDevicePropsEquals(otherObject._Timp48VDeviceProps)
                && Timp48VTDevicePropsEquals(otherObject._Timp48VTDeviceProps)
                && Timp48VTDDevicePropsEquals(otherObject._Timp48VTDDeviceProps)
                && Timp128TDDevicePropsEquals(otherObject._Timp128TDDeviceProps)
                && USBExpanderDevPropsEquals(otherObject._USBExpanderDevProps)
                && BluetoothDevPropsEquals(otherObject._BluetoothDevProps)
                && CTKBeamForm2DevPropsEquals(otherObject._CTKBeamForm2DevProps)
                && KanabDevicePropsEquals(otherObject._KanabDeviceProps)
                && BMA360DanteDevicePropsEquals(otherObject._BMA360DanteDeviceProps);
        }

        /// <summary>
        /// Uses only the base hash. Equals also requires base.Equals, so two instances it reports
        /// equal share this hash as long as the base class keeps its own Equals and GetHashCode
        /// consistent. Instances that differ only in their device arrays get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Adds no checks beyond the base class's validation.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid();
        }

        /// <summary>
        /// Resolution is left entirely to GetObjectFromChild. SetObject, GetValue and SetValue all
        /// act on whatever this returns.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            return GetObjectFromChild(locationid);
        }

        /// <summary>
        /// Copies obj into whatever object locationid resolves to, using that object's own
        /// SetValues override. The result only reports that a target was found. SetValues returns
        /// nothing, so a target that ignores obj still yields true, as this class does for a null
        /// or mismatched obj.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool success = false;

            // Checked before resolving, so a null location returns false without calling
            // GetObject.
            if (locationid == null)
                return false;

            CBaseObject target = GetObject(locationid);
            if (target != null)
            {
                target.SetValues(obj);
                success = true;
            }

            return success;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool success = false;

            if (roomlocationid == null)
                return false;
            return success;
        }

        /// <summary>
        /// Reads propertyid from the object that locationid resolves to. Because obj is dynamic,
        /// the GetValue call is bound at run time against that object's actual type. Returns null
        /// when nothing is found, or when the location resolves to a CDeviceProperties, since
        /// dispatching there would come back into this class's GetValue rather than reach a leaf
        /// object.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object prop = null;

            dynamic obj = GetObject(locationid);
            if (obj != null && !(obj is CDeviceProperties))
                prop = obj.GetValue(locationid, propertyid);

            return prop;
        }

        /// <summary>
        /// Room-scoped counterpart of GetValue. It resolves through GetRoomObject and forwards
        /// GetRoomValue, so room addresses reach the child's own room handling.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object prop = null;

            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null && !(obj is CDeviceProperties))
                prop = obj.GetRoomValue(roomlocationid, propertyid);

            return prop;
        }

        /// <summary>
        /// Stack-scoped counterpart of GetValue. It resolves through GetStackObject and forwards
        /// GetStackValue, and returns null for a missing object or a CDeviceProperties.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object prop = null;

            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null && !(obj is CDeviceProperties))
                prop = obj.GetStackValue(stacklocationid, propertyid);

            return prop;
        }

        /// <summary>
        /// Writes propertyid on the resolved object and returns its success flag, or false when
        /// nothing resolves. Unlike the getters, a location that resolves to a CDeviceProperties is
        /// not rejected: base.SetValue handles it on this instance. Any other object receives the
        /// call through run-time binding.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool success = false;

            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CDeviceProperties)
                    success = base.SetValue(locationid, propertyid, value);
                else
                    success = obj.SetValue(locationid, propertyid, value);
            }

            return success;
        }

    }
}
