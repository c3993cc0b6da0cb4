/*
 * Event data carrying a settable flag that reports whether a window is open.
 */
namespace RalneNex.Model.EventArg;

public class CheckOpenedWindowEventArgs : EventArgs
{
    public bool IsOpened { get; set; }
}
