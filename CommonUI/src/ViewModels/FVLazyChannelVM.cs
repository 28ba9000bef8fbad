/*
 * Wraps one FVChannelModel as a channel node on the canvas and passes its properties through,
 * read-only, for binding. The FVChannel view is built on the first CreateVisual and reused after
 * that. CreateThumbnail builds a plain Border once, coloured by the channel's data type. The
 * constructor subscribes to the model's RefNodePropertyChangedEvt, and Dispose unsubscribes.
 */
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.Models;
using CommonUI.Views;

using WeldeNor;
using static WeldeNor.Constants;

using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace CommonUI.ViewModels
{
    public class FVLazyChannelVM : FVNodeBaseVM
    {
        private readonly object _lock = new object();

        public FVLazyChannelVM(FVChannelModel model) : base(model)
        {
            RegisterRefPropertiesChanged();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // DisposeVisual here is this class's own method, which hides the base one and only
            // sets View to null; the base version, which also detaches from Model.PropertyChanged,
            // is not called.
            DisposeVisual();
            UnregisterRefPropertiesChanged();
        }

        private void RegisterRefPropertiesChanged()
        {
            Model.RefNodePropertyChangedEvt += Model_RefNodePropertyChangedEvt;
        }

        private void Model_RefNodePropertyChangedEvt(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Console.WriteLine("Model_LazyChannelVM_RefNodePropertyChangedEvt");
            switch (e.PropertyName)
            {
                case nameof(Model.Name): break;
                case "FVDimension": break;
                case nameof(Model.GatingGroup): break;
            }
        }

        private void UnregisterRefPropertiesChanged()
        {
            Model.RefNodePropertyChangedEvt -= Model_RefNodePropertyChangedEvt;
        }

        /// <summary>
        /// The cast succeeds because the constructor only accepts an FVChannelModel and hands it to
        /// the base.
        /// </summary>
        public new FVChannelModel Model { get { return base.Model as FVChannelModel; } }

        public FVGatingGroupModel GatingGroup { get { return Model.GatingGroup; } }

        public ObservableCollection<FVTagModel> StandardRefs { get { return Model.StandardRefs; } }

        public ObservableCollection<FVTagModel> CustomRefs { get { return Model.CustomRefs; } }

        public EDataType DataType { get { return Model.DataType; } }

        public FVTagModel MicRef { get { return Model.MicRef; } }

        public string Name { get { return Model.Name; } }

        public string ToolTip { get { return Model.ToolTip; } }

        public bool HasOutputConnector { get { return Model.HasOutputConnector; } }

        public bool HasInputConnector { get { return Model.HasInputConnector; } }

        public bool HasLeftContent { get { return Model.HasLeftContent; } }

        public bool HasAECReference { get { return Model.HasAECReference; } }

        public bool HasGatingGroup { get { return Model.HasGatingGroup; } }

        public bool HasRightContent { get { return Model.HasRightContent; } }

        public bool HasRefContent { get { return Model.HasRefContent; } }

        public bool PencilEnabled { get { return Model.PencilEnabled; } }

        public CornerRadius BodyCornerRadius { get { return Model.BodyCornerRadius; } }

        /// <summary>
        /// View is checked, then checked again under the per-instance lock, so two threads calling
        /// at once still build one FVChannel. DataContext is set on every call, so a repeat call
        /// rebinds an existing view to this view model.
        /// </summary>
        public override void CreateVisual()
        {
            if (View == null)
            {
                lock (_lock)
                {
                    if (View == null)
                    {
                        View = new FVChannel();
                    }
                }
            }
            View.DataContext = this;
        }

        /// <summary>
        /// The Border takes Bound's size and the converter's brush once; later changes to Bound or
        /// DataType leave it as built until DisposeThumbnail clears it. Its Canvas position is set
        /// by the base class's Place on the next Move.
        /// </summary>
        public override FrameworkElement CreateThumbnail()
        {
            if (Thumbnail == null)
            {
                var converter = new Converters.DataTypeToBrushConverter();
                Thumbnail = new System.Windows.Controls.Border()
                {
                    Width = Bound.Width,
                    Height = Bound.Height,
                    Background = (System.Windows.Media.Brush)converter.Convert(Model.DataType, null, null, System.Globalization.CultureInfo.CurrentCulture)
                };
            }

            return Thumbnail;
        }

        public void DisposeVisual()
        {
            View = null;
        }
    }
}
