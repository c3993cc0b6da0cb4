/*
 * Event data that hands a handler one TextBox, fixed at construction.
 */
using System.Windows.Controls;

namespace RalneNex.Model.EventArg;

public class CopyToClipBoardEventArgs(TextBox textBox) : EventArgs
{
    public TextBox TextBox { get; } = textBox;
}
