/*
 * Holds a device's configuration as a tree of child objects and runs operations across those
 * children. Some children are single objects and some are arrays. ClearExtraNodes empties the
 * unknown nodes and attributes stored on this object and on its listed children. The static
 * IsValid* predicates test one field value against a length limit or a numeric range and step. The
 * *Equals methods compare a child or child array with another one element by element. The
 * Set*Array methods rebuild whole child arrays with fresh default instances. GetObjectFromChild
 * and GetRoomObjectFromChild search the children in a fixed order and return the first non-null
 * match. The last part forwards VoIP members to the ZalviroVoipProps child.
 */
using System;
using System.Runtime.Serialization;

namespace WeldeNor
{
    public partial class CZalviroDeviceProps : CBaseObject, System.ComponentModel.INotifyPropertyChanged, IDeviceProps, IBaseDeviceProps, IPlinkDeviceProps, IDeviceNameProps, IGeneralDeviceProps, WeldeNor.Interfaces.IHaveVoipProps, ISupportCamera
    {
	#region 	--- Operations ---

        /// <summary>
        /// Clears this object's own unknown nodes and attributes first, then each listed child by
        /// fixed index. The indices assume Fader, OutputProcBlocks, ZalviroProcBlocks,
        /// BMA360SpeakerOutput and VoiceLift hold at least four entries, EthernetValues and
        /// AECBlocks at least two, and VirtualReferences at least twelve. A shorter array throws
        /// IndexOutOfRangeException partway through, leaving the children before it already
        /// cleared. A null child or element throws NullReferenceException the same way.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            // Array children are addressed element by element rather than in a loop, so an entry
            // past the highest index written here is not cleared by this method.
            Fader[0].ClearExtraNodes();
            Fader[1].ClearExtraNodes();
            Fader[2].ClearExtraNodes();
            Fader[3].ClearExtraNodes();
            EthernetValues[0].ClearExtraNodes();
            EthernetValues[1].ClearExtraNodes();
            LocationID.ClearExtraNodes();
            AECBlocks[0].ClearExtraNodes();
            AECBlocks[1].ClearExtraNodes();
            OutputProcBlocks[0].ClearExtraNodes();
            OutputProcBlocks[1].ClearExtraNodes();
            OutputProcBlocks[2].ClearExtraNodes();
            OutputProcBlocks[3].ClearExtraNodes();
            ZalviroProcBlocks[0].ClearExtraNodes();
            ZalviroProcBlocks[1].ClearExtraNodes();
            ZalviroProcBlocks[2].ClearExtraNodes();
            ZalviroProcBlocks[3].ClearExtraNodes();
            ZalviroDanteProps.ClearExtraNodes();
            ZalviroVoipProps.ClearExtraNodes();
            // VirtualReferences is cleared at indices 0 to 11, twelve calls in all; index 11 is
            // the last one reached.
            VirtualReferences[0].ClearExtraNodes();
            VirtualReferences[1].ClearExtraNodes();
            VirtualReferences[2].ClearExtraNodes();
            VirtualReferences[3].ClearExtraNodes();
            VirtualReferences[4].ClearExtraNodes();
            VirtualReferences[5].ClearExtraNodes();
            VirtualReferences[6].ClearExtraNodes();
            VirtualReferences[7].ClearExtraNodes();
            VirtualReferences[8].ClearExtraNodes();
            VirtualReferences[9].ClearExtraNodes();
            VirtualReferences[10].ClearExtraNodes();
            VirtualReferences[11].ClearExtraNodes();
            // BMA360Microphone, ZalviroDanteProps, ZalviroVoipProps, LocationID, SignalGenerator
            // and CameraProps are single children and must be non-null when this runs.
            BMA360Microphone.ClearExtraNodes();
            BMA360SpeakerOutput[0].ClearExtraNodes();
            BMA360SpeakerOutput[1].ClearExtraNodes();
            BMA360SpeakerOutput[2].ClearExtraNodes();
            BMA360SpeakerOutput[3].ClearExtraNodes();
            VoiceLift[0].ClearExtraNodes();
            VoiceLift[1].ClearExtraNodes();
            VoiceLift[2].ClearExtraNodes();
            VoiceLift[3].ClearExtraNodes();
            SignalGenerator.ClearExtraNodes();
            CameraProps.ClearExtraNodes();
        }

        /// <summary>
        /// Returns false for null or for a string longer than 64 characters, and true otherwise,
        /// including for the empty string. Example: a 64-character name gives true, a 65-character
        /// name gives false. Only the length is tested, not which characters appear.
        /// </summary>
        protected static Boolean IsValidName(String name)
        {
            Boolean result = true;
            if ((name == null)
                    || (((UInt64)name.Length) < 0)
                    || (((UInt64)name.Length) > 64))
            {
                result = false;
            }

            return result;
        }
        
        /// <summary>
        /// Accepts any non-null serial number of at most 20 characters, empty included. Example: a
        /// 21-character value returns false. The content is not inspected.
        /// </summary>
        protected static Boolean IsValidSerialNumber(String serialnumber)
        {
            Boolean result = true;
            if ((serialnumber == null)
                    || (((UInt64)serialnumber.Length) < 0)
                    || (((UInt64)serialnumber.Length) > 20))
            {
                result = false;
            }

            return result;
        }
        
        /// <summary>
        /// Checks length only: any non-null string of up to 20 characters passes, whatever its
        /// characters or separators, and null or 21 characters fails.
        /// </summary>
        protected static Boolean IsValidMacAddress(String macaddress)
        {
            Boolean result = true;
            if ((macaddress == null)
                    || (((UInt64)macaddress.Length) < 0)
                    || (((UInt64)macaddress.Length) > 20))
            {
                result = false;
            }

            return result;
        }
        
        /// <summary>
        /// The bounds span the whole UInt32 type, so every value from 0 through 4294967295 yields
        /// true.
        /// </summary>
        protected static Boolean IsValidObjectID(UInt32 objectid)
        {
            Boolean result = true;
            if ((objectid < 0)
                    || (objectid > 4294967295))
            {
                result = false;
            }
            else if ((objectid % 1) != 0 && (objectid != 4294967295))
            {
                result = false;
            }

            return result;
        }
        
        /// <summary>
        /// Accepts any non-null version string of 0 to 20 characters. The text is not parsed, so
        /// any characters pass within that length.
        /// </summary>
        protected static Boolean IsValidVersion(String version)
        {
            Boolean result = true;
            if ((version == null)
                    || (((UInt64)version.Length) < 0)
                    || (((UInt64)version.Length) > 20))
            {
                result = false;
            }

            return result;
        }
        
        /// <summary>
        /// As in IsValidObjectID, every UInt32 value from 0 through 4294967295 yields true.
        /// </summary>
        protected static Boolean IsValidDID(UInt32 did)
        {
            Boolean result = true;
            if ((did < 0)
                    || (did > 4294967295))
            {
                result = false;
            }
            else if ((did % 1) != 0 && (did != 4294967295))
            {
                result = false;
            }

            return result;
        }
        
        /// <summary>
        /// Either Boolean value yields true.
        /// </summary>
        protected static Boolean IsValidHasBluetoothExpander(Boolean hasbluetoothexpander)
        {
            Boolean result = true;
            if ((hasbluetoothexpander != false))
            {
                if ((hasbluetoothexpander != true))
                {
                    result = false;
                }
            }

            return result;
        }
        
        /// <summary>
        /// Accepts whole values from 1 to 60 inclusive. Example: 0 and 61 return false, while 1, 30
        /// and 60 return true.
        /// </summary>
        protected static Boolean IsValidLocateTimeout(UInt32 locatetimeout)
        {
            Boolean result = true;
            if ((locatetimeout < 1)
                    || (locatetimeout > 60))
            {
                result = false;
            }
            else if (((locatetimeout - 1) % 1) != 0 && (locatetimeout != 60))
            {
                result = false;
            }

            return result;
        }
        
        /// <summary>
        /// Accepts any non-null string of at most 250 characters. The temperature is held as text,
        /// so no numeric range is checked.
        /// </summary>
        protected static Boolean IsValidCpuTemp(String cputemp)
        {
            Boolean result = true;
            if ((cputemp == null)
                    || (((UInt64)cputemp.Length) < 0)
                    || (((UInt64)cputemp.Length) > 250))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Accepts any non-null string of at most 255 characters, one more than the 250 allowed for
        /// the temperature strings.
        /// </summary>
        protected static Boolean IsValidFanSpeed(String fanspeed)
        {
            Boolean result = true;
            if ((fanspeed == null)
                    || (((UInt64)fanspeed.Length) < 0)
                    || (((UInt64)fanspeed.Length) > 255))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Either Boolean value yields true.
        /// </summary>
        protected static Boolean IsValidTelnetEnable(Boolean telnetenable)
        {
            Boolean result = true;
            if ((telnetenable != false))
            {
                if ((telnetenable != true))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Either Boolean value yields true.
        /// </summary>
        protected static Boolean IsValidSSHEnable(Boolean sshenable)
        {
            Boolean result = true;
            if ((sshenable != false))
            {
                if ((sshenable != true))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// The bounds cover the whole UInt16 range, so every port from 0 through 65535 yields true,
        /// including 0.
        /// </summary>
        protected static Boolean IsValidDanteCustEvtListenPort(UInt16 dantecustevtlistenport)
        {
            Boolean result = true;
            if ((dantecustevtlistenport < 0)
                    || (dantecustevtlistenport > 65535))
            {
                result = false;
            }
            else if ((dantecustevtlistenport % 1) != 0 && (dantecustevtlistenport != 65535))
            {
                result = false;
            }

            return result;
        }
        
        /// <summary>
        /// Same rule as the listen port: every UInt16 value, 0 through 65535, yields true.
        /// </summary>
        protected static Boolean IsValidDanteCustEvtDestinationPort(UInt16 dantecustevtdestinationport)
        {
            Boolean result = true;
            if ((dantecustevtdestinationport < 0)
                    || (dantecustevtdestinationport > 65535))
            {
                result = false;
            }
            else if ((dantecustevtdestinationport % 1) != 0 && (dantecustevtdestinationport != 65535))
            {
                result = false;
            }

            return result;
        }
        
        /// <summary>
        /// Checks length only, at most 20 characters and non-null. The text is not parsed as an IP
        /// address, so a non-multicast or malformed address within that length passes.
        /// </summary>
        protected static Boolean IsValidDanteCustEvtMulticastIPAddress(String dantecustevtmulticastipaddress)
        {
            Boolean result = true;
            if ((dantecustevtmulticastipaddress == null)
                    || (((UInt64)dantecustevtmulticastipaddress.Length) < 0)
                    || (((UInt64)dantecustevtmulticastipaddress.Length) > 20))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Accepts any non-null string of at most 250 characters, the same limit as IsValidCpuTemp.
        /// </summary>
        protected static Boolean IsValidPowerSupplyTemp(String powersupplytemp)
        {
            Boolean result = true;
            if ((powersupplytemp == null)
                    || (((UInt64)powersupplytemp.Length) < 0)
                    || (((UInt64)powersupplytemp.Length) > 250))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Accepts whole values from 0 to 5 inclusive. Example: 5 returns true and 6 returns false.
        /// </summary>
        protected static Boolean IsValidVoipSetupType(UInt32 voipsetuptype)
        {
            Boolean result = true;
            if ((voipsetuptype < 0)
                    || (voipsetuptype > 5))
            {
                result = false;
            }
            else if ((voipsetuptype % 1) != 0 && (voipsetuptype != 5))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Accepts lengths from 5 to 100 that have at most two decimal places. Each test works on
        /// roomlength × 1000, rounded to an Int64 by Convert.ToInt64, so 12.3456 becomes 12346 and
        /// then fails the step test. If roomlength × 1000 leaves the Decimal or Int64 range, the
        /// method throws OverflowException instead of returning false.
        /// </summary>
        protected static Boolean IsValidRoomLength(Decimal roomlength)
        {
            Boolean result = true;
            // The bounds are scaled the same way: 5000000 × 0.001 = 5000 and 100000000 × 0.001 =
            // 100000. So roomlength × 1000 must lie in 5000..100000. Example: 4.999 gives 4999 and
            // returns false; 100 gives 100000 and is in range.
            if (((Convert.ToInt64(roomlength * 1000)) < (Convert.ToInt64(((Int64)5000000) * 0.001M)))
                    || ((Convert.ToInt64(roomlength * 1000)) > (Convert.ToInt64(((Int64)100000000) * 0.001M))))
            {
                result = false;
            }
            else if ((Convert.ToInt64(roomlength * 1000)) % (Convert.ToInt64(10000 * 0.001M)) != 0 && (roomlength != (100000 * 0.001M)))
            {
                // Reached when the thousandths value is not a multiple of 10 (10000 × 0.001). That
                // happens when the length has a nonzero third decimal place. Example: 12.345 gives
                // 12345, and 12345 % 10 = 5, so false; 12.34 gives 12340, a multiple of 10, so
                // true.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Same rule as IsValidRoomLength: 5 to 100 with at most two decimal places, checked on the
        /// value times 1000. Example: 7.5 gives 7500, and 7500 % 10 = 0, so true. 0 gives 0, below
        /// 5000, so false.
        /// </summary>
        protected static Boolean IsValidRoomWidth(Decimal roomwidth)
        {
            Boolean result = true;
            if (((Convert.ToInt64(roomwidth * 1000)) < (Convert.ToInt64(((Int64)5000000) * 0.001M)))
                    || ((Convert.ToInt64(roomwidth * 1000)) > (Convert.ToInt64(((Int64)100000000) * 0.001M))))
            {
                result = false;
            }
            else if ((Convert.ToInt64(roomwidth * 1000)) % (Convert.ToInt64(10000 * 0.001M)) != 0 && (roomwidth != (100000 * 0.001M)))
            {
                result = false;
            }

            return result;
        }
        
        /// <summary>
        /// A Byte holds only 0 to 255, which is exactly the accepted range, so every value yields
        /// true.
        /// </summary>
        protected static Boolean IsValidPoeStatus(Byte poestatus)
        {
            Boolean result = true;
            if ((poestatus < 0)
                    || (poestatus > 255))
            {
                result = false;
            }
            else if ((poestatus % 1) != 0 && (poestatus != 255))
            {
                result = false;
            }

            return result;
        }
        
        /// <summary>
        /// Either Boolean value yields true.
        /// </summary>
        protected static Boolean IsValidUsingTvForSpeakers(Boolean usingtvforspeakers)
        {
            Boolean result = true;
            if ((usingtvforspeakers != false))
            {
                if ((usingtvforspeakers != true))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Accepts any non-null string of at most 15 characters, the tightest string limit here.
        /// Example: a 16-character host name returns false. Characters are not checked against
        /// host-name rules.
        /// </summary>
        protected static Boolean IsValidHostName(String hostname)
        {
            Boolean result = true;
            if ((hostname == null)
                    || (((UInt64)hostname.Length) < 0)
                    || (((UInt64)hostname.Length) > 15))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Replaces _AnalogDeviceProps with a new array of _AnalogDevicePropsCount freshly
        /// constructed elements. Whatever the field held before is dropped, and settings in the old
        /// elements are not carried over. A count of zero gives an empty array.
        /// </summary>
        private void SetAnalogDevicePropsArray()
        {
	            _AnalogDeviceProps = new CAnalogDeviceProps[_AnalogDevicePropsCount];
	            for (int i = 0; i < _AnalogDevicePropsCount; ++i)
	            {
	                // Filling every slot matters. AnalogDevicePropsEquals, GetObjectFromChild and
	                // GetRoomObjectFromChild call a method on each element and would throw
	                // NullReferenceException on an empty slot.
	                _AnalogDeviceProps[i] = new CAnalogDeviceProps();
	            }
        }
        
        /// <summary>
        /// Rebuilds _HDMIDeviceProps the same way: _HDMIDevicePropsCount new default elements,
        /// discarding the previous array and its contents.
        /// </summary>
        private void SetHDMIDevicePropsArray()
        {
	            _HDMIDeviceProps = new CHDMIDeviceProps[_HDMIDevicePropsCount];
	            for (int i = 0; i < _HDMIDevicePropsCount; ++i)
	            {
	                _HDMIDeviceProps[i] = new CHDMIDeviceProps();
	            }
        }

        /// <summary>
        /// Rebuilds _D20DeviceProps with _D20DevicePropsCount new default elements. Every slot is
        /// filled so the lookup and comparison loops can call into each one.
        /// </summary>
        private void SetD20DevicePropsArray()
        {
            _D20DeviceProps = new CD20DeviceProps[_D20DevicePropsCount];
            for (int i = 0; i < _D20DevicePropsCount; ++i)
            {
                _D20DeviceProps[i] = new CD20DeviceProps();
            }
        }

        /// <summary>
        /// Rebuilds _USBExpanderDeviceProps with _USBExpanderDevicePropsCount new default elements,
        /// replacing any earlier array.
        /// </summary>
        private void SetUSBExpanderDevicePropsArray()
        {
            _USBExpanderDeviceProps = new CUSBExpanderDeviceProps[_USBExpanderDevicePropsCount];
            for (int i = 0; i < _USBExpanderDevicePropsCount; ++i)
            {
                _USBExpanderDeviceProps[i] = new CUSBExpanderDeviceProps();
            }
        }

        /// <summary>
        /// Rebuilds _BluetoothDeviceProps with _BluetoothDevicePropsCount new default elements,
        /// replacing any earlier array.
        /// </summary>
        private void SetBluetoothDevicePropsArray()
        {
            _BluetoothDeviceProps = new CBluetoothDeviceProps[_BluetoothDevicePropsCount];
            for (int i = 0; i < _BluetoothDevicePropsCount; ++i)
            {
                _BluetoothDeviceProps[i] = new CBluetoothDeviceProps();
            }
        }
        
        /// <summary>
        /// Rebuilds _BMA360DeviceProps with _BMA360DevicePropsCount new default elements, replacing
        /// any earlier array.
        /// </summary>
        private void SetBMA360DevicePropsArray()
        {
            _BMA360DeviceProps = new CBMA360DeviceProps[_BMA360DevicePropsCount];
            for (int i = 0; i < _BMA360DevicePropsCount; ++i)
            {
                _BMA360DeviceProps[i] = new CBMA360DeviceProps();
            }
        }
        
        /// <summary>
        /// Returns false when other is null or its length differs from Fader. Otherwise it compares
        /// the pairs in index order and stops at the first mismatch. Two empty arrays return true,
        /// since result starts true and the loop never runs. Example: [a, b] against [a, c] gives
        /// true for the first pair and false for the second, so false. A null Fader array or
        /// element on this side throws NullReferenceException.
        /// </summary>
        public Boolean FaderEquals(CFader[] other)
        {
	            Boolean result = true;
	            if ((other == null) || (Fader.Length != other.Length))
	            {
	                return false;
	            }
	            for (int i = 0; i < other.Length; ++i)
	            {
	                // The cast to Object selects the Equals(Object) overload for each pair, even
	                // if the element type also has a typed Equals.
	                result = Fader[i].Equals((Object)other[i]);
	                if (result == false)
	                {
	                    break;
	                }
	            }
	            return result;
        }
        
        /// <summary>
        /// Same pattern as FaderEquals. A null other or a different length gives false, empty
        /// against empty gives true, and the first unequal pair ends the loop with false.
        /// </summary>
        public Boolean EthernetValuesEquals(CEthernetValues[] other)
        {
	            Boolean result = true;
	            if ((other == null) || (EthernetValues.Length != other.Length))
	            {
	                return false;
	            }
	            for (int i = 0; i < other.Length; ++i)
	            {
	                result = EthernetValues[i].Equals((Object)other[i]);
	                if (result == false)
	                {
	                    break;
	                }
	            }
	            return result;
        }
        
        /// <summary>
        /// The result comes entirely from LocationID.Equals(Object). A null LocationID on this side
        /// throws NullReferenceException, and how a null other is treated is left to that override.
        /// </summary>
        public Boolean LocationIDEquals(CLocationID other)
        {
            Boolean result;
            result = LocationID.Equals((Object)other);

            return result;
        }
        
        /// <summary>
        /// Compares AnalogDeviceProps pairwise as FaderEquals does: null or length mismatch gives
        /// false, otherwise the result is the last comparison made, which is false only if some
        /// pair differs.
        /// </summary>
        public Boolean AnalogDevicePropsEquals(CAnalogDeviceProps[] other)
        {
	            Boolean result = true;
	            if ((other == null) || (AnalogDeviceProps.Length != other.Length))
	            {
	                return false;
	            }
	            for (int i = 0; i < other.Length; ++i)
	            {
	                result = AnalogDeviceProps[i].Equals((Object)other[i]);
	                if (result == false)
	                {
	                    break;
	                }
	            }
	            return result;
        }
        
        /// <summary>
        /// Pairwise comparison of HDMIDeviceProps with the same null, length and early-exit rules
        /// as FaderEquals.
        /// </summary>
        public Boolean HDMIDevicePropsEquals(CHDMIDeviceProps[] other)
        {
	            Boolean result = true;
	            if ((other == null) || (HDMIDeviceProps.Length != other.Length))
	            {
	                return false;
	            }
	            for (int i = 0; i < other.Length; ++i)
	            {
	                result = HDMIDeviceProps[i].Equals((Object)other[i]);
	                if (result == false)
	                {
	                    break;
	                }
	            }
	            return result;
        }
        
        /// <summary>
        /// Pairwise comparison of AECBlocks. Order matters, so the same blocks in a different order
        /// compare unequal unless each pair still matches.
        /// </summary>
        public Boolean AECBlocksEquals(CAECBlock[] other)
        {
	            Boolean result = true;
	            if ((other == null) || (AECBlocks.Length != other.Length))
	            {
	                return false;
	            }
	            for (int i = 0; i < other.Length; ++i)
	            {
	                result = AECBlocks[i].Equals((Object)other[i]);
	                if (result == false)
	                {
	                    break;
	                }
	            }
	            return result;
        }
        
        /// <summary>
        /// Pairwise comparison of OutputProcBlocks, index by index, stopping at the first pair
        /// whose Equals returns false.
        /// </summary>
        public Boolean OutputProcBlocksEquals(COutputProcBlock[] other)
        {
	            Boolean result = true;
	            if ((other == null) || (OutputProcBlocks.Length != other.Length))
	            {
	                return false;
	            }
	            for (int i = 0; i < other.Length; ++i)
	            {
	                result = OutputProcBlocks[i].Equals((Object)other[i]);
	                if (result == false)
	                {
	                    break;
	                }
	            }
	            return result;
        }

        /// <summary>
        /// Pairwise comparison of ZalviroProcBlocks. A null other returns false before any element
        /// is touched.
        /// </summary>
        public Boolean ZalviroProcBlocksEquals(CZalviroProcBlock[] other)
        {
            Boolean result = true;
            if ((other == null) || (ZalviroProcBlocks.Length != other.Length))
            {
                return false;
            }
            for (int i = 0; i < other.Length; ++i)
            {
                result = ZalviroProcBlocks[i].Equals((Object)other[i]);
                if (result == false)
                {
                    break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Delegates to the child's Equals. A null ZalviroDanteProps on this side throws.
        /// </summary>
        public Boolean ZalviroDantePropsEquals(CZalviroDanteProps other)
        {
            Boolean result;
            result = ZalviroDanteProps.Equals((Object)other);

            return result;
        }
        
        /// <summary>
        /// Delegates to the child's Equals. A null ZalviroVoipProps on this side throws.
        /// </summary>
        public Boolean ZalviroVoipPropsEquals(CZalviroVoipProps other)
        {
            Boolean result;
            result = ZalviroVoipProps.Equals((Object)other);

            return result;
        }
        
        /// <summary>
        /// Pairwise comparison of VirtualReferences, index for index. Example: if the arrays match
        /// at indices 0 to 10 but differ at 11, the loop runs all twelve pairs and returns false.
        /// </summary>
        public Boolean VirtualReferencesEquals(CVirtualReference[] other)
        {
	            Boolean result = true;
	            if ((other == null) || (VirtualReferences.Length != other.Length))
	            {
	                return false;
	            }
	            for (int i = 0; i < other.Length; ++i)
	            {
	                result = VirtualReferences[i].Equals((Object)other[i]);
	                if (result == false)
	                {
	                    break;
	                }
	            }
	            return result;
        }

        /// <summary>
        /// Pairwise comparison of D20DeviceProps with the same null, length and early-exit rules as
        /// FaderEquals.
        /// </summary>
        public Boolean D20DevicePropsEquals(CD20DeviceProps[] other)
        {
            Boolean result = true;
            if ((other == null) || (D20DeviceProps.Length != other.Length))
            {
                return false;
            }
            for (int i = 0; i < other.Length; ++i)
            {
                result = D20DeviceProps[i].Equals((Object)other[i]);
                if (result == false)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Pairwise comparison of USBExpanderDeviceProps. An empty array on both sides compares
        /// equal.
        /// </summary>
        public Boolean USBExpanderDevicePropsEquals(CUSBExpanderDeviceProps[] other)
        {
            Boolean result = true;
            if ((other == null) || (USBExpanderDeviceProps.Length != other.Length))
            {
                return false;
            }
            for (int i = 0; i < other.Length; ++i)
            {
                result = USBExpanderDeviceProps[i].Equals((Object)other[i]);
                if (result == false)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Pairwise comparison of BluetoothDeviceProps with the same rules as FaderEquals.
        /// </summary>
        public Boolean BluetoothDevicePropsEquals(CBluetoothDeviceProps[] other)
        {
            Boolean result = true;
            if ((other == null) || (BluetoothDeviceProps.Length != other.Length))
            {
                return false;
            }
            for (int i = 0; i < other.Length; ++i)
            {
                result = BluetoothDeviceProps[i].Equals((Object)other[i]);
                if (result == false)
                {
                    break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Delegates to BMA360Microphone.Equals(Object). A null BMA360Microphone on this side
        /// throws NullReferenceException.
        /// </summary>
        public Boolean BMA360MicrophoneEquals(CBMA360Microphone other)
        {
            Boolean result;
            result = BMA360Microphone.Equals((Object)other);

            return result;
        }
        
        /// <summary>
        /// Pairwise comparison of BMA360DeviceProps with the same rules as FaderEquals.
        /// </summary>
        public Boolean BMA360DevicePropsEquals(CBMA360DeviceProps[] other)
        {
	            Boolean result = true;
	            if ((other == null) || (BMA360DeviceProps.Length != other.Length))
	            {
	                return false;
	            }
	            for (int i = 0; i < other.Length; ++i)
	            {
	                result = BMA360DeviceProps[i].Equals((Object)other[i]);
	                if (result == false)
	                {
	                    break;
	                }
	            }
	            return result;
        }
        
        /// <summary>
        /// Pairwise comparison of BMA360SpeakerOutput with the same rules as FaderEquals.
        /// </summary>
        public Boolean BMA360SpeakerOutputEquals(CBMA360SpeakerOutput[] other)
        {
	            Boolean result = true;
	            if ((other == null) || (BMA360SpeakerOutput.Length != other.Length))
	            {
	                return false;
	            }
	            for (int i = 0; i < other.Length; ++i)
	            {
	                result = BMA360SpeakerOutput[i].Equals((Object)other[i]);
	                if (result == false)
	                {
	                    break;
	                }
	            }
	            return result;
        }
        
        /// <summary>
        /// Pairwise comparison of VoiceLift with the same rules as FaderEquals.
        /// </summary>
        public Boolean VoiceLiftEquals(CVoiceLift[] other)
        {
	            Boolean result = true;
	            if ((other == null) || (VoiceLift.Length != other.Length))
	            {
	                return false;
	            }
	            for (int i = 0; i < other.Length; ++i)
	            {
	                result = VoiceLift[i].Equals((Object)other[i]);
	                if (result == false)
	                {
	                    break;
	                }
	            }
	            return result;
        }
        
        /// <summary>
        /// Delegates to SignalGenerator.Equals(Object), so a null SignalGenerator on this side
        /// throws NullReferenceException.
        /// </summary>
        public Boolean SignalGeneratorEquals(CSignalGenerator other)
        {
            Boolean result;
            result = SignalGenerator.Equals((Object)other);

            return result;
        }

        /// <summary>
        /// Delegates to CameraProps.Equals(Object), so a null CameraProps on this side throws
        /// NullReferenceException.
        /// </summary>
        public Boolean CameraPropsEquals(CCameraProps other)
        {
            Boolean result;
            result = CameraProps.Equals((Object)other);

            return result;
        }

        /// <summary>
        /// Asks each child in a fixed order for the object at locationid and returns the first
        /// non-null answer, or null if none matches. The order is Fader, EthernetValues,
        /// AnalogDeviceProps, HDMIDeviceProps, AECBlocks, OutputProcBlocks, ZalviroProcBlocks,
        /// ZalviroDanteProps, ZalviroVoipProps, VirtualReferences, D20, USB expander, Bluetooth,
        /// BMA360Microphone, BMA360DeviceProps, BMA360SpeakerOutput, VoiceLift, SignalGenerator,
        /// CameraProps. If two children could answer the same id, the earlier one wins, so
        /// reordering the blocks changes the result.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject result = null;
            if (result == null)
            {
                // Each array loop breaks at its first hit. Every later block then sees a non-null
                // result and is skipped, so no further children are asked.
                for (int i = 0; i < _Fader.Length; ++i)
                {
                    result = Fader[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _EthernetValues.Length; ++i)
                {
                    result = EthernetValues[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _AnalogDeviceProps.Length; ++i)
                {
                    result = AnalogDeviceProps[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _HDMIDeviceProps.Length; ++i)
                {
                    result = HDMIDeviceProps[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _AECBlocks.Length; ++i)
                {
                    result = AECBlocks[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _OutputProcBlocks.Length; ++i)
                {
                    result = OutputProcBlocks[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _ZalviroProcBlocks.Length; ++i)
                {
                    result = ZalviroProcBlocks[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                // Single children are called directly with no null test, so a null
                // ZalviroDanteProps, ZalviroVoipProps, BMA360Microphone, SignalGenerator or
                // CameraProps throws NullReferenceException once the search reaches it.
                result = ZalviroDanteProps.GetObject(locationid);
            }
            if (result == null)
            {
                result = ZalviroVoipProps.GetObject(locationid);
            }
            if (result == null)
            {
                for (int i = 0; i < _VirtualReferences.Length; ++i)
                {
                    result = VirtualReferences[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _D20DeviceProps.Length; ++i)
                {
                    result = D20DeviceProps[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _USBExpanderDeviceProps.Length; ++i)
                {
                    result = USBExpanderDeviceProps[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _BluetoothDeviceProps.Length; ++i)
                {
                    result = BluetoothDeviceProps[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                result = BMA360Microphone.GetObject(locationid);
            }
            if (result == null)
            {
                // The BMA360DeviceProps elements are reached only if BMA360Microphone returned
                // null. Between the two, the microphone takes precedence for a shared id.
                for (int i = 0; i < _BMA360DeviceProps.Length; ++i)
                {
                    result = BMA360DeviceProps[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _BMA360SpeakerOutput.Length; ++i)
                {
                    result = BMA360SpeakerOutput[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _VoiceLift.Length; ++i)
                {
                    result = VoiceLift[i].GetObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                result = SignalGenerator.GetObject(locationid);
            }
            if (result == null)
            {
                // CameraProps is asked last, so it answers only when every earlier child returned
                // null.
                result = CameraProps.GetObject(locationid);
            }

            return result;
        }

        /// <summary>
        /// Same first-match search as GetObjectFromChild, but it calls GetRoomObject on each child
        /// and returns Object rather than CBaseObject. The order of children is the same, with
        /// LocationID also asked between EthernetValues and AnalogDeviceProps. It returns null when
        /// no child answers.
        /// </summary>
        protected override Object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            Object result = null;
            if (result == null)
            {
                for (int i = 0; i < _Fader.Length; ++i)
                {
                    result = Fader[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _EthernetValues.Length; ++i)
                {
                    result = EthernetValues[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                // LocationID is searched here as a single child, so a null LocationID throws
                // NullReferenceException once the search reaches it.
                result = LocationID.GetRoomObject(roomlocationid);
            }
            if (result == null)
            {
                for (int i = 0; i < _AnalogDeviceProps.Length; ++i)
                {
                    result = AnalogDeviceProps[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _HDMIDeviceProps.Length; ++i)
                {
                    result = HDMIDeviceProps[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _AECBlocks.Length; ++i)
                {
                    result = AECBlocks[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _OutputProcBlocks.Length; ++i)
                {
                    result = OutputProcBlocks[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _ZalviroProcBlocks.Length; ++i)
                {
                    result = ZalviroProcBlocks[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                // As in GetObjectFromChild, the Dante child is asked before the VoIP child, and
                // both must be non-null.
                result = ZalviroDanteProps.GetRoomObject(roomlocationid);
            }
            if (result == null)
            {
                result = ZalviroVoipProps.GetRoomObject(roomlocationid);
            }
            if (result == null)
            {
                for (int i = 0; i < _VirtualReferences.Length; ++i)
                {
                    result = VirtualReferences[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _D20DeviceProps.Length; ++i)
                {
                    result = D20DeviceProps[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _USBExpanderDeviceProps.Length; ++i)
                {
                    result = USBExpanderDeviceProps[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _BluetoothDeviceProps.Length; ++i)
                {
                    result = BluetoothDeviceProps[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                result = BMA360Microphone.GetRoomObject(roomlocationid);
            }
            if (result == null)
            {
                for (int i = 0; i < _BMA360DeviceProps.Length; ++i)
                {
                    result = BMA360DeviceProps[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _BMA360SpeakerOutput.Length; ++i)
                {
                    result = BMA360SpeakerOutput[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                for (int i = 0; i < _VoiceLift.Length; ++i)
                {
                    result = VoiceLift[i].GetRoomObject(roomlocationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result == null)
            {
                result = SignalGenerator.GetRoomObject(roomlocationid);
            }
            if (result == null)
            {
                // Last in the chain; its result, null or not, is what the method returns when
                // nothing earlier matched.
                result = CameraProps.GetRoomObject(roomlocationid);
            }

            return result;
        }

	#endregion 	// --- Operations ---

    #region      --- Constructors ---
    #endregion // --- Constructors ---
    }
  // end class CZalviroDeviceProps

  // Start of user code CZalviroDeviceProps exit point

    public partial class CZalviroDeviceProps
    {
        /// <summary>
        /// Empty body; calling it changes no state.
        /// </summary>
        public void ExtInitializer() { }
        /// <summary>
        /// IsRequired = true means a data contract serializer treats a missing PLinkOrder element
        /// as an error when reading this type.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Byte PLinkOrder { get; set; }

        /// <summary>
        /// These pass-through properties read and write ZalviroVoipProps directly, with no copy, so a
        /// value set here is the one held by the VoIP child. If ZalviroVoipProps is null, both get
        /// and set throw NullReferenceException.
        /// </summary>
        public CVoipTransmit[] VoipTransmits
        {
            get { return ZalviroVoipProps.VoipTransmits; }
            set { ZalviroVoipProps.VoipTransmits = value; }
        }
        public CVoipReceive[] VoipReceives
        {
            get { return ZalviroVoipProps.VoipReceives; }
            set { ZalviroVoipProps.VoipReceives = value; }
        }
        public CVoipDevice VoipDevice
        {
            get { return ZalviroVoipProps.VoipDevice; }
            set { ZalviroVoipProps.VoipDevice = value; }
        }
        public CVoipPhone[] VoipPhones
        {
            get { return ZalviroVoipProps.VoipPhones; }
            set { ZalviroVoipProps.VoipPhones = value; }
        }
        /// <summary>
        /// Reads and writes the VoIP child's LocationID. This is not this device's own LocationID,
        /// the one used by ClearExtraNodes and GetRoomObjectFromChild.
        /// </summary>
        public CLocationID VoipPropsLocationID
        {
            get { return ZalviroVoipProps.LocationID; }
            set { ZalviroVoipProps.LocationID = value; }
        }
    }

  // End of user code
}
