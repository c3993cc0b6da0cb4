/*
 * Creates a window of the type in the event's Key and passes it, together with the attached
 * window, to the args' ShowWindow.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;
using RalneNex.Model.EventArg;

namespace RalneNex.View.Trigger;
public class ShowLegacyWindowAction : TriggerAction<Window>
{
    protected override void Invoke(object? parameter) {
        var args = (ShowLegacyWindowEventArgs)(parameter!);
        Window? win;
        // With no args, the parameterless constructor is used; otherwise the constructor that
        // matches the given args is used.
        if (args.Args.Count == 0) {
            win = (Window?)Activator.CreateInstance(args.Key);
        } else {
            win = (Window?)Activator.CreateInstance(args.Key, args.Args.ToArray());
        }
        args.ShowWindow(win!, AssociatedObject!);
    }
}
