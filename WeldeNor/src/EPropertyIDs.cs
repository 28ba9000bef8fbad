/*
 * Gives a subset of the Constants.EProperty numbers a separate uint-backed enum type, so code can
 * take these IDs without accepting every EProperty member; casting a member back to
 * Constants.EProperty gives the number it copies.
 */
namespace WeldeNor
{
    /// <summary>
    /// The property IDs of CBMA2Microphone: the EProperty numbers of the same names.
    /// </summary>
    public enum EPropertyIDs : uint
    {
        /// <summary>
        /// The explicit cast is required, because a member of another enum type does not convert
        /// implicitly to this enum's uint base. As a constant cast, it stops the build if an
        /// EProperty number lies outside the uint range.
        /// </summary>
        MixerSelection = (uint)Constants.EProperty.MixerSelection,
        NonLinearProcessing = (uint)Constants.EProperty.NonLinearProcessing,
        EchoCancelMode = (uint)Constants.EProperty.EchoCancelMode,
        BFMode = (uint)Constants.EProperty.BFMode,
        LedBlinkMode = (uint)Constants.EProperty.LedBlinkMode,
        RefGain = (uint)Constants.EProperty.RefGain,
        AutomaticLevelControlEnable = (uint)Constants.EProperty.AutomaticLevelControlEnable,
        HDEchoCancelEnable = (uint)Constants.EProperty.HDEchoCancelEnable,
        BeamConfiguration = (uint)Constants.EProperty.BeamConfiguration,
        MuteOffCommand = (uint)Constants.EProperty.MuteOffCommand,
        MuteOnCommand = (uint)Constants.EProperty.MuteOnCommand,
        Version = (uint)Constants.EProperty.Version,
    }
}
