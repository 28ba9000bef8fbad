/*
 * Lays out flow-view nodes in four fixed columns. PlaceChannels sorts nodes by data type, groups
 * them by flow type, maps each flow type to a column of a Layout, and hands each node to that
 * Column. The Column stacks nodes downward and moves a node further down while it overlaps an
 * already placed node. Each Column keeps its next free Y as state, so nodes put into the same
 * column of one Layout do not overlap each other.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CommonUI.ViewModels;
using static WeldeNor.Constants;

namespace CommonUI.BussinessLogic
{
    internal class LayoutManager
    {
        private CanvasVM _canvasVM;

        public LayoutManager(CanvasVM canvasVM)
        {
            _canvasVM = canvasVM;
        }

        /// <summary>
        /// Places nodes in four columns by flow type: gating groups, inputs, in/out and mixer
        /// blocks, then outputs. GroupBy keeps the DataType order, so each column is stacked in
        /// data-type order. Flow types not listed keep their current position. A node that would
        /// lie on one of placedNodes goes further down its column.
        /// </summary>
        public void PlaceChannels(IEnumerable<FVNodeBaseVM> objects, Point startPoint, IEnumerable<FVNodeBaseVM> placedNodes)
        {
            var layout = new Layout(startPoint);
            var objectGroups = objects.OrderBy(o => o.Model.DataType).GroupBy(o => o.Model.FlowType);

            foreach (var group in objectGroups)
            {
                int colIndex = -1;
                switch (group.Key)
                {
                    case Enumerations.FlowTypes.GatingGroup:
                        colIndex = 0;
                        break;
                    case Enumerations.FlowTypes.Input:
                    case Enumerations.FlowTypes.InputGroup:
                    case Enumerations.FlowTypes.RoutingGroup:
                        colIndex = 1;
                        break;
                    case Enumerations.FlowTypes.InOut:
                    case Enumerations.FlowTypes.InOutGroup:
                    case Enumerations.FlowTypes.MixerBlock:
                        colIndex = 2;
                        break;
                    case Enumerations.FlowTypes.Output:
                    case Enumerations.FlowTypes.OutputGroup:
                        colIndex = 3;
                        break;
                }

                if (colIndex != -1)
                {
                    foreach (var channel in group)
                    {
                        layout.Columns[colIndex].Put(channel, placedNodes);
                    }
                }
            }
        }

        public class Layout
        {
            public List<Column> Columns;

            public Layout()
            {
                Columns = new List<Column>
                {
                    new Column { X = 30, Y = 0 },
                    new Column { X = 440, Y = 10 },
                    new Column { X = 880, Y = 0 },
                    new Column { X = 1320, Y = 10 }
                };
            }

            /// <summary>
            /// With start (0,0) the columns sit at X 50, 440, 880 and 1320. The second and fourth
            /// start 10 lower than the others.
            /// </summary>
            public Layout(Point start)
            {
                Columns = new List<Column>
                {
                    new Column { X = 50+start.X, Y = start.Y },
                    new Column { X = start.X+440, Y = start.Y+10 },
                    new Column { X = start.X+880, Y = start.Y},
                    new Column { X = start.X+1320, Y = start.Y+10 }
                };
            }
        }

        public class Column
        {
            public double X;
            public double Y;
            public FVNodeBaseVM Channel;

            /// <summary>
            /// Each pass moves the node to (X, Y) and then advances Y by the node's height. A node
            /// that overlaps a placed node is therefore tried one own-height lower each time. Only
            /// an overlap with positive width and height counts, so touching edges pass, and an
            /// empty placedNodes means one pass. Example: with Y 0, a node 60 high and a placed
            /// node spanning Y 0 to 100 at the same X, the node tries Y 0, then 60, then ends at
            /// 120, leaving Y at 180.
            /// </summary>
            internal void Put(FVNodeBaseVM channel, IEnumerable<FVNodeBaseVM> placedNodes)
            {
                // Channel must be set before the loop, because NextY reads this node's height from
                // it.
                Channel = channel;
                do channel.Model.Skeleton.MoveBodyBound(NextX(), NextY());
                while (placedNodes.Any(node => Rect.Intersect(node.Bound, channel.Bound) is { Width: > 0, Height: > 0 }));
            }

            private double NextX()
            {
                return X;
            }

            private double NextY()
            {
                var y = Y;

                Y += Channel.Bound.Height;

                return y;
            }
        }
    }
}
