using System.Windows;
using System.Windows.Controls;

namespace SPlayer2.View.AttachedProperties
{
    /// <summary>
    /// ListView counterpart. Here a null new value skips the scroll.
    /// </summary>
    class SelectingItemAttachedPropertyListView
    {
        public static readonly DependencyProperty SelectingItemProperty = DependencyProperty.RegisterAttached(
            "SelectingItem",
            typeof(object),
            typeof(SelectingItemAttachedPropertyListView),
            new PropertyMetadata(null, OnSelectingItemChanged));

        public static object GetSelectingItem(DependencyObject target)
        {
            return target.GetValue(SelectingItemProperty);
        }

        public static void SetSelectingItem(DependencyObject target, object value)
        {
            target.SetValue(SelectingItemProperty, value);
        }

        private static void OnSelectingItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var grid = sender as ListView;
            if (grid == null)
            {
                return;
            }

            if (e.NewValue == null)
            {
                return;
            }

            // 選択中の項目が見えるようにスクロールする
            grid.Dispatcher.InvokeAsync(() =>
            {
                // Layout is updated before scrolling, the reverse of the DataGrid version.
                grid.UpdateLayout();
                try
                {
                    // Checked again because the selection can change before the queued delegate
                    // runs.
                    if (grid.SelectedItem != null)
                    {
                        grid.ScrollIntoView(grid.SelectedItem);
                    }
                }
                catch (System.NullReferenceException) { }
            });
        }
    }
}
