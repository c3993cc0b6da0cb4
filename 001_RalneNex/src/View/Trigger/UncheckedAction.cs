/*
 * On the toggle button's Unchecked event, calls CommandExecuteCheck on its DataContext, which must
 * be an AbstractViewModel.
 */
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;
using RalneNex.ViewModel;

namespace RalneNex.View.Trigger;
public class UncheckedAction : TriggerAction<ToggleButton>
{
    protected override void Invoke(object? parameter) {
        ((AbstractViewModel)(AssociatedObject!.DataContext)).CommandExecuteCheck();
    }
}
