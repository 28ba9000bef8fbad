/*
 * Channel model used as a member of a lazy group. It keeps a reference to its owning group view
 * model and tells whether it sits first or last in the owner's Members. Setting the owner
 * re-raises both position properties, since they depend on it.
 */
namespace CommonUI.Models;

using System.Linq;

using ViewModels;

internal class FVMemberChannelModel : FVChannelModel
{
    /// <summary>
    /// Only copy.RefNode is used. The cast throws InvalidCastException if it is not a CChannelBase.
    /// </summary>
    public FVMemberChannelModel(FVChannelModel copy) : this((WeldeNor.CChannelBase)copy.RefNode)
    {
    }

    public FVMemberChannelModel(WeldeNor.CChannelBase refChannel) : base(refChannel)
    {
    }

    private CommonUI.ViewModels.FVLazyGroupVM _owner;
    public CommonUI.ViewModels.FVLazyGroupVM Owner
    {
        get => _owner;
        set
        {
            _owner = value;
            RaisePropertyChanged(nameof(Owner));
            RaisePropertyChanged(nameof(IsTopMember));
            RaisePropertyChanged(nameof(IsBottomMember));
        }
    }

    /// <summary>
    /// Looks up the member view model whose Model equals this one. If none matches, IndexOf of null
    /// gives -1, so the channel is not the top member. The position is recomputed on each read.
    /// </summary>
    public bool IsTopMember => Owner != null && Owner.Members.IndexOf(Owner.Members.FirstOrDefault(x => x.Model.Equals(this))) == 0;

    public bool IsBottomMember => Owner != null && Owner.Members.IndexOf(Owner.Members.FirstOrDefault(x => x.Model.Equals(this))) == Owner.Members.Count - 1;
}
