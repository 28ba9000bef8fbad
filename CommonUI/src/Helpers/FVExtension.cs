/*
 * Classifies flow-view items for the rest of the UI by their FlowType and, for groups, also by
 * their DataType. Most checks compare one enum value or test membership in a fixed set. The
 * composite checks (IsRouteInput, IsRouteOutput, IsContainer, IsTag, IsRouteFromGroup) call the
 * simpler ones, so changing a base check changes every caller of a composite. The list helpers
 * decide whether a selection is all of one kind, and GetFlowTypeFromDataType turns a model's data
 * type into the flow type these checks expect. The class has no fields, so every method depends
 * only on its arguments.
 */
using CommonUI.BussinessLogic;
using CommonUI.Interfaces;
using CommonUI.Models;
using WeldeNor;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CommonUI.Helpers
{
    public static class FVExtension
    {
        #region property extension

        /// <summary>
        /// InternalRouteGroup is not in this set, so IsRouteFromGroup is false for it even though
        /// IsRoute is true.
        /// </summary>
        public static bool IsTypeRouteFromGroup(this Enumerations.FlowTypes flowtype)
        {
            // Covers every route with a group at either end, channel-to-group included.
            return flowtype == Enumerations.FlowTypes.RouteFromGroupToChannel ||
                   flowtype == Enumerations.FlowTypes.RouteFromGroupToGroup ||
                   flowtype == Enumerations.FlowTypes.RouteFromChannelToGroup;
        }

        public static bool HasType(this List<IFVItem> flowItems, Enumerations.FlowTypes flowType)
        {
            // This is a linear scan, so an empty list gives false. A null list throws, because
            // Exists is an instance call.
            return flowItems.Exists(i => i.FlowType == flowType);
        }

        /// <summary>
        /// True only for a non-empty list whose items all share one flow type other than None. An
        /// empty list yields None and false.
        /// </summary>
        public static bool IsUniqueNodes(this List<IFVItem> nodes, out Enumerations.FlowTypes types)
        {
            // GroupBy is lazy, so Count() and the First() calls below each enumerate the list
            // again. Example: [Input, Input] forms one group and yields Input and true, while
            // [Input, Output] forms two groups and yields None and false.
            var result = nodes.GroupBy(node => node.FlowType);
            if (result.Count() == 1)
            {
                // The group key equals this value, so the first element of the first group is
                // enough to read it.
                types = result.First().First().FlowType;
            }
            else
            {
                types = Enumerations.FlowTypes.None;
            }
            // The result is read from the out value, not from the group count, so a list made only
            // of None items forms one group and still returns false.
            return types != Enumerations.FlowTypes.None;
        }

        /// <summary>
        /// True only for a non-empty list whose models all share one data type other than
        /// DATA_UNINITIALIZED. Otherwise the out value is DATA_UNINITIALIZED.
        /// </summary>
        public static bool IsUniqueRoutableType(this List<IFVLazyObject> nodes, out Constants.EDataType routableType)
        {
            // This has the same shape as IsUniqueNodes but groups by Model.DataType. Example: two
            // nodes whose models are both Group form one group and yield Group and true.
            var result = nodes.GroupBy(node => node.Model.DataType);
            if (result.Count() == 1)
            {
                routableType = result.First().First().Model.DataType;
            }
            else
            {
                routableType = Constants.EDataType.DATA_UNINITIALIZED;
            }
            return routableType != Constants.EDataType.DATA_UNINITIALIZED;
        }

        /// <summary>
        /// IsGroup accepts both routing and gating groups, so these three checks include gating
        /// groups. The *RoutingGroup variants below exclude them.
        /// </summary>
        public static bool IsInputGroup(this IFVItem item)
        {
            // Because && short-circuits, the data type is only examined for items whose flow type
            // is already a group.
            return item.IsGroup() && item.DataType.IsMatchedInputFlowType();
        }

        public static bool IsOutputGroup(this IFVItem item)
        {
            return item.IsGroup() && item.DataType.IsMatchedOutputFlowType();
        }

        public static bool IsInOutGroup(this IFVItem item)
        {
            return item.IsGroup() && item.DataType.IsMatchedInOutFlowType();
        }

        public static bool IsInputRoutingGroup(this IFVItem item)
        {
            // These use the same data-type tests as the three checks above, but IsRoutingGroup
            // rejects the GatingGroup flow type, so a gating group never passes any of them.
            return item.IsRoutingGroup() && item.DataType.IsMatchedInputFlowType();
        }

         /// <summary>
         /// This pairs the routing-group check with IsMicReferenceTagSupported on the data type, so
         /// gating groups are excluded here as well.
         /// </summary>
         public static bool IsSupportedMicRefRoutingGroup(this IFVItem item)
        {
            return item.IsRoutingGroup() && item.DataType.IsMicReferenceTagSupported();
        }

        public static bool IsOutputRoutingGroup(this IFVItem item)
        {
            return item.IsRoutingGroup() && item.DataType.IsMatchedOutputFlowType();
        }

        public static bool IsInOutRoutingGroup(this IFVItem item)
        {
            return item.IsRoutingGroup() && item.DataType.IsMatchedInOutFlowType();
        }
        #endregion property extension
        
        #region flow type extension

        /// <summary>
        /// Nodes are the drawn boxes. Routes, member lines and tags are never nodes.
        /// </summary>
        public static bool IsNode(this IFVIDAble item)
        {
            // BoundaryBox and MixerBlock count as nodes, so a filter on IsNode keeps them along
            // with channels and groups. Every other flow type, None included, falls to the default
            // case.
            switch (item.FlowType)
            {
                case Enumerations.FlowTypes.Input:
                case Enumerations.FlowTypes.Output:
                case Enumerations.FlowTypes.InOut:
                case Enumerations.FlowTypes.GatingGroup:
                case Enumerations.FlowTypes.RoutingGroup:
                case Enumerations.FlowTypes.MixerBlock:
                case Enumerations.FlowTypes.BoundaryBox:
                    return true;

                default:
                    return false;
            }
        }

        public static bool IsChannel(this IFVIDAble item)
        {
            var flowType = item.FlowType;

            // Channels are the three plain node kinds. Groups, mixer blocks and boundary boxes
            // pass IsNode but not this check.
            return flowType == Enumerations.FlowTypes.Input || 
                flowType == Enumerations.FlowTypes.Output ||
                flowType == Enumerations.FlowTypes.InOut;
        }

        public static bool IsMixerBlock(this IFVIDAble item)
        {
            return Enumerations.FlowTypes.MixerBlock == item.FlowType;
        }

        public static bool IsGatingGroup(this IFVIDAble item)
        {
            return Enumerations.FlowTypes.GatingGroup == item.FlowType;
        }

        /// <summary>
        /// MixerBlockMemberLine counts as both a route here and a member line in IsMemberLine.
        /// </summary>
        public static bool IsRoute(this IFVIDAble item)
        {
            var flowType = item.FlowType;

            // InternalRouteChannel and InternalRouteGroup are listed separately from
            // InternalRoute, and IsRouteChannelChannel matches only InternalRouteChannel.
            return flowType == Enumerations.FlowTypes.InternalRoute ||
                flowType == Enumerations.FlowTypes.RouteFromChannelToGroup ||
                flowType == Enumerations.FlowTypes.RouteFromGroupToChannel ||
                flowType == Enumerations.FlowTypes.RouteFromGroupToGroup ||
                flowType == Enumerations.FlowTypes.PreroutedChannel ||
                flowType == Enumerations.FlowTypes.InternalRouteChannel ||
                flowType == Enumerations.FlowTypes.InternalRouteGroup ||
                flowType == Enumerations.FlowTypes.MixerBlockMemberLine;
        }

        public static bool IsRouteChannelChannel(this IFVIDAble item)
        {
            return item.FlowType == Enumerations.FlowTypes.InternalRouteChannel;
        }

		public static bool IsRouteFromGroup(this IFVIDAble item)
        {
            // This delegates to the FlowTypes extension above, so the set of group-ended route
            // types is kept in one place.
            return item.FlowType.IsTypeRouteFromGroup();
        }

		public static bool IsInputChannel(this IFVIDAble item)
        {
            return item.FlowType == Enumerations.FlowTypes.Input;
        }

        public static bool IsInOutChannel(this IFVIDAble item)
        {
            return item.FlowType == Enumerations.FlowTypes.InOut;
        }

        public static bool IsOutputChannel(this IFVIDAble item)
        {
            return item.FlowType == Enumerations.FlowTypes.Output;
        }

        public static bool IsMemberLine(this IFVIDAble item)
        {
            var flowType = item.FlowType;

            return flowType == Enumerations.FlowTypes.MemberLineChannelToBlock ||
                   flowType == Enumerations.FlowTypes.MemberLineChannelToGroup ||
                   flowType == Enumerations.FlowTypes.MemberLineGroupToBlock ||
                   flowType == Enumerations.FlowTypes.ExternalRouteGroupMixerBlock ||
                   flowType == Enumerations.FlowTypes.MixerBlockMemberLine;
        }

        /// <summary>
        /// Mixer blocks and in/out items pass both this and IsRouteOutput. Group checks need an
        /// IFVItem for its DataType, so any other IFVIDAble matches only by flow type.
        /// </summary>
        public static bool IsRouteInput(this IFVIDAble item)
        {
            // The is-check before each as-cast keeps the cast from yielding null. Example: a
            // RoutingGroup item whose data type matches an input flow type passes through
            // IsInputGroup, while an Output channel fails every test and returns false. Gating
            // groups can pass too, since IsInputGroup relies on IsGroup.
            return IsInputChannel(item) || IsInOutChannel(item) ||
                (item is IFVItem && (item as IFVItem).IsInOutGroup()) ||
                (item is IFVItem && (item as IFVItem).IsInputGroup()) ||
                IsMixerBlock(item);
        }

        public static bool IsRouteOutput(this IFVIDAble item)
        {
            // Output channels and output groups are accepted here but not by IsRouteInput, and an
            // Input channel returns false.
            return IsInOutChannel(item) || IsOutputChannel(item) ||
                (item is IFVItem && (item as IFVItem).IsInOutGroup()) ||
                (item is IFVItem && (item as IFVItem).IsOutputGroup()) ||
                IsMixerBlock(item);
        }

        public static bool IsMixerBlockMemberLine(this IFVIDAble item)
        {
            return item.FlowType == Enumerations.FlowTypes.MixerBlockMemberLine;
        }

        public static bool IsRoutingGroup(this IFVIDAble item)
        {
            // Unlike IsGroup, this returns false for a GatingGroup flow type, which is what
            // separates the *RoutingGroup helpers from the plain group helpers.
            return item.FlowType == Enumerations.FlowTypes.RoutingGroup;
        }

        /// <summary>
        /// Gating groups are groups but not containers.
        /// </summary>
        public static bool IsContainer(this IFVIDAble item)
        {
            // Channels and boundary boxes are nodes but not containers either.
            return item.IsMixerBlock() || item.IsRoutingGroup();
        }

        public static bool IsGroup(this IFVIDAble item)
        {
            var flowType = item.FlowType;

            return flowType == Enumerations.FlowTypes.RoutingGroup || flowType == Enumerations.FlowTypes.GatingGroup;
        }

        public static bool IsBoundaryBox(this IFVIDAble item)
        {
            return item.FlowType == Enumerations.FlowTypes.BoundaryBox;
        }

        /// <summary>
        /// InputGroupTag counts as a tag, alongside input and output tags.
        /// </summary>
        public static bool IsTag(this IFVIDAble item)
        {
            return item.IsInputTag() || item.IsOutputTag() || item.IsInputGroupTag();
        }

        public static bool IsInputTag(this IFVIDAble item)
        {
            return item.FlowType == Enumerations.FlowTypes.InputTag;
        }

        /// <summary>
        /// True for either of the two input tag kinds, not for both at once.
        /// </summary>
        public static bool IsInputTagAndInputGroupTag(this IFVIDAble item)
        {
            return item.FlowType == Enumerations.FlowTypes.InputTag || item.FlowType == Enumerations.FlowTypes.InputGroupTag;
        }

        public static bool IsInputGroupTag(this IFVIDAble item)
        {
            return item.FlowType == Enumerations.FlowTypes.InputGroupTag;
        }

        public static bool IsOutputTag(this IFVIDAble item)
        {
            return item.FlowType == Enumerations.FlowTypes.OutputTag;
        }
        #endregion flow type extension

        /// <summary>
        /// Example: Constants.EDataType.Group maps to RoutingGroup, the flow type IsRoutingGroup
        /// tests, while GatingGroup maps to GatingGroup. A result of None is rejected by IsNode,
        /// IsChannel and IsGroup alike.
        /// </summary>
        public static Enumerations.FlowTypes GetFlowTypeFromDataType(this Constants.EDataType dataType)
        {
            // The first set that contains the type wins: input, then output, then in/out. Types
            // outside all the sets map to None, apart from the two group types.
            if (FVItemInfo.INPUT_CHANNEL_ROUTABLETYPES.Contains(dataType))
            {
                return Enumerations.FlowTypes.Input;
            }
            else if (FVItemInfo.OUTPUT_CHANNEL_ROUTABLETYPES.Contains(dataType))
            {
                return Enumerations.FlowTypes.Output;
            }
            else if (FVItemInfo.INOUT_CHANNEL_ROUTABLETYPES.Contains(dataType))
            {
                return Enumerations.FlowTypes.InOut;
            }
            else if (dataType == Constants.EDataType.Group)
            {
                return Enumerations.FlowTypes.RoutingGroup;
            }
            else if (dataType == Constants.EDataType.GatingGroup)
            {
                return Enumerations.FlowTypes.GatingGroup;
            }
            else
            {
                return Enumerations.FlowTypes.None;
            }
        }
    }
}
