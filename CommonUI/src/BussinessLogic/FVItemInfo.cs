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
        /// <summary>
        /// Sorted by 001 CrosspointExtensions.CanRouteTo: here its sources (a beamforming microphone,
        /// which it also routes to, takes that route at its reference tag), in the output list its
        /// destinations that route nowhere, in the in/out list those that do both. A type it routes
        /// neither from nor to (a speaker output, an aux channel) is in none.
        /// </summary>
        public static readonly List<EDataType> INPUT_CHANNEL_ROUTABLETYPES = new List<EDataType>() 
        {
            WeldeNor.Constants.EDataType.Microphone,
            WeldeNor.Constants.EDataType.BMA2Microphone,
            WeldeNor.Constants.EDataType.TelcoReceive,
            WeldeNor.Constants.EDataType.DanteInput,
            WeldeNor.Constants.EDataType.VoipReceive,
            WeldeNor.Constants.EDataType.UsbReceive,
            WeldeNor.Constants.EDataType.D20Microphone,
            WeldeNor.Constants.EDataType.UsbReceiveExp,
            WeldeNor.Constants.EDataType.HuddleMicrophone,
            WeldeNor.Constants.EDataType.StandardMicrophone,
            WeldeNor.Constants.EDataType.HuddleLineInput,
            WeldeNor.Constants.EDataType.BluetoothReceive,
            WeldeNor.Constants.EDataType.BMACTMicrophone,
            WeldeNor.Constants.EDataType.BMACTHMicrophone,
            WeldeNor.Constants.EDataType.BMA360Microphone
        };

        public static readonly List<EDataType> OUTPUT_CHANNEL_ROUTABLETYPES = new List<EDataType>() 
        {
            WeldeNor.Constants.EDataType.TelcoTransmit,
            WeldeNor.Constants.EDataType.DanteOutput,
            WeldeNor.Constants.EDataType.VoipTransmit,
            WeldeNor.Constants.EDataType.UsbTransmit,
            WeldeNor.Constants.EDataType.UsbTransmitExp,
            WeldeNor.Constants.EDataType.BluetoothTransmit,
            WeldeNor.Constants.EDataType.Output
        };

        /// <summary>
        /// Both sources and destinations of CanRouteTo.
        /// </summary>
        public static readonly List<EDataType> INOUT_CHANNEL_ROUTABLETYPES = new List<EDataType>() 
        {
            WeldeNor.Constants.EDataType.ProcBlock,
            WeldeNor.Constants.EDataType.Fader,
            WeldeNor.Constants.EDataType.MixerBlock
        };

        /// <summary>
        /// Every entry here also appears in INPUT_CHANNEL_ROUTABLETYPES: the microphones that
        /// CanRouteTo also takes as destinations, the route that a reference tag starts.
        /// </summary>
        public static readonly List<EDataType> INPUT_CHANNEL_SUPPORT_REFERENCE = new List<EDataType>
        {
            WeldeNor.Constants.EDataType.BMA2Microphone,
            WeldeNor.Constants.EDataType.BMACTMicrophone,
            WeldeNor.Constants.EDataType.BMACTHMicrophone,
            WeldeNor.Constants.EDataType.BMA360Microphone
        };

        /// <summary>
        /// Every entry here also appears in INPUT_CHANNEL_ROUTABLETYPES: the microphones.
        /// </summary>
        public static readonly List<EDataType> INPUT_CHANNEL_SUPPORT_ASSIGNING_TO_GATING_GROUP = new List<EDataType>
        {
            WeldeNor.Constants.EDataType.Microphone,
            WeldeNor.Constants.EDataType.BMA2Microphone,
            WeldeNor.Constants.EDataType.D20Microphone,
            WeldeNor.Constants.EDataType.HuddleMicrophone,
            WeldeNor.Constants.EDataType.StandardMicrophone,
            WeldeNor.Constants.EDataType.BMACTMicrophone,
            WeldeNor.Constants.EDataType.BMACTHMicrophone,
            WeldeNor.Constants.EDataType.BMA360Microphone
        };

        /// <summary>
        /// Every entry here also appears in OUTPUT_CHANNEL_ROUTABLETYPES: the outputs that take a
        /// reference (ReferenceUsed).
        /// </summary>
        public static readonly List<EDataType> OUTPUT_CHANNEL_SUPPORT_REFERENCE = new List<EDataType>
        {
            WeldeNor.Constants.EDataType.DanteOutput,
            WeldeNor.Constants.EDataType.Output
        };
    }

}
