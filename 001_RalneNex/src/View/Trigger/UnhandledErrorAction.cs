/*
 * Copies all the text in the TextBox carried by the event args to the clipboard.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;
using RalneNex.Model.EventArg;

namespace RalneNex.View.Trigger;
public class UnhandledErrorAction : TriggerAction<System.Windows.Window>
{
    protected override void Invoke(object? parameter) {
        var args = (CopyToClipBoardEventArgs)(parameter!);
        TextBox tb = args.TextBox;

        // Copy acts only on the selection, so SelectAll has to run first.
        tb.SelectAll();
        tb.Copy();
    }

}
