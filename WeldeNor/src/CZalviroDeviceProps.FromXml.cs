/*
 * Rebuilds a CZalviroDeviceProps in place from an XML element written by its serializer,
 * converting each non-blank value with the en-US culture. Every attribute of the root is read
 * first, filling scalar properties and the collection-size fields, and only then are child
 * elements walked. This order means those sizes are known before the variable-length collections
 * are resized. Each child element goes to the FromXml of the base part, a single child object or
 * an array slot, and the first false result ends the load. Names that match no case are kept in
 * _UnknownAttributes and _UnknownNodes, and the _SendNotification flag can be cleared for the load
 * and set again at the end with one change event.
 */
using WeldeNor.Interfaces;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System;
using WeldeNor;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;

namespace WeldeNor
{
    public partial class CZalviroDeviceProps : CBaseObject, INotifyPropertyChanged, IDeviceProps, ISupportCamera, IHaveVoipProps
    {
        /// <summary>
        /// Method meant to restore a serialization to an instance of CZalviroDeviceProps
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs before the null check, so the property type mapping is initialized even when
            // the call then returns false.
            Constants.InitPropertyTypeMapping();
            // A null root returns false before anything on the instance changes: the unknown lists
            // keep their previous contents and the notification flag is untouched.
            if (rootNode == null)
                return false;
            // resultSet only becomes false right before an early return, so reaching the final
            // return means it is still true.
            bool resultSet = true;
            // Shared by every indexed case below; each case assigns it from its own element's
            // XmlArrayIndex before using it, so no value carries over between elements.
            uint arrayIndex = 0;
            // Both lists are emptied at the start, so after the call they hold only names from
            // this input that no case recognized, including unrecognized items nested inside
            // collection containers.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With sendNotifications false the flag stays cleared for the whole load and is set
            // back to true at the end; with true the flag is left exactly as it was.
            if (!sendNotifications)
            {
                this._SendNotification = false;
            }

            // All attributes are handled before any child element, so the *Count fields below are
            // set before the element loop uses them to size the matching arrays.
            foreach (XAttribute xAttribute in rootNode.Attributes())
            {
                // Matching uses the local name only, so a namespace on an attribute does not
                // change which case it reaches.
                switch (xAttribute.Name.LocalName)
                {
                    case "Name":
                        // When isCopy is true the Name attribute is ignored and the instance keeps
                        // its own name. Every case skips empty or whitespace-only values, so a
                        // blank attribute leaves the current property value unchanged rather than
                        // resetting it.
                        if (!isCopy && !string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // Converting a string to string returns the text as given, so the
                            // en-US provider only affects the numeric and boolean cases.
                            Name = System.Convert.ToString(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "SerialNumber":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // Stored as the raw attribute text; no format check is made on the
                            // serial number here.
                            SerialNumber = System.Convert.ToString(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "MacAddress":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // Kept as text exactly as written, so any separator style in the
                            // attribute is passed through unchanged.
                            MacAddress = System.Convert.ToString(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "ObjectID":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // ToUInt32 with en-US reads digits such as "42". A negative value such
                            // as "-1" throws OverflowException and non-numeric text throws
                            // FormatException, and neither exception is caught in this method.
                            ObjectID = System.Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "Version":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // Version is kept as a string, so values like "1.2.3" are stored
                            // without numeric parsing.
                            Version = System.Convert.ToString(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "DID":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            DID = System.Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "HasBluetoothExpander":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // Convert.ToBoolean accepts "True" or "False" in any letter case, with
                            // surrounding whitespace allowed; "1" or "yes" throw FormatException.
                            HasBluetoothExpander = System.Convert.ToBoolean(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "LocateTimeout":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // Same unsigned rules as ObjectID: the value must fit 0 through
                            // 4294967295.
                            LocateTimeout = System.Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "CpuTemp":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // Temperature and fan readings are stored as text, so units or
                            // decimals in the attribute are not interpreted.
                            CpuTemp = System.Convert.ToString(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "FanSpeed":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            FanSpeed = System.Convert.ToString(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "TelnetEnable":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            TelnetEnable = System.Convert.ToBoolean(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "SSHEnable":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            SSHEnable = System.Convert.ToBoolean(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "DanteCustEvtListenPort":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // ToUInt16 limits the port to 0 through 65535; "70000" throws
                            // OverflowException.
                            DanteCustEvtListenPort = System.Convert.ToUInt16(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "DanteCustEvtDestinationPort":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            DanteCustEvtDestinationPort = System.Convert.ToUInt16(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "DanteCustEvtMulticastIPAddress":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // The multicast address stays a string; no address parsing happens
                            // during the load.
                            DanteCustEvtMulticastIPAddress = System.Convert.ToString(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "PowerSupplyTemp":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            PowerSupplyTemp = System.Convert.ToString(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "VoipSetupType":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // Read as an unsigned number, so the setup type arrives as its numeric
                            // value rather than a name.
                            VoipSetupType = System.Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "RoomLength":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // With the en-US culture '.' is the decimal separator on any machine:
                            // "4.5" becomes 4.5m, while "4,5" treats ',' as a group separator and
                            // gives 45m.
                            RoomLength = System.Convert.ToDecimal(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "RoomWidth":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            RoomWidth = System.Convert.ToDecimal(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "PoeStatus":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // ToByte accepts 0 through 255; "256" throws OverflowException.
                            PoeStatus = System.Convert.ToByte(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "UsingTvForSpeakers":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // Uses the same boolean text rules as HasBluetoothExpander.
                            UsingTvForSpeakers = System.Convert.ToBoolean(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "HostName":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            HostName = System.Convert.ToString(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "_AnalogDevicePropsCount":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            // The count fields set here are read only when the matching collection
                            // element is reached below, where they decide whether that array is
                            // reallocated. An absent count attribute leaves the field at the value
                            // it held before the call.
                            _AnalogDevicePropsCount = System.Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "_HDMIDevicePropsCount":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            _HDMIDevicePropsCount = System.Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "_D20DevicePropsCount":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            _D20DevicePropsCount = System.Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "_USBExpanderDevicePropsCount":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            _USBExpanderDevicePropsCount = System.Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "_BluetoothDevicePropsCount":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            _BluetoothDevicePropsCount = System.Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "_BMA360DevicePropsCount":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
#pragma warning disable CS0612
                            _BMA360DevicePropsCount = System.Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                        {
                            arrayIndex =
#pragma warning disable CS0612
                            System.Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US"));
#pragma warning restore CS0612
                        }
                        break;
                    default:
                        // Any other attribute is kept as the XAttribute object itself, name and
                        // value together.
                        _UnknownAttributes.Add(xAttribute);
                        break;
                }
            }
            // Child elements are processed in document order; if the same element appears twice,
            // the later one is applied on top of what the first one set.
            foreach (XNode node in rootNode.Elements())
            {
                // Elements() yields only XElement nodes, so this cast never produces null.
                var element = node as XElement;
                switch (element.Name.LocalName)
                {
                    // Each case accepts two spellings of the element name, the plain name and the
                    // Name_Name form, and handles both identically.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // The base part is read with an empty name but with the caller's isCopy
                        // and sendNotifications, and a failure there ends the whole load.
                        resultSet = base.FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "Fader":
                    case "Fader_Fader":
                        // Fixed-size collections such as Fader are filled in place: the element's
                        // XmlArrayIndex picks the slot and that slot's existing object reads the
                        // element, so no instance is created here. For a Fader array of length 4,
                        // index "2" updates Fader[2], while "4" fails the range check and the
                        // method returns false.
                        arrayIndex = System.Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        if (!IsIndexInRange(this.Fader, arrayIndex))
                            return false;
                        // The (int) cast stays within the array because IsIndexInRange already
                        // proved the index below Count.
                        resultSet = this.Fader[(int)arrayIndex].FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "EthernetValues":
                    case "EthernetValues_EthernetValues":
                        // Same in-place rule as Fader: the slot chosen by XmlArrayIndex must
                        // already hold an object.
                        arrayIndex = System.Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        if (!IsIndexInRange(this.EthernetValues, arrayIndex))
                            return false;
                        resultSet = this.EthernetValues[(int)arrayIndex].FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // When isCopy is true the LocationID element is skipped entirely, so a
                        // copy keeps the location of the instance it is loaded into. continue
                        // moves straight to the next child element, which here has the same effect
                        // as break.
                        if (isCopy)
                            continue;
                        resultSet = this.LocationID.FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "AnalogDeviceProps":
                    case "AnalogDeviceProps_AnalogDeviceProps":
                        // Variable-length collections are sized from the count attribute read
                        // earlier. If the current length already equals the count, existing
                        // instances are kept and updated in place; otherwise a new array of null
                        // slots replaces the old one and every previous entry is dropped. For
                        // example, with _AnalogDevicePropsCount 2 and a current length of 3, the
                        // array becomes two null slots.
                        if (this.AnalogDeviceProps.Length != this._AnalogDevicePropsCount)
                        {
                            this.AnalogDeviceProps = new CAnalogDeviceProps[this._AnalogDevicePropsCount];
                        }
                        // The container's own children are the items, each carrying XmlArrayIndex;
                        // an index at or beyond the count, such as 2 when the count is 2, makes
                        // the method return false.
                        foreach (XNode inode in element.Elements())
                        {
                            var ielement = inode as XElement;
                            switch (ielement.Name.LocalName)
                            {
                                case "AnalogDeviceProps":
                                case "AnalogDeviceProps_AnalogDeviceProps":
                                    arrayIndex = System.Convert.ToUInt32(ielement.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (!IsIndexInRange(this.AnalogDeviceProps, arrayIndex))
                                        return false;
                                    // A null slot, whether freshly allocated or never filled, gets
                                    // a new instance here before reading its element, so unlike
                                    // the fixed arrays these slots need no prior setup.
                                    if (this.AnalogDeviceProps[(int)arrayIndex] == null)
                                    {
                                        this.AnalogDeviceProps[(int)arrayIndex] = new CAnalogDeviceProps();
                                    }
                                    resultSet = this.AnalogDeviceProps[(int)arrayIndex].FromXml(ielement, "", isCopy, sendNotifications);
                                    if (!resultSet)
                                        return false;
                                    break;
                                default:
                                    // Unrecognized children inside the container go into the same
                                    // _UnknownNodes list as unrecognized top-level elements.
                                    this._UnknownNodes.Add(ielement);
                                    break;
                            }
                        }
                        break;
                    case "HDMIDeviceProps":
                    case "HDMIDeviceProps_HDMIDeviceProps":
                        // Same resize rule, driven by _HDMIDevicePropsCount: a length mismatch
                        // discards every existing entry, including ones the items below would
                        // otherwise have updated.
                        if (this.HDMIDeviceProps.Length != this._HDMIDevicePropsCount)
                        {
                            this.HDMIDeviceProps = new CHDMIDeviceProps[this._HDMIDevicePropsCount];
                        }
                        foreach (XNode inode in element.Elements())
                        {
                            var ielement = inode as XElement;
                            switch (ielement.Name.LocalName)
                            {
                                case "HDMIDeviceProps":
                                case "HDMIDeviceProps_HDMIDeviceProps":
                                    arrayIndex = System.Convert.ToUInt32(ielement.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (!IsIndexInRange(this.HDMIDeviceProps, arrayIndex))
                                        return false;
                                    if (this.HDMIDeviceProps[(int)arrayIndex] == null)
                                    {
                                        this.HDMIDeviceProps[(int)arrayIndex] = new CHDMIDeviceProps();
                                    }
                                    resultSet = this.HDMIDeviceProps[(int)arrayIndex].FromXml(ielement, "", isCopy, sendNotifications);
                                    if (!resultSet)
                                        return false;
                                    break;
                                default:
                                    this._UnknownNodes.Add(ielement);
                                    break;
                            }
                        }
                        break;
                    case "AECBlocks":
                    // The second accepted name has the singular AECBlock after the underscore,
                    // unlike the doubled pattern of most cases.
                    case "AECBlocks_AECBlock":
                        arrayIndex = System.Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        if (!IsIndexInRange(this.AECBlocks, arrayIndex))
                            return false;
                        resultSet = this.AECBlocks[(int)arrayIndex].FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "OutputProcBlocks":
                    case "OutputProcBlocks_OutputProcBlock":
                        arrayIndex = System.Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        // Fixed array handled in place; the index must be below the current
                        // OutputProcBlocks length.
                        if (!IsIndexInRange(this.OutputProcBlocks, arrayIndex))
                            return false;
                        resultSet = this.OutputProcBlocks[(int)arrayIndex].FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "ZalviroProcBlocks":
                    case "ZalviroProcBlocks_ZalviroProcBlock":
                        arrayIndex = System.Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        // Same in-place slot update as the other fixed arrays, bounded by the
                        // current ZalviroProcBlocks length.
                        if (!IsIndexInRange(this.ZalviroProcBlocks, arrayIndex))
                            return false;
                        resultSet = this.ZalviroProcBlocks[(int)arrayIndex].FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "ZalviroDanteProps":
                    case "ZalviroDanteProps_ZalviroDanteProps":
                        // Single child objects such as ZalviroDanteProps have no index; the
                        // existing object reads the element through its own FromXml.
                        resultSet = this.ZalviroDanteProps.FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "ZalviroVoipProps":
                    case "ZalviroVoipProps_ZalviroVoipProps":
                        // Handled like ZalviroDanteProps, with the caller's isCopy and
                        // sendNotifications passed through.
                        resultSet = this.ZalviroVoipProps.FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "VirtualReferences":
                    // The second accepted name again uses the singular form after the underscore.
                    case "VirtualReferences_VirtualReference":
                        arrayIndex = System.Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        if (!IsIndexInRange(this.VirtualReferences, arrayIndex))
                            return false;
                        resultSet = this.VirtualReferences[(int)arrayIndex].FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "D20DeviceProps":
                    case "D20DeviceProps_D20DeviceProps":
                        // Same resize rule, driven by _D20DevicePropsCount. A count of 0 yields an
                        // empty array, so any item in the container then fails the range check and
                        // the load returns false.
                        if (this.D20DeviceProps.Length != this._D20DevicePropsCount)
                        {
                            this.D20DeviceProps = new CD20DeviceProps[this._D20DevicePropsCount];
                        }
                        foreach (XNode inode in element.Elements())
                        {
                            var ielement = inode as XElement;
                            switch (ielement.Name.LocalName)
                            {
                                case "D20DeviceProps":
                                case "D20DeviceProps_D20DeviceProps":
                                    arrayIndex = System.Convert.ToUInt32(ielement.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (!IsIndexInRange(this.D20DeviceProps, arrayIndex))
                                        return false;
                                    if (this.D20DeviceProps[(int)arrayIndex] == null)
                                    {
                                        this.D20DeviceProps[(int)arrayIndex] = new CD20DeviceProps();
                                    }
                                    resultSet = this.D20DeviceProps[(int)arrayIndex].FromXml(ielement, "", isCopy, sendNotifications);
                                    if (!resultSet)
                                        return false;
                                    break;
                                default:
                                    this._UnknownNodes.Add(ielement);
                                    break;
                            }
                        }
                        break;
                    case "USBExpanderDeviceProps":
                    case "USBExpanderDeviceProps_USBExpanderDeviceProps":
                        // Same resize rule, driven by _USBExpanderDevicePropsCount.
                        if (this.USBExpanderDeviceProps.Length != this._USBExpanderDevicePropsCount)
                        {
                            this.USBExpanderDeviceProps = new CUSBExpanderDeviceProps[this._USBExpanderDevicePropsCount];
                        }
                        foreach (XNode inode in element.Elements())
                        {
                            var ielement = inode as XElement;
                            switch (ielement.Name.LocalName)
                            {
                                case "USBExpanderDeviceProps":
                                case "USBExpanderDeviceProps_USBExpanderDeviceProps":
                                    arrayIndex = System.Convert.ToUInt32(ielement.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (!IsIndexInRange(this.USBExpanderDeviceProps, arrayIndex))
                                        return false;
                                    if (this.USBExpanderDeviceProps[(int)arrayIndex] == null)
                                    {
                                        this.USBExpanderDeviceProps[(int)arrayIndex] = new CUSBExpanderDeviceProps();
                                    }
                                    resultSet = this.USBExpanderDeviceProps[(int)arrayIndex].FromXml(ielement, "", isCopy, sendNotifications);
                                    if (!resultSet)
                                        return false;
                                    break;
                                default:
                                    this._UnknownNodes.Add(ielement);
                                    break;
                            }
                        }
                        break;
                    case "BluetoothDeviceProps":
                    case "BluetoothDeviceProps_BluetoothDeviceProps":
                        // Same resize rule, driven by _BluetoothDevicePropsCount.
                        if (this.BluetoothDeviceProps.Length != this._BluetoothDevicePropsCount)
                        {
                            this.BluetoothDeviceProps = new CBluetoothDeviceProps[this._BluetoothDevicePropsCount];
                        }
                        foreach (XNode inode in element.Elements())
                        {
                            var ielement = inode as XElement;
                            switch (ielement.Name.LocalName)
                            {
                                case "BluetoothDeviceProps":
                                case "BluetoothDeviceProps_BluetoothDeviceProps":
                                    arrayIndex = System.Convert.ToUInt32(ielement.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));

                                    if (!IsIndexInRange(this.BluetoothDeviceProps, arrayIndex))
                                        return false;
                                    if (this.BluetoothDeviceProps[(int)arrayIndex] == null)
                                    {
                                        this.BluetoothDeviceProps[(int)arrayIndex] = new CBluetoothDeviceProps();
                                    }
                                    resultSet = this.BluetoothDeviceProps[(int)arrayIndex].FromXml(ielement, "", isCopy, sendNotifications);
                                    if (!resultSet)
                                        return false;
                                    break;
                                default:
                                    this._UnknownNodes.Add(ielement);
                                    break;
                            }
                        }
                        break;
                    case "BMA360Microphone":
                    case "BMA360Microphone_BMA360Microphone":
                        // BMA360Microphone is a single object, while BMA360DeviceProps below is a
                        // variable-length array and BMA360SpeakerOutput a fixed one.
                        resultSet = this.BMA360Microphone.FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "BMA360DeviceProps":
                    case "BMA360DeviceProps_BMA360DeviceProps":
                        // Same resize rule, driven by _BMA360DevicePropsCount.
                        if (this.BMA360DeviceProps.Length != this._BMA360DevicePropsCount)
                        {
                            this.BMA360DeviceProps = new CBMA360DeviceProps[this._BMA360DevicePropsCount];
                        }
                        foreach (XNode inode in element.Elements())
                        {
                            var ielement = inode as XElement;
                            switch (ielement.Name.LocalName)
                            {
                                case "BMA360DeviceProps":
                                case "BMA360DeviceProps_BMA360DeviceProps":
                                    arrayIndex = System.Convert.ToUInt32(ielement.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                    if (!IsIndexInRange(this.BMA360DeviceProps, arrayIndex))
                                        return false;
                                    if (this.BMA360DeviceProps[(int)arrayIndex] == null)
                                    {
                                        this.BMA360DeviceProps[(int)arrayIndex] = new CBMA360DeviceProps();
                                    }
                                    resultSet = this.BMA360DeviceProps[(int)arrayIndex].FromXml(ielement, "", isCopy, sendNotifications);
                                    if (!resultSet)
                                        return false;
                                    break;
                                default:
                                    this._UnknownNodes.Add(ielement);
                                    break;
                            }
                        }
                        break;
                    case "BMA360SpeakerOutput":
                    case "BMA360SpeakerOutput_BMA360SpeakerOutput":
                        arrayIndex = System.Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        // Fixed array: the existing BMA360SpeakerOutput object at the given index
                        // reads the element.
                        if (!IsIndexInRange(this.BMA360SpeakerOutput, arrayIndex))
                            return false;
                        resultSet = this.BMA360SpeakerOutput[(int)arrayIndex].FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "VoiceLift":
                    case "VoiceLift_VoiceLift":
                        arrayIndex = System.Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        // Fixed array bounded by the current VoiceLift length; nothing is
                        // allocated here.
                        if (!IsIndexInRange(this.VoiceLift, arrayIndex))
                            return false;
                        resultSet = this.VoiceLift[(int)arrayIndex].FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "SignalGenerator":
                    case "SignalGenerator_SignalGenerator":
                        // Single object updated in place, like ZalviroDanteProps.
                        resultSet = this.SignalGenerator.FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    case "CameraProps":
                    case "CameraProps_CameraProps":
                        // Single object updated in place; its own FromXml decides what inside it
                        // changes.
                        resultSet = this.CameraProps.FromXml(element, "", isCopy, sendNotifications);
                        if (!resultSet)
                            return false;
                        break;
                    default:
                        // Unknown top-level elements are stored whole, including all of their
                        // children.
                        this._UnknownNodes.Add(element);
                        break;
                }
            }
            // Runs only on the success path, since each return false above leaves before this
            // block. With sendNotifications true nothing happens here and no summary event is
            // raised.
            if (!sendNotifications)
            {
                this._SendNotification = true;
                // One event named after the class is raised once the flag is back on, covering the
                // whole load.
                OnPropertyChanged("CZalviroDeviceProps");
            }
            // Always true here, since every false result returned earlier.
            return resultSet;
        }

        /// <summary>
        /// Arrays implement ICollection, so every array field above can be passed here. A null
        /// collection counts as out of range, and Count is compared as uint: with Count 4, index 3
        /// passes and index 4 fails, so the later (int) casts only see valid positions.
        /// </summary>
        private static bool IsIndexInRange(System.Collections.ICollection items, uint index)
        {
            return items != null && index < (uint)items.Count;
        }
    }
}
