/*
 * Event data for a dialog request: the handler calls ShowDialog with an owner window, which awaits
 * the dialog and stores its outcome in DialogResult.
 */
using System.Windows;
using RalneNex.View.Trigger.Dialog;

namespace RalneNex.Model.EventArg;

/// <summary>
/// ダイアログ表示要求
/// ダイアログを表示し、必ず DialogResult を設定します(未設定のままでは要求元が待ち続けます)。
/// </summary>
public class ShowDialogEventArgs(IDialog dialog) : EventArgs
{
    public IDialog Dialog { get; } = dialog;

    public bool? DialogResult { get; set; }

    public async Task ShowDialog(Window owner)
    {
        var result = false;
        try
        {
            result = await Dialog.ShowDialog(owner);
        }
        finally
        {
            // This runs even when the dialog throws, so DialogResult becomes false before the
            // exception propagates.
            DialogResult = result;
        }
    }
}
