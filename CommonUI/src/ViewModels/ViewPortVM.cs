/*
 * Holds the view state of a matrix grid: cell selection, nudged cell, zoom with the cell sizes and
 * font it drives, header sizes and selection mode. Selection and nudge changes are forwarded to
 * the MatrixVM passed in. In Enable and RollMode a new selection goes to multi-crosspoint
 * handling; in other modes a first selection marks a copy source and later ones are pasted onto.
 * Zoom shifts cell width, height and font by the same amount. The reset command restores all these
 * defaults and toggles ResetScroll.
 */
using System.Collections.Generic;
using System.Linq;

using CommonUI.Helpers;

using Common.Helpers;

using ViewModelSupport;
using ERoutableType = Common.Enumerations.ERoutableType;

using System.Windows;
using System.Windows.Input;

using CommonMethods = Common.CommonMethods;

namespace CommonUI.ViewModels
{
    public class ViewPortVM : ViewModelBase
    {
        #region Fields (5)

        private MatrixEntryVM nudgedItem;
        private List<MatrixEntryVM> selectedCells = new List<MatrixEntryVM>();
        /// <summary>
        /// Source cell of a copy in progress; null when no copy is active.
        /// </summary>
        private MatrixEntryVM copyBaseCell;

        #endregion Fields

        #region Constructors (1)

        public ViewPortVM(MatrixVM matrixVM)
        {
            MatrixVM = matrixVM;
        }

        #endregion Constructors

        #region Properties (6)

        public MatrixVM MatrixVM { get; }

        public List<MatrixEntryVM> SelectedCells
        {
            get { return selectedCells; }
            set
            {
                // Reference comparison: assigning the same list instance does nothing, so a new
                // list is needed to trigger handling.
                if (selectedCells != value)
                {
                    selectedCells = value;

                    // In Enable or RollMode the selection goes straight to multi-crosspoint
                    // handling. In CopyMode the first selection is the cell copied, later ones
                    // are pasted to, and an empty selection ends the copy.
                    if (CellSelectionMode == Enumerations.ECrosspointSelectionMode.Enable
                        || CellSelectionMode == Enumerations.ECrosspointSelectionMode.RollMode)
                    {
                        this.MatrixVM.HandleMultiCrosspointManipulation(selectedCells);
                    }
                    else if (copyBaseCell == null)
                    {
                        // A null or empty selection while no source is set is ignored.
                        if (value != null && value.Any())
                        {
                            copyBaseCell = value.First();
                        }
                    }
                    else
                    {
                        if (value != null && value.Any())
                        {
                            // Every later non-empty selection pastes from the same source, which
                            // stays until an empty selection clears it. Selecting A, then B, then
                            // C makes A the source, and B and C both receive pastes.
                            MatrixVM.PasteCells(copyBaseCell, value);
                        }
                        else
                        {
                            copyBaseCell = null;
                        }
                    }

                    RaisePropertyChanged(nameof(SelectedCells));
                }
            }
        }

        public MatrixEntryVM NudgedItem
        {
            get
            {
                return this.nudgedItem;
            }
            set
            {
                if (this.nudgedItem != value)
                {
                    nudgedItem = value;

                    this.RaisePropertyChanged("NudgedItem");

                    if (nudgedItem != null)
                    {
                        // Only a non-null nudge reaches HandleAttenuationChanges; clearing the
                        // nudge just notifies.
                        this.MatrixVM.HandleAttenuationChanges(nudgedItem);
                    }
                }
            }
        }

        private double zoomValue = 1;

        public double ZoomValue
        {
            get { return zoomValue; }
            set
            {
                if (zoomValue != value)
                {
                    // The change is additive, not proportional. Zoom 1 → 1.5 adds 0.5, so cells go
                    // from 35 to 35.5 and the font from 12 to 12.5. The sizes change before
                    // zoomValue is stored.
                    var difference = value - zoomValue;

                    ItemHeight += difference;
                    ItemWidth += difference;
                    FontSize += difference;

                    zoomValue = value;
                    RaisePropertyChanged(nameof(ZoomValue));
                }
            }
        }

        private double itemHeight = 35;

        public double ItemHeight
        {
            get { return itemHeight; }
            set
            {
                if (itemHeight != value)
                {
                    itemHeight = value;
                    RaisePropertyChanged(nameof(ItemHeight));
                }
            }
        }

        private double itemWidth = 35;

        public double ItemWidth
        {
            get { return itemWidth; }
            set
            {
                if (itemWidth != value)
                {
                    itemWidth = value;
                    RaisePropertyChanged(nameof(ItemWidth));
                }
            }
        }

        /// <summary>
        /// Backing for RowHeaderGridWidth; RowHeaderWidth exposes its pixel value as a double.
        /// </summary>
        private GridLength rowHeaderWidth = new GridLength(179, GridUnitType.Pixel);

        public double RowHeaderWidth
        {
            get { return RowHeaderGridWidth.Value; }
        }

        private GridLength columnHeaderHeight = new GridLength(142, GridUnitType.Pixel);

        public double ColumnHeaderHeight
        {
            get { return ColumnHeaderGridHeight.Value; }
        }

        /// <summary>
        /// No equality check. Both the GridLength and the derived double property are notified on
        /// every set.
        /// </summary>
        public GridLength RowHeaderGridWidth
        {
            get { return rowHeaderWidth; }
            set
            {
                rowHeaderWidth = value;

                RaisePropertyChanged(nameof(RowHeaderGridWidth));
                RaisePropertyChanged(nameof(RowHeaderWidth));
            }
        }

        public GridLength ColumnHeaderGridHeight
        {
            get { return columnHeaderHeight; }
            set
            {
                columnHeaderHeight = value;

                RaisePropertyChanged(nameof(ColumnHeaderGridHeight));
                RaisePropertyChanged(nameof(ColumnHeaderHeight));
            }
        }

        private double fontSize = 12;

        public double FontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                RaisePropertyChanged(nameof(FontSize));
            }
        }

        private Enumerations.ECrosspointSelectionMode crosspointSelectionMode;

        /// <summary>
        /// Changing the mode does not clear copyBaseCell.
        /// </summary>
        public Enumerations.ECrosspointSelectionMode CellSelectionMode
        {
            get { return crosspointSelectionMode; }
            set
            {
                crosspointSelectionMode = value;
                RaisePropertyChanged(nameof(CellSelectionMode));
            }
        }

        public string SelectedCellSelectionMode
        {
            get => EnumDescription.GetDescription(CellSelectionMode);
            set => CellSelectionMode = CommonMethods.GetValueFromDescription<Enumerations.ECrosspointSelectionMode>(value);
        }

        /// <summary>
        /// Descriptions of all mode values, rebuilt on each read.
        /// </summary>
        public static List<string> SelectedCellSelectionModeList
        {
            get { return CommonMethods.GetEnumDescriptions(typeof(Enumerations.ECrosspointSelectionMode)); }
        }

        private bool resetScroll;

        /// <summary>
        /// Only the change matters, not the value: each reset flips it so a change is always
        /// raised.
        /// </summary>
        public bool ResetScroll
        {
            get { return resetScroll; }
            set
            {
                resetScroll = value;
                RaisePropertyChanged(nameof(ResetScroll));
            }
        }

        private ICommand resetViewCommand;

        public ICommand ResetViewCommand
        {
            get
            {
                if (resetViewCommand == null)
                {
                    resetViewCommand = new RelayCommand(param => ExecuteResetViewCommand());
                }

                return resetViewCommand;
            }
        }

        /// <summary>
        /// Defaults match the field initializers above.
        /// </summary>
        private GridLength rowHeaderWidthDefault = new GridLength(179, GridUnitType.Pixel);
        private GridLength columnHeaderHeightDefault = new GridLength(142, GridUnitType.Pixel);
        private double itemHeightDefault = 35;
        private double itemWidthDefault = 35;
        private double zoomValueDefault = 1;
        private double fontSizeDefault = 12;

        /// <summary>
        /// ZoomValue is reset first; its setter shifts item sizes and font, then the next
        /// assignments overwrite them with the defaults. At zoom 2 with items at 36, the zoom
        /// setter subtracts 1 to give 35, then ItemHeight is set to 35.
        /// </summary>
        private void ExecuteResetViewCommand()
        {
            ZoomValue = zoomValueDefault;
            ItemHeight = itemHeightDefault;
            ItemWidth = itemWidthDefault;
            FontSize = fontSizeDefault;
            RowHeaderGridWidth = rowHeaderWidthDefault;
            ColumnHeaderGridHeight = columnHeaderHeightDefault;
            ResetScroll = !ResetScroll;
        }

        #endregion Properties
    }
}
