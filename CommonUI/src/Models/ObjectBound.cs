/*
 * Describes a node's layout as a set of rectangles: margin, whole bound, body, both contents, both
 * connectors and both sides, plus the size details. Every Move variant reduces to one vector that
 * is added to all of the rectangles, so they keep their relative placement. The variants differ
 * only in which rectangle's top-left corner is brought to the target point. Clone gives an
 * independent copy because all members are value types.
 */
namespace CommonUI.Models;

using System;
using System.Windows;

public class ObjectBound : ICloneable
{

    /// <summary>
    /// A single shared instance whose fields can be changed, so any change is seen by every user of
    /// it.
    /// </summary>
    public static ObjectBound Defaut { get; internal set; } = new();

    /// <summary>
    /// Rect and ObjectSize are structs, so the copies in Clone are separate and editing a clone
    /// leaves the original unchanged.
    /// </summary>
    public ObjectSize ObjectSize;
    public Rect MarginBound;
    public Rect Bound;
    public Rect BodyBound;
    public Rect LeftContentBound;
    public Rect RightContentBound;
    public Rect LeftConnectorBound;
    public Rect RightConnectorBound;
    public Rect LeftSideBound;
    public Rect RightSideBound;

    public ObjectBound Clone() => new()
    {
        ObjectSize = ObjectSize,

        MarginBound = MarginBound,
        Bound = Bound,
        BodyBound = BodyBound,
        LeftContentBound = LeftContentBound,
        RightContentBound = RightContentBound,
        LeftConnectorBound = LeftConnectorBound,
        RightConnectorBound = RightConnectorBound,
        LeftSideBound = LeftSideBound,
        RightSideBound = RightSideBound
    };

    internal void Move(Vector movement)
    {
        // Offset changes the Rect in place only because these are fields. Called on a property, it
        // would change a temporary copy.
        BodyBound.Offset(movement);
        Bound.Offset(movement);
        MarginBound.Offset(movement);
        LeftConnectorBound.Offset(movement);
        RightConnectorBound.Offset(movement);
        LeftContentBound.Offset(movement);
        RightContentBound.Offset(movement);
        LeftSideBound.Offset(movement);
        RightSideBound.Offset(movement);
    }

    /// <summary>
    /// With MarginBound's top-left at (10,10) and a target of (30,5), every rectangle moves by
    /// (20,-5).
    /// </summary>
    internal void MoveMarginBound(Point position)
    {
        Vector movement = position - MarginBound.TopLeft;
        Move(movement);
    }

    internal void MoveBodyBound(Point position)
    {
        Vector movement = position - BodyBound.TopLeft;
        Move(movement);
    }

    internal void MoveBodyBound(double x, double y)
    {
        var position = new Point(x, y);
        Vector movement = position - BodyBound.TopLeft;
        Move(movement);
    }

    internal void MoveBound(Point position)
    {
        // Both ends are snapped before the difference is taken. If Bound's top-left is (3,3) and
        // the grid is 10, a target of (12,12) gives a movement of (10,10), so the top-left lands
        // on (13,13) and keeps its offset of 3.
        Vector movement = CommonUI.Helpers.Geometry.SnapToGrid(position) - CommonUI.Helpers.Geometry.SnapToGrid(Bound.TopLeft);
        Move(movement);
    }

    /// <summary>
    /// Unlike the BodyBound variants, this one brings the outer Bound's top-left to (x, y).
    /// </summary>
    internal void Move(double x, double y)
    {
        var position = new Point(x, y);
        Vector movement = position - Bound.TopLeft;
        Move(movement);
    }

    /// <summary>
    /// Keeps the body's Top, so the movement is purely horizontal.
    /// </summary>
    internal void MoveBodyX(double x)
    {
        var position = new Point(x, BodyBound.Top);
        Vector movement = position - BodyBound.TopLeft;
        Move(movement);
    }

    internal void MoveBodyY(double y)
    {
        var position = new Point(BodyBound.Left, y);
        Vector movement = position - BodyBound.TopLeft;
        Move(movement);
    }

    #region ---CTor---
    public ObjectBound()
    {
    }

    #endregion ---CTor---
    #region --- Interface Implementation ---

    object ICloneable.Clone()
    {
        return Clone();
    }

    #endregion --- Interface Implementation ---
}
