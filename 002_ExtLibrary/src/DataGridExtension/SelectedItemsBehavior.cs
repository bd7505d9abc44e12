using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Specialized;

namespace ExtLibrary.DataGridExtension
{
    /// <summary>
    /// This class is the main logic of the SelectedItems attached dependency property.
    /// This dependency property is implemented using this class, but it can be used
    /// to add this feature to a DataGrid without using the attached dependency property (just
    /// combine both classes to add the feature).
    /// </summary>
    class SelectedItemsBehavior : ISubscriber
    {
        readonly DataGrid grid;
        readonly IExtCollection selectedItems;

        /// <summary>
        /// Set while either handler is copying one side to the other. Each copy raises the other
        /// side's change event, and without this flag the two handlers would call each other back
        /// and forth.
        /// </summary>
        bool busy;

        /// <summary>
        /// This class is constructed with a reference for a owner DataGrid, and
        /// the selectedItems collection to be mirrored.
        /// </summary>
        /// <param name="grid">The owner grid</param>
        /// <param name="selectedItems">The selectedItems collection to be mirrored</param>
        public SelectedItemsBehavior(DataGrid grid, IExtCollection selectedItems)
        {
            if (grid == null) { throw new ArgumentNullException("grid"); }
            if (selectedItems == null) { throw new ArgumentNullException("selectedItems"); }

            this.grid = grid;
            this.selectedItems = selectedItems;

            // Sync collection with the selection
            this.selectedItems_CollectionChanged(grid, null);

            // The handlers stay attached until Unsubscribe, so the grid and the collection keep
            // this object reachable until then.
            grid.SelectionChanged += new SelectionChangedEventHandler(grid_SelectionChanged);
            selectedItems.CollectionChanged += new NotifyCollectionChangedEventHandler(selectedItems_CollectionChanged);
        }


        #region Event handlers
        /// <summary>
        /// Handler for the SelectionChanged event of the grid
        /// </summary>
        void grid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event and bubbles up from selectors inside cells, such
            // as a ComboBox. Only the grid's own selection is mirrored.
            if (e.OriginalSource != grid) { return; }

            if (busy) { return; }

            busy = true;
            // The collection is rebuilt from scratch, so its order follows grid.SelectedItems.
            this.selectedItems.SilentClear();
            foreach (var item in grid.SelectedItems)
            {
                this.selectedItems.SilentAdd(item);
            }
            busy = false;
        }


        /// <summary>
        /// Handler for the CollectionChanged event of the selectedItems collection
        /// </summary>
        void selectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (busy) { return; }

            busy = true;
            grid.CommitEdit();
            grid.SelectedItems.Clear();
            // Brings the row containers up to date before GetRow looks one up for the first item.
            grid.UpdateLayout();

            for (int i = 0; i < selectedItems.Count; i++)
            {
                // Items the grid does not contain are skipped but stay in the collection, so the
                // collection can hold more than the grid selects.
                if (grid.Items.Contains(selectedItems[i]))
                {
                    // The first item is selected by raising a left click on its cell, and the rest
                    // are added after it. If its row or cell is not realized, the first item is
                    // left unselected.
                    if (i == 0)
                    {
                        DataGridRow row = grid.GetRow(selectedItems[i]);
                        if (row != null)
                        {
                            DataGridCell cell = row.GetCell(selectedItems[i]);
                            if (cell != null)
                            {
                                MouseButtonEventArgs mouseclick = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left);
                                mouseclick.RoutedEvent = UIElement.MouseLeftButtonDownEvent;
                                cell.RaiseEvent(mouseclick);
                            }
                        }
                    }
                    else
                    {
                        grid.SelectedItems.Add(selectedItems[i]);
                    }
                }
            }

            busy = false;
        }
        #endregion



        /// <summary>
        /// Unsubscribe the grid from event handlers
        /// </summary>
        public void Unsubscribe()
        {
            grid.SelectionChanged -= grid_SelectionChanged;
            selectedItems.CollectionChanged -= selectedItems_CollectionChanged;
        }
    }
}
