/*
 * View model for a collapsible group node whose members are member-channel view models. It keeps
 * each member's Owner and the group's data type in step with the Members collection. After every
 * collection change it rebuilds the skeleton and repositions the node. It raises
 * GroupMemberMicChangedEvt when the referenced node reports MemberRoomLocationIDs. Both
 * subscriptions start in the constructor and end in Dispose, before the base dispose runs.
 */
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.Models;
using CommonUI.Views;

using static WeldeNor.Constants;

using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace CommonUI.ViewModels
{
    public class FVLazyGroupVM : FVGroupBaseVM
    {
        /// <summary>
        /// Narrows the base Model to FVGroupModel; the constructor only accepts that type, so the
        /// cast succeeds.
        /// </summary>
        private FVGroupModel _model { get { return Model as FVGroupModel; } }

        private readonly object _lock = new object();

        public delegate void GroupMemberMicChangedDelegate(FVLazyGroupVM group);
        public event GroupMemberMicChangedDelegate GroupMemberMicChangedEvt;

        public FVLazyGroupVM(FVGroupModel model) : base(model)
        {
            Register();
        }

        protected override void Dispose(bool disposing)
        {
            Unregister();
            base.Dispose(disposing);
        }

        /// <summary>
        /// For a MemberCount of 3 this gives "(3)".
        /// </summary>
        public string MemberCountDescription { get { return string.Format("({0})", _model.MemberCount); } }

        public EDataType GroupDataType { get { return _model.GroupDataType; } }

        /// <summary>
        /// The icon is hidden while the type is Unknown, which the Remove and Reset branches set
        /// once the last member leaves.
        /// </summary>
        public bool IsIconVisible { get { return GroupDataType != EDataType.Unknown; } }

        public string Name { get { return _model.Name; } }

        /// <summary>
        /// True once the model counts at least one member, so an empty group offers nothing to
        /// expand.
        /// </summary>
        public bool CanExpand { get { return _model.MemberCount > 0; } }

        public bool IsExpanded
        {
            get
            {
                return _model.IsExpanded;
            }
            set
            {
                _model.IsExpanded = value;
                // The node's height follows the bound, which the expander changes.
                RaisePropertyChanged(nameof(Bound));
            }
        }

        public bool HideRoute { get { return _model.HideRoute; } }

        public FVTagModel MicRef { get { return _model.MicRefs; } }

        public FVGatingGroupModel GatingGroup { get { return _model.GatingGroup; } }

        public bool IsInconsistent { get { return false; } }

        public bool HasOutputConnector { get { return _model.HasOutputConnector; } }

        public bool HasInputConnector { get { return _model.HasInputConnector; } }

        public bool HasLeftContent { get { return _model.HasLeftContent; } }

        public bool HasAECReference { get { return _model.HasAECReference; } }

        public bool HasGatingGroup { get { return _model.HasGatingGroup; } }

        public bool HasRightContent { get { return _model.HasRightContent; } }

        public bool HasRightExpandContent { get { return _model.HasRightExpandContent; } }

        public ObservableCollection<FVNodeBaseVM> Members { get { return _model.Members; } }

        public string ToolTip { get { return _model.ToolTip; } }

        /// <summary>
        /// Each read builds a new RelayCommand that flips IsExpanded, whose setter also notifies
        /// Bound.
        /// </summary>
        public RelayCommand ExpanderCommand
        {
            get
            {
                return new RelayCommand((param) =>
                {
                    IsExpanded = !IsExpanded;
                });
            }
        }

        /// <summary>
        /// Same double-checked creation as the channel node: one FVGroup per instance, with
        /// DataContext reassigned on every call.
        /// </summary>
        public override void CreateVisual()
        {
            if (View == null)
            {
                lock (_lock)
                {
                    if (View == null)
                    {
                        View = new FVGroup();
                    }
                }
            }
            View.DataContext = this;
        }

        public override FrameworkElement CreateThumbnail()
        {
            if (Thumbnail == null)
            {
                var converter = new Converters.DataTypeToBrushConverter();
                Thumbnail = new Border()
                {
                    Width = Bound.Width,
                    Height = Bound.Height,
                    Background = (System.Windows.Media.Brush)converter.Convert(Model.DataType, null, null, System.Globalization.CultureInfo.CurrentCulture)
                };
            }

            return Thumbnail;
        }

        /// <summary>
        /// After the model rebuilds its skeleton, Move(Point) places the body bound at its own new
        /// location, which runs Place so the View and Thumbnail take the model's X and Y on the
        /// Canvas.
        /// </summary>
        private void UpdateObjectSkeleton()
        {
            _model.UpdateObjectSkeleton();
            Move(_model.Skeleton.BodyBound.Location);
        }

        private void Register()
        {
            Members.CollectionChanged += Members_CollectionChanged;
            Model.RefNodePropertyChangedEvt += Model_RefNodePropertyChangedEvt;
        }

        private void Model_RefNodePropertyChangedEvt(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only this property name is forwarded, and the group passes itself rather than any
            // IDs.
            if (e.PropertyName == "MemberRoomLocationIDs")
            {
                GroupMemberMicChangedEvt?.Invoke(this);
            }
        }

        /// <summary>
        /// The Reset that clearing raises names no removed items, so the members give up this
        /// group as Owner first.
        /// </summary>
        public override void RemoveAllMembers()
        {
            // Every member must be an FVLazyMemberChannelVM, or the cast gives null and this
            // throws. The Owner set here lives on that member's own FVMemberChannelModel.
            foreach (var member in Members)
            {
                (member as FVLazyMemberChannelVM).Model.Owner = null;
            }

            base.RemoveAllMembers();
        }

        private void Unregister()
        {
            Members.CollectionChanged -= Members_CollectionChanged;
            Model.RefNodePropertyChangedEvt -= Model_RefNodePropertyChangedEvt;
        }

        private void Members_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // Each added member takes this group as Owner and overwrites GroupDataType, so
                    // when several arrive at once the last one wins; adding channels A then B
                    // leaves B's type.
                    foreach (var member in e.NewItems)
                    {
                        (member as FVLazyMemberChannelVM).Model.Owner = this;
                        _model.GroupDataType = (member as FVLazyMemberChannelVM).DataType;
                    }

                    RaisePropertyChanged("");
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    // Owner is cleared only for the removed items. The type falls back to Unknown
                    // only when the model's MemberCount reaches 0, so a group keeps its type while
                    // any member remains.
                    foreach (var member in e.OldItems)
                    {
                        (member as FVLazyMemberChannelVM).Model.Owner = null;
                    }

                    if (_model.MemberCount == 0)
                    {
                        _model.GroupDataType = EDataType.Unknown;
                    }

                    RaisePropertyChanged("");
                    break;
                // RemoveAllMembers clears Members, which raises Reset with no removed items; it
                // releases the members' Owner itself before clearing.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    if (_model.MemberCount == 0)
                    {
                        _model.GroupDataType = EDataType.Unknown;
                    }

                    RaisePropertyChanged("");
                    break;
                // Replace and Move skip the Owner and type updates. Every action still rebuilds the
                // skeleton below.
                default: break;
            }

            UpdateObjectSkeleton();
        }
    }
}
