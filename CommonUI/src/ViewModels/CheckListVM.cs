using System.Collections.Generic;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using CommonUI.Models;
using System.Linq;
using System.Windows.Input;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// Owns the checklist model and exposes its top-level items as a list. It adds a
    /// collapse/expand toggle and an optional mode that keeps only one section expanded. It is the
    /// view model of CP2's checklist tab.
    /// </summary>
    public class CheckListVM : ViewModelSupport.ViewModelBase, IViewProvider
    {
        #region Private Fields

        private IList<CheckListItemVM> checkListItems;
        private bool oneSectionExpandedMode;
        private ICommand collapseToggleAllCommand;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Ctor of CheckListVM.
        /// </summary>
        public CheckListVM()
        {
            CheckListModel = new CheckListModel();
            // The project's checklist, or the template when the project has none yet.
            CheckListModel.InitCheckList();
        }

        #endregion Constructors

        #region Public Properties

        public CheckListModel CheckListModel { get; }

        /// <summary>
        /// A flat list of all checklist items.
        /// </summary>
        public IList<CheckListItemVM> CheckListItems
        {
            get
            {
                if (checkListItems == null)
                {
                    // Built once; items added to CheckListItemModels later are not reflected.
                    checkListItems = new List<CheckListItemVM>();
                    foreach (var itemModel in CheckListModel.CheckListItemModels)
                    {
                        checkListItems.Add(new CheckListItemVM(itemModel));
                    }
                }

                return checkListItems;
            }
        }

        /// <summary>
        /// OneSectionExpandedMode.
        /// </summary>
        public bool OneSectionExpandedMode
        {
            get
            {
                return oneSectionExpandedMode;
            }

            set
            {
                // Raises on every set, even if unchanged. Only switching the mode on enforces a
                // single expanded section; switching it off leaves expansion as it is.
                oneSectionExpandedMode = value;
                RaisePropertyChanged();
                if (oneSectionExpandedMode)
                {
                    HandleOneSectionFlag();
                }
            }
        }

        /// <summary>
        /// CollapseToggleAll applicable.
        /// </summary>
        public bool IsCollapseAllApplicable
        {
            get
            {
                // Looks only at top-level items; expanded children do not count.
                return CheckListItems.Any(x => x.IsExpanded);
            }
        }

        /// <summary>
        /// CollapseToggleAll command.
        /// </summary>
        public ICommand CollapseToggleAllCommand
        {
            get
            {
                if (collapseToggleAllCommand == null)
                {
                    collapseToggleAllCommand = new RelayCommand(
                        (param) =>
                        {
                            ExecuteCollapseAllCommand(param);
                        });
                }

                return collapseToggleAllCommand;
            }
        }

        #endregion Public Properties

        #region Private Methods

        private void ExecuteCollapseAllCommand(object param)
        {
            // If any item is expanded, all items are collapsed;
            // otherwise the first one is expanded. First() throws on an empty list.
            if (IsCollapseAllApplicable)
            {
                foreach (var item in CheckListItems)
                {
                    item.IsExpanded = false;
                }
            }
            else
            {
                CheckListItems.First().IsExpanded = true;
            }
        }

        private void HandleOneSectionFlag()
        {
            // Keeps the first expanded item in list order and collapses the rest. If none is
            // expanded, the first item is opened, and First() throws when the list is empty.
            var itemToExpand = CheckListItems.Where(x => x.IsExpanded).FirstOrDefault();
            if (itemToExpand != null)
            {
                // Runs in parallel, so IsExpanded setters and their notifications can run off the
                // calling thread. The kept item is collapsed here and re-expanded below, which
                // raises two notifications.
                CheckListItems.AsParallel().ForAll(x => x.IsExpanded = false);
                itemToExpand.IsExpanded = true;
            }
            else
            {
                CheckListItems.First().IsExpanded = true;
            }
        }

        #endregion Private Methods

        public void EnterView()
        {
        }

        public void ExitView()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The model is subscribed to the kernel manager's checklist changes.
            CheckListModel.Dispose();
            base.Dispose(disposing);
        }
    }
}
