using System.Windows;

namespace ExtLibrary.DataGridExtension
{
    /// <summary>
    /// Attached properties for datagrid cells.
    /// </summary>
    public static class DataGridCellExt
    {
        /// <summary>
        /// Set true on a cell to have DataGridExt.AllowReadOnlyCells cancel its edits.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.RegisterAttached("IsReadOnly", typeof(bool), typeof(DataGridCellExt),
                                                new PropertyMetadata(false));

        public static bool GetIsReadOnly(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsReadOnlyProperty);
        }

        public static void SetIsReadOnly(DependencyObject obj, bool value)
        {
            obj.SetValue(IsReadOnlyProperty, value);
        }
    }
}
