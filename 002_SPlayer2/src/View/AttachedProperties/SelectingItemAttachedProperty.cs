/*
 * Scrolls a DataGrid to its selected item whenever this attached property changes value on it, so
 * a binding can trigger the scroll. The stored value is never read; only the change matters.
 */
using System.Windows;
using System.Windows.Controls;

namespace SPlayer2.View.AttachedProperties
{
    class SelectingItemAttachedProperty
    {
        public static readonly DependencyProperty SelectingItemProperty = DependencyProperty.RegisterAttached(
            "SelectingItem",
            typeof(object),
            typeof(SelectingItemAttachedProperty),
            new PropertyMetadata(null, OnSelectingItemChanged));

        public static object GetSelectingItem(DependencyObject target)
        {
            return target.GetValue(SelectingItemProperty);
        }

        public static void SetSelectingItem(DependencyObject target, object value)
        {
            target.SetValue(SelectingItemProperty, value);
        }

        /// <summary>
        /// WPF runs this callback only when the effective value changes, so setting the same value
        /// again does not scroll. Targets that are not a DataGrid, or grids with nothing selected,
        /// are ignored.
        /// </summary>
        private static async void OnSelectingItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var grid = sender as DataGrid;
            if (grid == null)
            {
                return;
            }

            if (grid.SelectedItem == null)
            {
                return;
            }

            // 選択中の項目が見えるようにスクロールする
            await grid.Dispatcher.InvokeAsync(() =>
            {
                try
                {
                    // The selection is checked again because it may have been cleared before the
                    // queued dispatcher call runs.
                    if (grid.SelectedItem != null)
                    {
                        grid.ScrollIntoView(grid.SelectedItem, null);

                        // Forces a layout pass so the scroll position takes effect now.
                        grid.UpdateLayout();
                    }
                }
                catch (System.NullReferenceException) { }

            });
        }
    }
}
