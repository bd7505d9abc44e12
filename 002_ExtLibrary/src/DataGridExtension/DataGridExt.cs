/*
 * Attached properties for DataGrid. AllowReadOnlyCells hooks PreparingCellForEdit so edits are
 * cancelled on cells flagged read-only through DataGridCellExt. SelectedItems takes an
 * IExtCollection and builds a SelectedItemsBehavior for the grid. That behavior is kept in a
 * private attached property, so it can be unsubscribed when the collection is replaced. GetRow and
 * GetCell map an item to its generated row and cell containers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ExtLibrary.DataGridExtension
{
    /// <summary>
    /// Helper class for datagrid modifications.
    /// </summary>
    public static class DataGridExt
    {
        public static readonly DependencyProperty AllowReadOnlyCellsProperty =
            DependencyProperty.RegisterAttached("AllowReadOnlyCells", 
            typeof(bool), typeof(DataGridExt), new PropertyMetadata(OnAllowReadOnlyCellsChanged));
        
        public static bool GetAllowReadOnlyCells(DependencyObject obj)
        {
            return (bool)obj.GetValue(AllowReadOnlyCellsProperty);
        }

        public static void SetAllowReadOnlyCells(DependencyObject obj, bool value)
        {
            obj.SetValue(AllowReadOnlyCellsProperty, value);
        }

        private static void OnAllowReadOnlyCellsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Targets other than DataGrid are ignored. The callback runs only when the value
            // actually changes, so setting true twice does not subscribe twice.
            if (d is DataGrid)
            {
                if ((bool) e.NewValue)
                {
                    ((DataGrid)d).PreparingCellForEdit += PreparingCellForEdit;
                }
                else
                {
                    ((DataGrid)d).PreparingCellForEdit -= PreparingCellForEdit;
                }
            }
        }

        private static void PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            var dg = sender as DataGrid;
            // The read-only flag is read from the editing element's Parent. When it is set, the
            // edit is cancelled as soon as it is being prepared.
            if (dg != null && DataGridCellExt.GetIsReadOnly(e.EditingElement.Parent))
            {
                dg.CancelEdit();
            }
        }



        /// <summary>
        /// Holds each grid's current behavior on the grid itself, because the static class has no
        /// per-grid state.
        /// </summary>
        private static readonly DependencyProperty SelectedItemsBehaviorProperty =
            DependencyProperty.RegisterAttached("SelectedItemsBehavior", typeof(SelectedItemsBehavior), typeof(DataGridExt));

        private static SelectedItemsBehavior GetSelectedItemsBehavior(DependencyObject obj)
        {
            return (SelectedItemsBehavior)obj.GetValue(SelectedItemsBehaviorProperty);
        }

        private static void SetSelectedItemsBehavior(DependencyObject obj, SelectedItemsBehavior value)
        {
            obj.SetValue(SelectedItemsBehaviorProperty, value);
        }

        /// <summary>
        /// Collection used to synchronize with DataGrid selected items.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.RegisterAttached("SelectedItems", typeof(IExtCollection),
                                                typeof(DataGridExt), 
                                                new PropertyMetadata(OnSelectedItemsChanged));

        /// <summary>
        /// Gets the selected items.
        /// </summary>
        /// <param name="obj">The datagrid.</param>
        /// <returns></returns>
        public static IExtCollection GetSelectedItems(DependencyObject obj)
        {
            return (IExtCollection)obj.GetValue(SelectedItemsProperty);
        }

        /// <summary>
        /// Sets the selected items.
        /// </summary>
        /// <param name="obj">The datagrid.</param>
        /// <param name="value">The collection.</param>
        public static void SetSelectedItems(DependencyObject obj, IExtCollection value)
        {
            obj.SetValue(SelectedItemsProperty, value);
        }

        /// <summary>
        /// Occurs when selected items collection have changed.
        /// </summary>
        /// <param name="d">The datagrid.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dg = d as DataGrid;
            if (dg == null)
            {
                return;
            }
            // The previous behavior is unsubscribed before any replacement, so the grid stops
            // syncing with the old collection. When the new value is null, the old behavior stays
            // stored but unsubscribed.
            var behavior = GetSelectedItemsBehavior(dg);
            if (behavior != null)
            {
                behavior.Unsubscribe();
            }

            if (e.NewValue != null)
            {
                behavior = new SelectedItemsBehavior(dg, (IExtCollection)e.NewValue);
                // Stored so the next change of SelectedItems can find and unsubscribe this
                // behavior.
                SetSelectedItemsBehavior(dg, behavior);
            }
        }

        /// <summary>
        /// Gets the row.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        internal static DataGridRow GetRow(this DataGrid grid, object item)
        {
            // ContainerFromItem returns null when no row has been generated for the item, for
            // example a virtualized row out of view. GetRow then returns null.
            return (DataGridRow)grid.ItemContainerGenerator.ContainerFromItem(item);
        }

        /// <summary>
        /// Gets the cell.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        internal static DataGridCell GetCell(this DataGridRow row, object item)
        {
            // Takes the first DataGridCellsPresenter found depth-first in the row's visual tree.
            // When none exists yet, GetCell returns null instead of throwing.
            var presenter = ExtTool.FindChild<DataGridCellsPresenter>(row);
            return presenter != null ? (DataGridCell)presenter.ItemContainerGenerator.ContainerFromItem(item) : null;
        }

    }
}
