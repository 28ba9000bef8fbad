using System.Linq;
using System.Windows.Controls;
using CommonUI.Controls;
using CommonUI.ViewModels;
using BusinessModels;
using System.Windows;

namespace CommonUI.Views
{
    /// <summary>
    /// Class that represents a Grid that allows any number of sparse columns and rows.
    /// </summary>
    public class GridControl : DynamicGridControl<MatrixEntryVM, MatrixLabelVM, MatrixLabelVM>
    {

        static GridControl()
        {
            // Makes WPF look up a style keyed to GridControl instead of the base class style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GridControl),
                new FrameworkPropertyMetadata(typeof(GridControl)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridControl"/> class.
        /// </summary>
        public GridControl()
            : base(
            item => item.InputLabelVM,
            item => item.OutputLabelVM,
            items =>
            {
                // Uses only the first item; a null set yields an entry whose parts are all null.
                return new MatrixEntryVM(
                    crossPointVM: items?.First()?.CrosspointVM,
                    inputLabelVM: items?.First()?.InputLabelVM,
                    outputLabelVM: items?.First()?.OutputLabelVM);
            })
        {

        }
    }
}
