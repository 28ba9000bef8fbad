/*
 * Finds the nearest place where the dragged selection fits without overlapping other nodes and
 * lies inside the canvas safe zone, then reports the needed shift through MoveObjectsEvent.
 * AutoPlaceNearestValidPosition probes eight directions in a fixed order. Each probe, built by
 * GenerateNodeGeolocationAI, moves the union of the selected nodes' bounds in 10-unit steps until
 * IsInvalidLocation clears or IsInvalidDirection gives up. The diagonal probes read the step
 * counts of the Left and Right probes from the shared list, so those must run first. The valid
 * probe with the fewest steps wins, and listeners receive the vector between the original and the
 * shifted top-left corners and do the actual move.
 */
using CommonUI;
using CommonUI.Containers;
using CommonUI.Controls;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CommonUI.BussinessLogic
{
    class NodeGeolocationAIManager : IDisposable
    {
        /// <summary>
        /// Listeners receive the selected items and the offset to move them all by.
        /// </summary>
        public delegate void MoveObjectDelegate(List<IFVLazyObject> flowItems, Vector vector);
        public event MoveObjectDelegate MoveObjectsEvent;

        /// <summary>
        /// Overlap checks for candidate bounds run against this tree.
        /// </summary>
        private QuadTree<IFVLazyObject> _movingQuadTreeWithoutColorBox;
        /// <summary>
        /// Supplies SelectedCollection, the nodes being placed.
        /// </summary>
        private DraggingResource _resource;
        /// <summary>
        /// Distance in canvas units that each probe advances per try.
        /// </summary>
        private readonly double TAKE_A_STEP = 10;
        /// <summary>
        /// Spans from (20, 20) to (11980, 11980), a 20-unit inset inside the 0 to 12000 range that
        /// IsInvalidDirection also uses.
        /// </summary>
        private static readonly Rect _safezoneCanvas = new Rect(20, 20, 11960, 11960);


        /// <summary>
        /// Rebuilt on each AutoPlaceNearestValidPosition call; the diagonal probes look up the
        /// straight probes in it while it fills.
        /// </summary>
        private List<NodeGeolocationAI> _nodeGeolocationAIs = new List<NodeGeolocationAI>();
        /// <summary>
        /// Result of one probe. TotalSteps is its distance, X and Y are a diagonal probe's
        /// horizontal and vertical offsets, and IsValid turns false when the probe gave up.
        /// </summary>
        private class NodeGeolocationAI
        {
            public EDirection Direction { get; set; }
            public double TotalSteps { get; set; }
            public double X { get; set; }
            public double Y { get; set; }
            public bool IsValid { get; set; } = true;
        }
        public NodeGeolocationAIManager(QuadTree<IFVLazyObject> movingQuadTreeWithoutColorBox, DraggingResource draggingResources)
        {
            _movingQuadTreeWithoutColorBox = movingQuadTreeWithoutColorBox;
            _resource = draggingResources;
        }

        public void Dispose()
        {
            _movingQuadTreeWithoutColorBox = null;
            _resource = null;
            _nodeGeolocationAIs = null;
        }

        public void AutoPlaceNearestValidPosition()
        {
            // Clearing first keeps results from an earlier call out of the Find lookups below.
            _nodeGeolocationAIs.Clear();
            // Left and Right are added before the four diagonals, which need them; a diagonal run
            // without them in the list would get null from Find.
            _nodeGeolocationAIs.Add(GenerateNodeGeolocationAI(EDirection.Top));
            _nodeGeolocationAIs.Add(GenerateNodeGeolocationAI(EDirection.Bottom));
            _nodeGeolocationAIs.Add(GenerateNodeGeolocationAI(EDirection.Left));
            _nodeGeolocationAIs.Add(GenerateNodeGeolocationAI(EDirection.Right));
            _nodeGeolocationAIs.Add(GenerateNodeGeolocationAI(EDirection.TopLeft));
            _nodeGeolocationAIs.Add(GenerateNodeGeolocationAI(EDirection.TopRight));
            _nodeGeolocationAIs.Add(GenerateNodeGeolocationAI(EDirection.BottomLeft));
            _nodeGeolocationAIs.Add(GenerateNodeGeolocationAI(EDirection.BottomRight));

            // OrderBy keeps list order among equals, so a tie goes to the earlier direction. With
            // Top at 30 and Left at 30, Top wins. If every probe gave up, nothing moves.
            var minNodeGeolocationAI = _nodeGeolocationAIs.Where(n => n.IsValid).ToList().OrderBy(n => n.TotalSteps).FirstOrDefault();
            if (minNodeGeolocationAI == null) return;

            Vector vector = new Vector();
            // Direction None yields the unshifted union of the MarginBounds.
            var originalBoundaryOfNodes = BoundaryOfSelectedNode(0, 0, EDirection.None);
            Rect newBoundaryOfNodes = new Rect();
            switch (minNodeGeolocationAI.Direction)
            {
                case EDirection.Left:
                case EDirection.Right:
                case EDirection.Top:
                case EDirection.Bottom:
                    // A straight probe's whole distance is the single offset; diagonals pass their
                    // separate X and Y.
                    newBoundaryOfNodes = BoundaryOfSelectedNode(minNodeGeolocationAI.TotalSteps, 0, minNodeGeolocationAI.Direction);
                    break;
                case EDirection.TopLeft:
                case EDirection.TopRight:
                case EDirection.BottomLeft:
                case EDirection.BottomRight:
                    newBoundaryOfNodes = BoundaryOfSelectedNode(minNodeGeolocationAI.X, minNodeGeolocationAI.Y, minNodeGeolocationAI.Direction);
                    break;
                default:
                    break;
            }
            // Example: a Top probe of 30 gives a vector of (0, -30). A selection already in a
            // valid place has a zero vector and raises no event.
            vector = newBoundaryOfNodes.TopLeft - originalBoundaryOfNodes.TopLeft;
            if (vector.Length > 0) MoveObjectsEvent?.Invoke(_resource.SelectedCollection, vector);
        }

        /// <summary>
        /// A straight probe adds 10 per try until the bound is valid or it passes 12000. A diagonal
        /// probe scans X along a row; once X reaches one step below the matching straight probe's
        /// count, it moves down a 20-unit row and starts X again. Example: with Left at 40, the
        /// TopLeft probe tries X of 0, 10, 20 and 30 at Y 0, then X of 10 at Y 20. A diagonal's
        /// TotalSteps is X plus Y.
        /// </summary>
        private NodeGeolocationAI GenerateNodeGeolocationAI(EDirection direction)
        {
            var nodeGeolocationAI = new NodeGeolocationAI()
            {
                Direction = direction
            };
            switch (direction)
            {
                case EDirection.Left:
                case EDirection.Right:
                case EDirection.Top:
                case EDirection.Bottom:
                    while (IsInvalidLocation(BoundaryOfSelectedNode(nodeGeolocationAI.TotalSteps, 0, direction)))
                    {
                        // Straight probes ignore the rect argument; only their step count limits
                        // them.
                        if (IsInvalidDirection(direction, nodeGeolocationAI, new Rect())) break;
                        nodeGeolocationAI.TotalSteps += TAKE_A_STEP;
                    }
                    break;
                case EDirection.TopLeft:
                    while (IsInvalidLocation(BoundaryOfSelectedNode(nodeGeolocationAI.X, nodeGeolocationAI.Y, EDirection.TopLeft)))
                    {
                        var invalidRect = BoundaryOfSelectedNode(nodeGeolocationAI.X, nodeGeolocationAI.Y, EDirection.TopLeft);
                        // The edge limit is checked before stepping, so a probe that has crossed
                        // it stops where it is and is marked invalid.
                        if (IsInvalidDirection(direction, nodeGeolocationAI, invalidRect)) break;
                        var nodeGeolocationAILeft = _nodeGeolocationAIs.Find(n => n.Direction == EDirection.Left);
                        if (nodeGeolocationAI.X >= nodeGeolocationAILeft.TotalSteps - TAKE_A_STEP)
                        {
                            nodeGeolocationAI.Y += TAKE_A_STEP * 2;
                            nodeGeolocationAI.X = 0;
                        }
                        nodeGeolocationAI.X += TAKE_A_STEP;
                    }
                    nodeGeolocationAI.TotalSteps = nodeGeolocationAI.X + nodeGeolocationAI.Y;
                    break;
                case EDirection.TopRight:
                    while (IsInvalidLocation(BoundaryOfSelectedNode(nodeGeolocationAI.X, nodeGeolocationAI.Y, EDirection.TopRight)))
                    {
                        var invalidRect = BoundaryOfSelectedNode(nodeGeolocationAI.X, nodeGeolocationAI.Y, EDirection.TopRight);
                        if (IsInvalidDirection(direction, nodeGeolocationAI, invalidRect)) break;
                        var nodeGeolocationAIRight = _nodeGeolocationAIs.Find(n => n.Direction == EDirection.Right);
                        if (nodeGeolocationAI.X >= nodeGeolocationAIRight.TotalSteps - TAKE_A_STEP)
                        {
                            nodeGeolocationAI.Y += TAKE_A_STEP * 2;
                            nodeGeolocationAI.X = 0;
                        }
                        nodeGeolocationAI.X += TAKE_A_STEP;
                    }
                    nodeGeolocationAI.TotalSteps = nodeGeolocationAI.X + nodeGeolocationAI.Y;
                    break;
                case EDirection.BottomLeft:
                    while (IsInvalidLocation(BoundaryOfSelectedNode(nodeGeolocationAI.X, nodeGeolocationAI.Y, EDirection.BottomLeft)))
                    {
                        var invalidRect = BoundaryOfSelectedNode(nodeGeolocationAI.X, nodeGeolocationAI.Y, EDirection.BottomLeft);
                        if (IsInvalidDirection(direction, nodeGeolocationAI, invalidRect)) break;
                        var nodeGeolocationAILeft = _nodeGeolocationAIs.Find(n => n.Direction == EDirection.Left);
                        if (nodeGeolocationAI.X >= nodeGeolocationAILeft.TotalSteps - TAKE_A_STEP)
                        {
                            nodeGeolocationAI.Y += TAKE_A_STEP * 2;
                            nodeGeolocationAI.X = 0;
                        }
                        nodeGeolocationAI.X += TAKE_A_STEP;
                    }
                    nodeGeolocationAI.TotalSteps = nodeGeolocationAI.X + nodeGeolocationAI.Y;
                    break;
                case EDirection.BottomRight:
                    while (IsInvalidLocation(BoundaryOfSelectedNode(nodeGeolocationAI.X, nodeGeolocationAI.Y, EDirection.BottomRight)))
                    {
                        var invalidRect = BoundaryOfSelectedNode(nodeGeolocationAI.X, nodeGeolocationAI.Y, EDirection.BottomRight);
                        if (IsInvalidDirection(direction, nodeGeolocationAI, invalidRect)) break;
                        var nodeGeolocationAIRight = _nodeGeolocationAIs.Find(n => n.Direction == EDirection.Right);
                        if (nodeGeolocationAI.X >= nodeGeolocationAIRight.TotalSteps - TAKE_A_STEP)
                        {
                            nodeGeolocationAI.Y += TAKE_A_STEP * 2;
                            nodeGeolocationAI.X = 0;
                        }
                        nodeGeolocationAI.X += TAKE_A_STEP;
                    }
                    nodeGeolocationAI.TotalSteps = nodeGeolocationAI.X + nodeGeolocationAI.Y;
                    break;
            }
            return nodeGeolocationAI;
        }

        /// <summary>
        /// Returns the union of each selected node's Skeleton.MarginBound shifted by the direction.
        /// dynamicA is the horizontal offset for diagonals and the only offset for straight moves,
        /// and dynamicB is the vertical offset. Starting from Rect.Empty, the first union gives
        /// that node's rect; an empty selection returns Rect.Empty.
        /// </summary>
        public Rect BoundaryOfSelectedNode(double dynamicA, double dynamicB, EDirection direction)
        {
            Rect boundaryOfTheSelectedNodes = Rect.Empty;
            // Iterates a snapshot copy of the selection.
            foreach (var selectedNode in _resource.SelectedCollection.ToList())
            {
                var dragDropObjectBound = selectedNode.Model.Skeleton;
                Rect willMoveBound = new Rect();
                switch (direction)
                {
                    case EDirection.Left:
                        willMoveBound = new Rect(dragDropObjectBound.MarginBound.X - dynamicA, dragDropObjectBound.MarginBound.Y, dragDropObjectBound.MarginBound.Width, dragDropObjectBound.MarginBound.Height);
                        break;
                    case EDirection.Top:
                        willMoveBound = new Rect(dragDropObjectBound.MarginBound.X, dragDropObjectBound.MarginBound.Y - dynamicA, dragDropObjectBound.MarginBound.Width, dragDropObjectBound.MarginBound.Height);
                        break;
                    case EDirection.Right:
                        willMoveBound = new Rect(dragDropObjectBound.MarginBound.X + dynamicA, dragDropObjectBound.MarginBound.Y, dragDropObjectBound.MarginBound.Width, dragDropObjectBound.MarginBound.Height);
                        break;
                    case EDirection.Bottom:
                        willMoveBound = new Rect(dragDropObjectBound.MarginBound.X, dragDropObjectBound.MarginBound.Y + dynamicA, dragDropObjectBound.MarginBound.Width, dragDropObjectBound.MarginBound.Height);
                        break;
                    case EDirection.TopLeft:
                        willMoveBound = new Rect(dragDropObjectBound.MarginBound.X - dynamicA, dragDropObjectBound.MarginBound.Y - dynamicB, dragDropObjectBound.MarginBound.Width, dragDropObjectBound.MarginBound.Height);
                        break;
                    case EDirection.TopRight:
                        willMoveBound = new Rect(dragDropObjectBound.MarginBound.X + dynamicA, dragDropObjectBound.MarginBound.Y - dynamicB, dragDropObjectBound.MarginBound.Width, dragDropObjectBound.MarginBound.Height);
                        break;
                    case EDirection.BottomLeft:
                        willMoveBound = new Rect(dragDropObjectBound.MarginBound.X - dynamicA, dragDropObjectBound.MarginBound.Y + dynamicB, dragDropObjectBound.MarginBound.Width, dragDropObjectBound.MarginBound.Height);
                        break;
                    case EDirection.BottomRight:
                        willMoveBound = new Rect(dragDropObjectBound.MarginBound.X + dynamicA, dragDropObjectBound.MarginBound.Y + dynamicB, dragDropObjectBound.MarginBound.Width, dragDropObjectBound.MarginBound.Height);
                        break;
                    default:
                        willMoveBound = dragDropObjectBound.MarginBound;
                        break;
                }
                boundaryOfTheSelectedNodes.Union(willMoveBound);
            }
            return boundaryOfTheSelectedNodes;
        }

        private bool IsInvalidLocation(Rect movingObjectBound)
        {
            if (movingObjectBound.X == 16)
            {
                movingObjectBound.X = 20;
            }
            // A bound is invalid if it overlaps a node in the tree (touching borders excluded) or
            // is not wholly inside the safe zone.
            if (QuadTreeHelper.IsOverlappingExcludingBorder(movingObjectBound, _movingQuadTreeWithoutColorBox))
            {
                return true;
            }
            if (!_safezoneCanvas.Contains(movingObjectBound))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Decides whether a probe should stop, marking it invalid when it does. Straight probes
        /// stop past 12000 steps. Each diagonal stops once the tested rect's X or Y goes below 20
        /// or above 11980 on the side it heads toward. Direction None always stops.
        /// </summary>
        private bool IsInvalidDirection(EDirection direction, NodeGeolocationAI node, Rect invalidRect)
        {
            switch (direction)
            {
                case EDirection.Left:
                case EDirection.Right:
                case EDirection.Top:
                case EDirection.Bottom:
                    if (node.TotalSteps > 12000)
                    {
                        node.IsValid = false;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case EDirection.TopLeft:
                    if (invalidRect.Y < 20 ||
                        invalidRect.X < 20)
                    {
                        node.IsValid = false;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case EDirection.TopRight:
                    if (invalidRect.Y < 20 ||
                        (invalidRect.X > (12000 - 20)))
                    {
                        node.IsValid = false;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case EDirection.BottomLeft:
                    if ((invalidRect.Y > (12000 - 20)) ||
                        invalidRect.X < 20)
                    {
                        node.IsValid = false;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case EDirection.BottomRight:
                    if ((invalidRect.Y > (12000 - 20)) ||
                        (invalidRect.X > (12000 - 20)))
                    {
                        node.IsValid = false;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                default:
                    return true;
            }
        }
    }
}
