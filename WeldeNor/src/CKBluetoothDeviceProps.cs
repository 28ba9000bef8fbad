/*
 * Holds the settings of one Bluetooth device, with two receive channels and one transmit channel
 * as child objects, and exposes them through validated properties, numeric property IDs, string
 * names and XML. Each string or numeric setter checks its value against a length or range rule and
 * then raises a change notification. Objects are addressed by location paths: SetLocationNodes and
 * SetStackLocationNodes build this object's path from its parent's path and push it down to the
 * children. The GetObject, GetStackObject and GetRoomObject searches then match a given path
 * against this object or forward it to the children. The Get/Set Value methods resolve a path
 * first and then read or write one property by ID, while ToXml and FromXml round-trip the whole
 * state and keep any attributes and elements they do not recognise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CKBluetoothDeviceProps : CBaseObject, INotifyPropertyChanged, IDeviceProps, IBaseDeviceProps, IPlinkDeviceProps, IDeviceNameProps, IDisposable
    {
        // Member variables
        private string _SerialNumber = null;
        private string _MacAddress = null;
        private uint _Status = 0;
        private string _Version = null;
        private bool _Disable = false;
        private string _PairName = null;
        private string _PairedDeviceName = null;
        private string _PairedMacAddress = null;
        /// <summary>
        /// Starts at 0, which is outside the 1 to 60 range that the LocateTimeout setter enforces,
        /// and no constructor step assigns it.
        /// </summary>
        private uint _LocateTimeout = 0;
        /// <summary>
        /// Path of this object in the main tree. SetLocationNodes replaces its node array, and
        /// RemoveObjectAndChildren swaps in an empty CLocationID when the removed path equals it.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Path of this object in the stack tree. SetStackLocationNodes fills it and GetStackObject
        /// matches against it exactly.
        /// </summary>
        private CLocationID _StackLocationID = new CLocationID();
        /// <summary>
        /// Holds two receive channels. SetDefaultValues, SetValues, Equals, ToXml and
        /// ClearExtraNodes index slots 0 and 1 directly, and the property setter keeps this length
        /// when it replaces the array.
        /// </summary>
        private CKBluetoothReceive[] _KBluetoothReceive = new CKBluetoothReceive[2];
        private CKBluetoothTransmit _KBluetoothTransmit = new CKBluetoothTransmit();

        /// <summary>
        /// The fields start as null, so assigning empty strings here passes each setter's equality
        /// check and its validation, because length 0 is allowed. SetDefaultValues then assigns ""
        /// again, which now equals the field, so those setters return early without a second
        /// notification. The slots are written through the getter, which returns the field array
        /// itself. ExtInitializer runs last.
        /// </summary>
        public CKBluetoothDeviceProps()
        {
			SerialNumber = string.Empty;
			MacAddress = string.Empty;
			Version = string.Empty;
			PairName = string.Empty;
			PairedDeviceName = string.Empty;
			PairedMacAddress = string.Empty;
			KBluetoothReceive[0] = new CKBluetoothReceive();
			KBluetoothReceive[1] = new CKBluetoothReceive();
            SetDefaultValues();

            ExtInitializer();
        }

        /// <summary>
        /// this() first builds a default object. SetValues then copies the source's values into
        /// this object's own LocationID, StackLocationID and channel instances, so the copy holds
        /// no child object of the source. As a result, ExtInitializer runs twice: once inside
        /// this() and once here.
        /// </summary>
        public CKBluetoothDeviceProps(CKBluetoothDeviceProps kbluetoothdeviceprops) : this()
        {
            SetValues(kbluetoothdeviceprops);

            ExtInitializer();
        }

        /// <summary>
        /// After the defaults are built, ToXml appends this object's XML as a new child element of
        /// rootNode, named from name in the way ToXml describes.
        /// </summary>
        public CKBluetoothDeviceProps(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        /// <summary>
        /// The same type code is stamped into every CIDNode that this object appends to a location
        /// path.
        /// </summary>
        public override Constants.EDataType DataType => Constants.EDataType.KBluetoothDeviceProps;

        #region Get/Set methods
        public virtual string SerialNumber // SerialNumber returns the serial number of the object.
        {
            get { return _SerialNumber; }
            // An unchanged value returns without a notification. A null, or a string longer than
            // 20 characters, fails IsValidSerialNumber and leaves the old value in place, but the
            // notification below is still raised. For example, a 21-character value keeps the
            // previous serial number and still announces SerialNumber.
            set 
            {
                if (value == _SerialNumber)
                    return;

                string serialnumber = value;
                if (IsValidSerialNumber(serialnumber))
                {
                    _SerialNumber = serialnumber;
                }

                OnPropertyChanged("SerialNumber");
            }
        }

        public virtual string MacAddress // MacAddress will hold the Mac address of the ethernet port of the device.
        {
            get { return _MacAddress; }
            // Uses the same check-then-notify pattern as SerialNumber with a 20-character limit.
            // Only the length is checked, not the address format.
            set 
            {
                if (value == _MacAddress)
                    return;

                string macaddress = value;
                if (IsValidMacAddress(macaddress))
                {
                    _MacAddress = macaddress;
                }

                OnPropertyChanged("MacAddress");
            }
        }

        public virtual uint Status // Status will hold a value that will be a status for whatever object uses this property.
        {
            get { return _Status; }
            // Every uint value passes the clamps and IsValidStatus, so any value that differs from
            // the current one is stored and announced.
            set 
            {
                if (value == _Status)
                    return;

                uint status = value;
                if (status > 4294967295) status = 4294967295;
                if (status < 0) status = 0;
                if (IsValidStatus(status))
                {
                    _Status = status;
                }

                OnPropertyChanged("Status");
            }
        }

        public virtual string Version // Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'
        {
            get { return _Version; }
            // The text is stored as given. Only null or more than 20 characters is refused, and no
            // AA.BB.CC.DD layout is enforced or converted here.
            set 
            {
                if (value == _Version)
                    return;

                string version = value;
                if (IsValidVersion(version))
                {
                    _Version = version;
                }

                OnPropertyChanged("Version");
            }
        }

        public virtual bool Disable // Disable is true when the item should be disabled, false otherwise.
        {
            get { return _Disable; }
            // Any bool that differs from the current value is stored and announced.
            set 
            {
                if (value == _Disable)
                    return;

                bool disable = value;
                if (IsValidDisable(disable))
                {
                    _Disable = disable;
                }

                OnPropertyChanged("Disable");
            }
        }
        public virtual string PairName // PairName is the user defined name that will be used for people to pair with the device.
        {
            get { return _PairName; }
            // The limit here is 256 characters. The Name property writes through this setter, so
            // the same rule applies to Name.
            set 
            {
                if (value == _PairName)
                    return;

                string pairname = value;
                if (IsValidPairName(pairname))
                {
                    _PairName = pairname;
                }

                OnPropertyChanged("PairName");
            }
        }

        public virtual string PairedDeviceName // PairedDeviceName is the name of the device that is paired with the bluetooth device.
        {
            get { return _PairedDeviceName; }
            // Same pattern as PairName, with the 256-character limit.
            set 
            {
                if (value == _PairedDeviceName)
                    return;

                string paireddevicename = value;
                if (IsValidPairedDeviceName(paireddevicename))
                {
                    _PairedDeviceName = paireddevicename;
                }

                OnPropertyChanged("PairedDeviceName");
            }
        }

        public virtual string PairedMacAddress // PairedMacAddress will hold the Mac address of the paired device
        {
            get { return _PairedMacAddress; }
            // Same pattern as MacAddress, with the 20-character limit.
            set 
            {
                if (value == _PairedMacAddress)
                    return;

                string pairedmacaddress = value;
                if (IsValidPairedMacAddress(pairedmacaddress))
                {
                    _PairedMacAddress = pairedmacaddress;
                }

                OnPropertyChanged("PairedMacAddress");
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            // Replaces the reference itself, whereas SetValues copies into the existing object.
            // There is no equality check, so the notification fires on every assignment.
            set 
            { 
                _LocationID = value; 
                OnPropertyChanged("LocationID");
            }
        }

        public CLocationID StackLocationID
        {
            get { return _StackLocationID; }
            set 
            { 
                _StackLocationID = value; 
                OnPropertyChanged("StackLocationID");
            }
        }

        public CKBluetoothReceive[] KBluetoothReceive
        {
            get { return _KBluetoothReceive; }
            // A null value is ignored. Otherwise the entries are copied into a new array of the
            // current length (two), so later changes to the caller's array do not reach this
            // object, although the channel objects themselves are shared. A one-entry value leaves
            // slot 1 null until SetDefaultValues or RemoveObjectAndChildren refills it.
            set 
            { 
                if (value == null)
                    return;

                _KBluetoothReceive = new CKBluetoothReceive[_KBluetoothReceive.Length];
                value.CopyTo(_KBluetoothReceive, 0); 
                OnPropertyChanged("KBluetoothReceive");
            }
        }

        public CKBluetoothTransmit KBluetoothTransmit
        {
            get { return _KBluetoothTransmit; }
            // Replaces the transmit channel reference and notifies on every assignment, even when
            // the same object is assigned again.
            set 
            { 
                _KBluetoothTransmit = value; 
                OnPropertyChanged("KBluetoothTransmit");
            }
        }

        #endregion

        #region Constant Properties
        /// <summary>
        /// Static metadata for each property. For strings, Max is the longest accepted length and
        /// matches the IsValid checks. Each PropertyID is the number that the Get/Set Value
        /// switches use; for example, 108 selects SerialNumber and 386 selects PairedMacAddress.
        /// </summary>
        public static uint SerialNumberMax => 20;
        public static uint SerialNumberMin => 0;
        public static string SerialNumberDefault => "";
        public static uint SerialNumberIncrement => 1;
        public static byte SerialNumberPrecision => 1;
        /// <summary>
        /// The ReadOnly flag is metadata only. The SerialNumber setter, SetValue, SetObjectProperty
        /// and FromXml all still write the value, and the same holds for Version.
        /// </summary>
        public static bool SerialNumberReadOnly => true;
        public static uint SerialNumberArrayCount => 0;
        public static string SerialNumberDescription => "SerialNumber returns the serial number of the object.";
        public static uint SerialNumberPropertyID => 108;

        public static uint MacAddressMax => 20;
        public static uint MacAddressMin => 0;
        public static string MacAddressDefault => "";
        public static uint MacAddressIncrement => 1;
        public static byte MacAddressPrecision => 1;
        public static bool MacAddressReadOnly => false;
        public static uint MacAddressArrayCount => 0;
        public static string MacAddressDescription => "MacAddress will hold the Mac address of the ethernet port of the device.";
        public static uint MacAddressPropertyID => 118;

        public static uint StatusMax => 4294967295;
        public static uint StatusMin => 0;
        public static uint StatusDefault => 0;
        public static uint StatusIncrement => 1;
        public static byte StatusPrecision => 1;
        public static bool StatusReadOnly => false;
        public static uint StatusArrayCount => 0;
        public static string StatusDescription => "Status will hold a value that will be a status for whatever object uses this property.";
        public static uint StatusPropertyID => 144;

        public static uint VersionMax => 20;
        public static uint VersionMin => 0;
        public static string VersionDefault => "";
        public static uint VersionIncrement => 1;
        public static byte VersionPrecision => 1;
        public static bool VersionReadOnly => true;
        public static uint VersionArrayCount => 0;
        public static string VersionDescription => "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'";
        public static uint VersionPropertyID => 166;

        public static bool DisableMax => true;
        public static bool DisableMin => false;
        public static bool DisableDefault => false;
        public static bool DisableIncrement => true;
        public static byte DisablePrecision => 1;
        public static bool DisableReadOnly => false;
        public static uint DisableArrayCount => 0;
        public static string DisableDescription => "Disable is true when the item should be disabled, false otherwise.";
        public static uint DisablePropertyID => 287;

        /// <summary>
        /// Pair and paired-device names allow up to 256 characters, while the serial number,
        /// version and both MAC addresses allow 20.
        /// </summary>
        public static uint PairNameMax => 256;
        public static uint PairNameMin => 0;
        public static string PairNameDefault => "";
        public static uint PairNameIncrement => 1;
        public static byte PairNamePrecision => 1;
        public static bool PairNameReadOnly => false;
        public static uint PairNameArrayCount => 0;
        public static string PairNameDescription => "PairName is the user defined name that will be used for people to pair with the device.";
        public static uint PairNamePropertyID => 384;

        public static uint PairedDeviceNameMax => 256;
        public static uint PairedDeviceNameMin => 0;
        public static string PairedDeviceNameDefault => "";
        public static uint PairedDeviceNameIncrement => 1;
        public static byte PairedDeviceNamePrecision => 1;
        public static bool PairedDeviceNameReadOnly => false;
        public static uint PairedDeviceNameArrayCount => 0;
        public static string PairedDeviceNameDescription => "PairedDeviceName is the name of the device that is paired with the bluetooth device.";
        public static uint PairedDeviceNamePropertyID => 385;

        public static uint PairedMacAddressMax => 20;
        public static uint PairedMacAddressMin => 0;
        public static string PairedMacAddressDefault => "";
        public static uint PairedMacAddressIncrement => 1;
        public static byte PairedMacAddressPrecision => 1;
        public static bool PairedMacAddressReadOnly => false;
        public static uint PairedMacAddressArrayCount => 0;
        public static string PairedMacAddressDescription => "PairedMacAddress will hold the Mac address of the paired device";
        public static uint PairedMacAddressPropertyID => 386;

        #endregion

        /// <summary>
        /// Resets each scalar through its setter, so changed values are announced, then resets the
        /// nested path and channel objects in place. The receive slots get ObjectIndex 0 and 1 to
        /// match their array positions.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            SerialNumber = "";
            MacAddress = "";
            Status = 0;
            Version = "";
            Disable = false;
            PairName = "";
            PairedDeviceName = "";
            PairedMacAddress = "";
            LocationID.SetDefaultValues();
            StackLocationID.SetDefaultValues();
            // A slot left null by a short array assignment is recreated here before defaults
            // are applied.
            if (_KBluetoothReceive[0] == null) _KBluetoothReceive[0] = new CKBluetoothReceive();
            _KBluetoothReceive[0].SetDefaultValues();
            _KBluetoothReceive[0].ObjectIndex = 0;
            if (_KBluetoothReceive[1] == null) _KBluetoothReceive[1] = new CKBluetoothReceive();
            _KBluetoothReceive[1].SetDefaultValues();
            _KBluetoothReceive[1].ObjectIndex = 1;
            KBluetoothTransmit.SetDefaultValues();
        }

        /// <summary>
        /// Anything that is not a CKBluetoothDeviceProps, including null, is ignored. Scalars go
        /// through the setters and are validated again. Nested objects are updated in place with
        /// their own SetValues, so this object keeps its own LocationID, StackLocationID and
        /// channel instances and only their contents change.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            var cKBluetoothDeviceProps = obj as CKBluetoothDeviceProps;
            if (cKBluetoothDeviceProps == null) return;

            base.SetValues(cKBluetoothDeviceProps);
            SerialNumber = cKBluetoothDeviceProps.SerialNumber;
            MacAddress = cKBluetoothDeviceProps.MacAddress;
            Status = cKBluetoothDeviceProps.Status;
            Version = cKBluetoothDeviceProps.Version;
            Disable = cKBluetoothDeviceProps.Disable;
            PairName = cKBluetoothDeviceProps.PairName;
            PairedDeviceName = cKBluetoothDeviceProps.PairedDeviceName;
            PairedMacAddress = cKBluetoothDeviceProps.PairedMacAddress;
            LocationID.SetValues(cKBluetoothDeviceProps.LocationID);
            StackLocationID.SetValues(cKBluetoothDeviceProps.StackLocationID);
            KBluetoothReceive[0].SetValues(cKBluetoothDeviceProps.KBluetoothReceive[0]);
            KBluetoothReceive[1].SetValues(cKBluetoothDeviceProps.KBluetoothReceive[1]);
            KBluetoothTransmit.SetValues(cKBluetoothDeviceProps.KBluetoothTransmit);
        }

        /// <summary>
        /// Compares the base state, all eight scalars, both location paths, both receive slots by
        /// index and the transmit channel. Strings are compared by value with ==.
        /// </summary>
        public override bool Equals(object other)
        {
            var tOther = other as CKBluetoothDeviceProps;
            if (tOther == null) return false;

            return base.Equals(other)
                && SerialNumber == tOther.SerialNumber
                && MacAddress == tOther.MacAddress
                && Status == tOther.Status
                && Version == tOther.Version
                && Disable == tOther.Disable
                && PairName == tOther.PairName
                && PairedDeviceName == tOther.PairedDeviceName
                && PairedMacAddress == tOther.PairedMacAddress
                && LocationID.Equals(tOther.LocationID)
                && StackLocationID.Equals(tOther.StackLocationID)
                && KBluetoothReceive[0].Equals(tOther.KBluetoothReceive[0])
                && KBluetoothReceive[1].Equals(tOther.KBluetoothReceive[1])
                && KBluetoothTransmit.Equals(tOther.KBluetoothTransmit);
        }

        /// <summary>
        /// Returns the base hash, so the fields compared in Equals do not affect the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid() ||
                IsValidSerialNumber(SerialNumber) ||
                IsValidMacAddress(MacAddress) ||
                IsValidStatus(Status) ||
                IsValidVersion(Version) ||
                IsValidDisable(Disable) ||
                IsValidPairName(PairName) ||
                IsValidPairedDeviceName(PairedDeviceName) ||
                IsValidPairedMacAddress(PairedMacAddress);
        }

        /// <summary>
        /// With addNode set, the parent path is copied into an array one node longer, and this
        /// object's node (its ObjectIndex and the device type code) is appended. For example, a
        /// two-node parent path gives a three-node LocationID. With addNode false, LocationID stays
        /// as it is. In both cases the children then receive this path with addNode true, so each
        /// one extends it by its own node.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            if (addNode)
            {
                CIDNode nn = new CIDNode();
                nn.ObjectID = this.ObjectIndex;
                nn.Type = (uint)Constants.EDataType.KBluetoothDeviceProps;
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newnodes[i] = nodes[i];
                }
                newnodes[newnodes.Length - 1] = nn;
                this.LocationID.IDNode = newnodes;
            }

			// A null receive slot is skipped, as in SetStackLocationNodes and SetRoomLocationNodes.
			foreach(var x in _KBluetoothReceive)
			{
                x?.SetLocationNodes(LocationID.IDNode, true);
			}
			KBluetoothTransmit.SetLocationNodes(LocationID.IDNode, true);
        }
        #region SetObject GetObject Methods

        /// <summary>
        /// Uses a prefix match: this object's path must be no longer than the query and equal to it
        /// node by node over its own length. With an own path [A,B], the query [A,B] returns this,
        /// [A,B,C] searches the children through GetObjectFromChild, and [A] or [A,X] returns null.
        /// An empty own path matches every query.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject retObj = null;
            if (locationid == null) return retObj;
            CLocationID mylocationid = LocationID;
            if (mylocationid.IDNode.Length > locationid.IDNode.Length) return retObj;

            bool found = true;
            for (ushort i = 0; i < mylocationid.IDNode.Length; ++i)
            {
                if (!mylocationid.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    found = false;
                    break;
                }
            }

            if (found)
            {
                if (locationid.IDNode.Length > mylocationid.IDNode.Length)
                {
                    retObj = GetObjectFromChild(locationid);
                }
                else
                {
                    retObj = this;
                }
            }
            return retObj;
        }

        /// <summary>
        /// On an exact path match, obj is copied into this object. Otherwise the path is resolved
        /// with GetObject and obj is copied into whatever is found. The result only says whether a
        /// target was found, because this class's SetValues silently skips an obj of a different
        /// type.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retVal = false;
            if (locationid == null)
                return false;

            if (LocationID.Equals(locationid))
            {
                this.SetValues(obj);
                retVal = true;
            }
            else
            {
                var objx = GetObject(locationid);
                if (objx != null)
                {
                    objx.SetValues(obj);
                    retVal = true;
                }
            }
            return retVal;
        }
        #endregion

        #region SetRoomObject GetRoomObject Methods

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (roomlocationid == null)
                return false;

			return retVal;
        }
        #endregion

        #region GetValue, GetStackValue, GetRoomValue

        /// <summary>
        /// The path is resolved with GetObject. If the target is a CKBluetoothDeviceProps, the ID
        /// selects one of the eight scalar properties, and an unknown ID returns null. Any other
        /// target is called through dynamic, so its GetValue is bound at run time on the target's
        /// actual type.
        /// </summary>
        public override Object GetValue(CLocationID locationid, uint propertyid)
        {
            Object ret = null;
            var o = this.GetObject(locationid);
            if (o != null)
            {
                if (o is CKBluetoothDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 108:
                            ret = this.SerialNumber;
                            break;
                        case 118:
                            ret = this.MacAddress;
                            break;
                        case 144:
                            ret = this.Status;
                            break;
                        case 166:
                            ret = this.Version;
                            break;
                        case 287:
                            ret = this.Disable;
                            break;
                        case 384:
                            ret = this.PairName;
                            break;
                        case 385:
                            ret = this.PairedDeviceName;
                            break;
                        case 386:
                            ret = this.PairedMacAddress;
                            break;
                    }
                }
                else
                {
                    ret = ((dynamic)o).GetValue(locationid, propertyid);
                }
            }
            return ret;
        }

        /// <summary>
        /// Dispatches the same way as GetValue with the same IDs, but the target comes from
        /// GetRoomObject, which searches only the receive and transmit channels.
        /// </summary>
        public override Object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            Object ret = null;
            var o = this.GetRoomObject(roomlocationid);
            if (o != null)
            {
                if (o is CKBluetoothDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 108:
                            ret = this.SerialNumber;
                            break;
                        case 118:
                            ret = this.MacAddress;
                            break;
                        case 144:
                            ret = this.Status;
                            break;
                        case 166:
                            ret = this.Version;
                            break;
                        case 287:
                            ret = this.Disable;
                            break;
                        case 384:
                            ret = this.PairName;
                            break;
                        case 385:
                            ret = this.PairedDeviceName;
                            break;
                        case 386:
                            ret = this.PairedMacAddress;
                            break;
                    }
                }
                else
                {
                    ret = ((dynamic)o).GetRoomValue(roomlocationid, propertyid);
                }
            }
            return ret;
        }

        /// <summary>
        /// Dispatches the same way as GetValue, but the target comes from GetStackObject, which
        /// needs an exact match with StackLocationID to return this object.
        /// </summary>
        public override Object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            Object ret = null;
            var o = this.GetStackObject(stacklocationid);
            if (o != null)
            {
                if (o is CKBluetoothDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 108:
                            ret = this.SerialNumber;
                            break;
                        case 118:
                            ret = this.MacAddress;
                            break;
                        case 144:
                            ret = this.Status;
                            break;
                        case 166:
                            ret = this.Version;
                            break;
                        case 287:
                            ret = this.Disable;
                            break;
                        case 384:
                            ret = this.PairName;
                            break;
                        case 385:
                            ret = this.PairedDeviceName;
                            break;
                        case 386:
                            ret = this.PairedMacAddress;
                            break;
                    }
                }
                else
                {
                    ret = ((dynamic)o).GetStackValue(stacklocationid, propertyid);
                }
            }
            return ret;
        }
        #endregion

        #region SetValue, SetStackValue, SetRoomValue

        /// <summary>
        /// Values are converted with Convert using a fixed en-US culture. For example, the string
        /// "42" for Status becomes 42, while a non-numeric string throws FormatException and "-1"
        /// throws OverflowException, both reaching the caller. True means the setter ran, even if
        /// validation kept the old value. Unknown IDs go to the base class, whereas GetValue
        /// returns null for them.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool ret = false;
            var o = this.GetObject(locationid);
            if (o != null)
            {
                if (o is CKBluetoothDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 108:
                            this.SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 118:
                            this.MacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 144:
                            this.Status = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 166:
                            this.Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 287:
                            // Convert.ToBoolean accepts "True" or "False" in any letter case and
                            // numeric values, where nonzero means true. A string such as "1"
                            // throws FormatException.
                            this.Disable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 384:
                            this.PairName = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 385:
                            this.PairedDeviceName = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 386:
                            this.PairedMacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // Targets of other types get an ordinary virtual SetValue call, not the
                    // dynamic call used by the getters.
                    ret = o.SetValue(locationid, propertyid, value);
                }
            }
            return ret;
        }

        /// <summary>
        /// Uses the same conversions and IDs as SetValue, but the target comes from GetRoomObject,
        /// and unknown IDs go to base.SetRoomValue.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool ret = false;
            var o = this.GetRoomObject(roomlocationid);
            if (o != null)
            {
                if (o is CKBluetoothDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 108:
                            this.SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 118:
                            this.MacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 144:
                            this.Status = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 166:
                            this.Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 287:
                            this.Disable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 384:
                            this.PairName = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 385:
                            this.PairedDeviceName = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 386:
                            this.PairedMacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    ret = o.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return ret;
        }

        /// <summary>
        /// Uses the same conversions and IDs as SetValue, but the target comes from GetStackObject,
        /// and unknown IDs go to base.SetStackValue.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool ret = false;
            var o = this.GetStackObject(stacklocationid);
            if (o != null)
            {
                if (o is CKBluetoothDeviceProps)
                {
                    switch (propertyid)
                    {
                        case 108:
                            this.SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 118:
                            this.MacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 144:
                            this.Status = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 166:
                            this.Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 287:
                            this.Disable = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 384:
                            this.PairName = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 385:
                            this.PairedDeviceName = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 386:
                            this.PairedMacAddress = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    ret = o.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return ret;
        }
        #endregion


        /// <summary>
        /// Goes through the copy constructor, so the clone gets fresh path and channel objects
        /// filled with this object's values.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CKBluetoothDeviceProps(this);
        }

        /// <summary>
        /// Searches receive slot 0, then slot 1, then the transmit channel, and returns the first
        /// object found. LocationID and StackLocationID are not consulted here, so this object
        /// itself is never the result.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject ret = null;

            if (ret == null)
			{
				foreach (var x in _KBluetoothReceive)
				{
					ret = x.GetRoomObject(locationid);
					if (ret != null)
					{
						break;
					}
				}
			}
			if (ret == null)
			{
				ret = KBluetoothTransmit.GetRoomObject(locationid);
			}


            return ret;
        }

        /// <summary>
        /// A null obj returns false at once. Otherwise obj is offered to each receive channel in
        /// order and then to the transmit channel, stopping at the first one that accepts it.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool ret = false;

            if (obj == null) return false;

            if (!ret)
			{
				foreach (var x in _KBluetoothReceive)
				{
					ret = x.SetRoomObjectByParent(parentlocationid, obj);
					if (ret)
					{
						break;
					}
				}
			}
			if (!ret)
			{
				ret = KBluetoothTransmit.SetRoomObjectByParent(parentlocationid, obj);
			}

            return ret;
        }


        /// <summary>
        /// The removal is applied to both own paths and then to the receive channels until one of
        /// them reports true. The transmit channel is always asked as well, and the value returned
        /// comes from the transmit channel alone.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (var kb in _KBluetoothReceive)
            {
                if (kb.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            }

            return KBluetoothTransmit.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// With addNode set, the last node of the main LocationID is appended to the given room
        /// path; for example, room path [R] with LocationID [A,B] gives [R,B]. An empty LocationID
        /// makes Last throw InvalidOperationException, so SetLocationNodes must have run first. The
        /// receive channels get addParentNode true and the transmit channel gets false.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;

            CIDNode[] tmp = nodes;
            if (addNode)
            {
                tmp = nodes.Append(LocationID.IDNode.Last()).ToArray();
            }

            foreach (var x in _KBluetoothReceive)
            {
                if (x != null)
                {
                    x.SetRoomLocationNodes(tmp, true, true);
                }
            }
            KBluetoothTransmit.SetRoomLocationNodes(tmp, true, false);
        }

        #region Get/Set Stack Object

        /// <summary>
        /// Mirrors SetLocationNodes for StackLocationID. The same node (ObjectIndex and device
        /// type) is appended to the given stack path, and the result is passed to each non-null
        /// receive channel and to the transmit channel with addNode true.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            if (addNode)
            {
                CIDNode nn = new CIDNode();
                nn.ObjectID = this.ObjectIndex;
                nn.Type = (uint)Constants.EDataType.KBluetoothDeviceProps;
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newnodes[i] = nodes[i];
                }
                newnodes[newnodes.Length - 1] = nn;
                this.StackLocationID.IDNode = newnodes;
            }

            foreach (var x in _KBluetoothReceive)
            {
                if (x != null)
                {
                    x.SetStackLocationNodes(StackLocationID.IDNode, true);
                }
            }
            KBluetoothTransmit.SetStackLocationNodes(StackLocationID.IDNode, true);
        }

        /// <summary>
        /// An exact match on StackLocationID returns this. Otherwise receive slot 0, slot 1 and
        /// then the transmit channel are searched in order. There is no prefix test as in
        /// GetObject, so every lookup that does not match exactly walks all the children.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject ret = null;
            if (StackLocationID.Equals(locationid))
            {
                ret = this;
            }
            else
            {
                if (ret == null)
                {
                    foreach (var x in _KBluetoothReceive)
                    {
                        ret = x.GetStackObject(locationid);
                        if (ret != null)
                        {
                            break;
                        }
                    }
                }

                if (ret == null)
                {
                    ret = KBluetoothTransmit.GetStackObject(locationid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Works like SetObject but matches and resolves against the stack path through
        /// GetStackObject.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (stacklocationid == null)
                return false;

            if (StackLocationID.Equals(stacklocationid))
            {
                this.SetValues(obj);
                retVal = true;
            }
            else
            {
                var objx = GetStackObject(stacklocationid);
                if (objx != null)
                {
                    objx.SetValues(obj);
                    retVal = true;
                }
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// The base part is removed first. Then each of this object's own paths that equals
        /// locationid is replaced with an empty CLocationID, which leaves this object unreachable
        /// by that path until the location nodes are set again.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;

            base.RemoveObjectAndChildren(locationid, exactMatch);

            if (this.LocationID.Equals(locationid))
            {
                this.LocationID = new CLocationID();
            }
            if (this.StackLocationID.Equals(locationid))
            {
                this.StackLocationID = new CLocationID();
            }

            if (this.KBluetoothReceive != null)
            {
                bool itemsRemoved = false;
                for (int i = 0; i < KBluetoothReceive.Length; i++)
                {
                    // A receive slot left null by a short array assignment is skipped.
                    if (KBluetoothReceive[i] == null) continue;
                    // An exact match clears the slot whether or not exactMatch is set.
                    if (KBluetoothReceive[i].LocationID.Equals(locationid))
                    {
                        this.KBluetoothReceive[i] = null;
                        itemsRemoved = true;
                    }
                    else
                    {
                        bool found = true;
                        int len = Math.Min(KBluetoothReceive[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                        // Every node of the shorter path is compared, so a receive channel matches
                        // only when one path is a prefix of the other. Unless exactMatch is set,
                        // that whole channel is dropped.
                        for (int j = 0; j < len; ++j)
                        {
                            if (!KBluetoothReceive[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                            {
                                found = false;
                                break;
                            }
                        }

                        // For example, receive path [A,B,C] and locationid [A,B] agree over two
                        // nodes. Without exactMatch the slot is cleared; with exactMatch the call
                        // recurses into the channel instead. Paths [A,B] and [A,X] differ at node
                        // 1, so that case also recurses.
                        if (found && !exactMatch)
                        {
                            this.KBluetoothReceive[i] = null;
                            itemsRemoved = true;
                        }
                        else
                        {
                            this.KBluetoothReceive[i]?.RemoveObjectAndChildren(locationid, exactMatch);
                        }
                    }
                }

                if (itemsRemoved)
                {
                    // A removed slot gets a fresh default receive with the slot's index, so both
                    // slots stay filled.
                    for (int i = 0; i < _KBluetoothReceive.Length; i++) if (_KBluetoothReceive[i] == null) _KBluetoothReceive[i] = new CKBluetoothReceive { ObjectIndex = (uint)i };
                    // Announced once after all slots have been checked and refilled, and only if
                    // at least one was cleared.
                    OnPropertyChanged("KBluetoothReceive");
                }
            }

            // An exact match replaces the transmit channel with a new default one through the
            // setter, which raises its notification. Any other path is passed on to the channel's
            // own removal.
            if (KBluetoothTransmit.LocationID.Equals(locationid))
            {
                KBluetoothTransmit = new CKBluetoothTransmit();
            }
            else
            {
                KBluetoothTransmit?.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Uses direct casts, so the object must already have the exact type: a boxed int for
        /// "Status" throws InvalidCastException. "LocationID", "StackLocationID" and
        /// "KBluetoothTransmit" replace references, while "KBluetoothReceive" goes through the
        /// copying setter. Names handled here return true; others go to the base class.
        /// </summary>
        public override bool SetObjectProperty(string name, Object obj)
        {
            bool ret = true;
            switch (name)
            {
                    case "SerialNumber":
                        SerialNumber = (string)obj;
                        break;
                    case "MacAddress":
                        MacAddress = (string)obj;
                        break;
                    case "Status":
                        Status = (uint)obj;
                        break;
                    case "Version":
                        Version = (string)obj;
                        break;
                    case "Disable":
                        Disable = (bool)obj;
                        break;
                    case "PairName":
                        PairName = (string)obj;
                        break;
                    case "PairedDeviceName":
                        PairedDeviceName = (string)obj;
                        break;
                    case "PairedMacAddress":
                        PairedMacAddress = (string)obj;
                        break;
                    case "LocationID":
                        LocationID = (CLocationID)obj;
                        break;
                    case "StackLocationID":
                        StackLocationID = (CLocationID)obj;
                        break;
                    case "KBluetoothReceive":
                        KBluetoothReceive = (CKBluetoothReceive[])obj;
                        break;
                    case "KBluetoothTransmit":
                        KBluetoothTransmit = (CKBluetoothTransmit)obj;
                        break;
                default:
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// "KBluetoothReceive" returns the live field array, so writing into the returned array
        /// changes this object's slots directly.
        /// </summary>
        public override Object GetObjectProperty(string name)
        {
            switch (name)
            {
                    case "SerialNumber":
                        return SerialNumber;
                    case "MacAddress":
                        return MacAddress;
                    case "Status":
                        return Status;
                    case "Version":
                        return Version;
                    case "Disable":
                        return Disable;
                    case "PairName":
                        return PairName;
                    case "PairedDeviceName":
                        return PairedDeviceName;
                    case "PairedMacAddress":
                        return PairedMacAddress;
                    case "LocationID":
                        return LocationID;
                    case "StackLocationID":
                        return StackLocationID;
                    case "KBluetoothReceive":
                        return KBluetoothReceive;
                    case "KBluetoothTransmit":
                        return KBluetoothTransmit;

                default:
                    return base.GetObjectProperty(name);
            }
        }

        #region XML methods

        /// <summary>
        /// The element is named "KBluetoothDeviceProps" when name is empty, or, for example,
        /// "Dev_KBluetoothDeviceProps" when name is "Dev". The base state is written first, then
        /// the scalar attributes, the two paths, both receive slots, the transmit channel and
        /// finally any unrecognised nodes kept from FromXml. An ArgumentException from the XML API
        /// gives false.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;
            bool ret;

            try
            {
			    string xname = string.IsNullOrEmpty(name) ? "KBluetoothDeviceProps" : name + "_KBluetoothDeviceProps";
                XElement node = new XElement(xname);
                // index is written as XmlArrayIndex so that array entries can be told apart when
                // they are read back.
                node.SetAttributeValue("XmlArrayIndex", index);
                ret = base.ToXml(ref node);
                if (!ret) return ret;
                // Store attributes
                node.SetAttributeValue("SerialNumber", SerialNumber);
                node.SetAttributeValue("MacAddress", MacAddress);
                node.SetAttributeValue("Status", Status);
                node.SetAttributeValue("Version", Version);
                node.SetAttributeValue("Disable", Disable);
                node.SetAttributeValue("PairName", PairName);
                node.SetAttributeValue("PairedDeviceName", PairedDeviceName);
                node.SetAttributeValue("PairedMacAddress", PairedMacAddress);
                foreach (var attr in _UnknownAttributes)
                {
                    // Attributes that FromXml did not recognise are written back, so a load
                    // followed by a save keeps them.
                    node.SetAttributeValue(attr.Name, attr.Value);
                }

                // Serialize CLocationID
                if (LocationID != null)
                {
                    ret = LocationID.ToXml(ref node, "LocationID");
                    if (!ret) return ret;
                }
                // Serialize CLocationID
                if (StackLocationID != null)
                {
                    ret = StackLocationID.ToXml(ref node, "StackLocationID");
                    if (!ret) return ret;
                }


                // Serialize CKBluetoothReceive
                if (KBluetoothReceive[0] != null)
                {
                    // Each receive slot carries its array index, which FromXml uses to route the
                    // element back to the same slot.
                    ret = KBluetoothReceive[0].ToXml(ref node, "KBluetoothReceive", 0);
                    if (!ret) return ret;
                }

                // Serialize CKBluetoothReceive
                if (KBluetoothReceive[1] != null)
                {
                    ret = KBluetoothReceive[1].ToXml(ref node, "KBluetoothReceive", 1);
                    if (!ret) return ret;
                }


                // Serialize CKBluetoothTransmit
                if (KBluetoothTransmit != null)
                {
                    ret = KBluetoothTransmit.ToXml(ref node, "KBluetoothTransmit");
                    if (!ret) return ret;
                }


                foreach (var nde in _UnknownNodes)
                {
                    node.Add(nde);
                }
                // The node is added only after every child has been written, and every failure
                // returns earlier, so rootNode never receives a partial node.
                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Attributes are read first, then child elements. Blank attribute values are skipped, so
        /// the current value stays. The lists of unrecognised items are cleared first so that
        /// repeated loads do not pile them up, and each child load that fails returns false at
        /// once.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;

            bool ret = true;
            uint arrayidx = 0;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With notifications off, the load runs quietly, and one summary notification named
            // after the class is raised at the end.
            if (!sendNotifications) _SendNotification = false;

            foreach (var prop in rootNode.Attributes())
            {
                switch (prop.Name.LocalName)
                {
                    case "SerialNumber":
                        if (!String.IsNullOrEmpty(prop.Value) && !String.IsNullOrWhiteSpace(prop.Value)) SerialNumber = Convert.ToString(prop.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "MacAddress":
                        if (!String.IsNullOrEmpty(prop.Value) && !String.IsNullOrWhiteSpace(prop.Value)) MacAddress = Convert.ToString(prop.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "Status":
                        if (!String.IsNullOrEmpty(prop.Value) && !String.IsNullOrWhiteSpace(prop.Value)) Status = Convert.ToUInt32(prop.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "Version":
                        if (!String.IsNullOrEmpty(prop.Value) && !String.IsNullOrWhiteSpace(prop.Value)) Version = Convert.ToString(prop.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "Disable":
                        if (!String.IsNullOrEmpty(prop.Value) && !String.IsNullOrWhiteSpace(prop.Value)) Disable = Convert.ToBoolean(prop.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "PairName":
                        if (!String.IsNullOrEmpty(prop.Value) && !String.IsNullOrWhiteSpace(prop.Value)) PairName = Convert.ToString(prop.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "PairedDeviceName":
                        if (!String.IsNullOrEmpty(prop.Value) && !String.IsNullOrWhiteSpace(prop.Value)) PairedDeviceName = Convert.ToString(prop.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "PairedMacAddress":
                        if (!String.IsNullOrEmpty(prop.Value) && !String.IsNullOrWhiteSpace(prop.Value)) PairedMacAddress = Convert.ToString(prop.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                        // The index on this node itself is read but not used to place this object;
                        // arrayidx is overwritten by each receive element below.
                        case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(prop.Value) && !string.IsNullOrWhiteSpace(prop.Value))
                            arrayidx = Convert.ToUInt32(prop.Value, new System.Globalization.CultureInfo("en-US"));
						break;
                    default:
                        _UnknownAttributes.Add(prop);
                        break;
                }
            }

            foreach (XElement elem in rootNode.Elements())
            {
                switch (elem.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        ret = base.FromXml(elem, "", isCopy, sendNotifications);
                        if (!ret) return ret;
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // With isCopy, the existing LocationID is kept so the loaded object keeps
                        // its own place in the tree. StackLocationID below is still loaded.
                        if (!isCopy)
                        {
                            ret = LocationID.FromXml(elem, "", isCopy, sendNotifications);
                            if (!ret) return ret;
                        }
                        break;
                    case "StackLocationID":
                    case "StackLocationID_LocationID":
                        ret = StackLocationID.FromXml(elem, "", isCopy, sendNotifications);
                        if (!ret) return ret;
                        break;
                    case "KBluetoothReceive":
                    case "KBluetoothReceive_KBluetoothReceive":
                        // The slot comes from the element's own XmlArrayIndex; for example, index
                        // 1 loads into slot 1. An element without that attribute makes
                        // FirstOrDefault return null, and reading Value then throws
                        // NullReferenceException. An index above 1 throws
                        // IndexOutOfRangeException.
                        arrayidx = Convert.ToUInt32(elem.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));

                        ret = KBluetoothReceive[arrayidx].FromXml(elem, "", isCopy, sendNotifications);
                        if (!ret) return ret;
                        break;
                    case "KBluetoothTransmit":
                    case "KBluetoothTransmit_KBluetoothTransmit":
                        ret = KBluetoothTransmit.FromXml(elem, "", isCopy, sendNotifications);
                        if (!ret) return ret;
                        break;

                    default:
                        _UnknownNodes.Add(elem);
                        break;
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CKBluetoothDeviceProps");
            }
            return ret;
        }


        /// <summary>
        /// Drops the kept unrecognised attributes and elements here and in every child, so the next
        /// ToXml writes only known data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            StackLocationID.ClearExtraNodes();
            KBluetoothReceive[0].ClearExtraNodes();
            KBluetoothReceive[1].ClearExtraNodes();
            KBluetoothTransmit.ClearExtraNodes();
        }
        #endregion
        // Verification methods..

        #region Is Valid Methods

        protected static bool IsValidSerialNumber(string serialnumber)
        {
            // Only null or a length over 20 fails, so an empty string is accepted. The same rule
            // shape is used by the other string checks with their own limits.
            bool isvalid = true;
            if (serialnumber == null || serialnumber.Length < 0 || serialnumber.Length > 20)
                isvalid = false;
            return isvalid;
        }

        protected static bool IsValidMacAddress(string macaddress)
        {
            bool isvalid = true;
            if (macaddress == null || macaddress.Length < 0 || macaddress.Length > 20)
                isvalid = false;
            return isvalid;
        }

        protected static bool IsValidStatus(uint status)
        {
            bool isvalid = true;
            if (status < 0 || status > 4294967295) isvalid = false;
            else if ((status % 1) != 0 && status != 4294967295) isvalid = false;
            return isvalid;
        }

        protected static bool IsValidVersion(string version)
        {
            bool isvalid = true;
            if (version == null || version.Length < 0 || version.Length > 20)
                isvalid = false;
            return isvalid;
        }

        protected static bool IsValidDisable(bool disable)
        {
            bool isvalid = true;
            if (disable == false && disable == true)
                isvalid = false;
            return isvalid;
        }

        /// <summary>
        /// For example, 256 characters pass and 257 fail, and a null fails.
        /// </summary>
        protected static bool IsValidPairName(string pairname)
        {
            bool isvalid = true;
            if (pairname == null || pairname.Length < 0 || pairname.Length > 256)
                isvalid = false;
            return isvalid;
        }

        protected static bool IsValidPairedDeviceName(string paireddevicename)
        {
            bool isvalid = true;
            if (paireddevicename == null || paireddevicename.Length < 0 || paireddevicename.Length > 256)
                isvalid = false;
            return isvalid;
        }

        protected static bool IsValidPairedMacAddress(string pairedmacaddress)
        {
            bool isvalid = true;
            if (pairedmacaddress == null || pairedmacaddress.Length < 0 || pairedmacaddress.Length > 20)
                isvalid = false;
            return isvalid;
        }

        #endregion

        // Equals methods..
        public bool LocationIDEquals(CLocationID other) { return LocationID.Equals(other); }
        public bool StackLocationIDEquals(CLocationID other) { return StackLocationID.Equals(other); }

        /// <summary>
        /// A null array or one of a different length is unequal; for example, a three-entry array
        /// returns false without comparing anything. Otherwise slots are compared by index, and the
        /// loop stops at the first mismatch.
        /// </summary>
        public bool KBluetoothReceiveEquals(CKBluetoothReceive[] other)
        {
            bool ret = true;
            if (other == null || this.KBluetoothReceive.Length != other.Length)
                return false;

            for (int i = 0; i < other.Length; ++i)
            {
                ret = this.KBluetoothReceive[i].Equals(other[i]);
                if (ret == false)
                    break;
            }
            return ret;
        }

        public bool KBluetoothTransmitEquals(CKBluetoothTransmit other) { return KBluetoothTransmit.Equals(other); }


        #region Overrides for CBaseObject GetObjectFromChild GetRoomObjectFromChild
        /// <summary>
        /// This method will look for the object among the children.
        /// </summary>
        /// <param name="locationid">This should be the full locationid, not just the remainder</param>
        /// <returns>A CBaseObject pointer if found, null otherwise.</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // Searches in the order StackLocationID, receive slot 0, receive slot 1 and then the
            // transmit channel, and the first non-null result wins.
            CBaseObject ret = null;

            if (ret == null) { ret = StackLocationID.GetObject(locationid); }
            if (ret == null)
            {
                for (int i = 0; i < _KBluetoothReceive.Length; ++i)
                {
                    ret = KBluetoothReceive[i].GetObject(locationid);
                    if (ret != null)
                    {
                        break;
                    }
                }
            }
            if (ret == null) { ret = KBluetoothTransmit.GetObject(locationid); }
            return ret;
        }

        /// <summary>
        /// This method will look for the room object among the children.
        /// </summary>
        /// <param name="roomlocationid">This should be the full locationid, not just the remainder</param>
        /// <returns>A CBaseObject pointer if found, null otherwise.</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // Searches in the order main path, stack path, receive slots in order and then the
            // transmit channel, and the first non-null result wins.
            object ret = null;

            if (ret == null) { ret = LocationID.GetRoomObject(roomlocationid); }
            if (ret == null) { ret = StackLocationID.GetRoomObject(roomlocationid); }
            if (ret == null)
            {
                for (int i = 0; i < _KBluetoothReceive.Length; ++i)
                {
                    ret = KBluetoothReceive[i].GetRoomObject(roomlocationid);
                    if (ret != null)
                    {
                        break;
                    }
                }
            }
            if (ret == null) { ret = KBluetoothTransmit.GetRoomObject(roomlocationid); }
            return ret;
        }

        #endregion
		/// <summary>
		/// An empty hook. The default and copy constructors call it last, and the copy constructor
		/// reaches it twice because it calls this() first.
		/// </summary>
		public void ExtInitializer()
		{
		}	
		/// <summary>
		/// A plain auto-property with no validation and no change notification.
		/// </summary>
		public byte PLinkOrder { get; set; }

        /// <summary>
        /// An alias for PairName, so the 256-character limit applies. The PairName notification is
        /// raised only when the value changes, but Name is announced on every assignment.
        /// </summary>
        public string Name
        {
            get { return PairName; } 
            set 
            { 
                PairName = value;
                OnPropertyChanged("Name");
            }
        }

        public virtual uint LocateTimeout
        {
            get { return _LocateTimeout; }
            // The raw value is compared before clamping, and the value is then clamped to 1 to 60;
            // for example, 0 becomes 1 and 90 becomes 60. Unlike the other setters, the
            // notification is raised only when a value is stored. Because the field starts at 0,
            // setting 0 at first returns early and leaves 0.
            set 
            {
                if (value == _LocateTimeout)
                    return;

                uint locatetimeout = value;
                if (locatetimeout > 60) locatetimeout = 60;
                if (locatetimeout < 1) locatetimeout = 1;
                if (IsValidLocateTimeout(locatetimeout))
                {
                    _LocateTimeout = locatetimeout;
                    OnPropertyChanged("LocateTimeout");
                }
            }
        }

        /// <summary>
        /// Values clamped by the setter always pass. For a direct caller, 0 and 61 fail, and every
        /// value from 1 to 60 passes.
        /// </summary>
        protected static bool IsValidLocateTimeout(uint locatetimeout)
        {
            bool isvalid = true;
            if (locatetimeout < 1 || locatetimeout > 60)
                isvalid = false;
            else if (((locatetimeout - 1) % 1) != 0 && locatetimeout != 60)
                isvalid = false;
            return isvalid;
        }		
        #region IDisposable Support
        /// <summary>
        /// Follows the usual dispose pattern. Dispose(bool) has no body, so disposing releases
        /// nothing held by this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion		
    }
}
