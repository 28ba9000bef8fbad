/*
 * Common base for group nodes. It holds the members' view models and their location IDs in two
 * separate collections that outside code fills. It also holds a gating group index that raises a
 * change notification on every set.
 */
namespace CommonUI.Models;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.ViewModels;
using Constants = WeldeNor.Constants;

public abstract class FVGroupBaseModel : FVNodeBase, CommonUI.Interfaces.IFVContainable.Model
{
    #region ---Constructors---

    public FVGroupBaseModel(WeldeNor.CBaseObject refGroupBase) : base(refGroupBase)
    {
        _memberIDs = new List<WeldeNor.CLocationID>();
        _members = new ObservableCollection<FVNodeBaseVM>();
    }

    #endregion ---Constructors---

    private ObservableCollection<FVNodeBaseVM> _members;
    /// <summary>
    /// The setter swaps in a new collection without raising a change, so bindings keep watching the
    /// old collection.
    /// </summary>
    public ObservableCollection<FVNodeBaseVM> Members
    {
        get => _members;
        set => _members = value;
    }

    private List<WeldeNor.CLocationID> _memberIDs;
    public List<WeldeNor.CLocationID> MemberIDs
    {
        get => _memberIDs;
        set => _memberIDs = value;
    }

    /// <summary>
    /// Counts Members, not MemberIDs, so the two can report different sizes.
    /// </summary>
    public int MemberCount => Members.Count;

    private uint _gatingGroupIndex;
    public uint GatingGroupIndex
    {
        get => _gatingGroupIndex;
        set
        {
            _gatingGroupIndex = value;
            RaisePropertyChanged(nameof(GatingGroupIndex));
        }
    }
}
