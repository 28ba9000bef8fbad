/*
 * Maps an EDataType value to a WPF Brush from the application resource dictionary, for a one-way
 * binding that colors nodes by their group. Convert does the lookup in one switch. It starts from
 * the undefined-group brush, so non-enum input, enum values listed without a brush and values not
 * listed at all get that same color. ThumbnailConvert adds one exception for gating groups on top
 * of Convert and otherwise delegates to it. ConvertBack throws, so values are never pushed back.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using static WeldeNor.Constants;

namespace CommonUI.Converters
{
    /// <summary>
    /// Holds no state: each call reads brushes from Application.Current.Resources, so every key
    /// used below must be present there whenever a binding evaluates, and a replaced entry is seen
    /// on the next conversion.
    /// </summary>
    public class DataTypeToGroupBrushConverter : IValueConverter
    {
        /// <summary>
        /// Always returns a Brush taken from resources; targetType, parameter and culture are
        /// ignored. Example: m_lineInput gives LineInputGroupColorBrush, while m_gatingGroup, which
        /// has no case here, drops into default and gives UndefinedGroupColorBrush.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The color for nodes that should belong to some group, but don't yet.
            Brush result = (Brush)Application.Current.Resources["UndefinedGroupColorBrush"];

            EDataType datatype;
            // Only a boxed EDataType passes this test; a null, a boxed int holding the same
            // numeric value, or any other type returns the undefined brush at once.
            if (value is EDataType)
                datatype = (EDataType)value;
            else
                return result;

            // Several values share one brush. Both microphone values map to
            // MicrophoneGroupColorBrush, five speaker-type values to SpeakerOutputGroupColorBrush
            // and four beamforming values to BeamFormerGroupColorBrush. The OTG pair reuses the
            // USB Rx/Tx brushes. Changing one resource therefore recolors every value mapped to
            // it.
            switch (datatype)
            {
                case EDataType.m_microphoneInput:
                    result = (Brush)Application.Current.Resources["MicrophoneGroupColorBrush"];
                    break;
                case EDataType.m_telcoRXOutput:
                    result = (Brush)Application.Current.Resources["TelcoRxGroupColorBrush"];
                    break;
                case EDataType.m_telcoTXInput:
                    result = (Brush)Application.Current.Resources["TelcoTxGroupColorBrush"];
                    break;
                case EDataType.m_usbPhoneTX:
                    result = (Brush)Application.Current.Resources["VoIPTxGroupColorBrush"];
                    break;
                case EDataType.m_dspBlock:
                    result = (Brush)Application.Current.Resources["ProcBlockGroupColorBrush"];
                    break;
                case EDataType.m_fader:
                    result = (Brush)Application.Current.Resources["FaderGroupColorBrush"];
                    break;
                case EDataType.m_usbPhoneRX:
                    result = (Brush)Application.Current.Resources["VoIPRxGroupColorBrush"];
                    break;
                case EDataType.m_generalOutput:
                    result = (Brush)Application.Current.Resources["OutputGroupColorBrush"];
                    break;
                case EDataType.m_usbTX:
                    result = (Brush)Application.Current.Resources["USBTxGroupColorBrush"];
                    break;
                case EDataType.m_usbRX:
                    result = (Brush)Application.Current.Resources["USBRxGroupColorBrush"];
                    break;
                case EDataType.m_speakerOutput:
                    result = (Brush)Application.Current.Resources["SpeakerOutputGroupColorBrush"];
                    break;
                case EDataType.m_beamformingMIC:
                    result = (Brush)Application.Current.Resources["BeamFormerGroupColorBrush"];
                    break;
                // The mobile values are colored with the Aux brush keys, while the image converter
                // shows mobile images for them.
                case EDataType.m_mobileRX:
                    result = (Brush)Application.Current.Resources["AuxRxGroupColorBrush"];
                    break;
                case EDataType.m_mobileTX:
                    result = (Brush)Application.Current.Resources["AuxTxGroupColorBrush"];
                    break;
                case EDataType.m_microphone:
                    result = (Brush)Application.Current.Resources["MicrophoneGroupColorBrush"];
                    break;
                case EDataType.m_output:
                    result = (Brush)Application.Current.Resources["OutputGroupColorBrush"];
                    break;
                case EDataType.m_lineInput:
                    result = (Brush)Application.Current.Resources["LineInputGroupColorBrush"];
                    break;
                case EDataType.m_speaker:
                    result = (Brush)Application.Current.Resources["SpeakerOutputGroupColorBrush"];
                    break;
                case EDataType.m_dspblock2x2:
                    result = (Brush)Application.Current.Resources["ProcBlockGroupColorBrush"];
                    break;
                case EDataType.m_beamformingMIC2:
                    result = (Brush)Application.Current.Resources["BeamFormerGroupColorBrush"];
                    break;
                case EDataType.m_speakerPreview:
                    result = (Brush)Application.Current.Resources["SpeakerOutputGroupColorBrush"];
                    break;
                // The Dante input key lacks the Group part that the other keys carry, so renaming
                // resources must keep this exact key.
                case EDataType.m_dante:
                    result = (Brush)Application.Current.Resources["DanteInputColorBrush"];
                    break;
                case EDataType.m_dante_sinkNode:
                    result = (Brush)Application.Current.Resources["DanteOutputGroupColorBrush"];
                    break;
                case EDataType.m_standardMicrophone:
                    result = (Brush)Application.Current.Resources["StandardMicrophoneGroupColorBrush"];
                    break;
                case EDataType.m_dialogMicrophone:
                    result = (Brush)Application.Current.Resources["DialogMicrophoneGroupColorBrush"];
                    break;
                case EDataType.m_otg_u2_c1ih_rx:
                    result = (Brush)Application.Current.Resources["USBRxGroupColorBrush"];
                    break;
                case EDataType.m_otg_u2_c1ih_tx:
                    result = (Brush)Application.Current.Resources["USBTxGroupColorBrush"];
                    break;
                case EDataType.m_bluetooth_rx:
                    result = (Brush)Application.Current.Resources["BluetoothRxGroupColorBrush"];
                    break;
                case EDataType.m_bluetooth_tx:
                    result = (Brush)Application.Current.Resources["BluetoothTxGroupColorBrush"];
                    break;
                case EDataType.m_extm_beamformingMIC:
                    result = (Brush)Application.Current.Resources["BeamFormerGroupColorBrush"];
                    break;
                case EDataType.m_extm_speaker:
                    result = (Brush)Application.Current.Resources["SpeakerOutputGroupColorBrush"];
                    break;
                case EDataType.m_beamformingMIC3:
                    result = (Brush)Application.Current.Resources["BeamFormerGroupColorBrush"];
                    break;
                case EDataType.m_speaker2:
                    result = (Brush)Application.Current.Resources["SpeakerOutputGroupColorBrush"];
                    break;
                // From here to default the cases leave result unchanged, so these values get the
                // undefined brush just as unlisted ones do. This includes
                // m_enhancedBeamformingMIC, which does not get the beamformer color. Giving one of
                // these a color means assigning result in its own case.
                case EDataType.m_inputGroup:
                    break;
                case EDataType.m_ir:
                    break;
                case EDataType.m_mixerNode:
                    break;
                case EDataType.m_processor:
                    break;
                case EDataType.m_outputGroup:
                    break;
                case EDataType.m_aec:
                    break;
                case EDataType.m_comfortNoiseGenerator:
                    break;
                case EDataType.m_levelControlLimiter:
                    break;
                case EDataType.m_ins:
                    break;
                case EDataType.m_enhancedBeamformingMIC:
                    break;
                case EDataType.m_capability_beamformers:
                    break;
                case EDataType.m_capability_multidevices:
                    break;
                case EDataType.m_globalCapabilities:
                    break;
                case EDataType.m_mixerMatrixgain:
                    break;
                case EDataType.m_mic_pod2:
                    break;
                case EDataType.m_dante_source_group:
                    break;
                case EDataType.m_dante_sink_group:
                    break;
                // Reached by any value not named above, m_gatingGroup among them; it reassigns the
                // same undefined brush that result already holds.
                default:
                    result = (Brush)Application.Current.Resources["UndefinedGroupColorBrush"];
                    break;
            }

            return result;
        }


        /// <summary>
        /// Not part of IValueConverter, so a binding's Converter cannot reach it and it must be
        /// called from code. Unlike Convert, it returns null for non-enum input instead of the
        /// undefined brush.
        /// </summary>
        public object ThumbnailConvert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            EDataType datatype;
            if (value is EDataType)
                datatype = (EDataType)value;
            else
                return null;

            // Gating groups get their own thumbnail brush; passed to Convert they would hit its
            // default case and come back as the undefined brush.
            if (datatype == EDataType.m_gatingGroup)
            {
                return (Brush)Application.Current.Resources["FVGatingGroupThumbnailColorBrush"];
            }
            else
            {
                // Passes the original boxed value on, so Convert repeats the type check, which
                // always succeeds at this point.
                return Convert(value, targetType, parameter, culture);
            }
        }


        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Several enum values share each brush, so a brush cannot be mapped back to a single
            // EDataType; bindings using this converter must be one-way.
            throw new NotSupportedException();
        }



    }
}
