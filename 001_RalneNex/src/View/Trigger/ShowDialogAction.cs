/*
 * Runs the event's dialog with the attached window as owner; because Invoke is async void, the
 * raiser does not wait for it.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;
using RalneNex.Model.EventArg;

namespace RalneNex.View.Trigger;
public class ShowDialogAction :  TriggerAction<Window>
{
    protected async override void Invoke(object? parameter) {
        var args = (ShowDialogEventArgs)(parameter!);
        await args.ShowDialog(AssociatedObject!);
    }
}
