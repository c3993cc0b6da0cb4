using System.Windows;
using Microsoft.Xaml.Behaviors;
using RalneNex.Model.EventArg;

namespace RalneNex.View.Trigger;
/// <summary>
/// Tells whoever raised the event whether the attached window has a window of its own open.
/// </summary>
public class CheckOpenedWindowAction : TriggerAction<Window>
{
    protected override void Invoke(object? parameter) {
        var args = (CheckOpenedWindowEventArgs)(parameter!);
        // The event may be raised off the UI thread, so the owned windows are read through the Dispatcher.
        args.IsOpened = AssociatedObject!.Dispatcher.Invoke(() => AssociatedObject.OwnedWindows.Count > 0);
    }
}
