/*
 * Builds a spatial index of objects' margin bounds and tests whether any object's margin bound,
 * shrunk by one unit on each side, overlaps something in that index. Objects whose FVID is in the
 * exclusion list are left out of the index, so later overlap tests against it cannot find them.
 */
using System.Collections.Generic;
using System.Linq;
using CommonUI.Containers;
using CommonUI.Interfaces;
using CommonUI.Models;

namespace CommonUI.Helpers
{
    public static class QuadTreeHelper
    {
        /// <summary>
        /// Each object is inserted under its Skeleton.MarginBound; duplicate FVIDs in tobeExcluded
        /// change nothing.
        /// </summary>
        internal static QuadTree<IFVLazyObject> CreateMarginBoundaryQuadTree(IEnumerable<IFVLazyObject> originalList, IEnumerable<string> tobeExcluded)
        {
            QuadTree<IFVLazyObject> result = new QuadTree<IFVLazyObject>();

            foreach (var obj in originalList)
            {
                if (tobeExcluded.Contains(obj.Model.FVID) == false)
                {
                    result.Insert(obj, obj.Model.Skeleton.MarginBound);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true at the first overlapping object. A null collection, a null tree or an empty
        /// collection gives false.
        /// </summary>
        public static bool IsOverlapping(IEnumerable<IFVLazyObject> tobeCheckedCollection, QuadTree<IFVLazyObject> marginBoundaryQuadTree)
        {
            if (tobeCheckedCollection != null & marginBoundaryQuadTree != null)
            {
                foreach (IFVLazyObject obj in tobeCheckedCollection)
                {
                    if (IsOverlappingExcludingBorder(obj.Model.Skeleton.MarginBound, marginBoundaryQuadTree) == true)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Shrinking by one on every side means rects that only share an edge do not count:
        /// (0,0,100,50) is checked as (1,1,98,48). A width or height below 2 gives a negative size,
        /// which the Rect constructor rejects with an ArgumentException.
        /// </summary>
        internal static bool IsOverlappingExcludingBorder(System.Windows.Rect marginBoundary, QuadTree<IFVLazyObject> marginBoundaryQuadTree)
        {
            // Reduce the checking rect by one in order to exclude the border overlapping
            System.Windows.Rect shrinkedMarginBoundary = new System.Windows.Rect(marginBoundary.X + 1, marginBoundary.Y + 1, marginBoundary.Width - 2, marginBoundary.Height - 2);

            return marginBoundaryQuadTree.GetNodesInside(shrinkedMarginBoundary).Any();
        }
    }
}
