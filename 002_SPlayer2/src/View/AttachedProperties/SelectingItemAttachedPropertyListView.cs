/*
 * Attached property for a ListView: each time the value changes to something non-null, the list's
 * current SelectedItem is scrolled into view. The bound value only acts as a trigger and is never
 * what gets scrolled to.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SPlayer2.View.AttachedProperties;

internal class SelectingItemAttachedPropertyListView
{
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
		if (sender is not ListView listView)
		{
			return;
		}

		// A change to null does nothing.
		if (e.NewValue != null)
		{
			// The scroll is queued on the dispatcher, and UpdateLayout runs before it, so
			// ScrollIntoView works against freshly measured layout. Any NullReferenceException
			// raised during the scroll is swallowed.
			listView.Dispatcher.InvokeAsync(() =>
			{
				listView.UpdateLayout();
				try
				{
					if (listView.SelectedItem != null)
					{
						listView.ScrollIntoView(listView.SelectedItem);
					}
				}
				catch (NullReferenceException)
				{
				}
			});
		}
	}

	/// <summary>
	/// The default is null, and setting an equal value again raises no change callback, so no
	/// scroll happens.
	/// </summary>
	public static readonly DependencyProperty SelectingItemProperty =
		DependencyProperty.RegisterAttached("SelectingItem", typeof(object), typeof(SelectingItemAttachedPropertyListView),
			new PropertyMetadata(null, OnSelectingItemChanged));
}
