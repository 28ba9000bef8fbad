/*
 * Orders matrix labels for sorting with one long chain of type checks in which the first matching
 * check decides the result. Groups and items each have their own copy of the source-type chain,
 * and only the item chain goes on to follower, gated-route and destination types. Groups whose
 * types differ but are missing from the group chain fall through to the item chain as well. When
 * the types tie or neither is listed, the sort type fixed at construction picks either name order
 * or device location order.
 */
using CommonUI.Helpers;

using ERoutableType = Common.Enumerations.ERoutableType;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// Sorts matrix labels in this order: groups before items, then by a fixed routable-type
    /// precedence, then by name or by device location, depending on the sort type. Labels must not
    /// be null, because both are dereferenced at once.
    /// </summary>
    public class NaturalMatrixComparer : System.Collections.Generic.IComparer<MatrixLabelVM>
    {
        /// <summary>
        /// A single instance serves every Compare call. It orders names for same-type groups and
        /// for the name tie-break.
        /// </summary>
        private readonly NaturalComparer2 naturalComparer;
        /// <summary>
        /// Assigned only in the constructor, so one comparer keeps one sort type for its whole
        /// life. DeviceConnector selects the location tie-break, and every other value falls back
        /// to name order.
        /// </summary>
        private Enumerations.EChannelSortBy _SortType;

        public NaturalMatrixComparer(Enumerations.EChannelSortBy sortType)
        {
            naturalComparer = new NaturalComparer2();
            _SortType = sortType;
        }

        /// <summary>
        /// A negative result places x first and a positive result places y first. Example with two
        /// items: x is SourceFlexInput and y is SinkOutput. The types differ, neither one is
        /// SourceInput or StereoSourceInput, and x matches SourceFlexInput at the next check, so
        /// the result is -1 and x comes first.
        /// </summary>
        public int Compare(MatrixLabelVM x, MatrixLabelVM y)
        {
            // Two groups of different types are ranked by the precedence below. Two groups of the
            // same type are always ranked by natural name order, whatever the sort type.
            if (x.IsAGroup && y.IsAGroup)
            {
                // Keep the groups together based on routable type
                if (x.RoutableType != y.RoutableType)
                {
                    // Groups ordering - listing by Routables
                    if (x.RoutableType == ERoutableType.SourceInput || x.RoutableType == ERoutableType.StereoSourceInput) return -1;
                    // Each pair of checks places one rank. Whichever type is tested first wins, so
                    // moving a pair changes the order. Group types not listed here fall through to
                    // the item precedence further down.
                    if (y.RoutableType == ERoutableType.SourceInput || y.RoutableType == ERoutableType.StereoSourceInput) return 1;

                    if (x.RoutableType == ERoutableType.SourceFlexInput) return -1;
                    // Example with two groups: x is MicParamGain and y is SourceFlexInput. The
                    // first pair does not match, x fails the SourceFlexInput test, and y passes
                    // it, so the result is 1 and y comes first.
                    if (y.RoutableType == ERoutableType.SourceFlexInput) return 1;

                    if (x.RoutableType == ERoutableType.SourceHybridIoInput) return -1;
                    if (y.RoutableType == ERoutableType.SourceHybridIoInput) return 1;

                    if (x.RoutableType == ERoutableType.SourceNetworkInput) return -1;
                    if (y.RoutableType == ERoutableType.SourceNetworkInput) return 1;

                    if (x.RoutableType == ERoutableType.SourceVarSurroundSpeakerInput) return -1;
                    if (y.RoutableType == ERoutableType.SourceVarSurroundSpeakerInput) return 1;

                    if (x.RoutableType == ERoutableType.SourceMediaIO) return -1;
                    if (y.RoutableType == ERoutableType.SourceMediaIO) return 1;

                    if (x.RoutableType == ERoutableType.SourceIpXcvrInput) return -1;
                    if (y.RoutableType == ERoutableType.SourceIpXcvrInput) return 1;

                    if (x.RoutableType == ERoutableType.MixMinusGatedRoute) return -1;
                    if (y.RoutableType == ERoutableType.MixMinusGatedRoute) return 1;

                    if (x.RoutableType == ERoutableType.MicParamGain) return -1;
                    if (y.RoutableType == ERoutableType.MicParamGain) return 1;

                    if (x.RoutableType == ERoutableType.SourceInput2) return -1;
                    if (y.RoutableType == ERoutableType.SourceInput2) return 1;

                    if (x.RoutableType == ERoutableType.StereoSourceInput2) return -1;
                    if (y.RoutableType == ERoutableType.StereoSourceInput2) return 1;

                    if (x.RoutableType == ERoutableType.InsertSend || x.RoutableType == ERoutableType.InsertReturn) return -1;
                    if (y.RoutableType == ERoutableType.InsertSend || y.RoutableType == ERoutableType.InsertReturn) return 1;

                    if (x.RoutableType == ERoutableType.OutputPresendTap || x.RoutableType == ERoutableType.OutputPostsendTap) return -1;
                    if (y.RoutableType == ERoutableType.OutputPresendTap || y.RoutableType == ERoutableType.OutputPostsendTap) return 1;
                }
                else
                {
                    // Same-type groups leave here, so DeviceConnector sorting never applies to
                    // them.
                    return naturalComparer.DoCompare(x.Name, y.Name);
                }
            }

            // Any group sorts before any item, regardless of type.
            if (x.IsAGroup && !y.IsAGroup)
            {
                return -1;
            }

            if (y.IsAGroup && !x.IsAGroup)
            {
                // This mirrors the check above, so swapping x and y flips the sign of the result.
                return 1;
            }

            // Group Items ordering - listing by RoutableTypes
            if (x.RoutableType != y.RoutableType)
            {
                // Source groups ordering - listing by RoutableTypes
                if (x.RoutableType == ERoutableType.SourceInput || x.RoutableType == ERoutableType.StereoSourceInput) return -1;
                // This chain lists the same source types in the same order as the group chain. If
                // the precedence changes in only one copy, groups and items end up ordered
                // differently.
                if (y.RoutableType == ERoutableType.SourceInput || y.RoutableType == ERoutableType.StereoSourceInput) return 1;

                if (x.RoutableType == ERoutableType.SourceFlexInput) return -1;
                if (y.RoutableType == ERoutableType.SourceFlexInput) return 1;

                if (x.RoutableType == ERoutableType.SourceHybridIoInput) return -1;
                if (y.RoutableType == ERoutableType.SourceHybridIoInput) return 1;

                if (x.RoutableType == ERoutableType.SourceNetworkInput) return -1;
                if (y.RoutableType == ERoutableType.SourceNetworkInput) return 1;

                if (x.RoutableType == ERoutableType.SourceVarSurroundSpeakerInput) return -1;
                if (y.RoutableType == ERoutableType.SourceVarSurroundSpeakerInput) return 1;

                if (x.RoutableType == ERoutableType.SourceMediaIO) return -1;
                if (y.RoutableType == ERoutableType.SourceMediaIO) return 1;

                if (x.RoutableType == ERoutableType.SourceIpXcvrInput) return -1;
                if (y.RoutableType == ERoutableType.SourceIpXcvrInput) return 1;

                if (x.RoutableType == ERoutableType.MixMinusGatedRoute) return -1;
                if (y.RoutableType == ERoutableType.MixMinusGatedRoute) return 1;

                if (x.RoutableType == ERoutableType.MicParamGain) return -1;
                if (y.RoutableType == ERoutableType.MicParamGain) return 1;

                if (x.RoutableType == ERoutableType.SourceInput2) return -1;
                if (y.RoutableType == ERoutableType.SourceInput2) return 1;

                if (x.RoutableType == ERoutableType.StereoSourceInput2) return -1;
                if (y.RoutableType == ERoutableType.StereoSourceInput2) return 1;

                if (x.RoutableType == ERoutableType.InsertSend || x.RoutableType == ERoutableType.InsertReturn) return -1;
                if (y.RoutableType == ERoutableType.InsertSend || y.RoutableType == ERoutableType.InsertReturn) return 1;

                if (x.RoutableType == ERoutableType.OutputPresendTap || x.RoutableType == ERoutableType.OutputPostsendTap) return -1;
                if (y.RoutableType == ERoutableType.OutputPresendTap || y.RoutableType == ERoutableType.OutputPostsendTap) return 1;

                // Follower and gated-route types rank after every source type and before the
                // destination types.
                if (x.RoutableType == ERoutableType.FollowerMaster || x.RoutableType == ERoutableType.FollowerSlave) return -1;
                if (y.RoutableType == ERoutableType.FollowerMaster || y.RoutableType == ERoutableType.FollowerSlave) return 1;

                if (x.RoutableType == ERoutableType.GatedRouteBlock || x.RoutableType == ERoutableType.GatedRoute) return -1;
                if (y.RoutableType == ERoutableType.GatedRouteBlock || y.RoutableType == ERoutableType.GatedRoute) return 1;

                // Destination groups ordering - listing by RoutableTypes
                if (x.RoutableType == ERoutableType.CloneSlave || x.RoutableType == ERoutableType.CloneMaster) return -1;
                // Clone types are the first of the destination ranks and come before every sink
                // type.
                if (y.RoutableType == ERoutableType.CloneSlave || y.RoutableType == ERoutableType.CloneMaster) return 1;

                if (x.RoutableType == ERoutableType.SinkInput || x.RoutableType == ERoutableType.StereoSinkInput) return -1;
                if (y.RoutableType == ERoutableType.SinkInput || y.RoutableType == ERoutableType.StereoSinkInput) return 1;

                if (x.RoutableType == ERoutableType.SinkOutput || x.RoutableType == ERoutableType.SinkMatrixOutput) return -1;
                if (y.RoutableType == ERoutableType.SinkOutput || y.RoutableType == ERoutableType.SinkMatrixOutput) return 1;

                if (x.RoutableType == ERoutableType.SinkFlexSink) return -1;
                if (y.RoutableType == ERoutableType.SinkFlexSink) return 1;

                if (x.RoutableType == ERoutableType.SinkHybridIoInput) return -1;
                // Two items whose different types are both missing from this chain leave it
                // without a result. They are then compared by name or location as if their types
                // matched.
                if (y.RoutableType == ERoutableType.SinkHybridIoInput) return 1;
            }

            // Alphanumeric and Alphabetical compare names with the same comparer that orders
            // same-type groups.
            if (_SortType != Enumerations.EChannelSortBy.DeviceConnector)
            {
                // The Name values go straight to DoCompare, with nothing done to them first.
                return naturalComparer.DoCompare(x.Name, y.Name);
            }

            // For Location
            if (x.DeviceOrderIndex == y.DeviceOrderIndex)
                return x.ConnectorIndex.CompareTo(y.ConnectorIndex);

            // Location order compares DeviceOrderIndex first, and ConnectorIndex decides only
            // between labels on the same device. Example: device 1 connector 5 against device 1
            // connector 2 gives 5.CompareTo(2), which is positive, so y comes first. Device 0
            // connector 9 against device 2 connector 1 gives 0.CompareTo(2), which is negative, so
            // x comes first.
            return x.DeviceOrderIndex.CompareTo(y.DeviceOrderIndex);
        }
    }
}
