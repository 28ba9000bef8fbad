using CommonUI.Helpers;
using CommonUI.Models;


namespace CommonUI.ViewModels
{
    internal class FVLazyMemberChannelVM : FVLazyChannelVM
    {
        public RelayCommand MemberReorderUpCommand
        {
            get
            {
                return new RelayCommand((param) => { },
                                        (canExecute) => { return !IsTopMember; });
            }
        }

        public RelayCommand MemberReorderDownCommand
        {
            get
            {
                return new RelayCommand((param) => { },
                                        (canExecute) => { return !IsBottomMember; });
            }
        }

        public FVLazyMemberChannelVM(FVChannelModel model) : base(model)
        {
            // A separate FVMemberChannelModel is built from the same RefNode, which must be a
            // CChannelBase. Base members such as Bound, IsSelected and the event subscriptions still
            // use the model passed in, while Model here returns the new one.
            Model = new FVMemberChannelModel(model.RefNode as WeldeNor.CChannelBase);
        }

        public new FVMemberChannelModel Model { get; }

        public bool IsTopMember
        {
            get
            {
                return Model.IsTopMember;
            }
        }

        public bool IsBottomMember
        {
            get
            {
                return Model.IsBottomMember;
            }
        }

        public FVLazyGroupVM Owner
        {
            get
            {
                return Model.Owner;
            }
        }

        /// <summary>
        /// No view is ever created, so View stays null and Move changes only the skeleton.
        /// </summary>
        public override void CreateVisual()
        {
            return;
        }
    }
}
