/*
 * Wraps a group node and decides which visual parts it shows from GroupDataType, a member type
 * that defaults to DGroup. The constructor sets that type, which recomputes the Has flags. It then
 * builds the skeleton from the node's own DataType and moves the body to the first stored
 * dimension. The skeleton is rebuilt whenever IsExpanded is set or the wrapped node reports an
 * "Expanded" change, and BoundFactory receives this model as well. Name, room location and
 * HideRoute are read through the wrapped node.
 */
namespace CommonUI.Models;

using System;
using CommonUI.Helpers;

public class FVGroupModel : FVGroupBaseModel
{

    #region +++Constructors+++

    public FVGroupModel(WeldeNor.CGroup refGroupBase, WeldeNor.Constants.EDataType memberType = WeldeNor.Constants.EDataType.DGroup) : base(refGroupBase)
    {
        if (refGroupBase == null)
        {
            throw new ArgumentNullException(nameof(refGroupBase));
        }
        // Going through the property setter runs UpdateVisualDesign, so the flags are set before
        // the skeleton is built.
        GroupDataType = memberType;
        UpdateObjectSkeleton();
        UpdateVisualDesign();
        if (refGroupBase.FVDimensions.Length != 0)
        {
            Skeleton.MoveBodyBound(new(
                (double)refGroupBase.FVDimensions[0].X,
                (double)refGroupBase.FVDimensions[0].Y));
        }
    }

    #endregion +++Constructors+++

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }

    private WeldeNor.Constants.EDataType _groupDataType = WeldeNor.Constants.EDataType.DGroup;
    public WeldeNor.Constants.EDataType GroupDataType
    {
        get => _groupDataType;
        set
        {
            _groupDataType = value;
            UpdateVisualDesign();
        }
    }

    /// <summary>
    /// These true defaults only last until construction, where UpdateVisualDesign overwrites every
    /// flag.
    /// </summary>
    public bool HasOutputConnector { get; set; } = true;

    public bool HasInputConnector { get; set; } = true;

    public bool HasLeftContent { get; set; } = true;

    public bool HasAECReference { get; set; } = true;

    public bool HasGatingGroup { get; set; } = true;

    public bool HasRightContent { get; set; } = true;

    #region --- private helpers ---

    private void UpdateVisualDesign()
    {
        HasAECReference = GroupDataType.IsSupported(Enumerations.EVisualComponentType.MicReferenceTag);
        HasGatingGroup = GroupDataType.IsSupported(Enumerations.EVisualComponentType.GatingGroup);
        HasInputConnector = GroupDataType.IsSupported(Enumerations.EVisualComponentType.InputConnector);
        HasLeftContent = GroupDataType.IsSupported(Enumerations.EVisualComponentType.LeftContent);
        HasOutputConnector = GroupDataType.IsSupported(Enumerations.EVisualComponentType.OutputConnector);
        // Right content is always switched off here. Support for RightContent is reported through
        // HasRightExpandContent instead.
        HasRightContent = false;
        HasRightExpandContent = GroupDataType.IsSupported(Enumerations.EVisualComponentType.RightContent);

    }
    #endregion

    protected override void OnRefNodePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // A null argument returns before the base call, so RefNodePropertyChangedEvt is not raised
        // for it either.
        if (e is null)
        {
            return;
        }
        base.OnRefNodePropertyChanged(sender, e);
        // The property is matched by its exact name. Other changes of the wrapped node only pass
        // on to the event.
        if (e.PropertyName == "Expanded")
        {
            UpdateObjectSkeleton();
        }

    }

    public override WeldeNor.CLocationID RoomLocationID => ((WeldeNor.CGroup)RefNode).RoomLocationID;

    private bool isExpanded;
    private bool tempExpanded;
    /// <summary>
    /// The setter has no equality check, so setting the same value again still rebuilds the
    /// skeleton and notifies.
    /// </summary>
    public bool IsExpanded
    {
        get => isExpanded;
        set
        {
            isExpanded = value;
            UpdateObjectSkeleton();
            RaisePropertyChanged(nameof(IsExpanded));
        }
    }

    public bool HideRoute => ((WeldeNor.CGroup)RefNode).HideRoute;

    public string Name => ((WeldeNor.CGroup)RefNode).Name;

    /// <summary>
    /// Only assembly-internal code sets this. The constructor leaves it null.
    /// </summary>
    public FVGatingGroupModel GatingGroup { get; internal set; }

    public FVTagModel MicRefs { get; internal set; } = new();

    public bool HasRightExpandContent { get; set; }

    internal void UpdateObjectSkeleton()
    {
        Skeleton = CommonUI.Helpers.BoundFactory.Build(DataType, this);
    }
}
