using System.Collections.Generic;

using WeldeNor;
using static WeldeNor.Constants;
using Common.Helpers;
namespace CommonUI.BussinessLogic
{
    /// <summary>
    /// Static channel-type lists. readonly fixes only the list references; any caller can still
    /// change their contents.
    /// </summary>
    public static class FVItemInfo
    {
        public static readonly List<EDataType> INPUT_CHANNEL_ROUTABLETYPES = new List<EDataType>() 
        {
            WeldeNor.Constants.EDataType.T_INPUT_FROM_TIMELINE,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_PLAYOUT,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_PIP,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_REDIOSTORE,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_RECEIVE,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_APP_CFG, 
            WeldeNor.Constants.EDataType.T_INPUT_FROM_P2P_CLIP, 
            WeldeNor.Constants.EDataType.T_INPUT_FROM_SDITUNER,
            WeldeNor.Constants.EDataType.T_INPUT_FOR_CTI_CONTROL,
            WeldeNor.Constants.EDataType.T_INPUT_FOR_CTI_CONTROL_EX,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_OMNIIPDEVICE,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_DECODER,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_RCS,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_ONAIR,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_UNIVERSALDEVICE437,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_NDI
        };

        public static readonly List<EDataType> OUTPUT_CHANNEL_ROUTABLETYPES = new List<EDataType>() 
        {
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_WORKBENCH,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_REDIO,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_ONAIR,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_PLAYOUT,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_EVERTZ_KEYER,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_CG,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_LIVEWALL,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_PREVIEW_CH1,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_PREVIEW,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_P2P_CLIP,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_APP_CFG,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_RCS,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_FORMAT_CONVERT,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_ENCODER
        };

        /// <summary>
        /// Separate values from the plain input and output lists of the same names, e.g.
        /// T_INOUTPUT_FROM_PIP versus T_INPUT_FROM_PIP.
        /// </summary>
        public static readonly List<EDataType> INOUT_CHANNEL_ROUTABLETYPES = new List<EDataType>() 
        {
            WeldeNor.Constants.EDataType.T_INOUTPUT_FROM_PIP,
            WeldeNor.Constants.EDataType.T_INOUTPUT_FROM_APP_CFG,
            WeldeNor.Constants.EDataType.T_INOUTPUT_FROM_BYPASS_NDI
        };

        /// <summary>
        /// Every entry here also appears in INPUT_CHANNEL_ROUTABLETYPES.
        /// </summary>
        public static readonly List<EDataType> INPUT_CHANNEL_SUPPORT_REFERENCE = new List<EDataType>
        {
            WeldeNor.Constants.EDataType.T_INPUT_FROM_TIMELINE,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_PIP,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_REDIOSTORE,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_RECEIVE,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_APP_CFG,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_PLAYOUT,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_RCS
        };

        /// <summary>
        /// Every entry here also appears in INPUT_CHANNEL_ROUTABLETYPES. This list adds
        /// T_INPUT_FROM_P2P_CLIP, which the reference list lacks.
        /// </summary>
        public static readonly List<EDataType> INPUT_CHANNEL_SUPPORT_ASSIGNING_TO_GATING_GROUP = new List<EDataType>
        {
            WeldeNor.Constants.EDataType.T_INPUT_FROM_TIMELINE,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_PLAYOUT,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_PIP,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_REDIOSTORE,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_RECEIVE,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_APP_CFG,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_P2P_CLIP,
            WeldeNor.Constants.EDataType.T_INPUT_FROM_RCS
        };

        /// <summary>
        /// Every entry here also appears in OUTPUT_CHANNEL_ROUTABLETYPES.
        /// </summary>
        public static readonly List<EDataType> OUTPUT_CHANNEL_SUPPORT_REFERENCE = new List<EDataType>
        {
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_WORKBENCH,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_REDIO,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_ONAIR,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_PLAYOUT,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_EVERTZ_KEYER,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_APP_CFG,
            WeldeNor.Constants.EDataType.T_OUTPUT_TO_RCS
        };
    }

}
