/*
 * Event data holding a frame name and a page object, both fixed at construction.
 */
namespace RalneNex.Model.EventArg;

public class FrameNavigateEventArgs(string frameName, object navigatePage) : EventArgs
{
    public string FrameName { get; } = frameName;
    public object NavigatePage { get; } = navigatePage;
}
