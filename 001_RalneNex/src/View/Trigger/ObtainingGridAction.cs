/*
 * Returns the attached DataGrid to whoever raised the event by storing it in the args' Instance
 * property.
 */
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;
using RalneNex.Model.EventArg;

namespace RalneNex.View.Trigger;
public class ObtainingGridAction : TriggerAction<DataGrid > 
{
    protected override void Invoke(object? parameter) {
        var args = (ObtainingGridEventArgs)(parameter!);
        args.Instance = AssociatedObject;
    }
}
