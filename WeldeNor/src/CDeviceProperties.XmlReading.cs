/*
 * Rebuilds a CDeviceProperties object from an XML element in two passes. The attribute pass stores
 * one element count per device-property array. The element pass then sizes each array to its
 * stored count and fills slots by each entry's XmlArrayIndex. Slot contents, the base-class part
 * and StackLocationID are read by calling FromXml on those objects with the caller's isCopy and
 * sendNotifications values, so one call walks the whole subtree. Attributes and elements that
 * match no case are collected in _UnknownAttributes and _UnknownNodes, which are emptied at the
 * start of each read, and a nested read that returns false ends the walk at once.
 */
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System;

namespace WeldeNor
{
    public partial class CDeviceProperties :  CBaseObject, System.ComponentModel.INotifyPropertyChanged
    {

        //======================================================================================================
        // Public Functions
        //======================================================================================================
        public override bool FromXml(System.Xml.Linq.XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Overrides the CBaseObject reader. Constants.InitPropertyTypeMapping runs before the
            // null check, so it is called even when rootNode is null. The method returns false for
            // a null root or when a nested FromXml returns false. Exceptions from
            // Convert.ToUInt32, from a missing index attribute or from an out-of-range index are
            // not caught here; they leave the method with already assigned fields still in place.
            // The name parameter is not passed on: each nested call receives an empty string.
            Constants.InitPropertyTypeMapping();

            // A null root returns before the unknown lists are cleared, so every field, array and
            // list keeps exactly what it held.
            if (rootNode == null)
            {
                return false;
            }

            // Holds the result of the latest nested FromXml call. It starts as true, so an element
            // that has only attributes, or no children at all, counts as read successfully.
            bool success_ = true;
            // Scratch slot index shared by all array sections below. Each entry sets it from its
            // own XmlArrayIndex just before indexing, so no value carries over from one entry to
            // the next.
            uint index_ = 0;
            // Both lists are emptied so that after this call they hold only what this element
            // contained. If the read stops early, they keep whatever had been collected up to that
            // point.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            /*********************************/
            /* First read the attributes...  */
            /*********************************/
            foreach (XAttribute attr in rootNode.Attributes())
            {
                // Dispatch uses the local name only, so a namespace on an attribute is ignored,
                // but spelling and case must match exactly: "_bma2DevicePropsCount" lands in the
                // default branch. The whole attribute loop finishes before any child element is
                // read, so every count is already stored when the arrays are sized below.
                switch (attr.Name.LocalName)
                {
                    // Each count case stores the size that the matching array section below will
                    // use. A count attribute that this element lacks is never visited, so its
                    // field keeps whatever value it already had.
                    case "_KBMA2DevicePropsCount":
                        // Empty and whitespace-only values are skipped instead of parsed, and the
                        // current count stays. For example _KBMA2DevicePropsCount="  " changes
                        // nothing.
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        // Parsing uses a fixed en-US culture, so the result does not depend on the
                        // machine's current culture. Convert.ToUInt32 accepts surrounding spaces
                        // and a leading plus sign, so " 3 " gives 3. "-1" and "4294967296" throw
                        // OverflowException, and "3.0" or "three" throw FormatException, which
                        // propagates out of FromXml.
                        _KBMA2DevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_BMA2DevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        // The same check-then-parse steps repeat for every count attribute below.
                        // Each count is consulted by exactly one array section, and only when that
                        // section's element is present.
                        _BMA2DevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_BMA360DevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _BMA360DevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_BMACTDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _BMACTDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_BMACTHDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _BMACTHDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_D20DevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _D20DevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_GPIOExpanderDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _GPIOExpanderDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    // _USBExpanderDevicePropsCount sizes the USBExpanderDeviceProps array. It is a
                    // different field from _USBExpanderDevPropsCount further down, which sizes
                    // USBExpanderDevProps, so setting one has no effect on the other.
                    case "_USBExpanderDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _USBExpanderDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    // _TBluetoothDevicePropsCount sizes TBluetoothDeviceProps, whose elements are
                    // CBluetoothDeviceProps. The separate _BluetoothDevPropsCount below sizes
                    // BluetoothDevProps, whose elements are CKBluetoothDeviceProps.
                    case "_TBluetoothDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _TBluetoothDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_HuddleDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _HuddleDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_ZalviroDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _ZalviroDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_Timp120DevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp120DevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_Timp012DevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp012DevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_Timp128DevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp128DevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    // Several Timp128 counts differ only in their suffix letters (D, T, V, VD, VT,
                    // VTD, SR, SRD, TD). Cases match whole names, so _Timp128DDevicePropsCount
                    // never sets _Timp128DevicePropsCount.
                    case "_Timp128DDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp128DDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_Timp128TDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp128TDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_Timp128VDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp128VDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_Timp128VDDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp128VDDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_Timp128VTDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp128VTDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_Timp128VTDDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp128VTDDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_Timp128SRDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp128SRDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_Timp128SRDDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp128SRDDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    // The Timp48 counts follow the same scheme as the Timp128 ones, and each one
                    // feeds its own array.
                    case "_Timp48TDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp48TDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_Timp48VDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp48VDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_Timp48VTDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp48VTDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_Timp48VTDDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp48VTDDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    // The Timp128TD count sits after the Timp48 cases, which has no effect: a
                    // switch on a string picks the matching case regardless of its position.
                    case "_Timp128TDDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _Timp128TDDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    // This count pairs with the USBExpanderDevProps section, whose slots are
                    // filled with CKUSBExpanderDeviceProps.
                    case "_USBExpanderDevPropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _USBExpanderDevPropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_BluetoothDevPropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _BluetoothDevPropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_CTKBeamForm2DevPropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _CTKBeamForm2DevPropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "_KanabDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _KanabDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    // _BMA360DanteDevicePropsCount is independent of _BMA360DevicePropsCount. The
                    // Dante array and the plain BMA360 array are sized separately.
                    case "_BMA360DanteDevicePropsCount":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        _BMA360DanteDevicePropsCount = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    // The root element's own XmlArrayIndex is parsed into the shared index_
                    // variable under the same blank-skip rule. Every array entry below sets index_
                    // again from its own attribute before using it.
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attr.Value) || (string.IsNullOrWhiteSpace(attr.Value)))
                        {
                            break;
                        }
                        index_ = System.Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    // Unrecognized attributes are kept as the XAttribute objects themselves. For
                    // example, a misspelled "_BMA2DevicePropCount" is stored here, and the count
                    // it was meant to set stays unchanged.
                    default:
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }

            /*************************************/
            /* ...then read the child elements.  */
            /*************************************/
            foreach (XElement node in rootNode.Elements())
            {
                // Child elements are matched by local name, and each section accepts two
                // spellings: the plain name, and that name joined by an underscore to a second
                // name. Sections run in the order their elements appear in the XML, so when one
                // nested read fails, sections that appear later in the document are never read.
                switch (node.Name.LocalName)
                {
                    // The base-class part is read from this child element, not from rootNode, so
                    // the base reader sees only the attributes and children nested under that
                    // element.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                    	// The base reader gets the caller's isCopy and sendNotifications flags,
                    	// the same values every nested reader in this method receives.
                    	success_ = base.FromXml(node, "", isCopy, sendNotifications);
                        // A failure in the base part returns false straight away. Fields from
                        // sections already read stay updated, and the notification step at the end
                        // is skipped; every early return below behaves the same way.
                        if (!success_)
                        {
                            return (success_);
                        }
                        break;
                    // In an array section, the container element holds one entry per slot, and
                    // each entry's XmlArrayIndex chooses the slot. The count from the attribute
                    // pass fixes the array length, not the number of entries found here.
                    case "KBMA2DeviceProps":
                    case "KBMA2DeviceProps_KBMA2DeviceProps":
                        // KBMA2DeviceProps must already hold an array, possibly empty, because its
                        // Length is read before anything is assigned. When the length differs from
                        // the count, a new array of nulls replaces it: length 2 and count 3 gives
                        // three empty slots and drops the two old instances. When the length
                        // already matches, the old instances stay and are updated in place, and
                        // any slot the XML does not mention keeps its previous data.
                        if (KBMA2DeviceProps.Length != _KBMA2DevicePropsCount)
                        {
                            KBMA2DeviceProps = new CKBMA2DeviceProps[_KBMA2DevicePropsCount];
                        }

                        // Only direct children of the container are visited. Deeper descendants
                        // are left to each entry's own FromXml.
                        foreach (XElement childNode in node.Elements())
                        {
                            // Entry names must match the same two spellings as the container.
                            // Anything else inside the container is recorded as unknown rather
                            // than read.
                            switch (childNode.Name.LocalName)
                            {
                                case "KBMA2DeviceProps":
                                case "KBMA2DeviceProps_KBMA2DeviceProps":
                                    // Each entry must carry an XmlArrayIndex attribute with no
                                    // namespace. If it is missing, FirstOrDefault returns null and
                                    // reading Value throws NullReferenceException. The index must
                                    // be below the count: with count 3, indexes 0, 1 and 2 are
                                    // valid and 3 throws IndexOutOfRangeException. The parse rules
                                    // are the same as for the counts.
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    // A freshly allocated array holds only nulls, so instances are
                                    // created on first use. In a reused array the existing
                                    // instance is kept and read into.
                                    if (KBMA2DeviceProps[index_] == null)
                                    {
                                        KBMA2DeviceProps[index_] = new CKBMA2DeviceProps();
                                    }
                                    // The whole entry element, attributes included, is handed to
                                    // the slot's own reader together with an empty name and the
                                    // caller's isCopy and sendNotifications values.
                                    success_ = KBMA2DeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    // A failing entry ends the read. Slots handled before it are
                                    // already updated, and slots after it are not touched.
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    // Unknown entries go into the same _UnknownNodes list as
                                    // unknown top-level elements, so that list mixes both levels.
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // Duplicate indexes are not rejected. Two BMA2DeviceProps entries that are
                    // both marked XmlArrayIndex="1" are read into the same instance twice, and the
                    // second read applies last.
                    case "BMA2DeviceProps":
                    case "BMA2DeviceProps_BMA2DeviceProps":
                        // A count of 0 yields an empty array. Any entry inside this container then
                        // throws IndexOutOfRangeException, because no index fits an array of
                        // length 0.
                        if (BMA2DeviceProps.Length != _BMA2DevicePropsCount)
                        {
                            BMA2DeviceProps = new CBMA2DeviceProps[_BMA2DevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "BMA2DeviceProps":
                                case "BMA2DeviceProps_BMA2DeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (BMA2DeviceProps[index_] == null)
                                    {
                                        BMA2DeviceProps[index_] = new CBMA2DeviceProps();
                                    }
                                    success_ = BMA2DeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // Placement depends only on XmlArrayIndex, not on entry order: entries marked
                    // 2, 0 and 1, in that order, fill slots 2, 0 and 1.
                    case "BMA360DeviceProps":
                    case "BMA360DeviceProps_BMA360DeviceProps":
                        if (BMA360DeviceProps.Length != _BMA360DevicePropsCount)
                        {
                            BMA360DeviceProps = new CBMA360DeviceProps[_BMA360DevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "BMA360DeviceProps":
                                case "BMA360DeviceProps_BMA360DeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (BMA360DeviceProps[index_] == null)
                                    {
                                        BMA360DeviceProps[index_] = new CBMA360DeviceProps();
                                    }
                                    success_ = BMA360DeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // If this read has no _BMACTDevicePropsCount attribute, the count left from
                    // before decides the length, and an array already of that length is reused as
                    // it stands.
                    case "BMACTDeviceProps":
                    case "BMACTDeviceProps_BMACTDeviceProps":
                        if (BMACTDeviceProps.Length != _BMACTDevicePropsCount)
                        {
                            BMACTDeviceProps = new CBMACTDeviceProps[_BMACTDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "BMACTDeviceProps":
                                case "BMACTDeviceProps_BMACTDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (BMACTDeviceProps[index_] == null)
                                    {
                                        BMACTDeviceProps[index_] = new CBMACTDeviceProps();
                                    }
                                    success_ = BMACTDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // Gaps are allowed. With count 4 and entries marked 0 and 3 in a freshly sized
                    // array, slots 1 and 2 are still null after the read.
                    case "BMACTHDeviceProps":
                    case "BMACTHDeviceProps_BMACTHDeviceProps":
                        if (BMACTHDeviceProps.Length != _BMACTHDevicePropsCount)
                        {
                            BMACTHDeviceProps = new CBMACTHDeviceProps[_BMACTHDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "BMACTHDeviceProps":
                                case "BMACTHDeviceProps_BMACTHDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (BMACTHDeviceProps[index_] == null)
                                    {
                                        BMACTHDeviceProps[index_] = new CBMACTHDeviceProps();
                                    }
                                    success_ = BMACTHDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // If the same container appears twice in the root, the second pass finds the
                    // length already equal to the count. It keeps the array and reads its entries
                    // into the instances left by the first pass.
                    case "D20DeviceProps":
                    case "D20DeviceProps_D20DeviceProps":
                        if (D20DeviceProps.Length != _D20DevicePropsCount)
                        {
                            D20DeviceProps = new CD20DeviceProps[_D20DevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "D20DeviceProps":
                                case "D20DeviceProps_D20DeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (D20DeviceProps[index_] == null)
                                    {
                                        D20DeviceProps[index_] = new CD20DeviceProps();
                                    }
                                    success_ = D20DeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // A count attribute alone resizes nothing. If _GPIOExpanderDevicePropsCount
                    // changes but no GPIOExpanderDeviceProps element is present, the array keeps
                    // its old length.
                    case "GPIOExpanderDeviceProps":
                    case "GPIOExpanderDeviceProps_GPIOExpanderDeviceProps":
                        if (GPIOExpanderDeviceProps.Length != _GPIOExpanderDevicePropsCount)
                        {
                            GPIOExpanderDeviceProps = new CGPIOExpanderDeviceProps[_GPIOExpanderDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "GPIOExpanderDeviceProps":
                                case "GPIOExpanderDeviceProps_GPIOExpanderDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (GPIOExpanderDeviceProps[index_] == null)
                                    {
                                        GPIOExpanderDeviceProps[index_] = new CGPIOExpanderDeviceProps();
                                    }
                                    success_ = GPIOExpanderDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // Entries in this container are CUSBExpanderDeviceProps. The
                    // USBExpanderDevProps container further down holds a different element type in
                    // a different array.
                    case "USBExpanderDeviceProps":
                    case "USBExpanderDeviceProps_USBExpanderDeviceProps":
                        if (USBExpanderDeviceProps.Length != _USBExpanderDevicePropsCount)
                        {
                            USBExpanderDeviceProps = new CUSBExpanderDeviceProps[_USBExpanderDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "USBExpanderDeviceProps":
                                case "USBExpanderDeviceProps_USBExpanderDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (USBExpanderDeviceProps[index_] == null)
                                    {
                                        USBExpanderDeviceProps[index_] = new CUSBExpanderDeviceProps();
                                    }
                                    success_ = USBExpanderDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // The second spelling joins TBluetoothDeviceProps with BluetoothDeviceProps,
                    // which matches the element type CBluetoothDeviceProps rather than the array's
                    // name.
                    case "TBluetoothDeviceProps":
                    case "TBluetoothDeviceProps_BluetoothDeviceProps":
                        if (TBluetoothDeviceProps.Length != _TBluetoothDevicePropsCount)
                        {
                            TBluetoothDeviceProps = new CBluetoothDeviceProps[_TBluetoothDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "TBluetoothDeviceProps":
                                case "TBluetoothDeviceProps_BluetoothDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (TBluetoothDeviceProps[index_] == null)
                                    {
                                        TBluetoothDeviceProps[index_] = new CBluetoothDeviceProps();
                                    }
                                    success_ = TBluetoothDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // The Huddle section follows the same size-then-fill steps, using
                    // _HuddleDevicePropsCount as set in the attribute pass or as left from before.
                    case "HuddleDeviceProps":
                    case "HuddleDeviceProps_HuddleDeviceProps":
                        if (HuddleDeviceProps.Length != _HuddleDevicePropsCount)
                        {
                            HuddleDeviceProps = new CHuddleDeviceProps[_HuddleDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "HuddleDeviceProps":
                                case "HuddleDeviceProps_HuddleDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (HuddleDeviceProps[index_] == null)
                                    {
                                        HuddleDeviceProps[index_] = new CHuddleDeviceProps();
                                    }
                                    success_ = HuddleDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // StackLocationID is a single object, not an array. It has no count and no
                    // index, and the element is read into the existing instance, so that instance
                    // must not be null.
                    case "StackLocationID":
                    case "StackLocationID_LocationID":
                    	// Like the base part, this passes the section element itself rather than
                    	// entries inside it.
                    	success_ = StackLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!success_)
                        {
                            return (success_);
                        }
                        break;
                    // Entry indexes are parsed with the en-US culture like the counts. An
                    // XmlArrayIndex of " 2 " selects slot 2, while "2.0" throws FormatException.
                    case "ZalviroDeviceProps":
                    case "ZalviroDeviceProps_ZalviroDeviceProps":
                        if (ZalviroDeviceProps.Length != _ZalviroDevicePropsCount)
                        {
                            ZalviroDeviceProps = new CZalviroDeviceProps[_ZalviroDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "ZalviroDeviceProps":
                                case "ZalviroDeviceProps_ZalviroDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (ZalviroDeviceProps[index_] == null)
                                    {
                                        ZalviroDeviceProps[index_] = new CZalviroDeviceProps();
                                    }
                                    success_ = ZalviroDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // Nothing checks that every slot was filled or that the number of entries
                    // equals the count. With valid indexes, both five entries and two entries
                    // under a count of 5 succeed.
                    case "Timp120DeviceProps":
                    case "Timp120DeviceProps_Timp120DeviceProps":
                        if (Timp120DeviceProps.Length != _Timp120DevicePropsCount)
                        {
                            Timp120DeviceProps = new CTimp120DeviceProps[_Timp120DevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp120DeviceProps":
                                case "Timp120DeviceProps_Timp120DeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp120DeviceProps[index_] == null)
                                    {
                                        Timp120DeviceProps[index_] = new CTimp120DeviceProps();
                                    }
                                    success_ = Timp120DeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // If the entry for slot 1 fails, slot 0 has already been read and slots 2
                    // onward keep their old state. The method then returns false without reaching
                    // the notification step.
                    case "Timp012DeviceProps":
                    case "Timp012DeviceProps_Timp012DeviceProps":
                        if (Timp012DeviceProps.Length != _Timp012DevicePropsCount)
                        {
                            Timp012DeviceProps = new CTimp012DeviceProps[_Timp012DevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp012DeviceProps":
                                case "Timp012DeviceProps_Timp012DeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp012DeviceProps[index_] == null)
                                    {
                                        Timp012DeviceProps[index_] = new CTimp012DeviceProps();
                                    }
                                    success_ = Timp012DeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // Timp128DeviceProps is matched by its exact name, so the longer Timp128D,
                    // Timp128T and other suffixed containers never fall into this case.
                    case "Timp128DeviceProps":
                    case "Timp128DeviceProps_Timp128DeviceProps":
                        if (Timp128DeviceProps.Length != _Timp128DevicePropsCount)
                        {
                            Timp128DeviceProps = new CTimp128DeviceProps[_Timp128DevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp128DeviceProps":
                                case "Timp128DeviceProps_Timp128DeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp128DeviceProps[index_] == null)
                                    {
                                        Timp128DeviceProps[index_] = new CTimp128DeviceProps();
                                    }
                                    success_ = Timp128DeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // A resize replaces the array object. References to the old
                    // Timp128DDeviceProps array or its instances that are held elsewhere no longer
                    // point into this object's data after the size changes.
                    case "Timp128DDeviceProps":
                    case "Timp128DDeviceProps_Timp128DDeviceProps":
                        if (Timp128DDeviceProps.Length != _Timp128DDevicePropsCount)
                        {
                            Timp128DDeviceProps = new CTimp128DDeviceProps[_Timp128DDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp128DDeviceProps":
                                case "Timp128DDeviceProps_Timp128DDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp128DDeviceProps[index_] == null)
                                    {
                                        Timp128DDeviceProps[index_] = new CTimp128DDeviceProps();
                                    }
                                    success_ = Timp128DDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // Timp128T entries are sized by _Timp128TDevicePropsCount, a different field
                    // from _Timp128TDDevicePropsCount, which the Timp128TD section further down
                    // uses.
                    case "Timp128TDeviceProps":
                    case "Timp128TDeviceProps_Timp128TDeviceProps":
                        if (Timp128TDeviceProps.Length != _Timp128TDevicePropsCount)
                        {
                            Timp128TDeviceProps = new CTimp128TDeviceProps[_Timp128TDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp128TDeviceProps":
                                case "Timp128TDeviceProps_Timp128TDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp128TDeviceProps[index_] == null)
                                    {
                                        Timp128TDeviceProps[index_] = new CTimp128TDeviceProps();
                                    }
                                    success_ = Timp128TDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // Timp128V, Timp128VD, Timp128VT and Timp128VTD each have their own container,
                    // array, count and element type, and each needs its own count attribute.
                    case "Timp128VDeviceProps":
                    case "Timp128VDeviceProps_Timp128VDeviceProps":
                        if (Timp128VDeviceProps.Length != _Timp128VDevicePropsCount)
                        {
                            Timp128VDeviceProps = new CTimp128VDeviceProps[_Timp128VDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp128VDeviceProps":
                                case "Timp128VDeviceProps_Timp128VDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp128VDeviceProps[index_] == null)
                                    {
                                        Timp128VDeviceProps[index_] = new CTimp128VDeviceProps();
                                    }
                                    success_ = Timp128VDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // For Timp128VD the count checked here is _Timp128VDDevicePropsCount. A
                    // misspelled count attribute leaves this array at its previous size.
                    case "Timp128VDDeviceProps":
                    case "Timp128VDDeviceProps_Timp128VDDeviceProps":
                        if (Timp128VDDeviceProps.Length != _Timp128VDDevicePropsCount)
                        {
                            Timp128VDDeviceProps = new CTimp128VDDeviceProps[_Timp128VDDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp128VDDeviceProps":
                                case "Timp128VDDeviceProps_Timp128VDDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp128VDDeviceProps[index_] == null)
                                    {
                                        Timp128VDDeviceProps[index_] = new CTimp128VDDeviceProps();
                                    }
                                    success_ = Timp128VDDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // Empty Timp128VT slots are filled with new CTimp128VTDeviceProps instances
                    // before their entry is read.
                    case "Timp128VTDeviceProps":
                    case "Timp128VTDeviceProps_Timp128VTDeviceProps":
                        if (Timp128VTDeviceProps.Length != _Timp128VTDevicePropsCount)
                        {
                            Timp128VTDeviceProps = new CTimp128VTDeviceProps[_Timp128VTDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp128VTDeviceProps":
                                case "Timp128VTDeviceProps_Timp128VTDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp128VTDeviceProps[index_] == null)
                                    {
                                        Timp128VTDeviceProps[index_] = new CTimp128VTDeviceProps();
                                    }
                                    success_ = Timp128VTDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // The Timp128VTD array uses CTimp128VTDDeviceProps entries and its own count.
                    case "Timp128VTDDeviceProps":
                    case "Timp128VTDDeviceProps_Timp128VTDDeviceProps":
                        if (Timp128VTDDeviceProps.Length != _Timp128VTDDevicePropsCount)
                        {
                            Timp128VTDDeviceProps = new CTimp128VTDDeviceProps[_Timp128VTDDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp128VTDDeviceProps":
                                case "Timp128VTDDeviceProps_Timp128VTDDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp128VTDDeviceProps[index_] == null)
                                    {
                                        Timp128VTDDeviceProps[index_] = new CTimp128VTDDeviceProps();
                                    }
                                    success_ = Timp128VTDDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // The SR and SRD sections mirror each other with separate arrays and counts,
                    // so an SR count does not size the SRD array.
                    case "Timp128SRDeviceProps":
                    case "Timp128SRDeviceProps_Timp128SRDeviceProps":
                        if (Timp128SRDeviceProps.Length != _Timp128SRDevicePropsCount)
                        {
                            Timp128SRDeviceProps = new CTimp128SRDeviceProps[_Timp128SRDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp128SRDeviceProps":
                                case "Timp128SRDeviceProps_Timp128SRDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp128SRDeviceProps[index_] == null)
                                    {
                                        Timp128SRDeviceProps[index_] = new CTimp128SRDeviceProps();
                                    }
                                    success_ = Timp128SRDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // Timp128SRD slots are created as CTimp128SRDDeviceProps. An entry named
                    // Timp128SRDeviceProps inside this container is neither of its two spellings
                    // and is recorded as unknown.
                    case "Timp128SRDDeviceProps":
                    case "Timp128SRDDeviceProps_Timp128SRDDeviceProps":
                        if (Timp128SRDDeviceProps.Length != _Timp128SRDDevicePropsCount)
                        {
                            Timp128SRDDeviceProps = new CTimp128SRDDeviceProps[_Timp128SRDDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp128SRDDeviceProps":
                                case "Timp128SRDDeviceProps_Timp128SRDDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp128SRDDeviceProps[index_] == null)
                                    {
                                        Timp128SRDDeviceProps[index_] = new CTimp128SRDDeviceProps();
                                    }
                                    success_ = Timp128SRDDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // The Timp48 containers follow the Timp128 scheme with their own T, V, VT and
                    // VTD arrays.
                    case "Timp48TDeviceProps":
                    case "Timp48TDeviceProps_Timp48TDeviceProps":
                        if (Timp48TDeviceProps.Length != _Timp48TDevicePropsCount)
                        {
                            Timp48TDeviceProps = new CTimp48TDeviceProps[_Timp48TDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp48TDeviceProps":
                                case "Timp48TDeviceProps_Timp48TDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp48TDeviceProps[index_] == null)
                                    {
                                        Timp48TDeviceProps[index_] = new CTimp48TDeviceProps();
                                    }
                                    success_ = Timp48TDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    case "Timp48VDeviceProps":
                    case "Timp48VDeviceProps_Timp48VDeviceProps":
                        if (Timp48VDeviceProps.Length != _Timp48VDevicePropsCount)
                        {
                            Timp48VDeviceProps = new CTimp48VDeviceProps[_Timp48VDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp48VDeviceProps":
                                case "Timp48VDeviceProps_Timp48VDeviceProps":
                                    // Index parsing skips the blank check that the count
                                    // attributes use, so XmlArrayIndex="" throws FormatException
                                    // instead of being ignored.
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp48VDeviceProps[index_] == null)
                                    {
                                        Timp48VDeviceProps[index_] = new CTimp48VDeviceProps();
                                    }
                                    success_ = Timp48VDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    case "Timp48VTDeviceProps":
                    case "Timp48VTDeviceProps_Timp48VTDeviceProps":
                        if (Timp48VTDeviceProps.Length != _Timp48VTDevicePropsCount)
                        {
                            Timp48VTDeviceProps = new CTimp48VTDeviceProps[_Timp48VTDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp48VTDeviceProps":
                                case "Timp48VTDeviceProps_Timp48VTDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp48VTDeviceProps[index_] == null)
                                    {
                                        Timp48VTDeviceProps[index_] = new CTimp48VTDeviceProps();
                                    }
                                    success_ = Timp48VTDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    case "Timp48VTDDeviceProps":
                    case "Timp48VTDDeviceProps_Timp48VTDDeviceProps":
                        if (Timp48VTDDeviceProps.Length != _Timp48VTDDevicePropsCount)
                        {
                            Timp48VTDDeviceProps = new CTimp48VTDDeviceProps[_Timp48VTDDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp48VTDDeviceProps":
                                case "Timp48VTDDeviceProps_Timp48VTDDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp48VTDDeviceProps[index_] == null)
                                    {
                                        Timp48VTDDeviceProps[index_] = new CTimp48VTDDeviceProps();
                                    }
                                    success_ = Timp48VTDDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // The Timp128TD case is written after the Timp48 cases. Sections still run in
                    // the order their elements appear in the XML, not in the order of these cases.
                    case "Timp128TDDeviceProps":
                    case "Timp128TDDeviceProps_Timp128TDDeviceProps":
                        if (Timp128TDDeviceProps.Length != _Timp128TDDevicePropsCount)
                        {
                            Timp128TDDeviceProps = new CTimp128TDDeviceProps[_Timp128TDDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "Timp128TDDeviceProps":
                                case "Timp128TDDeviceProps_Timp128TDDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (Timp128TDDeviceProps[index_] == null)
                                    {
                                        Timp128TDDeviceProps[index_] = new CTimp128TDDeviceProps();
                                    }
                                    success_ = Timp128TDDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // The second spelling names KUSBExpanderDeviceProps, and slots are filled with
                    // CKUSBExpanderDeviceProps, unlike the USBExpanderDeviceProps section above.
                    case "USBExpanderDevProps":
                    case "USBExpanderDevProps_KUSBExpanderDeviceProps":
                        if (USBExpanderDevProps.Length != _USBExpanderDevPropsCount)
                        {
                            USBExpanderDevProps = new CKUSBExpanderDeviceProps[_USBExpanderDevPropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "USBExpanderDevProps":
                                case "USBExpanderDevProps_KUSBExpanderDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (USBExpanderDevProps[index_] == null)
                                    {
                                        USBExpanderDevProps[index_] = new CKUSBExpanderDeviceProps();
                                    }
                                    success_ = USBExpanderDevProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // BluetoothDevProps holds CKBluetoothDeviceProps and is sized by
                    // _BluetoothDevPropsCount, independently of the TBluetoothDeviceProps array.
                    case "BluetoothDevProps":
                    case "BluetoothDevProps_KBluetoothDeviceProps":
                        if (BluetoothDevProps.Length != _BluetoothDevPropsCount)
                        {
                            BluetoothDevProps = new CKBluetoothDeviceProps[_BluetoothDevPropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "BluetoothDevProps":
                                case "BluetoothDevProps_KBluetoothDeviceProps":
                                    // As in every section, the entry's index is parsed before the
                                    // slot is touched, so a bad index throws before any instance
                                    // is created for it.
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (BluetoothDevProps[index_] == null)
                                    {
                                        BluetoothDevProps[index_] = new CKBluetoothDeviceProps();
                                    }
                                    success_ = BluetoothDevProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // The array is CTKBeamForm2DevProps with CCTKBeamForm2DeviceProps entries. The
                    // second spelling uses CTKBeamForm2DeviceProps, which drops the first C of the
                    // type name.
                    case "CTKBeamForm2DevProps":
                    case "CTKBeamForm2DevProps_CTKBeamForm2DeviceProps":
                        if (CTKBeamForm2DevProps.Length != _CTKBeamForm2DevPropsCount)
                        {
                            CTKBeamForm2DevProps = new CCTKBeamForm2DeviceProps[_CTKBeamForm2DevPropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "CTKBeamForm2DevProps":
                                case "CTKBeamForm2DevProps_CTKBeamForm2DeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (CTKBeamForm2DevProps[index_] == null)
                                    {
                                        CTKBeamForm2DevProps[index_] = new CCTKBeamForm2DeviceProps();
                                    }
                                    success_ = CTKBeamForm2DevProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // Kanab entries follow the same rules: XmlArrayIndex must be present and below
                    // _KanabDevicePropsCount.
                    case "KanabDeviceProps":
                    case "KanabDeviceProps_KanabDeviceProps":
                        if (KanabDeviceProps.Length != _KanabDevicePropsCount)
                        {
                            KanabDeviceProps = new CKanabDeviceProps[_KanabDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "KanabDeviceProps":
                                case "KanabDeviceProps_KanabDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (KanabDeviceProps[index_] == null)
                                    {
                                        KanabDeviceProps[index_] = new CKanabDeviceProps();
                                    }
                                    success_ = KanabDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // BMA360DanteDeviceProps is matched only by its full name, so its entries
                    // never go into the plain BMA360DeviceProps array, and BMA360 entries never go
                    // into this one.
                    case "BMA360DanteDeviceProps":
                    case "BMA360DanteDeviceProps_BMA360DanteDeviceProps":
                        if (BMA360DanteDeviceProps.Length != _BMA360DanteDevicePropsCount)
                        {
                            BMA360DanteDeviceProps = new CBMA360DanteDeviceProps[_BMA360DanteDevicePropsCount];
                        }

                        foreach (XElement childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case "BMA360DanteDeviceProps":
                                case "BMA360DanteDeviceProps_BMA360DanteDeviceProps":
                                    index_ = System.Convert.ToUInt32(childNode.Attributes().FirstOrDefault(a => a.Name == "XmlArrayIndex").Value, new CultureInfo("en-US"));
                                    if (BMA360DanteDeviceProps[index_] == null)
                                    {
                                        BMA360DanteDeviceProps[index_] = new CBMA360DanteDeviceProps();
                                    }
                                    success_ = BMA360DanteDeviceProps[index_].FromXml(childNode, "", isCopy, sendNotifications);
                                    if (!success_)
                                    {
                                        return (success_);
                                    }
                                    break;
                                default:
                                    _UnknownNodes.Add(childNode);
                                    break;
                            }
                        }
                        break;
                    // Unrecognized top-level elements are stored whole in _UnknownNodes, children
                    // included, without being read.
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // This block runs only when the caller passed sendNotifications as false. After every
            // nested read has finished with that same false value, it sets _SendNotification to
            // true and then calls OnPropertyChanged once with "CDeviceProperties". When
            // sendNotifications is true, the block is skipped.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CDeviceProperties");
            }

        	// Every false result has already returned early, so success_ here is true, either from
        	// the last nested read or as its starting value when no nested read ran.
        	return (success_);
        }
    }
}
