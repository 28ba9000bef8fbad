/*
 * Answers two questions about interaction states through extension methods on EFVUnitState:
 * whether a unit state may occur under a given root state, and which mouse cursor that unit state
 * shows. Both methods read static lookup tables, stateRelationship from each root state to its
 * allowed unit states and unitStateAndCursorPair from unit state to cursor. Every unit state
 * listed in stateRelationship also has a cursor entry, so a new unit state needs adding to both
 * tables to behave like the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUI.Interfaces;
using CommonUI.Enumerations;
using Common.Enumerations;

namespace CommonUI.BussinessLogic
{
    public static class FVStateCursorInfo
    {
        /// <summary>
        /// A root state missing from stateRelationship makes every unit state invalid. For example,
        /// DraggingObject with AddMemberToGroup is valid, while DraggingObject with
        /// InvalidAllocating is not, because that state is listed only under Allocating.
        /// </summary>
        public static bool IsValid(this EFVUnitState unitState, EFVRootState rootState)
        {
            List<EFVUnitState> unitStates = null;

            if (stateRelationship.TryGetValue(rootState, out unitStates) && unitStates.Contains(unitState))
            {
                return true;
            }

            return false;
        }

        public static EMouseCursorState GetCursor(this EFVUnitState fvUnitState)
        {
            EMouseCursorState state = EMouseCursorState.Normal;

            // On a miss, TryGetValue overwrites the Normal set above with
            // default(EMouseCursorState), the enum's zero value, so the fallback is Normal only if
            // Normal is that value.
            unitStateAndCursorPair.TryGetValue(fvUnitState, out state);

            return state;
        }

        /// <summary>
        /// Together these give the pair None and None, which IsValid accepts. They are not
        /// readonly, so any code can reassign them.
        /// </summary>
        public static EFVUnitState DEFAULT_UNITSTATE = EFVUnitState.None;
        public static EFVRootState DEFAULT_ROOTSTATE = EFVRootState.None;

        /// <summary>
        /// One unit state can be allowed under several roots: ShowDialog under DraggingObject and
        /// Routing, and AddMemberToGroup under DraggingObject and Allocating. None is allowed under
        /// DraggingObject, so a drag whose state has not yet changed from None still checks as
        /// valid.
        /// </summary>
        public static readonly Dictionary<EFVRootState, List<EFVUnitState>> stateRelationship = new Dictionary<EFVRootState, List<EFVUnitState>>()
        {
            {
                EFVRootState.DraggingObject,
                new List<EFVUnitState>()
                {
                    EFVUnitState.InvalidMoving,
                    EFVUnitState.ValidMoving,
                    EFVUnitState.AddMemberToGroup,
                    EFVUnitState.ValidRemoveMemberFromGroup,
                    EFVUnitState.InvalidRemoveMemberFromGroup,
                    EFVUnitState.MergeIntoAGroup,
                    EFVUnitState.ShowDialog,
                    EFVUnitState.AddMemberToGroupFromGroup,
                    EFVUnitState.MergeIntoAGroupFromGroup,
                    EFVUnitState.CopyToOtherGroup,
                    EFVUnitState.CopyGroupToGroup,
                    EFVUnitState.None
                }
            },
            {
                EFVRootState.None, 
                new List<EFVUnitState>()
                {
                    EFVUnitState.None
                }
            },
            {
                EFVRootState.Routing,
                new List<EFVUnitState>()
                {
                    EFVUnitState.ValidRouting,
                    EFVUnitState.InvalidRouting,
                    EFVUnitState.ShowDialog
                }
            },
            {
                EFVRootState.AssigningGatingGroupMember,
                new List<EFVUnitState>()
                {
                    EFVUnitState.ValidAssigning,
                    EFVUnitState.InvalidAssigning
                }
            },
            {
                EFVRootState.Panning,
                new List<EFVUnitState>()
                {
                    EFVUnitState.Panning
                }
            },
            {
                EFVRootState.Allocating, 
                new List<EFVUnitState>()
                {
                    EFVUnitState.InvalidAllocating,
                    EFVUnitState.ValidAllocating,
                    EFVUnitState.AddMemberToGroup,
                    EFVUnitState.AddMemberToGroupFromGroup,
                    EFVUnitState.MergeIntoAGroupFromGroup,
                    EFVUnitState.CopyToOtherGroup,
                    EFVUnitState.CopyGroupToGroup
                }
            },
            {
                EFVRootState.DirectionalPad,
                new List<EFVUnitState>()
                {
                    EFVUnitState.DirectionalPad
                }
            },
            {
                EFVRootState.ResizingBoundaryBox,
                new List<EFVUnitState>()
                {
                    EFVUnitState.ResizingBoundaryBox
                }
            },
            {
                EFVRootState.ModifyingCustomLine,
                new List<EFVUnitState>()
                {
                    EFVUnitState.ModifyingCustomLine
                }
            }
        };

        /// <summary>
        /// Several states share a cursor: InvalidMoving, InvalidAllocating and
        /// InvalidRemoveMemberFromGroup all show BannedMoving. InvalidRouting instead shows the
        /// routing-start cursor, and InvalidAssigning shows the plain move cursor rather than a
        /// banned one.
        /// </summary>
        public static readonly Dictionary<EFVUnitState, EMouseCursorState> unitStateAndCursorPair = new Dictionary<EFVUnitState, EMouseCursorState>()
        {
            { EFVUnitState.None, EMouseCursorState.Normal },
            { EFVUnitState.ValidMoving, EMouseCursorState.MovingCanvasOrItem },
            { EFVUnitState.InvalidMoving, EMouseCursorState.BannedMoving },
            { EFVUnitState.InvalidRouting, EMouseCursorState.StartRoutingCreatingMemberShip },
            { EFVUnitState.ValidRouting, EMouseCursorState.ValidEndingRoutingCreatingMemberShip },
            { EFVUnitState.ValidAssigning, EMouseCursorState.ValidEndingRoutingCreatingMemberShip },
            { EFVUnitState.InvalidAssigning, EMouseCursorState.MovingCanvasOrItem },
            { EFVUnitState.Panning, EMouseCursorState.MovingCanvasOrItem },
            { EFVUnitState.ValidAllocating, EMouseCursorState.MovingCanvasOrItem },
            { EFVUnitState.InvalidAllocating, EMouseCursorState.BannedMoving },
            { EFVUnitState.AddMemberToGroup, EMouseCursorState.ValidEndingRoutingCreatingMemberShip },
            { EFVUnitState.MergeIntoAGroup, EMouseCursorState.ValidEndingRoutingCreatingMemberShip },
            { EFVUnitState.ValidRemoveMemberFromGroup, EMouseCursorState.MovingCanvasOrItem },
            { EFVUnitState.InvalidRemoveMemberFromGroup, EMouseCursorState.BannedMoving },
            { EFVUnitState.ShowDialog, EMouseCursorState.Normal },
            { EFVUnitState.MergeIntoAGroupFromGroup, EMouseCursorState.ValidEndingRoutingCreatingMemberShip} ,
            { EFVUnitState.AddMemberToGroupFromGroup, EMouseCursorState.ValidEndingRoutingCreatingMemberShip },
            { EFVUnitState.DirectionalPad, EMouseCursorState.DirectionalPad },
            { EFVUnitState.CopyToOtherGroup, EMouseCursorState.ValidEndingRoutingCreatingMemberShip},
            { EFVUnitState.CopyGroupToGroup, EMouseCursorState.ValidEndingRoutingCreatingMemberShip},
            { EFVUnitState.ResizingBoundaryBox, EMouseCursorState.MovingCanvasOrItem},
            { EFVUnitState.ModifyingCustomLine, EMouseCursorState.MovingCanvasOrItem}
        };

    }
}
