/*
 * Wraps an FVGatingGroupModel as a group node on the canvas, passes its properties through for
 * binding, and builds the FVGatingGroup view and a rounded thumbnail on demand. It listens to the
 * model's RefNodePropertyChangedEvt from construction until Dispose. A change to the gating
 * group's MicLocationIDs becomes GatingGroupMemberMicChangedEvt, which carries the group's
 * location ID and the new mic IDs.
 */
using CommonUI.Converters;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.Models;
using CommonUI.Views;

using WeldeNor;
using static WeldeNor.Constants;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CommonUI.ViewModels
{
    public class FVLazyGatingGroupVM : FVGroupBaseVM
    {
        private readonly object _Lock = new object();

        public delegate void GatingGroupMemberMicChangedDelegate(CLocationID gatingGroupID, List<CLocationID> memberIDs);
        public event GatingGroupMemberMicChangedDelegate GatingGroupMemberMicChangedEvt;

        public FVLazyGatingGroupVM(FVGatingGroupModel model) : base(model)
        {
            RegisterRefPropertiesChanged();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // With no DisposeVisual of its own, this calls the base one, which detaches from
            // Model.PropertyChanged and clears View.
            DisposeVisual();
            UnregisterRefPropertiesChanged();
        }

        private void RegisterRefPropertiesChanged()
		{
            Model.RefNodePropertyChangedEvt += Model_RefNodePropertyChangedEvt;
        }

        private void Model_RefNodePropertyChangedEvt(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Console.WriteLine("Model_GatingGroupVM_RefNodePropertyChangedEvt");
            switch (e.PropertyName)
            {
                case nameof(Model.Name): break;
                case nameof(CGatingGroup.LastMic): break;
                case "MaxMic": break;
                case nameof(CGatingGroup.NOM): break;
                case nameof(CGatingGroup.FirstMicPriorityEnable): break;
                case nameof(CGatingGroup.MicLocationIDs): GatingGroupMemberChanged(); break;
                case "FVDimension": break;
            }
        }

        private void GatingGroupMemberChanged()
        {
            // RefNode must be a CGatingGroup, or the cast yields null and the call throws. ToList
            // hands subscribers a new list, so later changes to the group's mic IDs do not alter
            // what they received.
            GatingGroupMemberMicChangedEvt?.Invoke(Model.RoomLocationID, (Model.RefNode as CGatingGroup).MicLocationIDs.ToList());
        }

        private void UnregisterRefPropertiesChanged()
        {
            Model.RefNodePropertyChangedEvt -= Model_RefNodePropertyChangedEvt;
        }

        public new FVGatingGroupModel Model { get { return base.Model as FVGatingGroupModel; } }

        public string Name { get { return Model.Name; } }

        public string ToolTip { get { return Model.ToolTip; } }

        public uint GatingGroupIndex { get { return Model.GatingGroupIndex; } }

        public int MemberCount { get { return Model.MemberCount; } }

        public EGatingGroupAssignmentState AssignmentState { get { return Model.AssignmentState; } }

        public bool IsSelected { get { return Model.IsSelected; } }

        /// <summary>
        /// Unlike the channel and group nodes, DataContext is set inside the lock and only on the
        /// call that finds View null, so later calls leave the existing view's DataContext as it
        /// is.
        /// </summary>
        public override void CreateVisual()
        {
            if (View == null)
            {
                lock (_Lock)
                {
                    if (View == null)
                    {
                        View = new FVGatingGroup();
                    }

                    View.DataContext = this;
                }
            }
        }

        public override FrameworkElement CreateThumbnail()
        {
            if (Thumbnail == null)
            {
                var converter = new DataTypeToBrushConverter();
                // The large CornerRadius rounds the thumbnail's corners, setting it apart from the
                // square channel and group thumbnails; like those, it is built once and kept until
                // DisposeThumbnail.
                Thumbnail = new System.Windows.Controls.Border()
                {
                    Width = Bound.Width,
                    Height = Bound.Height,
                    CornerRadius = new CornerRadius(500),
                    Background = (System.Windows.Media.Brush)converter.Convert(Model.DataType, null, null, System.Globalization.CultureInfo.CurrentCulture)
                };
            }

            return Thumbnail;
        }
    }
}
