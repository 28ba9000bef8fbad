/*
 * Maps each EDataType channel type to the text shown to users for its group, through one static
 * switch that keeps no state. Huddle channel types read the optional isTemplate flag, which adds a
 * "(Huddle)" prefix, and any type the switch does not list yields an empty string.
 */
using System.Linq;
using System.Text.RegularExpressions;


using static WeldeNor.Constants;

namespace CommonUI.Helpers
{
    /// <summary>
    /// Channel helpers.
    /// </summary>
    public static class ChannelHelpers
    {
        #region Public Methods

        /// <summary>
        /// Convert from ChannelDataType into a display name.
        /// </summary>
        /// <param name="dataType"> Channel Data Type. </param>
        /// <returns> Name used for user-friendly display. </returns>
        public static string ChannelDataTypeToGroupTypeName(EDataType dataType, bool isTemplate = false)
        {
            // Every case returns at once, so no case falls through and the order of the cases does
            // not change any result.
            switch (dataType)
            {
                case EDataType.DEV_ECHO_CANCELLER:
                    return "Mic/Line Input AEC";
                case EDataType.DEV_MIC_LINE_INPUT:
                    return "Mic/Line Input";
                case EDataType.DEV_MIC_ARRAY:
                    return "Beamforming Mic";
                case EDataType.DEV_MIC_BMA_CT_STEREO:
                    return "BMA CT";
                case EDataType.DEV_MIC_BMA_CTH:
                    return "BMA CTH";
                case EDataType.DEV_MIC_BMA_360:
                    return "BMA 360";
                case EDataType.DEV_MIC_LINE_OUTPUT:
                    return "Mic/Line Output";
                case EDataType.DEV_SPEAKER_LINE_OUT:
                    return "Speaker";
                case EDataType.DEV_BMA_SPEAKER_STEREO:
                    return "BMA CT Speaker";
                case EDataType.DEV_BMA_SPEAKER_CTH:
                    return "BMA CTH Speaker";
                case EDataType.DEV_BMA_SPEAKER_360:
                    return "BMA 360 Speaker";
                case EDataType.DEV_TELCO_RECEIVE:
                    return "Telco Rx";
                case EDataType.DEV_TELCO_TRANSMIT:
                    return "Telco Tx";
                case EDataType.DEV_PROCESSING_BLOCK:
                    return "Processing Block";
                // Virtual processing channels are shown under the name "Fader", not under a name
                // built from their type.
                case EDataType.DEV_VIRTUAL_PROCESSING_CHANNEL:
                    return "Fader";
                case EDataType.DEV_VOIP_RECEIVE:
                    return "VoIP Rx";
                case EDataType.DEV_VOIP_TRANSMIT:
                    return "VoIP Tx";
                case EDataType.DEV_USB_AUDIO_RECEIVE:
                    return "USB Rx";
                case EDataType.DEV_USB_AUDIO_TRANSMIT:
                    return "USB Tx";
                case EDataType.GRP_GATING_GROUP:
                    return "Gating Group";
                case EDataType.DEV_DIALOG_MICROPHONE:
                    return "Dialog Microphone";
                case EDataType.DEV_XMOS_USB_AUDIO_RECEIVE:
                    return "xUSB Rx";
                case EDataType.DEV_XMOS_USB_AUDIO_TRANSMIT:
                    return "xUSB Tx";
                // From here on the result can depend on isTemplate. With it false,
                // DEV_HUDDLE_AEC_INPUT gives "Mic/Line Input AEC", the same text as
                // DEV_ECHO_CANCELLER above. With it true, it gives "(Huddle) Mic/Line Input AEC",
                // so the two types can be told apart in a template list.
                case EDataType.DEV_HUDDLE_AEC_INPUT:
                    if (isTemplate)
                    {
                        return "(Huddle) Mic/Line Input AEC";
                    }
                    return "Mic/Line Input AEC";
                case EDataType.DEV_HUDDLE_LINE_INPUT:
                    if (isTemplate)
                    {
                        return "(Huddle) Line Input";
                    }
                    return "Line Input";
                case EDataType.DEV_HUDDLE_MOBILE_RX:
                    if (isTemplate)
                    {
                        return "(Huddle) Mobile Phone Rx";
                    }
                    return "Mobile Phone Rx";
                // Both branches return "Bluetooth Rx", so isTemplate has no effect for this type,
                // and the same holds for the Bluetooth Tx case at the end.
                case EDataType.DEV_BLUETOOTH_HF_HS_RX:
                    if (isTemplate)
                    {
                        return "Bluetooth Rx";
                    }
                    return "Bluetooth Rx";
                // Without the flag this gives "Processing Block", the same text as
                // DEV_PROCESSING_BLOCK.
                case EDataType.DEV_HUDDLE_PROCESSING_BLOCK:
                    if (isTemplate)
                    {
                        return "(Huddle) Processing Block";
                    }
                    return "Processing Block";
                case EDataType.DEV_HUDDLE_LINE_OUTPUT:
                    if (isTemplate)
                    {
                        return "(Huddle) Output";
                    }
                    return "Output";
                // Without the flag this gives "Speaker", the same text as DEV_SPEAKER_LINE_OUT.
                case EDataType.DEV_HUDDLE_SPEAKER:
                    if (isTemplate)
                    {
                        return "(Huddle) Speaker";
                    }
                    return "Speaker";
                case EDataType.DEV_HUDDLE_MOBILE_TX:
                    if (isTemplate)
                    {
                        return "(Huddle) Mobile Phone Tx";
                    }
                    return "Mobile Phone Tx";
                case EDataType.DEV_BLUETOOTH_HF_HS_TX:
                    if (isTemplate)
                    {
                        return "Bluetooth Tx";
                    }
                    return "Bluetooth Tx";
            }
            // Reached for any type that has no case above, for example GRP_INPUT, so callers get
            // an empty string and no exception.
            return "";
        }
        #endregion Public Methods
    }
}
