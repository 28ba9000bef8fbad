/*
 * Base for flow-view node models. It wraps a model object (RefNode), derives the flow type once
 * from its data type and gives the model a fresh GUID string as FVID. It subscribes to RefNode's
 * PropertyChanged and passes each change through an overridable handler to
 * RefNodePropertyChangedEvt, and Dispose removes that subscription. Position comes from Skeleton,
 * which derived classes assign: CanvasLocation and X/Y read the outer Bound, and DataLocation
 * reads BodyBound. Skeleton must therefore be set before any of these are read. The selection,
 * moving and collision flags raise a change on every set.
 */
namespace CommonUI.Models
{
    using System;
    using System.Windows;
    using System.ComponentModel;
    using WeldeNor;
    using CommonUI.Helpers;
    using CommonUI.Interfaces;

    public abstract class FVNodeBase : SimpleViewModelBase, IFVItem, IFVIDAble, IFVNodeLocation
    {
        public delegate void RefNodePropertyChangedHandler(object sender, PropertyChangedEventArgs e);

        public event RefNodePropertyChangedHandler RefNodePropertyChangedEvt;

        public Enumerations.FlowTypes _flowType;
        public string _fvID;
        private bool _isSelected;

        #region --- CTor, Cleanup ---

        public FVNodeBase(CBaseObject nodeBase)
        {
            RefNode = nodeBase;
            // Computed once, so a later change to the node's data type does not update FlowType.
            // DataType, by contrast, always reads the node live.
            _flowType = nodeBase.DataType.GetFlowTypeFromDataType();
            // Each construction gets a new GUID, so two models over the same node have different
            // FVIDs.
            _fvID = Guid.NewGuid().ToString();

            // The handler makes RefNode hold a reference to this model until Dispose unsubscribes.
            RegisterRefPropertiesChanged();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Runs after the base disposal, detaching this model from RefNode's PropertyChanged.
            UnregisterRefPropertiesChanged();
        }

        #endregion --- CTor, Cleanup ---

        #region --- Event Handlings ---

        /// <summary>
        /// Overrides must call this base method or the event stops firing; FVGroupModel does call
        /// it.
        /// </summary>
        protected virtual void OnRefNodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefNodePropertyChangedEvt?.Invoke(sender, e);
        }

        #endregion --- Event Handlings ---

        #region --- Private Helpers

        private void RegisterRefPropertiesChanged()
        {
            RefNode.PropertyChanged += OnRefNodePropertyChanged;
        }

        private void UnregisterRefPropertiesChanged()
        {
            RefNode.PropertyChanged -= OnRefNodePropertyChanged;
        }

        #endregion --- Private Helpers
        #region --- Interface Items ---

        public abstract CLocationID RoomLocationID { get; }

        public ObjectBound Skeleton { get; protected set; }
        public double X => CanvasLocation.X;
        public double Y => CanvasLocation.Y;
        /// <summary>
        /// Reading this while Skeleton is null throws a NullReferenceException.
        /// </summary>
        public Point CanvasLocation => Skeleton.Bound.Location;
        public Point DataLocation => Skeleton.BodyBound.Location;
        public CBaseObject RefNode { get; }
        /// <summary>
        /// The group models declare their own Name read from the wrapped node, which hides this
        /// one. A reference typed as FVNodeBase reads this property instead.
        /// </summary>
        public string Name { get; protected set; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }
        public string ToolTip { get; set; }
        public string FVID => _fvID;

        public Enumerations.FlowTypes FlowType => _flowType;
        public Constants.EDataType DataType => RefNode.DataType;

        #region -- IMovable --


        /// <summary>
        /// Every node reports that it can move.
        /// </summary>
        public bool CanMove => true;

        private bool isMoving;
        public bool IsMoving
        {
            get => isMoving;
            set
            {
                isMoving = value;
                RaisePropertyChanged(nameof(IsMoving));
            }
        }


        private bool isOnCollisionMode;
        /// <summary>
        /// True while the node, being moved, overlaps another node.
        /// </summary>
        public bool IsOnCollisionMode
        {
            get => isOnCollisionMode;
            set
            {
                isOnCollisionMode = value;
                RaisePropertyChanged(nameof(IsOnCollisionMode));
            }
        }

        #endregion -- IMovable --
        #endregion --- Interface Items ---
    }
}
