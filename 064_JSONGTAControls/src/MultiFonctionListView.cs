/*
 * Sorts the list's items by the clicked column, using the path of that column's
 * DisplayMemberBinding as the sort property. The last sorted path and direction are kept between
 * clicks, so clicking the same column again flips the order. Clicking any other column starts
 * again in ascending order.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace JSON.GTA.Controls
{
    /// <summary>
    /// 列表视图：点击列头按该列排序，再次点击同一列反向排序。
    /// </summary>
    public class MultiFonctionListView : ListView
    {
        /// <summary>
        /// Path of the last sorted column; it stays null until the first click on a column that can
        /// be sorted.
        /// </summary>
        private string _sortPath;
        private ListSortDirection _sortDirection;

        public MultiFonctionListView()
        {
            AddHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(OnColumnHeaderClick));
        }

        private void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            var header = e.OriginalSource as GridViewColumnHeader;
            // Clicks on the filler area or on columns without a simple path binding leave the
            // current sort as it is.
            if (header == null || header.Column == null)
                return;
            var binding = header.Column.DisplayMemberBinding as Binding;
            if (binding == null || binding.Path == null || string.IsNullOrEmpty(binding.Path.Path))
                return;

            var path = binding.Path.Path;
            // Example: Name is sorted ascending and Name is clicked again, so it turns descending;
            // a third click makes it ascending; clicking Date then starts ascending.
            _sortDirection = path == _sortPath && _sortDirection == ListSortDirection.Ascending
                ? ListSortDirection.Descending
                : ListSortDirection.Ascending;
            _sortPath = path;

            // Deferring the refresh lets the clear and the add re-sort the view only once.
            using (this.Items.DeferRefresh())
            {
                this.Items.SortDescriptions.Clear();
                this.Items.SortDescriptions.Add(new SortDescription(path, _sortDirection));
            }
        }
    }
}
