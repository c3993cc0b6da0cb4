/*
 * Trigger fixed to the source's Checked event instead of a name set in XAML.
 */
using Microsoft.Xaml.Behaviors;

namespace RalneNex.View.Trigger;
public class CheckedTrigger : EventTrigger
{
    protected override string GetEventName() {
        return @"Checked";
    }
}
