using System.Windows;
using System.Windows.Controls;

namespace Windows.Controls.ListViewLayout
{
    /// <summary>
    /// Base of the column kinds that keep their width in an attached property of the column.
    /// </summary>
    public abstract class LayoutColumn
    {
        /// <summary>
        /// Whether the column holds a local value of the property.
        /// </summary>
        protected static bool HasPropertyValue(GridViewColumn column, DependencyProperty dp)
        {
            return column.ReadLocalValue(dp) != DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// The column's local value of the property, or null when it is unset.
        /// </summary>
        protected static double? GetColumnWidth(GridViewColumn column, DependencyProperty dp)
        {
            object value = column.ReadLocalValue(dp);
            return value == DependencyProperty.UnsetValue ? (double?)null : (double)value;
        }
    }
}
