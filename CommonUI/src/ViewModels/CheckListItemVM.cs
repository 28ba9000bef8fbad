using CommonUI.Models;
using System.Collections.Generic;
using System.ComponentModel;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// View model over one checklist entry. Children are created on demand, and each child knows
    /// its parent.
    /// </summary>
    public class CheckListItemVM : ViewModelSupport.ViewModelBase
    {
        #region Private Fields

        private IList<CheckListItemVM> children;
        private bool isExpanded;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Ctor of CheckListItemVM.
        /// </summary>
        /// <param name="dataModel">CheckListItemModel.</param>
        public CheckListItemVM(CheckListItemModel dataModel)
        {
            CheckListItemModel = dataModel;
            // Follows the model, so ItemState shows the state once the project has taken it.
            CheckListItemModel.PropertyChanged += CheckListItemModel_PropertyChanged;
        }

        #endregion Constructors

        #region Internal Properties

        internal CheckListItemModel CheckListItemModel { get; }

        #endregion Internal Properties

        #region Public Properties

        /// <summary>
        /// Name.
        /// </summary>
        public string Name => CheckListItemModel.Name;

        /// <summary>
        /// IsToggleable.
        /// </summary>
        public bool IsToggleable => CheckListItemModel.IsToggleable;

        /// <summary>
        /// DescriptionTag.
        /// </summary>
        public string DescriptionTag => CheckListItemModel.DescriptionTag;

        /// <summary>
        /// NavTag for internal purposes.
        /// </summary>
        public uint NavTag => CheckListItemModel.NavTag;

        /// <summary>
        /// Parent.
        /// </summary>
        public CheckListItemVM Parent { get; private set; }

        /// <summary>
        /// Stage.
        /// </summary>
        public uint Stage => CheckListItemModel.Stage;

        /// <summary>
        /// ItemState.
        /// </summary>
        public bool? ItemState
        {
            get
            {
                return CheckListItemModel.ItemState;
            }

            set
            {
                // Writes through only on an actual change. The change is raised when the model
                // reports it.
                if (CheckListItemModel.ItemState != value)
                {
                    CheckListItemModel.ItemState = value;
                }
            }
        }

        /// <summary>
        /// Children if any.
        /// </summary>
        public IList<CheckListItemVM> Children
        {
            get
            {
                // Built once, on first read, from the model's children. Children added to the
                // model afterwards are not picked up.
                if (children == null)
                {
                    children = new List<CheckListItemVM>();
                    foreach (var childModel in CheckListItemModel.Children)
                    {
                        // Parent is assigned only here, so top-level items keep a null Parent.
                        var checkListItemVM = new CheckListItemVM(childModel) { Parent = this };
                        children.Add(checkListItemVM);
                    }
                }

                return children;
            }
        }

        /// <summary>
        /// Sets the expanded state.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }

            set
            {
                // Notifies only on a real change, so setting the same value twice raises one
                // event.
                if (isExpanded != value)
                {
                    isExpanded = value;
                    RaisePropertyChanged();
                }
            }
        }

        #endregion Public Properties

        private void CheckListItemModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }
    }
}
