/*
 * Navigates a Frame, found by name inside the attached window, to the page in the event args, then
 * activates the window; an unknown name gives null, and Navigate then throws.
 */
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;
using RalneNex.Model.EventArg;

namespace RalneNex.View.Trigger;
public class FrameNavigateAction : TriggerAction <System.Windows.Window>
{
    protected override void Invoke(object? parameter) {
        var args = (FrameNavigateEventArgs)(parameter!);
        var win = AssociatedObject!;
        var frame = (Frame)win.FindName(args.FrameName);
        frame.Navigate(args.NavigatePage);
        win.Activate();
    }

}
