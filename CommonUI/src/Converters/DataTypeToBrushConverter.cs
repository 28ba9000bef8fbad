/*
 * Maps an EDataType value to the Brush used to colour that buffer type in the UI, reading the
 * brushes by key from Application.Current.Resources. Convert is the IValueConverter entry point:
 * it returns Transparent for anything that is not an EDataType, looks up a named brush for the
 * coloured types, and returns Transparent for the types listed as uncoloured. ThumbnailConvert
 * wraps Convert and overrides only the gating group type, so thumbnails can use a different colour
 * for it while keeping every other colour the same. ConvertBack always throws, so the converter
 * only works in one-way bindings.
 */
using static WeldeNor.Constants;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace CommonUI.Converters
{
    /// <summary>
    /// A Converter class that converts a EDataTypes to a specific <see cref="Brush"/> color
    /// </summary>
    public class DataTypeToBrushConverter : IValueConverter
    {
        /// <summary>
        /// Converts a EDataType to a certain color brush
        /// </summary>
        /// <param name="value"><see cref="EDataType"/> of the data buffer</param>
        /// <param name="targetType">Brush color to convert to</param>
        /// <param name="parameter">Optional Parameter</param>
        /// <param name="culture">Culture Info</param>
        /// <returns>The brush color of the data buffer type</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {   
            //the return value
            Brush rVal = Brushes.Transparent;

            //Check if the value is a valid enum type
            if (!(value is EDataType))
                return rVal;

            // The unboxing cast cannot fail here, because the is check above has already returned
            // for null, for other types and for values of any other enum type.
            EDataType bufferType = (EDataType)value;

            // Each case only assigns rVal and breaks, and the single return at the end sends it
            // back. Cases with no brush of their own keep the Transparent set at the start.
            switch (bufferType)
            {
                //Mic Blocks
                case EDataType.MICROPHONE_BUFFER:
                    // Each lookup needs Application.Current to exist and its resources, including
                    // merged dictionaries, to hold the key. The (Brush) cast throws
                    // InvalidCastException if the resource under that key is not a Brush.
                    rVal = (Brush)Application.Current.Resources["MicrophoneColorBrush"];
                    break;
                //Telco RX
                case EDataType.TELCO_RETURN_BUFFER:
                    rVal = (Brush)Application.Current.Resources["TelcoRxColorBrush"];
                    break;
                //Telco TX
                case EDataType.TELCO_SEND_BUFFER:
                    rVal = (Brush)Application.Current.Resources["TelcoTxColorBrush"];
                    break;
                //Voip TX
                case EDataType.VOIP_TX_FIXED_GAIN_BUFFER:
                    rVal = (Brush)Application.Current.Resources["VoIPTxColorBrush"];
                    break;
                //Proc Block
                case EDataType.PROC_BLOCK_BUFFER:
                    // The processing block and the generic processing block library box both use
                    // ProcBlockColorBrush, so changing that resource changes both.
                    rVal = (Brush)Application.Current.Resources["ProcBlockColorBrush"];
                    break;
                //Fader Block
                case EDataType.GAIN_BLOCK_BUFFER:
                    // The gain block type reads the brush keyed FaderColorBrush. The key name and
                    // the enum name differ, so look for this key when searching the resources.
                    rVal = (Brush)Application.Current.Resources["FaderColorBrush"];
                    break;
                //Voip RX
                case EDataType.VOIP_RECEIVER_BUFFER:
                    rVal = (Brush)Application.Current.Resources["VoIPRxColorBrush"];
                    break;
                //Output Block
                case EDataType.OUTPUT_BUFFER:
                    rVal = (Brush)Application.Current.Resources["OutputColorBrush"];
                    break;
                //USBTX
                case EDataType.USB_TX_BUFFER:
                    rVal = (Brush)Application.Current.Resources["USBTxColorBrush"];
                    break;
                //USBRX
                case EDataType.USB_RX_BUFFER:
                    rVal = (Brush)Application.Current.Resources["USBRxColorBrush"];
                    break;

                //GatingGroup Block
                case EDataType.GATING_GROUP_BUFFER:
                    rVal = (Brush)Application.Current.Resources["GatingGroupColorBrush"];
                    break;
                //Speaker Output Block
                case EDataType.SPEAKER_BUFFER:
                    // SpeakerOutputColorBrush is shared by five types: the speaker buffer, the
                    // speaker out library box, the mix-minus library box, the analog speaker out
                    // library box and the analog speaker block. Changing the resource recolours
                    // all of them.
                    rVal = (Brush)Application.Current.Resources["SpeakerOutputColorBrush"];
                    break;
                //Beam Former Block
                case EDataType.BEAM_FORMER_PROC_BLOCK_BUFFER:
                    rVal = (Brush)Application.Current.Resources["BeamFormerColorBrush"];
                    break;
                //AUX RX
                case EDataType.AUX_RX_BUFFER:
                    rVal = (Brush)Application.Current.Resources["AuxRxColorBrush"];
                    break;
                //AUX TX
                case EDataType.AUX_TX_BUFFER:
                    rVal = (Brush)Application.Current.Resources["AuxTxColorBrush"];
                    break;
                //Mic Lib Box
                case EDataType.MIC_LIB_BUFFER:
                    // The microphone library box reuses the microphone block brush, so a library
                    // box and its block look the same. The output, processing block, beam former
                    // and speaker pairs below follow the same pattern.
                    rVal = (Brush)Application.Current.Resources["MicrophoneColorBrush"];
                    break;
                //Generic Audio Out Lib Box
                case EDataType.GENERIC_AUDIO_OUT_BUFFER:
                    // The generic audio out library box shares OutputColorBrush with
                    // OUTPUT_BUFFER, while the generic audio in box below has its own
                    // LineInputColorBrush key.
                    rVal = (Brush)Application.Current.Resources["OutputColorBrush"];
                    break;
                //Generic Audio In Lib Box
                case EDataType.GENERIC_AUDIO_IN_BUFFER:
                    rVal = (Brush)Application.Current.Resources["LineInputColorBrush"];
                    break;
                //Speaker Out Lib Box
                case EDataType.SPEAKER_OUT_LIB_BUFFER:
                    rVal = (Brush)Application.Current.Resources["SpeakerOutputColorBrush"];
                    break;
                //Proc Block Lib Box
                case EDataType.GENERIC_PROC_BLOCK_LIB_BUFFER:
                    rVal = (Brush)Application.Current.Resources["ProcBlockColorBrush"];
                    break;
                //Beam Former Lib Box
                case EDataType.BEAM_FORMER_LIB_BUFFER:
                    rVal = (Brush)Application.Current.Resources["BeamFormerColorBrush"];
                    break;
                //Speaker Out Mix-Minus Lib Box
                case EDataType.SPEAKER_OUT_MIX_MINUS_LIB_BUFFER:
                    rVal = (Brush)Application.Current.Resources["SpeakerOutputColorBrush"];
                    break;
                //Dante Input Lib Box
                case EDataType.DANTE_RECEIVER_BUFFER:
                    rVal = (Brush)Application.Current.Resources["DanteInputColorBrush"];
                    break;
                //Dante Output Lib Box
                case EDataType.DANTE_SEND_BUFFER:
                    rVal = (Brush)Application.Current.Resources["DanteOutputColorBrush"];
                    break;
                //Standard Mic lib box
                case EDataType.DMS_STANDARD_MIC_BUFFER:
                    // The standard and dialog microphone types each have their own keys, separate
                    // from MicrophoneColorBrush, so they can be coloured apart from the plain
                    // microphone types.
                    rVal = (Brush)Application.Current.Resources["StandardMicrophoneColorBrush"];
                    break;

                // The dialog microphone case has no label comment like its neighbours, but it
                // works the same way and reads DialogMicrophoneColorBrush.
                case EDataType.DMS_DIALOG_MIC_BUFFER:
                    rVal = (Brush)Application.Current.Resources["DialogMicrophoneColorBrush"];
                    break;
                //USBA RX
                case EDataType.USBA_RX_BUFFER:
                    // The USBA receive and transmit types reuse the plain USB receive and transmit
                    // brushes, so USB and USBA blocks cannot be told apart by colour.
                    rVal = (Brush)Application.Current.Resources["USBRxColorBrush"];
                    break;
                //USBA TX
                case EDataType.USBA_TX_BUFFER:
                    rVal = (Brush)Application.Current.Resources["USBTxColorBrush"];
                    break;
                //Bluetooth RX
                case EDataType.BLUETOOTH_RX_BUFFER:
                    rVal = (Brush)Application.Current.Resources["BluetoothRxColorBrush"];
                    break;
                //Bluetooth TX
                case EDataType.BLUETOOTH_TX_BUFFER:
                    rVal = (Brush)Application.Current.Resources["BluetoothTxColorBrush"];
                    break;
                //Microphone Array Lib Box
                case EDataType.MICROPHONE_ARRAY_LIB_BUFFER:
                    // Both microphone array types, the library box here and the block below, use
                    // BeamFormerColorBrush. Together with the two beam former types, that makes
                    // four types on one brush.
                    rVal = (Brush)Application.Current.Resources["BeamFormerColorBrush"];
                    break;
                //Analog Speaker Out Lib Box
                case EDataType.ANALOG_SPEAKER_OUT_LIB_BUFFER:
                    rVal = (Brush)Application.Current.Resources["SpeakerOutputColorBrush"];
                    break;
                //Microphone Array Block
                case EDataType.MICROPHONE_ARRAY_BUFFER:
                    rVal = (Brush)Application.Current.Resources["BeamFormerColorBrush"];
                    break;
                //Analog Speaker Array Block
                case EDataType.ANALOG_SPEAKER_BUFFER:
                    rVal = (Brush)Application.Current.Resources["SpeakerOutputColorBrush"];
                    break;
                //Drivers
                case EDataType.I2S_WORD_BUFFER:
                case EDataType.I2S_WORD_INTERFACE_BUFFER:
                case EDataType.DSP_VALUE_BUFFER:
                case EDataType.DSP_FLAG_BUFFER:
                case EDataType.RELAY_BUFFER:
                case EDataType.I2C_WORD_BUFFER:
                case EDataType.DLX_BUS_BINARY_SEMAPHORE_BUFFER:
                case EDataType.EXTERNAL_ADC_BUFFER:
                case EDataType.GPIO_LIB_BUFFER:
                case EDataType.MASTER_FADING_LOGIC_LIB_BUFFER:
                case EDataType.I2S_FREQUENCY_BUFFER:
                case EDataType.BUTTON_BUFFER:
                case EDataType.EEPROM_V2_FIELD_BUFFER:
                case EDataType.SAM4_NVM_FIELD_BUFFER:
                case EDataType.VOLATILE_FIELD_BUFFER:
                case EDataType.DALI_US_BLOCK_BUFFER:
                case EDataType.RS_CODEC_BUFFER:
                case EDataType.THREE_LINE_SPI_BUFFER:
                case EDataType.NON_VOLATILE_V2_FIELD_BUFFER:
                case EDataType.CONFIRM_POINTS_BUFFER:
                case EDataType.TSC_BUFFER:
                case EDataType.REQUEST_POINTS_BUFFER:
                case EDataType.SOCKET_BUFFER:
                case EDataType.EEPROM_V3_FIELD_BUFFER:
                case EDataType.DRS_BLOCK_BUFFER:
                case EDataType.CONFIRM_BUFFER:
                case EDataType.REQUEST_BUFFER:
                case EDataType.IAUDIO_IDS_SPI_BUFFER:
                case EDataType.PIO_BUFFER:
                case EDataType.I2C_BODY_BUFFER:
                case EDataType.I2C_BUS_ACCESS_BUFFER:
                case EDataType.ADKXMOS_SPI_BUFFER:
                case EDataType.UI_BUFFER:
                case EDataType.RTDM15X4D_INPUT_BUFFER:
                case EDataType.RTDM15X4U_IO_BUFFER:

                //Fader Mixer
                case EDataType.FADER_MIXER_BUFFER:
                case EDataType.DANTE_DATA_BUFFER:
                case EDataType.UNKNOWN_BUFFER_TYPE:
                case EDataType.TIMER_BUFFER:
                case EDataType.PIN_OBJECT_BUFFER:
                case EDataType.DATA_BUFFER_LIST_HEAD:
                case EDataType.TEST_BUFFER:
                case EDataType.USB_BODY_BUFFER:
                case EDataType.USB_BUS_ACCESS_BUFFER:
                case EDataType.USBDEVICE_CLASS_BUFFER:
                case EDataType.USB_CLASS_BUFFER:
                case EDataType.USB1_0_INTERFACE_BUFFER:
                case EDataType.USB1_1_INTERFACE_BUFFER:
                case EDataType.USB2_0_INTERFACE_BUFFER:
                case EDataType.USB_DD_BUFFER:
                case EDataType.USB_ENUMERATION_BUFFER:
                case EDataType.USB_STANDARD_REQUEST_BUFFER:
                case EDataType.AUDIO_OUT_INTERFACE_BUFFER:
                case EDataType.AUDIO_IN_INTERFACE_BUFFER:
                case EDataType.USB_AUDIO_STREAM_BUFFER:
                case EDataType.USB_AUDIO_OUT_INTERFACE_BUFFER:
                case EDataType.USB_AUDIO_IN_INTERFACE_BUFFER:
                case EDataType.USB_AUDIO_LISTENING_STREAM_BUFFER:
                case EDataType.USBA_TX_BLOCK_BUFFER:
                case EDataType.USBA_RX_BLOCK_BUFFER:
                case EDataType.MICROPHONE_MIXER_BUFFER:
                case EDataType.PARAMETRIC_EQ_BUFFER:
                case EDataType.COMPRESSOR_BUFFER:
                case EDataType.UPSAMPLER_BUFFER:
                case EDataType.DOWNSAMPLER_BUFFER:
                case EDataType.PANNER_BUFFER:
                case EDataType.MUTELOGIC_BUFFER:
                case EDataType.VOX_BUFFER:
                case EDataType.REVERBERATOR_BUFFER:
                case EDataType.ACOUSTIC_GENERATOR_BUFFER:
                case EDataType.NFL_BUFFER:
                case EDataType.GENERIC_DC3_CONTENT:
                case EDataType.VOLATILE_LIB_DATA:
                case EDataType.NVM_EEPROM_LIB_DATA:
                case EDataType.NVM_SAM4_LIB_DATA:
                case EDataType.NVM_EEPROM_V2_LIB_DATA:
                case EDataType.EEPROM_FS_DMS_LIB_DATA:
                case EDataType.SAM4_FS_DMS_LIB_DATA:
                case EDataType.INTER_FREQUENCY_BUFFER:
                case EDataType.INTRA_FREQUENCY_BUFFER:
                case EDataType.FREQUENCY_EFFECT_FC0:
                case EDataType.FREQUENCY_EFFECT_FC00:
                case EDataType.FREQUENCY_EFFECT_FC1:
                case EDataType.FREQUENCY_EFFECT_FC2:
                case EDataType.FREQUENCY_EFFECT_FC3:
                case EDataType.FREQUENCY_EFFECT_FC5:
                case EDataType.FREQUENCY_EFFECT_FC8:
                case EDataType.FREQUENCY_EFFECT_FC11:
                case EDataType.FREQUENCY_EFFECT_FC22:
                case EDataType.FREQUENCY_EFFECT_FC49:
                case EDataType.FREQUENCY_EFFECT_FC72:
                case EDataType.FREQUENCY_EFFECT_FC117:
                case EDataType.FREQUENCY_EFFECT_FC124:
                case EDataType.FREQUENCY_EFFECT_FC134:
                case EDataType.FREQUENCY_EFFECT_FC135:
                case EDataType.FREQUENCY_EFFECT_FC136:
                case EDataType.FREQUENCY_EFFECT_FC141:
                case EDataType.FREQUENCY_EFFECT_USER_FC1:
                case EDataType.FUNCTION_TABLE_BUFFER:
                case EDataType.UNKNOWN_BUFFER_FORMAT:
                case EDataType.DSPL_LA0_BUFFER:
                case EDataType.DSPL_LA16_BUFFER:
                case EDataType.DSPL_LA24S_BUFFER:
                case EDataType.DSPL_LA48S_BUFFER:
                case EDataType.RAW_I2S_BUFFER:
                case EDataType.DSP_BUFFER:
                case EDataType.TDM8_SPORT1_A_BUFFER:
                case EDataType.WMID_BUFFER:
                    // Every type in this long list of driver, USB, processing, storage and
                    // frequency types is listed on purpose so that it stays Transparent without
                    // reaching the default branch. A type that should get no colour must be added
                    // here, otherwise it trips the assertion in debug builds.
                    rVal = Brushes.Transparent;
                    break;
                default:
                    // Debug.Assert is compiled only into DEBUG builds. In a release build, an
                    // unlisted EDataType value falls through silently and Transparent is returned,
                    // because rVal was never reassigned.
                    Debug.Assert(false, "A new EDataType was encountered. Might need to create a new Boxes Brush in the CommonUI/Resources/Brushes.xaml or check to for a duplicate EDataType");
                    break;
            }

            // The result is either a brush from the application resources or Brushes.Transparent.
            // Transparent is also returned for a valid enum value that matches no case.
            return rVal;
        }

        /// <summary>
        /// This method is not part of IValueConverter, so a binding never calls it on its own; code
        /// must call it directly. Unlike Convert, it returns null for a non-EDataType value instead
        /// of Transparent.
        /// </summary>
        public object ThumbnailConvert(object value, Type targetType, object parameter, CultureInfo culture)
        { 
            //Check if the value is a valid enum type
            if (!(value is EDataType))
                return null;

            // The cast is checked by the is test above, so it only runs for real EDataType values.
            EDataType bufferType = (EDataType)value;

            //the return value
            dynamic rVal = Brushes.Transparent;

            // Only one type is handled specially here; everything else goes through Convert, so
            // any new colour added there also appears in thumbnails.
            switch (bufferType)
            {
                //GatingGroup Block
                case EDataType.GATING_GROUP_BUFFER:
                    // The gating group thumbnail uses FVGatingGroupThumbnailColorBrush instead of
                    // the GatingGroupColorBrush that Convert would return, and this is the only
                    // type whose thumbnail colour differs. The same resource and cast rules apply
                    // here as in Convert.
                    rVal = (Brush)Application.Current.Resources["FVGatingGroupThumbnailColorBrush"];
                    break;
                default:
                    // Passing the original value, not bufferType, is fine here, since Convert runs
                    // its own is check and cast and so gives exactly the result a direct call
                    // would give.
                    rVal = Convert(value, targetType, parameter, culture);
                    break;
            }

            // rVal is declared dynamic, but every path assigns it either a Brush or the object
            // Convert returns, so the caller gets the same object either way.
            return rVal;
        }

        /// <summary>
        /// Not supported, the conversion is one-way
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any TwoWay or OneWayToSource binding that uses this converter throws when the target
            // value is written back. Bind with Mode=OneWay.
            throw new NotSupportedException();
        }
    }
}
