using System.Windows;
using System.Windows.Controls;

namespace Windows.Controls.ListViewLayout
{
    /// <summary>
    /// Holds only static members and the attached Width property; the private constructor prevents
    /// instances.
    /// </summary>
    public sealed class FixedColumn : LayoutColumn
    {
        private FixedColumn() { }

        #region Public Methods

        /// <summary>
        /// Gets the value of the attached property FixedColumn.WidthProperty from the given object.
        /// </summary>
        public static double GetWidth(DependencyObject obj)
        {
            // Width is registered without metadata, so an element that never had it set reads 0.0
            // here.
            return (double)obj.GetValue(WidthProperty);
        }

        /// <summary>
        /// Sets the value of the attached property FixedColumn.WidthProperty to the given object.
        /// </summary>
        /// <param name="obj">The element to which to write the attached property.</param>
        /// <param name="width">The value of the WidthProperty to be set.</param>
        public static void SetWidth(DependencyObject obj, double width)
        {
            obj.SetValue(WidthProperty, width);
        }

        public static bool IsFixedColumn(GridViewColumn column)
        {
            // A null column counts as not fixed instead of throwing.
            if (column == null)
            {
                return false;
            }
            return HasPropertyValue(column, WidthProperty);
        }

        public static double? GetFixedWidth(GridViewColumn column)
        {
            return GetColumnWidth(column, WidthProperty);
        }

        public static GridViewColumn ApplyWidth(GridViewColumn gridViewColumn, double width)
        {
            // Returns the same column so it can be used inline while columns are built.
            SetWidth(gridViewColumn, width);
            return gridViewColumn;
        }

        #endregion

        /// <summary>
        /// Attached property holding the fixed width of a grid view column.
        /// </summary>
        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.RegisterAttached(
            "Width",
            typeof(double),
            typeof(FixedColumn));


    }
}
