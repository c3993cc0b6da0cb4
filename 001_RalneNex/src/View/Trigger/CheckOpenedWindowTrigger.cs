using Microsoft.Xaml.Behaviors;

namespace RalneNex.View.Trigger;
public class CheckOpenedWindowTrigger : EventTrigger
{
    /// <summary>
    /// Must match an event name on the source object exactly.
    /// </summary>
    protected override string GetEventName() {
        return @"CheckOpenedWindowEvent";
    }
}
