/*
 * Maps an EDataType value to an icon for a one-way WPF binding. Convert picks a
 * System.Drawing.Bitmap from the project's Resources in a single switch and passes it to
 * ImageHelper.BitmapToImageSource, whose result is returned for WPF to display. Values with no
 * icon and unlisted values leave the bitmap null and still reach that helper. Non-enum input
 * returns null before the switch. ConvertBack throws because the mapping cannot be reversed.
 */
using System;
using System.Windows.Data;
using CommonUI.Properties;
using static WeldeNor.Constants;

namespace CommonUI.Converters
{
    /// <summary>
    /// Stateless: on every call the bitmap is read from Resources and converted again, and this
    /// class keeps no cache of the resulting image.
    /// </summary>
    public class DataTypeToImageConverter : IValueConverter
    {

        /// <summary>
        /// Only a boxed EDataType is accepted; targetType, parameter and culture are ignored.
        /// Example: m_lineInput and m_standardMicrophone both get InputImage here, though the
        /// group-brush converter gives them separate colors.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            EDataType datatype;
            if (value is EDataType)
                datatype = (EDataType)value;
            else
                return null;

            // Stays null unless a case assigns it; every path after the type check ends at the
            // helper call below.
            System.Drawing.Bitmap b = null;

            // Many values share one image. InputImage covers four input kinds, SpeakerImage five
            // speaker kinds and BeamformingMicImage four beamforming kinds, and the OTG pair
            // reuses the USB Rx/Tx images.
            switch (datatype)
            {
                case EDataType.m_microphoneInput:
                    b = Resources.InputImage;
                    break;
                case EDataType.m_telcoRXOutput:
                    b = Resources.TelcoRxImage;
                    break;
                case EDataType.m_telcoTXInput:
                    b = Resources.TelcoTxImage;
                    break;
                case EDataType.m_usbPhoneTX:
                    b = Resources.VoIPTxImage;
                    break;
                case EDataType.m_dspBlock:
                    b = Resources.ProcessingBlockImage;
                    break;
                case EDataType.m_fader:
                    b = Resources.FaderImage;
                    break;
                case EDataType.m_usbPhoneRX:
                    b = Resources.VoIPRxImage;
                    break;
                case EDataType.m_generalOutput:
                    b = Resources.OutputImage;
                    break;
                case EDataType.m_usbTX:
                    b = Resources.USBTxImage;
                    break;
                case EDataType.m_usbRX:
                    b = Resources.USBRxImage;
                    break;
                // Unlike the brush converter, gating groups have a case here. They always get the
                // unassigned image, since the enum value alone carries nothing about assignment.
                case EDataType.m_gatingGroup:
                    b = Resources.GatingGroupUnassignedImage;
                    break;
                case EDataType.m_speakerOutput:
                    b = Resources.SpeakerImage;
                    break;
                case EDataType.m_beamformingMIC:
                    b = Resources.BeamformingMicImage;
                    break;
                case EDataType.m_mobileRX:
                    b = Resources.MobileRxImage;
                    break;
                case EDataType.m_mobileTX:
                    b = Resources.MobileTxImage;
                    break;
                case EDataType.m_microphone:
                    b = Resources.InputImage;
                    break;
                case EDataType.m_output:
                    b = Resources.OutputImage;
                    break;
                case EDataType.m_lineInput:
                    b = Resources.InputImage;
                    break;
                case EDataType.m_speaker:
                    b = Resources.SpeakerImage;
                    break;
                case EDataType.m_dspblock2x2:
                    b = Resources.ProcessingBlockImage;
                    break;
                case EDataType.m_beamformingMIC2:
                    b = Resources.BeamformingMicImage;
                    break;
                case EDataType.m_speakerPreview:
                    b = Resources.SpeakerImage;
                    break;
                case EDataType.m_dante:
                    b = Resources.DanteRxImage;
                    break;
                case EDataType.m_dante_sinkNode:
                    b = Resources.DanteTxImage;
                    break;
                case EDataType.m_standardMicrophone:
                    b = Resources.InputImage;
                    break;
                case EDataType.m_dialogMicrophone:
                    b = Resources.DialogMicImage;
                    break;
                case EDataType.m_otg_u2_c1ih_rx:
                    b = Resources.USBRxImage;
                    break;
                case EDataType.m_otg_u2_c1ih_tx:
                    b = Resources.USBTxImage;
                    break;
                case EDataType.m_bluetooth_rx:
                    b = Resources.BluetoothRxImage;
                    break;
                case EDataType.m_bluetooth_tx:
                    b = Resources.BluetoothTxImage;
                    break;
                case EDataType.m_extm_beamformingMIC:
                    b = Resources.BeamformingMicImage;
                    break;
                case EDataType.m_extm_speaker:
                    b = Resources.SpeakerImage;
                    break;
                case EDataType.m_beamformingMIC3:
                    b = Resources.BeamformingMicImage;
                    break;
                case EDataType.m_speaker2:
                    b = Resources.SpeakerImage;
                    break;
                // From here to default no bitmap is assigned, so these values and any unlisted
                // ones all pass null to the helper.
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
                case EDataType.m_mixerMatrixgain:                    break;
                case EDataType.m_mic_pod2:                    break;
                case EDataType.m_dante_source_group:                    break;
                case EDataType.m_dante_sink_group:                    break;
                default:
                    b = null;
                    break;
            }

            // The returned object is whatever the helper produces; it is not checked against
            // targetType.
            return CommonUI.Helpers.ImageHelper.BitmapToImageSource(b);
        }
        /// <summary>
        /// Several values share each image, so an image cannot be mapped back to one EDataType;
        /// bindings using this converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
