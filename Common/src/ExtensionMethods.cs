/*
 * Converts between the WeldeNor constant enumerations and this project's routable types, device
 * members and display names. It also adds a general key-based de-duplication helper. The routing
 * map falls back to None for unknown values, while the device, model-name and PLink maps throw for
 * anything unlisted. The model-name and default-name lookups switch on EDevice after a numeric
 * cast. For the DeviceType and DataType variants to reach the same case, EDataType and EDevice
 * values must line up by number.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Maps a channel data type to this project's routing category, one explicit case per type.
        /// Unlisted values return ERoutableType.None instead of throwing, including the Timp model
        /// types and the device-props types handled further down, so callers must check for None.
        /// </summary>
        public static Enumerations.ERoutableType DataTypeToRoutable(this WeldeNor.Constants.EDataType dataType)
        {
            switch (dataType)
            {
                case WeldeNor.Constants.EDataType.DataEMicrophone:
                    return Enumerations.ERoutableType.Microphone;
                case WeldeNor.Constants.EDataType.DataEOutput:
                    return Enumerations.ERoutableType.Output;
                case WeldeNor.Constants.EDataType.DataETelcoRx:
                    return Enumerations.ERoutableType.TelcoRx;
                case WeldeNor.Constants.EDataType.DataETelcoTx:
                    return Enumerations.ERoutableType.TelcoTx;
                case WeldeNor.Constants.EDataType.DataEProcStart:
                    return Enumerations.ERoutableType.ProcBlock;
                case WeldeNor.Constants.EDataType.DataEFader:
                    return Enumerations.ERoutableType.Fader;
                case WeldeNor.Constants.EDataType.DataEDanteInput:
                    return Enumerations.ERoutableType.DanteLineInput;
                case WeldeNor.Constants.EDataType.DataEDanteOutput:
                    return Enumerations.ERoutableType.DanteOutput;
                case WeldeNor.Constants.EDataType.DataEVoipRx:
                    return Enumerations.ERoutableType.VoipRx;
                case WeldeNor.Constants.EDataType.DataEVoipTx:
                    return Enumerations.ERoutableType.VoipTx;
                case WeldeNor.Constants.EDataType.DataEUSBRx:
                    return Enumerations.ERoutableType.UsbRx;
                case WeldeNor.Constants.EDataType.DataEUSBTx:
                    return Enumerations.ERoutableType.UsbTx;
                case WeldeNor.Constants.EDataType.DataESpeakerOutput:
                    return Enumerations.ERoutableType.SpeakerOutput;
                case WeldeNor.Constants.EDataType.dataEStandardMic:
                    return Enumerations.ERoutableType.StandardMicrophone;
                case WeldeNor.Constants.EDataType.dataEGatingGroup:
                    return Enumerations.ERoutableType.GatingGroup;
                case WeldeNor.Constants.EDataType.DataEXUsbRx:
                    return Enumerations.ERoutableType.XUsbRx;
                case WeldeNor.Constants.EDataType.DataEXUsbTx:
                    return Enumerations.ERoutableType.XUsbTx;
                case WeldeNor.Constants.EDataType.DataEHuddleMic:
                    return Enumerations.ERoutableType.HuddleMic;
                case WeldeNor.Constants.EDataType.DataEHuddleOutput:
                    return Enumerations.ERoutableType.HuddleOutput;
                case WeldeNor.Constants.EDataType.DataEHuddleSpeakerOutput:
                    return Enumerations.ERoutableType.HuddleSpeakerOutput;
                case WeldeNor.Constants.EDataType.DataEHuddleLineInput:
                    return Enumerations.ERoutableType.HuddleLineInput;
                case WeldeNor.Constants.EDataType.DataEBluetoothAudioRx:
                    return Enumerations.ERoutableType.BluetoothRx;
                case WeldeNor.Constants.EDataType.DataEBluetoothAudioTx:
                    return Enumerations.ERoutableType.BluetoothTx;
                case WeldeNor.Constants.EDataType.DataEHuddleProcBlock:
                    return Enumerations.ERoutableType.HuddleProcBlock;
                case WeldeNor.Constants.EDataType.DataECTBeamFormingMic:
                    return Enumerations.ERoutableType.CTBeamFormingMicrophone;
                case WeldeNor.Constants.EDataType.DataECTSpeakerOutput:
                    return Enumerations.ERoutableType.CTSpeaker;
                // The four microphone data types from here down each map to the routable member of
                // the same name.
                case WeldeNor.Constants.EDataType.BMA2Microphone:
                    return Enumerations.ERoutableType.BMA2Microphone;
                case WeldeNor.Constants.EDataType.D20Microphone:
                    return Enumerations.ERoutableType.D20Microphone;
                case WeldeNor.Constants.EDataType.BMACTHMicrophone:
                    return Enumerations.ERoutableType.BMACTHMicrophone;
                case WeldeNor.Constants.EDataType.BMA360Microphone:
                    return Enumerations.ERoutableType.BMA360Microphone;
                // Any value without a case lands here, including a number cast into EDataType that
                // matches no member.
                default:
                    return Enumerations.ERoutableType.None;
            }
        }

        /// <summary>
        /// Passes a null comparer, which makes the HashSet below fall back to
        /// EqualityComparer&lt;TKey&gt;.Default.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            return DistinctBy(source, keySelector, null);
        }

        /// <summary>
        /// Yields each element whose key has not been seen before, keeping the first occurrence and
        /// the source order. Example: "apple", "avocado", "berry" keyed by first letter yield
        /// "apple" then "berry"; "avocado" is dropped because 'a' is already known.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        {
            // These checks run at call time because the yielding code lives in the local function
            // below. If this method itself used yield return, a null argument would only surface
            // on the first MoveNext of the result.
            if (source == null) throw new ArgumentNullException("source");
            if (keySelector == null) throw new ArgumentNullException("keySelector");
            // Returns a lazy sequence: nothing is read from source until the result is enumerated.
            return DistinctByIterator();

            IEnumerable<TSource> DistinctByIterator()
            {
                // Created inside the iterator, so each enumeration of the result starts with an
                // empty key set and gives the same output for the same source.
                var knownKeys = new HashSet<TKey>(comparer);
                foreach (var element in source)
                {
                    // Add returns false for a key already present, so one call both tests and
                    // records the key. keySelector runs exactly once per element, and a null key
                    // is kept like any other key.
                    if (knownKeys.Add(keySelector(element)))
                        yield return element;
                }
            }
        }

        /// <summary>
        /// Maps a model data type to the device member paired with it by an explicit switch.
        /// Channel types such as microphones, outputs or faders are not listed and reach the
        /// default.
        /// </summary>
        public static WeldeNor.Constants.EDevice DataTypeToDeviceType(this WeldeNor.Constants.EDataType dataType)
        {
            switch (dataType)
            {
                case WeldeNor.Constants.EDataType.Timp128T:
                    return WeldeNor.Constants.EDevice.Device128T;
                case WeldeNor.Constants.EDataType.DataEModelCT:
                    return WeldeNor.Constants.EDevice.DeviceCT;
                case WeldeNor.Constants.EDataType.Timp128:
                    return WeldeNor.Constants.EDevice.Device128;
                case WeldeNor.Constants.EDataType.Timp128D:
                    return WeldeNor.Constants.EDevice.Device128D;
                case WeldeNor.Constants.EDataType.Timp128TD:
                    return WeldeNor.Constants.EDevice.Device128TD;
                case WeldeNor.Constants.EDataType.Timp128V:
                    return WeldeNor.Constants.EDevice.Device128V;
                case WeldeNor.Constants.EDataType.Timp128VD:
                    return WeldeNor.Constants.EDevice.Device128VD;
                case WeldeNor.Constants.EDataType.Timp120:
                    return WeldeNor.Constants.EDevice.Device120;
                case WeldeNor.Constants.EDataType.Timp48T:
                    return WeldeNor.Constants.EDevice.Device48T;
                case WeldeNor.Constants.EDataType.Timp128SR:
                    return WeldeNor.Constants.EDevice.Device128SR;
                case WeldeNor.Constants.EDataType.Timp128SRD:
                    return WeldeNor.Constants.EDevice.Device128SRD;
                case WeldeNor.Constants.EDataType.Timp48V:
                    return WeldeNor.Constants.EDevice.Device48V;
                case WeldeNor.Constants.EDataType.Timp012:
                    // The model data type is Timp012 while the device member is Device012; the
                    // names differ but the pairing is deliberate here.
                    return WeldeNor.Constants.EDevice.Device012;
                case WeldeNor.Constants.EDataType.Timp128VT:
                    return WeldeNor.Constants.EDevice.Device128VT;
                case WeldeNor.Constants.EDataType.Timp128VTD:
                    return WeldeNor.Constants.EDevice.Device128VTD;
                case WeldeNor.Constants.EDataType.Timp48VT:
                    return WeldeNor.Constants.EDevice.Device48VT;
                case WeldeNor.Constants.EDataType.Timp48VTD:
                    return WeldeNor.Constants.EDevice.Device48VTD;
                case WeldeNor.Constants.EDataType.DataEModelHuddle:
                    return WeldeNor.Constants.EDevice.DeviceHuddle;
                default:
                    // Adding a model means adding a case here; until then, any data type without a
                    // case throws NotSupportedException.
                    throw new NotSupportedException("Device model not added");
            }
        }

        /// <summary>
        /// Plain enum cast: the numeric value of the EDevice member is kept and relabelled as
        /// EDataType, with no check that a member with that number exists. Unlike
        /// DataTypeToDeviceType, which pairs members by name through a switch, this relies on the
        /// numbers alone.
        /// </summary>
        public static WeldeNor.Constants.EDataType DeviceTypeToDataType(this WeldeNor.Constants.EDevice deviceType)
        {
            return (WeldeNor.Constants.EDataType)deviceType;
        }

        /// <summary>
        /// Returns the short model label. The EDataType is cast to EDevice by number before the
        /// switch. The lookup therefore succeeds only when the incoming value equals the number of
        /// a listed EDevice member, such as a value produced by DeviceTypeToDataType.
        /// </summary>
        public static string DataTypeToDeviceModelName(this WeldeNor.Constants.EDataType dataType)
        {
            switch ((WeldeNor.Constants.EDevice)dataType)
            {
                case WeldeNor.Constants.EDevice.DeviceHuddle:
                    return "Huddle";
                case WeldeNor.Constants.EDevice.Device012:
                    return "012";
                case WeldeNor.Constants.EDevice.Device120:
                    return "120";
                case WeldeNor.Constants.EDevice.Device128:
                    return "128";
                case WeldeNor.Constants.EDevice.Device128D:
                    return "128D";
                case WeldeNor.Constants.EDevice.Device128SR:
                    return "128SR";
                case WeldeNor.Constants.EDevice.Device128SRD:
                    return "128SRD";
                case WeldeNor.Constants.EDevice.Device128T:
                    return "128T";
                case WeldeNor.Constants.EDevice.Device128TD:
                    return "128TD";
                case WeldeNor.Constants.EDevice.Device128VT:
                    return "128VT";
                case WeldeNor.Constants.EDevice.Device128VTD:
                    return "128VTD";
                case WeldeNor.Constants.EDevice.Device128V:
                    return "128V";
                case WeldeNor.Constants.EDevice.Device128VD:
                    return "128VD";
                case WeldeNor.Constants.EDevice.Device48T:
                    return "48T";
                case WeldeNor.Constants.EDevice.Device48VT:
                    return "48VT";
                case WeldeNor.Constants.EDevice.Device48VTD:
                    return "48VTD";
                case WeldeNor.Constants.EDevice.Device48V:
                    return "48V";
                // Values with no case here throw NotImplementedException, unlike the
                // NotSupportedException of the other maps; DeviceCT has no case, so it lands here
                // too.
                default:
                    throw new NotImplementedException("Device type missing");
            }
        }

        /// <summary>
        /// Uses the same numeric cast and the same set of cases as DataTypeToDeviceModelName, so
        /// the two switches stay in step. Each result is that model label preceded by a product
        /// prefix, and the Huddle entry uses a shorter prefix than the rest.
        /// </summary>
        public static string DataTypeToDeviceDefaultName(this WeldeNor.Constants.EDataType dataType)
        {
            switch ((WeldeNor.Constants.EDevice)dataType)
            {
                case WeldeNor.Constants.EDevice.DeviceHuddle:
                    return "CONVERGE Huddle";
                case WeldeNor.Constants.EDevice.Device012:
                    return "CONVERGE Pro 2 012";
                case WeldeNor.Constants.EDevice.Device120:
                    return "CONVERGE Pro 2 120";
                case WeldeNor.Constants.EDevice.Device128:
                    return "CONVERGE Pro 2 128";
                case WeldeNor.Constants.EDevice.Device128D:
                    return "CONVERGE Pro 2 128D";
                case WeldeNor.Constants.EDevice.Device128SR:
                    return "CONVERGE Pro 2 128SR";
                case WeldeNor.Constants.EDevice.Device128SRD:
                    return "CONVERGE Pro 2 128SRD";
                case WeldeNor.Constants.EDevice.Device128T:
                    return "CONVERGE Pro 2 128T";
                case WeldeNor.Constants.EDevice.Device128TD:
                    return "CONVERGE Pro 2 128TD";
                case WeldeNor.Constants.EDevice.Device128VT:
                    return "CONVERGE Pro 2 128VT";
                case WeldeNor.Constants.EDevice.Device128VTD:
                    return "CONVERGE Pro 2 128VTD";
                case WeldeNor.Constants.EDevice.Device128V:
                    return "CONVERGE Pro 2 128V";
                case WeldeNor.Constants.EDevice.Device128VD:
                    return "CONVERGE Pro 2 128VD";
                case WeldeNor.Constants.EDevice.Device48T:
                    return "CONVERGE Pro 2 48T";
                case WeldeNor.Constants.EDevice.Device48VT:
                    return "CONVERGE Pro 2 48VT";
                case WeldeNor.Constants.EDevice.Device48VTD:
                    return "CONVERGE Pro 2 48VTD";
                case WeldeNor.Constants.EDevice.Device48V:
                    return "CONVERGE Pro 2 48V";
                default:
                    throw new NotImplementedException("Device type missing");
            }
        }

        /// <summary>
        /// Casts to EDataType only to reuse the switch, which casts straight back to EDevice. The
        /// net effect is a lookup on deviceType's own number.
        /// </summary>
        public static string DeviceTypeToDeviceModelName(this WeldeNor.Constants.EDevice deviceType)
        {
            return ((WeldeNor.Constants.EDataType)deviceType).DataTypeToDeviceModelName();
        }

        /// <summary>
        /// Same round trip as DeviceTypeToDeviceModelName, ending in the default-name switch
        /// instead.
        /// </summary>
        public static string DeviceTypeToDeviceDefaultName(this WeldeNor.Constants.EDevice deviceType)
        {
            return ((WeldeNor.Constants.EDataType)deviceType).DataTypeToDeviceDefaultName();
        }

        /// <summary>
        /// Returns the short PLink default name for each of the seven listed peripheral data types:
        /// the device-props types and the GPIO expander model. Anything else throws
        /// NotSupportedException.
        /// </summary>
        public static string DataTypeToPLinkDefaultName(this WeldeNor.Constants.EDataType dataType)
        {
            switch (dataType)
            {
                case WeldeNor.Constants.EDataType.BMA2DeviceProps:
                    return "BFMic2";
                case WeldeNor.Constants.EDataType.D20DeviceProps:
                    return "DIALOG20";
                case WeldeNor.Constants.EDataType.USBExpanderDeviceProps:
                    return "USB_Exp";
                case WeldeNor.Constants.EDataType.DataEGPIOExpModel:
                    return "GPIO_Exp";
                case WeldeNor.Constants.EDataType.BMACTDeviceProps:
                    return "BMA_CT";
                case WeldeNor.Constants.EDataType.BluetoothDeviceProps:
                    return "BT";
                case WeldeNor.Constants.EDataType.BMA360DeviceProps:
                    return "BMA_360";
                default:
                    throw new NotSupportedException("PLink data type name matching failed");
            }
        }

        /// <summary>
        /// Gives long model names for the same seven data types as DataTypeToPLinkDefaultName. A
        /// data type added to only one of the two switches would resolve there and throw in the
        /// other.
        /// </summary>
        public static string DataTypeToPLinkModelName(this WeldeNor.Constants.EDataType dataType)
        {
            switch (dataType)
            {
                case WeldeNor.Constants.EDataType.BMA2DeviceProps:
                    return "Beamforming Mic Array 2";
                case WeldeNor.Constants.EDataType.D20DeviceProps:
                    return "DIALOG 20";
                case WeldeNor.Constants.EDataType.USBExpanderDeviceProps:
                    return "CONVERGE Pro 2 USB Expander";
                case WeldeNor.Constants.EDataType.DataEGPIOExpModel:
                    return "CONVERGE Pro 2 GPIO Expander";
                case WeldeNor.Constants.EDataType.BMACTDeviceProps:
                    return "BMA CT";
                case WeldeNor.Constants.EDataType.BluetoothDeviceProps:
                    return "Bluetooth Expander";
                case WeldeNor.Constants.EDataType.BMA360DeviceProps:
                    return "BMA 360";
                default:
                    throw new NotSupportedException("PLink data type model matching failed");
            }
        }
    }
}
