/*
 * Provides fixed metadata for eight device settings and implements four whole-object operations:
 * reset to defaults, copy from another instance, deep comparison and a validity check. Each
 * setting's metadata is a group of constant getters: limits, default, step, precision, read-only
 * flag, array count, description text and numeric property ID. SetDefaultValues, SetValues and
 * Equals all handle the base class first. They then work through the same order of scalar fields,
 * fixed-size child slots and variable-length child arrays. Fixed slots are updated in place, while
 * variable-length arrays are replaced with new arrays. A new field needs a matching line in each
 * of these methods to keep them in step.
 */
using WeldeNor.Interfaces;
using System;
using System.ComponentModel;

namespace WeldeNor
{
    public partial class CZalviroDeviceProps : CBaseObject, INotifyPropertyChanged, IDeviceProps, IBaseDeviceProps, IPlinkDeviceProps, IDeviceNameProps, IGeneralDeviceProps, WeldeNor.Interfaces.IHaveVoipProps, ISupportCamera
    {

        /// <summary>
        /// Metadata getters for DanteCustEvtMulticastIPAddress; each returns a constant and holds
        /// no state. This group has no Max getter. Its Min is a uint, while its Default is a
        /// string, matching the string field that SetDefaultValues assigns.
        /// </summary>
        public static uint DanteCustEvtMulticastIPAddressMin
        {
            get { return 0; }
        }

        /// <summary>
        /// An empty string, the same value SetDefaultValues assigns to the field at reset.
        /// </summary>
        public static string DanteCustEvtMulticastIPAddressDefault
        {
            get { return ""; }
        }

        public static uint DanteCustEvtMulticastIPAddressIncrement
        {
            get { return 1; }
        }

        public static byte DanteCustEvtMulticastIPAddressPrecision
        {
            get { return 1; }
        }

        public static bool DanteCustEvtMulticastIPAddressReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// ArrayCount is 0 in each of the eight groups in this file.
        /// </summary>
        public static uint DanteCustEvtMulticastIPAddressArrayCount
        {
            get { return 0; }
        }

        public static string DanteCustEvtMulticastIPAddressDescription
        {
            // Text that goes with the property; it gives a dotted-quad example of the expected
            // format.
            get { return @"The format will be 192.169.0.101."; }
        }

        /// <summary>
        /// Numeric identifier of this property. The eight groups here use distinct IDs (337, 342,
        /// 511, 545, 544, 546, 547, 559), so a new group should take one not already in that set.
        /// </summary>
        public static uint DanteCustEvtMulticastIPAddressPropertyID
        {
            get { return 337; }
        }
        /// <summary>
        /// PowerSupplyTemp metadata: the limits 0 to 250 in steps of 1 are typed uint, while the
        /// Default, like the field reset in SetDefaultValues, is a string.
        /// </summary>
        public static uint PowerSupplyTempMax
        {
            get { return 250; }
        }

        public static uint PowerSupplyTempMin
        {
            get { return 0; }
        }

        public static string PowerSupplyTempDefault
        {
            get { return ""; }
        }

        public static uint PowerSupplyTempIncrement
        {
            get { return 1; }
        }

        public static byte PowerSupplyTempPrecision
        {
            get { return 1; }
        }

        public static bool PowerSupplyTempReadOnly
        {
            get { return false; }
        }

        public static uint PowerSupplyTempArrayCount
        {
            get { return 0; }
        }

        public static string PowerSupplyTempDescription
        {
            get { return @"BoxTemp will state the temperature of a device."; }
        }

        public static uint PowerSupplyTempPropertyID
        {
            get { return 342; }
        }
        /// <summary>
        /// VoipSetupType metadata: an integer range of 0 to 5 with step 1 and default 0.
        /// SetDefaultValues assigns the same 0.
        /// </summary>
        public static uint VoipSetupTypeMax
        {
            get { return 5; }
        }

        public static uint VoipSetupTypeMin
        {
            get { return 0; }
        }

        public static uint VoipSetupTypeDefault
        {
            get { return 0; }
        }

        public static uint VoipSetupTypeIncrement
        {
            get { return 1; }
        }

        public static byte VoipSetupTypePrecision
        {
            get { return 1; }
        }

        public static bool VoipSetupTypeReadOnly
        {
            get { return false; }
        }

        public static uint VoipSetupTypeArrayCount
        {
            get { return 0; }
        }

        public static string VoipSetupTypeDescription
        {
            get { return @"Type of voip device (0=SIP, 1=Skype)"; }
        }

        public static uint VoipSetupTypePropertyID
        {
            get { return 511; }
        }
        /// <summary>
        /// RoomLength metadata uses decimal limits: 5.000 to 100.000 with a 0.010 step and a
        /// default of 15, the same 15M that SetDefaultValues assigns. Ten steps up from Min, for
        /// example, give 5.000 + 10 × 0.010 = 5.100.
        /// </summary>
        public static decimal RoomLengthMax
        {
            get { return 100.000M; }
        }

        public static decimal RoomLengthMin
        {
            get { return 5.000M; }
        }

        public static decimal RoomLengthDefault
        {
            get { return 15M; }
        }

        public static decimal RoomLengthIncrement
        {
            get { return 0.010M; }
        }

        public static byte RoomLengthPrecision
        {
            get { return 1; }
        }

        public static bool RoomLengthReadOnly
        {
            get { return false; }
        }

        public static uint RoomLengthArrayCount
        {
            get { return 0; }
        }

        public static string RoomLengthDescription
        {
            get { return @"RoomLength is used to help determine the pattern and size of a for beam configurations."; }
        }

        /// <summary>
        /// RoomLength's ID 545 is higher than RoomWidth's 544 even though RoomLength is declared
        /// first, so IDs do not follow declaration order here.
        /// </summary>
        public static uint RoomLengthPropertyID
        {
            get { return 545; }
        }

        /// <summary>
        /// RoomWidth has exactly the same limits, default, step, precision and flags as RoomLength;
        /// only its description and ID differ.
        /// </summary>
        public static decimal RoomWidthMax
        {
            get { return 100.000M; }
        }

        public static decimal RoomWidthMin
        {
            get { return 5.000M; }
        }

        public static decimal RoomWidthDefault
        {
            get { return 15M; }
        }

        public static decimal RoomWidthIncrement
        {
            get { return 0.010M; }
        }

        public static byte RoomWidthPrecision
        {
            get { return 1; }
        }

        public static bool RoomWidthReadOnly
        {
            get { return false; }
        }

        public static uint RoomWidthArrayCount
        {
            get { return 0; }
        }

        public static string RoomWidthDescription
        {
            get { return @"RoomWidth is used to help determine the pattern and size of a for beam configurations."; }
        }

        public static uint RoomWidthPropertyID
        {
            get { return 544; }
        }
        /// <summary>
        /// PoeStatus metadata is typed as byte. Max 255 equals byte.MaxValue, so the range 0 to 255
        /// covers every value the byte can hold.
        /// </summary>
        public static byte PoeStatusMax
        {
            get { return 255; }
        }

        public static byte PoeStatusMin
        {
            get { return 0; }
        }

        public static byte PoeStatusDefault
        {
            get { return 0; }
        }

        public static byte PoeStatusIncrement
        {
            get { return 1; }
        }

        public static byte PoeStatusPrecision
        {
            get { return 1; }
        }

        public static bool PoeStatusReadOnly
        {
            get { return false; }
        }

        public static uint PoeStatusArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// The description maps the stored codes 0 to 3 to PoE types.
        /// </summary>
        public static string PoeStatusDescription
        {
            get { return @"PoeStatus will indicate the type of PoE device being used. 0 = Offline, 1 = PoE, 2= PoE+, 3 = PoE++"; }
        }

        public static uint PoeStatusPropertyID
        {
            get { return 546; }
        }

        /// <summary>
        /// UsingTvForSpeakers is a bool setting, so its limits are expressed as bools: Max true,
        /// Min false, Default false. Increment is also given as a bool (true).
        /// </summary>
        public static bool UsingTvForSpeakersMax
        {
            get { return true; }
        }

        public static bool UsingTvForSpeakersMin
        {
            get { return false; }
        }

        public static bool UsingTvForSpeakersDefault
        {
            get { return false; }
        }

        public static bool UsingTvForSpeakersIncrement
        {
            get { return true; }
        }

        public static byte UsingTvForSpeakersPrecision
        {
            get { return 1; }
        }

        public static bool UsingTvForSpeakersReadOnly
        {
            get { return false; }
        }

        public static uint UsingTvForSpeakersArrayCount
        {
            get { return 0; }
        }

        public static string UsingTvForSpeakersDescription
        {
            get { return @"UsingTvForSpeakers is used as a flag in Easy Mode to indicate whether speakers are being used instead of other speakers"; }
        }

        public static uint UsingTvForSpeakersPropertyID
        {
            get { return 547; }
        }
        /// <summary>
        /// HostName metadata: Max 15 and Min 0 are uint values, while the setting itself is a
        /// string.
        /// </summary>
        public static uint HostNameMax
        {
            get { return 15; }
        }

        public static uint HostNameMin
        {
            get { return 0; }
        }

        public static string HostNameDefault
        {
            get { return "0"; }
        }

        public static uint HostNameIncrement
        {
            get { return 1; }
        }

        public static byte HostNamePrecision
        {
            get { return 1; }
        }

        public static bool HostNameReadOnly
        {
            get { return false; }
        }

        public static uint HostNameArrayCount
        {
            get { return 0; }
        }

        public static string HostNameDescription
        {
            get { return @"HostName will store the name of the device that will be used in network communications with other network devices like PC's and Servers."; }
        }

        public static uint HostNamePropertyID
        {
            get { return 559; }
        }


        /// <summary>
        /// Resets the whole object tree. Base defaults are applied first, then this class's scalar
        /// fields, then every child object and child array.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Strings become empty and numbers zero, with these exceptions: LocateTimeout 30,
            // TelnetEnable and SSHEnable true, the two Dante custom event ports 1400 and 1402, and
            // RoomLength and RoomWidth 15.
            Name = "";
            SerialNumber = "";
            MacAddress = "";
            ObjectID = 0;
            Version = "";
            DID = 0;
            HasBluetoothExpander = false;
            LocateTimeout = 30;
            CpuTemp = "";
            FanSpeed = "";
            TelnetEnable = true;
            SSHEnable = true;
            DanteCustEvtListenPort = 1400;
            DanteCustEvtDestinationPort = 1402;
            DanteCustEvtMulticastIPAddress = "";
            PowerSupplyTemp = "";
            VoipSetupType = 0;
            RoomLength = 15M;
            RoomWidth = 15M;
            PoeStatus = 0;
            UsingTvForSpeakers = false;
            HostName = "";

            // A fixed-size slot reuses its existing object and creates one only when the slot is
            // null, so child references held elsewhere survive a reset. Each child is then
            // defaulted and given an ObjectIndex equal to its slot, e.g. _Fader[2] gets
            // ObjectIndex 2. The _Fader array itself must already hold at least four entries, or
            // indexing throws.
            if (_Fader[0] == null) { _Fader[0] = new CFader(); }
            _Fader[0].SetDefaultValues();
            _Fader[0].ObjectIndex = 0;

            if (_Fader[1] == null) { _Fader[1] = new CFader(); }
            _Fader[1].SetDefaultValues();
            _Fader[1].ObjectIndex = 1;

            if (_Fader[2] == null) { _Fader[2] = new CFader(); }
            _Fader[2].SetDefaultValues();
            _Fader[2].ObjectIndex = 2;

            if (_Fader[3] == null) { _Fader[3] = new CFader(); }
            _Fader[3].SetDefaultValues();
            _Fader[3].ObjectIndex = 3;


            // Two Ethernet slots, indices 0 and 1, each reused or created and then stamped with
            // its index, as the faders are.
            if (_EthernetValues[0] == null) { _EthernetValues[0] = new CEthernetValues(); }
            _EthernetValues[0].SetDefaultValues();
            _EthernetValues[0].ObjectIndex = 0;

            if (_EthernetValues[1] == null) { _EthernetValues[1] = new CEthernetValues(); }
            _EthernetValues[1].SetDefaultValues();
            _EthernetValues[1].ObjectIndex = 1;

            // LocationID is reset in place without a null check, so it must already exist.
            LocationID.SetDefaultValues();
            // Variable-length collections are emptied, not reset: the count is set to 0 and a new
            // zero-length array replaces the old one, dropping any earlier entries. The loop gives
            // each slot a defaulted object whose ObjectIndex is its position. With the count at 0
            // it creates nothing, but it would fill every slot if a larger count were used.
            _AnalogDevicePropsCount = 0;
            AnalogDeviceProps = new CAnalogDeviceProps[_AnalogDevicePropsCount];
            for (int c = 0; c < _AnalogDeviceProps.Length; c++)
            {
                AnalogDeviceProps[c] = new CAnalogDeviceProps();
                AnalogDeviceProps[c].SetDefaultValues();
                AnalogDeviceProps[c].ObjectIndex = (uint)c;
            }


            // HDMI entries follow the same empty-and-rebuild pattern as the analog ones.
            _HDMIDevicePropsCount = 0;
            HDMIDeviceProps = new CHDMIDeviceProps[_HDMIDevicePropsCount];
            for (int d = 0; d < _HDMIDeviceProps.Length; d++)
            {
                HDMIDeviceProps[d] = new CHDMIDeviceProps();
                HDMIDeviceProps[d].SetDefaultValues();
                HDMIDeviceProps[d].ObjectIndex = (uint)d;
            }

            // Two AEC block slots, indices 0 and 1, reused or created and then stamped with their
            // index.
            if (_AECBlocks[0] == null) { _AECBlocks[0] = new CAECBlock(); }
            _AECBlocks[0].SetDefaultValues();
            _AECBlocks[0].ObjectIndex = 0;

            if (_AECBlocks[1] == null) { _AECBlocks[1] = new CAECBlock(); }
            _AECBlocks[1].SetDefaultValues();
            _AECBlocks[1].ObjectIndex = 1;


            // Four output processing slots, indices 0 to 3, handled like the fader slots.
            if (_OutputProcBlocks[0] == null) { _OutputProcBlocks[0] = new COutputProcBlock(); }
            _OutputProcBlocks[0].SetDefaultValues();
            _OutputProcBlocks[0].ObjectIndex = 0;

            if (_OutputProcBlocks[1] == null) { _OutputProcBlocks[1] = new COutputProcBlock(); }
            _OutputProcBlocks[1].SetDefaultValues();
            _OutputProcBlocks[1].ObjectIndex = 1;

            if (_OutputProcBlocks[2] == null) { _OutputProcBlocks[2] = new COutputProcBlock(); }
            _OutputProcBlocks[2].SetDefaultValues();
            _OutputProcBlocks[2].ObjectIndex = 2;

            if (_OutputProcBlocks[3] == null) { _OutputProcBlocks[3] = new COutputProcBlock(); }
            _OutputProcBlocks[3].SetDefaultValues();
            _OutputProcBlocks[3].ObjectIndex = 3;


            // Four ZalviroProcBlocks slots, indices 0 to 3, handled the same way.
            if (_ZalviroProcBlocks[0] == null) { _ZalviroProcBlocks[0] = new CZalviroProcBlock(); }
            _ZalviroProcBlocks[0].SetDefaultValues();
            _ZalviroProcBlocks[0].ObjectIndex = 0;

            if (_ZalviroProcBlocks[1] == null) { _ZalviroProcBlocks[1] = new CZalviroProcBlock(); }
            _ZalviroProcBlocks[1].SetDefaultValues();
            _ZalviroProcBlocks[1].ObjectIndex = 1;

            if (_ZalviroProcBlocks[2] == null) { _ZalviroProcBlocks[2] = new CZalviroProcBlock(); }
            _ZalviroProcBlocks[2].SetDefaultValues();
            _ZalviroProcBlocks[2].ObjectIndex = 2;

            if (_ZalviroProcBlocks[3] == null) { _ZalviroProcBlocks[3] = new CZalviroProcBlock(); }
            _ZalviroProcBlocks[3].SetDefaultValues();
            _ZalviroProcBlocks[3].ObjectIndex = 3;

            // Single child objects are reset in place, with no null check like the one used for
            // the slots.
            ZalviroDanteProps.SetDefaultValues();
            ZalviroVoipProps.SetDefaultValues();

            // Twelve virtual reference slots, indices 0 to 11, each reused or created, defaulted
            // and stamped with its index.
            if (_VirtualReferences[0] == null) { _VirtualReferences[0] = new CVirtualReference(); }
            _VirtualReferences[0].SetDefaultValues();
            _VirtualReferences[0].ObjectIndex = 0;

            if (_VirtualReferences[1] == null) { _VirtualReferences[1] = new CVirtualReference(); }
            _VirtualReferences[1].SetDefaultValues();
            _VirtualReferences[1].ObjectIndex = 1;

            if (_VirtualReferences[2] == null) { _VirtualReferences[2] = new CVirtualReference(); }
            _VirtualReferences[2].SetDefaultValues();
            _VirtualReferences[2].ObjectIndex = 2;

            if (_VirtualReferences[3] == null) { _VirtualReferences[3] = new CVirtualReference(); }
            _VirtualReferences[3].SetDefaultValues();
            _VirtualReferences[3].ObjectIndex = 3;

            if (_VirtualReferences[4] == null) { _VirtualReferences[4] = new CVirtualReference(); }
            _VirtualReferences[4].SetDefaultValues();
            _VirtualReferences[4].ObjectIndex = 4;

            if (_VirtualReferences[5] == null) { _VirtualReferences[5] = new CVirtualReference(); }
            _VirtualReferences[5].SetDefaultValues();
            _VirtualReferences[5].ObjectIndex = 5;

            if (_VirtualReferences[6] == null) { _VirtualReferences[6] = new CVirtualReference(); }
            _VirtualReferences[6].SetDefaultValues();
            _VirtualReferences[6].ObjectIndex = 6;

            if (_VirtualReferences[7] == null) { _VirtualReferences[7] = new CVirtualReference(); }
            _VirtualReferences[7].SetDefaultValues();
            _VirtualReferences[7].ObjectIndex = 7;

            if (_VirtualReferences[8] == null) { _VirtualReferences[8] = new CVirtualReference(); }
            _VirtualReferences[8].SetDefaultValues();
            _VirtualReferences[8].ObjectIndex = 8;

            if (_VirtualReferences[9] == null) { _VirtualReferences[9] = new CVirtualReference(); }
            _VirtualReferences[9].SetDefaultValues();
            _VirtualReferences[9].ObjectIndex = 9;

            if (_VirtualReferences[10] == null) { _VirtualReferences[10] = new CVirtualReference(); }
            _VirtualReferences[10].SetDefaultValues();
            _VirtualReferences[10].ObjectIndex = 10;

            if (_VirtualReferences[11] == null) { _VirtualReferences[11] = new CVirtualReference(); }
            _VirtualReferences[11].SetDefaultValues();
            _VirtualReferences[11].ObjectIndex = 11;


            // The D20, USB expander and Bluetooth collections are emptied the same way as the
            // analog list; only the loop variable names differ.
            _D20DevicePropsCount = 0;
            D20DeviceProps = new CD20DeviceProps[_D20DevicePropsCount];
            for (int i = 0; i < _D20DeviceProps.Length; i++)
            {
                D20DeviceProps[i] = new CD20DeviceProps();
                D20DeviceProps[i].SetDefaultValues();
                D20DeviceProps[i].ObjectIndex = (uint)i;
            }


            _USBExpanderDevicePropsCount = 0;
            USBExpanderDeviceProps = new CUSBExpanderDeviceProps[_USBExpanderDevicePropsCount];
            for (int p = 0; p < _USBExpanderDeviceProps.Length; p++)
            {
                USBExpanderDeviceProps[p] = new CUSBExpanderDeviceProps();
                USBExpanderDeviceProps[p].SetDefaultValues();
                USBExpanderDeviceProps[p].ObjectIndex = (uint)p;
            }

            _BluetoothDevicePropsCount = 0;
            BluetoothDeviceProps = new CBluetoothDeviceProps[_BluetoothDevicePropsCount];
            for (int t = 0; t < _BluetoothDeviceProps.Length; t++)
            {
                BluetoothDeviceProps[t] = new CBluetoothDeviceProps();
                BluetoothDeviceProps[t].SetDefaultValues();
                BluetoothDeviceProps[t].ObjectIndex = (uint)t;
            }

            // The BMA360 microphone is a single child reset in place, while the BMA360 device
            // collection is emptied like the other variable-length lists.
            BMA360Microphone.SetDefaultValues();
            _BMA360DevicePropsCount = 0;
            BMA360DeviceProps = new CBMA360DeviceProps[_BMA360DevicePropsCount];
            for (int u = 0; u < _BMA360DeviceProps.Length; u++)
            {
                BMA360DeviceProps[u] = new CBMA360DeviceProps();
                BMA360DeviceProps[u].SetDefaultValues();
                BMA360DeviceProps[u].ObjectIndex = (uint)u;
            }

            // Four speaker output slots, indices 0 to 3, reused or created and stamped with their
            // index.
            if (_BMA360SpeakerOutput[0] == null) { _BMA360SpeakerOutput[0] = new CBMA360SpeakerOutput(); }
            _BMA360SpeakerOutput[0].SetDefaultValues();
            _BMA360SpeakerOutput[0].ObjectIndex = 0;

            if (_BMA360SpeakerOutput[1] == null) { _BMA360SpeakerOutput[1] = new CBMA360SpeakerOutput(); }
            _BMA360SpeakerOutput[1].SetDefaultValues();
            _BMA360SpeakerOutput[1].ObjectIndex = 1;

            if (_BMA360SpeakerOutput[2] == null) { _BMA360SpeakerOutput[2] = new CBMA360SpeakerOutput(); }
            _BMA360SpeakerOutput[2].SetDefaultValues();
            _BMA360SpeakerOutput[2].ObjectIndex = 2;

            if (_BMA360SpeakerOutput[3] == null) { _BMA360SpeakerOutput[3] = new CBMA360SpeakerOutput(); }
            _BMA360SpeakerOutput[3].SetDefaultValues();
            _BMA360SpeakerOutput[3].ObjectIndex = 3;

            // Four voice lift slots, indices 0 to 3, handled like the speaker outputs.
            if (_VoiceLift[0] == null) { _VoiceLift[0] = new CVoiceLift(); }
            _VoiceLift[0].SetDefaultValues();
            _VoiceLift[0].ObjectIndex = 0;

            if (_VoiceLift[1] == null) { _VoiceLift[1] = new CVoiceLift(); }
            _VoiceLift[1].SetDefaultValues();
            _VoiceLift[1].ObjectIndex = 1;

            if (_VoiceLift[2] == null) { _VoiceLift[2] = new CVoiceLift(); }
            _VoiceLift[2].SetDefaultValues();
            _VoiceLift[2].ObjectIndex = 2;

            if (_VoiceLift[3] == null) { _VoiceLift[3] = new CVoiceLift(); }
            _VoiceLift[3].SetDefaultValues();
            _VoiceLift[3].ObjectIndex = 3;

         
            // Signal generator and camera settings are reset last; both are single children with
            // no null check.
            SignalGenerator.SetDefaultValues();
            CameraProps.SetDefaultValues();
        }

        /// <summary>
        /// Copies every value from another instance into this one. A null argument, or an object of
        /// another type, returns without changing anything, so a wrong argument fails silently
        /// rather than throwing.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) { return; }
            // The 'as' cast gives null for any other CBaseObject subclass, and the next line turns
            // that into a no-op.
            CZalviroDeviceProps m = obj as CZalviroDeviceProps;
            if (m == null) { return; }

            // The base copy runs only after the type check, so a rejected argument leaves the base
            // state untouched too.
            base.SetValues(m);
            // Scalars are assigned directly. String fields end up referring to the source's string
            // instances, which is harmless because strings are immutable.
            Name = m.Name;
            SerialNumber = m.SerialNumber;
            MacAddress = m.MacAddress;
            ObjectID = m.ObjectID;
            Version = m.Version;
            DID = m.DID;
            HasBluetoothExpander = m.HasBluetoothExpander;
            LocateTimeout = m.LocateTimeout;
            CpuTemp = m.CpuTemp;
            FanSpeed = m.FanSpeed;
            TelnetEnable = m.TelnetEnable;
            SSHEnable = m.SSHEnable;
            DanteCustEvtListenPort = m.DanteCustEvtListenPort;
            DanteCustEvtDestinationPort = m.DanteCustEvtDestinationPort;
            DanteCustEvtMulticastIPAddress = m.DanteCustEvtMulticastIPAddress;
            PowerSupplyTemp = m.PowerSupplyTemp;
            VoipSetupType = m.VoipSetupType;
            RoomLength = m.RoomLength;
            RoomWidth = m.RoomWidth;
            PoeStatus = m.PoeStatus;
            UsingTvForSpeakers = m.UsingTvForSpeakers;
            HostName = m.HostName;
            // Fixed slots are copied into this object's existing children through each child's
            // SetValues, so this object keeps its own child instances rather than taking the
            // source's. A null Fader[0] on this side throws here, and a null slot on the source is
            // passed on to the child's SetValues.
            Fader[0].SetValues(m.Fader[0]);
            Fader[1].SetValues(m.Fader[1]);
            Fader[2].SetValues(m.Fader[2]);
            Fader[3].SetValues(m.Fader[3]);
            EthernetValues[0].SetValues(m.EthernetValues[0]);
            EthernetValues[1].SetValues(m.EthernetValues[1]);
            LocationID.SetValues(m.LocationID);
            // Each variable-length array is rebuilt to the source's length, with every element
            // made by the copy constructor, so the two objects share no entries afterwards. For
            // example, copying a source with three analog entries into an object with none leaves
            // this object with three. A null source array throws when its Length is read.
            AnalogDeviceProps = new CAnalogDeviceProps[m.AnalogDeviceProps.Length];
            for (int i = 0; i < AnalogDeviceProps.Length; i++)
            {
                AnalogDeviceProps[i] = new CAnalogDeviceProps(m.AnalogDeviceProps[i]);
            }
            HDMIDeviceProps = new CHDMIDeviceProps[m.HDMIDeviceProps.Length];
            for (int i = 0; i < HDMIDeviceProps.Length; i++)
            {
                HDMIDeviceProps[i] = new CHDMIDeviceProps(m.HDMIDeviceProps[i]);
            }
            AECBlocks[0].SetValues(m.AECBlocks[0]);
            AECBlocks[1].SetValues(m.AECBlocks[1]);
            OutputProcBlocks[0].SetValues(m.OutputProcBlocks[0]);
            OutputProcBlocks[1].SetValues(m.OutputProcBlocks[1]);
            OutputProcBlocks[2].SetValues(m.OutputProcBlocks[2]);
            OutputProcBlocks[3].SetValues(m.OutputProcBlocks[3]);
            ZalviroProcBlocks[0].SetValues(m.ZalviroProcBlocks[0]);
            ZalviroProcBlocks[1].SetValues(m.ZalviroProcBlocks[1]);
            ZalviroProcBlocks[2].SetValues(m.ZalviroProcBlocks[2]);
            ZalviroProcBlocks[3].SetValues(m.ZalviroProcBlocks[3]);
            ZalviroDanteProps.SetValues(m.ZalviroDanteProps);
            ZalviroVoipProps.SetValues(m.ZalviroVoipProps);
            VirtualReferences[0].SetValues(m.VirtualReferences[0]);
            VirtualReferences[1].SetValues(m.VirtualReferences[1]);
            VirtualReferences[2].SetValues(m.VirtualReferences[2]);
            VirtualReferences[3].SetValues(m.VirtualReferences[3]);
            VirtualReferences[4].SetValues(m.VirtualReferences[4]);
            VirtualReferences[5].SetValues(m.VirtualReferences[5]);
            VirtualReferences[6].SetValues(m.VirtualReferences[6]);
            VirtualReferences[7].SetValues(m.VirtualReferences[7]);
            VirtualReferences[8].SetValues(m.VirtualReferences[8]);
            VirtualReferences[9].SetValues(m.VirtualReferences[9]);
            VirtualReferences[10].SetValues(m.VirtualReferences[10]);
            VirtualReferences[11].SetValues(m.VirtualReferences[11]);
            // The D20, USB expander, Bluetooth and BMA360 device arrays are rebuilt the same way,
            // each sized from the source.
            D20DeviceProps = new CD20DeviceProps[m.D20DeviceProps.Length];
            for (int i = 0; i < D20DeviceProps.Length; i++)
            {
                D20DeviceProps[i] = new CD20DeviceProps(m.D20DeviceProps[i]);
            }
            USBExpanderDeviceProps = new CUSBExpanderDeviceProps[m.USBExpanderDeviceProps.Length];
            for (int i = 0; i < USBExpanderDeviceProps.Length; i++)
            {
                USBExpanderDeviceProps[i] = new CUSBExpanderDeviceProps(m.USBExpanderDeviceProps[i]);
            }
            BluetoothDeviceProps = new CBluetoothDeviceProps[m.BluetoothDeviceProps.Length];
            for (int i = 0; i < BluetoothDeviceProps.Length; i++)
            {
                BluetoothDeviceProps[i] = new CBluetoothDeviceProps(m.BluetoothDeviceProps[i]);
            }
            // The microphone is copied in place before the BMA360 device array is rebuilt, the
            // same order SetDefaultValues uses.
            BMA360Microphone.SetValues(m.BMA360Microphone);
            BMA360DeviceProps = new CBMA360DeviceProps[m.BMA360DeviceProps.Length];
            for (int i = 0; i < BMA360DeviceProps.Length; i++)
            {
                BMA360DeviceProps[i] = new CBMA360DeviceProps(m.BMA360DeviceProps[i]);
            }
            // Speaker output and voice lift slots are copied into their existing children, four of
            // each.
            BMA360SpeakerOutput[0].SetValues(m.BMA360SpeakerOutput[0]);
            BMA360SpeakerOutput[1].SetValues(m.BMA360SpeakerOutput[1]);
            BMA360SpeakerOutput[2].SetValues(m.BMA360SpeakerOutput[2]);
            BMA360SpeakerOutput[3].SetValues(m.BMA360SpeakerOutput[3]);
            VoiceLift[0].SetValues(m.VoiceLift[0]);
            VoiceLift[1].SetValues(m.VoiceLift[1]);
            VoiceLift[2].SetValues(m.VoiceLift[2]);
            VoiceLift[3].SetValues(m.VoiceLift[3]);          
            // Single children are copied last, in the same order as SetDefaultValues.
            SignalGenerator.SetValues(m.SignalGenerator);
            CameraProps.SetValues(m.CameraProps);
        }

        /// <summary>
        /// Deep value comparison that returns false at the first difference. The type check comes
        /// first, so a null or foreign object is rejected before base.Equals runs. Base state,
        /// scalars and children are then compared in the order SetValues copies them.
        /// </summary>
        public override bool Equals(Object other)
        {
            CZalviroDeviceProps m = other as CZalviroDeviceProps;
            if (m == null) { return false; }
            // base.Equals receives the original argument rather than the cast, which by now refers
            // to the same object.
            if (!(base.Equals(other))) { return false; }
            // String fields use the == operator, which compares contents ordinally, so two
            // separately built but identical strings count as equal. A null and an empty string do
            // not.
            if (Name != m.Name) { return false; }
            if (SerialNumber != m.SerialNumber) { return false; }
            if (MacAddress != m.MacAddress) { return false; }
            // Value-type fields are compared through Equals, so only identical values pass.
            if (!ObjectID.Equals(m.ObjectID)) { return false; }
            if (Version != m.Version) { return false; }
            if (!DID.Equals(m.DID)) { return false; }
            if (!HasBluetoothExpander.Equals(m.HasBluetoothExpander)) { return false; }
            if (!LocateTimeout.Equals(m.LocateTimeout)) { return false; }
            if (CpuTemp != m.CpuTemp) { return false; }
            if (FanSpeed != m.FanSpeed) { return false; }
            if (!TelnetEnable.Equals(m.TelnetEnable)) { return false; }
            if (!SSHEnable.Equals(m.SSHEnable)) { return false; }
            if (!DanteCustEvtListenPort.Equals(m.DanteCustEvtListenPort)) { return false; }
            if (!DanteCustEvtDestinationPort.Equals(m.DanteCustEvtDestinationPort)) { return false; }
            if (DanteCustEvtMulticastIPAddress != m.DanteCustEvtMulticastIPAddress) { return false; }
            if (PowerSupplyTemp != m.PowerSupplyTemp) { return false; }
            if (!VoipSetupType.Equals(m.VoipSetupType)) { return false; }
            // Decimal Equals compares numeric value and ignores scale, so a RoomLength of 15M
            // equals 15.000M even though the two print differently.
            if (!RoomLength.Equals(m.RoomLength)) { return false; }
            if (!RoomWidth.Equals(m.RoomWidth)) { return false; }
            if (!PoeStatus.Equals(m.PoeStatus)) { return false; }
            if (!UsingTvForSpeakers.Equals(m.UsingTvForSpeakers)) { return false; }
            if (HostName != m.HostName) { return false; }
            // Fixed slots are compared through each child's own Equals. A null slot on this side
            // throws rather than returning false.
            if (!Fader[0].Equals(m.Fader[0])) { return false; }
            if (!Fader[1].Equals(m.Fader[1])) { return false; }
            if (!Fader[2].Equals(m.Fader[2])) { return false; }
            if (!Fader[3].Equals(m.Fader[3])) { return false; }
            if (!EthernetValues[0].Equals(m.EthernetValues[0])) { return false; }
            if (!EthernetValues[1].Equals(m.EthernetValues[1])) { return false; }
            if (!LocationID.Equals(m.LocationID)) { return false; }
            // Variable-length arrays are compared by helper methods that receive the other
            // object's backing array directly, not its property.
            if (!AnalogDevicePropsEquals(m._AnalogDeviceProps)) { return false; }
            if (!HDMIDevicePropsEquals(m._HDMIDeviceProps)) { return false; }
            if (!AECBlocks[0].Equals(m.AECBlocks[0])) { return false; }
            if (!AECBlocks[1].Equals(m.AECBlocks[1])) { return false; }
            if (!OutputProcBlocks[0].Equals(m.OutputProcBlocks[0])) { return false; }
            if (!OutputProcBlocks[1].Equals(m.OutputProcBlocks[1])) { return false; }
            if (!OutputProcBlocks[2].Equals(m.OutputProcBlocks[2])) { return false; }
            if (!OutputProcBlocks[3].Equals(m.OutputProcBlocks[3])) { return false; }
            if (!ZalviroProcBlocks[0].Equals(m.ZalviroProcBlocks[0])) { return false; }
            if (!ZalviroProcBlocks[1].Equals(m.ZalviroProcBlocks[1])) { return false; }
            if (!ZalviroProcBlocks[2].Equals(m.ZalviroProcBlocks[2])) { return false; }
            if (!ZalviroProcBlocks[3].Equals(m.ZalviroProcBlocks[3])) { return false; }
            if (!ZalviroDanteProps.Equals(m.ZalviroDanteProps)) { return false; }
            if (!ZalviroVoipProps.Equals(m.ZalviroVoipProps)) { return false; }
            if (!VirtualReferences[0].Equals(m.VirtualReferences[0])) { return false; }
            if (!VirtualReferences[1].Equals(m.VirtualReferences[1])) { return false; }
            if (!VirtualReferences[2].Equals(m.VirtualReferences[2])) { return false; }
            if (!VirtualReferences[3].Equals(m.VirtualReferences[3])) { return false; }
            if (!VirtualReferences[4].Equals(m.VirtualReferences[4])) { return false; }
            if (!VirtualReferences[5].Equals(m.VirtualReferences[5])) { return false; }
            if (!VirtualReferences[6].Equals(m.VirtualReferences[6])) { return false; }
            if (!VirtualReferences[7].Equals(m.VirtualReferences[7])) { return false; }
            if (!VirtualReferences[8].Equals(m.VirtualReferences[8])) { return false; }
            if (!VirtualReferences[9].Equals(m.VirtualReferences[9])) { return false; }
            if (!VirtualReferences[10].Equals(m.VirtualReferences[10])) { return false; }
            if (!VirtualReferences[11].Equals(m.VirtualReferences[11])) { return false; }
            // The D20, USB expander and Bluetooth arrays use the same kind of helper, again
            // passing the other object's backing field.
            if (!D20DevicePropsEquals(m._D20DeviceProps)) { return false; }
            if (!USBExpanderDevicePropsEquals(m._USBExpanderDeviceProps)) { return false; }
            if (!BluetoothDevicePropsEquals(m._BluetoothDeviceProps)) { return false; }
            if (!BMA360Microphone.Equals(m.BMA360Microphone)) { return false; }
            // The BMA360 device array is compared by its helper after the single microphone child.
            if (!BMA360DevicePropsEquals(m._BMA360DeviceProps)) { return false; }
            if (!BMA360SpeakerOutput[0].Equals(m.BMA360SpeakerOutput[0])) { return false; }
            if (!BMA360SpeakerOutput[1].Equals(m.BMA360SpeakerOutput[1])) { return false; }
            if (!BMA360SpeakerOutput[2].Equals(m.BMA360SpeakerOutput[2])) { return false; }
            if (!BMA360SpeakerOutput[3].Equals(m.BMA360SpeakerOutput[3])) { return false; }
            if (!VoiceLift[0].Equals(m.VoiceLift[0])) { return false; }
            if (!VoiceLift[1].Equals(m.VoiceLift[1])) { return false; }
            if (!VoiceLift[2].Equals(m.VoiceLift[2])) { return false; }
            if (!VoiceLift[3].Equals(m.VoiceLift[3])) { return false; }
            if (!SignalGenerator.Equals(m.SignalGenerator)) { return false; }

            // Camera settings are compared last; this line runs only if every earlier check has
            // passed.
            if (!CameraProps.Equals(m.CameraProps)) { return false; }

            // Reached only when no scalar, child or array has differed.
            return true;
        }

        /// <summary>
        /// Returns the base class's hash only. None of the fields compared in Equals is folded in,
        /// so objects that differ only in this class's fields share a hash whenever their base
        /// hashes agree.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns true as soon as the base check or any single field check succeeds. If only
        /// LocateTimeout passes, for example, the method returns true at that line without testing
        /// the remaining fields. Only scalar fields are checked; no child object or array is
        /// consulted.
        /// </summary>
        public override bool IsValid()
        {
            if (base.IsValid()) { return true; }
            if (IsValidName(Name)) { return true; }
            if (IsValidSerialNumber(SerialNumber)) { return true; }
            if (IsValidMacAddress(MacAddress)) { return true; }
            if (IsValidObjectID(ObjectID)) { return true; }
            if (IsValidVersion(Version)) { return true; }
            if (IsValidDID(DID)) { return true; }
            if (IsValidHasBluetoothExpander(HasBluetoothExpander)) { return true; }
            if (IsValidLocateTimeout(LocateTimeout)) { return true; }
            if (IsValidCpuTemp(CpuTemp)) { return true; }
            if (IsValidFanSpeed(FanSpeed)) { return true; }
            if (IsValidTelnetEnable(TelnetEnable)) { return true; }
            if (IsValidSSHEnable(SSHEnable)) { return true; }
            if (IsValidDanteCustEvtListenPort(DanteCustEvtListenPort)) { return true; }
            if (IsValidDanteCustEvtDestinationPort(DanteCustEvtDestinationPort)) { return true; }
            if (IsValidDanteCustEvtMulticastIPAddress(DanteCustEvtMulticastIPAddress)) { return true; }
            if (IsValidPowerSupplyTemp(PowerSupplyTemp)) { return true; }
            if (IsValidVoipSetupType(VoipSetupType)) { return true; }
            if (IsValidRoomLength(RoomLength)) { return true; }
            if (IsValidRoomWidth(RoomWidth)) { return true; }
            if (IsValidPoeStatus(PoeStatus)) { return true; }
            if (IsValidUsingTvForSpeakers(UsingTvForSpeakers)) { return true; }
            if (IsValidHostName(HostName)) { return true; }
            // Reached only when the base check and all twenty-two field checks have failed.
            return false;
        }
    }
}
