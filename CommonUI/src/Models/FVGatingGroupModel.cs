/*
 * Wraps a gating-group node from the model for the flow view. The base constructor subscribes to
 * the node's property changes. This constructor then builds the skeleton bounds from the data type
 * and places the body at the first stored dimension. Name, room location and stack location are
 * read through the wrapped node on each access. The assignment state is derived from the member
 * count that the base class holds.
 */
namespace CommonUI.Models;

using System;

public class FVGatingGroupModel : FVGroupBaseModel, CommonUI.Interfaces.IFVGatingGroup
{

    #region ---Constructors---

    public FVGatingGroupModel(WeldeNor.CGatingGroup refGatingGroup) : base(refGatingGroup)
    {
        if (refGatingGroup == null)
        {
            throw new ArgumentNullException(nameof(refGatingGroup));
        }

        UpdateVisualDesign();
        UpdateObjectSkeleton();
        // The skeleton must exist before it is moved. With no stored dimensions, the body stays
        // where BoundFactory placed it.
        if (refGatingGroup.FVDimensions.Length != 0)
        {
            Skeleton.MoveBodyBound(new(
                    (double)refGatingGroup.FVDimensions[0].X,
                    (double)refGatingGroup.FVDimensions[0].Y));
        }


        // Turns the node's zero-based index into a one-based one, so ObjectIndex 0 shows as 1. The
        // setter raises the change.
        GatingGroupIndex = refGatingGroup.ObjectIndex + 1;

    }

    #endregion ---Constructors---
    #region --- internals ---

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }

    #endregion --- internal ---

    public string Name => ((WeldeNor.CGatingGroup)RefNode).Name;

    /// <summary>
    /// Computed on each read. Three members give Assigned and zero members give Unassigned.
    /// </summary>
    public CommonUI.Helpers.EGatingGroupAssignmentState AssignmentState => MemberCount > 0 ? CommonUI.Helpers.EGatingGroupAssignmentState.Assigned
                                                                                           : CommonUI.Helpers.EGatingGroupAssignmentState.Unassigned;

    public override WeldeNor.CLocationID RoomLocationID => ((WeldeNor.CGatingGroup)RefNode).RoomLocationID;

    public WeldeNor.CLocationID StackLocationID => ((WeldeNor.CGatingGroup)RefNode).StackLocationID;

    #region --- private helpers ---

    private void UpdateObjectSkeleton()
    {
        Skeleton = CommonUI.Helpers.BoundFactory.Build(DataType);
    }

    private void UpdateVisualDesign()
    {
    }

    /// <summary>
    /// AssignmentState has no setter, so bindings learn of a member-count change only through this
    /// notification.
    /// </summary>
    private void RefreshAllUI()
    {
        RaisePropertyChanged(nameof(AssignmentState));
    }

    #endregion
}
