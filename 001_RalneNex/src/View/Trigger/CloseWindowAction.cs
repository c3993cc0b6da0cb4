/*
 * Closes the attached window, first copying the event's ReturnValue into DialogResult while a
 * modal loop runs on this thread.
 */
using System.Windows;
using System.Windows.Interop;
using Microsoft.Xaml.Behaviors;
using RalneNex.Model.EventArg;

namespace RalneNex.View.Trigger;
public class CloseWindowAction : TriggerAction<Window>
{
    protected override void Invoke(object? parameter) {
        var args = (CloseWindowEventArgs)(parameter!);

        if (ComponentDispatcher.IsThreadModal) {
            // Setting DialogResult throws when this window is not the one shown with ShowDialog;
            // that is ignored so Close still runs.
            try {
                AssociatedObject!.DialogResult = args.ReturnValue;
            } catch (InvalidOperationException ) { }
        }

        AssociatedObject!.Close();
    }
}
