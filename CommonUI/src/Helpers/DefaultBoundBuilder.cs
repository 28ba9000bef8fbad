/*
 * Computes the on-screen rectangles of a node. A size for each part is first derived from the
 * node's EDataType, and those parts are then placed around a body rectangle to give the left and
 * right connector and content areas, the overall bounds and a margin box. Build is the entry
 * point: it calls GenerateSize and then CalculateBound, and the two subclasses override these
 * steps. DefaultBoundBuilder caches one ObjectSize per data type in a concurrent dictionary that
 * every Build call on the same instance shares. GroupBoundBuilder makes an expanded group taller
 * according to its member count, and GatingGroupBoundBuilder lays out only a fixed square body.
 */
using System.Collections.Concurrent;
using System.Windows;

using CommonUI.Models;

using static WeldeNor.Constants;

namespace CommonUI.Helpers
{
    /// <summary>
    /// Lays out a standard node: a body 200 by 30 and, where the type has them, 14 by 30 connectors
    /// on the left and right.
    /// </summary>
    public class DefaultBoundBuilder : IBoundBuilder
    {
        /// <summary>
        /// param[0] is cast to EDataType without a check, so an empty array or a value of another
        /// type throws. Layout always starts at (0,0).
        /// </summary>
        public virtual ObjectBound Build(params object[] param)
        {
            ObjectBound objBound = new ObjectBound();
            objBound.ObjectSize = GenerateSize((EDataType)param[0]);

            CalculateBound(objBound, new Point());

            return objBound;
        }

        /// <summary>
        /// Places the parts from left to right, top-aligned with the body: left connector, left
        /// content, body, right content, right connector. For example, a body at (0,0) with left
        /// content 46 wide and a connector 14 wide puts the content at x = -46 and the connector at
        /// x = -60.
        /// </summary>
        protected virtual void CalculateBound(ObjectBound objBound, Point point = new Point())
        {
            objBound.BodyBound = new Rect(point, objBound.ObjectSize.BodySize);

            objBound.LeftContentBound = new Rect(objBound.ObjectSize.LeftContentSize);
            // The offset is the body's left x minus the content width, so the content's right edge
            // meets the body's left edge.
            objBound.LeftContentBound.Offset(objBound.BodyBound.TopLeft.X - objBound.ObjectSize.LeftContentSize.Width, objBound.BodyBound.TopLeft.Y);

            objBound.LeftConnectorBound = new Rect(objBound.ObjectSize.LeftConnectorSize);
            objBound.LeftConnectorBound.Offset(objBound.LeftContentBound.TopLeft.X - objBound.ObjectSize.LeftConnectorSize.Width, objBound.LeftContentBound.TopLeft.Y);

            // The union starts from Rect.Empty and not from new Rect(), which sits at (0,0). This
            // keeps the origin from being drawn into the side bound.
            Rect leftSideBound = Rect.Empty;
            leftSideBound.Union(objBound.LeftConnectorBound);
            leftSideBound.Union(objBound.LeftContentBound);
            objBound.LeftSideBound = leftSideBound;

            objBound.RightContentBound = new Rect(objBound.ObjectSize.RightContentSize);
            // The right side is placed the other way: each part starts at the top-right corner of
            // the part to its left.
            objBound.RightContentBound.Offset(objBound.BodyBound.TopRight.X, objBound.BodyBound.TopRight.Y);

            objBound.RightConnectorBound = new Rect(objBound.ObjectSize.RightConnectorSize);
            objBound.RightConnectorBound.Offset(objBound.RightContentBound.TopRight.X, objBound.RightContentBound.TopRight.Y);

            objBound.RightSideBound = Rect.Empty;
            objBound.RightSideBound.Union(objBound.RightContentBound);
            objBound.RightSideBound.Union(objBound.RightConnectorBound);

            objBound.Bound = Rect.Empty;
            objBound.Bound.Union(objBound.BodyBound);
            objBound.Bound.Union(objBound.LeftSideBound);
            objBound.Bound.Union(objBound.RightSideBound);

            // Bound grows on every side by the static ObjectSize.Margin.
            objBound.MarginBound = Rect.Inflate(objBound.Bound, ObjectSize.Margin);
        }

        // Cache size
        protected ConcurrentDictionary<EDataType, ObjectSize> _objSizeCache = new ConcurrentDictionary<EDataType, ObjectSize>();

        /// <summary>
        /// Builds the size for a data type on first use and caches it, and later calls return the
        /// cached entry. The owner argument is not read here. Left content is built with Increase
        /// from an empty size: (20,30) for gating-group support, (21,30) for mic reference, then
        /// always (5,2).
        /// </summary>
        protected virtual ObjectSize GenerateSize(EDataType eDataType, FVNodeBase owner = null)
        {
            // TryGetValue and the later indexer write are separate steps. Two threads may both
            // build a size for the same type, and the last write stays in the cache.
            if (!_objSizeCache.TryGetValue(eDataType, out ObjectSize objSize))
            {
                objSize = new ObjectSize(eDataType);

                if (objSize.HasInputConnector)
                {
                    objSize.LeftConnectorSize = new Size(14, 30);
                }

                if (objSize.HasOutputConnector)
                {
                    objSize.RightConnectorSize = new Size(14, 30);
                }

                if (objSize.HasLeftContent)
                {
                    Size size = new Size();
                    if (objSize.SupportGatingGroup)
                    {
                        size = size.Increase(20, 30);
                    }

                    if (objSize.SupportMicReference)
                    {
                        size = size.Increase(21, 30);
                    }
                    size = size.Increase(5, 2); // spacing for center align
                    objSize.LeftContentSize = size;
                }

                if (objSize.HasRightContent)
                {
                    objSize.RightContentSize = new Size(15, 30);
                }

                // The body size does not depend on the data type.
                objSize.BodySize = new Size(200, 30);

                _objSizeCache[eDataType] = objSize;
            }

            return objSize;
        }
    }

    /// <summary>
    /// Sizes a group node whose height grows with its members when the group is expanded.
    /// </summary>
    public class GroupBoundBuilder : DefaultBoundBuilder
    {
        /// <summary>
        /// param[0] is ignored. param[1], if present, must be an FVGroupModel. With fewer than two
        /// items, the type falls back to GRP_INPUT and the position to (0,0).
        /// </summary>
        public override ObjectBound Build(params object[] param)
        {
            ObjectBound objBound = new ObjectBound();
            EDataType dataType = param.Length >= 2 ? ((FVGroupModel)param[1]).GroupDataType : EDataType.GRP_INPUT;
            objBound.ObjectSize = param.Length >= 2 ? GenerateSize(dataType, (FVGroupModel)param[1]) : GenerateSize(dataType, null);

            Point posistion = new Point();

            if (param.Length >= 2)
            {
                FVGroupModel group = (FVGroupModel)param[1];
                // An existing Skeleton gives the body location, so rebuilding keeps the group
                // where it already is.
                if (group.Skeleton != null)
                {
                    posistion = group.Skeleton.BodyBound.Location;
                }
            }

            CalculateBound(objBound, posistion);

            return objBound;
        }

        /// <summary>
        /// A group that is collapsed or has no owner takes the base size, cached by type, with its
        /// right content set to an empty Size. An expanded group gets a fresh, uncached size on
        /// each call, because the result depends on MemberCount. owner must be an FVGroupModel, as
        /// the cast is unchecked.
        /// </summary>
        protected override ObjectSize GenerateSize(EDataType eDataType, FVNodeBase owner)
        {
            ObjectSize objSize;

            if (owner == null || !((FVGroupModel)owner).IsExpanded)
            {
                objSize = base.GenerateSize(eDataType, owner);
                objSize.RightContentSize = new Size();
            }
            else
            {
                objSize = new ObjectSize(eDataType);

                if (objSize.HasInputConnector)
                {
                    objSize.LeftConnectorSize = new Size(14, 30);
                }

                if (objSize.HasOutputConnector)
                {
                    objSize.RightConnectorSize = new Size(14, 30);
                }

                // One 30-high row for the header plus one per member: 3 members give 0 by 120.
                Size expandSize = new Size(0, 30 + ((FVGroupModel)owner).MemberCount * 30);
                if (objSize.HasLeftContent)
                {
                    Size size = new Size();
                    if (objSize.SupportGatingGroup)
                    {
                        size = size.Increase(20, 30);
                    }

                    if (objSize.SupportMicReference)
                    {
                        size = size.Increase(21, 30);
                    }
                    size = size.Increase(5, 2); // spacing for center align
                    size = size.Increase(expandSize);
                    objSize.LeftContentSize = size;
                }

                if (objSize.HasRightContent)
                {
                    objSize.RightContentSize = new Size(15, 30);
                    objSize.RightContentSize = objSize.RightContentSize.Increase(expandSize);
                }

                objSize.BodySize = new Size(200, 30);
                objSize.BodySize = objSize.BodySize.Increase(expandSize);
            }

            return objSize;
        }
    }

    /// <summary>
    /// Lays out a gating group as a fixed 120 by 120 body, with no cache and no connectors.
    /// </summary>
    public class GatingGroupBoundBuilder : DefaultBoundBuilder
    {
        protected override ObjectSize GenerateSize(EDataType eDataType, FVNodeBase owner = null)
        {
            return new ObjectSize(eDataType) { BodySize = new Size(120, 120) };
        }

        /// <summary>
        /// Only BodyBound, Bound and MarginBound are set here, so the side and connector rectangles
        /// keep whatever ObjectBound holds.
        /// </summary>
        protected override void CalculateBound(ObjectBound objBound, Point point = new Point())
        {
            objBound.BodyBound = new Rect(point, objBound.ObjectSize.BodySize);

            objBound.Bound = Rect.Empty;
            objBound.Bound.Union(objBound.BodyBound);

            objBound.MarginBound = Rect.Inflate(objBound.Bound, ObjectSize.Margin);
        }
    }
}
