/*
 * Turns the entries of ItemsSource into a grid by rebuilding PART_Grid in full whenever anything
 * that affects it changes: the item source, a change inside an observable item source, a template,
 * or a cell size. Rebuild does nothing until OnApplyTemplate has found PART_Grid, and
 * OnApplyTemplate then runs it, so values set earlier are shown once the template is applied.
 * Clicks reach the outside only through SelectedCells and NudgedItem, both written with
 * SetCurrentValue so bindings on them stay in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CommonUI.Controls
{
    /// <summary>
    /// A grid of sparse rows and columns built from a flat list of entries: each entry's row and
    /// column come from the selectors, and entries that land in the same cell are merged by the
    /// aggregate. The template's PART_Grid is filled in code: row headers in the first column,
    /// column headers in the first row (shown with the header templates), one cell per entry (shown
    /// with CellTemplate). A click selects a cell (Ctrl adds to or takes from the selection) and
    /// sets SelectedCells to a new list; a right click nudges the cell (NudgedItem).
    /// </summary>
    [TemplatePart(Name = "PART_Grid", Type = typeof(Grid))]
    public class DynamicGridControl<TEntry, TRow, TColumn> : Control
        where TEntry : class
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(DynamicGridControl<TEntry, TRow, TColumn>),
                new PropertyMetadata(null, OnItemsSourceChanged));

        public static readonly DependencyProperty RowHeaderTemplateProperty =
            DependencyProperty.Register(nameof(RowHeaderTemplate), typeof(DataTemplate), typeof(DynamicGridControl<TEntry, TRow, TColumn>),
                new PropertyMetadata(null, OnLayoutChanged));

        public static readonly DependencyProperty ColumnHeaderTemplateProperty =
            DependencyProperty.Register(nameof(ColumnHeaderTemplate), typeof(DataTemplate), typeof(DynamicGridControl<TEntry, TRow, TColumn>),
                new PropertyMetadata(null, OnLayoutChanged));

        public static readonly DependencyProperty CellTemplateProperty =
            DependencyProperty.Register(nameof(CellTemplate), typeof(DataTemplate), typeof(DynamicGridControl<TEntry, TRow, TColumn>),
                new PropertyMetadata(null, OnLayoutChanged));

        /// <summary>
        /// Default 35; fixes the width of every data column, while the header column is sized to
        /// its content.
        /// </summary>
        public static readonly DependencyProperty ItemWidthProperty =
            DependencyProperty.Register(nameof(ItemWidth), typeof(double), typeof(DynamicGridControl<TEntry, TRow, TColumn>),
                new PropertyMetadata(35.0, OnLayoutChanged));

        /// <summary>
        /// Default 35, used the same way for the height of every data row.
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty =
            DependencyProperty.Register(nameof(ItemHeight), typeof(double), typeof(DynamicGridControl<TEntry, TRow, TColumn>),
                new PropertyMetadata(35.0, OnLayoutChanged));

        public static readonly DependencyProperty SelectedCellsProperty =
            DependencyProperty.Register(nameof(SelectedCells), typeof(List<TEntry>), typeof(DynamicGridControl<TEntry, TRow, TColumn>),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Set on each right click to the entry of the clicked cell, which is the aggregate's
        /// result when that cell merged several entries.
        /// </summary>
        public static readonly DependencyProperty NudgedItemProperty =
            DependencyProperty.Register(nameof(NudgedItem), typeof(TEntry), typeof(DynamicGridControl<TEntry, TRow, TColumn>),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private readonly Func<TEntry, TRow> rowSelector;
        private readonly Func<TEntry, TColumn> columnSelector;
        /// <summary>
        /// Called only for a cell with two or more entries.
        /// </summary>
        private readonly Func<IEnumerable<TEntry>, TEntry> aggregate;
        private Grid grid;

        /// <summary>
        /// The selectors are run again on every rebuild; rows and columns are matched with the
        /// default equality of TRow and TColumn, both in Distinct and in GroupBy.
        /// </summary>
        public DynamicGridControl(Func<TEntry, TRow> rowSelector, Func<TEntry, TColumn> columnSelector, Func<IEnumerable<TEntry>, TEntry> aggregate)
        {
            this.rowSelector = rowSelector;
            this.columnSelector = columnSelector;
            this.aggregate = aggregate;
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate RowHeaderTemplate
        {
            get => (DataTemplate)GetValue(RowHeaderTemplateProperty);
            set => SetValue(RowHeaderTemplateProperty, value);
        }

        public DataTemplate ColumnHeaderTemplate
        {
            get => (DataTemplate)GetValue(ColumnHeaderTemplateProperty);
            set => SetValue(ColumnHeaderTemplateProperty, value);
        }

        public DataTemplate CellTemplate
        {
            get => (DataTemplate)GetValue(CellTemplateProperty);
            set => SetValue(CellTemplateProperty, value);
        }

        public double ItemWidth
        {
            get => (double)GetValue(ItemWidthProperty);
            set => SetValue(ItemWidthProperty, value);
        }

        public double ItemHeight
        {
            get => (double)GetValue(ItemHeightProperty);
            set => SetValue(ItemHeightProperty, value);
        }

        public List<TEntry> SelectedCells
        {
            get => (List<TEntry>)GetValue(SelectedCellsProperty);
            set => SetValue(SelectedCellsProperty, value);
        }

        public TEntry NudgedItem
        {
            get => (TEntry)GetValue(NudgedItemProperty);
            set => SetValue(NudgedItemProperty, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The cast yields null when the template lacks a Grid named PART_Grid, and Rebuild
            // then returns at once on every call.
            grid = GetTemplateChild("PART_Grid") as Grid;
            Rebuild();
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (DynamicGridControl<TEntry, TRow, TColumn>)d;
            if (e.OldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= control.ItemsSource_CollectionChanged;
            }

            if (e.NewValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += control.ItemsSource_CollectionChanged;
            }

            // Rebuilds even when the new value is not observable, so a plain list is shown once
            // without later updates.
            control.Rebuild();
        }

        private static void OnLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DynamicGridControl<TEntry, TRow, TColumn>)d).Rebuild();
        }

        private void ItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every kind of change, a single Add included, clears and rebuilds the whole grid.
            Rebuild();
        }

        /// <summary>
        /// Rows and columns keep the order in which they first appear among the entries.
        /// </summary>
        private void Rebuild()
        {
            if (grid == null)
            {
                return;
            }

            // Clearing Children drops the old presenters together with the click handlers attached
            // to them.
            grid.Children.Clear();
            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();

            // A null ItemsSource gives no entries, leaving just the empty header row and column.
            var entries = ItemsSource?.OfType<TEntry>().ToList() ?? new List<TEntry>();
            // For entries whose rows are A, B, A this gives [A, B], so A's row sits above B's.
            var rows = entries.Select(rowSelector).Distinct().ToList();
            var columns = entries.Select(columnSelector).Distinct().ToList();

            // Index 0 of both holds the headers, so every data row and column is shifted by one.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            rows.ForEach(x => grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(ItemHeight) }));
            columns.ForEach(x => grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(ItemWidth) }));

            for (int i = 0; i < rows.Count; i++)
            {
                Place(new ContentPresenter { Content = rows[i], ContentTemplate = RowHeaderTemplate }, i + 1, 0);
            }

            for (int j = 0; j < columns.Count; j++)
            {
                Place(new ContentPresenter { Content = columns[j], ContentTemplate = ColumnHeaderTemplate }, 0, j + 1);
            }

            // Entries are grouped by their (row, column) pair; value tuples compare each part with
            // its default equality, so entries at (A, X), (A, X) and (B, Y) form two cells.
            foreach (var cell in entries.GroupBy(x => (Row: rowSelector(x), Column: columnSelector(x))))
            {
                // The handlers below capture this object, so for a merged cell the selection and
                // the nudge hold the aggregate's result, not the source entries.
                TEntry entry = cell.Count() == 1 ? cell.First() : aggregate(cell);
                var presenter = new ContentPresenter { Content = entry, ContentTemplate = CellTemplate };
                presenter.MouseLeftButtonUp += (sender, e) => SelectCell(entry);
                presenter.MouseRightButtonUp += (sender, e) =>
                {
                    // Cleared first, so nudging the same cell again counts as a new nudge.
                    SetCurrentValue(NudgedItemProperty, null);
                    SetCurrentValue(NudgedItemProperty, entry);
                };
                // IndexOf maps keys back to positions: with rows [A, B] and columns [X, Y], the
                // cell (B, Y) lands at grid row 2, column 2.
                Place(presenter, rows.IndexOf(cell.Key.Row) + 1, columns.IndexOf(cell.Key.Column) + 1);
            }
        }

        private void Place(UIElement element, int row, int column)
        {
            Grid.SetRow(element, row);
            Grid.SetColumn(element, column);
            grid.Children.Add(element);
        }

        /// <summary>
        /// With Ctrl held and a selection present, the clicked entry is toggled: from [e1, e2],
        /// Ctrl-clicking e2 gives [e1] and Ctrl-clicking e3 gives [e1, e2, e3]; a plain click, or
        /// Ctrl with no selection yet, gives [e3] alone.
        /// </summary>
        private void SelectCell(TEntry entry)
        {
            var selection = new List<TEntry>();
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && SelectedCells != null)
            {
                // With TEntry constrained only to class, != compares references here, while
                // Contains below uses Equals.
                selection.AddRange(SelectedCells.Where(x => x != entry));
                if (!SelectedCells.Contains(entry))
                {
                    selection.Add(entry);
                }
            }
            else
            {
                selection.Add(entry);
            }

            // SetCurrentValue keeps the binding of SelectedCells.
            SetCurrentValue(SelectedCellsProperty, selection);
        }
    }
}
