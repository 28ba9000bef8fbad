/*
 * Wraps a CChannelBase as a canvas node and decides once, at construction, which visual parts the
 * channel shows and how its body is shaped. The constructor sets each Has* flag from whether
 * DataType supports the matching visual component. It then computes BodyCornerRadius from the two
 * side-content flags and builds the Skeleton through BoundFactory. Name, LocationID and
 * RoomLocationID read straight through RefNode cast to CChannelBase. The reference-tag lists and
 * the gating group are not filled in by this class.
 */
using CommonUI.Helpers;
using CommonUI.Interfaces;
using WeldeNor;
using System.Collections.ObjectModel;
using System.Windows;

namespace CommonUI.Models
{
    public class FVChannelModel : FVNodeBase
    {
        private FVGatingGroupModel _gatingGroup;

        //
        // STATES
        //
        public bool PencilEnabled { get; private set; } = true;

        //Map
        public FVTagModel MicRef { get; set; } = new FVTagModel();

        public FVChannelModel(CChannelBase refChannel) : base(refChannel)
        {
            UpdateVisualDesign();
            UpdateObjectSkeleton();
        }

        //
        // FEATURES
        //

        public bool HasOutputConnector { get; set; }

        /// <summary>
        /// The Has* flags are plain auto-properties. Setting one later raises no change and does
        /// not recompute BodyCornerRadius.
        /// </summary>
        public bool HasInputConnector { get;  set; }

        public bool HasLeftContent { get; set; }

        public bool HasAECReference { get; set; }

        public bool HasGatingGroup { get; set; }

        public bool HasRightContent { get; set; }

        public bool HasRefContent
        {
            // Null lists count as zero, so this is false until at least one list holds a tag. It
            // raises no change when the lists or their contents change.
            get => StandardRefsCount + CustomRefsCount > 0;
        }

        public CornerRadius BodyCornerRadius { get; private set; }

        //
        // LISTS
        //

        public ObservableCollection<FVTagModel> StandardRefs { get; set; }

        public ObservableCollection<FVTagModel> CustomRefs { get; set; }


        //Explicitly better than polluting the super class with CChannel(Base) properties

        /// <summary>
        /// Channel name
        /// </summary>
        public string Name => ((CChannelBase)RefNode).Name;

        /// <summary>
        /// Number of standard refs instances
        /// </summary>
        private int StandardRefsCount
        {
            get
            {
                if (StandardRefs != null)
                    return StandardRefs.Count;
                return 0;
            }
        }


        /// <summary>
        /// Number of custom refs instances
        /// </summary>
        private int CustomRefsCount
        {
            get
            {
                if (CustomRefs != null)
                    return CustomRefs.Count;
                return 0;
            }
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException if RefNode is not a CChannelBase. The same
        /// holds for Name and LocationID.
        /// </summary>
        public override CLocationID RoomLocationID => ((CChannelBase)RefNode).RoomLocationID;

        public CLocationID LocationID => ((CChannelBase)RefNode).LocationID;

        public FVGatingGroupModel GatingGroup
        {
            get => _gatingGroup;
            set
            {
                _gatingGroup = value;
                RaisePropertyChanged(nameof(GatingGroup));
            }
        }

        private void UpdateVisualDesign()
        {
            //Features
            HasAECReference = DataType.IsSupported(Enumerations.EVisualComponentType.MicReferenceTag);
            HasGatingGroup = DataType.IsSupported(Enumerations.EVisualComponentType.GatingGroup);
            HasInputConnector = DataType.IsSupported(Enumerations.EVisualComponentType.InputConnector);
            HasLeftContent = DataType.IsSupported(Enumerations.EVisualComponentType.LeftContent);
            HasOutputConnector = DataType.IsSupported(Enumerations.EVisualComponentType.OutputConnector);
            HasRightContent = DataType.IsSupported(Enumerations.EVisualComponentType.RightContent);

            // Example: a channel with left content but no right content gets radii 0, 3, 3, 0
            // (top-left, top-right, bottom-right, bottom-left). With both flags set, all four
            // radii are 0; with neither, all four stay 3.
            double topLeftCornerRadius      = 3;
            double topRightCornerRadius     = 3;
            double bottomRightCornerRadius  = 3;
            double bottomLeftCornerRadius   = 3;

            if (HasLeftContent)
            {
                topLeftCornerRadius = bottomLeftCornerRadius = 0;
            }
            if(HasRightContent)
            {
                bottomRightCornerRadius = topRightCornerRadius = 0;
            }

            BodyCornerRadius = new CornerRadius(topLeftCornerRadius, topRightCornerRadius, bottomRightCornerRadius, bottomLeftCornerRadius);
        }

        private void UpdateObjectSkeleton()
        {
            Skeleton = BoundFactory.Build(DataType);
        }
    }
}
