/*
 * Answers which visual parts a routable data type's component can show, by testing membership in
 * lists held by FVItemInfo. IsSupported maps each component kind to one predicate, and the content
 * predicates are built from the reference and gating-group checks, so changing one list changes
 * every answer that reads it.
 */
using CommonUI.BussinessLogic;

using WeldeNor;

namespace CommonUI.Helpers
{
    public static class DataTypeExtension
    {
        public static bool IsSupported(this Constants.EDataType routableType, Enumerations.EVisualComponentType vcType)
        {
            // A component kind without a case here, as well as any unlisted enum value, is
            // reported unsupported.
            switch (vcType)
            {
                case Enumerations.EVisualComponentType.GatingGroup:
                    return IsGatingGroupSupported(routableType);
                case Enumerations.EVisualComponentType.InputConnector:
                    return HasInputConnector(routableType);
                case Enumerations.EVisualComponentType.LeftContent:
                    return HasLeftContent(routableType);
                case Enumerations.EVisualComponentType.MicReferenceTag:
                    return IsMicReferenceTagSupported(routableType);
                case Enumerations.EVisualComponentType.OutputConnector:
                    return HasOutputConnector(routableType);
                case Enumerations.EVisualComponentType.RightContent:
                    return HasRightContent(routableType);
                default:
                    return false;
            }
        }

        public static bool IsGatingGroupSupported(this Constants.EDataType routableType)
        {
            return FVItemInfo.INPUT_CHANNEL_SUPPORT_ASSIGNING_TO_GATING_GROUP.Contains(routableType);
        }

        public static bool IsMicReferenceTagSupported(this Constants.EDataType routableType)
        {
            return FVItemInfo.INPUT_CHANNEL_SUPPORT_REFERENCE.Contains(routableType);
        }

        public static bool IsOutputReferenceTagSupported(this Constants.EDataType routableType)
        {
            return FVItemInfo.OUTPUT_CHANNEL_SUPPORT_REFERENCE.Contains(routableType);
        }

        /// <summary>
        /// An input connector is present for output-channel and in-out types; a type listed only
        /// among input-channel types gets no input connector but does get an output connector from
        /// HasOutputConnector.
        /// </summary>
        public static bool HasInputConnector(this Constants.EDataType routableType)
        {
            return FVItemInfo.OUTPUT_CHANNEL_ROUTABLETYPES.Contains(routableType)
                || FVItemInfo.INOUT_CHANNEL_ROUTABLETYPES.Contains(routableType);
        }

        public static bool HasOutputConnector(this Constants.EDataType routableType)
        {
            return FVItemInfo.INPUT_CHANNEL_ROUTABLETYPES.Contains(routableType)
                || FVItemInfo.INOUT_CHANNEL_ROUTABLETYPES.Contains(routableType);
        }

        /// <summary>
        /// Left content exists when either gating-group assignment or a mic reference is allowed,
        /// so a type in only one of those lists still returns true.
        /// </summary>
        public static bool HasLeftContent(this Constants.EDataType routableType)
        {
            return routableType.IsGatingGroupSupported()
                || routableType.IsMicReferenceTagSupported();
        }

        /// <summary>
        /// Right content depends solely on output-reference support.
        /// </summary>
        public static bool HasRightContent(this Constants.EDataType routableType)
        {
            return routableType.IsOutputReferenceTagSupported();
        }

        /// <summary>
        /// These three checks each test one list alone, unlike the connector checks, which combine
        /// a flow list with the in-out list.
        /// </summary>
        public static bool IsMatchedInputFlowType(this Constants.EDataType routableType)
        {
            return FVItemInfo.INPUT_CHANNEL_ROUTABLETYPES.Contains(routableType);
        }

        public static bool IsMatchedOutputFlowType(this Constants.EDataType routableType)
        {
            return FVItemInfo.OUTPUT_CHANNEL_ROUTABLETYPES.Contains(routableType);
        }

        public static bool IsMatchedInOutFlowType(this Constants.EDataType routableType)
        {
            return FVItemInfo.INOUT_CHANNEL_ROUTABLETYPES.Contains(routableType);
        }

    }
}
