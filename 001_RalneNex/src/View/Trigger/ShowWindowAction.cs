/*
 * Creates a window of the event's Key type through its parameterless constructor and passes it,
 * together with the attached window, to the args' ShowWindow.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;
using RalneNex.Model.EventArg;

namespace RalneNex.View.Trigger;
public class ShowWindowAction : TriggerAction<Window>
{
    protected override void Invoke(object? parameter) {
        var args = (ShowWindowEventArgs)(parameter!);
        var win = (Window?)Activator.CreateInstance(args.Key);
        args.ShowWindow(win!, AssociatedObject!);
    }
}
