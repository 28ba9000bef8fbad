/*
 * Maps property names to the typed device-property arrays and the location of a CDeviceProperties
 * object, and writes the whole object out as one XML element. SetObjectProperty and
 * GetObjectProperty switch on an exact, case-sensitive name, and any name not listed falls through
 * to CBaseObject, so base-class properties stay reachable through the same calls. ToXml builds a
 * detached element and lets the base class write into it first. It then adds the attributes from
 * _UnknownAttributes, a count attribute and container element for each device list, the optional
 * StackLocationID, and finally _UnknownNodes. That element is attached to the caller's root only
 * after every step succeeds.
 */
using System.Xml.Linq;
using System.Xml.Serialization;

namespace WeldeNor
{
    public partial class CDeviceProperties : CBaseObject
    {
        /// <summary>
        /// Assigns obj to the property whose name matches the key exactly, using C#'s ordinal,
        /// case-sensitive string switch, so "kbma2deviceprops" falls through to the base class.
        /// Each case uses a direct cast, so obj must be null or assignable to that property's type.
        /// A value of another type throws InvalidCastException instead of returning false. For a
        /// listed name the result is always true, and only the base call can report false.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Starts true because every listed case either assigns or throws; only the default
            // branch overwrites it.
            bool success = true;
            switch (name)
            {
                // These keys match the container element names ToXml writes, for example
                // "KBMA2DeviceProps", so a name read from that XML can be passed here unchanged.
                case "KBMA2DeviceProps":
                    // ToXml reads this list by the separate _KBMA2DevicePropsCount field, not by
                    // the array's length, and this method does not set that field itself.
                    KBMA2DeviceProps = (CKBMA2DeviceProps[])obj;
                    break;
                case "BMA2DeviceProps":
                    BMA2DeviceProps = (CBMA2DeviceProps[])obj;
                    break;
                case "BMA360DeviceProps":
                    BMA360DeviceProps = (CBMA360DeviceProps[])obj;
                    break;
                case "BMACTDeviceProps":
                    BMACTDeviceProps = (CBMACTDeviceProps[])obj;
                    break;
                case "BMACTHDeviceProps":
                    BMACTHDeviceProps = (CBMACTHDeviceProps[])obj;
                    break;
                case "D20DeviceProps":
                    D20DeviceProps = (CD20DeviceProps[])obj;
                    break;
                case "GPIOExpanderDeviceProps":
                    GPIOExpanderDeviceProps = (CGPIOExpanderDeviceProps[])obj;
                    break;
                // USBExpanderDeviceProps and USBExpanderDevProps are two separate properties with
                // different element types, CUSBExpanderDeviceProps and CKUSBExpanderDeviceProps,
                // so a key must name the exact one.
                case "USBExpanderDeviceProps":
                    USBExpanderDeviceProps = (CUSBExpanderDeviceProps[])obj;
                    break;
                // The key carries a leading "T" while the element type is CBluetoothDeviceProps;
                // this list is distinct from BluetoothDevProps further down, which holds
                // CKBluetoothDeviceProps.
                case "TBluetoothDeviceProps":
                    TBluetoothDeviceProps = (CBluetoothDeviceProps[])obj;
                    break;
                case "HuddleDeviceProps":
                    HuddleDeviceProps = (CHuddleDeviceProps[])obj;
                    break;
                // StackLocationID is the only key here that holds a single object rather than an
                // array, so obj must be a CLocationID or null.
                case "StackLocationID":
                    StackLocationID = (CLocationID)obj;
                    break;
                case "ZalviroDeviceProps":
                    ZalviroDeviceProps = (CZalviroDeviceProps[])obj;
                    break;
                case "Timp120DeviceProps":
                    Timp120DeviceProps = (CTimp120DeviceProps[])obj;
                    break;
                case "Timp012DeviceProps":
                    Timp012DeviceProps = (CTimp012DeviceProps[])obj;
                    break;
                case "Timp128DeviceProps":
                    Timp128DeviceProps = (CTimp128DeviceProps[])obj;
                    break;
                case "Timp128DDeviceProps":
                    Timp128DDeviceProps = (CTimp128DDeviceProps[])obj;
                    break;
                case "Timp128TDeviceProps":
                    Timp128TDeviceProps = (CTimp128TDeviceProps[])obj;
                    break;
                case "Timp128VDeviceProps":
                    Timp128VDeviceProps = (CTimp128VDeviceProps[])obj;
                    break;
                case "Timp128VDDeviceProps":
                    Timp128VDDeviceProps = (CTimp128VDDeviceProps[])obj;
                    break;
                case "Timp128VTDeviceProps":
                    Timp128VTDeviceProps = (CTimp128VTDeviceProps[])obj;
                    break;
                case "Timp128VTDDeviceProps":
                    Timp128VTDDeviceProps = (CTimp128VTDDeviceProps[])obj;
                    break;
                case "Timp128SRDeviceProps":
                    Timp128SRDeviceProps = (CTimp128SRDeviceProps[])obj;
                    break;
                case "Timp128SRDDeviceProps":
                    Timp128SRDDeviceProps = (CTimp128SRDDeviceProps[])obj;
                    break;
                case "Timp48TDeviceProps":
                    Timp48TDeviceProps = (CTimp48TDeviceProps[])obj;
                    break;
                case "Timp48VDeviceProps":
                    Timp48VDeviceProps = (CTimp48VDeviceProps[])obj;
                    break;
                case "Timp48VTDeviceProps":
                    Timp48VTDeviceProps = (CTimp48VTDeviceProps[])obj;
                    break;
                case "Timp48VTDDeviceProps":
                    Timp48VTDDeviceProps = (CTimp48VTDDeviceProps[])obj;
                    break;
                case "Timp128TDDeviceProps":
                    Timp128TDDeviceProps = (CTimp128TDDeviceProps[])obj;
                    break;
                // Distinct from the "USBExpanderDeviceProps" key above; the two keys differ only
                // in "Dev" against "Device" and reach different properties.
                case "USBExpanderDevProps":
                    USBExpanderDevProps = (CKUSBExpanderDeviceProps[])obj;
                    break;
                case "BluetoothDevProps":
                    BluetoothDevProps = (CKBluetoothDeviceProps[])obj;
                    break;
                // The element type carries an extra leading C compared with the key,
                // CCTKBeamForm2DeviceProps, so the cast must use that type name.
                case "CTKBeamForm2DevProps":
                    CTKBeamForm2DevProps = (CCTKBeamForm2DeviceProps[])obj;
                    break;
                case "KanabDeviceProps":
                    KanabDeviceProps = (CKanabDeviceProps[])obj;
                    break;
                // A separate list from BMA360DeviceProps with its own element type; the keys
                // differ only by "Dante".
                case "BMA360DanteDeviceProps":
                    BMA360DanteDeviceProps = (CBMA360DanteDeviceProps[])obj;
                    break;
                default:
                    // Unlisted names, including case variants of listed ones, go to CBaseObject,
                    // and its result becomes this method's return value.
                    success = base.SetObjectProperty(name, obj);
                    break;
            }
            return success;
        }

        /// <summary>
        /// Uses the same keys as SetObjectProperty and returns the current property value as
        /// object, so the caller must cast back to the array type, or to CLocationID, that it
        /// expects. Any other name is answered by CBaseObject.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "KBMA2DeviceProps":
                    return KBMA2DeviceProps;
                case "BMA2DeviceProps":
                    return BMA2DeviceProps;
                case "BMA360DeviceProps":
                    return BMA360DeviceProps;
                case "BMACTDeviceProps":
                    return BMACTDeviceProps;
                case "BMACTHDeviceProps":
                    return BMACTHDeviceProps;
                case "D20DeviceProps":
                    return D20DeviceProps;
                case "GPIOExpanderDeviceProps":
                    return GPIOExpanderDeviceProps;
                case "USBExpanderDeviceProps":
                    return USBExpanderDeviceProps;
                case "TBluetoothDeviceProps":
                    return TBluetoothDeviceProps;
                case "HuddleDeviceProps":
                    return HuddleDeviceProps;
                // The one case that yields a single CLocationID rather than an array.
                case "StackLocationID":
                    return StackLocationID;
                case "ZalviroDeviceProps":
                    return ZalviroDeviceProps;
                case "Timp120DeviceProps":
                    return Timp120DeviceProps;
                case "Timp012DeviceProps":
                    return Timp012DeviceProps;
                case "Timp128DeviceProps":
                    return Timp128DeviceProps;
                case "Timp128DDeviceProps":
                    return Timp128DDeviceProps;
                case "Timp128TDeviceProps":
                    return Timp128TDeviceProps;
                case "Timp128VDeviceProps":
                    return Timp128VDeviceProps;
                case "Timp128VDDeviceProps":
                    return Timp128VDDeviceProps;
                case "Timp128VTDeviceProps":
                    return Timp128VTDeviceProps;
                case "Timp128VTDDeviceProps":
                    return Timp128VTDDeviceProps;
                case "Timp128SRDeviceProps":
                    return Timp128SRDeviceProps;
                case "Timp128SRDDeviceProps":
                    return Timp128SRDDeviceProps;
                case "Timp48TDeviceProps":
                    return Timp48TDeviceProps;
                case "Timp48VDeviceProps":
                    return Timp48VDeviceProps;
                case "Timp48VTDeviceProps":
                    return Timp48VTDeviceProps;
                case "Timp48VTDDeviceProps":
                    return Timp48VTDDeviceProps;
                case "Timp128TDDeviceProps":
                    return Timp128TDDeviceProps;
                case "USBExpanderDevProps":
                    return USBExpanderDevProps;
                case "BluetoothDevProps":
                    return BluetoothDevProps;
                case "CTKBeamForm2DevProps":
                    return CTKBeamForm2DevProps;
                case "KanabDeviceProps":
                    return KanabDeviceProps;
                case "BMA360DanteDeviceProps":
                    return BMA360DanteDeviceProps;
                default:
                    // Any name not matched above, including a case variant of a listed key, is
                    // resolved by the base class.
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Serialises this object into a new child of rootNode and returns whether every part was
        /// written. name prefixes the element name, and index is stored as the XmlArrayIndex
        /// attribute; the device lists below pass their slot index the same way when they call
        /// ToXml on each entry. For example, name "Stack" with index 2 gives
        /// &lt;Stack_DeviceProperties XmlArrayIndex="2"&gt;, while the defaults give
        /// &lt;DeviceProperties XmlArrayIndex="0"&gt;.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null root returns false at once, before any element is built; no other argument is
            // checked up front.
            if (rootNode == null) return false;
            bool success;
            try
            {
                // A null name is treated like an empty one, since IsNullOrEmpty covers both, and
                // yields the plain "DeviceProperties" element name.
                XElement tmpElem = new XElement(string.IsNullOrEmpty(name) ? "DeviceProperties" : name + "_DeviceProperties");
                tmpElem.SetAttributeValue("XmlArrayIndex", index);
                // The base class writes into the new element first, so its content comes before
                // everything added here. If it fails, the element is dropped and rootNode is left
                // unchanged.
                success = base.ToXml(ref tmpElem);
                if (!success) { return (success); }
                // SetAttributeValue replaces an attribute of the same name, so an entry here
                // overrides one the base class set, and a count attribute written later with that
                // name would override it in turn.
                foreach (XAttribute xa in this._UnknownAttributes)
                    tmpElem.SetAttributeValue(xa.Name, xa.Value);
                // The count attribute is written for every list, even at zero, while the container
                // element appears only for a positive count. A count of 0 therefore shows as
                // _KBMA2DevicePropsCount="0" with no KBMA2DeviceProps child.
                tmpElem.SetAttributeValue("_KBMA2DevicePropsCount", _KBMA2DevicePropsCount);
                if (_KBMA2DevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("KBMA2DeviceProps");
                    // Loops by the stored count, not the array length. The array must be non-null
                    // and at least that long when the count is positive, because indexing past it
                    // throws, and only ArgumentException is caught below.
                    for (uint i = 0; i < _KBMA2DevicePropsCount; i++)
                    {
                        // Null slots are skipped but i still advances, so each written entry keeps
                        // its real position. With a count of 3 and slot 1 null, entries are
                        // written with indexes 0 and 2, and the count attribute still reads 3.
                        if (KBMA2DeviceProps[i] != null)
                        {
                            // Each entry writes itself into the shared container, given the list
                            // name and its slot index. A false result aborts the whole method
                            // before the container or tmpElem is attached anywhere.
                            success = KBMA2DeviceProps[i].ToXml(ref tmpClassArrayElem, "KBMA2DeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    // The container is added only after all its entries have succeeded, so a
                    // failing entry never leaves a half-filled list in the output.
                    tmpElem.Add(tmpClassArrayElem);
                }
                // Attributes stay in the order they are first set, so the count attributes appear
                // in the same order as these blocks.
                tmpElem.SetAttributeValue("_BMA2DevicePropsCount", _BMA2DevicePropsCount);
                if (_BMA2DevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("BMA2DeviceProps");
                    for (uint i = 0; i < _BMA2DevicePropsCount; i++)
                    {
                        if (BMA2DeviceProps[i] != null)
                        {
                            success = BMA2DeviceProps[i].ToXml(ref tmpClassArrayElem, "BMA2DeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                // Each list uses its own block-scoped container variable, so the same local name
                // can be reused block after block without one list's entries ending up in
                // another's element.
                tmpElem.SetAttributeValue("_BMA360DevicePropsCount", _BMA360DevicePropsCount);
                if (_BMA360DevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("BMA360DeviceProps");
                    for (uint i = 0; i < _BMA360DevicePropsCount; i++)
                    {
                        if (BMA360DeviceProps[i] != null)
                        {
                            success = BMA360DeviceProps[i].ToXml(ref tmpClassArrayElem, "BMA360DeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_BMACTDevicePropsCount", _BMACTDevicePropsCount);
                if (_BMACTDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("BMACTDeviceProps");
                    for (uint i = 0; i < _BMACTDevicePropsCount; i++)
                    {
                        if (BMACTDeviceProps[i] != null)
                        {
                            success = BMACTDeviceProps[i].ToXml(ref tmpClassArrayElem, "BMACTDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_BMACTHDevicePropsCount", _BMACTHDevicePropsCount);
                if (_BMACTHDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("BMACTHDeviceProps");
                    for (uint i = 0; i < _BMACTHDevicePropsCount; i++)
                    {
                        if (BMACTHDeviceProps[i] != null)
                        {
                            success = BMACTHDeviceProps[i].ToXml(ref tmpClassArrayElem, "BMACTHDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_D20DevicePropsCount", _D20DevicePropsCount);
                if (_D20DevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("D20DeviceProps");
                    for (uint i = 0; i < _D20DevicePropsCount; i++)
                    {
                        if (D20DeviceProps[i] != null)
                        {
                            success = D20DeviceProps[i].ToXml(ref tmpClassArrayElem, "D20DeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_GPIOExpanderDevicePropsCount", _GPIOExpanderDevicePropsCount);
                if (_GPIOExpanderDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("GPIOExpanderDeviceProps");
                    for (uint i = 0; i < _GPIOExpanderDevicePropsCount; i++)
                    {
                        if (GPIOExpanderDeviceProps[i] != null)
                        {
                            success = GPIOExpanderDeviceProps[i].ToXml(ref tmpClassArrayElem, "GPIOExpanderDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                // This writes the USBExpanderDeviceProps list; the separate USBExpanderDevProps
                // list is written later under its own count attribute and container.
                tmpElem.SetAttributeValue("_USBExpanderDevicePropsCount", _USBExpanderDevicePropsCount);
                if (_USBExpanderDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("USBExpanderDeviceProps");
                    for (uint i = 0; i < _USBExpanderDevicePropsCount; i++)
                    {
                        if (USBExpanderDeviceProps[i] != null)
                        {
                            success = USBExpanderDeviceProps[i].ToXml(ref tmpClassArrayElem, "USBExpanderDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                // The container and count attribute keep the property's leading "T", matching the
                // key used by SetObjectProperty.
                tmpElem.SetAttributeValue("_TBluetoothDevicePropsCount", _TBluetoothDevicePropsCount);
                if (_TBluetoothDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("TBluetoothDeviceProps");
                    for (uint i = 0; i < _TBluetoothDevicePropsCount; i++)
                    {
                        if (TBluetoothDeviceProps[i] != null)
                        {
                            success = TBluetoothDeviceProps[i].ToXml(ref tmpClassArrayElem, "TBluetoothDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_HuddleDevicePropsCount", _HuddleDevicePropsCount);
                if (_HuddleDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("HuddleDeviceProps");
                    for (uint i = 0; i < _HuddleDevicePropsCount; i++)
                    {
                        if (HuddleDeviceProps[i] != null)
                        {
                            success = HuddleDeviceProps[i].ToXml(ref tmpClassArrayElem, "HuddleDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                // This sits between the Huddle and Zalviro lists. The elements are written in this
                // fixed order, so moving this block changes the order of child elements in the
                // output.
                if (StackLocationID != null)
                {
                    // StackLocationID writes directly into tmpElem rather than into a container,
                    // passes no index and has no count attribute; when it is null, nothing at all
                    // is written for it.
                    success = StackLocationID.ToXml(ref tmpElem, "StackLocationID");
                    if (!success) { return (success); }
                }
                // The lists from here on follow StackLocationID, so in the output their containers
                // come after its element.
                tmpElem.SetAttributeValue("_ZalviroDevicePropsCount", _ZalviroDevicePropsCount);
                if (_ZalviroDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("ZalviroDeviceProps");
                    for (uint i = 0; i < _ZalviroDevicePropsCount; i++)
                    {
                        if (ZalviroDeviceProps[i] != null)
                        {
                            success = ZalviroDeviceProps[i].ToXml(ref tmpClassArrayElem, "ZalviroDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                // The Timp lists are written in this fixed sequence, not sorted by model, and
                // readers that depend on child order see them in exactly this order.
                tmpElem.SetAttributeValue("_Timp120DevicePropsCount", _Timp120DevicePropsCount);
                if (_Timp120DevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp120DeviceProps");
                    for (uint i = 0; i < _Timp120DevicePropsCount; i++)
                    {
                        if (Timp120DeviceProps[i] != null)
                        {
                            success = Timp120DeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp120DeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_Timp012DevicePropsCount", _Timp012DevicePropsCount);
                if (_Timp012DevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp012DeviceProps");
                    for (uint i = 0; i < _Timp012DevicePropsCount; i++)
                    {
                        if (Timp012DeviceProps[i] != null)
                        {
                            success = Timp012DeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp012DeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_Timp128DevicePropsCount", _Timp128DevicePropsCount);
                if (_Timp128DevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp128DeviceProps");
                    for (uint i = 0; i < _Timp128DevicePropsCount; i++)
                    {
                        if (Timp128DeviceProps[i] != null)
                        {
                            success = Timp128DeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp128DeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_Timp128DDevicePropsCount", _Timp128DDevicePropsCount);
                if (_Timp128DDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp128DDeviceProps");
                    for (uint i = 0; i < _Timp128DDevicePropsCount; i++)
                    {
                        if (Timp128DDeviceProps[i] != null)
                        {
                            success = Timp128DDeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp128DDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_Timp128TDevicePropsCount", _Timp128TDevicePropsCount);
                if (_Timp128TDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp128TDeviceProps");
                    for (uint i = 0; i < _Timp128TDevicePropsCount; i++)
                    {
                        if (Timp128TDeviceProps[i] != null)
                        {
                            success = Timp128TDeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp128TDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                // Same pattern as the lists above: a positive count is needed before the container
                // is created, and null slots inside it are skipped without renumbering.
                tmpElem.SetAttributeValue("_Timp128VDevicePropsCount", _Timp128VDevicePropsCount);
                if (_Timp128VDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp128VDeviceProps");
                    for (uint i = 0; i < _Timp128VDevicePropsCount; i++)
                    {
                        if (Timp128VDeviceProps[i] != null)
                        {
                            success = Timp128VDeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp128VDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_Timp128VDDevicePropsCount", _Timp128VDDevicePropsCount);
                if (_Timp128VDDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp128VDDeviceProps");
                    for (uint i = 0; i < _Timp128VDDevicePropsCount; i++)
                    {
                        if (Timp128VDDeviceProps[i] != null)
                        {
                            success = Timp128VDDeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp128VDDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_Timp128VTDevicePropsCount", _Timp128VTDevicePropsCount);
                if (_Timp128VTDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp128VTDeviceProps");
                    for (uint i = 0; i < _Timp128VTDevicePropsCount; i++)
                    {
                        if (Timp128VTDeviceProps[i] != null)
                        {
                            success = Timp128VTDeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp128VTDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_Timp128VTDDevicePropsCount", _Timp128VTDDevicePropsCount);
                if (_Timp128VTDDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp128VTDDeviceProps");
                    for (uint i = 0; i < _Timp128VTDDevicePropsCount; i++)
                    {
                        if (Timp128VTDDeviceProps[i] != null)
                        {
                            success = Timp128VTDDeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp128VTDDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_Timp128SRDevicePropsCount", _Timp128SRDevicePropsCount);
                if (_Timp128SRDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp128SRDeviceProps");
                    for (uint i = 0; i < _Timp128SRDevicePropsCount; i++)
                    {
                        if (Timp128SRDeviceProps[i] != null)
                        {
                            success = Timp128SRDeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp128SRDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                // A list whose count is positive but whose slots are all null still gets an empty
                // Timp128SRDDeviceProps container, because the container is added regardless of
                // how many entries were written.
                tmpElem.SetAttributeValue("_Timp128SRDDevicePropsCount", _Timp128SRDDevicePropsCount);
                if (_Timp128SRDDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp128SRDDeviceProps");
                    for (uint i = 0; i < _Timp128SRDDevicePropsCount; i++)
                    {
                        if (Timp128SRDDeviceProps[i] != null)
                        {
                            success = Timp128SRDDeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp128SRDDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_Timp48TDevicePropsCount", _Timp48TDevicePropsCount);
                if (_Timp48TDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp48TDeviceProps");
                    for (uint i = 0; i < _Timp48TDevicePropsCount; i++)
                    {
                        if (Timp48TDeviceProps[i] != null)
                        {
                            success = Timp48TDeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp48TDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_Timp48VDevicePropsCount", _Timp48VDevicePropsCount);
                if (_Timp48VDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp48VDeviceProps");
                    for (uint i = 0; i < _Timp48VDevicePropsCount; i++)
                    {
                        if (Timp48VDeviceProps[i] != null)
                        {
                            success = Timp48VDeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp48VDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_Timp48VTDevicePropsCount", _Timp48VTDevicePropsCount);
                if (_Timp48VTDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp48VTDeviceProps");
                    for (uint i = 0; i < _Timp48VTDevicePropsCount; i++)
                    {
                        if (Timp48VTDeviceProps[i] != null)
                        {
                            success = Timp48VTDeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp48VTDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_Timp48VTDDevicePropsCount", _Timp48VTDDevicePropsCount);
                if (_Timp48VTDDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp48VTDDeviceProps");
                    for (uint i = 0; i < _Timp48VTDDevicePropsCount; i++)
                    {
                        if (Timp48VTDDeviceProps[i] != null)
                        {
                            success = Timp48VTDDeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp48VTDDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                // Timp128TDDeviceProps is written after the Timp48 lists rather than with the
                // other Timp128 lists, matching its place in the switch statements above; moving
                // it changes the order of both elements and attributes.
                tmpElem.SetAttributeValue("_Timp128TDDevicePropsCount", _Timp128TDDevicePropsCount);
                if (_Timp128TDDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("Timp128TDDeviceProps");
                    for (uint i = 0; i < _Timp128TDDevicePropsCount; i++)
                    {
                        if (Timp128TDDeviceProps[i] != null)
                        {
                            success = Timp128TDDeviceProps[i].ToXml(ref tmpClassArrayElem, "Timp128TDDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                // This list holds CKUSBExpanderDeviceProps entries and is kept apart from
                // USBExpanderDeviceProps by its own count attribute and container name.
                tmpElem.SetAttributeValue("_USBExpanderDevPropsCount", _USBExpanderDevPropsCount);
                if (_USBExpanderDevPropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("USBExpanderDevProps");
                    for (uint i = 0; i < _USBExpanderDevPropsCount; i++)
                    {
                        if (USBExpanderDevProps[i] != null)
                        {
                            success = USBExpanderDevProps[i].ToXml(ref tmpClassArrayElem, "USBExpanderDevProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                // This list holds CKBluetoothDeviceProps entries and is separate from
                // TBluetoothDeviceProps written earlier.
                tmpElem.SetAttributeValue("_BluetoothDevPropsCount", _BluetoothDevPropsCount);
                if (_BluetoothDevPropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("BluetoothDevProps");
                    for (uint i = 0; i < _BluetoothDevPropsCount; i++)
                    {
                        if (BluetoothDevProps[i] != null)
                        {
                            success = BluetoothDevProps[i].ToXml(ref tmpClassArrayElem, "BluetoothDevProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                // The count attribute name follows the property name exactly, "DevProps" included,
                // so it must change together with the field and the container name.
                tmpElem.SetAttributeValue("_CTKBeamForm2DevPropsCount", _CTKBeamForm2DevPropsCount);
                if (_CTKBeamForm2DevPropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("CTKBeamForm2DevProps");
                    for (uint i = 0; i < _CTKBeamForm2DevPropsCount; i++)
                    {
                        if (CTKBeamForm2DevProps[i] != null)
                        {
                            success = CTKBeamForm2DevProps[i].ToXml(ref tmpClassArrayElem, "CTKBeamForm2DevProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                tmpElem.SetAttributeValue("_KanabDevicePropsCount", _KanabDevicePropsCount);
                if (_KanabDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("KanabDeviceProps");
                    for (uint i = 0; i < _KanabDevicePropsCount; i++)
                    {
                        if (KanabDeviceProps[i] != null)
                        {
                            success = KanabDeviceProps[i].ToXml(ref tmpClassArrayElem, "KanabDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                // This is the last known list, so its container is the final known child before
                // the _UnknownNodes elements.
                tmpElem.SetAttributeValue("_BMA360DanteDevicePropsCount", _BMA360DanteDevicePropsCount);
                if (_BMA360DanteDevicePropsCount > 0)
                {
                    XElement tmpClassArrayElem = new XElement("BMA360DanteDeviceProps");
                    for (uint i = 0; i < _BMA360DanteDevicePropsCount; i++)
                    {
                        if (BMA360DanteDeviceProps[i] != null)
                        {
                            success = BMA360DanteDeviceProps[i].ToXml(ref tmpClassArrayElem, "BMA360DanteDeviceProps", i);
                            if (!success) { return (success); }
                        }
                    }
                    tmpElem.Add(tmpClassArrayElem);
                }
                // Elements from _UnknownNodes are appended after all known content, so they always
                // follow the last list in the output.
                foreach (XElement val in _UnknownNodes)
                    tmpElem.Add(val);
                // Attaching happens last, so every early return above leaves rootNode as it was.
                rootNode.Add(tmpElem);
            }
            catch (System.ArgumentException)
            {
                // An ArgumentException from any step yields false, and tmpElem is then discarded
                // without being attached. Any other exception type propagates to the caller.
                success = false;
            }
            // This is true only when the base write and every list entry and location write
            // returned true without an ArgumentException being thrown.
            return success;
        }
    }

}
